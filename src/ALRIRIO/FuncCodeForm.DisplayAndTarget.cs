/*
 * Builds and refreshes the function-code editing form and formats values for display. InitForm
 * fills the shared funcCodeCollection from one of three sources (a definition set chosen by
 * initFlg 0, a saved file by 1, the connected inverter by 2), CreateNewWindow builds it from
 * another window's collection, and CsvImport rebuilds it from a CSV file. Each path rebuilds the
 * grid, tree, filter and header afterwards, in the same order. Error dialogs list failing codes,
 * filtered by the current secret-decode level, and keep their data in LastExchangeErrInfo or
 * LastImportErrInfo. The inverter combo box and NAmpNo track which connected inverter is the
 * target.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ALRIRIO.Class;
using ALRIRIO.Properties;

namespace ALRIRIO
{
	public partial class FuncCodeForm : Form
	{
		/// <summary>
		/// Turns the form into a read-only viewer: only the LET tab stays, editing handlers are
		/// swapped for a double-click handler, and the read, write, shipment, setting and init
		/// buttons and the inverter combo are disabled.
		/// </summary>
		public void ChangeTraceBackMode()
		{
			this.isTraceBackMode = true;
			this.FuncCode_tabControl.TabPages.Clear();
			this.FuncCode_tabControl.TabPages.Add(this.LET_tabPage);
			foreach (DataGridViewRow row in this.LET_dataGridView.Rows)
			{
				// Combo-box cells in column 3 are replaced by text cells showing the current
				// value, and the code's edit type is set to 3. The collection is indexed by the
				// grid row index, so rows must stay in collection order.
				if (row.Cells[3] is DataGridViewCustomComboBoxCell)
				{
					string empty = string.Empty;
					empty = this.funcCodeCollection.getFuncCode(row.Index).getValue().ToString();
					row.Cells[3] = new DataGridViewTextBoxCell();
					row.Cells[3].Value = empty;
					this.funcCodeCollection.getFuncCode(row.Index).setEditTypeFlg(3);
				}
			}
			this.LET_dataGridView.ReadOnly = true;
			this.RemoveDataGridViewEvent();
			this.LET_dataGridView.DoubleClick += this.LET_dataGridView_TraceBackMode_CellDoubleClick;
			this.LET_button_Read.Enabled = false;
			this.LET_button_Writ.Enabled = false;
			this.LET_button_Shipment.Enabled = false;
			this.LET_button_Setting.Enabled = false;
			this.LET_button_Init.Enabled = false;
			this.comboBox_INV.Enabled = false;
		}

		/// <summary>
		/// Turns a value into text by data-format code: fixed decimals for simple formats, fewer
		/// decimals as the magnitude grows for 12, 13 and 101, and hex for the listed formats. For
		/// example, format 12 with 45.678 gives "45.7", and with 123.4 it gives "123".
		/// </summary>
		private string ToDispString_VG7(double value, ushort format)
		{
			string result = "";
			switch (format)
			{
			case 1:
				result = value.ToString();
				break;
			case 2:
			case 6:
			case 25:
				result = value.ToString("0.0");
				break;
			case 3:
			case 7:
				result = value.ToString("0.00");
				break;
			case 4:
			case 8:
				result = value.ToString("0.000");
				break;
			case 12:
				if (Math.Abs(value) < 10.0)
				{
					result = value.ToString("0.00");
				}
				else if (Math.Abs(value) < 100.0)
				{
					result = value.ToString("0.0");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			// Unlike format 12, this compares the signed value, so any negative value takes two
			// decimals (-500 gives "-500.00").
			case 13:
				if (value < 100.0)
				{
					result = value.ToString("0.00");
				}
				else if (value < 1000.0)
				{
					result = value.ToString("0.0");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			case 101:
				if (value < 10.0)
				{
					result = value.ToString("0.000");
				}
				else if (value < 100.0)
				{
					result = value.ToString("0.00");
				}
				else if (value < 1000.0)
				{
					result = value.ToString("0.0");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			case 9:
			case 14:
			case 15:
			case 21:
			case 26:
			case 27:
			case 29:
			case 32:
			case 33:
			case 34:
				// The value must print as a whole number, or int.Parse throws; 255 gives "0xFF".
				result = "0x" + int.Parse(value.ToString()).ToString("X");
				break;
			default:
				// Any other format prints with no decimals, except 125 to 127, which print as hex
				// like the cases above.
				if (format != 125 && format != 126 && format != 127)
				{
					result = value.ToString("0");
				}
				else
				{
					int num = int.Parse(value.ToString());
					result = "0x" + num.ToString("X");
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Maps a data-format code to display text. Thresholds such as 9.995 or 99.95 sit half a
		/// last digit below the next power of ten, so a value that would round up to an extra digit
		/// moves to the shorter format: 9.996 shows as "10.0", not "10.00". Unknown formats use the
		/// default ToString.
		/// </summary>
		public string ToDispString_MEGA(double value, ushort format)
		{
			string result = "";
			double num;
			double step;
			switch (format)
			{
			case 1:
			case 2:
			case 10:
			case 20:
			case 29:
			case 35:
			case 75:
				result = value.ToString("0");
				break;
			case 3:
			case 4:
				result = value.ToString("0.0");
				break;
			case 5:
			case 6:
			case 22:
			case 23:
				result = value.ToString("0.00");
				break;
			case 7:
			case 8:
				result = value.ToString("0.000");
				break;
			case 11:
			case 25:
				// Below 600.005 two decimals are shown, otherwise none; 600.004 gives "600.00" and
				// 600.006 gives "600".
				if (value < 600.005)
				{
					result = value.ToString("0.00");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			case 12:
				if (Math.Abs(value) < 9.995)
				{
					result = value.ToString("0.00");
				}
				else if (Math.Abs(value) < 99.95)
				{
					result = value.ToString("0.0");
				}
				else if (Math.Abs(value) >= 999.5)
				{
					step = 10.0;
					if (value < 0.0)
					{
						num = (int)((value - step / 2.0) / step) * step;
					}
					else
					{
						num = (int)((value + step / 2.0) / step) * step;
					}
					result = num.ToString("0");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			case 19:
				// The decimal count depends on the collection's capacity value: below 13 it shows
				// two decimals, otherwise one.
				result = ((this.funcCodeCollection.getCapacity() < 13) ? value.ToString("0.00") : value.ToString("0.0"));
				break;
			case 24:
			case 37:
				// Negative values are shown as "0.00". Values of 9999.5 and above are rounded to
				// the nearest 10, as in format 12.
				if (value < 0.0)
				{
					num = 0.0;
					result = num.ToString("0.00");
				}
				else if (value < 99.995)
				{
					result = value.ToString("0.00");
				}
				else if (value < 999.95)
				{
					result = value.ToString("0.0");
				}
				else if (value >= 9999.5)
				{
					step = 10.0;
					num = (int)((value + step / 2.0) / step) * step;
					result = num.ToString("0");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			case 45:
				// Like formats 24 and 37 but starting at three decimals; negatives show "0.000".
				if (value < 0.0)
				{
					num = 0.0;
					result = num.ToString("0.000");
				}
				else if (value < 9.9995)
				{
					result = value.ToString("0.000");
				}
				else if (value < 99.995)
				{
					result = value.ToString("0.00");
				}
				else if (value < 999.95)
				{
					result = value.ToString("0.0");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			case 73:
				// The magnitude is printed with no decimals and a minus sign is added back when
				// the value is negative, so -0.3 shows as "-0".
				double num2 = value;
				if (num2 < 0.0)
				{
					num2 *= -1.0;
				}
				result = num2.ToString("0");
				if (value < 0.0)
				{
					result = "-" + result;
				}
				break;
			case 93:
				if (value < 0.0)
				{
					num = 0.0;
					result = num.ToString("0.00");
				}
				else if (value < 999.95)
				{
					result = value.ToString("0.0");
				}
				else if (value < 9999.5)
				{
					result = value.ToString("0");
				}
				else if (value < 99995.0)
				{
					step = 10.0;
					num = (int)((value + step / 2.0) / step) * step;
					result = num.ToString("0");
				}
				else if (value < 999950.0)
				{
					step = 100.0;
					num = (int)((value + step / 2.0) / step) * step;
					result = num.ToString("0");
				}
				else
				{
					result = value.ToString("0");
				}
				break;
			default:
				result = value.ToString();
				break;
			}
			return result;
		}

		/// <summary>
		/// A code is shown in hex when its data format is 17 or its hex flag is 1.
		/// </summary>
		private bool IsHexDisp(WrapFuncCode funcCode)
		{
			return funcCode.getDataFormat() == 17 || funcCode.getHexFlg() == 1;
		}

		/// <summary>
		/// Runs when the form is garbage collected and disposes autoInfo and the collection, if one
		/// was created.
		/// </summary>
		~FuncCodeForm()
		{
			this.autoInfo.Dispose();
			if (this.funcCodeCollection != null)
			{
				this.funcCodeCollection.Dispose();
			}
		}

		public WrapFuncCodeCollection getFuncCodeCollection()
		{
			return this.funcCodeCollection;
		}

		public DataGridViewCell GetDataGridCurrentCell()
		{
			return this.LET_dataGridView.CurrentCell;
		}

		/// <summary>
		/// Opens a second window on the same data as copy: it takes copy's secret-decode state and
		/// builds a new collection from copy's collection, showing a warning and returning -1 if
		/// that fails. Otherwise it rebuilds the grid, tree and filters and returns 0.
		/// </summary>
		public int CreateNewWindow(FuncCodeForm copy)
		{
			this.stateSecretDecode = copy.stateSecretDecode;

			try
			{
				this.funcCodeCollection = new WrapFuncCodeCollection(copy.getFuncCodeCollection());
			}
			catch (Exception)
			{
				Common.dispWarning(Resources.WarnMsg_FuncMemError);
				return -1;
			}
			this.Init_LET_TreeView_UserNode();
			this.SetDataGridViewEvent();
			this.SetTubEvent();
			this.Text = this.FormTitle;
			this.UpdateTargetInverterList();
			this.CreateFuncCodeDataGridView();
			this.Set_UserDefineName();
			this.FIT_Label_NowFileData = this.funcCodeCollection.getFilePath();
			this.FIT_Label_SaveFileData = this.funcCodeCollection.getFilePath();
			// When the path label is wider than its group box, the text is split into 25-character
			// lines (only paths longer than 50 characters are split).
			if (this.FIT_label_NowFileData.Width > this.FIT_groupBox_Property.Width && this.FIT_Label_SaveFileData.Length > 50)
			{
				this.FIT_Label_SaveFileData = this.FIT_Label_SaveFileData.Substring(0, 25) + Environment.NewLine + this.FIT_Label_SaveFileData.Substring(25, 25) + Environment.NewLine + this.FIT_Label_SaveFileData.Substring(50);
			}
			this.FIT_richTextBox_Comment.Text = this.funcCodeCollection.getComment();
			this.LET_DataGridView_Columns_DispInit();
			this.LET_DataGridView_Print_Init();
			this.LET_MakeTree_GroupNode();
			this.LET_MakeTree_CommNode();
			this.LET_treeView_FuncCode.SelectedNode = this.LET_treeView_FuncCode.Nodes[0];
			this.LET_treeView_FuncCode.Focus();
			this.FilterAllInvisible();
			this.LET_treeView_FuncCode.ExpandAll();
			this.FilterAllList();
			this.Init_LET_TreeView();
			this.InitAoutTuningTub();
			this.comboBox_INV.SelectedValueChanged += this.comboBox_INV_SelectedValueChanged;
			this.LET_Init_DataGridView_Header();
			// The Init button is turned off when TouchPanel_Connect_Check returns 1 or the USB
			// connection target is 4.
			if (this.TouchPanel_Connect_Check() == 1 || this.stSetCom.nUSBConTarget == 4)
			{
				this.LET_button_Init.Enabled = false;
			}
			DataGridViewCell dataGridCurrentCell = copy.GetDataGridCurrentCell();
			if (dataGridCurrentCell != null)
			{
				// Selects column 0 of the row that was current in the source window, so both
				// windows start on the same code.
				this.LET_dataGridView.CurrentCell = this.LET_dataGridView[0, dataGridCurrentCell.RowIndex];
			}
			this.UpdateTabView();
			return 0;
		}

		/// <summary>
		/// Decides whether a code's secret level may be shown. With no decoding only level 0 is
		/// shown, DECODE_1 allows levels up to 1 (negative levels too, since the type is signed),
		/// and DECODE_2 shows all. Any other state throws.
		/// </summary>
		private bool IsDispSecret(short secret)
		{
			switch (this.stateSecretDecode)
			{
			case FuncCodeForm.SECRET_DECODE_STATE.NO:
				return secret == 0;
			case FuncCodeForm.SECRET_DECODE_STATE.DECODE_1:
				return secret <= 1;
			case FuncCodeForm.SECRET_DECODE_STATE.DECODE_2:
				return true;
			default:
				throw new ArgumentException();
			}
		}

		public void DispReadError(bool mode)
		{
			this.dispFileReadError(mode);
		}

		/// <summary>
		/// Lists every code whose error flag is nonzero and whose secret level may be shown. When
		/// mode is true, codes from getOriginNoExistFuncCode are also listed and the error data is
		/// kept in LastExchangeErrInfo (null when there are none). When mode is false,
		/// LastExchangeErrInfo is left as it was.
		/// </summary>
		private void dispFileReadError(bool mode)
		{
			this.funcCodeCollection.getVGModel("n80");
			ErrorDialog_WriteReadErr errorDialog_WriteReadErr = new ErrorDialog_WriteReadErr(Resources.Str_ErrorFileRead);
			foreach (WrapFuncCode funcCode in this.funcCodeCollection.getFuncCodes())
			{
				if (funcCode.getErrorFlg() != 0 && this.IsDispSecret(funcCode.getSecret()))
				{
					errorDialog_WriteReadErr.setFileReadErr(funcCode.getCode(), funcCode.getName(), funcCode.getErrorCode());
				}
			}
			if (mode)
			{
				foreach (WrapFuncCode funcCode2 in this.funcCodeCollection.getOriginNoExistFuncCode())
				{
					if (funcCode2.getErrorFlg() != 0 && this.IsDispSecret(funcCode2.getSecret()))
					{
						errorDialog_WriteReadErr.setFileReadErr(funcCode2.getCode(), funcCode2.getName(), funcCode2.getErrorCode());
					}
				}
			}
			if (errorDialog_WriteReadErr.WriteReadErr_count() > 0)
			{
				if (mode)
				{
					this.LastExchangeErrInfo = errorDialog_WriteReadErr.GetErrorData();
				}
				// The dialog is only shown when there is at least one error; otherwise it is
				// disposed without being shown.
				errorDialog_WriteReadErr.ShowDialog();
			}
			else
			{
				if (mode)
				{
					this.LastExchangeErrInfo = null;
				}
				errorDialog_WriteReadErr.Dispose();
			}
		}

		/// <summary>
		/// Collects the codes whose error flag is exactly 1 as definition-file errors. It resets
		/// each flag to 0, so a later dispFileReadError, which checks for a nonzero flag, does not
		/// list the same code again.
		/// </summary>
		private void dispErrorCreateList()
		{
			ErrorDialog_WriteReadErr errorDialog_WriteReadErr = new ErrorDialog_WriteReadErr(Resources.DialogTitle_DefineFileError);
			foreach (WrapFuncCode funcCode in this.funcCodeCollection.getFuncCodes())
			{
				if (funcCode.getErrorFlg() == 1)
				{
					errorDialog_WriteReadErr.PushReadDefineFileError(funcCode.getCode(), funcCode.getName(), string.Format(Resources.WarnMsg_ListCreateError, funcCode.getCode()));
					funcCode.setErrorFlg(0);
				}
			}
			if (!errorDialog_WriteReadErr.IsErrorExist())
			{
				this.LastExchangeErrInfo = null;
				errorDialog_WriteReadErr.Dispose();
				return;
			}
			// A general warning comes before the detailed dialog, and the error data replaces
			// LastExchangeErrInfo.
			Common.dispWarning(Resources.WarnMsg_InvalidDefineFile_InvalidFuncCode);
			this.LastExchangeErrInfo = errorDialog_WriteReadErr.GetErrorData();
			errorDialog_WriteReadErr.ShowDialog();
		}

		/// <summary>
		/// Loads the collection from the source chosen by initFlg and builds the form. It returns 0
		/// on success or the failing step's code (-1, 6, 50, ERROR_NODISPLAY or the loader's own
		/// result). nInitState holds initFlg while loading and is set back to -1 when loading ends.
		/// </summary>
		public int InitForm(byte initFlg, bool bCustomizableOnly)
		{
			int num = 0;
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				this.funcCodeCollection = new WrapFuncCodeCollection();
			}
			catch (Exception)
			{
				Common.dispWarning(Resources.WarnMsg_FuncMemError);
				return -1;
			}
			this.SetDataGridViewEvent();
			this.SetTubEvent();
			this.Text = this.FormTitle;
			this.UpdateTargetInverterList();
			this.nInitState = (int)initFlg;
			this.m_nCustomizableOnly = ((!bCustomizableOnly) ? 0 : 1);
			switch (initFlg)
			{
			case 0:
				num = this.funcCodeCollection.init(this.FileNamePath, this.nKisyu, this.nInitSetVal, this.nVolt, this.nCapa, this.m_nCustomizableOnly);
				// The error list is shown before the result of init is checked, so definition
				// errors are reported even when init fails.
				this.dispErrorCreateList();
				if (num != 0)
				{
					Cursor.Current = current;
					this.nInitState = -1;
					return num;
				}
				int num2 = 0;
				int num3 = 0;
				if (!this.getPWMemProtect(out num2, out num3))
				{
					Cursor.Current = current;
					this.nInitState = -1;
					return ERROR_NODISPLAY;
				}
				try
				{
					// Copies the model value from the EEPROM model code into the model code. Any
					// exception is ignored, so a missing code does not stop the load.
					WrapFuncCode funcCode = this.funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetModelFuncCode());
					WrapFuncCode funcCode2 = this.funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetModelFuncCode_EEPROM());
					if ((object)funcCode != null && (object)funcCode2 != null)
					{
						funcCode.setValue(funcCode2.getValue(), this.nInitState);
					}
				}
				catch
				{
				}
				this.Init_FuncCodeDataGridView();
				this.Set_UserDefineName();
				break;
			case 1:
			{
				// The saved file is unpacked to a temporary file, named from the current file
				// time, in the user's documents folder. It is read from there, and the temporary
				// file is deleted after the read returns.
				string temp = Path.Combine(Common.GetUserDefaultDocument(""), DateTime.Now.ToFileTime().ToString() + ".tmp");
				Common.DecompressionFile(this.saveFilePath, temp);
				num = this.funcCodeCollection.readFromFile(this.saveFilePath, this.NAmpNo, temp, this.m_nCustomizableOnly);
				File.Delete(temp);
				this.FileNamePath = this.funcCodeCollection.getFilePath();
				switch (num)
				{
				case 0:
				case 39:
				{
					string fileName = Path.GetFileName(this.funcCodeCollection.getOpenDspFile());
					// Result 39, or a definition file name that differs from the one the
					// collection opened, ends the load with -1. When region folders contain the
					// file, the message lists them, for example "( [A] or [B] )"; otherwise it
					// shows the missing path.
					if (num == 39 || this.FileNamePath != fileName)
					{
						string[] includeRegionDir = Common.GetIncludeRegionDir(this.FileNamePath);
						string text;
						if (includeRegionDir.Length > 0)
						{
							text = Resources.WarnMsg_RegionMissMatch;
							text += "\r\n\r\n   ( ";
							bool flag = true;
							string[] array5 = includeRegionDir;
							foreach (string text2 in array5)
							{
								if (!flag)
								{
									text += " or ";
								}
								text = text + "[" + text2 + "]";
								flag = false;
							}
							text += " )";
						}
						else
						{
							text = Resources.WarnMsg_DefineFileNotFound;
							text += "\r\n\r\n";
							text += this.FileNamePath;
						}
						Common.dispWarning(text);
						Cursor.Current = current;
						this.nInitState = -1;
						return -1;
					}
					this.dispFileReadError(false);
					this.FIT_Label_FileNameData = this.funcCodeCollection.getSaveFilePath();
					this.FIT_Label_NowFileData = this.funcCodeCollection.getFilePath();
					this.FIT_Label_SaveFileData = this.funcCodeCollection.getFilePath();
					if (this.FIT_label_NowFileData.Width > this.FIT_groupBox_Property.Width && this.FIT_Label_SaveFileData.Length > 50)
					{
						this.FIT_Label_SaveFileData = this.FIT_Label_SaveFileData.Substring(0, 25) + Environment.NewLine + this.FIT_Label_SaveFileData.Substring(25, 25) + Environment.NewLine + this.FIT_Label_SaveFileData.Substring(50);
					}
					this.FIT_richTextBox_Comment.Text = this.funcCodeCollection.getComment();
					try
					{
						// Building the grid and user tree nodes, or updating the file info,
						// returns 6 if any of them throws.
						this.CreateFuncCodeDataGridView();
						this.Init_LET_TreeView_UserNode();
					}
					catch
					{
						Cursor.Current = current;
						this.nInitState = -1;
						return 6;
					}
					try
					{
						this.UpdateFileInfo();
					}
					catch (Exception)
					{
						Cursor.Current = current;
						this.nInitState = -1;
						return 6;
					}
					break;
				}
				default:
					Cursor.Current = current;
					this.nInitState = -1;
					return num;
				}
				break;
			}
			case 2:
				// For this connection, the copy dialog must return 0 and the copy header must be
				// read before the model is taken from the inverter.
				if (this.UsbRtuTP)
				{
					int num4 = 0;
					num4 = MakeCopyDialog(1);
					if (num4 != 0)
					{
						Cursor.Current = current;
						this.nInitState = -1;
						return -1;
					}
					if (this.funcCodeCollection.ReadCopyHeaderInfo(this.NAmpNo) != 0)
					{
						Cursor.Current = current;
						this.nInitState = -1;
						return 6;
					}
				}
				try
				{
					this.funcCodeCollection.SetModelFromInverter(this.NAmpNo);
				}
				catch
				{
					Cursor.Current = current;
					this.nInitState = -1;
					return 6;
				}
				try
				{
					// The model index comes from the copy header's model code on this connection
					// and from the collection's model code otherwise; either failure returns 6.
					if (this.UsbRtuTP)
					{
						this.NKisyu = API.ToModelIndex(this.funcCodeCollection.GetCopyKisyuCodeValue());
					}
					else
					{
						this.NKisyu = API.ToModelIndex(this.funcCodeCollection.getModelCode());
					}
				}
				catch (Exception)
				{
					Cursor.Current = current;
					this.nInitState = -1;
					return 6;
				}
				// In customizable-only mode, a model not in the custom-sheet list stops the load
				// with 50.
				if (this.m_nCustomizableOnly != 0 && !Common.IsCustomSheetKisyuByList(this.nKisyu))
				{
					this.nInitState = -1;
					return 50;
				}
				num = this.InverterReading_Init_Preparation();
				this.FileNamePath = this.funcCodeCollection.getFilePath();
				if (num == 0)
				{
					this.CreateFuncCodeDataGridView();
				}
				else
				{
					this.nInitState = -1;
					return num;
				}
				this.Set_UserDefineName();
				this.FIT_Label_NowFileData = this.funcCodeCollection.getFilePath();
				this.FIT_Label_SaveFileData = this.funcCodeCollection.getFilePath();
				if (this.FIT_label_NowFileData.Width > this.FIT_groupBox_Property.Width && this.FIT_Label_SaveFileData.Length > 50)
				{
					this.FIT_Label_SaveFileData = this.FIT_Label_SaveFileData.Substring(0, 25) + Environment.NewLine + this.FIT_Label_SaveFileData.Substring(25, 25) + Environment.NewLine + this.FIT_Label_SaveFileData.Substring(50);
				}
				this.FIT_richTextBox_Comment.Text = this.funcCodeCollection.getComment();
				break;
			}
			// The shared tail for every source: tree nodes must exist before Nodes[0] is selected,
			// and filtering runs after ExpandAll.
			this.LET_DataGridView_Columns_DispInit();
			this.LET_DataGridView_Print_Init();
			this.LET_MakeTree_GroupNode();
			this.LET_MakeTree_CommNode();
			this.LET_treeView_FuncCode.SelectedNode = this.LET_treeView_FuncCode.Nodes[0];
			this.LET_treeView_FuncCode.Focus();
			this.LET_treeView_FuncCode.ExpandAll();
			this.FilterAllList();
			this.LET_treeView_FuncCode.SelectedNode.EnsureVisible();
			this.InitAoutTuningTub();
			this.Init_LET_TreeView();
			// The alarm-code file is chosen for the model read from the inverter.
			// comboBox_INV_SelectedValueChanged reloads it only once this object exists.
			this.m_AlarmCodeXML = new ALRIRIO.Class.AlarmCodeXml();
			this.m_AlarmCodeXML.SetKisyuAlarmFile(PrdAdaptor.GetKisyuFromInverter());
			this.comboBox_INV.SelectedValueChanged += this.comboBox_INV_SelectedValueChanged;
			this.LET_Init_DataGridView_Header();
			if (this.TouchPanel_Connect_Check() == 1 || this.stSetCom.nUSBConTarget == 4)
			{
				this.LET_button_Init.Enabled = false;
			}
			this.comboBox_INV.SelectedIndexChanged += this.comboBox_INV_SelectedIndexChanged;
			// The current cell is set to the first row whose first cell is visible, because
			// DataGridView refuses an invisible cell as CurrentCell.
			foreach (DataGridViewRow row in this.LET_dataGridView.Rows)
			{
				if (row.Cells[0] != null && row.Cells[0].Visible)
				{
					this.LET_dataGridView.CurrentCell = row.Cells[0];
					break;
				}
			}
			this.nInitState = -1;
			this.UpdateTabView();
			Cursor.Current = current;
			return 0;
		}

		/// <summary>
		/// Imports a CSV file with rollback. A copy of the collection is kept, and every failure or
		/// cancel puts it back. It returns 0 on success, -2 if the user cancels the warning dialog
		/// and -1 on other failures. With bHeadCheck false, the header check and dialog are
		/// skipped.
		/// </summary>
		public int CsvImport(string inImportPath, bool bHeadCheck = true)
		{
			int num = 0;
			if (bHeadCheck && !this.IsImportFile_EasyCheck(inImportPath))
			{
				return -1;
			}
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			WrapFuncCodeCollection wrapFuncCodeCollection;
			try
			{
				wrapFuncCodeCollection = new WrapFuncCodeCollection(this.funcCodeCollection);
			}
			catch
			{
				Common.dispWarning(Resources.WarnMsg_FuncMemError);
				return -1;
			}
			string text = "";
			int num2 = 0;
			if (bHeadCheck)
			{
				// This pass only checks the header and returns a bit mask: 1 model, 2 capacity, 4
				// version, 8 voltage, 0x10 area. A negative result means the file could not be
				// checked.
				num = this.funcCodeCollection.importFromFile(inImportPath, 0, 1);
				int num3 = 1;
				// The dialog setting starts at 3, with 0x100 added in secret-decode-2 mode. Each
				// mismatch except version clears the low two bits (mask 0xFFFFFFFC). For example,
				// num 5 (model and version) lists two numbered messages and leaves 3 as 0, or
				// 0x103 as 0x100.
				uint num4 = 3u;
				if (num >= 0)
				{
					if (this.isDecodeSecretCode2())
					{
						num4 |= 0x100u;
					}
					if ((num & 1) != 0)
					{
						text += string.Format("{0}){1}\n\n", num3, Resources.WarnMsg_ReadHeaderModel);
						num3++;
						num4 &= 4294967292u;
					}
					if ((num & 2) != 0)
					{
						text += string.Format("{0}){1}\n\n", num3, Resources.WarnMsg_ReadHeaderCapa);
						num3++;
						num4 &= 4294967292u;
					}
					if ((num & 4) != 0)
					{
						text += string.Format("{0}){1}\n\n", num3, Resources.WarnMsg_ReadHeaderVersion);
						num3++;
					}
					if ((num & 8) != 0)
					{
						text += string.Format("{0}){1}\n\n", num3, Resources.WarnMsg_ReadHeaderVolt);
						num3++;
						num4 &= 4294967292u;
					}
					if ((num & 0x10) != 0)
					{
						text += string.Format("{0}){1}\n\n", num3, Resources.WarnMsg_ReadHeaderArea);
						num3++;
						num4 &= 4294967292u;
					}
					string text2 = text;
					uint num5 = num4;
					WarningDialog_ImportRead warningDialog_ImportRead = new WarningDialog_ImportRead(text2, num5);
					DialogResult dialogResult = warningDialog_ImportRead.ShowDialog();
					num4 = warningDialog_ImportRead.Setting;
					warningDialog_ImportRead.Dispose();
					if (dialogResult != DialogResult.OK)
					{
						this.funcCodeCollection.Dispose();
						this.funcCodeCollection = wrapFuncCodeCollection;
						Cursor.Current = current;
						return -2;
					}
					// The choices in the dialog become import flags: voltage 0x10, capacity 0x20,
					// read-only 4, and hidden codes 1 and 2.
					if (WarningDialog_ImportRead.IsVoltImport(num4))
					{
						num2 |= 0x10;
					}
					if (WarningDialog_ImportRead.IsCapaImport(num4))
					{
						num2 |= 0x20;
					}
					if (WarningDialog_ImportRead.IsReadOnlyImport(num4))
					{
						num2 |= 4;
					}
					if (WarningDialog_ImportRead.IsHideCodeImport(num4))
					{
						num2 |= 1;
						num2 |= 2;
					}
				}
				else if (num < 0)
				{
					this.funcCodeCollection.Dispose();
					this.funcCodeCollection = wrapFuncCodeCollection;
					Cursor.Current = current;
					return -1;
				}
			}
			else
			{
				// Without the header check every flag is set, giving 0x37.
				num2 = 16;
				num2 |= 0x20;
				num2 |= 4;
				num2 |= 1;
				num2 |= 2;
			}
			// Set up just before the real import, whose codes missing from the collection are
			// listed afterwards.
			this.funcCodeCollection.initNotFoundFunc();
			num = this.funcCodeCollection.importFromFile(inImportPath, num2, 0);
			if (num != 0)
			{
				this.funcCodeCollection.Dispose();
				this.funcCodeCollection = wrapFuncCodeCollection;
				Cursor.Current = current;
				return -1;
			}
			// The import succeeded, so the backup is no longer needed.
			wrapFuncCodeCollection.Dispose();
			ErrorDialog_WriteReadErr errorDialog_WriteReadErr = new ErrorDialog_WriteReadErr(Resources.Str_ErrorFileRead);
			int notFoundFuncCodeAllSum = this.funcCodeCollection.getNotFoundFuncCodeAllSum();
			for (int i = 0; i < notFoundFuncCodeAllSum; i++)
			{
				errorDialog_WriteReadErr.setNotFoundFuncCode(this.funcCodeCollection.getNotFoundFuncNo(i), this.funcCodeCollection.getNotFoundFuncName(i));
			}
			// Function assertion messages are added only when the header check was skipped, and
			// any exception from them is ignored.
			if (!bHeadCheck)
			{
				try
				{
					this.GetFunctionAssert(errorDialog_WriteReadErr);
				}
				catch
				{
				}
			}
			if (errorDialog_WriteReadErr.WriteReadErr_count() > 0)
			{
				this.LastImportErrInfo = errorDialog_WriteReadErr.GetErrorData();
				errorDialog_WriteReadErr.ShowDialog();
			}
			else
			{
				this.LastImportErrInfo = null;
				errorDialog_WriteReadErr.Dispose();
			}
			// With false, this shows errors but leaves LastExchangeErrInfo untouched, because
			// import errors go to LastImportErrInfo.
			this.dispFileReadError(false);
			this.FIT_richTextBox_Comment.Text = this.funcCodeCollection.getComment();
			this.CreateFuncCodeDataGridView();
			this.Init_LET_TreeView_UserNode();
			this.LET_DataGridView_Columns_DispInit();
			this.LET_DataGridView_Print_Init();
			this.LET_MakeTree_GroupNode();
			this.LET_MakeTree_CommNode();
			this.LET_treeView_FuncCode.SelectedNode = this.LET_treeView_FuncCode.Nodes[0];
			this.LET_treeView_FuncCode.Focus();
			this.LET_treeView_FuncCode.ExpandAll();
			this.FilterAllList();
			this.LET_Init_DataGridView_Header();
			foreach (DataGridViewRow row in this.LET_dataGridView.Rows)
			{
				if (row.Cells[0] != null && row.Cells[0].Visible)
				{
					this.LET_dataGridView.CurrentCell = row.Cells[0];
					break;
				}
			}
			Cursor.Current = current;
			return 0;
		}

		/// <summary>
		/// Adds the connected inverters to the combo box, or shows a warning and returns if the
		/// list can't be fetched. An out-of-range nAmpNo is reset to 0 before it is selected.
		/// </summary>
		public void UpdateTargetInverterList()
		{
			try
			{
				ComboBox.ObjectCollection items = this.comboBox_INV.Items;
				object[] connectionInverterList = API.GetConnectionInverterList();
				items.AddRange(connectionInverterList);
			}
			catch
			{
				Common.dispWarning(Resources.WarnMsg_TargetInverterNotFound);
				return;
			}
			if (this.nAmpNo >= this.comboBox_INV.Items.Count)
			{
				this.nAmpNo = 0;
			}
			this.comboBox_INV.SelectedIndex = this.nAmpNo;
		}

		private void comboBox_INV_SelectedValueChanged(object sender, EventArgs e)
		{
			// Keeps NAmpNo in step with the combo and reloads the alarm file for the current
			// model. m_AlarmCodeXML stays null until InitForm creates it.
			this.NAmpNo = this.comboBox_INV.SelectedIndex;
			if (this.m_AlarmCodeXML != null)
			{
				this.m_AlarmCodeXML.SetKisyuAlarmFile(PrdAdaptor.GetKisyuFromInverter());
			}
		}

		private void ChangeTargetInverter(object sender, EventArgs e)
		{
			// The API target is switched first, and NAmpNo changes only if the switch succeeded;
			// on failure a warning is shown.
			ComboBox comboBox = sender as ComboBox;
			try
			{
				API.ChangeTargetInverter(comboBox.SelectedIndex);
				this.NAmpNo = comboBox.SelectedIndex;
			}
			catch
			{
				Common.dispWarning(Resources.InfoMsg_ConnectChangeError);
			}
		}

		private void SetInvNum(int num)
		{
			// The selection is only set when the combo box has items.
			if (this.comboBox_INV.Items.Count != 0)
			{
				this.comboBox_INV.SelectedIndex = num;
			}
		}
	}
}
