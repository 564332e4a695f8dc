/*
 * Loads the function codes that only one symbol may write from the model INI and tests codes
 * against that list. Each ReadFromFile call clears the previous contents before reading Count
 * entries.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// Special function codes that only one symbol may write. Read from the section [SPECIALFUNC_WRITE] of the model INI:
    /// Count=n and Data1..Datan = function code (e.g. "U85").
    /// </summary>
    public class CustomizableLogicSpecialFunctionCodeWriteList
    {
        public const string INI_SECTION = "SPECIALFUNC_WRITE";
        private const string INI_KEY_COUNT = "Count";
        private const string INI_KEY_DATA = "Data";

        private List<string> m_specialFunctionCodeList = new List<string>();

        public List<string> SpecialFunctionCodeList
        {
            get { return m_specialFunctionCodeList; }
        }

        public bool Contains(string strFunctionCode)
        {
            // Returns false for null or empty input; otherwise the code must exactly match, case
            // included, one of the trimmed codes read.
            return !string.IsNullOrEmpty(strFunctionCode) && m_specialFunctionCodeList.Contains(strFunctionCode);
        }

        public void ReadFromFile(CIniReadCustom reader)
        {
            m_specialFunctionCodeList.Clear();
            // A missing or zero Count leaves the list empty, and so does a negative one, since the
            // loop then never runs.
            int nCount = reader.GetIniInt(INI_SECTION, INI_KEY_COUNT, 0);
            for (int i = 1; i <= nCount; i++) {
                string strCode = reader.GetIniString(INI_SECTION, INI_KEY_DATA + i.ToString(), string.Empty);
                if (strCode == null) {
                    continue;
                }
                strCode = strCode.Trim();
                if (strCode.Length > 0 && !m_specialFunctionCodeList.Contains(strCode)) {
                    m_specialFunctionCodeList.Add(strCode);
                }
            }
        }
    }
}
