using System;
using System.IO;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Chooses what the project is compared with: the connected drive, a file, or the last
    /// result again.
    /// </summary>
    public class CustomizableLogicCompareSelectDialog : Form
    {
        public enum Modes : sbyte
        {
            Inverter,
            File,
            Result,
        }

        private readonly CustomizableLogicCompareResult m_compareResult;
        private Modes m_eSelectedMode = Modes.Inverter;
        private string m_strSelectedFilePath = string.Empty;
        private RadioButton radioButton_Inverter;
        private RadioButton radioButton_File;
        private RadioButton radioButton_Result;
        private TextBox textBox_File;
        private Button button_Browse;
        private Button button_OK;

        public CustomizableLogicCompareSelectDialog(CustomizableLogicCompareResult compareResult)
        {
            m_compareResult = compareResult;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, "Compare", 300);
            radioButton_Inverter = layout.AddRow(null, new RadioButton());
            radioButton_Inverter.Text = "Compare with the connected drive";
            radioButton_File = layout.AddRow(null, new RadioButton());
            radioButton_File.Text = "Compare with a file (project or CSV)";
            textBox_File = layout.AddRow("File", new TextBox());
            button_Browse = layout.AddRow(null, new Button());
            button_Browse.Text = "Browse...";
            radioButton_Result = layout.AddRow(null, new RadioButton());
            radioButton_Result.Text = "Show the last result";
            button_OK = CustomizableLogicDialogLayout.CreateButton("OK", DialogResult.None);
            layout.Finish(button_OK, CustomizableLogicDialogLayout.CreateButton("Cancel", DialogResult.Cancel));

            radioButton_Inverter.Checked = true;
            radioButton_Result.Enabled = compareResult != null && compareResult.IsCompared;
            radioButton_Inverter.CheckedChanged += delegate { UpdateUIMask(); };
            radioButton_File.CheckedChanged += delegate { UpdateUIMask(); };
            radioButton_Result.CheckedChanged += delegate { UpdateUIMask(); };
            button_Browse.Click += new EventHandler(button_Browse_Click);
            button_OK.Click += new EventHandler(button_OK_Click);
            UpdateUIMask();
        }

        public Modes SelectedMode
        {
            get { return m_eSelectedMode; }
        }

        public string SelectedFilePath
        {
            get { return m_strSelectedFilePath; }
        }

        private void UpdateUIMask()
        {
            textBox_File.Enabled = radioButton_File.Checked;
            button_Browse.Enabled = radioButton_File.Checked;
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.Filter = "Project or CSV (*.cml;*.cmx;*.csv)|*.cml;*.cmx;*.csv|All files (*.*)|*.*";
                if (!string.IsNullOrEmpty(textBox_File.Text)) {
                    try { dialog.InitialDirectory = Path.GetDirectoryName(textBox_File.Text); } catch (Exception) { }
                }
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    textBox_File.Text = dialog.FileName;
                }
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (radioButton_File.Checked) {
                if (!File.Exists(textBox_File.Text)) {
                    Common.dispWarning("Choose an existing file to compare with.");
                    return;
                }
                m_eSelectedMode = Modes.File;
                m_strSelectedFilePath = textBox_File.Text;
            } else if (radioButton_Result.Checked) {
                m_eSelectedMode = Modes.Result;
            } else {
                m_eSelectedMode = Modes.Inverter;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
