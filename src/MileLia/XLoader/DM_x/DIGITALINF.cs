/*
 * Groups MAX_DIGITAL_MAXID digital blocks for one model, each preallocated and empty.
 */
namespace MileLia.XLoader.DM_x
{
    public class DIGITALINF
    {
        public static int MAX_DIGITAL_MAXID = 16;
        public int nNumofBlock;						// 機種ごとに、表示するブロック毎の最初の項目の位置情報を構造体配列に格納したもの
        public DIGITALBLOCK[] astDigitalBlock;			// 上限数取得：INVERTERLOCK_INFO::m_nNumofBlock（予約済み）


        /// <summary>
        /// nNumofBlock is left at 0; only the block objects are created here.
        /// </summary>
        public DIGITALINF()
        {
            int cnt;
            this.astDigitalBlock = new DIGITALBLOCK[MAX_DIGITAL_MAXID];
            for (cnt = 0; cnt < MAX_DIGITAL_MAXID; cnt++)
                this.astDigitalBlock[cnt] = new DIGITALBLOCK();
        }
    }

}
