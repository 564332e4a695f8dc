/*
 * Hosts one logic project as an MDI child window, made of a project tree, a tab control of drawing
 * canvases and an output grid of log lines. Step numbers and function codes are assigned by
 * walking the symbols tab by tab. After that the project can be compared with an inverter or a
 * file, written to an inverter, and monitored by two background workers whose reports come back
 * through Invoke. Projects are saved and read as encrypted XML, and reading resolves the inverter
 * model before the tab contents that depend on it are loaded. The monitor state together with the
 * assigned, written and locked flags decides which commands are enabled, and UpdateUIMask pushes
 * that state to the buttons and raises UIMaskChange. Input/output settings sit in static
 * dictionaries shared by every form; each form keeps its own copy and puts it back when it is
 * activated.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Xml;

using ALRIRIO.Class;
using CommonParts;
using ALRIRIO.Properties;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Linq;
using ALRIRIO.FormSource.FuncCodeForm;
using System.Management;

namespace ALRIRIO
{
    /// <summary>
    /// The LogWriter methods below add entries to this form's output grid. The form also passes
    /// itself as an argument to the tab control, the error checks and the function code assignment,
    /// so those calls run with this form's settings and lists.
    /// </summary>
    public class CustomizableLogicForm : Form, ICustomizableLogicLogger
    {
        /// <summary>
        /// These dictionaries are shared by every open form, but each form loads its own model's
        /// settings. Activated puts this form's copy back into them.
        /// </summary>
        static Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutSetting> m_inoutSetting2 = new Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutSetting>();
        /// <summary>
        /// Both LoadSetting2 and Dic_AppDate replace this whole dictionary rather than editing it
        /// in place. FindInOutSettingItem2 reads whichever dictionary is current, so lookups follow
        /// the form that loaded settings or was activated last.
        /// </summary>
        static Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutItemSettingDictionary> m_inoutItemDictionary2 = new Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutItemSettingDictionary>();

        #region CustomizableLogicForm:enum

        /// <summary>
        /// 割付結果
        /// </summary>
        public enum AssignResults : sbyte
        {
            /// <summary>
            /// Stored as sbyte, with values counting up from None = 0, so Succeeded is 1 and
            /// Failed_FunctionCodeAssign is 5. AssignStepFunction starts from Failed_ErrorCheck and
            /// moves forward through these as each stage is reached.
            /// </summary>
            None = 0,
            Succeeded,                  // 成功
            Failed_NotLogicSymbol,      // 論理記号が一個もおかれていない
            Failed_ErrorCheck,          // 論論理エラーチェック時にエラーが存在した
            Failed_StepNoAssign,        // ステップ No.の論理記号への割付NG
            Failed_FunctionCodeAssign,  // ファンクションコードの割付NG
        }

        /// <summary>
        /// モニタ状態
        /// </summary>
        public enum MonitorStates : sbyte
        {
            /// <summary>
            /// StartMonitor moves Stopped to Monitoring, StopMonitor moves Monitoring to Stopping,
            /// and ExitMonitorThread returns to Stopped once neither worker is busy. IsMonitoring
            /// treats both Monitoring and Stopping as busy.
            /// </summary>
            Stopped = 0,
            Monitoring,
            Stopping,
        }

        #endregion

        #region CustomizableLogicForm:property
        /// <summary>
        /// [PROPERTY]MDIチャイルドフォームに割り振られたナンバーを返します。
        /// </summary>
        /// <returns></returns>
        public long MdiFormNo
        {
            // Zero unless the form was built with bCreateNew true, because only that path asks
            // CustomizableLogicGlobal for a number. The default project name of a new form is
            // built from it.
            get { return m_lMdiFormNo; }
        }

        /// <summary>
        /// [PROPERTY]プロジェクトファイル名(ファイル名がセットされていない場合は、デフォルトのプロジェクト名)を返します。
        /// </summary>
        /// <returns></returns>
        public string FileName
        {
            // The name is kept on the tree view. After SetLastSavePath it is the saved file's name
            // without extension. FindFormByFileName compares it between forms and UpdateData puts
            // it in the window title.
            get { return treeView.ProjectName; }
            private set { treeView.ProjectName = value; }
        }

        /// <summary>
        /// [PROPERTY]論理のファンクションコードが割り付け可能かを返します。
        /// </summary>
        public bool CanAssignFunctionCode
        {
            get
            {
                // Only the monitor state is checked here. Whether any symbol can take codes is
                // left to the tab control, and the project lock is not consulted, unlike step
                // number assignment.
                return !IsMonitoring && tabControl.CanAssignFunctionCode;
            }
        }

        /// <summary>
        /// [PROPERTY]ステップNo.設定ダイアログを開くことが可能かを返します。
        /// </summary>
        public bool CanAssignStepNo
        {
            get
            {
                // A locked project cannot open the step number dialog, so this also gates bulk
                // writing through CanBulkWriting.
                return !IsMonitoring && tabControl.CanAssignStepNo && !IsProjectLocked;
            }
        }

        /// <summary>
        /// [PROPERTY]一括書込のダイアログを開くことが可能かを返します。
        /// </summary>
        public bool CanBulkWriting
        {
            get
            {
                // With an RTU keypad detected at construction time, bulk writing is off whatever
                // the other conditions say. Otherwise it follows the step number rule exactly.
                if (m_IsRtuKeypad)
                {
                    return false;
                }
                return CanAssignStepNo;
            }
        }

        /// <summary>
        /// [PROPERTY]インバータと比較することが可能な状態かを返します。
        /// </summary>
        public bool CanCompareToInverter
        {
            get
            {
                if (m_IsRtuKeypad)
                {
                    return false;
                }
                // Needs a finished assignment and an unlocked project, and is false while
                // monitoring or stopping. OnlineOperation relies on this check to stop after a
                // failed assignment.
                return !IsMonitoring && IsAssigned && !IsProjectLocked;
            }
        }

        /// <summary>
        /// [PROPERTY]ファイルとの比較が可能な状態かを返します。
        /// </summary>
        public bool CanCompareToFile
        {
            get
            {
                // Comparing with a file does not check the project lock, unlike comparing with the
                // inverter or showing the result.
                return !IsMonitoring && IsAssigned;
            }
        }

        /// <summary>
        /// [PROPERTY]比較結果を表示することが可能な状態かを返します。
        /// </summary>
        public bool CanShowCompareResult
        {
            get
            {
                return !IsMonitoring && IsAssigned && !IsProjectLocked;
            }
        }

        /// <summary>
        /// [PROPERTY]インバータへファンクションコードを書き込むことが可能な状態かを返します。
        /// </summary>
        public bool CanWriteToInverter
        {
            get
            {
                if (m_IsRtuKeypad)
                {
                    return false;
                }
                // Writing needs only an assignment and no monitoring, apart from the keypad rule.
                // The project lock is not consulted here.
                return !IsMonitoring && IsAssigned;
            }
        }

        /// <summary>
        /// [PROPERTY]モニタ開始することが可能な状態かを返します。
        /// </summary>
        public bool CanStartMonitor
        {
            get
            {
                if (m_IsRtuKeypad)
                {
                    return false;
                }
                // Monitoring needs a fully stopped state and m_bWriteToInverterFinished. That flag
                // is set by a confirmed write dialog or by an inverter compare that found no
                // difference, and cleared when the target inverter changes or a new assignment
                // starts.
                return IsAssigned && (m_eMonitorState == MonitorStates.Stopped) && m_bWriteToInverterFinished && !IsProjectLocked;
            }
        }

        /// <summary>
        /// [PROPERTY]モニタ停止することが可能な状態かを返します。
        /// </summary>
        public bool CanStopMonitor
        {
            get
            {
                // Also false during Stopping, so the stop command cannot be issued again while the
                // workers wind down.
                return m_eMonitorState == MonitorStates.Monitoring && m_bWriteToInverterFinished;
            }
        }

        /// <summary>
        /// [PROPERTY]モニタ開始または停止することが可能な状態かを返します。
        /// ただしRTU-TPは不可
        /// </summary>
        public bool CanStartStopStopMonitor
        {
            get
            {
                // Chooses the start or stop rule by the current state. In the Stopping state
                // IsMonitoring is true but CanStopMonitor is false, so the combined command stays
                // disabled until ExitMonitorThread finishes.
                if (!IsMonitoring)
                {
                    return CanStartMonitor;
                }

                return CanStopMonitor;
            }
        }

        /// <summary>
        /// [PROPERTY]オフラインモニタファイルを保存することが可能な状態かを返します。
        /// </summary>
        public bool CanSaveOffileMonitorFile
        {
            get
            {
                // Same conditions as CanShowCompareResult, so a locked project cannot save an
                // offline monitor file either.
                return !IsMonitoring && IsAssigned && !IsProjectLocked;
            }
        }

        /// <summary>
        /// [PROPERTY]検索ダイアログを表示することが可能な状態かを返します。
        /// </summary>
        public bool CanShowSearchDialog
        {
            get
            {
                // True as soon as at least one tab page is open. UpdateUIMask closes this form's
                // search dialog when this turns false.
                return tabControl.TabPages.Count >= 1;
            }
        }

        /// <summary>
        /// [PROPERTY]ユーザファンクションダイアログを表示することが可能な状態かを返します。
        /// </summary>
        public bool CanShowUserFunctionDialog
        {
            get
            {
                return !IsMonitoring;
            }
        }

        /// <summary>
        /// [PROPERTY]保存後に変更がなされたかを返します。
        /// </summary>
        public bool IsSaved
        {
            get
            {
                // Both the tree and the tab control must report no unsaved changes. Either one
                // being dirty makes the project unsaved, and CanClose then offers to save.
                return treeView.IsSaved && tabControl.IsSaved;
            }
        }

        /// <summary>
        /// [PROPERTY]論理記号のファンクションコードとステップNo.の割付が行われたかを返します。
        /// </summary>
        public bool IsAssigned
        {
            get
            {
                // SetLayoutFlag pushes the Assigned flag into the tree and the tab control, and
                // all three must agree. For example, ChangeInverter clears the layout flag, so
                // IsAssigned turns false even when m_bAssigned is still true.
                return m_bAssigned &&
                    treeView.IsAssigned &&
                    tabControl.IsAssigned;
            }
        }

        /// <summary>
        /// [PROPERTY]モニタ中かを返します。
        /// </summary>
        public bool IsMonitoring
        {
            get
            {
                return (m_eMonitorState == MonitorStates.Monitoring) ||
                    (m_eMonitorState == MonitorStates.Stopping);
            }
        }

        /// <summary>
        /// [PROPERTY]プロジェクトウィンドウの可視状態を設定・取得します。
        /// </summary>
        public bool ProjectWindowVisible
        {
            set
            {
                // The tree sits in Panel1 of splitContainerH. Collapsing it hides the project
                // window, and UpdateUIMask then lets listeners refresh their view of the window
                // state.
                splitContainerH.Panel1Collapsed = !value;
                UpdateUIMask();
            }
            get { return !splitContainerH.Panel1Collapsed; }
        }

        /// <summary>
        /// [PROPERTY]アウトプットウィンドウの可視状態を設定・取得します。
        /// </summary>
        public bool OutputWindowVisible
        {
            set
            {
                // The output grid sits in Panel2 of splitContainerV. AssignStepFunction, CompareTo
                // and UsedStepsUpdate set this to true, so their results are on screen.
                splitContainerV.Panel2Collapsed = !value;
                UpdateUIMask();
            }
            get { return !splitContainerV.Panel2Collapsed; }
        }

        /// <summary>
        /// [PROPERTY]画面上論理記号コレクションを返します。
        /// </summary>
        public CustomizableLogicTabSymbolList TabSymbolList
        {
            get { return m_tabSymbolList; }
        }

        /// <summary>
        /// [PROPERTY]ステップ数のコレクションを返します。
        /// </summary>
        public CustomizableLogicAssignList AssignList
        {
            // TabSymbolListMake replaces this instance instead of refilling it, so a reference
            // taken before a rebuild keeps the old contents.
            get { return m_assignList; }
        }

        /// <summary>
        /// [PROPERTY]リスト：E250-Errorで確認します
        /// </summary>
        public List<CustomizableLogicStepInfo> AssignErrorList
        {
            get { return m_listStepError; }
        }

        /// <summary>
        /// [PROPERTY]使用インバータの情報を返します
        /// </summary>
        public CustomizableLogicInverterInfo InverterInfo
        {
            get { return m_inverterInfo; }
        }

        /// <summary>
        /// [PROPERTY]インバータ機種のインフォメーションファイルを返します
        /// </summary>
        public CustomizableLogicKisyuIni KisyuIni
        {
            // Looked up on every call from the current model, so it follows ChangeInverter and
            // file reads without any caching here. MaxMonitorNum checks it for null before use.
            get { return CustomizableLogicIni.KISYU.GetIni(m_inverterInfo.Kisyu); }
        }

        /// <summary>
        /// [PROPERTY]最大ステップ数を返します
        /// </summary>
        public int MaxNumOfStep
        {
            // The maximum comes from the inverter info. The step walk and the used-step label both
            // compare against it.
            get { return m_inverterInfo.MaxNumStep; }
        }

        /// <summary>
        /// [PROPERTY]ステップNo.設定ダイアログのインスタンス
        /// </summary>
        public bool IsStepNoSettingDialogOpening
        {
            get
            {
                // AssignStepNo brings the dialog FindOpenForm finds for this form to the front
                // instead of opening a second one.
                return CustomizableLogicStepNoSettingDialog.FindOpenForm(this) != null;
            }
        }

        /// <summary>
        /// [PROPERTY]ユーザファンクションダイアログのインスタンス
        /// </summary>
        public bool IsUserFunctionDialogOpening
        {
            get
            {
                return CustomizableLogicUserFunctionDialog.FindOpenForm(this) != null;
            }
        }

        /// <summary>
        /// [PROPERTY]ユーザファンクションコードリストの状態
        /// </summary>
        public bool IsUserFunctionCodeExists
        {
            get
            {
                // The list is rebuilt in ShowUserFunctionDialog and WriteToInverterAccess, so this
                // reflects the last rebuild. It is false until one of them has run.
                return (m_userFuncCodeList != null) && (m_userFuncCodeList.Count >= 1);
            }
        }

        /// <summary>
        /// [PROPERTY]検索ダイアログのインスタンス
        /// </summary>
        public bool IsSearchDialogOpening
        {
            get
            {
                return CustomizableLogicSearchDialog.FindOpenForm(this) != null;
            }
        }

        /// <summary>
        /// [PROPERTY]ファンクションコードコレクションが取得されたかを返します
        /// </summary>
        public bool IsFunctionCodeCollectionReaded
        {
            // False when the collection could not be opened for the current model. Compare checks
            // the field directly and stops with a warning when it is null.
            get { return (m_funcCodeCollection != null); }
        }

        /// <summary>
        /// [PROPERTY]プロジェクトがロック状態かを返します
        /// </summary>
        public bool IsProjectLocked
        {
            get
            {
                // The lock state belongs to the tree view. It gates step numbering, inverter
                // compare, monitoring, the toolbox and log output under regulation.
                return treeView.IsProjectLocked;
            }
        }

        /// <summary>
        /// [PROPERTY]ログ出力可能かを示す値
        /// </summary>
        public bool IsLogOutput
        {
            // Suppressing display beats everything. Under regulation, logging is allowed only when
            // the project is unlocked and no locked page is being kept. Without regulation,
            // logging is always allowed.
            get
            {
                if (m_bLogOutputNotDisplay)
                {
                    return false;
                }
                if (m_bLogOutputRegulation)
                {
                    if (!IsProjectLocked)
                    {
                        if (LockedTabPageKeeping == null)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// [PROPERTY]Lock中なのにログを出力するタブページを保持する
        /// </summary>
        public CustomizableLogicTabPage LockedTabPageKeeping
        {
            // Set during step numbering when a locked function block is entered while logging is
            // allowed. While a page is held here, IsLogOutput returns false under regulation.
            get { return m_lockedTabPageKeeping; }
            set { m_lockedTabPageKeeping = value; }
        }

        /// <summary>
        /// [PROPERTY]ツールボックスが開閉可能か
        /// </summary>
        public bool IsToolBoxVisible
        {
            get
            {
                return !IsProjectLocked;
            }
        }

        /// <summary>
        /// [PROPERTY]オンライン操作か
        /// </summary>
        public bool IsOnlineOperation
        {
            // True only inside OnlineOperation, which clears it in a finally block.
            // WriteToInverterAccess and the compare result dialog read it to skip their
            // confirmations.
            get { return m_onlineOperation; }
        }

        /// <summary>
        /// [PROPERTY]ステップ入力設定を返します
        /// </summary>
        public static CustomizableLogicStepInput StepInput2
        {
            // Uses as, so the result is null if the entry holds another setting type. Every form
            // constructor stores a new CustomizableLogicStepInput under this key.
            get { return m_inoutSetting2[CustomizableLogicInOutSetting.FileTypes.StepInput] as CustomizableLogicStepInput; }
        }

        /// <summary>
        /// [PROPERTY]出力機能設定を返します
        /// </summary>
        public static CustomizableLogicOutputFunction OutputFunction2
        {
            // Every form constructor stores a new CustomizableLogicOutputFunction under this key,
            // so this returns the object the newest form created.
            get { return m_inoutSetting2[CustomizableLogicInOutSetting.FileTypes.OutputFunction] as CustomizableLogicOutputFunction; }
        }

        /// <summary>
        /// [PROPERTY]保存ダイアログの表示が必要かを取得します
        /// </summary>
        private bool IsSaveFileSelectionNeeded
        {
            get
            {
                // An empty or missing path makes File.Exists false, so Save falls back to Save As.
                return !File.Exists(m_strLastSavePath);
            }
        }

        /// <summary>
        /// [PROPERTY]最大モニタ数を取得します
        /// </summary>
        private int MaxMonitorNum
        {
            get
            {
                // Monitor slots are limited by both the INI maximum and the model's block count.
                // Without model data, the block count is 1.
                return Math.Min(CustomizableLogicIni.MONITOR.MaxMonitorSymbol,
                    (KisyuIni != null) ?
                        KisyuIni.MonitorFunctionCodeGroup.BlockNum :
                        1);
            }
        }

        /// <summary>
        /// [PROPERTY]最大トレース数を取得します
        /// </summary>
        private int MaxTraceNum
        {
            get { return CustomizableLogicIni.MONITOR.MaxTraceSymbol; }
        }

        #endregion

        #region CustomizableLogicForm:const

        /// <summary>
        /// Root element name. WriteToXml creates the writer with it and ReadFromXml looks for it
        /// with ReadToFollowing, so both sides must keep the same value for saved files to read
        /// back.
        /// </summary>
        public const string XML_TAG_CUSTOMIZABLE_LOGIC = "CustomizableLogic";
        public const string XML_TAG_TARGET_INVERTER = "TargetInverter";
        /// <summary>
        /// Holds IsAssigned written as text by bool.ToString. ReadXmlElement reads it back with
        /// ConversionFunc.toBool, falling back to false.
        /// </summary>
        public const string XML_TAG_ASSIGNED = "Assigned";

        //--- ファイル名 ---//
        private const string INI_XLOADER_PATH = "XLoader.ini";
        //--- セクション ---//
        private const string INI_SECTION_TOUCH_PANEL = "TouchPanel";
        //--- キー ---//
        private const string INI_KEY_HEADER_CUSTOMSTEP = "TPHeaderCustomStep";

        /// <summary>
        /// ヘッダの表示に使用するフォントサイズ
        /// </summary>
        private const int PRINT_HEADER_FONT_SIZE = 9;

        /// <summary>
        /// ミラーコピー対象のUAxx範囲
        /// </summary>
        private const int MIRROR_COPY_UA_MIN = 0;
        /// <summary>
        /// Together with MIRROR_COPY_UA_MIN this bounds the two-digit UA numbers that ExportLogic
        /// also exports as U codes. UA00 becomes U01, and UA69 is the last one and becomes U70.
        /// </summary>
        private const int MIRROR_COPY_UA_MAX = 69;

        #endregion

        #region CustomizableLogicForm:private

        private long m_lMdiFormNo = 0L;
        /// <summary>
        /// Empty until Open or Save As sets it. An empty path or a file that no longer exists makes
        /// Save show the Save As dialog.
        /// </summary>
        private string m_strLastSavePath = string.Empty;
        /// <summary>
        /// Set only by Open. After an encrypted save, WriteToXml passes it to
        /// DeleteNotEncriptedFile.
        /// </summary>
        private string m_strLastLoadPath = string.Empty;
        /// <summary>
        /// Kept so the model conversion prompt in ReadXmlElement can name the file being read.
        /// </summary>
        private string m_ReadingFilePath = string.Empty;
        /// <summary>
        /// Byte size of the project file on disk after the last read or write. Zero means unknown
        /// and makes GetProjectFileBytets estimate instead.
        /// </summary>
        private long m_lProjectFileBytes = 0L;

        /// <summary>
        /// Opened for the current inverter info through CustomizableLogicGlobal and handed back
        /// through it. Null when opening failed, which stops Compare and makes ChangeInverter close
        /// the form.
        /// </summary>
        private CustomizableLogicWrapFuncCodeCollection m_funcCodeCollection = null;        // ファンクションコード
        private CustomizableLogicInverterInfo m_inverterInfo = new CustomizableLogicInverterInfo();

        /// <summary>
        /// Created once in the constructor and reused for every monitoring run. StartMonitor
        /// attaches its events each time and the completion handler detaches them.
        /// </summary>
        private CustomizableLogicMonitorReadWorker m_monitorWolker = null;
        private CustomizableLogicMonitorDisplayWorker m_displayWolker = null;
        /// <summary>
        /// The read worker's request handler and the display worker's request handler both work on
        /// this list, so those paths and registration all lock on the list itself.
        /// </summary>
        private CustomizableLogicMonitorControlList m_monitorControlList = new CustomizableLogicMonitorControlList(CustomizableLogicMonitorControlList.Targets.Monitor);
        /// <summary>
        /// Trace targets, capped at MaxTraceNum and written out by SaveTraceMonitorFile.
        /// </summary>
        private CustomizableLogicMonitorControlList m_traceControlList = new CustomizableLogicMonitorControlList(CustomizableLogicMonitorControlList.Targets.Trace);
        /// <summary>
        /// Filled in MonitorProgress and read in DisplayProgress and GetLastMonitorFuncCodeList,
        /// each under a lock on this object.
        /// </summary>
        private CustomizableLogicMonitorFunctionCodeManager m_monitorFuncCodeManager = new CustomizableLogicMonitorFunctionCodeManager();
        private MonitorStates m_eMonitorState = MonitorStates.Stopped;
        /// <summary>
        /// Cleared at the start of each assignment run and set again only when function codes were
        /// assigned. ReadXmlElement restores it from the Assigned element.
        /// </summary>
        private bool m_bAssigned = false;                               // 割付を実行したかどうか
        /// <summary>
        /// Cleared when an assignment or a write starts and when the target inverter changes.
        /// CanStartMonitor requires it.
        /// </summary>
        private bool m_bWriteToInverterFinished = false;                // インバータへの書込みを実行したかどうか
        /// <summary>
        /// Flipped on every read-worker progress report through SwitchTiteColor, so the title box
        /// alternates between the two INI colors while monitoring. ExitMonitorThread sets it back
        /// to false.
        /// </summary>
        private bool m_bTitleBlinkColor = false;
        private bool m_onlineOperation = false;                         // オンライン操作
        private CustomizableLogicUserFunctionCodeList m_userFuncCodeList = null;

        private CustomizableLogicTabSymbolList m_tabSymbolList = new CustomizableLogicTabSymbolList();                                      //TABページ内論理記号一覧
        private CustomizableLogicAssignList m_assignList = new CustomizableLogicAssignList();                                      //TABページ内論理記号データ格納
        private List<CustomizableLogicStepInfo> m_listStepError = new List<CustomizableLogicStepInfo>();      //E250-Errorはこの変数を参照
        private CustomizableLogicTabPage m_lockedTabPageKeeping;
        /// <summary>
        /// Set by LogOutputRegulationStart around logic checks and the step walk. While true,
        /// IsLogOutput depends on the project lock and LockedTabPageKeeping.
        /// </summary>
        private bool m_bLogOutputRegulation = false;
        /// <summary>
        /// Set by LogOutputNotDisplayStart. While true, IsLogOutput is false whatever the other
        /// flags say.
        /// </summary>
        private bool m_bLogOutputNotDisplay = false;
        private bool m_bGridLineVisible = true;
        /// <summary>
        /// Starts at the INI grid length. SetGridLine changes it, and OpenProgram passes it to
        /// every tab opened later.
        /// </summary>
        private int m_nGridLineInterval = CustomizableLogicIni.LAYOUT.GridLength;

        /// <summary>
        /// Created in pd_PrintPage and disposed in pd_EndPrint.
        /// </summary>
        private Bitmap printImage;
        /// <summary>
        /// Remembers whether the canvas grid was visible when printing began, so pd_EndPrint can
        /// show it again.
        /// </summary>
        private bool prePrintGridVisible;

        /// <summary>
        /// Cleared before assignment, reading, writing and each compare, so symbols stop showing
        /// results that no longer apply. Compare offers this result again through its Result mode.
        /// </summary>
        private CustomizableLogicCompareResult m_compareResult = new CustomizableLogicCompareResult();
        /// <summary>
        /// Also the lock object for every search and for clearing. Snapshot builds, searches and
        /// clears that lock it therefore run one at a time.
        /// </summary>
        private CustomizableLogicSearchSymbolCollection m_searchSymbolCollection = new CustomizableLogicSearchSymbolCollection();

        /// <summary>
        /// Reset by Open, so the first fully filled inverter element read from the file loads the
        /// model settings and later elements in the same read do not load them again.
        /// </summary>
        private bool m_Read_Flg = false;
        /// <summary>
        /// Holds the model list that ReadXmlElement checks model ids against and the region list
        /// used by GetFormat17RegionToSystemRegion.
        /// </summary>
        private LoaderKisyuIni m_XloaderIni = new LoaderKisyuIni();

        /// <summary>
        /// Read once in the constructor. While true, bulk writing, inverter compare, writing and
        /// monitoring are disabled through the Can properties.
        /// </summary>
        private bool m_IsRtuKeypad;
        public static int m_Proc_No;                //1:Startup 2:Open 3:ChangeInverter 4：ChangeLanguage

        /// <summary>
        /// This form's own copy of the input/output dictionaries, stored by LoadSetting2.
        /// Dic_AppDate puts it back into the shared static field.
        /// </summary>
        public Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutItemSettingDictionary> m_inoutItemDictionary_G = new Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutItemSettingDictionary>();

        #endregion

        #region CustomizableLogicForm:constructor,destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bCreateNew"></param>
        static CustomizableLogicForm()
        {
            // The editor settings are read before the first editor window is built.
            CustomizableLogicIni.EnsureRead();
        }

        /// <summary>
        /// A new project takes a form number, copies the given inverter info, opens the function
        /// code collection, lays out the tree, gets a default name and loads the model's settings.
        /// A form built with bCreateNew false leaves all of that to Open and ReadFromXml. Both
        /// paths then set the monitor limits and create the two workers.
        /// </summary>
        public CustomizableLogicForm(bool bCreateNew, CustomizableLogicInverterInfo inverterInfo)
        {
            this.InitializeComponent();

            // 1 is startup, 2 is open, 3 is change inverter and 4 is change language. The value is
            // static, so all forms share it.
            m_Proc_No = 1;

            // Sampled once. Later changes to the keypad connection do not update this form.
            this.m_IsRtuKeypad = CommunicationAPI.IsRtuTp();

			this.Icon = Resources.idr_logic;

            // ステップ読込、出力機能読込
            m_inoutSetting2[CustomizableLogicInOutSetting.FileTypes.StepInput] = new CustomizableLogicStepInput();
            // Every new form replaces both shared setting objects, so LoadSetting2 on any form
            // reads into the objects the newest form created.
            m_inoutSetting2[CustomizableLogicInOutSetting.FileTypes.OutputFunction] = new CustomizableLogicOutputFunction();

            if (bCreateNew)
            {
                // 新規作成
                m_lMdiFormNo = CustomizableLogicGlobal.GetNextMdiFormNo();

                if (inverterInfo != null)
                {
                    // Without inverterInfo, the default-constructed info stays in place for the
                    // collection and settings below.
                    this.m_inverterInfo.CopyFrom(inverterInfo);
                }

                // Opens the collection for the inverter info copied above.
                // UpdateFuncCodeCollection first closes any collection this form already holds.
                UpdateFuncCodeCollection();
                this.treeView.Initialize(bCreateNew);                   // ツリーノードの配置を行う
                this.FileName = CustomizableLogicFunc.GetDefaultProjctName(m_lMdiFormNo);

                // 機種対応INI読込
                this.LoadSetting2(m_inverterInfo.Kisyu);
            }

            // MaxMonitorNum depends on KisyuIni, so an opened project sets both limits again once
            // its model is known while reading the Tabs element.
            m_monitorControlList.SetMaxMontorNum(MaxMonitorNum);
            m_traceControlList.SetMaxMontorNum(MaxTraceNum);
            if (bCreateNew)
            {
                SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
            }

            // The read worker is handed this form and the display worker is not. Neither runs
            // until StartMonitor.
            m_monitorWolker = new CustomizableLogicMonitorReadWorker(this);
            m_displayWolker = new CustomizableLogicMonitorDisplayWorker();
            // The label shows the touch panel state at construction only.
            if ((API.TouchPanel_Connect_Check() == 1))
            {
                //---- ボタンTP状態
                label_INV.Text = CustomizableLogicResources.Label_ConnectTP;
            }
            else
            {
                //---- ボタンINV状態
                label_INV.Text = CustomizableLogicResources.Label_ConnectINV;
            }
        }
        #endregion

        #region CustomizableLogicForm:public

        /// <summary>
        /// Both out values start cleared, so a false return leaves itemSetting null and bNormalOpen
        /// false. The file type must already be in the current dictionary, which LoadSetting2 fills
        /// for StepInput and OutputFunction.
        /// </summary>
        public static bool FindInOutSettingItem2(CustomizableLogicInOutSetting.FileTypes eFileType, string strInOutNo, out CustomizableLogicInOutItemSetting itemSetting, out bool bNormalOpen)
        {
            itemSetting = null;
            bNormalOpen = false;

            return (m_inoutItemDictionary2[eFileType] != null) &&
                m_inoutItemDictionary2[eFileType].TryGetValue(strInOutNo, out itemSetting, out bNormalOpen);
        }

        /// <summary>
        /// Called when the form is activated, so the active form's model decides what
        /// FindInOutSettingItem2 finds.
        /// </summary>
        public void Dic_AppDate()
        {
            m_inoutItemDictionary2 = m_inoutItemDictionary_G;
        }

        /// <summary>
        /// プログラムを開く
        /// </summary>
        public void OpenProgram(CustomizableLogicTreeNode tvnNode)
        {
            // A language change reloads the model's INI and reruns a check-only assignment before
            // the program opens.
            if (m_Proc_No == 4) // ChangeLanguage
            {
                // ステップ読込、出力機能読込
                this.LoadSetting2(m_inverterInfo.Kisyu);

                int nErrorCount = 0;
                int nWarningCount = 0;
                // Runs check-only, so symbols keep their step numbers while the project is checked
                // under the reloaded settings.
                AssignStepFunction(true, false, ref nErrorCount, ref nWarningCount);
            }

            // The current grid settings are handed over, so a newly opened tab matches the tabs
            // already open.
            this.tabControl.OpenProgram(tvnNode, m_bGridLineVisible, m_nGridLineInterval);

            UpdateData();

            UpdateUIMask();
        }

        /// <summary>
        /// プロジェクトファイルの保存
        /// </summary>
        // @パスが未設定の場合は保存ダイアログが初期化時に開かれて、以後
        // @再保存は従来のプロジェクトランチャーの操作と同じように挙動
        public bool Save()
        {
            bool bRet = false;

            if (IsSaveFileSelectionNeeded)
            {
                // プロジェクトファイルが未保存なので、新規に保存を行います。
                bRet = SaveAsProject();
            }
            else
            {
                // 保存を行います。
                bRet = SaveProject();
            }

            return bRet;
        }

        /// <summary>
        /// プロジェクトファイルの保存
        /// （常にダイアログで別名を入力）
        /// </summary>
        public bool SaveAs()
        {
            return SaveAsProject();
        }

        /// <summary>
        /// プロジェクトファイルを開く
        /// </summary>
        public bool Open(string strFilePath, ref bool bShowFileOpenErrorMessage)
        {
            bool bRet = false;
            // Cleared so the first complete inverter element read from the file loads the model
            // settings.
            m_Read_Flg = false;
            // Sets the shared process number to the open case.
            m_Proc_No = 2;

            // Two forms may not share a project name, compared without regard to case. The
            // caller's own message is suppressed because the warning is shown here.
            if (FindFormByFileName(Path.GetFileNameWithoutExtension(strFilePath), this) == null)
            {
                //check file size
                if (!CustomizableLogicGlobal.CanOpenProjectFile(strFilePath))
                {
                    bShowFileOpenErrorMessage = false;
                    Common.dispWarning(CustomizableLogicResources.ProjectFile_Size_LimitOver);
                    return false;
                }

                // A previous compare result does not apply to the project about to be read, so it
                // is cleared and the symbols are redrawn without it.
                this.m_compareResult.Clear();
                this.tabControl.ShowSymbolCompareResult();

                using (new CommonParts.WaitCursor())
                {
                    // On failure, the save path, the load path and the step display are left as
                    // they were.
                    bRet = ReadFromXml(strFilePath);
                    if (bRet)
                    {
                        // The save path is set to the opened file, so a later Save overwrites it
                        // without asking.
                        SetLastSavePath(strFilePath, true);
                        m_strLastLoadPath = strFilePath;

                        // Rebuilds the symbol lists from the loaded tabs before the step numbers
                        // are shown again.
                        UsedStepsUpdate(true);

                        this.ResumeStepNoDisplay();
                    }

                    UpdateUIMask();
                }
            }
            else
            {
                bShowFileOpenErrorMessage = false;
                Common.dispWarning(string.Format(CustomizableLogicResources.FileOpen_TargetUsed_Format, Path.GetFileNameWithoutExtension(strFilePath)));
            }

            return bRet;
        }

        /// <summary>
        /// 論理記号に対してファンクションコードを割り付ける
        /// </summary>
        public void AssignFunctionCode()
        {
            // Refused while this form's step number or user function dialog is open.
            if (IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening1);
                return;
            }
            if (IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening1);
                return;
            }

            // Any earlier compare result is dropped before the codes are assigned again.
            this.m_compareResult.Clear();
            this.tabControl.ShowSymbolCompareResult();

            int nErrorCount = 0;
            int nWarningCount = 0;
            // The counts start at 0 and the result is not used here. Success or failure is
            // reported in the output grid.
            AssignStepFunction(false, false, ref nErrorCount, ref nWarningCount);

        }

        /// <summary>
        /// ステップ NoとファンクションCodeを割り付ける
        /// </summary>
        /// <param name="bCheckOnly">チェックのみを行う</param>
        /// <param name="bStartup">プロジェクトファイル作成時に実行</param>
        /// <returns></returns>
        // @Assign
        public AssignResults AssignStepFunction(bool bCheckOnly, bool bStartup, ref int nErrorCount, ref int nWarningCount)
        {
            // If bStartup is true nothing runs, and Failed_ErrorCheck is returned.
            AssignResults eResult = AssignResults.Failed_ErrorCheck;
            bool bStepNoError = false;

            // Opened before any work, so the log lines written below are visible.
            this.OutputWindowVisible = true;

            // Rebuilds the symbol and assignment lists from the tabs, then refreshes the step
            // counter without rebuilding them a second time.
            TabSymbolListMake();
            UsedStepsUpdate(false);
            CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol = new CustomizableLogicInputOutputTypeSymbolList();

            // プロジェクトファイル作成時に実行されないとき
            if (bStartup == false)
            {
                using (new CommonParts.WaitCursor())
                {
                    // The assigned and written flags are cleared before any checks, so a failed
                    // assignment leaves the project unassigned.
                    m_bAssigned = false;
                    m_bWriteToInverterFinished = false;

                    if (!bStepNoError &&																// ステップ No.自動割付が失敗していない
                        ErrorCheck(bCheckOnly, ref listInOutTypeSymbol, ref nErrorCount, ref nWarningCount))	// ワーニングチェック
                    {
                        if (!bCheckOnly)
                        {
                            LogWriter(LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_Start), CustomizableLogicLog.LogTypes.Information, 0);
                        }
                        LogWriterDebug("Automatic Allotment", 1);
                        // Each stage first sets the result it would leave on failure, so the value
                        // returned names the first stage that did not finish. For example, a step
                        // number error leaves Failed_StepNoAssign, and a failed code assignment
                        // leaves Failed_FunctionCodeAssign.
                        eResult = AssignResults.Failed_StepNoAssign;
                        // ステップ No.をステップ表示部、ステップ No.プロパティに格納。
                        bStepNoError = AssignStepNo(bCheckOnly);
                        if (!bCheckOnly)
                        {
                            // Redraws the numbers just written to the symbols. A check-only run
                            // writes none.
                            this.ResumeStepNoDisplay();
                        }
                        // A step numbering error counts as one more error in the totals passed
                        // back.
                        if (bStepNoError)
                        {
                            nErrorCount++;
                        }

                        if (!bStepNoError)
                        {

                            eResult = AssignResults.Failed_FunctionCodeAssign;
                            // Only symbols that take function codes are collected, then sorted so
                            // codes are handed out mostly in step order.
                            CustomizableLogicStepInfoList listFunctionCode = this.m_assignList.GetFunctonCodeAssignTargetList();
                            listFunctionCode.Sort();    // ステップ No.順に（基本的に）ソート

                            // A check-only run reaches this as well, and on success it also sets
                            // m_bAssigned and the Assigned flag.
                            if (listFunctionCode.AssignFunctionCode(KisyuIni, this))
                            {
                                m_bAssigned = true;
                                SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Assigned, true);
                                eResult = AssignResults.Succeeded;
                            }
                        }
                    }
                }
                if (bCheckOnly == false)
                {
                    LogWriterDebug("Automatic Allotment Progress : " + eResult.ToString(), 1);
                    // The final log line is chosen from the result. A check-only run writes none
                    // of them.
                    if (!bStepNoError && eResult == AssignResults.Succeeded)
                    {
                        LogWriter(LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_End), CustomizableLogicLog.LogTypes.Information, 0);
                    }
                    else if (eResult == AssignResults.Failed_NotLogicSymbol)
                    {
                        LogWriter(LogTextAddTime(CustomizableLogicResources.OutputText_ProjectLogicSymbolNotSet), CustomizableLogicLog.LogTypes.Warning, 0);
                    }
                    else if (eResult == AssignResults.Failed_ErrorCheck)
                    {
                        LogWriter(LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_CheckError), CustomizableLogicLog.LogTypes.Warning, 0);
                    }
                    else
                    {
                        LogWriter(LogTextAddTime(CustomizableLogicResources.AssignFunctionCode_Error), CustomizableLogicLog.LogTypes.Error, 0);
                    }
                }
                UpdateUIMask();
            }

            // The separator is added only when the grid already has rows, so an empty log does not
            // start with one. Check-only runs add none.
            if (dataGridView_Output.Rows.Count > 0 && !bCheckOnly)
            {
                LogWriter(CustomizableLogicResources.Output_LogicCheckSeparator, CustomizableLogicLog.LogTypes.None);    // 区切り線
            }
            return eResult;
        }

        /// <summary>
        /// TABページを検索して、一覧を生成する
        /// </summary>
        public void TabSymbolListMake()
        {
            // Passed by reference, so tab numbering runs on across all programs starting from 1.
            int tabNo = 1;

            m_tabSymbolList.Clear();
            // Programs are visited in the tree's priority order.
            tabControl.TabSymbolListMake(this, treeView.GetProgramNodeListPriorityOrder(), ref tabNo);
            m_assignList.Clear();
            // The assign list is rebuilt from the tab symbol list, replacing the instance held
            // before.
            m_assignList = m_tabSymbolList.GetAssignList();
        }

        /// <summary>
        /// ステップ No.を割り付ける
        /// </summary>
        public void AssignStepNo()
        {
            if (IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening1);
                return;
            }
            if (IsSearchDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.SearchDialog_Opening1);
                return;
            }

            using (new CommonParts.WaitCursor())
            {
                CustomizableLogicStepNoSettingDialog instance = CustomizableLogicStepNoSettingDialog.FindOpenForm(this);
                // An open dialog for this form is brought forward instead of opening another one.
                if (instance != null)
                {
                    instance.BringToFront();
                    return;
                }

                instance = new CustomizableLogicStepNoSettingDialog(this);
                // Shown modeless with this form as owner, so the form stays usable while it is
                // open.
                instance.Show(this);
            }
        }

        /// <summary>
        /// 比較を行う
        /// </summary>
        // @Compare
        public void Compare()
        {
            // Without a function code collection nothing can be compared, so the command stops
            // with a warning.
            if (this.m_funcCodeCollection == null)
            {
                Common.dispWarning(CustomizableLogicResources.InternalError_FuncFileIsNull);
                return;
            }

            // The dialog gets the current result. Its Result mode shows that result without
            // comparing again.
            using (CustomizableLogicCompareSelectDialog dialog = new CustomizableLogicCompareSelectDialog(this.m_compareResult))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {

                    bool bCompared = false;
                    switch (dialog.SelectedMode)
                    {
                        case CustomizableLogicCompareSelectDialog.Modes.Inverter:
                            // The model dialog is built from the selected target index. When
                            // CheckH101 passes it is shown, and Cancel there ends the compare.
                            AlmeTo.Dialog_GModel dlg = new AlmeTo.Dialog_GModel((int)this.comboBox_INV_Target.SelectedIndex, MdiParent);
                            if (dlg.CheckH101())
                            {
                                dlg.StartPosition = FormStartPosition.CenterParent;
                                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    return;
                                }
                            }
                            // With a touch panel connected the keypad is the compare target, and
                            // otherwise the inverter itself is.
                            if (API.TouchPanel_Connect_Check() == 1)
                            {
                                //TP接続時
                                bCompared = CompareTo(CustomizableLogicDef.CompareTargets.Keypad, string.Format("{0}", CustomizableLogicResources.Compare_TP));
                            }
                            else
                            {
                                //TP未接続時
                                bCompared = CompareTo(CustomizableLogicDef.CompareTargets.Inverter, string.Format("{0}", CustomizableLogicDef.CompareTargets.Inverter));
                            }
                            break;
                        case CustomizableLogicCompareSelectDialog.Modes.File:
                            bCompared = CompareTo(CustomizableLogicDef.CompareTargets.File, dialog.SelectedFilePath);
                            break;
                        case CustomizableLogicCompareSelectDialog.Modes.Result:
                            // Nothing new is compared, and the stored result is shown as it is.
                            bCompared = true;
                            break;
                    }
                    // Runs even when the compare did not finish, so the buttons reflect any state
                    // the attempt changed.
                    this.UpdateUIMask();
                    if (bCompared)
                    {
                        this.ShowCompareResult();
                    }
                }
            }
        }

        /// <summary>
        /// インバータへファンクションコードを書き込む
        /// </summary>
        public int WriteToInverter()
        {
            // 1 means nothing was written and 0 means WriteToInverterAccess reported success.
            // OnlineOperation stops on anything but 0.
            int iRet = 1;

            if (this.IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening1);
                return iRet;
            }
            if (IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening1);
                return iRet;
            }
            // A connected touch panel blocks writing for models whose INI does not allow panel
            // writes.
            if (API.Is_TouchPanel_Connect_Check() != false
                && this.KisyuIni.isTPWriteEnable == false)
            {
                Common.dispWarning(CustomizableLogicResources.WriteToInverter_Kisyu_TpDisable);
                return iRet;
            }
            using (new CommonParts.WaitCursor())
            {
                if (CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
                {
                    try
                    {
                        AlmeTo.Dialog_GModel dlg = new AlmeTo.Dialog_GModel((int)this.comboBox_INV_Target.SelectedIndex, MdiParent);
                        if (dlg.CheckH101())
                        {
                            dlg.StartPosition = FormStartPosition.CenterParent;
                            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return iRet;
                            }
                        }
                        // Connection checking and the port lock are always released in the finally
                        // block, including on early returns.
                        StartStopConnectCheck(false);

                        PrdAdaptor.StartCommunicationWithPortLock(this, comboBox_INV_Target.getSelectedKyoku());

                        // False covers a declined confirmation, a refused permission check and a
                        // cancelled write dialog alike.
                        if (!WriteToInverterAccess())
                        {
                            // The user function dialog is closed whether the write succeeds or
                            // fails.
                            var ufd = CustomizableLogicUserFunctionDialog.FindOpenForm(this);
                            if (ufd != null)
                            {
                                ufd.Close();
                            }
                            return iRet;
                        }

                        var uf = CustomizableLogicUserFunctionDialog.FindOpenForm(this);
                        if (uf != null)
                        {
                            uf.Close();
                        }

                        this.UpdateUIMask();

                        iRet = 0;
                    }
                    finally
                    {
                        PrdAdaptor.EndCommunication(this);
                        StartStopConnectCheck(true);
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// モニタ開始あるいは停止ボタンを押された時の処理
        /// </summary>
        public void StartStopMonitor()
        {
            // While monitoring or stopping this takes the stop path. In the Stopping state
            // StopMonitor only refreshes the UI.
            if (IsMonitoring)
            {
                StopMonitor();
                return;
            }

            // Monitoring is not started while a touch panel is connected.
            if (API.Is_TouchPanel_Connect_Check() == true)
            {
                Common.dispWarning(CustomizableLogicResources.TP_ConnNotUse);
                return;
            }

            StartMonitor();
        }

        /// <summary>
        /// モニタ対象の登録
        /// </summary>
        /// <param name="monitorControl"></param>
        /// <param name="bShowWarningMessage"></param>
        /// <returns></returns>
        public bool RegistMonitorTarget(CustomizableLogicMonitorControl monitorControl, bool bShowWarningMessage)
        {
            bool bRet = false;

            // The display worker reads this list from another thread, so changes to it are made
            // under the same lock.
            lock (m_monitorControlList)
            {
                if (!m_monitorControlList.IsMaxMonitorNum)
                {
                    m_monitorControlList.Add(monitorControl);   // モニタ対象リストに加える
                    bRet = true;
                }
            }

            // The warning appears only when the caller asks for it and the list is already full.
            if (bShowWarningMessage && !bRet)
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Monitor_MaxNumOver, MaxMonitorNum));
            }
            return bRet;
        }

        /// <summary>
        /// モニタ対象の解除
        /// </summary>
        /// <param name="monitorControl"></param>
        public void ReleaseMonitorTarget(CustomizableLogicMonitorControl monitorControl)
        {
            lock (m_monitorControlList)
            {
                m_monitorControlList.Remove(monitorControl);
            }
        }

        /// <summary>
        /// モニタ対象の切り替え（未開始）
        /// </summary>
        /// <param name="monitorControl"></param>
        public void SwitchMonitorTarget(CustomizableLogicMonitorControl monitorControl)
        {
            // Toggles membership. Adding through this path warns when the list is already full.
            if (m_monitorControlList.Contains(monitorControl))
            {
                ReleaseMonitorTarget(monitorControl);
            }
            else
            {
                RegistMonitorTarget(monitorControl, true);
            }
        }

        /// <summary>
        /// トレース対象の登録
        /// </summary>
        /// <param name="monitorControl"></param>
        /// <param name="bShowWarningMessage"></param>
        /// <returns></returns>
        public bool RegistTraceTarget(CustomizableLogicMonitorControl monitorControl, bool bShowWarningMessage)
        {
            bool bRet = false;

            // Unlike monitor registration, a full trace list always warns.
            if (!m_traceControlList.IsMaxMonitorNum)
            {
                m_traceControlList.Add(monitorControl);   // トレース対象リストに加える
                bRet = true;
            }
            else
            {
                Common.dispWarning(string.Format(CustomizableLogicResources.Trace_MaxNumOver, MaxTraceNum));
            }

            return bRet;
        }

        /// <summary>
        /// トレース対象の解除
        /// </summary>
        /// <param name="monitorControl"></param>
        public void ReleaseTraceTarget(CustomizableLogicMonitorControl monitorControl)
        {
            m_traceControlList.Remove(monitorControl);
        }

        /// <summary>
        /// トレース対象の切り替え
        /// </summary>
        /// <param name="monitorControl"></param>
        public void SwitchTraceTarget(CustomizableLogicMonitorControl monitorControl)
        {
            // Toggles trace membership. A full list warns on add.
            if (m_traceControlList.Contains(monitorControl))
            {
                ReleaseTraceTarget(monitorControl);
            }
            else
            {
                RegistTraceTarget(monitorControl, true);
            }
        }

        /// <summary>
        /// トレースファイルの保存
        /// </summary>
        public void SaveTraceMonitorFile()
        {
            // At least one trace target is needed before saving.
            if (m_traceControlList.Count >= 1)
            {
                using (new CommonParts.WaitCursor())
                {
                    // The saved record holds the project name, the loader model code, a generation
                    // of 0 and the trace codes, sorted by the record itself before saving.
                    CstmzRtmWaveInfo wave = new CstmzRtmWaveInfo();
                    wave.ProjectName = treeView.ProjectName;
                    wave.Kisyu = (byte)m_inverterInfo.Kisyu.GetLoaderKisyuCode();
                    wave.Generation = 0;
                    m_traceControlList.CollectTraceFunctionCode(wave);
                    wave.Sort();
                    // Save writes to the fixed path from CstmzRtmWaveInfo.GetFilePath, which is
                    // also the path the failure message names.
                    if (wave.Save())
                    {
                        Common.dispInfoOK(string.Format(CustomizableLogicResources.Trace_Save_Format, wave.ProjectName));
                    }
                    else
                    {
                        CustomizableLogicMsgBox.ShowFileWriteFailed(CstmzRtmWaveInfo.GetFilePath());
                    }
                }
            }
            else
            {
                Common.dispWarning(CustomizableLogicResources.Trace_PleaseSelect);
            }
        }

        /// <summary>
        /// オンライン操作
        /// </summary>
        public void OnlineOperation()
        {
            // Needs at least one monitor target, since the sequence ends by starting monitoring.
            if (this.m_monitorControlList.Count == 0)
            {
                Common.dispWarning(CustomizableLogicResources.Monitor_PleaseSelectForOnlineOperation);
                return;
            }
            if (API.Is_TouchPanel_Connect_Check() == true)
            {
                Common.dispWarning(CustomizableLogicResources.TP_ConnNotUse);
                return;
            }

            // The flag skips confirmation dialogs in the steps below. The finally block clears it
            // on every exit.
            this.m_onlineOperation = true;

            // The sequence is: assign, compare with the inverter, write if they differ and the
            // result is confirmed, start the drive, then monitor. A failed assignment leaves
            // CanCompareToInverter false and ends it. That check also rules out monitoring, so the
            // final StartStopMonitor takes the start path.
            try
            {
                // 割付
                AssignFunctionCode();

                // 比較（ここでは、　すでに比較結果があれば流用可。）
                if (!this.CanCompareToInverter)
                {
                    return;
                }

                // A compare with no differences sets m_bWriteToInverterFinished in
                // CompareToInverterAccess, which lets monitoring start at the end without a write.
                if (!CompareTo(CustomizableLogicDef.CompareTargets.Inverter, CustomizableLogicDef.CompareTargets.Inverter.ToString()))
                {
                    return;
                }

                // Writing happens only when the compare found differences and the result dialog
                // was confirmed.
                if (this.m_compareResult.IsDifference)
                {
                    // 差異有
                    if (!ShowCompareResult())
                    {
                        return;
                    }

                    // 書込
                    if (WriteToInverter() != 0)
                    {
                        return;
                    }
                }

                // 運転
                MainForm mf = this.MdiParent as MainForm;
                using (CustomizableLogicStartStopDialog dialog = new CustomizableLogicStartStopDialog(mf.CustomizableLogicStartStopKyoku))
                {
                    dialog.LoadComboBox();
                    // StartStop is called without ShowDialog, and the dialog is closed right after
                    // the station is read back.
                    dialog.StartStop(true, this.m_onlineOperation);

                    mf.CustomizableLogicStartStopKyoku = dialog.GetSelectedKyoku();
                    dialog.Close();
                }

                // モニタ開始
                this.StartStopMonitor();
            }
            finally
            {
                this.m_onlineOperation = false;
            }
        }

        /// <summary>
        /// 検索ダイアログを表示する（閉じている場合は表示、表示されている場合はアクティブにする）
        /// </summary>
        public void ShowSearchDialog()
        {
            CustomizableLogicSearchDialog.ShowOrActive(this);
        }

        /// <summary>
        /// 検索対象としてプロジェクトのスナップショットを作成していた場合にクリアする
        /// </summary>
        public void ClearSearchSymbolCollection()
        {
            // The lock keeps a running search from seeing a half-cleared snapshot. Exceptions are
            // swallowed.
            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    CustomizableLogicSearchDialog.ClearSearchResult(this);
                    this.m_searchSymbolCollection.Clear();
                }
            }
            catch { }
        }

        /// <summary>
        /// 指定した論理記号を検索対象(デフォルト)としてプロジェクトのスナップショットを作成し、プロジェクトを検索して最初にヒットした結果の論理記号を返す
        /// </summary>
        /// <param name="search"></param>
        /// <param name="bFindNext"></param>
        /// <returns></returns>
        public CustomizableLogicSymbolControl SearchSymbol(ICustomizableLogicSearch search, bool bFindNext)
        {
            // Null when nothing matches or when any step throws, since every exception here is
            // swallowed.
            CustomizableLogicSymbolControl symbol = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    // The search snapshot is built lazily. ClearSearchSymbolCollection clears it
                    // so the next search builds it again.
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        CreateSearchSymbolCollection();
                    }
                    // The search starts from the first selected symbol on the current tab, or from
                    // no symbol when none is selected.
                    symbol = this.m_searchSymbolCollection.SearchSymbol(search, GetSearchStartSymbol(), bFindNext);
                }
            }
            catch { }

            return symbol;
        }

        /// <summary>
        /// 指定した論理記号を検索対象(デフォルト)としてプロジェクトのスナップショットを作成し、プロジェクト全体検索した結果の論理記号リストを返す
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        public List<CustomizableLogicSearchResult> SearchAllSymbols(ICustomizableLogicSearch search)
        {
            // Returns null, not an empty list, when an exception is swallowed.
            List<CustomizableLogicSearchResult> results = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        CreateSearchSymbolCollection();
                    }
                    results = this.m_searchSymbolCollection.SearchAllSymbols(search);
                }
            }
            catch { }

            return results;
        }

        /// <summary>
        /// Runs SearchLinkFrom on the shared snapshot for the given tab and control, building the
        /// snapshot first if needed. Null on any failure.
        /// </summary>
        public CustomizableLogicSymbolControl SearchLinkFrom(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            CustomizableLogicSymbolControl strFromTabpage = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        CreateSearchSymbolCollection();
                    }
                    strFromTabpage = this.m_searchSymbolCollection.SearchLinkFrom(tabPage,inoutControl);
                }
            }
            catch { }

            return strFromTabpage;
        }

        /// <summary>
        /// Runs SearchLinkTo on the shared snapshot, building it first if needed. Null on any
        /// failure.
        /// </summary>
        public CustomizableLogicSymbolControl SearchLinkTo(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            CustomizableLogicSymbolControl strFromTabpage = null;

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        CreateSearchSymbolCollection();
                    }
                    strFromTabpage = this.m_searchSymbolCollection.SearchLinkTo(tabPage, inoutControl);
                }
            }
            catch { }

            return strFromTabpage;
        }

        /// <summary>
        /// ユーザファンクションダイアログを表示
        /// </summary>
        public void ShowUserFunctionDialog()
        {
            // The list is rebuilt from the model's user function setting each time, and the dialog
            // opens only when the list has at least one code.
            m_userFuncCodeList = KisyuIni.UserFunctionSetting.CreateFunctionCodeList(m_funcCodeCollection);
            if (IsUserFunctionCodeExists)
            {
                CustomizableLogicUserFunctionDialog.ShowOrActive(this)
                    .SetDataSource(this.comboBox_INV_Target.getSelectedKyoku(), (int)this.comboBox_INV_Target.SelectedIndex, this.comboBox_INV_Target.Text, MdiParent, m_userFuncCodeList);
            }

        }

        /// <summary>
        /// Starts with an empty list, so a swallowed exception before the search returns an empty
        /// list, not null. AssignStepNo uses this to find output symbols.
        /// </summary>
        public List<CustomizableLogicInOutControl> SearchOutSymbols()
        {
            List<CustomizableLogicInOutControl> list = new List<CustomizableLogicInOutControl>();

            try
            {
                lock (this.m_searchSymbolCollection)
                {
                    if (!this.m_searchSymbolCollection.Created)
                    {
                        CreateSearchSymbolCollection();
                    }
                    list = this.m_searchSymbolCollection.SearchOutSymbols();
                }
            }
            catch { }

            return list;
        }

        /// <summary>
        /// 最後にモニタしたファンクションコードの一覧を取得する
        /// </summary>
        /// <param name="functionCodeList"></param>
        /// <returns></returns>
        public PrdParaMonFuncList GetLastMonitorFuncCodeList(List<String> functionCodeList)
        {
            // The lock is held for the whole loop, so MonitorProgress cannot register new values
            // halfway through one answer.
            PrdParaMonFuncList monitorList = new PrdParaMonFuncList();
            lock (m_monitorFuncCodeManager)
            {
                foreach (String functionCode in functionCodeList)
                {
                    PrdParaFuncCode monitor = m_monitorFuncCodeManager.GetFuncCode(functionCode);

                    if (monitor != null)
                    {
                        monitorList.Add(monitor);
                    }
                    else
                    {
                        // Returns null if any requested code has not been monitored yet. A partial
                        // list is never returned.
                        return null;
                    }
                }
            }
            return monitorList;
        }

        /// <summary>
        /// インバータを変更する
        /// </summary>
        public void ChangeInverter(CustomizableLogicInverterInfo newInverterInfo)
        {
            // The new model's settings are loaded before the check, so the check runs against
            // them.
            this.m_inverterInfo.CopyFrom(newInverterInfo);

            // ステップ読込、出力機能読込
            this.LoadSetting2(m_inverterInfo.Kisyu);

            m_Proc_No = 3;

            int nErrorCount = 0;
            int nWarningCount = 0;

            // Check-only, so no step numbers or outputs change. The counts are not looked at here.
            AssignStepFunction(true, false, ref nErrorCount, ref nWarningCount);
            // ツールボックスの入力機能リストを入替え

            CustomizableLogicToolBox instance = CustomizableLogicToolBox.GetInstance();
            if (instance != null)
            {
                instance.SwitchProject(this);
            }

            // Limits change with the model's block count, since MaxMonitorNum reads the new
            // KisyuIni.
            this.m_monitorControlList.SetMaxMontorNum(MaxMonitorNum);
            this.m_traceControlList.SetMaxMontorNum(MaxTraceNum);

            // Changing the model always requires a new assignment.
            this.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Assigned, false);   // 再割付対象
            // If the function codes for the new model cannot be opened, the form closes.
            if (this.UpdateFuncCodeCollection())
            {
                tabControl.ChangeInverter(newInverterInfo);
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// ファンクションコードコレクションを取得する
        /// </summary>
        public CustomizableLogicWrapFuncCodeCollection GetFuncCodeCollection()
        {
            return this.m_funcCodeCollection;
        }

        /// <summary>
        /// ファンクションコードを検索する
        /// </summary>
        public CustomizableLogicWrapFuncCode FindFuncCode(string strFunctionCode)
        {
            // Null when no collection is open.
            CustomizableLogicWrapFuncCode wrapFuncCode = null;
            if (m_funcCodeCollection != null)
            {
                wrapFuncCode = m_funcCodeCollection.getFuncCode(strFunctionCode);
            }
            return wrapFuncCode;
        }

        /// <summary>
        /// プログラムのグリッド設定を行う
        /// </summary>
        public void SetGridLine(bool bVisible, int nInterval)
        {
            // Stored first, so later OpenProgram calls use the same settings as the tabs updated
            // now.
            this.m_bGridLineVisible = bVisible;
            this.m_nGridLineInterval = nInterval;
            this.tabControl.ShowGridLine(this.m_bGridLineVisible, this.m_nGridLineInterval);
        }

        /// <summary>
        /// 現在開いている、画面ファイルのバイト数を取得する（未保存状態も取得する）
        /// </summary>
        /// <returns></returns>
        public long GetProjectFileBytets()
        {
            long bytes = m_lProjectFileBytes;
            // When no size is recorded or there are unsaved edits, the size is estimated as header
            // bytes plus symbol count times bytes per symbol. For example, a 100 byte header plus
            // 50 symbols at 20 bytes gives 1100.
            if (bytes <= 0 || !IsSaved)
            {
                TabSymbolListMake();
                bytes = 0;
                bytes += CustomizableLogicIni.CSTMINF.ProjectFileHeaderBytes;
                bytes += m_tabSymbolList.TabSymbolList.Count * CustomizableLogicIni.CSTMINF.ProjectFileSymbolBytes;
            }
            return bytes;
        }

        /// <summary>
        /// ツリーノードを削除する。削除予定ノードは、削除コレクションに入れておく
        /// </summary>
        /// <param name="tvnNode">削除コレクションに格納する、削除予定ノード</param>
        /// <returns></returns>
        public bool DeleteTreeNodePossibleUndo(CustomizableLogicTreeNode tvnNode)
        {
            // False when anything throws. A tab that fails to close is skipped, and the tree
            // deletion still runs.
            bool bRet = false;
            try
            {
                // The node's descendants plus the node itself, so every open tab under the deleted
                // branch is closed first.
                List<CustomizableLogicTreeNode> list = CommonParts.ControlFunc.GetChildNodeList<CustomizableLogicTreeNode>(tvnNode, 0);
                list.Add(tvnNode);
                foreach (CustomizableLogicTreeNode node in list)
                {
                    try
                    {
                        this.tabControl.CloseProgram(node);
                    }
                    catch { }
                }
                bRet = this.treeView.DeletePossibleUndo(tvnNode);
            }
            catch { }
            return bRet;
        }

        /// <summary>
        /// 削除したが保存していない場合は、ツリーノードの削除をやめる
        /// </summary>
        /// <param name="tvnNode"></param>
        /// <returns></returns>
        public bool UndoDeleteTreeNode(CustomizableLogicTreeNode tvnNode)
        {
            bool bRet = false;
            try
            {
                bRet = this.treeView.UndoDelete(tvnNode);
            }
            catch { }
            return bRet;
        }

        #region Logger
        public string LogTextAddTime(string str)
        {
            return string.Format(CustomizableLogicResources.Output_LogicCheckFormatTime,
                DateTime.Now.ToString(CustomizableLogicResources.Output_TimeFormat_LogTime), str);
        }

        /// <summary>
        /// デバッグ情報の記録
        /// </summary>
        public void LogWriterDebug(string strMessage, int logLevel)
        {
            // Debug entries pass the DebugLevel filter in LogWriter. For example, with DebugLevel
            // 2, level 1 and 2 entries show and the level 5 entries from the step walk do not.
            LogWriter(new CustomizableLogicLog(strMessage, CustomizableLogicLog.LogTypes.Debug, logLevel, string.Empty));
        }

        /// <summary>
        /// ログの記録（エラー）
        /// </summary>
        public void LogWriterError(string strMessage)
        {
            LogWriter(strMessage, CustomizableLogicLog.LogTypes.Error, 0);
        }

        /// <summary>
        /// ログの記録（レベルなし）
        /// </summary>
        public void LogWriter(string strMessage, CustomizableLogicLog.LogTypes logType)
        {
            LogWriter(strMessage, logType, 0);
        }

        /// <summary>
        /// ログの記録（レベルあり）
        /// </summary>
        public void LogWriter(string strMessage, CustomizableLogicLog.LogTypes logType, int logLevel)
        {
            LogWriter(new CustomizableLogicLog(strMessage, logType, logLevel, string.Empty));
        }

        /// <summary>
        /// ログの記録
        /// </summary>
        public void LogWriter(CustomizableLogicLog log)
        {
            // Invoke blocks the calling thread until AddLog has run on the UI thread. AddLog then
            // applies IsLogOutput and the ancestor lock as a second filter.
            try
            {
                // Invoke needs a window handle. Before the form and grid exist, or after they are
                // gone, the log is dropped.
                if (!this.IsHandleCreated || !this.dataGridView_Output.IsHandleCreated)
                {
                    return;
                }
                if (log != null)
                {
                    // Information, Warning/NotFound and Debug each compare the entry's level with
                    // their own INI threshold. For example, an Information entry at level 1 is
                    // dropped when InformationLevel is 0.
                    switch (log.LogType)
                    {
                        case CustomizableLogicLog.LogTypes.Error:
                            // Logs may come from worker threads, so rows are added through Invoke
                            // on the UI thread. Error and None entries ignore the configured
                            // levels.
                            this.Invoke(new LogWriteDelegate(this.AddLog), new object[] { log });
                            break;
                        case CustomizableLogicLog.LogTypes.Information:
                            if (log.LogLevel <= CustomizableLogicIni.LOG.InformationLevel)
                            {
                                this.Invoke(new LogWriteDelegate(this.AddLog), new object[] { log });
                            }
                            break;
                        case CustomizableLogicLog.LogTypes.Warning:
                        case CustomizableLogicLog.LogTypes.NotFound:
                            if (log.LogLevel <= CustomizableLogicIni.LOG.WarningLevel)
                            {
                                this.Invoke(new LogWriteDelegate(this.AddLog), new object[] { log });
                            }
                            break;
                        case CustomizableLogicLog.LogTypes.Debug:
                            if (log.LogLevel <= CustomizableLogicIni.LOG.DebugLevel)
                            {
                                this.Invoke(new LogWriteDelegate(this.AddLog), new object[] { log });
                            }
                            break;
                        // The separator lines in this form are written with this type, so they
                        // pass without a level check.
                        case CustomizableLogicLog.LogTypes.None:
                            this.Invoke(new LogWriteDelegate(this.AddLog), new object[] { log });
                            break;
                    }
                }
            }
            catch
            {
                //ログの記録に失敗、何もせず、続行する。
            }
        }
        #endregion

        /// <summary>
        /// フォーカスをアウトプットウィンドウに移動する
        /// </summary>
        public bool EscapeFocus()
        {
            return this.splitContainerV.Focus();
        }

        /// <summary>
        /// プロジェクト設定ファイルを表示する
        /// </summary>
        public bool ShowProjectPropertyDialog()
        {
            return this.treeView.ShowProjectPropertyDialog();
        }

        #region log output regulation
        /// <summary>
        /// Starts holding back logs from locked pages, and drops any page kept from an earlier run.
        /// </summary>
        public void LogOutputRegulationStart()
        {
            m_bLogOutputRegulation = true;
            m_lockedTabPageKeeping = null;
        }

        /// <summary>
        /// Ends regulation and drops the kept page, so logging depends only on the not-display flag
        /// again.
        /// </summary>
        public void LogOutputRegulationEnd()
        {
            m_bLogOutputRegulation = false;
            m_lockedTabPageKeeping = null;
        }

        /// <summary>
        /// Hides all logs. Regulation is switched off because this flag already overrides it.
        /// </summary>
        public void LogOutputNotDisplayStart()
        {
            m_bLogOutputNotDisplay = true;
            m_bLogOutputRegulation = false;
            m_lockedTabPageKeeping = null;
        }

        /// <summary>
        /// Both flags are cleared, so afterwards logging is unrestricted whatever the regulation
        /// state was before.
        /// </summary>
        public void LogOutputNotDisplayEnd()
        {
            m_bLogOutputNotDisplay = false;
            m_bLogOutputRegulation = false;
            m_lockedTabPageKeeping = null;
        }

        #endregion

        /// <summary>
        /// プロジェクトが非公開になる場合にプロジェクトファイルを保存
        /// </summary>
        /// <returns></returns>
        public bool SaveProjectForLocked()
        {
            // OK saves through Save, which may still show the Save As dialog. The method returns
            // true only when that save succeeded.
            bool isSave = false;

            string msg = string.Empty;
            // The message differs between a saved and an unsaved project, and both name the
            // project.
            if (IsSaved)
            {
                msg = CustomizableLogicResources.Common_Save_ForLockingProject;
            }
            else
            {
                msg = CustomizableLogicResources.Common_SaveChange_Format_Locked;
            }

            switch (Common.dispInfoOKCancel(string.Format(msg, FileName)))
            {
                case DialogResult.OK:
                    isSave = Save();
                    break;
                case DialogResult.Cancel:
                    isSave = false;
                    break;
            }

            return isSave;
        }

        #region Printing

        public void Print(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            // Prints the selected tab only. With no tab selected nothing happens.
            if (this.tabControl.SelectedCustomizableLogicTabPage == null)
            {
                return;
            }

            try
            {
                // PrintDocumentを作成
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                // Landscape is forced on the document's default page settings.
                pd.DefaultPageSettings.Landscape = true;

                // PrintPageイベントにイベント・ハンドラを追加
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // PrintPageイベントにイベント・ハンドラを追加
                pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
                // PrintCompleteイベントにイベント・ハンドラを追加
                pd.EndPrint += new PrintEventHandler(pd_EndPrint);

                // The handlers attached above hide the grid in pd_BeginPrint, draw the canvas in
                // pd_PrintPage and restore the grid in pd_EndPrint. The dialog only picks the
                // printer before Print runs them.
                using (PrintDialog pdg = new PrintDialog())
                {
                    pdg.Document = pd;

                    // PrintDialogを表示し、印刷ボタンが押されたとき印刷する
                    if (pdg.ShowDialog() == DialogResult.OK)
                    {
                        //印刷実行
                        pd.Print();
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is recorded, and the print is abandoned.
                Common.WriteTrapMessage(e.Message);
            }
        }

        public void PrintPreview(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            if (this.tabControl.SelectedCustomizableLogicTabPage == null)
            {
                return;
            }

            try
            {
                // PrintDocumentを作成
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                pd.DefaultPageSettings.Landscape = true;

                // PrintPageイベントにイベント・ハンドラを追加
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // PrintPageイベントにイベント・ハンドラを追加
                pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
                // PrintCompleteイベントにイベント・ハンドラを追加
                pd.EndPrint += new PrintEventHandler(pd_EndPrint);

                PrintPreviewDialog ppdg = new PrintPreviewDialog();

                // Wheel scrolling in the preview moves between pages through
                // PrintPreviewDialog_MouseWheel.
                ppdg.MouseWheel += new MouseEventHandler(PrintPreviewDialog_MouseWheel);
                ppdg.Document = pd;
                ppdg.WindowState = FormWindowState.Maximized;
                ppdg.ShowIcon = false;

                // PrintPreviewDlgを表示し、印刷ボタンが押されたとき印刷する
                if (ppdg.ShowDialog() == DialogResult.OK)
                {
                    //印刷実行
                    pd.Print();
                }

                // Disposed here because the dialog is not in a using block.
                ppdg.Dispose();
            }
            catch (Exception e)
            {
                Common.WriteTrapMessage(e.Message);
            }
        }

        public void PrintSymbol(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            if (this.tabControl.SelectedCustomizableLogicTabPage == null)
            {
                return;
            }

            // Only the current tab's canvas is filtered. Other tabs are untouched.
            CustomizableLogicCanvasControl canvas = this.tabControl.SelectedCustomizableLogicTabPage.CanvasControl;

            List<Control> listNonSelectableControl = new List<Control>();

            // 論理記号一覧以外を非表示にする。
            foreach (Control control in canvas.Controls)
            {
                // Only selected selectable controls stay visible. The others are hidden for the
                // print and shown again in the finally block.
                if (!(control is Interface.ISelectableContol) || !(control as Interface.ISelectableContol).Selected)
                {
                    listNonSelectableControl.Add(control);
                }

            }

            // Hidden controls are skipped in pd_PrintPage and in DrawCanvasControlsToBitmap, so
            // only the selection is sized and printed.
            foreach (Control control in listNonSelectableControl)
            {
                control.Hide();
            }

            // There is no catch here, so a printing exception leaves this method after the finally
            // block shows the controls again.
            try
            {
                // PrintDocumentを作成
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                pd.DefaultPageSettings.Landscape = true;

                // PrintPageイベントにイベント・ハンドラを追加
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // PrintPageイベントにイベント・ハンドラを追加
                pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
                // PrintCompleteイベントにイベント・ハンドラを追加
                pd.EndPrint += new PrintEventHandler(pd_EndPrint);

                using (PrintDialog pdg = new PrintDialog())
                {
                    pdg.Document = pd;

                    // PrintDialogを表示し、印刷ボタンが押されたとき印刷する
                    if (pdg.ShowDialog() == DialogResult.OK)
                    {
                        //印刷実行
                        pd.Print();
                    }
                }
            }
            finally
            {
                foreach (Control control in listNonSelectableControl)
                {
                    control.Show();
                }
            }
        }

        public void PrintSymbolPreview(PageSettings pageSettings, PrinterSettings printerSettings)
        {
            if (this.tabControl.SelectedCustomizableLogicTabPage == null)
            {
                return;
            }

            CustomizableLogicCanvasControl canvas = this.tabControl.SelectedCustomizableLogicTabPage.CanvasControl;

            List<Control> listNonSelectableControl = new List<Control>();

            // 論理記号一覧以外を非表示にする。
            foreach (Control control in canvas.Controls)
            {
                if (!(control is Interface.ISelectableContol) || !(control as Interface.ISelectableContol).Selected)
                {
                    listNonSelectableControl.Add(control);
                }

            }

            foreach (Control control in listNonSelectableControl)
            {
                control.Hide();
            }
            // Paired with PrintErrTrap_Del after the finally block.
            Common.PrintErrTrap_Add();
            try
            {
                // PrintDocumentを作成
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                pd.DefaultPageSettings.Landscape = true;

                // PrintPageイベントにイベント・ハンドラを追加
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // PrintPageイベントにイベント・ハンドラを追加
                pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
                // PrintCompleteイベントにイベント・ハンドラを追加
                pd.EndPrint += new PrintEventHandler(pd_EndPrint);

                PrintPreviewDialog ppdg = new PrintPreviewDialog();

                ppdg.MouseWheel += new MouseEventHandler(PrintPreviewDialog_MouseWheel);
                ppdg.Document = pd;
                ppdg.WindowState = FormWindowState.Maximized;
                ppdg.ShowIcon = false;

                // PrintPreviewDlgを表示し、印刷ボタンが押されたとき印刷する
                if (ppdg.ShowDialog() == DialogResult.OK)
                {
                    //印刷実行
                    pd.Print();
                }

                ppdg.Dispose();
            }
            finally
            {
                foreach (Control control in listNonSelectableControl)
                {
                    control.Show();
                }
            }
            Common.PrintErrTrap_Del();
        }

        /// <summary>
        /// 開始前の処理( pd.Print() が呼ばれた直後に呼ばれます )
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                // Reads the selected tab again. If that fails, the catch cancels the print before
                // any page is drawn.
                CustomizableLogicCanvasControl canvasControl = this.tabControl.SelectedCustomizableLogicTabPage.CanvasControl;
                // The grid is hidden for printing and restored in pd_EndPrint if it was visible.
                prePrintGridVisible = canvasControl.Canvas.GridLine.Visible;
                if (prePrintGridVisible)
                {
                    // The interval is passed unchanged, so only the visibility changes.
                    canvasControl.ShowGridLine(false, canvasControl.GridLineInterval100);
                }
            }
            catch (Exception ex)
            {
                Common.WriteTrapMessage(ex.ToString());
                e.Cancel = true;
            }
        }

        // 終了後の処理
        void pd_EndPrint(object sender, PrintEventArgs e)
        {
            // Releases the bitmap of the last page drawn.
            if (printImage != null)
            {
                printImage.Dispose();
                printImage = null;
            }
            if (prePrintGridVisible)
            {
                CustomizableLogicCanvasControl canvasControl = this.tabControl.SelectedCustomizableLogicTabPage.CanvasControl;
                canvasControl.ShowGridLine(true, canvasControl.GridLineInterval100);
                prePrintGridVisible = false;
            }
        }

        /// <summary>
        /// ページを印刷するときに起こるイベント
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            CustomizableLogicCanvasControl canvasControl = this.tabControl.SelectedCustomizableLogicTabPage.CanvasControl;
            if (canvasControl == null)
            {
                return;
            }

            // Starts at -1 so that only visible controls set the extent. Hidden controls, such as
            // the unselected ones in symbol printing, do not widen the image.
            int width = -1;
            int height = -1;
            foreach (Control control in canvasControl.Controls)
            {
                if (control.Visible)
                {
                    if (control.Right > width)
                    {
                        width = control.Right;
                    }
                    if (control.Bottom > height)
                    {
                        height = control.Bottom;
                    }
                }
            }

            // MarginBounds is given in hundredths of an inch. The header then takes rows off its
            // top.
            Rectangle printingBounds = e.MarginBounds;

            using (Font headerFont = new Font(canvasControl.Font.Name, PRINT_HEADER_FONT_SIZE))
            {
                // Draws the header lines and returns the bounds left below them for the image.
                printingBounds = InsertHeaderToPrintingBounds(headerFont, e.Graphics, printingBounds);
            }

            // The bitmap is at least as large as the printable area's right and bottom edges, so a
            // small drawing is not stretched to fill the page.
            if (width < printingBounds.Right)
            {
                width = printingBounds.Right;
            }
            if (height < printingBounds.Bottom)
            {
                height = printingBounds.Bottom;
            }

            // 24-bit with no alpha channel. DrawCanvasControlsToBitmap fills it with the canvas
            // back color first.
            printImage = new Bitmap((int)width, (int)height, PixelFormat.Format24bppRgb);
            DrawCanvasControlsToBitmap(canvasControl, printImage);

            // Shrinks one side of the print area to keep the bitmap's aspect ratio. For example,
            // an image of 2000x1000 into bounds of 1000x800 gives 2.0 > 1.25, so the height
            // becomes 1000/2000*1000 = 500.
            if (printImage.Width / (double)printImage.Height > printingBounds.Width / (double)printingBounds.Height)
            {
                printingBounds.Height = (int)(printImage.Height / (double)printImage.Width * printingBounds.Width);
            }
            else
            {
                printingBounds.Width = (int)(printImage.Width / (double)printImage.Height * printingBounds.Height);
            }

            // The image is scaled into the reduced bounds and anchored at their top-left corner.
            e.Graphics.DrawImage(printImage, printingBounds);
        }

        private Rectangle InsertHeaderToPrintingBounds(Font font, Graphics graphics, Rectangle bounds)
        {
            CustomizableLogicTabPage tabPage = this.tabControl.SelectedCustomizableLogicTabPage;

            List<string[]> header = new List<string[]>();
            // The project name row always comes first. Program and function block tabs add a name
            // row and an explanation row.
            header.Add(new string[] { Properties.Resources.Str_ProjectName, this.treeView.ProjectName });
            switch (tabPage.Type)
            {
                case CustomizableLogicDef.TabPages.Program:
                    CustomizableLogicProgramNode programNode = tabPage.CustomizableLogicTreeNode as CustomizableLogicProgramNode;
                    if (programNode != null)
                    {
                        header.Add(new string[] { Properties.Resources.Str_ProgramName, programNode.Text });
                        header.Add(new string[] { Properties.Resources.Str_Explanation, programNode.Explanation });
                    }
                    break;
                case CustomizableLogicDef.TabPages.FunctionBlock:
                    ICustomizableLogicFunctionBlock funcBlockNode = tabPage.CustomizableLogicTreeNode as ICustomizableLogicFunctionBlock;
                    if (funcBlockNode != null)
                    {
                        header.Add(new string[] { Properties.Resources.Str_FunctionBlockName, funcBlockNode.FunctionBlockName });
                        header.Add(new string[] { Properties.Resources.Str_Explanation, funcBlockNode.FunctionBlockExplanation });
                    }
                    break;
            }
            header.Add(new string[] { "" });

            foreach (string[] rowHeader in header)
            {
                // For example, a row of Project and Pump becomes "Project : Pump", and the closing
                // empty row becomes an empty line.
                string msg = string.Join(" : ", rowHeader);
                SizeF size = graphics.MeasureString(msg, font);
                graphics.DrawString(msg, font, Brushes.Black, bounds.Left, bounds.Top);
                // Each header line moves the printable area down by its own height. The empty last
                // row leaves a blank gap before the drawing.
                bounds.Y += (int)size.Height;
                bounds.Height -= (int)size.Height;
            }

            return bounds;
        }

        /// <summary>
        /// キャンバスのコントロールをビットマップに描く
        /// </summary>
        private void DrawCanvasControlsToBitmap(CustomizableLogicCanvasControl canvas, Bitmap bitmap)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush backBrush = new SolidBrush(canvas.BackColor))
            {
                // Filled with the canvas back color, so areas without controls match the screen.
                g.FillRectangle(backBrush, 0, 0, bitmap.Width, bitmap.Height);

                List<ICustomizableLogicLinePartsControl> listLine = new List<ICustomizableLogicLinePartsControl>();
                List<Control> listControl = new List<Control>();

                // ビットマップ描画時に問題の起こるものは除く
                foreach (Control control in canvas.Controls)
                {
                    ICustomizableLogicLinePartsControl linepartsControl = control as ICustomizableLogicLinePartsControl;
                    if (linepartsControl != null && linepartsControl.Selected)
                    {
                        listLine.Add(linepartsControl);
                        // Selected line parts are deselected before drawing so their highlight is
                        // not printed. They are reselected and their connectors refreshed after
                        // the loop.
                        linepartsControl.Selected = false;
                    }
                    // Every control is listed, visible or not. Visibility is checked when drawing.
                    listControl.Add(control);
                }
                // WinForms keeps the topmost control at index 0, so reversing the list draws
                // back-most controls first and front ones over them.
                listControl.Reverse();
                foreach (Control control in listControl)
                {
                    if (!control.Visible)
                    {
                        continue;
                    }

                    // 論理記号の作図時は特殊な線は作らない
                    CustomizableLogicLineConnector lineConnector = control as CustomizableLogicLineConnector;
                    if (lineConnector != null)
                    {
                        switch (lineConnector.Kind)
                        {
                            // Signal relay connectors are left out of the printed image.
                            case CustomizableLogicLineConnector.Kinds.SignalRelay_Up:
                            case CustomizableLogicLineConnector.Kinds.SignalRelay_Right:
                            case CustomizableLogicLineConnector.Kinds.SignalRelay_Down:
                                continue;
                            default:
                                // Other connectors are refreshed before drawing, so their image is
                                // current.
                                lineConnector.UpdateControl(true);
                                break;
                        }
                    }

                    Interface.ISelectableContol sc = control as Interface.ISelectableContol;
                    bool isSelected = sc != null && sc.Selected;
                    // Selection is cleared only for the snapshot and restored in the finally
                    // block, even when drawing a control throws.
                    if (isSelected)
                    {
                        canvas.SetSelected(control, false);
                    }
                    // A control that fails to draw is left out, and the rest are still printed.
                    try
                    {
                        // Each control is rendered alone at its own size and placed at its Bounds,
                        // which are canvas coordinates. That is why pd_PrintPage sizes the bitmap
                        // to at least the largest Right and Bottom.
                        using (Bitmap drawBitmap = new Bitmap(control.Width, control.Height, PixelFormat.Format24bppRgb))
                        {
                            control.DrawToBitmap(drawBitmap, control.ClientRectangle);
                            // White is made transparent so that each control's background does not
                            // cover neighbours drawn earlier.
                            drawBitmap.MakeTransparent(Color.White);
                            g.DrawImage(drawBitmap, control.Bounds);
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        if (isSelected)
                        {
                            canvas.SetSelected(control, true);
                        }
                    }
                }

                foreach (var lpc in listLine)
                {
                    lpc.Selected = true;
                    foreach (var connector in lpc.ParentLine.Connectors)
                    {
                        connector.UpdateControl(true);
                    }
                }
            }
        }


        /// <summary>
        /// PrintPreviewDialogにページのスキップのための MouseWheelイベントを追加
        /// MouseWheel で ページスキップ
        /// </summary>
        private void PrintPreviewDialog_MouseWheel(object sender, MouseEventArgs e)
        {
            PrintPreviewDialog ppd = (PrintPreviewDialog)sender;

            // Standard wheel notches are 120 units and scrolling down gives a negative Delta, so
            // this turns notches into pages forward: Delta -240 gives 2, Delta 120 gives -1.
            int delta = e.Delta / -120;
            // A step that would go before page 0 is dropped entirely, not clamped, so the preview
            // stays where it is.
            if (ppd.PrintPreviewControl.StartPage + delta < 0)
            {
                delta = 0;
            }
            ppd.PrintPreviewControl.StartPage += delta;
        }
        #endregion Printing

        public void FontSetting()
        {
            CustomizableLogicFontPropertyDialog fontSetting = new CustomizableLogicFontPropertyDialog(tabControl);
            fontSetting.ShowDialog();
            fontSetting.Dispose();
        }

        /// <summary>
        /// 画面上の論理記号を取得します。
        /// </summary>
        /// <param name="publishedOnly">公開状態であるプロジェクトファイル対象とする</param>
        public List<TSymbol> GetProjectSymbolList<TSymbol>(bool publishedOnly = false) where TSymbol : CustomizableLogicSymbolControl
        {
            // Programs in priority order come first, then local function blocks in display order.
            // Inside each canvas, symbols follow location order.
            List<TSymbol> symbolList = new List<TSymbol>();

            var tvnList = new List<CustomizableLogicTreeNode>();
            CommonParts.CommonFunc.Concat<CustomizableLogicTreeNode>(tvnList, CommonParts.CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicProgramNode>(treeView.GetProgramNodeListPriorityOrder()));
            CommonParts.CommonFunc.Concat<CustomizableLogicTreeNode>(tvnList, CommonParts.CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicFunctionBlockNode>(treeView.GetLocalFbNodeListDisplayOrder()));

            foreach (var tvn in tvnList)
            {
                // With publishedOnly, nodes under a locked ancestor are skipped.
                if (!publishedOnly || !tvn.IsAncestorLocked)
                {
                    foreach (var symbolLocation in tvn.CustomizableLogicTabPage.CanvasControl.GetSymbolListLocationOrder<TSymbol>(false))
                    {
                        symbolList.Add(symbolLocation.SymbolControl as TSymbol);
                    }
                }
            }
            return symbolList;
        }

        /// <summary>
        /// 論理をファンクションコードとして出力する
        /// </summary>
        // @Export
        public void ExportLogic()
        {
            MainForm m_mainForm = this.MdiParent as MainForm;

            // Nothing is exported unless the parent is the main form, which builds the output.
            if (m_mainForm != null)
            {
                CustomizableLogicInverterFunctionCodeList writeFunctionCodeList = new CustomizableLogicInverterFunctionCodeList();

                // プロジェクトの情報を取得
                if (this.tabControl.CollectWriteFunctionCode(writeFunctionCodeList))
                {

                    // A second list is built so each mirrored U code can be placed ahead of its UA
                    // source.
                    CustomizableLogicInverterFunctionCodeList exportFunctionCodeList = new CustomizableLogicInverterFunctionCodeList();
                    foreach (CustomizableLogicInverterFunctionCode code in writeFunctionCodeList)
                    {
                        // UAxx を U(xx+1) にも転写する
                        int unValue;
                        // The code must have four or more characters and a UA prefix, and the two
                        // characters after UA must parse as a number. For example, UAx1 is
                        // exported but not mirrored.
                        if (code.FuncCode.Length >= 4 && code.FuncCode.Substring(0, 2) == "UA")
                        {
                            // UA00 to UA69 are also exported as U01 to U70 with the same value.
                            // For example, UA05 adds U06 ahead of UA05 itself.
                            if (Int32.TryParse(code.FuncCode.Substring(2, 2), out unValue) && unValue >= MIRROR_COPY_UA_MIN && unValue <= MIRROR_COPY_UA_MAX)
                            {
                                CustomizableLogicSymbolWriteFunctionCode symWFuncCode = new CustomizableLogicSymbolWriteFunctionCode
                                {
                                    Code = string.Format("U{0:D2}", unValue + 1),
                                    Value = code.Value
                                };
                                exportFunctionCodeList.Add(symWFuncCode, null);
                            }
                        }
                        // Every collected code is exported, mirrored or not.
                        exportFunctionCodeList.Add(code);
                    }

                    CustomizableLogicExportInfo exportInfo = new CustomizableLogicExportInfo();
                    // The selected target index and the inverter info go along with the code/value
                    // pairs.
                    exportInfo.InvTargetIndex = comboBox_INV_Target.SelectedIndex;
                    exportInfo.InverterInfo.CopyFrom(m_inverterInfo);
                    Array.ForEach(exportFunctionCodeList.ToArray(),
                                x => { exportInfo.FunctionCodeValues.Add(new KeyValuePair<string, ushort>(x.FuncCode, x.Value)); });

                    m_mainForm.FuncCodeForm_Making_Inv(exportInfo);
                }

            }
        }

        /// <summary>
        /// 機種対応の入出力設定を読み込む
        /// </summary>
        public bool LoadSetting2(CustomizableLogicKisyuInfo m_kisyuInfo2)
        {
            bool bRet = true;
            // A new dictionary is built instead of clearing the shared one, so another form
            // holding the old instance keeps its entries. The result is also saved per form for
            // Dic_AppDate.
            m_inoutItemDictionary2 = new Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutItemSettingDictionary>();
            // &= on bool evaluates both sides, so the output function file is read even when the
            // step input file failed. The result is false if either one failed.
            bRet &= LoadInOutSetting2(m_kisyuInfo2, CustomizableLogicInOutSetting.FileTypes.StepInput, CustomizableLogicIni.SIGNALINF.GetStepInputFilePath());
            bRet &= LoadInOutSetting2(m_kisyuInfo2, CustomizableLogicInOutSetting.FileTypes.OutputFunction, CustomizableLogicIni.SIGNALINF.GetOutputFunctionFilePath());
            m_inoutItemDictionary_G = m_inoutItemDictionary2;
            return bRet;
        }

        /// <summary>
        /// 入出力設定を取得する
        /// </summary>
        public static CustomizableLogicInOutSetting GetInOutSetting2(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            // The indexer throws for a file type that was never stored. The constructor stores
            // StepInput and OutputFunction.
            return m_inoutSetting2[eFileType];
        }

        /// <summary>
        /// 指定フォーム以外の開いているフォームを取得する
        /// </summary>
        public static List<CustomizableLogicForm> FindInstance(CustomizableLogicForm frmThis)
        {
            // Passing null returns every open editor form.
            List<CustomizableLogicForm> list = new List<CustomizableLogicForm>();
            foreach (Form form in Application.OpenForms)
            {
                if (form is CustomizableLogicForm && form != frmThis)
                {
                    list.Add(form as CustomizableLogicForm);
                }
            }
            return list;
        }

        /// <summary>
        /// ファイル名からフォームを検索する
        /// </summary>
        public static CustomizableLogicForm FindFormByFileName(string strFileName, CustomizableLogicForm bypass)
        {
            // Project names are compared without case, so Pump and PUMP count as the same. bypass
            // lets a form skip itself.
            foreach (CustomizableLogicForm form in CommonParts.ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (form.FileName.Equals(strFileName, StringComparison.OrdinalIgnoreCase) && form != bypass)
                {
                    return form;
                }
            }
            return null;
        }

        /// <summary>
        /// 運転/停止が可能かを返す
        /// </summary>
        public static bool IsEnableCuslogStartStop()
        {
            bool bRet = false;
            // Disabled with a USB or RTU touch panel, and otherwise allowed only when no editor
            // form is monitoring.
            if (!CommunicationAPI.IsUsbTp() && !CommunicationAPI.IsRtuTp())
            {
                bRet = !IsMonitoringFormExists();
            }
            return bRet;
        }

        /// <summary>
        /// モニタ中のフォームが存在するか
        /// </summary>
        public static bool IsMonitoringFormExists()
        {
            foreach (CustomizableLogicForm form in CommonParts.ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (form.IsMonitoring)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ステップNo.設定ダイアログを開いているフォームが存在するか
        /// </summary>
        public static bool IsStepNoSettingDialogOpeningFormExists()
        {
            foreach (CustomizableLogicForm form in CommonParts.ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (form.IsStepNoSettingDialogOpening)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ユーザファンクションダイアログを開いているフォームが存在するか
        /// </summary>
        public static bool IsUserFunctionDialogOpeningFormExists()
        {
            foreach (CustomizableLogicForm form in CommonParts.ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (form.IsUserFunctionDialogOpening)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// すべてのフォームを閉じることができるか
        /// </summary>
        public static bool CanCloseAllForms()
        {
            // Forms are asked one by one and the loop stops at the first refusal, so forms asked
            // earlier may already have saved.
            foreach (CustomizableLogicForm form in CommonParts.ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                if (!form.CanClose())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// すべてのフォームのモニタを停止する
        /// </summary>
        public static void StopAllMonitor()
        {
            // StopMonitor only cancels the workers. The forms reach Stopped later, when
            // ExitMonitorThread runs.
            foreach (CustomizableLogicForm form in CommonParts.ControlFunc.GetOpenFormList<CustomizableLogicForm>())
            {
                form.StopMonitor();
            }
        }

        /// <summary>
        /// フォーカスのあるフォームにデバッグ情報を記録する
        /// </summary>
        [Conditional("DEBUG")]
        public static void LogWriterDebugForce(string strMessage)
        {
            // Calls to this are omitted unless DEBUG is defined, because of the Conditional
            // attribute.
            CustomizableLogicForm target = null;
            // The first form found is used unless a focused form turns up, and a focused form
            // wins.
            foreach (CustomizableLogicForm form in FindInstance(null))
            {
                if (target == null)
                {
                    target = form;
                }
                if (form.Focused)
                {
                    target = form;
                    break;
                }
            }
            if (target != null)
            {
                target.LogWriterDebug(strMessage, 0);
            }
        }

        #endregion

        #region CustomizableLogicForm:protected

        /// <summary>
        /// UIの活性状態を変更した時のイベント
        /// </summary>
        protected virtual void OnUIMaskChanged(EventArgs e)
        {
            // Raised at the end of every UpdateUIMask.
            if (UIMaskChange != null)
            {
                UIMaskChange(this, e);
            }
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Fills the target list before base.OnLoad raises Load, so Load handlers see the
            // items.
            this.comboBox_INV_Target.setInverterItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// 表示イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // The title, scale, buttons and step count are refreshed once the window is first
            // shown.
            UpdateData();
            UpdateUIMask();

            // 直ちに表示することに
            UsedStepsUpdate(true);

            base.OnShown(e);
        }

        /// <summary>
        /// 画面を閉じる前に発生するイベント
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    // CanClose may prompt to save, and its answer decides whether closing goes on.
                    e.Cancel = !CanClose();

                    if (!e.Cancel)
                    {
                        Common.CloseMdiChildForm(this);
                    }
                    break;
                // When the MDI parent is closing, nothing happens here. Other non-user reasons
                // stop monitoring.
                case CloseReason.MdiFormClosing:
                    break;
                default:
                    StopMonitor();
                    break;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// 画面を閉じたときに発生するイベント
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops the workers if a close for another reason left them running.
            if (IsMonitoring)
            {
                StopMonitor();
            }
            if (this.m_funcCodeCollection != null)
            {
                // Handed back through CustomizableLogicGlobal.
                CustomizableLogicGlobal.CloseFuncCodeCollection(this, ref this.m_funcCodeCollection);
            }

            CustomizableLogicStepNoSettingDialog stepNoSettingDialog = CustomizableLogicStepNoSettingDialog.FindOpenForm(this);
            if (stepNoSettingDialog != null)
            {
                // The step number dialog is disposed, and the other two dialogs are closed through
                // their own helpers.
                stepNoSettingDialog.Dispose();
                stepNoSettingDialog = null;
            }
            CustomizableLogicUserFunctionDialog.Close(this);
            CustomizableLogicSearchDialog.Close(this);

            // Clipboard content copied from this project is dropped along with the form.
            if (CustomizableLogicGlobal.Clipboard.SourceProject == this)
            {
                CustomizableLogicGlobal.Clipboard.Clear();
            }

            // アウトプットウィンドウのクリア
            m_assignList.Clear();
            m_tabSymbolList.Clear();
            m_monitorControlList.Clear();
            m_traceControlList.Clear();
            m_compareResult.Clear();

            // The shared tool box is hidden when the last editor form closes.
            if (CustomizableLogicForm.FindInstance(this).Count == 0)
            {
                CustomizableLogicToolBox instance = CustomizableLogicToolBox.GetInstance();
                if (instance != null)
                {
                    instance.Hide();
                }
            }

            base.OnFormClosed(e);

            GC.Collect();
        }

        /// <summary>
        /// コマンドキーをアクティブなコントロールに送る
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // When the active control takes keys, base handling is skipped entirely and the
            // control's result is returned.
            Control control = CommonParts.ControlFunc.FindActiveControl(this, null);
            if (control is ICustomizableLogicKeyInputControl)
            {
                return (control as ICustomizableLogicKeyInputControl).SendCmdKey(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// キー入力をアクティブなコントロールに送る
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Unlike ProcessCmdKey, the base handler still runs after the control gets the event.
            Control control = CommonParts.ControlFunc.FindActiveControl(this, null);
            if (control is ICustomizableLogicKeyInputControl)
            {
                (control as ICustomizableLogicKeyInputControl).SendKeyEvent(e);
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// フォーカスを失った時のイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            this.tabControl.Deactivate();
            base.OnLeave(e);
        }

        #endregion

        #region CustomizableLogicForm:public events

        /// <summary>
        /// EditControl.UIMaskChange時に発生するイベント
        /// </summary>
        public event UIMaskChangeEventHandler UIMaskChange;

        /// <summary>
        /// EditControl.UIMaskChange時に発生するイベントハンドラ
        /// </summary>
        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);

        #endregion

        #region CustomizableLogicForm:private events

        private void button_ZoomPlus_Click(object sender, EventArgs e)
        {
            // The scale step comes from the INI. The tab control reports through CanExpansionScale
            // whether another step fits, and UpdateUIMask applies that to the button.
            this.tabControl.IncrementScale(CustomizableLogicIni.LAYOUT.ScaleIncrement);
            UpdateData();
            UpdateUIMask();
        }

        private void button_ZoomMinus_Click(object sender, EventArgs e)
        {
            this.tabControl.IncrementScale(-CustomizableLogicIni.LAYOUT.ScaleIncrement);
            UpdateData();
            UpdateUIMask();
        }

        private void button_Zoom100_Click(object sender, EventArgs e)
        {
            // An increment of 0 is passed for the 100 percent button. UpdateData then shows the
            // resulting scale.
            this.tabControl.IncrementScale(0);
            UpdateData();
            UpdateUIMask();
        }

        private void toolButton_Tree_Close_Click(object sender, EventArgs e)
        {
            // Same as setting ProjectWindowVisible to false.
            this.splitContainerH.Panel1Collapsed = true;
            UpdateUIMask();
        }

        private void toolButton_Log_Close_Click(object sender, EventArgs e)
        {
            // Same as setting OutputWindowVisible to false.
            this.splitContainerV.Panel2Collapsed = true;
            UpdateUIMask();
        }

        private void toolButton_Log_Clear_Click(object sender, EventArgs e)
        {
            this.dataGridView_Output.Clear();
        }

        private void contextMenuStrip_Tab_Opening(object sender, CancelEventArgs e)
        {
            // タブの外で右クリックされた場合に、メニューを表示しない
            if (this.tabControl.HitTest(Cursor.Position, true) == -1)
            {
                e.Cancel = true;
            }
        }

        private void menuItem_Tab_Close_Click(object sender, EventArgs e)
        {
            this.tabControl.CloseSelectedProgram();
            UpdateUIMask();
        }

        private void menuItem_Floating_Click(object sender, EventArgs e)
        {
            this.tabControl.IsolateSelectedTabPage(this);
        }

        private void dataGridView_Output_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Nothing happens when no log belongs to the clicked row.
            CustomizableLogicLog log = this.dataGridView_Output.GetLog(e.RowIndex);
            if (log != null)
            {
                if (log.Canvas != null)
                {
                    // Opens the log's program first, so CoordinateSet can find its tab by name and
                    // select the symbol or line.
                    OpenProgram(log.Canvas.CustomizableLogicTreeNode);
                    this.tabControl.CoordinateSet(log.Canvas.CustomizableLogicTreeNode.Text, log.Symbol, log.LineConnector);
                }
                UpdateUIMask();
            }
        }

        private void button_UsedSteps_Click(object sender, EventArgs e)
        {
            UsedStepsUpdate(true);
        }

        private void comboBox_INV_Target_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The newly selected target has not received this project, so monitoring needs a new
            // write or a matching compare.
            m_bWriteToInverterFinished = false;
            UpdateUIMask();
        }

        private void button_Write_Click(object sender, EventArgs e)
        {
            this.WriteToInverter();
        }

        private void checkBox_Monitor_Click(object sender, EventArgs e)
        {
            // AutoCheck is off, so the box's checked state changes only through UpdateUIMask after
            // this call.
            this.StartStopMonitor();
        }

        private void Control_AntotherTab_Enter(object sender, EventArgs e)
        {
            // Shared Enter handler for the tree, the zoom buttons and the title box.
            this.tabControl.Deactivate();
        }

        private void button_Grid_Click(object sender, EventArgs e)
        {
            using (CustomizableLogicGridPropertyDialog dialog = new CustomizableLogicGridPropertyDialog(this, m_bGridLineVisible, m_nGridLineInterval))
            {
                dialog.ShowDialog();
            }
        }

        private void treeView_OpenProgram(object sender, CustomizableLogicTreeNodeEventArgs e)
        {
            OpenProgram(e.Node);
        }

        private void treeView_UIMaskChange(object sender, EventArgs e)
        {
            UpdateData();
            UpdateUIMask();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateData();
            UpdateUIMask();
        }

        private void tabControl_UIMaskChanged(object sender, EventArgs e)
        {
            UpdateData();
            UpdateUIMask();
        }

        private void monitorWolker_FunctionCodeRequest(object sender, CustomizableLogicMonitorReadWorker.FunctionCodeEventArgs e)
        {
            lock (m_monitorControlList)
            {
                // This runs on the read worker's thread. Both collections fill the request while
                // the list is locked.
                m_monitorControlList.CollectMonitorFunctionCode(e.MonitorFuncCodeManager);
                // The tab control adds its own codes to the same request.
                tabControl.CollectNecessaryReadFunctionCode(e.MonitorFuncCodeManager);
            }
        }

        /// <summary>
        /// Invoke blocks the worker until MonitorProgress has run on the UI thread.
        /// </summary>
        private void monitorWolker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker reports from its own thread, so the UI update is marshalled to the form's
            // thread.
            this.Invoke(new CustomizableLogicWorker.ProgressChangedDelegate(MonitorProgress), e);
        }

        private void monitorWolker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Each worker unhooks its own events on completion, so the next StartMonitor can
            // subscribe again without duplicate handlers.
            m_monitorWolker.FunctionCodeRequest -= monitorWolker_FunctionCodeRequest;
            m_monitorWolker.ProgressChanged -= monitorWolker_ProgressChanged;
            m_monitorWolker.RunWorkerCompleted -= monitorWolker_RunWorkerCompleted;
            ExitMonitorThread();
        }

        private void displayWolker_MonitorControlRequest(object sender, CustomizableLogicMonitorDisplayWorker.MonitorControlEventArgs e)
        {
            lock (m_monitorControlList)
            {
                // The entries are copied into the worker's list, so the display worker can walk
                // that list outside the lock.
                e.MonitorControlList.AddRange(m_monitorControlList);
            }
        }

        private void displayWolker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Invoke(new CustomizableLogicWorker.ProgressChangedDelegate(DisplayProgress), e);
        }

        private void displayWolker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_displayWolker.MonitorControlRequest -= displayWolker_MonitorControlRequest;
            m_displayWolker.ProgressChanged -= displayWolker_ProgressChanged;
            m_displayWolker.RunWorkerCompleted -= displayWolker_RunWorkerCompleted;
            ExitMonitorThread();
        }

        private void CustomizableLogicForm_Activated(object sender, EventArgs e)
        {
            // Puts this form's input/output dictionary back into the shared field whenever the
            // window is activated.
            Dic_AppDate();
        }

        /// <summary>
        /// インバータ機種と指定地域からユーザsetting値96番の値を抽出し返す
        /// </summary>
        /// <param name="inKisyuEnum">インバータ機種ID</param>
        /// <param name="inSelRegion">String型地域ID</param>
        /// <returns>ユーザsetting値96番の値</returns>
        internal static UInt16 GetKisyuRegion_u96(int inKisyuEnum, int inSelRegion)
        {
            // 0xFFFF is the value the loop keeps looking past, so it is also the result when no
            // region entry gives anything else.
            UInt16 retUser96 = 0xFFFF;
            MainDoc m_Docu = new MainDoc();
            MileLia.XLoader.DM_x.InvInfo invInfo = m_Docu.getSettingInfo().getInvInfo((Byte)inKisyuEnum, 0);
            List<string> regionList = CustomizableLogicIni.FUNCCODESETVERSION.GetRegionSpecList();
            if (regionList.Count <= inSelRegion)
            {   // 地域情報リストの数が指定地域index値以下の場合、運転地域を無しとする
                return retUser96;
            }
            // 指定地域IDが存在しない場合(-1)は早期return
            if (inSelRegion < 0)
            {
                return retUser96;
            }
            // 指定地域IDで地域情報リストを検索
            string[] strRegionBuf = regionList[inSelRegion].Split(',');
            foreach (string wRegionBuf in strRegionBuf)
            {
                string strWktBuf = wRegionBuf.Trim();

                // ユーザsetting値96抽出
                retUser96 = (UInt16)invInfo.Get_u96_Region(strWktBuf);
                if (retUser96 != 0xFFFF)
                {   // 期待している値と異なる場合はループ継続
                    break;
                }
            }
            return retUser96;
        }

        #endregion

        #region CustomizableLogicForm:private

        /// <summary>
        /// UIの活性状態を更新する
        /// </summary>
        private void UpdateUIMask()
        {
            this.button_Write.Enabled = CanWriteToInverter;
            // A connected touch panel disables the monitor box whatever the monitor state.
            if (API.Is_TouchPanel_Connect_Check())
            {
                this.checkBox_Monitor.Enabled = false;
            }
            else
            {
                this.checkBox_Monitor.Enabled = CanStartStopStopMonitor;
            }
            this.comboBox_INV_Target.Enabled = !IsMonitoring;
            this.button_ZoomPlus.Enabled = tabControl.CanExpansionScale;
            this.button_ZoomMinus.Enabled = tabControl.CanReductionScale;
            this.button_Zoom100.Enabled = tabControl.CanResetScale;
            this.button_Grid.Enabled = tabControl.CanChangeGridLine;
            // The box's check and caption mirror the state, since AutoCheck is off and clicks only
            // call StartStopMonitor.
            this.checkBox_Monitor.Checked = IsMonitoring;
            if (IsMonitoring)
            {
                this.checkBox_Monitor.Text = CustomizableLogicResources.Monitor_Button_Stop;
            }
            else
            {
                this.checkBox_Monitor.Text = CustomizableLogicResources.Monitor_Button_Start;
            }
            if (!CanShowSearchDialog)
            {
                CustomizableLogicSearchDialog.Close(this);
            }
            // Listeners read the Can properties again after every update.
            OnUIMaskChanged(new EventArgs());
        }

        /// <summary>
        /// 表示データを更新する
        /// </summary>
        private void UpdateData()
        {
            this.Text = string.Format(CustomizableLogicResources.Form_Text_Format, FileName);
            this.label_DisplayScale.Text = string.Format(CustomizableLogicResources.DisplayScale_Format, tabControl.DisplayScale);
        }

        /// <summary>
        /// タイトルの色を設定する
        /// </summary>
        private void SetTiteColor(bool bBlinkColor)
        {
            m_bTitleBlinkColor = bBlinkColor;
            // The INI color tables are indexed by the blink flag, so false and true pick the two
            // title colors.
            this.textBox_Title.ForeColor = CustomizableLogicIni.MONITOR.TitleForeColorRGB[m_bTitleBlinkColor];
            this.textBox_Title.BackColor = CustomizableLogicIni.MONITOR.TitleBackColorRGB[m_bTitleBlinkColor];
        }

        /// <summary>
        /// タイトルの色を切り替える
        /// </summary>
        private void SwitchTiteColor()
        {
            SetTiteColor(!m_bTitleBlinkColor);
        }

        /// <summary>
        /// 編集可否を設定する
        /// </summary>
        private void SetEditable(bool bEditable)
        {
            // Monitoring turns editing off in both the tree and the tabs, and ExitMonitorThread
            // turns it back on.
            this.treeView.SetEditable(bEditable);
            this.tabControl.SetEditable(bEditable);
        }

        /// <summary>
        /// レイアウトフラグを設定する
        /// </summary>
        private void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
        {
            // The same flag is pushed to the tree and the tab control, so both report the same
            // state.
            this.treeView.SetLayoutFlag(eFlag, bValue);
            this.tabControl.SetLayoutFlag(eFlag, bValue);
        }

        /// <summary>
        /// 画面を閉じることができるか
        /// </summary>
        private bool CanClose()
        {
            // Closing is refused while monitoring or while a step number or user function dialog
            // is open. Otherwise unsaved changes are offered for saving, and Cancel keeps the form
            // open.
            bool bRet = false;

            if (IsMonitoring)
            {
                Common.dispWarning(CustomizableLogicResources.Communicating_CustomizableLogic2);
            }
            else if (IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening2);
            }
            else if (IsUserFunctionDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening2);
            }
            else if (IsSaved)
            {
                bRet = true;
            }
            else
            {
                // Cancel leaves bRet false. Yes keeps the form open if the save fails or its
                // dialog is cancelled.
                switch (Common.dispInfoYesNoCancel(string.Format(CustomizableLogicResources.Common_SaveChange_Format, FileName)))
                {
                    case DialogResult.Yes:
                        bRet = Save();
                        break;
                    case DialogResult.No:
                        bRet = true;
                        break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 論理エラーチェック
        /// </summary>
        private bool ErrorCheck(bool bCheckOnly, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol, ref int nErrorCount, ref int nWarningCount)
        {
            // Without a startup program this always fails. In check-only mode no check runs, and
            // the result depends only on the error count passed in.
            if (treeView.StartupProgram != null)
            {
                if (!bCheckOnly)
                {
                    LogWriter(LogTextAddTime(CustomizableLogicResources.Output_LogicCheck_Start), CustomizableLogicLog.LogTypes.Information, 1);

                    // Regulation is on during the checks, so logs from locked pages are held back.
                    LogOutputRegulationStart();
                    // Logic errors are checked program by program in priority order, and both
                    // counts are added to by reference.
                    tabControl.LogicErrorChack(this, treeView.GetProgramNodeListPriorityOrder(), ref listInOutTypeSymbol, ref nErrorCount, ref nWarningCount, bCheckOnly);
                    // CheakSymbol_OutputNo then adds its own counts over the project.
                    CustomizableLogicErrorCheck.CheakSymbol_OutputNo(this, ref nErrorCount, ref nWarningCount);
                    LogOutputRegulationEnd();

                    LogWriter(LogTextAddTime(string.Format(CustomizableLogicResources.Output_LogicCheckFormat_End,
                        CustomizableLogicResources.Output_LogicCheck_End,
                        CustomizableLogicResources.Output_Error, nErrorCount,
                        CustomizableLogicResources.Output_Warning, nWarningCount)), CustomizableLogicLog.LogTypes.Information, 1);
                }
                // Warnings alone do not fail the check; only errors do.
                if (nErrorCount <= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ステップ No.を自動で割り付ける
        /// </summary>
        /// <returns>True=エラーあり</returns>
        private bool AssignStepNo(bool bCheckOnly)
        {
            bool bError = false;
            // Carries the default step number of the last normal symbol into GetStepTargetTab.
            int nStepNoDefault = 1;
            int nStepNoAuto = 1;
            // -1 means no priority has been used yet.
            int nPriorityNo = -1;
            CustomizableLogicStepControl stepControl = null;
            CustomizableLogicTabPage currentTabPage = null;
            bool bAssignEnd = false;
            bool bReturn = false;

            // 固定された出力選択の一覧
            List<int> listFixedOutput = new List<int>();
            // Output selections fixed by the user are collected first, so automatic selection
            // skips them.
            foreach (CustomizableLogicInOutControl outControl in SearchOutSymbols())
            {
                // A selection of 0 is not counted as taken.
                if (outControl.OutputSelection != 0 && outControl.IsOutputSelectionFixed)
                {
                    listFixedOutput.Add(outControl.OutputSelection);
                }
            }

            // 空いている出力選択の一覧
            List<int> listFreeOutput = new List<int>();
            int nFreeIndex = 0;
            // Output terminals from 1 to MaxTerms that no fixed output has taken. For example,
            // MaxTerms 5 with fixed {2,4} leaves {1,3,5}, which are given to non-fixed outputs in
            // tab order until they run out.
            for (int nTerm = 1; nTerm <= KisyuIni.OutputFunctionCodeGroup.MaxTerms; nTerm++)
            {
                if (!listFixedOutput.Contains(nTerm))
                {
                    listFreeOutput.Add(nTerm);
                }
            }

            // One pass over all symbols prepares the walk. Step symbols are marked not passed, and
            // outside check-only runs their numbers are cleared and unfixed outputs get free
            // terminals in list order.
            foreach (CustomizableLogicTabSymbolItem item in m_tabSymbolList.TabSymbolList)
            {
                CustomizableLogicStepControl itemStepControl = item.SymbolControl as CustomizableLogicStepControl;
                if (itemStepControl != null)
                {
                    if (!bCheckOnly)
                    {
                        itemStepControl.CheckCompleted = false;
                        itemStepControl.ClearStepNo();
                    }
                    // Done in check-only mode as well, so the walk below starts with every step
                    // symbol pending.
                    AssignList.SetStepNoAutoAssinNoPass(itemStepControl);
                }
                // Output numbers and cleared step numbers are only changed when it is not a
                // check-only run. The pass flags are set either way.
                if (!bCheckOnly)
                {
                    CustomizableLogicInOutControl inoutControl = item.SymbolControl as CustomizableLogicInOutControl;
                    if (inoutControl != null &&
                        inoutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out &&
                        !inoutControl.IsOutputSelectionFixed &&
                        nFreeIndex < listFreeOutput.Count)
                    {
                        // Once the free list runs out, remaining unfixed outputs keep whatever
                        // selection they had.
                        inoutControl.OutputSelection = listFreeOutput[nFreeIndex];
                        nFreeIndex++;
                    }
                }
            }

            // Regulation stays on for the whole walk and is switched off after the loop.
            LogOutputRegulationStart();
            while (!bAssignEnd)
            {
                // Each pass yields either a symbol to number, a function block to enter, or (with
                // bReturn) a block being left. currentTabPage follows that nesting.
                stepControl = GetAssignStep(ref bAssignEnd, ref bError, ref bReturn, ref nStepNoAuto, ref nPriorityNo, ref nStepNoDefault, currentTabPage);
                // Null with bAssignEnd set means the walk is done, and the null also skips the
                // numbering below.
                if (stepControl != null)
                {
                    if (!bReturn)
                    {
                        // 機能ブロックの中へ入る
                        CustomizableLogicTabPage tabPage = null;
                        // A function block symbol leads into its block's own tab. Any other symbol
                        // leads to the tab it was found on.
                        if (stepControl is CustomizableLogicFunctionBlockControl)
                        {
                            tabPage = CustomizableLogicFunc.GetFunctionBlockTabPageFromStepControl(stepControl);
                        }
                        else
                        {
                            tabPage = TabSymbolList.GetTabpageBySymbol(stepControl);
                        }
                        if (tabPage != null)
                        {
                            currentTabPage = tabPage;
                            if (currentTabPage is CustomizableLogicFunctionBlockTabPage)
                            {
                                LogWriterDebug("FB-In(" + currentTabPage.LogOutputText + ")", 1);
                                // Logging for a locked block is kept through LockedTabPageKeeping
                                // only if logging was allowed on entry. It is released on leaving
                                // the block.
                                if (IsLogOutput && currentTabPage.CustomizableLogicTreeNode.IsLocked)
                                {
                                    LockedTabPageKeeping = currentTabPage;
                                }
                            }
                        }
                    }
                    else
                    {
                        // 機能ブロックから戻る
                        bReturn = false;
                        CustomizableLogicTabPage tabPage = TabSymbolList.GetTabpageBySymbol(stepControl);
                        if (tabPage != null)
                        {
                            if (currentTabPage is CustomizableLogicFunctionBlockTabPage)
                            {
                                LogWriterDebug("FB-Out(" + currentTabPage.LogOutputText + ")", 1);
                                if (!IsLogOutput && LockedTabPageKeeping == currentTabPage)
                                {
                                    LockedTabPageKeeping = null;
                                }
                            }
                            currentTabPage = tabPage;
                            // The block counts as numbered when it is left, after its inner
                            // symbols.
                            stepControl.CheckCompleted = true;
                            (stepControl as CustomizableLogicFunctionBlockControl).UpdateStepNo();
                            // nStepNoAuto is the next free number, so the last used number is
                            // nStepNoAuto - 1. With a maximum of 200, a function block ending at
                            // step 200 leaves 201, which is not over.
                            nStepNoAuto += stepControl.ReservedStepCount;
                            if (nStepNoAuto - 1 > MaxNumOfStep)
                            {
                                CustomizableLogicErrorCheck.CheakSymbol_StepNoMaxOver(this, TabSymbolList.GetCanvasBySymbol(stepControl), stepControl, MaxNumOfStep);
                                bError = true;
                                bAssignEnd = true;
                                break;
                            }
                            // Marked passed, so the block's own symbol is not picked again on the
                            // outer tab.
                            AssignList.SetStepNoAutoAssinPass(stepControl);
                        }
                    }
                }

                // Only logic controls are numbered here. A function block entered above is handled
                // when it is left.
                if (stepControl is CustomizableLogicLogicControl)
                {
                    // The step number about to be given must itself be within the maximum, before
                    // any reserved steps are added.
                    if (nStepNoAuto > MaxNumOfStep)
                    {
                        CustomizableLogicErrorCheck.CheakSymbol_StepNoMaxOver(this, TabSymbolList.GetCanvasBySymbol(stepControl), stepControl, MaxNumOfStep);
                        bError = true;
                        bAssignEnd = true;
                        break;
                    }
                    // The number is set before the counter moves, so it is the first of the steps
                    // this symbol uses.
                    AssignStepControl(stepControl, nStepNoAuto, ref bError, bCheckOnly);

                    CustomizableLogicLogicControl logicControl = stepControl as CustomizableLogicLogicControl;
                    // A hidden control reassigns its host's existing step number to itself. This
                    // only happens when the host already has a number (greater than -1).
                    if (logicControl.IsHiddenControl.Equals(true) && logicControl.HostLogicControl.StepNo > -1)
                    {
                        logicControl.HostLogicControl.StepNo = logicControl.HostLogicControl.StepNo;
                    }

                    // A logic symbol uses one step plus its reserved steps. For example, at step
                    // 10 with 2 reserved, the next free number is 13.
                    nStepNoAuto += 1 + stepControl.ReservedStepCount;
                    if (nStepNoAuto - 1 > MaxNumOfStep)
                    {
                        CustomizableLogicErrorCheck.CheakSymbol_StepNoMaxOver(this, TabSymbolList.GetCanvasBySymbol(stepControl), stepControl, MaxNumOfStep);
                        bError = true;
                        bAssignEnd = true;
                        break;
                    }
                }
                LogWriterDebug(string.Format("nStepNoDefault: {0} / nStepNoAuto: {1} / nPriorityNo: {2}", nStepNoDefault, nStepNoAuto, nPriorityNo), 2);
            }
            LogOutputRegulationEnd();

            return bError;
        }

        /// <summary>
        /// 次に割り付けるステップ記号を取得する
        /// </summary>
        private CustomizableLogicStepControl GetAssignStep(ref bool bAssignEnd, ref bool bError, ref bool bReturn, ref int nStepNoAuto, ref int nPriorityNo, ref int nStepNoDefault, CustomizableLogicTabPage tabPage)
        {
            CustomizableLogicStepControl stepControl = null;
            List<CustomizableLogicStepControl> listPriority = new List<CustomizableLogicStepControl>();
            List<CustomizableLogicStepControl> listTab = new List<CustomizableLogicStepControl>();
            int nAssignMode = CustomizableLogicIni.CSTMINF.StepNoAssignMode;

            // StepNoAssignMode decides the search order: 0 is fixed, then priority, then normal; 1
            // is priority, then fixed, then normal; any other value uses normal order only.
            if (nAssignMode == 0)
            {
                // 固定 → 優先順位 → 通常
                stepControl = GetAssignStep_FixedStep(nStepNoAuto, tabPage);
                if (stepControl != null)
                {
                    return stepControl;
                }
                // Candidates come from the current tab and the last priority used.
                listPriority = TabSymbolList.GetPrioritySymbolTargetTab(nPriorityNo, tabPage);
                stepControl = GetAssignStep_Priority(ref nPriorityNo, ref nStepNoAuto, listPriority);
                if (stepControl != null)
                {
                    return stepControl;
                }
                listTab = TabSymbolList.GetStepTargetTab(tabPage, nStepNoDefault);
                stepControl = GetAssignStep_Tab(ref nStepNoAuto, ref nStepNoDefault, listTab);
                if (stepControl != null)
                {
                    return stepControl;
                }
            }
            else if (nAssignMode == 1)
            {
                // 優先順位 → 固定 → 通常
                listPriority = TabSymbolList.GetPrioritySymbolTargetTab(nPriorityNo, tabPage);
                stepControl = GetAssignStep_Priority(ref nPriorityNo, ref nStepNoAuto, listPriority);
                if (stepControl != null)
                {
                    return stepControl;
                }
                stepControl = GetAssignStep_FixedStep(nStepNoAuto, tabPage);
                if (stepControl != null)
                {
                    return stepControl;
                }
                listTab = TabSymbolList.GetStepTargetTab(tabPage, nStepNoDefault);
                stepControl = GetAssignStep_Tab(ref nStepNoAuto, ref nStepNoDefault, listTab);
                if (stepControl != null)
                {
                    return stepControl;
                }
            }
            else
            {
                // 通常のみ
                listTab = TabSymbolList.GetStepTargetTab(tabPage, nStepNoDefault);
                stepControl = GetAssignStep_Tab(ref nStepNoAuto, ref nStepNoDefault, listTab);
                if (stepControl != null)
                {
                    return stepControl;
                }
            }

            // When nothing is left on a function block tab, the block's own symbol is returned
            // with bReturn set, so the caller leaves the block and moves the counter past its
            // reserved steps.
            if (tabPage is CustomizableLogicFunctionBlockTabPage)
            {
                // 機能ブロックから呼出し元へ戻る
                CustomizableLogicFunctionBlockControl fbControl = TabSymbolList.GetFBSymbolByTabpage(tabPage);
                if (fbControl != null)
                {
                    bReturn = true;
                    return fbControl;
                }
            }
            else
            {
                // Nothing is left on a program tab, so the whole walk ends.
                bAssignEnd = true;
            }
            return stepControl;
        }

        /// <summary>
        /// ステップ No.が固定されたステップ記号を取得する
        /// </summary>
        private CustomizableLogicStepControl GetAssignStep_FixedStep(int nStepNoAuto, CustomizableLogicTabPage tabPage)
        {
            // The tab symbol list is asked for a fixed-number symbol for the current counter on
            // this tab. Null when there is none, and the caller then tries the next rule.
            CustomizableLogicStepControl stepControl = TabSymbolList.GetFixedSymbolTargetTab(nStepNoAuto, tabPage);
            if (stepControl != null)
            {
                if (stepControl is CustomizableLogicFunctionBlockControl)
                {
                    LogWriterDebug("Fixed (FB " + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                }
                else
                {
                    LogWriterDebug("Fixed (StepNo." + nStepNoAuto.ToString() + ":" + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                }
            }
            return stepControl;
        }

        /// <summary>
        /// 優先順位が最も高いステップ記号を取得する
        /// </summary>
        private CustomizableLogicStepControl GetAssignStep_Priority(ref int priorityNo, ref int nStepNoAuto, List<CustomizableLogicStepControl> stepSymbolPriority)
        {
            CustomizableLogicStepControl stepControl = null;
            int nMinPriority = -1;

            foreach (CustomizableLogicStepControl candidate in stepSymbolPriority)
            {
                // A priority of -1 means "no priority". Among the rest, the lowest number wins,
                // and on ties the first in list order is kept.
                if (!AssignList.IsStepNoAutoAssinPass(candidate) && candidate.Priority != -1)
                {
                    if (nMinPriority == -1 || candidate.Priority < nMinPriority)
                    {
                        nMinPriority = candidate.Priority;
                        // priorityNo follows each new minimum, so it ends as the winner's
                        // priority. For example, priorities 3, -1, 1, 1 pick the first symbol with
                        // 1 and leave priorityNo at 1.
                        priorityNo = candidate.Priority;
                        stepControl = candidate;
                    }
                }
            }

            if (stepControl != null)
            {
                if (stepControl is CustomizableLogicFunctionBlockControl)
                {
                    LogWriterDebug("Priority (FB " + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                }
                else
                {
                    LogWriterDebug("Priority (StepNo." + nStepNoAuto.ToString() + ":" + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                }
            }
            return stepControl;
        }

        /// <summary>
        /// タブ内の次のステップ記号を取得する
        /// </summary>
        private CustomizableLogicStepControl GetAssignStep_Tab(ref int nStepNoAuto, ref int nStepNoDefault, List<CustomizableLogicStepControl> stepSymbolTab)
        {
            CustomizableLogicStepControl stepControl = null;
            List<CustomizableLogicStepInfo> listRestFixed = new List<CustomizableLogicStepInfo>();

            foreach (CustomizableLogicStepControl candidate in stepSymbolTab)
            {
                if (AssignList.IsStepNoAutoAssinPass(candidate))
                {
                    continue;
                }
                // A non-fixed symbol is taken straight away. A fixed symbol is taken only once the
                // counter has passed its user number, which makes the later check in
                // AssignStepControl report it as already used.
                if (!candidate.StepNoFixed || nStepNoAuto > candidate.StepNoUserAssign)
                {
                    stepControl = candidate;
                    // Remembers the symbol's default step number for the next GetStepTargetTab
                    // call.
                    nStepNoDefault = TabSymbolList.GetSymbolDefaultStepNo(stepControl);
                    if (stepControl is CustomizableLogicFunctionBlockControl)
                    {
                        LogWriterDebug("Normal (FB " + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                    }
                    else
                    {
                        LogWriterDebug("Normal (StepNo." + nStepNoAuto.ToString() + "(" + stepControl.ProgramName + "\\" + stepControl.SymbolName + "))", 5);
                    }
                    return stepControl;
                }
                // Fixed symbols whose number has not been reached yet are held back. The one with
                // the smallest number is returned only if nothing else on the tab can be placed.
                listRestFixed.Add(new CustomizableLogicStepInfo(candidate.StepNoUserAssign, null, candidate));
            }

            // 残りの固定ステップのうち、最も若いものを返す
            listRestFixed.Sort();
            if (listRestFixed.Count >= 1)
            {
                CustomizableLogicStepControl restControl = listRestFixed[0].StepControl;
                // The counter jumps forward to the fixed number, leaving a gap. For example, at
                // counter 5 with a fixed 8, steps 5 to 7 stay unused.
                if (nStepNoAuto < restControl.StepNoUserAssign)
                {
                    nStepNoAuto = restControl.StepNoUserAssign;
                }
                if (restControl is CustomizableLogicFunctionBlockControl)
                {
                    LogWriterDebug("RestFixed (FB " + restControl.ProgramName + "\\" + restControl.SymbolName + "))", 5);
                }
                else
                {
                    LogWriterDebug("RestFixed (StepNo." + nStepNoAuto.ToString() + "(" + restControl.ProgramName + "\\" + restControl.SymbolName + "))", 5);
                }
                return restControl;
            }
            // Null only when every candidate was already passed or the list was empty.
            return stepControl;
        }

        /// <summary>
        /// ステップ記号にステップ No.を設定する
        /// </summary>
        private void AssignStepControl(CustomizableLogicStepControl stepControl, int nStepNo, ref bool bError, bool bCheckOnly)
        {
            // A symbol already passed is left alone, so a second call for the same symbol changes
            // nothing.
            if (AssignList.IsStepNoAutoAssinPass(stepControl))
            {
                return;
            }

            // The fixed number has already been passed, so an error is reported. The symbol is
            // still numbered with nStepNo so the walk can continue.
            if (stepControl.StepNoFixed && nStepNo > stepControl.StepNoUserAssign && stepControl.StepNoUserAssign != -1)
            {
                CustomizableLogicErrorCheck.CheakSymbol_StepNoAlreadyUsed(this, TabSymbolList.GetCanvasBySymbol(stepControl), stepControl);
                bError = true;
            }

            if (!bCheckOnly)
            {
                // Written to both the symbol and the assign list. A check-only run writes neither.
                stepControl.StepNo = nStepNo;
                AssignList.SetStepNoAuto(stepControl, nStepNo);
                stepControl.CheckCompleted = true;
                LogWriterDebug("StepNo." + nStepNo.ToString() + " Set(" + stepControl.ProgramName + "\\" + stepControl.SymbolName + ")", 5);
            }
            // Marking the symbol as passed keeps the selection routines from picking it again.
            // This happens in check-only mode too.
            AssignList.SetStepNoAutoAssinPass(stepControl);
        }

        /// <summary>
        /// 使用ステップ数の表示を更新する
        /// </summary>
        private void UsedStepsUpdate(bool bReadTabSymbolListMake)
        {
            if (bReadTabSymbolListMake)
            {
                TabSymbolListMake();
            }

            // A negative count leaves both labels unchanged.
            int nStepCount = m_assignList.GetStepCount();
            if (nStepCount >= 0)
            {
                // Counts of 0 and 1 use the singular text.
                if (nStepCount <= 1)
                {
                    label_DisplaySteps.Text = string.Format(CustomizableLogicResources.Assign_StepCountFormat_Single, nStepCount, MaxNumOfStep);
                }
                else
                {
                    label_DisplaySteps.Text = string.Format(CustomizableLogicResources.Assign_StepCountFormat_Plural, nStepCount, MaxNumOfStep);
                }

                // The execution cycle shown comes from the highest assigned step number, not from
                // the step count.
                int nMaxStepNo = m_assignList.GetMaxStepNo();
                // The cycle text is looked up from the model's display setting.
                label_ExecutionCycle.Text = KisyuIni.ExecutionCycleDisplaySetting.GetDisplayExecutionCycle(nMaxStepNo);
                OutputWindowVisible = true;
            }
        }

        /// <summary>
        /// ステップ No.の表示を復元する
        /// </summary>
        private void ResumeStepNoDisplay()
        {
            // Entries without a step control are skipped.
            foreach (CustomizableLogicAssign assign in m_assignList.AssignData)
            {
                if (assign.Column_StepControl != null)
                {
                    assign.Column_StepControl.UpdateStepNo();
                }
            }
        }

        /// <summary>
        /// プロジェクトの保存
        /// </summary>
        private bool SaveProject()
        {
            bool bRet = false;

            using (new CommonParts.WaitCursor())
            {
                // 保存を行います。
                bRet = WriteToXml(m_strLastSavePath);

                // The failure message names the path that was written to.
                if (!bRet)
                {
                    CustomizableLogicMsgBox.ShowFileWriteFailed(m_strLastSavePath);
                }

                // The title is refreshed either way, since SaveAsProject may have changed the
                // project name just before.
                UpdateData();
            }

            return bRet;
        }

        /// <summary>
        /// プロジェクトの保存
        /// </summary>
        private bool SaveAsProject()
        {
            bool bRet = false;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The suggested name is the project name with a .cml extension.
                dialog.FileName = Path.ChangeExtension(FileName, "cml");

                if (CustomizableLogicFunc.OpenProjectFileDialog(dialog) == DialogResult.OK)
                {
                    // Saving under a name already used by another open form is refused.
                    if (FindFormByFileName(Path.GetFileNameWithoutExtension(dialog.FileName), this) == null)
                    {
                        // The path and name are recorded before writing, and the resume path in
                        // the INI is updated.
                        SetLastSavePath(dialog.FileName, true);
                        bRet = SaveProject();
                    }
                    else
                    {
                        Common.dispWarning(string.Format(CustomizableLogicResources.FileSave_TargetUsed_Format, Path.GetFileNameWithoutExtension(dialog.FileName)));
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// 保存ファイルの書込み
        /// </summary>
        /// <param name="strFilePath"></param>
        private bool WriteToXml(string strFilePath)
        {
            bool bRet = false;
            try
            {
                tabControl.RenumberLayoutControlId();

                // Anything that is not an encrypted project is saved with a .cml extension.
                if (CustomizableLogicFunc.GetFileType(strFilePath) != CustomizableLogicDef.FileTypes.EncriptedProject)
                {
                    strFilePath = Path.ChangeExtension(strFilePath, "cml");
                }

                using (CustomizableLogicEncriptedXmlWriter encriptedXml = new CustomizableLogicEncriptedXmlWriter())
                using (XmlTextWriter xmlWriter = encriptedXml.CreateXmlWriter(XML_TAG_CUSTOMIZABLE_LOGIC))
                {
                    // Content goes to the XML writer first, and the encrypted writer stores it to
                    // disk in Save.
                    WriteXmlElement(xmlWriter);

                    bRet = encriptedXml.Save(strFilePath);
                    if (bRet)
                    {
                        this.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
                        // After a successful encrypted save, the plain file that was loaded is
                        // deleted.
                        CustomizableLogicFunc.DeleteNotEncriptedFile(m_strLastLoadPath);
                    }

                    // The size is read back from the file on disk whether or not Save reported
                    // success.
                    SetProjectFileBytes(strFilePath);
                }
            }
            catch (Exception)
            {
            }
            // Any exception gives false with no message here. SaveProject shows the failure.
            return bRet;
        }

        /// <summary>
        /// 読み込みファイルの読込み
        /// </summary>
        private bool ReadFromXml(string strFilePath)
        {
            bool bRet = false;
            try
            {
                System.GC.Collect();
                // The tabs and tree are emptied before reading, so a failed read leaves an empty
                // project and not a mix of old and new.
                tabControl.Clear();
                treeView.Initialize(false);

                // A new tree operation id is taken before the tree is filled again.
                CustomizableLogicGlobal.UpdateTreeOperationGuid();

                this.m_ReadingFilePath = strFilePath;

                using (CustomizableLogicEncriptedXmlReader encriptedXml = new CustomizableLogicEncriptedXmlReader())
                using (XmlTextReader xmlReader = encriptedXml.CreateXmlReader(strFilePath))
                {
                    // A file without the root element reads nothing and returns false, leaving the
                    // emptied project.
                    if (xmlReader.ReadToFollowing(XML_TAG_CUSTOMIZABLE_LOGIC))
                    {
                        // Each child element of the root goes through ReadXmlElement in file
                        // order.
                        CommonParts.XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);

                        // ツリーからマスターFBを読む込む
                        treeView.LoadMasterFb();

                        // プロジェクトがロックされている場合は、展開しない
                        if (!IsProjectLocked)
                        {
                            if (this.treeView.StartupProgram != null)
                            {
                                // 直ちに表示することに
                                tabControl.OpenProgram(this.treeView.StartupProgram);
                            }
                        }
                        treeView.UpdateIconProjectLocked();
                        SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
                        // The Assigned layout flag takes the value read from the file, not the
                        // result of a new assignment.
                        SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Assigned, this.m_bAssigned);
                        bRet = true;

                        SetProjectFileBytes(strFilePath);
                    }
                }

                // Runs after the reader is closed, also when the root element was missing, but not
                // after an exception.
                treeView.ResumeProgramLinkOutSymbolReference();
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        /// <summary>
        /// 最後に保存したプロジェクトのファイルパスを記録する
        /// </summary>
        private void SetLastSavePath(string strFilePath, bool bUpdateIniFile)
        {
            m_strLastSavePath = strFilePath;
            // The project name follows the file name without extension, which the window title and
            // the duplicate checks use.
            FileName = Path.GetFileNameWithoutExtension(m_strLastSavePath);

            if (bUpdateIniFile)
            {
                CustomizableLogicIni.CSTMINF.UpdateResumeSaveReadPath(strFilePath);
            }
        }

        /// <summary>
        /// プロジェクトファイルのバイト数を記録する
        /// </summary>
        private void SetProjectFileBytes(string strFilePath)
        {
            try
            {
                // A missing file or any exception leaves the recorded size unchanged.
                FileInfo info = new FileInfo(strFilePath);
                if (info != null && info.Exists)
                {
                    m_lProjectFileBytes = info.Length;
                }
            }
            catch { }
        }

        /// <summary>
        /// XMLライター
        /// </summary>
        private void WriteXmlElement(XmlWriter xmlWriter)
        {
            // インバータ情報
            xmlWriter.WriteStartElement(XML_TAG_TARGET_INVERTER);
            // The inverter element is written first, so on reading the model is known before the
            // Tabs element needs it.
            m_inverterInfo.WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteElementString(XML_TAG_ASSIGNED, IsAssigned.ToString());

            // 各ツリーノード
            this.treeView.WriteXml(xmlWriter);

            // 各プログラム・機能ブロック
            this.tabControl.WriteProjectXml(xmlWriter);

            // ツリーにマスターFBを書き込む
            treeView.SaveMasterFb();
        }

        /// <summary>
        /// 新フォームサイズ⇔XLoader地域indexを変換
        /// 地域indexは標準はJ、E、S、US、の順で抽出しているが、将来の追加により変換が必要になったので
        /// 当該メソッドを使用する。
        /// </summary>
        /// <param name="inProjectRegion">プロジェクトファイルに記載されている96番地域index（負論理反転値）</param>
        /// <returns>XLoader地域index　エラー時は-1</returns>
        private int GetFormat17RegionToSystemRegion(UInt16 inProjectRegion)
        {
            // Returns -1 when no region has that inner index.
            int bRet = -1;
            foreach (RegionInfo wList in m_XloaderIni.RegionList)
            {
                if (wList.RegionInnerIndex == inProjectRegion)
                {
                    bRet = wList.RegionListIndex;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 指定したIndexから名称を取得します。
        /// </summary>
        /// <param name="inRegionVal">地域情報リスト内のInner/Outer地域ID</param>
        /// <param name="inIndexInner">地域情報リスト検索の判定にRegionInnerIndexを使用するか？</param>
        /// <returns>地域の名称（失敗した場合は、"unknown"）</returns>
        private string GetRegionString(int inRegionVal, bool inIndexInner)
        {
            // Returns "unknown" when no region matches.
            string Ret = "unknown";
            int wListRegion;
            // A new MakeFuncCodeInfo is created on each call to read its region list.
            foreach (RegionInfo wList in new MakeFuncCodeInfo().m_Ini.RegionList)
            {
                if (inIndexInner == true)
                {   // 地域判定対象がInnerの場合
                    wListRegion = wList.RegionInnerIndex;
                }
                else
                {   // 地域判定対象がOuterの場合
                    wListRegion = wList.RegionListIndex;
                }
                if (wListRegion == inRegionVal)
                {   // Index値が一致した場合
                    Ret = wList.RegionName;
                    break;
                }
            }
            return Ret;
        }

        /// <summary>
        /// XMLリーダー
        /// </summary>
        private void ReadXmlElement(XmlReader xmlReader)
        {
            UInt16 KisyuIdCode;     // 機種ID
            Boolean isChange = false;

            // Dispatch is on the element name. Elements not named here are offered to the inverter
            // info.
            switch (xmlReader.Name)
            {
                case XML_TAG_TARGET_INVERTER:
                    // The inverter items are the children of this element.
                    CommonParts.XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
                    break;

                case XML_TAG_ASSIGNED:
                    // A missing or unreadable value falls back to false.
                    m_bAssigned = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case "Tree":
                    this.treeView.ReadXml(xmlReader);
                    break;

                // Order matters here. The model is resolved, then the function code collection is
                // reopened for it, and only then are the tabs read against that collection.
                case "Tabs":
                    // Limits are set again now that the model from the inverter element is known.
                    m_monitorControlList.SetMaxMontorNum(MaxMonitorNum);
                    m_traceControlList.SetMaxMontorNum(MaxTraceNum);
                    // Conversion is assumed unless the model checks below rule it out.
                    isChange = true;

                    // XloaderKisyu.ini 機種IDの取得
                    if (m_inverterInfo.Kisyu.KisyuEnum == 0xFFFF)
                    {           // 機種が無効値(65535)の場合、セットすべき地域から機種IDを推測
                        // All three branches end the same way. KisyuRegist comes from the loader
                        // model list when the id lies inside it, and is false otherwise.
                        m_inverterInfo.Kisyu.KisyuEnum = m_inverterInfo.GetComplementKisyuEnum(m_inverterInfo.Kisyu.RegionCode);
                        if (m_inverterInfo.Kisyu.KisyuEnum == 0xFFFF)
                        {       // 機種IDが無効値(65535)だった場合
                            m_inverterInfo.Kisyu.KisyuRegist = false;   // 対象なし
                        }
                        else if (m_inverterInfo.Kisyu.KisyuEnum < m_XloaderIni.KisyuList.Count)
                        {           // インバータ機種IDがINIに設定値OKの場合
                            m_inverterInfo.Kisyu.KisyuRegist = m_XloaderIni.KisyuList[m_inverterInfo.Kisyu.KisyuEnum].KisyuEnable;
                        }
                        else
                        {           // インバータ機種IDがINIに設定値NGの場合
                            m_inverterInfo.Kisyu.KisyuRegist = false;   // 対象なし
                        }
                    }
                    else
                    {                   // インバータ機種IDが無効値以外の場合の処理
                        if (m_inverterInfo.Kisyu.KisyuEnum < m_XloaderIni.KisyuList.Count)
                        {           // インバータ機種IDがINIに設定値OKの場合
                            m_inverterInfo.Kisyu.KisyuRegist = m_XloaderIni.KisyuList[m_inverterInfo.Kisyu.KisyuEnum].KisyuEnable;
                        }
                        else
                        {           // インバータ機種IDがINIに設定値NGの場合
                            m_inverterInfo.Kisyu.KisyuRegist = false;   // 対象なし
                        }
                    }

                    // 機種マスターが未登録の場合は変換しない
                    if (m_inverterInfo.Kisyu.KisyuRegist == false)
                    {           // 当該機種はXloaderに登録されていない機種である場合
                        // An unregistered model is not converted, which leads to the invalid-type
                        // prompt below.
                        isChange = false;
                    }
                    else if (!string.IsNullOrEmpty(m_inverterInfo.Kisyu.ComplementRegion))
                    {           // 地域補完が設定されている機種である場合
                        UInt16 beforeKisyuIdCode; // 変更前機種ID
                        beforeKisyuIdCode = m_inverterInfo.GetComplementKisyuID(m_inverterInfo.Kisyu.RegionCode);
                        // Model ids are compared for the file's region and for the current region
                        // setting.
                        KisyuIdCode = m_inverterInfo.GetComplementKisyuID((ushort)(CustomizableLogicIni.FUNCCODESETVERSION.GetNowRegion() + 1));

                        // With region complement, the model is converted only if the current
                        // region maps to the same model ID as the file's region.
                        if (beforeKisyuIdCode == KisyuIdCode)
                        {
                            m_inverterInfo.Kisyu.KisyuIdCode = KisyuIdCode;
                            isChange = true;
                        }
                        else
                        {         // 地域補完が機種違いの場合
                            isChange = false;
                        }
                    }
                    else
                    {
                        KisyuIdCode = m_inverterInfo.Kisyu.KisyuIdCode;
                        isChange = true;
                    }


                    // インバータ容量算出
                    int KisyuEnum = -1;
                    int nIndex = SettingInfo.INVALID_INV_TYPE;
                    // Runs before the conversion, whether or not a conversion follows.
                    m_inverterInfo.AdjustFuncCodeSetVersion();
                    try
                    {
                        if (isChange)
                        {
                            KisyuEnum = m_inverterInfo.Kisyu.GetLoaderKisyuCode();
                            // The loader model code is turned into a model index, which the
                            // voltage and capacity lookups need.
                            nIndex = API.ToModelIndex(KisyuEnum);

                            // H28.6.6 現行機種登録ミス対応 ST
                            int selRegion = CustomizableLogicIni.FUNCCODESETVERSION.GetNowRegion();
                            // The region code is replaced with the value GetKisyuRegion_u96 finds
                            // for the current region, or 0xFFFF when none is found.
                            m_inverterInfo.Kisyu.RegionCode = GetKisyuRegion_u96(KisyuEnum, selRegion);
                            // H28.6.6 現行機種登録ミス対応 ED

                            m_inverterInfo.Kisyu.VoltageCode = API.ToFormat17Voltage(0, selRegion, nIndex);
                            m_inverterInfo.Capacity = API.ToCapacityValue(0, selRegion, nIndex, 0);
                        }
                        else
                        {
                            nIndex = SettingInfo.INVALID_INV_TYPE;
                        }
                    }
                    catch
                    {
                        // Any exception in the lookups is treated like an unknown model.
                        nIndex = SettingInfo.INVALID_INV_TYPE;
                    }

                    if (nIndex == SettingInfo.INVALID_INV_TYPE)
                    {           // 容量算出結果が<無効値>の場合
                        // The file's region is looked up by inner index and the current one by
                        // list index, so both can be named in the question.
                        String nowResion = GetRegionString(m_inverterInfo.Kisyu.RegionCode, true);
                        String resion = GetRegionString(CustomizableLogicIni.FUNCCODESETVERSION.GetNowRegion(), false);

                        string strTitle = string.Format(CustomizableLogicResources.ProjectFile_ExchangeKisyu, Path.GetFileNameWithoutExtension(m_ReadingFilePath), nowResion, resion);

                        // Throwing aborts the read. ReadFromXml catches it and returns false. The
                        // open error flag is cleared first.
                        if (Common.dispInfoYesNo(strTitle) == DialogResult.No)
                        {
                            Common.SetOpenErrMessageFlag(false);
                            throw new Exception();
                        }

                        // Accepting the conversion opens the model selection dialog, and its OK
                        // result replaces the inverter info.
                        using (CustomizableLogicInverterSelectDialog dialog = new CustomizableLogicInverterSelectDialog(m_inverterInfo, true))
                        {
                            if (DialogResult.OK == dialog.ShowDialog())
                            {
                                m_inverterInfo.CopyFrom(dialog.InverterInfo);
                            }
                            else
                            {
                                Common.SetOpenErrMessageFlag(false);
                                throw new Exception();
                            }
                        }
                    }

                    // The collection is reopened for the final model. Failure aborts the read the
                    // same way the prompts do.
                    if (this.UpdateFuncCodeCollection())
                    {
                        this.tabControl.ReadXml(xmlReader);
                    }
                    else
                    {
                        Common.SetOpenErrMessageFlag(false);
                        throw new Exception();
                    }
                    break;

                default:
                    if (m_inverterInfo.ReadXmlElement(xmlReader))
                    {
                        // The model's settings are loaded only once all four codes are nonzero,
                        // and at most once per read.
                        if (m_inverterInfo.Kisyu.KisyuCode != 0 &&
                            m_inverterInfo.Kisyu.GenerationCode != 0 &&
                            m_inverterInfo.Kisyu.RegionCode != 0 &&
                            m_inverterInfo.Kisyu.VoltageCode != 0)
                        {
                            // 機種対応INI読込
                            if (!m_Read_Flg)
                            {
                                this.LoadSetting2(m_inverterInfo.Kisyu);
                                m_Read_Flg = true;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// ファンクションコードコレクションを更新します。
        /// </summary>
        private bool UpdateFuncCodeCollection()
        {
            // An existing collection is closed first, so the form holds one at a time.
            if (this.m_funcCodeCollection != null)
            {
                CustomizableLogicGlobal.CloseFuncCodeCollection(this, ref this.m_funcCodeCollection);
            }
            this.m_funcCodeCollection = CustomizableLogicGlobal.OpenFuncCodeCollection(this.m_inverterInfo, true);

            return (this.m_funcCodeCollection != null);
        }

        /// <summary>
        /// ログの記録
        /// </summary>
        private void AddLog(CustomizableLogicLog log)
        {
            // Nothing is logged while logging is blocked, or for symbols under a locked ancestor.
            if (IsLogOutput == false)
            {
                return;
            }

            if (log.Symbol != null && log.Symbol.IsAncestorLocked)
            {
                return;
            }

            // Refresh repaints at once, so lines appear during long operations on the UI thread.
            this.dataGridView_Output.Add(log);
            this.dataGridView_Output.Refresh();
        }
        #endregion

        #region Write To Inverter

        /// <summary>
        /// 起動/停止の可否チェックを開始/停止
        /// </summary>
        /// <param name="bStart">Ture=開始 False=停止</param>
        private void StartStopConnectCheck(bool bStart)
        {
            MainForm m_mainForm = this.MdiParent as MainForm;

            if (m_mainForm != null)
            {
                if (bStart)
                {
                    m_mainForm.StartConnectionCheck();
                }
                else
                {
                    m_mainForm.StopConnectionCheck();
                }
            }
            else
            {
                // Without a main form as parent, an error is shown instead.
                Common.dispError(Resources.WarnMsg_ForcedEnding);
            }

        }

        /// <summary>
        /// インバータへ書込む
        /// </summary>
        // @Write
        private bool WriteToInverterAccess()
        {
            bool bRet = false;
            bool bWriteFlag = false;
            // With a touch panel, the user confirms first, and an unassigned project is assigned
            // inside that step.
            if (API.Is_TouchPanel_Connect_Check() == true)
            {
                if (WriteToTPConfirm() == false)
                {
                    return false;
                }
            }
            // Used for the permission check. A second online object is made later for the direct
            // writes.
            CustomizableLogicOnline online = new CustomizableLogicOnline(this, comboBox_INV_Target.getSelectedKyoku());

            // The user function list is rebuilt before the permission check, so
            // IsUserFunctionCodeExists reflects the current model.
            m_userFuncCodeList = KisyuIni.UserFunctionSetting.CreateFunctionCodeList(m_funcCodeCollection);

            bool isLogicAndUFC = false;

            // The check also fills bWriteFlag for the write dialog and isLogicAndUFC for the
            // user-function-only path.
            if (CustomizableLogicInverterAccess.CanWriteToInverter(online, m_inverterInfo, out bWriteFlag, out isLogicAndUFC))
            {
                string confirmMsg = "";

                if (API.TouchPanel_Connect_Check() == 1)
                {
                    //TP接続時
                    confirmMsg = CustomizableLogicResources.WriteToInverter_Confirm_TP;
                }
                else if (isLogicAndUFC)
                {   //  isLogicAndUFC が Trueの場合  (UFC有り、CustLogicの機能を使用していない場合)
                    // Without user function codes, that path has nothing to write, so it ends with
                    // a message.
                    if (IsUserFunctionCodeExists)
                    {
                        confirmMsg = CustomizableLogicResources.WriteToInverter_Confirm_K222Protect;
                    }
                    else
                    {
                        Common.dispInfoOK(Resources.InfoMsg_PassProtectCancel);
                        return false;
                    }
                }
                else
                {
                    confirmMsg = CustomizableLogicResources.WriteToInverter_Confirm;
                }

                // During an online operation the confirmation is skipped. The user already chose
                // this through the operation.
                if (m_onlineOperation || Common.dispInfoOKCancel(confirmMsg) == DialogResult.OK)
                {
                    // Cleared before writing, so a cancelled write leaves monitoring unavailable.
                    m_bWriteToInverterFinished = false;
                    this.m_compareResult.Clear();
                    this.tabControl.ShowSymbolCompareResult();

                    CustomizableLogicInverterFunctionCodeList writeFuncCodeList = new CustomizableLogicInverterFunctionCodeList();

                    // With isLogicAndUFC, the collected logic codes are not required. Only the
                    // user function path at 3963 writes and then returns.
                    if (isLogicAndUFC || this.tabControl.CollectWriteFunctionCode(writeFuncCodeList))
                    {
                        m_userFuncCodeList = KisyuIni.UserFunctionSetting.CreateFunctionCodeList(m_funcCodeCollection);

                        // Maps input numbers to the function codes written for inputs that are
                        // customizable logic signals.
                        Dictionary<string, PrdParaFuncCode> dic = KisyuIni.InputCodeMap;

                        CustomizableLogicOnline onlineFirst = new CustomizableLogicOnline(this, comboBox_INV_Target.getSelectedKyoku());

                        // Before the write dialog, each input and output symbol's setting is
                        // written directly through onlineFirst.
                        foreach (CustomizableLogicInOutControl ioControl in GetProjectSymbolList<CustomizableLogicInOutControl>())
                        {
                            if (ioControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.In)
                            {

                                if (ioControl.IsCustomizeLogicSignal)
                                {

                                    if (dic.ContainsKey(ioControl.InOutNo))
                                    {
                                        onlineFirst.WriteFunctionCode(dic[ioControl.InOutNo], true);
                                    }
                                }

                            }
                            else if (ioControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
                            {
                                // A digital output index takes precedence. An analog index is used
                                // only when there is no digital one.
                                if (ioControl.DigitalOutIndex >= 0)
                                {
                                    string key = KisyuIni.DigitalList[ioControl.DigitalOutIndex].Key;
                                    // The written value is the list's base value plus the output's
                                    // OutputSelection terminal number.
                                    UInt16 value = (UInt16)(KisyuIni.DigitalListBase + ioControl.OutputSelection);

                                    onlineFirst.WriteFunctionCode(new PrdParaFuncCode(key, value), true);
                                }
                                else if (ioControl.AnalogOutIndex >= 0)
                                {
                                    string key = KisyuIni.AnalogList[ioControl.AnalogOutIndex].Key;
                                    UInt16 value = (UInt16)(KisyuIni.AnalogListBase + ioControl.OutputSelection);

                                    onlineFirst.WriteFunctionCode(new PrdParaFuncCode(key, value), true);
                                }
                            }
                        }

                        // ユーザファンクション書込開始
                        if (IsUserFunctionCodeExists)
                        {
                            CustomizableLogicUserFunctionDialog submitDialog = CustomizableLogicUserFunctionDialog.ShowOrActive(this);

                            // オンライン操作の場合はダイアログを非表示
                            if (m_onlineOperation)
                            {
                                submitDialog.Visible = false;
                            }
                            submitDialog.SetDataSource(
                                        this.comboBox_INV_Target.getSelectedKyoku(), (int)this.comboBox_INV_Target.SelectedIndex, this.comboBox_INV_Target.Text,
                                        this.MdiParent, m_userFuncCodeList);

                            if (isLogicAndUFC)
                            {
                                // インバータの値を読込み
                                bRet = submitDialog.ReadValuesFromInverter();
                                if (bRet == true)
                                {
                                    // 書き込み開始
                                    submitDialog.WriteValuesToInverterWithConfirm();
                                }
                                else
                                {
                                    // データ読込失敗時に書込不可時メッセージを表示
                                    Common.dispError(CustomizableLogicResources.UserFunction_ReadFromInverter_Failed);
                                }
                                // The user-function-only path ends here with the read result, and
                                // the function code write dialog is not shown.
                                return bRet;
                            }
                        }

                        List<CustomizableLogicWrapFuncCode> tpWriteFuncCodeList = null;
                        // This form's own check returns 1 for a USB touch panel, and only then are
                        // the panel codes collected.
                        if (TouchPanel_Connect_Check() == 1)
                        {
                            // TP接続中の場合
                            // 0x0000書き込み用ファンクションコードリスト取得
                            tpWriteFuncCodeList = GetAllWriteFunction(writeFuncCodeList);
                        }

                        using (CustomizableLogicInverterWriteDialog dialog = new CustomizableLogicInverterWriteDialog(this))
                        {
                            // Ini情報取得
                            CIniReadCustom iniFile = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                            // TP書込制御時に書き込みを行うステップ確認ファンクションコードを取得
                            string strCustomStepFuncCode = iniFile.GetIniString(INI_SECTION_TOUCH_PANEL, INI_KEY_HEADER_CUSTOMSTEP);

                            // The step check code comes from the INI next to the executable, under
                            // the touch panel section.
                            dialog.SetParameter(this.comboBox_INV_Target.getSelectedKyoku(), KisyuIni,
                                writeFuncCodeList.GetFuncCodeList(), m_inverterInfo,
                                m_funcCodeCollection.getFuncCode(strCustomStepFuncCode), bWriteFlag, tpWriteFuncCodeList);
                            // Codes from locked parts are handed to the dialog as well.
                            dialog.SetLockedFuncCodeList(writeFuncCodeList.GetLockedFuncCodeList().ToStringList());

                            if (IsUserFunctionCodeExists && CustomizableLogicUserFunctionDialog.FindOpenForm(this) != null)
                            {
                                // Lets the write dialog call the open user function dialog to read
                                // its values from the inverter.
                                dialog.ReadUserFunction =
                                    new CustomizableLogicInverterWriteDialog.ReadUserFunctionDelegete(
                                        CustomizableLogicUserFunctionDialog.FindOpenForm(this).ReadValuesFromInverter);
                            }

                            // Monitoring is allowed only after this flag is set. Changing the
                            // target inverter clears it again.
                            m_bWriteToInverterFinished = dialog.ShowDialog() == DialogResult.OK;
                        }

                        bRet = m_bWriteToInverterFinished;
                        // After a confirmed write, the open user function dialog reads the logic
                        // version and then writes its own values.
                        if (m_bWriteToInverterFinished && IsUserFunctionCodeExists && CustomizableLogicUserFunctionDialog.FindOpenForm(this) != null)
                        {
                            CustomizableLogicUserFunctionDialog.FindOpenForm(this).ReadLogicVersuinFromInverter();
                            CustomizableLogicUserFunctionDialog.FindOpenForm(this).WriteValuesToInverterWithConfirm();
                        }
                    }
                    else
                    {
                        if (API.TouchPanel_Connect_Check() == 1)
                        {
                            //TP接続時
                            Common.dispError(CustomizableLogicResources.WriteToInverter_CollectFailed_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.WriteToInverter_CollectFailed);
                        }
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// TP書込みの確認を行い、未割付の場合は割付を行う
        /// </summary>
        // @TP書込み制御
        private bool WriteToTPConfirm()
        {
            bool result = false;
            using (CustomizableLogicInverterWriteToTPConfirmDialog writeToTPConfirmDialog = new CustomizableLogicInverterWriteToTPConfirmDialog(this))
            {
                if (writeToTPConfirmDialog.ShowDialog() == DialogResult.OK)
                {
                    int num1 = 0;
                    int num2 = 0;

                    // An unassigned project is assigned before writing to the panel. The write
                    // goes ahead only if that assignment succeeds.
                    if (!IsAssigned)
                    {
                        // The counts are filled by the assignment and shown only when it fails.
                        AssignStepFunction(false, false, ref num1, ref num2);
                    }

                    if (IsAssigned)
                    {
                        result = true;
                    }
                    else
                    {
                        Common.dispWarning(string.Format(CustomizableLogicResources.AssignFunctionCode_Error_Check, num1.ToString(), num2.ToString()));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// TP書込み制御時に接続中の通信速度で書き込むファンクションコードを取得する
        /// </summary>
        /// <param name="writeFuncCodeList"></param>
        /// <returns></returns>
        private List<CustomizableLogicWrapFuncCode> GetAllWriteFunction(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
        {
            // TPInitial is a comma separated list of code prefixes.
            string[] strInitial = this.KisyuIni.TPInitial.Split(',');
            List<string> keyValue = new List<string>();
            List<CustomizableLogicWrapFuncCode> tpWriteFuncCodeList = new List<CustomizableLogicWrapFuncCode>();
            foreach (string str in strInitial)
            {
                keyValue.Add(str);
            }
            foreach (var keyStr in m_funcCodeCollection.getFuncCodes())
            {
                string strKey = keyStr.getCode();
                // Drops the last two characters of each code and keeps the codes whose prefix is
                // listed in TPInitial. For example, "ABC05" is kept when "ABC" is in the list.
                string str = strKey.Length >= 2 ? strKey.Remove(strKey.Length - 2) : strKey;
                if (keyValue.Contains(str))
                {
                    tpWriteFuncCodeList.Add(keyStr);
                }
            }
            return tpWriteFuncCodeList;
        }

        /// <summary>
        /// TPの接続状態を問い合わせ
        /// </summary>
        /// <returns>1： USB接続　0：接続なし -1:エラー</returns>
        private unsafe int TouchPanel_Connect_Check()
        {
            // The API writes the status into this local through its address, which is why the
            // method is unsafe.
            Byte wConStatus = 0;

            // Returns -1 on an API failure; otherwise it returns the status byte, where 1 means
            // USB connected.
            if (API.Loader_Func_TP_Connect_check(&wConStatus) != 0)
            {
                return -1;
            }
            return (int)wConStatus;
        }
        #endregion

        #region Monitoring

        /// <summary>
        /// モニタリング開始
        /// </summary>
        // @Monitor
        private void StartMonitor()
        {
            if (this.IsStepNoSettingDialogOpening)
            {
                Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening1);
                return;
            }

            using (new CommonParts.WaitCursor())
            {
                // Nothing starts if monitoring already runs or inverter access is not allowed.
                // UpdateUIMask still runs.
                if (!IsMonitoring && CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
                {
                    CustomizableLogicOnline online = new CustomizableLogicOnline(this, comboBox_INV_Target.getSelectedKyoku());
                    if (!CustomizableLogicInverterAccess.IsStartMonitor(online))
                    {
                        return;
                    }

                    // Checked after the inverter check, so the inverter is asked even when no
                    // target is chosen.
                    if (m_monitorControlList.Count == 0)
                    {
                        Common.dispWarning(CustomizableLogicResources.Monitor_PleaseSelect);
                        return;
                    }

                    // Connection checking is paused while the port is held. ExitMonitorThread
                    // resumes it.
                    StartStopConnectCheck(false);
                    PrdAdaptor.StartCommunicationWithPortLock(this, comboBox_INV_Target.getSelectedKyoku());

                    // Editing stays off until ExitMonitorThread turns it back on.
                    SetEditable(false);
                    m_monitorWolker.FunctionCodeRequest += new CustomizableLogicMonitorReadWorker.FunctionCodeEventHandler(monitorWolker_FunctionCodeRequest);
                    m_monitorWolker.ProgressChanged += new ProgressChangedEventHandler(monitorWolker_ProgressChanged);
                    m_monitorWolker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(monitorWolker_RunWorkerCompleted);

                    m_displayWolker.MonitorControlRequest += new CustomizableLogicMonitorDisplayWorker.MonitorControlEventHandler(displayWolker_MonitorControlRequest);
                    m_displayWolker.ProgressChanged += displayWolker_ProgressChanged;
                    m_displayWolker.RunWorkerCompleted += displayWolker_RunWorkerCompleted;

                    m_monitorWolker.Kyoku = comboBox_INV_Target.getSelectedKyoku();
                    // Plural reads are enabled by the model INI.
                    m_monitorWolker.PluralityAccess = KisyuIni.CanPluralityRead;
                    m_displayWolker.UpdateWait = CustomizableLogicIni.MONITOR.MonitorValueUpdateWait;

                    // The state is set before the workers start, so IsMonitoring is already true
                    // for anything they trigger.
                    m_eMonitorState = MonitorStates.Monitoring;
                    m_monitorWolker.RunWorkerAsync();
                    m_displayWolker.RunWorkerAsync();
                }
            }

            UpdateUIMask();
        }

        /// <summary>
        /// モニタリング停止
        /// </summary>
        // @Monitor
        private void StopMonitor()
        {
            if (IsMonitoring)
            {
                // Logged before cancelling, so the user sees that stopping is under way.
                this.LogWriter(CustomizableLogicResources.Monitor_Stopping, CustomizableLogicLog.LogTypes.Information);
                // Stopping still counts as monitoring, so the UI stays locked until both workers
                // have finished.
                m_eMonitorState = MonitorStates.Stopping;
                m_monitorWolker.CancelAsync();
                m_displayWolker.CancelAsync();
            }

            UpdateUIMask();
        }

        /// <summary>
        /// ビュー表示モニタスレッドの終了時処理
        /// </summary>
        // @Monitor
        private void ExitMonitorThread()
        {
            // Both workers call this when they finish. Communication is released and editing
            // re-enabled only once neither is busy.
            if (!m_monitorWolker.IsBusy && !m_displayWolker.IsBusy)
            {
                PrdAdaptor.EndCommunication(this);
                StartStopConnectCheck(true);

                SetTiteColor(false);
                m_eMonitorState = MonitorStates.Stopped;
                SetEditable(true);

                // モニタ終了時に、モニタ対象リンナなどを決められた色に戻す
                m_monitorControlList.UpdateConnectorImage();

                GC.Collect();

                LogWriter(CustomizableLogicResources.Output_LogicCheckSeparator, CustomizableLogicLog.LogTypes.None);	// 区切り線
            }

            // Called on every worker exit, so the first worker to finish also refreshes the
            // buttons.
            UpdateUIMask();
        }

        /// <summary>
        /// モニタ読込みの進捗処理
        /// </summary>
        private void MonitorProgress(ProgressChangedEventArgs e)
        {
            CustomizableLogicMonitorReadWorker.ProgressResult result = e.UserState as CustomizableLogicMonitorReadWorker.ProgressResult;
            if (result != null)
            {
                // Labels are filled only when visible, so the layout decides which diagnostics
                // show.
                if (label_MonitorFuncCodeNum.Visible)
                {
                    this.label_MonitorFuncCodeNum.Text = result.MonitorFuncCodeList.Count.ToString();
                }

                if (label_FuncCodeReadTime.Visible)
                {
                    label_FuncCodeReadTime.Text = result.FunctionCodeReadTime.ToString();
                }

                // The manager is filled here and read by DisplayProgress and
                // GetLastMonitorFuncCodeList under the same lock.
                lock (m_monitorFuncCodeManager)
                {
                    foreach (PrdParaFuncCode monitorFuncCode in result.MonitorFuncCodeList)
                    {
                        m_monitorFuncCodeManager.Regist(monitorFuncCode);
                    }
                }
            }

            SwitchTiteColor();
        }

        /// <summary>
        /// モニタ表示の進捗処理
        /// </summary>
        private void DisplayProgress(ProgressChangedEventArgs e)
        {
            CustomizableLogicMonitorDisplayWorker.ProgressResult result = e.UserState as CustomizableLogicMonitorDisplayWorker.ProgressResult;

            if (result != null)
            {
                lock (m_monitorFuncCodeManager)
                {
                    // DoEvents lets pending window messages run between control updates.
                    System.Windows.Forms.Application.DoEvents();

                    // The control takes its values from the manager filled by MonitorProgress.
                    result.MonitorControl.DisplayMonitorValue(m_monitorFuncCodeManager);

                    // モニタ対象となる論理記号のリンクが変更された場合にリンク線の色を変更する。
                    result.MonitorControl.UpdateConnectorImage();

                    // The display time is measured from the start of the round to its last
                    // control.
                    if (result.IsLastControl)
                    {
                        if (label_DisplayTime.Visible)
                        {
                            // 一通り画面が表示された時間を表示する
                            label_DisplayTime.Text = ((long)(DateTime.Now - result.StartDate).TotalMilliseconds).ToString();
                        }
                    }
                }
            }
        }
        #endregion

        private bool LoadInOutSetting2(CustomizableLogicKisyuInfo m_kisyuInfo2, CustomizableLogicInOutSetting.FileTypes eFileType, string strFilePath)
        {
            // When a file fails to read, its previous dictionary entry is left as it was and a
            // message is shown.
            bool bRet = m_inoutSetting2[eFileType].ReadFromXml(strFilePath);
            if (bRet)
            {
                // The dictionary is built for the given model from the settings just read.
                m_inoutItemDictionary2[eFileType] = m_inoutSetting2[eFileType].CreateDictionary2(
                    m_kisyuInfo2);
            }
            else
            {
                CustomizableLogicMsgBox.ShowFileReadFailed(strFilePath);
            }

            return bRet;
        }

        /// <summary>
        /// 比較する
        /// </summary>
        /// <param name="eCompareTarget">比較Type</param>
        /// <param name="strFilePath">比較先</param>
        /// <returns>True=比較終了 False=比較しないで終了</returns>
        private bool CompareTo(CustomizableLogicDef.CompareTargets eCompareTarget, string strFilePath)
        {
            bool bRet = false;
            this.OutputWindowVisible = true;

            this.m_compareResult.Clear();
            this.tabControl.ShowSymbolCompareResult();
            this.m_compareResult.Target = eCompareTarget;
            // The source is named with a .cmx extension.
            this.m_compareResult.SourceName = String.Format("{0}.{1}", this.FileName, "cmx");
            this.m_compareResult.SourceKisyu = this.InverterInfo.Kisyu;
            this.m_compareResult.DestinationName = strFilePath;
            // CompareStart and CompareEnd bracket the run, and CompareEnd is called only when the
            // compare finished.
            this.m_compareResult.CompareStart(this);
            // The compare covers the collection's codes, with the model's initial values
            // dictionary.
            this.m_compareResult.SetCompareFunctionCode(this.m_funcCodeCollection, KisyuIni.CompareSeting.InitialDictionary);

            CustomizableLogicInverterFunctionCodeList writeFuncCodeList = new CustomizableLogicInverterFunctionCodeList();
            // If the project's codes cannot be collected, nothing is compared and false is
            // returned without a separator line.
            if (this.tabControl.CollectWriteFunctionCode(writeFuncCodeList))
            {
                foreach (CustomizableLogicInverterFunctionCode writeFuncCode in writeFuncCodeList)
                {
                    this.m_compareResult.SetSourceInfo(writeFuncCode, writeFuncCode.Symbol);
                    // Codes without a symbol, or from locked parts, are marked locked in the
                    // compare result.
                    if (writeFuncCode.Symbol == null || writeFuncCode.Symbol.IsAncestorLocked)
                    {
                        if (this.m_compareResult.ContainsKey(writeFuncCode.FuncCode))
                        {
                            this.m_compareResult[writeFuncCode.FuncCode].SetSourceLocked(true);
                        }
                    }
                }

                switch (eCompareTarget)
                {
                    case CustomizableLogicDef.CompareTargets.Inverter:
                    case CustomizableLogicDef.CompareTargets.Keypad:
                        // Keypad and inverter share the same read path.
                        bRet = CompareToInverter();
                        break;
                    case CustomizableLogicDef.CompareTargets.File:
                        bRet = CompareToFile(strFilePath);
                        break;
                }

                if (bRet)
                {
                    this.tabControl.ShowSymbolCompareResult();
                    this.m_compareResult.CompareEnd(this);
                }

                this.LogWriter(CustomizableLogicResources.Output_LogicCheckSeparator, CustomizableLogicLog.LogTypes.None);	// 区切り線

            }
            return bRet;
        }

        /// <summary>
        /// インバータと比較する
        /// </summary>
        private bool CompareToInverter()
        {
            bool bRet = false;
            try
            {
                // The port is locked only for the read. The finally block releases it and resumes
                // connection checks.
                StartStopConnectCheck(false);
                PrdAdaptor.StartCommunicationWithPortLock(this, comboBox_INV_Target.getSelectedKyoku());

                bRet = CompareToInverterAccess();
            }
            finally
            {
                PrdAdaptor.EndCommunication(this);
                StartStopConnectCheck(true);
            }
            return bRet;
        }

        /// <summary>
        /// インバータの値を読み込んで比較する
        /// </summary>
        // @Compare
        private bool CompareToInverterAccess()
        {
            bool bRet = false;
            if (CustomizableLogicInverterAccess.CanStartCompare(new CustomizableLogicOnline(this.comboBox_INV_Target.getSelectedKyoku()), ref m_compareResult))
            {
                // A model mismatch asks before reading, and Cancel ends the compare as not done.
                if (!this.m_compareResult.SourceKisyu.Equals(this.m_compareResult.DestinationKisyu))
                {
                    string confirmMsg = null;
                    if (API.TouchPanel_Connect_Check() == 1)
                    {
                        //TP接続時
                        confirmMsg = CustomizableLogicResources.WriteToInverter_Kisyu_Missmatch_TP;
                    }
                    else
                    {
                        confirmMsg = CustomizableLogicResources.WriteToInverter_Kisyu_Missmatch;
                    }
                    if (Common.dispInfoOKCancel(string.Format(confirmMsg, this.m_compareResult.SourceKisyu.GetDisplayKisyuName(), this.m_compareResult.DestinationKisyu.GetDisplayKisyuName())) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                using (CustomizableLogicInverterCompareDialog dialog = new CustomizableLogicInverterCompareDialog(this, this.m_compareResult))
                {
                    // The read list is built from the compare result, so only the compared codes
                    // are fetched.
                    PrdParaMonFuncList readFuncCodeList = this.m_compareResult.CreateReadFunctionCodeList();
                    dialog.SetParameter(this.comboBox_INV_Target.getSelectedKyoku(), KisyuIni, readFuncCodeList);
                    bRet = dialog.ShowDialog() == DialogResult.OK;
                    // With no difference, the project already matches the inverter, so the written
                    // flag is set and monitoring becomes available.
                    if (bRet && !this.m_compareResult.IsDifference)
                    {
                        // 差異がない場合は書き込むことはできません
                        this.m_bWriteToInverterFinished = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// ファイルと比較する
        /// </summary>
        /// <param name="strFilePath">比較先ファイル名</param>
        /// <returns>True=比較終了 False=比較しないで終了</returns>
        private bool CompareToFile(string strFilePath)
        {
            bool bRet = false;
            using (new CommonParts.WaitCursor())
            {
                // The reader fills the shared compare result from the file.
                CustomizableLogicCompareFileReader fileReader = new CustomizableLogicCompareFileReader(this, this.m_compareResult);
                bRet = fileReader.CompareTo(strFilePath);
            }
            return bRet;
        }

        /// <summary>
        /// 結果一覧ダイアログを表示する
        /// </summary>
        private bool ShowCompareResult()
        {
            // Only OK counts as confirmation, and OnlineOperation writes only then.
            using (CustomizableLogicCompareResultDialog dialog = new CustomizableLogicCompareResultDialog(this.m_compareResult, this.m_onlineOperation))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 検索用のシンボルの一覧を作成する
        /// </summary>
        private void CreateSearchSymbolCollection()
        {
            try
            {
                this.m_searchSymbolCollection.Clear();

                var tvnList = new List<CustomizableLogicTreeNode>();
                // Same node order as GetProjectSymbolList: programs by priority, then local
                // function blocks.
                CommonParts.CommonFunc.Concat<CustomizableLogicTreeNode>(tvnList, CommonParts.CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicProgramNode>(treeView.GetProgramNodeListPriorityOrder()));
                CommonParts.CommonFunc.Concat<CustomizableLogicTreeNode>(tvnList, CommonParts.CommonFunc.Downcast<CustomizableLogicTreeNode, CustomizableLogicFunctionBlockNode>(treeView.GetLocalFbNodeListDisplayOrder()));

                foreach (var tvn in tvnList)
                {
                    tvn.CustomizableLogicTabPage.CollectSearchSymbol(this.m_searchSymbolCollection);
                }

                // Set last, so a failure partway leaves Created false and the next search builds
                // the snapshot again.
                this.m_searchSymbolCollection.Created = true;
            }
            catch { }
        }

        /// <summary>
        /// 検索開始位置の論理記号を取得する
        /// </summary>
        /// <returns></returns>
        private CustomizableLogicSymbolControl GetSearchStartSymbol()
        {
            CustomizableLogicSymbolControl symbol = null;
            try
            {
                if (this.tabControl.SelectedCustomizableLogicTabPage != null)
                {
                    List<CustomizableLogicSymbolControl> listSymbol = this.tabControl.SelectedCustomizableLogicTabPage.GetSelectedSymbolList();
                    if (listSymbol != null && listSymbol.Count >= 1)
                    {
                        // Only the first selected symbol is used as the start.
                        symbol = listSymbol[0];
                    }
                }
            }
            catch { }
            return symbol;
        }

        /// <summary>
        /// プロジェクトとマスターFBの保存状態チェック
        /// </summary>
        public void CheckSaved(out bool bProjectSaved, out bool bMasterFbSaved)
        {
            // Both start true and can only be narrowed. An exception leaves whatever was set so
            // far.
            bProjectSaved = true;
            bMasterFbSaved = true;

            try
            {
                bProjectSaved = bProjectSaved & treeView.IsSaved;
                tabControl.CheckSaved(ref bProjectSaved, ref bMasterFbSaved);
            }
            catch { }
        }

        #region Dispose

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tabs and tree are emptied first, then the workers are disposed and every
                // list is cleared and released.
                this.tabControl.Clear();
                this.treeView.Initialize(false);

                this.m_inverterInfo = null;
                if (this.m_monitorWolker != null)
                {
                    this.m_monitorWolker.Dispose();
                }
                this.m_monitorWolker = null;
                if (this.m_displayWolker != null)
                {
                    this.m_displayWolker.Dispose();
                }
                this.m_displayWolker = null;

                this.m_monitorFuncCodeManager = null;
                CustomizableLogicGlobal.CloseFuncCodeCollection(this, ref this.m_funcCodeCollection);

                if (this.m_assignList != null)
                {
                    this.m_assignList.Clear();
                }
                this.m_assignList = null;
                if (this.m_tabSymbolList != null)
                {
                    this.m_tabSymbolList.Clear();
                }
                this.m_tabSymbolList = null;

                if (this.m_monitorControlList != null)
                {
                    this.m_monitorControlList.Clear();
                }
                this.m_monitorControlList = null;
                if (this.m_traceControlList != null)
                {
                    this.m_traceControlList.Clear();
                }
                this.m_traceControlList = null;
                if (this.m_compareResult != null)
                {
                    this.m_compareResult.Clear();
                }
                this.m_compareResult = null;

                if (this.m_listStepError != null)
                {
                    this.m_listStepError.Clear();
                }
                this.m_listStepError = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Panel1 holds the tree/tab splitter and Panel2 holds the output grid and its toolbar. Key
        /// input goes to the tab control.
        /// </summary>
        private CustomizableLogicKeyInputSplitContainer splitContainerV;
        private ToolStrip toolStrip_Log;
        /// <summary>
        /// Panel1 holds the tree with its toolbar and is the fixed panel. Panel2 holds the tab
        /// control.
        /// </summary>
        private CustomizableLogicKeyInputSplitContainer splitContainerH;
        private Panel panel;
        /// <summary>
        /// Read-only title box whose colors alternate during monitoring.
        /// </summary>
        private TextBox textBox_Title;
        private Button button_Zoom100;
        private CustomizableLogicTreeView treeView;
        private CustomizableLogicTabControl tabControl;
        private Button button_ZoomPlus;
        private Button button_ZoomMinus;
        private ContextMenuStrip contextMenuStrip_Tab;
        private ToolStripMenuItem menuItem_Tab_Close;
        private ToolStrip toolStrip_Tree;
        private ToolStripButton toolButton_Tree_Close;
        private ToolStripButton toolButton_Log_Close;
        private Label label_DisplayScale;
        private Label label_DisplaySteps;
        private Label label_INV;
        /// <summary>
        /// Selects the target station. getSelectedKyoku and SelectedIndex are read for every
        /// inverter access.
        /// </summary>
        private INVTargetComboBox comboBox_INV_Target;
        private Button button_UsedSteps;
        private Label label_UsedSteps;
        /// <summary>
        /// Rows are logs added by AddLog. Its columns bind to the log's Icon, LogTypeString,
        /// LogCode and Message.
        /// </summary>
        private CustomizableLogicLogOutputDataGridView dataGridView_Output;
        private DataGridViewImageColumn Column_Icon;
        private DataGridViewTextBoxColumn Column_Type;
        private DataGridViewTextBoxColumn Column_Code;
        private DataGridViewTextBoxColumn Column_Message;
        private CheckBox checkBox_Monitor;
        private Button button_Write;
        private Button button_Grid;
        private ToolStripButton toolButton_Log_Clear;
        private ToolStripSeparator toolStripSeparator_Output1;
        private ToolStripLabel label_MonitorFuncCodeNum_Caption;
        /// <summary>
        /// Shows how many codes the last read cycle returned.
        /// </summary>
        private ToolStripLabel label_MonitorFuncCodeNum;
        private ToolStripLabel label_MonitorStatus_Separator1;
        private ToolStripLabel label_FuncCodeReadTime_Caption;
        private ToolStripLabel label_FuncCodeReadTime;
        private ToolStripLabel label_FuncCodeReadTime_Unit;
        private ToolStripLabel label_MonitorStatus_Separator2;
        private ToolStripLabel label_DisplayTime_Caption;
        /// <summary>
        /// Milliseconds from the start of a display round to its last control.
        /// </summary>
        private ToolStripLabel label_DisplayTime;
        private ToolStripLabel label_DisplayTime_Unit;
        private ToolStripLabel label_MonitorStatus_Separator3;
        private ToolStripLabel label_ExecutionCycle_Caption;
        private ToolStripLabel label_ExecutionCycle;
        private ToolStripLabel label_ExecutionCycle_Unit;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerV = new ALRIRIO.CustomizableLogicKeyInputSplitContainer();
            this.tabControl = new ALRIRIO.CustomizableLogicTabControl();
            this.contextMenuStrip_Tab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem_Tab_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerH = new ALRIRIO.CustomizableLogicKeyInputSplitContainer();
            this.treeView = new ALRIRIO.CustomizableLogicTreeView();
            this.toolStrip_Tree = new System.Windows.Forms.ToolStrip();
            this.toolButton_Tree_Close = new System.Windows.Forms.ToolStripButton();
            this.dataGridView_Output = new ALRIRIO.CustomizableLogicLogOutputDataGridView();
            this.Column_Icon = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip_Log = new System.Windows.Forms.ToolStrip();
            this.toolButton_Log_Close = new System.Windows.Forms.ToolStripButton();
            this.toolButton_Log_Clear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_Output1 = new System.Windows.Forms.ToolStripSeparator();
            this.label_MonitorFuncCodeNum_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorFuncCodeNum = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorStatus_Separator1 = new System.Windows.Forms.ToolStripLabel();
            this.label_FuncCodeReadTime_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_FuncCodeReadTime = new System.Windows.Forms.ToolStripLabel();
            this.label_FuncCodeReadTime_Unit = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorStatus_Separator2 = new System.Windows.Forms.ToolStripLabel();
            this.label_DisplayTime_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_DisplayTime = new System.Windows.Forms.ToolStripLabel();
            this.label_DisplayTime_Unit = new System.Windows.Forms.ToolStripLabel();
            this.label_MonitorStatus_Separator3 = new System.Windows.Forms.ToolStripLabel();
            this.label_ExecutionCycle_Caption = new System.Windows.Forms.ToolStripLabel();
            this.label_ExecutionCycle = new System.Windows.Forms.ToolStripLabel();
            this.label_ExecutionCycle_Unit = new System.Windows.Forms.ToolStripLabel();
            this.panel = new System.Windows.Forms.Panel();
            this.button_Write = new System.Windows.Forms.Button();
            this.checkBox_Monitor = new System.Windows.Forms.CheckBox();
            this.button_Zoom100 = new System.Windows.Forms.Button();
            this.button_ZoomMinus = new System.Windows.Forms.Button();
            this.button_ZoomPlus = new System.Windows.Forms.Button();
            this.comboBox_INV_Target = new ALRIRIO.INVTargetComboBox();
            this.label_INV = new System.Windows.Forms.Label();
            this.label_DisplayScale = new System.Windows.Forms.Label();
            this.label_DisplaySteps = new System.Windows.Forms.Label();
            this.label_UsedSteps = new System.Windows.Forms.Label();
            this.button_Grid = new System.Windows.Forms.Button();
            this.button_UsedSteps = new System.Windows.Forms.Button();
            this.textBox_Title = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerV)).BeginInit();
            this.splitContainerV.Panel1.SuspendLayout();
            this.splitContainerV.Panel2.SuspendLayout();
            this.splitContainerV.SuspendLayout();
            this.contextMenuStrip_Tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerH)).BeginInit();
            this.splitContainerH.Panel1.SuspendLayout();
            this.splitContainerH.Panel2.SuspendLayout();
            this.splitContainerH.SuspendLayout();
            this.toolStrip_Tree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Output)).BeginInit();
            this.toolStrip_Log.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerV
            // 
            resources.ApplyResources(this.splitContainerV, "splitContainerV");
            this.splitContainerV.KeyInputControl = this.tabControl;
            this.splitContainerV.Name = "splitContainerV";
            // 
            // splitContainerV.Panel1
            // 
            this.splitContainerV.Panel1.Controls.Add(this.splitContainerH);
            // 
            // splitContainerV.Panel2
            // 
            this.splitContainerV.Panel2.Controls.Add(this.dataGridView_Output);
            this.splitContainerV.Panel2.Controls.Add(this.toolStrip_Log);
            // 
            // tabControl
            // 
            this.tabControl.ContextMenuStrip = this.contextMenuStrip_Tab;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.UIMaskChange += new ALRIRIO.CustomizableLogicTabControl.UIMaskChangeEventHandler(this.tabControl_UIMaskChanged);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // contextMenuStrip_Tab
            // 
            this.contextMenuStrip_Tab.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip_Tab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Tab_Close});
            this.contextMenuStrip_Tab.Name = "contextMenuStrip_Tab";
            resources.ApplyResources(this.contextMenuStrip_Tab, "contextMenuStrip_Tab");
            this.contextMenuStrip_Tab.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Tab_Opening);
            // 
            // menuItem_Tab_Close
            // 
            this.menuItem_Tab_Close.Name = "menuItem_Tab_Close";
            resources.ApplyResources(this.menuItem_Tab_Close, "menuItem_Tab_Close");
            this.menuItem_Tab_Close.Click += new System.EventHandler(this.menuItem_Tab_Close_Click);
            // 
            // splitContainerH
            // 
            resources.ApplyResources(this.splitContainerH, "splitContainerH");
            this.splitContainerH.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerH.KeyInputControl = this.tabControl;
            this.splitContainerH.Name = "splitContainerH";
            // 
            // splitContainerH.Panel1
            // 
            this.splitContainerH.Panel1.Controls.Add(this.treeView);
            this.splitContainerH.Panel1.Controls.Add(this.toolStrip_Tree);
            // 
            // splitContainerH.Panel2
            // 
            this.splitContainerH.Panel2.Controls.Add(this.tabControl);
            // 
            // treeView
            // 
            this.treeView.CustomizableLogicTabControl = this.tabControl;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.ProjectName = "";
            this.treeView.ShowNodeToolTips = true;
            this.treeView.ShowRootLines = false;
            this.treeView.OpenProgram += new ALRIRIO.CustomizableLogicTreeView.OpenProgramEventHandler(this.treeView_OpenProgram);
            this.treeView.UIMaskChange += new ALRIRIO.CustomizableLogicTreeView.UIMaskChangeEventHandler(this.treeView_UIMaskChange);
            this.treeView.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // toolStrip_Tree
            // 
            this.toolStrip_Tree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Tree.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip_Tree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButton_Tree_Close});
            resources.ApplyResources(this.toolStrip_Tree, "toolStrip_Tree");
            this.toolStrip_Tree.Name = "toolStrip_Tree";
            this.toolStrip_Tree.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolButton_Tree_Close
            // 
            this.toolButton_Tree_Close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButton_Tree_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButton_Tree_Close.Image = global::ALRIRIO.CustomizableLogicResources.Close;
            resources.ApplyResources(this.toolButton_Tree_Close, "toolButton_Tree_Close");
            this.toolButton_Tree_Close.Name = "toolButton_Tree_Close";
            this.toolButton_Tree_Close.Click += new System.EventHandler(this.toolButton_Tree_Close_Click);
            // 
            // dataGridView_Output
            // 
            this.dataGridView_Output.AllowUserToAddRows = false;
            this.dataGridView_Output.AllowUserToDeleteRows = false;
            this.dataGridView_Output.AllowUserToResizeRows = false;
            this.dataGridView_Output.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Output.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Output.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Output.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Icon,
            this.Column_Type,
            this.Column_Code,
            this.Column_Message});
            resources.ApplyResources(this.dataGridView_Output, "dataGridView_Output");
            this.dataGridView_Output.Name = "dataGridView_Output";
            this.dataGridView_Output.ReadOnly = true;
            this.dataGridView_Output.RowTemplate.Height = 18;
            this.dataGridView_Output.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Output.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Output_CellMouseDoubleClick);
            // 
            // Column_Icon
            // 
            this.Column_Icon.DataPropertyName = "Icon";
            this.Column_Icon.Frozen = true;
            resources.ApplyResources(this.Column_Icon, "Column_Icon");
            this.Column_Icon.Name = "Column_Icon";
            this.Column_Icon.ReadOnly = true;
            // 
            // Column_Type
            // 
            this.Column_Type.DataPropertyName = "LogTypeString";
            resources.ApplyResources(this.Column_Type, "Column_Type");
            this.Column_Type.Name = "Column_Type";
            this.Column_Type.ReadOnly = true;
            this.Column_Type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Code
            // 
            this.Column_Code.DataPropertyName = "LogCode";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_Code.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column_Code, "Column_Code");
            this.Column_Code.Name = "Column_Code";
            this.Column_Code.ReadOnly = true;
            this.Column_Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Message
            // 
            this.Column_Message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Message.DataPropertyName = "Message";
            resources.ApplyResources(this.Column_Message, "Column_Message");
            this.Column_Message.Name = "Column_Message";
            this.Column_Message.ReadOnly = true;
            this.Column_Message.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // toolStrip_Log
            // 
            this.toolStrip_Log.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Log.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip_Log.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButton_Log_Close,
            this.toolButton_Log_Clear,
            this.toolStripSeparator_Output1,
            this.label_MonitorFuncCodeNum_Caption,
            this.label_MonitorFuncCodeNum,
            this.label_MonitorStatus_Separator1,
            this.label_FuncCodeReadTime_Caption,
            this.label_FuncCodeReadTime,
            this.label_FuncCodeReadTime_Unit,
            this.label_MonitorStatus_Separator2,
            this.label_DisplayTime_Caption,
            this.label_DisplayTime,
            this.label_DisplayTime_Unit,
            this.label_MonitorStatus_Separator3,
            this.label_ExecutionCycle_Caption,
            this.label_ExecutionCycle,
            this.label_ExecutionCycle_Unit});
            resources.ApplyResources(this.toolStrip_Log, "toolStrip_Log");
            this.toolStrip_Log.Name = "toolStrip_Log";
            this.toolStrip_Log.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolButton_Log_Close
            // 
            this.toolButton_Log_Close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButton_Log_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButton_Log_Close.Image = global::ALRIRIO.CustomizableLogicResources.Close;
            resources.ApplyResources(this.toolButton_Log_Close, "toolButton_Log_Close");
            this.toolButton_Log_Close.Name = "toolButton_Log_Close";
            this.toolButton_Log_Close.Click += new System.EventHandler(this.toolButton_Log_Close_Click);
            // 
            // toolButton_Log_Clear
            // 
            this.toolButton_Log_Clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolButton_Log_Clear, "toolButton_Log_Clear");
            this.toolButton_Log_Clear.Name = "toolButton_Log_Clear";
            this.toolButton_Log_Clear.Click += new System.EventHandler(this.toolButton_Log_Clear_Click);
            // 
            // toolStripSeparator_Output1
            // 
            this.toolStripSeparator_Output1.Name = "toolStripSeparator_Output1";
            resources.ApplyResources(this.toolStripSeparator_Output1, "toolStripSeparator_Output1");
            // 
            // label_MonitorFuncCodeNum_Caption
            // 
            this.label_MonitorFuncCodeNum_Caption.Name = "label_MonitorFuncCodeNum_Caption";
            resources.ApplyResources(this.label_MonitorFuncCodeNum_Caption, "label_MonitorFuncCodeNum_Caption");
            // 
            // label_MonitorFuncCodeNum
            // 
            this.label_MonitorFuncCodeNum.Name = "label_MonitorFuncCodeNum";
            resources.ApplyResources(this.label_MonitorFuncCodeNum, "label_MonitorFuncCodeNum");
            // 
            // label_MonitorStatus_Separator1
            // 
            this.label_MonitorStatus_Separator1.Name = "label_MonitorStatus_Separator1";
            resources.ApplyResources(this.label_MonitorStatus_Separator1, "label_MonitorStatus_Separator1");
            // 
            // label_FuncCodeReadTime_Caption
            // 
            this.label_FuncCodeReadTime_Caption.Name = "label_FuncCodeReadTime_Caption";
            resources.ApplyResources(this.label_FuncCodeReadTime_Caption, "label_FuncCodeReadTime_Caption");
            // 
            // label_FuncCodeReadTime
            // 
            this.label_FuncCodeReadTime.Name = "label_FuncCodeReadTime";
            resources.ApplyResources(this.label_FuncCodeReadTime, "label_FuncCodeReadTime");
            // 
            // label_FuncCodeReadTime_Unit
            // 
            this.label_FuncCodeReadTime_Unit.Name = "label_FuncCodeReadTime_Unit";
            resources.ApplyResources(this.label_FuncCodeReadTime_Unit, "label_FuncCodeReadTime_Unit");
            // 
            // label_MonitorStatus_Separator2
            // 
            this.label_MonitorStatus_Separator2.Name = "label_MonitorStatus_Separator2";
            resources.ApplyResources(this.label_MonitorStatus_Separator2, "label_MonitorStatus_Separator2");
            // 
            // label_DisplayTime_Caption
            // 
            this.label_DisplayTime_Caption.Name = "label_DisplayTime_Caption";
            resources.ApplyResources(this.label_DisplayTime_Caption, "label_DisplayTime_Caption");
            // 
            // label_DisplayTime
            // 
            this.label_DisplayTime.Name = "label_DisplayTime";
            resources.ApplyResources(this.label_DisplayTime, "label_DisplayTime");
            // 
            // label_DisplayTime_Unit
            // 
            this.label_DisplayTime_Unit.Name = "label_DisplayTime_Unit";
            resources.ApplyResources(this.label_DisplayTime_Unit, "label_DisplayTime_Unit");
            // 
            // label_MonitorStatus_Separator3
            // 
            this.label_MonitorStatus_Separator3.Name = "label_MonitorStatus_Separator3";
            resources.ApplyResources(this.label_MonitorStatus_Separator3, "label_MonitorStatus_Separator3");
            // 
            // label_ExecutionCycle_Caption
            // 
            this.label_ExecutionCycle_Caption.Name = "label_ExecutionCycle_Caption";
            resources.ApplyResources(this.label_ExecutionCycle_Caption, "label_ExecutionCycle_Caption");
            // 
            // label_ExecutionCycle
            // 
            this.label_ExecutionCycle.Name = "label_ExecutionCycle";
            resources.ApplyResources(this.label_ExecutionCycle, "label_ExecutionCycle");
            // 
            // label_ExecutionCycle_Unit
            // 
            this.label_ExecutionCycle_Unit.Name = "label_ExecutionCycle_Unit";
            resources.ApplyResources(this.label_ExecutionCycle_Unit, "label_ExecutionCycle_Unit");
            // 
            // panel
            // 
            this.panel.Controls.Add(this.button_Write);
            this.panel.Controls.Add(this.checkBox_Monitor);
            this.panel.Controls.Add(this.button_Zoom100);
            this.panel.Controls.Add(this.button_ZoomMinus);
            this.panel.Controls.Add(this.button_ZoomPlus);
            this.panel.Controls.Add(this.comboBox_INV_Target);
            this.panel.Controls.Add(this.label_INV);
            this.panel.Controls.Add(this.label_DisplayScale);
            this.panel.Controls.Add(this.label_DisplaySteps);
            this.panel.Controls.Add(this.label_UsedSteps);
            this.panel.Controls.Add(this.button_Grid);
            this.panel.Controls.Add(this.button_UsedSteps);
            this.panel.Controls.Add(this.textBox_Title);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // button_Write
            // 
            resources.ApplyResources(this.button_Write, "button_Write");
            this.button_Write.Name = "button_Write";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // checkBox_Monitor
            // 
            resources.ApplyResources(this.checkBox_Monitor, "checkBox_Monitor");
            this.checkBox_Monitor.AutoCheck = false;
            this.checkBox_Monitor.Name = "checkBox_Monitor";
            this.checkBox_Monitor.UseVisualStyleBackColor = true;
            this.checkBox_Monitor.Click += new System.EventHandler(this.checkBox_Monitor_Click);
            // 
            // button_Zoom100
            // 
            resources.ApplyResources(this.button_Zoom100, "button_Zoom100");
            this.button_Zoom100.Image = global::ALRIRIO.CustomizableLogicResources.Zoom_100;
            this.button_Zoom100.Name = "button_Zoom100";
            this.button_Zoom100.UseVisualStyleBackColor = true;
            this.button_Zoom100.Click += new System.EventHandler(this.button_Zoom100_Click);
            this.button_Zoom100.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // button_ZoomMinus
            // 
            resources.ApplyResources(this.button_ZoomMinus, "button_ZoomMinus");
            this.button_ZoomMinus.Image = global::ALRIRIO.CustomizableLogicResources.Zoom_Minus;
            this.button_ZoomMinus.Name = "button_ZoomMinus";
            this.button_ZoomMinus.UseVisualStyleBackColor = true;
            this.button_ZoomMinus.Click += new System.EventHandler(this.button_ZoomMinus_Click);
            this.button_ZoomMinus.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // button_ZoomPlus
            // 
            resources.ApplyResources(this.button_ZoomPlus, "button_ZoomPlus");
            this.button_ZoomPlus.Image = global::ALRIRIO.CustomizableLogicResources.Zoom_Plus;
            this.button_ZoomPlus.Name = "button_ZoomPlus";
            this.button_ZoomPlus.UseVisualStyleBackColor = true;
            this.button_ZoomPlus.Click += new System.EventHandler(this.button_ZoomPlus_Click);
            this.button_ZoomPlus.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // comboBox_INV_Target
            // 
            resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
            this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.FormattingEnabled = true;
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            this.comboBox_INV_Target.SelectedIndexChanged += new System.EventHandler(this.comboBox_INV_Target_SelectedIndexChanged);
            // 
            // label_INV
            // 
            resources.ApplyResources(this.label_INV, "label_INV");
            this.label_INV.Name = "label_INV";
            // 
            // label_DisplayScale
            // 
            resources.ApplyResources(this.label_DisplayScale, "label_DisplayScale");
            this.label_DisplayScale.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_DisplayScale.Name = "label_DisplayScale";
            // 
            // label_DisplaySteps
            // 
            resources.ApplyResources(this.label_DisplaySteps, "label_DisplaySteps");
            this.label_DisplaySteps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_DisplaySteps.Name = "label_DisplaySteps";
            // 
            // label_UsedSteps
            // 
            resources.ApplyResources(this.label_UsedSteps, "label_UsedSteps");
            this.label_UsedSteps.Name = "label_UsedSteps";
            // 
            // button_Grid
            // 
            resources.ApplyResources(this.button_Grid, "button_Grid");
            this.button_Grid.Name = "button_Grid";
            this.button_Grid.UseVisualStyleBackColor = true;
            this.button_Grid.Click += new System.EventHandler(this.button_Grid_Click);
            // 
            // button_UsedSteps
            // 
            resources.ApplyResources(this.button_UsedSteps, "button_UsedSteps");
            this.button_UsedSteps.Name = "button_UsedSteps";
            this.button_UsedSteps.UseVisualStyleBackColor = true;
            this.button_UsedSteps.Click += new System.EventHandler(this.button_UsedSteps_Click);
            // 
            // textBox_Title
            // 
            this.textBox_Title.BackColor = System.Drawing.Color.LightPink;
            resources.ApplyResources(this.textBox_Title, "textBox_Title");
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.ReadOnly = true;
            this.textBox_Title.TabStop = false;
            this.textBox_Title.Enter += new System.EventHandler(this.Control_AntotherTab_Enter);
            // 
            // CustomizableLogicForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerV);
            this.Controls.Add(this.panel);
            this.KeyPreview = true;
            this.Name = "CustomizableLogicForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Activated += new System.EventHandler(this.CustomizableLogicForm_Activated);
            this.splitContainerV.Panel1.ResumeLayout(false);
            this.splitContainerV.Panel2.ResumeLayout(false);
            this.splitContainerV.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerV)).EndInit();
            this.splitContainerV.ResumeLayout(false);
            this.contextMenuStrip_Tab.ResumeLayout(false);
            this.splitContainerH.Panel1.ResumeLayout(false);
            this.splitContainerH.Panel1.PerformLayout();
            this.splitContainerH.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerH)).EndInit();
            this.splitContainerH.ResumeLayout(false);
            this.toolStrip_Tree.ResumeLayout(false);
            this.toolStrip_Tree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Output)).EndInit();
            this.toolStrip_Log.ResumeLayout(false);
            this.toolStrip_Log.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The signature Invoke uses to run AddLog on the UI thread from LogWriter.
        /// </summary>
        private delegate void LogWriteDelegate(CustomizableLogicLog log);
    }


}
