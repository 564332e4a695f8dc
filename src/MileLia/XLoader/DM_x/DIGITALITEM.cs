/*
 * Describes one digital signal: its name, function-code location, file number and bit position.
 * DIGITALBLOCK keeps a fixed array of these.
 */
namespace MileLia.XLoader.DM_x
{
    public class DIGITALITEM
    {
        public byte byIndex;				// 0〜
        public string szName;				// NULLは文字無し
        public byte byFuncCodeKind;
        public byte byFuncCodeNo;	
        public byte byFileNo;				// 79Dまたは82H機能コード管理用ファイルナンバ
        public byte byBitPosi;				// ビット位置

        /// <summary>
        /// Fields keep their defaults of 0 and null until Copy or a caller sets them.
        /// </summary>
        public DIGITALITEM()
        {
        }

        /// <summary>
        /// Overwrites each field with pItem's value; pItem must not be null.
        /// </summary>
        public void Copy(DIGITALITEM pItem)
        {

            this.byIndex = pItem.byIndex;
            this.szName = pItem.szName;
            this.byFuncCodeKind = pItem.byFuncCodeKind;
            this.byFuncCodeNo = pItem.byFuncCodeNo;
            this.byFileNo = pItem.byFileNo;
            this.byBitPosi = pItem.byBitPosi;
        }

    }

}
