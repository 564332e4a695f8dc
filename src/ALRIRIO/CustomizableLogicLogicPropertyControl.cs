/*
 * Builds a fixed-size header panel of three read-only labelled text boxes for a step number, a
 * function code and a function name. Each property writes straight into its box, and apart from
 * the step number each reads back from it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// The header of the logic property dialogs: step number, function code and function name.
    /// </summary>
    public class CustomizableLogicLogicPropertyControl : UserControl
    {
        private readonly TextBox textBox_StepNo;
        private readonly TextBox textBox_FunctionCode;
        private readonly TextBox textBox_FunctionName;
        /// <summary>
        /// The number is kept here as well as in the box, because the box shows "-" for an
        /// unassigned step and could not give -1 back.
        /// </summary>
        private int m_nStepNo = -1;

        public CustomizableLogicLogicPropertyControl()
        {
            this.Size = new Size(360, 56);
            Label label_StepNo = new Label { Text = CustomizableLogicResources.Property_StepNo, Location = new Point(3, 6), AutoSize = true };
            textBox_StepNo = new TextBox { Location = new Point(90, 3), Width = 60, ReadOnly = true, TabStop = false };
            Label label_FunctionCode = new Label { Text = CustomizableLogicResources.Property_FunctionCode, Location = new Point(160, 6), AutoSize = true };
            // Anchored left and right, so the code and name boxes widen with the control while the
            // step number box keeps its width.
            textBox_FunctionCode = new TextBox { Location = new Point(260, 3), Width = 95, ReadOnly = true, TabStop = false, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Label label_FunctionName = new Label { Text = CustomizableLogicResources.FunctionCode_Name, Location = new Point(3, 33), AutoSize = true };
            textBox_FunctionName = new TextBox { Location = new Point(90, 30), Width = 265, ReadOnly = true, TabStop = false, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.Controls.AddRange(new Control[] { label_StepNo, textBox_StepNo, label_FunctionCode, textBox_FunctionCode, label_FunctionName, textBox_FunctionName });
        }

        /// <summary>Step number (-1: not assigned).</summary>
        public int StepNo
        {
            get { return m_nStepNo; }
            set
            {
                m_nStepNo = value;
                // Any negative value is stored as given but shown as "-". For example, StepNo = 5
                // shows "5", and StepNo = -3 shows "-" and still returns -3.
                textBox_StepNo.Text = (value >= 0) ? value.ToString() : "-";
            }
        }

        public string FunctionCode
        {
            get { return textBox_FunctionCode.Text; }
            // A null value leaves the box empty, so the getter then returns an empty string, not
            // null.
            set { textBox_FunctionCode.Text = value ?? string.Empty; }
        }

        public string FunctionName
        {
            get { return textBox_FunctionName.Text; }
            set { textBox_FunctionName.Text = value ?? string.Empty; }
        }
    }
}
