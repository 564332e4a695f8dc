/*
 * Keeps one shared tool box window, created lazily by GetInstance and recreated once it has been
 * disposed. BuildPages turns every group of every step function catalogue tab into a tab page
 * holding a tool box group. When the catalogue gives no groups it adds a single fallback logic
 * page, and it always ends with the function block page, whose group is also kept in m_fbGroup.
 * SwitchProject records the editor and passes it to every group, and master FB additions and
 * deletions go to the FB group together with that editor. A close by the user only hides the
 * window, so the instance and its pages survive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// The tool box window shared by every editor: one tab per step function catalogue tab (the
    /// logic symbols with the terminals, branches and comment) and one for function blocks. A
    /// plain owned window.
    /// </summary>
    public class CustomizableLogicToolBox : Form
    {
        /// <summary>
        /// The shared instance; a disposed one is replaced with a new window on the next
        /// GetInstance call.
        /// </summary>
        private static CustomizableLogicToolBox s_instance = null;

        private readonly TabControl m_tabControl;
        private readonly List<CustomizableLogicToolBoxGroup> m_groupList = new List<CustomizableLogicToolBoxGroup>();
        private CustomizableLogicToolBoxGroup m_fbGroup = null;
        private CustomizableLogicForm m_project = null;

        private CustomizableLogicToolBox()
        {
            this.Text = CustomizableLogicResources.ToolBox_Title;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(260, 520);
            this.MinimumSize = new Size(120, 160);
            // Places the window 20 pixels in from the right edge of the primary work area and 120
            // pixels from the top. Example: with Right 1920 and width 260 the X is 1640; Math.Max
            // keeps X at 0 or more on a narrow screen.
            this.Location = new Point(Math.Max(0, Screen.PrimaryScreen.WorkingArea.Right - this.Width - 20), 120);

            m_tabControl = new TabControl();
            m_tabControl.Dock = DockStyle.Fill;
            this.Controls.Add(m_tabControl);
            BuildPages();
        }

        /// <summary>The tool box (created on first use).</summary>
        public static CustomizableLogicToolBox GetInstance()
        {
            // A window that has been closed for good is disposed, so it is rebuilt here rather
            // than returned.
            if (s_instance == null || s_instance.IsDisposed)
            {
                try
                {
                    s_instance = new CustomizableLogicToolBox();
                }
                catch (Exception)
                {
                    // If construction throws, null is returned, so every caller must check for
                    // null, as PlaceOnActiveCanvas does.
                    s_instance = null;
                }
            }
            return s_instance;
        }

        /// <summary>The editor the tool box works for.</summary>
        public CustomizableLogicForm Project
        {
            get
            {
                // A disposed editor is forgotten here, so callers get null instead of a closed
                // form.
                if (m_project != null && m_project.IsDisposed)
                {
                    m_project = null;
                }
                return m_project;
            }
        }

        private void BuildPages()
        {
            // Both are cleared together so that the pages and m_groupList stay matched when pages
            // are rebuilt.
            m_tabControl.TabPages.Clear();
            m_groupList.Clear();
            foreach (CustomizableLogicStepFunctionTab tab in CustomizableLogicGlobal.StepFunctionTabList)
            {
                foreach (CustomizableLogicStepFunctionGroup group in tab.GroupList)
                {
                    CustomizableLogicToolBoxGroup toolBoxGroup = new CustomizableLogicToolBoxGroup();
                    toolBoxGroup.Dock = DockStyle.Fill;
                    toolBoxGroup.SetStepFunction(group);
                    // A page is named after its group, or after the function type of the tab when
                    // the group has no name.
                    AddPage(string.IsNullOrEmpty(group.GroupName) ? tab.FunctionType.ToString() : group.GroupName, toolBoxGroup);
                    m_groupList.Add(toolBoxGroup);
                }
            }
            // The fallback uses an empty step function group, so its page offers no catalogue
            // symbols.
            if (m_groupList.Count == 0)
            {
                // Without a catalogue the terminals, branches and comment are still offered.
                CustomizableLogicToolBoxGroup toolBoxGroup = new CustomizableLogicToolBoxGroup();
                toolBoxGroup.Dock = DockStyle.Fill;
                toolBoxGroup.SetStepFunction(new CustomizableLogicStepFunctionGroup());
                AddPage(CustomizableLogicResources.ToolBox_Logic, toolBoxGroup);
                m_groupList.Add(toolBoxGroup);
            }
            // The function block page is always added last and is also put into m_groupList, so
            // SwitchProject and AdjustLayout reach it like every other group.
            m_fbGroup = new CustomizableLogicToolBoxGroup();
            m_fbGroup.Dock = DockStyle.Fill;
            m_fbGroup.SetFunctionBlock();
            AddPage(CustomizableLogicResources.ToolBox_FunctionBlocks, m_fbGroup);
            m_groupList.Add(m_fbGroup);
        }

        private void AddPage(string strText, CustomizableLogicToolBoxGroup group)
        {
            TabPage page = new TabPage(strText);
            page.Controls.Add(group);
            // Every resize of a group lays its items out again.
            group.Resize += delegate { group.AdjustLayout(); };
            m_tabControl.TabPages.Add(page);
        }

        /// <summary>Shows the items that fit the model of an editor, which the tool box then works for.</summary>
        public void SwitchProject(CustomizableLogicForm form)
        {
            // The editor is stored before the groups are switched, and the groups are laid out
            // again after each switch.
            m_project = form;
            foreach (CustomizableLogicToolBoxGroup group in m_groupList)
            {
                group.SwitchProject(form);
                group.AdjustLayout();
            }
        }

        /// <summary>Adds an item for a new master FB.</summary>
        public void AddMasterFb(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            if (m_fbGroup != null)
            {
                // The new item is added as a master FB template to the FB group, together with the
                // editor the tool box currently works for.
                m_fbGroup.AddFunctionBlock(CustomizableLogicDef.FbTypes.MasterFbTemplate, fbInfo, m_project, null);
                m_fbGroup.AdjustLayout();
            }
        }

        /// <summary>Removes the item of a deleted master FB.</summary>
        public void DeleteMasterFb(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // A null FB info is ignored here, while AddMasterFb passes it on unchecked.
            if (m_fbGroup != null && fbInfo != null)
            {
                m_fbGroup.DeleteFunctionBlock(CustomizableLogicDef.FbTypes.MasterFbTemplate, fbInfo, m_project);
                m_fbGroup.AdjustLayout();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Each group is laid out again when the window is first shown.
            foreach (CustomizableLogicToolBoxGroup group in m_groupList)
            {
                group.AdjustLayout();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing only hides the shared window.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a close by the user is cancelled and turned into Hide; any other close
                // reason goes on to the base handler and closes the window.
                e.Cancel = true;
                this.Hide();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
