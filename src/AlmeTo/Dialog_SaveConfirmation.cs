using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Asked when a changed sheet is closed: write the changes to the drive and/or save them to
    /// the file. Yes saves as ticked, No closes without saving, Cancel keeps the sheet open.
    /// </summary>
    public class Dialog_SaveConfirmation : Form
    {
        private readonly CheckBox checkBox_Inv;
        private readonly CheckBox checkBox_File;

        public Dialog_SaveConfirmation(string title, int touchPanelFlg, bool traceBackMode, ALRIRIO.FuncCodeForm.SECRET_FUNCSAFE_STATE funcSafeState)
        {
            DialogLayout.InitDialog(this, title, 380, 150);
            DialogLayout.AddLabel(this, ALRIRIO.Properties.Resources.InfoMsg_FuncCodeSaveConfirmation, DialogLayout.Margin);
            checkBox_Inv = DialogLayout.AddCheckBox(this, touchPanelFlg == 1 ? ALRIRIO.Properties.Resources.Str_SaveConfirm_WriteTP : ALRIRIO.Properties.Resources.Str_SaveConfirm_WriteInv, DialogLayout.Margin + 28);
            checkBox_File = DialogLayout.AddCheckBox(this, ALRIRIO.Properties.Resources.Str_SaveConfirm_File, DialogLayout.Margin + 54);
            // A trace-back sheet holds the values of a past moment: they are not written back.
            if (traceBackMode)
            {
                checkBox_Inv.Enabled = false;
            }
            Button[] b = DialogLayout.AddButtons(this, ALRIRIO.Properties.Resources.Str_ButtonYes, DialogResult.Yes, ALRIRIO.Properties.Resources.Str_ButtonNo, DialogResult.No, ALRIRIO.Properties.Resources.Str_ButtonCancel, DialogResult.Cancel);
            AcceptButton = b[0];
            CancelButton = b[2];
        }

        public bool CheckBox_Inv
        {
            get { return checkBox_Inv.Checked && checkBox_Inv.Enabled; }
            set { checkBox_Inv.Checked = value; }
        }

        public bool CheckBox_File
        {
            get { return checkBox_File.Checked; }
            set { checkBox_File.Checked = value; }
        }
    }
}
