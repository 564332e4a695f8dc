/*
 * Keeps a fixed-size history of undo records in an array, with index pointing at the newest one.
 * Slot 0 starts as a blank record, so the first Push goes to slot 1. Once index reaches the last
 * slot, each Push shifts every record down one slot and drops the oldest.
 */
namespace ALRIRIO
{
    public class UndoFuncCodeRowCollection
    {
        // 差し戻しデータ格納配列
        public int index;
        public UndoFuncCodeRow[] undoMember;

        public UndoFuncCodeRow CurrentUndo
        {
            get
            {
                return undoMember[index];
            }
        }

        /// <summary>
        /// indexValue must be at least 1, because CurrentUndo reads the slot at index and index
        /// starts at 0.
        /// </summary>
        public UndoFuncCodeRowCollection(int indexValue)
        {
            index = 0;
            undoMember = new UndoFuncCodeRow[indexValue];
            for (int i = 0; i < indexValue; i++)
            {
                undoMember[i] = new UndoFuncCodeRow();
            }
        }

        public bool IsMaxIndex()
        {
            return undoMember.Length - 1 <= index;
        }

        public void Push(UndoFuncCodeRow undo)
        {
            // 上限に達していない場合
            if (!IsMaxIndex())
            {
                index++;
                undoMember[index] = undo;
            }
            else
            {
                int length = undoMember.Length;

                // With capacity 3 holding blank, A and B, pushing C gives A, B, C, and index stays
                // at 2.
                for (int i = 1; i < length; i++)
                {
                    undoMember[i - 1] = undoMember[i];
                }
                undoMember[length - 1] = undo;
            }
        }

        // ファンクションコード情報の差し戻しデータを保存
        public void Save(int rowNo, string codeVal, double drcodeval, int chg_flg, byte Inv_flg)
        {
            // 値エラーチェック
            if (codeVal == "")
            {
                // Empty text is not recorded, so no record is pushed for it.
                return;
            }

            UndoFuncCodeRow undo = new UndoFuncCodeRow();
            undo.Row = rowNo;
            undo.stroldCodeVal = codeVal;
            undo.droldCodeVal = drcodeval;
            undo.noldChg_Flg = chg_flg;
            undo.byoldInvWriteflg = Inv_flg;
            undo.undoFlg = true;
            undo.undoinit = true;

            this.Push(undo);
        }
    }
}
