/*
 * Reads a list of user function codes from an INI section and later matches them against a
 * function code collection. ReadFromFile must run first: it replaces the stored list by reading
 * Count and then Code1 to CodeN, trimming each value and dropping blanks. GetUserFunCodeList hands
 * out a copy of the list, and CreateFunctionCodeList wraps each stored code that the collection
 * defines.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The user function codes of the model, from the model INI section [USERFUNCTION]:
    /// Count and Code{n}.
    /// </summary>
    public class CustomizableLogicUserFunctionSetting
    {
        private const string INI_SECTION = "USERFUNCTION";
        private const string INI_KEY_COUNT = "Count";
        private const string INI_KEY_CODE_FORMAT = "Code{0}";

        private readonly List<string> m_codeList = new List<string>();

        internal void ReadFromFile(CIniReadCustom reader)
        {
            // Clearing first makes a second read replace the earlier codes instead of appending to
            // them.
            m_codeList.Clear();
            int nCount = reader.GetIniInt(INI_SECTION, INI_KEY_COUNT, 0);
            // Keys are numbered from 1, so a Count of 3 reads Code1, Code2 and Code3. A missing
            // Count gives 0 and an empty list, and skipped blanks can leave fewer codes than
            // Count.
            for (int i = 1; i <= nCount; i++)
            {
                string strCode = reader.GetIniString(INI_SECTION, string.Format(INI_KEY_CODE_FORMAT, i), string.Empty).Trim();
                if (!string.IsNullOrEmpty(strCode))
                {
                    m_codeList.Add(strCode);
                }
            }
        }

        /// <summary>The user function codes.</summary>
        public List<string> GetUserFunCodeList()
        {
            // A copy is returned, so callers cannot change the stored list.
            return new List<string>(m_codeList);
        }

        /// <summary>The user function codes the drive has, with their definitions.</summary>
        public CustomizableLogicUserFunctionCodeList CreateFunctionCodeList(CustomizableLogicWrapFuncCodeCollection funcCodeCollection)
        {
            CustomizableLogicUserFunctionCodeList list = new CustomizableLogicUserFunctionCodeList();
            // A null collection yields an empty list rather than null.
            if (funcCodeCollection == null)
            {
                return list;
            }
            foreach (string strCode in m_codeList)
            {
                // Codes with no definition in the collection are left out, and the rest keep their
                // INI order.
                CustomizableLogicWrapFuncCode funcCode = funcCodeCollection.getFuncCode(strCode);
                if (funcCode != null)
                {
                    list.Add(new CustomizableLogicUserFunctionCode(funcCode));
                }
            }
            return list;
        }
    }
}
