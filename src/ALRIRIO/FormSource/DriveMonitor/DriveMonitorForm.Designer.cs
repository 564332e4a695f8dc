namespace ALRIRIO.FormSource.DriveMonitor
{
    partial class DriveMonitorForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriveMonitorForm));
            this.button_SaveIOMonCSV = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_IOMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label_IOMonInput = new System.Windows.Forms.Label();
            this.inputDataGridView = new System.Windows.Forms.DataGridView();
            this.label_IOMonOutput = new System.Windows.Forms.Label();
            this.outputDataGridView = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.button_LoadIOFile = new System.Windows.Forms.Button();
            this.button_LoadIniFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.inputAnalogDataGridView = new System.Windows.Forms.DataGridView();
            this.outputAnalogDataGridView = new System.Windows.Forms.DataGridView();
            this.tabPage_SystemMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label_SysMonSystem = new System.Windows.Forms.Label();
            this.maintenanceGridView = new System.Windows.Forms.DataGridView();
            this.label_SysMonMnt = new System.Windows.Forms.Label();
            this.systemGridView = new System.Windows.Forms.DataGridView();
            this.button_SaveSysMonCSV = new System.Windows.Forms.Button();
            this.tabPage_AlarmMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridView_AlarmLog = new System.Windows.Forms.DataGridView();
            this.button_SaveAlmMonCSV = new System.Windows.Forms.Button();
            this.label_AlarmStatus = new System.Windows.Forms.Label();
            this.textBox_AlarmStatus = new System.Windows.Forms.TextBox();
            this.button_ResetAlarm = new System.Windows.Forms.Button();
            this.button_InitAlarmHistory = new System.Windows.Forms.Button();
            this.alarmGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.alarmComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_OperationMonitor = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label_OpeMon = new System.Windows.Forms.Label();
            this.operationGridView = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.button_LoadOpeIniFile = new System.Windows.Forms.Button();
            this.button_SaveOpeMonCSV = new System.Windows.Forms.Button();
            this.comboBox_INV_Target = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.refleshTimer = new System.Windows.Forms.Timer(this.components);
            this.textbox_Connecting = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tabPage_IOMonitor.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputDataGridView)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputAnalogDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputAnalogDataGridView)).BeginInit();
            this.tabPage_SystemMonitor.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maintenanceGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemGridView)).BeginInit();
            this.tabPage_AlarmMonitor.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_AlarmLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPage_OperationMonitor.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.operationGridView)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_SaveIOMonCSV
            // 
            resources.ApplyResources(this.button_SaveIOMonCSV, "button_SaveIOMonCSV");
            this.button_SaveIOMonCSV.Name = "button_SaveIOMonCSV";
            this.button_SaveIOMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveIOMonCSV.Click += new System.EventHandler(this.button_SaveIOMonCSV_Click);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPage_IOMonitor);
            this.tabControl.Controls.Add(this.tabPage_SystemMonitor);
            this.tabControl.Controls.Add(this.tabPage_AlarmMonitor);
            this.tabControl.Controls.Add(this.tabPage_OperationMonitor);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage_IOMonitor
            // 
            resources.ApplyResources(this.tabPage_IOMonitor, "tabPage_IOMonitor");
            this.tabPage_IOMonitor.Controls.Add(this.tableLayoutPanel1);
            this.tabPage_IOMonitor.Name = "tabPage_IOMonitor";
            this.tabPage_IOMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label_IOMonInput, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.inputDataGridView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_IOMonOutput, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.outputDataGridView, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.inputAnalogDataGridView, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.outputAnalogDataGridView, 2, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label_IOMonInput
            // 
            resources.ApplyResources(this.label_IOMonInput, "label_IOMonInput");
            this.label_IOMonInput.Name = "label_IOMonInput";
            // 
            // inputDataGridView
            // 
            resources.ApplyResources(this.inputDataGridView, "inputDataGridView");
            this.inputDataGridView.AllowUserToAddRows = false;
            this.inputDataGridView.AllowUserToDeleteRows = false;
            this.inputDataGridView.AllowUserToResizeRows = false;
            this.inputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.inputDataGridView.EnableHeadersVisualStyles = false;
            this.inputDataGridView.MultiSelect = false;
            this.inputDataGridView.Name = "inputDataGridView";
            this.inputDataGridView.ReadOnly = true;
            this.inputDataGridView.RowHeadersVisible = false;
            this.inputDataGridView.RowTemplate.Height = 21;
            this.inputDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // label_IOMonOutput
            // 
            resources.ApplyResources(this.label_IOMonOutput, "label_IOMonOutput");
            this.label_IOMonOutput.Name = "label_IOMonOutput";
            // 
            // outputDataGridView
            // 
            resources.ApplyResources(this.outputDataGridView, "outputDataGridView");
            this.outputDataGridView.AllowUserToAddRows = false;
            this.outputDataGridView.AllowUserToDeleteRows = false;
            this.outputDataGridView.AllowUserToResizeRows = false;
            this.outputDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.outputDataGridView.EnableHeadersVisualStyles = false;
            this.outputDataGridView.Name = "outputDataGridView";
            this.outputDataGridView.ReadOnly = true;
            this.outputDataGridView.RowHeadersVisible = false;
            this.outputDataGridView.RowTemplate.Height = 21;
            this.outputDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.button_LoadIOFile, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_LoadIniFile, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_SaveIOMonCSV, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // button_LoadIOFile
            // 
            resources.ApplyResources(this.button_LoadIOFile, "button_LoadIOFile");
            this.button_LoadIOFile.Name = "button_LoadIOFile";
            this.button_LoadIOFile.UseVisualStyleBackColor = true;
            this.button_LoadIOFile.Click += new System.EventHandler(this.button_LoadIOFile_Click);
            // 
            // button_LoadIniFile
            // 
            resources.ApplyResources(this.button_LoadIniFile, "button_LoadIniFile");
            this.button_LoadIniFile.Name = "button_LoadIniFile";
            this.button_LoadIniFile.UseVisualStyleBackColor = true;
            this.button_LoadIniFile.Click += new System.EventHandler(this.button_LoadIniFile_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 3);
            this.label2.Name = "label2";
            // 
            // inputAnalogDataGridView
            // 
            resources.ApplyResources(this.inputAnalogDataGridView, "inputAnalogDataGridView");
            this.inputAnalogDataGridView.AllowUserToAddRows = false;
            this.inputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.inputAnalogDataGridView.AllowUserToResizeRows = false;
            this.inputAnalogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.inputAnalogDataGridView.EnableHeadersVisualStyles = false;
            this.inputAnalogDataGridView.Name = "inputAnalogDataGridView";
            this.inputAnalogDataGridView.ReadOnly = true;
            this.inputAnalogDataGridView.RowHeadersVisible = false;
            this.inputAnalogDataGridView.RowTemplate.Height = 21;
            this.inputAnalogDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // outputAnalogDataGridView
            // 
            resources.ApplyResources(this.outputAnalogDataGridView, "outputAnalogDataGridView");
            this.outputAnalogDataGridView.AllowUserToAddRows = false;
            this.outputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.outputAnalogDataGridView.AllowUserToResizeRows = false;
            this.outputAnalogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.outputAnalogDataGridView.EnableHeadersVisualStyles = false;
            this.outputAnalogDataGridView.Name = "outputAnalogDataGridView";
            this.outputAnalogDataGridView.ReadOnly = true;
            this.outputAnalogDataGridView.RowHeadersVisible = false;
            this.outputAnalogDataGridView.RowTemplate.Height = 21;
            this.outputAnalogDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPage_SystemMonitor
            // 
            resources.ApplyResources(this.tabPage_SystemMonitor, "tabPage_SystemMonitor");
            this.tabPage_SystemMonitor.Controls.Add(this.tableLayoutPanel2);
            this.tabPage_SystemMonitor.Name = "tabPage_SystemMonitor";
            this.tabPage_SystemMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label_SysMonSystem, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.maintenanceGridView, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.label_SysMonMnt, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.systemGridView, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.button_SaveSysMonCSV, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label_SysMonSystem
            // 
            resources.ApplyResources(this.label_SysMonSystem, "label_SysMonSystem");
            this.label_SysMonSystem.Name = "label_SysMonSystem";
            // 
            // maintenanceGridView
            // 
            resources.ApplyResources(this.maintenanceGridView, "maintenanceGridView");
            this.maintenanceGridView.AllowUserToAddRows = false;
            this.maintenanceGridView.AllowUserToDeleteRows = false;
            this.maintenanceGridView.AllowUserToResizeRows = false;
            this.maintenanceGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.maintenanceGridView.EnableHeadersVisualStyles = false;
            this.maintenanceGridView.Name = "maintenanceGridView";
            this.maintenanceGridView.ReadOnly = true;
            this.maintenanceGridView.RowHeadersVisible = false;
            this.maintenanceGridView.RowTemplate.Height = 21;
            this.maintenanceGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // label_SysMonMnt
            // 
            resources.ApplyResources(this.label_SysMonMnt, "label_SysMonMnt");
            this.label_SysMonMnt.Name = "label_SysMonMnt";
            // 
            // systemGridView
            // 
            resources.ApplyResources(this.systemGridView, "systemGridView");
            this.systemGridView.AllowUserToAddRows = false;
            this.systemGridView.AllowUserToDeleteRows = false;
            this.systemGridView.AllowUserToResizeRows = false;
            this.systemGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.systemGridView.EnableHeadersVisualStyles = false;
            this.systemGridView.Name = "systemGridView";
            this.systemGridView.ReadOnly = true;
            this.systemGridView.RowHeadersVisible = false;
            this.systemGridView.RowTemplate.Height = 21;
            this.systemGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // button_SaveSysMonCSV
            // 
            resources.ApplyResources(this.button_SaveSysMonCSV, "button_SaveSysMonCSV");
            this.button_SaveSysMonCSV.Name = "button_SaveSysMonCSV";
            this.button_SaveSysMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveSysMonCSV.Click += new System.EventHandler(this.button_SaveSysMonCSV_Click);
            // 
            // tabPage_AlarmMonitor
            // 
            resources.ApplyResources(this.tabPage_AlarmMonitor, "tabPage_AlarmMonitor");
            this.tabPage_AlarmMonitor.Controls.Add(this.tableLayoutPanel3);
            this.tabPage_AlarmMonitor.Name = "tabPage_AlarmMonitor";
            this.tabPage_AlarmMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.alarmGridView, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.dataGridView_AlarmLog);
            this.panel2.Controls.Add(this.button_SaveAlmMonCSV);
            this.panel2.Controls.Add(this.label_AlarmStatus);
            this.panel2.Controls.Add(this.textBox_AlarmStatus);
            this.panel2.Controls.Add(this.button_ResetAlarm);
            this.panel2.Controls.Add(this.button_InitAlarmHistory);
            this.panel2.Name = "panel2";
            // 
            // dataGridView_AlarmLog
            // 
            resources.ApplyResources(this.dataGridView_AlarmLog, "dataGridView_AlarmLog");
            this.dataGridView_AlarmLog.AllowUserToAddRows = false;
            this.dataGridView_AlarmLog.AllowUserToDeleteRows = false;
            this.dataGridView_AlarmLog.AllowUserToResizeRows = false;
            this.dataGridView_AlarmLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_AlarmLog.EnableHeadersVisualStyles = false;
            this.dataGridView_AlarmLog.MultiSelect = false;
            this.dataGridView_AlarmLog.Name = "dataGridView_AlarmLog";
            this.dataGridView_AlarmLog.ReadOnly = true;
            this.dataGridView_AlarmLog.RowHeadersVisible = false;
            this.dataGridView_AlarmLog.RowTemplate.Height = 21;
            this.dataGridView_AlarmLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_AlarmLog.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_AlarmLog_RowEnter);
            // 
            // button_SaveAlmMonCSV
            // 
            resources.ApplyResources(this.button_SaveAlmMonCSV, "button_SaveAlmMonCSV");
            this.button_SaveAlmMonCSV.Name = "button_SaveAlmMonCSV";
            this.button_SaveAlmMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveAlmMonCSV.Click += new System.EventHandler(this.button_SaveAlmMonCSV_Click);
            // 
            // label_AlarmStatus
            // 
            resources.ApplyResources(this.label_AlarmStatus, "label_AlarmStatus");
            this.label_AlarmStatus.Name = "label_AlarmStatus";
            // 
            // textBox_AlarmStatus
            // 
            resources.ApplyResources(this.textBox_AlarmStatus, "textBox_AlarmStatus");
            this.textBox_AlarmStatus.Name = "textBox_AlarmStatus";
            this.textBox_AlarmStatus.ReadOnly = true;
            // 
            // button_ResetAlarm
            // 
            resources.ApplyResources(this.button_ResetAlarm, "button_ResetAlarm");
            this.button_ResetAlarm.Name = "button_ResetAlarm";
            this.button_ResetAlarm.UseVisualStyleBackColor = true;
            this.button_ResetAlarm.Click += new System.EventHandler(this.button_ResetAlarm_Click);
            // 
            // button_InitAlarmHistory
            // 
            resources.ApplyResources(this.button_InitAlarmHistory, "button_InitAlarmHistory");
            this.button_InitAlarmHistory.Name = "button_InitAlarmHistory";
            this.button_InitAlarmHistory.UseVisualStyleBackColor = true;
            this.button_InitAlarmHistory.Click += new System.EventHandler(this.button_InitAlarmHistory_Click);
            // 
            // alarmGridView
            // 
            resources.ApplyResources(this.alarmGridView, "alarmGridView");
            this.alarmGridView.AllowUserToAddRows = false;
            this.alarmGridView.AllowUserToDeleteRows = false;
            this.alarmGridView.AllowUserToResizeRows = false;
            this.alarmGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.alarmGridView.EnableHeadersVisualStyles = false;
            this.alarmGridView.Name = "alarmGridView";
            this.alarmGridView.ReadOnly = true;
            this.alarmGridView.RowHeadersVisible = false;
            this.alarmGridView.RowTemplate.Height = 21;
            this.alarmGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.alarmGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.alarmGridView_CellClick);
            this.alarmGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.alarmGridView_CellMouseClick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.alarmComboBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // alarmComboBox
            // 
            resources.ApplyResources(this.alarmComboBox, "alarmComboBox");
            this.alarmComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alarmComboBox.FormattingEnabled = true;
            this.alarmComboBox.Items.AddRange(new object[] {
            resources.GetString("alarmComboBox.Items"),
            resources.GetString("alarmComboBox.Items1"),
            resources.GetString("alarmComboBox.Items2"),
            resources.GetString("alarmComboBox.Items3"),
            resources.GetString("alarmComboBox.Items4"),
            resources.GetString("alarmComboBox.Items5"),
            resources.GetString("alarmComboBox.Items6"),
            resources.GetString("alarmComboBox.Items7"),
            resources.GetString("alarmComboBox.Items8"),
            resources.GetString("alarmComboBox.Items9")});
            this.alarmComboBox.Name = "alarmComboBox";
            this.alarmComboBox.SelectedIndexChanged += new System.EventHandler(this.alarmComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage_OperationMonitor
            // 
            resources.ApplyResources(this.tabPage_OperationMonitor, "tabPage_OperationMonitor");
            this.tabPage_OperationMonitor.Controls.Add(this.tableLayoutPanel5);
            this.tabPage_OperationMonitor.Name = "tabPage_OperationMonitor";
            this.tabPage_OperationMonitor.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label_OpeMon, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.operationGridView, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // label_OpeMon
            // 
            resources.ApplyResources(this.label_OpeMon, "label_OpeMon");
            this.label_OpeMon.Name = "label_OpeMon";
            // 
            // operationGridView
            // 
            resources.ApplyResources(this.operationGridView, "operationGridView");
            this.operationGridView.AllowUserToAddRows = false;
            this.operationGridView.AllowUserToDeleteRows = false;
            this.operationGridView.AllowUserToResizeRows = false;
            this.operationGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.operationGridView.EnableHeadersVisualStyles = false;
            this.operationGridView.Name = "operationGridView";
            this.operationGridView.ReadOnly = true;
            this.operationGridView.RowHeadersVisible = false;
            this.operationGridView.RowTemplate.Height = 21;
            this.operationGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.operationGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.operationGridView_CellClick);
            this.operationGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.operationGridView_CellMouseClick);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.button_LoadOpeIniFile, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.button_SaveOpeMonCSV, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // button_LoadOpeIniFile
            // 
            resources.ApplyResources(this.button_LoadOpeIniFile, "button_LoadOpeIniFile");
            this.button_LoadOpeIniFile.Name = "button_LoadOpeIniFile";
            this.button_LoadOpeIniFile.UseVisualStyleBackColor = true;
            this.button_LoadOpeIniFile.Click += new System.EventHandler(this.button_LoadOpeIniFile_Click);
            // 
            // button_SaveOpeMonCSV
            // 
            resources.ApplyResources(this.button_SaveOpeMonCSV, "button_SaveOpeMonCSV");
            this.button_SaveOpeMonCSV.Name = "button_SaveOpeMonCSV";
            this.button_SaveOpeMonCSV.UseVisualStyleBackColor = true;
            this.button_SaveOpeMonCSV.Click += new System.EventHandler(this.button_SaveOpeMonCSV_Click);
            // 
            // comboBox_INV_Target
            // 
            resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
            this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.FormattingEnabled = true;
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            this.comboBox_INV_Target.SelectedIndexChanged += new System.EventHandler(this.comboBox_INV_Target_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // refleshTimer
            // 
            this.refleshTimer.Interval = 500;
            this.refleshTimer.Tick += new System.EventHandler(this.refleshTimer_Tick);
            // 
            // textbox_Connecting
            // 
            resources.ApplyResources(this.textbox_Connecting, "textbox_Connecting");
            this.textbox_Connecting.BackColor = System.Drawing.SystemColors.Window;
            this.textbox_Connecting.Name = "textbox_Connecting";
            this.textbox_Connecting.ReadOnly = true;
            this.textbox_Connecting.TabStop = false;
            // 
            // DriveMonitorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textbox_Connecting);
            this.Controls.Add(this.comboBox_INV_Target);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tabControl);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "DriveMonitorForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DriveMonitorForm_FormClosing);
            this.Load += new System.EventHandler(this.DriveMonitorForm_Load);
            this.Resize += new System.EventHandler(this.DriveMonitorForm_Resize);
            this.tabControl.ResumeLayout(false);
            this.tabPage_IOMonitor.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputDataGridView)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputAnalogDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputAnalogDataGridView)).EndInit();
            this.tabPage_SystemMonitor.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maintenanceGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemGridView)).EndInit();
            this.tabPage_AlarmMonitor.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_AlarmLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage_OperationMonitor.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.operationGridView)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_SaveIOMonCSV;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_IOMonitor;
        private System.Windows.Forms.TabPage tabPage_SystemMonitor;
        private System.Windows.Forms.Label label_IOMonOutput;
        private System.Windows.Forms.Label label_IOMonInput;
        private System.Windows.Forms.Button button_SaveSysMonCSV;
        private System.Windows.Forms.Label label_SysMonMnt;
        private System.Windows.Forms.Label label_SysMonSystem;
        private System.Windows.Forms.TabPage tabPage_AlarmMonitor;
        private System.Windows.Forms.Label label_AlarmStatus;
        private System.Windows.Forms.TextBox textBox_AlarmStatus;
        private System.Windows.Forms.Button button_SaveAlmMonCSV;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_InitAlarmHistory;
        private System.Windows.Forms.Button button_ResetAlarm;
        private System.Windows.Forms.DataGridView systemGridView;
        private System.Windows.Forms.DataGridView maintenanceGridView;
        private System.Windows.Forms.DataGridView alarmGridView;
        private System.Windows.Forms.DataGridView outputDataGridView;
        private System.Windows.Forms.DataGridView inputDataGridView;
        private System.Windows.Forms.ComboBox comboBox_INV_Target;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox alarmComboBox;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer refleshTimer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button button_LoadIniFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView inputAnalogDataGridView;
        private System.Windows.Forms.DataGridView outputAnalogDataGridView;
        private System.Windows.Forms.TabPage tabPage_OperationMonitor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label_OpeMon;
        private System.Windows.Forms.DataGridView operationGridView;
        private System.Windows.Forms.Button button_SaveOpeMonCSV;
        private System.Windows.Forms.Button button_LoadOpeIniFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button button_LoadIOFile;
        private System.Windows.Forms.TextBox textbox_Connecting;
        private System.Windows.Forms.DataGridView dataGridView_AlarmLog;
    }
}
