/*
 * Polls a drive in rounds until cancelled. Each round asks the FunctionCodeRequest handlers to
 * fill a fresh function code manager, takes its code list sorted, and reads it in groups through a
 * CustomizableLogicOnline created once per run. It then reports the collected codes together with
 * the round's read time. A round interrupted by cancellation is dropped rather than reported, and
 * a fixed pause separates the rounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace ALRIRIO
{
    /// <summary>
    /// Reads the monitored function codes from the drive over and over until cancelled. Before
    /// each round it asks (FunctionCodeRequest) which codes are needed; each round is reported as
    /// a ProgressResult.
    /// </summary>
    public class CustomizableLogicMonitorReadWorker : CustomizableLogicOnlineWorker
    {
        private const int ROUND_WAIT_MS = 50;

        public class FunctionCodeEventArgs : EventArgs
        {
            private readonly CustomizableLogicMonitorFunctionCodeManager m_manager;

            public FunctionCodeEventArgs(CustomizableLogicMonitorFunctionCodeManager manager)
            {
                m_manager = manager;
            }

            public CustomizableLogicMonitorFunctionCodeManager MonitorFuncCodeManager
            {
                get { return m_manager; }
            }
        }

        public delegate void FunctionCodeEventHandler(object sender, FunctionCodeEventArgs e);

        public class ProgressResult
        {
            private readonly PrdParaMonFuncList m_funcCodeList;
            private readonly long m_lReadTime;

            public ProgressResult(PrdParaMonFuncList funcCodeList, long lReadTime)
            {
                m_funcCodeList = funcCodeList;
                m_lReadTime = lReadTime;
            }

            /// <summary>The codes read in this round, with their values and status.</summary>
            public PrdParaMonFuncList MonitorFuncCodeList
            {
                get { return m_funcCodeList; }
            }

            /// <summary>Time the round took, in milliseconds.</summary>
            public long FunctionCodeReadTime
            {
                get { return m_lReadTime; }
            }
        }

        public event FunctionCodeEventHandler FunctionCodeRequest;

        public CustomizableLogicMonitorReadWorker(ICustomizableLogicLogger logger) : base(logger)
        {
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            // Station number and logger are taken when work starts, so changing Kyoku afterwards
            // does not affect a loop that is already running.
            CustomizableLogicOnline online = new CustomizableLogicOnline(m_logger, m_sKyoku);
            Stopwatch stopwatch = new Stopwatch();
            while (!CancellationPending) {
                CustomizableLogicMonitorFunctionCodeManager manager = new CustomizableLogicMonitorFunctionCodeManager();
                if (FunctionCodeRequest != null) {
                    FunctionCodeRequest(this, new FunctionCodeEventArgs(manager));
                }

                PrdParaMonFuncList funcCodeList = new PrdParaMonFuncList();
                manager.GetFuncCodeList(funcCodeList);
                funcCodeList.Sort();

                stopwatch.Reset();
                stopwatch.Start();
                PrdParaMonFuncList readList = new PrdParaMonFuncList();
                // Group size is 1, or PLURALITY_FUNC_CODE_NUM (16) when PluralityAccess is set,
                // and Math.Max keeps it at least 1; the stopwatch spans all groups, so the
                // reported time covers the whole round.
                foreach (PrdParaFuncCodes funcCodes in funcCodeList.ToSerialList(Math.Max(1, m_nSerialFuncCodeNum))) {
                    if (CancellationPending) {
                        break;
                    }
                    // A failed code keeps its status, so the display shows the error state.
                    online.ReadFunctionCodes(funcCodes, false);
                    // Errors are not logged here (bLogError is false) and the read result is
                    // ignored, so each group's codes are collected whether or not they were read.
                    readList.AddRange(funcCodes.GetFuncCodeList());
                }
                stopwatch.Stop();
                // Breaking here skips ReportProgress, so a partly read round never reaches the
                // display.
                if (CancellationPending) {
                    break;
                }

                ReportProgress(0, new ProgressResult(readList, stopwatch.ElapsedMilliseconds));
                // Fixed 50 ms pause between rounds; it is not split into slices, so a cancel can
                // wait up to that long before it is seen.
                Thread.Sleep(ROUND_WAIT_MS);
            }
            // The loop exits only through cancellation, so this is true whenever the method
            // returns normally.
            e.Cancel = CancellationPending;
        }
    }
}
