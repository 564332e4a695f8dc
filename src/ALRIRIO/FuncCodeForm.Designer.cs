using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// Builds all five tabs; resource names must match the .resx keys.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FuncCodeForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            this.LET_DataGridView_MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Init_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.User1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.User2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.User3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.User4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.User5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserReleaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBox_INV = new System.Windows.Forms.ComboBox();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_INV = new System.Windows.Forms.Label();
            this.ATT_tabPage = new System.Windows.Forms.TabPage();
            this.ATT_textBox_ObjectMotor = new System.Windows.Forms.TextBox();
            this.button_AllSave = new System.Windows.Forms.Button();
            this.ATT_label_ProcessingContent = new System.Windows.Forms.Label();
            this.ATT_groupBox_MotorConstant = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ATT_textBox_Motor = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ATT_textBox_Voltage = new System.Windows.Forms.TextBox();
            this.ATT_label_Voltage = new System.Windows.Forms.Label();
            this.ATT_label_Current = new System.Windows.Forms.Label();
            this.ATT_label2_Frequency = new System.Windows.Forms.Label();
            this.ATT_label_Capacity = new System.Windows.Forms.Label();
            this.ATT_textBox_Frequency = new System.Windows.Forms.TextBox();
            this.ATT_label_Frequency = new System.Windows.Forms.Label();
            this.ATT_label_Number = new System.Windows.Forms.Label();
            this.ATT_label2_Current = new System.Windows.Forms.Label();
            this.ATT_label2_Capacity = new System.Windows.Forms.Label();
            this.ATT_label2_Number = new System.Windows.Forms.Label();
            this.ATT_textBox_Current = new System.Windows.Forms.TextBox();
            this.ATT_textBox_Capacity = new System.Windows.Forms.TextBox();
            this.ATT_textBox_Number = new System.Windows.Forms.TextBox();
            this.ATT_textBox_ProcessingContent = new System.Windows.Forms.TextBox();
            this.ATT_GroupBox_Note = new System.Windows.Forms.GroupBox();
            this.ATT_label_Note = new System.Windows.Forms.Label();
            this.ATT_groupBox_Operation = new System.Windows.Forms.GroupBox();
            this.ATT_button_Start = new System.Windows.Forms.Button();
            this.ATT_groupBox_RotationDirection = new System.Windows.Forms.GroupBox();
            this.ATT_radioButton_RotationDirection3 = new System.Windows.Forms.RadioButton();
            this.ATT_radioButton_RotationDirection2 = new System.Windows.Forms.RadioButton();
            this.ATT_radioButton_RotationDirection1 = new System.Windows.Forms.RadioButton();
            this.ATT_groupBox_TuningResult = new System.Windows.Forms.GroupBox();
            this.ATT_dataGridView = new System.Windows.Forms.DataGridView();
            this.ATT_FuncCodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ATT_BeforeTuningColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ATT_AfterTuningColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ATT_CommColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ATT_label_ObjectMotor = new System.Windows.Forms.Label();
            this.ATT_label_OperationSelect = new System.Windows.Forms.Label();
            this.ATT_comboBox_OperationSelect = new System.Windows.Forms.ComboBox();
            this.LET_tabPage = new System.Windows.Forms.TabPage();
            this.LET_label_CompParam_DifferentNum = new System.Windows.Forms.Label();
            this.LET_Text_CompParam_EditingName = new System.Windows.Forms.TextBox();
            this.LET_Text_CompParam_TargetName = new System.Windows.Forms.TextBox();
            this.LET_label_CompParam_Point = new System.Windows.Forms.Label();
            this.LET_label_CompParam_Colon2 = new System.Windows.Forms.Label();
            this.LET_label_CompParam_Colon1 = new System.Windows.Forms.Label();
            this.LET_label_CompParam_Target = new System.Windows.Forms.Label();
            this.LET_label_CompParam_Different = new System.Windows.Forms.Label();
            this.LET_label_CompParam_Editing = new System.Windows.Forms.Label();
            this.LET_button_Comp = new System.Windows.Forms.Button();
            this.LET_FuncCodeLabel = new System.Windows.Forms.Label();
            this.LET_SettingtextBox = new System.Windows.Forms.TextBox();
            this.LET_button_Print = new System.Windows.Forms.Button();
            this.LET_button_Detailed = new System.Windows.Forms.Button();
            this.LET_button_Init = new System.Windows.Forms.Button();
            this.LET_button_FuncInfo = new System.Windows.Forms.Button();
            this.LET_button_Setting = new System.Windows.Forms.Button();
            this.LET_button_Shipment = new System.Windows.Forms.Button();
            this.LET_button_Writ = new System.Windows.Forms.Button();
            this.LET_button_Read = new System.Windows.Forms.Button();
            this.LET_dataGridView = new System.Windows.Forms.DataGridView();
            this.LET_ChangeColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_NoColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_FunctionCodeColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_SettingColmun = new Class.CustomColumn();
            this.Column_CmpVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ErrorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_SetAreaColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_FactoryValColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_MinValColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_MaxValColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_CWidthColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_UnitColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_DriveCngColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_ReadOnlyColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_DatCpyColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_CancelFlgColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_DatFmtColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_HexadecimalColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LED_CompColmun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ChangeValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ChangeFlg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LET_treeView_FuncCode = new System.Windows.Forms.TreeView();
            this.FuncCode_tabControl = new System.Windows.Forms.TabControl();
            this.SPD_tabPage = new System.Windows.Forms.TabPage();
            this.SPD_groupBox_Setting = new System.Windows.Forms.GroupBox();
            this.SPD_textBox_SheaveElevator = new System.Windows.Forms.TextBox();
            this.SPD_texbox_SheaveElevator = new System.Windows.Forms.Label();
            this.SPD_radioButton_Sheave = new System.Windows.Forms.RadioButton();
            this.SPD_radioButton_Elevator = new System.Windows.Forms.RadioButton();
            this.SPD_groupBox_Sheave = new System.Windows.Forms.GroupBox();
            this.SPD_comboBox_Suspension = new System.Windows.Forms.ComboBox();
            this.SPD_textBox_GearShaft = new System.Windows.Forms.TextBox();
            this.SPD_textBox_GearMotor = new System.Windows.Forms.TextBox();
            this.SPD_label_Suspension = new System.Windows.Forms.Label();
            this.SPD_label_GearShaft = new System.Windows.Forms.Label();
            this.SPD_label_GearMotor = new System.Windows.Forms.Label();
            this.SPD_label_SheaveUnit = new System.Windows.Forms.Label();
            this.SPD_textBox_SheaveDiameter = new System.Windows.Forms.TextBox();
            this.SPD_label_SheaveDiameter = new System.Windows.Forms.Label();
            this.SPD_label_ElevatorConst = new System.Windows.Forms.Label();
            this.SPD_textBox_ElevatorConst = new System.Windows.Forms.TextBox();
            this.SPD_button_Apply = new System.Windows.Forms.Button();
            this.SPD_button_Setting = new System.Windows.Forms.Button();
            this.SPD_dataGridView_Result = new System.Windows.Forms.DataGridView();
            this.SPD_dataGridViewCol_FunctionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPD_dataGridViewCol_FunctionCodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPD_dataGridViewCol_Before = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPD_dataGridViewCol_After = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FIT_TabPage = new System.Windows.Forms.TabPage();
            this.FIT_label_Info = new System.Windows.Forms.Label();
            this.FIT_groupBox_Comment = new System.Windows.Forms.GroupBox();
            this.FIT_richTextBox_Comment = new System.Windows.Forms.RichTextBox();
            this.FIT_groupBox_Property = new System.Windows.Forms.GroupBox();
            this.FIT_label_SerialNoData = new System.Windows.Forms.Label();
            this.FIT_label_ModelData = new System.Windows.Forms.Label();
            this.FIT_LabelCurrentRatingSwitch = new System.Windows.Forms.Label();
            this.FIT_comboBoxCurrentRaitingSwitch = new System.Windows.Forms.ComboBox();
            this.FIT_button_Setting = new System.Windows.Forms.Button();
            this.FIT_label_Region = new System.Windows.Forms.Label();
            this.FIT_label_SaveFileData = new System.Windows.Forms.Label();
            this.FIT_label_SaveFile = new System.Windows.Forms.Label();
            this.FIT_label_NowFileData = new System.Windows.Forms.Label();
            this.FIT_label_NowFile = new System.Windows.Forms.Label();
            this.FIT_label_ReadDateData = new System.Windows.Forms.Label();
            this.FIT_label_ReadDate = new System.Windows.Forms.Label();
            this.FIT_label_SerialNo = new System.Windows.Forms.Label();
            this.FIT_label_Model = new System.Windows.Forms.Label();
            this.FIT_label_Capacity = new System.Windows.Forms.Label();
            this.FIT_label_Voltage = new System.Windows.Forms.Label();
            this.FIT_label_CapacityData = new System.Windows.Forms.Label();
            this.FIT_label_VoltageData = new System.Windows.Forms.Label();
            this.FIT_label_RegionData = new System.Windows.Forms.Label();
            this.FIT_label_TypeData = new System.Windows.Forms.Label();
            this.FIT_label_Type = new System.Windows.Forms.Label();
            this.FIT_label_FileNameData = new System.Windows.Forms.Label();
            this.FIT_label_FileName = new System.Windows.Forms.Label();
            this.OPC_TabPage = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_mac3 = new System.Windows.Forms.TextBox();
            this.textBox_mac2 = new System.Windows.Forms.TextBox();
            this.textBox_mac1 = new System.Windows.Forms.TextBox();
            this.comboBox_protcol = new System.Windows.Forms.ComboBox();
            this.comboBox_ipset = new System.Windows.Forms.ComboBox();
            this.textBox_gateway4 = new System.Windows.Forms.TextBox();
            this.textBox_gateway3 = new System.Windows.Forms.TextBox();
            this.textBox_gateway2 = new System.Windows.Forms.TextBox();
            this.textBox_gateway1 = new System.Windows.Forms.TextBox();
            this.textBox_subnet4 = new System.Windows.Forms.TextBox();
            this.textBox_subnet3 = new System.Windows.Forms.TextBox();
            this.textBox_subnet2 = new System.Windows.Forms.TextBox();
            this.textBox_subnet1 = new System.Windows.Forms.TextBox();
            this.textBox_ip4 = new System.Windows.Forms.TextBox();
            this.textBox_ip3 = new System.Windows.Forms.TextBox();
            this.textBox_ip2 = new System.Windows.Forms.TextBox();
            this.textBox_ip1 = new System.Windows.Forms.TextBox();
            this.button_mon = new System.Windows.Forms.Button();
            this.button_set = new System.Windows.Forms.Button();
            this.label_mac3 = new System.Windows.Forms.Label();
            this.label_mac2 = new System.Windows.Forms.Label();
            this.label_mac1 = new System.Windows.Forms.Label();
            this.label_protcol_set = new System.Windows.Forms.Label();
            this.label_ipset = new System.Windows.Forms.Label();
            this.label_geteway = new System.Windows.Forms.Label();
            this.label_subnet = new System.Windows.Forms.Label();
            this.label_ip_addr = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.customColumn1 = new Class.CustomColumn();
            this.LET_TreeView_MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NameChange_MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SendUserDef_MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LET_TreeView_MenuStrip_Err = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ErrClear_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.LET_DataGridView_MenuStrip.SuspendLayout();
            this.ATT_tabPage.SuspendLayout();
            this.ATT_groupBox_MotorConstant.SuspendLayout();
            this.ATT_GroupBox_Note.SuspendLayout();
            this.ATT_groupBox_Operation.SuspendLayout();
            this.ATT_groupBox_RotationDirection.SuspendLayout();
            this.ATT_groupBox_TuningResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ATT_dataGridView)).BeginInit();
            this.LET_tabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LET_dataGridView)).BeginInit();
            this.FuncCode_tabControl.SuspendLayout();
            this.SPD_tabPage.SuspendLayout();
            this.SPD_groupBox_Setting.SuspendLayout();
            this.SPD_groupBox_Sheave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SPD_dataGridView_Result)).BeginInit();
            this.FIT_TabPage.SuspendLayout();
            this.FIT_groupBox_Comment.SuspendLayout();
            this.FIT_groupBox_Property.SuspendLayout();
            this.OPC_TabPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.LET_TreeView_MenuStrip.SuspendLayout();
            this.LET_TreeView_MenuStrip_Err.SuspendLayout();
            this.SuspendLayout();
            // 
            // LET_DataGridView_MenuStrip
            // 
            componentResourceManager.ApplyResources(this.LET_DataGridView_MenuStrip, "LET_DataGridView_MenuStrip");
            this.LET_DataGridView_MenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.LET_DataGridView_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Init_ToolStripMenuItem,
            this.toolStripSeparator3,
            this.User1ToolStripMenuItem,
            this.User2ToolStripMenuItem,
            this.User3ToolStripMenuItem,
            this.User4ToolStripMenuItem,
            this.User5ToolStripMenuItem,
            this.UserReleaseToolStripMenuItem});
            this.LET_DataGridView_MenuStrip.Name = "contextMenuStrip1";
            // 
            // Init_ToolStripMenuItem
            // 
            this.Init_ToolStripMenuItem.Name = "Init_ToolStripMenuItem";
            componentResourceManager.ApplyResources(this.Init_ToolStripMenuItem, "Init_ToolStripMenuItem");
            this.Init_ToolStripMenuItem.Click += new System.EventHandler(this.Init_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            componentResourceManager.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.BackColor = System.Drawing.SystemColors.Info;
            this.toolStripSeparator3.ForeColor = System.Drawing.SystemColors.Info;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // User1ToolStripMenuItem
            // 
            this.User1ToolStripMenuItem.Name = "User1ToolStripMenuItem";
            componentResourceManager.ApplyResources(this.User1ToolStripMenuItem, "User1ToolStripMenuItem");
            this.User1ToolStripMenuItem.Click += new System.EventHandler(this.User1ToolStripMenuItem_Click);
            // 
            // User2ToolStripMenuItem
            // 
            this.User2ToolStripMenuItem.Name = "User2ToolStripMenuItem";
            componentResourceManager.ApplyResources(this.User2ToolStripMenuItem, "User2ToolStripMenuItem");
            this.User2ToolStripMenuItem.Click += new System.EventHandler(this.User2ToolStripMenuItem_Click);
            // 
            // User3ToolStripMenuItem
            // 
            this.User3ToolStripMenuItem.Name = "User3ToolStripMenuItem";
            componentResourceManager.ApplyResources(this.User3ToolStripMenuItem, "User3ToolStripMenuItem");
            this.User3ToolStripMenuItem.Click += new System.EventHandler(this.User3ToolStripMenuItem_Click);
            // 
            // User4ToolStripMenuItem
            // 
            this.User4ToolStripMenuItem.Name = "User4ToolStripMenuItem";
            componentResourceManager.ApplyResources(this.User4ToolStripMenuItem, "User4ToolStripMenuItem");
            this.User4ToolStripMenuItem.Click += new System.EventHandler(this.User4ToolStripMenuItem_Click);
            // 
            // User5ToolStripMenuItem
            // 
            this.User5ToolStripMenuItem.Name = "User5ToolStripMenuItem";
            componentResourceManager.ApplyResources(this.User5ToolStripMenuItem, "User5ToolStripMenuItem");
            this.User5ToolStripMenuItem.Click += new System.EventHandler(this.User5ToolStripMenuItem_Click);
            // 
            // UserReleaseToolStripMenuItem
            // 
            this.UserReleaseToolStripMenuItem.Name = "UserReleaseToolStripMenuItem";
            componentResourceManager.ApplyResources(this.UserReleaseToolStripMenuItem, "UserReleaseToolStripMenuItem");
            this.UserReleaseToolStripMenuItem.Click += new System.EventHandler(this.UserReleaseToolStripMenuItem_Click);
            // 
            // comboBox_INV
            // 
            componentResourceManager.ApplyResources(this.comboBox_INV, "comboBox_INV");
            this.comboBox_INV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV.FormattingEnabled = true;
            this.comboBox_INV.Name = "comboBox_INV";
            // 
            // button_Close
            // 
            componentResourceManager.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label_INV
            // 
            componentResourceManager.ApplyResources(this.label_INV, "label_INV");
            this.label_INV.Name = "label_INV";
            // 
            // ATT_tabPage
            // 
            this.ATT_tabPage.BackColor = System.Drawing.Color.Transparent;
            this.ATT_tabPage.Controls.Add(this.ATT_textBox_ObjectMotor);
            this.ATT_tabPage.Controls.Add(this.button_AllSave);
            this.ATT_tabPage.Controls.Add(this.ATT_label_ProcessingContent);
            this.ATT_tabPage.Controls.Add(this.ATT_groupBox_MotorConstant);
            this.ATT_tabPage.Controls.Add(this.ATT_textBox_ProcessingContent);
            this.ATT_tabPage.Controls.Add(this.ATT_GroupBox_Note);
            this.ATT_tabPage.Controls.Add(this.ATT_groupBox_Operation);
            this.ATT_tabPage.Controls.Add(this.ATT_groupBox_RotationDirection);
            this.ATT_tabPage.Controls.Add(this.ATT_groupBox_TuningResult);
            this.ATT_tabPage.Controls.Add(this.ATT_label_ObjectMotor);
            this.ATT_tabPage.Controls.Add(this.ATT_label_OperationSelect);
            this.ATT_tabPage.Controls.Add(this.ATT_comboBox_OperationSelect);
            componentResourceManager.ApplyResources(this.ATT_tabPage, "ATT_tabPage");
            this.ATT_tabPage.Name = "ATT_tabPage";
            this.ATT_tabPage.UseVisualStyleBackColor = true;
            this.ATT_tabPage.Enter += new System.EventHandler(this.ATT_tabPage_Enter);
            this.ATT_tabPage.Leave += new System.EventHandler(this.ATT_tabPage_Leave);
            // 
            // ATT_textBox_ObjectMotor
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_ObjectMotor, "ATT_textBox_ObjectMotor");
            this.ATT_textBox_ObjectMotor.Name = "ATT_textBox_ObjectMotor";
            this.ATT_textBox_ObjectMotor.ReadOnly = true;
            // 
            // button_AllSave
            // 
            componentResourceManager.ApplyResources(this.button_AllSave, "button_AllSave");
            this.button_AllSave.Name = "button_AllSave";
            this.button_AllSave.UseVisualStyleBackColor = true;
            this.button_AllSave.Click += new System.EventHandler(this.button_AllSave_Click);
            // 
            // ATT_label_ProcessingContent
            // 
            componentResourceManager.ApplyResources(this.ATT_label_ProcessingContent, "ATT_label_ProcessingContent");
            this.ATT_label_ProcessingContent.Name = "ATT_label_ProcessingContent";
            // 
            // ATT_groupBox_MotorConstant
            // 
            this.ATT_groupBox_MotorConstant.Controls.Add(this.label3);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_textBox_Motor);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.label2);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.label1);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_textBox_Voltage);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label_Voltage);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label_Current);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label2_Frequency);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label_Capacity);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_textBox_Frequency);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label_Frequency);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label_Number);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label2_Current);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label2_Capacity);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_label2_Number);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_textBox_Current);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_textBox_Capacity);
            this.ATT_groupBox_MotorConstant.Controls.Add(this.ATT_textBox_Number);
            componentResourceManager.ApplyResources(this.ATT_groupBox_MotorConstant, "ATT_groupBox_MotorConstant");
            this.ATT_groupBox_MotorConstant.Name = "ATT_groupBox_MotorConstant";
            this.ATT_groupBox_MotorConstant.TabStop = false;
            // 
            // label3
            // 
            componentResourceManager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ATT_textBox_Motor
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_Motor, "ATT_textBox_Motor");
            this.ATT_textBox_Motor.Name = "ATT_textBox_Motor";
            this.ATT_textBox_Motor.ReadOnly = true;
            // 
            // label2
            // 
            componentResourceManager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ATT_textBox_Voltage
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_Voltage, "ATT_textBox_Voltage");
            this.ATT_textBox_Voltage.Name = "ATT_textBox_Voltage";
            this.ATT_textBox_Voltage.ReadOnly = true;
            // 
            // ATT_label_Voltage
            // 
            componentResourceManager.ApplyResources(this.ATT_label_Voltage, "ATT_label_Voltage");
            this.ATT_label_Voltage.Name = "ATT_label_Voltage";
            // 
            // ATT_label_Current
            // 
            componentResourceManager.ApplyResources(this.ATT_label_Current, "ATT_label_Current");
            this.ATT_label_Current.Name = "ATT_label_Current";
            // 
            // ATT_label2_Frequency
            // 
            componentResourceManager.ApplyResources(this.ATT_label2_Frequency, "ATT_label2_Frequency");
            this.ATT_label2_Frequency.Name = "ATT_label2_Frequency";
            this.ATT_label2_Frequency.UseCompatibleTextRendering = true;
            // 
            // ATT_label_Capacity
            // 
            componentResourceManager.ApplyResources(this.ATT_label_Capacity, "ATT_label_Capacity");
            this.ATT_label_Capacity.Name = "ATT_label_Capacity";
            // 
            // ATT_textBox_Frequency
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_Frequency, "ATT_textBox_Frequency");
            this.ATT_textBox_Frequency.Name = "ATT_textBox_Frequency";
            this.ATT_textBox_Frequency.ReadOnly = true;
            // 
            // ATT_label_Frequency
            // 
            componentResourceManager.ApplyResources(this.ATT_label_Frequency, "ATT_label_Frequency");
            this.ATT_label_Frequency.Name = "ATT_label_Frequency";
            // 
            // ATT_label_Number
            // 
            componentResourceManager.ApplyResources(this.ATT_label_Number, "ATT_label_Number");
            this.ATT_label_Number.Name = "ATT_label_Number";
            // 
            // ATT_label2_Current
            // 
            componentResourceManager.ApplyResources(this.ATT_label2_Current, "ATT_label2_Current");
            this.ATT_label2_Current.Name = "ATT_label2_Current";
            // 
            // ATT_label2_Capacity
            // 
            componentResourceManager.ApplyResources(this.ATT_label2_Capacity, "ATT_label2_Capacity");
            this.ATT_label2_Capacity.Name = "ATT_label2_Capacity";
            // 
            // ATT_label2_Number
            // 
            componentResourceManager.ApplyResources(this.ATT_label2_Number, "ATT_label2_Number");
            this.ATT_label2_Number.Name = "ATT_label2_Number";
            // 
            // ATT_textBox_Current
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_Current, "ATT_textBox_Current");
            this.ATT_textBox_Current.Name = "ATT_textBox_Current";
            this.ATT_textBox_Current.ReadOnly = true;
            // 
            // ATT_textBox_Capacity
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_Capacity, "ATT_textBox_Capacity");
            this.ATT_textBox_Capacity.Name = "ATT_textBox_Capacity";
            this.ATT_textBox_Capacity.ReadOnly = true;
            // 
            // ATT_textBox_Number
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_Number, "ATT_textBox_Number");
            this.ATT_textBox_Number.Name = "ATT_textBox_Number";
            this.ATT_textBox_Number.ReadOnly = true;
            // 
            // ATT_textBox_ProcessingContent
            // 
            componentResourceManager.ApplyResources(this.ATT_textBox_ProcessingContent, "ATT_textBox_ProcessingContent");
            this.ATT_textBox_ProcessingContent.Name = "ATT_textBox_ProcessingContent";
            this.ATT_textBox_ProcessingContent.ReadOnly = true;
            // 
            // ATT_GroupBox_Note
            // 
            this.ATT_GroupBox_Note.Controls.Add(this.ATT_label_Note);
            componentResourceManager.ApplyResources(this.ATT_GroupBox_Note, "ATT_GroupBox_Note");
            this.ATT_GroupBox_Note.Name = "ATT_GroupBox_Note";
            this.ATT_GroupBox_Note.TabStop = false;
            // 
            // ATT_label_Note
            // 
            componentResourceManager.ApplyResources(this.ATT_label_Note, "ATT_label_Note");
            this.ATT_label_Note.Name = "ATT_label_Note";
            // 
            // ATT_groupBox_Operation
            // 
            this.ATT_groupBox_Operation.Controls.Add(this.ATT_button_Start);
            componentResourceManager.ApplyResources(this.ATT_groupBox_Operation, "ATT_groupBox_Operation");
            this.ATT_groupBox_Operation.Name = "ATT_groupBox_Operation";
            this.ATT_groupBox_Operation.TabStop = false;
            // 
            // ATT_button_Start
            // 
            componentResourceManager.ApplyResources(this.ATT_button_Start, "ATT_button_Start");
            this.ATT_button_Start.Name = "ATT_button_Start";
            this.ATT_button_Start.UseVisualStyleBackColor = true;
            this.ATT_button_Start.Click += new System.EventHandler(this.ATT_button_Start_Click);
            // 
            // ATT_groupBox_RotationDirection
            // 
            this.ATT_groupBox_RotationDirection.Controls.Add(this.ATT_radioButton_RotationDirection3);
            this.ATT_groupBox_RotationDirection.Controls.Add(this.ATT_radioButton_RotationDirection2);
            this.ATT_groupBox_RotationDirection.Controls.Add(this.ATT_radioButton_RotationDirection1);
            componentResourceManager.ApplyResources(this.ATT_groupBox_RotationDirection, "ATT_groupBox_RotationDirection");
            this.ATT_groupBox_RotationDirection.Name = "ATT_groupBox_RotationDirection";
            this.ATT_groupBox_RotationDirection.TabStop = false;
            // 
            // ATT_radioButton_RotationDirection3
            // 
            componentResourceManager.ApplyResources(this.ATT_radioButton_RotationDirection3, "ATT_radioButton_RotationDirection3");
            this.ATT_radioButton_RotationDirection3.Name = "ATT_radioButton_RotationDirection3";
            this.ATT_radioButton_RotationDirection3.UseVisualStyleBackColor = true;
            // 
            // ATT_radioButton_RotationDirection2
            // 
            componentResourceManager.ApplyResources(this.ATT_radioButton_RotationDirection2, "ATT_radioButton_RotationDirection2");
            this.ATT_radioButton_RotationDirection2.Checked = true;
            this.ATT_radioButton_RotationDirection2.Name = "ATT_radioButton_RotationDirection2";
            this.ATT_radioButton_RotationDirection2.TabStop = true;
            this.ATT_radioButton_RotationDirection2.UseVisualStyleBackColor = true;
            // 
            // ATT_radioButton_RotationDirection1
            // 
            componentResourceManager.ApplyResources(this.ATT_radioButton_RotationDirection1, "ATT_radioButton_RotationDirection1");
            this.ATT_radioButton_RotationDirection1.Name = "ATT_radioButton_RotationDirection1";
            this.ATT_radioButton_RotationDirection1.UseVisualStyleBackColor = true;
            // 
            // ATT_groupBox_TuningResult
            // 
            this.ATT_groupBox_TuningResult.Controls.Add(this.ATT_dataGridView);
            componentResourceManager.ApplyResources(this.ATT_groupBox_TuningResult, "ATT_groupBox_TuningResult");
            this.ATT_groupBox_TuningResult.Name = "ATT_groupBox_TuningResult";
            this.ATT_groupBox_TuningResult.TabStop = false;
            // 
            // ATT_dataGridView
            // 
            this.ATT_dataGridView.AllowUserToAddRows = false;
            this.ATT_dataGridView.AllowUserToDeleteRows = false;
            this.ATT_dataGridView.AllowUserToResizeColumns = false;
            this.ATT_dataGridView.AllowUserToResizeRows = false;
            this.ATT_dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            componentResourceManager.ApplyResources(this.ATT_dataGridView, "ATT_dataGridView");
            this.ATT_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ATT_FuncCodeName,
            this.ATT_BeforeTuningColumn,
            this.ATT_AfterTuningColumn,
            this.ATT_CommColumn});
            this.ATT_dataGridView.Name = "ATT_dataGridView";
            this.ATT_dataGridView.ReadOnly = true;
            this.ATT_dataGridView.RowHeadersVisible = false;
            this.ATT_dataGridView.RowTemplate.Height = 21;
            this.ATT_dataGridView.ShowEditingIcon = false;
            this.ATT_dataGridView.ShowRowErrors = false;
            // 
            // ATT_FuncCodeName
            // 
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ATT_FuncCodeName.DefaultCellStyle = dataGridViewCellStyle;
            componentResourceManager.ApplyResources(this.ATT_FuncCodeName, "ATT_FuncCodeName");
            this.ATT_FuncCodeName.Name = "ATT_FuncCodeName";
            this.ATT_FuncCodeName.ReadOnly = true;
            this.ATT_FuncCodeName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ATT_FuncCodeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ATT_BeforeTuningColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ATT_BeforeTuningColumn.DefaultCellStyle = dataGridViewCellStyle2;
            componentResourceManager.ApplyResources(this.ATT_BeforeTuningColumn, "ATT_BeforeTuningColumn");
            this.ATT_BeforeTuningColumn.Name = "ATT_BeforeTuningColumn";
            this.ATT_BeforeTuningColumn.ReadOnly = true;
            this.ATT_BeforeTuningColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ATT_AfterTuningColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ATT_AfterTuningColumn.DefaultCellStyle = dataGridViewCellStyle3;
            componentResourceManager.ApplyResources(this.ATT_AfterTuningColumn, "ATT_AfterTuningColumn");
            this.ATT_AfterTuningColumn.Name = "ATT_AfterTuningColumn";
            this.ATT_AfterTuningColumn.ReadOnly = true;
            this.ATT_AfterTuningColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ATT_CommColumn
            // 
            componentResourceManager.ApplyResources(this.ATT_CommColumn, "ATT_CommColumn");
            this.ATT_CommColumn.Name = "ATT_CommColumn";
            this.ATT_CommColumn.ReadOnly = true;
            // 
            // ATT_label_ObjectMotor
            // 
            componentResourceManager.ApplyResources(this.ATT_label_ObjectMotor, "ATT_label_ObjectMotor");
            this.ATT_label_ObjectMotor.Name = "ATT_label_ObjectMotor";
            // 
            // ATT_label_OperationSelect
            // 
            componentResourceManager.ApplyResources(this.ATT_label_OperationSelect, "ATT_label_OperationSelect");
            this.ATT_label_OperationSelect.Name = "ATT_label_OperationSelect";
            // 
            // ATT_comboBox_OperationSelect
            // 
            this.ATT_comboBox_OperationSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ATT_comboBox_OperationSelect.FormattingEnabled = true;
            componentResourceManager.ApplyResources(this.ATT_comboBox_OperationSelect, "ATT_comboBox_OperationSelect");
            this.ATT_comboBox_OperationSelect.Name = "ATT_comboBox_OperationSelect";
            // 
            // LET_tabPage
            // 
            this.LET_tabPage.BackColor = System.Drawing.Color.Transparent;
            this.LET_tabPage.Controls.Add(this.LET_label_CompParam_DifferentNum);
            this.LET_tabPage.Controls.Add(this.LET_Text_CompParam_EditingName);
            this.LET_tabPage.Controls.Add(this.LET_Text_CompParam_TargetName);
            this.LET_tabPage.Controls.Add(this.LET_label_CompParam_Point);
            this.LET_tabPage.Controls.Add(this.LET_label_CompParam_Colon2);
            this.LET_tabPage.Controls.Add(this.LET_label_CompParam_Colon1);
            this.LET_tabPage.Controls.Add(this.LET_label_CompParam_Target);
            this.LET_tabPage.Controls.Add(this.LET_label_CompParam_Different);
            this.LET_tabPage.Controls.Add(this.LET_label_CompParam_Editing);
            this.LET_tabPage.Controls.Add(this.LET_button_Comp);
            this.LET_tabPage.Controls.Add(this.LET_FuncCodeLabel);
            this.LET_tabPage.Controls.Add(this.LET_SettingtextBox);
            this.LET_tabPage.Controls.Add(this.LET_button_Print);
            this.LET_tabPage.Controls.Add(this.LET_button_Detailed);
            this.LET_tabPage.Controls.Add(this.LET_button_Init);
            this.LET_tabPage.Controls.Add(this.LET_button_FuncInfo);
            this.LET_tabPage.Controls.Add(this.LET_button_Setting);
            this.LET_tabPage.Controls.Add(this.LET_button_Shipment);
            this.LET_tabPage.Controls.Add(this.LET_button_Writ);
            this.LET_tabPage.Controls.Add(this.LET_button_Read);
            this.LET_tabPage.Controls.Add(this.LET_dataGridView);
            this.LET_tabPage.Controls.Add(this.LET_treeView_FuncCode);
            componentResourceManager.ApplyResources(this.LET_tabPage, "LET_tabPage");
            this.LET_tabPage.Name = "LET_tabPage";
            this.LET_tabPage.UseVisualStyleBackColor = true;
            // 
            // LET_label_CompParam_DifferentNum
            // 
            componentResourceManager.ApplyResources(this.LET_label_CompParam_DifferentNum, "LET_label_CompParam_DifferentNum");
            this.LET_label_CompParam_DifferentNum.Name = "LET_label_CompParam_DifferentNum";
            // 
            // LET_Text_CompParam_EditingName
            // 
            this.LET_Text_CompParam_EditingName.BackColor = System.Drawing.SystemColors.Control;
            componentResourceManager.ApplyResources(this.LET_Text_CompParam_EditingName, "LET_Text_CompParam_EditingName");
            this.LET_Text_CompParam_EditingName.Name = "LET_Text_CompParam_EditingName";
            this.LET_Text_CompParam_EditingName.ReadOnly = true;
            // 
            // LET_Text_CompParam_TargetName
            // 
            this.LET_Text_CompParam_TargetName.BackColor = System.Drawing.SystemColors.Control;
            componentResourceManager.ApplyResources(this.LET_Text_CompParam_TargetName, "LET_Text_CompParam_TargetName");
            this.LET_Text_CompParam_TargetName.Name = "LET_Text_CompParam_TargetName";
            this.LET_Text_CompParam_TargetName.ReadOnly = true;
            this.LET_Text_CompParam_TargetName.Tag = global::ALRIRIO.Properties.Resources.WarnMsg_DefineFileNotMatchVersion_End;
            // 
            // LET_label_CompParam_Point
            // 
            componentResourceManager.ApplyResources(this.LET_label_CompParam_Point, "LET_label_CompParam_Point");
            this.LET_label_CompParam_Point.Name = "LET_label_CompParam_Point";
            // 
            // LET_label_CompParam_Colon2
            // 
            componentResourceManager.ApplyResources(this.LET_label_CompParam_Colon2, "LET_label_CompParam_Colon2");
            this.LET_label_CompParam_Colon2.Name = "LET_label_CompParam_Colon2";
            // 
            // LET_label_CompParam_Colon1
            // 
            componentResourceManager.ApplyResources(this.LET_label_CompParam_Colon1, "LET_label_CompParam_Colon1");
            this.LET_label_CompParam_Colon1.Name = "LET_label_CompParam_Colon1";
            // 
            // LET_label_CompParam_Target
            // 
            componentResourceManager.ApplyResources(this.LET_label_CompParam_Target, "LET_label_CompParam_Target");
            this.LET_label_CompParam_Target.Name = "LET_label_CompParam_Target";
            // 
            // LET_label_CompParam_Different
            // 
            componentResourceManager.ApplyResources(this.LET_label_CompParam_Different, "LET_label_CompParam_Different");
            this.LET_label_CompParam_Different.Name = "LET_label_CompParam_Different";
            // 
            // LET_label_CompParam_Editing
            // 
            componentResourceManager.ApplyResources(this.LET_label_CompParam_Editing, "LET_label_CompParam_Editing");
            this.LET_label_CompParam_Editing.Name = "LET_label_CompParam_Editing";
            // 
            // LET_button_Comp
            // 
            componentResourceManager.ApplyResources(this.LET_button_Comp, "LET_button_Comp");
            this.LET_button_Comp.Name = "LET_button_Comp";
            this.LET_button_Comp.UseVisualStyleBackColor = true;
            this.LET_button_Comp.Click += new System.EventHandler(this.LET_button_Comp_Click);
            // 
            // LET_FuncCodeLabel
            // 
            componentResourceManager.ApplyResources(this.LET_FuncCodeLabel, "LET_FuncCodeLabel");
            this.LET_FuncCodeLabel.Name = "LET_FuncCodeLabel";
            // 
            // LET_SettingtextBox
            // 
            componentResourceManager.ApplyResources(this.LET_SettingtextBox, "LET_SettingtextBox");
            this.LET_SettingtextBox.Name = "LET_SettingtextBox";
            this.LET_SettingtextBox.ReadOnly = true;
            // 
            // LET_button_Print
            // 
            componentResourceManager.ApplyResources(this.LET_button_Print, "LET_button_Print");
            this.LET_button_Print.Name = "LET_button_Print";
            this.LET_button_Print.UseVisualStyleBackColor = true;
            this.LET_button_Print.Click += new System.EventHandler(this.button_Print_Click);
            // 
            // LET_button_Detailed
            // 
            componentResourceManager.ApplyResources(this.LET_button_Detailed, "LET_button_Detailed");
            this.LET_button_Detailed.Name = "LET_button_Detailed";
            this.LET_button_Detailed.UseVisualStyleBackColor = true;
            this.LET_button_Detailed.Click += new System.EventHandler(this.button_Detailed_Click);
            // 
            // LET_button_Init
            // 
            componentResourceManager.ApplyResources(this.LET_button_Init, "LET_button_Init");
            this.LET_button_Init.Name = "LET_button_Init";
            this.LET_button_Init.UseVisualStyleBackColor = true;
            this.LET_button_Init.Click += new System.EventHandler(this.button_Init_Click);
            // 
            // LET_button_FuncInfo
            // 
            componentResourceManager.ApplyResources(this.LET_button_FuncInfo, "LET_button_FuncInfo");
            this.LET_button_FuncInfo.Name = "LET_button_FuncInfo";
            this.LET_button_FuncInfo.UseVisualStyleBackColor = true;
            this.LET_button_FuncInfo.Click += new System.EventHandler(this.button_FuncInfo_Click);
            // 
            // LET_button_Setting
            // 
            componentResourceManager.ApplyResources(this.LET_button_Setting, "LET_button_Setting");
            this.LET_button_Setting.Name = "LET_button_Setting";
            this.LET_button_Setting.UseVisualStyleBackColor = true;
            this.LET_button_Setting.Click += new System.EventHandler(this.button_Setting_Click);
            // 
            // LET_button_Shipment
            // 
            componentResourceManager.ApplyResources(this.LET_button_Shipment, "LET_button_Shipment");
            this.LET_button_Shipment.Name = "LET_button_Shipment";
            this.LET_button_Shipment.UseVisualStyleBackColor = true;
            this.LET_button_Shipment.Click += new System.EventHandler(this.button_Shipment_Click);
            // 
            // LET_button_Writ
            // 
            componentResourceManager.ApplyResources(this.LET_button_Writ, "LET_button_Writ");
            this.LET_button_Writ.Name = "LET_button_Writ";
            this.LET_button_Writ.UseVisualStyleBackColor = true;
            this.LET_button_Writ.Click += new System.EventHandler(this.button_Writ_Click);
            // 
            // LET_button_Read
            // 
            componentResourceManager.ApplyResources(this.LET_button_Read, "LET_button_Read");
            this.LET_button_Read.Name = "LET_button_Read";
            this.LET_button_Read.UseVisualStyleBackColor = true;
            this.LET_button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // LET_dataGridView
            // 
            this.LET_dataGridView.AllowUserToAddRows = false;
            this.LET_dataGridView.AllowUserToDeleteRows = false;
            this.LET_dataGridView.AllowUserToResizeRows = false;
            componentResourceManager.ApplyResources(this.LET_dataGridView, "LET_dataGridView");
            this.LET_dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LET_dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.LET_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.LET_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LET_ChangeColmun,
            this.LET_NoColmun,
            this.LET_FunctionCodeColmun,
            this.LET_SettingColmun,
            this.Column_CmpVal,
            this.Column_ErrorCode,
            this.LET_SetAreaColmun,
            this.LET_FactoryValColmun,
            this.LET_MinValColmun,
            this.LET_MaxValColmun,
            this.LET_CWidthColmun,
            this.LET_UnitColmun,
            this.LET_DriveCngColmun,
            this.LET_ReadOnlyColmun,
            this.LET_DatCpyColmun,
            this.LET_CancelFlgColmun,
            this.LET_DatFmtColmun,
            this.LET_HexadecimalColmun,
            this.LED_CompColmun,
            this.Column_ChangeValue,
            this.Column_ChangeFlg});
            this.LET_dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.LET_dataGridView.Name = "LET_dataGridView";
            this.LET_dataGridView.RowHeadersVisible = false;
            this.LET_dataGridView.RowTemplate.Height = 21;
            this.LET_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LET_dataGridView.ShowCellErrors = false;
            this.LET_dataGridView.Enter += new System.EventHandler(this.LET_dataGridView_Enter);
            this.LET_dataGridView.Leave += new System.EventHandler(this.LET_dataGridView_Leave);
            // 
            // LET_ChangeColmun
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_ChangeColmun.DefaultCellStyle = dataGridViewCellStyle27;
            componentResourceManager.ApplyResources(this.LET_ChangeColmun, "LET_ChangeColmun");
            this.LET_ChangeColmun.Name = "LET_ChangeColmun";
            this.LET_ChangeColmun.ReadOnly = true;
            this.LET_ChangeColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_NoColmun
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_NoColmun.DefaultCellStyle = dataGridViewCellStyle28;
            componentResourceManager.ApplyResources(this.LET_NoColmun, "LET_NoColmun");
            this.LET_NoColmun.Name = "LET_NoColmun";
            this.LET_NoColmun.ReadOnly = true;
            this.LET_NoColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_FunctionCodeColmun
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.LET_FunctionCodeColmun.DefaultCellStyle = dataGridViewCellStyle29;
            componentResourceManager.ApplyResources(this.LET_FunctionCodeColmun, "LET_FunctionCodeColmun");
            this.LET_FunctionCodeColmun.Name = "LET_FunctionCodeColmun";
            this.LET_FunctionCodeColmun.ReadOnly = true;
            this.LET_FunctionCodeColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_SettingColmun
            // 
            this.LET_SettingColmun.DataPropertyName = "Combid";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LET_SettingColmun.DefaultCellStyle = dataGridViewCellStyle30;
            componentResourceManager.ApplyResources(this.LET_SettingColmun, "LET_SettingColmun");
            this.LET_SettingColmun.Name = "LET_SettingColmun";
            this.LET_SettingColmun.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column_CmpVal
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column_CmpVal.DefaultCellStyle = dataGridViewCellStyle31;
            componentResourceManager.ApplyResources(this.Column_CmpVal, "Column_CmpVal");
            this.Column_CmpVal.Name = "Column_CmpVal";
            this.Column_CmpVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_ErrorCode
            // 
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column_ErrorCode.DefaultCellStyle = dataGridViewCellStyle32;
            componentResourceManager.ApplyResources(this.Column_ErrorCode, "Column_ErrorCode");
            this.Column_ErrorCode.Name = "Column_ErrorCode";
            this.Column_ErrorCode.ReadOnly = true;
            this.Column_ErrorCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_SetAreaColmun
            // 
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.LET_SetAreaColmun.DefaultCellStyle = dataGridViewCellStyle33;
            componentResourceManager.ApplyResources(this.LET_SetAreaColmun, "LET_SetAreaColmun");
            this.LET_SetAreaColmun.Name = "LET_SetAreaColmun";
            this.LET_SetAreaColmun.ReadOnly = true;
            this.LET_SetAreaColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_FactoryValColmun
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LET_FactoryValColmun.DefaultCellStyle = dataGridViewCellStyle34;
            componentResourceManager.ApplyResources(this.LET_FactoryValColmun, "LET_FactoryValColmun");
            this.LET_FactoryValColmun.Name = "LET_FactoryValColmun";
            this.LET_FactoryValColmun.ReadOnly = true;
            this.LET_FactoryValColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_MinValColmun
            // 
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LET_MinValColmun.DefaultCellStyle = dataGridViewCellStyle35;
            componentResourceManager.ApplyResources(this.LET_MinValColmun, "LET_MinValColmun");
            this.LET_MinValColmun.Name = "LET_MinValColmun";
            this.LET_MinValColmun.ReadOnly = true;
            this.LET_MinValColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_MaxValColmun
            // 
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LET_MaxValColmun.DefaultCellStyle = dataGridViewCellStyle36;
            componentResourceManager.ApplyResources(this.LET_MaxValColmun, "LET_MaxValColmun");
            this.LET_MaxValColmun.Name = "LET_MaxValColmun";
            this.LET_MaxValColmun.ReadOnly = true;
            this.LET_MaxValColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_CWidthColmun
            // 
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LET_CWidthColmun.DefaultCellStyle = dataGridViewCellStyle37;
            componentResourceManager.ApplyResources(this.LET_CWidthColmun, "LET_CWidthColmun");
            this.LET_CWidthColmun.Name = "LET_CWidthColmun";
            this.LET_CWidthColmun.ReadOnly = true;
            this.LET_CWidthColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_UnitColmun
            // 
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_UnitColmun.DefaultCellStyle = dataGridViewCellStyle38;
            componentResourceManager.ApplyResources(this.LET_UnitColmun, "LET_UnitColmun");
            this.LET_UnitColmun.Name = "LET_UnitColmun";
            this.LET_UnitColmun.ReadOnly = true;
            this.LET_UnitColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_DriveCngColmun
            // 
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_DriveCngColmun.DefaultCellStyle = dataGridViewCellStyle39;
            componentResourceManager.ApplyResources(this.LET_DriveCngColmun, "LET_DriveCngColmun");
            this.LET_DriveCngColmun.Name = "LET_DriveCngColmun";
            this.LET_DriveCngColmun.ReadOnly = true;
            this.LET_DriveCngColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_ReadOnlyColmun
            // 
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_ReadOnlyColmun.DefaultCellStyle = dataGridViewCellStyle40;
            componentResourceManager.ApplyResources(this.LET_ReadOnlyColmun, "LET_ReadOnlyColmun");
            this.LET_ReadOnlyColmun.Name = "LET_ReadOnlyColmun";
            this.LET_ReadOnlyColmun.ReadOnly = true;
            this.LET_ReadOnlyColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_DatCpyColmun
            // 
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_DatCpyColmun.DefaultCellStyle = dataGridViewCellStyle41;
            componentResourceManager.ApplyResources(this.LET_DatCpyColmun, "LET_DatCpyColmun");
            this.LET_DatCpyColmun.Name = "LET_DatCpyColmun";
            this.LET_DatCpyColmun.ReadOnly = true;
            this.LET_DatCpyColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_CancelFlgColmun
            // 
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_CancelFlgColmun.DefaultCellStyle = dataGridViewCellStyle42;
            componentResourceManager.ApplyResources(this.LET_CancelFlgColmun, "LET_CancelFlgColmun");
            this.LET_CancelFlgColmun.Name = "LET_CancelFlgColmun";
            this.LET_CancelFlgColmun.ReadOnly = true;
            this.LET_CancelFlgColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_DatFmtColmun
            // 
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_DatFmtColmun.DefaultCellStyle = dataGridViewCellStyle43;
            componentResourceManager.ApplyResources(this.LET_DatFmtColmun, "LET_DatFmtColmun");
            this.LET_DatFmtColmun.Name = "LET_DatFmtColmun";
            this.LET_DatFmtColmun.ReadOnly = true;
            this.LET_DatFmtColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_HexadecimalColmun
            // 
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LET_HexadecimalColmun.DefaultCellStyle = dataGridViewCellStyle44;
            componentResourceManager.ApplyResources(this.LET_HexadecimalColmun, "LET_HexadecimalColmun");
            this.LET_HexadecimalColmun.Name = "LET_HexadecimalColmun";
            this.LET_HexadecimalColmun.ReadOnly = true;
            this.LET_HexadecimalColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LED_CompColmun
            // 
            componentResourceManager.ApplyResources(this.LED_CompColmun, "LED_CompColmun");
            this.LED_CompColmun.Name = "LED_CompColmun";
            this.LED_CompColmun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_ChangeValue
            // 
            componentResourceManager.ApplyResources(this.Column_ChangeValue, "Column_ChangeValue");
            this.Column_ChangeValue.Name = "Column_ChangeValue";
            this.Column_ChangeValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_ChangeFlg
            // 
            componentResourceManager.ApplyResources(this.Column_ChangeFlg, "Column_ChangeFlg");
            this.Column_ChangeFlg.Name = "Column_ChangeFlg";
            this.Column_ChangeFlg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LET_treeView_FuncCode
            // 
            componentResourceManager.ApplyResources(this.LET_treeView_FuncCode, "LET_treeView_FuncCode");
            this.LET_treeView_FuncCode.LabelEdit = true;
            this.LET_treeView_FuncCode.Name = "LET_treeView_FuncCode";
            this.LET_treeView_FuncCode.Nodes.Add(LET_CreateRootNode());
            this.LET_treeView_FuncCode.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LET_treeView_AfterSelect);
            // 
            // FuncCode_tabControl
            // 
            componentResourceManager.ApplyResources(this.FuncCode_tabControl, "FuncCode_tabControl");
            this.FuncCode_tabControl.Controls.Add(this.LET_tabPage);
            this.FuncCode_tabControl.Controls.Add(this.SPD_tabPage);
            this.FuncCode_tabControl.Controls.Add(this.ATT_tabPage);
            this.FuncCode_tabControl.Controls.Add(this.FIT_TabPage);
            this.FuncCode_tabControl.Controls.Add(this.OPC_TabPage);
            this.FuncCode_tabControl.Name = "FuncCode_tabControl";
            this.FuncCode_tabControl.SelectedIndex = 0;
            // 
            // SPD_tabPage
            // 
            this.SPD_tabPage.Controls.Add(this.SPD_groupBox_Setting);
            this.SPD_tabPage.Controls.Add(this.SPD_button_Apply);
            this.SPD_tabPage.Controls.Add(this.SPD_button_Setting);
            this.SPD_tabPage.Controls.Add(this.SPD_dataGridView_Result);
            componentResourceManager.ApplyResources(this.SPD_tabPage, "SPD_tabPage");
            this.SPD_tabPage.Name = "SPD_tabPage";
            this.SPD_tabPage.UseVisualStyleBackColor = true;
            // 
            // SPD_groupBox_Setting
            // 
            this.SPD_groupBox_Setting.Controls.Add(this.SPD_textBox_SheaveElevator);
            this.SPD_groupBox_Setting.Controls.Add(this.SPD_texbox_SheaveElevator);
            this.SPD_groupBox_Setting.Controls.Add(this.SPD_radioButton_Sheave);
            this.SPD_groupBox_Setting.Controls.Add(this.SPD_radioButton_Elevator);
            this.SPD_groupBox_Setting.Controls.Add(this.SPD_groupBox_Sheave);
            this.SPD_groupBox_Setting.Controls.Add(this.SPD_label_ElevatorConst);
            this.SPD_groupBox_Setting.Controls.Add(this.SPD_textBox_ElevatorConst);
            componentResourceManager.ApplyResources(this.SPD_groupBox_Setting, "SPD_groupBox_Setting");
            this.SPD_groupBox_Setting.Name = "SPD_groupBox_Setting";
            this.SPD_groupBox_Setting.TabStop = false;
            // 
            // SPD_textBox_SheaveElevator
            // 
            componentResourceManager.ApplyResources(this.SPD_textBox_SheaveElevator, "SPD_textBox_SheaveElevator");
            this.SPD_textBox_SheaveElevator.Name = "SPD_textBox_SheaveElevator";
            this.SPD_textBox_SheaveElevator.ReadOnly = true;
            // 
            // SPD_texbox_SheaveElevator
            // 
            componentResourceManager.ApplyResources(this.SPD_texbox_SheaveElevator, "SPD_texbox_SheaveElevator");
            this.SPD_texbox_SheaveElevator.Name = "SPD_texbox_SheaveElevator";
            // 
            // SPD_radioButton_Sheave
            // 
            componentResourceManager.ApplyResources(this.SPD_radioButton_Sheave, "SPD_radioButton_Sheave");
            this.SPD_radioButton_Sheave.Name = "SPD_radioButton_Sheave";
            this.SPD_radioButton_Sheave.UseVisualStyleBackColor = true;
            this.SPD_radioButton_Sheave.CheckedChanged += new System.EventHandler(this.SPD_radioButton_CheckedChanged);
            // 
            // SPD_radioButton_Elevator
            // 
            componentResourceManager.ApplyResources(this.SPD_radioButton_Elevator, "SPD_radioButton_Elevator");
            this.SPD_radioButton_Elevator.Checked = true;
            this.SPD_radioButton_Elevator.Name = "SPD_radioButton_Elevator";
            this.SPD_radioButton_Elevator.TabStop = true;
            this.SPD_radioButton_Elevator.UseVisualStyleBackColor = true;
            this.SPD_radioButton_Elevator.CheckedChanged += new System.EventHandler(this.SPD_radioButton_CheckedChanged);
            // 
            // SPD_groupBox_Sheave
            // 
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_comboBox_Suspension);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_textBox_GearShaft);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_textBox_GearMotor);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_Suspension);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_GearShaft);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_GearMotor);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_SheaveUnit);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_textBox_SheaveDiameter);
            this.SPD_groupBox_Sheave.Controls.Add(this.SPD_label_SheaveDiameter);
            componentResourceManager.ApplyResources(this.SPD_groupBox_Sheave, "SPD_groupBox_Sheave");
            this.SPD_groupBox_Sheave.Name = "SPD_groupBox_Sheave";
            this.SPD_groupBox_Sheave.TabStop = false;
            // 
            // SPD_comboBox_Suspension
            // 
            this.SPD_comboBox_Suspension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SPD_comboBox_Suspension.FormattingEnabled = true;
            this.SPD_comboBox_Suspension.Items.AddRange(new object[] {
            componentResourceManager.GetString("SPD_comboBox_Suspension.Items"),
            componentResourceManager.GetString("SPD_comboBox_Suspension.Items1"),
            componentResourceManager.GetString("SPD_comboBox_Suspension.Items2"),
            componentResourceManager.GetString("SPD_comboBox_Suspension.Items3")});
            componentResourceManager.ApplyResources(this.SPD_comboBox_Suspension, "SPD_comboBox_Suspension");
            this.SPD_comboBox_Suspension.Name = "SPD_comboBox_Suspension";
            this.SPD_comboBox_Suspension.SelectedIndexChanged += new System.EventHandler(this.SPD_comboBox_Suspension_SelectedIndexChanged);
            // 
            // SPD_textBox_GearShaft
            // 
            componentResourceManager.ApplyResources(this.SPD_textBox_GearShaft, "SPD_textBox_GearShaft");
            this.SPD_textBox_GearShaft.Name = "SPD_textBox_GearShaft";
            this.SPD_textBox_GearShaft.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_textBox_GearShaft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            // 
            // SPD_textBox_GearMotor
            // 
            componentResourceManager.ApplyResources(this.SPD_textBox_GearMotor, "SPD_textBox_GearMotor");
            this.SPD_textBox_GearMotor.Name = "SPD_textBox_GearMotor";
            this.SPD_textBox_GearMotor.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_textBox_GearMotor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            // 
            // SPD_label_Suspension
            // 
            componentResourceManager.ApplyResources(this.SPD_label_Suspension, "SPD_label_Suspension");
            this.SPD_label_Suspension.Name = "SPD_label_Suspension";
            // 
            // SPD_label_GearShaft
            // 
            componentResourceManager.ApplyResources(this.SPD_label_GearShaft, "SPD_label_GearShaft");
            this.SPD_label_GearShaft.Name = "SPD_label_GearShaft";
            // 
            // SPD_label_GearMotor
            // 
            componentResourceManager.ApplyResources(this.SPD_label_GearMotor, "SPD_label_GearMotor");
            this.SPD_label_GearMotor.Name = "SPD_label_GearMotor";
            // 
            // SPD_label_SheaveUnit
            // 
            componentResourceManager.ApplyResources(this.SPD_label_SheaveUnit, "SPD_label_SheaveUnit");
            this.SPD_label_SheaveUnit.Name = "SPD_label_SheaveUnit";
            // 
            // SPD_textBox_SheaveDiameter
            // 
            componentResourceManager.ApplyResources(this.SPD_textBox_SheaveDiameter, "SPD_textBox_SheaveDiameter");
            this.SPD_textBox_SheaveDiameter.Name = "SPD_textBox_SheaveDiameter";
            this.SPD_textBox_SheaveDiameter.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_textBox_SheaveDiameter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            // 
            // SPD_label_SheaveDiameter
            // 
            componentResourceManager.ApplyResources(this.SPD_label_SheaveDiameter, "SPD_label_SheaveDiameter");
            this.SPD_label_SheaveDiameter.Name = "SPD_label_SheaveDiameter";
            // 
            // SPD_label_ElevatorConst
            // 
            componentResourceManager.ApplyResources(this.SPD_label_ElevatorConst, "SPD_label_ElevatorConst");
            this.SPD_label_ElevatorConst.Name = "SPD_label_ElevatorConst";
            // 
            // SPD_textBox_ElevatorConst
            // 
            componentResourceManager.ApplyResources(this.SPD_textBox_ElevatorConst, "SPD_textBox_ElevatorConst");
            this.SPD_textBox_ElevatorConst.Name = "SPD_textBox_ElevatorConst";
            this.SPD_textBox_ElevatorConst.TextChanged += new System.EventHandler(this.SPD_textBoxt_TextChanged);
            this.SPD_textBox_ElevatorConst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            // 
            // SPD_button_Apply
            // 
            componentResourceManager.ApplyResources(this.SPD_button_Apply, "SPD_button_Apply");
            this.SPD_button_Apply.Name = "SPD_button_Apply";
            this.SPD_button_Apply.UseVisualStyleBackColor = true;
            this.SPD_button_Apply.Click += new System.EventHandler(this.SPD_button_Apply_Click);
            // 
            // SPD_button_Setting
            // 
            componentResourceManager.ApplyResources(this.SPD_button_Setting, "SPD_button_Setting");
            this.SPD_button_Setting.Name = "SPD_button_Setting";
            this.SPD_button_Setting.UseVisualStyleBackColor = true;
            this.SPD_button_Setting.Click += new System.EventHandler(this.SPD_button_Setting_Click);
            // 
            // SPD_dataGridView_Result
            // 
            this.SPD_dataGridView_Result.AllowUserToAddRows = false;
            this.SPD_dataGridView_Result.AllowUserToDeleteRows = false;
            this.SPD_dataGridView_Result.AllowUserToResizeColumns = false;
            this.SPD_dataGridView_Result.AllowUserToResizeRows = false;
            this.SPD_dataGridView_Result.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SPD_dataGridView_Result.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SPD_dataGridViewCol_FunctionCode,
            this.SPD_dataGridViewCol_FunctionCodeName,
            this.SPD_dataGridViewCol_Before,
            this.SPD_dataGridViewCol_After});
            componentResourceManager.ApplyResources(this.SPD_dataGridView_Result, "SPD_dataGridView_Result");
            this.SPD_dataGridView_Result.Name = "SPD_dataGridView_Result";
            this.SPD_dataGridView_Result.RowHeadersVisible = false;
            this.SPD_dataGridView_Result.RowTemplate.Height = 21;
            this.SPD_dataGridView_Result.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // SPD_dataGridViewCol_FunctionCode
            // 
            this.SPD_dataGridViewCol_FunctionCode.Frozen = true;
            componentResourceManager.ApplyResources(this.SPD_dataGridViewCol_FunctionCode, "SPD_dataGridViewCol_FunctionCode");
            this.SPD_dataGridViewCol_FunctionCode.Name = "SPD_dataGridViewCol_FunctionCode";
            this.SPD_dataGridViewCol_FunctionCode.ReadOnly = true;
            // 
            // SPD_dataGridViewCol_FunctionCodeName
            // 
            this.SPD_dataGridViewCol_FunctionCodeName.Frozen = true;
            componentResourceManager.ApplyResources(this.SPD_dataGridViewCol_FunctionCodeName, "SPD_dataGridViewCol_FunctionCodeName");
            this.SPD_dataGridViewCol_FunctionCodeName.Name = "SPD_dataGridViewCol_FunctionCodeName";
            this.SPD_dataGridViewCol_FunctionCodeName.ReadOnly = true;
            this.SPD_dataGridViewCol_FunctionCodeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SPD_dataGridViewCol_Before
            // 
            this.SPD_dataGridViewCol_Before.Frozen = true;
            componentResourceManager.ApplyResources(this.SPD_dataGridViewCol_Before, "SPD_dataGridViewCol_Before");
            this.SPD_dataGridViewCol_Before.Name = "SPD_dataGridViewCol_Before";
            this.SPD_dataGridViewCol_Before.ReadOnly = true;
            this.SPD_dataGridViewCol_Before.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SPD_dataGridViewCol_After
            // 
            this.SPD_dataGridViewCol_After.Frozen = true;
            componentResourceManager.ApplyResources(this.SPD_dataGridViewCol_After, "SPD_dataGridViewCol_After");
            this.SPD_dataGridViewCol_After.Name = "SPD_dataGridViewCol_After";
            this.SPD_dataGridViewCol_After.ReadOnly = true;
            this.SPD_dataGridViewCol_After.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FIT_TabPage
            // 
            this.FIT_TabPage.BackColor = System.Drawing.Color.Transparent;
            this.FIT_TabPage.Controls.Add(this.FIT_label_Info);
            this.FIT_TabPage.Controls.Add(this.FIT_groupBox_Comment);
            this.FIT_TabPage.Controls.Add(this.FIT_groupBox_Property);
            componentResourceManager.ApplyResources(this.FIT_TabPage, "FIT_TabPage");
            this.FIT_TabPage.Name = "FIT_TabPage";
            this.FIT_TabPage.UseVisualStyleBackColor = true;
            this.FIT_TabPage.Enter += new System.EventHandler(this.FIT_TabPage_Enter);
            // 
            // FIT_label_Info
            // 
            componentResourceManager.ApplyResources(this.FIT_label_Info, "FIT_label_Info");
            this.FIT_label_Info.Name = "FIT_label_Info";
            // 
            // FIT_groupBox_Comment
            // 
            this.FIT_groupBox_Comment.Controls.Add(this.FIT_richTextBox_Comment);
            componentResourceManager.ApplyResources(this.FIT_groupBox_Comment, "FIT_groupBox_Comment");
            this.FIT_groupBox_Comment.Name = "FIT_groupBox_Comment";
            this.FIT_groupBox_Comment.TabStop = false;
            // 
            // FIT_richTextBox_Comment
            // 
            componentResourceManager.ApplyResources(this.FIT_richTextBox_Comment, "FIT_richTextBox_Comment");
            this.FIT_richTextBox_Comment.Name = "FIT_richTextBox_Comment";
            this.FIT_richTextBox_Comment.TextChanged += new System.EventHandler(this.FIT_richTextBox_Comment_Change);
            this.FIT_richTextBox_Comment.Validating += new System.ComponentModel.CancelEventHandler(this.FIT_richTextBox_Comment_Validating);
            // 
            // FIT_groupBox_Property
            // 
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_SerialNoData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_ModelData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_LabelCurrentRatingSwitch);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_comboBoxCurrentRaitingSwitch);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_button_Setting);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_Region);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_SaveFileData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_SaveFile);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_NowFileData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_NowFile);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_ReadDateData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_ReadDate);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_SerialNo);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_Model);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_Capacity);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_Voltage);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_CapacityData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_VoltageData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_RegionData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_TypeData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_Type);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_FileNameData);
            this.FIT_groupBox_Property.Controls.Add(this.FIT_label_FileName);
            componentResourceManager.ApplyResources(this.FIT_groupBox_Property, "FIT_groupBox_Property");
            this.FIT_groupBox_Property.Name = "FIT_groupBox_Property";
            this.FIT_groupBox_Property.TabStop = false;
            // 
            // FIT_label_SerialNoData
            // 
            this.FIT_label_SerialNoData.AutoEllipsis = true;
            componentResourceManager.ApplyResources(this.FIT_label_SerialNoData, "FIT_label_SerialNoData");
            this.FIT_label_SerialNoData.Name = "FIT_label_SerialNoData";
            // 
            // FIT_label_ModelData
            // 
            this.FIT_label_ModelData.AutoEllipsis = true;
            componentResourceManager.ApplyResources(this.FIT_label_ModelData, "FIT_label_ModelData");
            this.FIT_label_ModelData.Name = "FIT_label_ModelData";
            // 
            // FIT_LabelCurrentRatingSwitch
            // 
            componentResourceManager.ApplyResources(this.FIT_LabelCurrentRatingSwitch, "FIT_LabelCurrentRatingSwitch");
            this.FIT_LabelCurrentRatingSwitch.Name = "FIT_LabelCurrentRatingSwitch";
            // 
            // FIT_comboBoxCurrentRaitingSwitch
            // 
            this.FIT_comboBoxCurrentRaitingSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FIT_comboBoxCurrentRaitingSwitch.FormattingEnabled = true;
            componentResourceManager.ApplyResources(this.FIT_comboBoxCurrentRaitingSwitch, "FIT_comboBoxCurrentRaitingSwitch");
            this.FIT_comboBoxCurrentRaitingSwitch.Name = "FIT_comboBoxCurrentRaitingSwitch";
            this.FIT_comboBoxCurrentRaitingSwitch.TabStop = false;
            // 
            // FIT_button_Setting
            // 
            componentResourceManager.ApplyResources(this.FIT_button_Setting, "FIT_button_Setting");
            this.FIT_button_Setting.Name = "FIT_button_Setting";
            this.FIT_button_Setting.UseVisualStyleBackColor = true;
            this.FIT_button_Setting.Click += new System.EventHandler(this.FIT_button_Setting_Click);
            // 
            // FIT_label_Region
            // 
            componentResourceManager.ApplyResources(this.FIT_label_Region, "FIT_label_Region");
            this.FIT_label_Region.Name = "FIT_label_Region";
            // 
            // FIT_label_SaveFileData
            // 
            this.FIT_label_SaveFileData.AutoEllipsis = true;
            componentResourceManager.ApplyResources(this.FIT_label_SaveFileData, "FIT_label_SaveFileData");
            this.FIT_label_SaveFileData.Name = "FIT_label_SaveFileData";
            // 
            // FIT_label_SaveFile
            // 
            componentResourceManager.ApplyResources(this.FIT_label_SaveFile, "FIT_label_SaveFile");
            this.FIT_label_SaveFile.Name = "FIT_label_SaveFile";
            // 
            // FIT_label_NowFileData
            // 
            this.FIT_label_NowFileData.AutoEllipsis = true;
            componentResourceManager.ApplyResources(this.FIT_label_NowFileData, "FIT_label_NowFileData");
            this.FIT_label_NowFileData.Name = "FIT_label_NowFileData";
            // 
            // FIT_label_NowFile
            // 
            componentResourceManager.ApplyResources(this.FIT_label_NowFile, "FIT_label_NowFile");
            this.FIT_label_NowFile.Name = "FIT_label_NowFile";
            // 
            // FIT_label_ReadDateData
            // 
            componentResourceManager.ApplyResources(this.FIT_label_ReadDateData, "FIT_label_ReadDateData");
            this.FIT_label_ReadDateData.Name = "FIT_label_ReadDateData";
            // 
            // FIT_label_ReadDate
            // 
            componentResourceManager.ApplyResources(this.FIT_label_ReadDate, "FIT_label_ReadDate");
            this.FIT_label_ReadDate.Name = "FIT_label_ReadDate";
            // 
            // FIT_label_SerialNo
            // 
            componentResourceManager.ApplyResources(this.FIT_label_SerialNo, "FIT_label_SerialNo");
            this.FIT_label_SerialNo.Name = "FIT_label_SerialNo";
            // 
            // FIT_label_Model
            // 
            componentResourceManager.ApplyResources(this.FIT_label_Model, "FIT_label_Model");
            this.FIT_label_Model.Name = "FIT_label_Model";
            // 
            // FIT_label_Capacity
            // 
            componentResourceManager.ApplyResources(this.FIT_label_Capacity, "FIT_label_Capacity");
            this.FIT_label_Capacity.Name = "FIT_label_Capacity";
            // 
            // FIT_label_Voltage
            // 
            componentResourceManager.ApplyResources(this.FIT_label_Voltage, "FIT_label_Voltage");
            this.FIT_label_Voltage.Name = "FIT_label_Voltage";
            // 
            // FIT_label_CapacityData
            // 
            componentResourceManager.ApplyResources(this.FIT_label_CapacityData, "FIT_label_CapacityData");
            this.FIT_label_CapacityData.Name = "FIT_label_CapacityData";
            // 
            // FIT_label_VoltageData
            // 
            componentResourceManager.ApplyResources(this.FIT_label_VoltageData, "FIT_label_VoltageData");
            this.FIT_label_VoltageData.Name = "FIT_label_VoltageData";
            // 
            // FIT_label_RegionData
            // 
            componentResourceManager.ApplyResources(this.FIT_label_RegionData, "FIT_label_RegionData");
            this.FIT_label_RegionData.Name = "FIT_label_RegionData";
            // 
            // FIT_label_TypeData
            // 
            componentResourceManager.ApplyResources(this.FIT_label_TypeData, "FIT_label_TypeData");
            this.FIT_label_TypeData.Name = "FIT_label_TypeData";
            // 
            // FIT_label_Type
            // 
            componentResourceManager.ApplyResources(this.FIT_label_Type, "FIT_label_Type");
            this.FIT_label_Type.Name = "FIT_label_Type";
            // 
            // FIT_label_FileNameData
            // 
            this.FIT_label_FileNameData.AutoEllipsis = true;
            componentResourceManager.ApplyResources(this.FIT_label_FileNameData, "FIT_label_FileNameData");
            this.FIT_label_FileNameData.Name = "FIT_label_FileNameData";
            // 
            // FIT_label_FileName
            // 
            componentResourceManager.ApplyResources(this.FIT_label_FileName, "FIT_label_FileName");
            this.FIT_label_FileName.Name = "FIT_label_FileName";
            // 
            // OPC_TabPage
            // 
            this.OPC_TabPage.Controls.Add(this.label10);
            this.OPC_TabPage.Controls.Add(this.label11);
            this.OPC_TabPage.Controls.Add(this.label12);
            this.OPC_TabPage.Controls.Add(this.label7);
            this.OPC_TabPage.Controls.Add(this.label8);
            this.OPC_TabPage.Controls.Add(this.label9);
            this.OPC_TabPage.Controls.Add(this.label6);
            this.OPC_TabPage.Controls.Add(this.label5);
            this.OPC_TabPage.Controls.Add(this.textBox_mac3);
            this.OPC_TabPage.Controls.Add(this.textBox_mac2);
            this.OPC_TabPage.Controls.Add(this.textBox_mac1);
            this.OPC_TabPage.Controls.Add(this.comboBox_protcol);
            this.OPC_TabPage.Controls.Add(this.comboBox_ipset);
            this.OPC_TabPage.Controls.Add(this.textBox_gateway4);
            this.OPC_TabPage.Controls.Add(this.textBox_gateway3);
            this.OPC_TabPage.Controls.Add(this.textBox_gateway2);
            this.OPC_TabPage.Controls.Add(this.textBox_gateway1);
            this.OPC_TabPage.Controls.Add(this.textBox_subnet4);
            this.OPC_TabPage.Controls.Add(this.textBox_subnet3);
            this.OPC_TabPage.Controls.Add(this.textBox_subnet2);
            this.OPC_TabPage.Controls.Add(this.textBox_subnet1);
            this.OPC_TabPage.Controls.Add(this.textBox_ip4);
            this.OPC_TabPage.Controls.Add(this.textBox_ip3);
            this.OPC_TabPage.Controls.Add(this.textBox_ip2);
            this.OPC_TabPage.Controls.Add(this.textBox_ip1);
            this.OPC_TabPage.Controls.Add(this.button_mon);
            this.OPC_TabPage.Controls.Add(this.button_set);
            this.OPC_TabPage.Controls.Add(this.label_mac3);
            this.OPC_TabPage.Controls.Add(this.label_mac2);
            this.OPC_TabPage.Controls.Add(this.label_mac1);
            this.OPC_TabPage.Controls.Add(this.label_protcol_set);
            this.OPC_TabPage.Controls.Add(this.label_ipset);
            this.OPC_TabPage.Controls.Add(this.label_geteway);
            this.OPC_TabPage.Controls.Add(this.label_subnet);
            this.OPC_TabPage.Controls.Add(this.label_ip_addr);
            this.OPC_TabPage.Controls.Add(this.label4);
            componentResourceManager.ApplyResources(this.OPC_TabPage, "OPC_TabPage");
            this.OPC_TabPage.Name = "OPC_TabPage";
            this.OPC_TabPage.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            componentResourceManager.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.label10.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // label11
            // 
            componentResourceManager.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.label11.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // label12
            // 
            componentResourceManager.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.label12.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // label7
            // 
            componentResourceManager.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // label8
            // 
            componentResourceManager.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // label9
            // 
            componentResourceManager.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // label6
            // 
            componentResourceManager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // label5
            // 
            componentResourceManager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_mac3
            // 
            componentResourceManager.ApplyResources(this.textBox_mac3, "textBox_mac3");
            this.textBox_mac3.Name = "textBox_mac3";
            // 
            // textBox_mac2
            // 
            componentResourceManager.ApplyResources(this.textBox_mac2, "textBox_mac2");
            this.textBox_mac2.Name = "textBox_mac2";
            // 
            // textBox_mac1
            // 
            componentResourceManager.ApplyResources(this.textBox_mac1, "textBox_mac1");
            this.textBox_mac1.Name = "textBox_mac1";
            // 
            // comboBox_protcol
            // 
            this.comboBox_protcol.FormattingEnabled = true;
            this.comboBox_protcol.Items.AddRange(new object[] {
            componentResourceManager.GetString("comboBox_protcol.Items"),
            componentResourceManager.GetString("comboBox_protcol.Items1"),
            componentResourceManager.GetString("comboBox_protcol.Items2"),
            componentResourceManager.GetString("comboBox_protcol.Items3"),
            componentResourceManager.GetString("comboBox_protcol.Items4")});
            componentResourceManager.ApplyResources(this.comboBox_protcol, "comboBox_protcol");
            this.comboBox_protcol.Name = "comboBox_protcol";
            // 
            // comboBox_ipset
            // 
            this.comboBox_ipset.FormattingEnabled = true;
            this.comboBox_ipset.Items.AddRange(new object[] {
            componentResourceManager.GetString("comboBox_ipset.Items"),
            componentResourceManager.GetString("comboBox_ipset.Items1"),
            componentResourceManager.GetString("comboBox_ipset.Items2"),
            componentResourceManager.GetString("comboBox_ipset.Items3")});
            componentResourceManager.ApplyResources(this.comboBox_ipset, "comboBox_ipset");
            this.comboBox_ipset.Name = "comboBox_ipset";
            // 
            // textBox_gateway4
            // 
            componentResourceManager.ApplyResources(this.textBox_gateway4, "textBox_gateway4");
            this.textBox_gateway4.Name = "textBox_gateway4";
            this.textBox_gateway4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_gateway4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_gateway4.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_gateway3
            // 
            componentResourceManager.ApplyResources(this.textBox_gateway3, "textBox_gateway3");
            this.textBox_gateway3.Name = "textBox_gateway3";
            this.textBox_gateway3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_gateway3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_gateway3.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_gateway2
            // 
            componentResourceManager.ApplyResources(this.textBox_gateway2, "textBox_gateway2");
            this.textBox_gateway2.Name = "textBox_gateway2";
            this.textBox_gateway2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_gateway2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_gateway2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_gateway1
            // 
            componentResourceManager.ApplyResources(this.textBox_gateway1, "textBox_gateway1");
            this.textBox_gateway1.Name = "textBox_gateway1";
            this.textBox_gateway1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_gateway1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_gateway1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_subnet4
            // 
            componentResourceManager.ApplyResources(this.textBox_subnet4, "textBox_subnet4");
            this.textBox_subnet4.Name = "textBox_subnet4";
            this.textBox_subnet4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_subnet4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_subnet4.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_subnet3
            // 
            componentResourceManager.ApplyResources(this.textBox_subnet3, "textBox_subnet3");
            this.textBox_subnet3.Name = "textBox_subnet3";
            this.textBox_subnet3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_subnet3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_subnet3.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_subnet2
            // 
            componentResourceManager.ApplyResources(this.textBox_subnet2, "textBox_subnet2");
            this.textBox_subnet2.Name = "textBox_subnet2";
            this.textBox_subnet2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_subnet2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_subnet2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_subnet1
            // 
            componentResourceManager.ApplyResources(this.textBox_subnet1, "textBox_subnet1");
            this.textBox_subnet1.Name = "textBox_subnet1";
            this.textBox_subnet1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_subnet1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_subnet1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_ip4
            // 
            componentResourceManager.ApplyResources(this.textBox_ip4, "textBox_ip4");
            this.textBox_ip4.Name = "textBox_ip4";
            this.textBox_ip4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_ip4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_ip4.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_ip3
            // 
            componentResourceManager.ApplyResources(this.textBox_ip3, "textBox_ip3");
            this.textBox_ip3.Name = "textBox_ip3";
            this.textBox_ip3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_ip3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_ip3.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_ip2
            // 
            componentResourceManager.ApplyResources(this.textBox_ip2, "textBox_ip2");
            this.textBox_ip2.Name = "textBox_ip2";
            this.textBox_ip2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_ip2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_ip2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // textBox_ip1
            // 
            componentResourceManager.ApplyResources(this.textBox_ip1, "textBox_ip1");
            this.textBox_ip1.Name = "textBox_ip1";
            this.textBox_ip1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown_ip);
            this.textBox_ip1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SPD_textBox_KeyPress);
            this.textBox_ip1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // button_mon
            // 
            componentResourceManager.ApplyResources(this.button_mon, "button_mon");
            this.button_mon.Name = "button_mon";
            this.button_mon.UseVisualStyleBackColor = true;
            this.button_mon.Click += new System.EventHandler(this.button_mon_Click);
            // 
            // button_set
            // 
            componentResourceManager.ApplyResources(this.button_set, "button_set");
            this.button_set.Name = "button_set";
            this.button_set.UseVisualStyleBackColor = true;
            this.button_set.Click += new System.EventHandler(this.button_set_Click);
            // 
            // label_mac3
            // 
            componentResourceManager.ApplyResources(this.label_mac3, "label_mac3");
            this.label_mac3.Name = "label_mac3";
            // 
            // label_mac2
            // 
            componentResourceManager.ApplyResources(this.label_mac2, "label_mac2");
            this.label_mac2.Name = "label_mac2";
            // 
            // label_mac1
            // 
            componentResourceManager.ApplyResources(this.label_mac1, "label_mac1");
            this.label_mac1.Name = "label_mac1";
            // 
            // label_protcol_set
            // 
            componentResourceManager.ApplyResources(this.label_protcol_set, "label_protcol_set");
            this.label_protcol_set.Name = "label_protcol_set";
            // 
            // label_ipset
            // 
            componentResourceManager.ApplyResources(this.label_ipset, "label_ipset");
            this.label_ipset.Name = "label_ipset";
            // 
            // label_geteway
            // 
            componentResourceManager.ApplyResources(this.label_geteway, "label_geteway");
            this.label_geteway.Name = "label_geteway";
            // 
            // label_subnet
            // 
            componentResourceManager.ApplyResources(this.label_subnet, "label_subnet");
            this.label_subnet.Name = "label_subnet";
            // 
            // label_ip_addr
            // 
            componentResourceManager.ApplyResources(this.label_ip_addr, "label_ip_addr");
            this.label_ip_addr.Name = "label_ip_addr";
            // 
            // label4
            // 
            componentResourceManager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_IP_Validating);
            // 
            // panel1
            // 
            componentResourceManager.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label_INV);
            this.panel1.Controls.Add(this.button_Close);
            this.panel1.Controls.Add(this.comboBox_INV);
            this.panel1.Controls.Add(this.FuncCode_tabControl);
            this.panel1.Name = "panel1";
            // 
            // customColumn1
            // 
            this.customColumn1.DataPropertyName = "Combid";
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.customColumn1.DefaultCellStyle = dataGridViewCellStyle45;
            componentResourceManager.ApplyResources(this.customColumn1, "customColumn1");
            this.customColumn1.Name = "customColumn1";
            this.customColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // LET_TreeView_MenuStrip
            // 
            this.LET_TreeView_MenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.LET_TreeView_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NameChange_MToolStripMenuItem,
            this.SendUserDef_MToolStripMenuItem});
            this.LET_TreeView_MenuStrip.Name = "LET_TreeView_MenuStrip";
            componentResourceManager.ApplyResources(this.LET_TreeView_MenuStrip, "LET_TreeView_MenuStrip");
            // 
            // NameChange_MToolStripMenuItem
            // 
            this.NameChange_MToolStripMenuItem.Name = "NameChange_MToolStripMenuItem";
            componentResourceManager.ApplyResources(this.NameChange_MToolStripMenuItem, "NameChange_MToolStripMenuItem");
            this.NameChange_MToolStripMenuItem.Click += new System.EventHandler(this.NameChange_MToolStripMenuItem_Click);
            // 
            // SendUserDef_MToolStripMenuItem
            // 
            componentResourceManager.ApplyResources(this.SendUserDef_MToolStripMenuItem, "SendUserDef_MToolStripMenuItem");
            this.SendUserDef_MToolStripMenuItem.Name = "SendUserDef_MToolStripMenuItem";
            this.SendUserDef_MToolStripMenuItem.Click += new System.EventHandler(this.SendUserDef_MToolStripMenuItem_Click);
            // 
            // LET_TreeView_MenuStrip_Err
            // 
            this.LET_TreeView_MenuStrip_Err.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.LET_TreeView_MenuStrip_Err.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ErrClear_ToolStripMenuItem});
            this.LET_TreeView_MenuStrip_Err.Name = "LET_TreeView_MenuStrip_Err";
            componentResourceManager.ApplyResources(this.LET_TreeView_MenuStrip_Err, "LET_TreeView_MenuStrip_Err");
            // 
            // ErrClear_ToolStripMenuItem
            // 
            this.ErrClear_ToolStripMenuItem.Name = "ErrClear_ToolStripMenuItem";
            componentResourceManager.ApplyResources(this.ErrClear_ToolStripMenuItem, "ErrClear_ToolStripMenuItem");
            this.ErrClear_ToolStripMenuItem.Click += new System.EventHandler(this.ErrClear_ToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            componentResourceManager.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // $this
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "FuncCodeForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FuncCodeForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FuncCodeForm_FormClosed);
            this.Resize += new System.EventHandler(this.FuncCodeForm_Resize);
            this.LET_DataGridView_MenuStrip.ResumeLayout(false);
            this.ATT_tabPage.ResumeLayout(false);
            this.ATT_tabPage.PerformLayout();
            this.ATT_groupBox_MotorConstant.ResumeLayout(false);
            this.ATT_groupBox_MotorConstant.PerformLayout();
            this.ATT_GroupBox_Note.ResumeLayout(false);
            this.ATT_GroupBox_Note.PerformLayout();
            this.ATT_groupBox_Operation.ResumeLayout(false);
            this.ATT_groupBox_RotationDirection.ResumeLayout(false);
            this.ATT_groupBox_RotationDirection.PerformLayout();
            this.ATT_groupBox_TuningResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ATT_dataGridView)).EndInit();
            this.LET_tabPage.ResumeLayout(false);
            this.LET_tabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LET_dataGridView)).EndInit();
            this.FuncCode_tabControl.ResumeLayout(false);
            this.SPD_tabPage.ResumeLayout(false);
            this.SPD_groupBox_Setting.ResumeLayout(false);
            this.SPD_groupBox_Setting.PerformLayout();
            this.SPD_groupBox_Sheave.ResumeLayout(false);
            this.SPD_groupBox_Sheave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SPD_dataGridView_Result)).EndInit();
            this.FIT_TabPage.ResumeLayout(false);
            this.FIT_TabPage.PerformLayout();
            this.FIT_groupBox_Comment.ResumeLayout(false);
            this.FIT_groupBox_Property.ResumeLayout(false);
            this.FIT_groupBox_Property.PerformLayout();
            this.OPC_TabPage.ResumeLayout(false);
            this.OPC_TabPage.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.LET_TreeView_MenuStrip.ResumeLayout(false);
            this.LET_TreeView_MenuStrip_Err.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
