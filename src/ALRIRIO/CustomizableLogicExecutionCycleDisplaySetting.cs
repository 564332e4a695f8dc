using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The execution cycle shown for the highest step number, from the model INI section
    /// [EXECUTIONCYCLE]: Count, MaxStep{n} (highest step number of the range) and Text{n}.
    /// </summary>
    public class CustomizableLogicExecutionCycleDisplaySetting
    {
        private const string INI_SECTION = "EXECUTIONCYCLE";
        private const string INI_KEY_COUNT = "Count";
        private const string INI_KEY_MAX_STEP_FORMAT = "MaxStep{0}";
        private const string INI_KEY_TEXT_FORMAT = "Text{0}";

        private readonly List<KeyValuePair<int, string>> m_list = new List<KeyValuePair<int, string>>();

        internal void ReadFromFile(CIniReadCustom reader)
        {
            m_list.Clear();
            int nCount = reader.GetIniInt(INI_SECTION, INI_KEY_COUNT, 0);
            for (int i = 1; i <= nCount; i++)
            {
                int nMaxStep = reader.GetIniInt(INI_SECTION, string.Format(INI_KEY_MAX_STEP_FORMAT, i), -1);
                string strText = reader.GetIniString(INI_SECTION, string.Format(INI_KEY_TEXT_FORMAT, i), string.Empty);
                if (nMaxStep < 0)
                {
                    continue;
                }
                m_list.Add(new KeyValuePair<int, string>(nMaxStep, strText));
            }
            m_list.Sort((a, b) => a.Key.CompareTo(b.Key));
        }

        /// <summary>The text of the first range that holds the step number (empty when none does).</summary>
        public string GetDisplayExecutionCycle(int nMaxStepNo)
        {
            foreach (KeyValuePair<int, string> pair in m_list)
            {
                if (nMaxStepNo <= pair.Key)
                {
                    return pair.Value;
                }
            }
            return (m_list.Count > 0) ? m_list[m_list.Count - 1].Value : string.Empty;
        }
    }
}
