/*
 * Holds a function code and its data format read from one INI section. Derived classes call
 * ReadFromFile here first and then read their own keys from the same section.
 */
namespace ALRIRIO
{
    public class CustomizableLogicFunctionCode
    {
        public string Code
        {
            get { return m_strCode; }
        }

        public ushort Format
        {
            get { return m_usFormat; }
        }

        /// <summary>
        /// Uses the same rule as the conversion item's InputComplete: a non-empty code and a format
        /// of at least 1.
        /// </summary>
        public virtual bool Enabled
        {
            get { return !string.IsNullOrEmpty(m_strCode) && m_usFormat >= 1; }
        }

        internal virtual void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            m_strCode = reader.GetIniString(strSection, KEY_FUNC_CODE);
            // A missing Format key gives 0, which leaves Enabled false.
            m_usFormat = (ushort)reader.GetIniInt(strSection, KEY_FORMAT, 0);
        }

        private string m_strCode = string.Empty;

        private ushort m_usFormat = 0;
        private const string KEY_FUNC_CODE = "FuncCode";
        private const string KEY_FORMAT = "Format";
    }
}
