using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Asks before the logic is written through the keypad (touch panel). A project that is not
    /// assigned yet is assigned first.
    /// </summary>
    public class CustomizableLogicInverterWriteToTPConfirmDialog : Form
    {
        private readonly CustomizableLogicForm m_form;

        public CustomizableLogicInverterWriteToTPConfirmDialog(CustomizableLogicForm form)
        {
            m_form = form;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, "Write through the Keypad", 320);
            Label label = layout.AddRow(null, new Label(), 60);
            bool bAssigned = form != null && form.IsAssigned;
            label.Text = "The logic is written to the drive through the connected keypad."
                + (bAssigned ? string.Empty : " The step numbers and function codes are assigned first.")
                + " Continue?";
            layout.Finish(CustomizableLogicDialogLayout.CreateButton("OK", DialogResult.OK), CustomizableLogicDialogLayout.CreateButton("Cancel", DialogResult.Cancel));
        }
    }
}
