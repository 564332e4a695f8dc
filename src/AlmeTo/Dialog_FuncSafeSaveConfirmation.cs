using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Asked when a sheet with unlocked functional-safety codes is closed: store the safety
    /// parameters in the drive's memory (Yes with the box ticked), close without (No), or stay.
    /// </summary>
    public class Dialog_FuncSafeSaveConfirmation : Form
    {
        private readonly CheckBox checkBox_Inv;

        public Dialog_FuncSafeSaveConfirmation(string title)
        {
            DialogLayout.InitDialog(this, title, 380, 120);
            DialogLayout.AddLabel(this, ALRIRIO.Properties.Resources.InfoMsg_FuncSafeSaveConfirmation, DialogLayout.Margin);
            checkBox_Inv = DialogLayout.AddCheckBox(this, ALRIRIO.Properties.Resources.Str_SaveConfirm_FuncSafeEEPROM, DialogLayout.Margin + 28);
            checkBox_Inv.Checked = true;
            Button[] b = DialogLayout.AddButtons(this, ALRIRIO.Properties.Resources.Str_ButtonYes, DialogResult.Yes, ALRIRIO.Properties.Resources.Str_ButtonNo, DialogResult.No, ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult.Cancel);
            AcceptButton = b[0];
            CancelButton = b[2];
        }

        public bool CheckBox_Inv
        {
            get { return checkBox_Inv.Checked; }
            set { checkBox_Inv.Checked = value; }
        }
    }
}
