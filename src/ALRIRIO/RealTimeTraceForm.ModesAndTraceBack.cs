using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using AxGRPVGLDRLib;
using ALRIRIO.Class;
using ALRIRIO.FormSource;

namespace ALRIRIO
{
    /// <summary>
    /// リアルタイム／ヒストリカル／トレースバックトレースフォームクラス
    /// RTM　：リアルタイムトレースの時
    /// HIM　：ヒストリカルトレースの時
    /// TBM　：トレースバックトレースの時
    /// </summary>
    public partial class RealTimeTraceForm : System.Windows.Forms.Form
    {
        private string _traceType = Properties.Resources.Str_Tracetype;                   // Trace type
        private string _traceTypeRealTime = Properties.Resources.Str_RealTimeTrace;       // Real-time trace
        private string _traceTypeHistorical = Properties.Resources.Str_HistoricalTrace;   // Historical trace
        private string _traceTypeTraceBack = Properties.Resources.Str_Traceback;          // Trace back
        private string _fileName = Properties.Resources.Str_Filename;                     // File Name       
        private string _InvModel = Properties.Resources.Str_Invmodel;                     // Inv. model
        private string _printTime = Properties.Resources.Str_Printtime;                   // Print time
        private string _startTime = Properties.Resources.Str_StartTime;                   // Start time
        private string _triggerTime = Properties.Resources.Str_TriggerTime;               // Trigger Time
        private string _alarmTime = Properties.Resources.Str_Alarmtime;                   // Alarm time
        private string _samplingTime = "[" + Properties.Resources.Str_sampling + "]";     // [Sampling]
        private string _timePerDiv = Properties.Resources.Str_Timeperdiv;                // Time per div
        private string _channel = Properties.Resources.Str_Channel;                       // Channel
        private string _filter = Properties.Resources.Str_Filter;                         // Filter
        private string _triggerCondition = Properties.Resources.Str_Triggercondition;      // Trigger condition
        private string _orAnd = Properties.Resources.Str_Orand;                           // or/and
        private string _lineColor = Properties.Resources.Str_Linecolor;                   // Line color   
        private string _monitorName = Properties.Resources.Str_Monitorname;             // Monitor name
        private string _cursorA = Properties.Resources.Str_CursorA;                       // Cursor A
        private string _cursorB = Properties.Resources.Str_CursorB;                       // Cursor B
        private string _cursorAB = Properties.Resources.Str_CursorAB;                     // Cursor A-B
        private string _invNo = Properties.Resources.Str_Inv_No;                          // Inv. No.     
        private string _comment = "[" + Properties.Resources.Str_Comment + "]";           // [Comments]

        private int SPLITTER_MAX_WIDTH = 313;                               //  Change Line Width Minimum

        /// <summary>
        /// Floor of 4 analog channels. A historical file reporting 2 analog channels still yields 4
        /// here, so loops and dialogs always cover at least 4 slots.
        /// </summary>
        public int ANALOG_CH_INI_MAX
        {
            get
            {
                if (nAnalog_Ch_Ini_Max < 4)
                {
                    return 4;
                }
                else
                {
                    return nAnalog_Ch_Ini_Max;
                }
            }
        }
        /// <summary>
        /// Floor of 8 digital channels. A file reporting fewer still yields 8.
        /// </summary>
        public int DIGITAL_CH_INI_MAX
        {
            get
            {
                if (nDigital_Ch_Ini_Max < 8)
                {
                    return 8;
                }
                else
                {
                    return nDigital_Ch_Ini_Max;
                }
            }
        }

        private string[] data = new string[38];                                 //  Trace data 7+31 
        private string[] analogName = new string[8];                            //  Analog Name
        private string[] digitalName = new string[16];                          //  Digital Name
        private string[] uname = new string[4];                                 //  Unit Name
        private bool NameDispFlg = true;                                        //  Continue in format selection flag

        private string saveFilePath = "";                                       //  Save folder path

        public bool GetTraceRunning() { return isTracing; }                     // Check whether the trace is running

