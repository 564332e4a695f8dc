using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Grid settings of the editor: shown or not, and the interval (at 100%).
    /// </summary>
    public class CustomizableLogicGridPropertyDialog : CustomizableLogicPropertyDialog
    {
        private readonly CustomizableLogicForm m_form;
        private readonly CheckBox checkBox_Visible;
        private readonly NumericUpDown numericUpDown_Interval;

        public CustomizableLogicGridPropertyDialog(CustomizableLogicForm form, bool bVisible, int nInterval)
        {
            m_form = form;
            this.Text = CustomizableLogicResources.GridDialog_Title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(260, 110);
            checkBox_Visible = new CheckBox { Text = CustomizableLogicResources.GridDialog_ShowGrid, Checked = bVisible, Location = new Point(12, 12), AutoSize = true };
            Label label = new Label { Text = CustomizableLogicResources.GridDialog_Interval, Location = new Point(12, 45), AutoSize = true };
            numericUpDown_Interval = new NumericUpDown { Location = new Point(120, 42), Width = 80, Minimum = 2, Maximum = 100 };
            numericUpDown_Interval.Value = Math.Max(numericUpDown_Interval.Minimum, Math.Min(numericUpDown_Interval.Maximum, nInterval));
            Button button_OK = new Button { Text = Properties.Resources.Str_ButtonOK, Location = new Point(80, 76), Size = new Size(80, 26) };
            Button button_Cancel = new Button { Text = Properties.Resources.Str_ButtonCancel, Location = new Point(168, 76), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            button_OK.Click += delegate
            {
                if (m_form != null)
                {
                    m_form.SetGridLine(checkBox_Visible.Checked, (int)numericUpDown_Interval.Value);
                }
                this.DialogResult = DialogResult.OK;
                Close();
            };
            this.Controls.AddRange(new Control[] { checkBox_Visible, label, numericUpDown_Interval, button_OK, button_Cancel });
            this.AcceptButton = button_OK;
            this.CancelButton = button_Cancel;
        }
    }
}
