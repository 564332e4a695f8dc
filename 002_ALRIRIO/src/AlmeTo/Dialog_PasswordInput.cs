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
            DialogLayout.InitDialog(this, "Password", 300, 110);
            DialogLayout.AddLabel(this, "Enter the password.", DialogLayout.Margin);
            textBox_Password = DialogLayout.AddTextBox(this, "Password:", DialogLayout.Margin + 26, true);
            Button[] b = DialogLayout.AddButtons(this, "OK", DialogResult.OK, "Cancel", DialogResult.Cancel);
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
