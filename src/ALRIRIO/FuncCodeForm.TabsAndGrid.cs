/*
 * Fills and refreshes the function-code grid, maps inverter error codes to messages and runs the
 * confirmation steps when the editor closes. All grid methods read from funcCodeCollection by
 * index and write to the LET_dataGridView row with the same index. The shared field grid_no holds
 * the last row index. CreateFuncCodeDataGridView rebuilds every row. UpdateDataGridViewRowsCount
 * either refreshes rows in place through UpdateAllFuncCodeDataGridView or rebuilds them, and both
 * paths fill each row through UpdateFuncCodeDataGridViewRow. On close, FuncCodeForm_FormClosing
 * calls FuncCodeForm_Close, which shows the functional-safety and save dialogs, and ends
 * communication only if the close is not cancelled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using ALRIRIO.Properties;
using ALRIRIO.Class;
using AlmeTo;

namespace ALRIRIO
{
    ////////////////////////////////////////////////////////////////////////
    // 
    /// <summary>
    /// ファンクションコード編集画面に関するクラス
    /// </summary>
    /// <remarks></remarks>
    ////////////////////////////////////////////////////////////////////////
    public partial class FuncCodeForm : Form
    {
        // FuncCode_TabType (with the names StandardPlate, AttachPlate, SPD, FIT, OPC) is defined
        // once, in FuncCodeForm.SetValue.cs.

        /// <summary>
        /// Tubeタブのイベント登録メソッド
        /// </summary>
        /// <remarks></remarks>
        private void SetTubEvent()
        {
            //コントロールカードタブにイベント登録
            this.FuncCode_tabControl.SelectedIndexChanged += new EventHandler(FuncCode_tabControl_SelectedIndexChanged);
            // Both handlers are added with +=, so calling this method twice would run each handler
            // twice per event. Key presses on the tab strip go to the form-level
            // FuncCodeForm_KeyDown.
            this.FuncCode_tabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(FuncCodeForm_KeyDown);
        }

        /// <summary>
        /// 現在選択されているタブの種類を返却するメソッド
        /// </summary>
        /// <remarks></remarks>
        private int GetSelectedTabType()
        {

            // Stays -1 when no tab is selected or when the selected page is none of the five pages
            // below. Pages are matched by object, not by index.
            int nSelectedTabType = -1;
            System.Windows.Forms.TabPage selectedTab = FuncCode_tabControl.SelectedTab;

            if (selectedTab != null)
            {
                if (selectedTab == LET_tabPage)
                {
                    nSelectedTabType = ((int)FuncCode_TabType.StandardPlate);
                }
                else if (selectedTab == SPD_tabPage)
                {
                    nSelectedTabType = ((int)FuncCode_TabType.SPD);
                }
                else if (selectedTab == ATT_tabPage)
                {
                    nSelectedTabType = ((int)FuncCode_TabType.AttachPlate);
                }
                else if (selectedTab == FIT_TabPage)
                {
                    nSelectedTabType = ((int)FuncCode_TabType.FIT);
                }
                else if (selectedTab == OPC_TabPage)
                {
                    nSelectedTabType = ((int)FuncCode_TabType.OPC);
                }
            }

            return nSelectedTabType;
        }

        /// <summary>
        /// 指定したTabTypeが現在選択されている状態かどうかチェックするメソッド
        /// </summary>
        /// <remarks></remarks>
        private bool IsTabSelected(FuncCode_TabType inCheckTab)
        {
            // Casts the enum to int and reuses the int overload, so both overloads compare against
            // the same GetSelectedTabType result.
            return IsTabSelected((int)inCheckTab);
        }

        private bool IsTabSelected(int inCheckTabType)
        {
            // Reads the selected tab on every call. For example, with LET_tabPage selected,
            // IsTabSelected(FuncCode_TabType.StandardPlate) is true.
            return (inCheckTabType == GetSelectedTabType());
        }

        /// <summary>
        /// コントロールカードタブ選択状態が変更したときに発生するイベント
        /// </summary>
        /// <remarks></remarks>
        private void FuncCode_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // タブ選択インデックスを使用することは、外部タブが使われている場合に影響を与える可能性が
            // あるのでタブページオブジェクトを使って制御するように変更
            if (FuncCode_tabControl.SelectedTab == SPD_tabPage)
            {
                // Runs each time the SPD or OPC page becomes selected, not only the first time.
                // Selecting any other page does nothing here.
                this.SPD_tabPage_Initial();
            }
            else if (FuncCode_tabControl.SelectedTab == OPC_TabPage)
            {
                this.OPC_InitTabWindow();
            }
        }

        /// <summary>
        /// メニュー表示名同期の為の親コントロールチェック状態変更メソッド
        /// </summary>
        /// <remarks></remarks>
        private void ParentControlCheckedChange()
        {
            //メニュー名同期
            MainForm parent = (MainForm)this.MdiParent;

            // The cast above needs MdiParent to be a MainForm. The name check then sets both
            // Checked flags together, so the toolbar button and the menu item stay in step.
            if (parent.Name.ToString() == "MainForm")
            {
                parent.FuncCodeInfo_ToolStripButton.Checked = true;
                parent.FuncCodeInfo_ToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// 閉じるタイミングで行われる処理を定義。
        /// </summary>
        /// <remarks></remarks>
        private int FuncCodeForm_Close()
        {
            // Starts as NORMAL and becomes CENCELED only when a dialog step is declined or fails.
            // The functional-safety dialog always comes before the save dialog, and a cancel in
            // the first one returns before the save dialog is shown.
            int nClosingResult = (int)ResultState.NORMAL;
            bool isSaveConfirmNeed = false;
            int nC007OPExtend_flg;      // C007端子台対応

            // C007端子台対応 2014/08/28　開始
            nC007OPExtend_flg = TouchPanel_Connect_Check();
            // C007端子台対応 2014/08/28　終了

            //機能安全パラメータをEEPROMに保存するかどうかを確認するダイアログ
			if (this.stateSecretFuncSafe == SECRET_FUNCSAFE_STATE.FUNCSAFE)
			{
				// Shown only in the FUNCSAFE state. Yes with the checkbox ticked writes the
				// functional-safety values to EEPROM. Yes without the checkbox just continues. No
				// asks for an OK/Cancel confirmation. Any other result, such as closing the
				// dialog, cancels the close.
				Dialog_FuncSafeSaveConfirmation frm = new Dialog_FuncSafeSaveConfirmation(Text);
				frm.StartPosition = FormStartPosition.CenterParent;
				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.Yes)
				{
					if (frm.CheckBox_Inv == true)
					{
						this.funcCodeCollection.FuncSafeEEPROMWrite();
					}
				}
				else if (frm.DialogResult == DialogResult.No)
				{
                    // Cancel returns at once, so the grid change check and the save dialog are
                    // skipped. OK goes on to the save step.
                    if (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_FuncSafeNoSaveClose) == System.Windows.Forms.DialogResult.Cancel)
					{
						nClosingResult = (int)ResultState.CENCELED;
						return nClosingResult;
					}
				}
				else
				{
					nClosingResult = (int)ResultState.CENCELED;
					return nClosingResult;
				}
				frm.Dispose();
			}

			////////////////////////////////////////
			// ファンクションコードデータグリッド変更値 //
			////////////////////////////////////////
			//値を変更したら保存ダイアログを表示する。
			isSaveConfirmNeed = LET_dataGridView_CheckChangeValue();
			// The save dialog appears when the grid has edited values or when IsSaveFile is set.
			// If neither is true, the method returns NORMAL without any further dialog.
			if (isSaveConfirmNeed || this.IsSaveFile)
			{
				// Starts from the terminal-connection check result and is forced to 1 when
				// UsbRtuTP is set. The dialog receives it together with the trace-back mode and
				// the functional-safety state.
				int nTouchPanel_Flg = nC007OPExtend_flg;
				if (this.UsbRtuTP == true)
				{
					nTouchPanel_Flg = 1;
				}
				Dialog_SaveConfirmation frm = new Dialog_SaveConfirmation(Text, nTouchPanel_Flg, this.isTraceBackMode, this.stateSecretFuncSafe);
				// Pre-ticks each checkbox only for the target that actually has something to save.
				frm.CheckBox_Inv = isSaveConfirmNeed;
				frm.CheckBox_File = this.IsSaveFile;
				frm.StartPosition = FormStartPosition.CenterParent;
				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.Yes)
				{
					// Because of the short-circuit &&, the inverter write preparation runs only
					// when the inverter box is ticked. A nonzero result marks the close as
					// CENCELED.
					if ((frm.CheckBox_Inv == true) && (Close_InverterWritingPreparation() != 0))
					{
						nClosingResult = (int)ResultState.CENCELED;
					}

					//ファンクションコードファイルへの保存を実施します。
					if (frm.CheckBox_File == true)
					{
						// When the file box is ticked, this result replaces whatever the inverter
						// step set. For example, a failed inverter preparation (CENCELED) followed
						// by a successful file save ends as NORMAL.
						if (this.FileSaveToName() == true)
						{
							nClosingResult = (int)ResultState.NORMAL;
						}
						else
						{
							nClosingResult = (int)ResultState.CENCELED;
						}
					}
				}
				else if (frm.DialogResult == DialogResult.No)
				{
                    // After No, OK closes without saving (NORMAL) and Cancel keeps the form open
                    // (CENCELED).
                    if (ALRIRIO.Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_NoSaveClose) == System.Windows.Forms.DialogResult.OK)
						nClosingResult = (int)ResultState.NORMAL;
					else
						nClosingResult = (int)ResultState.CENCELED;
				}
				else
				{
					// Any other result, such as closing the save dialog, cancels the close.
					nClosingResult = (int)ResultState.CENCELED;
				}
				frm.Dispose();
			}
			return nClosingResult;
		}

		/// <summary>
		/// フォームクローズ前イベント
		/// </summary>
		/// <remarks></remarks>
		private void FuncCodeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only MDI-parent closing and user closing run the confirmation flow. For every other
			// reason, e.Cancel is left as it came in, so the form closes with no dialogs.
			switch (e.CloseReason)
			{
				case CloseReason.MdiFormClosing:		//MDIでクローズ
					// On NORMAL, the comment dialog is called in close mode and the form disposes
					// itself. Otherwise e.Cancel keeps the form open.
					if (this.FuncCodeForm_Close() == (int)ResultState.NORMAL)
					{
						//自動終了のトレースバックファイル登録対応
						GetCommentDialog(new_flg : false, flg_Close : true);

						Dispose();
					}
					else
					{
						e.Cancel = true;
					}
					break;

				case CloseReason.UserClosing:			//ユーザーがクローズ
					// Same flow as the MDI case, started by the user closing this form.
					if (this.FuncCodeForm_Close() == (int)ResultState.NORMAL)
					{
						//自動終了のトレースバックファイル登録対応
						GetCommentDialog(new_flg : false, flg_Close : true);
						Dispose();
					}
					else
					{
						e.Cancel = true;
					}
					break;

				// These reasons skip both the dialogs and the comment registration.
				case CloseReason.None:
					break;
				case CloseReason.WindowsShutDown:
					break;
				case CloseReason.TaskManagerClosing:
					break;
				case CloseReason.FormOwnerClosing:
					break;
				case CloseReason.ApplicationExitCall:
					break;
				default:
					break;
			}

			//クローズされない場合は通信ポートを開いたままにする
			if (e.Cancel == false)
			{
				// Runs for any close that is not cancelled, including the reasons that skip
				// confirmation.
				PrdAdaptor.EndCommunication(this);
			}
		}

		/// <summary>
		/// エラーコードに対応するエラーメッセージを返します。
		/// </summary>
		/// <remarks></remarks>
		public string GetErrorMessage(int nAmpVerfy_Flg)
		{
			// Codes 18–27, 34 and 37, and any code not listed, return this empty string, so the
			// caller gets no message text.
			string sErrMsg = "";

			switch (nAmpVerfy_Flg)
			{
				case 4:		//ライン切り替え時、パスワードがかかっているパラメータがある
					// The _TP text is chosen when UsbRtuTP is set or the connection check returns
					// 1. Because of the short-circuit ||, TouchPanel_Connect_Check runs only when
					// UsbRtuTP is false. For example, code 31 with a touch panel gives
					// WarnMsg_RangeOver_TP.
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_PasswordLocked_TP;
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_PasswordLocked;
					}
					break;

				case 17:	//装置の容量が違うので、正常に値が反映されませんでした。
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_DifferenceVoltageCapacityInverter_TP; //C007端子台対応
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_DifferenceVoltageCapacityInverter;
					}
					break;

				case 28:	//リンク切れを検出しました。
					// Codes 28 and 33 have one message each, with no touch-panel variant.
					sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_LinkError;
					break;

				case 29:	//編集中のファンクションコード情報と、インバータに書き込まれているファンクションコード情報が違います。
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_DifferenceFuncAddress_TP; //C007端子台対応
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_DifferenceFuncAddress;
					}
					break;

				case 30:	//値の変更が認められていません。(コード変更不可)
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_NotWritable_TP; //C007端子台対応
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_NotWritable;
					}
					break;

				case 31:	//値が範囲外です。
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_RangeOver_TP; //C007端子台対応
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_RangeOver;
					}
					break;

				case 32:	//同項目のリンクにて値が調和していません。
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_CollisionSameLink_TP; //C007端子台対応
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_CollisionSameLink;
					}
					break;

				case 33:	//[機能コード読出/書出禁止]設定になっているので、操作できません。
					sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_PasswordProtecting;
					break;

				case 35:	//コマンド中止によりエラー
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_User_Cansel_TP; //C007端子台対応
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_User_Cansel;
					}
					break;

				case 36:	//通信断エラー
					if (this.UsbRtuTP == true || TouchPanel_Connect_Check() == 1)
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_Communication_Blakout_TP; //C007端子台対応
					}
					else
					{
						sErrMsg = ALRIRIO.Properties.Resources.WarnMsg_Communication_Blakout;
					}
					 break;

				case 18:    //ファンクションコードの書き込み中に予期しないエラーが発生しました。
				case 19:    //ファンクションコードの読み込み中に予期しないエラーが発生しました。
				case 20:    //ファンクションコード名は編集できません。
				case 21:    //データタイプは編集できません。
				case 22:    //小数点桁数は編集できません。
				case 23:    //単位は編集できません。
				case 24:    //出荷時設定値は編集できません。
				case 25:    //最小値は編集できません。
				case 26:    //最大値は編集できません。
				case 27:    //コメントは編集できません。
				case 34:    //ファンクションコードの書き込み中にインバータを停止できませんでした。
				case 37:    //ファンクションコードが見つからないので、書き込めませんでした。
					// These codes share the empty break and keep the empty message.
					break;
			}

			return sErrMsg;
		}

		/// <summary>
		/// 現在画面に存在するファンクションコードリストと、基本ファンクションコードファイルから
		/// データグリッドビューを作ります。
		/// </summary>
		/// <remarks></remarks>
		private void UpdateDataGridViewRowsCount()
		{
			// grid_no is set to the last row index. For example, 250 codes give 249, and an empty
			// collection gives -1.
			int nCount = funcCodeCollection.getSizeAllFuncCode();		//ファンクションコード総数

			grid_no = nCount - 1;

			// If the row count already matches the collection, the group tree nodes are rebuilt
			// and the rows are refreshed in place. Otherwise all rows are cleared and
			// Init_FuncCodeDataGridView builds them again.
			if (this.LET_dataGridView.Rows.Count == nCount)
			{
				LET_MakeTree_GroupNode();

				UpdateAllFuncCodeDataGridView("");
			}
			else
			{
				this.LET_dataGridView.Rows.Clear();
				Init_FuncCodeDataGridView();
			}
		}

		/// <summary>
		/// データグリッドビューの全行の表示を更新
		/// </summary>
		/// <remarks></remarks>
		private void UpdateAllFuncCodeDataGridView(string code)
		{
			// Painting of the grid and the tree is suspended for the whole loop and resumed after
			// it. Every path through the loop reaches the resume calls, because skipped rows use
			// continue.
			API.SuspendUpdate(LET_dataGridView);
			API.SuspendUpdate(LET_treeView_FuncCode);

			int rowNo = funcCodeCollection.getSizeAllFuncCode();
			for (int i = 0; i < rowNo; i++)
			{
				// Row i must already exist for every collection index i, so the grid needs at
				// least as many rows as there are codes.
				DataGridViewRow row = LET_dataGridView.Rows[i];
				WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

				// A row whose code equals the argument is skipped completely: its content and its
				// visibility are both left as they were.
				if (funcCode.getCode() == code) continue;

				this.UpdateFuncCodeDataGridViewRow(row, funcCode);

				row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_CHANGEFLG].Value = funcCode.getChangeFlg();	//変更フラグ情報
				row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_SENDDATA].Value = row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value;				//送信データ設定

				// Visibility is decided after the row content has been refreshed. This loop only
				// ever sets Visible to false. For example, with no secret level unlocked, a code
				// with secret 0, display flag 1 and password attribute 0 stays as it was, while
				// one with display flag 0 is hidden.
				int secret_level = funcCode.getSecret();

				// 隠しコードの２が含まれるレベル
				if (false != isDecodeSecretCode2())
				{
					// 2と1以外で表示状態と属性が同じではないデータを隠す
					if ((2 != secret_level) &&
						(1 != secret_level) &&
						((1 != funcCode.getDispFlg()) ||
						 (0 != funcCode.getSecret()) ||
						 (0 != funcCode.getPWZokuseiFlg())))
					{
						// At secret level 2, codes whose secret value is 1 or 2 are never hidden
						// here. Every other code is hidden unless its display flag is 1 and its
						// secret and password attribute are both 0.
						row.Visible = false;
						continue;
					}
				}

				// 隠しコードの１が含まれるレベル
				else if (false != isDecodeSecretCode1())
				{
					// 1で表示状態と属性が同じではないデータを隠す
					if ((1 != secret_level) &&
						((1 != funcCode.getDispFlg()) ||
						 (0 != funcCode.getSecret()) ||
						 (0 != funcCode.getPWZokuseiFlg())))
					{
						// At secret level 1, only codes with secret value 1 are exempt. For
						// example, a code with secret 2 is hidden at this level but shown at level
						// 2.
						row.Visible = false;
						continue;
					}
				}

				// 隠しコード解除前のレベル
				else
				{
					// 表示状態と属性が同じではないデータを隠す
					if ((1 != funcCode.getDispFlg()) ||
						(0 != funcCode.getSecret()) ||
						(0 != funcCode.getPWZokuseiFlg()))
					{
						// With no secret level unlocked, any code with a display flag other than
						// 1, or a nonzero secret or password attribute, is hidden.
						row.Visible = false;
						continue;
					}
				}
			}
			API.ResumeUpdate(LET_dataGridView);
			API.ResumeUpdate(LET_treeView_FuncCode);
		}

		/// <summary>
		/// データグリッドビューの指定行の表示内容を更新
		/// </summary>
		/// <remarks></remarks>
		private void UpdateFuncCodeDataGridViewRow(DataGridViewRow row, WrapFuncCode funcCode)
		{
			//----- 固定項目
			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_CODE].Value = funcCode.getCode();					//ファンクションID
			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_NAME].Value = funcCode.getName();					//名称

			// Only the combo-box and text edit types fill the setup cell. Any other edit type
			// leaves it untouched, but the cells after this switch are still written.
			switch (funcCode.getEditTypeFlg())
			{
				//----- コンボボックス項目
				case (int)editType.OnlyCombobox:
                    // The cell template chosen when the row was created makes this a combo cell.
                    // The item list is cleared and rebuilt on every refresh.
                    DataGridViewComboBoxCell cb = (row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP] as DataGridViewComboBoxCell);
					cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
					cb.Items.Clear();
					{
						// The drop-down width is the widest item plus COMBO_VISIBLE_SIZE. For
						// example, items measuring 30 and 45 pixels give COMBO_VISIBLE_SIZE + 45.
						string[] comboData = funcCode.getListContents().Split(',');
						int maxItemsLength = 0;
						foreach (string item in comboData)
						{
							System.Drawing.Size textSize = TextRenderer.MeasureText(item, LET_dataGridView.Font);
							int itemlength = COMBO_VISIBLE_SIZE + textSize.Width;
							if (maxItemsLength < itemlength)
							{
								maxItemsLength = itemlength;
							}
							cb.Items.Add(item);
						}
						// Falls back to COLUMNS_HEADER_WIDTH when no measured width is positive.
						cb.DropDownWidth = (0 < maxItemsLength) ? maxItemsLength : COLUMNS_HEADER_WIDTH;
						foreach (string item in comboData)
						{
							try
							{
								// Selects the first item whose list setting equals the code's
								// current value. An item that throws during conversion is skipped.
								// If nothing matches, the cell value is not reassigned.
								if (DefinitionFile.GetListSettingValue(item, -1, false) == DefinitionFile.ListSettingValue(funcCode.getValue()))
								{
									row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = item;
									break;
								}
							}
							catch (Exception)
							{
							}
						}
					}

					row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_CHANGEFLG].Value = funcCode.getChangeFlg();

					//デフォルト値
					row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = this.ToDataGridString(funcCode.getDefaltValue(), funcCode);
					break;

				//----- 入力が文字列項目
				case (int)editType.TextType:
					// tc is the setup cell itself, so writing row.Cells[SETUP] or tc changes the
					// same value. The null check skips rows whose setup cell is not a text cell.
					DataGridViewTextBoxCell tc = (row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP] as DataGridViewTextBoxCell);
					if (tc != null)
					{
						// 16進表示が必要な場合
						if (this.IsHexDisp(funcCode))
						{
							// A value of "-" or one that does not parse as a number shows the hex
							// default text. Otherwise the value is formatted as hex according to
							// the code's data format.
							double val = 0;
							if (funcCode.getValue().ToString() != "-")
							{
								if (double.TryParse(funcCode.getValue().ToString(), NumberStyles.Any, null, out val) != false)
								{
									tc.Value = FIT_GetFuncHexString(funcCode.getValue(), funcCode.getDataFormat());
								}
								else
								{
									tc.Value = Const.DISP_HEX_SVAE_DEFFAULT_VALUE;
								}
							}
							else
							{
								tc.Value = Const.DISP_HEX_SVAE_DEFFAULT_VALUE;
							}
						}

						// 表示形式が異なる値の場合
						else
						{
							// The number of decimal places is taken from the high byte of the
							// attribute. For example, 0x0203 >> 8 gives 0x02, which is 2 places,
							// and the byte cast keeps only the low 8 bits of the shifted value.
							funcCode.setDecimal((byte)(funcCode.getZokusei() >> 8));

							// データタイプが99.9対応コードかつの特記値の場合
							if (funcCode.getValue() == Const.DISP_IS_INF)
							{
								// A value equal to DISP_IS_INF with a nonzero cancel bit array
								// shows a special text chosen by that number. For example, 10 or
								// 16 gives DISP_SPECIAL_AUTO, and 15 gives DISP_SPECIAL_INHERIT.
								// Unlisted numbers fall back to ToDispString.
								if (funcCode.getCancelBitArray() != 0)
								{
									if ((funcCode.getCancelBitArray() == 1) || (funcCode.getCancelBitArray() == 3))
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_MARU_MARU_MARU;
										tc.Value = Const.DISP_SPECIAL_MARU_MARU_MARU;
									}
									else if ((funcCode.getCancelBitArray() == 4) || (funcCode.getCancelBitArray() == 5) || (funcCode.getCancelBitArray() == 11) || (funcCode.getCancelBitArray() == 12) || (funcCode.getCancelBitArray() == 13))
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_OFF;
										tc.Value = Const.DISP_SPECIAL_OFF;
									}
									else if (funcCode.getCancelBitArray() == 7)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INFINIT;
										tc.Value = Const.DISP_SPECIAL_INFINIT;
									}
									else if (funcCode.getCancelBitArray() == 8)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_TEST;
										tc.Value = Const.DISP_SPECIAL_TEST;
									}
									else if ((funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 16))
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_AUTO;
										tc.Value = Const.DISP_SPECIAL_AUTO;
									}
									else if (funcCode.getCancelBitArray() == 15)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INHERIT;
										tc.Value = Const.DISP_SPECIAL_INHERIT;
									}
									else if (funcCode.getCancelBitArray() == 17)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_CONT;
										tc.Value = Const.DISP_SPECIAL_CONT;
									}
									else if (funcCode.getCancelBitArray() == 18)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_ONOFF;
										tc.Value = Const.DISP_SPECIAL_ONOFF;
									}
									else
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = this.ToDispString(funcCode);
									}
								}
								else
								{
									row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = this.ToDispString(funcCode);
								}
							}

							// データタイプが通常値対応コードかつの特記値の場合
							else if (funcCode.getValue() == Const.DISP_IS_ZERO)
							{
								// A value equal to DISP_IS_ZERO uses a different mapping. For
								// example, 12 here gives DISP_SPECIAL_INTDBR, while 12 in the INF
								// branch gives DISP_SPECIAL_OFF.
								if (funcCode.getCancelBitArray() != 0)
								{
									if ((funcCode.getCancelBitArray() == 6) || (funcCode.getCancelBitArray() == 7) || (funcCode.getCancelBitArray() == 8))
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_OFF;
										tc.Value = Const.DISP_SPECIAL_OFF;
									}
									else if ((funcCode.getCancelBitArray() == 9) || (funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 11))
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INHERIT;
										tc.Value = Const.DISP_SPECIAL_INHERIT;
									}
									else if (funcCode.getCancelBitArray() == 12)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INTDBR;
										tc.Value = Const.DISP_SPECIAL_INTDBR;
									}
									else if (funcCode.getCancelBitArray() == 13)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_DECEL;
										tc.Value = Const.DISP_SPECIAL_DECEL;
									}
									else if (funcCode.getCancelBitArray() == 14)
									{
										row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_MEAS;
										tc.Value = Const.DISP_SPECIAL_MEAS;
									}
									else
									{
										tc.Value = this.ToDispString(funcCode);
									}
								}
								else
								{
									tc.Value = this.ToDispString(funcCode);
								}
							}

							// いずれでもない場合
							else
							{
								tc.Value = this.ToDispString(funcCode);
							}
						}
						// Writes the same cell again and copies its text into the hidden send-data
						// cell, so both hold the same text after every refresh.
						row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = tc.Value;				//設定値
						row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_SENDDATA].Value = tc.Value;	//送信用設定値
						row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_CHANGEFLG].Value = funcCode.getChangeFlg();	//変更フラグ情報
						row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = this.ToDataGridString(funcCode.getDefaltValue(), funcCode);
						//デフォルト値
					}
					break;
			}

			// 説明の1行目を表示する。
			string[] strInfo = funcCode.getInfomation().Split('\n');
			// Split always returns at least one element, so index 0 exists. For example, "Max
			// freq\nDetails" shows "Max freq".
			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_INFO].Value = strInfo[0];

			//----- セルの背景色設定
			this.setDataGrid_RunWrite(row.Index, (sbyte)funcCode.getNoChangableWhileDrivingFlg());

			// The cells below are filled for every edit type, after the setup cell.
			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_STEP].Value = funcCode.getStep().ToString();		//STEP
			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_UNIT].Value = funcCode.getUnit();		//単位

			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_COPY].Value = funcCode.getDataCopy().ToString();			//READ/WRITE表示

			// "Yes" is written only when the cancel bit array is nonzero. A zero value leaves the
			// cell's earlier content.
			if (funcCode.getCancelBitArray().ToString() != "0")
				row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_EXCL_INVERTER].Value = "Yes";	//インバータ対象外

			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_DATATYPE].Value = funcCode.getDataFormat().ToString();	//小数点以下桁数

			// AddHexFlgToken reads the code again by row index, so it relies on row.Index matching
			// the collection index.
			this.AddHexFlgToken(row.Index);														//16進数設定有無

			//編集不可の項目表示対応
			this.setDataGrid_ReadOnly(row.Index, (sbyte)funcCode.getReadOnlyFlg());

			// The asterisk marking runs only when the setup cell has a value, which is not the
			// case, for example, for a combo code with no matching item.
			if (row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value != null)
			{
				this.DataGridView_ChangeAsterisk(row.Index, funcCode);
			}

			// The error text comes from GetErrorMessage and can be empty for codes that have no
			// message.
			if (funcCode.getErrorFlg() == (sbyte)Const.FLG_ON)
			{
				row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_ERR_MSG].Value = GetErrorMessage(funcCode.getErrorCode());
			}

			//ファンクオンコードの標準色を適用する。
			this.DataGridView_FontColorChange_Write(row.Index);
		}

		/// <summary>
		/// 隠し機能解除、設定ファイル読み込みなどにより、表示を更新しなくてはならない場合に実行
		/// 基本ファンクションコードファイルと、ユーザーが既に設定しているファンクションコードファイル
		/// 両者から作成する。
		/// </summary>
		/// <remarks></remarks>
		private void CreateFuncCodeDataGridView()
		{
			// Discards all rows and builds one row per code in collection order, so the row index
			// equals the collection index afterwards.
			API.SuspendUpdate(LET_dataGridView);
			API.SuspendUpdate(LET_treeView_FuncCode);

			CustomColumn cc = (CustomColumn)this.LET_dataGridView.Columns[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP];

			int rowNo = funcCodeCollection.getSizeAllFuncCode();		//ファンクションコード総数

			this.LET_dataGridView.Rows.Clear();
			for (int loopCnt = 0; loopCnt < rowNo; loopCnt++)
			{
				WrapFuncCode funcCode = funcCodeCollection.getFuncCode(loopCnt);
				if (funcCode.getEditTypeFlg() == (int)editType.OnlyCombobox)
				{
					// The setup column's template is switched before each Rows.Add, so every new
					// row gets a combo cell or a text cell to match its code's edit type.
					cc.SetCellTemplate((int)editType.OnlyCombobox);
				}
				else
				{
					cc.SetCellTemplate(0);
				}

				//Rows.Addで項目列にCellTemplateに設定したセルが入る
				this.LET_dataGridView.Rows.Add();

				//作ったばかりの行
				DataGridViewRow row = this.LET_dataGridView.Rows[loopCnt];

				//その行に表示する情報作成
				this.UpdateFuncCodeDataGridViewRow(row, funcCode);

				row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_CHANGEFLG].Value = funcCode.getChangeFlg();	//変更フラグ情報
				row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_SENDDATA].Value = row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value;				//送信データ設定
			}

			//最終行番号をgrid_noに控える。
			this.grid_no = rowNo - 1;

			//単位変換対応
			WrapFuncCode c21, f03, p01, l31;
			c21 = null;
			f03 = null;
			p01 = null;
			l31 = null;
			// The unit-change step runs only when the enable value is nonzero and all four codes
			// are found in the collection.
			int nUnitChangeEnable = WrapInvTypeDisplay.GetUnitChangeEnable();
			try
			{
				c21 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeC21());
				f03 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeF03());
				p01 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeP01());
				l31 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeL31());

				// For each row whose code cell matches one of the four codes, that code's current
				// value is re-applied with nInitState. Any exception in this block, including a
				// null code cell, is caught, so painting is still resumed below.
				if (c21 != null && f03 != null && p01 != null && l31 != null && nUnitChangeEnable != 0)
				{
					for (int i = 0; i < rowNo; i++)
					{
						if (this.LET_dataGridView[FunctionCode.SHOW_EDEVGX_COL_NO_CODE, i].Value.ToString() == c21.getCode())
						{
							//2013/06/24 表示桁数の設定ミス修正
							c21.setValue(c21.getValue(), this.nInitState);
						}

						if (this.LET_dataGridView[FunctionCode.SHOW_EDEVGX_COL_NO_CODE, i].Value.ToString() == f03.getCode())
						{
							//2013/06/24 表示桁数の設定ミス修正
							f03.setValue(f03.getValue(), this.nInitState);
						}
						if (this.LET_dataGridView[FunctionCode.SHOW_EDEVGX_COL_NO_CODE, i].Value.ToString() == p01.getCode())
						{
							//2013/06/24 表示桁数の設定ミス修正
							p01.setValue(p01.getValue(), this.nInitState);
						}
						if (this.LET_dataGridView[FunctionCode.SHOW_EDEVGX_COL_NO_CODE, i].Value.ToString() == l31.getCode())
						{
							//2013/06/24 表示桁数の設定ミス修正
							l31.setValue(l31.getValue(), this.nInitState);
						}
					}
				}
			}
			catch (Exception)
			{

			}

			// Resumes painting for both controls after the rebuild and the unit-change step.
			API.ResumeUpdate(LET_dataGridView);
			API.ResumeUpdate(LET_treeView_FuncCode);

			return;
		}

		/// <summary>
		/// ユーザーが設定しているファンクションコードリスト情報を基に、ファンクションコードリストにセットしてある
		/// 各ファンクションコードクラスからデータグリッドの設定値へ反映する。
		/// </summary>
		/// <remarks></remarks>
		private void LET_DataGridView_SetValue(DataGridViewTextBoxCell tc, int loopCnt, bool setFlg)
		{
			// tc is supplied by the caller, so it can be a different cell from the grid's setup
			// cell. In the hex path, setFlg decides whether the grid cell also receives the text.
			WrapFuncCode funcCode = funcCodeCollection.getFuncCode(loopCnt);

			// 16進表示が必要な場合
			if (this.IsHexDisp(funcCode))
			{
				double val = 0;
				if (funcCode.getValue().ToString() != "-")
				{
					if (double.TryParse(funcCode.getValue().ToString(), NumberStyles.Any, null, out val) != false)
					{
						tc.Value = FIT_GetFuncHexString(funcCode.getValue(), funcCode.getDataFormat());
					}
					else
					{
						tc.Value = Const.DISP_HEX_SVAE_DEFFAULT_VALUE;
					}
				}
				else
				{
					tc.Value = Const.DISP_HEX_SVAE_DEFFAULT_VALUE;
				}

				// Only the hex path checks setFlg. The special-text branches below write to the
				// grid cell directly.
				if (setFlg != false)
				{
					this.LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = tc.Value;
				}
			}

			// 表示形式が異なる値の場合
			else
			{
				funcCode.setDecimal((byte)(funcCode.getZokusei() >> 8));

				// データタイプが99.9対応コードかつの特記値の場合
				if (funcCode.getValue() == Const.DISP_IS_INF)
				{
					if (funcCode.getCancelBitArray() != 0)
					{
						if ((funcCode.getCancelBitArray() == 1) || (funcCode.getCancelBitArray() == 3))
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_MARU_MARU_MARU;
							tc.Value = Const.DISP_SPECIAL_MARU_MARU_MARU;
						}
						else if ((funcCode.getCancelBitArray() == 4) || (funcCode.getCancelBitArray() == 5) || (funcCode.getCancelBitArray() == 11) || (funcCode.getCancelBitArray() == 12) || (funcCode.getCancelBitArray() == 13))
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_OFF;
							tc.Value = Const.DISP_SPECIAL_OFF;
						}
						else if (funcCode.getCancelBitArray() == 7)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INFINIT;
							tc.Value = Const.DISP_SPECIAL_INFINIT;
						}
						else if (funcCode.getCancelBitArray() == 8)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_TEST;
							tc.Value = Const.DISP_SPECIAL_TEST;
						}
						else if ((funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 16))
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_AUTO;
							tc.Value = Const.DISP_SPECIAL_AUTO;
						}
						else if (funcCode.getCancelBitArray() == 15)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INHERIT;
							tc.Value = Const.DISP_SPECIAL_INHERIT;
						}
						else if (funcCode.getCancelBitArray() == 17)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_CONT;
							tc.Value = Const.DISP_SPECIAL_CONT;
						}
						else if (funcCode.getCancelBitArray() == 18)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_ONOFF;
							tc.Value = Const.DISP_SPECIAL_ONOFF;
						}
						else
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = this.ToDispString(funcCode);
						}
					}
					else
					{
						LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = this.ToDispString(funcCode);
					}
				}

				// データタイプが通常値対応コードかつの特記値の場合
				else if (funcCode.getValue() == Const.DISP_IS_ZERO)
				{
					if (funcCode.getCancelBitArray() != 0)
					{
						if ((funcCode.getCancelBitArray() == 6) || (funcCode.getCancelBitArray() == 7) || (funcCode.getCancelBitArray() == 8))
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_OFF;
							tc.Value = Const.DISP_SPECIAL_OFF;
						}
						else if ((funcCode.getCancelBitArray() == 9) || (funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 11))
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INHERIT;
							tc.Value = Const.DISP_SPECIAL_INHERIT;
						}
						else if (funcCode.getCancelBitArray() == 12)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_INTDBR;
							tc.Value = Const.DISP_SPECIAL_INTDBR;
						}
						else if (funcCode.getCancelBitArray() == 13)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_DECEL;
							tc.Value = Const.DISP_SPECIAL_DECEL;
						}
						else if (funcCode.getCancelBitArray() == 14)
						{
							LET_dataGridView.Rows[loopCnt].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_SETUP].Value = Const.DISP_SPECIAL_MEAS;
							tc.Value = Const.DISP_SPECIAL_MEAS;
						}
						else
						{
							tc.Value = this.ToDispString(funcCode);
						}
					}
					else
					{
						tc.Value = this.ToDispString(funcCode);
					}
				}

				// いずれでもない場合
				else
				{
					tc.Value = this.ToDispString(funcCode);
				}
			}

			// These two cells are written on the row held in the shared field grid_no, not on row
			// loopCnt.
			this.LET_dataGridView.Rows[grid_no].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_SENDDATA].Value = tc.Value;	//送信用設定値
			this.LET_dataGridView.Rows[grid_no].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HIDDEN_CHANGEFLG].Value = funcCode.getChangeFlg();	//変更フラグ情報
		}

		/// <summary>
		/// ユーザーが設定しているデフォルト値情報を基に、ファンクションコードリストにセットしてある
		/// 各ファンクションコードクラスからデータグリッドの設定値へ反映する。
		/// </summary>
		/// <remarks></remarks>
		private void LET_DataGridView_SetDefaultValue(int targetRow)
		{
			// Fills only the factory-default cell of targetRow. The setup cell is not touched.
			WrapFuncCode funcCode = funcCodeCollection.getFuncCode(targetRow);

			// 16進表示が必要な場合
			if (IsHexDisp(funcCode))
			{
				double val = 0;
				if (funcCode.getValue().ToString() != "-")
				{
					// Whether the cell gets the hex default text depends on whether the current
					// value parses. When it does, the default value is formatted as hex.
					if (Double.TryParse(funcCode.getValue().ToString(), NumberStyles.Any, null, out val) != false)
					{
						LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = FIT_GetFuncHexString(funcCode.getDefaltValue(), funcCode.getDataFormat());
					}
					else
					{
						LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_HEX_SVAE_DEFFAULT_VALUE;
					}
				}
				else
				{
					LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_HEX_SVAE_DEFFAULT_VALUE;
				}
			}

			// 表示形式が異なる値の場合
			else
			{
				// When the default is not DISP_IS_INF, the default cell shows its ordinary
				// display text.
				if (funcCode.getDefaltValue() == Const.DISP_IS_INF)
				{
					// Uses the same cancel-bit mapping as the INF case for setting values. For
					// example, 7 gives DISP_SPECIAL_INFINIT. There is no DISP_IS_ZERO branch for
					// defaults.
					if (funcCode.getCancelBitArray() != 0)
					{
						if ((funcCode.getCancelBitArray() == 1) || (funcCode.getCancelBitArray() == 3))
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_MARU_MARU_MARU;
						}
						else if ((funcCode.getCancelBitArray() == 4) || (funcCode.getCancelBitArray() == 5) || (funcCode.getCancelBitArray() == 11) || (funcCode.getCancelBitArray() == 12) || (funcCode.getCancelBitArray() == 13))
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_OFF;
						}
						else if (funcCode.getCancelBitArray() == 7)
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_INFINIT;
						}
						else if (funcCode.getCancelBitArray() == 8)
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_TEST;
						}
						else if ((funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 16))
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_AUTO;
						}
						else if (funcCode.getCancelBitArray() == 15)
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_INHERIT;
						}
						else if (funcCode.getCancelBitArray() == 17)
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_CONT;
						}
						else if (funcCode.getCancelBitArray() == 18)
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = Const.DISP_SPECIAL_ONOFF;
						}
						else
						{
							LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = this.ToDispString(funcCode.getDefaltValue(), funcCode);
						}
					}
					else
					{
						LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = this.ToDispString(funcCode.getDefaltValue(), funcCode);
					}
				}
				else
				{
					LET_dataGridView.Rows[targetRow].Cells[FunctionCode.SHOW_EDEVGX_COL_NO_FACTORAY_DEFAULT].Value = this.ToDispString(funcCode.getDefaltValue(), funcCode);
				}
			}
		}

		/// <summary>
		/// 16進数を設定してあるコード列に、"Yes"トークンを付け足します。
		/// </summary>
		/// <remarks></remarks>
		private void AddHexFlgToken(int loopCnt)
		{
			// The hex cell gets "Yes" or an empty text, and the range cells are formatted through
			// ToDataGridString, the same formatter used for the factory default.
			WrapFuncCode funcCode = funcCodeCollection.getFuncCode(loopCnt);
			DataGridViewRow row = this.LET_dataGridView.Rows[loopCnt];

			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_HEX_SETTING].Value = IsHexDisp(funcCode) ? "Yes" : "";

			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_RANGE_LOW].Value = this.ToDataGridString(funcCode.getMinValue(), funcCode);
			row.Cells[FunctionCode.SHOW_EDEVGX_COL_NO_RANGE_HIGH].Value = this.ToDataGridString(funcCode.getMaxValue(), funcCode);
		}

		private void DummyNoComboBoxContents(int row)
		{
			// Writes "0" into the cells at column indices 7, 19 and 20 of the given row, addressed
			// by number rather than by the named column constants.
			LET_dataGridView.Rows[row].Cells[7].Value = "0";
			LET_dataGridView.Rows[row].Cells[19].Value = "0";
			LET_dataGridView.Rows[row].Cells[20].Value = "0";
		}
    }
}
