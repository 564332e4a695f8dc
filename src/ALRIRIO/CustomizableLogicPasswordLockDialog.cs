/*
 * Shows a password lock dialog for a project or function block node. Once the two entries are
 * non-empty and equal, it stores a salted SHA-256 hash of the password in the node's Comm
 * property. CreateComm and CheckComm work as a pair: CreateComm writes the salt and the hash as
 * lowercase hex joined by a colon. CheckComm splits that string, rehashes the given password with
 * the stored salt, and compares the result.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Locks a project or function block with a password. The node keeps a salted hash of the
    /// password in its Comm.
    /// </summary>
    public class CustomizableLogicPasswordLockDialog : Form
    {
        private const int MIN_PASSWORD_LENGTH = 1;

        private readonly CustomizableLogicDef.LockTargetTypes m_eTarget;
        private readonly CustomizableLogicTreeNode m_tvnTarget;
        private TextBox textBox_Password;
        private TextBox textBox_Confirm;
        private Button button_OK;

        public CustomizableLogicPasswordLockDialog(CustomizableLogicDef.LockTargetTypes eTarget, CustomizableLogicTreeNode tvnTarget)
        {
            m_eTarget = eTarget;
            m_tvnTarget = tvnTarget;
            // The window title is the lock title for the target kind, a dash, and the node's text;
            // when no node is given, the text part is empty.
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, GetTitle(eTarget, true) + " - " + (tvnTarget != null ? tvnTarget.Text : string.Empty), 200);
            textBox_Password = layout.AddRow(Properties.Resources.Str_Password, new TextBox());
            textBox_Password.UseSystemPasswordChar = true;
            textBox_Confirm = layout.AddRow(CustomizableLogicResources.Lock_ConfirmPassword, new TextBox());
            textBox_Confirm.UseSystemPasswordChar = true;
            // OK uses DialogResult.None so the form stays open until button_OK_Click has validated
            // the input and set OK itself.
            button_OK = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.None);
            layout.Finish(button_OK, CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));
            button_OK.Click += new EventHandler(button_OK_Click);
        }

        internal static string GetTitle(CustomizableLogicDef.LockTargetTypes eTarget, bool bLock)
        {
            // Project and LocalFb map to their own labels; any other target value falls back to
            // the master function block label.
            string strTarget = eTarget == CustomizableLogicDef.LockTargetTypes.Project ? CustomizableLogicResources.Tree_Project : (eTarget == CustomizableLogicDef.LockTargetTypes.LocalFb ? CustomizableLogicResources.Lock_Target_LocalFb : CustomizableLogicResources.Lock_Target_MasterFb);
            return string.Format("{0} {1}", bLock ? CustomizableLogicResources.Lock_Title_Lock : CustomizableLogicResources.Lock_Title_Unlock, strTarget);
        }

        /// <summary>
        /// The Comm value for a password: salt and SHA-256 hash, hex encoded.
        /// </summary>
        internal static string CreateComm(string strPassword)
        {
            byte[] salt = new byte[8];
            // A new random 8-byte salt each time means locking twice with the same password gives
            // different Comm strings; each is 16 hex digits, a colon and 64 hex digits.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            return ToHex(salt) + ":" + Hash(salt, strPassword);
        }

        internal static bool CheckComm(string strComm, string strPassword)
        {
            if (string.IsNullOrEmpty(strComm))
            {
                return false;
            }
            int nPos = strComm.IndexOf(':');
            // nPos <= 0 rejects strings with no colon and strings whose salt part is empty.
            if (nPos <= 0)
            {
                return false;
            }
            byte[] salt = FromHex(strComm.Substring(0, nPos));
            if (salt == null)
            {
                return false;
            }
            // The comparison ignores case, so a hash stored in uppercase hex still matches.
            return string.Equals(strComm.Substring(nPos + 1), Hash(salt, strPassword), StringComparison.OrdinalIgnoreCase);
        }

        private static string Hash(byte[] salt, string strPassword)
        {
            // The hash input is the salt bytes followed by the UTF-8 bytes of the password; a null
            // password hashes the same as an empty one.
            byte[] pass = Encoding.UTF8.GetBytes(strPassword ?? string.Empty);
            byte[] data = new byte[salt.Length + pass.Length];
            Buffer.BlockCopy(salt, 0, data, 0, salt.Length);
            Buffer.BlockCopy(pass, 0, data, salt.Length, pass.Length);
            using (SHA256 sha = SHA256.Create()) return ToHex(sha.ComputeHash(data));
        }

        private static string ToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        private static byte[] FromHex(string s)
        {
            // Odd-length text, or any pair that is not a hex byte, returns null; for example "0a1"
            // fails and "0a" gives the byte 10.
            if (s.Length % 2 != 0)
            {
                return null;
            }
            byte[] data = new byte[s.Length / 2];
            for (int i = 0; i < data.Length; i++) {
                if (!byte.TryParse(s.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out data[i])) {
                    return null;
                }
            }
            return data;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (m_tvnTarget == null)
            {
                return;
            }
            // With MIN_PASSWORD_LENGTH at 1, only an empty password is refused; the confirm check
            // then compares the texts exactly, including case.
            if (textBox_Password.Text.Length < MIN_PASSWORD_LENGTH) {
                Common.dispWarning(CustomizableLogicResources.Lock_PasswordEmpty);
                ControlFunc.SetFocus(textBox_Password);
                return;
            }
            if (textBox_Password.Text != textBox_Confirm.Text) {
                Common.dispWarning(CustomizableLogicResources.Lock_PasswordMismatch);
                ControlFunc.SetFocus(textBox_Confirm);
                return;
            }
            // Comm is written only after both checks pass, and the dialog closes with OK only
            // here.
            m_tvnTarget.Comm = CreateComm(textBox_Password.Text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
