/*
 * Holds one numeric setting together with the function code that supplies it: a Value, a display
 * Name, the function code, a data format, upper and lower limits, and a flag saying whether the
 * Value came from the inverter. SetFunctionCodeData binds the code side, and InputComplete reports
 * whether that binding is usable. CopyFrom duplicates everything except the inverter flag.
 */
namespace ALRIRIO
{
    public class CustomizableLogicConversionFunctionCodeItem
    {
        public double Value
        {
            get { return m_dValue; }
            set { m_dValue = value; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string FunctionCode
        {
            get { return m_strFunctionCode; }
            set { m_strFunctionCode = value; }
        }

        public ushort DataFormat
        {
            get { return m_usDataFormat; }
            set { m_usDataFormat = value; }
        }

        public double LowerLimit
        {
            get { return m_dLowerLimit; }
            set { m_dLowerLimit = value; }
        }

        public double UpperLimit
        {
            get { return m_dUpperLimit; }
            set { m_dUpperLimit = value; }
        }

        public bool ReadFromInverter
        {
            get { return m_bReadFromInverter; }
            set { m_bReadFromInverter = value; }
        }

        /// <summary>
        /// Sets only Value and Name. The item stays incomplete until SetFunctionCodeData supplies a
        /// non-empty code and a format of at least 1.
        /// </summary>
        public CustomizableLogicConversionFunctionCodeItem(
                double dValue,
                string strName)
        {
            m_dValue = dValue;
            m_strName = strName;
        }

        /// <summary>
        /// False for a null or empty code or for a format of 0; for example, code "X" with format 0
        /// is still incomplete. Value and the limits play no part.
        /// </summary>
        public bool InputComplete
        {
            get
            {
                return !string.IsNullOrEmpty(m_strFunctionCode) &&
                        m_usDataFormat >= 1;
            }
        }

        /// <summary>
        /// The upper limit is the third argument and the lower limit the fourth, and nothing checks
        /// their order. Value, Name and ReadFromInverter are left as they are.
        /// </summary>
        public void SetFunctionCodeData(
                string strFunctionCode, 
                ushort usDataFormat,
                double dUpperLimit,
                double dLowerLimit)
        {
            m_strFunctionCode = strFunctionCode;
            m_usDataFormat = usDataFormat;
            m_dUpperLimit = dUpperLimit;
            m_dLowerLimit = dLowerLimit;
        }

        /// <summary>
        /// ReadFromInverter is reset rather than copied, so a copy never claims its Value was read
        /// from the inverter.
        /// </summary>
        public void CopyFrom(CustomizableLogicConversionFunctionCodeItem source)
        {
            m_strName = source.m_strName;
            m_dValue = source.m_dValue;

            m_strFunctionCode = source.m_strFunctionCode;
            m_usDataFormat = source.m_usDataFormat;
            m_dUpperLimit = source.m_dUpperLimit;
            m_dLowerLimit = source.m_dLowerLimit;
            m_bReadFromInverter = false;
        }

        private double m_dValue;

        private string m_strName = string.Empty;

        private string m_strFunctionCode = string.Empty;
        private ushort m_usDataFormat;
        private double m_dLowerLimit;
        private double m_dUpperLimit;
        private bool m_bReadFromInverter;
    }
}
