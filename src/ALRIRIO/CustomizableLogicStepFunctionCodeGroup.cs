/*
 * Describes step function codes held in groups of five, one group per step, with the formats of
 * the first three slots read from the STEPFUNC section. ReadFromFile lets the base read the groups
 * and then reads the three formats. GetFunctionCode maps a step to its group and fills all five
 * slots.
 */
namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionCodeGroup : CustomizableLogicFunctionCodeGroup
    {
        public CustomizableLogicStepFunctionCodeGroup()
            : base(CODE_IN_GROUP)
        {
        }

        public ushort U01Format
        {
            get { return m_usU01Format; }
        }

        public ushort U02Format
        {
            get { return m_usU02Format; }
        }

        public ushort U03Format
        {
            get { return m_usU03Format; }
        }

        protected override string IniSection
        {
            get { return INI_SECTION; }
        }

        /// <summary>
        /// Step numbers are 1-based: step 1 reads group 0 and step 4 reads group 3. nIndex++
        /// assigns slots 0 to 4 to U01 through U05.
        /// </summary>
        public CustomizableLogicStepFunctionCode GetFunctionCode(int nStepNo)
        {
            CustomizableLogicStepFunctionCode stepFuncCode = new CustomizableLogicStepFunctionCode();
            int nGroupIndex = nStepNo - 1;
            int nIndex = 0;
            stepFuncCode.U01FunctionCode = GetFunctionCode(nGroupIndex, nIndex++);
            stepFuncCode.U02FunctionCode = GetFunctionCode(nGroupIndex, nIndex++);
            stepFuncCode.U03FunctionCode = GetFunctionCode(nGroupIndex, nIndex++);
            stepFuncCode.U04FunctionCode = GetFunctionCode(nGroupIndex, nIndex++);
            stepFuncCode.U05FunctionCode = GetFunctionCode(nGroupIndex, nIndex++);
            return stepFuncCode;
        }

        internal override void ReadFromFile(CIniReadCustom reader)
        {
            base.ReadFromFile(reader);
            // Only U01 to U03 have format keys. Each falls back to 1, which is also the field
            // default.
            m_usU01Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_U01FORMAT, DEFAULT_U01FORMAT);
            m_usU02Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_U02FORMAT, DEFAULT_U02FORMAT);
            m_usU03Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_U03FORMAT, DEFAULT_U03FORMAT);
        }

        private const int CODE_IN_GROUP = 5;

        private const string INI_SECTION = "STEPFUNC";
        private const string INI_KEY_U01FORMAT = "U01Format";
        private const string INI_KEY_U02FORMAT = "U02Format";
        private const string INI_KEY_U03FORMAT = "U03Format";

        private const ushort DEFAULT_U01FORMAT = 1;
        private const ushort DEFAULT_U02FORMAT = 1;
        private const ushort DEFAULT_U03FORMAT = 1;

        private ushort m_usU01Format = DEFAULT_U01FORMAT;
        private ushort m_usU02Format = DEFAULT_U02FORMAT;
        private ushort m_usU03Format = DEFAULT_U03FORMAT;
    }
}
