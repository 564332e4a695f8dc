/*
 * Wraps single function-code reads and writes to the inverter addressed by sKyoku for the trial
 * run. The function numbers, formats and model come from the TrialRunInfo that is passed in. Reads
 * convert raw values through PrdAdaptor.ReadZokusei and store the scaled results in
 * TrialRunMonitorData, while writes pass converted or raw words to PrdAdaptor.WriteFuncCode. Each
 * method catches exceptions and reports failure through its return value instead of throwing.
 * readFrequencyInstruction bounds its conversion by Frequency_MaxValue, so
 * readFrequencyInstructionMaxFunc should run first to fill that value.
 */
using System;


namespace ALRIRIO
{
    /// <summary>
    /// インバータの読出し書込み通信部
    /// </summary>
    public static class TrialRunInverterAcs
    {
        /// <summary>
        /// 周波数命令最大値機能を読みだす
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <param name="oMonitorData"></param>
        /// <returns></returns>
        public static bool readFrequencyInstructionMaxFunc(
            short sKyoku, TrialRunInfo oInfo, TrialRunMonitorData oMonitorData)
        {
            bool bResult = false;

            try
            {
                // インバータからファンクションを読み出し
                ushort usFuncValue = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.FrequencyInstructionMaxFunc.FuncNo);
                PrdAdaptor.SZokusei oZokusei = PrdAdaptor.ReadZokusei(
                    oInfo.Kisyu, oInfo.FrequencyInstructionMaxFunc.Format, usFuncValue,
                    0, 0/*特に出力上限は指定しない*/, 0, 0d, 0, 0);
                // Stored as the upper bound that readFrequencyInstruction later passes to its
                // conversion.
                oMonitorData.Frequency_MaxValue = oZokusei.dTransferData;
                bResult = true;
            }
            catch
            {
            }

            // False means the read or the conversion threw, and Frequency_MaxValue is left
            // unchanged.
            return bResult;
        }

        /// <summary>
        /// 周波数命令機能を読みだす
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <param name="oMonitorData"></param>
        /// <returns></returns>
        public static bool readFrequencyInstruction(
            short sKyoku, TrialRunInfo oInfo, TrialRunMonitorData oMonitorData)
        {
            bool bResult = false;

            try
            {
                // Uses whatever maximum was last stored; if readFrequencyInstructionMaxFunc has
                // not succeeded, this is the monitor data's existing value.
                double dMaxFrequency = oMonitorData.Frequency_MaxValue;

                // インバータからファンクションを読み出し
                ushort usFuncValue = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.FrequencyInstruction.FuncNo);
                PrdAdaptor.SZokusei oZokusei = PrdAdaptor.ReadZokusei(
                    oInfo.Kisyu, oInfo.FrequencyInstruction.Format, usFuncValue,
                    0/*最小値0*/, dMaxFrequency, 0, 0d, 0, 0);
                // Step and decimal places come from the same conversion, so display precision
                // follows the inverter format configured for this function.
                oMonitorData.Frequency_Value = oZokusei.dTransferData;
                oMonitorData.Frequency_Step = oZokusei.dStep;
                oMonitorData.Frequency_DecimalPlaces = oZokusei.nDecimalPoint;
                bResult = true;
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// 運転指令を読みだす
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <param name="usValue"></param>
        /// <returns></returns>
        public static bool readInstructionOperation(short sKyoku, TrialRunInfo oInfo, out ushort usValue)
        {
            bool bResult = false;
            // usValue stays 0 whenever the method returns false.
            usValue = 0;

            try
            {
                // インバータからファンクションを読み出し
                usValue = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.InstructionOperation.FuncNo);
                bResult = true;
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// 運転状態を読みだす
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <param name="oMonitorData"></param>
        /// <returns></returns>
        public static bool readDriveStatus(
            short sKyoku, TrialRunInfo oInfo, TrialRunMonitorData oMonitorData)
        {
            bool bResult = false;

            try
            {
                // インバータからファンクションを読み出し
                ushort usStatus = 0;
                // This overload also returns a status word through ref. The raw function value is
                // decoded by DriveItems into the Drive field.
                ushort usFuncValue = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.Monitor.FuncNo, ref usStatus);
                oMonitorData.Status = usStatus;
                oMonitorData.Drive = oInfo.DriveItems.parseMonitorValue(usFuncValue);
                bResult = true;
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// 運転指令機能選択を書き込む
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <param name="usValue"></param>
        public static InverterAccessResult writeInstructionSwitch(short sKyoku, TrialRunInfo oInfo, ushort usValue)
        {
            // Any failure defaults to FailedWithRetry. Only an exception whose message parses as
            // the integer 0x0021 changes it to FailedWithPass; a non-numeric message or any other
            // code keeps the retry result.
            InverterAccessResult eResult = InverterAccessResult.FailedWithRetry;

            try
            {
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.InstructionSwitch.FuncNo, usValue);
                eResult = InverterAccessResult.Succeeded;
            }
            catch (Exception ex)
            {
                eResult = InverterAccessResult.FailedWithRetry;
                int nErrorCode;
                if (Int32.TryParse(ex.Message, out nErrorCode)
                    && (0x0021 == nErrorCode))
                {
                    // 特定パラメーターを変更しようとして「バイナリの範囲外」エラーが発生した場合
                    // は、Mod単体で10回リトライしても通信できない。
                    // しかし、特定パラメーターを変更する際はインバータ停止中であり
                    // ここで諦めても問題はない。
                    eResult = InverterAccessResult.FailedWithPass;
                }
            }

            return eResult;
        }

        /// <summary>
        /// 周波数命令機能を書き出す
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <param name="dValue"></param>
        /// <param name="dMaxFreq"></param>
        /// <returns></returns>
        public static bool writeFrequencyInstruction(
            short sKyoku, TrialRunInfo oInfo, double dValue, double dMaxFreq = 0d)
        {
            bool bResult = false;

            try
            {
                // ReadZokusei is used here to turn dValue into the raw word wTransferData, which
                // is what gets written. dMaxFreq (0 by default) goes in the position the read path
                // uses for the maximum.
                PrdAdaptor.SZokusei oZokusei = PrdAdaptor.ReadZokusei(
                    oInfo.Kisyu, oInfo.FrequencyInstruction.Format, 0/*特に読み出し値は指定しない*/,
                    dValue, dMaxFreq, 0, 0d, 0, 0);
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.FrequencyInstruction.FuncNo, oZokusei.wTransferData);
                bResult = true;
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// 運転指令を書き込む
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <param name="usValue"></param>
        public static bool writeInstructionOperation(
            short sKyoku, TrialRunInfo oInfo, ushort usValue)
        {
            bool bResult = false;

            try
            {
                // The value is written as a raw word, with no ReadZokusei conversion.
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.InstructionOperation.FuncNo, usValue);
                bResult = true;
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// アラームリセットコマンドを書き出す
        /// </summary>
        /// <param name="sKyoku"></param>
        /// <param name="oInfo"></param>
        /// <returns></returns>
        public static bool writeAlarmReset(short sKyoku, TrialRunInfo oInfo)
        {
            bool bResult = false;

            try
            {
                // アラームリセット機能にはコード1を書き込む
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.AlarmReset.FuncNo, 1);
                // False means the write threw; the inverter's alarm state is not read back here.
                bResult = true;
            }
            catch
            {
            }

            return bResult;
        }
    }
}
