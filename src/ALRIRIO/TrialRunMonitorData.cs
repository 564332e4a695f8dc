/*
 * Holds the result of one trial-run monitor scan: frequency-command limits and value, the
 * communication status word, the decoded drive state and the start-command switch value, with the
 * two permission flags derived from the status bits.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 試運転モニタ1スキャン分の結果
    /// </summary>
    public class TrialRunMonitorData
    {
        /// <summary>周波数指令の最大値</summary>
        public double Frequency_MaxValue { get; set; }
        /// <summary>周波数指令の現在値</summary>
        public double Frequency_Value { get; set; }
        /// <summary>周波数指令の刻み</summary>
        public double Frequency_Step { get; set; }
        /// <summary>周波数指令の小数点以下桁数</summary>
        public int Frequency_DecimalPlaces { get; set; }
        /// <summary>状態モニタ読出し時の通信ステータス</summary>
        public ushort Status { get; set; }
        /// <summary>運転状態</summary>
        public TrialRunDriveState Drive { get; set; }
        /// <summary>起動指令切換の現在値</summary>
        public ushort InstructionSwitch { get; set; }

        /// <summary>運転操作が可能か</summary>
        public bool IsOkDriveOpe
        {
            // Each permission is one bit of Status; it is true when that bit is set, whatever the
            // other bits hold.
            get { return (Status & TrialRunDef.ILM_MONITOR_STS.DRIVE_OPE_OK) != 0; }
        }

        /// <summary>周波数指令が可能か</summary>
        public bool IsOkFrequencyInst
        {
            get { return (Status & TrialRunDef.ILM_MONITOR_STS.FREQUENCY_INST_OK) != 0; }
        }

        public TrialRunMonitorData()
        {
            // The defaults, a step of 0.01 shown with 2 decimals, apply until a scan supplies real
            // values.
            Frequency_Step = 0.01;
            Frequency_DecimalPlaces = 2;
            // An empty state with no items, so Drive is never null and IsOn is false for every
            // name.
            Drive = new TrialRunDriveState(0, null);
        }
    }
}
