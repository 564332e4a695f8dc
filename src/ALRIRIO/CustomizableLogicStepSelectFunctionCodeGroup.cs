/*
 * A function code group whose groups each hold one code, read from its own ini section by the base
 * class's file reading.
 */
namespace ALRIRIO
{
    public class CustomizableLogicStepSelectFunctionCodeGroup : CustomizableLogicFunctionCodeGroup
    {
        #region ini ŒŸo—p’è”
        /// <summary>
        /// Passed to the base constructor as the number of codes per group.
        /// </summary>
        private const int CODE_IN_GROUP = 1;
        private const string INI_SECTION = "SETPSELECTFUNC";
        #endregion

        private ushort m_usFormat;

        public CustomizableLogicStepSelectFunctionCodeGroup()
            : base(CODE_IN_GROUP)
        {
        }

        public ushort Format
        {
            get
            {
                return m_usFormat;
            }
        }

        protected override string IniSection
        {
            get
            {
                return INI_SECTION;
            }
        }

        /// <summary>
        /// The in-group index is fixed at 0 because each group holds only one code.
        /// </summary>
        public string GetFunctionCode(int nMonitorIndex)
        {
            return base.GetFunctionCode(nMonitorIndex, 0);
        }

        internal override void ReadFromFile(CIniReadCustom reader)
        {
            base.ReadFromFile(reader);
        }       
    }

}
