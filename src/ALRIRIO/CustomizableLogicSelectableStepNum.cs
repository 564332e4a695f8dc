using System;

namespace ALRIRIO
{
    /// <summary>
    /// A combination of function code set version and maximum number of steps that a model
    /// supports.
    /// </summary>
    public class CustomizableLogicSelectableStepNum
    {
        private readonly ushort m_usFuncCodeSetVersion;
        private readonly int m_nMaxNumStep;

        public CustomizableLogicSelectableStepNum(ushort usFuncCodeSetVersion, int nMaxNumStep)
        {
            m_usFuncCodeSetVersion = usFuncCodeSetVersion;
            m_nMaxNumStep = nMaxNumStep;
        }

        public ushort FuncCodeSetVersion
        {
            get { return m_usFuncCodeSetVersion; }
        }

        public int MaxNumStep
        {
            get { return m_nMaxNumStep; }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", m_nMaxNumStep, m_usFuncCodeSetVersion);
        }
    }
}
