/*
 * Holds one undo record for a grid edit: the row, the value before the change as text and as a
 * number, the earlier change and write flags, and the undo flags. The constructor sets numbers to
 * 0, strings to empty and flags to false.
 */
namespace ALRIRIO
{
    public class UndoFuncCodeRow
    {
        public int ClickRow;
        public int ClickColumn;

        public int Row;
        public string stroldCodeVal;    //記録前の値　init確認用
        public double droldCodeVal;
        public int oldRowNoTmp;
        public string stroldCodeValTmp;
        public double droldCodeValTmp;
        public bool undoFlg;        //変更反映
        public bool undoFlgTmp;        //変更反映
        public bool undoinit;
        public int noldChg_Flg;          //記録前の変更フラグ
        public byte byoldInvWriteflg;    //記録前の設定値有無

        public UndoFuncCodeRow()
        {
            ClickRow = 0; ClickColumn = 0;
            Row = 0;
            stroldCodeVal = "";
            droldCodeVal = 0;
            oldRowNoTmp = 0;
            stroldCodeValTmp = "";
            droldCodeValTmp = 0;
            undoFlg = false;
            noldChg_Flg = 0;
            byoldInvWriteflg = 0;
            undoFlgTmp = false;
            undoinit = false;
        }

    }
}
