using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Checks made before the editor accesses a drive: the drive must answer, and its model must
    /// fit the project.
    /// </summary>
    public static class CustomizableLogicInverterAccess
    {
        private static readonly string MSG_COMMUNICATION_FAILED = CustomizableLogicResources.Communicating_NoAnswer;

        /// <summary>Function code that protects the drive's customizable logic (non-zero: protected).</summary>
        private const string FUNC_CODE_LOGIC_PROTECT = "K222";

        /// <summary>
        /// Reads the connected drive's model. A model other than the project's is written only
        /// after the user confirms. bWriteFlag is true when the logic may be written;
        /// isLogicAndUFC is true when the drive protects its logic (K222 set, or the code is
        /// password locked), so that only the user function codes can be written.
        /// </summary>
        public static bool CanWriteToInverter(CustomizableLogicOnline online, CustomizableLogicInverterInfo inverterInfo, out bool bWriteFlag, out bool isLogicAndUFC)
        {
            bWriteFlag = false;
            isLogicAndUFC = false;
            if (online == null || inverterInfo == null)
            {
                return false;
            }

            CustomizableLogicInverterInfo connected = new CustomizableLogicInverterInfo();
            CustomizableLogicInverterInfoReader.ResultCodes eResult = CustomizableLogicInverterInfoReader.ReadKisyu(online, connected, false);
            if (eResult == CustomizableLogicInverterInfoReader.ResultCodes.Failed_ReadKisyu) {
                Common.dispError(MSG_COMMUNICATION_FAILED);
                return false;
            }
            if (eResult != CustomizableLogicInverterInfoReader.ResultCodes.Succeeded || !connected.Kisyu.Equals(inverterInfo.Kisyu)) {
                string strMessage = string.Format(CustomizableLogicResources.WriteToInverter_Kisyu_Missmatch, inverterInfo.Kisyu.GetDisplayKisyuName(), connected.Kisyu.GetDisplayKisyuName());
                if (Common.dispInfoOKCancel(strMessage) != DialogResult.OK) {
                    return false;
                }
            }
            bWriteFlag = true;

            PrdParaFuncCode protect = new PrdParaFuncCode(FUNC_CODE_LOGIC_PROTECT);
            if (online.ReadFunctionCode(protect, false)) {
                isLogicAndUFC = protect.Value != 0;
            } else if (CustomizableLogicOnline.IsPwLockCode(protect)) {
                isLogicAndUFC = true;
            }
            return true;
        }

        /// <summary>
        /// Reads the connected drive's model into the compare result (destination).
        /// </summary>
        public static bool CanStartCompare(CustomizableLogicOnline online, ref CustomizableLogicCompareResult compareResult)
        {
            if (online == null || compareResult == null)
            {
                return false;
            }
            CustomizableLogicInverterInfo connected = new CustomizableLogicInverterInfo();
            CustomizableLogicInverterInfoReader.ResultCodes eResult = CustomizableLogicInverterInfoReader.ReadKisyu(online, connected, false);
            if (eResult == CustomizableLogicInverterInfoReader.ResultCodes.Failed_ReadKisyu) {
                Common.dispError(MSG_COMMUNICATION_FAILED);
                return false;
            }
            compareResult.DestinationKisyu = connected.Kisyu;
            return true;
        }

        /// <summary>
        /// The drive must answer before monitoring starts.
        /// </summary>
        public static bool IsStartMonitor(CustomizableLogicOnline online)
        {
            if (online == null)
            {
                return false;
            }
            CustomizableLogicInverterInfo connected = new CustomizableLogicInverterInfo();
            CustomizableLogicInverterInfoReader.ResultCodes eResult = CustomizableLogicInverterInfoReader.ReadKisyu(online, connected, false);
            if (eResult == CustomizableLogicInverterInfoReader.ResultCodes.Failed_ReadKisyu) {
                Common.dispError(MSG_COMMUNICATION_FAILED);
                return false;
            }
            return true;
        }
    }
}
