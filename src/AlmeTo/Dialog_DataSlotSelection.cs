/*
 * Lets the user pick one copy-area slot from a drop-down list and hands the choice back through
 * the shared WrapFuncCodeCollection and FuncCodeForm. The constructor asks wfc for the enable code
 * of every slot from 1 to GetCopyAreaNum(). It lists only the slots whose code suits the mode:
 * codes 0 or 1 when the mode is 0, and codes 1 or 2 otherwise. On OK, SetUseDataNum stores the
 * chosen zero-based slot with SetCopyDataIndex. In mode 0, a slot with code 1 first asks for
 * confirmation. The outcome is reported to mfcm through Set_DataSelectionflg: 0 for confirmed, 2
 * for declined, 1 for the Cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Class;
using ALRIRIO.Properties;

namespace AlmeTo
{
	public class Dialog_DataSlotSelection : Form
	{
		private int ReadWriteFlg;

		private bool mcusFlg;

		private int CopyFieldNum;

		private FuncCodeForm mfcm;

		private WrapFuncCodeCollection mwfc;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel_Func;

		private Button button_OK;

		private Button button_Cancel;

		private ComboBox comboBox1;

		/// <summary>
		/// Maps each combo-box position to its zero-based slot number, so slot i is stored as i -
		/// 1; it holds ten entries.
		/// </summary>
		private int[] DataNumIndex = new int[10];

		public Dialog_DataSlotSelection(FuncCodeForm fcm, int ReadWritemode, bool cusFlg, WrapFuncCodeCollection wfc)
		{
			InitializeComponent();
			mcusFlg = cusFlg;
			mwfc = wfc;
			mfcm = fcm;
			CopyFieldNum = wfc.GetCopyAreaNum();
			ReadWriteFlg = ReadWritemode;
			int num = 0;
			int num2 = 0;
			int i = 1;
			int num3 = 0;
			// Slots whose code matches neither case of the current mode are skipped, so combo
			// positions and slot numbers can differ; for example, listing only slots 2 and 5 gives
			// DataNumIndex {1, 4}.
			while (i <= CopyFieldNum)
			{
				if (ReadWritemode == 0)
				{
					switch (wfc.GetEnableFuncCode((byte)i, cusFlg))
					{
					case 0:
						comboBox1.Items.Add(Resources.InfoMsg_Data + i + ": " + Resources.InfoMsg_TPDataNull);
						DataNumIndex[num++] = num2;
						break;
					case 1:
						comboBox1.Items.Add(Resources.InfoMsg_Data + i + ": " + wfc.GetModelStr((byte)i));
						DataNumIndex[num++] = num2;
						break;
					}
				}
				else
				{
					switch (wfc.GetEnableFuncCode((byte)i, cusFlg))
					{
					case 1:
						comboBox1.Items.Add(Resources.InfoMsg_Data + i + ": " + wfc.GetModelStr((byte)i));
						DataNumIndex[num++] = num2;
						break;
					case 2:
						comboBox1.Items.Add(Resources.InfoMsg_Data + i + ": " + wfc.GetModelStr((byte)i) + "(" + Resources.InfoMsg_Data_Protected + ")");
						DataNumIndex[num++] = num2;
						break;
					}
				}
				i++;
				// Keeps num2 equal to i - 1 for the next pass: after slot 1 both counters become
				// 1, which is the zero-based index of slot 2.
				num2 = ++num3;
			}
			comboBox1.SelectedIndex = 0;
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult = DialogResult.OK;
				int num = 0;
				if (ReadWriteFlg == 0)
				{
					num = SetUseDataNum();
					if (1 == num)
					{
						// Reached only in mode 0 when the chosen slot's enable code is 1; the slot
						// index has already been written to mwfc by SetUseDataNum before the user
						// answers.
						DialogResult dialogResult = Common.dispInfoOKCancel(string.Format(Resources.InfoMsg_WriteData_Updata));
						if (dialogResult == DialogResult.OK)
						{
							num = 0;
							mfcm.Set_DataSelectionflg(0);
						}
						else if (dialogResult == DialogResult.Cancel)
						{
							mfcm.Set_DataSelectionflg(2);
						}
					}
				}
				else
				{
					num = SetUseDataNum();
				}
				// Close is called only when num is 0: in other modes, after a confirmed prompt, or
				// when the slot's code is not 1.
				if (num == 0)
				{
					Close();
				}
			}
			catch
			{
			}
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			try
			{
				// The caller tells Cancel apart from OK by flag 1 on mfcm, not by DialogResult,
				// which is OK on both paths.
				DialogResult = DialogResult.OK;
				mfcm.Set_DataSelectionflg(1);
				Close();
			}
			catch
			{
			}
		}

		private int SetUseDataNum()
		{
			int num = 0;
			int selectedIndex = comboBox1.SelectedIndex;
			if (ReadWriteFlg == 0)
			{
				// DataNumIndex is zero-based while GetEnableFuncCode takes the one-based slot
				// number, hence the +1.
				num = mwfc.GetEnableFuncCode((byte)(DataNumIndex[selectedIndex] + 1), mcusFlg);
				if (1 == num)
				{
					num = 1;
				}
			}
			// Runs in every mode, so the selection reaches mwfc even when the caller later shows
			// the overwrite prompt.
			mwfc.SetCopyDataIndex((byte)DataNumIndex[selectedIndex]);
			return num;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Dialog_DataSlotSelection));
			tableLayoutPanel_Func = new TableLayoutPanel();
			button_OK = new Button();
			button_Cancel = new Button();
			comboBox1 = new ComboBox();
			tableLayoutPanel_Func.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(tableLayoutPanel_Func, "tableLayoutPanel_Func");
			tableLayoutPanel_Func.Controls.Add(button_OK, 1, 0);
			tableLayoutPanel_Func.Controls.Add(button_Cancel, 3, 0);
			tableLayoutPanel_Func.Name = "tableLayoutPanel_Func";
			resources.ApplyResources(button_OK, "button_OK");
			button_OK.Name = "button_OK";
			button_OK.UseVisualStyleBackColor = true;
			button_OK.Click += new EventHandler(button_OK_Click);
			resources.ApplyResources(button_Cancel, "button_Cancel");
			button_Cancel.Name = "button_Cancel";
			button_Cancel.UseVisualStyleBackColor = true;
			button_Cancel.Click += new EventHandler(button_Cancel_Click);
			resources.ApplyResources(comboBox1, "comboBox1");
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.FormattingEnabled = true;
			comboBox1.Name = "comboBox1";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Control;
			Controls.Add(comboBox1);
			Controls.Add(tableLayoutPanel_Func);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Dialog_DataSlotSelection";
			ShowIcon = false;
			ShowInTaskbar = false;
			tableLayoutPanel_Func.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
