using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// Which function codes a compare covers, from the model INI section [COMPARE]:
    /// Count, Code{n} (a code or code prefix) and Initial{n} (its factory value, optional).
    /// Without entries every code is compared.
    /// </summary>
    public class CustomizableLogicCompareSetting
    {
        private const string INI_SECTION = "COMPARE";
        private const string INI_KEY_COUNT = "Count";
        private const string INI_KEY_CODE_FORMAT = "Code{0}";
        private const string INI_KEY_INITIAL_FORMAT = "Initial{0}";

        private readonly Dictionary<string, object> m_initialDictionary = new Dictionary<string, object>();

        /// <summary>Code (or prefix) to its initial value (null when not given).</summary>
        public Dictionary<string, object> InitialDictionary
        {
            get { return m_initialDictionary; }
        }

        internal void ReadFromFile(CIniReadCustom reader)
        {
            m_initialDictionary.Clear();
            int nCount = reader.GetIniInt(INI_SECTION, INI_KEY_COUNT, 0);
            for (int i = 1; i <= nCount; i++)
            {
                string strCode = reader.GetIniString(INI_SECTION, string.Format(INI_KEY_CODE_FORMAT, i), string.Empty).Trim();
                if (string.IsNullOrEmpty(strCode))
                {
                    continue;
                }
                string strInitial = reader.GetIniString(INI_SECTION, string.Format(INI_KEY_INITIAL_FORMAT, i), string.Empty).Trim();
                ushort usInitial;
                m_initialDictionary[strCode] = ushort.TryParse(strInitial, out usInitial) ? (object)usInitial : null;
            }
        }
    }
}
