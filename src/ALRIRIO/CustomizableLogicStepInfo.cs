/*
 * Pairs a step number with the tab page and step symbol it belongs to; all three are fixed at
 * construction, so a list of these can be sorted by step number.
 */
using System;

namespace ALRIRIO
{
    /// <summary>
    /// A step symbol with its step number; sorts by step number.
    /// </summary>
    public class CustomizableLogicStepInfo : IComparable<CustomizableLogicStepInfo>
    {
        private readonly int m_nStepNo;
        private readonly CustomizableLogicTabPage m_tabPage;
        private readonly CustomizableLogicStepControl m_stepControl;

        public CustomizableLogicStepInfo(int nStepNo, CustomizableLogicTabPage tabPage, CustomizableLogicStepControl stepControl)
        {
            m_nStepNo = nStepNo;
            m_tabPage = tabPage;
            m_stepControl = stepControl;
        }

        public int StepNo
        {
            get { return m_nStepNo; }
        }

        public CustomizableLogicTabPage TabPage
        {
            get { return m_tabPage; }
        }

        public CustomizableLogicStepControl StepControl
        {
            get { return m_stepControl; }
        }

        /// <summary>
        /// A null other sorts before this one, because 1 is returned. Equal step numbers compare as
        /// 0, so List.Sort, which is unstable, may leave such entries in any order.
        /// </summary>
        public int CompareTo(CustomizableLogicStepInfo other)
        {
            if (other == null)
            {
                return 1;
            }
            return m_nStepNo.CompareTo(other.m_nStepNo);
        }
    }
}