        private bool isDrawSave = true;                                             // Re-output save flag (if = true, overwrite)
        private uint nSaveCount = 1;                                              //  Save Count 1/10
        private byte[] InvData = new byte[26];                                  //  Read INV Setting Data
        private byte[] saveInvData = new byte[26];                              //  Write INV Setting Data
        private LoaderKisyuIni m_XloaderIni = new LoaderKisyuIni();             //  Loader.kisyu file Information
        private bool bSaveEnable = true;                                        //  Specified model save presence flag

        private GRP_DEST dest = GRP_DEST.NOTHING;
        private GRP_CURSOR cursl = GRP_CURSOR.NOTHING;
        private int nOldX = -1;
        private string[] DIV_SETTING = new string[] { "1ms", "5ms", "10ms", "20ms", "50ms", "100ms", "200ms", "500ms", "1s", "2s", "5s", "10s", "20s", "30s", "1min", "5min", "10min" };

        private RealTimeTraceForm() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mode">RTM/HIM/TBM</param>
        /// <param name="bOnline">true:online, false:offline</param>
        /// <param name="frmMain">Mainform</param>
        /// <param name="filePath">File path</param>
        public RealTimeTraceForm(TRACE_MODE mode, bool bOnline, MainForm frmMain, string filePath, int nConnectType, int nUSBConTarget)
        {
            // traceBackInfo is built for the current inverter before the form controls exist.
            traceBackInfo = new TbmTraceInfo(FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv);

            bOnlineMode = bOnline;
            // An empty or null path means a new trace. In that case the wave settings dialog is
            // shown at the end of the constructor.
            isFileOpen = !string.IsNullOrEmpty(filePath);
            sFilePath = filePath;

            InitializeComponent();

            this.MdiParent = frmMain;

            richTextBox_fileinfo.Validating += richTextComment_Validating;

            // Initialize the initial value 
            traceMode = mode;

            if (bOnlineMode)
            {
                // When connecting, process it.
                API.Loader_Com_StateReady();
                FormSource.ConnectionForm.stConnectedSetData_View connectdialogdata = new FormSource.ConnectionForm.stConnectedSetData_View();
                API.Loader_Com_ConectSetSet(ref connectdialogdata);
            }

            // The buffering-model flag changes how the document loads the model's XML.
            bool bb = Common.IsBufferingModel(FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv);

            // Create object after Loading model's XML
            doc = new RtmDoc((TraceMode)traceMode, FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv,
                isFileOpen, bb);

            // Get Information for use.
            rtm = doc.getRtmWaveInfo();

            // Historical traces take their channel counts from the dat file. Other modes start at
            // 4 analog and 8 digital.
            if (mode == TRACE_MODE.HIM)
            {
                // In the case of historical tracing, it is set by dat file
                nAnalog_Ch_Ini_Max = doc.Access.TraceCommand.NumberOfAnalog;
                nDigital_Ch_Ini_Max = doc.Access.TraceCommand.NumberOfDigital;
            }
            else
            {
                nAnalog_Ch_Ini_Max = 4;
                nDigital_Ch_Ini_Max = 8;
            }
            switch (mode)
            {
                case TRACE_MODE.RTM:
                    InitRealTraceMode();
                    NameDispFlg = true;
                    break;
                case TRACE_MODE.HIM:
                    InitHistricalTraceMode();
                    NameDispFlg = true;
                    break;
                case TRACE_MODE.TBM:
                    InitTraceBackMode(nConnectType, nUSBConTarget);
                    // In TBM, channel names stay hidden until waveforms are read
                    // (button_ReadTraceBackWaveInf_Click sets this to true).
                    NameDispFlg = false;
                    break;
            }
            //Form size 
            this.Width = DEFAULT_WIDTH;
            this.Height = DEFAULT_HEIGHT;

            //Initialize graph control
            InitializeGraph();

            //Initialize 
            InitGraphTub();

            //Initialize the monitor tab
            InitMonitorTub();

            //Initialize CHView tab
            InitCHViewTab();

            //トレース構造体の取得
            gstDigitalData = doc.Access.DigitalData;
            gstSTraceTbl = doc.Access.Data;

            //Initialize command structure
            m_stTraceComandPrm = doc.Access.TraceCommand;

            //Graph Control Initialization
            adaptor = new GraphAdaptor(axGrpVGLdr1, doc.getRtmWaveInfo(), traceMode);

            InitData();

            SetSampling_Labe();

            //Get the connection information
            connect = new ConnectInfo();          

            //Get connection model type
            connect_type = connect.getConnectType();

            //Control becomes operable
            adaptor.Set(this, false);
                       
            // Cancelling the dialog ends the constructor here, before the timer and enable flags
            // below are set.
            if (!isFileOpen)
            {
                //Initialize the dialog to make it a cancel state
                bool bSave = true;

                //Measure level wave setting dialog
                VGX_RTM_Dialog.Dialog_WaveDetailsSetting dlg = new VGX_RTM_Dialog.Dialog_WaveDetailsSetting(rtm
                , setting, isTracing, traceMode, false,
                ANALOG_CH_INI_MAX, DIGITAL_CH_INI_MAX, ref bSave, this);

                //Return if canceled
                if (bSave == false)
                {
                    return;
                }
                dlg.ShowDialog();
                if (!dlg.isOKClosed())
                {
                    return;
                }
                //Detailed waveform setting information check
                dlg.SaveRtmInfo();
                // as after the Details button: the document, the graph and the tabs take the
                // channels chosen
                this.doc.setRtmWaveInfo((TraceMode)traceMode, this.rtm);
                this.adaptor.Set(this, false);
                this.OnUpdate(this, null);
            }
            // The timer is enabled and then stopped right away, so it only ticks once Start is
            // called, at a 50 ms interval.
            timer_RTM.Interval = 50;
            this.timer_RTM.Enabled = true;
            this.timer_RTM.Stop();

            // The menu entries for starting another trace are turned off while this form exists.
            FormSource.MainForm.SettingFile.MainSetting.Default.RealTraceEnable = false;
            FormSource.MainForm.SettingFile.MainSetting.Default.HistTraceEnable = false;
            FormSource.MainForm.SettingFile.MainSetting.Default.TraceBackEnable = false;
        }

