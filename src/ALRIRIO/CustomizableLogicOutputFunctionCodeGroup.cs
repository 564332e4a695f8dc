/*
 * Supplies the U71 and U81 function codes for each output selection, using one of two layouts read
 * from the OUTPUTFUNC section. When a Start key is present, the codes are built from Header, Start
 * and BlockNum; otherwise each selection has its own Data entry holding both codes and a format.
 * ReadFromFile must run before GetFunctionCode, ListFormat or Format is used.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicOutputFunctionCodeGroup : CustomizableLogicFunctionCodeGroup
    {
        private const int CODE_IN_GROUP = 1;
        private const string INI_SECTION = "OUTPUTFUNC";
        private const string INI_KEY_MAXCOUNT = "MaxCount";
        /// <summary>
        /// Yields the keys Data00, Data01 and so on, for indices from 0 upward.
        /// </summary>
        private const string INI_KEY_DATA = "Data{0:d2}";
        private bool m_bRegistNew = false;
        private ushort m_usFormat = 0;
        private ushort m_nMaxTermCount = 0;
        private const ushort MAX_REGIST_COUNT = 100;
        private List<string> mU71List;
        private List<string> mU81List;
        private List<int> mFormatList;

        public CustomizableLogicOutputFunctionCodeGroup()
            : base(CODE_IN_GROUP)
        {
        }
        public override int MaxTerms
        {
            get
            {
                return m_nMaxTermCount;
            }
        }

        protected override string IniSection
        {
            get { return INI_SECTION;  }
        }

        public ushort Format
        {
            get { return m_usFormat; }
        }

        /// <summary>
        /// Usable only after the Data-entry layout was read; index is 0-based.
        /// </summary>
        public ushort ListFormat(int index)
        {
            return (ushort)mFormatList[index];
        }

        /// <summary>
        /// nOutputSelection is 1-based and must lie between 1 and MaxTerms, otherwise
        /// IndexOutOfRangeException is thrown. In the computed layout with Start 1 and BlockNum 10,
        /// selection 3 gives Header followed by 03 for U71 and by 13 for U81.
        /// </summary>
        public CustomizableLogicOutputFunctionCode GetFunctionCode(int nOutputSelection)
        {
            if (m_nMaxTermCount < nOutputSelection)
                throw new System.IndexOutOfRangeException();
            if (nOutputSelection <= 0)
                throw new System.IndexOutOfRangeException();
            CustomizableLogicOutputFunctionCode funcCode = new CustomizableLogicOutputFunctionCode();
            if (m_bRegistNew)
            {
                funcCode.U71FunctionCode = mU71List[nOutputSelection - 1];
                funcCode.U81FunctionCode = mU81List[nOutputSelection - 1];
            }
            else
            {
                funcCode.U71FunctionCode = string.Format("{0}{1:D2}", Header, Start + (nOutputSelection - 1));
                funcCode.U81FunctionCode = string.Format("{0}{1:D2}", Header, Start + BlockNum + (nOutputSelection - 1));
            }
            return funcCode;
        }
        internal void ReadFromFile(CIniReadCustom reader)
        {
            // MaxCount falls back to 10 and is capped at 100. Because the count is unsigned, only
            // 0 reaches the throw.
            m_nMaxTermCount = (ushort)reader.GetIniInt(IniSection, INI_KEY_MAXCOUNT, 10);
            if (m_nMaxTermCount >= MAX_REGIST_COUNT)
                m_nMaxTermCount = MAX_REGIST_COUNT;
            if (m_nMaxTermCount <= 0)
                throw new System.IndexOutOfRangeException();
            // A Start value other than -1 selects the computed layout; otherwise each selection
            // needs its own Data entry.
            if (reader.GetIniInt(IniSection, INI_KEY_START, -1) != (-1))
            {
                base.ReadFromFile(reader);
                m_bRegistNew = false;
            }
            else
            {
                m_bRegistNew = true;
                mU71List = new List<string>();
                mU81List = new List<string>();
                mFormatList = new List<int>();
                for (int i = 0; i < m_nMaxTermCount; ++i)
                {
                    string key = string.Format(INI_KEY_DATA, i);
                    // Each entry must have the form "U71,U81,format". Fewer than three fields
                    // throws IndexOutOfRangeException, a non-numeric format makes int.Parse throw,
                    // and extra fields are ignored.
                    string[] value = reader.GetIniString(IniSection, key).Split(',');
                    if (value.Length < 3)
                        throw new System.IndexOutOfRangeException();
                    mU71List.Add(value[0].Trim());
                    mU81List.Add(value[1].Trim());
                    mFormatList.Add(int.Parse(value[2].Trim()));
                    // Format reports the first entry's format.
                    if (i == 0)
                        m_usFormat = (ushort)mFormatList[0];
                }
            }
        }
    }
}
