using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// Step symbols in step number order, to which the function codes are assigned.
    /// </summary>
    public class CustomizableLogicStepInfoList : List<CustomizableLogicStepInfo>
    {
        /// <summary>
        /// Assigns the write and monitor function codes of every step, then resolves the
        /// function codes of the connections (inputs and outputs). Steps that fail are listed in
        /// the form's AssignErrorList. Returns true when every step succeeded.
        /// </summary>
        public bool AssignFunctionCode(CustomizableLogicKisyuIni kisyuIni, CustomizableLogicForm form)
        {
            bool bResult = true;
            List<CustomizableLogicStepInfo> errorList = form != null ? form.AssignErrorList : null;
            if (errorList != null)
            {
                errorList.Clear();
            }

            this.Sort();
            foreach (CustomizableLogicStepInfo info in this) {
                CustomizableLogicStepControl stepControl = info.StepControl;
                if (stepControl == null) {
                    continue;
                }
                if (stepControl.StepNo <= 0 && !IsHidden(stepControl)) {
                    bResult = false;
                    AddError(errorList, info);
                    continue;
                }
                if (!stepControl.AssignFunctionCode(kisyuIni)) {
                    bResult = false;
                    AddError(errorList, info);
                    if (form != null) {
                        form.LogWriterDebug(string.Format("AssignFunctionCode failed (StepNo.{0} {1}\\{2})", stepControl.StepNo, stepControl.ProgramName, stepControl.SymbolName), 1);
                    }
                }
            }
            if (!bResult)
            {
                return false;
            }

            foreach (CustomizableLogicStepInfo info in this) {
                CustomizableLogicStepControl stepControl = info.StepControl;
                if (stepControl == null) {
                    continue;
                }
                if (!stepControl.SetInOutFunctionCode()) {
                    bResult = false;
                    AddError(errorList, info);
                    if (form != null) {
                        form.LogWriterDebug(string.Format("SetInOutFunctionCode failed (StepNo.{0} {1}\\{2})", stepControl.StepNo, stepControl.ProgramName, stepControl.SymbolName), 1);
                    }
                }
            }
            if (!bResult)
            {
                return false;
            }

            // The input values (U02/U03) are resolved by SetInOutFunctionCode only; the write
            // slots take them in a second assignment pass.
            foreach (CustomizableLogicStepInfo info in this) {
                CustomizableLogicStepControl stepControl = info.StepControl;
                if (stepControl != null && !stepControl.AssignFunctionCode(kisyuIni)) {
                    bResult = false;
                    AddError(errorList, info);
                }
            }
            return bResult;
        }

        private static bool IsHidden(CustomizableLogicStepControl stepControl)
        {
            CustomizableLogicLogicControl logicControl = stepControl as CustomizableLogicLogicControl;
            return logicControl != null && logicControl.IsHiddenControl;
        }

        private static void AddError(List<CustomizableLogicStepInfo> errorList, CustomizableLogicStepInfo info)
        {
            if (errorList != null && !errorList.Contains(info))
            {
                errorList.Add(info);
            }
        }
    }
}