        #region Initialization related

        /// <summary>
        /// Format setup
        /// </summary>
        private void InitRealTraceMode()
        {
            this.Text = Properties.Resources.Str_RealTimeTrace;
            this.Icon = Properties.Resources.idr_real;
            // The bank tab is used only in TBM. It is disposed and nulled in the other modes.
            this.tabPage_Bank.Dispose();
            this.tabPage_Bank = null;

            titleColor = Color.Yellow;
            this.textBox_Title.BackColor = this.titleColor;//yellow
            this.textBox_Title.Text = "Real-time Trace";

            if (IsExistCustomTraceFile())
                this.button_Import.Visible = true;
            else
                this.button_Import.Visible = false;

            UpdateStartStopButton();
        }

        /// <summary>
        /// Format setup
        /// </summary>
        private void InitHistricalTraceMode()
        {
            this.Text = Properties.Resources.Str_HistoricalTrace;
            this.Icon = Properties.Resources.idr_hist;
            this.tabPage_Bank.Dispose();
            this.tabPage_Bank = null;

            titleColor = Color.Lime;
            this.textBox_Title.BackColor = this.titleColor;  //lime
            this.textBox_Title.Text = "Historical Trace";

            UpdateStartStopButton();
            this.button_ReLoad.Enabled = true;
            this.button_Import.Visible = false;
        }

        /// <summary>
        /// Format setup
        /// </summary>
        /// <param name="nConnectType"></param>
        /// <param name="nUSBConTarget"></param>
        private void InitTraceBackMode(int nConnectType, int nUSBConTarget)
        {
            this.Text = Properties.Resources.Str_Traceback;
            this.Icon = Properties.Resources.idr_back;
            // Trace back has no file information tab.
            this.tabPage_FileInfo.Dispose();
            this.tabPage_FileInfo = null;
            this.tabControl_Setting.SelectedTab = this.tabPage_Bank;
            this.comboBox_Bank.Items.Clear();

            titleColor = Color.Cyan;
            this.textBox_Title.BackColor = this.titleColor;  //cyan
            this.textBox_Title.Text = "Trace back";

            // Reading waveforms stays off until a bank has been selected and read successfully
            // (see comboBox_Bank_SelectedIndexChanged).
            this.button_ReadTraceBackWaveInfo.Enabled = false;

            // Bank selection and update are offered only for connect type 1 with USB target 0, 3
            // or 4. Any other connection leaves the bank controls disabled.
            if (nConnectType == 1 && (nUSBConTarget == 3 || nUSBConTarget == 4 || nUSBConTarget == 0))
            {
                this.comboBox_Bank.Enabled = true;
                this.button_TraceBackUpdate.Enabled = true;
            }
            else
            {
                this.comboBox_Bank.Enabled = false;
                this.button_TraceBackUpdate.Enabled = false;
            }

            // Deleting is enabled only after a bank has been read successfully.
            this.button_TraceBackDelete.Enabled = false;
            m_AlarmCode = new AlarmCodeXml();
            m_AlarmCode.SetKisyuAlarmFile(doc.TraceKisyuCode);

            //StartStop Button
            groupBox_Start_Stop.Enabled = false;
            //Import button
            button_Import.Visible = false;
        }
        #endregion

