/*
 * Provides a modeless search window bound to one editor form, kept in a static map so each editor
 * has at most one open window. The window itself serves as the search criteria: it passes itself
 * to the editor's SearchSymbol or SearchAllSymbols, which read the trimmed text and the seven
 * check boxes through ICustomizableLogicSearch. Find Next jumps straight to the symbol returned.
 * Find All fills the list, and double-clicking an entry jumps to its symbol. Closing the window
 * removes it from the map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// The search window of an editor window (one per editor, not modal): finds the next symbol
    /// or lists all symbols that match, and jumps to them.
    /// </summary>
    public class CustomizableLogicSearchDialog : Form, ICustomizableLogicSearch
    {
        /// <summary>
        /// Maps each editor form to its search window; FindOpenForm ignores entries whose window is
        /// disposed, and OnFormClosed removes them.
        /// </summary>
        private static readonly Dictionary<CustomizableLogicForm, CustomizableLogicSearchDialog> s_openForms = new Dictionary<CustomizableLogicForm, CustomizableLogicSearchDialog>();

        private readonly CustomizableLogicForm m_form;
        private TextBox textBox_Search;
        private CheckBox checkBox_StepNo;
        private CheckBox checkBox_LogicName;
        private CheckBox checkBox_LogicNo;
        private CheckBox checkBox_InOutNo;
        private CheckBox checkBox_InOutName;
        private CheckBox checkBox_LinkNo;
        private CheckBox checkBox_Comment;
        private ListBox listBox_Result;

        /// <summary>
        /// Private: windows are created only through ShowOrActive, which also registers them in
        /// s_openForms.
        /// </summary>
        private CustomizableLogicSearchDialog(CustomizableLogicForm form)
        {
            m_form = form;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, Properties.Resources.Str_CommSearch, 320);
            textBox_Search = layout.AddRow(CustomizableLogicResources.Search_Label_SearchFor, new TextBox());
            checkBox_StepNo = AddCheck(layout, CustomizableLogicResources.Search_StepNo, true);
            checkBox_LogicName = AddCheck(layout, CustomizableLogicResources.Search_LogicName, true);
            checkBox_LogicNo = AddCheck(layout, CustomizableLogicResources.Search_LogicNo, true);
            checkBox_InOutNo = AddCheck(layout, CustomizableLogicResources.Search_InOutNo, true);
            checkBox_InOutName = AddCheck(layout, CustomizableLogicResources.Search_InOutName, true);
            checkBox_LinkNo = AddCheck(layout, CustomizableLogicResources.Search_LinkNo, true);
            checkBox_Comment = AddCheck(layout, CustomizableLogicResources.ToolBox_Comment, true);
            listBox_Result = layout.AddRow(null, new ListBox(), 140);
            listBox_Result.IntegralHeight = false;
            // None of the three buttons has a DialogResult, so none closes the window by itself;
            // the Close button calls Close explicitly.
            Button button_Next = CustomizableLogicDialogLayout.CreateButton(CustomizableLogicResources.Search_FindNext, DialogResult.None);
            Button button_All = CustomizableLogicDialogLayout.CreateButton(CustomizableLogicResources.Search_FindAll, DialogResult.None);
            Button button_Close = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonClose, DialogResult.None);
            layout.Finish(button_Next, button_All, button_Close);
            // CancelButton is cleared; Escape is caught through KeyPreview and the KeyDown handler
            // below instead.
            this.CancelButton = null;
            this.ShowInTaskbar = false;

            button_Next.Click += delegate { FindNext(); };
            button_All.Click += delegate { FindAll(); };
            button_Close.Click += delegate { this.Close(); };
            listBox_Result.DoubleClick += delegate { JumpToSelected(); };
            this.KeyPreview = true;
            this.KeyDown += delegate (object sender, KeyEventArgs e) {
                if (e.KeyCode == Keys.Escape) {
                    this.Close();
                }
            };
        }

        /// <summary>
        /// Each check box goes on its own row without a label; all seven start checked.
        /// </summary>
        private static CheckBox AddCheck(CustomizableLogicDialogLayout layout, string strText, bool bChecked)
        {
            CheckBox checkBox = layout.AddRow(null, new CheckBox());
            checkBox.Text = strText;
            checkBox.Checked = bChecked;
            return checkBox;
        }

        #region ICustomizableLogicSearch
        /// <summary>
        /// Trimmed, so text made only of spaces counts as empty in CheckInput.
        /// </summary>
        public string SearchString { get { return textBox_Search.Text.Trim(); } }
        public bool IsSearchStepNo { get { return checkBox_StepNo.Checked; } }
        public bool IsSearchLogicName { get { return checkBox_LogicName.Checked; } }
        public bool IsSearchLogicNo { get { return checkBox_LogicNo.Checked; } }
        public bool IsSearchInOutNo { get { return checkBox_InOutNo.Checked; } }
        public bool IsSearchInOutName { get { return checkBox_InOutName.Checked; } }
        public bool IsSearchLinkNo { get { return checkBox_LinkNo.Checked; } }
        public bool IsSearchComment { get { return checkBox_Comment.Checked; } }

        public void CopyFrom(ICustomizableLogicSearch source)
        {
            // A null source changes nothing; otherwise the text and all seven flags are copied.
            if (source == null)
            {
                return;
            }
            textBox_Search.Text = source.SearchString;
            checkBox_StepNo.Checked = source.IsSearchStepNo;
            checkBox_LogicName.Checked = source.IsSearchLogicName;
            checkBox_LogicNo.Checked = source.IsSearchLogicNo;
            checkBox_InOutNo.Checked = source.IsSearchInOutNo;
            checkBox_InOutName.Checked = source.IsSearchInOutName;
            checkBox_LinkNo.Checked = source.IsSearchLinkNo;
            checkBox_Comment.Checked = source.IsSearchComment;
        }
        #endregion

        public static CustomizableLogicSearchDialog FindOpenForm(CustomizableLogicForm form)
        {
            CustomizableLogicSearchDialog dialog;
            // A null form, no entry, or a window already disposed all give null.
            if (form != null && s_openForms.TryGetValue(form, out dialog) && !dialog.IsDisposed)
            {
                return dialog;
            }
            return null;
        }

        public static CustomizableLogicSearchDialog ShowOrActive(CustomizableLogicForm form)
        {
            CustomizableLogicSearchDialog dialog = FindOpenForm(form);
            if (dialog == null) {
                dialog = new CustomizableLogicSearchDialog(form);
                // The window is registered before it is shown. Its owner is the MDI parent when
                // the editor is an MDI child, otherwise the editor itself.
                s_openForms[form] = dialog;
                dialog.Show(form.MdiParent != null ? (IWin32Window)form.MdiParent : form);
            } else {
                // A minimized window is restored first so that Activate brings it into view.
                if (dialog.WindowState == FormWindowState.Minimized) {
                    dialog.WindowState = FormWindowState.Normal;
                }
                dialog.Activate();
            }
            return dialog;
        }

        public static void ClearSearchResult(CustomizableLogicForm form)
        {
            CustomizableLogicSearchDialog dialog = FindOpenForm(form);
            // Without an open window for this editor nothing happens.
            if (dialog != null)
            {
                dialog.listBox_Result.Items.Clear();
            }
        }

        public static void Close(CustomizableLogicForm form)
        {
            CustomizableLogicSearchDialog dialog = FindOpenForm(form);
            if (dialog != null)
            {
                dialog.Close();
            }
        }

        private bool CheckInput()
        {
            if (this.SearchString.Length == 0) {
                ControlFunc.SetFocus(textBox_Search);
                return false;
            }
            return true;
        }

        private void FindNext()
        {
            if (!CheckInput())
            {
                return;
            }
            // The window passes itself as the criteria; a null result shows the not-found message
            // with the trimmed text.
            CustomizableLogicSymbolControl symbol = m_form.SearchSymbol(this, true);
            if (symbol != null)
            {
                symbol.JumpTo();
            }
            else
            {
                Common.dispInfoOK(string.Format(CustomizableLogicResources.Search_NotFound_Format, this.SearchString));
            }
        }

        private void FindAll()
        {
            if (!CheckInput())
            {
                return;
            }
            // Old results are cleared before searching, so a search with no match leaves the list
            // empty.
            listBox_Result.Items.Clear();
            List<CustomizableLogicSearchResult> results = m_form.SearchAllSymbols(this);
            // Both null and an empty list count as no match.
            if (results == null || results.Count == 0) {
                Common.dispInfoOK(string.Format(CustomizableLogicResources.Search_NotFound_Format, this.SearchString));
                return;
            }
            foreach (CustomizableLogicSearchResult result in results)
            {
                listBox_Result.Items.Add(result);
            }
        }

        private void JumpToSelected()
        {
            CustomizableLogicSearchResult result = listBox_Result.SelectedItem as CustomizableLogicSearchResult;
            // Results keep references to symbol controls that may be disposed after the search;
            // such entries, and double-clicks with nothing selected, are ignored.
            if (result != null && result.Symbol != null && !result.Symbol.IsDisposed)
            {
                result.Symbol.JumpTo();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The entry is removed only when it still points to this window, so an entry for
            // another window of the same editor stays.
            if (m_form != null && s_openForms.ContainsKey(m_form) && s_openForms[m_form] == this)
            {
                s_openForms.Remove(m_form);
            }
            base.OnFormClosed(e);
        }
    }
}
