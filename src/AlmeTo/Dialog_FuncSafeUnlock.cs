/*
 * Shows a password box whose OK handler parses the text as a ushort and passes it to the
 * collection's check; only a result of 0 closes the form with OK. The change button also closes
 * the form, with Cancel, but first sets a flag, so a caller that gets Cancel reads GetChangeFlg to
 * tell the two cases apart.
 */
using System;
using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Unlocks the functional-safety codes: the password entered must match the one the
    /// connected drive holds (WrapFuncCodeCollection.CheckFuncSafePassword); OK is returned only
    /// then. "Change password" asks the caller to open the change dialog.
    /// </summary>
    public class Dialog_FuncSafeUnlock : Form
    {
        private readonly WrapFuncCodeCollection m_collection;
        private readonly TextBox textBox_Password;
        private bool m_bChange;

        public Dialog_FuncSafeUnlock(WrapFuncCodeCollection collection)
        {
            m_collection = collection;
            DialogLayout.InitDialog(this, ALRIRIO.Properties.Resources.Str_FuncSafe, 360, 120);
            DialogLayout.AddLabel(this, ALRIRIO.Properties.Resources.InfoMsg_FuncSafePasswordInput, DialogLayout.Margin);
            textBox_Password = DialogLayout.AddTextBox(this, ALRIRIO.Properties.Resources.Str_PasswordLabel, DialogLayout.Margin + 26, true);
            // The first two buttons carry DialogResult.None, so clicking them does not close the
            // form by itself; each handler decides whether a result is set.
            Button[] b = DialogLayout.AddButtons(this, ALRIRIO.Properties.Resources.Str_ButtonChangePass, DialogResult.None, ALRIRIO.Properties.Resources.Str_ButtonOK, DialogResult.None, ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult.Cancel);
            b[0].Click += (s, e) => { m_bChange = true; DialogResult = DialogResult.Cancel; };
            b[1].Click += button_OK_Click;
            AcceptButton = b[1];
            CancelButton = b[2];
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            ushort password;
            // Text that is not a whole number from 0 to 65535, such as "70000", "-1" or an empty
            // box, gets the password error without asking the drive.
            if (!ushort.TryParse(textBox_Password.Text, out password))
            {
                ALRIRIO.Common.dispInfoOK(ALRIRIO.Properties.Resources.InfoMsg_PasswordError);
                return;
            }
            // A missing collection is treated like a failed check: -1 leads to the not-connected
            // warning rather than the password error.
            int ret = m_collection == null ? -1 : m_collection.CheckFuncSafePassword(password);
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
                // The form stays open and the wrong text is selected, so typing again replaces it.
                textBox_Password.SelectAll();
            }
        }

        /// <summary>True when the user asked to change the password.</summary>
        public bool GetChangeFlg()
        {
            return m_bChange;
        }
    }
}