        #region TBM related method

        /// <summary>
        /// Read the settings of the selected trace back bank
        /// </summary>
        /// <param name="index">Bank index</param>
        private bool ReadBankFuncCode(int index)
        {
            bool bRet = false;
            this.listView1.Items.Clear();
            string[] txtInfo = doc.GetTraceBackBankSetting(FormSource.MainForm.SettingFile.MainSetting.Default.Language);

            //Fault reject is not possible at initial
            adaptor.setflg = false;

            //Read Bank Information, Results Determination
            int bankNo = 0;
            // The bank number is read from the item text with its "No." prefix removed, not from
            // the combo index. If parsing fails, bankNo stays 0.
            int.TryParse(comboBox_Bank.SelectedItem.ToString().Replace("No.", ""), out bankNo);
            int result = doc.ReadTraceBackBankInfo(bankNo, (TraceMode)traceMode);
            if (result == (int)WRING.WRING_NOWARNING)
            {

                // The bank holds three alarm codes. Each one is turned into its display text
                // through the model's alarm code file, which is loaded in InitTraceBackMode.
                for (int i = 0; i < 3; ++i)
                {
                    byte alarmCodeNo = doc.GetAlarmCodeNo((byte)i);   //For Alarm Code when I98                                     

                    AlarmCodeXml.ErrorCode aErrorCode = m_AlarmCode.GetErrorCode(alarmCodeNo);

                    doc.SetAlarmCodeStr((byte)i, aErrorCode.Display);
                }

                //Read Bank Channel Name, Unit Name
                string[] unitBankName = doc.GetTraceBackUnitName();

                // uname has 4 slots, so the unit name list from the bank must not hold more than 4
                // entries.
                for (int i = 0; i < unitBankName.Length; ++i)
                {
                    this.uname[i] = unitBankName[i];

                    //Fixed here instead of monitor tab
                    this.rtm.m_stRtmWaveInf.astAnalogCh[i].szUnitName = unitBankName[i];
                }

                //Read Func Code
                string[] txtBankValue = doc.GetTraceBackBankData(FormSource.MainForm.SettingFile.MainSetting.Default.Language);
                // data has 38 slots (7 + 31). The bank setting list must not be longer, and
                // txtBankValue needs at least as many entries as txtInfo.
                for (int i = 0; i < txtInfo.Length; ++i)
                {
                    ListViewItem item = new ListViewItem(new string[] { txtInfo[i], txtBankValue[i] });
                    this.listView1.Items.Add(item);
                    this.data[i] = txtBankValue[i];
                }

                bRet = true;
            }
            else
            {
                // On a failed read, every setting row shows "---", so the list keeps its shape and
                // data holds no values left over from an earlier bank.
                for (int i = 0; i < txtInfo.Length; ++i)
                {
                    ListViewItem item = new ListViewItem(new string[] { txtInfo[i], "---" });
                    this.listView1.Items.Add(item);
                    this.data[i] = "---";
                }
                DispErrorReadTraceBackBankInfo(result);
                bRet = false;
            }

            //In case of success
            if (bRet)
            {
                // Retrieving the report time for trace back information is done after the reading of the bank data from file
                this.rtm.m_stRtmWaveInf.Triggertime = doc.GetLastReadAlarmDateTime();
                string[] wname = doc.GetTraceBackAchFuncCodeName();
                for (int i = 0; i < wname.Length; ++i)
                    this.rtm.m_stRtmWaveInf.astAnalogCh[i].szWaveName = wname[i] + "#";

                wname = doc.GetTraceBackDchFuncCodeName();
                for (int i = 0; i < wname.Length; ++i)
                    this.rtm.m_stRtmWaveInf.astDigitalCh[i].szWaveName = wname[i] + "#";

                byte[] a_func = doc.GetTraceBackAchbyFunc();
                for (int i = 0; i < a_func.Length; ++i)
                    this.rtm.m_stRtmWaveInf.astAnalogCh[i].byFunc = a_func[i];

                float[] a_lpf = doc.GetTraceBackAchfLpf();
                for (int i = 0; i < a_lpf.Length; ++i)
                    this.rtm.m_stRtmWaveInf.astAnalogCh[i].fLpf = a_lpf[i];

                byte[] d_trg = doc.GetTraceBackDchbyTrgEdge();
                for (int i = 0; i < d_trg.Length; ++i)
                {
                    this.rtm.m_stRtmWaveInf.astDigitalCh[i].byTrgEdge = d_trg[i];
                    // An edge value of 0 means the channel takes no part in the trigger. Any other
                    // edge value turns its trigger flag on.
                    if (d_trg[i] == 0)
                        this.rtm.m_stRtmWaveInf.astDigitalCh[i].bTrgFlg = 0;
                    else
                        this.rtm.m_stRtmWaveInf.astDigitalCh[i].bTrgFlg = 1;
                }

                this.rtm.m_stRtmWaveInf.nSamplingTime = doc.GetTraceBackSamplingTime();

                Int16[] a_DateFomat = doc.GetTraceBackDataFormat();
                for (int i = 0; i < a_DateFomat.Length; ++i)
                    this.rtm.m_stRtmWaveInf.astAnalogCh[i].nDataFomat = a_DateFomat[i];

                Int16[] a_Sign = doc.GetTraceBackSign();
                for (int i = 0; i < a_Sign.Length; ++i)
                    this.rtm.m_stRtmWaveInf.astAnalogCh[i].nSign = a_Sign[i];

                // Set the number of channels again
                int num = 0;
                // In TBM the channel maxima are always 4 analog and 8 digital (set in the
                // constructor), so only those slots are checked. The counts below are the number
                // of enabled channels, not the maxima.
                for (int i = 0; i < ANALOG_CH_INI_MAX; ++i)
                {
                    if (doc.IsEnableAnalogCh((byte)i))
                    {
                        this.rtm.getAnalogWaveInf(i).bDispFlg = 1;
                        num++;
                    }
                    else
                        this.rtm.getAnalogWaveInf(i).bDispFlg = 0;
                }
                // The count is at most 4 in this mode, so the cast to short cannot overflow.
                this.rtm.m_stRtmWaveInf.nNumOfAnalogCh = (short)num;

                num = 0;
                for (int i = 0; i < DIGITAL_CH_INI_MAX; ++i)
                {
                    if (doc.IsEnableDigitalCh((byte)i))
                    {
                        this.rtm.getDigitalWaveInf(i).bDispFlg = 1;
                        num++;
                    }
                    else
                        this.rtm.getDigitalWaveInf(i).bDispFlg = 0;
                }
                this.rtm.m_stRtmWaveInf.nNumOfDigitalCh = (short)num;
            }
            return bRet;
        }

