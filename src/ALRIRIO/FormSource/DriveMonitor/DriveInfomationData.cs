/*
 * Holds one bit-pattern entry: a signal name, the mask bit that selects it and its per-value
 * display text; the constructor starts the two strings empty and the mask at 0, so no field is
 * null.
 */
namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// ビットパターン1項目分の情報（[BitPattern] の PATnn_TITLEmm / PATnn_MASKmm / PATnn_VALmm）
    /// </summary>
    public class DriveInfomationData
    {
        /// <summary>信号名</summary>
        public string signal { get; set; }
        /// <summary>マスクするビット（0ならこのビットは値を持たない）</summary>
        public int MaskBit { get; set; }
        /// <summary>値ごとの表示（"0:Off,1:On" の形式）</summary>
        public string lDisp { get; set; }

        public DriveInfomationData()
        {
            signal = string.Empty;
            MaskBit = 0;
            lDisp = string.Empty;
        }
    }
}
