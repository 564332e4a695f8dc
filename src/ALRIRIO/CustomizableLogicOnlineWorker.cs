using System;
using System.ComponentModel;

namespace ALRIRIO
{
    /// <summary>
    /// A worker that talks to one drive (station number set through Kyoku).
    /// </summary>
    public class CustomizableLogicOnlineWorker : CustomizableLogicWorker
    {
        /// <summary>Codes read in one request when the model reads several at once.</summary>
        public const int PLURALITY_FUNC_CODE_NUM = 16;

        protected ICustomizableLogicLogger m_logger;
        protected short m_sKyoku = 1;
        protected int m_nSerialFuncCodeNum = 1;

        public CustomizableLogicOnlineWorker(ICustomizableLogicLogger logger) : base()
        {
            m_logger = logger;
        }

        public short Kyoku
        {
            get { return m_sKyoku; }
            set { m_sKyoku = value; }
        }

        /// <summary>
        /// Whether several consecutive codes may be read in one request.
        /// </summary>
        public bool PluralityAccess
        {
            get { return m_nSerialFuncCodeNum > 1; }
            set { m_nSerialFuncCodeNum = value ? PLURALITY_FUNC_CODE_NUM : 1; }
        }

        public ICustomizableLogicLogger Logger
        {
            get { return m_logger; }
        }
    }
}
