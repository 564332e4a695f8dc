using System;
using System.ComponentModel;

namespace ALRIRIO
{
    /// <summary>
    /// Background worker of the customizable logic editor, with a progress counter.
    /// </summary>
    public class CustomizableLogicWorker : BackgroundWorker
    {
        public delegate void ProgressChangedDelegate(ProgressChangedEventArgs e);

        protected int m_nTotalProgress = 0;
        protected int m_nProgress = 0;

        public CustomizableLogicWorker()
        {
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
        }

        public int TotalProgress
        {
            get { return m_nTotalProgress; }
        }

        public int Progress
        {
            get { return m_nProgress; }
        }

        protected void ResetProgress()
        {
            m_nTotalProgress = 0;
            m_nProgress = 0;
        }

        /// <summary>
        /// Advances the counter and gives the progress in percent (0-100).
        /// </summary>
        protected int UpdateProgress(int nStep)
        {
            m_nProgress += nStep;
            if (m_nTotalProgress <= 0)
            {
                return 100;
            }
            return Math.Max(0, Math.Min(100, (int)((long)m_nProgress * 100 / m_nTotalProgress)));
        }
    }
}
