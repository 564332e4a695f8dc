/*
 * Adds start and stop values to a function code, read after the base code and format. GetValue
 * picks one of them by a flag.
 */
namespace ALRIRIO
{
    public class CustomizableLogicStartStopFunctionCode : CustomizableLogicFunctionCode
    {
        private ushort m_usStopValue = 0;
        public ushort StartValue
        {
            get { return m_usStartValue; }
        }

        public ushort StopValue
        {
            get { return m_usStopValue; }
        }

        public ushort GetValue(bool bStart)
        {
            return bStart ? m_usStartValue : m_usStopValue;
        }

        internal override void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            base.ReadFromFile(reader, strSection);
            // Defaults are 1 for start and 0 for stop, used both as field values and as fallbacks
            // for missing keys.
            m_usStartValue = (ushort)reader.GetIniInt(strSection, KEY_START_VALUE, 1);
            m_usStopValue = (ushort)reader.GetIniInt(strSection, KEY_STOP_VALUE, 0);
        }

        private const string KEY_START_VALUE = "StartValue";
        private const string KEY_STOP_VALUE = "StopValue";

        private ushort m_usStartValue = 1;
    }
}
