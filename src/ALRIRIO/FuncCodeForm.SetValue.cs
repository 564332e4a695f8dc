/*
 * Holds the function-code grid's handlers for changing the font, clearing errors and writing a
 * value into a row, plus small value helpers and the enums that other parts of the form use. A
 * font picked in the dialog sets the column widths, the header and row heights, and the combo
 * drop-down widths. SetFuncCodeValue finds the row whose No cell matches, writes the value to that
 * cell, then into the collection entry at the same index. It then refreshes markers, colors, the
 * category tree and the filter. Grid rows and funcCodeCollection entries are addressed by the same
 * index, so both must stay in the same order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using ALRIRIO.Class;

namespace ALRIRIO
{
    // メイン操作パネル　ファンクションコード情報タブ
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// Tab identifiers. TAB_NONE is -1, so TAB_FUNC_EDIT is 0 and the later entries count up by
        /// one to TAB_OPC_ETM at 5.
        /// </summary>
        private enum FuncCode_TabType
        {
            TAB_NONE = -1,
            TAB_FUNC_EDIT,
            TAB_AUTOMATIC_TUNING,
            TAB_MAGNETIC_POLE_POSITION_TUNING,
            TAB_SPEED_PARAMETER,
            TAB_FILE_INFORMATION,
            TAB_OPC_ETM,
            // The names used by FuncCodeForm.TabsAndGrid.cs for the same tabs.
            StandardPlate = TAB_FUNC_EDIT,
            /// <summary>
            /// The aliases carry the same integer values as their TAB_ entries, so AttachPlate
            /// equals TAB_AUTOMATIC_TUNING (1) and OPC equals TAB_OPC_ETM (5).
            /// </summary>
            AttachPlate = TAB_AUTOMATIC_TUNING,
            SPD = TAB_SPEED_PARAMETER,
            FIT = TAB_FILE_INFORMATION,
            OPC = TAB_OPC_ETM,
        }

        /// <summary>
        /// ファンクションコード情報フォントサイズ設定
        /// 
        /// </summary>
        public void LET_DataGridView_SetFontSize()
        {
            // The dialog opens on the grid's current font. Cancel leaves the grid untouched and
            // only disposes the dialog.
            FontDialog dlg = new FontDialog();
            dlg.Font = LET_dataGridView.Font;

            if (dlg.ShowDialog() == DialogResult.Cancel)
            {
                dlg.Dispose();
                return;
            }

            // Every later measurement uses the grid font, so the new font must be applied before
            // the sizing loops below.
            LET_dataGridView.Font = new Font(dlg.Font, dlg.Font.Style);
            dlg.Dispose();

            Size textSize;
            int maxWidth = 0;
            // 表カラム文字列幅・高さ
            for (int i = 0; i < LET_dataGridView.ColumnCount; ++i)
            {
                // Each column's width is its header text width plus COLUMNS_HEADER_WIDTH. maxWidth
                // is overwritten for each column and is not kept as a running maximum.
                textSize = TextRenderer.MeasureText(LET_dataGridView.Columns[i].HeaderText, LET_dataGridView.Font);
                maxWidth = textSize.Width + COLUMNS_HEADER_WIDTH;
                LET_dataGridView.Columns[i].Width = maxWidth;
            }
            // The header height comes from the first column's header text. The same measured
            // height plus 7 is reused for every data row, so ColumnCount must be at least one.
            textSize = TextRenderer.MeasureText(LET_dataGridView.Columns[0].HeaderText, LET_dataGridView.Font);
            LET_dataGridView.ColumnHeadersHeight = textSize.Height + 7;

            // 表行の高さ
            for (int i = 0; i < funcCodeCollection.getSizeAllFuncCode(); ++i)
            {
                // Walks the collection by index and sizes the grid row with the same index, so the
                // grid needs at least getSizeAllFuncCode() rows.
                WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);
                LET_dataGridView.Rows[i].Height = textSize.Height + 7;

                // リストの場合、コンボボックスの幅も変更
                if (funcCode.getEditTypeFlg() == 1)
                {
                    // Edit type flag 1 marks list codes, whose column 3 cell is a combo box. Its
                    // drop-down is widened to fit the widest entry.
                    DataGridViewComboBoxCell cs = LET_dataGridView.Rows[i].Cells[3] as DataGridViewComboBoxCell;
                    if (funcCode.getListContents() == "") //未定義の場合
                    {
                        // When the list text is empty, DummyNoComboBoxContents handles the row and
                        // no measuring is done.
                        DummyNoComboBoxContents(i);
                    }
                    else
                    {
                        int j = 0;
                        string[] tmpBuf;
                        Size textSizeTmp;
                        int maxWidthTmp = 0;

                        // Only the text before the first NUL is used, and it is then split on
                        // commas. For example "0 Off,1 On" yields the two entries "0 Off" and "1
                        // On".
                        tmpBuf = funcCode.getListContents().Split('\0');
                        tmpBuf = tmpBuf[0].Split(',');
                        for (j = 0; j < tmpBuf.Length; j++)
                        {
                            textSizeTmp = TextRenderer.MeasureText(tmpBuf[j], LET_dataGridView.Font);
                            if (maxWidthTmp < textSizeTmp.Width + COMBO_CHECK_SIZE) // チェックボックス分を加算
                            {
                                maxWidthTmp = textSizeTmp.Width + COMBO_VISIBLE_SIZE;
                            }
                        }
                        cs.DropDownWidth = maxWidthTmp;
                    }
                }
            }
        }
        // FC-H0情報クリアボタン押下
        public void ClearErrorCode(System.Object sender, System.EventArgs e)
        {
            // Clears the error state in the collection first, then recolors each grid row so that
            // the cleared state shows.
            funcCodeCollection.clearError();
            int iRowCount = funcCodeCollection.getSizeAllFuncCode();
            foreach (DataGridViewRow row in LET_dataGridView.Rows)
            {
                // 保護番号範囲外の場合
                if (iRowCount <= row.Index) {
                    // Rows at or past the collection size have no code entry, so the loop ends at
                    // the first such row.
                    return;
                }

                DataGridView_FontColorChange(row.Index);
            }
        }

        /// <summary>
        /// Funcコード情報の設定値、コンボボックスを更新する処理
        /// （ファンクション編集から設定値を変更すると呼び出される）
        /// </summary>
        /// <param name="formatStr"></param>
        /// <param name="value"></param>
        public bool SetFuncCodeValue(string formatStr, string value)
        {
            // Shows a wait cursor while the grid and tree are rebuilt. The cursor is reset at the
            // end whether or not a row matched.
            Cursor.Current = Cursors.WaitCursor; // カーソルを砂時計にする
            bool ret = false;
            int i;
                        
            // コードの識別
            for (i = 0; i < grid_no + 1; i++)
            {
                // Scans rows 0 to grid_no inclusive and compares formatStr with the No column
                // text. The first matching row ends the scan.
                if (formatStr == LET_dataGridView.Rows[i].Cells[1].Value.ToString())
                {
                    // 数値表示のコード
                    if (LET_dataGridView.Rows[i].Cells[3].GetType().ToString() == "System.Windows.Forms.DataGridViewTextBoxCell")
                    {
                        // A text box cell takes the value string as given.
                        LET_dataGridView.Rows[i].Cells[3].Value = value;
                        ret = true;
                        break;
                    }

                    DataGridViewCustomComboBoxCell combo = (DataGridViewCustomComboBoxCell)LET_dataGridView.Rows[i].Cells[3];
                    // Combo items read as "<value> <label>". An item is chosen when its text
                    // before the first space equals value, so "1" selects "1 On". The loop does
                    // not stop at a match, so the last matching item wins. With no match, ret
                    // stays false and nothing else changes.
                    for (int j = 0; j < combo.Items.Count; j++)
                    {
                        string T_val = combo.Items[j].ToString();
                        string[] spl_val = T_val.Split(' ');
                        if (value == spl_val[0])
                        {
                            combo.Value = T_val;
                            ret = true;
                        }
                    }
                    break;
                }
            }

            // コード更新
            if (ret)
            {
                // The collection entry is the one of the matched row i (row index = code index).
                WrapFuncCode processingFuncCode = funcCodeCollection.getFuncCode(i);
                // The value reaches the data model, stored with nInitState, only after the grid
                // cell has accepted it.
                processingFuncCode.setValue(value, nInitState);

                if (processingFuncCode.IsUnitChangeCode(processingFuncCode.getCode()))
                {
                    // A unit-change code alters how other codes are shown, so all rows are
                    // redrawn. m_bCellUpdating keeps the redraw from starting again while one is
                    // already running.
                    if (!m_bCellUpdating)
                    {
                        m_bCellUpdating = true;
                        UpdateAllFuncCodeDataGridView(processingFuncCode.getCode());
                        m_bCellUpdating = false;
                    }
                }

                // Refreshes the row's change marker and font color, then rebuilds the group and
                // common category trees, selects and expands from the first node, and reapplies
                // the list filter.
                DataGridView_ChangeAsterisk(i, processingFuncCode);
                DataGridView_FontColorChange(i);

				LET_MakeTree_GroupNode();
				// 分類ツリー作成(その他)
				LET_MakeTree_CommNode();
				// Selecting Nodes[0] relies on the rebuilt tree having at least one node.
				LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];
				LET_treeView_FuncCode.Focus();
                LET_treeView_FuncCode.ExpandAll();
                FilterAllList();
            }
            Cursor.Current = Cursors.Default;
            return (ret);
        }

		/// <summary>
		/// Fmt73値変換処理
		/// <param name="inpStr">W: 変更前テキスト B1: 変更後テキスト</param>
		/// <param name="orgVal">変更反映前の値</param>
		/// </summary>
		private double ToFmt73Value(string inpStr, double orgVal)
		{
			double retValue;
			string keyCodeB1 = inpStr.Trim(); // 入力値


			string rawideValue = ""; // 先頭の1文字を格納し符号を確認するための変数

			// By default the previous value is returned unchanged, whatever the text is.
			retValue = orgVal;
            
            if (keyCodeB1 != "") // 何かしらの入力がある場合
            {
                // Empty or all-space input leaves rawideValue empty, so the sign check below
                // fails.
                rawideValue = keyCodeB1.Substring(0, 1); // 入力値先頭の1文字を格納
            }

			//GetFmt7_3Value()メソッドにて0.0が0.0と取得されてしまうことに対する処理
			if (rawideValue == "-" && orgVal == 0)
			{
				// Only a leading minus together with an original value of 0 changes the result.
				// "-0.0" with orgVal 0 returns -0.1, "-1.5" with orgVal 0 also returns -0.1, and
				// "-1.5" with orgVal 2 returns 2.
				retValue = -0.1;
			}

			return retValue;
		}

        /// <summary>
        /// 渡された文字列が16進数表記で変換可能かを確認。可能な場合は渡された値が符号付き整数なら符号付整数型―、それ以外なら符号なし整数―に変換した
        /// 値をoutに返し、成功を返す。変換できない場合は0を出力し、失敗を返す。
        /// </summary>
        /// <param name="inText">入力値</param>
        /// <param name="inCommFormat">通信法形式</param>
        /// <param name="outInt">出力値</param>
        /// <returns>変換結果</returns>
        private bool TryValue(string inText, int inCommFormat, out int outInt)
        {
            bool ret = false;
            // The prefix is removed before parsing because NumberStyles.HexNumber does not accept
            // a "0x" prefix.
            string tmpText = removeHexPrefix(inText);

            if (Common.IsSignedType(inCommFormat))
            {
                short tmp;
                // Signed formats parse into 16 bits as two's complement, so "FFFF" gives -1 and
                // "7FFF" gives 32767. More than four hex digits fail.
                ret = short.TryParse(tmpText, NumberStyles.HexNumber, null, out tmp);
                outInt = ret ? tmp : 0;
            }
            else
            {
                ushort tmp;
                // Unsigned formats give 0 to 65535, so "FFFF" gives 65535. On failure both
                // branches output 0.
                ret = ushort.TryParse(tmpText, NumberStyles.HexNumber, null, out tmp);
                outInt = ret ? tmp : 0;
            }
            return ret;
        }

        // PrintItem is defined once, in FuncCodeForm.Print.cs.
        private enum Alignment
        {
            Left,
            Right,
        }
        public enum ERRDLG_CSV_RESULT
        {
            ERRDLG_CSV_CANCEL = -1,     // 取消
            ERRDLG_CSV_SUCCESS = 0,     // 成功
            ERRDLG_CSV_ERROR = 1,       // DB、CSV不一致
        }

        /// <summary>
        /// 印字状態
        /// </summary>
        private enum PrintStatus
        {
            HeaderDrawing = 0,	//ヘッダ印字状態
            DataHeaderDrawing,	//データ項目印字状態
            DataDrawing,		//ファンクションコード印字状態
            CommentDrawing,	//コメント印字
            NoDrawing  //印字回数上限に達した
        }
        /// <summary>
        /// The values are bit flags. IMPORT_SECRET_ALL (0x03) is IMPORT_SECRET_1 | IMPORT_SECRET_2,
        /// and the other values use separate bits so they can be combined.
        /// </summary>
        public enum IMPORT_STATE
        {
            IMPORT_NORMAL	= 0x00,
            IMPORT_SECRET_1	= 0x01,
            IMPORT_SECRET_2	= 0x02,
            IMPORT_SECRET_ALL = 0x03,
            IMPORT_RONLY	= 0x04,
            IMPORT_VOLT		= 0x10,
            IMPORT_CAPA		= 0x20,
        }
        public enum INVPW_RESULT
        {
            INVPW_COMMERR = -1,	//通信エラー
            INVPW_UNLOCK = 0,	// アンロック中
            INVPW_LOCKED = 1	// ロック中
        }
        public enum SECRET_DECODE_STATE : int
        {
            PRE_CHECK = -1,	// 未チェック (the constructor sets NO)
            NO,			// シークレットデコード状態なし
            DECODE_1,	// シークレットデコード状態1
            DECODE_2,	// シークレットデコード状態2
        }

        public enum SECRET_FUNCSAFE_STATE : int
        {
            PRE_CHECK = -1,	// 未チェック
            NO,			// シークレット解除状態なし
            FUNCSAFE,	// シークレット解除状態閲覧
        }
        public enum WriteType
        {
            Changed,
            UserDefine,
            Default,
            All,
        }
    }
}
