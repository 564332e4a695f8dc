#pragma warning disable 1591, 589, 612

namespace ALRIRIO
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.File_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.New_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Open_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Close_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Save_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAs_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Print_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintPreview_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSymbol_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSymbolPreview_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PageSetup_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.LatestFile_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile1_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile2_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile3_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile4_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile5_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LatestFile6_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Exit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiMonitor_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncCodeSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TrialRun_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TrialRun_Drive_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TrialRun_Terminal_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DrivingMonitor_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomizableLogic_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Schedule_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Trace_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RealTime_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Historical_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TraceBack_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncSafe_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.EasyMenu_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Option_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetUp_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CommSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuConnect_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ConnSearch_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Language_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Japanese_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.English_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RegionSpec_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DateTime_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Edit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Returns_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InitialValue_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Retrieval_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Export_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Exist_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.View_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Main_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusBar_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncCodeInfo_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncCodeFont_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FuncCodeModeChange_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VGXMode_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VG5Mode_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_ToolBox_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomizableLogic_Tree_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomizableLogic_Output_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ListEdit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CsvImport_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CsvExport_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastErrorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.functionCodeImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileInfomationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_y97Mode = new System.Windows.Forms.ToolStripMenuItem();
            this.Window_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CasCadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TileHorizontal_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ArrangeIcons_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TileVertical_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.Help_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Search_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.About_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.New_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Open_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Save_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Print_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PrintPreview_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Exit_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Cutout_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Copy_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Putting_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.EasyMenu_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FuncCodeInfo_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ConnectedCheck_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ConnectedRetrieval_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Version_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FuncCodeRetrieval_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.FuncCode_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OprMonitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.TestOpr_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.MultiMonitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Schedule_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.TraceBack_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.RealTime_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Historical_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ComSet_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ConnectSet_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_ToolBox_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Tree_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Output_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Search_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_FunctionCode_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_StepNo_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_UserFunction_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_WriteToInverter_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_Compare_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_Monitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_TraceMonitor_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.CustomizableLogic_U00StartStop_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CustomizableLogic_OnlineOperation_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.label_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_OnlineStatus = new System.Windows.Forms.Label();
            this.label_AlarmStatus = new System.Windows.Forms.Label();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.trialRunTerminalControl = new ALRIRIO.TrialRunTerminalControl();
            this.trialRunMainControl = new ALRIRIO.TrialRunMainControl();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timerAlarm = new System.Windows.Forms.Timer(this.components);
            this.timerOnline = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.File_ToolStripMenuItem,
            this.Menu_ToolStripMenuItem,
            this.SetUp_ToolStripMenuItem,
            this.Edit_ToolStripMenuItem,
            this.View_ToolStripMenuItem,
            this.ListEdit_ToolStripMenuItem,
            this.Window_ToolStripMenuItem,
            this.Help_ToolStripMenuItem});
            this.menuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip.MdiWindowListItem = this.Window_ToolStripMenuItem;
            this.menuStrip.Name = "menuStrip";
            // 
            // File_ToolStripMenuItem
            // 
            this.File_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.New_ToolStripMenuItem,
            this.Open_ToolStripMenuItem,
            this.Close_ToolStripMenuItem,
            this.Save_ToolStripMenuItem,
            this.SaveAs_ToolStripMenuItem,
            this.ToolStripSeparator3,
            this.Print_ToolStripMenuItem,
            this.PrintPreview_ToolStripMenuItem,
            this.PrintSymbol_ToolStripMenuItem,
            this.PrintSymbolPreview_ToolStripMenuItem,
            this.PageSetup_ToolStripMenuItem,
            this.ToolStripSeparator14,
            this.LatestFile_ToolStripMenuItem,
            this.LatestFile1_toolStripMenuItem,
            this.LatestFile2_toolStripMenuItem,
            this.LatestFile3_toolStripMenuItem,
            this.LatestFile4_toolStripMenuItem,
            this.LatestFile5_toolStripMenuItem,
            this.LatestFile6_toolStripMenuItem,
            this.ToolStripSeparator5,
            this.Exit_ToolStripMenuItem});
            resources.ApplyResources(this.File_ToolStripMenuItem, "File_ToolStripMenuItem");
            this.File_ToolStripMenuItem.Name = "File_ToolStripMenuItem";
            // 
            // New_ToolStripMenuItem
            // 
            resources.ApplyResources(this.New_ToolStripMenuItem, "New_ToolStripMenuItem");
            this.New_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.New;
            this.New_ToolStripMenuItem.Name = "New_ToolStripMenuItem";
            this.New_ToolStripMenuItem.Click += new System.EventHandler(this.New_ToolStripButton_Click);
            // 
            // Open_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Open_ToolStripMenuItem, "Open_ToolStripMenuItem");
            this.Open_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.File;
            this.Open_ToolStripMenuItem.Name = "Open_ToolStripMenuItem";
            this.Open_ToolStripMenuItem.Click += new System.EventHandler(this.Open_ToolStripButton_Click);
            // 
            // Close_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Close_ToolStripMenuItem, "Close_ToolStripMenuItem");
            this.Close_ToolStripMenuItem.Name = "Close_ToolStripMenuItem";
            this.Close_ToolStripMenuItem.Click += new System.EventHandler(this.Close_ToolStripMenuItem_Click);
            // 
            // Save_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Save_ToolStripMenuItem, "Save_ToolStripMenuItem");
            this.Save_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.Save;
            this.Save_ToolStripMenuItem.Name = "Save_ToolStripMenuItem";
            this.Save_ToolStripMenuItem.Click += new System.EventHandler(this.Save_ToolStripMenuItem_Click);
            // 
            // SaveAs_ToolStripMenuItem
            // 
            resources.ApplyResources(this.SaveAs_ToolStripMenuItem, "SaveAs_ToolStripMenuItem");
            this.SaveAs_ToolStripMenuItem.Name = "SaveAs_ToolStripMenuItem";
            this.SaveAs_ToolStripMenuItem.Click += new System.EventHandler(this.SaveAsToolStripMenuItem_Click);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            resources.ApplyResources(this.ToolStripSeparator3, "ToolStripSeparator3");
            // 
            // Print_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Print_ToolStripMenuItem, "Print_ToolStripMenuItem");
            this.Print_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.Print;
            this.Print_ToolStripMenuItem.Name = "Print_ToolStripMenuItem";
            this.Print_ToolStripMenuItem.Click += new System.EventHandler(this.Print_ToolStripMenuItem_Click);
            // 
            // PrintPreview_ToolStripMenuItem
            // 
            resources.ApplyResources(this.PrintPreview_ToolStripMenuItem, "PrintPreview_ToolStripMenuItem");
            this.PrintPreview_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.PrintPreview;
            this.PrintPreview_ToolStripMenuItem.Name = "PrintPreview_ToolStripMenuItem";
            this.PrintPreview_ToolStripMenuItem.Click += new System.EventHandler(this.PrintPreview_ToolStripMenuItem_Click);
            // 
            // PrintSymbol_ToolStripMenuItem
            // 
            resources.ApplyResources(this.PrintSymbol_ToolStripMenuItem, "PrintSymbol_ToolStripMenuItem");
            this.PrintSymbol_ToolStripMenuItem.Name = "PrintSymbol_ToolStripMenuItem";
            this.PrintSymbol_ToolStripMenuItem.Click += new System.EventHandler(this.PrintSymbol_ToolStripMenuItem_Click);
            // 
            // PrintSymbolPreview_ToolStripMenuItem
            // 
            resources.ApplyResources(this.PrintSymbolPreview_ToolStripMenuItem, "PrintSymbolPreview_ToolStripMenuItem");
            this.PrintSymbolPreview_ToolStripMenuItem.Name = "PrintSymbolPreview_ToolStripMenuItem";
            this.PrintSymbolPreview_ToolStripMenuItem.Click += new System.EventHandler(this.PrintSymbolPreview_ToolStripMenuItem_Click);
            // 
            // PageSetup_ToolStripMenuItem
            // 
            resources.ApplyResources(this.PageSetup_ToolStripMenuItem, "PageSetup_ToolStripMenuItem");
            this.PageSetup_ToolStripMenuItem.Name = "PageSetup_ToolStripMenuItem";
            this.PageSetup_ToolStripMenuItem.Click += new System.EventHandler(this.PageSetup_ToolStripMenuItem_Click);
            // 
            // ToolStripSeparator14
            // 
            this.ToolStripSeparator14.Name = "ToolStripSeparator14";
            resources.ApplyResources(this.ToolStripSeparator14, "ToolStripSeparator14");
            // 
            // LatestFile_ToolStripMenuItem
            // 
            resources.ApplyResources(this.LatestFile_ToolStripMenuItem, "LatestFile_ToolStripMenuItem");
            this.LatestFile_ToolStripMenuItem.Name = "LatestFile_ToolStripMenuItem";
            // 
            // LatestFile1_toolStripMenuItem
            // 
            resources.ApplyResources(this.LatestFile1_toolStripMenuItem, "LatestFile1_toolStripMenuItem");
            this.LatestFile1_toolStripMenuItem.Name = "LatestFile1_toolStripMenuItem";
            this.LatestFile1_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile1_Click);
            // 
            // LatestFile2_toolStripMenuItem
            // 
            resources.ApplyResources(this.LatestFile2_toolStripMenuItem, "LatestFile2_toolStripMenuItem");
            this.LatestFile2_toolStripMenuItem.Name = "LatestFile2_toolStripMenuItem";
            this.LatestFile2_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile2_Click);
            // 
            // LatestFile3_toolStripMenuItem
            // 
            resources.ApplyResources(this.LatestFile3_toolStripMenuItem, "LatestFile3_toolStripMenuItem");
            this.LatestFile3_toolStripMenuItem.Name = "LatestFile3_toolStripMenuItem";
            this.LatestFile3_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile3_Click);
            // 
            // LatestFile4_toolStripMenuItem
            // 
            resources.ApplyResources(this.LatestFile4_toolStripMenuItem, "LatestFile4_toolStripMenuItem");
            this.LatestFile4_toolStripMenuItem.Name = "LatestFile4_toolStripMenuItem";
            this.LatestFile4_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile4_Click);
            // 
            // LatestFile5_toolStripMenuItem
            // 
            resources.ApplyResources(this.LatestFile5_toolStripMenuItem, "LatestFile5_toolStripMenuItem");
            this.LatestFile5_toolStripMenuItem.Name = "LatestFile5_toolStripMenuItem";
            this.LatestFile5_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile5_Click);
            // 
            // LatestFile6_toolStripMenuItem
            // 
            resources.ApplyResources(this.LatestFile6_toolStripMenuItem, "LatestFile6_toolStripMenuItem");
            this.LatestFile6_toolStripMenuItem.Name = "LatestFile6_toolStripMenuItem";
            this.LatestFile6_toolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LatestFile6_Click);
            // 
            // ToolStripSeparator5
            // 
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            resources.ApplyResources(this.ToolStripSeparator5, "ToolStripSeparator5");
            // 
            // Exit_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Exit_ToolStripMenuItem, "Exit_ToolStripMenuItem");
            this.Exit_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.Exit;
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            this.Exit_ToolStripMenuItem.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            // 
            // Menu_ToolStripMenuItem
            // 
            this.Menu_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem2,
            this.MultiMonitor_ToolStripMenuItem,
            this.FuncCodeSet_ToolStripMenuItem,
            this.TrialRun_ToolStripMenuItem,
            this.DrivingMonitor_ToolStripMenuItem,
            this.CustomizableLogic_ToolStripMenuItem,
            this.Schedule_ToolStripMenuItem,
            this.Trace_ToolStripMenuItem,
            this.FuncSafe_ToolStripMenuItem,
            this.ToolStripSeparator6,
            this.EasyMenu_ToolStripMenuItem,
            this.Option_ToolStripMenuItem});
            this.Menu_ToolStripMenuItem.Name = "Menu_ToolStripMenuItem";
            resources.ApplyResources(this.Menu_ToolStripMenuItem, "Menu_ToolStripMenuItem");
            // 
            // ToolStripMenuItem2
            // 
            resources.ApplyResources(this.ToolStripMenuItem2, "ToolStripMenuItem2");
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            this.ToolStripMenuItem2.Click += new System.EventHandler(this.TraceBack_ToolStripMenuItem_Click);
            // 
            // MultiMonitor_ToolStripMenuItem
            // 
            resources.ApplyResources(this.MultiMonitor_ToolStripMenuItem, "MultiMonitor_ToolStripMenuItem");
            this.MultiMonitor_ToolStripMenuItem.Name = "MultiMonitor_ToolStripMenuItem";
            this.MultiMonitor_ToolStripMenuItem.Click += new System.EventHandler(this.MultiMonitor_ToolStripMenuItem_Click);
            // 
            // FuncCodeSet_ToolStripMenuItem
            // 
            resources.ApplyResources(this.FuncCodeSet_ToolStripMenuItem, "FuncCodeSet_ToolStripMenuItem");
            this.FuncCodeSet_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.FuncCode;
            this.FuncCodeSet_ToolStripMenuItem.Name = "FuncCodeSet_ToolStripMenuItem";
            this.FuncCodeSet_ToolStripMenuItem.Click += new System.EventHandler(this.FuncCodeSet_ToolStripMenuItem_Click);
            // 
            // TrialRun_ToolStripMenuItem
            // 
            resources.ApplyResources(this.TrialRun_ToolStripMenuItem, "TrialRun_ToolStripMenuItem");
            this.TrialRun_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TrialRun_Drive_ToolStripMenuItem,
            this.TrialRun_Terminal_ToolStripMenuItem});
            this.TrialRun_ToolStripMenuItem.Name = "TrialRun_ToolStripMenuItem";
            this.TrialRun_ToolStripMenuItem.Click += new System.EventHandler(this.TrialRun_ToolStripMenuItem_Click);
            // 
            // TrialRun_Drive_ToolStripMenuItem
            // 
            this.TrialRun_Drive_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.TestOpr;
            resources.ApplyResources(this.TrialRun_Drive_ToolStripMenuItem, "TrialRun_Drive_ToolStripMenuItem");
            this.TrialRun_Drive_ToolStripMenuItem.Name = "TrialRun_Drive_ToolStripMenuItem";
            this.TrialRun_Drive_ToolStripMenuItem.Click += new System.EventHandler(this.TrialRun_Drive_ToolStripMenuItem_Click);
            // 
            // TrialRun_Terminal_ToolStripMenuItem
            // 
            resources.ApplyResources(this.TrialRun_Terminal_ToolStripMenuItem, "TrialRun_Terminal_ToolStripMenuItem");
            this.TrialRun_Terminal_ToolStripMenuItem.Name = "TrialRun_Terminal_ToolStripMenuItem";
            this.TrialRun_Terminal_ToolStripMenuItem.Click += new System.EventHandler(this.TrialRun_Terminal_ToolStripMenuItem_Click);
            // 
            // DrivingMonitor_ToolStripMenuItem
            // 
            resources.ApplyResources(this.DrivingMonitor_ToolStripMenuItem, "DrivingMonitor_ToolStripMenuItem");
            this.DrivingMonitor_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.OprMonitor;
            this.DrivingMonitor_ToolStripMenuItem.Name = "DrivingMonitor_ToolStripMenuItem";
            this.DrivingMonitor_ToolStripMenuItem.Click += new System.EventHandler(this.DrivingMonitor_ToolStripMenuItem_Click);
            // 
            // CustomizableLogic_ToolStripMenuItem
            // 
            this.CustomizableLogic_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.Logic;
            resources.ApplyResources(this.CustomizableLogic_ToolStripMenuItem, "CustomizableLogic_ToolStripMenuItem");
            this.CustomizableLogic_ToolStripMenuItem.Name = "CustomizableLogic_ToolStripMenuItem";
            this.CustomizableLogic_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizedLogic_ToolStripMenuItem_Click);
            // 
            // Schedule_ToolStripMenuItem
            // 
            this.Schedule_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.Schedule;
            resources.ApplyResources(this.Schedule_ToolStripMenuItem, "Schedule_ToolStripMenuItem");
            this.Schedule_ToolStripMenuItem.Name = "Schedule_ToolStripMenuItem";
            this.Schedule_ToolStripMenuItem.Click += new System.EventHandler(this.Schedule_ToolStripButton_Click);
            // 
            // Trace_ToolStripMenuItem
            // 
            this.Trace_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RealTime_ToolStripMenuItem,
            this.Historical_ToolStripMenuItem,
            this.TraceBack_ToolStripMenuItem});
            this.Trace_ToolStripMenuItem.Name = "Trace_ToolStripMenuItem";
            resources.ApplyResources(this.Trace_ToolStripMenuItem, "Trace_ToolStripMenuItem");
            // 
            // RealTime_ToolStripMenuItem
            // 
            resources.ApplyResources(this.RealTime_ToolStripMenuItem, "RealTime_ToolStripMenuItem");
            this.RealTime_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.RealTime;
            this.RealTime_ToolStripMenuItem.Name = "RealTime_ToolStripMenuItem";
            this.RealTime_ToolStripMenuItem.Click += new System.EventHandler(this.RealTime_ToolStripMenuItem_Click);
            // 
            // Historical_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Historical_ToolStripMenuItem, "Historical_ToolStripMenuItem");
            this.Historical_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.Historical;
            this.Historical_ToolStripMenuItem.Name = "Historical_ToolStripMenuItem";
            this.Historical_ToolStripMenuItem.Click += new System.EventHandler(this.Historical_ToolStripMenuItem_Click);
            // 
            // TraceBack_ToolStripMenuItem
            // 
            resources.ApplyResources(this.TraceBack_ToolStripMenuItem, "TraceBack_ToolStripMenuItem");
            this.TraceBack_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.TraceBack;
            this.TraceBack_ToolStripMenuItem.Name = "TraceBack_ToolStripMenuItem";
            this.TraceBack_ToolStripMenuItem.Click += new System.EventHandler(this.TraceBack_ToolStripMenuItem_Click);
            // 
            // FuncSafe_ToolStripMenuItem
            // 
            resources.ApplyResources(this.FuncSafe_ToolStripMenuItem, "FuncSafe_ToolStripMenuItem");
            this.FuncSafe_ToolStripMenuItem.Name = "FuncSafe_ToolStripMenuItem";
            this.FuncSafe_ToolStripMenuItem.Click += new System.EventHandler(this.FuncSafe_ToolStripMenuItem_Click);
            // 
            // ToolStripSeparator6
            // 
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            resources.ApplyResources(this.ToolStripSeparator6, "ToolStripSeparator6");
            // 
            // EasyMenu_ToolStripMenuItem
            // 
            resources.ApplyResources(this.EasyMenu_ToolStripMenuItem, "EasyMenu_ToolStripMenuItem");
            this.EasyMenu_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.EasyMenu;
            this.EasyMenu_ToolStripMenuItem.Name = "EasyMenu_ToolStripMenuItem";
            this.EasyMenu_ToolStripMenuItem.Click += new System.EventHandler(this.EasyMenuToolStripMenuItem_Click);
            // 
            // Option_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Option_ToolStripMenuItem, "Option_ToolStripMenuItem");
            this.Option_ToolStripMenuItem.Name = "Option_ToolStripMenuItem";
            this.Option_ToolStripMenuItem.Click += new System.EventHandler(this.Option_ToolStripMenuItem_Click);
            // 
            // SetUp_ToolStripMenuItem
            // 
            this.SetUp_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CommSet_ToolStripMenuItem,
            this.MenuConnect_toolStripMenuItem,
            this.ToolStripSeparator7,
            this.ConnSearch_ToolStripMenuItem,
            this.Language_ToolStripMenuItem,
            this.RegionSpec_ToolStripMenuItem,
            this.DateTime_ToolStripMenuItem});
            this.SetUp_ToolStripMenuItem.Name = "SetUp_ToolStripMenuItem";
            resources.ApplyResources(this.SetUp_ToolStripMenuItem, "SetUp_ToolStripMenuItem");
            // 
            // CommSet_ToolStripMenuItem
            // 
            resources.ApplyResources(this.CommSet_ToolStripMenuItem, "CommSet_ToolStripMenuItem");
            this.CommSet_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.ComSet;
            this.CommSet_ToolStripMenuItem.Name = "CommSet_ToolStripMenuItem";
            this.CommSet_ToolStripMenuItem.Click += new System.EventHandler(this.CommunicationSettingCToolStripMenuItem_Click);
            // 
            // MenuConnect_toolStripMenuItem
            // 
            this.MenuConnect_toolStripMenuItem.Name = "MenuConnect_toolStripMenuItem";
            resources.ApplyResources(this.MenuConnect_toolStripMenuItem, "MenuConnect_toolStripMenuItem");
            this.MenuConnect_toolStripMenuItem.Click += new System.EventHandler(this.MenuConnect_toolStripMenuItem_Click);
            // 
            // ToolStripSeparator7
            // 
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            resources.ApplyResources(this.ToolStripSeparator7, "ToolStripSeparator7");
            // 
            // ConnSearch_ToolStripMenuItem
            // 
            resources.ApplyResources(this.ConnSearch_ToolStripMenuItem, "ConnSearch_ToolStripMenuItem");
            this.ConnSearch_ToolStripMenuItem.Name = "ConnSearch_ToolStripMenuItem";
            this.ConnSearch_ToolStripMenuItem.Click += new System.EventHandler(this.ConnSearch_ToolStripMenuItem_Click);
            // 
            // Language_ToolStripMenuItem
            // 
            this.Language_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Japanese_ToolStripMenuItem,
            this.English_ToolStripMenuItem});
            this.Language_ToolStripMenuItem.Name = "Language_ToolStripMenuItem";
            resources.ApplyResources(this.Language_ToolStripMenuItem, "Language_ToolStripMenuItem");
            this.Language_ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.Language_ToolStripMenuItem_DropDownOpened);
            // 
            // Japanese_ToolStripMenuItem
            // 
            this.Japanese_ToolStripMenuItem.Name = "Japanese_ToolStripMenuItem";
            resources.ApplyResources(this.Japanese_ToolStripMenuItem, "Japanese_ToolStripMenuItem");
            this.Japanese_ToolStripMenuItem.Click += new System.EventHandler(this.Japanese_ToolStripMenuItem_Click);
            // 
            // English_ToolStripMenuItem
            // 
            this.English_ToolStripMenuItem.Name = "English_ToolStripMenuItem";
            resources.ApplyResources(this.English_ToolStripMenuItem, "English_ToolStripMenuItem");
            this.English_ToolStripMenuItem.Click += new System.EventHandler(this.English_ToolStripMenuItem_Click);
            // 
            // RegionSpec_ToolStripMenuItem
            // 
            this.RegionSpec_ToolStripMenuItem.Name = "RegionSpec_ToolStripMenuItem";
            resources.ApplyResources(this.RegionSpec_ToolStripMenuItem, "RegionSpec_ToolStripMenuItem");
            this.RegionSpec_ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.RegionSpec_ToolStripMenuItem_DropDownOpened);
            // 
            // DateTime_ToolStripMenuItem
            // 
            this.DateTime_ToolStripMenuItem.Name = "DateTime_ToolStripMenuItem";
            resources.ApplyResources(this.DateTime_ToolStripMenuItem, "DateTime_ToolStripMenuItem");
            this.DateTime_ToolStripMenuItem.Click += new System.EventHandler(this.DateTime_ToolStripMenuItem_Click);
            // 
            // Edit_ToolStripMenuItem
            // 
            this.Edit_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Returns_ToolStripMenuItem,
            this.InitialValue_ToolStripMenuItem,
            this.Retrieval_ToolStripMenuItem,
            this.Export_ToolStripMenuItem,
            this.Exist_ToolStripMenuItem});
            this.Edit_ToolStripMenuItem.Name = "Edit_ToolStripMenuItem";
            resources.ApplyResources(this.Edit_ToolStripMenuItem, "Edit_ToolStripMenuItem");
            this.Edit_ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.Edit_ToolStripMenuItem_DropDownOpened);
            // 
            // Returns_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Returns_ToolStripMenuItem, "Returns_ToolStripMenuItem");
            this.Returns_ToolStripMenuItem.Name = "Returns_ToolStripMenuItem";
            this.Returns_ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Returns_Click);
            // 
            // InitialValue_ToolStripMenuItem
            // 
            resources.ApplyResources(this.InitialValue_ToolStripMenuItem, "InitialValue_ToolStripMenuItem");
            this.InitialValue_ToolStripMenuItem.Name = "InitialValue_ToolStripMenuItem";
            this.InitialValue_ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_InitialValue_Click);
            // 
            // Retrieval_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Retrieval_ToolStripMenuItem, "Retrieval_ToolStripMenuItem");
            this.Retrieval_ToolStripMenuItem.Name = "Retrieval_ToolStripMenuItem";
            this.Retrieval_ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Retrieval_Click);
            // 
            // Export_ToolStripMenuItem
            // 
            this.Export_ToolStripMenuItem.Name = "Export_ToolStripMenuItem";
            resources.ApplyResources(this.Export_ToolStripMenuItem, "Export_ToolStripMenuItem");
            this.Export_ToolStripMenuItem.Click += new System.EventHandler(this.Export_ToolStripMenuItem_Click);
            // 
            // Exist_ToolStripMenuItem
            // 
            this.Exist_ToolStripMenuItem.Name = "Exist_ToolStripMenuItem";
            resources.ApplyResources(this.Exist_ToolStripMenuItem, "Exist_ToolStripMenuItem");
            this.Exist_ToolStripMenuItem.Click += new System.EventHandler(this.Exist_ToolStripMenuItem_Click);
            // 
            // View_ToolStripMenuItem
            // 
            this.View_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolBar_ToolStripMenuItem,
            this.StatusBar_ToolStripMenuItem,
            this.FuncCodeInfo_ToolStripMenuItem,
            this.FuncCodeFont_ToolStripMenuItem,
            this.FuncCodeModeChange_ToolStripMenuItem,
            this.toolStripSeparator13,
            this.CustomizableLogic_ToolBox_ToolStripMenuItem,
            this.CustomizableLogic_Tree_ToolStripMenuItem,
            this.CustomizableLogic_Output_ToolStripMenuItem});
            this.View_ToolStripMenuItem.Name = "View_ToolStripMenuItem";
            resources.ApplyResources(this.View_ToolStripMenuItem, "View_ToolStripMenuItem");
            // 
            // ToolBar_ToolStripMenuItem
            // 
            resources.ApplyResources(this.ToolBar_ToolStripMenuItem, "ToolBar_ToolStripMenuItem");
            this.ToolBar_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Main_ToolStripMenuItem});
            this.ToolBar_ToolStripMenuItem.Name = "ToolBar_ToolStripMenuItem";
            // 
            // Main_ToolStripMenuItem
            // 
            this.Main_ToolStripMenuItem.Checked = true;
            this.Main_ToolStripMenuItem.CheckOnClick = true;
            this.Main_ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Main_ToolStripMenuItem.Name = "Main_ToolStripMenuItem";
            resources.ApplyResources(this.Main_ToolStripMenuItem, "Main_ToolStripMenuItem");
            this.Main_ToolStripMenuItem.Click += new System.EventHandler(this.MainToolStripMenuItem_Click);
            // 
            // StatusBar_ToolStripMenuItem
            // 
            resources.ApplyResources(this.StatusBar_ToolStripMenuItem, "StatusBar_ToolStripMenuItem");
            this.StatusBar_ToolStripMenuItem.Checked = true;
            this.StatusBar_ToolStripMenuItem.CheckOnClick = true;
            this.StatusBar_ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.StatusBar_ToolStripMenuItem.Name = "StatusBar_ToolStripMenuItem";
            this.StatusBar_ToolStripMenuItem.Click += new System.EventHandler(this.StatusBarToolStripMenuItem_Click);
            // 
            // FuncCodeInfo_ToolStripMenuItem
            // 
            resources.ApplyResources(this.FuncCodeInfo_ToolStripMenuItem, "FuncCodeInfo_ToolStripMenuItem");
            this.FuncCodeInfo_ToolStripMenuItem.CheckOnClick = true;
            this.FuncCodeInfo_ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuncCodeInfo_ToolStripMenuItem.Name = "FuncCodeInfo_ToolStripMenuItem";
            this.FuncCodeInfo_ToolStripMenuItem.Click += new System.EventHandler(this.FuncCodeInfo_ToolStripMenuItem_Click);
            // 
            // FuncCodeFont_ToolStripMenuItem
            // 
            resources.ApplyResources(this.FuncCodeFont_ToolStripMenuItem, "FuncCodeFont_ToolStripMenuItem");
            this.FuncCodeFont_ToolStripMenuItem.Name = "FuncCodeFont_ToolStripMenuItem";
            this.FuncCodeFont_ToolStripMenuItem.Click += new System.EventHandler(this.FuncCodeFont_ToolStripMenuItem_Click);
            // 
            // FuncCodeModeChange_ToolStripMenuItem
            // 
            resources.ApplyResources(this.FuncCodeModeChange_ToolStripMenuItem, "FuncCodeModeChange_ToolStripMenuItem");
            this.FuncCodeModeChange_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VGXMode_ToolStripMenuItem,
            this.VG5Mode_ToolStripMenuItem});
            this.FuncCodeModeChange_ToolStripMenuItem.Name = "FuncCodeModeChange_ToolStripMenuItem";
            // 
            // VGXMode_ToolStripMenuItem
            // 
            resources.ApplyResources(this.VGXMode_ToolStripMenuItem, "VGXMode_ToolStripMenuItem");
            this.VGXMode_ToolStripMenuItem.Name = "VGXMode_ToolStripMenuItem";
            this.VGXMode_ToolStripMenuItem.Click += new System.EventHandler(this.VGXMode_ToolStripMenuItem_Click);
            // 
            // VG5Mode_ToolStripMenuItem
            // 
            resources.ApplyResources(this.VG5Mode_ToolStripMenuItem, "VG5Mode_ToolStripMenuItem");
            this.VG5Mode_ToolStripMenuItem.Name = "VG5Mode_ToolStripMenuItem";
            this.VG5Mode_ToolStripMenuItem.Click += new System.EventHandler(this.VG5Mode_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // CustomizableLogic_ToolBox_ToolStripMenuItem
            // 
            resources.ApplyResources(this.CustomizableLogic_ToolBox_ToolStripMenuItem, "CustomizableLogic_ToolBox_ToolStripMenuItem");
            this.CustomizableLogic_ToolBox_ToolStripMenuItem.Name = "CustomizableLogic_ToolBox_ToolStripMenuItem";
            this.CustomizableLogic_ToolBox_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizableLogic_ToolBox_ToolStripButton_Click);
            // 
            // CustomizableLogic_Tree_ToolStripMenuItem
            // 
            resources.ApplyResources(this.CustomizableLogic_Tree_ToolStripMenuItem, "CustomizableLogic_Tree_ToolStripMenuItem");
            this.CustomizableLogic_Tree_ToolStripMenuItem.Name = "CustomizableLogic_Tree_ToolStripMenuItem";
            this.CustomizableLogic_Tree_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizableLogic_Tree_ToolStripButton_Click);
            // 
            // CustomizableLogic_Output_ToolStripMenuItem
            // 
            resources.ApplyResources(this.CustomizableLogic_Output_ToolStripMenuItem, "CustomizableLogic_Output_ToolStripMenuItem");
            this.CustomizableLogic_Output_ToolStripMenuItem.Name = "CustomizableLogic_Output_ToolStripMenuItem";
            this.CustomizableLogic_Output_ToolStripMenuItem.Click += new System.EventHandler(this.CustomizableLogic_Output_ToolStripButton_Click);
            // 
            // ListEdit_ToolStripMenuItem
            // 
            this.ListEdit_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CsvImport_ToolStripMenuItem,
            this.CsvExport_ToolStripMenuItem,
            this.lastErrorToolStripMenuItem,
            this.ToolStripMenuItem_y97Mode});
            this.ListEdit_ToolStripMenuItem.Name = "ListEdit_ToolStripMenuItem";
            resources.ApplyResources(this.ListEdit_ToolStripMenuItem, "ListEdit_ToolStripMenuItem");
            this.ListEdit_ToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ListEdit_ToolStripMenuItem_DropDownOpening);
            // 
            // CsvImport_ToolStripMenuItem
            // 
            this.CsvImport_ToolStripMenuItem.Name = "CsvImport_ToolStripMenuItem";
            resources.ApplyResources(this.CsvImport_ToolStripMenuItem, "CsvImport_ToolStripMenuItem");
            this.CsvImport_ToolStripMenuItem.Click += new System.EventHandler(this.CsvImport_ToolStripMenuItem_Click);
            // 
            // CsvExport_ToolStripMenuItem
            // 
            this.CsvExport_ToolStripMenuItem.Name = "CsvExport_ToolStripMenuItem";
            resources.ApplyResources(this.CsvExport_ToolStripMenuItem, "CsvExport_ToolStripMenuItem");
            this.CsvExport_ToolStripMenuItem.Click += new System.EventHandler(this.CsvExport_ToolStripMenuItem_Click);
            // 
            // lastErrorToolStripMenuItem
            // 
            this.lastErrorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationToolStripMenuItem,
            this.functionCodeImportToolStripMenuItem,
            this.fileInfomationToolStripMenuItem});
            this.lastErrorToolStripMenuItem.Name = "lastErrorToolStripMenuItem";
            resources.ApplyResources(this.lastErrorToolStripMenuItem, "lastErrorToolStripMenuItem");
            this.lastErrorToolStripMenuItem.DropDownOpening += new System.EventHandler(this.lastErrorToolStripMenuItem_DropDownOpening);
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            resources.ApplyResources(this.communicationToolStripMenuItem, "communicationToolStripMenuItem");
            this.communicationToolStripMenuItem.Click += new System.EventHandler(this.communicationToolStripMenuItem_Click);
            // 
            // functionCodeImportToolStripMenuItem
            // 
            this.functionCodeImportToolStripMenuItem.Name = "functionCodeImportToolStripMenuItem";
            resources.ApplyResources(this.functionCodeImportToolStripMenuItem, "functionCodeImportToolStripMenuItem");
            this.functionCodeImportToolStripMenuItem.Click += new System.EventHandler(this.functionCodeImportToolStripMenuItem_Click);
            // 
            // fileInfomationToolStripMenuItem
            // 
            this.fileInfomationToolStripMenuItem.Name = "fileInfomationToolStripMenuItem";
            resources.ApplyResources(this.fileInfomationToolStripMenuItem, "fileInfomationToolStripMenuItem");
            this.fileInfomationToolStripMenuItem.Click += new System.EventHandler(this.fileInfomationToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_y97Mode
            // 
            this.ToolStripMenuItem_y97Mode.CheckOnClick = true;
            this.ToolStripMenuItem_y97Mode.Name = "ToolStripMenuItem_y97Mode";
            resources.ApplyResources(this.ToolStripMenuItem_y97Mode, "ToolStripMenuItem_y97Mode");
            this.ToolStripMenuItem_y97Mode.CheckedChanged += new System.EventHandler(this.ToolStripMenuItem_y97_CheckedChanged);
            // 
            // Window_ToolStripMenuItem
            // 
            this.Window_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewWindowToolStripMenuItem,
            this.CasCadeToolStripMenuItem,
            this.TileHorizontal_ToolStripMenuItem,
            this.ArrangeIcons_ToolStripMenuItem,
            this.TileVertical_ToolStripMenuItem,
            this.ToolStripSeparator10});
            this.Window_ToolStripMenuItem.Name = "Window_ToolStripMenuItem";
            resources.ApplyResources(this.Window_ToolStripMenuItem, "Window_ToolStripMenuItem");
            // 
            // NewWindowToolStripMenuItem
            // 
            resources.ApplyResources(this.NewWindowToolStripMenuItem, "NewWindowToolStripMenuItem");
            this.NewWindowToolStripMenuItem.Name = "NewWindowToolStripMenuItem";
            this.NewWindowToolStripMenuItem.Click += new System.EventHandler(this.NewWindowToolStripMenuItem_Click);
            // 
            // CasCadeToolStripMenuItem
            // 
            resources.ApplyResources(this.CasCadeToolStripMenuItem, "CasCadeToolStripMenuItem");
            this.CasCadeToolStripMenuItem.Name = "CasCadeToolStripMenuItem";
            this.CasCadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            // 
            // TileHorizontal_ToolStripMenuItem
            // 
            resources.ApplyResources(this.TileHorizontal_ToolStripMenuItem, "TileHorizontal_ToolStripMenuItem");
            this.TileHorizontal_ToolStripMenuItem.Name = "TileHorizontal_ToolStripMenuItem";
            this.TileHorizontal_ToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            // 
            // ArrangeIcons_ToolStripMenuItem
            // 
            resources.ApplyResources(this.ArrangeIcons_ToolStripMenuItem, "ArrangeIcons_ToolStripMenuItem");
            this.ArrangeIcons_ToolStripMenuItem.Name = "ArrangeIcons_ToolStripMenuItem";
            this.ArrangeIcons_ToolStripMenuItem.Click += new System.EventHandler(this.ArrangeIconsToolStripMenuItem_Click);
            // 
            // TileVertical_ToolStripMenuItem
            // 
            resources.ApplyResources(this.TileVertical_ToolStripMenuItem, "TileVertical_ToolStripMenuItem");
            this.TileVertical_ToolStripMenuItem.Name = "TileVertical_ToolStripMenuItem";
            this.TileVertical_ToolStripMenuItem.Click += new System.EventHandler(this.TileVerticalToolStripMenuItem_Click);
            // 
            // ToolStripSeparator10
            // 
            this.ToolStripSeparator10.Name = "ToolStripSeparator10";
            resources.ApplyResources(this.ToolStripSeparator10, "ToolStripSeparator10");
            // 
            // Help_ToolStripMenuItem
            // 
            this.Help_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Search_ToolStripMenuItem,
            this.ToolStripSeparator8,
            this.About_ToolStripMenuItem});
            this.Help_ToolStripMenuItem.Name = "Help_ToolStripMenuItem";
            resources.ApplyResources(this.Help_ToolStripMenuItem, "Help_ToolStripMenuItem");
            // 
            // Search_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Search_ToolStripMenuItem, "Search_ToolStripMenuItem");
            this.Search_ToolStripMenuItem.Name = "Search_ToolStripMenuItem";
            this.Search_ToolStripMenuItem.Click += new System.EventHandler(this.Search_ToolStripMenuItem_Click);
            // 
            // ToolStripSeparator8
            // 
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            resources.ApplyResources(this.ToolStripSeparator8, "ToolStripSeparator8");
            // 
            // About_ToolStripMenuItem
            // 
            resources.ApplyResources(this.About_ToolStripMenuItem, "About_ToolStripMenuItem");
            this.About_ToolStripMenuItem.Image = global::ALRIRIO.Properties.Resources.Version;
            this.About_ToolStripMenuItem.Name = "About_ToolStripMenuItem";
            this.About_ToolStripMenuItem.Click += new System.EventHandler(this.About_ToolStripMenuItem_Click);
            // 
            // ToolStrip
            // 
            resources.ApplyResources(this.ToolStrip, "ToolStrip");
            this.ToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.ToolStrip.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.New_ToolStripButton,
            this.Open_ToolStripButton,
            this.Save_ToolStripButton,
            this.ToolStripSeparator4,
            this.Print_ToolStripButton,
            this.PrintPreview_ToolStripButton,
            this.Exit_ToolStripButton,
            this.ToolStripSeparator1,
            this.Cutout_ToolStripButton,
            this.Copy_ToolStripButton,
            this.Putting_ToolStripButton,
            this.ToolStripSeparator9,
            this.EasyMenu_ToolStripButton,
            this.FuncCodeInfo_ToolStripButton,
            this.ConnectedCheck_ToolStripButton,
            this.ConnectedRetrieval_ToolStripButton,
            this.ToolStripSeparator2,
            this.Version_ToolStripButton,
            this.FuncCodeRetrieval_ToolStripButton,
            this.ToolStripSeparator11,
            this.FuncCode_ToolStripButton,
            this.OprMonitor_ToolStripButton,
            this.TestOpr_ToolStripButton,
            this.MultiMonitor_ToolStripButton,
            this.CustomizableLogic_ToolStripButton,
            this.Schedule_ToolStripButton,
            this.TraceBack_ToolStripButton,
            this.RealTime_ToolStripButton,
            this.Historical_ToolStripButton,
            this.ComSet_ToolStripButton,
            this.ConnectSet_ToolStripButton,
            this.ToolStripSeparator12,
            this.CustomizableLogic_ToolBox_ToolStripButton,
            this.CustomizableLogic_Tree_ToolStripButton,
            this.CustomizableLogic_Output_ToolStripButton,
            this.CustomizableLogic_Search_ToolStripButton,
            this.toolStripSeparator15,
            this.CustomizableLogic_FunctionCode_ToolStripButton,
            this.CustomizableLogic_StepNo_ToolStripButton,
            this.toolStripSeparator16,
            this.CustomizableLogic_UserFunction_ToolStripButton,
            this.toolStripSeparator17,
            this.CustomizableLogic_WriteToInverter_ToolStripButton,
            this.toolStripSeparator18,
            this.CustomizableLogic_Compare_ToolStripButton,
            this.CustomizableLogic_Monitor_ToolStripButton,
            this.CustomizableLogic_TraceMonitor_ToolStripButton,
            this.toolStripSeparator19,
            this.CustomizableLogic_U00StartStop_ToolStripButton,
            this.CustomizableLogic_OnlineOperation_ToolStripButton});
            this.ToolStrip.Name = "ToolStrip";
            // 
            // New_ToolStripButton
            // 
            resources.ApplyResources(this.New_ToolStripButton, "New_ToolStripButton");
            this.New_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.New_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.New;
            this.New_ToolStripButton.Name = "New_ToolStripButton";
            this.New_ToolStripButton.Click += new System.EventHandler(this.New_ToolStripButton_Click);
            // 
            // Open_ToolStripButton
            // 
            resources.ApplyResources(this.Open_ToolStripButton, "Open_ToolStripButton");
            this.Open_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Open_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.File;
            this.Open_ToolStripButton.Name = "Open_ToolStripButton";
            this.Open_ToolStripButton.Click += new System.EventHandler(this.Open_ToolStripButton_Click);
            // 
            // Save_ToolStripButton
            // 
            resources.ApplyResources(this.Save_ToolStripButton, "Save_ToolStripButton");
            this.Save_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Save_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Save;
            this.Save_ToolStripButton.Name = "Save_ToolStripButton";
            this.Save_ToolStripButton.Click += new System.EventHandler(this.Save_ToolStripButton_Click);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            resources.ApplyResources(this.ToolStripSeparator4, "ToolStripSeparator4");
            // 
            // Print_ToolStripButton
            // 
            resources.ApplyResources(this.Print_ToolStripButton, "Print_ToolStripButton");
            this.Print_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Print_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Print;
            this.Print_ToolStripButton.Name = "Print_ToolStripButton";
            this.Print_ToolStripButton.Click += new System.EventHandler(this.Print_ToolStripButton_Click);
            // 
            // PrintPreview_ToolStripButton
            // 
            resources.ApplyResources(this.PrintPreview_ToolStripButton, "PrintPreview_ToolStripButton");
            this.PrintPreview_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrintPreview_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.PrintPreview;
            this.PrintPreview_ToolStripButton.Name = "PrintPreview_ToolStripButton";
            this.PrintPreview_ToolStripButton.Click += new System.EventHandler(this.PrintPreview_ToolStripButton_Click);
            // 
            // Exit_ToolStripButton
            // 
            resources.ApplyResources(this.Exit_ToolStripButton, "Exit_ToolStripButton");
            this.Exit_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Exit_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Exit;
            this.Exit_ToolStripButton.Name = "Exit_ToolStripButton";
            this.Exit_ToolStripButton.Click += new System.EventHandler(this.Exit_ToolStripButton_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            resources.ApplyResources(this.ToolStripSeparator1, "ToolStripSeparator1");
            // 
            // Cutout_ToolStripButton
            // 
            resources.ApplyResources(this.Cutout_ToolStripButton, "Cutout_ToolStripButton");
            this.Cutout_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Cutout_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.CutOut;
            this.Cutout_ToolStripButton.Name = "Cutout_ToolStripButton";
            this.Cutout_ToolStripButton.Click += new System.EventHandler(this.Cutout_ToolStripButton_Click);
            // 
            // Copy_ToolStripButton
            // 
            resources.ApplyResources(this.Copy_ToolStripButton, "Copy_ToolStripButton");
            this.Copy_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Copy_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Copy;
            this.Copy_ToolStripButton.Name = "Copy_ToolStripButton";
            this.Copy_ToolStripButton.Click += new System.EventHandler(this.Copy_ToolStripButton_Click);
            // 
            // Putting_ToolStripButton
            // 
            resources.ApplyResources(this.Putting_ToolStripButton, "Putting_ToolStripButton");
            this.Putting_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Putting_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Paint;
            this.Putting_ToolStripButton.Name = "Putting_ToolStripButton";
            this.Putting_ToolStripButton.Click += new System.EventHandler(this.Putting_ToolStripButton_Click);
            // 
            // ToolStripSeparator9
            // 
            this.ToolStripSeparator9.Name = "ToolStripSeparator9";
            resources.ApplyResources(this.ToolStripSeparator9, "ToolStripSeparator9");
            // 
            // EasyMenu_ToolStripButton
            // 
            resources.ApplyResources(this.EasyMenu_ToolStripButton, "EasyMenu_ToolStripButton");
            this.EasyMenu_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EasyMenu_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.EasyMenu;
            this.EasyMenu_ToolStripButton.Name = "EasyMenu_ToolStripButton";
            this.EasyMenu_ToolStripButton.Click += new System.EventHandler(this.EasyMenu_ToolStripButton_Click);
            // 
            // FuncCodeInfo_ToolStripButton
            // 
            resources.ApplyResources(this.FuncCodeInfo_ToolStripButton, "FuncCodeInfo_ToolStripButton");
            this.FuncCodeInfo_ToolStripButton.CheckOnClick = true;
            this.FuncCodeInfo_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FuncCodeInfo_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.FuncCodeInfo;
            this.FuncCodeInfo_ToolStripButton.Name = "FuncCodeInfo_ToolStripButton";
            this.FuncCodeInfo_ToolStripButton.Click += new System.EventHandler(this.FuncCodeInfo_ToolStripButton_Click);
            // 
            // ConnectedCheck_ToolStripButton
            // 
            resources.ApplyResources(this.ConnectedCheck_ToolStripButton, "ConnectedCheck_ToolStripButton");
            this.ConnectedCheck_ToolStripButton.CheckOnClick = true;
            this.ConnectedCheck_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConnectedCheck_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.ConnectedCheck;
            this.ConnectedCheck_ToolStripButton.Name = "ConnectedCheck_ToolStripButton";
            this.ConnectedCheck_ToolStripButton.Click += new System.EventHandler(this.ConnectedCheck_ToolStripButton_Click);
            // 
            // ConnectedRetrieval_ToolStripButton
            // 
            resources.ApplyResources(this.ConnectedRetrieval_ToolStripButton, "ConnectedRetrieval_ToolStripButton");
            this.ConnectedRetrieval_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConnectedRetrieval_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.ConnectedRetrieval;
            this.ConnectedRetrieval_ToolStripButton.Name = "ConnectedRetrieval_ToolStripButton";
            this.ConnectedRetrieval_ToolStripButton.Click += new System.EventHandler(this.ConnectedRetrieval_ToolStripButton_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            resources.ApplyResources(this.ToolStripSeparator2, "ToolStripSeparator2");
            // 
            // Version_ToolStripButton
            // 
            resources.ApplyResources(this.Version_ToolStripButton, "Version_ToolStripButton");
            this.Version_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Version_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Version;
            this.Version_ToolStripButton.Name = "Version_ToolStripButton";
            this.Version_ToolStripButton.Click += new System.EventHandler(this.Version_ToolStripButton_Click);
            // 
            // FuncCodeRetrieval_ToolStripButton
            // 
            resources.ApplyResources(this.FuncCodeRetrieval_ToolStripButton, "FuncCodeRetrieval_ToolStripButton");
            this.FuncCodeRetrieval_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FuncCodeRetrieval_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.FuncCodeRetrieval;
            this.FuncCodeRetrieval_ToolStripButton.Name = "FuncCodeRetrieval_ToolStripButton";
            this.FuncCodeRetrieval_ToolStripButton.Click += new System.EventHandler(this.FuncCodeRetrieval_ToolStripButton_Click);
            // 
            // ToolStripSeparator11
            // 
            this.ToolStripSeparator11.Name = "ToolStripSeparator11";
            resources.ApplyResources(this.ToolStripSeparator11, "ToolStripSeparator11");
            // 
            // FuncCode_ToolStripButton
            // 
            resources.ApplyResources(this.FuncCode_ToolStripButton, "FuncCode_ToolStripButton");
            this.FuncCode_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FuncCode_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.FuncCode;
            this.FuncCode_ToolStripButton.Name = "FuncCode_ToolStripButton";
            this.FuncCode_ToolStripButton.Click += new System.EventHandler(this.FuncCode_ToolStripButton_Click);
            // 
            // OprMonitor_ToolStripButton
            // 
            resources.ApplyResources(this.OprMonitor_ToolStripButton, "OprMonitor_ToolStripButton");
            this.OprMonitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OprMonitor_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.OprMonitor;
            this.OprMonitor_ToolStripButton.Name = "OprMonitor_ToolStripButton";
            this.OprMonitor_ToolStripButton.Click += new System.EventHandler(this.OprMonitor_ToolStripButton_Click);
            // 
            // TestOpr_ToolStripButton
            // 
            resources.ApplyResources(this.TestOpr_ToolStripButton, "TestOpr_ToolStripButton");
            this.TestOpr_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TestOpr_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.TestOpr;
            this.TestOpr_ToolStripButton.Name = "TestOpr_ToolStripButton";
            this.TestOpr_ToolStripButton.Click += new System.EventHandler(this.TestOpr_ToolStripButton_Click);
            // 
            // MultiMonitor_ToolStripButton
            // 
            resources.ApplyResources(this.MultiMonitor_ToolStripButton, "MultiMonitor_ToolStripButton");
            this.MultiMonitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MultiMonitor_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.MultiMonitor;
            this.MultiMonitor_ToolStripButton.Name = "MultiMonitor_ToolStripButton";
            this.MultiMonitor_ToolStripButton.Click += new System.EventHandler(this.MultiMonitor_ToolStripButton_Click);
            // 
            // CustomizableLogic_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_ToolStripButton, "CustomizableLogic_ToolStripButton");
            this.CustomizableLogic_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Logic;
            this.CustomizableLogic_ToolStripButton.Name = "CustomizableLogic_ToolStripButton";
            this.CustomizableLogic_ToolStripButton.Click += new System.EventHandler(this.CustomizedLogic_ToolStripButton_Click);
            // 
            // Schedule_ToolStripButton
            // 
            resources.ApplyResources(this.Schedule_ToolStripButton, "Schedule_ToolStripButton");
            this.Schedule_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Schedule_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Schedule;
            this.Schedule_ToolStripButton.Name = "Schedule_ToolStripButton";
            this.Schedule_ToolStripButton.Click += new System.EventHandler(this.Schedule_ToolStripButton_Click);
            // 
            // TraceBack_ToolStripButton
            // 
            resources.ApplyResources(this.TraceBack_ToolStripButton, "TraceBack_ToolStripButton");
            this.TraceBack_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TraceBack_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.TraceBack;
            this.TraceBack_ToolStripButton.Name = "TraceBack_ToolStripButton";
            this.TraceBack_ToolStripButton.Click += new System.EventHandler(this.TraceBack_ToolStripButton_Click);
            // 
            // RealTime_ToolStripButton
            // 
            resources.ApplyResources(this.RealTime_ToolStripButton, "RealTime_ToolStripButton");
            this.RealTime_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RealTime_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.RealTime;
            this.RealTime_ToolStripButton.Name = "RealTime_ToolStripButton";
            this.RealTime_ToolStripButton.Click += new System.EventHandler(this.RealTime_ToolStripButton_Click);
            // 
            // Historical_ToolStripButton
            // 
            resources.ApplyResources(this.Historical_ToolStripButton, "Historical_ToolStripButton");
            this.Historical_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Historical_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.Historical;
            this.Historical_ToolStripButton.Name = "Historical_ToolStripButton";
            this.Historical_ToolStripButton.Click += new System.EventHandler(this.Historical_ToolStripButton_Click);
            // 
            // ComSet_ToolStripButton
            // 
            resources.ApplyResources(this.ComSet_ToolStripButton, "ComSet_ToolStripButton");
            this.ComSet_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ComSet_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.ComSet;
            this.ComSet_ToolStripButton.Name = "ComSet_ToolStripButton";
            this.ComSet_ToolStripButton.Click += new System.EventHandler(this.ComSet_ToolStripButton_Click);
            // 
            // ConnectSet_ToolStripButton
            // 
            resources.ApplyResources(this.ConnectSet_ToolStripButton, "ConnectSet_ToolStripButton");
            this.ConnectSet_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConnectSet_ToolStripButton.Image = global::ALRIRIO.Properties.Resources.ConnectSet;
            this.ConnectSet_ToolStripButton.Name = "ConnectSet_ToolStripButton";
            this.ConnectSet_ToolStripButton.Click += new System.EventHandler(this.ConnectSet_ToolStripButton_Click);
            // 
            // ToolStripSeparator12
            // 
            this.ToolStripSeparator12.Name = "ToolStripSeparator12";
            resources.ApplyResources(this.ToolStripSeparator12, "ToolStripSeparator12");
            // 
            // CustomizableLogic_ToolBox_ToolStripButton
            // 
            this.CustomizableLogic_ToolBox_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_ToolBox_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.ToolBox;
            resources.ApplyResources(this.CustomizableLogic_ToolBox_ToolStripButton, "CustomizableLogic_ToolBox_ToolStripButton");
            this.CustomizableLogic_ToolBox_ToolStripButton.Name = "CustomizableLogic_ToolBox_ToolStripButton";
            this.CustomizableLogic_ToolBox_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_ToolBox_ToolStripButton_Click);
            // 
            // CustomizableLogic_Tree_ToolStripButton
            // 
            this.CustomizableLogic_Tree_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Tree_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.Tree;
            resources.ApplyResources(this.CustomizableLogic_Tree_ToolStripButton, "CustomizableLogic_Tree_ToolStripButton");
            this.CustomizableLogic_Tree_ToolStripButton.Name = "CustomizableLogic_Tree_ToolStripButton";
            this.CustomizableLogic_Tree_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Tree_ToolStripButton_Click);
            // 
            // CustomizableLogic_Output_ToolStripButton
            // 
            this.CustomizableLogic_Output_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Output_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.Output;
            resources.ApplyResources(this.CustomizableLogic_Output_ToolStripButton, "CustomizableLogic_Output_ToolStripButton");
            this.CustomizableLogic_Output_ToolStripButton.Name = "CustomizableLogic_Output_ToolStripButton";
            this.CustomizableLogic_Output_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Output_ToolStripButton_Click);
            // 
            // CustomizableLogic_Search_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_Search_ToolStripButton, "CustomizableLogic_Search_ToolStripButton");
            this.CustomizableLogic_Search_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Search_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.Search;
            this.CustomizableLogic_Search_ToolStripButton.Name = "CustomizableLogic_Search_ToolStripButton";
            this.CustomizableLogic_Search_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Search_ToolStripButton_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // CustomizableLogic_FunctionCode_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_FunctionCode_ToolStripButton, "CustomizableLogic_FunctionCode_ToolStripButton");
            this.CustomizableLogic_FunctionCode_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_FunctionCode_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.FunctionCode;
            this.CustomizableLogic_FunctionCode_ToolStripButton.Name = "CustomizableLogic_FunctionCode_ToolStripButton";
            this.CustomizableLogic_FunctionCode_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_FunctionCode_ToolStripButton_Click);
            // 
            // CustomizableLogic_StepNo_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_StepNo_ToolStripButton, "CustomizableLogic_StepNo_ToolStripButton");
            this.CustomizableLogic_StepNo_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_StepNo_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.StepNo;
            this.CustomizableLogic_StepNo_ToolStripButton.Name = "CustomizableLogic_StepNo_ToolStripButton";
            this.CustomizableLogic_StepNo_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_StepNo_ToolStripButton_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // CustomizableLogic_UserFunction_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_UserFunction_ToolStripButton, "CustomizableLogic_UserFunction_ToolStripButton");
            this.CustomizableLogic_UserFunction_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_UserFunction_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.UserFunction;
            this.CustomizableLogic_UserFunction_ToolStripButton.Name = "CustomizableLogic_UserFunction_ToolStripButton";
            this.CustomizableLogic_UserFunction_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_UserFunction_ToolStripButton_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // CustomizableLogic_WriteToInverter_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_WriteToInverter_ToolStripButton, "CustomizableLogic_WriteToInverter_ToolStripButton");
            this.CustomizableLogic_WriteToInverter_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_WriteToInverter_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.WriteToInverter;
            this.CustomizableLogic_WriteToInverter_ToolStripButton.Name = "CustomizableLogic_WriteToInverter_ToolStripButton";
            this.CustomizableLogic_WriteToInverter_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_WriteToInverter_ToolStripButton_Click);
            this.CustomizableLogic_WriteToInverter_ToolStripButton.EnabledChanged += new System.EventHandler(this.CustomizableLogic_WriteToInverter_ToolStripButton_EnabledChanged);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // CustomizableLogic_Compare_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_Compare_ToolStripButton, "CustomizableLogic_Compare_ToolStripButton");
            this.CustomizableLogic_Compare_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Compare_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.Compare;
            this.CustomizableLogic_Compare_ToolStripButton.Name = "CustomizableLogic_Compare_ToolStripButton";
            this.CustomizableLogic_Compare_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Compare_ToolStripButton_Click);
            // 
            // CustomizableLogic_Monitor_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_Monitor_ToolStripButton, "CustomizableLogic_Monitor_ToolStripButton");
            this.CustomizableLogic_Monitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_Monitor_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.Monitor;
            this.CustomizableLogic_Monitor_ToolStripButton.Name = "CustomizableLogic_Monitor_ToolStripButton";
            this.CustomizableLogic_Monitor_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_Monitor_ToolStripButton_Click);
            // 
            // CustomizableLogic_TraceMonitor_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_TraceMonitor_ToolStripButton, "CustomizableLogic_TraceMonitor_ToolStripButton");
            this.CustomizableLogic_TraceMonitor_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_TraceMonitor_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.TraceMonitor;
            this.CustomizableLogic_TraceMonitor_ToolStripButton.Name = "CustomizableLogic_TraceMonitor_ToolStripButton";
            this.CustomizableLogic_TraceMonitor_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_TraceMonitor_ToolStripButton_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // CustomizableLogic_U00StartStop_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_U00StartStop_ToolStripButton, "CustomizableLogic_U00StartStop_ToolStripButton");
            this.CustomizableLogic_U00StartStop_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_U00StartStop_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.U00Start;
            this.CustomizableLogic_U00StartStop_ToolStripButton.Name = "CustomizableLogic_U00StartStop_ToolStripButton";
            this.CustomizableLogic_U00StartStop_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_U00StartStop_ToolStripButton_Click);
            // 
            // CustomizableLogic_OnlineOperation_ToolStripButton
            // 
            resources.ApplyResources(this.CustomizableLogic_OnlineOperation_ToolStripButton, "CustomizableLogic_OnlineOperation_ToolStripButton");
            this.CustomizableLogic_OnlineOperation_ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CustomizableLogic_OnlineOperation_ToolStripButton.Image = global::ALRIRIO.CustomizableLogicResources.Online;
            this.CustomizableLogic_OnlineOperation_ToolStripButton.Name = "CustomizableLogic_OnlineOperation_ToolStripButton";
            this.CustomizableLogic_OnlineOperation_ToolStripButton.Click += new System.EventHandler(this.CustomizableLogic_OnlineOperation_ToolStripButton_Click);
            // 
            // ToolTip
            // 
            this.ToolTip.AutoPopDelay = 5000;
            this.ToolTip.InitialDelay = 500;
            this.ToolTip.ReshowDelay = 100;
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.label_info});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // label_info
            // 
            this.label_info.Name = "label_info";
            resources.ApplyResources(this.label_info, "label_info");
            // 
            // label_OnlineStatus
            // 
            resources.ApplyResources(this.label_OnlineStatus, "label_OnlineStatus");
            this.label_OnlineStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_OnlineStatus.Name = "label_OnlineStatus";
            // 
            // label_AlarmStatus
            // 
            resources.ApplyResources(this.label_AlarmStatus, "label_AlarmStatus");
            this.label_AlarmStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_AlarmStatus.Name = "label_AlarmStatus";
            // 
            // dockPanel
            // 
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.SystemMdi;
            this.dockPanel.Name = "dockPanel";
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("メイリオ", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("メイリオ", 9F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            // DockPanelSuite 3.x has no Skin setter; the skin objects above stay unused.
            // 
            // trialRunTerminalControl
            // 
            resources.ApplyResources(this.trialRunTerminalControl, "trialRunTerminalControl");
            this.trialRunTerminalControl.MainControl = this.trialRunMainControl;
            this.trialRunTerminalControl.Name = "trialRunTerminalControl";
            // 
            // trialRunMainControl
            // 
            resources.ApplyResources(this.trialRunMainControl, "trialRunMainControl");
            this.trialRunMainControl.Name = "trialRunMainControl";
            this.trialRunMainControl.TerminalControl = this.trialRunTerminalControl;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // timerAlarm
            // 
            this.timerAlarm.Interval = 1000;
            this.timerAlarm.Tick += new System.EventHandler(this.timerAlarm_Tick);
            // 
            // timerOnline
            // 
            this.timerOnline.Interval = 1000;
            this.timerOnline.Tick += new System.EventHandler(this.timerOnline_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.trialRunTerminalControl);
            this.Controls.Add(this.trialRunMainControl);
            this.Controls.Add(this.label_AlarmStatus);
            this.Controls.Add(this.label_OnlineStatus);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.MdiChildActivate += new System.EventHandler(this.ParentForm_MdiChildActivate);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
    }
}
#pragma warning restore 1591
