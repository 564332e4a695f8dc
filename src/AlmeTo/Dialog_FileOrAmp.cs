/*
 * A modal start dialog records which action the user chose (new, open file, or read from a
 * connected device) in ButtonState and closes; the caller reads ButtonState and the selected
 * target after it returns. The constructor sets the device button's caption for amplifier or
 * touch-panel mode and stores the main form and the bRtuTp flag. It also shows the file-convert
 * option only when the FileConvert key in XLoader.ini beside the executable is "true". The caller
 * fills the target combo with SetInvTarget or SetTargetInverterList, then calls SetInvNum, and
 * each selection change is passed to API.ChangeTargetInverter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ALRIRIO;

namespace AlmeTo
{
    /// <summary>
    /// Dialog_FileOrAmp の概要の説明です
    /// </summary>
    public class Dialog_FileOrAmp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both values hide button_Touch and show button_Inv; they differ only in its caption and,
        /// for Touch, in the label3 text.
        /// </summary>
        public enum AmpOrTouch {
            Amp = 0,
            Touch = 1
        }

        /// <summary>
        /// ボタン押下状態(初期値:-1)
        /// 0:New
        /// 1:File
        /// 2:Inverter接続
        /// </summary>
        private sbyte buttonState;
        /// <summary>
        /// Stays -1 when the dialog closes by Cancel, Escape or the close box; 0, 1 or 2 after New,
        /// File or the device button.
        /// </summary>
        public sbyte ButtonState
        {
            get { return buttonState; }
        }
        /// <summary>
        /// SelectedItem is null when nothing is selected, so this then throws
        /// NullReferenceException.
        /// </summary>
        public string ComboBox_INV_Target
        {
            get
            {
                return comboBox_INV_Target.SelectedItem.ToString();
            }
        }
        /// <summary>
        /// -1 when nothing is selected.
        /// </summary>
        public int ComboBox_INV_Target_index
        {
            get
            {
                return this.comboBox_INV_Target.SelectedIndex;
            }
        }
        /// <summary>
        /// These are radio buttons in one group, so setting this true unchecks the other two.
        /// </summary>
        public bool CheckBox_CustomizableLogic
        {
            get { return checkBox_CustomizableLogic.Checked; }
            set { checkBox_CustomizableLogic.Checked = value; }
        }
        /// <summary>
        /// Once the constructor has attached the handler, setting this true also disables the New
        /// and device buttons through checkBox_ConvertDataFile_CheckedChanged.
        /// </summary>
        public bool CheckBox_ConvertDataFile
        {
            get { return checkBox_ConvertDataFile.Checked; }
            set { checkBox_ConvertDataFile.Checked = value; }
        }            

        /// <summary>
        /// When true, button_Inv_Click skips the Dialog_GModel step.
        /// </summary>
        private bool UsbRtuTP = false;
        private System.Windows.Forms.Form m_frmMain;
        
        /// <summary>
        /// Resolved against Application.StartupPath, not the current directory.
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_XLOADER_SECTION_FS = "FuncFS";
        private const string INI_XLOADER_KEY_FILE_CONV = "FileConvert";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox Icon_imgBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_INV_Target;
        private System.Windows.Forms.Button button_New;
        private System.Windows.Forms.Button button_File;
        private System.Windows.Forms.Button button_Inv;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Touch;
        private System.Windows.Forms.RadioButton checkBox_NormalLogic;
        private System.Windows.Forms.RadioButton checkBox_CustomizableLogic;
        private System.Windows.Forms.RadioButton checkBox_ConvertDataFile;

        /// <summary>
        /// Private, so callers must use the three-argument constructor, which sets buttonState to
        /// -1 and reads the ini file.
        /// </summary>
        private Dialog_FileOrAmp()
		{
		}

        public Dialog_FileOrAmp(AmpOrTouch connect,Form main,bool bRtuTp)
        {
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon_imgBox.Image = (Image)SystemIcons.Question.ToBitmap();
            
            // -1 means no choice was made, which keeps Cancel distinct from New (0).
            this.buttonState = -1;
            this.UsbRtuTP = bRtuTp;

            // There is no default case, so any other value leaves the buttons as the designer set
            // them.
            switch (connect) {
                case AmpOrTouch.Amp:
                    this.button_Touch.Visible = false;
                    this.button_Inv.Visible = true;
                    this.button_Inv.Text = ALRIRIO.Properties.Resources.Str_INVReadbutton;
                    break;
                case AmpOrTouch.Touch:
                    this.button_Touch.Visible = false;
                    this.button_Inv.Visible = true;
                    this.button_Inv.Text = ALRIRIO.Properties.Resources.Str_TPReadbutton;
                    this.label3.Text = ALRIRIO.Properties.Resources.Str_TPTarget_FileOrAmp;
                    break;
            }
            this.m_frmMain = main;

            // FileConvert(外部I/F用ファイル変換機能)の設定
            this.checkBox_ConvertDataFile.CheckedChanged += new EventHandler(checkBox_ConvertDataFile_CheckedChanged);
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // The comparison is case-sensitive: only the exact string "true" shows the option, so
            // "True" or "1" hides it. A missing key falls back to "false".
            if (ini.GetIniString(INI_XLOADER_SECTION_FS, INI_XLOADER_KEY_FILE_CONV, "false") != "true") {
                this.checkBox_ConvertDataFile.Enabled = false;
                this.checkBox_ConvertDataFile.Visible = false;
            } else {
                this.checkBox_ConvertDataFile.Enabled = true;
                this.checkBox_ConvertDataFile.Visible = true;
            }
        }

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
      }
			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_FileOrAmp));
            this.Icon_imgBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_INV_Target = new System.Windows.Forms.ComboBox();
            this.button_New = new System.Windows.Forms.Button();
            this.button_File = new System.Windows.Forms.Button();
            this.button_Inv = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Touch = new System.Windows.Forms.Button();
            this.checkBox_NormalLogic = new System.Windows.Forms.RadioButton();
            this.checkBox_CustomizableLogic = new System.Windows.Forms.RadioButton();
            this.checkBox_ConvertDataFile = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.Icon_imgBox)).BeginInit();
            this.SuspendLayout();
            // 
            // Icon_imgBox
            // 
            resources.ApplyResources(this.Icon_imgBox, "Icon_imgBox");
            this.Icon_imgBox.Name = "Icon_imgBox";
            this.Icon_imgBox.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_INV_Target
            // 
            resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
            this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.FormattingEnabled = true;
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            this.comboBox_INV_Target.SelectedIndexChanged += new System.EventHandler(this.comboBox_INV_Target_SelectedIndexChanged);
            // 
            // button_New
            // 
            resources.ApplyResources(this.button_New, "button_New");
            this.button_New.Name = "button_New";
            this.button_New.UseVisualStyleBackColor = true;
            this.button_New.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_File
            // 
            resources.ApplyResources(this.button_File, "button_File");
            this.button_File.Name = "button_File";
            this.button_File.UseVisualStyleBackColor = true;
            this.button_File.Click += new System.EventHandler(this.button_File_Click);
            // 
            // button_Inv
            // 
            resources.ApplyResources(this.button_Inv, "button_Inv");
            this.button_Inv.Name = "button_Inv";
            this.button_Inv.UseVisualStyleBackColor = true;
            this.button_Inv.Click += new System.EventHandler(this.button_Inv_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Touch
            // 
            resources.ApplyResources(this.button_Touch, "button_Touch");
            this.button_Touch.Name = "button_Touch";
            this.button_Touch.UseVisualStyleBackColor = true;
            this.button_Touch.Click += new System.EventHandler(this.button_Touch_Click);
            // 
            // checkBox_NormalLogic
            // 
            resources.ApplyResources(this.checkBox_NormalLogic, "checkBox_NormalLogic");
            this.checkBox_NormalLogic.Checked = true;
            this.checkBox_NormalLogic.Name = "checkBox_NormalLogic";
            this.checkBox_NormalLogic.TabStop = true;
            this.checkBox_NormalLogic.UseVisualStyleBackColor = true;
            // 
            // checkBox_CustomizableLogic
            // 
            resources.ApplyResources(this.checkBox_CustomizableLogic, "checkBox_CustomizableLogic");
            this.checkBox_CustomizableLogic.Name = "checkBox_CustomizableLogic";
            this.checkBox_CustomizableLogic.UseVisualStyleBackColor = true;
            // 
            // checkBox_ConvertDataFile
            // 
            resources.ApplyResources(this.checkBox_ConvertDataFile, "checkBox_ConvertDataFile");
            this.checkBox_ConvertDataFile.Name = "checkBox_ConvertDataFile";
            this.checkBox_ConvertDataFile.UseVisualStyleBackColor = true;
            // 
            // Dialog_FileOrAmp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.checkBox_ConvertDataFile);
            this.Controls.Add(this.checkBox_CustomizableLogic);
            this.Controls.Add(this.checkBox_NormalLogic);
            this.Controls.Add(this.button_Touch);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Inv);
            this.Controls.Add(this.button_File);
            this.Controls.Add(this.button_New);
            this.Controls.Add(this.comboBox_INV_Target);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Icon_imgBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_FileOrAmp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.Icon_imgBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Splits on commas without trimming: "A, B" adds "A" and " B", and an empty string adds
        /// one empty item. Items are appended to any already present.
        /// </summary>
        public void SetInvTarget(String targetName)
        {
            string[] InvNameList = targetName.Split(',');
            for (int i = 0; i < InvNameList.Length; i++)
            {
                comboBox_INV_Target.Items.Add(InvNameList[i]);
            }
        }

        /// <summary>
        /// Appends, so combining this with SetInvTarget accumulates entries.
        /// </summary>
        public void SetTargetInverterList(String[] list)
        {
            comboBox_INV_Target.Items.AddRange(list);
        }

        /// <summary>
        /// Only an empty list is guarded. Any num other than -1 outside 0..Count-1 throws
        /// ArgumentOutOfRangeException. A changed index raises SelectedIndexChanged and so calls
        /// API.ChangeTargetInverter.
        /// </summary>
        public void SetInvNum(int num)
        {
            if (comboBox_INV_Target.Items.Count != 0) {
                comboBox_INV_Target.SelectedIndex = num;
            }
        }

        private void button_New_Click(object sender, System.EventArgs e)
        {
            buttonState = 0;	// newボタン押下
            Close();
        }

        private void button_File_Click(object sender, System.EventArgs e)
        {
            buttonState = 1;	// ファイルから開くボタン押下
            Close();
        }

        /// <summary>
        /// Stays open if the inverter access check fails. Dialog_GModel is shown only when its
        /// CheckH101 returns true, and cancelling it also keeps this dialog open.
        /// </summary>
        private void button_Inv_Click(object sender, System.EventArgs e)
        {
            if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK()) {
                return;
            }

            if (!this.UsbRtuTP)	// USB, 485接続時は以下スキップ
            {
                // ここでH101互換モードならダイアログを呼び、該当の関数を通す
                Dialog_GModel dialog = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, this.m_frmMain);

                if (dialog.CheckH101() == true) {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    if (dialog.ShowDialog() == DialogResult.Cancel) {
                        return;
                    }
                }
            }
            buttonState = 2; // ｲﾝﾊﾞｰﾀ接続ﾎﾞﾀﾝ押下
            Close();
        }


        /// <summary>
        /// Records the same code 2 as the device button but without the Dialog_GModel step.
        /// </summary>
        private void button_Touch_Click(object sender, System.EventArgs e)
        {
            if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK()) {
                return;
            }

            buttonState = 2; // ﾀｯﾁﾊﾟﾈﾙ接続ﾎﾞﾀﾝ押下
            Close();
        }

        /// <summary>
        /// buttonState is left at -1, which tells the caller the user cancelled.
        /// </summary>
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Any exception is caught and shown as a warning, but the combo keeps the new selection.
        /// </summary>
        private void comboBox_INV_Target_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try {
                API.ChangeTargetInverter(comboBox_INV_Target.SelectedIndex);
            }
            catch {
                Common.dispWarning(ALRIRIO.Properties.Resources.InfoMsg_ConnectChangeError);
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// While the option is selected, only File and Cancel remain usable. Deselecting re-enables
        /// all three buttons unconditionally.
        /// </summary>
        private void checkBox_ConvertDataFile_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_ConvertDataFile.Checked) {
                this.button_Inv.Enabled = false;
                this.button_New.Enabled = false;
                this.button_Touch.Enabled = false;
            } else {
                this.button_New.Enabled = true;
                this.button_Touch.Enabled = true;
                this.button_Inv.Enabled = true;
            }
        }
    }
}
