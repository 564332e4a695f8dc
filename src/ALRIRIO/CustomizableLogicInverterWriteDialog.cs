/*
 * Writes a list of function codes to the drive on a BackgroundWorker, showing progress and a
 * status line. It then reads the project codes back and compares values, unless the model's
 * AvoidVerify is 1. SetParameter and SetLockedFuncCodeList must run before the user presses Write,
 * since worker_DoWork reads the fields they set. The worker thread fills m_strError, which
 * worker_RunWorkerCompleted shows after the run. On success the optional ReadUserFunction callback
 * runs and the write is logged through the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Writes the project's function codes to the drive (with a progress bar), then reads them
    /// back to verify them unless the model says not to. Closes with OK when all was written.
    /// </summary>
    public class CustomizableLogicInverterWriteDialog : Form
    {
        public delegate bool ReadUserFunctionDelegete();

        private readonly CustomizableLogicForm m_form;
        private readonly BackgroundWorker m_worker = new BackgroundWorker();
        private short m_sKyoku = 1;
        private CustomizableLogicKisyuIni m_kisyuIni = null;
        private PrdParaMonFuncList m_writeFuncCodeList = new PrdParaMonFuncList();
        private List<CustomizableLogicWrapFuncCode> m_tpWriteFuncCodeList = null;
        private CustomizableLogicWrapFuncCode m_customStepFuncCode = null;
        /// <summary>
        /// When false, pressing Write only shows a warning and nothing is sent.
        /// </summary>
        private bool m_bWriteFlag = true;
        /// <summary>
        /// Codes whose names are replaced by the locked symbol in progress text and verify errors.
        /// </summary>
        private List<string> m_lockedFuncCodeList = new List<string>();
        private ProgressBar progressBar;
        private Label label_Status;
        private Button button_Start;
        private Button button_Cancel;
        /// <summary>
        /// Set on the worker thread at the first failure and read by the completion handler; null
        /// there means the generic failure message.
        /// </summary>
        private string m_strError = null;

        public ReadUserFunctionDelegete ReadUserFunction { get; set; }

        public CustomizableLogicInverterWriteDialog(CustomizableLogicForm form)
        {
            m_form = form;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, Properties.Resources.Schedule_InverterWriteCaption, 320);
            label_Status = layout.AddRow(null, new Label(), 34);
            progressBar = layout.AddRow(null, new ProgressBar());
            button_Start = CustomizableLogicDialogLayout.CreateButton(CustomizableLogicResources.WriteToInverter_Button_Write, DialogResult.None);
            button_Cancel = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.None);
            layout.Finish(button_Start, button_Cancel);
            this.ControlBox = false;
            button_Start.Click += delegate { StartWrite(); };
            button_Cancel.Click += delegate {
                if (m_worker.IsBusy) {
                    m_worker.CancelAsync();
                }
                else { this.DialogResult = DialogResult.Cancel; this.Close(); }
            };
            m_worker.WorkerReportsProgress = true;
            m_worker.WorkerSupportsCancellation = true;
            m_worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            m_worker.ProgressChanged += delegate (object sender, ProgressChangedEventArgs e) {
                progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
                if (e.UserState is string) {
                    label_Status.Text = (string)e.UserState;
                }
            };
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        public void SetParameter(short sKyoku, CustomizableLogicKisyuIni kisyuIni, PrdParaMonFuncList writeFuncCodeList, CustomizableLogicInverterInfo inverterInfo,
            CustomizableLogicWrapFuncCode customStepFuncCode, bool bWriteFlag, List<CustomizableLogicWrapFuncCode> tpWriteFuncCodeList)
        {
            m_sKyoku = sKyoku;
            m_kisyuIni = kisyuIni;
            m_writeFuncCodeList = writeFuncCodeList ?? new PrdParaMonFuncList();
            m_customStepFuncCode = customStepFuncCode;
            m_bWriteFlag = bWriteFlag;
            m_tpWriteFuncCodeList = tpWriteFuncCodeList;
            // The count includes the keypad codes. For example, 10 project codes and 2 keypad
            // codes show 12.
            int nCount = m_writeFuncCodeList.Count + (m_tpWriteFuncCodeList != null ? m_tpWriteFuncCodeList.Count : 0);
            label_Status.Text = string.Format(CustomizableLogicResources.WriteToInverter_Count_Format, nCount, sKyoku);
        }

        /// <summary>
        /// Codes written by locked parts: written like the others, but their values are not shown.
        /// </summary>
        public void SetLockedFuncCodeList(List<string> lockedFuncCodeList)
        {
            m_lockedFuncCodeList = lockedFuncCodeList ?? new List<string>();
        }

        private void StartWrite()
        {
            // Presses are ignored while a run is in progress.
            if (m_worker.IsBusy)
            {
                return;
            }
            if (!m_bWriteFlag) {
                Common.dispWarning(CustomizableLogicResources.WriteToInverter_NotWritable);
                return;
            }
            // Start stays disabled after the run, because the completion handler closes the dialog
            // whatever the outcome.
            button_Start.Enabled = false;
            m_strError = null;
            m_worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            CustomizableLogicOnline online = new CustomizableLogicOnline(m_form, m_sKyoku);
            List<PrdParaFuncCode> writeList = new List<PrdParaFuncCode>();
            // With the keypad connected, its function codes are cleared first.
            if (m_tpWriteFuncCodeList != null) {
                foreach (CustomizableLogicWrapFuncCode funcCode in m_tpWriteFuncCodeList) {
                    if (funcCode != null) {
                        // Each keypad code is queued with value 0 ahead of the project codes, so
                        // the keypad codes are written first.
                        writeList.Add(new PrdParaFuncCode(funcCode.getCode(), 0));
                    }
                }
            }
            writeList.AddRange(m_writeFuncCodeList);
            // A null kisyuIni still verifies; only AvoidVerify equal to 1 skips the read-back.
            bool bVerify = m_kisyuIni == null || m_kisyuIni.AvoidVerify != 1;
            // Verifying doubles the step count used for the percentage. Math.Max keeps the count
            // at least 1, so an empty list cannot divide by zero. Example: 10 project codes, no
            // keypad codes and verify on give 20 steps, so the 5th write reports 25 percent.
            int nTotal = Math.Max(1, writeList.Count * (bVerify ? 2 : 1));
            int nDone = 0;

            foreach (PrdParaFuncCode funcCode in writeList) {
                // Cancel is checked before each code. Codes already written stay on the drive, and
                // the rest are not sent.
                if (m_worker.CancellationPending) { e.Cancel = true; return; }
                if (!online.WriteFunctionCode(funcCode, false)) {
                    // The first failed write stops the run. IsPwLockCode picks the password-locked
                    // message over the generic one.
                    m_strError = CustomizableLogicOnline.IsPwLockCode(funcCode)
                        ? string.Format(CustomizableLogicResources.WriteToInverter_PasswordLocked_Format, funcCode.FuncCode)
                        : string.Format(CustomizableLogicResources.WriteToInverter_Failed_Format, funcCode.FuncCode);
                    e.Result = false;
                    return;
                }
                nDone++;
                m_worker.ReportProgress(nDone * 100 / nTotal, string.Format(CustomizableLogicResources.WriteToInverter_Writing_Format, IsLocked(funcCode) ? CustomizableLogicResources.Locked_Symbol : funcCode.FuncCode));
            }
            if (bVerify) {
                // Only the project codes are read back; the zeroed keypad codes are not verified.
                foreach (PrdParaFuncCode funcCode in m_writeFuncCodeList) {
                    if (m_worker.CancellationPending) { e.Cancel = true; return; }
                    PrdParaFuncCode readBack = new PrdParaFuncCode(funcCode.FuncCode);
                    // A failed read and a value that differs from the one written both end the run
                    // with the same verify message.
                    if (!online.ReadFunctionCode(readBack, false) || readBack.Value != funcCode.Value) {
                        m_strError = string.Format(CustomizableLogicResources.WriteToInverter_VerifyFailed_Format, IsLocked(funcCode) ? CustomizableLogicResources.Locked_Symbol : funcCode.FuncCode);
                        e.Result = false;
                        return;
                    }
                    nDone++;
                    m_worker.ReportProgress(nDone * 100 / nTotal, CustomizableLogicResources.WriteToInverter_Verifying);
                }
            }
            e.Result = true;
        }

        private bool IsLocked(PrdParaFuncCode funcCode)
        {
            return m_lockedFuncCodeList.Contains(funcCode.FuncCode);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) {
                Common.dispWarning(CustomizableLogicResources.WriteToInverter_Cancelled);
                this.DialogResult = DialogResult.Cancel;
            } else if (e.Error != null || !(e.Result is bool) || !(bool)e.Result) {
                Common.dispError(m_strError ?? CustomizableLogicResources.WriteToInverter_Failed);
                this.DialogResult = DialogResult.Abort;
            } else {
                if (ReadUserFunction != null) {
                    // An exception from the callback is caught here, so the run still ends as
                    // written.
                    try { ReadUserFunction(); } catch (Exception) { }
                }
                if (m_form != null) {
                    // The logged count is the project codes only, without the keypad codes that
                    // were zeroed.
                    m_form.LogWriter(string.Format(CustomizableLogicResources.WriteToInverter_Written_Format, m_writeFuncCodeList.Count, m_sKyoku), CustomizableLogicLog.LogTypes.Information);
                }
                Common.dispInfoOK(CustomizableLogicResources.WriteToInverter_Finished);
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_worker.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
