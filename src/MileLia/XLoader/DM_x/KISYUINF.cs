/*
 * Holds one inverter model's identity codes, feature flags, extension file name and references to
 * its analog, digital, realtime and traceback structures. InvInfo fills the scalar fields from the
 * ini file. The flags are ints, where nonzero means enabled. The structure references are null
 * after both the InvInfo constructor and KisyuCopy.
 */
namespace MileLia.XLoader.DM_x
{
    public class KISYUINF
    {
        public byte byIndex;					//機種TABLE参照用
        public byte byKisyuCode;					// 機種コード16進数
        public byte byGenerationCode;				// 世代コード	（上位バイト・下位バイト）
        public int bFuncCodeEnable;				// 機能コード機能の可否
        public int bRealTraceEnable;				// リアルトレース機能の可否
        public int bHistTraceEnable;				// ヒストリートレース機能の可否
        public int bTraceBackEnable;				// TraceBack機能の可否

        public int bTrialRunEnable;				// 試運転機能の可否

        public string szFileName;				// 機種拡張ファイルネーム
        public ANALOGUEINF pstAnalogInf;			// アナログ情報格納ポインタ
        public DIGITALINF pstDigitalInf;			// デジタル情報格納ポインタ

        public REALTIMEINF pstRealtimeInf;                   // リアルトレース時の機種固有情報
        public TRACE_BACK_BANK_INFO pstTraceBackBankInfo;	// TraceBack情報格納ポインタ

        public byte byTraceMaxSet;			            // 最大記録MODE指定
        public byte byTraceBackInvType;    // トレースバック開始時のインバータ機種(No.83H)
    }
}
