using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using System.Globalization;
using AlmeTo;
using ALRIRIO.FormSource.DriveMonitor.Dialog;

using ALRIRIO.Class;
using static ALRIRIO.Class.CINIread;
using System.Runtime.InteropServices;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// DriveMonitorForm フォーム クラス。
    /// </summary>
    public partial class DriveMonitorForm : Form
    {
        /// <summary>
        /// データ取得間隔
        /// </summary>
        private int dispInterval = 500;
        /// <summary>
        /// 接続リトライ回数
        /// </summary>
        private int retryCount = 5;
        /// <summary>
        /// 接続リトライタイムアウト(ms)
        /// </summary>
        private int timeOut = 100;
        /// <summary>
        /// DataGridView行数:小
        /// </summary>
        private const int ROW_MAX_A = 16;
        /// <summary>
        /// Minimum row count for the four terminal tables; InitIODataGridView and
        /// InitIOAnalogDataGridView pad a table up to this many blank rows when the layout has
        /// fewer items.
        /// </summary>
        private const int ROW_MAX_B = 18;
        /// <summary>
        /// DataGridView行の高さ(ピクセル)
        /// </summary>
        private const int ROW_HIGHT_A = 24;
        /// <summary>
        /// Header and row height used by the four terminal grids; the system, alarm, log and
        /// operation grids use ROW_HIGHT_A instead.
        /// </summary>
        private const int ROW_HIGHT_B = 24;
        /// <summary>
        /// データセットの名前:システムモニタ-システム
        /// </summary>
        private const string SYS_DS = "System";
        /// <summary>
        /// データセットの名前:システムモニタ-保守
        /// </summary>
        private const string MNT_DS = "Maintenance";
        /// <summary>
        /// データセットの名前:アラームモニタ
        /// </summary>
        private const string ALT_DS = "Alart";
        /// <summary>
        /// Table name for the alarm history grid; DataGridViewAlarmLog_Initial creates it with one
        /// row per history entry and no minimum row count.
        /// </summary>
        private const string LOG_DS = "Log";
        /// <summary>
        /// データセットの名前:DI端子
        /// </summary>
        private const string INPUT_DS = "Input";
        /// <summary>
        /// データセットの名前:DO端子
        /// </summary>
        private const string OUTPUT_DS = "Output";
        /// <summary>
        /// リソースの種類（カルチャ名）
        /// </summary>
        private string culture;
        /// <summary>
        /// データセットの名前:アナログ入力
        /// </summary>
        private const string INPUT_ANALOG_DS = "InputAnalog";
        /// <summary>
        /// データセットの名前:アナログ出力
        /// </summary>
        private const string OUTPUT_ANALOG_DS = "OutputAnalog";
        /// <summary>
        /// データセットの名前:運転モニタ
        /// </summary>
        private const string OPE_DS = "Operation";
        /// <summary>
        /// Largest number of function codes sent in one ReadMonitorFuncCode request; every read
        /// loop splits its items into chunks of this size. DriveMonitor_Init and
        /// DataGridViewAlarmLog_Initial also use it as the modulus 10 when they choose the ordinal
        /// label for a history entry.
        /// </summary>
        private const int MAX_OPE_CNT = 10;   // PRD一回取得限度数
        /// <summary>
        /// 運転モニタ表示項目iniファイル名
        /// </summary>
        private const string MONITOR_SET = "MONITOR.SET";
        /// <summary>
        /// Starts with a directory separator so that GetDisplayItemFile can append it directly to
        /// Application.StartupPath to form the fallback layout file path.
        /// </summary>
        private static readonly string DEFAULT_IO_FILE = System.IO.Path.DirectorySeparatorChar + "IOMonitorDisplay.txt";
        /// <summary>
        /// Fallback operation layout file, appended to Application.StartupPath in the same way as
        /// DEFAULT_IO_FILE.
        /// </summary>
        private static readonly string DEFAULT_OPE_FILE = System.IO.Path.DirectorySeparatorChar + "OperationMonitorDisplay.txt";
        /// <summary>
        /// Serves both as the section name in MONITOR.SET that points to the I/O layout file and as
        /// the section inside that layout file that SetDisplayItem reads counts and item ids from.
        /// </summary>
        private const string KEY_IO_FILE = "IOMonitor";
        /// <summary>
        /// Section name for the operation layout, used in MONITOR.SET and inside the layout file
        /// read by SetDisplayOperationItem.
        /// </summary>
        private const string KEY_OPE_FILE = "OperationMonitor";

        /// <summary>
        /// Ini file in the application folder. It supplies the language, the per-model support
        /// flags, the optional function codes and the model folder names.
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";
        /// <summary>
        /// Section of XLoader.ini that holds the KISYUID_FUNCCODE keys read by
        /// ReadSystemMonitorData and GetInvTypeDisplay.
        /// </summary>
        private const string INI_OPTIONAL_SECTION = "KISYUINF";
        /// <summary>
        /// Each placeholder is formatted as one hex digit without padding, so values 10 and 1 give
        /// the key KISYUID_FUNCCODEA1.
        /// </summary>
        private const string INI_KISYUID_KEY = "KISYUID_FUNCCODE{0:X}{1:X}";

        /// <summary>
        /// Section of XLoader.ini that CheckEnableInveter reads for the support flag of the
        /// connected line's model.
        /// </summary>
        private const string INI_KISYU_SECTION = "KISYUINF";
        /// <summary>
        /// Formatted with the byKisyuCode of the connection line; CheckEnableInveter treats only an
        /// integer value of 1 as supported.
        /// </summary>
        private const string INI_KISYU_DRIVE_KEY = "KisyuInf{0}_DriveEnable";
        private const string INI_KISYU_FILENAME_KEY = "KisyuInf{0}_FileName";

        //言語対応
        private const string INI_SECTION_LANGUAGE = "Language";
        private const string DEFAULT_JAPAN = "ja";
        private const string DEFAULT_US = "us";
        /// <summary>
        /// Fallback culture when XLoader.ini has no language entry. The culture sets the worker's
        /// UI culture and the MONITOR_{culture}.ini name built in getKisyuIniPath.
        /// </summary>
        private const string CULTURE_JAPAN = "ja-JP";
        private const string CULTURE_US = "en-US";
        private const string INI_DRIVEMONITOR_SECTION = "DriveMonitoerINF";
        private const string INI_DRIVE_PATH_KEY = "Path";
        private const string INI_DRIVE_EPATH_KEY = "EPath";
        private const string INI_DRIVE_JPATH_KEY = "JPath";
        /// <summary>
        /// Section of XLoader.ini that maps a model value to its folder name, read by
        /// getKisyuIniPath and getKisyuFolder.
        /// </summary>
        private const string INI_INVERTERTYPE_SECTION = "InverterType";
        private const string INI_INVERTERTYPE_KEY = "Inverter{0}";
        /// <summary>
        /// Filled with PrdAdaptor.GetKisyuFromInverter(); the value found is a folder name, not a
        /// path.
        /// </summary>
        private const string INI_INVERTERTYPE_DIR_KEY = "InverterDir{0}";
        /// <summary>
        /// {0} is the model folder and {1} the culture, so folder M1 and culture ja-JP give M1 +
        /// separator + MONITOR_ja-JP.ini.
        /// </summary>
        private static readonly string MONITOR_FILENAME = "{0}" + System.IO.Path.DirectorySeparatorChar + "MONITOR_{1}.ini";
        //--------
        private const int THREAD_PAUSE_WAITMS = 5000;

        /// <summary>
        /// データセットの項目名:項目
        /// </summary>
        private readonly string ITEM_COL;
        /// <summary>
        /// データセットの項目名:値
        /// </summary>
        private readonly string VALUE_COL;
        /// <summary>
        /// データセットの項目名:端子名称
        /// </summary>
        private readonly string TERM_NAME_COL;
        /// <summary>
        /// データセットの項目名:機能名称
        /// </summary>
        private readonly string TERM_FNC_COL;
        /// <summary>
        /// データセットの項目名:接点の通常時
        /// </summary>
        private readonly string NORMAL_COL;
        /// <summary>
        /// データセットの項目名:接点の状態
        /// </summary>
        private readonly string STATE_COL;
        /// <summary>
        /// データセットの項目名:単位
        /// </summary>
        private readonly string UNIT_COL;
        /// <summary>
        /// データセットの項目名:ログ
        /// </summary>
        private readonly string LOG_COL;
        /// <summary>
        /// Caption of the alarm column in the history log grid; RefleshAlartDataGridView writes
        /// history codes into this column as column index 1.
        /// </summary>
        private readonly string ALARM_COL;
        /// <summary>
        /// データセットの値(接点状態):閉
        /// </summary>
        private const string CLOSE = "Close";
        /// <summary>
        /// データセットの値(接点状態):開
        /// </summary>
        private const string OPEN = "Open";
        /// <summary>
        /// データセットの値:CSVエンコード
        /// </summary>
        private const string CSV_ENCODE = "shift_jis";
        /// <summary>
        /// データセットの値:通信異常
        /// </summary>
        private const string ERR_TXT = "[READ_ERR]";
        /// <summary>
        /// データセットの値:機能コード未定義
        /// </summary>
        private const string NONE_TXT = "---";
        /// <summary>
        /// データセットの値:アラームなし
        /// </summary>
        private readonly string NON_ALARM;
        /// <summary>
        /// iniファイルへアクセスする
        /// </summary>
        private static readonly string APP_INI = System.IO.Path.DirectorySeparatorChar + INI_XLOADER_PATH;
        private const int KEY_STATUS_UNKNOWN = 0;
        private const int KEY_NOT_CONNECT = 1;
        private const int KEY_CONNECTED = 2;
        /// <summary>
        /// データセット
        /// </summary>
        private DataSet dataSet;
        /// <summary>
        /// システムモニタに表示するデータ（iniファイルから読み込んだもの）
        /// </summary>
        private SystemMonitorDataCollection systemMonitorData;
        /// <summary>
        /// アラーム表示データ
        /// </summary>
        private AlarmMonitorDataCollection alarmMonitorData;
        /// <summary>
        /// 運転モニタ表示データ
        /// </summary>
        private OperationMonitorDataCollection operationMonitorData;
        /// <summary>
        /// 取扱説明書データ
        /// </summary>
        private DriveInfomationDataCollection driveInfoData;
        /// <summary>
        /// DI/DOモニタ表示データ
        /// </summary>
        private IOMonitorDataCollection ioMonitorData;
        /// <summary>
        /// DIデータをセットする配列
        /// </summary>
        private string[] inputBuffer;
        /// <summary>
        /// DOデータをセットする配列
        /// </summary>
        private string[] outputBuffer;
        /// <summary>
        /// アナログ入力データをセットする配列
        /// </summary>
        private string[] inputAnalogBuffer;
        /// <summary>
        /// アナログ出力データをセットする配列
        /// </summary>
        private string[] outputAnalogBuffer;
        /// <summary>
        /// 運転モニタ表示データをセットする配列
        /// </summary>
        private string[] operationBuffer;
        /// <summary>
        /// システムモニタのシステムデータをセットする配列
        /// </summary>
        private string[] systemBuffer;
        /// <summary>
        /// システムモニタの保守データをセットする配列
        /// </summary>
        private string[] maintenanceBuffer;
        /// <summary>
        /// アラームモニタの最新アラームデータ、最終アラームデータ、過去アラームデータ取得用の変数
        /// </summary>
        private string[] alarmBuffer;
        /// <summary>
        /// アラームモニタの最新アラームデータ取得用の変数
        /// </summary>
        private string alarmNewBuffer;
        /// <summary>
        /// システムモニタのファイルナンバー
        /// </summary>
        private int systemCsvNo = 0;
        /// <summary>
        /// DI/DOモニタのファイルナンバー
        /// </summary>
        private int ioCsvNo = 0;
        /// <summary>
        /// アラームモニタのファイルナンバー
        /// </summary>
        private int alartCsvNo = 0;
        /// <summary>
        /// 運転モニタのファイルナンバー
        /// </summary>
        private int operationCsvNo = 0;
        /// <summary>
        /// INIファイルのパス
        /// </summary>
        private string driveIniPath;
        /// <summary>
        /// タイマー駆動フラグ
        /// </summary>
        private bool isTimerRun;
        /// <summary>
        /// 選択タブのインデックス
        /// </summary>
        private int selectedTabIndex = 0;
        /// <summary>
        /// アラームモニタの選択要素のインデックス
        /// </summary>
        private int selectedAlarmConboIndex;
        /// <summary>
        /// インバータ対象コンボボックスの選択インデックス
        /// </summary>
        private int invSelectedIndex;
        /// <summary>
        /// 起動できるか
        /// </summary>
        private bool startFlag = false;
        /// <summary>
        /// iniファイルからモニタ周波数の最大値を取得して格納する変数
        /// </summary>
        private string maxFrequency;
        /// <summary>
        /// DI/DOモニタの表示割付iniファイルパス格納用
        /// </summary>
        private string displayIOFilePath;
        /// <summary>
        /// Status text that the worker writes and that each tick copies into textbox_Connecting, so
        /// the text box never needs an Invoke from the worker.
        /// </summary>
        private string gInverterStatus = "";
        /// <summary>
        /// Model name from the last successful GetInverterName. DriveMonitor_Init skips the rebuild
        /// when the name is unchanged, and the worker clears it on disconnect so that the next
        /// initialisation rebuilds everything.
        /// </summary>
        private string gInverterName = "";
        /// <summary>
        /// Stays true until the startup operation queued in the constructor finishes; while it is
        /// true, a drive change does not queue a second DriveMonitor_Init.
        /// </summary>
        private bool gMonitorInitialize = true;
        /// <summary>
        /// Warning texts queued by operations that run on the worker. refleshTimer_Tick shows them
        /// one per tick in order, and LockControlFromBackgroundUIOperation discards any that are
        /// still waiting.
        /// </summary>
        private List<string> gMessageRequest = new List<string>();
        /// <summary>
        /// 運転モニタの表示割付iniファイルパス格納用
        /// </summary>
        private string displayOperationFilePath;
        /// <summary>
        /// Station number passed to every PrdAdaptor read and write; it is read again whenever the
        /// target drive changes.
        /// </summary>
        private short kyoku;
        /// <summary>
        /// Alarm code table passed to every DataFormater.Format call. DriveMonitor_Init replaces it
        /// with one loaded for the current model.
        /// </summary>
        private AlarmCodeXml m_AlarmCode;
        /// <summary>
        /// Set when initialisation fails because the model is unsupported or the drive is
        /// unreachable. While it is set, the tick skips the generic disconnect warning, since
        /// AlartDisconnect has already warned, and the Load handler leaves the controls alone.
        /// </summary>
        private bool m_bInitialFailed = false;
        /// <summary>
        /// Written only by the worker loop and read by WorkerPauseWait on the UI thread; true means
        /// the loop has seen the pause request, or has exited.
        /// </summary>
        private bool m_ThreadStoped = false;
        //
        private bool gInverterConnect = false;
        /// <summary>
        /// Set by GetInverterName from bits 12-15 of the model word.
        /// </summary>
        private byte aKisyu;
        /// <summary>
        /// Set by GetInverterName from bits 8-11 of the model word.
        /// </summary>
        private byte aGeneration;
        /// <summary>
        /// Cached model text reused for format 17 system items while gModelRead is true.
        /// </summary>
        private string gStrModel = "";
        /// <summary>
        /// Cached serial text written into the extra last slot of systemBuffer while gModelRead is
        /// true.
        /// </summary>
        private string gStrSerial = "";
        /// <summary>
        /// Formatted alarm history codes, rebuilt on every alarm poll. ReadAlarmMonitorData also
        /// checks the selected entry to tell an empty history slot apart from a timeout.
        /// </summary>
        private string[] gLogAlarmCode;
        /// <summary>
        /// Re-entrancy guard shared by alarmComboBox_SelectedIndexChanged and
        /// dataGridView_AlarmLog_RowEnter.
        /// </summary>
        private bool gAlarmSelecting;
        /// <summary>
        /// Set by the worker when a drive appears or its model changes. The next tick that finds
        /// polling enabled clears it and queues DriveMonitor_Init.
        /// </summary>
        private bool gInvReconnect;
        /// <summary>
        /// One-shot request from the worker for the tick to show the connection-lost warning.
        /// </summary>
        private bool gShowErrorMessage;
        /// <summary>
        /// True while tables and collections are being rebuilt.
        /// LockControlFromBackgroundUIOperation and DriveMonitor_Init set it, DriveMonitor_Init
        /// clears it in its finally block, and both the worker loop and the tick do no normal work
        /// while it is set.
        /// </summary>
        private bool gChangingInverter;
        /// <summary>
        /// True from a reset or clear button press until the queued write runs. It blocks a second
        /// request, and IsAlarmPollingStop uses it to end an alarm read early.
        /// </summary>
        private bool gAlarmActionRequest;
        /// <summary>
        /// FIFO queue of operations. The UI thread adds to the end, and the worker removes and runs
        /// the first item once per pass.
        /// </summary>
        private List<BackgroundUIOperation> m_backgroundUIOperationList = new List<BackgroundUIOperation>();
        /// <summary>
        /// Declares a parameterless delegate named Action that hides System.Action inside this
        /// class; the Invoke calls in this file construct this delegate.
        /// </summary>
        private delegate void Action();
        /// <summary>
        /// True once the system tab has read the model text. The worker clears it whenever it polls
        /// another tab, so the model and serial are read again on return.
        /// </summary>
        private bool gModelRead;
        /// <summary>
        /// 詳細表示するデータ
        /// </summary>
        private string p_data;
        /// <summary>
        /// 詳細表示のタイトル
        /// </summary>
        private string p_title;
        /// <summary>
        /// 詳細表示のビットパターン番号
        /// </summary>
        private int p_bitpattern;
        /// <summary>
        /// 運転モニタの選択行
        /// </summary>
        private int p_row_ope = -1;
        /// <summary>
        /// アラームモニタの選択行
        /// </summary>
        private int p_row_al = -1;

        /// <summary>
        /// Native export with the cdecl convention that writes a connection number through the
        /// pointer; calling it needs an unsafe context.
        /// </summary>
        [DllImport("FLoader.dll", EntryPoint = "Loader_Func_ConnectionNo_Get", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int Loader_Func_ConnectionNo_Get(int* nAmp);

        /// <summary>
        /// A unit of work for the worker loop. Action runs on the worker thread, and its bool
        /// result is passed to WinButtonSet afterwards to enable or disable the buttons.
        /// </summary>
        class BackgroundUIOperation
        {
            public BackgroundUIOperation()
            {
                // The default action returns false, so an operation given no action leaves the
                // buttons disabled after it runs.
                this.Action = NO_ACTION;
            }
            public Func<bool> Action { get; set; }
            private static readonly Func<bool> NO_ACTION =
                () =>
                { return false; };
        }

        public class ActionParam_AlarmClear
        {
            public int aResultCode;
            public string aFunctionGr;
            public string aFunctionNo;
            public int aSetValue;
        }

        /// <summary>
        /// コンストラクタ。<see cref="DriveMonitorForm"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DriveMonitorForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Header visual styles must be off for the custom header colours set below to be drawn
            // instead of the theme's colours.
            inputDataGridView.EnableHeadersVisualStyles = false;
            outputDataGridView.EnableHeadersVisualStyles = false;
            inputAnalogDataGridView.EnableHeadersVisualStyles = false;
            outputAnalogDataGridView.EnableHeadersVisualStyles = false;

            // Header selection colours are copied from the normal header colours so that a
            // selected cell does not highlight its column header; the same is done for every grid
            // below.
            inputDataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = inputDataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            inputDataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = inputDataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            outputDataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = outputDataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            outputDataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = outputDataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            inputAnalogDataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = inputAnalogDataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            inputAnalogDataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = inputAnalogDataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            outputAnalogDataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = outputAnalogDataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            outputAnalogDataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = outputAnalogDataGridView.ColumnHeadersDefaultCellStyle.ForeColor;

            systemGridView.EnableHeadersVisualStyles = false;
            maintenanceGridView.EnableHeadersVisualStyles = false;
            systemGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = systemGridView.ColumnHeadersDefaultCellStyle.BackColor;
            systemGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = systemGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            maintenanceGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = maintenanceGridView.ColumnHeadersDefaultCellStyle.BackColor;
            maintenanceGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = maintenanceGridView.ColumnHeadersDefaultCellStyle.ForeColor;

            dataGridView_AlarmLog.EnableHeadersVisualStyles = false;
            alarmGridView.EnableHeadersVisualStyles = false;
            dataGridView_AlarmLog.ColumnHeadersDefaultCellStyle.SelectionBackColor = dataGridView_AlarmLog.ColumnHeadersDefaultCellStyle.BackColor;
            dataGridView_AlarmLog.ColumnHeadersDefaultCellStyle.SelectionForeColor = dataGridView_AlarmLog.ColumnHeadersDefaultCellStyle.ForeColor;
            alarmGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = alarmGridView.ColumnHeadersDefaultCellStyle.BackColor;
            alarmGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = alarmGridView.ColumnHeadersDefaultCellStyle.ForeColor;

            operationGridView.EnableHeadersVisualStyles = false;
            operationGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = operationGridView.ColumnHeadersDefaultCellStyle.BackColor;
            operationGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = operationGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            // Sets the form icon; DriveMonitorForm_Resize sets it again after a restore.
            this.Icon = Properties.Resources.idr_moni;

            // The checking status is shown until the first tick copies whatever text the worker
            // has written.
            gInverterStatus = Properties.Resources.Str_InverterChecking;
            textbox_Connecting.Text = gInverterStatus;
            //接続インバータリストを作成
            InitInverterList();

            // When the model dialog is cancelled, the form closes before communication starts. An
            // exception also returns early, leaving the column names unset.
            try
            {
                // InitInverterList has already set the selection to index 0, so the dialog is
                // created for the first listed drive.
                Dialog_GModel dlg = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, this.MdiParent);
                // The dialog is shown only when CheckH101 returns true; otherwise start-up
                // continues with no dialog.
                if (dlg.CheckH101() == true)
                {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    if (dlg.ShowDialog() == DialogResult.Cancel)
                    {
                        this.Close();
                        return;
                    }
                }
            }
            catch (Exception)
            {
                return;
            }


            // Communication must start before the startup operation is queued, because
            // DriveMonitor_Init reads from the drive.
            PrdAdaptor.StartCommunicationWithoutPortLock(this);

            // The readonly column names can be assigned only in a constructor. They come from
            // resources and serve as DataTable column names, captions and lookup keys throughout
            // this form.
            TERM_NAME_COL = Properties.Resources.GridCol_Terminal;
            TERM_FNC_COL = Properties.Resources.GridCol_Function;
            NORMAL_COL = Properties.Resources.GridCol_Normal;
            STATE_COL = Properties.Resources.GridCol_Status;
            ITEM_COL = Properties.Resources.GridCol_Item;
            VALUE_COL = Properties.Resources.GridCol_Value;
            // Text shown in the alarm status box when the latest alarm read returns NONE_TXT.
            NON_ALARM = Properties.Resources.Str_NoAlarm;                           //"アラームなし"
            UNIT_COL = Properties.Resources.GridCol_Unit;
            LOG_COL = Properties.Resources.GridCol_Log;
            ALARM_COL = Properties.Resources.GridCol_Alarm;

            // Locks the drive selector and buttons now; the worker unlocks them after the startup
            // operation, with the buttons enabled only if initialisation succeeded.
            LockControlFromBackgroundUIOperation();
            BackgroundUIOperation uiOp = new BackgroundUIOperation() { Action = () =>
                {
                    // Runs on the worker thread as its first queued job, after Load has started
                    // the worker.
                    Boolean isTimerRunFlag = DriveMonitor_Init();
                    if (isTimerRunFlag){
                        // startFlag records the last initialisation result, which
                        // comboBox_INV_Target_SelectedIndexChanged reads to decide whether to
                        // resume polling.
                        startFlag = true;
                        gInverterConnect = true;

                    } else {
                        startFlag = false;
                        gInverterConnect = false;
                        // The status text stays at disconnected until the worker's connection
                        // checks change it.
                        gInverterStatus = Properties.Resources.Str_InverterStatusDisConnect;                        

                    }
                    // The timer is started on the UI thread; the tick handler does nothing until
                    // gMonitorInitialize and isTimerRun are set.
                    this.Invoke(new Action(delegate()
                    {
                        refleshTimer.Enabled = true;
                    }));

                    // Polling is enabled only when initialisation succeeded; on failure the worker
                    // stays paused until a later check schedules a reconnect.
                    isTimerRun = startFlag;
                    // From here on, changing the drive in the combo box queues its own
                    // initialisation.
                    gMonitorInitialize = false;

                    // The result goes to WinButtonSet in the worker loop's finally block.
                    return isTimerRunFlag;
            } };
            // The worker is not running yet; Load starts it, and this is the first item it runs.
            m_backgroundUIOperationList.Add(uiOp);
            // Sets isTimerRun before the worker starts, so the first pass does not report itself
            // paused; the startup operation then overwrites it with the initialisation result.
            TimerStart();
        }

        ~DriveMonitorForm()
        {
            this.Dispose();
        }

        /// <summary>
        /// フォームの Load イベントを発生させます。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void DriveMonitorForm_Load(object sender, EventArgs e)
        {
            // Before the worker has run, driveIniPath is unset, so the alarm and reload controls
            // start disabled.
            if (!File.Exists(driveIniPath))
            {
                // driveIniPath is still null at Load, and File.Exists returns false for null, so
                // this block runs on every normal start.
                if (!m_bInitialFailed)
                {
                    alarmComboBox.Enabled = false;
                    button_ResetAlarm.Enabled = false;
                    button_InitAlarmHistory.Enabled = false;
                    comboBox_INV_Target.Enabled = false;
                    button_LoadIniFile.Enabled = false;
                }
            }

            // label2 is hidden as soon as the form loads.
            label2.Visible = false;

            // The worker sets its UI culture from this value, so it must be set before
            // RunWorkerAsync.
            CIniReadCustom cini = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // The language key comes from the main settings; an empty value falls back to ja-JP
            // below.
            string tmp = cini.GetIniString(INI_SECTION_LANGUAGE, FormSource.MainForm.SettingFile.MainSetting.Default.Language);
            if (tmp != "")
            {
                culture = tmp;
            }
            else
            {
                culture = CULTURE_JAPAN;
            }

            // Starts the loop that runs until FormClosing cancels it.
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// DriveMonitorForm フォームが閉じられるときに発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void DriveMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing order: stop polling, cancel the worker and wait for it, then end
            // communication. The worker still uses the drive until it exits.
            this.Text = this.Text + "  [Closing...]";      //処理終了まで少し時間があるため、終了中であることをユーザーに知らせるためにタイトルに付記
            // Disabling the form stops any button from starting a pause or queueing work while
            // shutdown is in progress.
            this.Enabled = false;
            // Keeps the closing window above others while the worker is being waited for.
            this.TopMost = true;
            this.Invalidate();
            TimerStop();
            #region バックグラウンド処理の終了
            // Requests cancellation. The loop, TryConnect and the read helpers check
            // CancellationPending and stop contacting the drive.
            TrialRunMonitorWorker.cancelAsyncSafety(backgroundWorker);
            //次にフォームを開いた時も動くかもしれないので、スレッドが終了するまで待つ。
            TrialRunMonitorWorker.waitForSingleObject(backgroundWorker);
            backgroundWorker.Dispose();
            #endregion
            // Processes pending window messages before communication is ended.
            System.Windows.Forms.Application.DoEvents();
            // Ends the communication started in the constructor.
            PrdAdaptor.EndCommunication(this);
            // Closes the shared detail window that dispshow and the menu item open.
            Dialog_DriveInfo.Instance.Close();
        }

        /// <summary>
        /// DI/DO端子タブのCSV出力ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void button_SaveIOMonCSV_Click(object sender, EventArgs e)
        {
            // Remembers whether polling was running so the finally block can restore that state
            // whether the export succeeds, fails or is cancelled.
            bool engaged = isTimerRun;
            try
            {
                // Clearing the flag asks the worker to pause; WorkerPauseWait below waits for it
                // to do so.
                TimerStop();

                // Disables the MDI parent too, so other child windows cannot be used during the
                // export.
                MdiParent.Enabled = false;
                this.Enabled = false;                                                   //操作不能であるとわかるように、モーダルダイアログ表示していないがフォームを抑止
                this.Cursor = Cursors.WaitCursor;
                // The export runs only after the worker has paused, so the tables cannot change
                // while they are being read.
                if (WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    DataTable input = dataSet.Tables[INPUT_DS];
                    DataTable output = dataSet.Tables[OUTPUT_DS];
                    DataTable inputAnalog = dataSet.Tables[INPUT_ANALOG_DS];
                    DataTable outputAnalog = dataSet.Tables[OUTPUT_ANALOG_DS];
                    // The row count is the largest of the four tables; for example, 18, 18, 18 and
                    // 23 rows give 23 CSV data rows.
                    int rowcount = 0;
                    //1.ファイルの先頭行を出力する
                    if (input.Rows.Count > output.Rows.Count)
                    {
                        rowcount = input.Rows.Count;
                    }
                    else
                    {
                        rowcount = output.Rows.Count;
                    }
                    if (rowcount < inputAnalog.Rows.Count)
                    {
                        rowcount = inputAnalog.Rows.Count;
                    }
                    if (rowcount < outputAnalog.Rows.Count)
                    {
                        rowcount = outputAnalog.Rows.Count;
                    }
                    StringBuilder ioScv = new StringBuilder();
                    // Column captions equal the column names set in InitIODataGridView and
                    // InitIOAnalogDataGridView, which come from the localized resources.
                    ioScv.Append(Common.CsvSuffDelimiter(input.Columns[TERM_NAME_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(input.Columns[TERM_FNC_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(input.Columns[NORMAL_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(input.Columns[STATE_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(output.Columns[TERM_NAME_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(output.Columns[TERM_FNC_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(output.Columns[NORMAL_COL].Caption));
                    // The output block ends without a delimiter; the analog fields that follow
                    // each carry a leading one.
                    ioScv.AppendFormat("{0}", (output.Columns[STATE_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Columns[TERM_NAME_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Columns[TERM_FNC_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Columns[UNIT_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Columns[VALUE_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Columns[TERM_NAME_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Columns[TERM_FNC_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Columns[UNIT_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Columns[VALUE_COL].Caption));
                    // Ends the header line; each data row below is built in the same four blocks
                    // and column order.
                    ioScv.AppendLine();
                    // The CSV row count is the longest of the four tables. Shorter tables are
                    // padded with delimiters so that later columns stay aligned.
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (i < input.Rows.Count)
                        {
                            ioScv.Append(Common.CsvSuffDelimiter(input.Rows[i][TERM_NAME_COL].ToString()));
                            ioScv.Append(Common.CsvSuffDelimiter(input.Rows[i][TERM_FNC_COL].ToString()));
                            ioScv.Append(Common.CsvSuffDelimiter(input.Rows[i][NORMAL_COL].ToString()));
                            ioScv.Append(Common.CsvSuffDelimiter(input.Rows[i][STATE_COL].ToString()));
                        }
                        else
                        {
                            // Four delimiters stand in for a missing digital input row. Only three
                            // are needed for an output row, because its last field has no trailing
                            // delimiter.
                            ioScv.Append(new string(char.Parse(Common.getDelimiter()), 4));
                        }
                        if (i < output.Rows.Count)
                        {
                            ioScv.Append(Common.CsvSuffDelimiter(output.Rows[i][TERM_NAME_COL].ToString()));
                            ioScv.Append(Common.CsvSuffDelimiter(output.Rows[i][TERM_FNC_COL].ToString()));
                            ioScv.Append(Common.CsvSuffDelimiter(output.Rows[i][NORMAL_COL].ToString()));
                            ioScv.AppendFormat("{0}", (output.Rows[i][STATE_COL].ToString()));
                        }
                        else
                        {
                            ioScv.Append(new string(char.Parse(Common.getDelimiter()), 3));
                        }
                        // The analog blocks use leading delimiters, so they follow the output
                        // block's undelimited last field directly.
                        if (i < inputAnalog.Rows.Count)
                        {

                            ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Rows[i][TERM_NAME_COL].ToString()));
                            ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Rows[i][TERM_FNC_COL].ToString()));
                            ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Rows[i][UNIT_COL].ToString()));
                            ioScv.Append(Common.CsvPreDelimiter(inputAnalog.Rows[i][VALUE_COL].ToString()));
                        }
                        else
                        {
                            // Four delimiters, one for each leading delimiter an analog input row
                            // would have written.
                            ioScv.Append(new string(char.Parse(Common.getDelimiter()), 4));
                        }
                        if (i < outputAnalog.Rows.Count)
                        {
                            ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Rows[i][TERM_NAME_COL].ToString()));
                            ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Rows[i][TERM_FNC_COL].ToString()));
                            ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Rows[i][UNIT_COL].ToString()));
                            ioScv.Append(Common.CsvPreDelimiter(outputAnalog.Rows[i][VALUE_COL].ToString()));
                        }
                        else
                        {
                            ioScv.Append(new string(char.Parse(Common.getDelimiter()), 4));
                        }
                        ioScv.AppendLine();
                    }

                    //2.ディスプレイに表示されている部分の表を出力する
                    //2.1出力ファイルの選択
                    string fileName = string.Empty;
                    // The suggested file name carries the counter; after an initialisation the
                    // first suggestion is I_O_monitor1.csv.
                    using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
                    {
                        sfd.FileName = string.Format("I_O_monitor{0}.csv", ioCsvNo.ToString());
                        sfd.Filter = Properties.Resources.Monitor_CsvFilter;
                        sfd.InitialDirectory = Common.GetUserDefaultDocument("");
                        // Common.IsSaveFilePathFileOkHandler runs when the user confirms a name
                        // and can cancel the dialog's close.
                        sfd.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            fileName = sfd.FileName;
                            // The counter advances only when a file was chosen, so a cancelled
                            // dialog keeps the same suggested name.
                            ioCsvNo++;

                        }
                        else
                        {
                            // Returning from inside try still runs the finally block, which
                            // re-enables the windows and restores polling.
                            return;
                        }
                    }
                    //2.2出力ファイル書き込み
                    using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding(CSV_ENCODE)))
                    {
                        // Writes the whole text at once in shift_jis; an existing file is
                        // overwritten, not appended to.
                        sw.Write(ioScv.ToString());
                    }
                }
            }
            catch
            {
                // Any exception while building or writing shows one generic warning. A failed
                // pause only skips the export, without a message.
                Common.dispWarning(Properties.Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;                                          //モーダルダイアログ表示していないが掛けたフォームの抑止を解除
                // Polling resumes only if it was running before the export.
                if (engaged)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// DI/DO端子タブの表示設定読込ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void button_LoadIniFile_Click(object sender, EventArgs e)
        {
            // Saved so that polling resumes only if it was running before the reload.
            bool engaged = isTimerRun;
            try
            {
                TimerStop();
                MdiParent.Enabled = false;
                // The button stays disabled until the finally block so that a second click cannot
                // start another reload.
                button_LoadIniFile.Enabled = false;
                // Repaints now so that the disabled button shows before the blocking wait below.
                this.Refresh();
                this.Cursor = Cursors.WaitCursor;
                if (WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    // Reloads the I/O definitions from the current drive's monitor ini while the
                    // worker is paused.
                    ioMonitorData = new IOMonitorDataCollection(driveIniPath);
                    //表示する項目の読み込みを行うメソッドを呼び出す
                    SetIOMonitorItem();
                    // Buffers follow the counts of the layout just read, as after the layout dialog.
                    inputBuffer = new string[ioMonitorData.InputCount];
                    outputBuffer = new string[ioMonitorData.OutputCount];
                    inputAnalogBuffer = new string[ioMonitorData.InputAnalogCount];
                    outputAnalogBuffer = new string[ioMonitorData.OutputAnalogCount];
                }
            }
            catch
            {
            }
            finally
            {
                this.MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;
                button_LoadIniFile.Enabled = true;
                this.Enabled = true;
                if (engaged)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// システムモニタ タブの CSV 出力ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void button_SaveSysMonCSV_Click(object sender, EventArgs e)
        {
            // Remembers the polling state to restore it in the finally block.
            bool engaged = isTimerRun;
            try
            {
                TimerStop();
                MdiParent.Enabled = false;
                this.Enabled = false;                                                   //操作不能であるとわかるように、モーダルダイアログ表示していないがフォームを抑止
                this.Cursor = Cursors.WaitCursor;
                if (WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    // Both tables exist once an initialisation has run InitSystemDataGridView.
                    DataTable system = dataSet.Tables[SYS_DS];
                    DataTable maintenance = dataSet.Tables[MNT_DS];
                    int rowcount = 0;
                    //1.ファイルの先頭行を出力する
                    if (system.Rows.Count > maintenance.Rows.Count)
                    {
                        rowcount = system.Rows.Count;
                    }
                    else
                    {
                        rowcount = maintenance.Rows.Count;
                    }
                    // Header of four fields: system item and value, then maintenance item and
                    // value, with no delimiter after the last.
                    StringBuilder ioScv = new StringBuilder();
                    ioScv.Append(Common.CsvSuffDelimiter(system.Columns[ITEM_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(system.Columns[VALUE_COL].Caption));
                    ioScv.Append(Common.CsvSuffDelimiter(maintenance.Columns[ITEM_COL].Caption));
                    ioScv.AppendFormat("{0}", (maintenance.Columns[VALUE_COL].Caption));
                    ioScv.AppendLine();
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (i < system.Rows.Count)
                        {
                            ioScv.Append(Common.CsvSuffDelimiter(system.Rows[i][ITEM_COL].ToString()));
                            ioScv.Append(Common.CsvSuffDelimiter(system.Rows[i][VALUE_COL].ToString()));
                        }
                        else
                        {
                            // Two delimiters stand in for a missing system item and value, so the
                            // maintenance fields stay in columns three and four.
                            ioScv.Append(new string(char.Parse(Common.getDelimiter()), 2));
                        }
                        if (i < maintenance.Rows.Count)
                        {
                            ioScv.Append(Common.CsvSuffDelimiter(maintenance.Rows[i][ITEM_COL].ToString()));
                            ioScv.AppendFormat("{0}", (maintenance.Rows[i][VALUE_COL].ToString()));
                        }
                        else
                        {
                            // One delimiter stands in for a missing maintenance row, because its
                            // last field has no trailing delimiter.
                            ioScv.Append(new string(char.Parse(Common.getDelimiter()), 1));
                        }
                        ioScv.AppendLine();
                    }

                    //2.ディスプレイに表示されている部分の表を出力する
                    //2.1出力ファイルの選択
                    string fileName = string.Empty;
                    using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
                    {
                        // The suggested name uses systemCsvNo, which DriveMonitor_Init resets to
                        // 1.
                        sfd.FileName = string.Format("System_monitor{0}.csv", systemCsvNo.ToString());
                        sfd.Filter = Properties.Resources.Monitor_CsvFilter;
                        sfd.InitialDirectory = Common.GetUserDefaultDocument("");
                        sfd.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            fileName = sfd.FileName;
                            // The counter advances only after a file name is chosen.
                            systemCsvNo++;
                        }
                        else
                        {
                            return;
                        }
                    }
                    //2.2出力ファイル書き込み
                    using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding(CSV_ENCODE)))
                    {
                        sw.Write(ioScv.ToString());
                    }
                }
            }
            catch
            {
                // Covers errors in both building and writing the file.
                Common.dispWarning(Properties.Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;                                          //モーダルダイアログ表示していないが掛けたフォームの抑止を解除
                if (engaged)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// アラームモニタ タブの CSV 出力ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void button_SaveAlmMonCSV_Click(object sender, EventArgs e)
        {
            // Saved so that the finally block restores the earlier polling state.
            bool engaged = isTimerRun;
            try
            {
                TimerStop();
                MdiParent.Enabled = false;
                this.Enabled = false;                                                   //操作不能であるとわかるように、モーダルダイアログ表示していないがフォームを抑止
                this.Cursor = Cursors.WaitCursor;
                if (WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    DataTable alarm = dataSet.Tables[ALT_DS];
                    StringBuilder ioScv = new StringBuilder();
                    // Header order is item, value, unit: the item carries a trailing delimiter and
                    // the unit a leading one, which gives three fields.
                    ioScv.Append(Common.CsvSuffDelimiter(alarm.Columns[ITEM_COL].Caption));
                    ioScv.AppendFormat("{0}", (alarm.Columns[VALUE_COL].Caption));
                    ioScv.Append(Common.CsvPreDelimiter(alarm.Columns[UNIT_COL].Caption));
                    ioScv.AppendLine();
                    // Every table row is written, including blank padding rows beyond the
                    // configured items.
                    for (int i = 0; i < alarm.Rows.Count; i++)
                    {
                        ioScv.Append(Common.CsvSuffDelimiter(alarm.Rows[i][ITEM_COL].ToString()));
                        ioScv.AppendFormat("{0}", (alarm.Rows[i][VALUE_COL].ToString()));
                        ioScv.Append(Common.CsvPreDelimiter(alarm.Rows[i][UNIT_COL].ToString()));
                        ioScv.AppendLine();
                        // Items with a bit pattern get their per-bit breakdown written below their
                        // row; the value is taken from the grid cell.
                        if (i < alarmMonitorData.DisplayCount && alarmMonitorData.GetBitPattern(i) != "")
                        {
                            // Parsing writes into the p_bitpattern field, and the next line
                            // overwrites p_data, so the export replaces the pattern and value that
                            // the detail window uses until the next click or tick.
                            if (Int32.TryParse(alarmMonitorData.GetBitPattern(i), out p_bitpattern))
                            {
                                // Cells[1] is the value column; DispInfo_csv reads the value from
                                // p_data as hex.
                                p_data = alarmGridView.Rows[i].Cells[1].Value.ToString();
                                // DispInfo_csv starts each of its lines with two delimiters and
                                // ends them with newlines, so the breakdown lines are written
                                // under the item's row.
                                string tmpstr = DispInfo_csv(Common.getDelimiter());
                                ioScv.AppendFormat("{0}", tmpstr);
                            }
                        }
                    }

                    //2.ディスプレイに表示されている部分の表を出力する
                    //2.1出力ファイルの選択
                    string fileName = string.Empty;
                    using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
                    {
                        // The suggested name uses alartCsvNo, which is reset to 1 on each
                        // initialisation.
                        sfd.FileName = string.Format("Alarm_monitor{0}.csv", alartCsvNo.ToString());
                        sfd.Filter = Properties.Resources.Monitor_CsvFilter;
                        sfd.InitialDirectory = Common.GetUserDefaultDocument("");
                        sfd.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            fileName = sfd.FileName;
                            alartCsvNo++;
                        }
                        else
                        {
                            return;
                        }
                    }
                    //2.2出力ファイル書き込み
                    using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding(CSV_ENCODE)))
                    {
                        sw.Write(ioScv.ToString());
                    }
                }
            }
            catch
            {
                // Any exception during the export gives the generic file warning.
                Common.dispWarning(Properties.Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;                                          //モーダルダイアログ表示していないが掛けたフォームの抑止を解除
                if (engaged)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// アラームモニタタブのアラームリセットボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void button_ResetAlarm_Click(object sender, EventArgs e)
        {
            // Only one alarm reset or clear may be pending; the flag is cleared when the queued
            // write runs.
            if (gAlarmActionRequest)
            {
                // The request already waiting has not yet reached the drive, so the new press is
                // refused.
                Common.dispWarning(Properties.Resources.InfoMsg_AlarmRequestBusy); 
                return;
            }
            // The user confirms before anything is queued; cancel leaves no state changed.
            if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_AlarmReset) == DialogResult.Cancel)
            {
                return;
            }
            // Queues the write for the worker; the drive is written on a later loop pass, not in
            // this handler.
            RequestAlarmReset();
        }

        /// <summary>
        /// アラームモニタタブのアラーム履歴初期化ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void button_InitAlarmHistory_Click(object sender, EventArgs e)
        {
            // Same single-request rule as the reset button.
            if (gAlarmActionRequest)
            {
                Common.dispWarning(Properties.Resources.InfoMsg_AlarmRequestBusy); 
                return;
            }
            // Asks for confirmation before the history clear is queued.
            if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_AlarmInit) == DialogResult.Cancel)
            {
                return;
            }
            // Queues the clear write for the worker loop.
            RequestAlarmClear();
        }

        /// <summary>
        /// モニタ表示更新用のタイマー
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void refleshTimer_Tick(object sender, EventArgs e)
        {
            // Shows at most one queued message per tick. Messages come from worker-side actions
            // that must not open dialogs themselves.
            if (gMessageRequest.Count >= 1)
            {
                // Messages are shown in the order they were queued.
                string str = gMessageRequest[0];
                gMessageRequest.RemoveAt(0);
                Common.dispWarning(str); 
            }

            // Nothing is refreshed while the worker is rebuilding the tables.
            if (gChangingInverter == true)
            {
                return;
            }

            // Copies the worker's status text so that the worker never writes the text box itself.
            textbox_Connecting.Text = gInverterStatus;

            if (isTimerRun == false)
            {
                // The disconnect warning is shown once per failure. The timer is stopped around
                // the modal dialog so ticks do not pile up behind it.
                if (gShowErrorMessage == true)
                {
                    if (m_bInitialFailed == false)
                    {
                        refleshTimer.Stop();
                        WinButtonSet(false);
                        gShowErrorMessage = false;
                        Common.dispWarning(Properties.Resources.WarnMsg_InverterConnectErr);
                        // Clears both detail selections so the detail window shows "no select"
                        // after a disconnect.
                        p_row_al = -1;
                        p_row_ope = -1;
                        p_data = NONE_TXT;
                        Dialog_DriveInfo.Instance.SetTitle = "no select";
                        Dialog_DriveInfo.Instance.SetText = DispInfo();
                        refleshTimer.Start();
                    }
                }
                // The grids are not refreshed while polling is stopped, so they keep their last
                // values.
                return;
            }

            // Re-initialisation requested by the worker is queued here, on the UI thread, after
            // the controls are locked.
            if (gInvReconnect == true)
            {
                // Clearing the flag first means one reconnect request queues exactly one
                // initialisation.
                gInvReconnect = false;
                // Marks the drive connected so that the worker takes the connected branch once the
                // initialisation has run.
                gInverterConnect = true;
                LockControlFromBackgroundUIOperation();
                BackgroundUIOperation uiOp = new BackgroundUIOperation() { Action = () =>
                    {
                        Boolean isTimerRunFlag = DriveMonitor_Init();
                        // A failed re-initialisation leaves polling stopped until a later
                        // connection check schedules another attempt.
                        if (isTimerRunFlag == false)
                        {
                            isTimerRun = false;
                        }
                        return isTimerRunFlag;
                    }
                };
                m_backgroundUIOperationList.Add(uiOp);
            }

            // Only the visible tab is refreshed, matching the tab the worker reads in the same
            // cycle.
            switch (tabControl.SelectedIndex)
            {
                // Tab 0 is the terminal tab; it has no detail window, so the tick returns right
                // after the refresh.
                case 0:
                    if (ioMonitorData != null)
                    {
                        RefleshIODataGridView();
                        return;
                    }
                    // Before the first initialisation the collection is null and nothing is
                    // refreshed.
                    break;
                case 1:
                    if (systemMonitorData != null)
                    {
                        RefleshSystemDataGridView();
                        return;
                    }
                    break;
                // The alarm tab refreshes its grid and then updates the detail window from the
                // selected alarm row.
                case 2:
                    if (alarmMonitorData != null)
                    {
                        RefleshAlartDataGridView();
                    }
                    // With no row selected, p_row_al is -1, so the indexer throws and the detail
                    // window falls back to "no select".
                    try
                    {
                        p_data = alarmGridView.Rows[p_row_al].Cells[1].Value.ToString();

                        Dialog_DriveInfo.Instance.SetTitle = alarmGridView.Rows[p_row_al].Cells[0].Value.ToString();
                        Dialog_DriveInfo.Instance.SetText = DispInfo();
                    }
                    catch
                    {
                        p_data = NONE_TXT;
                        Dialog_DriveInfo.Instance.SetTitle = "no select";
                        Dialog_DriveInfo.Instance.SetText = DispInfo();
                    }
                    break;
                // The operation tab follows the same pattern as the alarm tab, using p_row_ope.
                case 3:
                    if (operationMonitorData != null)
                    {
                        RefleshOperationDataGridView();
                    }
                    try
                    {
                        p_data = operationGridView.Rows[p_row_ope].Cells[1].Value.ToString();
                        Dialog_DriveInfo.Instance.SetTitle = operationGridView.Rows[p_row_ope].Cells[0].Value.ToString();
                        Dialog_DriveInfo.Instance.SetText = DispInfo();
                    }
                    catch
                    {
                        p_data = NONE_TXT;
                        Dialog_DriveInfo.Instance.SetTitle = "no select";
                        Dialog_DriveInfo.Instance.SetText = DispInfo();
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs for the life of the form. Each pass runs at most one queued UI operation, checks
        /// the connection, and reads only the selected tab. Values go into the buffers;
        /// refleshTimer_Tick copies them to the grids on the UI thread.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sender is the BackgroundWorker, used below to check for cancellation.
            BackgroundWorker worker = (BackgroundWorker)sender;
            // The UI culture is set on this thread so that resource strings read here, such as the
            // status texts, use the configured language; true allows user overrides of that
            // culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, true);

            // The loop starts as running; the first pass sets the flag from isTimerRun.
            m_ThreadStoped = false;

            while (true)
            {
                // m_ThreadStoped tells WorkerPauseWait that the loop is paused. It is set at the
                // top of each pass, so a stop is seen at most one pass later.
                if (isTimerRun == false)
                {
                    m_ThreadStoped = true;
                }
                else
                {
                    m_ThreadStoped = false;
                }
                // The cancellation check comes after the stop flag is updated, so WorkerPauseWait
                // sees the pause before the loop exits.
                if (worker.CancellationPending)
                {
                    break;
                }

                // Operations run in the order they were queued, one per pass. They include
                // re-initialisation after a drive change, alarm reset and history clear.
                if (m_backgroundUIOperationList.Count >= 1)
                {
                    // The first queued operation is removed before it runs, so it runs only once
                    // even if it throws.
                    BackgroundUIOperation uiOp = m_backgroundUIOperationList[0];
                    m_backgroundUIOperationList.RemoveAt(0);

                    // If Action throws, the finally block still runs with false, and the exception
                    // then leaves DoWork; RunWorkerCompleted sees Cancelled false and closes the
                    // form.
                    bool bUIOperationResult = false;
                    try
                    {
                        bUIOperationResult = uiOp.Action();
                    }
                    finally
                    {
                        // Controls are re-enabled on the UI thread only when the form is not
                        // closing, because Invoke during shutdown could block on a closing form.
                        if (backgroundWorker.CancellationPending == false)
                        {
                            // Invoke waits for the UI thread to apply the control states before
                            // the loop continues.
                            this.Invoke(new Action(
                                    delegate()
                                    {
                                        // The drive selector is always unlocked after an
                                        // operation; the other buttons follow the operation's
                                        // result.
                                        SetTargetINVControlMask(true);
                                        WinButtonSet(bUIOperationResult);
                                    }
                                )
                            );
                        }
                    }
                }

                // While DriveMonitor_Init is rebuilding tables, the loop only sleeps, so it never
                // reads half-built collections.
                if (gChangingInverter == true)
                {
                    if (backgroundWorker.CancellationPending == true)
                    {
                        break;
                    }
                    // Waits half a second between checks while the rebuild flag is set.
                    Thread.Sleep(500);
                    if (backgroundWorker.CancellationPending == true)
                    {
                        break;
                    }
                    continue;
                }

                // While connected, a failed connection check marks the drive disconnected and
                // stops polling. A changed model name schedules a re-initialisation, and an
                // unsupported drive is flagged.
                if (gInverterConnect == true)
                {
                    // TryConnect retries up to retryCount times with timeOut ms between tries
                    // before it reports failure.
                    if (TryConnect() == false)
                    {
                        if (backgroundWorker.CancellationPending == true)
                        {
                            break;
                        }
                        gInverterStatus = Properties.Resources.Str_InverterStatusDisConnect;
                        gInverterConnect = false;
                        gShowErrorMessage = true;
                        this.gInverterName = string.Empty;
                        // Stops polling; on the next pass the loop reports itself paused, and the
                        // tick shows the warning once because gShowErrorMessage is set.
                        TimerStop();
                    }
                    else
                    {
                        string gNewInverterName = string.Empty;
                        // GetInverterName changes its argument only on success. If the read fails,
                        // gNewInverterName stays empty, differs from a known name, and a reconnect
                        // is scheduled.
                        GetInverterName(ref gNewInverterName);
                        if (CheckEnableInveter() == true)
                        {
                            if (gNewInverterName != gInverterName)
                            {
                                gInverterStatus = Properties.Resources.Str_InverterChecking;
                                gInvReconnect = true;
                                // Polling must be enabled for the tick to get past its isTimerRun
                                // check and reach the gInvReconnect test.
                                TimerStart();
                            }
                            else
                            {
                                gInverterStatus = string.Format(Properties.Resources.Str_InverterStatusConnect);
                                // The connected drive is the one already initialised, so polling
                                // continues without a rebuild.
                                gInverterConnect = true;
                            }
                        }
                        else
                        {
                            // A reconnect is still scheduled for an unsupported drive;
                            // DriveMonitor_Init then fails in CheckEnableInveter and shows the
                            // model warning through AlartDisconnect.
                            gInvReconnect = true;
                            TimerStart();
                            gInverterStatus = Properties.Resources.Str_InverterStatusNotSupport;
                            gInverterConnect = false;
                        }
                    }
                }
                else
                {
                    // While disconnected, a successful check of a supported drive schedules a
                    // re-initialisation through gInvReconnect. The timer tick then queues
                    // DriveMonitor_Init.
                    if (TryConnect() == true)
                    {
                        // The status shows the check in progress until the queued initialisation
                        // and later passes update it.
                        gInverterStatus = Properties.Resources.Str_InverterChecking;
                        string gNewInverterName = string.Empty;
                        GetInverterName(ref gNewInverterName);
                        if (CheckEnableInveter() == true)
                        {
                            gInvReconnect = true;
                            TimerStart();
                        }
                        else
                        {
                            // The drive answers but is not supported, so no initialisation is
                            // scheduled and the loop keeps checking.
                            gInverterStatus = Properties.Resources.Str_InverterStatusNotSupport;
                            gInverterConnect = false;
                        }
                    }
                    else
                    {
                        // Still unreachable: polling stays stopped and the name stays cleared, so
                        // a later reconnection rebuilds everything.
                        gInverterStatus = Properties.Resources.Str_InverterStatusDisConnect;
                        gInverterName = string.Empty;
                        TimerStop();
                    }
                }
                // Checked again because the UI thread can lock for a new operation during the
                // connection check; the pause gives the next pass a chance to run that operation.
                if (gChangingInverter == true)
                {
                    Thread.Sleep(1000);
                }
                else if (gInverterConnect == true)
                {
                    if (isTimerRun == true)
                    {
                        try
                        {
                            Boolean isError = false;
                            // selectedTabIndex is a plain field kept current by
                            // tabControl_SelectedIndexChanged, so the worker does not read the tab
                            // control itself.
                            switch (this.selectedTabIndex)
                            {
                                case 0:
                                    // Clearing gModelRead on every tab except the system tab makes
                                    // the model text be read again when the system tab is next
                                    // shown.
                                    gModelRead = false;
                                    isError = ReadIOMonitorData();
                                    break;
                                case 1:
                                    // The system tab keeps gModelRead, so the model and serial
                                    // come from the cache after the first read.
                                    isError = ReadSystemMonitorData();
                                    break;
                                case 2:
                                    gModelRead = false;
                                    isError = ReadAlarmMonitorData();
                                    break;
                                case 3:
                                    gModelRead = false;
                                    isError = ReadOperationMonitorData();
                                    break;
                                default:
                                    gModelRead = false;
                                    break;
                            }
                            // A read that ends all-error is handled like a lost connection:
                            // polling stops and the tick shows the warning once.
                            if (isError == true)
                            {
                                // Same handling as a failed connection check: disconnected status,
                                // cleared name, one-shot warning and polling stopped.
                                gInverterStatus = Properties.Resources.Str_InverterStatusDisConnect;
                                gInverterConnect = false;
                                gShowErrorMessage = true;
                                this.gInverterName = string.Empty;
                                TimerStop();
                            }
                        }
                        catch (Exception exp)
                        {
                        }
                    }
                }
            }
            // Setting e.Cancel makes RunWorkerCompleted see Cancelled, so a normal close does not
            // show the disconnect warning.
            m_ThreadStoped = true;
            e.Cancel = true;
        }

        /// <summary>
        /// タブの選択状態が変更されたときに発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Written on the UI thread and read by the worker at each pass to choose which tab to
            // poll.
            selectedTabIndex = tabControl.SelectedIndex;
        }

        /// <summary>
        /// アラームモニタのコンボボックスの要素が変更されたときに発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void alarmComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Old alarm values are cleared when the selection changes, so the previous entry's
            // data is not shown under the new one.
            if (selectedAlarmConboIndex != alarmComboBox.SelectedIndex)
            {
                ClearAlartViewData();
            }
            // Stored so that ReadAlarmMonitorData knows which history entry to read on the worker.
            selectedAlarmConboIndex = alarmComboBox.SelectedIndex;
            // gAlarmSelecting stops the combo box and the log grid from updating each other in a
            // loop.
            if (gAlarmSelecting == false)
            {
                gAlarmSelecting = true;
                // The log grid can have fewer rows than the combo box during initialisation, so
                // the current cell moves only when that row exists.
                if (dataGridView_AlarmLog.Rows.Count > alarmComboBox.SelectedIndex)
                {
                    dataGridView_AlarmLog.CurrentCell = dataGridView_AlarmLog.Rows[alarmComboBox.SelectedIndex].Cells[0];
                }
                gAlarmSelecting = false;
            }
        }

        /// <summary>
        /// インバータ対象のコンボボックスの要素が変更されたときに発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void comboBox_INV_Target_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The target is switched before the early return, so the API points at the
                // selected drive even when the index has not changed.
                API.ChangeTargetInverter(comboBox_INV_Target.SelectedIndex);
                // Reselecting the same drive, or the reselect raised after a cancelled dialog,
                // stops here.
                if (invSelectedIndex == comboBox_INV_Target.SelectedIndex)
                {
                    return;
                }

                // The model dialog is created for the newly selected drive.
                Dialog_GModel dlg = new Dialog_GModel(comboBox_INV_Target.SelectedIndex, this.MdiParent);
                if (dlg.CheckH101() == true)
                {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    if (dlg.ShowDialog() == DialogResult.Cancel)
                    {
                        // On cancel, the previous drive is reselected, which raises this handler
                        // again with the old index.
                        comboBox_INV_Target.SelectedIndex = invSelectedIndex;
                        return;
                    }
                }
                // The new index becomes the current target only after the dialog was accepted or
                // skipped.
                invSelectedIndex = comboBox_INV_Target.SelectedIndex;
                // Reads the station number for the newly selected drive before any further device
                // access.
                kyoku = PrdAdaptor.ReadKyoku();
                // During construction, the startup operation already runs DriveMonitor_Init, so no
                // second one is queued.
                if (gMonitorInitialize == false)
                {
                    LockControlFromBackgroundUIOperation();
                    BackgroundUIOperation uiOp = new BackgroundUIOperation() { Action = () =>
                    {
                        try
                        {
                            // Overwrites startFlag with the new result, which the next drive
                            // change reads.
                            startFlag = DriveMonitor_Init();
                            if (startFlag == false)
                            {
                                // A failed initialisation leaves polling stopped until the
                                // worker's connection check schedules another attempt.
                                isTimerRun = false;
                            }
                        }
                        catch
                        {
                            Common.dispWarning(Properties.Resources.InfoMsg_ConnectChangeError);
                        }
                        return startFlag;
                    }
                    };
                    // Runs on a later worker pass, after the controls locked above.
                    m_backgroundUIOperationList.Add(uiOp);
                }

                // Checked right away on the UI thread, so startFlag here is the result of the last
                // finished initialisation, not of the one just queued.
                if (isTimerRun == false && startFlag == true)
                {
                    TimerStart();
                }
            }
            catch
            {
                // Any failure while switching the target shows the connect-change warning.
                Common.dispWarning(Properties.Resources.InfoMsg_ConnectChangeError);
            }
        }

        /// <summary>
        /// DI/DO端子タブの表示設定更新ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void button_LoadIOFile_Click(object sender, EventArgs e)
        {
            // Saved so that polling resumes afterwards only if it was running before.
            bool engaged = isTimerRun;
            TimerStop();

            MdiParent.Enabled = false;
            this.Enabled = false;
            // Finds the current I/O layout file, which the dialog edits.
            displayIOFilePath = GetDisplayItemFile(DEFAULT_IO_FILE, KEY_IO_FILE);
            // MONITOR.SET in the model folder records which layout file is in use; the dialog
            // receives its path.
            string iniPath = System.IO.Path.Combine(getKisyuFolder(), MONITOR_SET);
            // The dialog receives new lists, so it can rearrange them without changing the
            // collection's own lists; the items themselves are shared.
            Dialog_SelectIOMonitor dlg = new Dialog_SelectIOMonitor(
              new List<IOMonitorData>(ioMonitorData.GetAllInputList())
              , new List<IOMonitorData>(ioMonitorData.GetAllOutputList())
              , new List<IOMonitorData>(ioMonitorData.GetAllInputAnalogList())
              , new List<IOMonitorData>(ioMonitorData.GetAllOutputAnalogList())
              , displayIOFilePath
              , iniPath
            );
            // Shown as a modal dialog owned by this form.
            dlg.ShowDialog((IWin32Window)this);
            // The result is read before Dispose, which releases the dialog.
            bool updateFlag = dlg.UpdateIniFile;
            dlg.Dispose();
            if (updateFlag)
            {
                this.Cursor = Cursors.WaitCursor;
                // The layout is applied only if polling was running and the worker paused.
                // Otherwise the new file is picked up at the next initialisation.
                if (engaged && WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    SetIOMonitorItem();
                    // Buffers are resized to the new counts, because the worker indexes them by
                    // item position.
                    inputBuffer = new string[ioMonitorData.InputCount];
                    outputBuffer = new string[ioMonitorData.OutputCount];
                    inputAnalogBuffer = new string[ioMonitorData.InputAnalogCount];
                    outputAnalogBuffer = new string[ioMonitorData.OutputAnalogCount];

                }
            }
            this.Enabled = true;
            this.MdiParent.Enabled = true;
            // Returns focus to this form after the modal dialog and the re-enabling.
            this.Activate();
            this.Cursor = Cursors.Default;
            if (engaged)
            {
                TimerStart();
            }
            else
            {
                TimerStop();
            }
        }

        /// <summary>
        /// 運転モニタタブの表示設定更新ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納している、<c>EventArgs</c> を格納しているオブジェクト。</param>
        private void button_LoadOpeIniFile_Click(object sender, EventArgs e)
        {
            bool engaged = isTimerRun;
            TimerStop();

            MdiParent.Enabled = false;
            this.Enabled = false;
            // Finds the current operation layout file for the dialog.
            displayOperationFilePath = GetDisplayItemFile(DEFAULT_OPE_FILE, KEY_OPE_FILE);
            string iniPath = System.IO.Path.Combine(getKisyuFolder(), MONITOR_SET);
            // The dialog works on a new list of all operation items.
            Dialog_SelectOperationMonitor dlg = new Dialog_SelectOperationMonitor(
                new List<OperationMonitorData>(operationMonitorData.GetAllList())
                , displayOperationFilePath
                , iniPath
                );
            // Modal dialog owned by this form.
            dlg.ShowDialog((IWin32Window)this);
            bool updateFlag = dlg.UpdateIniFile;
            dlg.Dispose();
            if (updateFlag)
            {
                this.Cursor = Cursors.WaitCursor;
                if (engaged && WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    // Re-reads the operation layout; the rows past the new item count are blanked.
                    SetOperationMonitorItem();
                    // Resized to the new item count because ReadOperationMonitorData indexes it by
                    // item position.
                    operationBuffer = new string[operationMonitorData.OperationItemCount];
                }
            }
            this.Enabled = true;
            this.MdiParent.Enabled = true;
            this.Activate();
            this.Cursor = Cursors.Default;
            if (engaged)
            {
                TimerStart();
            }
            else
            {
                TimerStop();
            }
        }

        /// <summary>
        /// 運転モニタのCSV 出力ボタンが押されると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void button_SaveOpeMonCSV_Click(object sender, EventArgs e)
        {
            // Saved so that the finally block restores the earlier polling state.
            bool engaged = isTimerRun;
            try
            {
                TimerStop();
                MdiParent.Enabled = false;
                this.Enabled = false;                                                   //操作不能であるとわかるように、モーダルダイアログ表示していないがフォームを抑止
                this.Cursor = Cursors.WaitCursor;
                if (WorkerPauseWait(THREAD_PAUSE_WAITMS))
                {
                    DataTable operation = dataSet.Tables[OPE_DS];
                    // Includes padding rows, so the file has at least ROW_MAX_A data rows.
                    int rowcount = operation.Rows.Count;
                    StringBuilder ioScv = new StringBuilder();
                    // Header of two fields: item and value.
                    ioScv.Append(Common.CsvSuffDelimiter(operation.Columns[ITEM_COL].Caption));
                    ioScv.AppendFormat("{0}", (operation.Columns[VALUE_COL].Caption));
                    ioScv.AppendLine();
                    for (int i = 0; i < rowcount; i++)
                    {
                        ioScv.Append(Common.CsvSuffDelimiter(operation.Rows[i][ITEM_COL].ToString()));
                        ioScv.AppendFormat("{0}", (operation.Rows[i][VALUE_COL].ToString()));
                        ioScv.AppendLine();
                        // Only configured rows can have a bit pattern; padding rows are skipped.
                        if (i < operationMonitorData.OperationItemCount)
                        {
                            if (operationMonitorData[i].BitPattern != "")
                            {
                                // As in the alarm export, this overwrites p_bitpattern and p_data,
                                // which the detail window shares.
                                if (Int32.TryParse(operationMonitorData[i].BitPattern, out p_bitpattern))
                                {
                                    p_data = operationGridView.Rows[i].Cells[1].Value.ToString();
                                    string tmpstr = DispInfo_csv(Common.getDelimiter());
                                    ioScv.AppendFormat("{0}", tmpstr);
                                }
                            }
                        }
                    }

                    //2.ディスプレイに表示されている部分の表を出力する
                    //2.1出力ファイルの選択
                    string fileName = string.Empty;
                    using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
                    {
                        // The suggested name uses operationCsvNo, which is reset to 1 on each
                        // initialisation.
                        sfd.FileName = string.Format("Operation_monitor{0}.csv", operationCsvNo.ToString());
                        sfd.Filter = Properties.Resources.Monitor_CsvFilter;
                        sfd.InitialDirectory = Common.GetUserDefaultDocument("");
                        sfd.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            fileName = sfd.FileName;
                            operationCsvNo++;
                        }
                        else
                        {
                            return;
                        }
                    }
                    //2.2出力ファイル書き込み
                    using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding(CSV_ENCODE)))
                    {
                        sw.Write(ioScv.ToString());
                    }
                }
            }
            catch
            {
                // Any exception during the export gives the generic file warning.
                Common.dispWarning(Properties.Resources.WarnMsg_FileMakeWrong);
            }
            finally
            {
                this.Enabled = true;
                MdiParent.Enabled = true;
                this.Cursor = Cursors.Default;                                          //モーダルダイアログ表示していないが掛けたフォームの抑止を解除
                if (engaged)
                {
                    TimerStart();
                }
                else
                {
                    TimerStop();
                }
            }
        }

        /// <summary>
        /// アラームモニタの行を変更
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void dataGridView_AlarmLog_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (gAlarmSelecting == false)
            {
                gAlarmSelecting = true;
                // Selecting a log row selects the same combo entry. That raises
                // alarmComboBox_SelectedIndexChanged, which this guard stops from moving the log
                // grid's current cell back.
                alarmComboBox.SelectedIndex = e.RowIndex;
                gAlarmSelecting = false;
            }
        }

        /// <summary>
        /// 表設定等を初期化
        /// </summary>
        private bool DriveMonitor_Init()
        {
            // Set before anything else so that the worker loop and the tick skip their normal work
            // during the rebuild; the finally block clears it on every path.
            this.gChangingInverter = true;
            try
            {
                // The previous name is kept to decide below whether the rebuild can be skipped.
                string oldInverterName = this.gInverterName;
                // On failure the name is unchanged and the caller gets false.
                if (GetInverterName(ref gInverterName) == false)
                {
                    return false;
                }
                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }
                // Same model name as before means the existing tables and collections still fit,
                // so the rebuild is skipped.
                if (oldInverterName == gInverterName)
                {
                    // After a disconnect the name was cleared to empty, so a reconnection to the
                    // same model still reaches the rebuild.
                    return true;
                }


                if (this.getKisyuIniPath() == false)
                {
                    // The failed flag makes the tick skip its generic warning, because
                    // AlartDisconnect already warns.
                    m_bInitialFailed = true;
                    this.Invoke(new Action(delegate()
                    {
                        this.WinButtonSet(false);
                        // bConnect is passed as false, so AlartDisconnect shows the
                        // connection-error warning.
                        this.AlartDisconnect(true, true, false);
                    }));
                    return false;
                }
                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }
                //iniファイルがなければ終了
                if (!File.Exists(driveIniPath))
                {
                    // A missing monitor ini ends initialisation with a warning that names the
                    // missing path.
                    Common.dispWarning( string.Format(Properties.Resources.WarnMsg_NotExistFile,driveIniPath) );
                    return false;
                }

                // The combo box is read through Invoke because this method runs on the worker
                // thread.
                int selectedDrive = (int)this.Invoke(new Func<int>(delegate()
                {
                    return comboBox_INV_Target.SelectedIndex;
                }));

                // Switches the communication target to the selected line before the support and
                // connection checks.
                API.ChangeTargetInverter(selectedDrive);
                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }
                bool bInverterEnable = CheckEnableInveter();

                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }
                bool bConnect = TryConnect();
                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }

                // Either failure stops initialisation before any collection or table is replaced,
                // so the old data stays in place.
                if ((bInverterEnable == false) || bConnect == false)
                {
                    gInverterConnect = false;
                    m_bInitialFailed = true;

                    this.Invoke(new Action(delegate()
                    {
                        WinButtonSet(false);
                        // AlartDisconnect shows the model warning when the drive is unsupported,
                        // and otherwise the connection warning.
                        AlartDisconnect(true, bInverterEnable, bConnect);
                    }));

                    return false;
                }
                else {
                    this.Invoke(new Action(delegate()
                    {
                        // Enables the buttons once the drive is known to be supported and
                        // connected.
                        WinButtonSet(true);
                    }));
                }

                // Reader for the model's monitor ini, used for the polling settings below.
                CINIread.cIni loadCinAcc = new CINIread.cIni(driveIniPath);

                // Convert.ToInt32 throws on missing or non-numeric values; the catch below then
                // turns that into a failed initialisation.
                dispInterval = Convert.ToInt32(loadCinAcc.GetIniString("DriveMonitor", "DispInterval"));
                // Number of connection attempts TryConnect makes before it gives up.
                retryCount = Convert.ToInt32(loadCinAcc.GetIniString("DriveMonitor", "RetryCnt"));
                // Pause in ms between connection attempts in TryConnect.
                timeOut = Convert.ToInt32(loadCinAcc.GetIniString("DriveMonitor", "TimeOut"));

                // Each collection is disposed before it is replaced, so the previous drive's data
                // is released before the new ini is loaded.
                if (systemMonitorData != null)
                {
                    systemMonitorData.Dispose();
                    systemMonitorData = null;
                }
                systemMonitorData = new SystemMonitorDataCollection(driveIniPath);
                //アラーム情報取得
                if (alarmMonitorData != null)
                {
                    alarmMonitorData.Dispose();
                    alarmMonitorData = null;
                }
                alarmMonitorData = new AlarmMonitorDataCollection(driveIniPath);
                //DI/DOモニタ情報取得
                if (ioMonitorData != null)
                {
                    ioMonitorData.Dispose();
                    ioMonitorData = null;
                }
                ioMonitorData = new IOMonitorDataCollection(driveIniPath);
                //運転モニタ情報取得
                if (operationMonitorData != null)
                {
                    operationMonitorData.Dispose();
                    operationMonitorData = null;
                }
                operationMonitorData = new OperationMonitorDataCollection(driveIniPath);
                //取扱説明書情報取得
                if (driveInfoData != null)
                {
                    driveInfoData.Dispose();
                    driveInfoData = null;
                }
                driveInfoData = new DriveInfomationDataCollection(driveIniPath);

                // A fresh DataSet is needed because the Init*DataGridView methods add their tables
                // by name, and adding a name that already exists would throw.
                if (dataSet != null)
                {
                    // The old tables are detached and their rows cleared before disposal;
                    // InitDataGridViews then binds the grids to the new tables.
                    dataSet.Tables.Clear();
                    dataSet.Clear();
                    dataSet.Dispose();
                    dataSet = null;
                }
                dataSet = new DataSet();

                //アラーム履歴リスト作成
                this.Invoke(new Action(delegate()
                {
                    // The alarm status box is reset to the no-alarm text until the first alarm
                    // poll.
                    textBox_AlarmStatus.Text = NON_ALARM;
                    alarmComboBox.Items.Clear();
                }));
                // Items are added one Invoke at a time. Labels follow the same rule as
                // DataGridViewAlarmLog_Initial, so combo index i matches log row i.
                for (int i = 0; i < alarmMonitorData.HistoryCount; i++)
                {
                    // Invoke blocks until the delegate runs, so the captured loop variable i still
                    // holds this iteration's value.
                    this.Invoke(new Action(delegate()
                    {
                        if (i == 0)
                        {
                            alarmComboBox.Items.Add(Properties.Resources.Str_LatestAlarm);
                        }
                        else if (i == 1)
                        {
                            alarmComboBox.Items.Add(Properties.Resources.Str_LastAlarm);
                        }
                        else if (i.ToString()[0] == '1' || ((i % MAX_OPE_CNT) == 0) || ((i % MAX_OPE_CNT) > 3))
                        {
                            alarmComboBox.Items.Add(string.Format(Properties.Resources.Str_Last4thAlarm, i));
                        }
                        else if ((i % MAX_OPE_CNT) == 1)
                        {
                            alarmComboBox.Items.Add(string.Format(Properties.Resources.Str_Last1stAlarm, i));
                        }
                        else if ((i % MAX_OPE_CNT) == 2)
                        {
                            alarmComboBox.Items.Add(string.Format(Properties.Resources.Str_Last2ndAlarm, i));
                        }
                        else if ((i % MAX_OPE_CNT) == 3)
                        {
                            alarmComboBox.Items.Add(string.Format(Properties.Resources.Str_Last3rdAlarm, i));
                        }
                    }));
                }
                //アラーム履歴リストの先頭をセットする
                this.Invoke(new Action(delegate()
                {
                    // Setting the index raises alarmComboBox_SelectedIndexChanged; at this point
                    // the log grid is not rebuilt, and its row-count check keeps the current cell
                    // from being set on a missing row.
                    alarmComboBox.SelectedIndex = 0;

                }));

                // CSV file numbering restarts at 1 for each drive.
                systemCsvNo = 1;
                ioCsvNo = 1;
                alartCsvNo = 1;
                operationCsvNo = 1;
                // The tick interval comes from the ini; a DispInterval of 500 refreshes the grids
                // twice a second.
                refleshTimer.Interval = dispInterval;

                // Builds the tables, item lists and buffers from the collections loaded above.
                InitDataGridViews();

                // Detail selections are cleared, because row indexes from the previous layout no
                // longer apply.
                this.p_row_al = -1;
                this.p_row_ope = -1;

                //alarm code xml
                this.m_AlarmCode = new AlarmCodeXml();
                // Loads the alarm code table for the model reported by the drive.
                m_AlarmCode.SetKisyuAlarmFile(PrdAdaptor.GetKisyuFromInverter());



                // Clearing the failed flag lets the tick show the generic disconnect warning again
                // after a later failure.
                m_bInitialFailed = false;

                return true;
            }
            catch (Exception exp)
            {
                // Any exception, including a bad numeric setting in the ini, ends initialisation
                // as failed.
                return false;
            }
            finally
            {
                // Runs on every return path, including the early ones, so the loop and the tick
                // are never left skipping.
                gChangingInverter = false;
            }
        }

        /// <summary>
        /// Reads the model word with a single request and builds the display name from it. The
        /// worker loop calls it to detect a model change, and DriveMonitor_Init calls it to decide
        /// whether to rebuild.
        /// </summary>
        public bool GetInverterName(ref string aInverterName)
        {
            bool isSuccess = false;
            try
            {
                // The query holds only the model function code for the EEPROM.
                string[] query = { WrapInvTypeDisplay.GetModelFuncCode_EEPROM() };
                // Requests one code; the result array has one entry.
                string[] model = PrdAdaptor.ReadMonitorFuncCode(kyoku, 0x1, query);
                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }
                // An error on the single model read means the drive did not answer, so the name is
                // left unchanged and the caller sees false.
                if ((model[0] == ERR_TXT))
                {
                    return false;
                }
                ushort R_ushort_Model = 0;

                // The answer array is passed as the code list with a one-entry null result array.
                // When a needed code is not among those entries, GetFuncCodeValue reads it from
                // the drive directly.
                aInverterName = GetInvTypeDisplay(model,new string[1], ref R_ushort_Model);

                // The model word carries two 4-bit fields. For example, 0x3200 gives aKisyu 3 from
                // bits 12-15 and aGeneration 2 from bits 8-11.
                aKisyu = (byte)((R_ushort_Model >> 0xC) & 0x0F);
                aGeneration = (byte)((R_ushort_Model >> 0x8) & 0x0F);

                isSuccess = true;
            }
            catch (Exception exp)
            {
                // Any exception leaves aInverterName and both nibble fields as they were.
                isSuccess = false;
            }
            return isSuccess;
        }


        /// <summary>
        /// データグリッドビューの初期化
        /// </summary>
        private void InitDataGridViews()
        {
            //可変グリッドの設定
            //1.入力信号
            //2.出力信号
            //3.アナログ信号
            if (backgroundWorker.CancellationPending == true)
            {
                // Cancellation is checked between UI steps so that closing the form does not wait
                // for the full rebuild.
                return;
            }
            // Tables are created and bound through Invoke because the grids belong to the UI
            // thread.
            this.Invoke(new Action(delegate()
            {
                InitIODataGridView(inputDataGridView, INPUT_DS, ioMonitorData.InputCount);
                InitIODataGridView(outputDataGridView, OUTPUT_DS, ioMonitorData.OutputCount);
            }));

            if (backgroundWorker.CancellationPending == true)
            {
                return;
            }

            this.Invoke(new Action(delegate()
            {
                // Analog tables get unit and value columns instead of normal-state and state.
                InitIOAnalogDataGridView(inputAnalogDataGridView, INPUT_ANALOG_DS, ioMonitorData.InputAnalogCount);
                InitIOAnalogDataGridView(outputAnalogDataGridView, OUTPUT_ANALOG_DS, ioMonitorData.OutputAnalogCount);
            }));


            //入力信号のリストを作成
            this.Invoke(new Action(SetIOMonitorItem));

            //DIデータをセットする配列
            inputBuffer = new string[ioMonitorData.InputCount];
            //DOデータをセットする配列
            outputBuffer = new string[ioMonitorData.OutputCount];
            //アナログ入力データをセットする配列
            inputAnalogBuffer = new string[ioMonitorData.InputAnalogCount];
            //アナログ出力データをセットする配列
            outputAnalogBuffer = new string[ioMonitorData.OutputAnalogCount];

            if (backgroundWorker.CancellationPending == true)
            {
                return;
            }

            this.Invoke(new Action(delegate()
            {
                //システムモニタのデータグリッドビューをインバータの型式に合わせて設定する
                InitSystemDataGridView(systemGridView, SYS_DS, systemMonitorData.SystemItemCount);
                // The maintenance grid is built with its own item count.
                InitSystemDataGridView(maintenanceGridView, MNT_DS, systemMonitorData.MaintenanceItemCount);

            }));

            //システムモニタのアイテムリストを作成
            SetSystemMonitorItem(systemMonitorData);

            // One extra slot at the end holds the serial number; see ReadSystemMonitorData.
            if (systemMonitorData.IsSerialDisplay == true)
            {
                systemBuffer = new string[systemMonitorData.SystemItemCount + 1];
            }
            else
            {
                systemBuffer = new string[systemMonitorData.SystemItemCount];
            }
            //保守データをセットする配列
            maintenanceBuffer = new string[systemMonitorData.MaintenanceItemCount];
            if (backgroundWorker.CancellationPending == true)
            {
                return;
            }

            this.Invoke(new Action(() =>
            {
                //アラームモニタのデータグリッドビューを設定する
                InitDataGridViewAlarmMonitor(alarmGridView, ALT_DS, alarmMonitorData.DisplayCount);
                //アラームモニタの履歴を表示するデータグリッドビュー
                DataGridViewAlarmLog_Initial(dataGridView_AlarmLog, LOG_DS, alarmMonitorData.HistoryCount);
            }));

            //アラームモニタのアイテムリストを作成
            SetAlarmMonitoritem();

            //アラームの最新アラームデータ、最終アラームデータ、過去アラームデータをセットする配列
            alarmBuffer = new string[alarmMonitorData.DisplayCount];
            // Empty until the first alarm poll, so the status box keeps NON_ALARM until then.
            alarmNewBuffer = string.Empty;

            //運転モニタモニタの表示割付
            if (backgroundWorker.CancellationPending == true)
            {
                return;
            }

            this.Invoke(new Action(() =>
            {
                //運転モニタのデータグリッドビューを初期化
                InitOperationDataGridView(operationGridView, OPE_DS, operationMonitorData.OperationItemAllCount);
            }));

            //運転モニタのアイテムリストを作成
            SetOperationMonitorItem();
            //運転モニタデータをセットする配列
            operationBuffer = new string[operationMonitorData.OperationItemCount];

            //周波数の最大値をセットする
            maxFrequency = ReadInverterData("n03", "1");

            //4.データグリッドビューの選択色を通常色に合わせる
            DataGridViewCellStyle stl = inputDataGridView.DefaultCellStyle;
            // Selection colours are set equal to the normal colours, so a selected cell looks the
            // same as the others; the same style is then given to all eight grids.
            stl.SelectionBackColor = stl.BackColor;
            stl.SelectionForeColor = stl.ForeColor;
            inputDataGridView.DefaultCellStyle = stl;
            outputDataGridView.DefaultCellStyle = stl;
            inputAnalogDataGridView.DefaultCellStyle = stl;
            outputAnalogDataGridView.DefaultCellStyle = stl;
            systemGridView.DefaultCellStyle = stl;
            maintenanceGridView.DefaultCellStyle = stl;
            alarmGridView.DefaultCellStyle = stl;
            operationGridView.DefaultCellStyle = stl;

        }

        /// <summary>
        /// 可変テーブルの設定
        /// </summary>
        /// <param name="gridView">入力端子のデータグリッドビュー</param>
        /// <param name="name">データセットの名前</param>
        /// <param name="rowcount">行数</param>
        private void InitIODataGridView(DataGridView gridView, string name, int rowcount)
        {
            // Adds a new table; DriveMonitor_Init creates a fresh DataSet before this runs.
            dataSet.Tables.Add(name);
            DataTable collection = dataSet.Tables[name];
            // Bound first, and bound again below once the columns exist.
            gridView.DataSource = collection;

            collection.Columns.Clear();
            // Column names equal the captions, so the CSV export writes Columns[name].Caption as
            // the header.
            collection.Columns.Add(TERM_NAME_COL, typeof(string));
            collection.Columns.Add(TERM_FNC_COL, typeof(string));
            collection.Columns.Add(NORMAL_COL, typeof(string));
            collection.Columns.Add(STATE_COL, typeof(string));
            // Bound again once the columns exist (a grid already shown under Mono adds none otherwise).
            gridView.DataSource = null;
            gridView.DataSource = collection;
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                // Sorting is turned off so that grid row i always shows table row i, which the
                // refresh and colour code address by position.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Four equal columns across the client width, less the scrollbar and a 4-pixel
                // margin.
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 4;
            }
            // Header and rows share ROW_HIGHT_B.
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            gridView.RowTemplate.Height = ROW_HIGHT_B;

            int disprow;

            // Tables always get at least ROW_MAX_B rows, so the grid is filled even with few
            // terminals. Rows past the configured count stay blank and are never polled.
            if (rowcount < (ROW_MAX_B))
            {
                disprow = (ROW_MAX_B);
            }
            else
            {
                disprow = rowcount;
            }
            // Any old rows are removed before the blank rows are added.
            collection.Rows.Clear();
            for (int i = 0; i < disprow; i++)
            {
                // Rows start empty; SetIOMonitorItem fills names and functions, and
                // RefleshIODataGridView fills states.
                collection.Rows.Add();
            }
        }

        /// <summary>
        /// 可変テーブルの設定
        /// </summary>
        /// <param name="gridView">入力端子のデータグリッドビュー</param>
        /// <param name="name">データセットの名前</param>
        /// <param name="rowcount">行数</param>
        private void InitIOAnalogDataGridView(DataGridView gridView, string name, int rowcount)
        {
            // Same construction as InitIODataGridView, for the analog input and output tables.
            dataSet.Tables.Add(name);
            DataTable collection = dataSet.Tables[name];
            gridView.DataSource = collection;

            collection.Columns.Clear();
            collection.Columns.Add(TERM_NAME_COL, typeof(string));
            collection.Columns.Add(TERM_FNC_COL, typeof(string));
            // Analog tables show unit and value instead of normal-state and state.
            collection.Columns.Add(UNIT_COL, typeof(string));
            collection.Columns.Add(VALUE_COL, typeof(string));
            // Bound again once the columns exist (a grid already shown under Mono adds none otherwise).
            gridView.DataSource = null;
            gridView.DataSource = collection;
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Four columns share the client width less the scrollbar and a 4-pixel margin.
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 4;
            }
            gridView.ColumnHeadersHeight = ROW_HIGHT_B;
            gridView.RowTemplate.Height = ROW_HIGHT_B;

            int disprow;

            // Padded to at least ROW_MAX_B rows, like the digital tables.
            if (rowcount < (ROW_MAX_B))
            {
                disprow = (ROW_MAX_B);
            }
            else
            {
                disprow = rowcount;
            }
            collection.Rows.Clear();
            for (int i = 0; i < disprow; i++)
            {
                collection.Rows.Add();
            }
        }

        /// <summary>
        /// データテーブルのクリア
        /// </summary>
        private void ClearDataGridView()
        {
            // Nothing is cleared before the first DataSet exists.
            if (dataSet == null)
            {
                return;
            }
            DataTable tmp;

            tmp = dataSet.Tables[INPUT_DS];
            // Columns are removed from last to first so the remaining indexes stay valid during
            // removal.
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            tmp = dataSet.Tables[OUTPUT_DS];
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            tmp = dataSet.Tables[INPUT_ANALOG_DS];
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            tmp = dataSet.Tables[OUTPUT_ANALOG_DS];
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            tmp = dataSet.Tables[SYS_DS];
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            tmp = dataSet.Tables[MNT_DS];
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            tmp = dataSet.Tables[ALT_DS];
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            tmp = dataSet.Tables[OPE_DS];
            for (int i = tmp.Columns.Count - 1; i > -1; i--)
            {
                tmp.Columns.RemoveAt(i);
            }
            // After every column is removed, the tables themselves are detached from the DataSet.
            dataSet.Tables.Clear();
        }

        /// <summary>
        /// 入出力端子の表設定を読み込む
        /// </summary>
        private void SetIOMonitorItem()
        {
            // Recomputes driveIniPath from the current drive first, so a tab reload picks up a
            // drive change.
            getKisyuIniPath();
            // Without the monitor ini, the tables are left as they are.
            if (!File.Exists(driveIniPath))
            {
                return;
            }

            // The display names of functions are read from this ini.
            CINIread.cIni monitorSetupIni = new CINIread.cIni(driveIniPath);

            // Re-reads the layout file and rebuilds ioMonitorData in layout order, so entry i
            // below follows the layout.
            SetDisplayItem();

            // Clears old text and state colours first, so rows dropped from the layout do not keep
            // stale values.
            ClearTable();

            // Entries run inputs, then outputs, then analog inputs, then analog outputs, and the
            // branches below map i to the row of the matching table.
            for (int i = 0; i < ioMonitorData.Count; i++)
            {
                //要件：端子無し（信号名が無い場合）は、define値に定義されていても存在しない
                if (ioMonitorData[i].DisplayName != string.Empty)
                {
                    // Reset for each entry; only the function checks below can set it.
                    bool isInvertedFlag = false;
                    if (i < ioMonitorData.InputCount)
                    {
                        DataTable tmp = dataSet.Tables[INPUT_DS];
                        tmp.Rows[i][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        // Function
                        isInvertedFlag = false;
                        // An input with no function shows NONE_TXT, while outputs and analog
                        // terminals show an empty cell.
                        if (ioMonitorData[i].DisplayFunction == "")
                        {
                            tmp.Rows[i][TERM_FNC_COL] = NONE_TXT;
                        }
                        else
                        {
                            // Reads the value of the terminal's function code from the drive; that
                            // value is the function number assigned to the terminal.
                            int tmpFncInt = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            if (tmpFncInt == READNUMBER_ERROR)
                            {
                                // The read failed, so the cell shows the error text.
                                tmp.Rows[i][TERM_FNC_COL] = ERR_TXT;
                            }
                            else if (tmpFncInt == READNUMBER_NOFUNC)
                            {
                                // The code is not defined on this drive, so the configured code
                                // text itself is shown.
                                tmp.Rows[i][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                // Values of 1000 or more carry an inversion request. The function
                                // number is the value minus 1000, and the inversion result is
                                // flipped. For example, 1009 is function 9 with its list-based
                                // inversion reversed.
                                if (tmpFncInt >= 1000)  // 1000以上は反転指定
                                {
                                    tmpFncInt = (ushort)(tmpFncInt - 1000);
                                    isInvertedFlag = !isInvertNumber((ushort)tmpFncInt);
                                }
                                else
                                {   // 反転指定なし
                                    // Functions listed in XTermRevList, or in the fallback list in
                                    // isInvertNumber, are treated as inverted inputs.
                                    isInvertedFlag = isInvertNumber((ushort)tmpFncInt);
                                }
                                // The function number picks the display-name key in the drive ini
                                // section.
                                string tmpDisplayName = string.Format(IOMonitorDataCollection.XValueName, (ushort)tmpFncInt);
                                tmp.Rows[i][TERM_FNC_COL] = monitorSetupIni.GetIniString(IOMonitorDataCollection.SectionName, tmpDisplayName);
                            }
                        }
                        // NormalFunction
                        if (ioMonitorData[i].NomalFunctionCode.ToUpper() == "OPEN")
                        {
                            if (isInvertedFlag)
                            {
                                // An inverted input shows the opposite of the configured normal
                                // state.
                                tmp.Rows[i][NORMAL_COL] = CLOSE;
                            }
                            else
                            {
                                tmp.Rows[i][NORMAL_COL] = OPEN;
                            }
                        }
                        else if (ioMonitorData[i].NomalFunctionCode.ToUpper() == "CLOSE")
                        {
                            if (isInvertedFlag)
                            {
                                tmp.Rows[i][NORMAL_COL] = OPEN;
                            }
                            else
                            {
                                tmp.Rows[i][NORMAL_COL] = CLOSE;
                            }
                        }
                        else
                        {
                            // The normal state is taken from the drive value of the given code.
                            int chkNomalFncInt = ReadInverterNumber(ioMonitorData[i].NomalFunctionCode);
                            if (chkNomalFncInt == READNUMBER_ERROR || chkNomalFncInt == READNUMBER_NOFUNC)
                            {
                                tmp.Rows[i][NORMAL_COL] = ERR_TXT;
                            }
                            else if (chkNomalFncInt >= 1000)
                            {
                                // For values of 1000 or more, the result is the reverse of the
                                // branch below. For example, 1009 with 9 in the inversion list
                                // gives OPEN, while 9 alone gives CLOSE.
                                chkNomalFncInt -= 1000;
                                if (isInvertNumber((ushort)chkNomalFncInt)) // 反転なら通常動作
                                {
                                    tmp.Rows[i][NORMAL_COL] = OPEN;
                                }
                                else
                                {
                                    tmp.Rows[i][NORMAL_COL] = CLOSE;
                                }
                            }
                            else
                            {
                                // Values below 1000: a listed (inverted) function shows CLOSE, and
                                // any other shows OPEN.
                                if (isInvertNumber((ushort)chkNomalFncInt)) // 反転なら通常動作
                                {
                                    tmp.Rows[i][NORMAL_COL] = CLOSE;
                                }
                                else
                                {
                                    tmp.Rows[i][NORMAL_COL] = OPEN;
                                }
                            }
                        }
                    }
                    else if (i < ioMonitorData.InputCount + ioMonitorData.OutputCount)
                    {
                        DataTable tmp = dataSet.Tables[OUTPUT_DS];
                        // Output rows start at entry InputCount; for example, with 8 inputs, entry
                        // 10 fills output row 2.
                        tmp.Rows[i - ioMonitorData.InputCount][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        // Function
                        isInvertedFlag = false;
                        if (ioMonitorData[i].DisplayFunction == string.Empty)
                        {
                            // An output with no function shows an empty cell.
                            tmp.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = string.Empty;
                        }
                        else
                        {
                            int tmpFncInt = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            if (tmpFncInt == READNUMBER_ERROR)
                            {
                                tmp.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = ERR_TXT;
                            }
                            else if (tmpFncInt == READNUMBER_NOFUNC)
                            {
                                tmp.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                // For outputs, any value of 1000 or more counts as inverted;
                                // isInvertNumber is not consulted here.
                                if (tmpFncInt >= 1000)   // 1000以上は反転指定
                                {
                                    tmpFncInt -= 1000;
                                    isInvertedFlag = true;
                                }
                                // The output name key uses YValueName with the function number
                                // after any 1000 is removed.
                                string tmpDisplayName = string.Format(IOMonitorDataCollection.YValueName, (ushort)tmpFncInt);
                                tmp.Rows[i - ioMonitorData.InputCount][TERM_FNC_COL] = monitorSetupIni.GetIniString(IOMonitorDataCollection.SectionName, tmpDisplayName);
                            }
                        }
                        // NormalFunction
                        int iOutputDataIndex = i - ioMonitorData.InputCount;

                        if (ioMonitorData[i].NomalFunctionCode.ToUpper() == "OPEN") // Function定義値が"OPEN"なら反転有無を条件分け
                        {
                            // Same swap rule as the inputs, driven here only by the 1000 offset.
                            if (!isInvertedFlag)// 非反転
                            {
                                tmp.Rows[iOutputDataIndex][NORMAL_COL] = OPEN; // 通常時OPEN
                            }
                            else // 反転
                            {
                                tmp.Rows[iOutputDataIndex][NORMAL_COL] = CLOSE;  // 通常時CLOSE
                            }
                        }
                        else if (ioMonitorData[i].NomalFunctionCode.ToUpper() == "CLOSE") // Function定義値が"CLOSE"なら反転有無を条件分け
                        {
                            if (!isInvertedFlag) // 非反転
                            {
                                tmp.Rows[iOutputDataIndex][NORMAL_COL] = CLOSE; // 通常時CLOSE
                            }
                            else // 反転
                            {
                                tmp.Rows[iOutputDataIndex][NORMAL_COL] = OPEN;  // 通常時OPEN
                            }
                        }
                        else
                        {
                            int chkNomalFncInt = ReadInverterNumber(ioMonitorData[i].NomalFunctionCode);
                            if (chkNomalFncInt == READNUMBER_ERROR || chkNomalFncInt == READNUMBER_NOFUNC)
                            {
                                tmp.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = ERR_TXT;
                            }
                            else if (chkNomalFncInt >= 1000)
                            {
                                // For outputs, the inversion list is not checked: 1000 or more
                                // gives CLOSE and any other value gives OPEN.
                                tmp.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = CLOSE;
                            }
                            else
                            {
                                tmp.Rows[i - ioMonitorData.InputCount][NORMAL_COL] = OPEN;
                            }
                        }
                    }
                    else if (i < ioMonitorData.InputCount + ioMonitorData.OutputCount + ioMonitorData.InputAnalogCount)
                    {
                        DataTable tmp = dataSet.Tables[INPUT_ANALOG_DS];
                        // Analog input rows start after all digital terminals; with 8 inputs and 6
                        // outputs, entry 16 fills analog input row 2.
                        int iTrimInputIndex = i - ioMonitorData.InputCount - ioMonitorData.OutputCount;  // 一時変数
                        tmp.Rows[iTrimInputIndex][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        if (ioMonitorData[i].DisplayFunction != string.Empty)
                        {
                            int tmpFncInt = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            if (tmpFncInt == READNUMBER_ERROR)
                            {
                                tmp.Rows[iTrimInputIndex][TERM_FNC_COL] = ERR_TXT;
                            }
                            else if (tmpFncInt == READNUMBER_NOFUNC)
                            {
                                tmp.Rows[iTrimInputIndex][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                // Analog input names use the AXValueName key pattern.
                                string tmpDisplayName = string.Format(IOMonitorDataCollection.AXValueName, (ushort)tmpFncInt);
                                tmp.Rows[iTrimInputIndex][TERM_FNC_COL] = monitorSetupIni.GetIniString(IOMonitorDataCollection.SectionName, tmpDisplayName);
                            }
                        }
                        else
                        {
                            tmp.Rows[iTrimInputIndex][TERM_FNC_COL] = string.Empty;
                        }
                        // The unit comes straight from the item definition.
                        tmp.Rows[iTrimInputIndex][UNIT_COL] = ioMonitorData[i].DisplayUnit;  // 単位
                    }
                    else
                    {
                        DataTable tmp = dataSet.Tables[OUTPUT_ANALOG_DS];
                        // Analog output rows start after all digital terminals and all analog
                        // inputs.
                        int iTrimOutputIndex = i - ioMonitorData.InputCount - ioMonitorData.OutputCount - ioMonitorData.InputAnalogCount;  // 一時変数
                        tmp.Rows[iTrimOutputIndex][TERM_NAME_COL] = ioMonitorData[i].DisplayName;
                        if (ioMonitorData[i].DisplayFunction != string.Empty)
                        {
                            int tmpFncInt = ReadInverterNumber(ioMonitorData[i].DisplayFunction);
                            if (tmpFncInt == READNUMBER_ERROR)
                            {
                                tmp.Rows[iTrimOutputIndex][TERM_FNC_COL] = ERR_TXT;
                            }
                            else if (tmpFncInt == READNUMBER_NOFUNC)
                            {
                                tmp.Rows[iTrimOutputIndex][TERM_FNC_COL] = ioMonitorData[i].DisplayFunction;
                            }
                            else
                            {
                                // Analog output names use the AYValueName key pattern.
                                string tmpDisplayName = string.Format(IOMonitorDataCollection.AYValueName, (ushort)tmpFncInt);
                                tmp.Rows[iTrimOutputIndex][TERM_FNC_COL] = monitorSetupIni.GetIniString(IOMonitorDataCollection.SectionName, tmpDisplayName);
                            }
                        }
                        else
                        {
                            tmp.Rows[iTrimOutputIndex][TERM_FNC_COL] = string.Empty;
                        }
                        //アクセスモードを判断する
                        int kisyuCode;
                        // An empty code selects mode 0. A read error, including the no-function
                        // sentinel, falls into the first branch, and any positive value selects
                        // the set-1 unit, function code and format.
                        if (ioMonitorData[i].NomalFunctionCode == string.Empty)
                        {
                            kisyuCode = 0;
                        }
                        else
                        {
                            kisyuCode = ReadInverterNumber(ioMonitorData[i].NomalFunctionCode);
                        }
                        // Both sentinels are -1 or below, so this one test covers both.
                        if (kisyuCode <= READNUMBER_ERROR)
                        {
                            // The unit shows the error text, but polling still falls back to the
                            // set-0 code and format.
                            tmp.Rows[iTrimOutputIndex][UNIT_COL] = ERR_TXT;
                            // 表示単位と通信設定の切り替え
                            ioMonitorData[i].DisplayUnit = ioMonitorData[i].DisplayUnit0;
                            ioMonitorData[i].FunctionCode = ioMonitorData[i].FunctionCode0;
                            ioMonitorData[i].FormatType = ioMonitorData[i].FormatType0;
                        }
                        else if (kisyuCode == 0)
                        {
                            // Mode 0 uses the set-0 unit, function code and format for display and
                            // polling.
                            tmp.Rows[iTrimOutputIndex][UNIT_COL] = ioMonitorData[i].DisplayUnit0;  // 単位
                            // 表示単位と通信設定の切り替え
                            ioMonitorData[i].DisplayUnit = ioMonitorData[i].DisplayUnit0;
                            ioMonitorData[i].FunctionCode = ioMonitorData[i].FunctionCode0;
                            ioMonitorData[i].FormatType = ioMonitorData[i].FormatType0;
                        }
                        else
                        {
                            // Any positive mode switches the unit, the polled code and the format
                            // to set 1, so ReadIOMonitorData reads a different code for this
                            // output.
                            tmp.Rows[iTrimOutputIndex][UNIT_COL] = ioMonitorData[i].DisplayUnit1;  // 単位
                            // 表示単位と通信設定の切り替え
                            ioMonitorData[i].DisplayUnit = ioMonitorData[i].DisplayUnit1;
                            ioMonitorData[i].FunctionCode = ioMonitorData[i].FunctionCode1;
                            ioMonitorData[i].FormatType = ioMonitorData[i].FormatType1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 可変テーブルの設定
        /// </summary>
        /// <param name="gridView">入力端子のデータグリッドビュー</param>
        private void InitDataGridViewAlarmMonitor(DataGridView gridView, string name, int rowcount)
        {
            // Creates the alarm detail table in the new DataSet.
            dataSet.Tables.Add(name);
            DataTable collection = dataSet.Tables[name];
            gridView.DataSource = collection;

            collection.Columns.Clear();
            collection.Columns.Add(new DataColumn(ITEM_COL, typeof(string)));
            collection.Columns.Add(new DataColumn(VALUE_COL, typeof(string)));
            collection.Columns.Add(new DataColumn(UNIT_COL, typeof(string)));
            // Bound again once the columns exist (a grid already shown under Mono adds none otherwise).
            gridView.DataSource = null;
            gridView.DataSource = collection;
            // Iterates alarmGridView directly; the one caller passes alarmGridView as gridView.
            foreach (DataGridViewColumn column in alarmGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Three equal columns for item, value and unit.
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 3;
            }
            // Header and rows share ROW_HIGHT_A.
            gridView.ColumnHeadersHeight = ROW_HIGHT_A;
            gridView.RowTemplate.Height = ROW_HIGHT_A;

            int disprow;

            // Minimum of ROW_MAX_A rows; the same rule applies to the system and operation tables.
            if (rowcount < ROW_MAX_A)
            {
                disprow = ROW_MAX_A;
            }
            else
            {
                disprow = rowcount;
            }
            collection.Rows.Clear();
            for (int i = 0; i < disprow; i++)
            {
                collection.Rows.Add();
            }
        }

        /// <summary>
        /// アラーム履歴ログ一覧の初期化。
        /// </summary>
        /// <param name="gridView">アラームモニタの履歴を表示するデータグリッドビュー</param>
        private void DataGridViewAlarmLog_Initial(DataGridView gridView, string name, int rowcount)
        {
            // Creates the history table that the combo box entries mirror row for row.
            dataSet.Tables.Add(name);
            DataTable collection = dataSet.Tables[name];
            gridView.DataSource = collection;

            collection.Columns.Clear();
            collection.Columns.Add(new DataColumn(LOG_COL, typeof(string)));
            collection.Columns.Add(new DataColumn(ALARM_COL, typeof(string)));
            // Bound again once the columns exist (a grid already shown under Mono adds none otherwise).
            gridView.DataSource = null;
            gridView.DataSource = collection;
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Two columns split the width less the scrollbar and a 3-pixel margin.
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 3) / 2;
            }
            // With fewer than 9 rows no scrollbar appears, so its width is given to the alarm
            // column.
            if (rowcount < 9)  // 9は表示行数（スクロールバー出現境界行数）
            {
                gridView.Columns[ALARM_COL].Width += SystemInformation.VerticalScrollBarWidth;
            }

            gridView.ColumnHeadersHeight = ROW_HIGHT_A;
            gridView.RowTemplate.Height = ROW_HIGHT_A;

            // Exactly one row per history entry, with no minimum, so row i always matches combo
            // index i.
            collection.Rows.Clear();
            for (int i = 0; i < rowcount; i++)
            {
                collection.Rows.Add();
                if (i == 0)
                {
                    // Column 0 holds the label; column 1 gets the code from
                    // RefleshAlartDataGridView.
                    collection.Rows[i][0] = Properties.Resources.Str_LatestAlarm;
                }
                else if (i == 1)
                {
                    collection.Rows[i][0] = Properties.Resources.Str_LastAlarm;
                }
                else if (i.ToString()[0] == '1' || ((i % MAX_OPE_CNT) == 0) || ((i % MAX_OPE_CNT) > 3))
                {
                    collection.Rows[i][0] = string.Format(Properties.Resources.Str_Last4thAlarm, i);
                }
                else if ((i % MAX_OPE_CNT) == 1)
                {
                    collection.Rows[i][0] = string.Format(Properties.Resources.Str_Last1stAlarm, i);
                }
                else if ((i % MAX_OPE_CNT) == 2)
                {
                    collection.Rows[i][0] = string.Format(Properties.Resources.Str_Last2ndAlarm, i);
                }
                else if ((i % MAX_OPE_CNT) == 3)
                {
                    collection.Rows[i][0] = string.Format(Properties.Resources.Str_Last3rdAlarm, i);
                }
            }
        }

        /// <summary>
        /// アラームの表示設定を読み込む
        /// </summary>
        private void SetAlarmMonitoritem()
        {
            // Names and units are fixed per row; RefleshAlartDataGridView fills only the value
            // column on each tick.
            DataTable tmp = dataSet.Tables[ALT_DS];
            for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
            {
                tmp.Rows[i][ITEM_COL] = alarmMonitorData.GetItemName(i);
                tmp.Rows[i][UNIT_COL] = alarmMonitorData.GetUnit(i);
            }
        }

        /// <summary>
        /// システムモニタデータテーブルの初期化
        /// </summary>
        /// <param name="gridView">システムモニタのデータグリッドビュー</param>
        private void InitSystemDataGridView(DataGridView gridView, string name, int rowcount)
        {
            // Creates the system or maintenance table, depending on the name passed.
            dataSet.Tables.Add(name);
            DataTable collection = dataSet.Tables[name];
            gridView.DataSource = collection;

            collection.Columns.Clear();
            collection.Columns.Add(new DataColumn(ITEM_COL, typeof(string)));
            collection.Columns.Add(new DataColumn(VALUE_COL, typeof(string)));
            // Bound again once the columns exist (a grid already shown under Mono adds none otherwise).
            gridView.DataSource = null;
            gridView.DataSource = collection;
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Two equal columns for item and value.
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 2;
            }
            gridView.ColumnHeadersHeight = ROW_HIGHT_A;
            gridView.RowTemplate.Height = ROW_HIGHT_A;

            // Old rows are removed before the padded set is added.
            collection.Rows.Clear();
            int disprow;

            if (rowcount < ROW_MAX_A)
            {
                disprow = ROW_MAX_A;
            }
            else
            {
                disprow = rowcount;
            }
            for (int i = 0; i < disprow; i++)
            {
                collection.Rows.Add();
            }
        }

        /// <summary>
        /// システムモニタの表設定を設定する
        /// </summary>
        /// <param name="data">データ</param>
        private void SetSystemMonitorItem(SystemMonitorDataCollection data)
        {
            // The collection holds system items first, then maintenance items; with 12 system
            // items, entry 14 names maintenance row 2.
            for (int i = 0; i < data.Count; i++)
            {
                if (i < data.SystemItemCount)
                {
                    dataSet.Tables[SYS_DS].Rows[i][ITEM_COL] = data[i].DisplayName;
                }
                else
                {
                    dataSet.Tables[MNT_DS].Rows[i - data.SystemItemCount][ITEM_COL] = data[i].DisplayName;
                }
            }
            if (data.IsSerialDisplay == true)
            {
                // The serial label goes in the row right after the system items;
                // InitSystemDataGridView provides at least ROW_MAX_A rows.
                dataSet.Tables[SYS_DS].Rows[data.SystemItemCount][ITEM_COL] = (object)data.SerialDisplay;
            }
        }

        /// <summary>
        /// 運転モニタデータテーブルの初期化
        /// </summary>
        /// <param name="gridView">運転モニタのデータグリッドビュー</param>
        private void InitOperationDataGridView(DataGridView gridView, string name, int rowcount)
        {
            // The DataTableCollection indexer returns null for an unknown name, which the check
            // below relies on.
            DataTable collection = dataSet.Tables[name];
            // This table can already exist after a layout reload, so it is reused instead of added
            // a second time.
            if (collection == null)
            {
                dataSet.Tables.Add(name);
                collection = dataSet.Tables[name];
            }
            // Bound first, and bound again once the columns are rebuilt.
            gridView.DataSource = collection;

            collection.Columns.Clear();
            collection.Columns.Add(new DataColumn(ITEM_COL, typeof(string)));
            collection.Columns.Add(new DataColumn(VALUE_COL, typeof(string)));
            // Bound again once the columns exist (a grid already shown under Mono adds none otherwise).
            gridView.DataSource = null;
            gridView.DataSource = collection;
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = (gridView.ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4) / 2;
            }
            gridView.ColumnHeadersHeight = ROW_HIGHT_A;
            gridView.RowTemplate.Height = ROW_HIGHT_A;

            collection.Rows.Clear();
            int disprow;

            // Padded to at least ROW_MAX_A rows, like the alarm and system tables.
            if (rowcount < ROW_MAX_A)
            {
                disprow = ROW_MAX_A;
            }
            else
            {
                disprow = rowcount;
            }
            for (int i = 0; i < disprow; i++)
            {
                collection.Rows.Add();
            }
        }

        /// <summary>
        /// 運転モニタの表設定を設定する
        /// </summary>
        private void SetOperationMonitorItem()
        {
            // Re-reads the operation layout, which sets the item count and order used below.
            SetDisplayOperationItem();
            DataTable tmp = dataSet.Tables[OPE_DS];
            // Rows beyond the configured items are blanked, so a shorter layout does not leave old
            // names and values.
            for (int i = 0; i < tmp.Rows.Count; i++)
            {
                if (i < operationMonitorData.OperationItemCount)
                {
                    // Only names are written here; values come from operationBuffer on each tick.
                    tmp.Rows[i][ITEM_COL] = operationMonitorData[i].DisplayName;
                }
                else
                {
                    tmp.Rows[i][ITEM_COL] = "";
                    tmp.Rows[i][VALUE_COL] = "";
                }
            }
        }

        /// <summary>
        /// インバータの選択リストを作成する
        /// </summary>
        unsafe private void InitInverterList()
        {
            // A failure to list drives shows a warning and leaves the combo box empty.
            try
            {
                // 接続インバータリストを取得
                string[] strInverterList = API.GetConnectionInverterList();
                // 接続インバータリストをインバータ選択肢に設定
                comboBox_INV_Target.Items.AddRange(strInverterList);
            }
            catch
            {
                // Warns that no target drive was found.
                Common.dispWarning(Properties.Resources.WarnMsg_TargetInverterNotFound);
            }
            int retTarget = -1;
            // The connection number returned here is not used later in this method; the selection
            // always starts at index 0.
            Loader_Func_ConnectionNo_Get(&retTarget);
            // Setting the index raises comboBox_INV_Target_SelectedIndexChanged; invSelectedIndex
            // is still 0, so that handler switches the target and returns early.
            comboBox_INV_Target.SelectedIndex = 0;
            // Reads the station number for the first drive before the constructor's model check.
            kyoku = PrdAdaptor.ReadKyoku();
        }

        /// <summary>
        /// 入出力端子監視を行う
        /// </summary>
        private bool ReadIOMonitorData()
        {
            string[] functionCodeReq;
            string[] functionResponse;
            // Set once any block comes back all-error, and returned to the worker, which then
            // treats the drive as lost.
            bool allError = false;

            //入力端子
            if (ioMonitorData.InputCount > 0)
            {
                // Duplicate function codes are requested once, because several terminals can read
                // different bits of the same word.
                List<string> buffArray = new List<string>();
                //1.要求分のデータを作成
                for (int i = 0; i < ioMonitorData.InputCount; i++)
                {
                    // An input with no function code gets NONE_TXT and is not requested.
                    if (ioMonitorData[i].FunctionCode == "")
                    {
                        inputBuffer[i] = NONE_TXT;
                    }
                    else if (buffArray.Contains(ioMonitorData[i].FunctionCode) == false)
                    {
                        buffArray.Add(ioMonitorData[i].FunctionCode);
                    }
                }
                // Holds each distinct code once, in first-seen order.
                functionCodeReq = buffArray.ToArray();

                //2.要求
                try
                {
                    // The request count equals the number of distinct codes.
                    functionResponse = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)functionCodeReq.Length, functionCodeReq);
                }
                catch
                {
                    // A failed request is shown as NONE_TXT, not as ERR_TXT, so it does not count
                    // toward the all-error disconnect.
                    functionResponse = new string[functionCodeReq.Length];
                    for (int i = 0; i < functionResponse.Length; i++)
                    {
                        functionResponse[i] = NONE_TXT;
                    }
                }

                //3.振分け
                for (int i = 0; i < ioMonitorData.InputCount; i++)
                {
                    // Every terminal scans all responses for its own code, so a shared code fills
                    // each terminal that uses it.
                    for (int j = 0; j < functionCodeReq.Length; j++)
                    {
                        if (functionCodeReq[j] == ioMonitorData[i].FunctionCode)
                        {
                            // A good response is a 16-bit word, and the terminal state is the bit
                            // at ReferenceBitPositon. For example, word 0x0005 at position 2 is 1,
                            // which shows CLOSE, while position 1 is 0, which shows OPEN.
                            if (functionResponse[j] != ERR_TXT && functionResponse[j] != NONE_TXT)
                            {
                                if (((((System.Convert.ToUInt16(functionResponse[j]))
                                    >> ioMonitorData[i].ReferenceBitPositon)) & 1) == 1)
                                {
                                    inputBuffer[i] = CLOSE;
                                }
                                else
                                {
                                    inputBuffer[i] = OPEN;
                                }
                            }
                            else
                            {
                                // Error and no-data texts are copied as they are.
                                inputBuffer[i] = functionResponse[j];
                            }
                        }
                    }
                }
                // All-error on the inputs makes the later output and analog reads skip the device
                // and mark every slot ERR_TXT.
                if (IsListAllError(functionResponse)==true)
                {
                    allError = true;
                }
                // Returns early when the UI has stopped polling, so a waiting UI action is not
                // held up by the remaining reads.
                if (isTimerRun == false)
                {
                    return allError;
                }
            }



            //出力端子
            if (ioMonitorData.OutputCount > 0)
            {
                // Output terminals follow the inputs in ioMonitorData, so entry i + InputCount is
                // output row i.
                int trimOutIndex = ioMonitorData.InputCount;
                List<string> buffArray = new List<string>();
                //1.要求分のデータを作成
                for (int i = 0; i < ioMonitorData.OutputCount; i++)
                {
                    // Output entry i of the layout is ioMonitorData entry i + InputCount.
                    if (ioMonitorData[i + trimOutIndex].FunctionCode == "")
                    {
                        outputBuffer[i] = NONE_TXT;
                    }
                    else if (buffArray.Contains(ioMonitorData[i + trimOutIndex].FunctionCode) == false)
                    {
                        buffArray.Add(ioMonitorData[i + trimOutIndex].FunctionCode);
                    }
                }
                functionCodeReq = buffArray.ToArray();

                // Once the inputs were all-error, the outputs get ERR_TXT without another request
                // to the drive.
                if (allError == true)
                {
                    functionResponse = CreateAllErrData(functionCodeReq);
                }
                else
                {
                    //2.要求
                    try
                    {
                        functionResponse = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)functionCodeReq.Length, functionCodeReq);
                    }
                    catch
                    {
                        functionResponse = new string[functionCodeReq.Length];
                        for (int i = 0; i < functionResponse.Length; i++)
                        {
                            functionResponse[i] = NONE_TXT;
                        }
                    }
                }
                //3.振分け
                for (int i = 0; i < ioMonitorData.OutputCount; i++)
                {
                    for (int j = 0; j < functionCodeReq.Length; j++)
                    {
                        if (functionCodeReq[j] == ioMonitorData[i + trimOutIndex].FunctionCode)
                        {
                            if (functionResponse[j] != ERR_TXT && functionResponse[j] != NONE_TXT)
                            {
                                if (((((System.Convert.ToUInt16(functionResponse[j]))
                                    >> ioMonitorData[i + trimOutIndex].ReferenceBitPositon)) & 1) == 1)
                                {
                                    outputBuffer[i] = CLOSE;
                                }
                                else
                                {
                                    outputBuffer[i] = OPEN;
                                }
                            }
                            else
                            {
                                // Error and no-data texts are copied as they are.
                                outputBuffer[i] = functionResponse[j];
                            }
                        }
                    }
                }
                // Either block being all-error marks the whole read as failed.
                if (IsListAllError(functionResponse) == true)
                {
                    allError = true;
                }
                if (isTimerRun == false)
                {
                    return allError;
                }
            }

            int maxPrdReadCnt = MAX_OPE_CNT;  // PRD一回取得限度数
            //アナログ信号
            int trimInOutIndex = (ioMonitorData.InputCount + ioMonitorData.OutputCount);                           // 接点入出力の合計数
            // Analog inputs and outputs are requested together in one sequence, inputs first.
            int trimAnalogCount = (ioMonitorData.InputAnalogCount + ioMonitorData.OutputAnalogCount);              // アナログ入出力の合計数
            // Analog items are requested in chunks of at most MAX_OPE_CNT codes per read. For
            // example, 7 analog inputs plus 16 analog outputs make 23 items, which gives 3 loops
            // of 10, 10 and 3.
            int readCycleLoops = trimAnalogCount / MAX_OPE_CNT;             // ループ回数
            if (trimAnalogCount % MAX_OPE_CNT != 0){ readCycleLoops++; }   // 割り切れないならループ回数を足す。
            for (int j = 0; j < readCycleLoops; j++)
            {
                // Only the last chunk can be short. With 23 items the last chunk size is 23 % 10 =
                // 3; when the total divides evenly, every chunk is full.
                if ((j == (readCycleLoops - 1)) && (trimAnalogCount % MAX_OPE_CNT != 0))
                {
                    maxPrdReadCnt = (short)(trimAnalogCount % MAX_OPE_CNT);
                }
                else{
                    maxPrdReadCnt = MAX_OPE_CNT;
                }
                List<string> buffArray = new List<string>();
                //1.要求分のデータを作成
                for (int i = 0; (i < maxPrdReadCnt) && ((i + (j * MAX_OPE_CNT)) < trimAnalogCount); i++)
                {
                    // 機能コードが空の場合は要求しない
                    if (ioMonitorData[i + (j * MAX_OPE_CNT) + trimInOutIndex].FunctionCode != string.Empty)
                    {
                        buffArray.Add(ioMonitorData[i + (j * MAX_OPE_CNT) + trimInOutIndex].FunctionCode);
                    }
                }
                // The request count is the number of non-empty codes in this chunk.
                int reqCnt = buffArray.Count;   // 設定値取得要求カウント格納用。 
                functionCodeReq = buffArray.ToArray();

                // Presized so that the catch below has an array of the request length to fill with
                // NONE_TXT.
                functionResponse = new string[reqCnt];
                //2.要求
                try
                {
                    if (allError == true)
                    {
                        // After an earlier all-error block, the analog items get ERR_TXT without a
                        // device read.
                        functionResponse = CreateAllErrData(functionCodeReq);
                    }
                    else
                    {
                        functionResponse = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)reqCnt, functionCodeReq);
                    }
                }
                catch
                {
                    for (int i = 0; i < functionResponse.Length; i++)
                    {
                        functionResponse[i] = NONE_TXT;
                    }
                }

                //3.振分け
                int repairingJ = 0;                                     // 応答データの参照位置
                for (int i = 0; (i < maxPrdReadCnt) && ((i + (j * MAX_OPE_CNT)) < trimAnalogCount); i++)
                {
                    // An empty code is never in buffArray, so items without a code always get
                    // NONE_TXT and do not advance the response position.
                    if (buffArray.Contains(ioMonitorData[i + (j * MAX_OPE_CNT) + trimInOutIndex].FunctionCode) == false)
                    {
                        // Items in this chunk are split between the two analog buffers by their
                        // position. An index below InputAnalogCount goes to the input buffer;
                        // anything after it is shifted down by InputAnalogCount into the output
                        // buffer.
                        if ((i + (j * MAX_OPE_CNT)) < ioMonitorData.InputAnalogCount)
                        {
                            inputAnalogBuffer[i + (j * MAX_OPE_CNT)] = NONE_TXT;
                        }
                        else
                        {
                            outputAnalogBuffer[i + (j * MAX_OPE_CNT) - ioMonitorData.InputAnalogCount] = NONE_TXT;
                        }
                    }
                    else
                    {
                        // Error and no-data texts go straight into the buffer.
                        if ((functionResponse[repairingJ] == NONE_TXT) || (functionResponse[repairingJ] == ERR_TXT))
                        {
                            if ((i + (j * MAX_OPE_CNT)) < ioMonitorData.InputAnalogCount)
                            {
                                inputAnalogBuffer[i + (j * MAX_OPE_CNT)] = functionResponse[repairingJ];
                            }
                            else
                            {
                                outputAnalogBuffer[i + (j * MAX_OPE_CNT) - ioMonitorData.InputAnalogCount] = functionResponse[repairingJ];
                            }
                        }
                        else if (functionResponse[repairingJ] != "")
                        {
                            IOMonitorData data = ioMonitorData[i + (j * MAX_OPE_CNT) + trimInOutIndex];
                            // Uses the item's format type; for analog outputs that is the set
                            // chosen in SetIOMonitorItem.
                            string str = FormatInverterData(functionResponse[repairingJ], data.FormatType);
                            if ((i + (j * MAX_OPE_CNT)) < ioMonitorData.InputAnalogCount)
                            {
                                inputAnalogBuffer[i + (j * MAX_OPE_CNT)] = str;
                            }
                            else
                            {
                                outputAnalogBuffer[i + (j * MAX_OPE_CNT) - ioMonitorData.InputAnalogCount] = str;
                            }
                        }
                        // Advances only for requested items, keeping response j matched to the
                        // j-th requested item.
                        repairingJ++;    // 応答データの参照位置を進める
                    }
                }
            }
            return allError;
        }

        /// <summary>
        /// システムモニタの情報の取得
        /// </summary>
        private bool ReadSystemMonitorData()
        {
            string[] functionCodes;
            string[] functionResult;
            bool isTimeoutOccur = false;

            int maxPrdReadCnt = MAX_OPE_CNT;  // PRD一回取得限度数
            // For example, 23 system items give 3 chunks of 10, 10 and 3.
            int cycleLoops = systemMonitorData.SystemItemCount / MAX_OPE_CNT;   // PRD一回取得限度数ごとのループ回数
            if (systemMonitorData.SystemItemCount % MAX_OPE_CNT != 0) { cycleLoops++; }
    	    // Parameters for the head-code lookup below, reloaded from file for each chunk.
    	    TrialRunKisyu aTrialRunParameter;
            // A local that hides the aKisyu field; it holds the full model word read for this
            // chunk.
            ushort aKisyu;
            ushort aTmpValue;
	        // システムモニタ表示ループ
            for (int j = 0; j < cycleLoops; j++)
            {
                if ((j == (cycleLoops - 1)) && (systemMonitorData.SystemItemCount % MAX_OPE_CNT != 0))
                {
                    maxPrdReadCnt = (short)(systemMonitorData.SystemItemCount % MAX_OPE_CNT);
                }
                else
                {
                    maxPrdReadCnt = MAX_OPE_CNT;
                }
                // Arrays sized to this chunk; each slot receives the item's code, which may be
                // empty.
                functionCodes = new string[maxPrdReadCnt];
                functionResult = new string[maxPrdReadCnt];
                for (int i = 0; i < maxPrdReadCnt && (i + j * MAX_OPE_CNT) < systemMonitorData.SystemItemCount; i++)
                {
                    functionCodes[i] = systemMonitorData[i + j * MAX_OPE_CNT].Function;
                }
                // ReadFuncCodeList gives "" for items with an empty code, and ERR_TXT for all
                // slots once a timeout occurred earlier in this pass.
                functionResult = ReadFuncCodeList(functionCodes, isTimeoutOccur);
                //モデル名の読み出し
                aTrialRunParameter = new TrialRunKisyu();
                aTrialRunParameter.readFromFile();
                aKisyu = 0;
                aTmpValue = 0;
                // The head code value decides whether kW/HP switching applies to the items in this
                // chunk. If it could not be read, the kW/HP branch below is never taken.
                bool bHeadCodeValue = GetFuncCodeValue(functionCodes, functionResult, aTrialRunParameter.FuncNo, out aKisyu);
                byte aHeadValue = 0;
                byte aKisyuValue = 0;
                // Upper nibble and next nibble of the model word. For example, aKisyu 0x3200 gives
                // head 3 and kisyu 2.
                aHeadValue = (byte)((aKisyu >> 12) & 0x0F);
                aKisyuValue = (byte)((aKisyu >> 8) & 0x0F);
                // Reads the optional value for this model. If the code is not in this chunk,
                // GetFuncCodeValue reads it from the drive directly.
                GetFuncCodeValue(functionCodes, functionResult, API.GetOptionalFuncCodeType(aHeadValue, aKisyuValue), out aTmpValue);
                ushort aUsDriveOption = 0;
                // For example, head 3 and kisyu 2 give the key KISYUID_FUNCCODE32.
                string key = string.Format(INI_KISYUID_KEY, aHeadValue, aKisyuValue);
                CIniReadCustom cini = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                // The code named by that XLoader.ini key supplies the drive option passed to the
                // conversion below.
                GetFuncCodeValue(functionCodes, functionResult, cini.GetIniString(INI_OPTIONAL_SECTION, key), out aUsDriveOption);
                if (true == bHeadCodeValue)
                {
                    // The conversion runs only when the head code was read; otherwise aTmpValue
                    // stays as read.
                    aTmpValue = PrdAdaptor.ConvertInverterKisyuCodeToApply(aKisyu, aTmpValue, aUsDriveOption);
                }

                for (int i = 0; i < maxPrdReadCnt && (i + (j * MAX_OPE_CNT)) < systemMonitorData.SystemItemCount; i++)
                {
                    // An empty result means the item had no code, and the slot gets NONE_TXT
                    // below.
                    if (functionResult[i] != "")
                    {
                        SystemMonitorData tempData = systemMonitorData[i + j * MAX_OPE_CNT];
                        string tempStr = "";
                        if (tempData.Function == "")
                        {
                            tempStr = NONE_TXT;
                        }
                        else if (functionResult[i] == ERR_TXT)
                        {
                            // A read error shows ERR_TXT regardless of the item's format.
                            tempStr = ERR_TXT;
                        }
                        else if (tempData.FormatType.Equals("17"))
                        {
                            // The model text is read once and then reused from gStrModel and
                            // gStrSerial until gModelRead is cleared. The worker clears it
                            // whenever a tab other than the system tab is polled, so returning to
                            // this tab reads it again.
                            if (gModelRead == false)
                            {
                                if (systemMonitorData.IsSerialDisplay == true)
                                {
                                    // Entry 0 is the model text and entry 1 the serial number.
                                    string[] serial_model = PrdAdaptor.GetModelSerialCode(kyoku);
                                    gStrModel = serial_model[0];
                                    tempStr = serial_model[0];
                                    gStrSerial = serial_model[1];

                                    // When a serial number is shown, it goes in the extra last
                                    // slot of systemBuffer. That slot is sized SystemItemCount + 1
                                    // in InitDataGridViews.
                                    systemBuffer[systemBuffer.Length - 1] = serial_model[1];
                                }
                                else
                                {
                                    ushort R_ushort_Model = 0;
                                    //機種名は装置側の機能コード値から編集
                                    tempStr = GetInvTypeDisplay(functionCodes, functionResult, ref R_ushort_Model);
                                    gStrModel = tempStr;
                                }
                                gModelRead = true;
                            }
                            else
                            {
                                // The cached text is reused, and the cached serial is written back
                                // to the extra slot.
                                tempStr = gStrModel;
                                systemBuffer[systemBuffer.Length - 1] = gStrSerial;
                            }
                        }
                        else if (true == bHeadCodeValue && WrapFuncCode.IsKwHpTriggerCode((int)aTmpValue, tempData.Function))
                        {
                            // Shows the unit text chosen by the kW/HP switch for this value.
                            tempStr = GetKwHpSwitchCodeValue(aTmpValue, tempData.Function, ushort.Parse(functionResult[i]));
                        }
                        else if (tempData.ListType != null && !tempData.ListType.Equals(""))
                        {
                            try
                            {
                                // The list type selects a list in DispList, and the value (after
                                // masking) selects an entry in that list.
                                ushort type = ushort.Parse(tempData.ListType);
                                ushort number = ushort.Parse(functionResult[i]);
                                ushort mask;
                                if (tempData.ListDataMask == null || tempData.ListDataMask.Equals(""))
                                {
                                    mask = 0;
                                }
                                else
                                {
                                    // A mask may be written in hex with a leading "0x" or in
                                    // decimal. An empty mask means the raw value is used as the
                                    // list index.
                                    if (tempData.ListDataMask.IndexOf("0x") == 0)
                                    {
                                        mask = ushort.Parse(tempData.ListDataMask.Substring(2), NumberStyles.AllowHexSpecifier);
                                    }
                                    else
                                    {
                                        mask = ushort.Parse(tempData.ListDataMask);
                                    }
                                    // Keeps only the masked bits and shifts them down to bit 0.
                                    // For example, mask 0x0030 and value 0x0025 give 0x0020, and
                                    // after four shifts the index is 2. A zero mask is skipped,
                                    // because the shift loop would never end.
                                    if (mask != 0)
                                    {
                                        number &= mask;
                                        while ((mask & 0x1) == 0)
                                        {
                                            mask >>= 1;
                                            number >>= 1;
                                        }
                                    }
                                }
                                // The fallback text stays when the list type or the index falls
                                // outside the loaded display lists.
                                tempStr = "[FormatErr]";
                                if (type < systemMonitorData.DispList.Count)
                                {
                                    if (number < systemMonitorData.DispList[type].Count)
                                    {
                                        tempStr = systemMonitorData.DispList[type][number];
                                    }
                                }
                            }
                            catch
                            {
                                // Any parse failure of the type, the value or the mask gives
                                // ERR_TXT.
                                tempStr = ERR_TXT;
                            }
                        }
                        else
                        {
                            // Items with no special handling are formatted by their format type.
                            tempStr = FormatInverterData(functionResult[i], tempData.FormatType);
                        }
                        systemBuffer[i + j * MAX_OPE_CNT] = tempStr;
                    }
                    else
                    {
                        // Items with no code show NONE_TXT.
                        systemBuffer[i + j * MAX_OPE_CNT] = NONE_TXT;
                    }
                }
                // A chunk answered entirely with ERR_TXT marks a timeout. The later reads in this
                // pass then use ReadFuncCodeList's all-error path and do not touch the drive.
                if (IsListAllError(functionResult) == true)
                {
                    isTimeoutOccur = true;
                }
                // Returns before the maintenance items when polling has been paused.
                if (isTimerRun == false)
                {
                    return isTimeoutOccur;
                }
            }

            // 保守モニタ表示ループ
            maxPrdReadCnt = MAX_OPE_CNT;  // PRD一回取得限度数
            // Maintenance items are chunked the same way.
            cycleLoops = systemMonitorData.MaintenanceItemCount / MAX_OPE_CNT;   // PRD一回取得限度数ごとのループ回数
            if (systemMonitorData.MaintenanceItemCount % MAX_OPE_CNT != 0) { cycleLoops++; }
            for (int j = 0; j < cycleLoops; j++)
            {
                if ((j == (cycleLoops - 1)) && (systemMonitorData.MaintenanceItemCount % MAX_OPE_CNT != 0))
                {
                    maxPrdReadCnt = (short)(systemMonitorData.MaintenanceItemCount % MAX_OPE_CNT);
                }
                else
                {
                    maxPrdReadCnt = MAX_OPE_CNT;
                }
                functionCodes = new string[maxPrdReadCnt];
                functionResult = new string[maxPrdReadCnt];
                for (int i = 0; i < maxPrdReadCnt && (i + j * MAX_OPE_CNT) < systemMonitorData.MaintenanceItemCount; i++)
                {
                    // Maintenance entries follow the system entries in the collection.
                    functionCodes[i] = systemMonitorData[i + j * MAX_OPE_CNT + systemMonitorData.SystemItemCount].Function;
                }
                // Passing isTimeoutOccur means a timeout in the system items turns every
                // maintenance slot into ERR_TXT without a device read.
                functionResult = ReadFuncCodeList(functionCodes, isTimeoutOccur);
                // This loop has no early return for a pause, so it finishes all maintenance chunks
                // once it starts.
                for (int i = 0; i < maxPrdReadCnt && (i + j * MAX_OPE_CNT) < systemMonitorData.MaintenanceItemCount; i++)
                {
                    // Items with no code, and failed requests, show NONE_TXT.
                    if (functionResult[i] == "" || functionResult[i] == NONE_TXT)
                    {
                        maintenanceBuffer[i + j * MAX_OPE_CNT] = NONE_TXT;
                    }
                    else if (functionResult[i] == ERR_TXT)
                    {
                        maintenanceBuffer[i + j * MAX_OPE_CNT] = ERR_TXT;
                    }
                    else
                    {
                        SystemMonitorData tempData = systemMonitorData[i + j * MAX_OPE_CNT + systemMonitorData.SystemItemCount];
                        string tempStr = FormatInverterData(functionResult[i], tempData.FormatType);
                        maintenanceBuffer[i + j * MAX_OPE_CNT] = tempStr;
                    }
                }
            }
            return isTimeoutOccur;
        }
        /// <summary>
        /// Looks up strFuncCode in the codes already read this cycle and parses its answer. If the
        /// code is not in the list, it is read from the drive directly. Returns false and leaves
        /// usValue 0 when parsing or the read fails.
        /// </summary>
        private bool GetFuncCodeValue(string[] str,string[] rst ,string strFuncCode,out ushort usValue)
        {
            bool bRet = false;
            usValue = 0x0000;
            bool bFind = false;
            int indexFound = -1;
            // The search stops at the shorter of the two arrays.
            for (indexFound = 0; (indexFound < str.Length) && (indexFound < rst.Length); indexFound++)
            {
                if (true == strFuncCode.Equals(str[indexFound]))
                {
                    bFind = true;
                    break;
                }
            }
            // indexFound stops at the first match, so if a code appears twice, the first answer
            // wins.
            if (false != bFind && indexFound < str.Length && indexFound < rst.Length)
            {
                try
                {
                    // A match whose result is not a valid ushort, such as ERR_TXT, leaves usValue
                    // 0 and returns false.
                    usValue = ushort.Parse(rst[indexFound]);
                    bRet = true;
                }
                catch { }
            }
            else
            {
                try
                {
                    // Not found in this cycle's codes, so the code is read from the drive on its
                    // own.
                    usValue = PrdAdaptor.ReadFuncCode(kyoku, strFuncCode);
                    bRet = true;
                }
                catch { }
            }
            return bRet;
        }
        /// <summary>
        /// Returns the display text from WrapFuncCode.GetKwHpDisplayUnit, or ERR_TXT when that call
        /// reports failure.
        /// </summary>
        private string GetKwHpSwitchCodeValue(ushort usKisyu, string strFuncCode, ushort usValue)
        {
            string strRet = ERR_TXT;
            string unitDisplay = string.Empty;
            if (WrapFuncCode.GetKwHpDisplayUnit((int)usKisyu, strFuncCode, usValue, ref unitDisplay))
            {
                strRet = unitDisplay;
            }
            return strRet;
        }
        /// <summary>
        /// Builds the model display name from the model, capacity, initial-setting, optional and
        /// option values. Each value is looked up in the given code and result arrays or read from
        /// the drive, and usModel returns the raw model word.
        /// </summary>
        private string GetInvTypeDisplay(string[] str, string[] rst ,ref ushort usModel)
        {
            usModel = 0x0000;
            ushort usCapacity = 0x0000;
            ushort usInitSetting = 0x0000;
            ushort usUsDrive = 0x0000;

            // usModel is written even when the lookup fails; it is then 0.
            GetFuncCodeValue(str, rst, WrapInvTypeDisplay.GetModelFuncCode(), out usModel);
            GetFuncCodeValue(str, rst, WrapInvTypeDisplay.GetCapacityFuncCode(), out usCapacity);
            GetFuncCodeValue(str, rst, WrapInvTypeDisplay.GetInitSetValFuncCode(), out usInitSetting);
            int iKisyu = 0;
            int iGen = 0;
            ushort aTmpValue = 0;
            // Same bit layout as in GetInverterName. These two nibbles select the optional
            // function code and the XLoader.ini key KISYUID_FUNCCODE{kisyu:X}{gen:X}; for example,
            // kisyu 3 and gen 2 give the key suffix 32.
            iKisyu = (byte)((usModel >> 12) & 0x0F);
            iGen = (byte)((usModel >> 8) & 0x0F);
            GetFuncCodeValue(str, rst, API.GetOptionalFuncCodeType(iKisyu, iGen), out aTmpValue);
            string key = string.Format(INI_KISYUID_KEY, iKisyu, iGen);
            CIniReadCustom cini = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // An option code named by XLoader.ini for this model is read the same way.
            GetFuncCodeValue(str, rst, cini.GetIniString(INI_OPTIONAL_SECTION, key), out usUsDrive);
            //機種名を機能コード値から組み立てる
            return PrdAdaptor.CreateInverterTypeName(usModel, usCapacity, usInitSetting, aTmpValue, usUsDrive);
        }

        /// <summary>
        /// アラームモニタの情報の取得
        /// </summary>
        private bool ReadAlarmMonitorData()
        {
            string str_all;
            bool isTimeoutOccur = false;
            bool isSuspended = false;

            // History slot 0 holds the latest alarm; it drives the status text box whatever entry
            // is selected in the combo box.
            AlarmMonitorData data = alarmMonitorData.HistoryCode[0];
            // The first history slot is read on every poll to update the status text box.
            str_all = ReadInverterData(data.FunctionCode, data.FormatType);
            if (str_all == NONE_TXT)
            {
                // NONE_TXT means there is no latest alarm, so the status box shows the no-alarm
                // text.
                alarmNewBuffer = NON_ALARM;
            }
            else
            {
                if (str_all == ERR_TXT)
                {
                    isTimeoutOccur = true;
                }
                alarmNewBuffer = str_all;
            }
            // A snapshot of the combo index, so the whole poll uses one entry even if the user
            // changes it meanwhile.
            int selectedIndex = selectedAlarmConboIndex;


            // A selection index past the history list is treated as having no data.
            if (selectedIndex < alarmMonitorData.HistoryCode.Count)
            {
                AlarmMonitorData data2 = alarmMonitorData.HistoryCode[selectedIndex];
                // A timeout on the latest alarm skips the read of the selected entry.
                if (isTimeoutOccur == true)
                {
                    str_all = ERR_TXT;
                }
                else
                {
                    str_all = ReadInverterData(data2.FunctionCode, data2.FormatType);
                }
            }
            else
            {
                str_all = NONE_TXT;
            }
            // With no alarm data, every row shows the first format entry instead of per-item
            // values.
            if (str_all == NONE_TXT)
            {
                // Every detail row shows the first format entry when the selected entry has no
                // data.
                for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
                {
                    alarmBuffer[i] = (string)alarmMonitorData.Format[0];
                }
            }
            else
            {
                if (str_all == ERR_TXT)
                {
                    // 履歴のアラームコードが無い場合は通信タイムアウトとして扱わない
                    if (gLogAlarmCode != null && gLogAlarmCode[selectedAlarmConboIndex] == NONE_TXT)
                    {
                        // A history slot known to be empty explains the error, so the detail rows
                        // show NONE_TXT instead of triggering a disconnect.
                        isSuspended = true;
                    }
                    else
                    {
                        isTimeoutOccur = true;
                    }
                }

                if (isSuspended == false)
                {
                    int maxPrdReadCnt = MAX_OPE_CNT;  // PRD一回取得限度数
                    int cycleLoops = alarmMonitorData.DisplayCount / MAX_OPE_CNT;  // PRD一回取得限度数
                    if (alarmMonitorData.DisplayCount % MAX_OPE_CNT != 0) { cycleLoops++; }
                    // Detail items of the selected entry are read in chunks of MAX_OPE_CNT.
                    for (int j = 0; j < cycleLoops; j++)
                    {
                        if ((j == (cycleLoops - 1)) && (alarmMonitorData.DisplayCount % MAX_OPE_CNT != 0))
                        {
                            maxPrdReadCnt = (short)(alarmMonitorData.DisplayCount % MAX_OPE_CNT);
                        }
                        else
                        {
                            maxPrdReadCnt = MAX_OPE_CNT;
                        }
                        List<string> tmps = new List<string>();
                        for (int i = 0; i < maxPrdReadCnt && (i + j * MAX_OPE_CNT) < alarmMonitorData.DisplayCount; i++)
                        {
                            // The two-index indexer gives the detail item for a history entry and
                            // an item position.
                            if (alarmMonitorData[selectedIndex, i + j * MAX_OPE_CNT].FunctionCode != string.Empty)
                            {
                                tmps.Add(alarmMonitorData[selectedIndex, i + j * MAX_OPE_CNT].FunctionCode);
                            }
                        }
                        int count = tmps.Count;
                        string[] functionCodes = tmps.ToArray();
                        string[] functionResult = new string[count];
                        try
                        {
                            if (isTimeoutOccur == true)
                            {
                                // After a timeout, every code in this chunk gets ERR_TXT without a
                                // device read.
                                functionResult = CreateAllErrData(functionCodes);
                            }
                            else
                            {
                                functionResult = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)count, functionCodes);
                            }
                        }
                        catch
                        {
                            for (int i = 0; i < functionResult.Length; i++)
                            {
                                functionResult[i] = NONE_TXT;
                            }
                        }
                        if (IsListAllError(functionResult) == true)
                        {
                            isTimeoutOccur = true;
                        }

                        // Stops mid-poll when the timer stops or an alarm reset or clear is
                        // queued. This lets the queued write reach the drive without waiting for
                        // the whole alarm read.
                        if (IsAlarmPollingStop() == true)
                        {
                            return isTimeoutOccur;
                        }
                        // Position in the compacted response; it advances only for requested
                        // items.
                        int repairingI = 0;                                     // 応答データの参照位置
                        for (int i = 0; i < maxPrdReadCnt && (i + j * MAX_OPE_CNT) < alarmMonitorData.DisplayCount; i++)
                        {
                            if (tmps.Contains(alarmMonitorData[selectedIndex, i + j * MAX_OPE_CNT].FunctionCode) == false)
                            {
                                // Items with no code show NONE_TXT.
                                alarmBuffer[i + j * MAX_OPE_CNT] = NONE_TXT;
                            }
                            else
                            {
                                if ((functionResult[repairingI] == NONE_TXT) || (functionResult[repairingI] == ERR_TXT))
                                {
                                    // Error and no-data texts are copied as they are.
                                    alarmBuffer[i + j * MAX_OPE_CNT] = functionResult[repairingI];
                                }
                                else if (functionResult[repairingI] != "")
                                {
                                    AlarmMonitorData alarmdata = alarmMonitorData[selectedIndex, i + j * MAX_OPE_CNT];
                                    // For format 41, the first item is formatted fully, while the
                                    // others show only the high byte. For example, 0x1234 shows as
                                    // 18.
                                    if (alarmdata.FormatType == "41")
                                    {
                                        if ((i + j * MAX_OPE_CNT) == 0)
                                        {
                                            str_all = FormatInverterData(functionResult[repairingI],
                                                alarmdata.FormatType);
                                        }
                                        else
                                        {
                                            str_all = ((ushort.Parse(functionResult[repairingI]) & 0xFF00) >> 8).ToString();
                                        }
                                    }
                                    else if (alarmdata.FormatType == "22")
                                    {
                                        // Format 22 also takes maxFrequency, the value read from
                                        // n03 during initialisation.
                                        str_all = FormatInverterData(functionResult[repairingI],
                                            maxFrequency, alarmdata.FormatType);
                                    }
                                    else
                                    {
                                        str_all = FormatInverterData(functionResult[repairingI],
                                            alarmdata.FormatType);
                                    }
                                    alarmBuffer[i + j * MAX_OPE_CNT] = str_all;
                                }
                                repairingI++;       // 応答データの参照位置を進める
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
                    {
                        alarmBuffer[i] = NONE_TXT;
                    }
                }
            }

            // The history codes are read in chunks like the detail items.
            int historyReadCnt = MAX_OPE_CNT;  // PRD一回取得限度数
            int historyLoops = alarmMonitorData.HistoryCode.Count / MAX_OPE_CNT;  // PRD一回取得限度数
            if (alarmMonitorData.HistoryCode.Count % MAX_OPE_CNT != 0) { historyLoops++; }
            // Rebuilt on every poll; RefleshAlartDataGridView reads it from the UI thread and
            // skips null entries.
            gLogAlarmCode = new string[alarmMonitorData.HistoryCode.Count];
            for (int j = 0; j < historyLoops; j++)
            {
                if ((j == (historyLoops - 1)) && (alarmMonitorData.HistoryCode.Count % MAX_OPE_CNT != 0))
                {
                    historyReadCnt = (short)(alarmMonitorData.HistoryCode.Count % MAX_OPE_CNT);
                }
                else
                {
                    historyReadCnt = MAX_OPE_CNT;
                }
                string[] functionCodes1 = new string[historyReadCnt];
                string[] functionResult = new string[historyReadCnt];
                // Fills this chunk's history codes.
                for (int i = 0; i < historyReadCnt && (i + j * MAX_OPE_CNT) < alarmMonitorData.HistoryCode.Count; i++)
                {
                    functionCodes1[i] = alarmMonitorData.HistoryCode[i + j * MAX_OPE_CNT].FunctionCode;
                }
                // ↓アラームコード
                if (isTimeoutOccur == true)
                {
                    // After a timeout, the history slots are filled with ERR_TXT without reading.
                    functionResult = CreateAllErrData(functionCodes1);
                }
                else
                {
                    // Reads this chunk of history codes from the drive.
                    functionResult = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)functionCodes1.Length, functionCodes1);
                    if (IsListAllError(functionResult) == true)
                    {
                        isTimeoutOccur = true;
                    }

                    if (IsAlarmPollingStop() == true)
                    {
                        return isTimeoutOccur;
                    }
                }

                // Walks every slot of the chunk, so a short last chunk is still covered by
                // historyReadCnt.
                for (int i = 0; i < historyReadCnt; i++)
                {
                    // Slots are formatted by their own format type; ERR_TXT passes through
                    // unchanged.
                    gLogAlarmCode[i + j * MAX_OPE_CNT] = FormatInverterData(functionResult[i],
                        alarmMonitorData.HistoryCode[i + j * MAX_OPE_CNT].FormatType);
                }
            }
            return isTimeoutOccur;
        }

        /// <summary>
        /// タイマーストップ要求有無を取得する。
        /// </summary>
        /// <returns>タイマーストップ要求する場合はtrue。</returns>
        private bool IsAlarmPollingStop()
        {
            // True when the UI has paused polling, or when an alarm reset or clear is waiting.
            if (isTimerRun == false)
            {
                return true;
            }
            if (gAlarmActionRequest == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// アラームモニタの表示データグリッドビューの更新
        /// </summary>
        private void RefleshAlartDataGridView()
        {
            // Detail values are written by row index into the value column.
            for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
            {
                dataSet.Tables[ALT_DS].Rows[i][VALUE_COL] = alarmBuffer[i];
            }
            // The status box shows the latest alarm text from the last poll.
            textBox_AlarmStatus.Text = alarmNewBuffer;

            // Guards against the case where no alarm poll has run yet.
            if (gLogAlarmCode != null)
            {
                for (int i = 0; (i < gLogAlarmCode.Length) && (i < dataGridView_AlarmLog.Rows.Count); i++)
                {
                    if (gLogAlarmCode[i] != null)
                    {
                        // Column 1 is the alarm column of the log grid.
                        dataGridView_AlarmLog[1, i].Value = gLogAlarmCode[i];
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the detail values so the previous entry's data is not shown for a new selection.
        /// Before the first initialisation, alarmMonitorData is null, and the exception is
        /// swallowed.
        /// </summary>
        private void ClearAlartViewData()
        {
            try
            {
                for (int i = 0; i < alarmMonitorData.DisplayCount; i++)
                {
                    alarmBuffer[i] = "";
                }
            }
            catch { }
        }


        /// <summary>
        /// システムモニタのデータグリッドビューを更新する
        /// </summary>
        private void RefleshSystemDataGridView()
        {
            //システムデータの更新
            for (int i = 0; i < systemMonitorData.SystemItemCount; i++)
            {
                // Only configured rows are written; padding rows stay blank.
                dataSet.Tables[SYS_DS].Rows[i][VALUE_COL] = systemBuffer[i];
            }
            if (systemMonitorData.IsSerialDisplay == true)
            {
                // The serial value is in the last buffer slot and goes to the row with the same
                // index, which SetSystemMonitorItem labelled with the serial name.
                int newSystemBufferIndex = systemBuffer.Length - 1;
                dataSet.Tables[SYS_DS].Rows[newSystemBufferIndex][VALUE_COL] = systemBuffer[newSystemBufferIndex];
            }
            //保守データの更新
            for (int i = 0; i < systemMonitorData.MaintenanceItemCount; i++)
            {
                // Maintenance values are written row by row.
                dataSet.Tables[MNT_DS].Rows[i][VALUE_COL] = maintenanceBuffer[i];
            }
        }

        /// <summary>
        /// 入出力端子のデータグリッドビューを更新する
        /// </summary>
        private void RefleshIODataGridView()
        {
            //出力端子の更新
            for (int i = 0; i < ioMonitorData.OutputCount; i++)
            {
                // Rows with no normal state keep their colour; selection colours follow the cell
                // colour so selection does not hide the state.
                dataSet.Tables[OUTPUT_DS].Rows[i][STATE_COL] = outputBuffer[i];
                // 通常時の値が設定されていない場合は背景色を更新しない
                if (dataSet.Tables[OUTPUT_DS].Rows[i][NORMAL_COL] != System.DBNull.Value)
                {
                    outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor
                         = GetBackgroundColor((string)(dataSet.Tables[OUTPUT_DS].Rows[i][NORMAL_COL]), outputBuffer[i]);
                    outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor
                         = outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                    outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor
                        = outputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
                }
            }
            //入力端子の更新
            for (int i = 0; i < ioMonitorData.InputCount; i++)
            {
                // Inputs are updated in the same way as outputs.
                dataSet.Tables[INPUT_DS].Rows[i][STATE_COL] = inputBuffer[i];
                // 通常時の値が設定されていない場合は背景色を更新しない
                if (dataSet.Tables[INPUT_DS].Rows[i][NORMAL_COL] != System.DBNull.Value)
                {
                    inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor
                        = GetBackgroundColor((string)(dataSet.Tables[INPUT_DS].Rows[i][NORMAL_COL]), inputBuffer[i]);
                    inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor
                         = inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                    inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor
                        = inputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
                }
            }
            //アナログ信号入力の更新
            for (int i = 0; i < ioMonitorData.InputAnalogCount; i++)
            {
                // Analog values are copied without colouring.
                dataSet.Tables[INPUT_ANALOG_DS].Rows[i][VALUE_COL] = inputAnalogBuffer[i];
            }
            //アナログ信号出力の更新
            for (int i = 0; i < ioMonitorData.OutputAnalogCount; i++)
            {
                dataSet.Tables[OUTPUT_ANALOG_DS].Rows[i][VALUE_COL] = outputAnalogBuffer[i];
            }
        }

        /// <summary>
        /// 運転モニタ情報の取得
        /// </summary>
        private bool ReadOperationMonitorData()
        {
            string[] functionCodes;
            string[] functionResult;
            bool isTimeoutOccur = false;

            int maxPrdReadCnt = MAX_OPE_CNT;  // PRD一回取得限度数
            // Same chunking as the other reads. For example, 12 operation items give two requests
            // of 10 and 2 codes.
            int cycleLoops = operationMonitorData.OperationItemCount / MAX_OPE_CNT;  // PRD一回取得限度数 
            // A remainder adds one more short chunk.
            if (operationMonitorData.OperationItemCount % MAX_OPE_CNT != 0) { cycleLoops++; }
            for (int j = 0; j < cycleLoops; j++)
            {
                if ((j == (cycleLoops - 1)) && (operationMonitorData.OperationItemCount % MAX_OPE_CNT != 0))
                {
                    maxPrdReadCnt = (short)(operationMonitorData.OperationItemCount % MAX_OPE_CNT);
                }
                else
                {
                    maxPrdReadCnt = MAX_OPE_CNT;
                }
                List<string> tmps = new List<string>();
                for (int i = 0; i < maxPrdReadCnt && (i + j * MAX_OPE_CNT) < operationMonitorData.OperationItemCount; i++)
                {
                    // Items with no code are not requested and get NONE_TXT below.
                    if (operationMonitorData[i + j * MAX_OPE_CNT].Function != string.Empty)
                    {
                        tmps.Add(operationMonitorData[i + j * MAX_OPE_CNT].Function);
                    }
                }
                int count = tmps.Count;
                functionCodes = tmps.ToArray();
                functionResult = new string[count];
                try
                {
                    if (isTimeoutOccur == true)
                    {
                        // After a timeout in an earlier chunk, every code here gets ERR_TXT
                        // without a device read.
                        functionResult = CreateAllErrData(functionCodes);
                    }
                    else
                    {
                        functionResult = PrdAdaptor.ReadMonitorFuncCode(kyoku, (short)count, functionCodes);
                    }
                }
                catch
                {
                    for (int i = 0; i < functionResult.Length; i++)
                    {
                        functionResult[i] = NONE_TXT;
                    }
                }

                // A fully failed chunk makes the later chunks skip the device.
                if (IsListAllError(functionResult) == true)
                {
                    isTimeoutOccur = true;
                }
                if (isTimerRun == false)
                {
                    // Returns before updating buffers when polling has been paused.
                    return isTimeoutOccur;
                }
                // Indexes the compacted response, advancing only for items whose code was
                // requested.
                int repairingI = 0;                                     // 応答データの参照位置
                for (int i = 0; i < maxPrdReadCnt && (i + j * MAX_OPE_CNT) < operationMonitorData.OperationItemCount; i++)
                {
                    // Contains is a check by value, so two items with the same code each take the
                    // next response in turn.
                    if (tmps.Contains(operationMonitorData[i + j * MAX_OPE_CNT].Function) == false)
                    {
                        operationBuffer[i + j * MAX_OPE_CNT] = NONE_TXT;
                    }
                    else
                    {
                        if ((functionResult[repairingI] == NONE_TXT) || (functionResult[repairingI] == ERR_TXT))
                        {
                            // Error and no-data texts are copied as they are.
                            operationBuffer[i + j * MAX_OPE_CNT] = functionResult[repairingI];
                        }
                        else if (functionResult[repairingI] != "")
                        {
                            OperationMonitorData data = operationMonitorData[i + j * MAX_OPE_CNT];
                            string str = "";
                            // Format 22 also takes maxFrequency, the value read from n03 during
                            // initialisation.
                            if (data.FormatType == "22")
                            {
                                str = FormatInverterData(functionResult[repairingI],
                                    maxFrequency, data.FormatType);
                            }
                            else
                            {
                                str = FormatInverterData(functionResult[repairingI],
                                    data.FormatType);
                            }
                            operationBuffer[i + j * MAX_OPE_CNT] = str;
                        }
                        // Advances only for requested items.
                        repairingI++;                                   // 応答データの参照位置を進める
                    }
                }
            }
            return isTimeoutOccur;
        }

        /// <summary>
        /// 運転モニタのデータグリッドビューを更新する
        /// </summary>
        private void RefleshOperationDataGridView()
        {
            // Only configured items are written; padding rows were blanked by
            // SetOperationMonitorItem.
            for (int i = 0; i < operationMonitorData.OperationItemCount; i++)
            {
                dataSet.Tables[OPE_DS].Rows[i][VALUE_COL] = operationBuffer[i];
            }
        }

        /// <summary>
        /// インバータにデータ書き込みを行う
        /// </summary>
        /// <param name="functionCode"></param>
        /// <param name="value"></param>
        private bool WriteInverterData(string functionCode, ushort value)
        {
            // Returns false on any exception from the write; the result is not checked by
            // RequestAlarmReset.
            try
            {
                PrdAdaptor.WriteFuncCode(kyoku, functionCode, value);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sentinel values returned by ReadInverterNumber. READNUMBER_NOFUNC is kept apart so that
        /// callers can show the configured text instead of an error.
        /// </summary>
        private const int READNUMBER_ERROR = -1;
        private const int READNUMBER_NOFUNC = -2;
        /// <summary>
        /// インバータファンクション読込
        /// </summary>
        private int ReadInverterNumber(string code)
        {
            // While the worker is cancelling, no device access is made and the result counts as an
            // error.
            if (backgroundWorker.CancellationPending == true)
            {
                return READNUMBER_ERROR;
            }
            try
            {
                // An SEHException from the device read is taken to mean the function code is not
                // defined for this drive. Any other failure counts as a read error.
                return PrdAdaptor.ReadMonitorFuncCode(kyoku, code);
            }
            catch (System.Runtime.InteropServices.SEHException SEHexp)
            {
                // 未定義ファンクションコードを読みに行ったエラー
                return READNUMBER_NOFUNC;
            }
            catch (Exception exp)
            {
                return READNUMBER_ERROR;
            }
        }

        /// <summary>
        /// Reads one or two function codes directly and formats them with DataFormater, passing the
        /// optional list and the alarm code table. Each read's status word is then checked with
        /// IsCommStrError.
        /// </summary>
        private string ReadInverterData(string code1, string code2, string type, System.Collections.Generic.List<string> list)
        {
            string temp;
            ushort response1 = 0;
            ushort response2 = 0;
            // With no codes, there is nothing to read, and the alarm read treats NONE_TXT as no
            // alarm.
            if (code1 == string.Empty && code2 == string.Empty)
            {
                return NONE_TXT;
            }
            // No device access while the worker is cancelling.
            if (backgroundWorker.CancellationPending == true)
            {
                return NONE_TXT;
            }
            try
            {
                // Two codes are read and formatted together as one value.
                if (code2 != string.Empty)
                {
                    temp = DataFormater.Format(
                        PrdAdaptor.ReadFuncCode(kyoku, code1, ref response1),
                        PrdAdaptor.ReadFuncCode(kyoku, code2, ref response2), list, type, m_AlarmCode);
                }
                else
                {
                    // With a single code, 0 is passed as the second value.
                    temp = DataFormater.Format(
                        PrdAdaptor.ReadFuncCode(kyoku, code1, ref response1),
                        (ushort)0, list, type, m_AlarmCode);
                }
                // A read whose status word has error bits is treated as a communication error,
                // even when a value was formatted.
                if (IsCommStrError(response1) == true)
                {
                    temp = ERR_TXT;
                }
                if (IsCommStrError(response2) == true)
                {
                    temp = ERR_TXT;
                }

            }
            catch
            {
                // Any exception from a read or the formatter gives ERR_TXT.
                temp = ERR_TXT;
            }
            return temp;
        }

        /// <summary>
        /// Overload without a second code; the other overloads default the list to null.
        /// </summary>
        private string ReadInverterData(string code, string type, System.Collections.Generic.List<string> list)
        {
            return ReadInverterData(code, string.Empty, type, list);
        }

        private string ReadInverterData(string code1, string code2, string type)
        {
            return ReadInverterData(code1, code2, type, null);
        }

        private string ReadInverterData(string code, string type)
        {
            return ReadInverterData(code, string.Empty, type);
        }

        /// <summary>
        /// タイマースタート処理
        /// </summary>
        private void TimerStart()
        {
            // Only sets the flag; refleshTimer keeps ticking, and the tick and the worker check
            // isTimerRun.
            isTimerRun = true;
        }

        /// <summary>
        /// タイマーストップ処理
        /// </summary>
        private void TimerStop()
        {
            // Only clears the flag. The worker reports the pause on its next pass, and the tick
            // stops refreshing the grids.
            isTimerRun = false;
        }

        /// <summary>
        /// インバータと切断したときの処理
        /// </summary>
        /// <param name="flg"></param>
        private void AlartDisconnect(bool flg, bool bInverterEnable, bool bConnect)
        {
            // Stops polling first, so the worker stops reading before the warnings are shown.
            TimerStop();
            // The warnings are shown only when flg is true; the alarm controls are disabled in
            // both cases.
            if (flg == true)
            {
                if (bInverterEnable == false)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_DriveDifferentModel);
                }
                else if (bConnect == false)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_InverterConnectErr);
                }
            }
            // The alarm controls stay disabled until WinButtonSet enables them after a successful
            // initialisation.
            alarmComboBox.Enabled = false;
            button_ResetAlarm.Enabled = false;
            button_InitAlarmHistory.Enabled = false;
        }

        unsafe private bool IsConnect()
        {
            // Sent before every state query. IsConnect is called from the worker thread through
            // TryConnect.
            API.Loader_Com_StateReady();
            int state = -1;
            // An unmapped index counts as disconnected without calling the state query.
            int invIndex = ConvInvListIndexToStructIndex(invSelectedIndex);
            if (invIndex == -1)
            {
                return false;
            }
            const int MAX_STRING_LENGTH = 32;
            // A 32-byte buffer for the name returned by the state query.
            byte[] renameName = new byte[MAX_STRING_LENGTH];
            fixed (byte* p = renameName)
            {
                // The buffer is pinned while the native call writes into it.
                API.Loader_Com_StateGet(invIndex, &state, (char*)p);
            }
            // The name bytes are decoded as code page 932 (Shift_JIS).
            Encoding enc = Encoding.GetEncoding(932);
            string strName = enc.GetString(renameName);
            // State 2 is the only state taken as connected; it matches KEY_CONNECTED.
            if (state == 2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Tries up to retryCount times and sleeps timeOut ms between tries. With the defaults of 5
        /// and 100, that is about 0.5 s before giving up. Both values are replaced by
        /// DriveMonitor_Init from the drive ini.
        /// </summary>
        private bool TryConnect()
        {
            int i;
            // Each try checks cancellation before and after the state query, so closing is not
            // held up by the retries.
            for (i = 0; i < retryCount; i++)
            {
                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }
                if (IsConnect() == true)
                {
                    return true;
                }
                if (backgroundWorker.CancellationPending == true)
                {
                    return false;
                }
                // Waits timeOut ms before the next try; no wait follows the last try.
                System.Threading.Thread.Sleep(timeOut);
            }
            return false;
        }

        /// <summary>
        /// データの整形
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string FormatInverterData(string data1, string data2, string type, System.Collections.Generic.List<string> list)
        {
            string temp;
            try
            {
                double d = 0.0;
                // Non-numeric text such as ERR_TXT or NONE_TXT passes through unchanged. Numbers
                // that are not valid ushort values make the parse throw and give ERR_TXT.
                if (double.TryParse(data1, out d) == true)
                {
                    // A second value, when present, is formatted together with the first.
                    if (data2 != string.Empty)
                    {
                        temp = DataFormater.Format(ushort.Parse(data1), ushort.Parse(data2), list, type, m_AlarmCode);
                    }
                    else
                    {
                        // With no second value, 0 is passed in its place.
                        temp = DataFormater.Format(ushort.Parse(data1), (ushort)0, list, type, m_AlarmCode);
                    }
                }
                else
                {
                    temp = data1;
                }
            }
            catch
            {
                // Any parse or formatter failure gives ERR_TXT.
                temp = ERR_TXT;
            }
            return temp;
        }

        /// <summary>
        /// Overloads that default the second value to empty and the list to null.
        /// </summary>
        private string FormatInverterData(string data, string type, System.Collections.Generic.List<string> list)
        {
            return FormatInverterData(data, string.Empty, type, list);
        }

        private string FormatInverterData(string data1, string data2, string type)
        {
            return FormatInverterData(data1, data2, type, null);
        }

        private string FormatInverterData(string data, string type)
        {
            return FormatInverterData(data, string.Empty, type);
        }

        /// <summary>
        /// Picks one of four configured colours from the normal and current states. Any other state
        /// text, such as an error marker, gives white.
        /// </summary>
        private System.Drawing.Color GetBackgroundColor(string normal, string state)
        {
            // For example, normal OPEN with state CLOSE gives Color01, and normal CLOSE with state
            // OPEN gives Color10.
            if (normal == OPEN)
            {
                if (state == OPEN)
                {
                    return ioMonitorData.Color00;
                }
                else if (state == CLOSE)
                {
                    return ioMonitorData.Color01;
                }
            }
            else
            {
                // Any normal text other than OPEN, including an empty cell or ERR_TXT, uses the
                // Color1x pair.
                if (state == OPEN)
                {
                    return ioMonitorData.Color10;
                }
                else if (state == CLOSE)
                {
                    return ioMonitorData.Color11;
                }
            }
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// テーブルの初期化
        /// </summary>
        private void ClearTable()
        {
            // Blanks every cell of the four terminal tables, including padding rows.
            DataTable tmp;
            tmp = dataSet.Tables[INPUT_DS];
            for (int i = 0; i < tmp.Rows.Count; i++)
            {
                tmp.Rows[i][TERM_NAME_COL] = "";
                tmp.Rows[i][TERM_FNC_COL] = "";
                tmp.Rows[i][NORMAL_COL] = "";
                tmp.Rows[i][STATE_COL] = "";
            }
            tmp = dataSet.Tables[OUTPUT_DS];
            for (int i = 0; i < tmp.Rows.Count; i++)
            {
                tmp.Rows[i][TERM_NAME_COL] = "";
                tmp.Rows[i][TERM_FNC_COL] = "";
                tmp.Rows[i][NORMAL_COL] = "";
                tmp.Rows[i][STATE_COL] = "";
            }
            tmp = dataSet.Tables[INPUT_ANALOG_DS];
            for (int i = 0; i < tmp.Rows.Count; i++)
            {
                tmp.Rows[i][TERM_NAME_COL] = "";
                tmp.Rows[i][TERM_FNC_COL] = "";
                tmp.Rows[i][UNIT_COL] = "";
                tmp.Rows[i][VALUE_COL] = "";
            }
            tmp = dataSet.Tables[OUTPUT_ANALOG_DS];
            for (int i = 0; i < tmp.Rows.Count; i++)
            {
                tmp.Rows[i][TERM_NAME_COL] = "";
                tmp.Rows[i][TERM_FNC_COL] = "";
                tmp.Rows[i][UNIT_COL] = "";
                tmp.Rows[i][VALUE_COL] = "";
            }
            // The state cell colours go back to the normal-state cell's colour, with selection
            // colours matched.
            for (int i = 0; i < inputDataGridView.RowCount; i++)
            {
                inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor = inputDataGridView.Rows[i].Cells[NORMAL_COL].Style.BackColor;
                inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor = inputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                inputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor = inputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
            }
            for (int i = 0; i < outputDataGridView.RowCount; i++)
            {
                outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor = outputDataGridView.Rows[i].Cells[NORMAL_COL].Style.BackColor;
                outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionBackColor = outputDataGridView.Rows[i].Cells[STATE_COL].Style.BackColor;
                outputDataGridView.Rows[i].Cells[STATE_COL].Style.SelectionForeColor = outputDataGridView.Rows[i].Cells[STATE_COL].Style.ForeColor;
            }
        }

        /// <summary>
        /// DI/DOモニタの表示項目の設定。
        /// </summary>
        private void SetDisplayItem()
        {
            // Picks the layout file from MONITOR.SET, or the default file in the application
            // folder.
            displayIOFilePath = GetDisplayItemFile(DEFAULT_IO_FILE, KEY_IO_FILE);
            cIni ini = new cIni(displayIOFilePath);
            // A missing count key means no items of that kind are shown.
            if (ini.GetIniString(KEY_IO_FILE, "DisplayXCount") == "")
            {
                ioMonitorData.InputCount = 0;
            }
            else
            {
                // int.Parse throws on a count that is not a number; the callers' handlers deal
                // with it.
                ioMonitorData.InputCount = int.Parse(ini.GetIniString(KEY_IO_FILE, "DisplayXCount"));
            }
            if (ini.GetIniString(KEY_IO_FILE, "DisplayYCount") == "")
            {
                ioMonitorData.OutputCount = 0;
            }
            else
            {
                ioMonitorData.OutputCount = int.Parse(ini.GetIniString(KEY_IO_FILE, "DisplayYCount"));
            }
            if (ini.GetIniString(KEY_IO_FILE, "DisplayAXCount") == "")
            {
                ioMonitorData.InputAnalogCount = 0;
            }
            else
            {
                ioMonitorData.InputAnalogCount = int.Parse(ini.GetIniString(KEY_IO_FILE, "DisplayAXCount"));
            }
            if (ini.GetIniString(KEY_IO_FILE, "DisplayAYCount") == "")
            {
                ioMonitorData.OutputAnalogCount = 0;
            }
            else
            {
                ioMonitorData.OutputAnalogCount = int.Parse(ini.GetIniString(KEY_IO_FILE, "DisplayAYCount"));
            }

            // Called before the add loops, so the collection is rebuilt from the counts just read.
            ioMonitorData.RefreshDataList();
            // n is fixed at the start, so decrementing InputCount for an unknown id does not
            // shorten this loop. Each missing id reduces the final count by one.
            for (int i = 0, n = ioMonitorData.InputCount; i < n; i++)
            {
                // For example, a DispX0 entry of "3:FWD" gives id 3.
                int id = getID(ini.GetIniString(KEY_IO_FILE, string.Format("DispX{0}", i)));
                if (ioMonitorData.GetInputData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetInputData(id);
                }
                else
                {
                    // An id that the collection does not know is dropped and shortens the count.
                    ioMonitorData.InputCount -= 1;
                }
            }
            for (int i = 0, n = ioMonitorData.OutputCount; i < n; i++)
            {
                int id = getID(ini.GetIniString(KEY_IO_FILE, string.Format("DispY{0}", i)));
                if (ioMonitorData.GetOutputData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetOutputData(id);
                }
                else
                {
                    ioMonitorData.OutputCount -= 1;
                }
            }
            for (int i = 0, n = ioMonitorData.InputAnalogCount; i < n; i++)
            {
                int id = getID(ini.GetIniString(KEY_IO_FILE, string.Format("DispAX{0}", i)));
                if (ioMonitorData.GetInputAnalogData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetInputAnalogData(id);
                }
                else
                {
                    ioMonitorData.InputAnalogCount -= 1;
                }
            }
            for (int i = 0, n = ioMonitorData.OutputAnalogCount; i < n; i++)
            {
                int id = getID(ini.GetIniString(KEY_IO_FILE, string.Format("DispAY{0}", i)));
                if (ioMonitorData.GetOutputAnalogData(id) != null)
                {
                    ioMonitorData[0] = ioMonitorData.GetOutputAnalogData(id);
                }
                else
                {
                    ioMonitorData.OutputAnalogCount -= 1;
                }
            }
        }

        /// <summary>
        /// Takes the number before the first ':'. For example, "12:FWD" gives 12. Text that does
        /// not parse gives -1.
        /// </summary>
        private int getID(string str)
        {
            int ret = -1;
            // Split always returns at least one element, so element 0 exists even with no ':'; an
            // empty string then fails to parse and gives -1.
            string[] stringArray = str.Split(':');
            string tmp = stringArray[0];
            try
            {
                ret = int.Parse(tmp);
            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        /// <summary>
        /// Reads the operation layout: the item count from DisplayCount, then one id per Display{i}
        /// key. The matching items are handed to the collection in that order, and unknown ids are
        /// dropped.
        /// </summary>
        private void SetDisplayOperationItem()
        {
            displayOperationFilePath = GetDisplayItemFile(DEFAULT_OPE_FILE, KEY_OPE_FILE);
            cIni ini = new cIni(displayOperationFilePath);
            // A missing count key means no items are shown.
            if (ini.GetIniString(KEY_OPE_FILE, "DisplayCount") == "")
            {
                operationMonitorData.OperationItemCount = 0;
            }
            else
            {
                // int.Parse throws on a count that is not a number.
                operationMonitorData.OperationItemCount = int.Parse(ini.GetIniString(KEY_OPE_FILE, "DisplayCount"));
            }
            operationMonitorData.RefreshDataList();
            for (int i = 0, n = operationMonitorData.OperationItemCount; i < n; i++)
            {
                // For example, a Display0 entry of "5:Speed" gives id 5.
                int id = getID(ini.GetIniString(KEY_OPE_FILE, string.Format("Display{0}", i)));
                OperationMonitorData data = operationMonitorData.GetData(id);
                if (data != null)
                {
                    operationMonitorData[0] = data;
                }
                else
                {
                    // An unknown id shortens the count by one.
                    operationMonitorData.OperationItemCount -= 1;
                }
            }
        }

        private string GetDisplayItemFile(string defaultFile, string key)
        {
            // Falls back to the default layout file in the application folder when MONITOR.SET is
            // absent or names no existing file. Any exception also leaves this default.
            string ret = Application.StartupPath + defaultFile;
            try
            {
                string folder = getKisyuFolder();
                string fName = System.IO.Path.Combine(folder, MONITOR_SET);

                if (File.Exists(fName))
                {
                    cIni ini = new cIni(fName);

                    // The File key holds a full path to the layout file in use.
                    string fileName = ini.GetIniString(key, "File");
                    // The second candidate is the "Default" name from MONITOR.SET, looked up under
                    // the temp folder in a subfolder named after the model folder.
                    string localFolder = System.IO.Path.Combine(Common.getTmpDirPath(), System.IO.Path.GetFileName(folder), ini.GetIniString(key, "Default"));
                    // The File entry is preferred over the copy under the temp folder.
                    if (File.Exists(fileName))
                    {
                        ret = fileName;
                    }
                    else if (File.Exists(localFolder))
                    {
                        ret = localFolder;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// インバータが対応機種かチェックする
        /// </summary>
        private bool CheckEnableInveter()
        {
            // Reports whether the connection line of the current selection has a model that
            // XLoader.ini marks as supported.
            bool bRet = false;
            ALRIRIO.FormSource.ConnectionForm.stConnectedSetData_View aStPort;
            // Filled by the connection-settings API call below.
            aStPort = new ALRIRIO.FormSource.ConnectionForm.stConnectedSetData_View();
            try
            {
                // A non-zero result from the API is turned into an exception, so the catch reports
                // the drive as unsupported.
                if (API.Loader_Com_ConectSetGet(ref aStPort) != 0)
                {
                    throw new System.IO.FileNotFoundException();
                }
                int iCheckIniFlag = 0;

                // Only lines covered by the connection table are checked. Support is read from
                // XLoader.ini for the line's model, where only the value 1 counts as supported.
                int invStructIndex = ConvInvListIndexToStructIndex(invSelectedIndex);
                if (invStructIndex >= 0 && aStPort.stData.Length > invStructIndex)
                {
                    CIniReadCustom cini = new CIniReadCustom(System.IO.Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                    string key = string.Format(INI_KISYU_DRIVE_KEY, aStPort.stData[invStructIndex].byKisyuCode);
                    // A missing key gives 0, which means not supported.
                    iCheckIniFlag = cini.GetIniInt(INI_KISYU_SECTION, key, 0);
                }
                if (iCheckIniFlag == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// INIファイルパスを取得
        /// </summary>
        private bool getKisyuIniPath()
        {
            // Reader for XLoader.ini in the application folder; APP_INI already starts with a
            // separator.
            cIni cin = new cIni(Application.StartupPath + APP_INI);

            // LanguageはXLoader.iniから取る
            CIniReadCustom cindd = new CIniReadCustom( System.IO.Path.Combine( Application.StartupPath , INI_XLOADER_PATH ) );
            // The culture is read again here too, and it names the monitor ini file chosen below.
            string lngTmp = cindd.GetIniString( INI_SECTION_LANGUAGE , FormSource.MainForm.SettingFile.MainSetting.Default.Language );

            if ( lngTmp != "" ) {
                culture = lngTmp;
            } else {
                culture = CULTURE_JAPAN;
            }

            //機種名から固有INIファイルパス取得
            string model = cin.GetIniString(INI_INVERTERTYPE_SECTION, string.Format(INI_INVERTERTYPE_DIR_KEY, PrdAdaptor.GetKisyuFromInverter()));
            // An empty model entry leaves driveIniPath empty and returns false; callers treat that
            // as an unsupported drive.
            if (model != "")
            {
                // For example, a model folder "M1" with culture "en-US" gives MONITOR_en-US.ini
                // inside M1 under the temp folder.
                driveIniPath = System.IO.Path.Combine(Common.getTmpDirPath(), string.Format(MONITOR_FILENAME, model, culture));
                // Only the path is set here; DriveMonitor_Init checks that the file exists.
                return true;
            }

            driveIniPath = "";
            return false;
        }

        /// <summary>
        /// 機種フォルダのパスを取得
        /// </summary>
        private string getKisyuFolder()
        {
            // Builds the XLoader.ini path from the startup folder and APP_INI.
            StringBuilder monitorPath = new StringBuilder();
            monitorPath.Append(Application.StartupPath);
            monitorPath.Append(APP_INI);
            cIni cin = new cIni(monitorPath.ToString());

            //機種名から固有フォルダ名取得
            string model = cin.GetIniString(INI_INVERTERTYPE_SECTION, string.Format(INI_INVERTERTYPE_DIR_KEY, PrdAdaptor.GetKisyuFromInverter()));
            // The model folder is looked for under the application's default document folder.
            string folder = System.IO.Path.Combine( Common.GetAppDefaultDocument() , model );
            // Returns an empty string when the model folder does not exist. Path.Combine with
            // MONITOR_SET then points to a file in the current folder.
            if (Directory.Exists(folder) == false)
            {
                folder = "";
            }
            return folder;
        }

        private bool isInvertNumber(ushort inCheckNum)
        {
            // Reports whether a function number is in the inversion list, checked after any 1000
            // offset has been removed.
            List<int> invertNumberList = null;
            try
            {
                //IOMonitorDataCollectionから反転機能コードを取得
                invertNumberList = ioMonitorData.XTermRevList;
            }
            catch
            {
                invertNumberList = null;
            }
            // Fallback inversion list, used when the collection gives no list or reading it
            // throws.
            if (invertNumberList == null)
            {
                invertNumberList = new List<int>();
                invertNumberList.Add(9);
                invertNumberList.Add(30);
                invertNumberList.Add(66);
                invertNumberList.Add(101);
                invertNumberList.Add(111);
            }
            // Each list entry is cast to ushort before comparison, matching how callers pass the
            // number.
            foreach (int i in invertNumberList)
            {
                if ((ushort)i == inCheckNum)
                {
                    return true;
                }
            }
            return false;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reset so that WorkerPauseWait does not see a stale stopped flag.
            m_ThreadStoped = false;
            // Reaching this without cancellation means the loop exited some other way, so the
            // communication loss is reported and the form closes.
            if (e.Cancelled == false)
            {
                Common.dispWarning(string.Format(Properties.Resources.WarnMsg_IoCommDisconnect));
                // Closing the form runs FormClosing, which ends communication.
                this.Close();
            }
        }

        /// <summary>
        /// Callers clear isTimerRun first and then wait here until the worker loop sees it. Only
        /// then do they touch dataSet, the buffers or the monitor collections from the UI thread. A
        /// false result means the worker did not stop in time, and the caller then skips its work.
        /// </summary>
        private bool WorkerPauseWait(int inWaitMs)
        {
            bool rRet = false;
            int i;

            // Polls the worker's stopped flag every 50 ms, so the default wait of 5000 ms allows
            // up to 100 checks. Returns true only once the worker loop has reported itself
            // stopped, which it does while isTimerRun is false.
            for (i = 0; i < inWaitMs; i += 50)
            {
                if (m_ThreadStoped == true)
                {
                    rRet = true;
                    break;
                }
                // The UI thread sleeps here, so the window does not repaint during the wait.
                System.Threading.Thread.Sleep(50);
            }
            return rRet;
        }

        /// <summary>
        /// Sends only the non-empty codes and then spreads the answers back to their original
        /// positions. For example, the input {"a","","b"} requests {"a","b"}, and the result is
        /// {resA,"",resB}. Empty codes come back as "". A null or empty input returns null.
        /// </summary>
        private string[] ReadFuncCodeList(string[] inList, bool inTimeoutOccer)
        {
            if (inList == null)
            {
                return null;
            }
            if (inList.Length == 0)
            {
                return null;
            }
            // short because ReadMonitorFuncCode takes the request count as a short.
            short i;
            string[] wReqDatas = new string[inList.Length];
            string[] wResDatas = new string[inList.Length];
            string[] rRetDatas = new string[inList.Length];

            // i counts the non-empty codes and is passed as the request count. The trailing null
            // slots of wReqDatas lie beyond that count.
            i = 0;
            for (int j = 0; j < inList.Length; j++)
            {
                if (inList[j] != "")
                {
                    wReqDatas[i] = inList[j];
                    i++;
                }
            }

            try
            {
                // After a timeout earlier in the same poll, or while the worker is cancelling, no
                // device call is made; every slot is reported as ERR_TXT instead.
                if (inTimeoutOccer==true || backgroundWorker.CancellationPending == true)
                {
                    // CreateAllErrData returns one ERR_TXT per slot of wReqDatas, which has
                    // inList's full length.
                    wResDatas = CreateAllErrData(wReqDatas);
                }
                else
                {
                    wResDatas = PrdAdaptor.ReadMonitorFuncCode(kyoku, i, wReqDatas);
                }
            }
            catch
            {
                // A failed request marks every slot NONE_TXT.
                for (int j = 0; j < inList.Length; j++)
                {
                    wResDatas[j] = NONE_TXT;
                }
            }
            i = 0;
            // Second pass: response i goes to the position of the i-th non-empty code.
            for (int j = 0; j < inList.Length; j++)
            {
                if (inList[j] != "")
                {
                    rRetDatas[j] = wResDatas[i];
                    i++;
                }
                else
                {
                    rRetDatas[j] = "";
                }
            }

            return rRetDatas;
        }

        /// <summary>
        /// A null list counts as all-error, while an empty list does not. The result is true only
        /// when every entry is exactly ERR_TXT, so a single good or NONE_TXT value keeps the
        /// connection alive.
        /// </summary>
        private bool IsListAllError(string[] inList)
        {
            if (inList == null)
            {
                return true;
            }
            if (inList.Length == 0)
            {
                return false;
            }
            int i = 0;
            bool allError = true;
            for (i = 0; i < inList.Length; i++)
            {
                if (inList[i] != ERR_TXT)
                {
                    allError = false;
                    break;
                }
            }
            return allError;
        }

        /// <summary>
        /// One ERR_TXT per request entry; for example, 3 codes give 3 ERR_TXT strings, so
        /// IsListAllError returns true.
        /// </summary>
        private string[] CreateAllErrData(string[] inReqDatas)
        {
            string[] wResDatas = new string[inReqDatas.Length];
            for (int i = 0; i < wResDatas.Length; i++)
            {
                wResDatas[i] = ERR_TXT;
            }
            return wResDatas;
        }

        /// <summary>
        /// Enables or disables every monitor button and the alarm combo box together; the drive
        /// selector is handled separately by SetTargetINVControlMask.
        /// </summary>
        private void WinButtonSet(bool inEnabled)
        {
            button_SaveIOMonCSV.Enabled = inEnabled;
            button_LoadIniFile.Enabled = inEnabled;
            button_SaveSysMonCSV.Enabled = inEnabled;
            button_SaveAlmMonCSV.Enabled = inEnabled;
            button_LoadIOFile.Enabled = inEnabled;
            button_ResetAlarm.Enabled = inEnabled;
            button_InitAlarmHistory.Enabled = inEnabled;
            button_LoadOpeIniFile.Enabled = inEnabled;
            button_SaveOpeMonCSV.Enabled = inEnabled;
            alarmComboBox.Enabled = inEnabled;
        }

        /// <summary>
        /// Blocks the drive selector and buttons while a background operation runs, and drops
        /// pending messages and alarm requests. The worker restores the controls after the
        /// operation.
        /// </summary>
        private void LockControlFromBackgroundUIOperation()
        {
            // Set here on the UI thread so that the tick and the worker skip normal work from now
            // until DriveMonitor_Init's finally block.
            this.gChangingInverter = true;
            this.SetTargetINVControlMask(false);
            this.WinButtonSet(false);
            this.gMessageRequest.Clear();
            // Drops a pending alarm request; a reset or clear action that runs later finds the
            // flag false and skips its write.
            this.gAlarmActionRequest = false;
        }

        /// <summary>
        /// The drive selector and its label are enabled or disabled together.
        /// </summary>
        private void SetTargetINVControlMask(bool bEnabled)
        {
            label3.Enabled = bEnabled;
            comboBox_INV_Target.Enabled = bEnabled;
        }

        /// <summary>
        /// Checks a response status word as two bytes. It is an error when any of the top three
        /// bits of the low byte (mask 0xE0) or the top four bits of the high byte (mask 0xF0) are
        /// set. For example, 0x0020 and 0x1000 are errors, while 0x001F and 0x0F00 are not.
        /// </summary>
        private bool IsCommStrError(ushort inCommStr)
        {
            // Low byte of the status word.
            byte byt2 = (byte)(inCommStr & 0xFF);
            // High byte of the status word.
            byte byt1 = (byte)((inCommStr >> 8) & 0xFF);
            bool err = false;

            if ((byt2 & 0xE0) != 0x00 || (byt1 & 0xF0) != 0x00)
            {
                err = true;
            }

            return err;
        }

        /// <summary>
        /// The icon is set again on each resize so it appears when the window is restored after
        /// being minimised.
        /// </summary>
        private void DriveMonitorForm_Resize(object sender, EventArgs e)
        {
            // 一週目以降のMonitor復帰が出来るように
            this.Icon = Properties.Resources.idr_moni;
        }

        private void operationGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// 運転モニタのセルがクリックされると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void operationGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers give negative indexes and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Padding rows below the configured items have no definition.
            if (e.RowIndex >= operationMonitorData.OperationItemCount)
            {
                return;
            }
            // Only items with a bit pattern open the detail window.
            if (operationMonitorData[e.RowIndex].BitPattern == "")
            {
                return;
            }
            // The parsed pattern selects the 16-item block that DispInfo shows.
            if (Int32.TryParse(operationMonitorData[e.RowIndex].BitPattern, out p_bitpattern) == false)
            {
                return;
            }
            // Cells[1] holds the value that DispInfo reads as hex.
            p_data = operationGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
            // Remembered so that each tick refreshes the detail window from this row.
            p_row_ope = e.RowIndex;
            p_title = operationGridView.Rows[p_row_ope].Cells[0].Value.ToString();
            // Opens or updates the shared detail window.
            dispshow();
        }

        private void alarmGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// アラームモニタのセルがクリックされると発生します。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベント データを格納しているオブジェクト。</param>
        private void alarmGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Padding rows and items without a bit pattern are ignored.
            if (e.RowIndex >= alarmMonitorData.DisplayCount || alarmMonitorData.GetBitPattern(e.RowIndex) == "")
            {
                return;
            }
            if (Int32.TryParse(alarmMonitorData.GetBitPattern(e.RowIndex), out p_bitpattern) == false)
            {
                return;
            }
            // The value column is read as the hex data for the breakdown.
            p_data = alarmGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
            // Remembered so that the tick refreshes the detail window from this row.
            p_row_al = e.RowIndex;
            p_title = alarmGridView.Rows[p_row_al].Cells[0].Value.ToString();
            dispshow();
        }

        /// <summary>
        /// Opens the detail window with whatever value, pattern and title were last selected.
        /// </summary>
        private void DriveInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The window is owned by the MDI parent, not by this child form.
            Dialog_DriveInfo.Instance.Owner = this.ParentForm;
            Dialog_DriveInfo.Instance.StartPosition = FormStartPosition.CenterParent;
            Dialog_DriveInfo.Instance.Show();
            Dialog_DriveInfo.Instance.SetText = DispInfo();
            Dialog_DriveInfo.Instance.SetTitle = p_title;
        }

        /// <summary>
        /// Shows the shared detail window for the row just clicked, owned by the MDI parent and
        /// centred on it.
        /// </summary>
        void dispshow()
        {
            Dialog_DriveInfo.Instance.Owner = this.ParentForm;
            Dialog_DriveInfo.Instance.StartPosition = FormStartPosition.CenterParent;
            Dialog_DriveInfo.Instance.Show();
            // The text is set after Show, and the title is set from p_title.
            Dialog_DriveInfo.Instance.SetText = DispInfo();
            Dialog_DriveInfo.Instance.SetTitle = p_title;
        }

        string DispInfo()
        {
            string cdName = string.Empty;
            int iData = 0;
            int iDataShft = 0;

            // Each bit pattern selects a block of 16 items in driveInfoData, and pattern n starts
            // at (n-1)*16. For example, pattern 2 covers items 16-31.
            int iNum = (int)((p_bitpattern * 16) - 16);

            // The first line shows p_data after "0x", followed by a blank line.
            string str = "value : 0x" + p_data + Environment.NewLine + Environment.NewLine;

            #region プリント処理
            // No data gives a fixed message instead of a breakdown.
            if (p_data == NONE_TXT)
            {
                str = str + "no data";
                return str;
            }

            // The value shown in the grid is taken as hex. For example, "00A4" is 164, which has
            // bits 2, 5 and 7 set.
            if (Int32.TryParse(p_data, System.Globalization.NumberStyles.HexNumber, null, out iData) == false)
            {
                str = str + "unknown";
                return str;
            }

            // When the data has fewer items than the block needs, the result is "unknown".
            if (driveInfoData.DriveItemAllCount < (int)(iNum + 16))
            {
                str = str + "unknown";
                return str;
            }

            for (int Ctr = iNum; Ctr < iNum + 16; Ctr++)
            {
                // Items with a mask show a value; items without one show only their signal name.
                if (driveInfoData[Ctr].MaskBit != 0)
                {
                    str = str + "bit" + (Ctr - iNum).ToString("00") + ":";

                    // マスク適用
                    iDataShft = iData & (int)driveInfoData[Ctr].MaskBit;
                    iDataShft >>= (Ctr - iNum);

                    // 値表示
                    str = str + String.Format("{0, 10}", iDataShft);

                    // 単位表示
                    cdName = "  [" + driveInfoData[Ctr].signal + "]";

                    // DispInfoSub turns the value into its listed text when one exists.
                    str = str + cdName + DispInfoSub(iDataShft, driveInfoData[Ctr].lDisp) + Environment.NewLine;
                }
                else
                {
                    // Items without a mask but with a signal name show only the name.
                    if (driveInfoData[Ctr].signal != "")
                    {
                        str = str + "bit" + (Ctr - iNum).ToString("00") + ":";

                        // 値表示
                        str = str + String.Format("{0, 10}", " ");

                        // 単位表示
                        cdName = "  [" + driveInfoData[Ctr].signal + "]";

                        str = str + cdName + Environment.NewLine;
                    }
                    else
                    {
                        // 空行
                        str = str + Environment.NewLine;
                    }
                }
            }
            #endregion

            return str;
        }

        string DispInfo_csv(string delimiter)
        {
            string cdName = string.Empty;
            int iData = 0;
            int iDataShft = 0;

            // Same block layout as DispInfo. Each line starts with two delimiters so it falls in
            // the third CSV column.
            int iNum = (int)((p_bitpattern * 16) - 16);

            string str = string.Empty;
            // Two delimiters in front of each line place the text in the third column.
            string spc = new string(char.Parse(delimiter), 2);

            #region プリント処理
            if (p_data == NONE_TXT)
            {
                // The no-data text ends with a newline so the next CSV row starts on its own line.
                str = str + spc + "no data" + Environment.NewLine;
                return str;
            }

            if (Int32.TryParse(p_data, System.Globalization.NumberStyles.HexNumber, null, out iData) == false)
            {
                str = str + spc + "unknown";
                return str;
            }

            if (driveInfoData.DriveItemAllCount < (int)(iNum + 16))
            {
                str = str + spc+ "unknown";
                return str;
            }

            for (int Ctr = iNum; Ctr < iNum + 16; Ctr++)
            {
                if (driveInfoData[Ctr].MaskBit != 0)
                {
                    str = str + spc + "bit" + (Ctr - iNum).ToString("00") + ":";

                    // マスク適用
                    iDataShft = iData & (int)driveInfoData[Ctr].MaskBit;
                    // The same mask and shift as DispInfo.
                    iDataShft >>= (Ctr - iNum);

                    // 値表示
                    str = str + String.Format("{0, 10}", iDataShft);

                    // 単位表示
                    cdName = "  [" + driveInfoData[Ctr].signal + "]";

                    // Each line ends with a newline, so the next item row starts fresh.
                    str = str + cdName + DispInfoSub(iDataShft, driveInfoData[Ctr].lDisp) + Environment.NewLine;
                }
                else
                {
                    if (driveInfoData[Ctr].signal != "")
                    {
                        str = str+ spc + "bit" + (Ctr - iNum).ToString("00") + ":";

                        // 値表示
                        str = str + String.Format("{0, 10}", " ");

                        // 単位表示
                        cdName = "  [" + driveInfoData[Ctr].signal + "]";

                        str = str + cdName + Environment.NewLine;
                    }
                    else
                    {
                        // 空行
                        str = str + Environment.NewLine;
                    }
                }
            }
            #endregion

            return str;
        }

        /// <summary>
        /// param is a list such as "0:Off,1:On". It returns the text for the matching value, or the
        /// number itself when no entry matches.
        /// </summary>
        private string DispInfoSub(int bit, string param)
        {
            string[] strwk;

            // Entries are separated by commas, and each entry splits into value and text at ':'.
            string[] arydata = param.Split(',');
            foreach (string arydata2 in arydata)
            {
                strwk = arydata2.Split(':');
                if (bit.ToString() == strwk[0])
                {
                    // Entries without exactly one ':' are skipped.
                    if (strwk.Length == 2)
                    {
                        return strwk[1];
                    }
                }
            }
            // No matching entry gives the number as text; for example, 2 with "0:Off,1:On" gives
            // "2".
            return bit.ToString();
        }

        private void RequestAlarmClear()
        {
            BackgroundUIOperation uiOp = new BackgroundUIOperation()
            {
                Action = () =>
                {
                    try
                    {
                        // If the request was cleared by LockControlFromBackgroundUIOperation
                        // before this runs, the write is skipped.
                        if (gAlarmActionRequest == true)
                        {
                            gAlarmActionRequest = false;
                            // The initialise code and value come from the alarm definitions of the
                            // current drive.
                            PrdAdaptor.WriteFuncCode(kyoku, alarmMonitorData.InitializeFunctionCode, alarmMonitorData.InitializeValue);
                        }
                    }
                    catch (System.Exception exp)
                    {
                        int commResultCode = 0;
                        // The exception message is parsed as the write's result code.
                        if (int.TryParse(exp.Message, out commResultCode) == true)
                        {
                            // A write error code of 0x21 (33) is shown as the password-protection
                            // warning. Other errors are dropped.
                            if (commResultCode == 0x00000021)//33: DRIVECMD_RESULT_WRITE_PROTECT
                            {
                                gMessageRequest.Add(Properties.Resources.WarnMsg_PasswordProtecting);
                            }
                        }
                    }
                    // Returning true makes the worker enable the buttons after the write.
                    return true;
                }
            };
            // Setting the flag before queuing makes the alarm read stop early, so the write runs
            // on the next pass.
            gAlarmActionRequest = true;
            // The operation runs on a later worker pass.
            m_backgroundUIOperationList.Add(uiOp);
        }

        private void RequestAlarmReset()
        {
            BackgroundUIOperation uiOp = new BackgroundUIOperation()
            {
                Action = () =>
                {
                    try
                    {
                        if (gAlarmActionRequest == true)
                        {
                            gAlarmActionRequest = false;
                            // The reset writes the AlarmReset_BitPos bit (1 for bit 0) to the reset function code.
                            ushort cmd = (ushort)(1 << alarmMonitorData.ResetBitPosition);
                            WriteInverterData(alarmMonitorData.ResetFunctionCode, cmd);
                        }
                    }
                    catch
                    {
                    }
                    return true;
                }
            };
            gAlarmActionRequest = true;
            // The operation runs on a later worker pass.
            m_backgroundUIOperationList.Add(uiOp);
        }

        /// <summary>
        /// The combo box lists only checked connection lines, so its index must be mapped back to
        /// the table position. For example, if lines 0 and 2 are checked, list index 1 maps to
        /// table index 2. The result is -1 when there is no match or no MDI parent.
        /// </summary>
        private int ConvInvListIndexToStructIndex(int inInvListIndex)
        {
            int retInvStructIndex = -1;
            if (null != this.MdiParent)
            {
                // The connection table comes from the MDI parent, which must be a MainForm.
                ConnectionForm.ConnectViewDataTable connectDataTable = ((ALRIRIO.MainForm)this.MdiParent).GetConnectSetting();
                for (int structInvIndex = 0, listInvIndex = 0; structInvIndex < connectDataTable.dataLines.Length; structInvIndex++)
                {
                    // Only checked lines are counted, so list index k matches the (k+1)-th checked
                    // line.
                    if (null != connectDataTable.dataLines[structInvIndex] && connectDataTable.dataLines[structInvIndex].bCheck == true)
                    {
                        listInvIndex++;
                        if (inInvListIndex == listInvIndex - 1)
                        {
                            retInvStructIndex = structInvIndex;
                            break;
                        }
                    }
                }
            }
            return retInvStructIndex;
        }
    }
}
