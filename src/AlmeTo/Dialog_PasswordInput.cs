using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Asks for the password that shows the secret codes of a sheet. The caller compares the
    /// text (FuncCodeForm.LET_SpecialInputKey).
    /// </summary>
    public class Dialog_PasswordInput : Form
    {
        private readonly TextBox textBox_Password;

        public Dialog_PasswordInput()
        {
            DialogLayout.InitDialog(this, ALRIRIO.Properties.Resources.Str_Password, 300, 110);
            DialogLayout.AddLabel(this, ALRIRIO.Properties.Resources.InfoMsg_PasswordInput, DialogLayout.Margin);
            textBox_Password = DialogLayout.AddTextBox(this, ALRIRIO.Properties.Resources.Str_PasswordLabel, DialogLayout.Margin + 26, true);
            Button[] b = DialogLayout.AddButtons(this, ALRIRIO.Properties.Resources.Str_ButtonOK, DialogResult.OK, ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult.Cancel);
            AcceptButton = b[0];
            CancelButton = b[1];
        }

        /// <summary>The text entered.</summary>
        public string GetPassword
        {
            get { return textBox_Password.Text; }
        }
    }
}
