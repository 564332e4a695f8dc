/*
 * A logic symbol property dialog that hides the two numeric parameter boxes and offers a drop-down
 * of function codes instead. The list is filled from the symbol's function code list, leaving out
 * codes without a known group or number. It selects the code that matches the symbol's rounded
 * parameters, or the first code. CheckInputData requires a selection. StoreData lets the base
 * class store its data, then writes the chosen code's group and number into Parameter1 and
 * Parameter2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Properties of the function code read/write/switch logic symbols: the function code the
    /// symbol uses (chosen from the drive's codes; Parameter1/Parameter2 name it).
    /// </summary>
    public class CustomizableLogicFunctionCodeProrertyDialog : CustomizableLogicLogicPropertyDialog
    {
        private readonly ComboBox comboBox_FunctionCode;

        public CustomizableLogicFunctionCodeProrertyDialog(CustomizableLogicLogicControl control)
            : base(control)
        {
            // the code chosen below gives both parameters (its group and number)
            label_Parameter1.Visible = numericUpDown_Parameter1.Visible = false;
            label_Parameter2.Visible = numericUpDown_Parameter2.Visible = false;
            // The new row goes at the base dialog's next free top position, which is then moved
            // down so LayoutButtons places the buttons below it.
            Label label = new Label { Text = CustomizableLogicResources.Property_FunctionCode, Location = new Point(12, m_nNextTop + 3), AutoSize = true };
            comboBox_FunctionCode = new ComboBox { Location = new Point(220, m_nNextTop), Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
            this.Controls.Add(label);
            this.Controls.Add(comboBox_FunctionCode);
            m_nNextTop += 34;
            LayoutButtons();

            // Prepares the symbol's function code list before FunctionCodePropertyList is read.
            control.SetSpecialFunctionCodePropertyList(false);
            CustomizableLogicFunctionCodePropertyList list = control.FunctionCodePropertyList;
            if (list != null)
            {
                foreach (CustomizableLogicFunctionCodePropertyInfo info in list)
                {
                    // Codes whose group or number could not be read cannot be stored as
                    // parameters, so they are not offered.
                    if (info.Group < 0 || info.Number < 0)
                    {
                        continue;
                    }
                    int index = comboBox_FunctionCode.Items.Add(info);
                    // Parameters are rounded before comparing. Example: Parameter1 3.0 and
                    // Parameter2 12.0 select the code with group 3 and number 12.
                    if (info.Group == (int)Math.Round(control.Parameter1) && info.Number == (int)Math.Round(control.Parameter2))
                    {
                        comboBox_FunctionCode.SelectedIndex = index;
                    }
                }
            }
            // When no code matches the stored parameters, the first code is selected, so opening
            // the dialog and pressing OK can change the parameters.
            if (comboBox_FunctionCode.SelectedIndex < 0 && comboBox_FunctionCode.Items.Count > 0)
            {
                comboBox_FunctionCode.SelectedIndex = 0;
            }
        }

        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();
            comboBox_FunctionCode.Enabled = !ReadOnly;
        }

        protected override bool CheckInputData()
        {
            if (comboBox_FunctionCode.SelectedItem == null)
            {
                Common.dispWarning(CustomizableLogicResources.Property_FunctionCodeEmpty);
                comboBox_FunctionCode.Focus();
                return false;
            }
            return true;
        }

        protected override void StoreData()
        {
            base.StoreData();
            CustomizableLogicFunctionCodePropertyInfo info = comboBox_FunctionCode.SelectedItem as CustomizableLogicFunctionCodePropertyInfo;
            if (info != null)
            {
                // The parameters hold the code's group and number, not the code text.
                m_control.Parameter1 = info.Group;
                m_control.Parameter2 = info.Number;
            }
        }
    }
}
