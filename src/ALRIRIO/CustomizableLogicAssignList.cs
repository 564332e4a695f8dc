/*
 * Keeps the ordered list of assignment rows for the tab symbol list and answers questions about
 * them. Add classifies each row by whether it has a step control, and by the runtime type of that
 * control or of its tab page, and numbers it one past the current count. Lookups by Column_Index
 * try the row at that position first and fall back to a search. The remaining methods scan the
 * rows to collect indexes per tab, count and number steps, keep a per-symbol pass flag for
 * automatic step numbering, hide names on locked rows and gather function-code targets.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The step assignment list, in the order of the tab symbol list (Column_Index from 1).
    /// </summary>
    public class CustomizableLogicAssignList : ICloneable
    {
        /// <summary>
        /// Rows in the order Add appended them, so row i (zero-based) carries Column_Index i + 1
        /// while the list is only changed through Add and Clear; AssignData hands out this same
        /// list, not a copy.
        /// </summary>
        private List<CustomizableLogicAssign> m_assignData = new List<CustomizableLogicAssign>();

        public List<CustomizableLogicAssign> AssignData
        {
            get { return m_assignData; }
        }

        public int Count
        {
            get { return m_assignData.Count; }
        }

        public CustomizableLogicAssign Add(CustomizableLogicTabPage tabPage, CustomizableLogicStepControl stepControl, bool bReturn, int nStepNoDefault)
        {
            // Without a step control the row stands for the tab itself: for example, a null
            // control on an FB tab page with bReturn true gives FBTabReturn. With a control, an FB
            // control gives FB and any other control gives Step.
            CustomizableLogicAssign.Types eType;
            if (stepControl == null) {
                bool bFbTab = tabPage is CustomizableLogicFunctionBlockTabPage;
                if (bFbTab) {
                    eType = bReturn ? CustomizableLogicAssign.Types.FBTabReturn : CustomizableLogicAssign.Types.FBTab;
                }
                else {
                    eType = bReturn ? CustomizableLogicAssign.Types.ProgramTabReturn : CustomizableLogicAssign.Types.ProgramTab;
                }
            } else if (stepControl is CustomizableLogicFunctionBlockControl) {
                eType = CustomizableLogicAssign.Types.FB;
            } else {
                eType = CustomizableLogicAssign.Types.Step;
            }
            // The index is one past the current count, so the third Add on an empty list gets
            // Column_Index 3.
            CustomizableLogicAssign assign = new CustomizableLogicAssign(m_assignData.Count + 1, eType, tabPage, stepControl, nStepNoDefault);
            m_assignData.Add(assign);
            return assign;
        }

        public void Clear()
        {
            m_assignData.Clear();
        }

        public object Clone()
        {
            // The copy is a new list holding whatever each row's Clone returns, so adding or
            // removing rows in the copy leaves this list alone.
            CustomizableLogicAssignList list = new CustomizableLogicAssignList();
            foreach (CustomizableLogicAssign assign in m_assignData)
            {
                list.m_assignData.Add(assign.Clone());
            }
            return list;
        }

        /// <summary>
        /// The row with Column_Index nIndex (null when none).
        /// </summary>
        public CustomizableLogicAssign GetAssign(int nIndex)
        {
            // Fast path when the row at position nIndex - 1 has that index; otherwise a linear
            // search returns the first row with that index, or null (for example when nIndex is 0
            // or past the end).
            if (nIndex >= 1 && nIndex <= m_assignData.Count && m_assignData[nIndex - 1].Column_Index == nIndex)
            {
                return m_assignData[nIndex - 1];
            }
            return m_assignData.Find(a => a.Column_Index == nIndex);
        }

        public CustomizableLogicAssign.Types GetAssignType(int nIndex)
        {
            CustomizableLogicAssign assign = GetAssign(nIndex);
            // A missing index is reported as Step, so a caller cannot tell from this value alone
            // whether the row exists.
            return assign != null ? assign.Column_AssignType : CustomizableLogicAssign.Types.Step;
        }

        public CustomizableLogicTabPage GetTabPage(int nIndex)
        {
            CustomizableLogicAssign assign = GetAssign(nIndex);
            return assign != null ? assign.Column_TabPage : null;
        }

        public CustomizableLogicStepControl GetStepControl(int nIndex)
        {
            CustomizableLogicAssign assign = GetAssign(nIndex);
            return assign != null ? assign.Column_StepControl : null;
        }

        private CustomizableLogicAssign Find(CustomizableLogicStepControl stepControl)
        {
            // Tab rows have no step control, so returning early for null keeps a null argument
            // from matching the first tab row.
            if (stepControl == null)
            {
                return null;
            }
            return m_assignData.Find(a => a.Column_StepControl == stepControl);
        }

        /// <summary>
        /// Index of the FBTab row of tabPage (null when tabPage is not an FB tab in the list).
        /// </summary>
        public int? GetFBTabIndex(CustomizableLogicTabPage tabPage)
        {
            if (tabPage == null)
            {
                return null;
            }
            // Only the first plain FBTab row counts; FBTabReturn rows of the same page are not
            // matched.
            CustomizableLogicAssign assign = m_assignData.Find(a => a.Column_TabPage == tabPage && a.Column_AssignType == CustomizableLogicAssign.Types.FBTab);
            return assign != null ? (int?)assign.Column_Index : null;
        }

        public List<int> GetFBTabIndexList(CustomizableLogicTabPage tabPage)
        {
            List<int> list = new List<int>();
            if (tabPage == null)
            {
                return list;
            }
            // Gathers every FBTab row of the page in list order, for a page that is listed more
            // than once.
            foreach (CustomizableLogicAssign assign in m_assignData) {
                if (assign.Column_TabPage == tabPage && assign.Column_AssignType == CustomizableLogicAssign.Types.FBTab) {
                    list.Add(assign.Column_Index);
                }
            }
            return list;
        }

        /// <summary>
        /// The Step and FB rows on tabPage.
        /// </summary>
        public List<int> GetFollowerIndexList(CustomizableLogicTabPage tabPage)
        {
            List<int> list = new List<int>();
            if (tabPage == null)
            {
                return list;
            }
            foreach (CustomizableLogicAssign assign in m_assignData) {
                // Takes the rows of the page whose IsStep is true; the tab rows themselves are
                // left out by that test.
                if (assign.Column_TabPage == tabPage && assign.IsStep) {
                    list.Add(assign.Column_Index);
                }
            }
            return list;
        }

        /// <summary>
        /// Number of steps used: each logic step counts one plus its reserved steps, an FB counts
        /// its reserved steps.
        /// </summary>
        public int GetStepCount()
        {
            // Worked example: a Step row with ReservedStepCount 2 adds 3, an FB row with 4 adds 4,
            // and a tab row adds nothing, giving 7. A negative reserved count is treated as 0.
            int nCount = 0;
            foreach (CustomizableLogicAssign assign in m_assignData) {
                CustomizableLogicStepControl stepControl = assign.Column_StepControl;
                if (stepControl == null) {
                    continue;
                }
                if (assign.Column_AssignType == CustomizableLogicAssign.Types.Step) {
                    nCount += 1 + Math.Max(0, stepControl.ReservedStepCount);
                }
                else if (assign.Column_AssignType == CustomizableLogicAssign.Types.FB) {
                    nCount += Math.Max(0, stepControl.ReservedStepCount);
                }
            }
            return nCount;
        }

        public int GetMaxStepNo()
        {
            int nMax = 0;
            foreach (CustomizableLogicAssign assign in m_assignData) {
                CustomizableLogicStepControl stepControl = assign.Column_StepControl;
                if (stepControl == null || assign.Column_AssignType != CustomizableLogicAssign.Types.Step) {
                    continue;
                }
                // The last number used by a step is its own number plus its reserved ones: StepNo
                // 10 with 2 reserved gives 12. Steps without a positive StepNo and all FB rows are
                // ignored, and an empty list gives 0.
                int nLast = stepControl.StepNo + Math.Max(0, stepControl.ReservedStepCount);
                if (stepControl.StepNo > 0 && nLast > nMax) {
                    nMax = nLast;
                }
            }
            return nMax;
        }

        public void SetStepNoAuto(CustomizableLogicStepControl stepControl, int nStepNo)
        {
            CustomizableLogicAssign assign = Find(stepControl);
            if (assign != null)
            {
                // A control that is not in the list is ignored.
                assign.StepNoAuto = nStepNo;
            }
        }

        public void SetStepNoAutoAssinPass(CustomizableLogicStepControl stepControl)
        {
            CustomizableLogicAssign assign = Find(stepControl);
            if (assign != null)
            {
                assign.AutoAssignPass = true;
            }
        }

        public void SetStepNoAutoAssinNoPass(CustomizableLogicStepControl stepControl)
        {
            CustomizableLogicAssign assign = Find(stepControl);
            if (assign != null)
            {
                assign.AutoAssignPass = false;
            }
        }

        /// <summary>
        /// True when the symbol was already handled in this assignment run (or is not listed).
        /// </summary>
        public bool IsStepNoAutoAssinPass(CustomizableLogicStepControl stepControl)
        {
            CustomizableLogicAssign assign = Find(stepControl);
            // An unlisted control counts as already passed, so a numbering loop skips it rather
            // than handling it.
            return assign == null || assign.AutoAssignPass;
        }

        /// <summary>
        /// Rows on locked tabs (or of locked FBs) do not show the symbol names.
        /// </summary>
        public void HiddenNameLocked()
        {
            foreach (CustomizableLogicAssign assign in m_assignData) {
                // A row is locked when its tab or an ancestor of it is locked. A row whose control
                // is an FB with a locked node is also treated as locked, unless the row's own type
                // is FB.
                bool bLocked = assign.Column_TabPage != null && assign.Column_TabPage.IsAncestorLocked;
                CustomizableLogicFunctionBlockControl fbControl = assign.Column_StepControl as CustomizableLogicFunctionBlockControl;
                if (!bLocked && fbControl != null && fbControl.FunctionBlockNode != null && fbControl.FunctionBlockNode.IsAncestorLocked && assign.Column_AssignType != CustomizableLogicAssign.Types.FB) {
                    bLocked = true;
                }
                // Only rows that have a step control get the locked name; tab rows keep theirs.
                if (bLocked && assign.Column_StepControl != null) {
                    assign.Column_Name = CustomizableLogicResources.Locked_Symbol;
                }
            }
        }

        /// <summary>
        /// The step symbols that get function codes, with their step numbers (hidden steps of
        /// logic symbols included).
        /// </summary>
        public CustomizableLogicStepInfoList GetFunctonCodeAssignTargetList()
        {
            CustomizableLogicStepInfoList list = new CustomizableLogicStepInfoList();
            foreach (CustomizableLogicAssign assign in m_assignData) {
                // Only Step rows are targets; FB and tab rows are skipped.
                if (assign.Column_AssignType != CustomizableLogicAssign.Types.Step) {
                    continue;
                }
                CustomizableLogicStepControl stepControl = assign.Column_StepControl;
                if (stepControl == null) {
                    continue;
                }
                // The symbol's own entry is added whatever its StepNo; each of its hidden logic
                // controls follows it, but only when that hidden control has a positive StepNo.
                list.Add(new CustomizableLogicStepInfo(stepControl.StepNo, assign.Column_TabPage, stepControl));
                CustomizableLogicLogicControl logicControl = stepControl as CustomizableLogicLogicControl;
                if (logicControl != null && logicControl.HiddenLogicControl != null) {
                    foreach (CustomizableLogicLogicControl hidden in logicControl.HiddenLogicControl) {
                        if (hidden != null && hidden.StepNo > 0) {
                            list.Add(new CustomizableLogicStepInfo(hidden.StepNo, assign.Column_TabPage, hidden));
                        }
                    }
                }
            }
            return list;
        }
    }
}
