using System.Drawing;
using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// The shared information window of the function-code sheet (the code's name, range and
    /// description). Instance creates a new one once the previous one has been disposed.
    /// Same role as Dialog_DriveInfo, laid out in code.
    /// </summary>
    public class Dialog_PrmInfo : Form
    {
        private static Dialog_PrmInfo _instance;

        private readonly Label FuncInfo_TextBox;

        public static Dialog_PrmInfo Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new Dialog_PrmInfo();
                }
                return _instance;
            }
        }

        public Dialog_PrmInfo()
        {
            Text = ALRIRIO.Properties.Resources.Str_FuncCodeInfoTitle;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            FuncInfo_TextBox = new Label();
            FuncInfo_TextBox.Dock = DockStyle.Fill;
            FuncInfo_TextBox.Padding = new Padding(8);
            FuncInfo_TextBox.BackColor = SystemColors.Window;
            Controls.Add(FuncInfo_TextBox);
            Size = ALRIRIO.FormSource.MainForm.SettingFile.WindowSize.Default.FuncCodeInfoForm_size;
            FormClosing += new FormClosingEventHandler(Dialog_PrmInfo_FormClosing);
        }

        private void Dialog_PrmInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            ALRIRIO.FormSource.MainForm.SettingFile.WindowSize.Default.FuncCodeInfoForm_size = Size;
            Owner = null;
        }

        public string SetText
        {
            set { FuncInfo_TextBox.Text = value; }
        }

        public string SetTitle
        {
            set { Text = value; }
        }
    }
}
