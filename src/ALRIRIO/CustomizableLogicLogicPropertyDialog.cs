/*
 * Builds a modal dialog for one logic symbol. It shows a header with the step and function code,
 * up to two numeric parameter rows driven by the setting's U04 and U05 entries, and one NC check
 * box per input that may be switched. Controls are placed top-down with a running vertical offset
 * that ends in m_nNextTop, which LayoutButtons uses to place OK and Cancel and size the window. OK
 * runs CheckInputData, and only when that passes does StoreData write the values back and the
 * dialog close with OK; Cancel writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Properties of a logic symbol: its parameters (within the catalogue limits) and whether each
    /// digital input is normally open or closed.
    /// </summary>
    public class CustomizableLogicLogicPropertyDialog : CustomizableLogicPropertyDialog
    {
        protected readonly CustomizableLogicLogicControl m_control;
        protected readonly CustomizableLogicLogicPropertyControl logicProperty;
        protected readonly Label label_Parameter1;
        protected readonly Label label_Parameter2;
        protected readonly CustomizableLogicParameterNumericUpDown numericUpDown_Parameter1;
        protected readonly CustomizableLogicParameterNumericUpDown numericUpDown_Parameter2;
        private readonly List<CheckBox> m_inputCheckBoxes = new List<CheckBox>();
        protected readonly Button button_OK;
        protected readonly Button button_Cancel;
        /// <summary>
        /// The vertical position below the last content row, where LayoutButtons puts the buttons.
        /// Being protected, a derived dialog can raise it and call LayoutButtons again.
        /// </summary>
        protected int m_nNextTop;

        public CustomizableLogicLogicPropertyDialog(CustomizableLogicLogicControl control)
        {
            m_control = control;
            this.Text = control.SymbolName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(380, 240);

            logicProperty = new CustomizableLogicLogicPropertyControl { Location = new Point(10, 10) };
            logicProperty.StepNo = control.StepNo;
            logicProperty.FunctionCode = control.U01FunctionCode;
            logicProperty.FunctionName = control.PropertyText;
            this.Controls.Add(logicProperty);

            // Rows start 10 px under the header. Each parameter row takes 30 px even when
            // SetParameter hides it, so hidden rows still keep their space.
            int top = logicProperty.Bottom + 10;
            CustomizableLogicStepFunctionChildBlock setting = control.Setting;
            label_Parameter1 = new Label { Location = new Point(12, top + 3), Width = 200 };
            numericUpDown_Parameter1 = new CustomizableLogicParameterNumericUpDown { Location = new Point(220, top), Width = 140 };
            top += 30;
            label_Parameter2 = new Label { Location = new Point(12, top + 3), Width = 200 };
            numericUpDown_Parameter2 = new CustomizableLogicParameterNumericUpDown { Location = new Point(220, top), Width = 140 };
            top += 30;
            this.Controls.AddRange(new Control[] { label_Parameter1, numericUpDown_Parameter1, label_Parameter2, numericUpDown_Parameter2 });
            // A null setting passes null here, which hides both parameter rows.
            SetParameter(label_Parameter1, numericUpDown_Parameter1, setting != null ? setting.U04 : null, control.Parameter1);
            SetParameter(label_Parameter2, numericUpDown_Parameter2, setting != null ? setting.U05 : null, control.Parameter2);

            bool[] normalOpen = control.InputNormalOpen;
            // A null InputNormalOpen array makes the loop run zero times, so no check boxes are
            // made.
            for (int i = 0; normalOpen != null && i < normalOpen.Length; i++)
            {
                // Inputs that cannot be switched get no check box, so box order and input index
                // can differ. The input index is kept in Tag for StoreData.
                if (!control.CanInputOpenCloseSetting(i))
                {
                    continue;
                }
                // Checked means normally closed, the inverse of the stored flag. Boxes go three
                // per row, 120 px apart, placed by the count already added: the first three land
                // at x = 12, 132 and 252, and the fourth starts a new row at x = 12.
                CheckBox checkBox = new CheckBox
                {
                    Text = string.Format("{0}{1}: NC", CustomizableLogicResources.Output_Input, i + 1),
                    Checked = !normalOpen[i],
                    Location = new Point(12 + (m_inputCheckBoxes.Count % 3) * 120, top),
                    AutoSize = true,
                    Tag = i,
                };
                m_inputCheckBoxes.Add(checkBox);
                this.Controls.Add(checkBox);
                if (m_inputCheckBoxes.Count % 3 == 0)
                {
                    top += 26;
                }
            }
            // Closes a partly filled last row. For example, 4 boxes move top down 26 after the
            // third box and 26 more here, 52 in all.
            if (m_inputCheckBoxes.Count % 3 != 0)
            {
                top += 26;
            }
            m_nNextTop = top + 6;

            button_OK = new Button { Text = Properties.Resources.Str_ButtonOK, Size = new Size(80, 26) };
            // Cancel closes through its own DialogResult. OK has none, so the dialog stays open
            // until Button_OK_Click accepts the input.
            button_Cancel = new Button { Text = Properties.Resources.Str_ButtonCancel, Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            button_OK.Click += Button_OK_Click;
            this.Controls.Add(button_OK);
            this.Controls.Add(button_Cancel);
            this.AcceptButton = button_OK;
            this.CancelButton = button_Cancel;
            LayoutButtons();
        }

        protected void LayoutButtons()
        {
            button_OK.Location = new Point(this.ClientSize.Width - 180, m_nNextTop);
            button_Cancel.Location = new Point(this.ClientSize.Width - 90, m_nNextTop);
            // The height is recomputed from m_nNextTop, so the 240 set in the constructor is
            // replaced: 26 px for the buttons plus 10 px of margin below them.
            this.ClientSize = new Size(this.ClientSize.Width, m_nNextTop + 36);
        }

        private static void SetParameter(Label label, CustomizableLogicParameterNumericUpDown numericUpDown, CustomizableLogicStepFunctionParameter parameter, double dValue)
        {
            bool bEnabled = parameter != null && parameter.Enabled;
            label.Visible = numericUpDown.Visible = bEnabled;
            if (!bEnabled)
            {
                return;
            }
            label.Text = parameter.Name;
            // Decimal places are clamped to 0..6; a catalogue value of 8 gives 6, and -1 gives 0.
            numericUpDown.DecimalPlaces = Math.Max(0, Math.Min(6, (int)parameter.GetDecimalPlaces()));
            // Maximum and Minimum are set wide rather than to the catalogue limits, so the value
            // can lie outside those limits. CheckParameter tests the limits when OK is pressed.
            numericUpDown.Maximum = 99999999m;
            numericUpDown.Minimum = -99999999m;
            numericUpDown.UpDownMaximum = (decimal)parameter.UpperLimit;
            numericUpDown.UpDownMinimum = (decimal)parameter.LowerLimit;
            numericUpDown.DataFormat = parameter.DataFormat;
            decimal value = (decimal)dValue;
            // The stored value is clamped into the ±99999999 range set above; a stored 1.5e9 is
            // shown as 99999999.
            numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, value));
        }

        private static bool CheckParameter(CustomizableLogicParameterNumericUpDown numericUpDown, CustomizableLogicStepFunctionParameter parameter)
        {
            // A parameter that is missing or disabled is not checked and passes.
            if (parameter == null || !parameter.Enabled)
            {
                return true;
            }
            // Limits are compared as doubles. The first failing test shows a warning, moves focus
            // to the box and returns false.
            double dValue = decimal.ToDouble(numericUpDown.Value);
            if (dValue < parameter.LowerLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_BelowLowerLimit_Format, parameter.Name));
                ControlFunc.SetFocus(numericUpDown);
                return false;
            }
            if (dValue > parameter.UpperLimit)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_ExceedsUpperLimit_Format, parameter.Name));
                ControlFunc.SetFocus(numericUpDown);
                return false;
            }
            if (!numericUpDown.IsEnableDecimalPlaces())
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Parameter_Invalid_Format, parameter.Name));
                ControlFunc.SetFocus(numericUpDown);
                return false;
            }
            return true;
        }

        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();
            // In ReadOnly mode every editor and OK are greyed out. Cancel stays enabled, so the
            // dialog can still be closed.
            numericUpDown_Parameter1.Enabled = !ReadOnly;
            numericUpDown_Parameter2.Enabled = !ReadOnly;
            foreach (CheckBox checkBox in m_inputCheckBoxes)
            {
                checkBox.Enabled = !ReadOnly;
            }
            button_OK.Enabled = !ReadOnly;
        }

        /// <summary>Checks the values; false keeps the dialog open.</summary>
        protected virtual bool CheckInputData()
        {
            CustomizableLogicStepFunctionChildBlock setting = m_control.Setting;
            if (setting == null)
            {
                // Without a setting no parameter row is shown, so there is nothing to check.
                return true;
            }
            // && stops at the first failing parameter, so only one warning is shown and focus goes
            // to that box.
            return CheckParameter(numericUpDown_Parameter1, setting.U04) && CheckParameter(numericUpDown_Parameter2, setting.U05);
        }

        /// <summary>Stores the values in the symbol.</summary>
        protected virtual void StoreData()
        {
            CustomizableLogicStepFunctionChildBlock setting = m_control.Setting;
            // Only enabled parameters are written, so a hidden row leaves the symbol's value as it
            // was.
            if (setting != null && setting.U04.Enabled)
            {
                m_control.Parameter1 = decimal.ToDouble(numericUpDown_Parameter1.Value);
            }
            if (setting != null && setting.U05.Enabled)
            {
                m_control.Parameter2 = decimal.ToDouble(numericUpDown_Parameter2.Value);
            }
            // Each check box writes !Checked into this array at the input index held in its Tag; a
            // checked (NC) box stores false. Indexes past the array's end are skipped.
            bool[] normalOpen = m_control.InputNormalOpen;
            foreach (CheckBox checkBox in m_inputCheckBoxes)
            {
                int i = (int)checkBox.Tag;
                if (normalOpen != null && i < normalOpen.Length)
                {
                    normalOpen[i] = !checkBox.Checked;
                }
            }
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open, with focus left on the offending box.
            if (!CheckInputData())
            {
                return;
            }
            StoreData();
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
