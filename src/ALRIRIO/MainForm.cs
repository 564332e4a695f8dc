/*
 * Main MDI window of an inverter loader tool: it starts the online and alarm timers and a
 * background connection-check thread, sets hover help on every menu and toolbar item, and fills
 * the recent-file menu. The connection-check thread gets a UI culture taken from the saved
 * language, which XLoader.ini can override. Menu handlers act on whichever MDI child is active
 * (function-code sheet, real-time trace or customizable-logic form) for Save As, CSV export and
 * import, closing and duplicating sheets. Choices such as the VGX mode and the selected language
 * are written to MainSetting.Default. The language choice is copied into the live Language setting
 * only by ConnectCheckTimerInit, so it takes effect on the next start.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Management;

using ALRIRIO;
using AlmeTo;
using ALRIRIO.FormSource;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.FormSource.EasyMenuForm;
using ALRIRIO.FormSource.FuncCodeForm;

using WeifenLuo.WinFormsUI.Docking;

// multi-language by 24.8.9 --> 
// <--


namespace ALRIRIO
{
    public partial class MainForm : Form
    {
        #region ConnectViewDataLine型

        /// <summary>
        /// Capacity for how many loader connection states are kept; any array indexed per
        /// connection is bounded by this count.
        /// </summary>
        private const int LIM_LOADER_CONNECTION_MAX_NUM = 32;			// LOADERの接続状態保持数

        /// <summary>
        /// The four online states are plain int codes 0 to 3, so comparisons have to use these
        /// constants rather than an enum type.
        /// </summary>
        private const int ONL_INV_STATE_UNKNOWN = 0;					// オンライン接続状態 = 不明
        private const int ONL_INV_STATE_ERROR = 1;					    // オンライン接続状態 = エラー
        private const int ONL_INV_STATE_ONLINE = 2;					    // オンライン接続状態 = オンライン接続
        private const int ONL_INV_STATE_ONLINE_P = 3;					// オンライン接続状態 = オンライン接続中

        /// <summary>
        /// Inverter status flags occupy separate bits of one status value and can be tested with a
        /// bitwise AND; e.g. a status of 0x03 has both the alarm (0x01) and running (0x02) bits
        /// set.
        /// </summary>
        private const int LCC_INV_STATUS_ALARM = 0x01;                  //ｲﾝﾊﾞｰﾀ警報動作状態中
        private const int LCC_INV_STATUS_DRIVING = 0x02;                //ｲﾝﾊﾞｰﾀ運転中 0:停止中 1:運転中
        private const int LCC_INV_STATUS_PROCESSING = 0x04;             //ｲﾝﾊﾞｰﾀ動作中 0:停止中 1:動作中
        private const int LCC_INV_STATUS_DRIVE_OPERATION = 0x08;        //運転操作方法 0:許可 1:不許可
        private const int LCC_INV_STATUS_SPEED_SETTING = 0x10;          //運転周波数指定方法 0:周波数指定許可 1:デジタル設定可
        /// <summary>
        /// The communication-error field spans three bits, 0x20 + 0x40 + 0x80 = 0xE0, so a nonzero
        /// result of status &amp; 0xE0 means some error bit is set; e.g. 0x42 &amp; 0xE0 = 0x40.
        /// </summary>
        private const int LCC_INV_STATUS_COMM_ERR = 0x20 + 0x40 + 0x80; //通信ｴﾗｰｽﾃｰﾀｽ 0:通信ｴﾗｰなし 1:通信ｴﾗｰ発生

        #endregion

        #region 通信スレッド変数定義

        /// <summary>
        /// Created in ConnectCheckTimerInit to run GetConnectCheck_SubThread, and given its UI
        /// culture before it is started.
        /// </summary>
        private Thread threadConnectionCheck;                           //オンライン状態監視スレッド
        private CommunicationAPI DLL_API = new CommunicationAPI();

        /// <summary>
        /// Replaced with a fresh instance in ConnectCheckTimerInit, so anything stored here before
        /// that call is discarded.
        /// </summary>
        private ConnectionApi connectData = new ConnectionApi();
        private int m_nInvIndex = 0;
        /// <summary>
        /// Starts from an empty stConnectedSet_View and holds the connection target currently in
        /// use.
        /// </summary>
        private ConnectViewDataLine currentConnect = new ConnectViewDataLine(new stConnectedSet_View());     // 現在の接続先情報を保持しておく
        private bool isLockedConnectionCheck = false;                    // オンライン状態監視がロック状態であればtrue

        #endregion

        #region ﾄﾚｰｽﾌｫｰﾑ変数定義

        /// <summary>
        /// Japanese confirmation text saying other functions may be talking to the inverter and
        /// data can be missed if monitoring starts now, then asking whether to start.
        /// </summary>
        private const string ILM_RT_CONTINUANCE_PROCESSING = "他機能がインバータと通信している可能性があります。\nこの状態でモニタを開始すると、データの取りこぼしが発生します。\nモニタを開始しますか？";
        private int make_funk_cnt = 0;          // New_ToolStripMenuItem_Clickで使用

        #endregion

        private Bitmap Toolbar_bmp;
        private Dialog_Opening opForm;

        private bool m_bEnableCustomCSV;
        private const String INI_SECTION_CUSTOM_CSV = "SplitFuncCode";
        private const String INI_KEY_CUSTOM_CSV = "SheetOutput";
        private const int MAX_FUNCFORM_COUNT = 20;

        // XLoader.ini のファイル名
        private const String INI_XLOADER_PATH = "XLoader.ini";
        /// <summary>
        /// Section of XLoader.ini whose keys are language codes such as the value of
        /// MainSetting.Default.Language; ConnectCheckTimerInit uses a nonempty entry as the culture
        /// name and otherwise falls back to its built-in mapping.
        /// </summary>
        private const String INI_SECTION_LANGUAGE = "Language";
        private const String INI_SECTION_FuncFS = "FuncFS";
        private const String INI_Value_FNL = "FNL";
        private const String INI_Value_FBL = "FBL";
        private bool UsbRtuTP = false;

        //++ NICE3_62 Add Start +++++++++++++++++++++++++++++++++++++++++++
        private bool m_bShowFileOpenErrorMessage = true;
        //-- NICE3_62 Add End -------------------------------------------

        private const int MaxLinkFiles = 3;

        private List<int> m_DebugTime = new List<int>();
        private List<string> m_DebugMsg = new List<string>();

        /// <summary>
        /// Set to true by ExitToolsStripMenuItem_Click just before it calls Close(); nothing in
        /// this part resets it.
        /// </summary>
        private bool m_TryForceClose = false;

        //+　FRN_LOADER Add フラグ追加 ++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public bool flgMain = false;
        public bool flgMainDecryptErr = false;  //復号失敗のためのflg
        //-　FRN_LOADER Add フラグ追加 ----------------------------------------------------------------

        //+　FRN_LOADER Add 2014/08/25 印刷用画面クローズフラグ ++++++++++++++++++++++++++++++++++++++++++++++++++++++
        private int nType = 0;  //0:通常 1～ 印刷用画面クローズフラグ
        private CommunicationViewData dataComm;

        /// <summary>
        /// Numeric value of the Win32 WM_CLOSE window message (0x0010).
        /// </summary>
        public const int WM_CLOSE = 16;


        #region【通信スレッドメソッド前半】

        /// <summary>
        /// Reads the online-check on/off setting from the API through an out parameter;
        /// ConnectCheckTimerInit uses it to set the ConnectedCheck toolbar button's checked state.
        /// </summary>
        public bool getCheck()
        {
            bool bRet = false;
            API.Loader_Com_ConectCheckGet(out bRet);

            return bRet;
        }

        /// <summary>
        /// Returns the online-check interval held by the API, read through an out parameter.
        /// </summary>
        public int getCheckInterval()
        {
            int iRet = 0;
            API.Loader_Com_ConectCheckIntervalGet(out iRet);

            return iRet;
        }

        /// <summary>
        /// Resets the connection data, syncs the online-check button, starts both timers, then
        /// starts the connection-check thread with a UI culture resolved from settings. Each call
        /// creates and starts a new thread and overwrites the field, so it is meant to run once.
        /// </summary>
        private void ConnectCheckTimerInit()
        {
            // 初期化
            connectData = new ConnectionApi();

            // ﾂｰﾙﾊﾞｰ表示初期化
            ConnectedCheck_ToolStripButton.Checked = getCheck();                                                                   // ｵﾝﾗｲﾝ確認
            // timerOnline ticks every 1000 ms; timerAlarm runs at whatever interval the designer
            // gave it.
            timerOnline.Interval = 1000;
            timerOnline.Start();
            timerAlarm.Start();

            // The thread is only created here and is started at the end, after its UI culture is
            // assigned, so resources it loads come in the chosen language from its first line.
            threadConnectionCheck = new Thread(GetConnectCheck_SubThread);                                          // ｵﾝﾗｲﾝ接続状態確認ﾀｲﾏｰ
            //+2018.06.12【pj-lmf-002】分割取得文言の外国語対応
            string strLanguage = "";
            // SelectLanguage, written by the language menu, becomes the live Language only here,
            // which is why a language change applies on the next start.
            MainSetting.Default.Language = MainSetting.Default.SelectLanguage;                                      // 起動時の言語設定を復帰

            CIniReadCustom cIni = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // The language code is looked up as a key in the Language section of XLoader.ini next
            // to the executable; a nonempty value is taken as the culture name as it stands.
            string iniLangague = cIni.GetIniString(INI_SECTION_LANGUAGE, MainSetting.Default.Language);
            if (iniLangague != "")
            {
                strLanguage = iniLangague;
            }
            else
            {
                // Built-in fallback: "ja" gives "ja-JP" and "us" gives "en"; any other code,
                // including an empty one, gives "en" and rewrites Language to "en" so later code
                // sees a known value.
                switch (MainSetting.Default.Language)
                {
                    case "ja":
                        strLanguage = "ja-JP";
                        break;
                    case "us":
                        strLanguage = "en";
                        break;
                    default:
                        strLanguage = "en";
                        MainSetting.Default.Language = "en"; // 万が一変な文字が入っていた場合は英語として処理
                        break;
                }
            }
            //-
            threadConnectionCheck.CurrentUICulture = new System.Globalization.CultureInfo(strLanguage);             // カレント言語を取得
            // Started last so the culture is in place before GetConnectCheck_SubThread runs; the
            // name must be one CultureInfo accepts, otherwise its constructor throws before the
            // thread ever starts.
            threadConnectionCheck.Start();
        }

        #endregion

        /// <summary>
        /// Hooks hover help onto every toolbar item, including items nested in drop-downs.
        /// </summary>
        private void ToolBarEventInit()
        {
            AddMouseEvent(ToolStrip.Items);
        }

        /// <summary>
        /// Same hover hooks for the main menu, plus MenuDeactivate so the status label is also
        /// cleared when the whole menu closes.
        /// </summary>
        private void MainMenuEventInit()
        {
            menuStrip.MenuDeactivate += new EventHandler(ClearInformationToStatusLabelAtMouseLeaveMenu);
            AddMouseEvent(menuStrip.Items);
        }

        /// <summary>
        /// Walks the collection recursively: each item gets enter and leave handlers, and drop-down
        /// items recurse into their DropDownItems, so every submenu level is covered. Calling it
        /// twice on the same items attaches the handlers twice.
        /// </summary>
        private void AddMouseEvent(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.MouseEnter += new EventHandler(DispInformationToStatusLabelAtMouseEnterMenu);
                item.MouseLeave += new EventHandler(ClearInformationToStatusLabelAtMouseLeaveMenu);
                if (item is ToolStripDropDownItem)
                {
                    AddMouseEvent(((ToolStripDropDownItem)item).DropDownItems);
                }
            }
        }

        #region 最近使用ファイル

        //+2017/11/6【SJ51対応-66】
        private void LatestFileInit()
        {
            // Availability is threaded through the six LatestFileSet calls: it starts true, each
            // call receives the current value and its result replaces it, so the final state
            // depends on all six entries in order. The "&n " prefix makes the digit the item's
            // access key in WinForms menu text.
            LatestFile_ToolStripMenuItem.Available = true;
            //++ NICE3_61 Modify Start +++++++++
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile1_toolStripMenuItem, MainSetting.Default.LatestFile_1, LatestFile_ToolStripMenuItem.Available, "&1 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile2_toolStripMenuItem, MainSetting.Default.LatestFile_2, LatestFile_ToolStripMenuItem.Available, "&2 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile3_toolStripMenuItem, MainSetting.Default.LatestFile_3, LatestFile_ToolStripMenuItem.Available, "&3 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile4_toolStripMenuItem, MainSetting.Default.LatestFile_4, LatestFile_ToolStripMenuItem.Available, "&4 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile5_toolStripMenuItem, MainSetting.Default.LatestFile_5, LatestFile_ToolStripMenuItem.Available, "&5 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile6_toolStripMenuItem, MainSetting.Default.LatestFile_6, LatestFile_ToolStripMenuItem.Available, "&6 ");
            //-- NICE3_61 Modify End --------------------------------
        }

        #endregion

        #region ﾕｰｻﾞ用設定情報　取得

        /// <summary>
        /// ｺﾝﾎﾟｰﾈﾝﾄ使用可否を切り替え
        /// </summary>
        private void GetConnectInfo()
        {
            // Connection info is loaded and the document disposed at once; nothing from cDoc is
            // kept here.
            ConnectDoc cDoc = new ConnectDoc();
            cDoc.getConnectInfo();
            cDoc.Dispose();

            //++ NICE3_22 Modify Start 2015/09/18 客先要望対応 +++++++++++++++++++++++++++++++++++++
            {
                MainDoc dc = new MainDoc();

                // Settings are loaded, but each enable flag below is set to true, so function-code
                // editing and the three trace kinds all end up enabled.
                dc.getSettingInfo();
                bool enableFuncEdit = true;
                bool enableRealTrace = true;
                bool enableHistTrace = true;
                bool enableTraceBack = true;
                // Each feature flag is written to MainSetting.Default and to both its menu item
                // and toolbar button, keeping all three in step.
                MainSetting.Default.FuncCodeEnable = enableFuncEdit;
                FuncCode_ToolStripButton.Enabled = enableFuncEdit;
                FuncCodeSet_ToolStripMenuItem.Enabled = enableFuncEdit;
                MainSetting.Default.RealTraceEnable = enableRealTrace;
                RealTime_ToolStripMenuItem.Enabled = enableRealTrace;
                RealTime_ToolStripButton.Enabled = enableRealTrace;
                MainSetting.Default.HistTraceEnable = enableHistTrace;
                Historical_ToolStripMenuItem.Enabled = enableHistTrace;
                Historical_ToolStripButton.Enabled = enableHistTrace;
                MainSetting.Default.TraceBackEnable = enableTraceBack;
                TraceBack_ToolStripMenuItem.Enabled = enableTraceBack;
                TraceBack_ToolStripButton.Enabled = enableTraceBack;
                dc.Dispose();
            }
            //-- NICE3_22 Modify End 2015/09/18 --------------------------
        }
        #endregion

        #region インストーラー領域

        private string GetInstallRegistKey()
        {
            return @"SOFTWARE\Brilanix Electric\FRENIC Loader4";
        }

        /// <summary>
        /// インストーラ使用
        /// </summary>
        /// <returns></returns>
        private string GetInstallApplicatioName()
        {
            // FL
            String ret = "FRENIC Loader 4\n";
            // The returned name ends in a newline, so text concatenated after it starts on a new
            // line.
            return ret;
        }
        #endregion

        #region Designで生成されたコンポーネント類

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem File_ToolStripMenuItem;
        private ToolStripMenuItem New_ToolStripMenuItem;
        private ToolStripMenuItem Open_ToolStripMenuItem;
        private ToolStripMenuItem Save_ToolStripMenuItem;
        private ToolStripMenuItem SaveAs_ToolStripMenuItem;
        private ToolStripMenuItem Print_ToolStripMenuItem;
        private ToolStripMenuItem PrintPreview_ToolStripMenuItem;
        private ToolStripMenuItem Exit_ToolStripMenuItem;
        private ToolStripMenuItem View_ToolStripMenuItem;
        private ToolStripMenuItem ToolBar_ToolStripMenuItem;
        private ToolStripMenuItem StatusBar_ToolStripMenuItem;
        private ToolStrip ToolStrip;
        private ToolStripMenuItem Window_ToolStripMenuItem;
        private ToolStripMenuItem CasCadeToolStripMenuItem;
        private ToolStripMenuItem TileVertical_ToolStripMenuItem;
        private ToolStripMenuItem ArrangeIcons_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripSeparator ToolStripSeparator5;
        private ToolTip ToolTip;
        private ToolStripMenuItem Menu_ToolStripMenuItem;
        private ToolStripMenuItem EasyMenu_ToolStripMenuItem;
        private ToolStripMenuItem SetUp_ToolStripMenuItem;
        private ToolStripMenuItem CommSet_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator9;
        private ToolStripButton New_ToolStripButton;
        private ToolStripMenuItem TileHorizontal_ToolStripMenuItem;
        private ToolStripMenuItem Help_ToolStripMenuItem;
        private ToolStripMenuItem Search_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator8;
        private ToolStripMenuItem PageSetup_ToolStripMenuItem;
        private ToolStripMenuItem About_ToolStripMenuItem;
        private ToolStripMenuItem Trace_ToolStripMenuItem;
        private ToolStripMenuItem RealTime_ToolStripMenuItem;
        private ToolStripMenuItem Historical_ToolStripMenuItem;
        private ToolStripMenuItem MultiMonitor_ToolStripMenuItem;
        private ToolStripMenuItem DrivingMonitor_ToolStripMenuItem;
        private ToolStripMenuItem FuncCodeSet_ToolStripMenuItem;
        private ToolStripMenuItem TrialRun_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator6;
        private ToolStripMenuItem Option_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator7;
        private ToolStripMenuItem ConnSearch_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator10;
        private ToolStripMenuItem Language_ToolStripMenuItem;
        private ToolStripMenuItem Japanese_ToolStripMenuItem;
        private ToolStripMenuItem English_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator11;
        private ToolStripSeparator ToolStripSeparator12;
        private ToolStripMenuItem Close_ToolStripMenuItem;
        private ToolStripSeparator ToolStripSeparator14;
        private ToolStripMenuItem LatestFile_ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private ToolStripMenuItem Main_ToolStripMenuItem;
        private ToolStripMenuItem Edit_ToolStripMenuItem;
        private ToolStripMenuItem Returns_ToolStripMenuItem;
        private ToolStripMenuItem InitialValue_ToolStripMenuItem;
        private ToolStripMenuItem Retrieval_ToolStripMenuItem;
        private ToolStripMenuItem NewWindowToolStripMenuItem;
        private ToolStripButton Open_ToolStripButton;
        private ToolStripButton Save_ToolStripButton;
        private ToolStripButton Exit_ToolStripButton;
        private ToolStripButton EasyMenu_ToolStripButton;
        private ToolStripButton Copy_ToolStripButton;
        private ToolStripButton Putting_ToolStripButton;
        private ToolStripButton ConnectedCheck_ToolStripButton;
        private ToolStripButton ConnectedRetrieval_ToolStripButton;
        private ToolStripButton ConnectSet_ToolStripButton;
        private ToolStripButton Version_ToolStripButton;
        private ToolStripButton FuncCodeRetrieval_ToolStripButton;
        private ToolStripButton FuncCode_ToolStripButton;
        private ToolStripButton RealTime_ToolStripButton;
        private ToolStripButton Historical_ToolStripButton;
        private ToolStripButton MultiMonitor_ToolStripButton;
        private ToolStripButton OprMonitor_ToolStripButton;
        private ToolStripButton TestOpr_ToolStripButton;
        private ToolStripButton ComSet_ToolStripButton;
        private ToolStripSeparator ToolStripSeparator4;
        private ToolStripButton Print_ToolStripButton;
        private ToolStripButton PrintPreview_ToolStripButton;
        private ToolStripButton Cutout_ToolStripButton;
        private StatusStrip statusStrip;

        private ToolStripStatusLabel label_info;
        /// <summary>
        /// These two are plain Labels, not status-strip items, so StatusBarToolStripMenuItem_Click
        /// has to show and hide them separately.
        /// </summary>
        private Label label_OnlineStatus;
        private Label label_AlarmStatus;
        private ToolStripMenuItem LatestFile1_toolStripMenuItem;
        private ToolStripMenuItem LatestFile2_toolStripMenuItem;
        private ToolStripMenuItem LatestFile4_toolStripMenuItem;
        private ToolStripMenuItem LatestFile3_toolStripMenuItem;
        private ToolStripMenuItem LatestFile5_toolStripMenuItem;
        private ToolStripMenuItem LatestFile6_toolStripMenuItem;
        public ToolStripButton FuncCodeInfo_ToolStripButton;
        public ToolStripMenuItem FuncCodeInfo_ToolStripMenuItem;
        private ToolStripMenuItem MenuConnect_toolStripMenuItem;
        private ToolStripMenuItem Export_ToolStripMenuItem;
        private ToolStripMenuItem FuncCodeFont_ToolStripMenuItem;
        private ToolStripButton TraceBack_ToolStripButton;
        private ToolStripMenuItem TraceBack_ToolStripMenuItem;
        private ToolStripMenuItem FuncSafe_ToolStripMenuItem;

        private ToolStripMenuItem DateTime_ToolStripMenuItem;
        private ToolStripMenuItem FuncCodeModeChange_ToolStripMenuItem;

        private ToolStripMenuItem VGXMode_ToolStripMenuItem;
        private ToolStripMenuItem VG5Mode_ToolStripMenuItem;
        /// <summary>
        /// Both timers are started in ConnectCheckTimerInit.
        /// </summary>
        private System.Windows.Forms.Timer timerAlarm;
        private System.Windows.Forms.Timer timerOnline;
        private ToolStripMenuItem ToolStripMenuItem2;
        private TrialRunMainControl trialRunMainControl;
        private ToolStripMenuItem TrialRun_Drive_ToolStripMenuItem;
        private ToolStripMenuItem TrialRun_Terminal_ToolStripMenuItem;
        private ToolStripMenuItem CustomizableLogic_ToolStripMenuItem;
        private ToolStripButton CustomizableLogic_ToolStripButton;
        private TrialRunTerminalControl trialRunTerminalControl;
        private ToolStripButton Schedule_ToolStripButton;
        private ToolStripMenuItem Schedule_ToolStripMenuItem;
        /// <summary>
        /// Docking host from the WeifenLuo DockPanel Suite library.
        /// </summary>
        private DockPanel dockPanel;
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogic_ToolBox_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_ToolBox_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Compare_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_FunctionCode_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_WriteToInverter_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Monitor_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Tree_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Output_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogic_Tree_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogic_Output_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_StepNo_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_U00StartStop_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_TraceMonitor_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Search_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem Exist_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_UserFunction_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem RegionSpec_ToolStripMenuItem;
        private ToolStripMenuItem ListEdit_ToolStripMenuItem;
        private ToolStripMenuItem CsvImport_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CsvExport_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSymbol_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSymbolPreview_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_OnlineOperation_ToolStripButton;
        private ToolStripMenuItem lastErrorToolStripMenuItem;
        private ToolStripMenuItem communicationToolStripMenuItem;
        private ToolStripMenuItem functionCodeImportToolStripMenuItem;
        private ToolStripMenuItem fileInfomationToolStripMenuItem;

        //０点ＳＥＴ対応
        private ToolStripMenuItem ToolStripMenuItem_y97Mode;
        #endregion

        //+　FRN_LOADER FM1取得機能用 ++++++++++++++++++++++++++++++++++++++++++++++++++++++
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        //-　FRN_LOADER FM1取得機能用 ----------------------------------------------------------------

        public PageSettings PageSettings
        {
            // Plain pass-through to the backing field: the getter returns the stored reference, so
            // callers share the same PageSettings object.
            get { return _pageSettings; }
            set { _pageSettings = value; }
        }

        public PrinterSettings PrinterSettings
        {
            get { return _printerSettings; }
            set { _printerSettings = value; }
        }

        #region【メニュー項目】

        #region ファイルメニュー

        /// <summary>
        /// Each active-child check runs in turn. For a function-code sheet, validation must pass
        /// before the save dialog, and only a completed save clears IsSaveFile and retitles the
        /// main window with the file name.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsActive_FuncCodeForm())
            {
	            FuncCodeForm form = (FuncCodeForm)ActiveMdiChild;
	            // A failed Validate(false) stops here, before any file dialog is shown.
	            if (!form.Validate(false))
	            {
	                return;
	            }
	            // When FileSaveToName returns false, the form's name, its save flag and the window
	            // title are left unchanged.
	            if (form.FileSaveToName())
	            {
	                // The title shows only the file name, e.g. "C:\\work\\a.fnc" gives "a.fnc".
	                String[] strRet = new String[] { Path.GetFileName(form.SaveFilePath) };
	                form.IsSaveFile = false;
	                // With a one-element array, strRet.Length - 1 is 0, so this is just the file
	                // name.
	                form.FuncCodeName = strRet[strRet.Length - 1];
                    //+ NICE3_52 Modify Start　ファイルをほかの名前で保存で名称が変更されてもタイトルが更新されない 2016.02.23改修 +++
                    this.Text = this.Text = "FRENIC Loader - " + form.FuncCodeName; //コモンダイアログからファイル名を表示に現在の選択名に変更
                    //-- NICE3_52 Modify End --------------------------
                }
            }
            //+（最新版N7Kより引き継ぎ分） 2015/04/21 >>
            if (IsActive_RealTimeTrace())
            {
                RealTimeTraceForm form = (RealTimeTraceForm)ActiveMdiChild;
                form.TraceSaveAs(false);
            }
            //<<
            if (IsActive_CustomizableLogicForm())
            {
                // Customizable-logic forms handle Save As entirely by themselves.
                GetActivateCustomizableLogicForm().SaveAs();
            }
        }

        //CSV出力
        private void CsvExport_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For a function-code sheet, the export depends on the tree selection: the
            // communication-error list, the comparison list or the displayed view. Each is behind
            // an OK/Cancel confirmation, and Cancel returns without exporting.
            if (IsActive_FuncCodeForm())
            {
	            FuncCodeForm form = (FuncCodeForm)ActiveMdiChild;

	            // Communication-error branch: it exports through OutputCommErrListToCsv and
	            // returns in every case, so form.CsvExport below is never reached from here;
	            // failure is reported only when the result equals ERRDLG_CSV_ERROR.
	            if (form.LET_IsTreeCommErrSelected())
	            {
	            	String strDialogMsg = Properties.Resources.InfoMsg_ExportCommError;
					if (Common.dispInfoOKCancel(strDialogMsg) != DialogResult.OK) {
				        return;
				    }
	                if (form.OutputCommErrListToCsv() == (int)FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
	                {
	                	Common.dispWarning(Properties.Resources.WarnMsg_FailureExport);
	                }
	            return;
	            }
				else if (form.LET_IsTreeFuncCompareSelected()) 
				{
	            	// After confirmation the comparison branch falls through to form.CsvExport
	            	// below.
	            	String strDialogMsg = Properties.Resources.InfoMsg_ExportCommError;
					if (Common.dispInfoOKCancel(strDialogMsg) != DialogResult.OK) {
				        return;
				    }
					// 比較リストエクスポートを実施
				} 
				else 
				{
                	// Any other selection exports the displayed information after confirmation.
                	String strDialogMsg = Properties.Resources.WarnMsg_ExportViewInfo;
					if (Common.dispInfoOKCancel(strDialogMsg) != DialogResult.OK) {
				        return;
				    }
					// 表示情報のエクスポートを実施する
	            }

                // Reached only from the comparison and view branches; a false return shows the
                // export-failure warning.
                if (!form.CsvExport())
                {
                	Common.dispWarning(Properties.Resources.WarnMsg_FailureExport);
            	}
            }
            else if (IsActive_CustomizableLogicForm())
            {
                // the logic's assigned function codes are exported as a new function-code sheet
                GetActivateCustomizableLogicForm().ExportLogic();
            }
		}

        //CSV取込み
        private void CsvImport_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only an active function-code sheet can receive a CSV import; in any other case the
            // menu does nothing.
            if (!IsActive_FuncCodeForm())
            {
                return;
            }

            OpenFileDialog ofd = new OpenFileDialog();

            // The dialog opens in the user's default document folder, and the FileOk handler can
            // cancel a chosen path before the dialog closes.
            ofd.InitialDirectory = Common.GetUserDefaultDocument("");

            ofd.Filter = Properties.Resources.OpenDlg_Filter_CSV_Files_Name + Properties.Resources.OpenDlg_Filter_CSV_Files_Filter;
            //ファイル名チェック
            ofd.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);

            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // The extension is the text after the last '.'; e.g. "data.v1.CSV" gives "CSV",
                // which passes because the comparison ignores case. A path with no dot yields the
                // whole path and fails the check.
                String[] arg = ofd.FileName.Split('.');
                string strFileType = arg[arg.Length - 1];
                Path.GetExtension(ofd.FileName);

                if (strFileType.Equals("csv", StringComparison.CurrentCultureIgnoreCase))
                {
		            //++ NICE3_103 Modify Start　ファルダ名をオープンにした場合、この前のオープンすると落ちる事象再対策 ++++
		            {
		                // The import folder is remembered only when FuncCodeForm_CsvImport reports
		                // success, so a failed import keeps the previous folder.
		                if (FuncCodeForm_CsvImport(ofd.FileName))
		                {
		                    int iNum = 0;
		                    String strDir = "";
		                    arg = ofd.FileName.ToString().Split(Path.DirectorySeparatorChar);
		                    // Rebuilds the folder from every segment except the file name and
		                    // keeps the trailing separator, e.g. "C:\\d\\x.csv" gives "C:\\d\\".
		                    for (; iNum < (arg.Length - 1); iNum++)
		                    {
		                        strDir += arg[iNum] + Path.DirectorySeparatorChar;
		                    }
		                    MainSetting.Default.FuncImportExportDir = strDir;
		                }
		            }
                } else  {
                	// A non-CSV file shows the import-failure warning without attempting the
                	// import.
                	Common.dispWarning(Properties.Resources.WarnMsg_FailureImport); 
            	}
            }
        }

        private void Close_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no active child the menu item does nothing.
            if (ActiveMdiChild == null)
            {
                return;
            }
            ActiveMdiChild.Close();
        }

        #endregion
        #region メインメニュー

        //画面を閉じる
        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            //＋2015/01/18 画面閉じるように修正
            m_TryForceClose = true;
            // m_TryForceClose is already true when Close() starts the form's closing sequence.
            Close();
        }

        //ツールバー表示
        private void MainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toolbar visibility mirrors the menu item's Checked state as it stands when the click
            // handler runs.
            ToolStrip.Visible = Main_ToolStripMenuItem.Checked;
        }

        //ステータスバー表示
        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All four are driven by the same Checked value, so the status strip and its labels
            // always show or hide together.
            statusStrip.Visible = StatusBar_ToolStripMenuItem.Checked;
            label_info.Visible = StatusBar_ToolStripMenuItem.Checked;
            label_OnlineStatus.Visible = StatusBar_ToolStripMenuItem.Checked;
            label_AlarmStatus.Visible = StatusBar_ToolStripMenuItem.Checked;
        }

        #endregion
        #region 編集メニュー

        /// <summary>
        /// Finds the highest FormNumber among open function-code sheets with the same FormName and
        /// returns one more; the search starts at 1, so the result is at least 2. E.g. sheets
        /// numbered 1 and 3 give 4, and no match gives 2. Child windows of other types are skipped.
        /// </summary>
        private int getNewFormNumber(string formName)
        {
            int newFormNumber = 1;
            foreach (Form form in MdiChildren)
            {
                if (form is FuncCodeForm)
                {
                    FuncCodeForm childForm = (FuncCodeForm)form;
                    if (formName == childForm.FormName)
                    {
                        int num = childForm.FormNumber;
                        if (newFormNumber < num)
                            newFormNumber = num;
                    }
                }
                else
                    continue;
            }
            return newFormNumber + 1;
        }

        //新規作成
        private void NewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //処理中であればトレースを開始させない
            if (IsChildTracing())
            {
                // The checks run in order: a running trace blocks first, then the sheet-count
                // check, and only after both is the active child used as the copy source.
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }

            //ファンクションコードシートを開けない場合はメッセージBOXを表示して抜ける
            if (!IsFuncFormCanOpen())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            FuncCodeForm copyFuncCodeForm = (FuncCodeForm)ActiveMdiChild;

            // An unnumbered source (0) becomes number 1 and is retitled before the new number is
            // computed, so the first duplicate gets 2 and the two windows can be told apart.
            if (copyFuncCodeForm.FormNumber == 0)
            {
                copyFuncCodeForm.FormNumber = 1;
                copyFuncCodeForm.Text = copyFuncCodeForm.FormTitle;
            }

	        // The new sheet copies the source's name, save path and N-prefixed settings as they
	        // stand; ChangeMenu_FuncCodeFormActive is hooked so it runs whenever the new sheet is
	        // activated.
	        FuncCodeForm newForm = new FuncCodeForm();
	        newForm.Activated += ChangeMenu_FuncCodeFormActive;
	        newForm.FormName = copyFuncCodeForm.FormName;
	        newForm.FormNumber = getNewFormNumber(copyFuncCodeForm.FormName);
	        newForm.NKisyu = copyFuncCodeForm.NKisyu;
	        newForm.NVolt = copyFuncCodeForm.NVolt;
	        newForm.NCapa = copyFuncCodeForm.NCapa;
	        newForm.NInitSetVal = copyFuncCodeForm.NInitSetVal;
	        newForm.SaveFilePath = copyFuncCodeForm.SaveFilePath;
	        newForm.NAmpNo = copyFuncCodeForm.NAmpNo;
                newForm.CustomizableOnly = copyFuncCodeForm.CustomizableOnly;

	        // CreateNewWindow returning -1 is treated as failure: the new sheet is disposed before
	        // it is ever shown.
	        if (newForm.CreateNewWindow(copyFuncCodeForm) == -1)
	        {
	            newForm.Dispose();
	            newForm = null;
	            return;
	        }

	        // MdiParent is set before Show so the sheet opens inside the main window.
	        newForm.MdiParent = this;
	        newForm.Show();

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region ウィンドウメニュー

        //重なり合ったウィンドウを表示
        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        //縦に並んだウィンドウを表示
        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        //横に並んだウィンドウを表示
        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        //アイコンを整列
        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }
        #endregion

        #region メニューメニュー

        //かんたんメニュー
        private void EasyMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EasyMenuForm_Making();
        }
        #endregion

        #region 設定メニュー

       //通信設定
        private void CommunicationSettingCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openCommunicationDialog();
        }

        //ファンクションコード編集
        private void FuncCodeSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //起動中のトレースがあった場合、処理を行わない
            if (IsChildTracing())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
                return;
            }

            //ファンクションコードシートを開けない場合はメッセージBOXを表示して抜ける
            if (!IsFuncFormCanOpen())
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }
            // TouchPanelFlg selects which sheet variant opens; both are passed true.
            if (!MainSetting.Default.TouchPanelFlg)
            {
                //ﾌｧﾝｸｼｮﾝｺｰﾄﾞ編集画面を開きます
                FuncCodeForm_Making_Inv(true);
            }else{
                FuncCodeForm_Making_TouchPanel(true);
            }
        }
        
        //+JAUDT-6+ 一次対応とコード整理 2014/05/26 +++++++++++++++++++
        private void VGXMode_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Choosing the mode already in effect returns without writing. Otherwise the value is
            // stored and then read back, and the check marks follow what GetVGXModeValue returns
            // after the write, not the value requested.
            if (GetVGXModeValue() == (int)MainSetting.VGXMode.V003)
            {
                return; // 既に選択済みのモードなので保存しない
            }

            SetVGXModeValue((int)MainSetting.VGXMode.V003);

            if (GetVGXModeValue() == (int)MainSetting.VGXMode.V005)
            {
                VG5Mode_ToolStripMenuItem.Checked = true;
                VGXMode_ToolStripMenuItem.Checked = false;
            }
            else
            {
                VGXMode_ToolStripMenuItem.Checked = true;
                VG5Mode_ToolStripMenuItem.Checked = false;
            }
        }

        private void VG5Mode_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirror of the VGX handler for V005; either path leaves exactly one of the two mode
            // items checked.
            if (GetVGXModeValue() == (int)MainSetting.VGXMode.V005)
            {
                return; // 既に選択済みのモードなので保存しない
            }

            SetVGXModeValue((int)MainSetting.VGXMode.V005);

            if (GetVGXModeValue() == (int)MainSetting.VGXMode.V005)
            {
                VG5Mode_ToolStripMenuItem.Checked = true;
                VGXMode_ToolStripMenuItem.Checked = false;
            }
            else
            {
                VGXMode_ToolStripMenuItem.Checked = true;
                VG5Mode_ToolStripMenuItem.Checked = false;
            }
        }
        //-JAUDT-6- 一次対応とコード整理 2014/05/26 -------------------
        #endregion

	    #region 言語メニュー
	    private void Japanese_ToolStripMenuItem_Click(object sender, EventArgs e)
	    {
	        // Only SelectLanguage is written here; ConnectCheckTimerInit copies it into Language
	        // at the next start, so the running session keeps its current culture.
	        English_ToolStripMenuItem.Checked = false;
	        Japanese_ToolStripMenuItem.Checked = true;
	        MainSetting.Default.SelectLanguage = "ja";
	        // ここでは変更しない。起動時に切り替える
	        Common.dispWarning(Properties.Resources.WarnMsg_ChangeLangOrRegion);
	    }
	    #endregion
        #endregion
    }
}