        /// <summary>
        /// Error display when acquisition of trace back bank information fails
        /// </summary>
        /// <param name="errorCode">Error code received when bank data is failed to be read</param>
        private void DispErrorReadTraceBackBankInfo(int errorCode)
        {
            switch (errorCode)
            {
                default:
                    break;
                case (int)WRING.WRING_TBM_BANK_NOTHING: //Acquisition failed
                    Common.dispWarning(Properties.Resources.WarnMsg_TraceBankErr);
                    break;
                case (int)WRING.WRING_NOT_CONNECTION_INV://INV not connected
                    Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                    break;
                case (int)WRING.WRING_NOT_SELECT://Bank not selected
                    Common.dispWarning(Properties.Resources.WarnMsg_NotSelectBank);
                    break;
                case (int)WRING.WRING_TBM_BANKFUNCCODE:
                    Common.dispWarning(Properties.Resources.WarnMsg_TraceBankFuncErr);
                    break;
            }
        }


        /// <summary>
        /// [Acquisition of Trace Back waveform information] button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ReadTraceBackWaveInf_Click(object sender, EventArgs e)
        {
            // Names are shown once waveforms are loaded, unlike when only the bank settings are
            // read.
            NameDispFlg = true;
            Cursor.Current = Cursors.WaitCursor;
            Application.UseWaitCursor = true;

            // Reset the position on X and Cursor
            ResetGraphScroll();
            ResetCursolScroll();

            // if needed, clear data in the graph control
            if (gstSTraceTbl.Count > 0)
            {
                // clear data in the graph control
                doc.Access.ClearGraphData();
                axGrpVGLdr1.FuncGrpErase(0);

                // Redraw graph control
                axGrpVGLdr1.FuncGrpDraw(0);
                OnUpdate(this, null);
                this.axGrpVGLdr1.Refresh();

            }

            isSaved = false;
            m_nNumOfData = 0;
            m_bGraphFirstFlg = false;

            doc.SetTraceBackAchNameConversionFormula();

            //Control becomes operable
            adaptor.Set(this, true);
            OnUpdateViewTub();

            int bank_index = 0;
            // As in ReadBankFuncCode, the bank number comes from the item text.
            int.TryParse(comboBox_Bank.SelectedItem.ToString().Replace("No.", ""), out bank_index);

            if (doc.Start((TraceMode)traceMode, bank_index) == (int)WRING.WRING_NOWARNING)
            {
                //Make the tab of settings unavailable
                tabControl_Setting.Enabled = false;
                //Make the save button inactive
                this.button_Save.Enabled = false;
                this.button_Copy.Enabled = false;
                this.button_RtmDetailInfo.Enabled = false;
                //Start retrieving trace data
                this.timer_RTM.Start();
            }
            else
            {
                // Reset the cursor
                Cursor.Current = Cursors.Default;
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// [Acquisition of bank data] button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_FuncCodeInfo_Click(object sender, EventArgs e)
        {
            MainForm frmMain = this.MdiParent as MainForm;

            if (frmMain == null)
            {
                Common.dispError(Properties.Resources.WarnMsg_ForcedEnding);
                return;
            }

            // I / F communication check stops (for exclusive control)
            frmMain.StopConnectionCheck();

            // INV connection ，Connect station number
            int invNo = this.rtm.getAnalogWaveInf(0).nInvNo;

            try
            {
                // The selected bank's place, counted from 0 (No.1 is 0), is written to K74 before
                // the function codes are read, so the read applies to that bank. The number comes
                // from the item text as elsewhere, since the list skips banks that were deleted.
                int bankNo = 0;
                int.TryParse(comboBox_Bank.SelectedItem.ToString().Replace("No.", ""), out bankNo);
                PrdAdaptor.WriteFuncCode((Int16)invNo, "K74", (UInt16)(bankNo - 1));

            }
            catch (Exception)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                frmMain.StartConnectionCheck();
                return;
            }

            // Connection INV number、Connect station number conversion
            CONNECTINF inf = new ConnectInfo().getConnectInfo(invNo);

            // Unconnected check
            if (inf.index - 1 < 0)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_NotConnectINV);
                frmMain.StartConnectionCheck();
                return;
            }

