/*
 * Carries model-specific limits for realtime tracing: maximum data and pre-trigger counts,
 * traceable and displayed channel counts, and ROM and sampling tables. The arrays are not
 * allocated here and stay null until assigned.
 */
namespace MileLia.XLoader.DM_x
{
    public class REALTIMEINF
    {
        public int nNumOfRealMaxData;
        public int nNumOfRealMaxPreTrigData;

        public int nNumOfGet_AnalogCh;	        //	 トレース可能数記録・参照用
        public int nNumOfGet_DigitalCh;	        //	 トレース可能数記録・参照用

        public int nNumOfDisp_AnalogCh;	        // 表示数
        public int nNumOfDisp_DigitalCh;		// 表示数

        public int nNumOfSamplingData;	        // ロット修正案件_Ｋ３７

        public int[] nRomNo;
        public int[] nUSB_SamplingIndex;		//最大サンプリング時間
        public int[] nRS485_SamplingIndex;		//最大サンプリング時間

    }
}
