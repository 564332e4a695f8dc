/*
 * Reads a list of inverter function codes in batches on a background worker and passes each batch
 * that reads correctly out through progress reports for comparison. SetParameter must run first,
 * because it loads and sorts the list and sets the progress total. OnDoWork opens the online link
 * and calls ReadAny. ReadAny stops early by throwing InnerException, and OnDoWork copies that
 * exception's result into the event arguments.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    public class CustomizableLogicInverterCompareWorker : CustomizableLogicOnlineWorker
    {
        /// <summary>
        /// Outcome placed in DoWorkEventArgs.Result; PwLocked means a failed batch held a code that
        /// IsPwLockCodeExists reports.
        /// </summary>
        public enum Results : sbyte
        {
            Succeeded,
            Canceled,
            Failed,
            PwLocked,
        }

        /// <summary>
        /// Holds the codes still to be read; it is sorted in SetParameter before ReadAny splits it
        /// into batches.
        /// </summary>
        private PrdParaMonFuncList m_funcCodeList = new PrdParaMonFuncList();

        public CustomizableLogicInverterCompareWorker(ICustomizableLogicLogger logger) : base(logger)
        {
        }

        /// <summary>
        /// Adds the given codes to the list, adds their count to m_nTotalProgress, sorts the list
        /// and returns the new total; kisyuIni is not read here.
        /// </summary>
        public int SetParameter(CustomizableLogicKisyuIni kisyuIni, PrdParaMonFuncList funcCodeList)
        {
            ResetProgress();
            m_funcCodeList.AddRange(funcCodeList);
            m_nTotalProgress += m_funcCodeList.Count;
            m_funcCodeList.Sort();
            return m_nTotalProgress;
        }

        /// <summary>
        /// Cancellation is checked before each batch read, so a batch that has already been read is
        /// still reported; any failed read ends the whole run.
        /// </summary>
        private void ReadAny(CustomizableLogicOnline online)
        {
            // ファンクションコードリストを作成する
            foreach (PrdParaFuncCodes funcCodes in m_funcCodeList.ToSerialList(m_nSerialFuncCodeNum))
            {
                if (CancellationPending)
                {
                    throw new InnerException(Results.Canceled);
                }
                if (online.ReadFunctionCodes(funcCodes,true))
                {
                    PrdParaMonFuncList funcCodeList = new PrdParaMonFuncList();
                    funcCodeList.AddRange(funcCodes.GetFuncCodeList());
                    // Progress advances by the batch size, and the batch's codes go out as user
                    // state for comparison.
                    // ReportProgress hands the batch to the dialog's thread (OnProgressChanged would run
                    // the dialog's handler on this worker thread, beside the dialog's own updates).
                    ReportProgress(UpdateProgress(funcCodes.Count), funcCodeList);
                }
                else
                {
                    // Tells a PwLocked failure apart from an ordinary read failure by looking at
                    // the failed batch's own codes.
                    if(CustomizableLogicOnline.IsPwLockCodeExists(funcCodes.GetFuncCodeList()))
                    {
                        throw new InnerException(Results.PwLocked);
                    }
                    throw new InnerException(Results.Failed);
                }
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // このワーカー処理開始通知
            base.OnDoWork(e);

            try
            {
                // オンライン作成
                CustomizableLogicOnline online = new CustomizableLogicOnline(m_logger, m_sKyoku);
                // ファンクションコードを読み込む
                ReadAny(online);
                e.Result = Results.Succeeded;
            }
            catch (InnerException ex)
            {
                e.Result = ex.Result;
                // Only a cancellation marks the work canceled, while Failed and PwLocked stay
                // plain results; with Cancel set, reading Result in the completed handler throws,
                // so that handler must check Cancelled first.
                e.Cancel = ex.Result == Results.Canceled;
            }
            catch(Exception ex)
            {
                // Any other exception is logged and reported as Failed instead of escaping the
                // worker.
                e.Result = Results.Failed;
                m_logger.LogWriterError(string.Format(CustomizableLogicResources.WriteToInverter_Exception, ex.Message));
            }
        }

        /// <summary>
        /// Carries a Results value out of the read loop, so it stops at once with that outcome.
        /// </summary>
        private class InnerException : Exception
        {
            public InnerException(Results eResult)
            {
                Result = eResult;
            }
            public Results Result { get; private set; }
        }
    }
}
