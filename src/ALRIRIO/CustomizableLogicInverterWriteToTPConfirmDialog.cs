/*
 * Builds a keypad-write confirmation dialog with one message label and OK and Cancel buttons, laid
 * out by the shared dialog layout helper. The message is the base text and a closing sentence,
 * with an assign-first sentence placed between them when the project is not assigned yet.
 */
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
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.WriteToInverter_TP_Title, 320);
            Label label = layout.AddRow(null, new Label(), 60);
            // A null form counts as not assigned, so the assign-first sentence is still shown.
            bool bAssigned = form != null && form.IsAssigned;
            label.Text = CustomizableLogicResources.WriteToInverter_TP_Message
                + (bAssigned ? string.Empty : CustomizableLogicResources.WriteToInverter_TP_AssignFirst)
                + CustomizableLogicResources.WriteToInverter_TP_Continue;
            layout.Finish(CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.OK), CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));
        }
    }
}
