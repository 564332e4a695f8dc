/*
 * Holds one named block of digital items in a fixed array of MAX_DIGITAL_ITEMS entries. The
 * constructor creates each entry, so Copy can write into them directly.
 */
namespace MileLia.XLoader.DM_x
{
    public class DIGITALBLOCK
    {
        public static int MAX_DIGITAL_ITEMS = 32;
        public string szBlockName;				// NULLは文字無し
        public int nNumofItem;
        /// <summary>
        /// テーブル数だけ先に確保しておくと遅くなるため、enumで取得する際に、
        /// 内部でテーブルを1ずつ動的に増やす設計にしてあり、
        /// それを２回目以降行うと、遅くなるため後述の配列を動的に確保する方法をやめて、
        /// 事前に配列を確保しておく方法に変えます。
        /// </summary>
        public DIGITALITEM[] astDigitaItem;

        public DIGITALBLOCK()
        {
            this.astDigitaItem = new DIGITALITEM[MAX_DIGITAL_ITEMS];

            for (int i = 0; i < MAX_DIGITAL_ITEMS; i++)
                this.astDigitaItem[i] = new DIGITALITEM();
        }

        /// <summary>
        /// Copies all MAX_DIGITAL_ITEMS slots whatever nNumofItem says, so inOrg's array needs at
        /// least that many non-null entries. The items are copied field by field into this block's
        /// own objects.
        /// </summary>
        public void Copy(DIGITALBLOCK inOrg)
        {
            this.szBlockName = inOrg.szBlockName;			// NULLは文字無し
            this.nNumofItem = inOrg.nNumofItem;

            for (int i = 0; i < MAX_DIGITAL_ITEMS; i++)
                this.astDigitaItem[i].Copy(inOrg.astDigitaItem[i]);
        }
    }
}
