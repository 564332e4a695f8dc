/*
 * Holds one row of the step assignment grid. The constructor fills the row either from a step
 * control or from a tab page name. The grid shows and edits step numbers as text, while the
 * assignment code reads and writes the raw numbers through StepNoDefault, StepNoAuto and
 * AutoAssignPass. Numbers of 0 or less are shown as empty cells.
 */
using System;

namespace ALRIRIO
{
    /// <summary>
    /// One row of the step assignment list: a program or FB tab (entry or return) or a step
    /// symbol. The Column_ properties are bound to the step number dialog grid by name.
    /// </summary>
    public class CustomizableLogicAssign
    {
        public enum Types : sbyte
        {
            ProgramTab,
            ProgramTabReturn,
            FBTab,
            FBTabReturn,
            FB,
            Step,
        }

        private int m_nIndex;
        private Types m_eAssignType;
        private CustomizableLogicTabPage m_tabPage;
        private CustomizableLogicStepControl m_stepControl;
        private string m_strName = string.Empty;
        private int m_nStepNoDefault = -1;
        private int m_nStepNoAuto = -1;
        private bool m_bAutoAssignPass = false;
        private string m_strPriority = string.Empty;
        private string m_strStepNoUser = string.Empty;
        private string m_strReservedStepCount = string.Empty;
        private bool m_bFix = false;

        /// <summary>
        /// A step control takes precedence. Only when it is null does the tab page supply the name,
        /// and return rows get a suffix added.
        /// </summary>
        public CustomizableLogicAssign(int nIndex, Types eAssignType, CustomizableLogicTabPage tabPage, CustomizableLogicStepControl stepControl, int nStepNoDefault)
        {
            m_nIndex = nIndex;
            m_eAssignType = eAssignType;
            m_tabPage = tabPage;
            m_stepControl = stepControl;
            m_nStepNoDefault = nStepNoDefault;
            if (stepControl != null) {
                m_strName = stepControl.SymbolName;
                m_nStepNoAuto = stepControl.StepNo;
                // Zero values become empty text, so a priority of 0 shows as a blank cell.
                m_strPriority = stepControl.Priority > 0 ? stepControl.Priority.ToString() : string.Empty;
                m_strStepNoUser = stepControl.StepNoUserAssign > 0 ? stepControl.StepNoUserAssign.ToString() : string.Empty;
                m_strReservedStepCount = stepControl.ReservedStepCount > 0 ? stepControl.ReservedStepCount.ToString() : string.Empty;
                m_bFix = stepControl.StepNoFixed;
            } else if (tabPage != null) {
                m_strName = tabPage.Text;
                if (eAssignType == Types.ProgramTabReturn || eAssignType == Types.FBTabReturn) {
                    m_strName += CustomizableLogicResources.Assign_Type_ReturnSuffix;
                }
            }
        }

        public CustomizableLogicAssign Clone()
        {
            // This is a shallow copy: the clone shares the same tab page and step control objects.
            return (CustomizableLogicAssign)this.MemberwiseClone();
        }

        public int Column_Index
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }

        public string Column_Type
        {
            get
            {
                // FB and FBTab rows show the same type text.
                switch (m_eAssignType) {
                    case Types.ProgramTab: return CustomizableLogicResources.Assign_Type_Program;
                    case Types.ProgramTabReturn: return CustomizableLogicResources.Assign_Type_ProgramEnd;
                    case Types.FBTab: return CustomizableLogicResources.Assign_Type_FB;
                    case Types.FBTabReturn: return CustomizableLogicResources.Assign_Type_FBEnd;
                    case Types.FB: return CustomizableLogicResources.Assign_Type_FB;
                    default: return CustomizableLogicResources.Assign_Type_Step;
                }
            }
        }

        public string Column_Name
        {
            get { return m_strName; }
            set { m_strName = value ?? string.Empty; }
        }

        public string Column_StepNoDefault
        {
            get { return m_nStepNoDefault > 0 ? m_nStepNoDefault.ToString() : string.Empty; }
            // Text that is not an integer stores -1, so "abc" or an empty cell reads back as
            // empty.
            set { m_nStepNoDefault = ParseStepNo(value); }
        }

        public string Column_StepNoAutoAssign
        {
            // Only step and FB rows show the automatically assigned number; the value is still
            // kept for the other rows.
            get { return IsStep && m_nStepNoAuto > 0 ? m_nStepNoAuto.ToString() : string.Empty; }
            set { m_nStepNoAuto = ParseStepNo(value); }
        }

        /// <summary>
        /// For example, "12" gives 12 and "" gives -1, the value used for "unset".
        /// </summary>
        private static int ParseStepNo(string s)
        {
            int n;
            return int.TryParse(s, out n) ? n : -1;
        }

        public bool Column_Fix
        {
            get { return m_bFix; }
            set { m_bFix = value; }
        }

        public string Column_StepNoUserAssign
        {
            get { return m_strStepNoUser; }
            set { m_strStepNoUser = value ?? string.Empty; }
        }

        public string Column_Priority
        {
            get { return m_strPriority; }
            set { m_strPriority = value ?? string.Empty; }
        }

        public Types Column_AssignType
        {
            get { return m_eAssignType; }
        }

        public string Column_ReservedStepCount
        {
            get { return m_strReservedStepCount; }
            set { m_strReservedStepCount = value ?? string.Empty; }
        }

        public CustomizableLogicTabPage Column_TabPage
        {
            get { return m_tabPage; }
        }

        public CustomizableLogicStepControl Column_StepControl
        {
            get { return m_stepControl; }
        }

        public int StepNoDefault
        {
            get { return m_nStepNoDefault; }
        }

        public int StepNoAuto
        {
            get { return m_nStepNoAuto; }
            set { m_nStepNoAuto = value; }
        }

        public bool AutoAssignPass
        {
            get { return m_bAutoAssignPass; }
            set { m_bAutoAssignPass = value; }
        }

        public bool IsStep
        {
            // FB rows count as steps as well.
            get { return m_eAssignType == Types.Step || m_eAssignType == Types.FB; }
        }
    }
}
