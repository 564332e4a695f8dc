/*
 * Runs a compare worker that reads function codes from the drive while the dialog is open. Each
 * batch the worker reports is copied into the compare result as destination values. SetParameter
 * must be called before the dialog is shown, since OnShown starts the worker right away. Progress
 * and the outcome arrive through the worker's ProgressChanged and RunWorkerCompleted events. The
 * completion handler maps the outcome to a DialogResult and closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Reads the compared function codes from the drive (with a progress bar) into the compare
    /// result. Closes with OK when all codes were read.
    /// </summary>
    public class CustomizableLogicInverterCompareDialog : Form
    {
        private readonly CustomizableLogicForm m_form;
        private readonly CustomizableLogicCompareResult m_compareResult;
        private readonly CustomizableLogicInverterCompareWorker m_worker;
        private ProgressBar progressBar;
        private Label label_Status;
        private Button button_Cancel;

        public CustomizableLogicInverterCompareDialog(CustomizableLogicForm form, CustomizableLogicCompareResult compareResult)
        {
            m_form = form;
            m_compareResult = compareResult;
            m_worker = new CustomizableLogicInverterCompareWorker(form);
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.InverterCompare_Title, 300);
            label_Status = layout.AddRow(null, new Label());
            label_Status.Text = CustomizableLogicResources.InverterCompare_Reading;
            progressBar = layout.AddRow(null, new ProgressBar());
            button_Cancel = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.None);
            layout.Finish(button_Cancel);
            // With no control box, Cancel is the only way out. While the worker runs, Cancel only
            // asks it to stop, and the dialog closes later from the completion handler.
            this.ControlBox = false;
            button_Cancel.Click += delegate {
                if (m_worker.IsBusy) {
                    m_worker.CancelAsync();
                }
                else { this.DialogResult = DialogResult.Cancel; this.Close(); }
            };
            m_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        public int SetParameter(short sKyoku, CustomizableLogicKisyuIni kisyuIni, PrdParaMonFuncList readFuncCodeList)
        {
            m_worker.Kyoku = sKyoku;
            // Plural reads are turned on only when model settings exist and allow them; a null
            // kisyuIni turns them off.
            m_worker.PluralityAccess = kisyuIni != null && kisyuIni.CanPluralityRead;
            // The total comes from the worker and is only passed back to the caller. The bar shows
            // a percentage, so its range is fixed at 0 to 100.
            int nTotal = m_worker.SetParameter(kisyuIni, readFuncCodeList);
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            return nTotal;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_worker.RunWorkerAsync();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamped so a percentage outside 0 to 100 cannot make the ProgressBar throw.
            progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            PrdParaMonFuncList funcCodeList = e.UserState as PrdParaMonFuncList;
            if (funcCodeList != null) {
                foreach (PrdParaFuncCode funcCode in funcCodeList) {
                    // Each reported code is stored as it arrives, so codes read before a failure
                    // or a cancel are already in the compare result.
                    m_compareResult.SetDestinationValue(funcCode);
                }
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CustomizableLogicInverterCompareWorker.Results eResult = CustomizableLogicInverterCompareWorker.Results.Failed;
            // Result is read only when there is no error and no cancel, because
            // RunWorkerCompletedEventArgs.Result throws in those cases. Anything else, including a
            // result of an unexpected type, stays Failed.
            if (e.Error == null && !e.Cancelled && e.Result is CustomizableLogicInverterCompareWorker.Results) {
                eResult = (CustomizableLogicInverterCompareWorker.Results)e.Result;
            } else if (e.Cancelled) {
                eResult = CustomizableLogicInverterCompareWorker.Results.Canceled;
            }
            switch (eResult) {
                case CustomizableLogicInverterCompareWorker.Results.Succeeded:
                    this.DialogResult = DialogResult.OK;
                    break;
                // PwLocked and the remaining failures both close with Abort, but each shows a
                // different message.
                case CustomizableLogicInverterCompareWorker.Results.PwLocked:
                    Common.dispError(CustomizableLogicResources.InverterCompare_PasswordLocked);
                    this.DialogResult = DialogResult.Abort;
                    break;
                case CustomizableLogicInverterCompareWorker.Results.Canceled:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    Common.dispError(CustomizableLogicResources.InverterCompare_ReadFailed);
                    this.DialogResult = DialogResult.Abort;
                    break;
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
