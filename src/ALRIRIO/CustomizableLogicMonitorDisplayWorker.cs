/*
 * Polls its MonitorControlRequest handlers for a list of monitor controls, reports each control
 * through ReportProgress, and then waits before the next round, until cancellation is requested.
 * Each round builds a new MonitorControlEventArgs, so the list is filled from scratch every time.
 * All controls of one round carry the same start time, and the final one is flagged so a receiver
 * can tell when the round is complete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace ALRIRIO
{
    /// <summary>
    /// Asks for the monitor symbols (MonitorControlRequest) and reports them one by one, so the
    /// window redraws their values, until cancelled. UpdateWait is the pause between rounds (ms).
    /// </summary>
    public class CustomizableLogicMonitorDisplayWorker : CustomizableLogicWorker
    {
        public class MonitorControlEventArgs : EventArgs
        {
            private readonly List<CustomizableLogicMonitorControl> m_list = new List<CustomizableLogicMonitorControl>();

            public List<CustomizableLogicMonitorControl> MonitorControlList
            {
                get { return m_list; }
            }
        }

        public delegate void MonitorControlEventHandler(object sender, MonitorControlEventArgs e);

        public class ProgressResult
        {
            private readonly CustomizableLogicMonitorControl m_control;
            private readonly bool m_bLast;
            private readonly DateTime m_startDate;

            public ProgressResult(CustomizableLogicMonitorControl control, bool bLast, DateTime startDate)
            {
                m_control = control;
                m_bLast = bLast;
                m_startDate = startDate;
            }

            public CustomizableLogicMonitorControl MonitorControl
            {
                get { return m_control; }
            }

            public bool IsLastControl
            {
                get { return m_bLast; }
            }

            public DateTime StartDate
            {
                get { return m_startDate; }
            }
        }

        public event MonitorControlEventHandler MonitorControlRequest;

        private int m_nUpdateWait = 500;

        public CustomizableLogicMonitorDisplayWorker() : base()
        {
        }

        public int UpdateWait
        {
            get { return m_nUpdateWait; }
            // Values below 10 are raised to 10. Because the wait loop sleeps in 20 ms steps, the
            // real pause rounds up: 10 gives one 20 ms sleep, and 30 gives two (40 ms).
            set { m_nUpdateWait = Math.Max(10, value); }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
            while (!CancellationPending) {
                DateTime start = DateTime.Now;
                MonitorControlEventArgs args = new MonitorControlEventArgs();
                if (MonitorControlRequest != null) {
                    MonitorControlRequest(this, args);
                }
                // CancellationPending is checked per item, so a round can stop partway, and then
                // the item flagged as last is never reported; an empty list reports nothing and
                // goes straight to the wait.
                for (int i = 0; i < args.MonitorControlList.Count && !CancellationPending; i++) {
                    ReportProgress(0, new ProgressResult(args.MonitorControlList[i], i == args.MonitorControlList.Count - 1, start));
                }
                // Sleeps in short slices so a cancel is noticed quickly.
                for (int nWaited = 0; nWaited < m_nUpdateWait && !CancellationPending; nWaited += 20) {
                    Thread.Sleep(20);
                }
            }
            // The loop only ends on cancellation, so the work is marked as cancelled whenever the
            // method returns normally.
            e.Cancel = true;
        }
    }
}
