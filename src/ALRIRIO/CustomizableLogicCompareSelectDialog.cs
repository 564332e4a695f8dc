/*
 * A modal form built with CustomizableLogicDialogLayout that offers three choices: the connected
 * drive, a file, or the previous result. The OK handler validates the choice, stores the mode (and
 * the path when a file is chosen) and closes with DialogResult.OK. The caller reads SelectedMode
 * and SelectedFilePath afterwards. The result option is enabled only when the given result reports
 * IsCompared.
 */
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
        /// <summary>
        /// Stays empty unless the file mode was confirmed with an existing file.
        /// </summary>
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
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.CompareSelect_Title, 300);
            radioButton_Inverter = layout.AddRow(null, new RadioButton());
            radioButton_Inverter.Text = CustomizableLogicResources.CompareSelect_Inverter;
            radioButton_File = layout.AddRow(null, new RadioButton());
            radioButton_File.Text = CustomizableLogicResources.CompareSelect_File;
            textBox_File = layout.AddRow(CustomizableLogicResources.CompareSelect_FileLabel, new TextBox());
            button_Browse = layout.AddRow(null, new Button());
            button_Browse.Text = CustomizableLogicResources.CompareSelect_Browse;
            radioButton_Result = layout.AddRow(null, new RadioButton());
            radioButton_Result.Text = CustomizableLogicResources.CompareSelect_Result;
            // The OK button has DialogResult.None so that a click does not close the form by
            // itself. button_OK_Click sets the dialog result only after the file check passes.
            button_OK = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.None);
            layout.Finish(button_OK, CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));

            radioButton_Inverter.Checked = true;
            // A null result, or one that has not finished a comparison, leaves this option
            // disabled.
            radioButton_Result.Enabled = compareResult != null && compareResult.IsCompared;
            radioButton_Inverter.CheckedChanged += delegate { UpdateUIMask(); };
            radioButton_File.CheckedChanged += delegate { UpdateUIMask(); };
            radioButton_Result.CheckedChanged += delegate { UpdateUIMask(); };
            button_Browse.Click += new EventHandler(button_Browse_Click);
            button_OK.Click += new EventHandler(button_OK_Click);
            // Runs once at start so that the file box and Browse button begin disabled while the
            // drive option is checked.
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
                dialog.Filter = CustomizableLogicResources.CompareSelect_Filter;
                if (!string.IsNullOrEmpty(textBox_File.Text)) {
                    // GetDirectoryName throws on an invalid path. The exception is swallowed so
                    // the browser still opens, at its default folder.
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
                // File.Exists is false for empty text too. In that case the warning appears and
                // the form stays open.
                if (!File.Exists(textBox_File.Text)) {
                    Common.dispWarning(CustomizableLogicResources.CompareSelect_FileNotFound);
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
