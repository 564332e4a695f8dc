/*
 * The property dialog for an input control. The constructor copies the control's Kisyu info, file
 * type, function code and numbers into inoutPropertyControl. OnShown adds the numbers taken by
 * other controls to its DiableFbInOutNoList and initializes it. OK copies the values back only
 * when UpdateData succeeds. The custom-logic checkbox is enabled only while the number text parses
 * into 4000–5999.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
	public class CustomizableLogicInputPropertyDialog : CustomizableLogicInOutPropertyDialog
	{
		private IContainer components;

		private Button button_Cancel;

		private Button button_OK;

		private CustomizableLogicInOutPropertyControl inoutPropertyControl;

		private Label label_Input;

		private CheckBox checkBox_CustomizeLogicSignal;

		public CustomizableLogicInputPropertyDialog(CustomizableLogicInOutControl control, CustomizableLogicInOutSetting.FileTypes eFileType, int nFbInOutCount)
			: base(control)
		{
			InitializeComponent();
			// These values are set before OnShown calls Initialize, which runs against them.
			inoutPropertyControl.KisyuInfo = m_control.InverterInfo.Kisyu;
			inoutPropertyControl.FileType = eFileType;
			inoutPropertyControl.FbInOutCount = nFbInOutCount;
			inoutPropertyControl.FunctionCode = m_control.FunctionCode;
			inoutPropertyControl.InOutNo = m_control.InOutNo;
			inoutPropertyControl.FbInOutNo = m_control.FbInOutNo;
			inoutPropertyControl.TextBoxName.TextChanged += TextBoxName_TextChanged;
			checkBox_CustomizeLogicSignal.Checked = m_control.IsCustomizeLogicSignal;
		}

		/// <summary>
		/// Non-numeric or empty text leaves no at -1 and returns false. For example, "4999" gives
		/// true, while "6000" and "abc" give false.
		/// </summary>
		private bool IsECodeAccess(string signalNo)
		{
			int no = -1;
			if (int.TryParse(signalNo, out var _))
			{
				no = int.Parse(signalNo);
			}
			if (4000 <= no && no < 6000)
			{
				return true;
			}
			return false;
		}

		protected override void UpdateUIMask()
		{
			base.UpdateUIMask();
			inoutPropertyControl.ReadOnly = ReadOnly;
			button_OK.Enabled = !ReadOnly;
		}

		protected override void OnShown(EventArgs e)
		{
			// This runs at show time because the constructor never receives
			// FbInOutControlDictionary. The caller assigns it through the property after
			// construction.
			inoutPropertyControl.DiableFbInOutNoList.AddRange(GetUsedFbInOutNoList());
			inoutPropertyControl.Initialize();
			inoutPropertyControl.Focus();
			base.OnShown(e);
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			if (inoutPropertyControl.UpdateData())
			{
				m_control.InOutNo = inoutPropertyControl.InOutNo;
				m_control.FbInOutNo = inoutPropertyControl.FbInOutNo;
				// The flag is stored as true only if the saved number is in range and the box is
				// ticked. For example, "4500" ticked gives true, and "3000" ticked gives false.
				m_control.IsCustomizeLogicSignal = IsECodeAccess(m_control.InOutNo) && checkBox_CustomizeLogicSignal.Checked;
				base.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void TextBoxName_TextChanged(object sender, EventArgs e)
		{
			// The enabled state is recomputed from TextBoxNo's text each time the name text
			// changes.
			checkBox_CustomizeLogicSignal.Enabled = IsECodeAccess(this.inoutPropertyControl.TextBoxNo.Text);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicInputPropertyDialog));
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.inoutPropertyControl = new ALRIRIO.CustomizableLogicInOutPropertyControl();
			this.label_Input = new System.Windows.Forms.Label();
			this.checkBox_CustomizeLogicSignal = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.Name = "button_OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			this.inoutPropertyControl.FbInOutCount = 0;
			this.inoutPropertyControl.FbInOutNo = 0;
			this.inoutPropertyControl.FileType = ALRIRIO.CustomizableLogicInOutSetting.FileTypes.StepInput;
			this.inoutPropertyControl.FunctionCode = "";
			this.inoutPropertyControl.InOutNo = "";
			this.inoutPropertyControl.KisyuInfo = null;
			resources.ApplyResources(this.inoutPropertyControl, "inoutPropertyControl");
			this.inoutPropertyControl.Name = "inoutPropertyControl";
			this.inoutPropertyControl.ReadOnly = false;
			resources.ApplyResources(this.label_Input, "label_Input");
			this.label_Input.Name = "label_Input";
			resources.ApplyResources(this.checkBox_CustomizeLogicSignal, "checkBox_CustomizeLogicSignal");
			this.checkBox_CustomizeLogicSignal.Name = "checkBox_CustomizeLogicSignal";
			this.checkBox_CustomizeLogicSignal.UseVisualStyleBackColor = true;
			this.AcceptButton = this.button_OK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.Controls.Add(this.checkBox_CustomizeLogicSignal);
			this.Controls.Add(this.label_Input);
			this.Controls.Add(this.inoutPropertyControl);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizableLogicInputPropertyDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