            // getConnectInfo gives a 1-based index, and the form creator takes a 0-based one.
            frmMain.CreateFuncCodeFormByInverterRead(inf.index - 1, true, false);

            // I / F communication reopening
            frmMain.StartConnectionCheck();
        }

        /// <summary>
        /// [Trace back update] button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_TraceBackUpdate_Click(object sender, EventArgs e)
        {
            // Clear data if there is data in the graph control
            if (gstSTraceTbl.Count > 0)
            {
                // Existing graph data is cleared only after the user confirms. Cancelling leaves
                // everything as it was.
                if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_TraceClearConfirmation)
                        == DialogResult.OK)
                {
                    // Reset the position on X and Cursor
                    ResetGraphScroll();
                    ResetCursolScroll();

                    doc.Access.ClearGraphData();
                    axGrpVGLdr1.FuncGrpErase(0);

                    // Redraw graph control
                    axGrpVGLdr1.FuncGrpDraw(0);
                    OnUpdate(this, null);
                    this.axGrpVGLdr1.Refresh();
                }
                else
                {
                    return;
                }
            }

            // The graph and monitor tab are reset before the bank list is read again.
            NameDispFlg = false;
            isDrawView = false;
            initRealTimeTraceGraph();
            OnUpdateMonitorTub();
            UpdateTraceBackData();
        }

        /// <summary>
        /// Show the trace back bank information in the list
        /// </summary>
        /// <param name="data">Bank data</param>
        private bool ReadBank(string[] data)
        {
            this.listView1.Items.Clear();
            string[] txtInfo = doc.GetTraceBackBankSetting(FormSource.MainForm.SettingFile.MainSetting.Default.Language);

            string[] bank = doc.GetTraceBackBankInfo(txtInfo, data, FormSource.MainForm.SettingFile.MainSetting.Default.Language);

            for (int i = 0; i < txtInfo.Length; ++i)
            {
                ListViewItem item = new ListViewItem(new string[] { txtInfo[i], bank[i] });
                this.listView1.Items.Add(item);
            }
            return true;
        }

        /// <summary>
        ///Update Trace Back Data
        /// </summary>
        private void UpdateTraceBackData()
        {
            Cursor.Current = Cursors.WaitCursor;

            this.listView1.Items.Clear();

            // Setting SelectedIndex to 0 after the list has been cleared raises
            // SelectedIndexChanged, which reads that bank and enables its buttons.
            if (GetComboBoxBankData() && comboBox_Bank.Items.Count != 0)
            {
                comboBox_Bank.SelectedIndex = 0;
            }
            else
            {
                // With no banks, the read and delete buttons are turned off because no selection
                // event will come.
                this.button_ReadTraceBackWaveInfo.Enabled = false;
                this.button_TraceBackDelete.Enabled = false;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        ///Obtain the combobox's Trace Back 
        /// </summary>
        /// <returns>combobox contains data or not</returns>
        private bool GetComboBoxBankData()
        {
            bool bRet = false;
            // The list is always rebuilt from the document, so deleted banks drop out.
            this.comboBox_Bank.Items.Clear();
            string[] bankData = doc.GetTraceBackFileNo();
            if (bankData.Length != 0)
            {
                for (int i = 0; i < bankData.Length; ++i)
                    this.comboBox_Bank.Items.Add(bankData[i]);

                bRet = true;
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }
        #endregion TBM related method

        #region TBM data processing related
        /// <summary>
        /// Acquisition of Trace Back 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Bank_SelectedIndexChanged(object sender, EventArgs e)
        {
            NameDispFlg = false;
            isDrawView = false;

            // Reset the position on X and Cursor
            ResetGraphScroll();
            ResetCursolScroll();

            // Clear data in the graph control
            doc.Access.ClearGraphData();
            axGrpVGLdr1.FuncGrpErase(0);

            // Redraw graph control
            axGrpVGLdr1.FuncGrpDraw(0);
            this.axGrpVGLdr1.Refresh();

            Cursor.Current = Cursors.WaitCursor;

            //Trace Back 
            bool success = ReadBankFuncCode(comboBox_Bank.SelectedIndex);
            InvInfo invInfo = doc.getSettingInfo().getInvInfoWithKisyu(FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv);
            // Waveforms can be read only when the trace back inverter type of the connected model
            // matches the document's type. Deleting still follows the read result alone.
            if (invInfo.m_kisyuInfo.byTraceBackInvType == doc.TraceBackInvType)
            {
                this.button_ReadTraceBackWaveInfo.Enabled = success;
            }
            else
            {
                this.button_ReadTraceBackWaveInfo.Enabled = false;
            }
            this.button_TraceBackDelete.Enabled = success;

            OnUpdateViewTub();

            Cursor.Current = Cursors.Default;
        }
        #endregion TBM data processing related

        #region Button press events

        //---------------------------------------
        // 以下Button
        //---------------------------------------

        private void button_TraceBackDelete_Click(object sender, EventArgs e)
        {
            byte num = 0;
            // The confirmation message shows the bank's display text.
            if (Common.dispInfoOKCancel(string.Format(Properties.Resources.Custom_ConfirmDelete, comboBox_Bank.SelectedItem.ToString())) == DialogResult.OK)
            {
                // Bank numbers are parsed as a byte. Text that fails to parse gives 0.
                byte.TryParse(comboBox_Bank.SelectedItem.ToString().Replace("No.", ""), out num);
                if (doc.DeleteTraceBackData(num) == (int)WRING.WRING_NOWARNING)
                {
                    // The graph, monitor tab and bank list are reset only after a successful
                    // delete. Otherwise the current view stays as it is.
                    initRealTimeTraceGraph();
                    NameDispFlg = false;
                    isDrawView = false;
                    // Reset the position on X and Cursor
                    ResetGraphScroll();
                    ResetCursolScroll();

                    // Clear data in the graph control
                    doc.Access.ClearGraphData();
                    axGrpVGLdr1.FuncGrpErase(0);

                    // Redraw graph control
                    axGrpVGLdr1.FuncGrpDraw(0);
                    this.axGrpVGLdr1.Refresh();
                    OnUpdateMonitorTub();
                    UpdateTraceBackData();

                }
            }
        }
        #endregion
        #region tab Print
        /// <summary>
        /// Works out the page count by walking every printed line in print order and starting a new
        /// page whenever the line budget runs out. It must follow the same order and per-page
        /// reservations as the page drawing code, or the preview page count will be off.
        /// </summary>
        private int GetMaxPage(PrintPageEventArgs e)
        {
            int countLine = _pagePerLine;
            int page = 1;
            int cntLoopFor = 0;
            //Form title Line::Title, FileName, InvModel, PrintTime, [Let] 5 Line
            cntLoopFor = 5;
            cntLoopFor += 1; //Space Line
            for (int i = 0; i < cntLoopFor; i++)
            {
                countLine -= 1;
                if (countLine <= 0)
                {
                    page += 1;
                    countLine = _pagePerLine;
                }
            }

            // Graph Line
            cntLoopFor = _graphLine;
            cntLoopFor += 1; //Space Line
            for (int i = 0; i < cntLoopFor; i++)
            {
                countLine -= 1;
                if (countLine <= 0)
                {
                    page += 1;
                    countLine = _pagePerLine;
                }
            }


            //Second Header Line
            cntLoopFor = 1;
            cntLoopFor += _validAnalogCh.Count + _validDigitalCh.Count;
            cntLoopFor += 1; //Space Line
            for (int i = 0; i < cntLoopFor; i++)
            {
                countLine -= 1;
                if (countLine <= 0)
                {
                    page += 1;
                    countLine = _pagePerLine;
                    // A page started in the middle of the channel list gives up one line to the
                    // repeated line-number row.
                    countLine -= 1; //line-number
                }
            }

            cntLoopFor = 1; //([Sampling]（Sampling *****) ....xx/div)，Last Space line
            for (int i = 0; i < cntLoopFor; i++)
            {
                countLine -= 1;
                if (countLine <= 0)
                {
                    page += 1;
                    countLine = _pagePerLine;
                }
            }

            // Graph Line
            cntLoopFor = _validAnalogCh.Count + _validDigitalCh.Count;
            cntLoopFor += 1; //Space Line
            for (int i = 0; i < cntLoopFor; i++)
            {
                countLine -= 1;
                if (countLine <= 0)
                {
                    page += 1;
                    countLine = _pagePerLine;
                    // This is the same reservation as for the channel list above.
                    countLine -= 1; //line-number
                }
            }
            // If the last step only opened a new page and used its reserved header line, that page
            // would hold nothing else, so it is not counted.
            if (countLine == _pagePerLine - 1) page -= 1;
            return page;
        }
        #endregion

        #region Events
        /// <summary>
        /// Mouse wheel operation event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintPreviewDialog_MouseWheel(object sender, MouseEventArgs e)
        {
            PrintPreviewDialog pdg = (PrintPreviewDialog)sender;
            // Each wheel notch gives a Delta of 120, and wheeling down gives a negative Delta. So
            // Delta -240 moves forward 2 pages, and Delta 120 moves back 1. Integer division turns
            // any partial notch (|Delta| < 120) into 0.
            Int32 v = e.Delta / -120;
            // Stepping back past the first page is not allowed. The move is dropped rather than
            // clamped to page 0.
            if (pdg.PrintPreviewControl.StartPage + v < 0)
            {
                v = 0;
            }
            pdg.PrintPreviewControl.StartPage = pdg.PrintPreviewControl.StartPage + v;
        }
        #endregion
    }
}
