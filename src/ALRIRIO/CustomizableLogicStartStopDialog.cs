/*
 * Builds a small form with a drive selector, a status line and Run, Stop and Close buttons, and
 * writes a start or stop value to the connected drive. Execute does the work: it takes the
 * selected station number, optionally asks for confirmation, locks the communication port, reads
 * the drive model, looks up that model's mode function code and writes the run or stop value.
 * LoadComboBox must run first so that the selector holds the drives. StartStop either runs Execute
 * directly or shows the form for the buttons.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Runs or stops the customizable logic of a connected drive: writes the start or stop
    /// value of the model's mode function code ([STARTSTOP] of the model INI).
    /// </summary>
    public class CustomizableLogicStartStopDialog : Form
    {
        /// <summary>
        /// The station number passed in, used to preselect the drive and as the fallback when the
        /// selector reports none.
        /// </summary>
        private short m_sKyoku;
        private INVTargetComboBox comboBox_Inverter;
        private Label label_Status;

        public CustomizableLogicStartStopDialog(short sKyoku)
        {
            m_sKyoku = sKyoku;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.StartStop_Title, 280);
            comboBox_Inverter = layout.AddRow(CustomizableLogicResources.Label_ConnectINV, new INVTargetComboBox());
            comboBox_Inverter.DropDownStyle = ComboBoxStyle.DropDownList;
            label_Status = layout.AddRow(null, new Label());
            Button button_Start = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Schedule_TypeRun, DialogResult.None);
            Button button_Stop = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Schedule_Stop, DialogResult.None);
            Button button_Close = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonClose, DialogResult.Cancel);
            layout.Finish(button_Start, button_Stop, button_Close);
            // The buttons use DialogResult.None, so the dialog stays open after Run or Stop; both
            // always ask for confirmation first.
            button_Start.Click += delegate { Execute(true, true); };
            button_Stop.Click += delegate { Execute(false, true); };
        }

        /// <summary>
        /// Fills the drive list and selects the drive given at construction.
        /// </summary>
        public void LoadComboBox()
        {
            try {
                // Errors while listing drives are swallowed, so the dialog still opens with
                // whatever items the selector holds.
                comboBox_Inverter.setInverterItems();
            } catch (Exception) {
            }
            // Selects each item in turn until its station number equals m_sKyoku; with no match
            // the first item is selected.
            for (int i = 0; i < comboBox_Inverter.Items.Count; i++) {
                comboBox_Inverter.SelectedIndex = i;
                if (comboBox_Inverter.getSelectedKyoku() == m_sKyoku) {
                    return;
                }
            }
            if (comboBox_Inverter.Items.Count > 0)
            {
                comboBox_Inverter.SelectedIndex = 0;
            }
        }

        public short GetSelectedKyoku()
        {
            short sKyoku = comboBox_Inverter.getSelectedKyoku();
            // A negative station number from the selector falls back to the one given at
            // construction, so -1 becomes m_sKyoku.
            return sKyoku >= 0 ? sKyoku : m_sKyoku;
        }

        /// <summary>
        /// bStart: run at once (as part of the online operation; with bSilent no confirmation).
        /// Otherwise the dialog is shown so that the user runs or stops.
        /// </summary>
        public void StartStop(bool bStart, bool bSilent)
        {
            // Starting skips the dialog and confirms unless bSilent is set; stopping only shows
            // the dialog, where the user picks Stop.
            if (bStart) {
                Execute(true, !bSilent);
            } else {
                this.ShowDialog();
            }
        }

        private bool Execute(bool bStart, bool bConfirm)
        {
            short sKyoku = GetSelectedKyoku();
            if (sKyoku < 0) {
                Common.dispWarning(CustomizableLogicResources.StartStop_NotConnected);
                return false;
            }
            if (bConfirm && Common.dispInfoOKCancel(bStart ? CustomizableLogicResources.StartStop_Confirm_Run : CustomizableLogicResources.StartStop_Confirm_Stop) != DialogResult.OK)
            {
                return false;
            }

            // The dialog itself is the lock key, so the EndCommunication in finally releases
            // exactly the lock taken here.
            object key = this;
            if (!PrdAdaptor.StartCommunicationWithPortLock(key, sKyoku)) {
                Common.dispWarning(CustomizableLogicResources.Communicating_PortUsed);
                return false;
            }
            bool bResult = false;
            try {
                using (new CommonParts.WaitCursor()) {
                    CustomizableLogicOnline online = new CustomizableLogicOnline(sKyoku);
                    CustomizableLogicInverterInfo inverterInfo = new CustomizableLogicInverterInfo();
                    // Every early return inside the try still passes through finally, so the port
                    // lock is released on each failure path.
                    if (CustomizableLogicInverterInfoReader.ReadKisyu(online, inverterInfo, false) != CustomizableLogicInverterInfoReader.ResultCodes.Succeeded) {
                        Common.dispError(CustomizableLogicResources.StartStop_KisyuReadFailed);
                        return false;
                    }
                    CustomizableLogicKisyuIni kisyuIni = CustomizableLogicIni.KISYU.GetIni(inverterInfo.Kisyu);
                    CustomizableLogicStartStopFunctionCode modeFuncCode = kisyuIni != null ? kisyuIni.ModeFuncCode : null;
                    if (modeFuncCode == null || !modeFuncCode.Enabled) {
                        Common.dispError(CustomizableLogicResources.StartStop_NoFunctionCode);
                        return false;
                    }
                    // GetValue picks the start or stop value for the mode code; writing this one
                    // code is the whole run/stop action.
                    PrdParaFuncCode funcCode = new PrdParaFuncCode(modeFuncCode.Code, modeFuncCode.GetValue(bStart));
                    bResult = online.WriteFunctionCode(funcCode, false);
                    if (!bResult) {
                        // The error message tells a password-locked code apart from other write
                        // failures.
                        Common.dispError(CustomizableLogicOnline.IsPwLockCode(funcCode) ? CustomizableLogicResources.StartStop_PasswordLocked : CustomizableLogicResources.WriteToInverter_Failed);
                    }
                }
            } finally {
                PrdAdaptor.EndCommunication(key);
            }
            // The status line changes only after a successful write.
            if (bResult)
            {
                label_Status.Text = bStart ? CustomizableLogicResources.StartStop_Running : CustomizableLogicResources.StartStop_Stopped;
            }
            return bResult;
        }
    }
}
