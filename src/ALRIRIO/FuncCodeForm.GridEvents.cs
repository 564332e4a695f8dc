/*
 * Wires the function-code grid's events and turns cell edits into function-code updates with undo
 * records. LET_dataGridView_CellBeginEdit stores the pre-edit value in stUndo.CurrentUndo. It
 * turns hex text into decimal and turns sentinel words such as "OFF" or "Auto" into 32767.
 * LET_dataGridView_CellValidated compares the committed column-3 text with that stored string,
 * records an undo entry, and writes the pending setValue field into the cell and into the
 * WrapFuncCode. It then refreshes rows that depend on u96, u98, kW/HP or unit codes, and resets
 * setValue to null. Click, enter and header handlers share codeNum, ClickRow/ClickColumn and
 * IsSaveFile.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ALRIRIO.Class;

namespace ALRIRIO
{
    public partial class FuncCodeForm
    {
        /// <summary>
        /// 右クリックメニューにユーザ定義データファイル(FGest.ini)からリストボックスのデータ設定
        /// </summary>
        private void Init_DataGridView_MenuStrip()
        {
            // Splits the comma-separated user names and writes name i into menu item i + 2, so the
            // first two menu items keep their own text. The menu needs at least two more items
            // than there are names. An empty name list gives one empty element, which blanks the
            // text of item 2.
            string[] userList = funcCodeCollection.getUserDefineNames().Split(',');//リスト取得 FGest.iniセットしていても変わらない

            // One pass per name, in the order the names appear in the returned string.
            for (int i = 0; i < userList.Length; ++i)
            {
                LET_DataGridView_MenuStrip.Items[i + 2].Text = userList[i];                             //メニューに設定
            }

        }

        /// <summary>
        /// Subscribes every grid handler this form relies on. Calling this twice without
        /// RemoveDataGridViewEvent in between attaches each handler twice, so each one would run
        /// twice per event.
        /// </summary>
        private void SetDataGridViewEvent()
        {
            //dataGridViewにイベント追加
            LET_dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.LET_dataGridView_CellPainting);
            // Double-click starts the value change and the comment dialog. Click handles the combo
            // drop-down and the parameter info.
            LET_dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LET_dataGridView_CellDoubleClick);
            LET_dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            LET_dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.LET_dataGridView_CellMouseClick);
            // CellEnter puts column 3 straight into edit mode, and CellValidating runs before
            // CellValidated commits the pending value.
            LET_dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.LET_dataGridView_CellEnter);
            LET_dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.LET_dataGridView_CellValidating);
            LET_dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LET_dataGridView_KeyDown);
            LET_dataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.LET_dataGridView_CellValidated);
            LET_dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.LET_dataGridView_CellMouseDown);
            // CellBeginEdit is where the pre-edit value is stored for undo, so it must stay
            // subscribed for undo records to have a baseline.
            LET_dataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(LET_dataGridView_CellBeginEdit);

            // Having any DataError handler subscribed stops the grid from showing its own default
            // error dialog for data errors.
            LET_dataGridView.DataError += new DataGridViewDataErrorEventHandler(LET_dataGridView_CellError);
        }

        /// <summary>
        /// Removing with fresh delegate instances works because delegate equality compares target
        /// and method, so these lines undo exactly what SetDataGridViewEvent added.
        /// </summary>
        private void RemoveDataGridViewEvent()
        {
            // Must list the same handlers as SetDataGridViewEvent, otherwise a handler left behind
            // keeps firing after removal.
            LET_dataGridView.CellPainting -= new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.LET_dataGridView_CellPainting);
            LET_dataGridView.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.LET_dataGridView_CellDoubleClick);
            LET_dataGridView.CellClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            LET_dataGridView.CellMouseClick -= new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.LET_dataGridView_CellMouseClick);
            LET_dataGridView.CellEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(this.LET_dataGridView_CellEnter);
            LET_dataGridView.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.LET_dataGridView_CellValidating);
            LET_dataGridView.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.LET_dataGridView_KeyDown);
            LET_dataGridView.CellValidated -= new System.Windows.Forms.DataGridViewCellEventHandler(this.LET_dataGridView_CellValidated);
            LET_dataGridView.CellMouseDown -= new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.LET_dataGridView_CellMouseDown);
            LET_dataGridView.CellBeginEdit -= new DataGridViewCellCancelEventHandler(LET_dataGridView_CellBeginEdit);

            LET_dataGridView.DataError -= new DataGridViewDataErrorEventHandler(LET_dataGridView_CellError);
        }

        /// <summary>
        /// The body is empty, so grid data errors raised while this is subscribed are dropped
        /// silently.
        /// </summary>
        private void LET_dataGridView_CellError(object sender, EventArgs e)
        {

        }

        #region エディットイベント

        /// <summary>
        /// 編集完了させる
        /// </summary>
        private void LET_dataGridView_CellEndEdit()
        {
            //元データと変更データが違った場合
            if (stUndo.CurrentUndo.undoFlgTmp)
            {
                // Pushes the row, display string, numeric value, change flag and write flag stored
                // by LET_dataGridView_CellBeginEdit into the undo history.
                // LET_dataGridView_CellValidated sets undoFlgTmp just before calling this.
                LET_DataGridView_UndoSave(stUndo.CurrentUndo.oldRowNoTmp, stUndo.CurrentUndo.stroldCodeValTmp, stUndo.CurrentUndo.droldCodeValTmp, stUndo.CurrentUndo.noldChg_Flg, stUndo.CurrentUndo.byoldInvWriteflg);
                // Clearing the flag means a second call with no new change records nothing.
                stUndo.CurrentUndo.undoFlgTmp = false;
            }

        }

        /// <summary>
        /// 編集を始めたら呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LET_dataGridView_CellBeginEdit(object sender, EventArgs e)
        {
            //機能コードが無い場合はリターンする(ない場合はnullが取れてくる)
            if (LET_dataGridView.CurrentCell.Value == null)
            {
                // Empty cells return before anything is stored, so stUndo keeps the values from
                // the previous edit.
                return;
            }

            //機能コードが無い場合はリターンする(ない場合はスペースが取れてくる)
            if (LET_dataGridView.CurrentCell.Value.ToString() == "")
            {
                return;
            }

            //機能コードクラスが戻ってくる
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(LET_dataGridView.CurrentCell.RowIndex);

            //変更前の機能コードの値を退避させておく。
            stUndo.CurrentUndo.stroldCodeValTmp = LET_dataGridView.CurrentCell.Value.ToString();　　//設定値
            // Starts from the function code's raw numeric value. The cancel-code branches below
            // overwrite it with a value derived from the displayed text, but codes not listed
            // there (for example 6, 9 and 14) keep this raw value.
            stUndo.CurrentUndo.droldCodeValTmp = funcCode.getValue();　　//functcodeclasからだと16進数が返ってくる
            stUndo.CurrentUndo.noldChg_Flg = funcCode.getChangeFlg();   // 機能コード通信可否
            stUndo.CurrentUndo.byoldInvWriteflg = funcCode.getErrorFlg(); //機能コード書き込み可否

            int row = LET_dataGridView.CurrentCell.RowIndex;
            string value = "";

            // A combo cell shows a list label, so GetListSettingString maps it back to the setting
            // string. Other cells use their text as it is.
            if (LET_dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell))
            {
                value = DefinitionFile.GetListSettingString(LET_dataGridView.CurrentCell.Value.ToString(), false);
            }
            else
            {
                value = LET_dataGridView.CurrentCell.Value.ToString();
            }

            // Any non-empty text in column 17 makes value be read as hexadecimal and rewritten as
            // decimal text, for example "1F" becomes 31 and then "31". Column 17 must hold a
            // non-null value for ToString to succeed.
            if (LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[17].Value.ToString() != "")
            {
                value = double.Parse(Convert.ToInt32(value, 16).ToString()).ToString();
            }

            //キャンセルビットリストにある場合はbit側の値を退避させておく
            if ((funcCode.getCancelBitArray() == 1) || (funcCode.getCancelBitArray() == 2) || (funcCode.getCancelBitArray() == 3))
            {
                // Codes 1 and 3 store a displayed 999 as 32767 (short.MaxValue) instead of 999.
                // Code 2 keeps the parsed number even when it is 999.
                if ((funcCode.getCancelBitArray() == 1) || (funcCode.getCancelBitArray() == 3))
                {
                    //32767でないとプリアンアラーム未の値が入る(256がいってしまうらしい)
                    if (double.Parse(value) == 999)
                    {
                        //値が１バイト目になる事を回避の為4Byte値として例外値設定
                        stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                    }
                    else
                    {
                        stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                    }
                }
                else if (funcCode.getCancelBitArray() == 2)
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if ((funcCode.getCancelBitArray() == 4) || (funcCode.getCancelBitArray() == 5)
                    || (funcCode.getCancelBitArray() == 11) || (funcCode.getCancelBitArray() == 12)
                    || (funcCode.getCancelBitArray() == 13))
            {
                // For codes 4, 5, 11, 12 and 13 the exact word "OFF" stands for the sentinel
                // 32767. Any other text must parse as a double, or double.Parse throws.
                if (value == "OFF")
                {
                    stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                }
                else
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if (funcCode.getCancelBitArray() == 7)
            {
                // Code 7 uses "Infinit" as its sentinel word. The match is an exact,
                // case-sensitive string comparison, so a different spelling falls through to
                // double.Parse.
                if (value == "Infinit")
                {
                    stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                }
                else
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if (funcCode.getCancelBitArray() == 8)
            {
                // Code 8 maps "Test" to 32767. Otherwise the text is parsed as a number.
                if (value == "Test")
                {
                    stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                }
                else
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if (funcCode.getCancelBitArray() == 10 || funcCode.getCancelBitArray() == 16)
            {
                // Codes 10 and 16 share the "Auto" sentinel.
                if (value == "Auto")
                {
                    stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                }
                else
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if (funcCode.getCancelBitArray() == 15)
            {
                // Code 15 maps "Inherit" to 32767.
                if (value == "Inherit")
                {
                    stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                }
                else
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if (funcCode.getCancelBitArray() == 17)
            {
                // Code 17's sentinel includes the trailing period: "Cont.".
                if (value == "Cont.")
                {
                    stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                }
                else
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if (funcCode.getCancelBitArray() == 18)
            {
                // Code 18's sentinel is the literal "On/Off", including the slash.
                if (value == "On/Off")
                {
                    stUndo.CurrentUndo.droldCodeValTmp = (int)short.MaxValue;
                }
                else
                {
                    stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
                }
            }
            else if (funcCode.getCancelBitArray() == 0)
            {
                // Code 0 has no sentinel word, so its text is always parsed as a number.
                stUndo.CurrentUndo.droldCodeValTmp = double.Parse(value);
            }

            //元の値を退避しておく
            stUndo.CurrentUndo.oldRowNoTmp = LET_dataGridView.CurrentCell.RowIndex;
            // Overwrites the string stored at the start of this method with column 3's text.
            // LET_dataGridView_CellValidated compares against this string to decide whether the
            // edit changed anything.
            stUndo.CurrentUndo.stroldCodeValTmp = LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value.ToString();

            // Marks the file as needing a save as soon as editing starts, even if the value ends
            // up unchanged.
            IsSaveFile = true;
        }

        /// <summary>
        /// 右クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //右クリックでメニュー表示
            if (e.RowIndex != -1)//e.RowIndex == -1はカラム(表)
            {
                // A press on a data row switches to full-row selection. A press on a header (row
                // -1) switches to column-header selection.
                LET_dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            else
            {
                // Column-header selection can leave no valid current cell. The block below puts
                // the current cell back on row codeNum in the pressed column, but only when
                // codeNum is not 0.
                LET_dataGridView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

                if (!ExistCell())
                {
                    if (codeNum != 0)
                    {
                        LET_dataGridView.CurrentCell = LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex];
                        LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex].Selected = true;
                    }
                }

                // Forces a repaint so the header painting and the row highlighting reflect the new
                // selection mode.
                LET_dataGridView.Invalidate();
            }

        }

        /// <summary>
        /// セルクリック時の処理（コンボボックスのプルダウン・パラメータ情報更新）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellClick(object sender, EventArgs e)
        {
            // Returns when the current cell is missing, lies past the last function code, or its
            // row has no setting value in column 3.
            if (!ExistCell() || (LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value == null))
            {
                return;
            }

            int row = LET_dataGridView.CurrentCell.RowIndex;

            // Only column 3 holds the editable setting value. When isSetValueChangable refuses,
            // the click does nothing more, not even update the parameter info.
            if (LET_dataGridView.CurrentCell.ColumnIndex == 3)                             // 設定値の場合だけ書き込める
            {
                if (!isSetValueChangable())
                {
                    return;
                }
            }

            string value = LET_dataGridView.Rows[row].Cells[3].Value.ToString();

            if (LET_dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell))
            {
                // A combo only drops down on a second click in the same cell. The first click only
                // records ClickRow/ClickColumn below. For example, the first click on (5,3)
                // records it, and a second click on (5,3) opens the list.
                if (stUndo.CurrentUndo.ClickRow == LET_dataGridView.CurrentCell.RowIndex && stUndo.CurrentUndo.ClickColumn == LET_dataGridView.CurrentCell.ColumnIndex)
                {
                    // BeginEdit must run first because EditingControl exists only while the cell
                    // is in edit mode. The cast assumes the custom combo cell edits through a
                    // DataGridViewComboBoxEditingControl.
                    LET_dataGridView.BeginEdit(false);
                    ((DataGridViewComboBoxEditingControl)LET_dataGridView.EditingControl).DroppedDown = true;//プルダウンさせる
                }
            }

            // Recording the clicked cell after the check is what makes the next click on the same
            // cell count as a second click.
            stUndo.CurrentUndo.ClickRow = LET_dataGridView.CurrentCell.RowIndex;
            stUndo.CurrentUndo.ClickColumn = LET_dataGridView.CurrentCell.ColumnIndex;

            // Refreshes the undo baseline string, so a later validation compares against the value
            // that was shown at click time.
            stUndo.CurrentUndo.stroldCodeValTmp = LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value.ToString();

            // Passes the row's code (column 1) and column 7 to SelectPrm_SetValue, the same call
            // LET_dataGridView_CellEnter makes.
            SelectPrm_SetValue(LET_dataGridView.Rows[row].Cells[1].Value.ToString(), LET_dataGridView.Rows[row].Cells[7].Value.ToString());

            //コードにオーナーフォームがいたらパラメータ情報更新をかける
            PrmInfo_UpDate(row);
        }

        /// <summary>
        /// 機能コードにオーナーフォームがいたらパラメータ情報更新をかける.
        /// </summary>
        /// <param name="row"></param>
        private void PrmInfo_UpDate(int row)
        {
            // The parameter-info dialog is updated only while it has an owner form. Otherwise the
            // text is left alone.
            if (AlmeTo.Dialog_PrmInfo.Instance.Owner
                != null)
            {
                string setName = "";

                string funcCode = LET_dataGridView.Rows[row].Cells[1].Value.ToString();
                string funcName = LET_dataGridView.Rows[row].Cells[2].Value.ToString();
                // Builds "code:" plus spaces plus the name, then two line breaks, followed by the
                // setting-range label and the row's own range text from getInfomation. For
                // example, code F03 named Max gives "F03:       Max" on its first line.
                setName = funcCode + ":" + "       " + funcName + Environment.NewLine + Environment.NewLine;
                setName += Properties.Resources.Str_SettingRangeIs;
                setName += funcCodeCollection.getFuncCode(row).getInfomation(); // 動的情報（インスタンス毎）
                AlmeTo.Dialog_PrmInfo.Instance.SetText = setName;
            }
        }

        /// <summary>
        /// セル内容が存在するか
        /// </summary>
        /// <returns></returns>
        private bool ExistCell()
        {
            // True only when a current cell exists and its row index is below the number of
            // function codes. With 100 codes, rows 0 to 99 count and row 100 does not.
            if (LET_dataGridView.CurrentCell != null)
            {
                if (funcCodeCollection.getSizeAllFuncCode() > LET_dataGridView.CurrentCell.RowIndex)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 現在地が動いたら起動するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a cell beyond the function-code rows, or with no setting value, skips all
            // updates.
            if (!ExistCell())
            {
                return;
            }

            int      row = LET_dataGridView.CurrentCell.RowIndex;
            int      col = LET_dataGridView.CurrentCell.ColumnIndex;

            //何も下はデータが入っていない場合は何もしない
            if (LET_dataGridView.Rows[row].Cells[3].Value == null)
            {
                return;
            }

            string value = LET_dataGridView.Rows[row].Cells[3].Value.ToString();

            //機能コードが設定ファイル(*.set)で選択されたとき
            SelectPrm_SetValue(LET_dataGridView.Rows[row].Cells[1].Value.ToString(), LET_dataGridView.Rows[row].Cells[7].Value.ToString());

            //コードにオーナーフォームがいたらパラメータ情報更新をかける
            PrmInfo_UpDate(row);

            // Entering column 3 starts editing at once when the value may be changed. Text cells
            // use BeginEdit(true), which selects all the text so typing replaces it. Combo cells
            // use BeginEdit(false).
            if (LET_dataGridView.CurrentCell.ColumnIndex == 3)
            {
                if (!isSetValueChangable())
                {
                    return;
                }

                //リストのドロップダウンはBeginEdit()で動作
                if (LET_dataGridView.CurrentCell.GetType() != typeof(DataGridViewCustomComboBoxCell))
                {
                    // Clipboard copy stays disabled while a text cell is being edited.
                    // LET_dataGridView_CellValidated restores EnableWithAutoHeaderText.
                    LET_dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

                    LET_dataGridView.BeginEdit(true);                                 //初めから入力状態に入る
                }
                else
                {
                    LET_dataGridView.BeginEdit(false);
                }
            }
        }

        /// <summary>
        /// セルがダブルクリックされたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellDoubleClick(object sender, EventArgs e)
        {
            if (!ExistCell())
            {
                return;
            }

            // Row 0 never goes through LET_DataGridView_ChangeSetValue on double-click, but it
            // still reaches the comment dialog below.
            if (LET_dataGridView.CurrentCell.RowIndex != 0)
            {
                LET_DataGridView_ChangeSetValue(true);
            }

            // Only a double-click on the setting-value column marks the file as needing a save.
            if (LET_dataGridView.CurrentCell.ColumnIndex == 3)
            {
                IsSaveFile = true;
            }

            // Opens the comment dialog for every row that passed ExistCell.
            GetCommentDialog(true, false);
        }

        /// <summary>
        /// ダブルクリック（LET_dataGridView_CellDoubleClickとTraceBack用）
        /// 過去のイベントで揃えているので共通化しました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_TraceBackMode_CellDoubleClick(object sender, EventArgs e)
        {
            // The trace-back variant only needs a current cell. It skips the ExistCell row check
            // and the value change, and only opens the comment dialog.
            if (LET_dataGridView.CurrentCell == null)
            {
                return;
            }

            GetCommentDialog(true, false);
        }

        /// <summary>
        /// ｶﾗﾑﾍｯﾀﾞｲﾍﾞﾝﾄ処理（揃え）
        /// 
        /// MouseClick発生時に、コードNoを記憶しておき
        /// MouseDown発生時に記憶しているコードNoの行にカレントセルをセットする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //機能コード・編集ボックスの切り替えが行われる場合
            if (!ExistCell())
            {
                // Without a valid function-code row there is no row to put the current cell back
                // on.
                return;
            }

            //カレント消えすると、右クリック出来ない為・カレント戻す
            LET_dataGridView.CurrentCell = LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex];
            // Selects the restored cell before switching to column-header selection. Unlike
            // LET_dataGridView_CellMouseDown, there is no codeNum != 0 check here, so row 0 is
            // restored too.
            LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex].Selected = true;

            LET_dataGridView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        #endregion

        #region ペイント

        /// <summary>
        /// データグリッドビューペイント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row index -1 is the header row, which is filled with a horizontal gradient brush and
            // then painted by the grid's own routine.
            if (e.RowIndex == -1)
            {
                //ヘッダをペイント
                Color selectionBackColor;
                Color selectionForeColor;

                if ((e.PaintParts & DataGridViewPaintParts.SelectionBackground) != DataGridViewPaintParts.None
                    && (e.State & DataGridViewElementStates.Selected) != DataGridViewElementStates.None)
                {
                    selectionBackColor = e.CellStyle.BackColor;
                    selectionForeColor = e.CellStyle.BackColor;
                }

                else
                {
                    selectionBackColor = e.CellStyle.BackColor;
                    selectionForeColor = e.CellStyle.BackColor;
                }

                //グラデーション表示を行う背景色の「描画色変更」の処理
                //ヘッダ背景色をグラデーション表示
                using (LinearGradientBrush gr = new LinearGradientBrush(
                                                        e.CellBounds,
                                                        selectionBackColor,
                                                        selectionForeColor,
                                                        LinearGradientMode.Horizontal))
                {
                    // The using block disposes the brush right after the fill, so no GDI brush is
                    // left behind per header paint.
                    e.Graphics.FillRectangle(gr, e.CellBounds);
                }

                DataGridViewPaintParts parts = e.PaintParts;

                //ヘッダ背景色変更をGradient表示の後に行わないと
                //グラデーション変更のエフェクトが見えなくなる為
                //マウスクリック時のクリック位置に関係なく、常に黒色に変更する
                e.CellStyle.SelectionForeColor = Color.Black;

                // 見た目を更新する
                e.Paint(e.ClipBounds, parts);
                // Handled stops the grid from painting the header again over the gradient fill and
                // content that e.Paint has already drawn.
                e.Handled = true;
                return;
            }

            // フォーカスがなかったら何もしない
            if (!LET_dataGridView.Focused)
            {
                // Data cells on an unfocused grid get the default painting with no selection
                // changes.
                return;
            }

            // セルの選択状態をフォーカスと選択行で判定する
            if (!LET_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected
                && ExistCell() && LET_dataGridView.CurrentCell.RowIndex == e.RowIndex)
            {
                //選択状態にする
                LET_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                LET_dataGridView.Rows[e.RowIndex].Cells[0].Selected = true;
            }
        }
        #endregion

        #region キー操作
        /// <summary>
        /// DataGridView上のキー操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling applies only while the current cell sits on a function-code row.
            if (!ExistCell())
            {
                return;
            }

            //Ctrl ｷｰ，Shift ｷｰ，Alt ｷｰのいずれも押されていない場合のみ処理する
            if (!e.Control && !e.Shift && !e.Alt)
            {
                // Plain arrow keys pass through untouched, so the grid's normal navigation handles
                // them.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
                {
                    return;
                }

                // A plain key on a column-3 combo cell turns off clipboard copy, as entering a
                // text cell does. Cells that may not be changed return first and keep their mode.
                if ((LET_dataGridView.CurrentCell.ColumnIndex == 3) && (LET_dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell)))
                {
                    if (!isSetValueChangable())
                    {
                        return;
                    }

                    LET_dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                }
            }
        }
        #endregion

        #region セルバリデート → 機能コードの表示値更新
        /// <summary>
        /// The Control.Validated event is raised when the control has completed validation. For more information about the order in which events are raised, see Control Events.
        /// Displays the execution process when a control is validated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            //dataGridView変更時のイベント
            int row = LET_dataGridView.CurrentCell.RowIndex;

            // Restores clipboard copy with header text after any edit, before the early returns
            // below, so the mode is reset even when no value is pending.
            LET_dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;        // 編集モードに入るとリスト項目が入る

            // 空白判定
            if (setValue == null)
            {
                // No pending value means nothing was committed through setValue, so no undo
                // record, conversion or refresh happens.
                return;
            }
            
            //機能コードが無い設定値が書いてない場合はreturnさせる
            if (LET_dataGridView.Rows[row].Cells[3].Value == null)
            {
                // A row without a setting value only receives the pending value as display text
                // and is not passed to any function code.
                LET_dataGridView.CurrentCell.Value = setValue;
                return;
            }

            //機能コードが変更された場合
            if (LET_dataGridView.Rows[row].Cells[3].Value.ToString() != stUndo.CurrentUndo.stroldCodeValTmp)
            {
                //undo用のフラグをたたせる。
                stUndo.CurrentUndo.undoFlgTmp = true;

                //undo用データの値を編集完了させるためのイベント
                LET_dataGridView_CellEndEdit();
            }

            //機能コードの値を更新
            LET_dataGridView.CurrentCell.Value = setValue;

            // 空白判定
            if ((string)LET_dataGridView.CurrentCell.Value == "")
            {
                // An empty committed value stops before the function code is touched. The string
                // cast requires the cell value to be a string at this point.
                return;
            }

            #region データ設定ここから
            //機能コードを取得
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(row);

            //ファイルバイト型が16進数の場合は16進数に変換して値を取る
            if (IsHexDisp(funcCode))
            {
                //０ｘが入っている場合は０ｘを入れる
                if (setValue.StartsWith("0x"))
                {
                    // Text already starting with "0x" is shown as typed. Otherwise it is parsed as
                    // a decimal int and shown as hex, in signed or unsigned form according to the
                    // data format. int.Parse throws on text that is not decimal.
                    LET_dataGridView.CurrentCell.Value = setValue;
                }
                else
                {
                    //16進変換
                    if (Common.IsSignedType(funcCode.getDataFormat()))
                    {
                        LET_dataGridView.CurrentCell.Value = Common.GetHexStringSign(int.Parse(setValue));
                    }
                    else
                    {
                        LET_dataGridView.CurrentCell.Value = Common.GetHexString(int.Parse(setValue));
                    }
                }

                // The function code receives the pending text itself, not the hex display string
                // built above, together with nInitState.
                funcCode.setValue(setValue, nInitState);
            }
            else
            {
                //リストボックスの場合はチェックを行い隠し値処理を入れる
                setCancelNum(row);
            }

            // Refreshes the change marker for the row from the function code's current state.
            DataGridView_ChangeAsterisk(LET_dataGridView.CurrentCell.RowIndex, funcCode);

            #endregion

            #region u96/u98の場合はデータベースファイルを書き換える表示の更新
            // Only an edit in the setting-value column triggers the u96/u98 definition reload.
            // Edits in other columns skip it.
            if (e.ColumnIndex == 3) // ｾﾝｻ選択/定格容量　（例外処理）設定値列のみ処理
            {
                string code = LET_dataGridView.Rows[row].Cells[1].Value.ToString();

                if (code == "u96")
                {
                    string fileName = funcCodeCollection.getOpenDspFile();

                    // Takes the u96 value as an unsigned 16-bit number and keeps only its low 4
                    // bits as the voltage selector. For example, 0x23 & 0x0F gives 3.
                    ushort adData = Convert.ToUInt16(funcCode.getValue());//data Byte型
                    adData &= 0x0F;// 0000 1111 下位4ﾋﾞｯﾄ残

                    // Keeps the previous voltage index so it can be restored if reloading the
                    // definition file fails.
                    int tmpVolt = NVolt;

                    try
                    {
                        int n = API.ToVoltageIndex(adData, NInitSetVal, NKisyu);
                        NVolt = n;
                    }
                    catch
                    {
                        // An out-of-range selector puts back the undo copies (droldCodeVal and
                        // stroldCodeVal, not the Tmp fields) into both the function code and the
                        // cell.
                        Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
                        funcCode.setValue(stUndo.CurrentUndo.droldCodeVal.ToString(), nInitState);
                        LET_dataGridView.Rows[row].Cells[3].Value = stUndo.CurrentUndo.stroldCodeVal;
                    }

                    try
                    {
                        // Reloads the definitions from FileNamePath with the new voltage. On
                        // failure, the voltage index, the value and the cell are reverted, and the
                        // previously open file name is reloaded.
                        funcCodeCollection.changeDefineFile(FileNamePath, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
                    }
                    catch
                    {
                        NVolt = tmpVolt;

                        Common.dispWarning(Properties.Resources.WarnMsg_InvalidSystemCodes);
                        funcCode.setValue(stUndo.CurrentUndo.droldCodeVal.ToString(), nInitState);
                        LET_dataGridView.Rows[row].Cells[3].Value = stUndo.CurrentUndo.stroldCodeVal;

                        funcCodeCollection.changeDefineFile(fileName, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
                    }

                    // Rebuilds every row's display, since the voltage choice changes other codes'
                    // definitions.
                    UpdateAllFuncCodeDataGridView("u96");
                }
                else if (code == "u98")
                {
                    string fileName = funcCodeCollection.getOpenDspFile();

                    // u98 uses the whole value with no mask. The capacity index also depends on
                    // NVolt, so a u96 change affects how later u98 values are converted.
                    ushort adData = Convert.ToUInt16(funcCode.getValue());         //data Byte型

                    try
                    {
                        int n = API.ToCapacityIndex(adData, NInitSetVal, NKisyu, NVolt);
                        NCapa = n;
                    }
                    catch
                    {
                        Common.dispWarning(Properties.Resources.WarnMsg_InvalidSystemCodes);
                        funcCode.setValue(stUndo.CurrentUndo.droldCodeVal.ToString(), nInitState);
                        LET_dataGridView.Rows[row].Cells[3].Value = stUndo.CurrentUndo.stroldCodeVal;
                    }

                    // Reloads the currently open definition file with the new capacity, whether or
                    // not the conversion above succeeded.
                    funcCodeCollection.changeDefineFile(fileName, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);

                    UpdateAllFuncCodeDataGridView("u98");
                }
            }
            #endregion
            
            #region u113/u114(kW、HP)の場合の基本周波数表示を更新
            // Codes flagged as kW/HP triggers refresh all rows so that base-frequency displays
            // follow the new unit.
            if (funcCode.IsKwHpTriggerCode())
            {
                UpdateAllFuncCodeDataGridView(funcCode.getCode());
            }
            #endregion

            #region 単位の変更によるデータ表示の変更
            // 単位設定を変えた場合、表示する単位を変更する
            if (funcCode.IsUnitChangeCode(funcCode.getCode()) && !m_bCellUpdating)
            {
                // The flag stops a nested validation raised during the full refresh from starting
                // another refresh of its own.
                m_bCellUpdating = true;

                //変更が有った機能コードのデータベースに問い合わせしてデータを書き直す場合はここ
                UpdateAllFuncCodeDataGridView(funcCode.getCode());

                m_bCellUpdating = false;
            }
            #endregion

            //リストボックスの場合の表示文字を特別に変更
            DataGridView_FontColorChange(LET_dataGridView.CurrentCell.RowIndex);

            //機能コードの値をnullに戻す
            setValue = null;
        }

        /// <summary>
        /// Converts the pending value into the number stored through FuncCodeSetData_UpData.
        /// Sentinel words in the first chain store 32767, and words in the second chain store 0.
        /// </summary>
        private void setCancelNum(int row)
        {
            string value = "";
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(row);

            // Combo cells map the pending setValue back to its setting string. Text cells use the
            // value CellValidated has just written into the current cell.
            if (LET_dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell))
            {
                value = DefinitionFile.GetListSettingString(setValue.ToString(), false);
            }
            else
            {
                value = LET_dataGridView.CurrentCell.Value.ToString();
            }

            // Codes 1 and 3 store 999 as 32767. Any other number for these codes falls through to
            // the second chain's last branch, where it is parsed and may get the format-73
            // conversion.
            if ((funcCode.getCancelBitArray() == 1) || (funcCode.getCancelBitArray() == 3))
            {       //1であり又は3であれば
                if (double.Parse(value) == 999)
                {
                    //値が１バイト目になる事を回避の為4Byte値として例外値設定
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }
            else if ((funcCode.getCancelBitArray() == 4) || (funcCode.getCancelBitArray() == 5)
                    || (funcCode.getCancelBitArray() == 11) || (funcCode.getCancelBitArray() == 12)
                    || (funcCode.getCancelBitArray() == 13))
            {       //4または5または11または12または13であれば
                if (value == "OFF")
                {
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 7)
            {       //7であれば
                if (value == "Infinit")
                {
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 8)
            {       //8であれば
                if (value == "Test")
                {
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }
            else if ((funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 16))
            { //10または16であれば
                if (value == "Auto")
                {
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 15)
            {      //15であれば
                if (value == "Inherit")
                {
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 17)
            {
                if (value == "Cont.")
                {
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 18)
            {
                if (value == "On/Off") 
                {
                    FuncCodeSetData_UpData(row, (int)short.MaxValue);
                    return;
                }
            }

            // Codes 6 to 14 reach this chain when their first-chain word did not match. For
            // example, code 7 stores "Infinit" as 32767 but "OFF" as 0, and code 8 stores "Test"
            // as 32767 but "OFF" as 0.
            if ((funcCode.getCancelBitArray() == 6) || (funcCode.getCancelBitArray() == 7) || (funcCode.getCancelBitArray() == 8))
            {
                if (value == "OFF")
                {
                    FuncCodeSetData_UpData(row, 0);
                    return;
                }
            }
            else if ((funcCode.getCancelBitArray() == 9) || (funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 11))
            {
                // Codes 9, 10 and 11 map "Inherit" to 0. Code 10 therefore stores "Auto" as 32767
                // and "Inherit" as 0.
                if (value == "Inherit")
                {
                    FuncCodeSetData_UpData(row, 0);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 12)
            {
                if (value == "IntDBR")
                {
                    FuncCodeSetData_UpData(row, 0);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 13)
            {
                if (value == "Decel")
                {
                    FuncCodeSetData_UpData(row, 0);
                    return;
                }
            }
            else if (funcCode.getCancelBitArray() == 14)
            {
                if (value == "Meas")
                {
                    FuncCodeSetData_UpData(row, 0);
                    return;
                }
            }
            else
            {
                // Only codes outside 6 to 14 reach this branch. Here format 73 values go through
                // ToFmt73Value before being stored.
                double getValue = double.Parse(value);

                if (funcCode.getDataFormat() == 73)
                {
                    getValue = ToFmt73Value(value, getValue);
                }

                FuncCodeSetData_UpData(row, getValue);
                return;
            }

            // Codes 6 to 14 whose text is not their sentinel word are parsed and stored with no
            // format-73 step.
            FuncCodeSetData_UpData(row, double.Parse(value));
        }

        private bool isInOfRange(double d, WrapFuncCode st)
        {
            // Zero is accepted whenever the cancel code has the zero-jump flag, even below the
            // minimum. For example, with range 1 to 100, 0 passes only with the flag, while 1 and
            // 100 pass without it.
            if (isZeroJumpFlgUp(st.getCancelBitArray()) && d == 0)
            {
                return true;
            }

            // Both range limits are inclusive.
            if (d >= st.getMinValue() && d <= st.getMaxValue())
            {
                return true;
            }

            return false;
        }

        //DataGridView_CellValidated用関数
        private bool CheckCancelNum(byte cancelSts,int flgBig)
        {
            //その機能コードのキャンセルビットリストと一致しているか
            if (cancelSts == flgBig)
            {
                // True only on exact equality of the cancel status with the given code. The byte
                // is widened to int for the comparison, so a code above 255 never matches.
                return true;
            }

            return false;
        }

        /// <summary>
        /// ファイル上上では０ｘを禁止しているので
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string removeHexPrefix(string s)
        {
            // Removes only a lowercase "0x" at the very start. "0x1F" becomes "1F", while "0X1F"
            // and "1F0x" come back unchanged.
            string o = s;

            if (s.Contains("0x"))
            {
                if (s.IndexOf("0x") == 0)
                {
                    o = s.Substring(2);
                }
            }

            return o;
        }

        /// <summary>
        /// Integer version of the range check with the same rule: 0 is allowed under the zero-jump
        /// flag, and other values must lie within the inclusive minimum to maximum range.
        /// </summary>
        private bool isInOfRange(int n, WrapFuncCode funcCode)
        {
            //ゼロジャンプフラグがあるか
            if (isZeroJumpFlgUp(funcCode.getCancelBitArray()) && n == 0)
            {
                return true;
            }
            else if (n >= funcCode.getMinValue() && n <= funcCode.getMaxValue())
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
