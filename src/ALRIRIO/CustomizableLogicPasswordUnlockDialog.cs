/*
 * Asks for a password and, when CustomizableLogicPasswordLockDialog.CheckComm accepts it against
 * the target node's Comm value, clears that Comm value and closes with OK. A wrong entry shows a
 * warning and keeps the dialog open for another try.
 */
using System;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Unlocks a project or function block: the password must match the one it was locked with.
    /// </summary>
    public class CustomizableLogicPasswordUnlockDialog : Form
    {
        private readonly CustomizableLogicTreeNode m_tvnTarget;
        private TextBox textBox_Password;
        private Button button_OK;

        public CustomizableLogicPasswordUnlockDialog(CustomizableLogicDef.LockTargetTypes eTarget, CustomizableLogicTreeNode tvnTarget)
        {
            m_tvnTarget = tvnTarget;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicPasswordLockDialog.GetTitle(eTarget, false) + " - " + (tvnTarget != null ? tvnTarget.Text : string.Empty), 200);
            textBox_Password = layout.AddRow(Properties.Resources.Str_Password, new TextBox());
            textBox_Password.UseSystemPasswordChar = true;
            // The OK button has no DialogResult of its own, so clicking it never closes the form
            // by itself; only a successful check in button_OK_Click sets OK and closes.
            button_OK = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.None);
            layout.Finish(button_OK, CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));
            button_OK.Click += new EventHandler(button_OK_Click);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // With no target node there is nothing to check, so OK does nothing and the dialog
            // stays open until cancelled.
            if (m_tvnTarget == null)
            {
                return;
            }
            if (!CustomizableLogicPasswordLockDialog.CheckComm(m_tvnTarget.Comm, textBox_Password.Text)) {
                Common.dispWarning(CustomizableLogicResources.Lock_PasswordIncorrect);
                ControlFunc.SetFocus(textBox_Password);
                return;
            }
            m_tvnTarget.Comm = string.Empty;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
