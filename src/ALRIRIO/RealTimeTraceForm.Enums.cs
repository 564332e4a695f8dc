/*
 * Declares the small enums nested in the trace form: display channel indices, warning results for
 * trace start and bank operations, a trigger eligibility flag and the auto-save size switch.
 */
namespace ALRIRIO
{
    public partial class RealTimeTraceForm
    {
        /// <summary>
        /// 表示 ch の通し番号: DIG_CH_1〜8 はアナログ、DIG_CH_9〜24 はディジタル
        /// </summary>
        public enum DIG_CH : int
        {
            /// <summary>
            /// DIG_CH_1 is 0 and the rest count up by one, so each member's value is its zero-based
            /// channel index, for example DIG_CH_9 is 8.
            /// </summary>
            DIG_CH_1 = 0, DIG_CH_2, DIG_CH_3, DIG_CH_4, DIG_CH_5, DIG_CH_6, DIG_CH_7, DIG_CH_8,
            DIG_CH_9, DIG_CH_10, DIG_CH_11, DIG_CH_12, DIG_CH_13, DIG_CH_14, DIG_CH_15, DIG_CH_16,
            DIG_CH_17, DIG_CH_18, DIG_CH_19, DIG_CH_20, DIG_CH_21, DIG_CH_22, DIG_CH_23, DIG_CH_24,
        }

        /// <summary>
        /// トレース開始・バンク読み込み・削除の結果(警告の種類)
        /// </summary>
        public enum WRING : int
        {
            /// <summary>
            /// Only the no-warning result is zero and every warning is negative, so a sign test
            /// alone tells success from any warning.
            /// </summary>
            WRING_NOWARNING = 0,
            WRING_TBM_BANK_NOTHING = -1,
            WRING_NOT_CONNECTION_INV = -2,
            WRING_NOT_SELECT = -3,
            WRING_TBM_BANKFUNCCODE = -4,
        }

        /// <summary>
        /// トリガ対象フラグ
        /// </summary>
        public enum KIND_TRIG : short
        {
            KIND_TRIG_IMPOSSIBLE = 0,
            KIND_TRIG_POSSIBLE = 1,
        }

        /// <summary>
        /// 自動保存のファイルサイズ指定
        /// </summary>
        public enum SaveSize : short
        {
            OFF = 0,
            ON = 1,
        }
    }
}
