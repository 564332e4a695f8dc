namespace ALRIRIO
{
    public partial class RealTimeTraceForm : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeTraceForm));
            splitContainer1 = new global::System.Windows.Forms.SplitContainer();
            button_ReLoad = new global::System.Windows.Forms.Button();
            button_RtmDetailInfo = new global::System.Windows.Forms.Button();
            button_Import = new global::System.Windows.Forms.Button();
            button_Resize = new global::System.Windows.Forms.Button();
            tabControl_Setting = new global::System.Windows.Forms.TabControl();
            tabPage_Mon = new global::System.Windows.Forms.TabPage();
            groupBox_CursorValue = new global::System.Windows.Forms.GroupBox();
            panel_MonTabBack = new global::System.Windows.Forms.Panel();
            panel_MonTab = new global::System.Windows.Forms.Panel();
            groupBox_Mon_Spr = new global::System.Windows.Forms.GroupBox();
            label_CursorA = new global::System.Windows.Forms.Label();
            label_CursorB = new global::System.Windows.Forms.Label();
            vScrollBar_MonTab = new global::System.Windows.Forms.VScrollBar();
            label_CursorAB = new global::System.Windows.Forms.Label();
            tabPage_Graph = new global::System.Windows.Forms.TabPage();
            groupBox_SelectCH = new global::System.Windows.Forms.GroupBox();
            panel_GraphTabBack = new global::System.Windows.Forms.Panel();
            panel_GraphTab = new global::System.Windows.Forms.Panel();
            label2 = new global::System.Windows.Forms.Label();
            radioButton_D_CH_16 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_14 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_15 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_13 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_12 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_11 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_10 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_9 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_8 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_7 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_6 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_5 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_1 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_8 = new global::System.Windows.Forms.RadioButton();
            groupBox5 = new global::System.Windows.Forms.GroupBox();
            radioButton_D_CH_7 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_2 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_6 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_3 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_5 = new global::System.Windows.Forms.RadioButton();
            radioButton_A_CH_4 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_4 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_1 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_3 = new global::System.Windows.Forms.RadioButton();
            radioButton_D_CH_2 = new global::System.Windows.Forms.RadioButton();
            vScrollBar_GraphTab = new global::System.Windows.Forms.VScrollBar();
            button_ColorSetting = new global::System.Windows.Forms.Button();
            groupBox_GridSubAxis = new global::System.Windows.Forms.GroupBox();
            radioButton_4Part = new global::System.Windows.Forms.RadioButton();
            radioButton_5Part = new global::System.Windows.Forms.RadioButton();
            label6 = new global::System.Windows.Forms.Label();
            comboBox_range = new global::System.Windows.Forms.ComboBox();
            label5 = new global::System.Windows.Forms.Label();
            groupBox_Graph = new global::System.Windows.Forms.GroupBox();
            button_DetectPeak = new global::System.Windows.Forms.Button();
            button_YGraphAdjust = new global::System.Windows.Forms.Button();
            numericUpDown_XPos = new global::System.Windows.Forms.NumericUpDown();
            label_Graph_YSelect = new global::System.Windows.Forms.Label();
            button_ResetLinePos = new global::System.Windows.Forms.Button();
            label4 = new global::System.Windows.Forms.Label();
            numericUpDown_scale = new global::System.Windows.Forms.NumericUpDown();
            label3 = new global::System.Windows.Forms.Label();
            numericUpDown_zoom = new global::System.Windows.Forms.NumericUpDown();
            label_Graph_MagSelect = new global::System.Windows.Forms.Label();
            numericUpDown_YPos = new global::System.Windows.Forms.NumericUpDown();
            label_Graph_XSelect = new global::System.Windows.Forms.Label();
            tabPage_Bank = new global::System.Windows.Forms.TabPage();
            button_TraceBackDelete = new global::System.Windows.Forms.Button();
            button_TraceBackUpdate = new global::System.Windows.Forms.Button();
            button_FuncCodeInfo = new global::System.Windows.Forms.Button();
            button_ReadTraceBackWaveInfo = new global::System.Windows.Forms.Button();
            listView1 = new global::System.Windows.Forms.ListView();
            columnHeader1 = new global::System.Windows.Forms.ColumnHeader();
            columnHeader2 = new global::System.Windows.Forms.ColumnHeader();
            comboBox_Bank = new global::System.Windows.Forms.ComboBox();
            label1 = new global::System.Windows.Forms.Label();
            tabPage_FileInfo = new global::System.Windows.Forms.TabPage();
            _Comment = new global::System.Windows.Forms.Label();
            richTextBox_fileinfo = new global::System.Windows.Forms.RichTextBox();
            update_button = new global::System.Windows.Forms.Button();
            label_TriggerTimeView = new global::System.Windows.Forms.Label();
            label_TriggerDayView = new global::System.Windows.Forms.Label();
            label_TraceTimeView = new global::System.Windows.Forms.Label();
            label_TraceDayView = new global::System.Windows.Forms.Label();
            label_TriggerTime = new global::System.Windows.Forms.Label();
            label_TriggerDay = new global::System.Windows.Forms.Label();
            label_Time = new global::System.Windows.Forms.Label();
            label_TraceDay = new global::System.Windows.Forms.Label();
            button_Settings = new global::System.Windows.Forms.Button();
            Sampling_Label = new global::System.Windows.Forms.Label();
            hScrollBar_GrphMove = new global::System.Windows.Forms.HScrollBar();
            vScrollBar_GageH = new global::System.Windows.Forms.VScrollBar();
            groupBox_Start_Stop = new global::System.Windows.Forms.GroupBox();
            button_Start_Stop = new global::System.Windows.Forms.Button();
            groupBox_Cur = new global::System.Windows.Forms.GroupBox();
            panel1 = new global::System.Windows.Forms.Panel();
            radioButton_CurAB = new global::System.Windows.Forms.RadioButton();
            radioButton_CurA = new global::System.Windows.Forms.RadioButton();
            radioButton_CurB = new global::System.Windows.Forms.RadioButton();
            textBox_Time_A = new global::System.Windows.Forms.TextBox();
            textBox_Time_AB = new global::System.Windows.Forms.TextBox();
            textBox_Time_B = new global::System.Windows.Forms.TextBox();
            radioButton_Disp_Nothing = new global::System.Windows.Forms.RadioButton();
            radioButton_Disp_Vertical = new global::System.Windows.Forms.RadioButton();
            radioButton_Disp_Horizontal = new global::System.Windows.Forms.RadioButton();
            textBox_GagePos = new global::System.Windows.Forms.TextBox();
            axGrpVGLdr1 = new global::AxGRPVGLDRLib.AxGrpVGLdr();
            label_TraceTime = new global::System.Windows.Forms.Label();
            button_Copy = new global::System.Windows.Forms.Button();
            button_Save = new global::System.Windows.Forms.Button();
            textBox_traceStatus = new global::System.Windows.Forms.TextBox();
            vScrollBar_GrphMove = new global::System.Windows.Forms.VScrollBar();
            textBox_Title = new global::System.Windows.Forms.TextBox();
            hScrollBar_GageG = new global::System.Windows.Forms.HScrollBar();
            axGrpVGLdr2 = new global::AxGRPVGLDRLib.AxGrpVGLdr();
            timer_RTM = new global::System.Windows.Forms.Timer(this.components);
            timer_AutoTrace = new global::System.Windows.Forms.Timer(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tabControl_Setting.SuspendLayout();
            tabPage_Mon.SuspendLayout();
            groupBox_CursorValue.SuspendLayout();
            panel_MonTabBack.SuspendLayout();
            panel_MonTab.SuspendLayout();
            tabPage_Graph.SuspendLayout();
            groupBox_SelectCH.SuspendLayout();
            panel_GraphTabBack.SuspendLayout();
            panel_GraphTab.SuspendLayout();
            groupBox_GridSubAxis.SuspendLayout();
            groupBox_Graph.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_XPos)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_scale)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_zoom)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_YPos)).BeginInit();
            tabPage_Bank.SuspendLayout();
            tabPage_FileInfo.SuspendLayout();
            groupBox_Start_Stop.SuspendLayout();
            groupBox_Cur.SuspendLayout();
            panel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(axGrpVGLdr1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(axGrpVGLdr2)).BeginInit();
            SuspendLayout();
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(button_ReLoad);
            splitContainer1.Panel1.Controls.Add(button_RtmDetailInfo);
            splitContainer1.Panel1.Controls.Add(button_Import);
            splitContainer1.Panel1.Controls.Add(button_Resize);
            splitContainer1.Panel1.Controls.Add(tabControl_Setting);
            splitContainer1.Panel1.Controls.Add(button_Settings);
            splitContainer1.Panel2.Controls.Add(Sampling_Label);
            splitContainer1.Panel2.Controls.Add(hScrollBar_GrphMove);
            splitContainer1.Panel2.Controls.Add(vScrollBar_GageH);
            splitContainer1.Panel2.Controls.Add(groupBox_Start_Stop);
            splitContainer1.Panel2.Controls.Add(groupBox_Cur);
            splitContainer1.Panel2.Controls.Add(textBox_GagePos);
            splitContainer1.Panel2.Controls.Add(axGrpVGLdr1);
            splitContainer1.Panel2.Controls.Add(label_TraceTime);
            splitContainer1.Panel2.Controls.Add(button_Copy);
            splitContainer1.Panel2.Controls.Add(button_Save);
            splitContainer1.Panel2.Controls.Add(textBox_traceStatus);
            splitContainer1.Panel2.Controls.Add(vScrollBar_GrphMove);
            splitContainer1.Panel2.Controls.Add(textBox_Title);
            splitContainer1.Panel2.Controls.Add(hScrollBar_GageG);
            splitContainer1.Panel2.Controls.Add(axGrpVGLdr2);
            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;
            // 
            // button_ReLoad
            // 
            resources.ApplyResources(button_ReLoad, "button_ReLoad");
            button_ReLoad.Name = "button_ReLoad";
            button_ReLoad.UseVisualStyleBackColor = true;
            button_ReLoad.Click += button_ReLoad_Click;
            // 
            // button_RtmDetailInfo
            // 
            resources.ApplyResources(button_RtmDetailInfo, "button_RtmDetailInfo");
            button_RtmDetailInfo.Name = "button_RtmDetailInfo";
            button_RtmDetailInfo.UseVisualStyleBackColor = true;
            button_RtmDetailInfo.Click += button_RtmDetailInfo_Click;
            // 
            // button_Import
            // 
            resources.ApplyResources(button_Import, "button_Import");
            button_Import.Name = "button_Import";
            button_Import.UseVisualStyleBackColor = true;
            button_Import.Click += button_Import_Click;
            // 
            // button_Resize
            // 
            resources.ApplyResources(button_Resize, "button_Resize");
            button_Resize.Name = "button_Resize";
            button_Resize.UseVisualStyleBackColor = true;
            button_Resize.Click += button_Resize_Click;
            // 
            // tabControl_Setting
            // 
            resources.ApplyResources(tabControl_Setting, "tabControl_Setting");
            tabControl_Setting.Controls.Add(tabPage_Mon);
            tabControl_Setting.Controls.Add(tabPage_Graph);
            tabControl_Setting.Controls.Add(tabPage_Bank);
            tabControl_Setting.Controls.Add(tabPage_FileInfo);
            tabControl_Setting.Name = "tabControl_Setting";
            tabControl_Setting.SelectedIndex = 0;
            // 
            // tabPage_Mon
            // 
            tabPage_Mon.BackColor = System.Drawing.Color.Transparent;
            tabPage_Mon.Controls.Add(groupBox_CursorValue);
            resources.ApplyResources(tabPage_Mon, "tabPage_Mon");
            tabPage_Mon.Name = "tabPage_Mon";
            tabPage_Mon.UseVisualStyleBackColor = true;
            // 
            // groupBox_CursorValue
            // 
            groupBox_CursorValue.BackColor = System.Drawing.SystemColors.Control;
            groupBox_CursorValue.Controls.Add(panel_MonTabBack);
            groupBox_CursorValue.Controls.Add(label_CursorA);
            groupBox_CursorValue.Controls.Add(label_CursorB);
            groupBox_CursorValue.Controls.Add(vScrollBar_MonTab);
            groupBox_CursorValue.Controls.Add(label_CursorAB);
            resources.ApplyResources(groupBox_CursorValue, "groupBox_CursorValue");
            groupBox_CursorValue.Name = "groupBox_CursorValue";
            groupBox_CursorValue.TabStop = false;
            // 
            // panel_MonTabBack
            // 
            panel_MonTabBack.Controls.Add(panel_MonTab);
            resources.ApplyResources(panel_MonTabBack, "panel_MonTabBack");
            panel_MonTabBack.Name = "panel_MonTabBack";
            // 
            // panel_MonTab
            // 
            panel_MonTab.Controls.Add(groupBox_Mon_Spr);
            resources.ApplyResources(panel_MonTab, "panel_MonTab");
            panel_MonTab.Name = "panel_MonTab";
            // 
            // groupBox_Mon_Spr
            // 
            resources.ApplyResources(groupBox_Mon_Spr, "groupBox_Mon_Spr");
            groupBox_Mon_Spr.Name = "groupBox_Mon_Spr";
            groupBox_Mon_Spr.TabStop = false;
            // 
            // label_CursorA
            // 
            resources.ApplyResources(label_CursorA, "label_CursorA");
            label_CursorA.Name = "label_CursorA";
            // 
            // label_CursorB
            // 
            resources.ApplyResources(label_CursorB, "label_CursorB");
            label_CursorB.Name = "label_CursorB";
            // 
            // vScrollBar_MonTab
            // 
            resources.ApplyResources(vScrollBar_MonTab, "vScrollBar_MonTab");
            vScrollBar_MonTab.Name = "vScrollBar_MonTab";
            vScrollBar_MonTab.Scroll += vScrollBar_MonTab_Scroll;
            // 
            // label_CursorAB
            // 
            resources.ApplyResources(label_CursorAB, "label_CursorAB");
            label_CursorAB.Name = "label_CursorAB";
            // 
            // tabPage_Graph
            // 
            tabPage_Graph.BackColor = System.Drawing.Color.Transparent;
            tabPage_Graph.Controls.Add(groupBox_SelectCH);
            tabPage_Graph.Controls.Add(button_ColorSetting);
            tabPage_Graph.Controls.Add(groupBox_GridSubAxis);
            tabPage_Graph.Controls.Add(label6);
            tabPage_Graph.Controls.Add(comboBox_range);
            tabPage_Graph.Controls.Add(label5);
            tabPage_Graph.Controls.Add(groupBox_Graph);
            resources.ApplyResources(tabPage_Graph, "tabPage_Graph");
            tabPage_Graph.Name = "tabPage_Graph";
            tabPage_Graph.UseVisualStyleBackColor = true;
            // 
            // groupBox_SelectCH
            // 
            groupBox_SelectCH.Controls.Add(panel_GraphTabBack);
            groupBox_SelectCH.Controls.Add(vScrollBar_GraphTab);
            resources.ApplyResources(groupBox_SelectCH, "groupBox_SelectCH");
            groupBox_SelectCH.Name = "groupBox_SelectCH";
            groupBox_SelectCH.TabStop = false;
            // 
            // panel_GraphTabBack
            // 
            panel_GraphTabBack.Controls.Add(panel_GraphTab);
            resources.ApplyResources(panel_GraphTabBack, "panel_GraphTabBack");
            panel_GraphTabBack.Name = "panel_GraphTabBack";
            // 
            // panel_GraphTab
            // 
            panel_GraphTab.Controls.Add(label2);
            panel_GraphTab.Controls.Add(radioButton_D_CH_16);
            panel_GraphTab.Controls.Add(radioButton_D_CH_14);
            panel_GraphTab.Controls.Add(radioButton_D_CH_15);
            panel_GraphTab.Controls.Add(radioButton_D_CH_13);
            panel_GraphTab.Controls.Add(radioButton_D_CH_12);
            panel_GraphTab.Controls.Add(radioButton_D_CH_11);
            panel_GraphTab.Controls.Add(radioButton_D_CH_10);
            panel_GraphTab.Controls.Add(radioButton_D_CH_9);
            panel_GraphTab.Controls.Add(radioButton_A_CH_8);
            panel_GraphTab.Controls.Add(radioButton_A_CH_7);
            panel_GraphTab.Controls.Add(radioButton_A_CH_6);
            panel_GraphTab.Controls.Add(radioButton_A_CH_5);
            panel_GraphTab.Controls.Add(radioButton_A_CH_1);
            panel_GraphTab.Controls.Add(radioButton_D_CH_8);
            panel_GraphTab.Controls.Add(groupBox5);
            panel_GraphTab.Controls.Add(radioButton_D_CH_7);
            panel_GraphTab.Controls.Add(radioButton_A_CH_2);
            panel_GraphTab.Controls.Add(radioButton_D_CH_6);
            panel_GraphTab.Controls.Add(radioButton_A_CH_3);
            panel_GraphTab.Controls.Add(radioButton_D_CH_5);
            panel_GraphTab.Controls.Add(radioButton_A_CH_4);
            panel_GraphTab.Controls.Add(radioButton_D_CH_4);
            panel_GraphTab.Controls.Add(radioButton_D_CH_1);
            panel_GraphTab.Controls.Add(radioButton_D_CH_3);
            panel_GraphTab.Controls.Add(radioButton_D_CH_2);
            resources.ApplyResources(panel_GraphTab, "panel_GraphTab");
            panel_GraphTab.Name = "panel_GraphTab";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // radioButton_D_CH_16
            // 
            resources.ApplyResources(radioButton_D_CH_16, "radioButton_D_CH_16");
            radioButton_D_CH_16.Name = "radioButton_D_CH_16";
            radioButton_D_CH_16.UseVisualStyleBackColor = true;
            radioButton_D_CH_16.CheckedChanged += radioButton_D_CH_16_CheckedChanged;
            // 
            // radioButton_D_CH_14
            // 
            resources.ApplyResources(radioButton_D_CH_14, "radioButton_D_CH_14");
            radioButton_D_CH_14.Name = "radioButton_D_CH_14";
            radioButton_D_CH_14.UseVisualStyleBackColor = true;
            radioButton_D_CH_14.CheckedChanged += radioButton_D_CH_14_CheckedChanged;
            // 
            // radioButton_D_CH_15
            // 
            resources.ApplyResources(radioButton_D_CH_15, "radioButton_D_CH_15");
            radioButton_D_CH_15.Name = "radioButton_D_CH_15";
            radioButton_D_CH_15.UseVisualStyleBackColor = true;
            radioButton_D_CH_15.CheckedChanged += radioButton_D_CH_15_CheckedChanged;
            // 
            // radioButton_D_CH_13
            // 
            resources.ApplyResources(radioButton_D_CH_13, "radioButton_D_CH_13");
            radioButton_D_CH_13.Name = "radioButton_D_CH_13";
            radioButton_D_CH_13.UseVisualStyleBackColor = true;
            radioButton_D_CH_13.CheckedChanged += radioButton_D_CH_13_CheckedChanged;
            // 
            // radioButton_D_CH_12
            // 
            resources.ApplyResources(radioButton_D_CH_12, "radioButton_D_CH_12");
            radioButton_D_CH_12.Name = "radioButton_D_CH_12";
            radioButton_D_CH_12.UseVisualStyleBackColor = true;
            radioButton_D_CH_12.CheckedChanged += radioButton_D_CH_12_CheckedChanged;
            // 
            // radioButton_D_CH_11
            // 
            resources.ApplyResources(radioButton_D_CH_11, "radioButton_D_CH_11");
            radioButton_D_CH_11.Name = "radioButton_D_CH_11";
            radioButton_D_CH_11.UseVisualStyleBackColor = true;
            radioButton_D_CH_11.CheckedChanged += radioButton_D_CH_11_CheckedChanged;
            // 
            // radioButton_D_CH_10
            // 
            resources.ApplyResources(radioButton_D_CH_10, "radioButton_D_CH_10");
            radioButton_D_CH_10.Name = "radioButton_D_CH_10";
            radioButton_D_CH_10.UseVisualStyleBackColor = true;
            radioButton_D_CH_10.CheckedChanged += radioButton_D_CH_10_CheckedChanged;
            // 
            // radioButton_D_CH_9
            // 
            resources.ApplyResources(radioButton_D_CH_9, "radioButton_D_CH_9");
            radioButton_D_CH_9.Name = "radioButton_D_CH_9";
            radioButton_D_CH_9.UseVisualStyleBackColor = true;
            radioButton_D_CH_9.CheckedChanged += radioButton_D_CH_9_CheckedChanged;
            // 
            // radioButton_A_CH_8
            // 
            resources.ApplyResources(radioButton_A_CH_8, "radioButton_A_CH_8");
            radioButton_A_CH_8.Name = "radioButton_A_CH_8";
            radioButton_A_CH_8.UseVisualStyleBackColor = true;
            radioButton_A_CH_8.CheckedChanged += radioButton_A_CH_8_CheckedChanged;
            // 
            // radioButton_A_CH_7
            // 
            resources.ApplyResources(radioButton_A_CH_7, "radioButton_A_CH_7");
            radioButton_A_CH_7.Name = "radioButton_A_CH_7";
            radioButton_A_CH_7.UseVisualStyleBackColor = true;
            radioButton_A_CH_7.CheckedChanged += radioButton_A_CH_7_CheckedChanged;
            // 
            // radioButton_A_CH_6
            // 
            resources.ApplyResources(radioButton_A_CH_6, "radioButton_A_CH_6");
            radioButton_A_CH_6.Name = "radioButton_A_CH_6";
            radioButton_A_CH_6.UseVisualStyleBackColor = true;
            radioButton_A_CH_6.CheckedChanged += radioButton_A_CH_6_CheckedChanged;
            // 
            // radioButton_A_CH_5
            // 
            resources.ApplyResources(radioButton_A_CH_5, "radioButton_A_CH_5");
            radioButton_A_CH_5.Name = "radioButton_A_CH_5";
            radioButton_A_CH_5.UseVisualStyleBackColor = true;
            radioButton_A_CH_5.CheckedChanged += radioButton_A_CH_5_CheckedChanged;
            // 
            // radioButton_A_CH_1
            // 
            resources.ApplyResources(radioButton_A_CH_1, "radioButton_A_CH_1");
            radioButton_A_CH_1.Checked = true;
            radioButton_A_CH_1.Name = "radioButton_A_CH_1";
            radioButton_A_CH_1.TabStop = true;
            radioButton_A_CH_1.UseVisualStyleBackColor = true;
            radioButton_A_CH_1.CheckedChanged += radioButton10_CheckedChanged;
            // 
            // radioButton_D_CH_8
            // 
            resources.ApplyResources(radioButton_D_CH_8, "radioButton_D_CH_8");
            radioButton_D_CH_8.Name = "radioButton_D_CH_8";
            radioButton_D_CH_8.UseVisualStyleBackColor = true;
            radioButton_D_CH_8.CheckedChanged += radioButton_D_CH_8_CheckedChanged;
            // 
            // groupBox5
            // 
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // radioButton_D_CH_7
            // 
            resources.ApplyResources(radioButton_D_CH_7, "radioButton_D_CH_7");
            radioButton_D_CH_7.Name = "radioButton_D_CH_7";
            radioButton_D_CH_7.UseVisualStyleBackColor = true;
            radioButton_D_CH_7.CheckedChanged += radioButton20_CheckedChanged;
            // 
            // radioButton_A_CH_2
            // 
            resources.ApplyResources(radioButton_A_CH_2, "radioButton_A_CH_2");
            radioButton_A_CH_2.Name = "radioButton_A_CH_2";
            radioButton_A_CH_2.UseVisualStyleBackColor = true;
            radioButton_A_CH_2.CheckedChanged += radioButton11_CheckedChanged;
            // 
            // radioButton_D_CH_6
            // 
            resources.ApplyResources(radioButton_D_CH_6, "radioButton_D_CH_6");
            radioButton_D_CH_6.Name = "radioButton_D_CH_6";
            radioButton_D_CH_6.UseVisualStyleBackColor = true;
            radioButton_D_CH_6.CheckedChanged += radioButton19_CheckedChanged;
            // 
            // radioButton_A_CH_3
            // 
            resources.ApplyResources(radioButton_A_CH_3, "radioButton_A_CH_3");
            radioButton_A_CH_3.Name = "radioButton_A_CH_3";
            radioButton_A_CH_3.UseVisualStyleBackColor = true;
            radioButton_A_CH_3.CheckedChanged += radioButton12_CheckedChanged;
            // 
            // radioButton_D_CH_5
            // 
            resources.ApplyResources(radioButton_D_CH_5, "radioButton_D_CH_5");
            radioButton_D_CH_5.Name = "radioButton_D_CH_5";
            radioButton_D_CH_5.UseVisualStyleBackColor = true;
            radioButton_D_CH_5.CheckedChanged += radioButton18_CheckedChanged;
            // 
            // radioButton_A_CH_4
            // 
            resources.ApplyResources(radioButton_A_CH_4, "radioButton_A_CH_4");
            radioButton_A_CH_4.Name = "radioButton_A_CH_4";
            radioButton_A_CH_4.UseVisualStyleBackColor = true;
            radioButton_A_CH_4.CheckedChanged += radioButton13_CheckedChanged;
            // 
            // radioButton_D_CH_4
            // 
            resources.ApplyResources(radioButton_D_CH_4, "radioButton_D_CH_4");
            radioButton_D_CH_4.Name = "radioButton_D_CH_4";
            radioButton_D_CH_4.UseVisualStyleBackColor = true;
            radioButton_D_CH_4.CheckedChanged += radioButton17_CheckedChanged;
            // 
            // radioButton_D_CH_1
            // 
            resources.ApplyResources(radioButton_D_CH_1, "radioButton_D_CH_1");
            radioButton_D_CH_1.Name = "radioButton_D_CH_1";
            radioButton_D_CH_1.UseVisualStyleBackColor = true;
            radioButton_D_CH_1.CheckedChanged += radioButton14_CheckedChanged;
            // 
            // radioButton_D_CH_3
            // 
            resources.ApplyResources(radioButton_D_CH_3, "radioButton_D_CH_3");
            radioButton_D_CH_3.Name = "radioButton_D_CH_3";
            radioButton_D_CH_3.UseVisualStyleBackColor = true;
            radioButton_D_CH_3.CheckedChanged += radioButton16_CheckedChanged;
            // 
            // radioButton_D_CH_2
            // 
            resources.ApplyResources(radioButton_D_CH_2, "radioButton_D_CH_2");
            radioButton_D_CH_2.Name = "radioButton_D_CH_2";
            radioButton_D_CH_2.UseVisualStyleBackColor = true;
            radioButton_D_CH_2.CheckedChanged += radioButton15_CheckedChanged;
            // 
            // vScrollBar_GraphTab
            // 
            resources.ApplyResources(vScrollBar_GraphTab, "vScrollBar_GraphTab");
            vScrollBar_GraphTab.Name = "vScrollBar_GraphTab";
            vScrollBar_GraphTab.Scroll += vScrollBar_GraphTab_Scroll;
            // 
            // button_ColorSetting
            // 
            resources.ApplyResources(button_ColorSetting, "button_ColorSetting");
            button_ColorSetting.Name = "button_ColorSetting";
            button_ColorSetting.UseVisualStyleBackColor = true;
            button_ColorSetting.Click += button_CurLineSet_Click;
            // 
            // groupBox_GridSubAxis
            // 
            groupBox_GridSubAxis.Controls.Add(radioButton_4Part);
            groupBox_GridSubAxis.Controls.Add(radioButton_5Part);
            resources.ApplyResources(groupBox_GridSubAxis, "groupBox_GridSubAxis");
            groupBox_GridSubAxis.Name = "groupBox_GridSubAxis";
            groupBox_GridSubAxis.TabStop = false;
            // 
            // radioButton_4Part
            // 
            resources.ApplyResources(radioButton_4Part, "radioButton_4Part");
            radioButton_4Part.Name = "radioButton_4Part";
            radioButton_4Part.TabStop = true;
            radioButton_4Part.UseVisualStyleBackColor = true;
            radioButton_4Part.CheckedChanged += radioButton_4Part_CheckedChanged;
            // 
            // radioButton_5Part
            // 
            resources.ApplyResources(radioButton_5Part, "radioButton_5Part");
            radioButton_5Part.Name = "radioButton_5Part";
            radioButton_5Part.TabStop = true;
            radioButton_5Part.UseVisualStyleBackColor = true;
            radioButton_5Part.CheckedChanged += radioButton_5Part_CheckedChanged;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // comboBox_range
            // 
            comboBox_range.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox_range.FormattingEnabled = true;
            resources.ApplyResources(comboBox_range, "comboBox_range");
            comboBox_range.Name = "comboBox_range";
            comboBox_range.SelectedIndexChanged += comboBox_range_SelectedIndexChanged;
            comboBox_range.SelectionChangeCommitted += comboBox_range_SelectionChangeCommitted;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // groupBox_Graph
            // 
            groupBox_Graph.Controls.Add(button_DetectPeak);
            groupBox_Graph.Controls.Add(button_YGraphAdjust);
            groupBox_Graph.Controls.Add(numericUpDown_XPos);
            groupBox_Graph.Controls.Add(label_Graph_YSelect);
            groupBox_Graph.Controls.Add(button_ResetLinePos);
            groupBox_Graph.Controls.Add(label4);
            groupBox_Graph.Controls.Add(numericUpDown_scale);
            groupBox_Graph.Controls.Add(label3);
            groupBox_Graph.Controls.Add(numericUpDown_zoom);
            groupBox_Graph.Controls.Add(label_Graph_MagSelect);
            groupBox_Graph.Controls.Add(numericUpDown_YPos);
            groupBox_Graph.Controls.Add(label_Graph_XSelect);
            resources.ApplyResources(groupBox_Graph, "groupBox_Graph");
            groupBox_Graph.Name = "groupBox_Graph";
            groupBox_Graph.TabStop = false;
            // 
            // button_DetectPeak
            // 
            resources.ApplyResources(button_DetectPeak, "button_DetectPeak");
            button_DetectPeak.Name = "button_DetectPeak";
            button_DetectPeak.UseVisualStyleBackColor = true;
            button_DetectPeak.Click += button_DetectPeak_Click;
            // 
            // button_YGraphAdjust
            // 
            resources.ApplyResources(button_YGraphAdjust, "button_YGraphAdjust");
            button_YGraphAdjust.Name = "button_YGraphAdjust";
            button_YGraphAdjust.UseVisualStyleBackColor = true;
            button_YGraphAdjust.Click += button_YGraphAdjust_Click;
            // 
            // numericUpDown_XPos
            // 
            resources.ApplyResources(numericUpDown_XPos, "numericUpDown_XPos");
            numericUpDown_XPos.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            numericUpDown_XPos.Name = "numericUpDown_XPos";
            numericUpDown_XPos.ValueChanged += numericUpDown_XPos_ValueChanged;
            // 
            // label_Graph_YSelect
            // 
            resources.ApplyResources(label_Graph_YSelect, "label_Graph_YSelect");
            label_Graph_YSelect.Name = "label_Graph_YSelect";
            // 
            // button_ResetLinePos
            // 
            resources.ApplyResources(button_ResetLinePos, "button_ResetLinePos");
            button_ResetLinePos.Name = "button_ResetLinePos";
            button_ResetLinePos.UseVisualStyleBackColor = true;
            button_ResetLinePos.Click += button_ResetLinePos_Click;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // numericUpDown_scale
            // 
            resources.ApplyResources(numericUpDown_scale, "numericUpDown_scale");
            numericUpDown_scale.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numericUpDown_scale.Name = "numericUpDown_scale";
            numericUpDown_scale.ValueChanged += numericUpDown_scale_ValueChanged;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // numericUpDown_zoom
            // 
            numericUpDown_zoom.DecimalPlaces = 2;
            resources.ApplyResources(numericUpDown_zoom, "numericUpDown_zoom");
            numericUpDown_zoom.Increment = new decimal(new int[] { 25, 0, 0, 131072 });
            numericUpDown_zoom.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            numericUpDown_zoom.Minimum = new decimal(new int[] { 25, 0, 0, 131072 });
            numericUpDown_zoom.Name = "numericUpDown_zoom";
            numericUpDown_zoom.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown_zoom.ValueChanged += numericUpDown_zoom_ValueChanged;
            // 
            // label_Graph_MagSelect
            // 
            resources.ApplyResources(label_Graph_MagSelect, "label_Graph_MagSelect");
            label_Graph_MagSelect.Name = "label_Graph_MagSelect";
            // 
            // numericUpDown_YPos
            // 
            resources.ApplyResources(numericUpDown_YPos, "numericUpDown_YPos");
            numericUpDown_YPos.Maximum = new decimal(new int[] { 1801, 0, 0, 0 });
            numericUpDown_YPos.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numericUpDown_YPos.Name = "numericUpDown_YPos";
            numericUpDown_YPos.ValueChanged += numericUpDown_YPos_ValueChanged;
            numericUpDown_YPos.KeyDown += numericUpDown_YPos_KeyDown;
            // 
            // label_Graph_XSelect
            // 
            resources.ApplyResources(label_Graph_XSelect, "label_Graph_XSelect");
            label_Graph_XSelect.Name = "label_Graph_XSelect";
            // 
            // tabPage_Bank
            // 
            tabPage_Bank.BackColor = System.Drawing.Color.Transparent;
            tabPage_Bank.Controls.Add(button_TraceBackDelete);
            tabPage_Bank.Controls.Add(button_TraceBackUpdate);
            tabPage_Bank.Controls.Add(button_FuncCodeInfo);
            tabPage_Bank.Controls.Add(button_ReadTraceBackWaveInfo);
            tabPage_Bank.Controls.Add(listView1);
            tabPage_Bank.Controls.Add(comboBox_Bank);
            tabPage_Bank.Controls.Add(label1);
            resources.ApplyResources(tabPage_Bank, "tabPage_Bank");
            tabPage_Bank.Name = "tabPage_Bank";
            tabPage_Bank.UseVisualStyleBackColor = true;
            // 
            // button_TraceBackDelete
            // 
            resources.ApplyResources(button_TraceBackDelete, "button_TraceBackDelete");
            button_TraceBackDelete.Name = "button_TraceBackDelete";
            button_TraceBackDelete.UseVisualStyleBackColor = true;
            button_TraceBackDelete.Click += button_TraceBackDelete_Click;
            // 
            // button_TraceBackUpdate
            // 
            resources.ApplyResources(button_TraceBackUpdate, "button_TraceBackUpdate");
            button_TraceBackUpdate.Name = "button_TraceBackUpdate";
            button_TraceBackUpdate.UseVisualStyleBackColor = true;
            button_TraceBackUpdate.Click += button_TraceBackUpdate_Click;
            // 
            // button_FuncCodeInfo
            // 
            resources.ApplyResources(button_FuncCodeInfo, "button_FuncCodeInfo");
            button_FuncCodeInfo.Name = "button_FuncCodeInfo";
            button_FuncCodeInfo.UseVisualStyleBackColor = true;
            button_FuncCodeInfo.Click += button_FuncCodeInfo_Click;
            // 
            // button_ReadTraceBackWaveInfo
            // 
            resources.ApplyResources(button_ReadTraceBackWaveInfo, "button_ReadTraceBackWaveInfo");
            button_ReadTraceBackWaveInfo.Name = "button_ReadTraceBackWaveInfo";
            button_ReadTraceBackWaveInfo.UseVisualStyleBackColor = true;
            button_ReadTraceBackWaveInfo.Click += button_ReadTraceBackWaveInf_Click;
            // 
            // listView1
            // 
            listView1.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2 });
            resources.ApplyResources(listView1, "listView1");
            listView1.Name = "listView1";
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = global::System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // comboBox_Bank
            // 
            comboBox_Bank.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox_Bank.FormattingEnabled = true;
            resources.ApplyResources(comboBox_Bank, "comboBox_Bank");
            comboBox_Bank.Name = "comboBox_Bank";
            comboBox_Bank.SelectedIndexChanged += comboBox_Bank_SelectedIndexChanged;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // tabPage_FileInfo
            // 
            tabPage_FileInfo.Controls.Add(_Comment);
            tabPage_FileInfo.Controls.Add(richTextBox_fileinfo);
            tabPage_FileInfo.Controls.Add(update_button);
            tabPage_FileInfo.Controls.Add(label_TriggerTimeView);
            tabPage_FileInfo.Controls.Add(label_TriggerDayView);
            tabPage_FileInfo.Controls.Add(label_TraceTimeView);
            tabPage_FileInfo.Controls.Add(label_TraceDayView);
            tabPage_FileInfo.Controls.Add(label_TriggerTime);
            tabPage_FileInfo.Controls.Add(label_TriggerDay);
            tabPage_FileInfo.Controls.Add(label_Time);
            tabPage_FileInfo.Controls.Add(label_TraceDay);
            resources.ApplyResources(tabPage_FileInfo, "tabPage_FileInfo");
            tabPage_FileInfo.Name = "tabPage_FileInfo";
            tabPage_FileInfo.UseVisualStyleBackColor = true;
            tabPage_FileInfo.Enter += tabPage_FileInfo_Enter;
            // 
            // _Comment
            // 
            resources.ApplyResources(_Comment, "_Comment");
            _Comment.Name = "_Comment";
            // 
            // richTextBox_fileinfo
            // 
            resources.ApplyResources(richTextBox_fileinfo, "richTextBox_fileinfo");
            richTextBox_fileinfo.Name = "richTextBox_fileinfo";
            // 
            // update_button
            // 
            resources.ApplyResources(update_button, "update_button");
            update_button.Name = "update_button";
            update_button.UseVisualStyleBackColor = true;
            update_button.Click += update_button_Click;
            // 
            // label_TriggerTimeView
            // 
            resources.ApplyResources(label_TriggerTimeView, "label_TriggerTimeView");
            label_TriggerTimeView.Name = "label_TriggerTimeView";
            // 
            // label_TriggerDayView
            // 
            resources.ApplyResources(label_TriggerDayView, "label_TriggerDayView");
            label_TriggerDayView.Name = "label_TriggerDayView";
            // 
            // label_TraceTimeView
            // 
            resources.ApplyResources(label_TraceTimeView, "label_TraceTimeView");
            label_TraceTimeView.Name = "label_TraceTimeView";
            // 
            // label_TraceDayView
            // 
            resources.ApplyResources(label_TraceDayView, "label_TraceDayView");
            label_TraceDayView.Name = "label_TraceDayView";
            // 
            // label_TriggerTime
            // 
            resources.ApplyResources(label_TriggerTime, "label_TriggerTime");
            label_TriggerTime.Name = "label_TriggerTime";
            // 
            // label_TriggerDay
            // 
            resources.ApplyResources(label_TriggerDay, "label_TriggerDay");
            label_TriggerDay.Name = "label_TriggerDay";
            // 
            // label_Time
            // 
            resources.ApplyResources(label_Time, "label_Time");
            label_Time.Name = "label_Time";
            // 
            // label_TraceDay
            // 
            resources.ApplyResources(label_TraceDay, "label_TraceDay");
            label_TraceDay.Name = "label_TraceDay";
            // 
            // button_Settings
            // 
            resources.ApplyResources(button_Settings, "button_Settings");
            button_Settings.Name = "button_Settings";
            button_Settings.UseVisualStyleBackColor = true;
            button_Settings.Click += button_Settings_Click;
            // 
            // Sampling_Label
            // 
            resources.ApplyResources(Sampling_Label, "Sampling_Label");
            Sampling_Label.Name = "Sampling_Label";
            // 
            // hScrollBar_GrphMove
            // 
            resources.ApplyResources(hScrollBar_GrphMove, "hScrollBar_GrphMove");
            hScrollBar_GrphMove.Maximum = 10;
            hScrollBar_GrphMove.Name = "hScrollBar_GrphMove";
            hScrollBar_GrphMove.Scroll += hScrollBar_GrphMove_Scroll;
            // 
            // vScrollBar_GageH
            // 
            resources.ApplyResources(vScrollBar_GageH, "vScrollBar_GageH");
            vScrollBar_GageH.LargeChange = 1;
            vScrollBar_GageH.Maximum = 0;
            vScrollBar_GageH.Name = "vScrollBar_GageH";
            vScrollBar_GageH.Scroll += vScrollBar_GageH_Scroll;
            // 
            // groupBox_Start_Stop
            // 
            groupBox_Start_Stop.Controls.Add(button_Start_Stop);
            resources.ApplyResources(groupBox_Start_Stop, "groupBox_Start_Stop");
            groupBox_Start_Stop.Name = "groupBox_Start_Stop";
            groupBox_Start_Stop.TabStop = false;
            // 
            // button_Start_Stop
            // 
            resources.ApplyResources(button_Start_Stop, "button_Start_Stop");
            button_Start_Stop.Name = "button_Start_Stop";
            button_Start_Stop.UseVisualStyleBackColor = true;
            button_Start_Stop.Click += button_Start_Stop_Click;
            // 
            // groupBox_Cur
            // 
            groupBox_Cur.Controls.Add(panel1);
            groupBox_Cur.Controls.Add(radioButton_Disp_Nothing);
            groupBox_Cur.Controls.Add(radioButton_Disp_Vertical);
            groupBox_Cur.Controls.Add(radioButton_Disp_Horizontal);
            resources.ApplyResources(groupBox_Cur, "groupBox_Cur");
            groupBox_Cur.Name = "groupBox_Cur";
            groupBox_Cur.TabStop = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(radioButton_CurAB);
            panel1.Controls.Add(radioButton_CurA);
            panel1.Controls.Add(radioButton_CurB);
            panel1.Controls.Add(textBox_Time_A);
            panel1.Controls.Add(textBox_Time_AB);
            panel1.Controls.Add(textBox_Time_B);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // radioButton_CurAB
            // 
            resources.ApplyResources(radioButton_CurAB, "radioButton_CurAB");
            radioButton_CurAB.Name = "radioButton_CurAB";
            radioButton_CurAB.UseVisualStyleBackColor = true;
            radioButton_CurAB.CheckedChanged += radioButton_CurAB_CheckedChanged;
            // 
            // radioButton_CurA
            // 
            resources.ApplyResources(radioButton_CurA, "radioButton_CurA");
            radioButton_CurA.Name = "radioButton_CurA";
            radioButton_CurA.UseVisualStyleBackColor = true;
            radioButton_CurA.CheckedChanged += radioButton_CurA_CheckedChanged;
            // 
            // radioButton_CurB
            // 
            resources.ApplyResources(radioButton_CurB, "radioButton_CurB");
            radioButton_CurB.Name = "radioButton_CurB";
            radioButton_CurB.UseVisualStyleBackColor = true;
            radioButton_CurB.CheckedChanged += radioButton_CurB_CheckedChanged;
            // 
            // textBox_Time_A
            // 
            resources.ApplyResources(textBox_Time_A, "textBox_Time_A");
            textBox_Time_A.Name = "textBox_Time_A";
            textBox_Time_A.ReadOnly = true;
            textBox_Time_A.TabStop = false;
            // 
            // textBox_Time_AB
            // 
            resources.ApplyResources(textBox_Time_AB, "textBox_Time_AB");
            textBox_Time_AB.Name = "textBox_Time_AB";
            textBox_Time_AB.ReadOnly = true;
            textBox_Time_AB.TabStop = false;
            // 
            // textBox_Time_B
            // 
            resources.ApplyResources(textBox_Time_B, "textBox_Time_B");
            textBox_Time_B.Name = "textBox_Time_B";
            textBox_Time_B.ReadOnly = true;
            textBox_Time_B.TabStop = false;
            // 
            // radioButton_Disp_Nothing
            // 
            resources.ApplyResources(radioButton_Disp_Nothing, "radioButton_Disp_Nothing");
            radioButton_Disp_Nothing.Name = "radioButton_Disp_Nothing";
            radioButton_Disp_Nothing.TabStop = true;
            radioButton_Disp_Nothing.UseVisualStyleBackColor = true;
            radioButton_Disp_Nothing.CheckedChanged += radioButton_Disp_Nothing_CheckedChanged;
            // 
            // radioButton_Disp_Vertical
            // 
            resources.ApplyResources(radioButton_Disp_Vertical, "radioButton_Disp_Vertical");
            radioButton_Disp_Vertical.Name = "radioButton_Disp_Vertical";
            radioButton_Disp_Vertical.UseVisualStyleBackColor = true;
            radioButton_Disp_Vertical.CheckedChanged += radioButton_Disp_Vertical_CheckedChanged;
            // 
            // radioButton_Disp_Horizontal
            // 
            resources.ApplyResources(radioButton_Disp_Horizontal, "radioButton_Disp_Horizontal");
            radioButton_Disp_Horizontal.Name = "radioButton_Disp_Horizontal";
            radioButton_Disp_Horizontal.TabStop = true;
            radioButton_Disp_Horizontal.UseVisualStyleBackColor = true;
            radioButton_Disp_Horizontal.CheckedChanged += radioButton_Disp_Horizontal_CheckedChanged;
            // 
            // textBox_GagePos
            // 
            textBox_GagePos.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(textBox_GagePos, "textBox_GagePos");
            textBox_GagePos.Name = "textBox_GagePos";
            textBox_GagePos.ReadOnly = true;
            textBox_GagePos.TabStop = false;
            // 
            // axGrpVGLdr1
            // 
            resources.ApplyResources(axGrpVGLdr1, "axGrpVGLdr1");
            axGrpVGLdr1.Name = "axGrpVGLdr1";
            axGrpVGLdr1.OcxState = (global::System.Windows.Forms.AxHost.State)resources.GetObject("axGrpVGLdr1.OcxState");
            axGrpVGLdr1.MouseDownEvent += axGrpVGLdr1_MouseDownEvent;
            axGrpVGLdr1.MouseUpEvent += axGrpVGLdr1_MouseUpEvent;
            axGrpVGLdr1.MouseMoveEvent += axGrpVGLdr1_MouseMoveEvent;
            axGrpVGLdr1.Resize += axGrpVGLdr1_Resize;
            // 
            // label_TraceTime
            // 
            resources.ApplyResources(label_TraceTime, "label_TraceTime");
            label_TraceTime.Name = "label_TraceTime";
            // 
            // button_Copy
            // 
            resources.ApplyResources(button_Copy, "button_Copy");
            button_Copy.Name = "button_Copy";
            button_Copy.UseVisualStyleBackColor = true;
            button_Copy.Click += button_Copy_Click;
            // 
            // button_Save
            // 
            resources.ApplyResources(button_Save, "button_Save");
            button_Save.Name = "button_Save";
            button_Save.UseVisualStyleBackColor = true;
            button_Save.Click += button_Save_Click;
            // 
            // textBox_traceStatus
            // 
            textBox_traceStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(textBox_traceStatus, "textBox_traceStatus");
            textBox_traceStatus.Name = "textBox_traceStatus";
            textBox_traceStatus.ReadOnly = true;
            textBox_traceStatus.TabStop = false;
            // 
            // vScrollBar_GrphMove
            // 
            resources.ApplyResources(vScrollBar_GrphMove, "vScrollBar_GrphMove");
            vScrollBar_GrphMove.LargeChange = 1;
            vScrollBar_GrphMove.Maximum = 0;
            vScrollBar_GrphMove.Name = "vScrollBar_GrphMove";
            vScrollBar_GrphMove.Scroll += vScrollBar_GrphMove_Scroll;
            // 
            // textBox_Title
            // 
            textBox_Title.BackColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(textBox_Title, "textBox_Title");
            textBox_Title.Name = "textBox_Title";
            textBox_Title.ReadOnly = true;
            textBox_Title.TabStop = false;
            // 
            // hScrollBar_GageG
            // 
            resources.ApplyResources(hScrollBar_GageG, "hScrollBar_GageG");
            hScrollBar_GageG.LargeChange = 1;
            hScrollBar_GageG.Maximum = 0;
            hScrollBar_GageG.Name = "hScrollBar_GageG";
            hScrollBar_GageG.Scroll += hScrollBar_GageG_Scroll;
            // 
            // axGrpVGLdr2
            // 
            resources.ApplyResources(axGrpVGLdr2, "axGrpVGLdr2");
            axGrpVGLdr2.Name = "axGrpVGLdr2";
            axGrpVGLdr2.OcxState = (global::System.Windows.Forms.AxHost.State)resources.GetObject("axGrpVGLdr2.OcxState");
            // 
            // timer_RTM
            // 
            timer_RTM.Tick += timer_RTM_Tick;
            // 
            // timer_AutoTrace
            // 
            timer_AutoTrace.Tick += timer_AutoTrace_Tick;
            // 
            // RealTimeTraceForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            KeyPreview = true;
            Name = "RealTimeTraceForm";
            FormClosing += RealTimeTraceForm_FormClosing;
            Shown += RealTimeTraceForm_Shown;
            Resize += RealTimeTraceForm_Resize;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            tabControl_Setting.ResumeLayout(false);
            tabPage_Mon.ResumeLayout(false);
            groupBox_CursorValue.ResumeLayout(false);
            groupBox_CursorValue.PerformLayout();
            panel_MonTabBack.ResumeLayout(false);
            panel_MonTab.ResumeLayout(false);
            tabPage_Graph.ResumeLayout(false);
            tabPage_Graph.PerformLayout();
            groupBox_SelectCH.ResumeLayout(false);
            panel_GraphTabBack.ResumeLayout(false);
            panel_GraphTab.ResumeLayout(false);
            panel_GraphTab.PerformLayout();
            groupBox_GridSubAxis.ResumeLayout(false);
            groupBox_GridSubAxis.PerformLayout();
            groupBox_Graph.ResumeLayout(false);
            groupBox_Graph.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_XPos)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_scale)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_zoom)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(numericUpDown_YPos)).EndInit();
            tabPage_Bank.ResumeLayout(false);
            tabPage_Bank.PerformLayout();
            tabPage_FileInfo.ResumeLayout(false);
            tabPage_FileInfo.PerformLayout();
            groupBox_Start_Stop.ResumeLayout(false);
            groupBox_Cur.ResumeLayout(false);
            groupBox_Cur.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(axGrpVGLdr1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(axGrpVGLdr2)).EndInit();
            ResumeLayout(false);
        }
    }
}
