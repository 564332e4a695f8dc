/*
 * Lets the user edit function-code values held in a grid, where each grid row index is also the
 * index into funcCodeCollection. Typed entries in column 3 are checked against the row's range and
 * its cancel code, which is compared as a whole value rather than bit by bit; the handler leaves
 * the accepted or restored text in the shared field setValue. Values can also be changed through
 * an edit dialog or reset to the factory default. Each such change first saves the old state to
 * stUndo, then updates the function code, and ends with the asterisk and font-colour refresh.
 * Helper methods map sentinel values to words such as "OFF" and set which columns are visible. The
 * m_bCellUpdating flag stops a full grid refresh from starting another one.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.FormSource.FuncCodeForm;
using SettingFile = ALRIRIO.FormSource.MainForm.SettingFile;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        ///// <summary>
        ///// データグリッドビューのValidating処理
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void LET_dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Validation only acts when the current cell is in column 3, holds a value, and sits
            // on a row that has a function code. In every other case the handler returns without
            // touching setValue. The checks read CurrentCell, not the event's ColumnIndex and
            // RowIndex.
            DataGridView chkdataGridView = (DataGridView)sender;

            // グリッドの値をチェックする
            if (chkdataGridView.CurrentCell.ColumnIndex != 3)
            {
                return;
            }
            if (chkdataGridView.CurrentCell.Value == null)
            {
                return;
            }
            // Rows at or beyond the collection size have no function code, so this guard keeps
            // getFuncCode from ever being asked for them.
            if (funcCodeCollection.getSizeAllFuncCode() <= chkdataGridView.CurrentCell.RowIndex)
            {
                return;
            }
            // Custom combo-box cells skip range checking completely, and the formatted text is
            // taken as it is.
            if (chkdataGridView.CurrentCell.GetType() == typeof(Class.DataGridViewCustomComboBoxCell))
            {
                // setValue is the text this handler leaves behind as the cell's outcome. The
                // guards above return without setting it, and every path below sets it before
                // returning.
                setValue = e.FormattedValue.ToString();
                return;
            }

            // Targets for the three parse attempts below: a double, a format-specific integer from
            // TryValue, and a plain decimal integer.
            double chkdbl = 0;
            int chk_intvalue = 0;
            int chkint = 0;

            // The row index is used directly as the collection index, which relies on grid rows
            // and function codes being kept in the same order.
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(chkdataGridView.CurrentCell.RowIndex);

            // Any non-zero read-only flag skips validation here, while other methods in this file
            // treat only the value 1 as read-only.
            if (funcCode.getReadOnlyFlg() != 0)
            {
                return;
            }
            // Data format 9 accepts only even integers. For example, "4" continues to the checks
            // below, but "5" and "4.0" show a warning, because int.TryParse rejects "4.0". On this
            // path the fallback is the cell's current Value, not the undo buffer.
            if(funcCode.getDataFormat() == 9)
            {
                int chkDataGridInt = 0;
                if (!int.TryParse((string)e.FormattedValue, out chkDataGridInt))
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
                    setValue = LET_dataGridView.CurrentCell.Value.ToString();
                    return;
                }
                else if (chkDataGridInt % 2 != 0)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
                    setValue = LET_dataGridView.CurrentCell.Value.ToString();
                    return;
                }
            }
            // データ形式がhexの場合 対象ファンクションコードにhex表記した値が入った場合
            if (IsHexDisp(funcCode) && int.TryParse(e.FormattedValue.ToString(), out chkint))
            {
                int hexdata = 0;
                try
                {
                    // Base-16 parsing of nine or more digits overflows Int32 and lands in the
                    // catch, which warns and restores the undo buffer's temporary old value.
                    hexdata = Convert.ToInt32(e.FormattedValue.ToString(), 16);
                }
                catch (Exception)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
                    setValue = stUndo.CurrentUndo.stroldCodeValTmp.ToString();
                    return;
                }

                int.TryParse(hexdata.ToString(), out chkint);
                // An in-range hex entry is stored as its decimal text, so typing "10" leaves
                // setValue as "16".
                if (isInOfRange(hexdata, funcCode))
                {
                    setValue = hexdata.ToString();
                    return;
                }
                else
                {
                    if (is999CancelFlgUp(funcCode.getCancelBitArray()) && hexdata == 999)
                    {
                        setValue = "999";
                        return;
                    }
                    else
                    {
                        Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
                        setValue = stUndo.CurrentUndo.stroldCodeValTmp.ToString();
                        return;
                    }
                }
            }
            else if (double.TryParse(e.FormattedValue.ToString(), out chkdbl))
            {
                if (isInOfRange(chkdbl, funcCode))
                {
                    // For data format 73, the value is worked out again from the raw text by
                    // ToFmt73Value before it is formatted.
                    if(funcCode.getDataFormat() == 73)
                    {
                        chkdbl = ToFmt73Value(e.FormattedValue.ToString(), chkdbl);
                    }
                    // Formatting through ToDataGridString can turn an in-range number into a word.
                    // For example, 0 on a row whose cancel code is 6 is shown as "OFF".
                    setValue = ToDataGridString(chkdbl, funcCode);
                    return;
                }
                else
                {
                    // An out-of-range number is accepted only as a sentinel: 999 when the cancel
                    // code is 1 or 3, or CANCEL_VALUE when the row's cancel code allows a word.
                    // These cancel-code sets do not overlap, so at most one branch matches. If
                    // none matches, execution falls through to the final warning.
                    if (is999CancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == 999)
                    {
                        setValue = "999";
                        return;
                    }
                    else if (isOFFCancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == CANCEL_VALUE)
                    {
                        setValue = "OFF";
                        return;
                    }
                    else if (isInfinitCancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == CANCEL_VALUE)
                    {
                        setValue = "Infinit";
                        return;
                    }
                    else if (isTESTCancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == CANCEL_VALUE)
                    {
                        setValue = "Test";
                        return;
                    }
                    else if (isAutoCancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == CANCEL_VALUE)
                    {
                        setValue = "Auto";
                        return;
                    }
                    else if (isInheritCancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == CANCEL_VALUE)
                    {
                        setValue = "Inherit";
                        return;
                    }
                    else if (isContCancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == CANCEL_VALUE)
                    {
                        setValue = "Cont.";
                        return;
                    }
                    else if (isOnOffCancelFlgUp(funcCode.getCancelBitArray()) && chkdbl == CANCEL_VALUE)
                    {
                        setValue = "On/Off";
                        return;
                    }
                }
            }//> 16進数が含む文字で入力された時、上の2つのIf文では引っかからず、こちらの処理へ来る
            else
            {
                // The literal word can be typed in place of the sentinel number. The match is
                // case-sensitive and exact, so "off" is rejected and ends at the final warning.
                if (isOFFCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "OFF")
                {
                    setValue = "OFF";
                    return;
                }
                else if (isInfinitCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Infinit")
                {
                    setValue = "Infinit";
                    return;
                }
                else if (isTESTCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Test")
                {
                    setValue = "Test";
                    return;
                }
                else if (isAutoCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Auto")
                {
                    setValue = "Auto";
                    return;
                }
                else if (isInheritCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Inherit")
                {
                    setValue = "Inherit";
                    return;
                }
                else if (isContCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Cont.")
                {
                    setValue = "Cont.";
                    return;
                }
                else if (isOnOffCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "On/Off")
                {
                    setValue = "On/Off";
                    return;
                }
                else if (isZeroJumpFlgUpOff(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "OFF")
                {
                    setValue = "OFF";
                    return;
                }
                else if (isZeroJumpFlgUpInherit(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Inherit")
                {
                    setValue = "Inherit";
                    return;
                }
                else if (isZeroJumpFlgUpIntdbr(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "IntDBR")
                {
                    setValue = "IntDBR";
                    return;
                }
                else if (isZeroJumpFlgUpDecel(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Decel")
                {
                    setValue = "Decel";
                    return;
                }
                else if (isZeroJumpFlgUpMeas(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Meas")
                {
                    setValue = "Meas";
                    return;
                }
                else if (TryValue(e.FormattedValue.ToString(), funcCode.getDataFormat(), out chk_intvalue))
                {
                    if (isInOfRange(chk_intvalue, funcCode))
                    {
                        setValue = chk_intvalue.ToString();
                        return;
                    }
                    else
                    {
                        if (is999CancelFlgUp(funcCode.getCancelBitArray()) && chk_intvalue == 999)
                        {
                            setValue = "999";
                            return;
                        }
                    }
                }
                else
                {
                    if (isInfinitCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Infinit")
                    {
                        setValue = "Infinit";
                        return;
                    }
                    else if (isTESTCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Test")
                    {
                        setValue = "Test";
                        return;
                    }
                    else if (isAutoCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Auto")
                    {
                        setValue = "Auto";
                        return;
                    }
                    else if (isInheritCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Inherit")
                    {
                        setValue = "Inherit";
                        return;
                    }
                    else if (isContCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "Cont.")
                    {
                        setValue = "Cont.";
                        return;
                    }
                    else if (isOnOffCancelFlgUp(funcCode.getCancelBitArray()) && e.FormattedValue.ToString() == "On/Off")
                    {
                        setValue = "On/Off";
                        return;
                    }
                }
            }

            // This is reached by every rejected entry that was not handled earlier. The fallback
            // is the undo buffer's temporary old value, and it relies on CurrentUndo having been
            // filled by an earlier change.
            Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
            setValue = stUndo.CurrentUndo.stroldCodeValTmp.ToString();
        }

        /// <summary>
        /// ファンクションコードをクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right-clicks on data cells open the menu; a header cell has a row or column
            // index of -1 and is ignored.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // EndEdit commits any edit still in progress, so its validation runs before the
            // current cell can move.
            LET_dataGridView.EndEdit();
            // Menu items 2 to 6 reflect the five lowest user-define bits, with mask going 1, 2, 4,
            // 8, 16. For example, a bit array of 5 checks items 2 and 4 and unchecks the others.
            int mask = 1;
            int stch = 2;//> ツールストリップの1番目から順に入れる、toolだけ、?が入ってないので、要素数2から
            // The current cell moves to the clicked cell only when there is no current cell or the
            // clicked row has no function code. Otherwise the current cell stays where it is, but
            // the menu checks are still read from the clicked row.
            if (!ExistCell() || funcCodeCollection.getSizeAllFuncCode() <= e.RowIndex)
            {
                DataGridViewCell cell = LET_dataGridView[e.ColumnIndex, e.RowIndex];
                LET_dataGridView.CurrentCell = cell;
            }
            // This guard stops the menu when the row that is now current has no function code.
            if (funcCodeCollection.getSizeAllFuncCode() <= LET_dataGridView.CurrentCell.RowIndex)
            {
                return;
            }
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(e.RowIndex);

            while (stch <= 6)
            {
                ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)LET_DataGridView_MenuStrip.Items[stch++];
                if ((funcCode.getUserDefineBitArray() & mask) == mask)
                {
                    toolStripMenuItem.Checked = true;
                }
                else
                {
                    toolStripMenuItem.Checked = false;
                }
                mask *= 2;
            }

            // MousePosition is in screen coordinates, so the menu opens at the pointer.
            LET_DataGridView_MenuStrip.Show(MousePosition);
        }

        /// <summary>
        /// セットバリュー、書込みがOK?のファンクションコードの保存、チェンジフラグ
        /// </summary>
        private void LET_DataGridView_UndoSave(int rowNo, string codeVal, double drcodeval, int chg_flg, byte Inv_flg)
        {
            // The arguments are the cell's display text, numeric value, change flag and error
            // flag. Callers capture them before they modify the function code, so the entry
            // records the state before the change.
            stUndo.Save(rowNo, codeVal, drcodeval, chg_flg, Inv_flg);
        }

        /// <summary>
        /// Undo処理
        /// </summary>
        public void LET_DataGridView_Undo()
        {
            // A restore happens only when CurrentUndo holds old text and undoFlg is set. The flag
            // is cleared afterwards, so calling again without a new Save restores nothing.
            if (stUndo.CurrentUndo.stroldCodeVal != null && stUndo.CurrentUndo.undoFlg)
            {
                // Both the display text in column 3 and the model value are restored.
                // FuncCodeSetData_UpData also refreshes dependent rows when the code changes
                // units.
                LET_dataGridView.Rows[stUndo.CurrentUndo.Row].Cells[3].Value = stUndo.CurrentUndo.stroldCodeVal;
                FuncCodeSetData_UpData(stUndo.CurrentUndo.Row, stUndo.CurrentUndo.droldCodeVal);
                stUndo.CurrentUndo.undoFlg = false;

                // When the saved change flag was 0, undoinit is reset as well.
                if (stUndo.CurrentUndo.noldChg_Flg == 0)
                {
                    stUndo.CurrentUndo.undoinit = false;
                }

                WrapFuncCode inCheckFunc = funcCodeCollection.getFuncCode(stUndo.CurrentUndo.Row);
                // The asterisk is refreshed before the colour. FontColorChange works out the
                // change flag again from columns 3, 19 and 20, and then picks the colour.
                DataGridView_ChangeAsterisk(stUndo.CurrentUndo.Row, inCheckFunc);
                DataGridView_FontColorChange(stUndo.CurrentUndo.Row);

                // Setting CurrentCell to a cell in a hidden row throws in WinForms, so the
                // selection moves only to visible rows.
                if (LET_dataGridView.Rows[stUndo.CurrentUndo.Row].Visible)
                {
                    LET_dataGridView.CurrentCell = LET_dataGridView.Rows[stUndo.CurrentUndo.Row].Cells[3];
                }
                // The undo index steps back once per restore and is clamped at 0.
                stUndo.index--;
                if (stUndo.index < 0)
                {
                    stUndo.index = 0;
                }
            }
            return;
        }

        /// <summary>
        /// 情報編集表示処理
        /// </summary>
        /// <param name="CloseFlg"></param>
        /// <returns></returns>
        public bool NewFuncInfoDialog(bool CloseFlg)
        {
            // Opens the comment dialog with false as the first argument and passes its result back
            // unchanged.
            return GetCommentDialog(false, CloseFlg);
        }

        /// <summary>
        /// アステリクスの変更処理
        /// </summary>
        /// <param name="row"></param>
        /// <param name="inCheckFunc"></param>
        private void DataGridView_ChangeAsterisk(int row, WrapFuncCode inCheckFunc)
        {
            // The asterisk column (column 0) compares the current and default values as double
            // ToString text, so 1.0 and 1 both give "1" and count as equal. Rows with
            // communication flag 1 or read-only flag 1 always show a blank.
            string nCenterVal = inCheckFunc.getValue().ToString();
            string nShipmentVal = inCheckFunc.getDefaltValue().ToString();
            if (inCheckFunc.getCommunicationFlg() == 1)
            {
                LET_dataGridView.Rows[row].Cells[0].Value = "";
                return;
            }
            if (inCheckFunc.getReadOnlyFlg() == 1)
            {
                LET_dataGridView.Rows[row].Cells[0].Value = "";
                return;
            }
            if (nCenterVal != nShipmentVal)
            {
                LET_dataGridView.Rows[row].Cells[0].Value = "*";
                return;
            }
            LET_dataGridView.Rows[row].Cells[0].Value = "";
            return;
        }

        /// <summary>
        /// アステリクスの変更処理(比較)
        /// </summary>
        /// <param name="row"></param>
        /// <param name="setVal"></param>
        /// <param name="shipmentVal"></param>
        private void DataGridView_ChangeAsterisk(int row, double setVal, double shipmentVal)
        {
            // Equality is judged by ToString text, so two doubles that format the same count as
            // unchanged and get a blank.
            if (setVal.ToString() != shipmentVal.ToString())
            {
                LET_dataGridView.Rows[row].Cells[0].Value = "*";
                return;
            }
            LET_dataGridView.Rows[row].Cells[0].Value = "";
            return;
        }

        /// <summary>
        /// パラメータ比較時の文言表示制御
        /// </summary>
        /// <param name="flg"></param>
        private void setVisibleCompareLabels(bool flg)
        {
            // All nine comparison labels and text boxes are shown or hidden together by the one
            // flag.
            LET_label_CompParam_DifferentNum.Visible = flg;
            LET_label_CompParam_Different.Visible = flg;
            LET_label_CompParam_Editing.Visible = flg;
            LET_Text_CompParam_EditingName.Visible = flg;
            LET_label_CompParam_Point.Visible = flg;
            LET_label_CompParam_Target.Visible = flg;
            LET_Text_CompParam_TargetName.Visible = flg;
            LET_label_CompParam_Colon1.Visible = flg;
            LET_label_CompParam_Colon2.Visible = flg;
        }
        /// <summary>
        /// 比較時、列の表示状態を制御
        /// </summary>
        /// <param name="switchFlg"></param>
        private void LET_DataGridView_CompChangeColumns(bool switchFlg)
        {
            // Column 4 is visible only while comparison mode is on, and it is switched together
            // with the comparison labels.
            if (switchFlg)
            {
                LET_dataGridView.Columns[4].Visible = true;
                setVisibleCompareLabels(true);
            }
            else
            {
                LET_dataGridView.Columns[4].Visible = false;
                setVisibleCompareLabels(false);
            }
            //setValue 列幅調整
            System.Drawing.Size sz = TextRenderer.MeasureText(LET_dataGridView.Columns[3].HeaderText, LET_dataGridView.Font);
            LET_dataGridView.Columns[3].Width = sz.Width + 20;
        }

        /// <summary>
        /// DataGridView値をOKで引き込みした場合、メモリ上に値をセットバリューに設定するメソッド(右クリック用)
        /// </summary>
        public void LET_SetFactoryValue()
        {
            // The guards run in order. With no current cell, a warning is shown. A null value
            // returns silently. If isSetValueChangable refuses, it has already shown its own
            // warning.
            if (!ExistCell())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_NoTargetChangeInitValue);
                return;
            }
            if (LET_dataGridView.CurrentCell.Value == null)
            {
                return;
            }
            if (!isSetValueChangable())
            {
                return;
            }

            WrapFuncCode Setfactoryfunc = funcCodeCollection.getFuncCode(LET_dataGridView.CurrentCell.RowIndex);

            // The pending edit is committed before the column 3 text is read, so the undo entry
            // gets the committed text along with the model's value and flags.
            LET_dataGridView.EndEdit();
            LET_DataGridView_UndoSave(LET_dataGridView.CurrentCell.RowIndex,
                LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value.ToString(),
                Setfactoryfunc.getValue(), Setfactoryfunc.getChangeFlg(), Setfactoryfunc.getErrorFlg());

            // The model is reset to its default value first, and the cell text is then derived
            // from that new value.
            Setfactoryfunc.setValue(Setfactoryfunc.getDefaltValue(), nInitState);
            DataGridViewCell cell = LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3];
            // Edit type 1 rows are combo cells. The stored value is turned into list text, and
            // each combo item is converted through GetListSettingString and compared with it. If
            // no item matches, the cell keeps its old text while the model already holds the
            // default.
            if (Setfactoryfunc.getEditTypeFlg() == 1)
            {
                //> 内部値(0~9)を元に、コンボボックスに表示する文字列を取得。
                string cellStr = Class.DefinitionFile.ListSettingValue(Setfactoryfunc.getValue()).ToString();
                foreach (string setValue in (cell as DataGridViewComboBoxCell).Items)
                {
                    if (Class.DefinitionFile.GetListSettingString(setValue, false) == cellStr)
                    {
                        cell.Value = setValue;
                        break;
                    }
                }
            }
            else
            {
                // Other rows are formatted through ToDataGridString, so sentinel words and hex
                // display apply to the default value too.
                cell.Value = ToDataGridString(Setfactoryfunc.getValue(), Setfactoryfunc);
            }
            DataGridView_ChangeAsterisk(LET_dataGridView.CurrentCell.RowIndex, Setfactoryfunc);
            DataGridView_FontColorChange(LET_dataGridView.CurrentCell.RowIndex);

            // A code for which IsKwHpTriggerCode is true refreshes the whole grid, and this
            // refresh does not check m_bCellUpdating.
            if (Setfactoryfunc.IsKwHpTriggerCode())
            {
                UpdateAllFuncCodeDataGridView(Setfactoryfunc.getCode());
            }

            // While m_bCellUpdating is true, neither this method nor FuncCodeSetData_UpData starts
            // another full refresh for a unit change code. This stops nested refreshes.
            if (Setfactoryfunc.IsUnitChangeCode(Setfactoryfunc.getCode()) && !m_bCellUpdating)
            {
                m_bCellUpdating = true;
                UpdateAllFuncCodeDataGridView(Setfactoryfunc.getCode());
                m_bCellUpdating = false;
            }
        }

        /// <summary>
        /// DataGridView値を全比較し、変更がメモリ上にあるか(判定用)
        /// </summary>
        private bool LET_dataGridView_CheckChangeValue()
        {
            // The loop runs over indices 0 to grid_no inclusive, so grid_no is treated as the last
            // row index. For example, grid_no 9 checks 10 codes, and the loop stops at the first
            // one whose change flag is 1.
            for (int i = 0; i < grid_no + 1; i++)
            {
                if (funcCodeCollection.getFuncCode(i).getChangeFlg() == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 文字色の変更処理_書込み比較用
        /// </summary>
        /// <param name="row_no"></param>
        private void DataGridView_FontColorChange_Write(int row_no)
        {
            WrapFuncCode inCheckFunc = funcCodeCollection.getFuncCode(row_no);
            // The error flag wins over the change flag: error 1 shows magenta (255, 0, 255),
            // otherwise change 1 shows blue, and both at 0 shows black. For example, change 1 with
            // error 1 is magenta. Flag values other than 0 and 1 match no branch and leave the
            // colour as it was.
            if (inCheckFunc.getChangeFlg() == 0 && inCheckFunc.getErrorFlg() == 0)
            {
                LET_dataGridView.Rows[row_no].Cells[3].Style.ForeColor = System.Drawing.Color.Black;
            }
            else if (inCheckFunc.getErrorFlg() == 1)
            {
                LET_dataGridView.Rows[row_no].Cells[3].Style.ForeColor = System.Drawing.Color.FromArgb(255, 255, 0, 255);
            }
            else if (inCheckFunc.getChangeFlg() == 1)
            {
                LET_dataGridView.Rows[row_no].Cells[3].Style.ForeColor = System.Drawing.Color.Blue;
            }
            return;
        }

        /// <summary>
        /// 文字色の変更処理
        /// </summary>
        /// <param name="row_no"></param>
        private void DataGridView_FontColorChange(int row_no)
        {
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(row_no);
            // The change flag is 1 when the column 3 text differs from column 19, or when column
            // 20 holds "1". For example, "50" against "50" with column 20 at "0" gives 0. A null
            // value in column 3 returns before the flag is touched.
            int chg_flg = 0;
            if (LET_dataGridView.Rows[row_no].Cells[3].Value == null)
            {
                return;
            }
            if (LET_dataGridView.Rows[row_no].Cells[3].Value.ToString() != LET_dataGridView.Rows[row_no].Cells[19].Value.ToString())
            {
                chg_flg = 1;
            }
            else
            {
                if (LET_dataGridView.Rows[row_no].Cells[20].Value.ToString() == "1")
                {
                    chg_flg = 1;
                }
                else
                {
                    chg_flg = 0;
                }
            }
            funcCode.setChangeFlg(chg_flg);
            DataGridView_FontColorChange_Write(row_no);
        }

        /// <summary>
        /// 値変更様相チェック
        /// </summary>
        private bool isSetValueChangable()
        {
            // The row comes from CurrentRow, not CurrentCell. Each refusal below shows one warning
            // and returns false at once, so only the first failing check is reported.
            int n = LET_dataGridView.CurrentRow.Index;
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(n);
            //> セキュリティー状態チェック　トラベルスイッチ等、セキュリティー上、α処理不可
            if (funcCode.getCommunicationFlg() == 3 && stateSecretFuncSafe != SECRET_FUNCSAFE_STATE.FUNCSAFE)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_ReadOnly);
                return false;
            }

            if (funcCode.getReadOnlyFlg() == 1)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_ReadOnly);
                return false;
            }
            if (funcCode.getTuningFlg() == 1)//> チンニング装置に関係する機器の設定を伴う機能コード
            {
                Common.dispWarning(Properties.Resources.WarnMsg_NoChangableFuncCodeLoader);
                return false;
            }
            // Operation code 1 blocks editing with the general not-changeable warning.
            if (funcCode.getOperationCode() == 1)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_NoChangableFuncCode);
                return false;
            }
            // A locked code can be edited only when the code named by getLockCode currently holds
            // one of the unlock values, compared as ToString text. For example, unlock values {1,
            // 2} with the lock code at 2 allows editing. If no code in the collection matches
            // lockCode, the loops end and editing is allowed.
            if (funcCode.getLockedFlg() == 1)
            {
                string lockCode = funcCode.getLockCode();

                foreach(WrapFuncCode ch in funcCodeCollection.getFuncCodes())
                {
                    if (ch.getCode() == lockCode)
                    {
                        foreach(double ul in funcCode.getUnLockValue())
                        {
                            if (ul.ToString() == ch.getValue().ToString())
                            {
                                return true;
                            }
                        }
                        Common.dispWarning(Properties.Resources.WarnMsg_NoChangableFuncCode);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 値変更処理
        /// </summary>
        private void LET_DataGridView_ChangeSetValue(bool Click_flg)
        {
            // When Click_flg is true, the method acts only on column 3. When it is false, the
            // current row is edited whichever column is selected.
            int n;
            bool hex_flg = false;

            if (!ExistCell())
            {
                return;
            }

            // Permission is checked before any other step, except for clicks outside column 3,
            // which return later without changing anything.
            if (LET_dataGridView.CurrentCell.ColumnIndex == 3 || !Click_flg)
            {
                if (!isSetValueChangable())
                {
                    return;
                }
            }

            n = LET_dataGridView.CurrentCell.RowIndex;
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(n);

            //> GFコードには、ZOKUSEI値を持たない為、0はこれに該当する。
            if (funcCode.getZokusei() == 0)
            {
                return;
            }

            if (Click_flg)
            {
                if (LET_dataGridView.CurrentCell.ColumnIndex != 3)
                {
                    return;
                }
            }

            // Read-only cells and empty values are left alone before any dialog is built.
            if (LET_dataGridView.Rows[n].Cells[3].ReadOnly)
            {
                return;
            }
            if (LET_dataGridView.CurrentCell.Value == null)
            {
                return;
            }

            // Only text-box cells open the edit dialog. Other cell types fall through with no
            // change.
            if (LET_dataGridView.Rows[n].Cells[3].GetType() == typeof(DataGridViewTextBoxCell))
            {
                //テキストボックスに変更処理
                LET_dataGridView.EndEdit();
                DataGridViewTextBoxCell chg_cell = LET_dataGridView.Rows[n].Cells[3] as DataGridViewTextBoxCell;
                // A non-empty FORMAT_FIT_DATAGRID column marks the row for hex editing. The dialog
                // gets that flag, and the result is converted back to hex text below.
                if (LET_dataGridView.Rows[n].Cells[(int)DataGridView_Column.FORMAT_FIT_DATAGRID].Value.ToString() != "")
                {
                    hex_flg = true;
                }

                int cancel = funcCode.getCancelBitArray();
                // The dialog is given the cell, hex flag, cancel code, decimal places, data
                // format, maximum frequency, region and capacity. It opens seeded with the value
                // formatted the same way the grid shows it.
                AlmeTo.Dialog_FuncCodeSet FuncCode_ChgDataDlg =
                    new AlmeTo.Dialog_FuncCodeSet(chg_cell, hex_flg, (byte)cancel, (int)funcCode.getDecimal(),
                    funcCode.getDataFormat(), funcCodeCollection.getMaxFrequency(), funcCodeCollection.getRegion(), funcCodeCollection.getCapacityValue(), false);
                FuncCode_ChgDataDlg.StartPosition = FormStartPosition.CenterParent;
                string nWk = ToDataGridString(funcCode.getValue(), funcCode);
                FuncCode_ChgDataDlg.SetVal(nWk);
                if (FuncCode_ChgDataDlg.ShowDialog() == DialogResult.OK)
                {
                    // The undo entry is saved only when the dialog returns OK, and before the cell
                    // changes, so it keeps the old text and model state.
                    LET_DataGridView_UndoSave(chg_cell.RowIndex, chg_cell.Value.ToString(), funcCode.getValue(), funcCode.getChangeFlg(), funcCode.getErrorFlg());
                    if (hex_flg)
                    {
                        // On hex rows the dialog's text is parsed as a double and shown through
                        // FIT_GetFuncHexString. On other rows the dialog text is used as it is.
                        chg_cell.Value = FIT_GetFuncHexString(double.Parse(FuncCode_ChgDataDlg.GetValue), funcCode.getDataFormat());
                    }
                    else
                    {
                        chg_cell.Value = FuncCode_ChgDataDlg.GetValue;
                    }
                    // The temporary old value of the current undo entry (CurrentUndo) is refreshed to
                    // the accepted text. Later validation failures fall back to this value.
                    stUndo.CurrentUndo.stroldCodeValTmp = LET_dataGridView.CurrentCell.Value.ToString();
                    // These fields are read before FuncCodeSetData_UpData stores the new value, so
                    // they hold the model's numeric value and flags from before this change, while
                    // the temporary old text is already the new cell text.
                    stUndo.CurrentUndo.droldCodeValTmp = funcCode.getValue();
                    stUndo.CurrentUndo.noldChg_Flg = funcCode.getChangeFlg();
                    stUndo.CurrentUndo.byoldInvWriteflg = funcCode.getErrorFlg();

                    FuncCodeSetData_UpData(n, FuncCode_ChgDataDlg.GetFuncCodeSetData);
                }

                // The asterisk and colour refresh, the redraw and Dispose run whether the dialog
                // returned OK or not.
                DataGridView_ChangeAsterisk(n, funcCode);
                DataGridView_FontColorChange(n);
                LET_dataGridView.Invalidate();
                FuncCode_ChgDataDlg.Dispose();
            }
        }

        /// <summary>
        /// 値変更処理（ファンクションコードデータ生成：行）
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="setVal">設定値</param>
        private void FuncCodeSetData_UpData(int row, double setVal)
        {
            // A wait cursor is shown while the value is stored, and during any full refresh caused
            // by a unit change code. The previous cursor is put back afterwards.
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The value is passed on as double ToString text together with nInitState.
            funcCodeCollection.getFuncCode(row).setValue(setVal.ToString(), nInitState);
            if (funcCodeCollection.getFuncCode(row).IsUnitChangeCode(funcCodeCollection.getFuncCode(row).getCode()) && !m_bCellUpdating)
            {
                m_bCellUpdating = true;
                UpdateAllFuncCodeDataGridView(funcCodeCollection.getFuncCode(row).getCode());
                m_bCellUpdating = false;
            }
            Cursor.Current = cur;

        }

        /// <summary>
        /// データグリッドビューのReadOnly処理
        /// </summary>
        /// <param name="row"></param>
        /// <param name="readOnly"></param>
        private void setDataGrid_ReadOnly(int row, sbyte readOnly)
        {
            // Only the value 1 makes the row read-only and shows "Yes". Every other value makes it
            // editable and shows a blank.
            if (readOnly == 1)
            {
                LET_dataGridView[(int)DataGridView_Column.READ_ONLY, row].Value = "Yes";
                LET_dataGridView.Rows[row].ReadOnly = true;
            }
            else
            {
                LET_dataGridView[(int)DataGridView_Column.READ_ONLY, row].Value = "";
                LET_dataGridView.Rows[row].ReadOnly = false;
            }
        }
        /// <summary>
        /// データグリッドビューの運転中設定処理
        /// </summary>
        /// <param name="row"></param>
        /// <param name="runWrite"></param>
        private void setDataGrid_RunWrite(int row, sbyte runWrite)
        {
            // 0 shows the enable text, and any other value shows the disable text.
            LET_dataGridView[(int)DataGridView_Column.RUN_WRITE, row].Value = runWrite == 0 ? Properties.Resources.Str_Enable : Properties.Resources.Str_Disable;
        }

        /// <summary>
        /// The match window is the half-open range [n − 0.5, n + 0.5). For n = 3, 2.5 and 3.49
        /// match but 3.5 does not, so small rounding in the stored double still finds the sentinel.
        /// </summary>
        private bool isEqualDoubleToInteger(double d, int n)
        {
            double min = n - 0.5;
            double max = n + 0.5;
            if (d >= min && d < max)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Despite the "999" name, the stored value tested is CANCEL_VALUE. Such a value is
        /// displayed as "999" when the cancel code is 1 or 3.
        /// </summary>
        private bool is999Cancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && is999CancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Cancel codes are compared as whole values here and in each helper below, not tested as
        /// bit masks.
        /// </summary>
        private bool is999CancelFlgUp(byte cancel)
        {
            if (cancel == 1 || cancel == 3)
            {
                return true;
            }
            return false;
        }
        private bool isInfinitCancelFlgUp(byte cancel)
        {
            if (cancel == 7)
            {
                return true;
            }
            return false;
        }
        private bool isTESTCancelFlgUp(byte cancel)
        {
            if (cancel == 8)
            {
                return true;
            }
            return false;
        }
        private bool isAutoCancelFlgUp(byte cancel)
        {
            if (cancel == 10 || cancel == 16)
            {
                return true;
            }
            return false;
        }
        private bool isInheritCancelFlgUp(byte cancel)
        {
            if (cancel == 15)
            {
                return true;
            }
            return false;
        }
        private bool isContCancelFlgUp(byte cancel)
        {
            if (cancel == 17)
            {
                return true;
            }
            return false;
        }
        private bool isOnOffCancelFlgUp(byte cancel)
        {
            if (cancel == 18)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Codes 4, 5, 11, 12 and 13 allow the "OFF" word for the CANCEL_VALUE sentinel.
        /// </summary>
        private bool isOFFCancelFlgUp(byte cancel)
        {
            if (cancel == 4 || cancel == 5 || cancel == 11 || cancel == 12 || cancel == 13)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Zero-jump applies to codes 2, 3 and 5–14. In ToDataGridString, codes 2, 3 and 5 have no
        /// zero-jump word, so a 0 on those rows falls through to normal formatting.
        /// </summary>
        private bool isZeroJumpFlgUp(byte cancel)
        {
            if (cancel == 2 || cancel == 3 || cancel == 5 || cancel == 6 || cancel == 7 || cancel == 8 || cancel == 9 || cancel == 10 || cancel == 11 || cancel == 12 || cancel == 13 || cancel == 14)
            {
                return true;
            }
            return false;
        }
        private bool isZeroJumpFlgUpOff(byte cancel)
        {
            if (cancel == 6 || cancel == 7 || cancel == 8)
            {
                return true;
            }
            return false;
        }
        private bool isZeroJumpFlgUpInherit(byte cancel)
        {
            if (cancel == 9 || cancel == 10 || cancel == 11)
            {
                return true;
            }
            return false;
        }
        private bool isZeroJumpFlgUpIntdbr(byte cancel)
        {
            if (cancel == 12)
            {
                return true;
            }
            return false;
        }
        private bool isZeroJumpFlgUpDecel(byte cancel)
        {
            if (cancel == 13)
            {
                return true;
            }
            return false;
        }
        private bool isZeroJumpFlgUpMeas(byte cancel)
        {
            if (cancel == 14)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true for 1, 3, 4, 5, 7, 8, 10–13 and 15–18. It returns false for 0, 2, 6, 9, 14
        /// and anything from 19 up. Every code accepted by the word checks is also in this set.
        /// </summary>
        private bool is0x7FFFDataFlgUp(byte cancel)
        {
            switch (cancel)
            {
                case 1: break;
                case 3: break;
                case 4: break;
                case 5: break;
                case 7: break;
                case 8: break;
                case 10: break;
                case 11: break;
                case 12: break;
                case 13: break;
                case 15: break;
                case 16: break;
                case 17: break;
                case 18: break;
                default: return false;
            }
            return true;
        }
        private bool isOFFCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && isOFFCancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        private bool isInfinitCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && isInfinitCancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        private bool isTESTCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && isTESTCancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        private bool isAutoCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && isAutoCancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        private bool isInheritCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && isInheritCancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        private bool isContCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && isContCancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        private bool isOnOffCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE) && is0x7FFFDataFlgUp(cancel) && isOnOffCancelFlgUp(cancel))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike the sentinel checks, this one compares exactly to 0, with no tolerance window.
        /// </summary>
        private bool isZeroJump(double value, byte cancel)
        {
            if (value == 0 && isZeroJumpFlgUp(cancel))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sentinel words are tried first, for a value near CANCEL_VALUE, then zero-jump words, for
        /// exactly 0, and then hex or normal display. For example, with cancel code 11, a value
        /// near CANCEL_VALUE gives "OFF", 0 gives "Inherit", and 5 goes to ToDispString.
        /// </summary>
        private string ToDataGridString(double value, WrapFuncCode data)
        {
            if (is999Cancel(value, data.getCancelBitArray()))
            {
                return "999";
            }
            else if (isOFFCancel(value, data.getCancelBitArray()))
            {
                return "OFF";
            }
            else if (isInfinitCancel(value, data.getCancelBitArray()))
            {
                return "Infinit";
            }
            else if (isTESTCancel(value, data.getCancelBitArray()))
            {
                return "Test";
            }
            else if (isAutoCancel(value, data.getCancelBitArray()))
            {
                return "Auto";
            }
            else if (isInheritCancel(value, data.getCancelBitArray()))
            {
                return "Inherit";
            }
            else if (isContCancel(value, data.getCancelBitArray()))
            {
                return "Cont.";
            }
            else if (isOnOffCancel(value, data.getCancelBitArray()))
            {
                return "On/Off";
            }
            else if (isZeroJump(value, data.getCancelBitArray()))
            {
                switch (data.getCancelBitArray())
                {
                    case 6:
                    case 7:
                    case 8: return "OFF";
                    case 9:
                    case 10:
                    case 11: return "Inherit";
                    case 12: return "IntDBR";
                    case 13: return "Decel";
                    case 14: return "Meas";
                }
            }

            // Rows for which IsHexDisp is true are shown with Common.ToHex; all others go through
            // ToDispString.
            if (IsHexDisp(data))
            {
                return Common.ToHex(value);
            }
            else
            {
                return ToDispString(value, data);
            }
        }

        /// <summary>
        /// Refreshes one row's attribute columns only when its attribute-read flag is non-zero. Min
        /// and max pass through ToDataGridString, so sentinel limits appear as words.
        /// </summary>
        private void flashZokuseiRead(int row)
        {
            WrapFuncCode funcCode = funcCodeCollection.getFuncCode(row);
            if (funcCode.getZokuseiReadFlg() == 0)
            {
                return;
            }
            LET_dataGridView[(int)DataGridView_Column.UNIT, row].Value = funcCode.getUnit();
            setDataGrid_ReadOnly(row, (sbyte)funcCode.getReadOnlyFlg());
            setDataGrid_RunWrite(row, (sbyte)funcCode.getNoChangableWhileDrivingFlg());
            LET_dataGridView[(int)DataGridView_Column.MINVALUE, row].Value = ToDataGridString(funcCode.getMinValue(), funcCode);
            LET_dataGridView[(int)DataGridView_Column.MAXVALUE, row].Value = ToDataGridString(funcCode.getMaxValue(), funcCode);
            LET_dataGridView[(int)DataGridView_Column.FORMAT, row].Value = funcCode.getDataFormat().ToString();
        }

        /// <summary>
        /// DataGridViewのDefaultパラメータ情報の設定
        /// </summary>
        private void LET_DataGridView_Columns_DispInit()
        {
            // DispListFlg is a bitmask with one bit per optional column, from 0x0001 to 0x0800.
            // READ_ONLY uses the MASK_CANCEL_COMMUNICATION_VALUE constant instead of a literal.
            // For example, 0x0005 shows COMP_SETVALUE and MINVALUE and hides the other literal-bit
            // columns.
            int datagridControl = SettingFile.DataGridViewSetting.Default.DispListFlg;

            DataGridViewColumnCollection datagridColumns = LET_dataGridView.Columns;

            datagridColumns[(int)DataGridView_Column.COMP_SETVALUE].Visible = (datagridControl & 0x0001) != 0;
            datagridColumns[(int)DataGridView_Column.USER_DEFINE].Visible = (datagridControl & 0x0002) != 0;
            datagridColumns[(int)DataGridView_Column.MINVALUE].Visible = (datagridControl & 0x0004) != 0;
            datagridColumns[(int)DataGridView_Column.MAXVALUE].Visible = (datagridControl & 0x0008) != 0;
            datagridColumns[(int)DataGridView_Column.DEFAULT_VALUE].Visible = (datagridControl & 0x0010) != 0;
            datagridColumns[(int)DataGridView_Column.UNIT].Visible = (datagridControl & 0x0020) != 0;
            datagridColumns[(int)DataGridView_Column.RUN_WRITE].Visible = (datagridControl & 0x0040) != 0;
            datagridColumns[(int)DataGridView_Column.READ_ONLY].Visible = (datagridControl & MASK_CANCEL_COMMUNICATION_VALUE) != 0;
            datagridColumns[(int)DataGridView_Column.NOTE1].Visible = (datagridControl & 0x0100) != 0;
            datagridColumns[(int)DataGridView_Column.NOTE2].Visible = (datagridControl & 0x0200) != 0;
            datagridColumns[(int)DataGridView_Column.FORMAT].Visible = (datagridControl & 0x0400) != 0;
            datagridColumns[(int)DataGridView_Column.FORMAT_FIT_DATAGRID].Visible = (datagridControl & 0x0800) != 0;
        }

        /// <summary>
        /// 印刷対象FCコードの初期化
        /// </summary>
        private void LET_DataGridView_Print_Init()
        {
            // The saved print setting becomes 1 when true and 0 when false.
            byPrintFlg = SettingFile.DataGridViewSetting.Default.Flg_Print ? (byte)1 : (byte)0;
        }

        /// <summary>
        /// Returning without calling base.OnPaintBackground means the form's background is never
        /// filled, so any area not covered by controls is not erased.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            return;
        }
    }
}
