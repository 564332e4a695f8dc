namespace ALRIRIO.FormSource.CommunicationForm
{
	partial class ConnectForm_Root
	{
		/// <summary>
		///   デザイナー変数
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///   使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectForm_Root));
			this.btnCancel = new System.Windows.Forms.Button();
			this.SettingTab = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.picModel = new System.Windows.Forms.PictureBox();
			this.KisyuCombo = new System.Windows.Forms.ListView();
			this.Kisyu = new System.Windows.Forms.ColumnHeader();
			this.TypeName = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.Mode_Normal = new System.Windows.Forms.RadioButton();
			this.Mode_Fast = new System.Windows.Forms.RadioButton();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.Type_04 = new System.Windows.Forms.RadioButton();
			this.Type_03 = new System.Windows.Forms.RadioButton();
			this.Type_02 = new System.Windows.Forms.RadioButton();
			this.Type_01 = new System.Windows.Forms.RadioButton();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.tpTPA2 = new System.Windows.Forms.RadioButton();
			this.tpTPE2 = new System.Windows.Forms.RadioButton();
			this.tpTPE1U = new System.Windows.Forms.RadioButton();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.StopList = new System.Windows.Forms.ComboBox();
			this.ParityList = new System.Windows.Forms.ComboBox();
			this.RateList = new System.Windows.Forms.ComboBox();
			this.CommPortList = new System.Windows.Forms.ComboBox();
			this.labStopBit = new System.Windows.Forms.Label();
			this.btnFindComm = new System.Windows.Forms.Button();
			this.labParity = new System.Windows.Forms.Label();
			this.labBitRate = new System.Windows.Forms.Label();
			this.labCommport = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.comboNum = new System.Windows.Forms.ComboBox();
			this.labStAddr = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.textResult = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnFoward = new System.Windows.Forms.Button();
			this.WizardToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SettingTab.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picModel)).BeginInit();
			this.tabPage1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.groupBox.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SettingTab
			// 
			resources.ApplyResources(this.SettingTab, "SettingTab");
			this.SettingTab.Controls.Add(this.tabPage2);
			this.SettingTab.Controls.Add(this.tabPage1);
			this.SettingTab.Controls.Add(this.tabPage4);
			this.SettingTab.Controls.Add(this.tabPage5);
			this.SettingTab.Controls.Add(this.tabPage6);
			this.SettingTab.Name = "SettingTab";
			this.SettingTab.SelectedIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.picModel);
			this.tabPage2.Controls.Add(this.KisyuCombo);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.Mode_Normal);
			this.tabPage2.Controls.Add(this.Mode_Fast);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// picModel
			// 
			resources.ApplyResources(this.picModel, "picModel");
			this.picModel.Name = "picModel";
			this.picModel.TabStop = false;
			// 
			// KisyuCombo
			// 
			this.KisyuCombo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Kisyu,
			this.TypeName});
			resources.ApplyResources(this.KisyuCombo, "KisyuCombo");
			this.KisyuCombo.FullRowSelect = true;
			this.KisyuCombo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.KisyuCombo.HideSelection = false;
			this.KisyuCombo.MultiSelect = false;
			this.KisyuCombo.Name = "KisyuCombo";
			this.KisyuCombo.UseCompatibleStateImageBehavior = false;
			this.KisyuCombo.View = System.Windows.Forms.View.Details;
			this.KisyuCombo.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.KisyuCombo_ItemMouseHover);
			this.KisyuCombo.SelectedIndexChanged += new System.EventHandler(this.KisyuCombo_SelectedIndexChanged);
			// 
			// Kisyu
			// 
			resources.ApplyResources(this.Kisyu, "Kisyu");
			// 
			// TypeName
			// 
			resources.ApplyResources(this.TypeName, "TypeName");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// Mode_Normal
			// 
			resources.ApplyResources(this.Mode_Normal, "Mode_Normal");
			this.Mode_Normal.Name = "Mode_Normal";
			this.Mode_Normal.UseVisualStyleBackColor = true;
			this.Mode_Normal.CheckedChanged += new System.EventHandler(this.Mode_Normal_CheckedChanged);
			// 
			// Mode_Fast
			// 
			resources.ApplyResources(this.Mode_Fast, "Mode_Fast");
			this.Mode_Fast.Name = "Mode_Fast";
			this.Mode_Fast.UseVisualStyleBackColor = true;
			this.Mode_Fast.CheckedChanged += new System.EventHandler(this.Mode_Fast_CheckedChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.Type_04);
			this.tabPage1.Controls.Add(this.Type_03);
			this.tabPage1.Controls.Add(this.Type_02);
			this.tabPage1.Controls.Add(this.Type_01);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// Type_04
			// 
			resources.ApplyResources(this.Type_04, "Type_04");
			this.Type_04.Name = "Type_04";
			this.Type_04.UseVisualStyleBackColor = true;
			this.Type_04.CheckedChanged += new System.EventHandler(this.Type_04_CheckedChanged);
			// 
			// Type_03
			// 
			resources.ApplyResources(this.Type_03, "Type_03");
			this.Type_03.Name = "Type_03";
			this.Type_03.UseVisualStyleBackColor = true;
			this.Type_03.CheckedChanged += new System.EventHandler(this.Type_03_CheckedChanged);
			// 
			// Type_02
			// 
			resources.ApplyResources(this.Type_02, "Type_02");
			this.Type_02.Name = "Type_02";
			this.Type_02.UseVisualStyleBackColor = true;
			this.Type_02.CheckedChanged += new System.EventHandler(this.Type_02_CheckedChanged);
			// 
			// Type_01
			// 
			resources.ApplyResources(this.Type_01, "Type_01");
			this.Type_01.Name = "Type_01";
			this.Type_01.UseVisualStyleBackColor = true;
			this.Type_01.CheckedChanged += new System.EventHandler(this.Type_01_CheckedChanged);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.label3);
			this.tabPage4.Controls.Add(this.tpTPA2);
			this.tabPage4.Controls.Add(this.tpTPE2);
			this.tabPage4.Controls.Add(this.tpTPE1U);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// tpTPA2
			// 
			resources.ApplyResources(this.tpTPA2, "tpTPA2");
			this.tpTPA2.Name = "tpTPA2";
			this.tpTPA2.UseVisualStyleBackColor = true;
			this.tpTPA2.CheckedChanged += new System.EventHandler(this.tpTPA2_CheckedChanged);
			// 
			// tpTPE2
			// 
			resources.ApplyResources(this.tpTPE2, "tpTPE2");
			this.tpTPE2.Name = "tpTPE2";
			this.tpTPE2.UseVisualStyleBackColor = true;
			this.tpTPE2.CheckedChanged += new System.EventHandler(this.tpTPE2_CheckedChanged);
			// 
			// tpTPE1U
			// 
			resources.ApplyResources(this.tpTPE1U, "tpTPE1U");
			this.tpTPE1U.Name = "tpTPE1U";
			this.tpTPE1U.UseVisualStyleBackColor = true;
			this.tpTPE1U.CheckedChanged += new System.EventHandler(this.tpTPE1U_CheckedChanged);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBox);
			this.tabPage5.Controls.Add(this.label4);
			this.tabPage5.Controls.Add(this.comboNum);
			this.tabPage5.Controls.Add(this.labStAddr);
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.StopList);
			this.groupBox.Controls.Add(this.ParityList);
			this.groupBox.Controls.Add(this.RateList);
			this.groupBox.Controls.Add(this.CommPortList);
			this.groupBox.Controls.Add(this.labStopBit);
			this.groupBox.Controls.Add(this.btnFindComm);
			this.groupBox.Controls.Add(this.labParity);
			this.groupBox.Controls.Add(this.labBitRate);
			this.groupBox.Controls.Add(this.labCommport);
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			this.groupBox.TabStop = false;
			// 
			// StopList
			// 
			this.StopList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.StopList, "StopList");
			this.StopList.FormattingEnabled = true;
			this.StopList.Name = "StopList";
			this.StopList.SelectedIndexChanged += new System.EventHandler(this.StopList_SelectedIndexChanged);
			// 
			// ParityList
			// 
			this.ParityList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ParityList, "ParityList");
			this.ParityList.FormattingEnabled = true;
			this.ParityList.Name = "ParityList";
			this.ParityList.SelectedIndexChanged += new System.EventHandler(this.ParityList_SelectedIndexChanged);
			// 
			// RateList
			// 
			this.RateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.RateList, "RateList");
			this.RateList.FormattingEnabled = true;
			this.RateList.Name = "RateList";
			this.RateList.SelectedIndexChanged += new System.EventHandler(this.RateList_SelectedIndexChanged);
			// 
			// CommPortList
			// 
			this.CommPortList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.CommPortList, "CommPortList");
			this.CommPortList.FormattingEnabled = true;
			this.CommPortList.Name = "CommPortList";
			this.CommPortList.SelectedIndexChanged += new System.EventHandler(this.CommPortList_SelectedIndexChanged);
			// 
			// labStopBit
			// 
			resources.ApplyResources(this.labStopBit, "labStopBit");
			this.labStopBit.Name = "labStopBit";
			// 
			// btnFindComm
			// 
			resources.ApplyResources(this.btnFindComm, "btnFindComm");
			this.btnFindComm.Name = "btnFindComm";
			this.btnFindComm.UseVisualStyleBackColor = true;
			this.btnFindComm.Click += new System.EventHandler(this.btnFindComm_Click);
			// 
			// labParity
			// 
			resources.ApplyResources(this.labParity, "labParity");
			this.labParity.Name = "labParity";
			// 
			// labBitRate
			// 
			resources.ApplyResources(this.labBitRate, "labBitRate");
			this.labBitRate.Name = "labBitRate";
			// 
			// labCommport
			// 
			resources.ApplyResources(this.labCommport, "labCommport");
			this.labCommport.Name = "labCommport";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// comboNum
			// 
			this.comboNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboNum, "comboNum");
			this.comboNum.FormattingEnabled = true;
			this.comboNum.Name = "comboNum";
			this.comboNum.SelectedIndexChanged += new System.EventHandler(this.comboNum_SelectedIndexChanged);
			// 
			// labStAddr
			// 
			resources.ApplyResources(this.labStAddr, "labStAddr");
			this.labStAddr.Name = "labStAddr";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.label5);
			this.tabPage6.Controls.Add(this.textResult);
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// textResult
			// 
			this.textResult.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.textResult, "textResult");
			this.textResult.Name = "textResult";
			this.textResult.ReadOnly = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnBack
			// 
			resources.ApplyResources(this.btnBack, "btnBack");
			this.btnBack.Name = "btnBack";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnFoward
			// 
			resources.ApplyResources(this.btnFoward, "btnFoward");
			this.btnFoward.Name = "btnFoward";
			this.btnFoward.UseVisualStyleBackColor = true;
			this.btnFoward.Click += new System.EventHandler(this.btnFoward_Click);
			// 
			// ConnectForm_Root
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.SettingTab);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnFoward);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectForm_Root";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ConnectForm_Root_Load);
			this.SettingTab.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picModel)).EndInit();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.groupBox.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl SettingTab;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnFoward;
		private System.Windows.Forms.RadioButton tpTPA2;
		private System.Windows.Forms.RadioButton tpTPE2;
		private System.Windows.Forms.RadioButton tpTPE1U;
		private System.Windows.Forms.RadioButton Mode_Normal;
		private System.Windows.Forms.RadioButton Mode_Fast;
		private System.Windows.Forms.RadioButton Type_04;
		private System.Windows.Forms.RadioButton Type_03;
		private System.Windows.Forms.RadioButton Type_02;
		private System.Windows.Forms.RadioButton Type_01;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textResult;
		private System.Windows.Forms.ListView KisyuCombo;
		private System.Windows.Forms.ColumnHeader Kisyu;
		private System.Windows.Forms.ColumnHeader TypeName;
		private System.Windows.Forms.PictureBox picModel;
		private System.Windows.Forms.Label labStAddr;
		private System.Windows.Forms.ComboBox comboNum;
		private System.Windows.Forms.ToolTip WizardToolTip;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.ComboBox StopList;
		private System.Windows.Forms.ComboBox ParityList;
		private System.Windows.Forms.ComboBox RateList;
		private System.Windows.Forms.ComboBox CommPortList;
		private System.Windows.Forms.Label labStopBit;
		private System.Windows.Forms.Button btnFindComm;
		private System.Windows.Forms.Label labParity;
		private System.Windows.Forms.Label labBitRate;
		private System.Windows.Forms.Label labCommport;
	}
}
