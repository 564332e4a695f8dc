/*
 * Describes monitor function codes held in groups of five, plus the data format of each of the
 * five slots, all read from the MONITORFUNC section. ReadFromFile must run first: it lets the base
 * read the groups, then reads the type and the five formats, falling back to built-in defaults.
 * GetFunctionCode then turns a step number into a group index according to the type and picks
 * slots 0 to 4 of that group.
 */
namespace ALRIRIO
{
    public class CustomizableLogicMonitorFunctionCodeGroup : CustomizableLogicFunctionCodeGroup
    {
        public CustomizableLogicMonitorFunctionCodeGroup()
            : base(CODE_IN_GROUP)
        {
        }

        public ushort WA00Format
        {
            get { return m_usWA00Format; }
        }

        public ushort WA01Format
        {
            get { return m_usWA01Format; }
        }

        public ushort WA02Format
        {
            get { return m_usWA02Format; }
        }

        public ushort WA03Format
        {
            get { return m_usWA03Format; }
        }

        public ushort WA04Format
        {
            get { return m_usWA04Format; }
        }

        /// <summary>
        /// Only the HVAC type needs a step selection; for that type, GetFunctionCode reads the same
        /// group for every step.
        /// </summary>
        public bool IsNeededStepSelect
        {
            get { return m_eType == Types.HVAC; }
        }

        protected override string IniSection
        {
            get { return INI_SECTION; }
        }

        /// <summary>
        /// HVAC always uses group 0, whatever the step. Ace uses group nStepNo - 1, so step 1 reads
        /// group 0 and step 3 reads group 2. A type value other than 0 or 1 matches neither case
        /// and also uses group 0.
        /// </summary>
        public CustomizableLogicMonitorFunctionCode GetFunctionCode(int nStepNo)
        {
            CustomizableLogicMonitorFunctionCode funcCode = new CustomizableLogicMonitorFunctionCode();
            int nGruopIndex = 0;
            switch (m_eType)
            {
                case Types.HVAC:
                    nGruopIndex = 0;
                    break;

                case Types.Ace:
                    nGruopIndex = nStepNo - 1;
                    break;
            }
            int nIndex = 0;
            // nIndex++ hands slots 0, 1, 2, 3 and 4 to WA00 through WA04 in that order.
            funcCode.WA00FunctionCode = GetFunctionCode(nGruopIndex, nIndex++);
            funcCode.WA01FunctionCode = GetFunctionCode(nGruopIndex, nIndex++);
            funcCode.WA02FunctionCode = GetFunctionCode(nGruopIndex, nIndex++);
            funcCode.WA03FunctionCode = GetFunctionCode(nGruopIndex, nIndex++);
            funcCode.WA04FunctionCode = GetFunctionCode(nGruopIndex, nIndex++);
            return funcCode;
        }

        internal override void ReadFromFile(CIniReadCustom reader)
        {
            base.ReadFromFile(reader);
            // The integer is cast to Types without a range check; the value 0 is HVAC.
            m_eType = (Types)reader.GetIniInt(INI_SECTION, INI_KEY_TYPE, 0);
            m_usWA00Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_WA00FORMAT, DEFAULT_WA00FORMAT);
            m_usWA01Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_WA01FORMAT, DEFAULT_WA01FORMAT);
            m_usWA02Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_WA02FORMAT, DEFAULT_WA02FORMAT);
            m_usWA03Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_WA03FORMAT, DEFAULT_WA03FORMAT);
            m_usWA04Format = (ushort)reader.GetIniInt(INI_SECTION, INI_KEY_WA04FORMAT, DEFAULT_WA04FORMAT);
        }

        private enum Types
        {
            HVAC = 0,
            Ace = 1,
        }
        /// <summary>
        /// HVAC until ReadFromFile reads another value.
        /// </summary>
        private Types m_eType;

        private const int CODE_IN_GROUP = 5;

        private const string INI_SECTION = "MONITORFUNC";
        private const string INI_KEY_TYPE = "Type";
        private const string INI_KEY_WA00FORMAT = "WA00Format";
        private const string INI_KEY_WA01FORMAT = "WA01Format";
        private const string INI_KEY_WA02FORMAT = "WA02Format";
        private const string INI_KEY_WA03FORMAT = "WA03Format";
        private const string INI_KEY_WA04FORMAT = "WA04Format";

        private const ushort DEFAULT_WA00FORMAT = 95;
        private const ushort DEFAULT_WA01FORMAT = 5;
        private const ushort DEFAULT_WA02FORMAT = 12;
        private const ushort DEFAULT_WA03FORMAT = 12;
        private const ushort DEFAULT_WA04FORMAT = 12;

        private ushort m_usWA00Format = DEFAULT_WA00FORMAT;
        private ushort m_usWA01Format = DEFAULT_WA01FORMAT;
        private ushort m_usWA02Format = DEFAULT_WA02FORMAT;
        private ushort m_usWA03Format = DEFAULT_WA03FORMAT;
        private ushort m_usWA04Format = DEFAULT_WA04FORMAT;
    }
}
