/*
 * Edits the output-side settings of one customizable logic in-out symbol. The constructor copies
 * the control's numbers, output selection and digital/analog terminal indexes into the form.
 * OnShown then prepares the shared property control and the selection menu. OK writes everything
 * back only after the property control's own check passes. The output selection and its fixed flag
 * live in two fields as a working copy: the context menu changes them and UpdateData shows them,
 * so Cancel leaves the control untouched. The digital and analog check boxes exclude each other
 * through their CheckedChanged handlers.
 */
using CustomControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// [Vget/W707]カスタマイズ入出力シンボルプロパティダイアログ（出力用）
    /// </summary>
    public class CustomizableLogicOutputPropertyDialog
        : CustomizableLogicInOutPropertyDialog
    {
        /// <summary>
        /// Passed to the selection menu in OnShown, where it is replaced by the ini's MaxTerms
        /// whenever KisyuIni exists.
        /// </summary>
        private int m_nMaxOutputTerms = 10; // Ini未使用時は10をセット
        #region 表示部品
        private CustomizableLogicOutputSelectionContextMenuStrip contextMenuStrip;
        #endregion

        /// <summary>
        /// Working copy of the output selection. 0 means none chosen, which blanks the Cl and
        /// function code boxes and disables the fixed check box.
        /// </summary>
        private int m_nOutputSelection;
        /// <summary>
        /// Working copy of the fixed flag, shown through checkBox_SelectFixed by UpdateData. OK
        /// stores the check box as the user left it, not this field.
        /// </summary>
        private bool m_bOutputSelectionFixed;

        public CustomizableLogicOutputPropertyDialog(CustomizableLogicInOutControl control, CustomizableLogicInOutSetting.FileTypes eFileType, int nFbInOutCount)
            : base(control)
        {
            this.InitializeComponent();

            // These values must be in place before OnShown calls the property control's
            // Initialize.
            this.inoutPropertyControl.KisyuInfo = this.m_control.InverterInfo.Kisyu;
            this.inoutPropertyControl.FileType = eFileType;
            this.inoutPropertyControl.FbInOutCount = nFbInOutCount;
            this.inoutPropertyControl.InOutNo = this.m_control.InOutNo;
            this.inoutPropertyControl.FbInOutNo = this.m_control.FbInOutNo;
            this.m_nOutputSelection = this.m_control.OutputSelection;
            this.m_bOutputSelectionFixed = this.m_control.IsOutputSelectionFixed;

            // The handlers are attached before the check boxes are set below, so the initial
            // assignments already apply the mutual exclusion. If both stored indexes are 0 or
            // more, checking analog clears digital, so only the analog index survives OK.
            this.checkBox_SettingDigital.CheckedChanged += this.CheckBox_SettingDigital_CheckedChanged;
            this.checkBox_SettingAnalog.CheckedChanged += this.CheckBox_SettingAnalog_CheckedChanged;
            //機種共通ファイルが無い場合はUIが無効になっているので問題無し。
            this.comboBox_Digital.DataSource = this.m_control.KisyuIni.DigitalList;
            this.comboBox_Analog.DataSource = this.m_control.KisyuIni.AnalogList;
            if (this.m_control.DigitalOutIndex >= 0)
            {
                this.comboBox_Digital.SelectedIndex = this.m_control.DigitalOutIndex;
                this.checkBox_SettingDigital.Checked = true;
            }
            else
            {
                this.comboBox_Digital.SelectedIndex = -1;
                this.checkBox_SettingDigital.Checked = false;
            }
            if (this.m_control.AnalogOutIndex >= 0)
            {
                this.comboBox_Analog.SelectedIndex = this.m_control.AnalogOutIndex;
                this.checkBox_SettingAnalog.Checked = true;
            }
            else
            {
                this.comboBox_Analog.SelectedIndex = -1;
                this.checkBox_SettingAnalog.Checked = false;
            }
            // Syncs the combos explicitly, because the handlers only run when Checked actually
            // changes, and a box that stays unchecked would leave its combo enabled.
            this.comboBox_Digital.Enabled = this.checkBox_SettingDigital.Checked;
            this.comboBox_Analog.Enabled = this.checkBox_SettingAnalog.Checked;
        }

        /// <summary>
        /// Enables the digital combo with its box, and forces analog off when digital becomes
        /// checked; unchecking digital leaves analog alone. Example: analog is checked and the user
        /// checks digital, so analog becomes false, and the analog handler then keeps digital true.
        /// </summary>
        private void CheckBox_SettingDigital_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBox_Digital.Enabled = this.checkBox_SettingDigital.Checked;
            this.checkBox_SettingAnalog.Checked = this.checkBox_SettingAnalog.Checked && !this.checkBox_SettingDigital.Checked;
        }
        private void CheckBox_SettingAnalog_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBox_Analog.Enabled = this.checkBox_SettingAnalog.Checked;
            this.checkBox_SettingDigital.Checked = this.checkBox_SettingDigital.Checked && !this.checkBox_SettingAnalog.Checked;
        }

        #region 更新
        /// <summary>
        /// The fixed check box is enabled only when the working selection is not 0.
        /// </summary>
        protected override void UpdateUIMask()
        {
            this.inoutPropertyControl.ReadOnly = this.ReadOnly;
            this.button_OK.Enabled = !this.ReadOnly;
            if (this.m_nOutputSelection == 0)
            {
                this.checkBox_SelectFixed.Enabled = false;
            }
            else
            {
                this.checkBox_SelectFixed.Enabled = true;
            }
        }

        /// <summary>
        /// 画面の表示
        /// </summary>
        private void UpdateData()
        {
            // 出力設定情報
            CustomizableLogicOutputOperationOutput outputSetting = CustomizableLogicGlobal.GetOutputSetting(this.m_control.StepNo);

            // So番号、Output出力機能番号
            if (0 < this.m_control.StepNo && outputSetting != null)
            {
                // The So text needs both a positive step number and a stored output setting;
                // otherwise the box is emptied.
                this.textBox_So.Text = string.Format(
                    CustomizableLogicResources.Output_SoWithNo_Format,
                    outputSetting.U71No,
                    this.m_control.StepNo);
            }
            else
            {
                this.textBox_So.Text = string.Empty;
            }

            // Cl出力機能番号
            if (0 < this.m_nOutputSelection)
            {
                // Example: selection 3 is formatted into OutputSelection_Cl_Format, while 0 shows
                // the empty function code text.
                this.textBox_Cl.Text = string.Format(
                    CustomizableLogicResources.OutputSelection_Cl_Format,
                    this.m_nOutputSelection);
            }
            else
            {
                this.textBox_Cl.Text = CustomizableLogicResources.Property_FunctionCodeEmpty;
            }

            // xxFunctionCode、入出力機能番号のテキストボックス設定
            if (this.m_control.KisyuIni != null && 0 < this.m_nOutputSelection)
            {
                // The function code pair is looked up by the working selection. The U81 code goes
                // to the property control, which shows it after UpdateFunctionCode below.
                CustomizableLogicOutputFunctionCode functionCode =
                    this.m_control.KisyuIni.OutputFunctionCodeGroup.GetFunctionCode(this.m_nOutputSelection);

                this.textBox_U71FunctionCode.Text = functionCode.U71FunctionCode;
                this.inoutPropertyControl.FunctionCode = functionCode.U81FunctionCode;
            }
            else
            {
                this.textBox_U71FunctionCode.Text = CustomizableLogicResources.Property_FunctionCodeEmpty;
                this.inoutPropertyControl.FunctionCode = CustomizableLogicResources.Property_FunctionCodeEmpty;
            }
            this.inoutPropertyControl.UpdateFunctionCode();

            // Overwrites the user's tick, so picking a menu item resets the box to the flag that
            // choice implies.
            this.checkBox_SelectFixed.Checked = this.m_bOutputSelectionFixed;

            //共通FBの場合、出力機能選択設定は変更不可
            if (this.m_control.IsInMasterFB)
            {
                this.button_Select.Enabled = false;
                this.checkBox_SelectFixed.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Adds the used FbInOut numbers to the disabled list before Initialize so that it can
        /// exclude them. The menu is built next, and UpdateData fills the boxes last.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            this.inoutPropertyControl.DiableFbInOutNoList.AddRange(this.GetUsedFbInOutNoList());
            this.inoutPropertyControl.Initialize();

            #region 表示部品
            //カスタマイズ条件Iniがある場合
            if (this.m_control.KisyuIni != null)
            {
                // 最大端子数取得
                this.m_nMaxOutputTerms = this.m_control.KisyuIni.OutputFunctionCodeGroup.MaxTerms;
            }
            // The menu is built from the control's stored OutputSelection; at first show it equals
            // the working copy.
            this.contextMenuStrip.Initialize(this.m_control.GetOutputSelections(this.m_control.OutputSelection), this.m_nMaxOutputTerms);
            #endregion

            this.inoutPropertyControl.Focus();
            this.UpdateData();
            base.OnShown(e);
        }

        #region ボタンクリック
        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // 入力チェック
            if (false == this.inoutPropertyControl.UpdateData())
            {
                // Validation failed inside the property control, so nothing is written and the
                // dialog stays open.
                return;
            }

            this.m_control.InOutNo = this.inoutPropertyControl.InOutNo;
            this.m_control.FbInOutNo = this.inoutPropertyControl.FbInOutNo;
            this.m_control.OutputSelection = this.m_nOutputSelection;
            this.m_control.IsOutputSelectionFixed = this.checkBox_SelectFixed.Checked;
            // An unchecked box stores -1 whatever the combo shows, the same marker the constructor
            // reads as unassigned.
            if (this.checkBox_SettingDigital.Checked == true)
            {
                this.m_control.DigitalOutIndex = this.comboBox_Digital.SelectedIndex;
            }
            else
            {
                this.m_control.DigitalOutIndex = -1;
            }
            if (this.checkBox_SettingAnalog.Checked == true)
            {
                this.m_control.AnalogOutIndex = this.comboBox_Analog.SelectedIndex;
            }
            else
            {
                this.m_control.AnalogOutIndex = -1;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region 表示項目選択
        /// <summary>
        /// 選択ボタン押下
        /// </summary>
        private void button_Select_Click(object sender, EventArgs e)
        {
            // Opens the menu at the cursor's screen position.
            this.contextMenuStrip.Show(Control.MousePosition);
        }

        /// <summary>
        /// メニューアイテムクリック時のイベント
        /// </summary>
        private void contextMenuStrip_MenuItemClick(object sender, CustomizableLogicOutputSelectionContextMenuStrip.MenuItemEventArgs e)
        {
            // Choosing 0 clears the fixed flag and any other choice sets it. Example: picking 4
            // shows 4 in the Cl box and ticks the fixed box.
            this.m_nOutputSelection = e.OutputSelection;
            this.m_bOutputSelectionFixed = this.m_nOutputSelection != 0;

            // UpdateData runs first so the texts reflect the new selection, and UpdateUIMask then
            // sets the fixed box's enabled state for it.
            this.UpdateData();
            this.UpdateUIMask();
        }
        #endregion

        #region ---Windows フォーム デザイナで生成されたコード ---

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicOutputPropertyDialog));
            this.button_Select = new System.Windows.Forms.Button();
            this.textBox_Cl = new System.Windows.Forms.TextBox();
            this.textBox_So = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.inoutPropertyControl = new ALRIRIO.CustomizableLogicInOutPropertyControl();
            this.contextMenuStrip = new ALRIRIO.CustomizableLogicOutputSelectionContextMenuStrip();
            this.textBox_U71FunctionCode = new System.Windows.Forms.TextBox();
            this.label_OutputSelection = new System.Windows.Forms.Label();
            this.label_U71FunctionCode = new System.Windows.Forms.Label();
            this.splitterLine1 = new CustomControl.SplitterLine();
            this.label_FunctionSelection = new System.Windows.Forms.Label();
            this.checkBox_SelectFixed = new System.Windows.Forms.CheckBox();
            this.groupBox_TerminalDegital = new System.Windows.Forms.GroupBox();
            this.comboBox_Digital = new System.Windows.Forms.ComboBox();
            this.checkBox_SettingDigital = new System.Windows.Forms.CheckBox();
            this.comboBox_Analog = new System.Windows.Forms.ComboBox();
            this.checkBox_SettingAnalog = new System.Windows.Forms.CheckBox();
            this.groupBox_TerminalAnalog = new System.Windows.Forms.GroupBox();
            this.groupBox_TerminalDegital.SuspendLayout();
            this.groupBox_TerminalAnalog.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Select
            // 
            resources.ApplyResources(this.button_Select, "button_Select");
            this.button_Select.Name = "button_Select";
            this.button_Select.UseVisualStyleBackColor = true;
            this.button_Select.Click += new System.EventHandler(this.button_Select_Click);
            // 
            // textBox_Cl
            // 
            resources.ApplyResources(this.textBox_Cl, "textBox_Cl");
            this.textBox_Cl.Name = "textBox_Cl";
            this.textBox_Cl.ReadOnly = true;
            // 
            // textBox_So
            // 
            resources.ApplyResources(this.textBox_So, "textBox_So");
            this.textBox_So.Name = "textBox_So";
            this.textBox_So.ReadOnly = true;
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // inoutPropertyControl
            // 
            this.inoutPropertyControl.FbInOutCount = 0;
            this.inoutPropertyControl.FbInOutNo = 0;
            this.inoutPropertyControl.FileType = ALRIRIO.CustomizableLogicInOutSetting.FileTypes.StepInput;
            this.inoutPropertyControl.FunctionCode = "";
            this.inoutPropertyControl.InOutNo = "";
            this.inoutPropertyControl.KisyuInfo = null;
            resources.ApplyResources(this.inoutPropertyControl, "inoutPropertyControl");
            this.inoutPropertyControl.Name = "inoutPropertyControl";
            this.inoutPropertyControl.ReadOnly = false;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.MenuItemClick += new ALRIRIO.CustomizableLogicOutputSelectionContextMenuStrip.MenuItemEventHandler(this.contextMenuStrip_MenuItemClick);
            // 
            // textBox_U71FunctionCode
            // 
            resources.ApplyResources(this.textBox_U71FunctionCode, "textBox_U71FunctionCode");
            this.textBox_U71FunctionCode.Name = "textBox_U71FunctionCode";
            this.textBox_U71FunctionCode.ReadOnly = true;
            // 
            // label_OutputSelection
            // 
            resources.ApplyResources(this.label_OutputSelection, "label_OutputSelection");
            this.label_OutputSelection.Name = "label_OutputSelection";
            // 
            // label_U71FunctionCode
            // 
            resources.ApplyResources(this.label_U71FunctionCode, "label_U71FunctionCode");
            this.label_U71FunctionCode.Name = "label_U71FunctionCode";
            // 
            // splitterLine1
            // 
            resources.ApplyResources(this.splitterLine1, "splitterLine1");
            this.splitterLine1.BackColor = System.Drawing.Color.Transparent;
            this.splitterLine1.Name = "splitterLine1";
            // 
            // label_FunctionSelection
            // 
            resources.ApplyResources(this.label_FunctionSelection, "label_FunctionSelection");
            this.label_FunctionSelection.Name = "label_FunctionSelection";
            // 
            // checkBox_SelectFixed
            // 
            resources.ApplyResources(this.checkBox_SelectFixed, "checkBox_SelectFixed");
            this.checkBox_SelectFixed.Name = "checkBox_SelectFixed";
            this.checkBox_SelectFixed.UseVisualStyleBackColor = true;
            // 
            // groupBox_TerminalDegital
            // 
            this.groupBox_TerminalDegital.Controls.Add(this.comboBox_Digital);
            this.groupBox_TerminalDegital.Controls.Add(this.checkBox_SettingDigital);
            resources.ApplyResources(this.groupBox_TerminalDegital, "groupBox_TerminalDegital");
            this.groupBox_TerminalDegital.Name = "groupBox_TerminalDegital";
            this.groupBox_TerminalDegital.TabStop = false;
            // 
            // comboBox_Digital
            // 
            this.comboBox_Digital.DisplayMember = "Value";
            this.comboBox_Digital.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Digital.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Digital, "comboBox_Digital");
            this.comboBox_Digital.Name = "comboBox_Digital";
            this.comboBox_Digital.ValueMember = "Key";
            // 
            // checkBox_SettingDigital
            // 
            resources.ApplyResources(this.checkBox_SettingDigital, "checkBox_SettingDigital");
            this.checkBox_SettingDigital.Name = "checkBox_SettingDigital";
            this.checkBox_SettingDigital.UseVisualStyleBackColor = true;
            // 
            // comboBox_Analog
            // 
            this.comboBox_Analog.DisplayMember = "Value";
            this.comboBox_Analog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Analog.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Analog, "comboBox_Analog");
            this.comboBox_Analog.Name = "comboBox_Analog";
            this.comboBox_Analog.ValueMember = "Key";
            // 
            // checkBox_SettingAnalog
            // 
            resources.ApplyResources(this.checkBox_SettingAnalog, "checkBox_SettingAnalog");
            this.checkBox_SettingAnalog.Name = "checkBox_SettingAnalog";
            this.checkBox_SettingAnalog.UseVisualStyleBackColor = true;
            // 
            // groupBox_TerminalAnalog
            // 
            this.groupBox_TerminalAnalog.Controls.Add(this.comboBox_Analog);
            this.groupBox_TerminalAnalog.Controls.Add(this.checkBox_SettingAnalog);
            resources.ApplyResources(this.groupBox_TerminalAnalog, "groupBox_TerminalAnalog");
            this.groupBox_TerminalAnalog.Name = "groupBox_TerminalAnalog";
            this.groupBox_TerminalAnalog.TabStop = false;
            // 
            // CustomizableLogicOutputPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.groupBox_TerminalAnalog);
            this.Controls.Add(this.groupBox_TerminalDegital);
            this.Controls.Add(this.checkBox_SelectFixed);
            this.Controls.Add(this.label_FunctionSelection);
            this.Controls.Add(this.splitterLine1);
            this.Controls.Add(this.label_U71FunctionCode);
            this.Controls.Add(this.label_OutputSelection);
            this.Controls.Add(this.textBox_U71FunctionCode);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Select);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Cl);
            this.Controls.Add(this.inoutPropertyControl);
            this.Controls.Add(this.textBox_So);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicOutputPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox_TerminalDegital.ResumeLayout(false);
            this.groupBox_TerminalDegital.PerformLayout();
            this.groupBox_TerminalAnalog.ResumeLayout(false);
            this.groupBox_TerminalAnalog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shared in-out editor. Its UpdateData result decides whether OK may save, and its values
        /// are read back afterwards.
        /// </summary>
        private CustomizableLogicInOutPropertyControl inoutPropertyControl;
        private Button button_OK;
        private TextBox textBox_Cl;
        private TextBox textBox_So;
        private Button button_Cancel;
        private TextBox textBox_U71FunctionCode;
        private Label label_OutputSelection;
        private Label label_U71FunctionCode;
        private SplitterLine splitterLine1;
        private Label label_FunctionSelection;
        private CheckBox checkBox_SelectFixed;
        private GroupBox groupBox_TerminalDegital;
        /// <summary>
        /// Bound to KisyuIni.DigitalList with Key/Value members. Its SelectedIndex, not its value,
        /// is what gets stored.
        /// </summary>
        private ComboBox comboBox_Digital;
        private CheckBox checkBox_SettingDigital;
        private ComboBox comboBox_Analog;
        private CheckBox checkBox_SettingAnalog;
        private GroupBox groupBox_TerminalAnalog;
        private Button button_Select;
        #endregion
    }
}
