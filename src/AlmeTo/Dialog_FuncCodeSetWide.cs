/*
 * Edits one parameter that is stored as two grid rows, the high word and the low word, as a single
 * 32-bit value, in either hex or decimal form. The constructor reads both rows through pairPos,
 * loads their combined value into txtDecValue and takes the limits from columns 8 and 9; each
 * change of txtDecValue splits the value back into ValueHi and ValueLo, which GetValue and
 * GetFuncCodeSetData hand to the caller. button_OK_Click checks FuncCodeSet_SpinBox against minVal
 * and maxVal, and uses cancel_flg to turn the stored values 32767 and 0 into keywords such as
 * "OFF" or "Auto". Static getHaba overloads give the step and decimal places for a data attribute
 * by running the VG7 or MEGA table on a throwaway dialog. ExtendedNumericUpDown adds a cancellable
 * up/down event and a text setter that can show a keyword in place of a number.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO;

namespace AlmeTo
{
	public partial class Dialog_FuncCodeSetWide : Form
	{
		// ３２ビットモードでのみ使用
		DataGridViewTextBoxCell tc;

		// word H のセルデータを持つもの
		DataGridViewTextBoxCell tcW;

		/// <summary>
		/// Signed row offset from the current row to its paired row. When it is negative, the
		/// paired row holds the high word and the current row the low word; otherwise the current
		/// row is the high word.
		/// </summary>
		int pairPos;

		// 読み取り専用フラグ
		bool bReadonly;

		/// <summary>
		/// High word as a signed 16-bit number, kept as a double; it is refreshed by
		/// txtDecValue_TextChanged.
		/// </summary>
		double ValueHi;
		/// <summary>
		/// Low word as an unsigned 16-bit number (0 to 65535), kept as a double.
		/// </summary>
		double ValueLo;
		/// <summary>
		/// Eight uppercase hex digits of txtDecValue, for example "00011170" for 70000. Only the
		/// hex branch of txtDecValue_TextChanged sets it, and GetValue reads it in hex mode.
		/// </summary>
		string hex32;

		/// <summary>
		/// Upper limit for button_OK_Click. It comes from column 9, or is 32767 when column 9 holds
		/// a keyword.
		/// </summary>
		decimal maxVal;
		/// <summary>
		/// Lower limit for button_OK_Click. It comes from column 8, or is 0 when column 8 holds a
		/// keyword.
		/// </summary>
		decimal minVal;

		/// <summary>
		/// Text of the accepted input: either the spin box number as a string or a keyword chosen
		/// by cancel_flg.
		/// </summary>
		string retVal;
		bool hex_flg;
		/// <summary>
		/// Code that chooses which keyword stands for the stored value 32767 and which for 0. Zero
		/// means no keyword applies. The constructor tests it bitwise, while button_OK_Click and
		/// SetVal compare exact values.
		/// </summary>
		byte cancel_flg;
		/// <summary>
		/// Numeric form of the accepted input; a keyword is stored as 32767 or 0.
		/// </summary>
		double nowValue;

		/// <summary>
		/// Passed to Common.IsSignedType to choose signed or unsigned hex parsing. The value 73 in
		/// decimal mode turns on the "-0" checkbox.
		/// </summary>
		ushort wInvZokusei;                     //VG7追加のデータ要求 (2004/11/24)
		double dblMaxFrequency;                 //VG7追加のデータ要求
		int nInitSetVal;                        //VG7追加のデータ要求
		double dblCapacity;                     //VG7追加のデータ要求

		/// <summary>
		/// Chooses the table used by Get_Haba: Get_Haba_VG7 when true, Get_Haba_MEGA otherwise.
		/// </summary>
		bool isVG7;

		// 現在選択されている特別値の管理クラス
		SpecialValue nowSpecialValue;


		/// <summary>
		/// Returns the high and low words as numbers. In decimal mode 70012 gives {7, 12}; in hex
		/// mode 70000 (0x00011170) gives {1, 4464}.
		/// </summary>
		public List<double> GetFuncCodeSetData
		{
			get
			{
				if (bReadonly)
				{
					return new List<double>();
				}
				return new List<double>() {ValueHi, ValueLo};
			}
		}

		/// <summary>
		/// Returns the two words as text: "0x"-prefixed hex without leading zeros in hex mode, or
		/// whole numbers in decimal mode.
		/// </summary>
		public List<string> GetValue
		{
			get
			{
				// 読み取り専用
				if (bReadonly)
				{
					return new List<string>();
				}

				// ３２ビットモード
				if (hex_flg)
				{
					// The high word goes through Int16, so "FFFF" becomes -1, which ToString("X")
					// prints as "FFFF" again. With hex32 "00011170" the result is "0x1" and
					// "0x1170".
					string[] sDataStr = new string[]
					{
						("0x" + Convert.ToInt16(hex32.Substring(0, 4), 16).ToString("X")),
						("0x" + Convert.ToUInt16(hex32.Substring(4, 4), 16).ToString("X")),
					};

					return new List<string>() { sDataStr[0], sDataStr[1] };
				}
				
				// ビットモード
				return new List<string>() { ValueHi.ToString("f0"), ValueLo.ToString("f0") };
			}
		}

		/// <summary>
		/// 現在指定されている特別値を設定・更新する
		/// </summary>
		public SpecialValue SetSpecialValue
		{
			// Returns the special value currently assigned, or null if SetCheckStyle did not
			// assign one.
			get
			{
				return nowSpecialValue;
			}
			// Every assignment rewrites the checkbox caption through UpdateSpecialText; a null
			// value leaves the caption as it was.
			set
			{
				nowSpecialValue = value;
				// 特別値のテキストを常に更新。
				UpdateSpecialText();
			}
		}


		/// <summary>
		/// Only builds the controls. The static getHaba creates dialogs this way just to reach the
		/// instance step tables.
		/// </summary>
		public Dialog_FuncCodeSetWide()
		{
			InitializeComponent();

			// ダイアログのサイズ固定
			this.FormBorderStyle = FormBorderStyle.FixedSingle;

			// hexモードフラグ
			hex_flg = false;

		}//end of method Dialog_FuncCodeSet


		/// <summary>
		/// cell is the clicked grid cell and cellPear its partner. Pos is the row offset to the
		/// other word. h_flg selects hex mode, ma_flg becomes cancel_flg, and tmpKeta sets the spin
		/// box's decimal places.
		/// </summary>
		public Dialog_FuncCodeSetWide(DataGridViewTextBoxCell cell, bool h_flg,
								byte ma_flg, int tmpKeta,
								ushort tmpwInvZokusei,
								double tmpdblMaxFrequency, int tmpnInitSetVal, double tmpdblCapacity,
								bool isVG7, DataGridViewTextBoxCell cellPear, int Pos)
		{
			// デザイナで必要なコード
			InitializeComponent();

			// 数値文字列解釈に影響のあるスレッドカルチャに、MainFrmのカルチャを設定
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Common.GetCulture(), true);
			// Both cultures are set before any parsing below, so Decimal.Parse and Double.Parse in
			// this dialog follow the culture that Common.GetCulture returns.
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Common.GetCulture(), true);

			// Caption that the Cancel button takes when the row is read-only.
			String strClose = ALRIRIO.Properties.Resources.Str_ButtonClose;

			this.hex_flg = h_flg;
			this.cancel_flg = ma_flg;

			this.nowValue = 0;
			this.ValueHi = 0;
			this.ValueLo = 0;

			this.wInvZokusei = tmpwInvZokusei;
			this.dblMaxFrequency = tmpdblMaxFrequency;
			this.nInitSetVal = tmpnInitSetVal;
			this.dblCapacity = tmpdblCapacity;
			this.isVG7 = isVG7;

			//
			//100倍速
			//
			FuncCodeSet_SpinBox.Accelerations.Add(new NumericUpDownAcceleration(5, FuncCodeSet_SpinBox.Increment * 2));

			//
			//保存データなしの場合は入力できないダイアログがポップアップする
			//
			if (cell == null)
			{
				// With no cell, the dialog keeps its designer defaults: no limits are read, and tc
				// and tcW stay null.
				return;
			}

			//
			//設定データが8bitかつ入力範囲が-128~127に収まる際にも表示されるため満桁を変更
			//
			FuncCodeSet_SpinBox.DecimalPlaces = tmpKeta;

			//通信データ　2004/11/17
			FuncCodeSet_SpinBox.wInvCommFormat = wInvZokusei;

			//
			//行番号を取得
			//
			int rowNo = cell.DataGridView.CurrentCell.RowIndex;			// No

			// Kept so later code can reach the paired row of the 32-bit value.
			pairPos = Pos;

			//
			//アクセスコードの非表示
			//
			label_Code.Visible = false;
			// The single-word spin box is hidden here, so the user edits the 32-bit value in
			// txtDecValue.
			FuncCodeSet_SpinBox.Visible = false;

			//
			//読み取り専用がTrueならボタンとラジオボタンを非表示
			//
			bReadonly = false;
			// Read-only is decided by column 3 of the current row only. The dialog then has just a
			// Close button, and the getters return nothing.
			if (cell.DataGridView.Rows[rowNo].Cells[3].ReadOnly == true)
			{
				button_OK.Visible = false;
				button_Cancel.Text = strClose;
				bReadonly = true;
			}

			// Only digits and '-' pass txtDecValue_KeyPress; the IME is turned off as well.
			this.txtDecValue.ImeMode = ImeMode.Disable;
			// These limits are narrowed again below: Minimum becomes 0 when the high row's column
			// 8 holds "0x0".
			this.txtDecValue.Maximum = Int32.MaxValue;
			this.txtDecValue.Minimum = Int32.MinValue;


			//１ワードデータ操作用　2017.4.20
			string strTmp_Data1 = "";
			// strTmp_Data1 always receives the high word's text and strTmp_Data2 the low word's,
			// whichever row the user clicked.
			string strTmp_Data2 = "";
			// Column 8 of the high row; the text "0x0" there makes the combined value unsigned.
			string strTmp_Data2_H = "";

			// 1ワード:設定値数値データ情報グループ(2017.3~)
			if (pairPos < 0)	//「rowNo+pairPos」はワードデータ下位Bit なので、上位Bit にするための検出
			{
				// Negative offset: the paired row above supplies the high word, and the clicked
				// row supplies the low word.
				lblFuncHi.Text = cell.DataGridView.Rows[rowNo + pairPos].Cells[1].Value.ToString();	//下位表示　Value用
				lblFuncLo.Text = cell.DataGridView.Rows[rowNo].Cells[1].Value.ToString();			//上位表示　Value用

				// Column 3 holds the word's current value as text.
				strTmp_Data1 = cell.DataGridView.Rows[rowNo + pairPos].Cells[3].Value.ToString();	//字引表示（CheckDecimal）
				strTmp_Data2 = cell.DataGridView.Rows[rowNo].Cells[3].Value.ToString();			//数値表示（CheckDecimal）

				//新規追加 2011-06-29 ここから
				strTmp_Data2_H = cell.DataGridView.Rows[rowNo + pairPos].Cells[8].Value.ToString();
				//新規追加 2011-06-29 ここまで
			}
			else
			{
				// Non-negative offset: the clicked row is the high word, and the row at
				// rowNo+pairPos is the low word.
				lblFuncHi.Text = cell.DataGridView.Rows[rowNo].Cells[1].Value.ToString();		//上位表示　Value用
				lblFuncLo.Text = cell.DataGridView.Rows[rowNo + pairPos].Cells[1].Value.ToString();	//下位表示　Value用

				strTmp_Data1 = cell.DataGridView.Rows[rowNo].Cells[3].Value.ToString();			//字引表示（CheckDecimal）
				strTmp_Data2 = cell.DataGridView.Rows[rowNo + pairPos].Cells[3].Value.ToString();	//数値表示（CheckDecimal）

				//新規追加 2011-06-29 ここから
				strTmp_Data2_H = cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString();
				//新規追加 2011-06-29 ここまで
			}

			//新規追加 2011-06-29 ここから
				if (strTmp_Data2_H == "0x0")
				{
					// 上位ワードのとき
					this.txtDecValue.Minimum = 0;
				}
			//新規追加 2011-06-29 ここまで

			if (hex_flg)
			{
				// The first two characters of each word are dropped, which leaves only the hex
				// digits. The low word is padded to four digits so that the joined string keeps
				// the high word in the upper 16 bits: "1" and "1170" give "11170", which is 70000.
				strTmp_Data1 = strTmp_Data1.Substring(2, (strTmp_Data1.Length - 2));
				strTmp_Data2 = strTmp_Data2.Substring(2, (strTmp_Data2.Length - 2)).PadLeft(4, '0');

				// The high word is read as signed, so "FFFF" gives -1; the low word is read as
				// unsigned, so "FFFF" gives 65535.
				ValueHi = Convert.ToDouble(Convert.ToInt16(strTmp_Data1, 16));
				ValueLo = Convert.ToDouble(Convert.ToUInt16(strTmp_Data2, 16));

				// minは32ビット符号付き
				Decimal dcmTmp = Convert.ToInt32(strTmp_Data1 + strTmp_Data2, 16);

				// A combined value below Minimum (0 when column 8 of the high row is "0x0") drops
				// the high word. For example "FFFF"+"0001" is -65535, so ValueHi becomes 0 and the
				// box shows 1.
				if (this.txtDecValue.Minimum > dcmTmp)
				{
					ValueHi = 0;
					this.txtDecValue.Value = Convert.ToInt32(strTmp_Data2, 16);
				}
				else
				{
					this.txtDecValue.Value = dcmTmp;
				}

				// A negative Int16 prints as four hex digits by itself; PadLeft adds the leading
				// zeros for positive ones.
				lblValueHi.Text = Convert.ToInt16(strTmp_Data1, 16).ToString("X").PadLeft(4, '0');
				lblValueLo.Text = strTmp_Data2.ToString() + " H";
			}
			else
			{
				// In decimal mode each word is a decimal integer. The pair is read as high*10000 +
				// low, not as a 16-bit split.
				ValueHi = Convert.ToInt16(strTmp_Data1);
				ValueLo = Convert.ToUInt16(strTmp_Data2);

				// The low word is padded to four digits before joining. For example "7" and "12"
				// give "70012", and "-1" and "5" give "-10005".
				this.txtDecValue.Value = Convert.ToInt32(strTmp_Data1 + strTmp_Data2.PadLeft(4, '0'));

				// Labels show the words as read; the low one is padded to four digits.
				lblValueHi.Text = strTmp_Data1.ToString();
				lblValueLo.Text = strTmp_Data2.ToString().PadLeft(4, '0');
			}


			//入力範囲上下限値と行選択時のRadioButtonの状態
			if (hex_flg)
			{
				//通信データ　2004/11/17
				this.FuncCodeSet_SpinBox.Hexadecimal = true;

				//通信データ　2004/11/17
				string strHexValue;

				// Columns 8 and 9 of the current row hold the lower and upper limits as hex text,
				// read signed or unsigned by the attribute.
				if (Common.IsSignedType(wInvZokusei))
				{
					strHexValue = cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString();
					minVal = Common.HexToIntValue(strHexValue, true);
					strHexValue = cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString();
					maxVal = Common.HexToIntValue(strHexValue, true);
				}
				else
				{
					strHexValue = cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString();
					minVal = Common.HexToIntValue(strHexValue, false);
					strHexValue = cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString();
					maxVal = Common.HexToIntValue(strHexValue, false);
				}

				// The spin box range is opened to plus or minus 4294967295, so the control does
				// not clamp the input; the limits are applied by button_OK_Click through minVal
				// and maxVal.
				this.FuncCodeSet_SpinBox.Maximum = uint.MaxValue;
				this.FuncCodeSet_SpinBox.Minimum = -4294967295L;
			}
			else
			{
				//
				//入力範囲上下限値と行選択時のRadioButtonの状態
				//2004.10.22
				//
				if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "OFF") && (cancel_flg & 4) != 0)// 2進数で 1 0 0 の場合
				{
					// When column 9 holds a keyword instead of a number, the maximum becomes
					// 32767, the stored value for the keyword, and column 8 supplies the minimum.
					// The tests are bitwise and the first match wins. For example cancel_flg 6
					// with column 9 "OFF" matches here, because 6 & 4 is 4.
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "OFF") && (cancel_flg & 5) != 0)// 2進数で 1 0 1 の場合
				{
					// Reached for "OFF" only when bit 2 is clear, so bit 0 (mask 5) decides. The
					// later "OFF" tests with masks 17, 18 and 19 also match bits 1 or 4.
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "Infinit") && (cancel_flg & 7) != 0)// 2進数で 1 1 1 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "Test") && (cancel_flg & 8) != 0)// 2進数で 1 0 0 0 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "Auto") && (cancel_flg & 16) != 0)// 2進数で 1 0 0 0 0 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "OFF") && (cancel_flg & 17) != 0)// 2進数で 1 0 0 0 1 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "OFF") && (cancel_flg & 18) != 0)// 2進数で 1 0 0 1 0 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "OFF") && (cancel_flg & 19) != 0)// 2進数で 1 0 0 1 1 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "Inherit") && (cancel_flg & 21) != 0)// 2進数で 1 0 1 0 1 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "Auto") && (cancel_flg & 22) != 0)// 2進数で 1 0 1 1 0 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "Cont.") && (cancel_flg & 23) != 0)// 2進数で 1 0 1 1 1 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString() == "On/Off") && (cancel_flg & 24) != 0)// 2進数で 1 1 0 0 0 の場合
				{
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse("32767");
				}
				//
				//入力範囲上下限値と行選択時のRadioButtonの状態
				//0と999対応
				//
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "OFF") && (cancel_flg & 6) != 0)// 2進数で 1 1 0 の場合
				{
					// Column 8 holds a keyword that stands for 0, so the minimum is 0 and column 9
					// supplies the numeric maximum.
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "OFF") && (cancel_flg & 7) != 0)// 2進数で 1 1 1 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "OFF") && (cancel_flg & 8) != 0)// 2進数で 1 0 0 0 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "Inherit") && (cancel_flg & 9) != 0)// 2進数で 1 0 0 1 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "Inherit") && (cancel_flg & 16) != 0)// 2進数で 1 0 0 0 0 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "Inherit") && (cancel_flg & 17) != 0)// 2進数で 1 0 0 0 1 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "IntDBR") && (cancel_flg & 18) != 0)// 2進数で 1 0 0 1 0 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "Decel") && (cancel_flg & 19) != 0)// 2進数で 1 0 0 1 1 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else if ((cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString() == "Meas") && (cancel_flg & 20) != 0)// 2進数で 1 0 1 0 0 の場合
				{
					minVal = 0;
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}
				else
				{
					// Both limits are numeric; Decimal.Parse uses the thread culture set above and
					// throws if either column holds other text.
					minVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[8].Value.ToString());
					maxVal = Decimal.Parse(cell.DataGridView.Rows[rowNo].Cells[9].Value.ToString());
				}

				// Same wide range as in hex mode, for the same reason.
				this.FuncCodeSet_SpinBox.Maximum = uint.MaxValue;
				this.FuncCodeSet_SpinBox.Minimum = -4294967295L;
			}

			//
			//タイトルを設定
			//
			label_Code.Text = cell.DataGridView.Rows[rowNo].Cells[1].Value.ToString();

			//
			//呼出し時の現在値を退避
			//
			tc = cell;
			// Kept as the partner of tc; no member shown here reads it.
			tcW = cellPear;

			// ダイアログのサイズ固定
			this.FormBorderStyle = FormBorderStyle.FixedSingle;

			// Each press of the spin box's up or down button first raises UpDown; a handler that
			// sets Handled stops the normal step.
			this.FuncCodeSet_SpinBox.UpDown += new AlmeTo.Dialog_FuncCodeSetWide.ExtendedNumericUpDown.UpDownEventHandler(FuncCodeSet_SpinBox_UpDown);

			// 特別処理
			SetCheckStyle();

		}//end of method Dialog_FuncCodeSet

		/// <summary>
		/// 特別値のチェックスタイルを設定。
		/// </summary>
		private void SetCheckStyle()
		{
			// FU66として表示されているものは、-0が使用できるためチェックボックス表示
			bool hasSpValue = false;

			// Only attribute 73 in decimal mode gets a special value. It pairs the text "-0" with
			// -0.1, a number that never comes out of whole-word input.
			if (wInvZokusei == 73
				&& hex_flg == false)
			{
				hasSpValue = true;
				// Going through the SetSpecialValue setter also writes the checkbox caption.
				Dialog_FuncCodeSetWide.SpecialValue minus0 = new SpecialValue("-0", -0.1);
				SetSpecialValue = minus0;
			}

			// チェックボックスの表示制御
			checkSpValue.Visible = hasSpValue;
		}

		/// <summary>
		/// 特別値が指定されている場合は、テキストを書き換える
		/// </summary>
		private void UpdateSpecialText()
		{
			// With no special value assigned, the caption stays as the designer set it.
			if (nowSpecialValue != null)
			{
				// The resource string is a format pattern whose placeholder receives the special
				// text, for example "-0".
				string undoStr = ALRIRIO.Properties.Resources.Str_Comm73Format;
				checkSpValue.Text = String.Format(undoStr, nowSpecialValue.SpecialString);
			}
		}

		/// <summary>
		/// UIからの値を元に定義ずみの特殊値Valueを更新する
		/// </summary>
		/// <param name="aValue"></param>
		private void UpdateSpecialValue(string aValue)
		{
			// The checkbox is checked only when aValue equals the special text, ignoring case. Any
			// other value, or no special value at all, unchecks it.
			bool isSpecial = false;
			if (nowSpecialValue != null)
			{
				if (aValue.Equals(nowSpecialValue.SpecialString, System.StringComparison.InvariantCultureIgnoreCase))
				{
					isSpecial = true;
				}
			}

			// 特殊値として認定。
			checkSpValue.Checked = isSpecial;
		}

		//
		//OKボタン
		//
		private void button_OK_Click(object sender, EventArgs e)
		{
			// bRangeOver marks input above maxVal, and bAccRangeOver marks input below minVal;
			// either one keeps the dialog open.
			bool bRangeOver = false;
			bool bAccRangeOver = false;

			// Reads the value from the single-word spin box, not from txtDecValue. The string form
			// uses the thread culture.
			decimal dcmMaxVal = FuncCodeSet_SpinBox.Value;
			string dcmMaxValStr = dcmMaxVal.ToString();

			//入力範囲上下限値と行選択時のRadioButtonの状態
			if (dcmMaxVal == 32767 && cancel_flg != 0)		// 32767 == 999
			{
				switch (cancel_flg)
				{
					case 1:	// 2進数で 0 0 1 の場合
					case 3:	// 2進数で 0 1 1 の場合
						// For codes 1 and 3, the value 32767 is returned as the text "999".
						retVal = "999";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 4:		// 2進数で 1 0 0 の場合
					case 5:		// 2進数で 1 0 1 の場合
					case 11:	// 2進数で 1 0 1 1 の場合
					case 12:	// 2進数で 1 1 0 0 の場合
					case 13:	// 2進数で 1 1 0 1 の場合
						retVal = "OFF";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 7:	// 2進数で 1 1 1 の場合
						retVal = "Infinit";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 8:	// 2進数で 1 0 0 0 の場合
						retVal = "Test";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 10:	// 2進数で 1 0 1 0の場合
					case 16:	// 2進数で 1 0 0 0 0 の場合
						retVal = "Auto";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 15:	// 2進数で 1 1 1 1 の場合
						retVal = "Inherit";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 17:	// 2進数で 1 0 0 0 1 の場合
						retVal = "Cont.";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 18:	// 2進数で 1 0 0 1 0 の場合
						retVal = "On/Off";
						nowValue = 32767;
						DialogResult = DialogResult.OK;
						Close();
						return;

					default:
						break;
				}
			}
			else if (dcmMaxVal == 0 && cancel_flg != 0)		// 0
			{
				switch (cancel_flg)
				{
					case 2:	// 2進数で 0 1 0 の場合
					case 3:	// 2進数で 0 1 1 の場合
					case 5:	// 2進数で 1 0 1 の場合
						retVal = "0";
						nowValue = 0;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 6:	// 2進数で 1 1 0 の場合
					case 7:	// 2進数で 1 1 1 の場合
					case 8:	// 2進数で 1 0 0 0 の場合
						retVal = "OFF";
						nowValue = 0;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 9:		// 2進数で 1 0 0 1 の場合
					case 10:	// 2進数で 1 0 1 0 の場合
					case 11:	// 2進数で 1 0 1 1 の場合
						retVal = "Inherit";
						nowValue = 0;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 12:	// 2進数で 1 1 0 0 の場合
						retVal = "IntDBR";
						nowValue = 0;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 13:	// 2進数で 1 1 0 1 の場合
						retVal = "Decel";
						nowValue = 0;
						DialogResult = DialogResult.OK;
						Close();
						return;

					case 14:	// 2進数で 1 1 1 0 の場合
						retVal = "Meas";
						nowValue = 0;
						DialogResult = DialogResult.OK;
						Close();
						return;

					default:
						break;
				}
			}


			//
			//MAXチェック
			//0と999対応
			//
			if (cancel_flg != 0)
			{
				// For codes 1 and 3, 999 is accepted even above maxVal, and anything else above
				// maxVal or above 999 is rejected. For example, with maxVal 500, 999 passes and
				// 600 fails.
				if (cancel_flg == 1 || cancel_flg == 3)
				{
					//0と没かの対応
					if (maxVal < Decimal.Parse(dcmMaxValStr) && Decimal.Parse(dcmMaxValStr) < 999)
					{
						bRangeOver = true;
					}

					if (999 < Decimal.Parse(dcmMaxValStr))
					{
						bRangeOver = true;
					}

					//999以上の場合
					if (maxVal < Decimal.Parse(dcmMaxValStr) && Decimal.Parse(dcmMaxValStr) != 999)
					{
						bRangeOver = true;
					}
				}
				else
				{
					// Other keyword codes compare against maxVal only.
					if (maxVal < Decimal.Parse(dcmMaxValStr))
					{
						bRangeOver = true;
					}
				}
			}
			else
			{
				if (maxVal < Decimal.Parse(dcmMaxValStr))
				{
					bRangeOver = true;
				}
			}

			//0と999対応
			//0と999クリア
			//0と没クリア
			//999と没クリア
			//0及び999と没以外
			if (cancel_flg != 0 &&
				cancel_flg != 1 &&
				cancel_flg != 4 &&
				cancel_flg != 15 &&
				cancel_flg != 16 &&
				cancel_flg != 17 &&
				cancel_flg != 18)
			{
				// For codes outside 0, 1, 4, 15, 16, 17 and 18, zero is accepted even when minVal
				// is higher. With minVal 5, an input of 0 passes and 3 fails.
				if (Decimal.Zero < Decimal.Parse(dcmMaxValStr) && Decimal.Parse(dcmMaxValStr) < minVal)
				{
					//for Ver2.05
					bAccRangeOver = true;
				}

				if (Decimal.Parse(dcmMaxValStr) < minVal && Decimal.Parse(dcmMaxValStr) != Decimal.Zero)
				{
					//for Ver2.05
					bAccRangeOver = true;
				}
			}
			else
			{
				// For codes 0, 1, 4, 15, 16, 17 and 18, anything below minVal is rejected, zero
				// included.
				if (Decimal.Parse(dcmMaxValStr) < minVal)
				{
					//for Ver2.05
					bAccRangeOver = true;
				}
			}

			//for Ver2.05
			if (bRangeOver || bAccRangeOver)
			{
				// On a limit failure a warning is shown and the method returns without setting
				// DialogResult, so the dialog stays open for another try.
				Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
				return;
			}

			// nowValue is set here by code; retVal below always gets the raw number text.
			if (cancel_flg != 0)
			{
				if (cancel_flg == 1 ||
					cancel_flg == 3 ||
					cancel_flg == 4 ||
					cancel_flg == 5 ||
					cancel_flg == 7 ||
					cancel_flg == 8 ||
					cancel_flg == 10 ||
					cancel_flg == 11 ||
					cancel_flg == 12 ||
					cancel_flg == 13 ||
					cancel_flg == 15 ||
					cancel_flg == 16 ||
					cancel_flg == 17 ||
					cancel_flg == 18)
				{
					//0と999対応
					if (Double.Parse(dcmMaxValStr) == 999)
					{
						// An input of 999 is stored as 32767, the same stored value used for the
						// keyword. For example, code 1 with input 999 gives nowValue 32767 and
						// retVal "999".
						nowValue = 32767;
					}
					else
					{
						nowValue = Double.Parse(dcmMaxValStr);
					}
				}
				else
				{
					//0と999対応
					if (cancel_flg == 2 ||
						cancel_flg == 6 ||
						cancel_flg == 9 ||
						cancel_flg == 14)
					{
						// These codes store the number as typed. Any other nonzero code not listed
						// above leaves nowValue as it was.
						nowValue = Double.Parse(dcmMaxValStr);
					}
				}
			}
			else
			{
				// Without a keyword code, the value is rounded to the spin box's decimal places.
				// More than three places leaves nowValue unchanged.
				switch (FuncCodeSet_SpinBox.DecimalPlaces)
				{
					case 0:
						nowValue = Double.Parse(dcmMaxVal.ToString("0"));

						break;
					case 1:
						nowValue = Double.Parse(dcmMaxVal.ToString("0.0"));

						break;
					case 2:
						nowValue = Double.Parse(dcmMaxVal.ToString("0.00"));

						break;
					case 3:
						nowValue = Double.Parse(dcmMaxVal.ToString("0.000"));

						break;

					default:

						break;
				}
			}

			// Unlike the keyword shortcuts above, retVal here is the plain number text.
			retVal = dcmMaxValStr;
			DialogResult = DialogResult.OK;

			Close();

		}//end of write method

		//
		//Cancelボタン
		//
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			// Closes without touching ValueHi, ValueLo or retVal.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		//
		//コンボボックスに表示させる値を受け取るメソッド
		//
		public void SetVal(String val)
		{
			// The checkbox is synced from the raw text before any keyword is swapped for its
			// stored value.
			UpdateSpecialValue(val);

			// The decimal places follow the given text. For example "12.50" has '.' at index 2 and
			// length 5, so 5-2-1 = 2 places; text without '.' gives 0.
			int nIndex = val.IndexOf('.');

			//入力データの小数点の桁数を取得し、ダイアログの表示をあわせる
			if (nIndex >= 0)
			{
				int decNum = val.Length;
				FuncCodeSet_SpinBox.DecimalPlaces = decNum - nIndex - 1;
			}
			else
			{
				FuncCodeSet_SpinBox.DecimalPlaces = 0;
			}

			//
			//保存データがoff赤色　2004/10/6
			//
			if (val == "OFF")
			{
				//
				//入力データ対応　2004/10/6　2進数で X 1 X の場合
				//
				if (cancel_flg == 4 || cancel_flg == 5
				 || cancel_flg == 11 || cancel_flg == 12
				 || cancel_flg == 13)
				{
					// For codes whose keyword stands for 32767, the number replaces the keyword.
					// Writing the keyword to Text arms ExtendedNumericUpDown, so its next text
					// write shows the keyword instead of the number.
					val = "32767";
					FuncCodeSet_SpinBox.Text = "OFF";
				}
			}
			else if (val == "Infinit")
			{
				//
				//入力データ対応　2004/10/6　2進数で X 1 X の場合
				//
				if (cancel_flg == 7)
				{
					val = "32767";
					FuncCodeSet_SpinBox.Text = "Infinit";
				}
			}
			else if (val == "Test")
			{
				//
				//入力データ対応　2004/10/6　2進数で X 1 X の場合
				//
				if (cancel_flg == 8)
				{
					val = "32767";
					FuncCodeSet_SpinBox.Text = "Test";
				}
			}
			else if (val == "Auto")
			{
				//
				//入力データ対応　2004/10/6　2進数で X 1 X の場合
				//
				if (cancel_flg == 10 || cancel_flg == 16)
				{
					val = "32767";
					FuncCodeSet_SpinBox.Text = "Auto";
				}
			}
			else if (val == "Inherit")
			{
				//
				//入力データ対応　2004/10/6　2進数で X 1 X の場合
				//
				if (cancel_flg == 15)
				{
					val = "32767";
					FuncCodeSet_SpinBox.Text = "Inherit";
				}
			}
			else if (val == "Cont.")
			{
				//
				//入力データ対応　2004/10/6　2進数で X 1 X の場合
				//
				if (cancel_flg == 17)
				{
					val = "32767";
					FuncCodeSet_SpinBox.Text = "Cont.";
				}
			}
			else if (val == "On/Off")
			{
				//
				//入力データ対応　2004/10/6　2進数で X 1 X の場合
				//
				if (cancel_flg == 18)
				{
					val = "32767";
					FuncCodeSet_SpinBox.Text = "On/Off";
				}
			}


			//
			//入力データ対応　2004/10/6　2進数で X X 1 の場合
			//
			if (val == "OFF")
			{
				// Second group: keywords that stand for 0 under cancel_flg 6 to 14. The codes do
				// not overlap with the 32767 group above, so at most one of the two groups changes
				// val.
				if (cancel_flg == 6 || cancel_flg == 7 || cancel_flg == 8)
				{
					val = "0";
					FuncCodeSet_SpinBox.Text = "OFF";
				}
			}
			else if (val == "Inherit")
			{
				if (cancel_flg == 9 || cancel_flg == 10 || cancel_flg == 11)
				{
					val = "0";
					FuncCodeSet_SpinBox.Text = "Inherit";
				}
			}
			else if (val == "IntDBR")
			{
				//
				//入力データ対応　2004/10/6　2進数で X X 1 の場合
				//
				if (cancel_flg == 12)
				{
					val = "0";
					FuncCodeSet_SpinBox.Text = "IntDBR";
				}
			}
			else if (val == "Decel")
			{
				//
				//入力データ対応　2004/10/6　2進数で X X 1 の場合
				//
				if (cancel_flg == 13)
				{
					val = "0";
					FuncCodeSet_SpinBox.Text = "Decel";
				}
			}
			else if (val == "Meas")
			{
				//
				//入力データ対応　2004/10/6　2進数で X X 1 の場合
				//
				if (cancel_flg == 14)
				{
					val = "0";
					FuncCodeSet_SpinBox.Text = "Meas";
				}
			}

			//通信対応 2004/11/17
			if (hex_flg)
			{
				// In hex mode the text is written first, and the value is then parsed from hex
				// with the signedness of the attribute.
				this.FuncCodeSet_SpinBox.Text = val;
				this.FuncCodeSet_SpinBox.Value = Common.HexToIntValue(val, Common.IsSignedType(wInvZokusei));
			}
			else
			{
				// By this point val must be numeric. A keyword that no branch above converted
				// makes Decimal.Parse throw.
				FuncCodeSet_SpinBox.Value = Decimal.Parse(val);
			}

			//0と999対応 2進数で X X 1 の場合
			if (val == "0")
			{
				// Writing the value may have replaced the keyword text, so the keyword for 0 is
				// written again and armed for the next refresh.
				if (cancel_flg == 6 || cancel_flg == 7 || cancel_flg == 8)
				{
					//canselやstopを選択時に、選択行の最新ＲＡＭデータが
					//SetValの条件にあてはまるときに保存データがoffと表示されるようにする。
					FuncCodeSet_SpinBox.Text = "OFF";
					return;
				}
			}
			if (val == "0")
			{
				if (cancel_flg == 9 || cancel_flg == 10 || cancel_flg == 11)
				{
					//canselやstopを選択時に、選択行の最新ＲＡＭデータが
					//SetValの条件にあてはまるときに保存データがoffと表示されるようにする。
					val = "0";
					FuncCodeSet_SpinBox.Text = "Inherit";
					return;
				}
			}
			if (val == "0" && cancel_flg == 12)
			{
				val = "0";
				FuncCodeSet_SpinBox.Text = "IntDBR";
				return;
			}
			if (val == "0" && cancel_flg == 13)
			{
				val = "0";
				FuncCodeSet_SpinBox.Text = "Decel";
				return;
			}
			if (val == "0" && cancel_flg == 14)
			{
				val = "0";
				FuncCodeSet_SpinBox.Text = "Meas";
				return;
			}
		}

		/// <summary>
		/// Formats a number to the spin box's current decimal places. For example, with 2 places
		/// "3.14159" becomes "3.14". Text that does not parse, such as "OFF", is returned
		/// unchanged. tc must be set, so this needs the full constructor.
		/// </summary>
		public String CheckDecimal(String value)
		{
			int rowNo = tc.DataGridView.CurrentCell.RowIndex;
			String tmp;

			double val;
			// NumberStyles.Any with a null provider parses with the thread culture that the
			// constructor set.
			if (Double.TryParse(value, System.Globalization.NumberStyles.Any, null, out val) == true)
			{
				String  str = "0";
				Byte    decNum;
				decNum = Byte.Parse(FuncCodeSet_SpinBox.DecimalPlaces.ToString());
				if(decNum > 0)
				{
					str += ".";	//小数点の桁数が0の場合にはいらない
					for (int i = 0; i < decNum; i++)
					{
						str += "0";
					}
				}

				tmp = Double.Parse(value).ToString(str);
			}
			else
			{
				tmp = value;
			}

			return tmp;
		}

		/// <summary>
		/// Short form for callers that need only the step and the decimal places (pnSyousu). The
		/// word inputs are zero, and the outputs written by the long form are dropped.
		/// </summary>
		public static double getHaba(ushort nData_Syu,
									double drMoto_Data2,
									bool bHaba,
									double dblMaxFrequency,
									int nFactorySValue,
									double dblCapacity,
									ref int pnSyousu,
									bool bVg7)
		{
			double drSaki_Data1 = 0;
			ushort nMoto_Data1 = 0;
			ushort pnSaki_Data2 = 0;
			ushort wZokusei = 0;
			char sOutVal = ' ';

			return getHaba(nData_Syu, nMoto_Data1, ref drSaki_Data1, drMoto_Data2, ref pnSaki_Data2,
							ref wZokusei, bHaba, ref sOutVal, dblMaxFrequency, nFactorySValue, dblCapacity, ref pnSyousu, bVg7);
		}


		/// <summary>
		/// Copies the ref arguments into locals and passes their addresses, because Get_Haba takes
		/// pointers. Since they are never null, every guarded conversion branch in the tables runs.
		/// The results are copied back into the ref parameters.
		/// </summary>
		public static unsafe double getHaba(ushort nData_Syu,
									ushort nMoto_Data1, ref double pdrSaki_Data1,
									double drMoto_Data2, ref ushort pnSaki_Data2,
									ref ushort pwZokusei,
									bool bHaba, ref char pszOutVal,
									double dblMaxFrequency, int nFactorySValue,
									double dblCapacity, ref int pnSyousu,
									bool bVg7)
		{
			double drSaki_Data1 = pdrSaki_Data1;
			ushort value_Saki_Data2 = pnSaki_Data2;
			ushort wInvZokusei = pwZokusei;
			char szOutVal = pszOutVal;
			int nSyousu = pnSyousu;

			// Created only to run an instance table; only isVG7 is set on it.
			var funCodeSet = new Dialog_FuncCodeSetWide();
			funCodeSet.isVG7 = bVg7;
			double r = funCodeSet.Get_Haba(nData_Syu, nMoto_Data1, &drSaki_Data1, drMoto_Data2, &value_Saki_Data2,
							&wInvZokusei, bHaba, &szOutVal, dblMaxFrequency, nFactorySValue, dblCapacity, &nSyousu);

			pdrSaki_Data1 = drSaki_Data1;
			pnSaki_Data2 = value_Saki_Data2;
			pwZokusei= wInvZokusei;
			pszOutVal= szOutVal;
			pnSyousu = nSyousu;

			return r;
		}

		/// <summary>
		/// VGx機種の判定に応じて分岐する
		/// </summary>
		/// <param name="nData_Syu"></param>
		/// <param name="nMoto_Data1"></param>
		/// <param name="pdrSaki_Data1"></param>
		/// <param name="drMoto_Data2"></param>
		/// <param name="pnSaki_Data2"></param>
		/// <param name="pwZokusei"></param>
		/// <param name="bHaba"></param>
		/// <param name="pszOutVal"></param>
		/// <param name="dblMaxFrequency"></param>
		/// <param name="nFactorySValue"></param>
		/// <param name="dblCapacity"></param>
		/// <param name="nSyousu"></param>
		/// <returns></returns>
		private unsafe double Get_Haba(ushort nData_Syu,
									ushort nMoto_Data1, double* pdrSaki_Data1,
									double drMoto_Data2, ushort* pnSaki_Data2,
									ushort* pwZokusei,
									bool bHaba, char* pszOutVal,
									double dblMaxFrequency, int nFactorySValue,
									double dblCapacity, int* nSyousu)
		{
			// The step table depends only on isVG7; the other fields of the instance are not read.
			if (isVG7)
			{
				return Get_Haba_VG7(nData_Syu, nMoto_Data1, pdrSaki_Data1,
					drMoto_Data2, pnSaki_Data2, pwZokusei,
					bHaba, pszOutVal, dblMaxFrequency, nFactorySValue, dblCapacity, nSyousu);
			}
			else
			{
				return Get_Haba_MEGA(nData_Syu, nMoto_Data1, pdrSaki_Data1,
					drMoto_Data2, pnSaki_Data2, pwZokusei,
					bHaba, pszOutVal, dblMaxFrequency, nFactorySValue, dblCapacity, nSyousu);
			}
		}

		/// <summary>
		/// VG7 での上下制限(増減)
		/// </summary>
		/// <param name="nData_Syu"></param>
		/// <param name="nMoto_Data1"></param>
		/// <param name="pdrSaki_Data1"></param>
		/// <param name="drMoto_Data2"></param>
		/// <param name="pnSaki_Data2"></param>
		/// <param name="pwZokusei"></param>
		/// <param name="bHaba"></param>
		/// <param name="pszOutVal"></param>
		/// <param name="dblMaxFrequency"></param>
		/// <param name="nFactorySValue"></param>
		/// <param name="dblCapacity"></param>
		/// <param name="nSyousu"></param>
		/// <returns></returns>
		private unsafe double Get_Haba_VG7(ushort nData_Syu,
									ushort nMoto_Data1, double* pdrSaki_Data1,
									double drMoto_Data2, ushort* pnSaki_Data2,
									ushort* pwZokusei,
									bool bHaba, char* pszOutVal,
									double dblMaxFrequency, int nFactorySValue,
									double dblCapacity, int* nSyousu)
		{
			// Returns the step for the attribute and writes the decimal places to nSyousu[0]. For
			// attributes that read drMoto_Data2, the step depends on the current magnitude.
			double Haba = 0;
			int nR_Syousu = *nSyousu;
			char[] szOutVal = new char[10];

			// Only the low byte of nData_Syu selects the attribute.
			int wZokusei = nData_Syu & 0xFF;   //属性部分取出し

			switch (wZokusei)
			{
				case 2:
				case 6:
				case 25:    // SF変換
					Haba = 0.1;
					nSyousu[0] = 1;
					break;
				case 3:
				case 7:
				case 85:
					Haba = 0.01;
					nSyousu[0] = 2;
					break;
				case 4:
				case 8:
					Haba = 0.001;
					nSyousu[0] = 3;
					break;
				case 1:
					Haba = 2;
					nSyousu[0] = 0;
					break;

				// The step grows with the magnitude: below 10 it is 0.01, below 100 it is 0.1,
				// below 1000 it is 1, and 10 above that. At an exact boundary, bHaba decides the
				// side. For negative values, bHaba true keeps the finer step (-10 gives 0.01). For
				// positive values, bHaba false keeps it (10 gives 0.01, but 0.1 when bHaba is
				// true).
				case 12:     //G0-69
					if (drMoto_Data2 < 0)
					{
						Haba = 0.01;
						nSyousu[0] = 0;
						if (Math.Abs(drMoto_Data2) < 10
							|| (Math.Abs(drMoto_Data2) == 10 && bHaba == true))
						{
							Haba = 0.01;
							nSyousu[0] = 2;
						}
						else if (Math.Abs(drMoto_Data2) < 100
							|| (Math.Abs((double)drMoto_Data2) == 100 && bHaba == true))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else if (Math.Abs(drMoto_Data2) < 1000
							|| (Math.Abs((double)drMoto_Data2) == 1000 && bHaba == true))
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
						else
						{
							Haba = 10;
							nSyousu[0] = 0;
						}
					}
					else
					{
						Haba = 0.01;
						nSyousu[0] = 0;
						if (drMoto_Data2 < 10 || (drMoto_Data2 == 10 && bHaba == false))
						{
							Haba = 0.01;
							nSyousu[0] = 2;
						}
						else if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && bHaba == false))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && bHaba == false))
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
						else
						{
							Haba = 10;
							nSyousu[0] = 0;
						}
					}
					break;

				// Same pattern with boundaries 100, 1000 and 10000. Without a pnSaki_Data2
				// pointer, the step stays 0.01 with 0 places.
				case 13:     //G0-32,34
					Haba = 0.01;
					nSyousu[0] = 0;
					if (pnSaki_Data2 != null)
					{
						if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && bHaba == false))
						{
							Haba = 0.01;
							nSyousu[0] = 2;
						}
						else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && bHaba == false))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && bHaba == false))
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
						else
						{
							Haba = 10;
							nSyousu[0] = 0;
						}
					}
					break;
				case 31:     //G1-68
					Haba = 0.1;
					nSyousu[0] = 1;
					break;

				//拡張式９２の処理
				case 101:
					Haba = 0.001;
					nSyousu[0] = 0;

					if (pdrSaki_Data1 != null)
					{
						pdrSaki_Data1[0] = nMoto_Data1 & 0x3FFF;
						switch ((nMoto_Data1 & 0xc000) >> 14)
						{
							case 0:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.001;
								nSyousu[0] = 3;
								Haba = 0.001;
								break;
							case 1:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.01;
								nSyousu[0] = 2;
								Haba = 0.01;
								break;
							case 2:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.1;
								nSyousu[0] = 1;
								Haba = 0.1;
								break;
							case 3:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 1;
								nSyousu[0] = 0;
								Haba = 1;
								break;
							default:
								break;
						}
					}

					if (pnSaki_Data2 != null)
					{
						if (drMoto_Data2 < 10 || (drMoto_Data2 == 10 && bHaba == false))
						{
							Haba = 0.001;
							nSyousu[0] = 3;
						}
						else if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && bHaba == false))
						{
							Haba = 0.01;
							nSyousu[0] = 2;
						}
						else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && bHaba == false))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
					}
					break;

				// Any attribute not listed steps by 1 with no decimals.
				default:
					Haba = 1;
					nSyousu[0] = 0;
					break;
			}

			return Haba;
		}


		/// <summary>
		/// VGn での上下制限(増減)を返す
		/// </summary>
		/// <param name="nData_Syu"></param>
		/// <param name="nMoto_Data1"></param>
		/// <param name="pdrSaki_Data1"></param>
		/// <param name="drMoto_Data2"></param>
		/// <param name="pnSaki_Data2"></param>
		/// <param name="pwZokusei"></param>
		/// <param name="bHaba"></param>
		/// <param name="pszOutVal"></param>
		/// <param name="dblMaxFrequency"></param>
		/// <param name="nFactorySValue"></param>
		/// <param name="dblCapacity"></param>
		/// <param name="nSyousu"></param>
		/// <returns></returns>
		private unsafe double Get_Haba_MEGA(ushort nData_Syu,
									ushort nMoto_Data1, double* pdrSaki_Data1,
									double drMoto_Data2, ushort* pnSaki_Data2,
									ushort* pwZokusei,
									bool bHaba, char* pszOutVal,
									double dblMaxFrequency, int nFactorySValue,
									double dblCapacity, int* nSyousu)
		{
			double Haba = 0;
			int nR_Syousu = *nSyousu;
			char[] szOutVal = new char[10];

			// Same contract as Get_Haba_VG7, with the MEGA table of attribute codes.
			int wZokusei = nData_Syu & 0xFF;   //属性部分取出し

			switch (wZokusei)
			{
				case 1:
				case 20:
				case 28:
				case 33:
				case 35:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				case 3:
					Haba = 0.1;
					nSyousu[0] = 1;
					break;
				case 5:
					Haba = 0.01;
					nSyousu[0] = 2;
					break;
				case 7:
					Haba = 0.001;
					nSyousu[0] = 3;
					break;
				case 9:
					Haba = 2;
					nSyousu[0] = 0;
					break;
				// The step depends on the maximum frequency instead of the value: 0.01 up to 600,
				// otherwise 0.1.
				case 22:     //G0-69
					if (dblMaxFrequency <= 600)
					{
						Haba = 0.01d;
						nSyousu[0] = 2;
					}
					else
					{
						Haba = 0.1d;
						nSyousu[0] = 1;
					}
					break;

				case 2:
				case 29:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				case 4:
					Haba = 0.1;
					nSyousu[0] = 1;
					break;
				case 6:
					Haba = 0.01;
					nSyousu[0] = 2;
					break;
				case 8:
					Haba = 0.001;
					nSyousu[0] = 3;
					break;
				case 10:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				// The word uses the 11/25 format: above 60000 it means whole units, otherwise
				// hundredths. The step follows the place count, 1 for 0 places and 0.01 for 2. For
				// example 700.7 gives 60700, so step 1; 12.34 gives 1234, so step 0.01.
				case 11:
				case 25:
					if (pdrSaki_Data1 != null)
					{
						pdrSaki_Data1[0] = Fmt11_25Exchange_Dbl(nMoto_Data1);
						nSyousu[0] = Fmt11_25Exchange_Keta(nMoto_Data1, bHaba);
					}
					if (pnSaki_Data2 != null)
					{
						pnSaki_Data2[0] = Fmt11_25Exchange_Word(drMoto_Data2);
						nSyousu[0] = Fmt11_25Exchange_Keta(pnSaki_Data2[0], bHaba);
					}

					if (nSyousu[0] == 0)
					{
						Haba = 1;
					}
					else
					{
						Haba = 0.01;
					}
					break;
				// Non-negative ranges are tested before negative ones. For example, -50 fails the
				// first three tests and gets 0.1 with 1 place. At 1000 with bHaba true, no range
				// matches, so the step becomes 10.
				case 12:
					Haba = 0.01;
					nSyousu[0] = 0;
					if ((drMoto_Data2 >= 0 && drMoto_Data2 < 10) || (drMoto_Data2 == 10 && bHaba == false))
					{
						Haba = 0.01;
						nSyousu[0] = 2;
					}
					else if ((drMoto_Data2 >= 0 && drMoto_Data2 < 100) || (drMoto_Data2 == 100 && bHaba == false))
					{
						Haba = 0.1;
						nSyousu[0] = 1;
					}
					else if ((drMoto_Data2 >= 0 && drMoto_Data2 < 1000) || (drMoto_Data2 == 1000 && bHaba == false))
					{
						Haba = 1;
						nSyousu[0] = 0;
					}
					else if ((drMoto_Data2 < 0 && drMoto_Data2 > -10) || (drMoto_Data2 == -10 && bHaba == true))
					{
						Haba = 0.01;
						nSyousu[0] = 2;
					}
					else if ((drMoto_Data2 < 0 && drMoto_Data2 > -100) || (drMoto_Data2 == -100 && bHaba == true))
					{
						Haba = 0.1;
						nSyousu[0] = 1;
					}
					else if ((drMoto_Data2 < 0 && drMoto_Data2 > -1000) || (drMoto_Data2 == -1000 && bHaba == true))
					{
						Haba = 1;
						nSyousu[0] = 0;
					}
					else
					{
						Haba = 10;
						nSyousu[0] = 0;
					}
					break;
				case 13:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				case 14:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				case 15:
				case 16:
				case 17:
				case 18:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				case 19:
					Haba = 0.01;
					nSyousu[0] = 0;
					break;
				case 21:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				case 23:
					Haba = 0.01;
					nSyousu[0] = 2;
					break;
				case 24:
					Haba = 0.01;
					nSyousu[0] = 0;
					// Without a pnSaki_Data2 pointer, the step stays 0.01 with 0 places.
					if (pnSaki_Data2 != null)
					{
						if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && bHaba == false))
						{
							Haba = 0.01;
							nSyousu[0] = 2;
						}
						else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && bHaba == false))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && bHaba == false))
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
						else
						{
							Haba = 10;
							nSyousu[0] = 0;
						}
					}
					break;
				case 26:
				case 27:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				// The scale bits map 0 to 3 onto 0.01, 0.1, 1 and 10. Scales 2 and 3 leave the
				// places at the 0 set above. The drMoto_Data2 block then sets the final step.
				case 37:     //G0-23
					Haba = 0.01;
					nSyousu[0] = 0;
					if (pdrSaki_Data1 != null)
					{
						pdrSaki_Data1[0] = nMoto_Data1 & 0x3FFF;
						switch ((nMoto_Data1 & 0xc000) >> 14)
						{
							case 0:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.01;
								nSyousu[0] = 2;
								Haba = 0.01;
								break;
							case 1:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.1;
								nSyousu[0] = 1;
								Haba = 0.1;
								break;
							case 2:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 1;
								Haba = 1;
								break;
							case 3:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 10;
								Haba = 10;
								break;
							default:
								break;
						}
					}

					if (pnSaki_Data2 != null)
					{
						if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && bHaba == false))
						{
							Haba = 0.01;
							nSyousu[0] = 2;
						}
						else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && bHaba == false))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && bHaba == false))
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
						else
						{
							Haba = 10;
							nSyousu[0] = 0;
						}
					}
					break;

				// Each of these attributes steps by 1 with no decimals.
				case 40:
				case 41:
				case 42:
				case 43:
				case 44:
				case 60:
				case 61:
				case 62:
				case 63:
				case 64:
				case 0x5f:
					Haba = 1d;
					nSyousu[0] = 0;
					break;
				// Same scale decoding and boundaries 10, 100 and 1000 as VG7 attribute 101.
				case 45:     //G0-25
					Haba = 0.001;
					nSyousu[0] = 0;
					if (pdrSaki_Data1 != null)
					{
						pdrSaki_Data1[0] = nMoto_Data1 & 0x3FFF;
						switch ((nMoto_Data1 & 0xc000) >> 14)
						{
							case 0:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.001;
								nSyousu[0] = 3;
								Haba = 0.001;
								break;
							case 1:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.01;
								nSyousu[0] = 2;
								Haba = 0.01;
								break;
							case 2:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.1;
								nSyousu[0] = 1;
								Haba = 0.1;
								break;
							case 3:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 1;
								nSyousu[0] = 0;
								Haba = 1;
								break;
							default:
								break;
						}
					}

					if (pnSaki_Data2 != null)
					{
						if (drMoto_Data2 < 10 || (drMoto_Data2 == 10 && bHaba == false))
						{
							Haba = 0.001;
							nSyousu[0] = 3;
						}
						else if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && bHaba == false))
						{
							Haba = 0.01;
							nSyousu[0] = 2;
						}
						else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && bHaba == false))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
					}
					break;
				// The scales are 0.1, 1, 10 and 100. The boundaries from drMoto_Data2 are 1000,
				// 10000 and 100000, and every step above 0.1 has 0 places.
				case 93:     //G0-19,37
					Haba = 0.1;
					nSyousu[0] = 0;
					if (pdrSaki_Data1 != null)
					{
						pdrSaki_Data1[0] = nMoto_Data1 & 0x3FFF;
						switch ((nMoto_Data1 & 0xc000) >> 14)
						{
							case 0:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 0.1;
								nSyousu[0] = 1;
								Haba = 0.1;
								break;
							case 1:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 1;
								nSyousu[0] = 0;
								Haba = 1;
								break;
							case 2:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 10;
								nSyousu[0] = 0;
								Haba = 10;
								break;
							case 3:
								pdrSaki_Data1[0] = pdrSaki_Data1[0] * 100;
								nSyousu[0] = 0;
								Haba = 100;
								break;
							default:
								break;
						}
					}

					if (pnSaki_Data2 != null)
					{
						if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && bHaba == false))
						{
							Haba = 0.1;
							nSyousu[0] = 1;
						}
						else if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && bHaba == false))
						{
							Haba = 1;
							nSyousu[0] = 0;
						}
						else if (drMoto_Data2 < 100000 || (drMoto_Data2 == 100000 && bHaba == false))
						{
							Haba = 10;
							nSyousu[0] = 0;
						}
						else
						{
							Haba = 100;
							nSyousu[0] = 0;
						}
					}
					break;
				case 125:
				case 126:
				case 127:
					Haba = 1;
					nSyousu[0] = 0;
					break;
				default:
					Haba = 1;
					nSyousu[0] = 0;
					break;
			}

			return Haba;
		}


		/// <summary>
		/// Both numeric boxes use this handler, so Enter in either one runs the OK check.
		/// </summary>
		private void FuncCodeSet_SpinBox_KeyDown(object sender, KeyEventArgs e)
		{
			//
			//エンターが押されたらOKボタンが押されたことにする
			//
			if (e.KeyCode == Keys.Enter)
			{
				button_OK_Click(sender, e);
			}
		}

		private void FuncCodeSet_SpinBox_Leave(object sender, EventArgs e)
		{
			NumericUpDown ndNow = (NumericUpDown)sender;
		}

		//11,25フォーマット用変換
		internal static double Fmt11_25Exchange_Dbl(ushort inWord)
		{
			// Decodes a word in the 11/25 format: 60700 gives 700 and 1234 gives 12.34. Exactly
			// 60000 takes the hundredths branch and gives 600.
			double retDbl = 0;
			if (inWord > 60000)
			{
				retDbl = inWord - 60000d;
			}
			else
			{
				retDbl = inWord / 100d;
			}
			return retDbl;
		}

		/// <summary>
		/// Inverse of Fmt11_25Exchange_Dbl. Hundredths are rounded half away from zero, so 12.345
		/// gives 1235.
		/// </summary>
		internal static ushort Fmt11_25Exchange_Word(double inDouble)
		{
			ushort retWord = 0;
			// From 600.005 up, the value is stored as 60000 plus its whole part, for example 700.7
			// gives 60700. Below that it is stored as hundredths rounded to the nearest.
			if (inDouble >= 600.005)
			{
				retWord = (ushort)(60000u + (uint)inDouble);
			}
			else
			{
				retWord = (ushort)Math.Round(inDouble * 100d, MidpointRounding.AwayFromZero);
			}
			return retWord;
		}

		/// <summary>
		/// Gives the decimal places for an 11/25 word: 0 for whole units, 2 for hundredths. At
		/// exactly 60000 (600.00) both forms meet, and inUpAction picks 0 when true and 2 when
		/// false.
		/// </summary>
		internal static int Fmt11_25Exchange_Keta(ushort inWord, bool inUpAction)
		{
			int retInt = 0;

			if (inWord == 60000)
			{
				if (inUpAction == true)
				{
					retInt = 0;
				}
				else
				{
					retInt = 2;
				}
			}
			else if (inWord > 60000)
			{
				retInt = 0;
			}
			else
			{
				retInt = 2;
			}
			return retInt;
		}

		/// <summary>
		/// テキストの変更通知
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtDecValue_KeyPress(object sender, KeyPressEventArgs e)
		{
			//
			//backspace許可
			//バックスペースの場合にPasteが起きる場合があるため、抑止
			if (e.KeyChar == 8)
			{
				// Character 8 (backspace) is let through unchanged.
				return;
			}

			String sValue = txtDecValue.Text;

			//先頭はマイナス可
			if (e.KeyChar == '-')
			{
				// The minus sign is accepted at any caret position; the control's own parsing
				// handles where it lands.
				return;
			}
			else if (e.KeyChar < '0' || '9' < e.KeyChar)
			{
				// Any other key that is not a digit is marked handled, so it never reaches the
				// text.
				e.Handled = true;
			}
		}

		/// <summary>
		/// テキストの変更通知
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtDecValue_TextChanged(object sender, EventArgs e)
		{
			//
			//１６進数に変換して右半分をHexText、左半分をDecimalTextにわけてマスキングする。
			//
			int dataInt = Convert.ToInt32(txtDecValue.Value);

			// This runs on ValueChanged. In hex mode the eight hex digits are split into two
			// 16-bit halves. For example -1 gives "FFFFFFFF", so the labels read "FFFF" and "FFFF
			// H", ValueHi is -1 and ValueLo is 65535.
			if (hex_flg)
			{
				//４バイトの０埋め
				hex32 = dataInt.ToString("X8");

				//上位ワードの表示
				this.lblValueHi.Text = Convert.ToInt16(hex32.Substring(0, 4), 16).ToString("X").PadLeft(4, '0');

				//下位ワードの表示
				this.lblValueLo.Text = Convert.ToUInt16(hex32.Substring(4, 4), 16).ToString("X").PadLeft(4, '0') + " H";

				ValueHi = Convert.ToDouble(Convert.ToInt16(hex32.Substring(0, 4), 16));
				ValueLo = Convert.ToDouble(Convert.ToUInt16(hex32.Substring(4, 4), 16));
			}
			else
			{
				//８桁の０埋め
				String hex = Math.Abs((long)dataInt).ToString().PadLeft(8, '0');

				// The value is widened to long before Math.Abs so that Int32.MinValue does not
				// overflow. Padded to eight decimal digits, the first four form the high word,
				// signed by the value, and the next four the low word. For example 70012 gives
				// "00070012", so 7 and 12, and -123456 gives -12 and 3456.
				ValueHi = Convert.ToDouble(Math.Sign(dataInt) * Convert.ToInt16(hex.Substring(0, 4)));
				ValueLo = Convert.ToDouble(Convert.ToUInt16(hex.Substring(4, 4)));

				// With a nonzero high word, its label is cleared and the low label is padded to
				// four digits (70012 shows "0012"). Otherwise both labels show plain numbers (12
				// shows "0" and "12").
				if (ValueHi != 0)
				{
					lblValueHi.Text = "";
					lblValueLo.Text = ValueLo.ToString().PadLeft(4, '0');
				}
				else
				{
					lblValueHi.Text = ValueHi.ToString();
					lblValueLo.Text = ValueLo.ToString();
				}
			}

		}

		/// <summary>
		/// 特別値の設定・取得用管理クラス
		/// </summary>
		public class SpecialValue : object
		{
			/// <summary>
			/// A display text paired with the number it stands for. SetCheckStyle uses "-0" with
			/// -0.1.
			/// </summary>
			protected double m_SpecialValue;	// 値は中身の変数。m_SpecialValue で設定・取得する
			protected string m_SpecialString = "";	// 値に対する文字列

			public SpecialValue(string inStrVal, double inInVal)
			{
				m_SpecialString = inStrVal;
				m_SpecialValue = inInVal;
			}

			/// <summary>
			/// Copy constructor: the new object takes the text and the number from aRefClass.
			/// </summary>
			public SpecialValue(SpecialValue aRefClass)
			{
				m_SpecialString = aRefClass.m_SpecialString;
				m_SpecialValue = aRefClass.m_SpecialValue;
			}

			public string SpecialString
			{
				get
				{
					return m_SpecialString;
				}
				set
				{
					m_SpecialString = value;
				}
			}

			/// <summary>
			/// 特殊文字列に対する値を設定・取得
			/// </summary>
			public double InnerValue
			{
				get
				{
					return m_SpecialValue;
				}
				set
				{
					m_SpecialValue = value;
				}
			}

		}

		/// <summary>
		/// Before each step, the button overrides raise UpDown with the direction, and they skip
		/// the base step if a handler set Handled. The Text override can show a keyword in place of
		/// the number.
		/// </summary>
		public class ExtendedNumericUpDown : NumericUpDown
		{
			public ExtendedNumericUpDown()
			{
			}

			/// <summary>
			/// Down/Up イベント
			/// </summary>
			public event UpDownEventHandler UpDown;

			//ここを変更すると、ボタンのクリックでエラー発生。ダイアログを閉じないと復活しない
			public override void DownButton()
			{
				// A new args object per press, so Handled starts false each time.
				ExtendedNumericUpDown.UpDownEventArgs e =
						new ExtendedNumericUpDown.UpDownEventArgs(false);
				if (UpDown != null)
				{
					UpDown(this, e);
				}

				if (!e.Handled)
				{
					base.DownButton();
				}
			}

			//ここを変更すると、ボタンのクリックでエラー発生。ダイアログを閉じないと復活しない
			public override void UpButton()
			{
				ExtendedNumericUpDown.UpDownEventArgs e =
						new ExtendedNumericUpDown.UpDownEventArgs(true);
				if (UpDown != null)
				{
					UpDown(this, e);
				}

				if (!e.Handled)
				{
					base.UpButton();
				}
			}

			/// <summary>
			/// Attribute passed to Common.IsSignedType when the hex text is parsed or formatted.
			/// The dialog constructor copies wInvZokusei into it.
			/// </summary>
			public ushort wInvCommFormat = 1;       //符号なし通信対応

			/// <summary>
			/// Carries the direction (Up is true for UpButton) and lets a handler cancel the step
			/// through Handled.
			/// </summary>
			public class UpDownEventArgs : EventArgs
			{
				private bool handled = false;   //初期値代入（初期化）をするので、コンストラクタを記述しなくて済む
				private readonly bool up = false;

				internal UpDownEventArgs(bool up)
				{
					this.up = up;
				}

				public bool Handled
				{
					get
					{
						return this.handled;
					}
					set
					{
						this.handled = value;
					}
				}

				public bool Up
				{
					get
					{
						return this.up;
					}
				}
			}
			/// <summary>
			/// Signature of the UpDown event.
			/// </summary>
			public delegate void UpDownEventHandler(object sender, ExtendedNumericUpDown.UpDownEventArgs e);


			/// <summary>
			/// One-shot flags, one per keyword. Assigning a keyword only sets its flag, and the
			/// next assignment shows the keyword in place of whatever was given, then clears that
			/// flag. For example, Text = "OFF" followed by Text = "32767" displays "OFF".
			/// </summary>
			private bool off = false;
			private bool infinit = false;
			private bool test = false;
			private bool auto = false;
			private bool intdbr = false;
			private bool decel = false;
			private bool meas = false;
			private bool inherit = false;
			private bool cont = false;
			private bool onoff = false;

			public override string Text
			{
				get
				{
					return base.Text;
				}
				set
				{
					// In hex mode the keyword flags are skipped. Text without "0x" is parsed into
					// Value, and the displayed text is then rebuilt from Value, signed or unsigned
					// by wInvCommFormat. A parse or format error shows the range warning and
					// writes the string it reached.
					if (this.Hexadecimal)
					{
						string str = value;

						try
						{
							if (str.StartsWith("0x") == false) this.Value = Common.HexToIntValue(str, Common.IsSignedType(wInvCommFormat));

							if (Common.IsSignedType(wInvCommFormat))
							{
								str = Common.GetHexStringSign((int)this.Value);
							}
							else
							{
								str = Common.GetHexString((int)this.Value);
							}
						}
						catch
						{
							Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
						}

						base.Text = str;

						return;
					}

					// Armed flags are checked in a fixed order, off first; the first one found
					// wins.
					if (off == true)
					{
						base.Text = "OFF";
						off = false;
						return;
					}
					if (infinit == true)
					{
						base.Text = "Infinit";
						infinit = false;
						return;
					}
					if (test == true)
					{
						base.Text = "Test";
						test = false;
						return;
					}
					if (auto == true)
					{
						base.Text = "Auto";
						auto = false;
						return;
					}

					if (intdbr == true)
					{
						base.Text = "IntDBR";
						intdbr = false;
						return;
					}
					if (decel == true)
					{
						base.Text = "Decel";
						decel = false;
						return;
					}
					if (meas == true)
					{
						base.Text = "Meas";
						meas = false;
						return;
					}
					if (inherit == true)
					{
						base.Text = "Inherit";
						inherit = false;
						return;
					}
					if (cont == true)
					{
						base.Text = "Cont.";
						cont = false;
						return;
					}
					if (onoff == true)
					{
						base.Text = "On/Off";
						onoff = false;
						return;
					}

					// A keyword is not written now; it only arms its flag for the next assignment.
					if (value == "OFF")
					{
						off = true;
						return;
					}
					if (value == "Infinit")
					{
						infinit = true;
						return;
					}
					if (value == "Test")
					{
						test = true;
						return;
					}
					if (value == "Auto")
					{
						auto = true;
						return;
					}

					if (value == "IntDBR")
					{
						intdbr = true;
						return;
					}
					if (value == "Decel")
					{
						decel = true;
						return;
					}

					if (value == "Meas")
					{
						meas = true;
						return;
					}
					if (value == "Inherit")
					{
						inherit = true;
						return;
					}

					if (value == "Cont.")
					{
						cont = true;
						return;
					}
					if (value == "On/Off")
					{
						onoff = true;
						return;
					}

					// Ordinary text is written as given, and the flags listed below are reset so
					// that an earlier keyword cannot replace a later number.
					base.Text = value;
					off = false;
					infinit = false;
					test = false;
					auto = false;
					decel = false;
					meas = false;
					inherit = false;
					cont = false;
					onoff = false;
				}
			}
		}


	}
}
