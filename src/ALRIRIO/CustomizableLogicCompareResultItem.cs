/*
 * Holds one function code's source and destination values, the lock flags of both sides and the
 * symbols that write the code. Whether the code was compared, whether it differs and how it is
 * shown are all worked out from these fields on every read. A password lock on the destination
 * always counts as a difference. An item that has neither a destination value nor a destination
 * lock is not compared and is never a difference.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// One compared function code: the project's value (source) and the drive's or file's value
    /// (destination). The grid of the result dialog binds FunctionCode, SourceDisplayValue and
    /// DestinationDisplayValue.
    /// </summary>
    public class CustomizableLogicCompareResultItem
    {
        private readonly string m_strFunctionCode;
        private readonly CustomizableLogicWrapFuncCode m_funcCode;
        private ushort? m_usSourceValue;
        private ushort? m_usDestinationValue;
        private bool m_bSourceLocked = false;
        private bool m_bDestinationLocked = false;
        /// <summary>
        /// The list is handed out as is, and SetSourceInfo keeps it free of duplicates.
        /// </summary>
        private readonly List<CustomizableLogicSymbolControl> m_symbols = new List<CustomizableLogicSymbolControl>();

        public CustomizableLogicCompareResultItem(string strFunctionCode, CustomizableLogicWrapFuncCode funcCode, ushort? usInitialValue)
        {
            m_strFunctionCode = strFunctionCode;
            m_funcCode = funcCode;
            m_usSourceValue = usInitialValue;
        }

        public string FunctionCode
        {
            get { return m_strFunctionCode; }
        }

        public string FunctionName
        {
            get { return m_funcCode != null ? m_funcCode.getName() : string.Empty; }
        }

        public ushort? SourceValue
        {
            get { return m_usSourceValue; }
            set { m_usSourceValue = value; }
        }

        public ushort? DestinationValue
        {
            get { return m_usDestinationValue; }
            set { m_usDestinationValue = value; }
        }

        public bool IsSourceLocked
        {
            get { return m_bSourceLocked; }
        }

        public bool IsDestinationLocked
        {
            get { return m_bDestinationLocked; }
        }

        public List<CustomizableLogicSymbolControl> Symbols
        {
            get { return m_symbols; }
        }

        public void SetSourceLocked(bool bLocked)
        {
            m_bSourceLocked = bLocked;
        }

        public void SetDestinationLocked(bool bLocked)
        {
            m_bDestinationLocked = bLocked;
        }

        public bool IsCompared
        {
            get { return m_usDestinationValue.HasValue || m_bDestinationLocked; }
        }

        public bool IsDifference
        {
            get
            {
                if (!IsCompared)
                {
                    return false;
                }
                if (m_bDestinationLocked)
                {
                    return true;
                }
                // Only reached when the destination has a value, so a null source against a
                // destination of 5 counts as a difference.
                return m_usSourceValue != m_usDestinationValue;
            }
        }

        public string SourceDisplayValue
        {
            get { return m_bSourceLocked ? CustomizableLogicResources.Locked_Symbol : ToDisplay(m_usSourceValue); }
        }

        public string DestinationDisplayValue
        {
            // A destination lock takes precedence over everything else. Next, a locked source that
            // differs shows the locked symbol instead of the destination value. Only otherwise is
            // the formatted destination value shown.
            get { return m_bDestinationLocked ? CustomizableLogicResources.Compare_PasswordLocked : (m_bSourceLocked && IsDifference ? CustomizableLogicResources.Locked_Symbol : ToDisplay(m_usDestinationValue)); }
        }

        /// <summary>
        /// A missing value shows "-". When formatting through the data format throws, or there is
        /// no wrapped code, the value falls back to plain decimal, so 300 shows "300".
        /// </summary>
        private string ToDisplay(ushort? usValue)
        {
            if (!usValue.HasValue)
            {
                return "-";
            }
            if (m_funcCode != null) {
                try {
                    return PrdAdaptor.ToMegaDataFormatString(usValue.Value, m_funcCode.getDataFormat(), 0, 0, 0);
                } catch (Exception) {
                }
            }
            return usValue.Value.ToString();
        }
    }
}
