/*
 * A modal dialog with three masked 4-character boxes for the current, new and repeated password.
 * OK checks the input on the form, then asks WrapFuncCodeCollection.ChangeFuncSafePassword to
 * apply the change, and closes with OK only when that call returns 0. Bad input or a nonzero
 * result shows a message and leaves the dialog open.
 */
using System;
using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Changes the functional-safety password held by the drive: the current password must be
    /// right and the new one entered twice the same.
    /// </summary>
    public class Dialog_FuncSafeChangePass : Form
    {
        private readonly WrapFuncCodeCollection m_collection;
        private readonly TextBox textBox_Old;
        private readonly TextBox textBox_New;
        private readonly TextBox textBox_Confirm;

        public Dialog_FuncSafeChangePass(WrapFuncCodeCollection collection)
        {
            m_collection = collection;
            DialogLayout.InitDialog(this, ALRIRIO.Properties.Resources.Str_FuncSafeChangePass, 360, 160);
            textBox_Old = DialogLayout.AddTextBox(this, ALRIRIO.Properties.Resources.Str_PasswordCurrent, DialogLayout.Margin, true);
            textBox_New = DialogLayout.AddTextBox(this, ALRIRIO.Properties.Resources.Str_PasswordNew, DialogLayout.Margin + DialogLayout.RowHeight, true);
            textBox_Confirm = DialogLayout.AddTextBox(this, ALRIRIO.Properties.Resources.Str_PasswordConfirm, DialogLayout.Margin + DialogLayout.RowHeight * 2, true);
            // OK is given DialogResult.None so that a click does not close the dialog by itself;
            // button_OK_Click sets the result only on success.
            Button[] b = DialogLayout.AddButtons(this, ALRIRIO.Properties.Resources.Str_ButtonOK, DialogResult.None, ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult.Cancel);
            b[0].Click += button_OK_Click;
            // Enter runs the OK check and Esc cancels.
            AcceptButton = b[0];
            CancelButton = b[1];
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            ushort oldPass, newPass;
            // Both passwords must parse as ushort, the new one must be exactly 4 characters, and
            // the repeat must match it as text. "0123", for example, passes and is sent as 123.
            if (!ushort.TryParse(textBox_Old.Text, out oldPass) || !ushort.TryParse(textBox_New.Text, out newPass)
                || textBox_New.Text.Length != 4 || textBox_New.Text != textBox_Confirm.Text)
            {
                ALRIRIO.Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_PasswordError);
                return;
            }
            // With no collection the result is -1, the same as a failed connection, so the user
            // sees the not-connected warning.
            int ret = m_collection == null ? -1 : m_collection.ChangeFuncSafePassword(oldPass, newPass);
            // 0 means the change was applied; a negative result is taken as a connection failure,
            // and a positive one as a rejected password.
            if (ret == 0)
            {
                DialogResult = DialogResult.OK;
            }
            else if (ret < 0)
            {
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
            }
            else
            {
                ALRIRIO.Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_PasswordError);
            }
        }
    }
}
