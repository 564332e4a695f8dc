/*
 * Edits a program's name and explanation and shows its priority, which can be changed only through
 * the priority dialog opened from here. Name and explanation are stored when OK passes its checks.
 * New priorities are stored by the priority dialog itself as soon as that dialog closes with OK.
 * Under a locked ancestor the text boxes are read-only and the priority button is disabled.
 */
using System;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Name and explanation of a program; the priority is changed through the priority dialog.
    /// </summary>
    public class CustomizableLogicProgramPropertyDialog : Form
    {
        private readonly CustomizableLogicProgramMainNode m_tvnProgramMain;
        private readonly CustomizableLogicProgramNode m_tvnProgram;
        private TextBox textBox_Name;
        private TextBox textBox_Explanation;
        private Label label_Priority;
        /// <summary>
        /// Set once the priority dialog returns OK; callers read it through IsPriorityChanged. The
        /// priorities are already on the nodes by then and stay even if this dialog is cancelled
        /// afterwards.
        /// </summary>
        private bool m_bPriorityChanged = false;

        public CustomizableLogicProgramPropertyDialog(CustomizableLogicProgramMainNode tvnProgramMain, CustomizableLogicProgramNode tvnProgram)
        {
            m_tvnProgramMain = tvnProgramMain;
            m_tvnProgram = tvnProgram;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.ProgramProperty_Title, 240);
            textBox_Name = layout.AddRow(CustomizableLogicResources.Assign_DataGrid_Name, new TextBox());
            // A limit of zero or less leaves the box at its default maximum length.
            if (CustomizableLogicIni.CSTMINF.MaxPGName > 0)
            {
                textBox_Name.MaxLength = CustomizableLogicIni.CSTMINF.MaxPGName;
            }
            textBox_Explanation = layout.AddRow(Properties.Resources.Str_Explanation, new TextBox(), 60);
            textBox_Explanation.Multiline = true;
            if (CustomizableLogicIni.CSTMINF.MaxExplanation > 0)
            {
                textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;
            }
            label_Priority = layout.AddRow(CustomizableLogicResources.Assign_DataGrid_Priority, new Label());
            Button button_Priority = layout.AddRow(null, new Button());
            button_Priority.Text = CustomizableLogicResources.ProgramProperty_ChangePriority;
            // With DialogResult.None the OK button does not close the form by itself, so a failed
            // check keeps the dialog open.
            Button button_OK = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.None);
            layout.Finish(button_OK, CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));

            textBox_Name.Text = tvnProgram.Text;
            textBox_Explanation.Text = tvnProgram.Explanation;
            label_Priority.Text = tvnProgram.Priority.ToString();
            // The priority can be changed only when there are at least two programs.
            button_Priority.Enabled = tvnProgramMain.CanChangePriority && !tvnProgram.IsAncestorLocked;
            textBox_Name.ReadOnly = tvnProgram.IsAncestorLocked;
            textBox_Explanation.ReadOnly = tvnProgram.IsAncestorLocked;
            button_Priority.Click += new EventHandler(button_Priority_Click);
            button_OK.Click += new EventHandler(button_OK_Click);
        }

        public bool IsPriorityChanged
        {
            get { return m_bPriorityChanged; }
        }

        private void button_Priority_Click(object sender, EventArgs e)
        {
            using (CustomizableLogicProgramPriorityDialog dialog = new CustomizableLogicProgramPriorityDialog(m_tvnProgramMain, m_tvnProgram)) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    m_bPriorityChanged = true;
                    // Refreshes the label from the node, since the priority dialog wrote the new
                    // value there.
                    label_Priority.Text = m_tvnProgram.Priority.ToString();
                }
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string strName = textBox_Name.Text.Trim();
            if (strName.Length == 0) {
                ControlFunc.SetFocus(textBox_Name);
                return;
            }
            // The name is compared with the other programs ignoring case, with this one left out,
            // so changing only its case is allowed.
            if (m_tvnProgramMain.FindChildNode(strName, m_tvnProgram) != null) {
                Common.dispWarning(CustomizableLogicResources.Program_Name_Exists);
                ControlFunc.SetFocus(textBox_Name);
                return;
            }
            // ProgramName also resets the node's relative path; the explanation is stored as
            // typed, without trimming.
            m_tvnProgram.ProgramName = strName;
            m_tvnProgram.Explanation = textBox_Explanation.Text;
            // An open tab of this program takes the new name as well.
            if (m_tvnProgram.CustomizableLogicTabPage != null)
            {
                m_tvnProgram.CustomizableLogicTabPage.Text = strName;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
