/*
 * Modal dialog that edits how a trace is recorded: the target inverter, how channels are split
 * between analog and digital, per-channel details, sampling period, pre-trigger count, trigger
 * logic, and automatic trace and save options. The constructor fills it from the RtmWaveInfo, the
 * settings and the calling trace form. In TBM mode it decodes a 26-byte InvData block instead.
 * Channel-count radio handlers keep analogChCount, digitalChCount, the enabled channel tabs and
 * trigger availability in step. OK checks the triggers and the start time, then hides the form
 * with updated set, so the caller can still call chkRtmInfo, SaveRtmInfo and, for TBM, read the
 * block that SaveWaveDetailsInfo encoded.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;



using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.Properties;
using ALRIRIO.FormSource.MainForm.SettingFile;


namespace VGX_RTM_Dialog
{
    /// <summary>
    /// Two counts are kept for each channel kind. analogChCount and digitalChCount follow the radio
    /// buttons, and they are what SaveRtmInfo writes and what every enable loop checks against.
    /// AnaChCount and DigitalChCount only carry the value that Update_CHConstitutionTub decodes or
    /// reads before it checks the matching buttons.
    /// </summary>
    public class Dialog_WaveDetailsSetting : Form
    {
        /// <summary>
        /// Analog Tabページ情報
        /// </summary>
        private TabPage[] A_ChTab= null;

        /// <summary>
        /// Analogトレース設定部品
        /// </summary>
        private A_WaveDetailsSetting[] A_ChDetail= null;

        /// <summary>
        /// Analog ch設定数
        /// </summary>
        private short analogChCount =0;

        /// <summary>
        /// ラジオボタンで指定したAnalog ch数
        /// </summary>
        private short AnaChCount = 0;

        /// <summary>
        /// Analog Ch設定情報
        /// </summary>
        private CHSetting[] A_ChSetting;

        /// <summary>
        /// Digital Tabページ情報
        /// </summary>
        private TabPage[] D_ChTab = null;

        /// <summary>
        /// Digitalトレース設定部品
        /// </summary>
        private D_WaveDetailsSetting[] D_ChDetail = null;

        /// <summary>
        /// Digital ch設定数
        /// </summary>
        private short digitalChCount = 0;

        /// <summary>
        /// ラジオボタンで指定したDigital ch数
        /// </summary>
        private short DigitalChCount = 0;

        /// <summary>
        /// Digital Ch設定情報
        /// </summary>
        private CHSetting[] D_ChSetting;

        /// <summary>
        /// 自動トレース情報
        /// </summary>
        private AUTO_TRACEINF autoTrace;

        /// <summary>
        /// RTM ウェーブ情報
        /// </summary>
        private RtmWaveInfo rtm;

        /// <summary>
        /// 各設定情報
        /// </summary>
        private SettingInfo setting;
        
        /// <summary>
        /// トレーサ稼動モード
        /// </summary>
        private readonly ALRIRIO.RealTimeTraceForm.TRACE_MODE mode;
        

        /// <summary>
        /// 接続情報
        /// </summary>
        private ConnectInfo connect;

        /// <summary>
        /// false
        /// </summary>
        public const byte FALSE = 0;

        /// <summary>
        /// true
        /// </summary>
        public const byte TRUE = 1;

        /// <summary>
        /// 200msの際のサンプリング変更値
        /// </summary>
        private const int MAX_SAMPLING_INDEX_200ms = 8;
        /// <summary>
        /// いずれのサンプリング周期でも可能な値
        /// </summary>
        private const int MAX_SAMPLING_INDEX = 9;

        /// <summary>
        /// 記録装置情報が更新されたか
        /// </summary>
        private bool updated = false;

        /// <summary>
        /// ユーザにストップさせました
        /// </summary>
        public bool bStopflg = false;

        /// <summary>
        /// Number of analog channel tabs and detail controls created by InitTabPage. Every
        /// per-channel loop in the dialog runs to this bound, while the display-flag loops in
        /// SaveRtmInfo use the fixed ANALOG_CH_MAX instead.
        /// </summary>
        private int m_nAnalog_Ch_Max;
        /// <summary>
        /// Number of digital channel tabs and detail controls. It bounds every digital loop,
        /// including the edge encoding in SaveWaveDetailsInfo, while display flags use
        /// DIGITAL_CH_MAX.
        /// </summary>
        private int m_nDigital_Ch_Max;
        /// <summary>
        /// Comes from the constructor. When true, the sampling list is not trimmed to the model's
        /// minimum: the start index stays 0, which is the 1 ms row, so 1 ms through 200 ms are
        /// offered. Load also disables the inverter choice.
        /// </summary>
        bool isSaveFile;
        /// <summary>
        /// Becomes true at the end of Load and guards comboBox_InvSelect_SelectedIndexChanged.
        /// Selections made while the form is being built, or while that handler reselects the
        /// current inverter, therefore do not run the switch logic again.
        /// </summary>
        bool isLoaded = false;

        /// <summary> 最大アナログCh数 </summary>
        public const int ANALOG_CH_MAX = 4;
        /// <summary> 最大デジタルCh数 </summary>
        public const int DIGITAL_CH_MAX = 8;

        /// <summary>
        /// Set by SetOnlineMode. When true, switching inverter creates and reads a new ConnectInfo;
        /// otherwise the one built in the constructor is kept.
        /// </summary>
        private bool bOnline = false;

        /// <summary>
        /// Model names in the order the native list returned them. KisyuNameToIndex turns a name's
        /// position here into a model index. The field stays null when the list came back empty.
        /// </summary>
        private string[] m_InvNameList = null;

        /// <summary>
        /// The getConnectType value that makes the sampling minimum come from the model's RS485
        /// array instead of its USB array.
        /// </summary>
        private const int CONNECT_TARGET_RS485 = 0;

        /// <summary>
        /// トレースドキュメント
        /// </summary>
        private RtmDoc doc;

        /// <summary>
        /// トレース画面の設定情報
        /// </summary>
        private SettingInfo m_settingInfo;

        /// <summary>
        /// トレース画面の記録装置情報
        /// </summary>
        private RtmWaveInfo m_rtmWaveInf;

        /// <summary>
        /// 呼び出し元のトレース画面
        /// </summary>
        private ALRIRIO.RealTimeTraceForm Rtm;

        /// <summary>
        /// サンプリング周期
        /// </summary>
        public class SamplingTable
        {
            /// <summary>
            /// Private, so a row can only be created with all three values supplied.
            /// </summary>
            private SamplingTable() { }
            /// <summary>
            /// One row of the sampling table. Time is the period in milliseconds. DllIndex is the
            /// communication code, the same number SaveWaveDetailsInfo writes into byte 1 and
            /// GetSamplingMinimumIndex returns. FileIndex is the value stored as nSamplingIndex.
            /// </summary>
            public SamplingTable(double inTime, int inDllIndex, int inListIndex)
            { Time = inTime; DllIndex = inDllIndex; FileIndex = inListIndex; }

            public double Time { get; set; }
            public int DllIndex { get; set; }
            public int FileIndex { get; set; }
        }

        /// <summary>
        /// Communication codes by period. 0.5 ms has code 8, while 1 ms through 200 ms use 0 to 7
        /// in order; these match the codes SaveWaveDetailsInfo writes and SelectSamplingList reads
        /// back in TBM.
        /// </summary>
        private static readonly int SMPL_0_5_COMM_VALUE = 8;
        private static readonly int SMPL_001_COMM_VALUE = 0;
        private static readonly int SMPL_002_COMM_VALUE = 1;
        private static readonly int SMPL_005_COMM_VALUE = 2;
        private static readonly int SMPL_010_COMM_VALUE = 3;
        private static readonly int SMPL_020_COMM_VALUE = 4;
        private static readonly int SMPL_050_COMM_VALUE = 5;
        private static readonly int SMPL_100_COMM_VALUE = 6;
        private static readonly int SMPL_200_COMM_VALUE = 7;
        
        /// <summary>
        /// File index values rise with the period, from 2 for 0.5 ms to 11 for 200 ms. The table
        /// below lists its rows in ascending period order, which SetSamplingSettingList and both
        /// ListValueTo lookups depend on, because the first qualifying row wins.
        /// </summary>
        private static readonly int SMPL_0_5_FILE_VALUE = 2;
        private static readonly int SMPL_001_FILE_VALUE = 3;
        private static readonly int SMPL_002_FILE_VALUE = 4;
        private static readonly int SMPL_005_FILE_VALUE = 5;
        private static readonly int SMPL_010_FILE_VALUE = 6;
        private static readonly int SMPL_020_FILE_VALUE = 7;
        private static readonly int SMPL_030_FILE_VALUE = 8;
        private static readonly int SMPL_050_FILE_VALUE = 9;
        private static readonly int SMPL_100_FILE_VALUE = 10;
        private static readonly int SMPL_200_FILE_VALUE = 11;
        
        /// <summary>
        /// サンプリングのIndex対応表
        /// </summary>
        public static readonly List<SamplingTable> mArySamplingTable = new List<SamplingTable> {
                    new SamplingTable(  0.5,  SMPL_0_5_COMM_VALUE,  SMPL_0_5_FILE_VALUE)
                   ,new SamplingTable(  1.0,  SMPL_001_COMM_VALUE,  SMPL_001_FILE_VALUE)
                   ,new SamplingTable(  2.0,  SMPL_002_COMM_VALUE,  SMPL_002_FILE_VALUE)
                   ,new SamplingTable(  5.0,  SMPL_005_COMM_VALUE,  SMPL_005_FILE_VALUE)
                   ,new SamplingTable( 10.0,  SMPL_010_COMM_VALUE,  SMPL_010_FILE_VALUE)
                   ,new SamplingTable( 20.0,  SMPL_020_COMM_VALUE,  SMPL_020_FILE_VALUE)
                   ,new SamplingTable( 50.0,  SMPL_050_COMM_VALUE,  SMPL_050_FILE_VALUE)
                   ,new SamplingTable(100.0,  SMPL_100_COMM_VALUE,  SMPL_100_FILE_VALUE)
                   ,new SamplingTable(200.0,  SMPL_200_COMM_VALUE,  SMPL_200_FILE_VALUE)
                   };

        /// <summary>
        /// SAMPLING値のヒステリシス
        /// </summary>
        public static readonly Double SAMPLING_HYSTERESIS = 0.010;
        
        /// <summary>
        /// Result of GetTriggerStatus: no trigger on any active channel, triggers on one kind of
        /// channel only, or triggers on both analog and digital channels. button_OK_Click rejects
        /// the last case.
        /// </summary>
        private enum TRIG_STATE
        {
            TRIG_STATE_NONE,
            TRIG_STATE_OK,
            TRIG_STATE_DUPLICATE,
        }

        /// <summary>
        /// Fills the sampling, pre-trigger, trigger-logic, trace-mode and auto-trace controls from
        /// rtm and autoTrace, or from InvData in TBM. Both callers run it inside try blocks. Any
        /// exception here, such as a NumericUpDown value outside its range, stops it part way and
        /// leaves the remaining controls as they were.
        /// </summary>
        private void Update_EtcTub()
        {
            // Selection is skipped on an empty list. Otherwise the TBM branch of
            // SelectSamplingList would set an index that does not exist, which throws.
            if (comboBox_SmpTime1.Items.Count != 0) 
            { SelectSamplingList(rtm.m_stRtmWaveInf.nSamplingTime); }

            // The model and generation codes of analog channel 0 select the real-time trace
            // limits. When no limits exist for that pair, the general trace info supplies the
            // pre-trigger maximum instead.
            REALTIMEINF RealInfo0 = setting.getRealTimeTraceInfo(rtm.m_stRtmWaveInf.astAnalogCh[0].byKisyuCode, rtm.m_stRtmWaveInf.astAnalogCh[0].byGenerationCode);
            TRACEINF trc_info = setting.getTraceInfo();

            if (RealInfo0 != null)
            {
                // The real-time limit is a count, so the last valid pre-trigger position is the
                // count minus one; for example, 500 samples gives a maximum of 499.
                trackBar_PreTrg.Maximum = RealInfo0.nNumOfRealMaxPreTrigData - 1;
            }
            else
            {
                trackBar_PreTrg.Maximum = trc_info.nNumOfMaxPreTrgData;
            }
            // Kept equal to the track bar maximum because each control's ValueChanged handler
            // copies its value into the other. A larger numeric value would throw when it is
            // written to the track bar.
            numericUpDown_PreTrg.Maximum = trackBar_PreTrg.Maximum;

            // In TBM the setting groups are locked and the values come from the InvData block
            // rather than from rtm and autoTrace.
            if (rtm.Mode == TraceMode.TBM)
            {
                groupBox_TrgPos.Enabled = false;
                groupBox_TrgDetect.Enabled = false;
                groupBox_SpecialCommand.Enabled = false;
                groupBox_AutoTrace.Enabled = false;
                groupBox_AutoSave.Enabled = false;
                groupBox_SaveSize.Enabled = false;
                groupBox_TraceMode.Enabled = false;

                trackBar_PreTrg.Value = 0;
                checkBox_ExtraCmmand.Checked = false;
                checkBox_AutTrace.Checked = false;
                checkBox_AutoSave.Checked = false;
                checkBox_SaveFile.Checked = false;
                trackBar_PreTrg.Value = 400;

                //トリガ動作設定
                if ((InvData[0] & 0x04) != 0x04)
                {
                    // Bit 0x04 of byte 0 is the flag SaveWaveDetailsInfo sets when AND is chosen.
                    // A set bit shows AND and a clear bit shows OR.
                    this.radioButton_TrgOr.Checked = true;
                }
                else
                {
                    this.radioButton_TrgAnd.Checked = true;
                }

            }
            else
            {
                // A stored pre-trigger value outside the track bar's current range would throw
                // when assigned, so it falls back to 0. For example, a stored 600 with a maximum
                // of 499 shows as 0.
                if (rtm.m_stRtmWaveInf.nNumOfPreTrig > trackBar_PreTrg.Maximum ||
                   rtm.m_stRtmWaveInf.nNumOfPreTrig < trackBar_PreTrg.Minimum)
                {

                    trackBar_PreTrg.Value = 0;//デフォルト値が最大値を超えていた場合は 0
                }
                else
                {
                    trackBar_PreTrg.Value = (int)rtm.m_stRtmWaveInf.nNumOfPreTrig;
                }

                //トリガ検出方法
                if (rtm.m_stRtmWaveInf.byTrgCondition == 0)
                {

                    // byTrgCondition 0 means OR and any other value means AND; SaveRtmInfo writes
                    // only 0 or 1.
                    this.radioButton_TrgOr.Checked = true;

                }
                else//TRG_AND
                {
                    this.radioButton_TrgAnd.Checked = true;
                }

                //自動トレース
                if (autoTrace.bAuto != FALSE)
                {
                    // autoTrace flags are bytes compared with FALSE (0), so any non-zero value
                    // counts as on.
                    this.checkBox_AutTrace.Checked = true;

                }
                else
                {
                    this.checkBox_AutTrace.Checked = false;

                }

                //トレース方式
                if (rtm.m_stRtmWaveInf.nTraceMode == 1) //single
                {
                    // nTraceMode 1 is one-shot. SaveRtmInfo writes 1 for one-shot and 0 for
                    // continuous, and chkRtmInfo compares in the same terms.
                    this.radioButton_Oneshot.Checked = true;
                }
                else
                {
                    this.radioButton_Continuous.Checked = true;
                }

                //自動トレース開始時刻
                long localTime = autoTrace.tStartTime;
                // tStartTime counts seconds from the Unix epoch in UTC. For example, 3600 becomes
                // one hour past the epoch, which is then converted to local time for both pickers.
                DateTime dTime = new DateTime(1970, 1, 1);
                DateTime dLocalTime = dTime.AddSeconds(localTime).ToLocalTime();

                // Both pickers receive the same value. The date picker shows its date part and the
                // time picker its time part, and OK, chkRtmInfo and SaveRtmInfo recombine them the
                // same way.
                dateTimePicker_Time.Value = dLocalTime;
                dateTimePicker_Date.Value = dLocalTime;

                // Auto Save
                if (autoTrace.bSave == FALSE)
                {
                    this.checkBox_AutoSave.Checked = false;
                    
                }
                else
                {
                    this.checkBox_AutoSave.Checked = true;
                    
                }
                // Shown as stored. SaveRtmInfo replaces names that lack a known trace extension
                // with the mode's default name.
                this.textBox_fileName.Text = autoTrace.szSaveFile;

                // RTM hides the trace-mode group and disables the size limits. Other modes enable
                // trace mode and let the one-shot or continuous choice decide the save groups,
                // matching what the two radio handlers do.
                if (this.rtm.Mode == TraceMode.RTM)
                {
                    // Auto Save
                    this.groupBox_TraceMode.Visible = false;
                    groupBox_SaveSize.Enabled = false;
                    checkBox_SaveFile.Checked = false;
                }
                else
                {
                    this.groupBox_TraceMode.Enabled = true;
                    // Auto Save
                    if (radioButton_Oneshot.Checked)
                    {
                        groupBox_AutoSave.Enabled = false;
                        groupBox_SaveSize.Enabled = false;
                    }
                    else if (radioButton_Continuous.Checked)
                    {
                        groupBox_AutoSave.Enabled = true;
                        groupBox_SaveSize.Enabled = true;
                    }
                    // The per-file size is read-only and derived by integer division of the
                    // maximum data count by 8; for example, 16000 gives 2000. A result outside the
                    // control's range of 2 to 10000 throws.
                    numericUpDown_File1Size.Enabled = false;
                    if (RealInfo0 != null)
                    {
                        numericUpDown_File1Size.Value = (RealInfo0.nNumOfRealMaxData / 8);
                    }
                    else
                    {
                        numericUpDown_File1Size.Value = (trc_info.nNumOfMaxData / 8);
                    }


                    // The same rule applies to the total size: a stored value outside 1 to 10000
                    // throws when assigned.
                    numericUpDown_FileAllSize.Value = autoTrace.nSaveSizeAll;
                }

            }
        }

        /// <summary>
        /// dateTimePicker チェックボックス状態によるenable/disable設定処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The date and time pickers and their labels are usable only while automatic trace is
            // checked. The initial state comes from the designer and from Update_EtcTub.
            bool IsChecked = checkBox_AutTrace.Checked;

            dateTimePicker_Time_Label.Enabled = IsChecked;
            dateTimePicker_Date_Label.Enabled = IsChecked;
            dateTimePicker_Time.Enabled = IsChecked;
            dateTimePicker_Date.Enabled = IsChecked;
        }

        /// <summary>
        /// データ記録可否チェックボックス状態によるenable/disable設定処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void checkBox_AutoSave_CheckedChanged(object sender, EventArgs e)
        {
            // ファイル名
            this.label149.Enabled = this.checkBox_AutoSave.Checked;
            // The file name box, its browse button and the size label follow the auto-save check
            // box.
            this.textBox_fileName.Enabled = this.checkBox_AutoSave.Checked;
            this.button17.Enabled = this.checkBox_AutoSave.Checked;
            // サイズ
            this.label150.Enabled = this.checkBox_AutoSave.Checked;

        }

        /// <summary>
        /// データ記録可否チェックボックス状態によるenable/disable設定処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void checkBox_SaveFile_CheckedChanged(object sender, EventArgs e)
        {
            // ファイル名
            this.label204.Enabled = this.checkBox_SaveFile.Checked;
            // The total-size box and its labels follow this check box. The per-file size box stays
            // disabled either way once Update_EtcTub has run.
            this.label206.Enabled = this.checkBox_SaveFile.Checked;
            this.label205.Enabled = this.checkBox_SaveFile.Checked;
            this.numericUpDown_FileAllSize.Enabled = this.checkBox_SaveFile.Checked;
            this.label207.Enabled = this.checkBox_SaveFile.Checked;

        }

        /// <summary>
        /// Copies the track bar into the numeric box. The reverse handler writes back, but neither
        /// control raises ValueChanged when the value is unchanged, so the pair settles after one
        /// round.
        /// </summary>
        private void trackBar_PreTrg_ValueChanged(object sender, EventArgs e)
        {
            this.numericUpDown_PreTrg.Value = this.trackBar_PreTrg.Value;
        }

        private void numericUpDown_PreTrg_ValueChanged(object sender, EventArgs e)
        {
            // The value must lie inside the track bar's range. Update_EtcTub ensures this by
            // giving both controls the same maximum.
            this.trackBar_PreTrg.Value = (int)this.numericUpDown_PreTrg.Value;
        }

        private void button17_Click(object sender, EventArgs e)
        {
            // The filter is built as description and pattern pairs: the mode's own trace extension
            // first, then CSV. In HIM mode, for example, the result reads
            // description|*.HT2|description|*.CSV.
            SaveFileDialog sfd = new SaveFileDialog();
            String dsp_ext_kind = "";

            switch (mode)
            {
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM:
                    sfd.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_RTX_File + @"|*.RT2";
                    dsp_ext_kind = ALRIRIO.Properties.Resources.Str_RealTimeTrace;
                    break;
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM:
                    sfd.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_HTX_File + @"|*.HT2";
                    dsp_ext_kind = ALRIRIO.Properties.Resources.Str_HistoricalTrace;
                    break;
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM:
                    sfd.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_TBX_File + @"|*.TB2";
                    dsp_ext_kind = ALRIRIO.Properties.Resources.Str_Traceback;
                    break;
            }

            sfd.Filter += @"|" + dsp_ext_kind + ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_CSV_File + @"|*.CSV";
            // The dialog opens in the user's default document folder with the current text as the
            // proposed name. The shared FileOk handler checks the chosen path and can cancel the
            // OK.
            sfd.InitialDirectory = ALRIRIO.Common.GetUserDefaultDocument(""); 
            sfd.FileName = this.textBox_fileName.Text;
            sfd.FileOk += new CancelEventHandler(ALRIRIO.Common.IsSaveFilePathFileOkHandler);

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result replaces the name; Cancel leaves the text box as it was.
                this.textBox_fileName.Text = sfd.FileName;
            }

            sfd.Dispose();
            sfd = null;
        }

        private void radioButton_Oneshot_CheckedChanged(object sender, EventArgs e)
        {
            // One-shot turns off both the auto-save group and the size group.
            groupBox_AutoSave.Enabled = false;
            groupBox_SaveSize.Enabled = false;
        }

        private void radioButton_Continuous_CheckedChanged(object sender, EventArgs e)
        {
            // Continuous always enables auto-save, but enables the size settings only in HIM mode.
            groupBox_AutoSave.Enabled = true;
            if (rtm.Mode == TraceMode.HIM)
            {
                groupBox_SaveSize.Enabled = true;
            }
        }

        /// <summary>
        /// The 26-byte TBM parameter block. The constructor replaces it with the array the caller's
        /// trace form supplies, and it is then decoded there, in Update_CHConstitutionTub and in
        /// SelectSamplingList.
        /// </summary>
        private byte[] InvData = new byte[26];
        /// <summary>
        /// Rebuilt from the dialog by SaveWaveDetailsInfo. Get_bySendInvData hands out this array
        /// itself.
        /// </summary>
        private byte[] bySendInvData = new byte[26];

        /// <summary>
        /// Scratch space for SaveWaveDetailsInfo. Only bytes 6 to 9 are written, one per analog
        /// channel, before they are copied into the block in swapped pairs.
        /// </summary>
        private byte[] byBuf = new byte[26];

        /// <summary>
        /// 既定コンストラクター
        /// </summary>
        Dialog_WaveDetailsSetting()
        {
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="rtmInfo"></param>
        /// <param name="setinfo"></param>
        /// <param name="isTracing"></param>
        /// <param name="mode"></param>
        /// <param name="bSaveFile"></param>
        /// <param name="nAnalog_Ch_Max"></param>
        /// <param name="nDigital_Ch_Max"></param>
        /// <param name="bRet"></param>
        /// <param name="_mdoc"></param>
        public Dialog_WaveDetailsSetting(RtmWaveInfo rtmInfo, 
                                        SettingInfo setinfo,
                                        bool isTracing, 
                                        ALRIRIO.RealTimeTraceForm.TRACE_MODE mode, 
                                        bool bSaveFile, 
                                        int nAnalog_Ch_Max,                                        
                                        int nDigital_Ch_Max, 
                                        ref bool bRet, 
                                        ALRIRIO.RealTimeTraceForm _mdoc)
        {
            // bRet is set true first and turned false on each failure path below. On those paths
            // the constructor returns early with the form only partly filled, so callers must
            // check bRet before showing the dialog.
            isSaveFile = bSaveFile;
            this.mode = mode; //VGX
            
            bRet = true;

            // フォームコンポーネント初期化
            InitializeComponent();
            // 各種情報クラスの初期化
            rtm = rtmInfo;
            // rtm and setting must be assigned before UpdateInverterList, which reads setting
            // through IsTraceEnableKisyu.
            setting = setinfo;

            // Position of the current inverter in the combo. It stays 0 when the inverter is not
            // found, and is later passed to IsBufferingModel.
            int nCurrInvIndex = 0; // カレントインバータのインデックス

            // [Vf,SP5対応]：トレースモード毎に設定対象となるインバータ機種一覧を取得する
            UpdateInverterList(mode);

            // カレントインバータが文字列カレントインバータインバータ一覧に存在するか？
            if (MainSetting.Default.CurrentInv.Equals(string.Empty) && this.comboBox_InvSelect.Items.Count != 0)
            {
                // With no current inverter configured, the list shrinks to one blank entry so that
                // no real model is preselected.
                comboBox_InvSelect.Items.Clear();
                comboBox_InvSelect.Items.Add("");
                comboBox_InvSelect.SelectedItem = comboBox_InvSelect.Items[0];
            }
            else
            {
                int i;
                // Combo positions match the native model list because UpdateInverterList adds a
                // blank item for each model that cannot trace. The position i is therefore also
                // the model's list position.
                for (i = 0; i < comboBox_InvSelect.Items.Count; i++)
                {
                    if (comboBox_InvSelect.Items[i].ToString() == MainSetting.Default.CurrentInv)
                    {
                        comboBox_InvSelect.SelectedItem = comboBox_InvSelect.Items[i];
                        nCurrInvIndex = i;
                        break;
                    }
                }
            }

             // ウインドウビュー
            SetViewMode(isTracing);

            FormBorderStyle = FormBorderStyle.FixedSingle;

            m_nAnalog_Ch_Max = nAnalog_Ch_Max;
            m_nDigital_Ch_Max = nDigital_Ch_Max;

            // The designer's sampling items are removed here; SetSamplingSettingList rebuilds the
            // list from mArySamplingTable.
            comboBox_SmpTime1.Items.Clear();

            if (mode== ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM) 
            {
                this.Text=this.Text=ALRIRIO.Properties.Resources.Str_Trace_Advanced;
            }
            else if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM) 
            {
                this.Text = this.Text = ALRIRIO.Properties.Resources.Str_Trace_Advanced;
            }
            else if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM) 
            {
                this.Text = this.Text = ALRIRIO.Properties.Resources.Str_Trace_Advanced;
                 comboBox_SmpTime1.Items.Clear();
            }

            // 選択対象のインバータに対する接続機種情報を取得する
            connect = new ConnectInfo();
            // Connection info must be read before getConnectType below and before InitTabPage,
            // which passes it to every channel control.
            connect.readConnectInfo();       

            int nSelSamplingIndex = 0;
            // Saved-file views skip the model minimum and keep start index 0, the 1 ms row, so the
            // list offers 1 ms through 200 ms.
            if (!isSaveFile)
            {
                bool isRS485Mode = (connect.getConnectType() == CONNECT_TARGET_RS485);

                // サンプリングのMinを設定し直す
                nSelSamplingIndex = GetSamplingMinimumIndex(MainSetting.Default.CurrentInv, isRS485Mode);
            }
            // 選択対象のインバータおよび選択対象の通信チャネルに対して、許可されているサンプリング周波数の設定情報(表現形式は通信チャネルに有りの表現)を取得する
            SetSamplingSettingList(nSelSamplingIndex, 0);

            // operate the form data
            autoTrace = rtm.getAutoTraceInf(); // 自動トレース情報

            // Tab用意
            InitTabPage();
            // Tabs and confirmation rows must exist before the radio buttons below are checked,
            // because the channel-count handlers enable and disable controls inside A_ChTab and
            // D_ChTab.
            InitCHConfirmationTab();

            // button set
            radioButton_A1.Checked = true;
            // Checking A1 runs radioButton_A1_CheckedChanged when the state changes; that handler
            // sets analogChCount to 1 and enables the A1 digital group. The D0 button's handler is
            // not attached until Update_CHConstitutionTub, so no digital handler runs here.
            radioButton_A1_D0.Checked = true;

            // The source lookups below use the calling trace form's settings and wave info. They
            // are keyed by the model and generation codes of that form's analog channel 0.
            m_settingInfo = _mdoc.getSettingInfo();
            m_rtmWaveInf = _mdoc.getRtmWaveInfo();
            // VGX
            Rtm = _mdoc;
            // doc supplies the function-code names used when the TBM block is decoded below.
            doc = _mdoc.getDoc();

            ANALOGUEINF analog_info = m_settingInfo.getAnalogSourceInfo(
                m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].byKisyuCode, m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].byGenerationCode);

            DIGITALINF digital_info = m_settingInfo.getDigitalSourceInfo(
                m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].byKisyuCode, m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].byGenerationCode);             

            // The TBM block must be in place before Update_CHConstitutionTub, which decodes the
            // channel counts from it. The true argument attaches the digital-count handlers, which
            // happens only in this one call.
            InvData = _mdoc.getInvdata();
            Update_CHConstitutionTub(true);

            //A-CH
            for (int ch1 = 0; ch1 < m_nAnalog_Ch_Max; ch1++)
            {
                string analog_name = "";
                int AnalogFilter = 0;
                byte AnalogLine = 0;

                // tbm add
                if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    int iAnaCh = 0;
                    switch (ch1)
                    {
                        case 0:
                             iAnaCh = InvData[7] & 0xF0;
                             AnalogFilter = InvData[7] & 0x0F;
                             // SaveWaveDetailsInfo fills bytes 10 and 11 with channel 0's function
                             // code number and kind; they are passed here as byte 11 then byte 10.
                             // Channels 1 to 3 use the next pairs up.
                             analog_name = doc.GetAnalogFuncCodeName(analog_info, InvData[11], InvData[10]);
                            break;
                        case 1:
                             iAnaCh = InvData[6] & 0xF0;
                             AnalogFilter = InvData[6] & 0x0F;
                             analog_name = doc.GetAnalogFuncCodeName(analog_info, InvData[13], InvData[12]);
                            break;
                        case 2:
                             iAnaCh = InvData[9] & 0xF0;
                             AnalogFilter = InvData[9] & 0x0F;
                             analog_name = doc.GetAnalogFuncCodeName(analog_info, InvData[15], InvData[14]);
                            break;
                        case 3:
                             iAnaCh = InvData[8] & 0xF0;
                             AnalogFilter = InvData[8] & 0x0F;
                             analog_name = doc.GetAnalogFuncCodeName(analog_info, InvData[17], InvData[16]);
                            break;
                    }
                    // [Vt,SP5対応]
                    if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                    {
                        // Item names contain the two-character sequence backslash-n. Japanese
                        // removes it and other languages turn it into a space, the same rule
                        // GetAnalogItem uses when it matches names back to items.
                        analog_name = analog_name.Replace("\\n", "");
                    }
                    else
                    {
                        analog_name = analog_name.Replace("\\n", " ");
                    }

                    if (iAnaCh == 0) AnalogLine = 0;
                    else if (iAnaCh == 0x10) AnalogLine = 1;
                    else if (iAnaCh == 0x20) AnalogLine = 2;
                    else if (iAnaCh == 0x30) AnalogLine = 3;
                }

                // A return of -1 from InitData fails the whole dialog. A warning is shown, bRet
                // becomes false and construction stops, so later channels and settings are never
                // filled.
                if (this.A_ChDetail[ch1].InitData(AnalogLine, analog_name, AnalogFilter) == -1)
                {
                    ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_ConnectLook);
                    bRet = false;
                    return;

                }

            }// for (int ch1 = 0;

            //D-CH
            for (int ch2 = 0; ch2 < m_nDigital_Ch_Max; ch2++)
            {
                byte DigitalLine = 0;
                string Digital_block = "";
                string Digital_name = "";

                // tbm add
                if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    switch (ch2)
                    {
                        // Channel n uses bit 1 << n in bytes 2 to 5. Byte 3 set with byte 5 clear
                        // gives 4 if byte 2 is set, else 3. Byte 5 set with byte 3 clear gives 1
                        // if byte 4 is set, else 2. Both set or neither set gives 0. This reverses
                        // the edge encoding in SaveWaveDetailsInfo; for example, channel 0 with
                        // bytes 3 and 2 = 0x01 and byte 5 = 0 decodes as 4.
                        case 0:
                            if ((InvData[3] & 0x01) == 1 && (InvData[5] & 0x01) != 1)
                            {
                                // KB ON                                    
                                if ((InvData[2] & 0x01) == 1)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x01) != 1 && (InvData[5] & 0x01) == 1)
                            {
                                // KA ON
                                if ((InvData[4] & 0x01) == 1)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            // Byte 18 + n holds the channel's signal. Its low and high nibbles are
                            // passed separately; these are the nibbles SaveWaveDetailsInfo fills
                            // with the bit position and the file number. For example, 0x35 passes
                            // 5 and 3.
                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[18] & 0x0F), (byte)((InvData[18] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[18] & 0x0F), (byte)((InvData[18] & 0xF0) >> 4));
                            break;
                        // Same decoding with mask 0x02 and signal byte 19; channels 2 and 3 use
                        // masks 0x04 and 0x08 with bytes 20 and 21.
                        case 1:

                            if ((InvData[3] & 0x02) == 2 && (InvData[5] & 0x02) != 2)
                            {
                                // KB ON                                    
                                if ((InvData[2] & 0x02) == 2)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x02) != 2 && (InvData[5] & 0x02) == 2)
                            {
                                // KA ON
                                if ((InvData[4] & 0x02) == 2)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[19] & 0x0F), (byte)((InvData[19] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[19] & 0x0F), (byte)((InvData[19] & 0xF0) >> 4));
                            break;
                        case 2:
                            if ((InvData[3] & 0x04) == 4 && (InvData[5] & 0x04) != 4)
                            {
                                // KB ON                                    
                                if ((InvData[2] & 0x04) == 4)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x04) != 4 && (InvData[5] & 0x04) == 4)
                            {
                                // KA ON
                                if ((InvData[4] & 0x04) == 4)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[20] & 0x0F), (byte)((InvData[20] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[20] & 0x0F), (byte)((InvData[20] & 0xF0) >> 4));
                            break;
                        case 3:

                            if ((InvData[3] & 0x08) == 8 && (InvData[5] & 0x08) != 8)
                            {
                                // KB ON                                    
                                if ((InvData[2] & 0x08) == 8)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x08) != 8 && (InvData[5] & 0x08) == 8)
                            {
                                // KA ON
                                if ((InvData[4] & 0x08) == 8)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[21] & 0x0F), (byte)((InvData[21] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[21] & 0x0F), (byte)((InvData[21] & 0xF0) >> 4));
                            break;
                        // Cases 4 to 7 follow the same pattern with masks 0x10 to 0x80 and signal
                        // bytes 22 to 25.
                        case 4:


                            if ((InvData[3] & 0x10) == 16 && (InvData[5] & 0x10) != 16)
                            {
                                // KB ON                                    
                                if ((InvData[2] & 0x10) == 16)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x10) != 16 && (InvData[5] & 0x10) == 16)
                            {
                                // KA ON
                                if ((InvData[4] & 0x10) == 16)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[22] & 0x0F), (byte)((InvData[22] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[22] & 0x0F), (byte)((InvData[22] & 0xF0) >> 4));
                            break;
                        case 5:


                            if ((InvData[3] & 0x20) == 32 && (InvData[5] & 0x20) != 32)
                            {
                                // KB ON                                    
                                if ((InvData[2] & 0x20) == 32)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x20) != 32 && (InvData[5] & 0x20) == 32)
                            {
                                // KA ON
                                if ((InvData[4] & 0x20) == 32)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[23] & 0x0F), (byte)((InvData[23] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[23] & 0x0F), (byte)((InvData[23] & 0xF0) >> 4));
                            break;
                        case 6:

                            if ((InvData[3] & 0x40) == 64 && (InvData[5] & 0x40) != 64)
                            {
                                // KB ON                                    
                                if ((InvData[2] & 0x40) == 64)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x40) != 64 && (InvData[5] & 0x40) == 64)
                            {
                                // KA ON
                                if ((InvData[4] & 0x40) == 64)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[24] & 0x0F), (byte)((InvData[24] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[24] & 0x0F), (byte)((InvData[24] & 0xF0) >> 4));
                            break;
                        case 7:

                            if ((InvData[3] & 0x80) == 128 && (InvData[5] & 0x80) != 128)
                            {

                                // KB ON                                    
                                if ((InvData[2] & 0x80) == 128)
                                {
                                    DigitalLine = 4; // Both
                                }
                                else
                                {
                                    DigitalLine = 3; // Rising
                                }
                            }
                            else if ((InvData[3] & 0x80) != 128 && (InvData[5] & 0x80) == 128)
                            {
                                // KA ON
                                if ((InvData[4] & 0x80) == 128)
                                {
                                    DigitalLine = 1; // Falling
                                }
                                else
                                {
                                    DigitalLine = 2; // Raising & Falling
                                }
                            }
                            else
                            {
                                DigitalLine = 0;
                            }

                            Digital_name = doc.GetDigitalFuncCodeName(digital_info, (byte)(InvData[25] & 0x0F), (byte)((InvData[25] & 0xF0) >> 4));
                            Digital_block = doc.GetDigitalFuncCodeBlockName(digital_info, (byte)(InvData[25] & 0x0F), (byte)((InvData[25] & 0xF0) >> 4));
                            break;
                    }
                }
                // tbm add end

                if (D_ChDetail[ch2].InitData(DigitalLine, Digital_name, Digital_block) == -1)
                {
                    ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_ConnectLook);
                    bRet = false;
                    return;

                }


            }// for(int ch2 = 0; ch2 < m_nDigital_Ch_Max; ch2++)

            // 機種名
            CONNECTINF ConnectInf = connect.getConnectInfo((int)rtm.getAnalogWaveInf(0).nInvNo);

            // 機種変更プルダウンに設定する
            int inv_index = 0;

            // 機種一覧を取得
            try
            {
                // Any failure while reading the list aborts construction with bRet false. This
                // includes an entry shorter than nine characters, for which Substring(6, 3)
                // throws.
                string[] sEnabledLists = ALRIRIO.API.GetConnectionInverterList();
                comboBox_InvName.Items.AddRange(sEnabledLists);

                for (int i = 0; i < sEnabledLists.Length; i++)
                {
                    // Characters 6 to 8 of each entry are compared with the connection ID
                    // formatted right-aligned in three characters; for example, ID 5 becomes two
                    // spaces then 5. The loop has no break, so the last matching entry wins.
                    string sNum = sEnabledLists[i].Substring(6, 3);
                    // 役局番号を但し表記であらわす
                    ALRIRIO.FormSource.ConnectionForm.ConnectionForm.ConvertKyoku_SimTo256(ref sNum);
                    if (string.Format("{0, 3}", ConnectInf.nID) == sNum)
                    {
                        inv_index = i;  // 一致する機種
                    }
                }
            }
            catch
            {
                bRet = false;
                return;
            }
            
            // Setting the index raises comboBox_InvName_SelectedIndexChanged, which passes it to
            // every channel control. The channel arrays already exist at this point.
            comboBox_InvName.SelectedIndex = inv_index;

            // Both combos are replaced by read-only labels at the same position and size, showing
            // the same text. The inverter therefore cannot be changed in this dialog once it is
            // built.
            label_InvName_ReadOnly.Location = this.comboBox_InvName.Location;
            label_InvName_ReadOnly.Size = this.comboBox_InvName.Size;
            label_InvName_ReadOnly.Text = this.comboBox_InvName.Text;
            this.comboBox_InvName.Visible = false;

            label_InvSelect_ReadOnly.Location = this.comboBox_InvSelect.Location;
            label_InvSelect_ReadOnly.Size = this.comboBox_InvSelect.Size;
            label_InvSelect_ReadOnly.Text = this.comboBox_InvSelect.Text;
            this.comboBox_InvSelect.Visible = false;

            try
            {
                // A failure is reported in a message box but does not clear bRet. The dialog still
                // opens with whatever Update_EtcTub had set before the exception.
                Update_EtcTub();
            }
            catch {
                MessageBox.Show(ALRIRIO.Properties.Resources.RealTimeTrace_InvError,
                                                    ALRIRIO.Properties.Resources.RealTimeTrace_InvErrorTitle,
                                                    MessageBoxButtons.OK, 
                                                    MessageBoxIcon.Error);

            }


            // RTM enables the extra-command group only when the model's ini file marks it as
            // buffering. Otherwise sampling is forced to 200 ms and the trigger controls are
            // disabled. HIM and TBM always run with the extra command checked and its group
            // disabled.
            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                if (IsBufferingModel(nCurrInvIndex))
                {
                    // Changing Checked also fires checkBox_ExtraCmmand_CheckedChanged, so
                    // EnableExtraCmmand may run twice with the same argument. The second call only
                    // repeats the same settings.
                    checkBox_ExtraCmmand.Checked = true;
                    EnableExtraCommandControl(true);
                    EnableExtraCmmand(checkBox_ExtraCmmand.Checked);
                }
                else
                {
                    EnableExtraCommandControl(false);
                    EnableExtraCmmand(false);
                }
            }
            else if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM)
            {
                // fix #1047 -- USBもバッファリングモードが有効に設定されるためプルダウンを有効にする
                checkBox_ExtraCmmand.Checked = true;
                EnableExtraCommandControl(false);
                EnableExtraCmmand(checkBox_ExtraCmmand.Checked);
            }
            else
            {
                checkBox_ExtraCmmand.Checked = true;
                EnableExtraCommandControl(false);
                EnableExtraCmmand(checkBox_ExtraCmmand.Checked);
            }

        }

        /// <summary>
        /// パラメータのIndexに応じて、再生ビューアの記録装置設定を確認するかどうかを判定する
        /// </summary>
        /// <param name="nKisyuDispIndex"></param>
        /// <returns></returns>
        private bool IsBufferingModel(int nKisyuDispIndex)
        {
            // Reads INVERTER_BUFFERING from the SYSTEMINF section of the model's ini file. The
            // file is found by turning the display index into a model index with ToKisyuApply.
            // Only the value 1 counts as buffering, and a missing key reads as 0.
            bool blRet = false;

            ALRIRIO.CIniReadCustom iniReader = new ALRIRIO.CIniReadCustom(ALRIRIO.Common.GetKisyuIniPath(ALRIRIO.API.ToKisyuApply(nKisyuDispIndex)));

            if (1 == iniReader.GetIniInt("SYSTEMINF", "INVERTER_BUFFERING", 0))
            {
                blRet = true;
            }

            return blRet;
        }

        /// <summary>
        /// //tab page初期化
        /// </summary>
        private void InitTabPage()
        {       
            //[Vt,SP5で追加]
            A_ChTab = new TabPage[m_nAnalog_Ch_Max];
            A_ChDetail = new A_WaveDetailsSetting[m_nAnalog_Ch_Max];

            // Clearing the tab control detaches the designer's placeholder page before the real
            // pages are added. The placeholder is disposed at the end of this method.
            tabControl_Analog.Controls.Clear();
            //A-ch情報クラス
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                // Tabs are numbered from 1, so index 0 becomes A-Ch1. Each detail control gets its
                // channel index and the shared mode, rtm, connect and setting objects.
                A_ChTab[i] = new TabPage("A-Ch" + ((int)(i + 1)).ToString());
                A_ChDetail[i] = new A_WaveDetailsSetting(i, mode, rtm, connect, setting);
                // Only analog channels report trigger changes back, which lets
                // OnUpdateAnalogTriggerSetting allow a single analog trigger. Digital channels
                // register no observer.
                A_ChDetail[i].AddObserver_AnalogTriggerSetting(OnUpdateAnalogTriggerSetting);

                this.tabControl_Analog.Controls.Add(A_ChTab[i]);
                A_ChTab[i].Controls.Add(A_ChDetail[i]);
            }

            //[Vt,SP5で追加]
            D_ChTab = new TabPage[m_nDigital_Ch_Max];
            D_ChDetail = new D_WaveDetailsSetting[m_nDigital_Ch_Max];

            tabControl_Digital.Controls.Clear();
            // Digital-Ch情報クラス
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                D_ChTab[i] = new TabPage("D-Ch" + ((int)(i + 1)).ToString());
                D_ChDetail[i] = new D_WaveDetailsSetting(i, mode, rtm, connect, setting);

                this.tabControl_Digital.Controls.Add(D_ChTab[i]);
                D_ChTab[i].Controls.Add(D_ChDetail[i]);

            }

            // tabPage_AnaDummy 削除
            if ( tabPage_AnaDummy != null )
            {
                 // Controls.Clear above already detached the placeholder, so Remove finds nothing.
                 // The Dispose and the null assignment release it, and the null check skips this
                 // block once it has run.
                 tabControl_Analog.Controls.Remove(tabPage_AnaDummy);
                 tabPage_AnaDummy.Dispose();
                 tabPage_AnaDummy = null;
            }
            // tabPage_DigiDummy 削除
            if ( tabPage_DigiDummy != null )
            {
                tabControl_Digital.Controls.Remove(tabPage_DigiDummy);
                tabPage_DigiDummy.Dispose();
                tabPage_DigiDummy = null;
            }
        }

        /// <summary>
        /// 設定確認タブ初期化
        /// </summary>
        private void InitCHConfirmationTab()
        {
            A_ChSetting = new CHSetting[m_nAnalog_Ch_Max];
            //A-ch設定確認用部品
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                this.A_ChSetting[i] = new CHSetting();
                this.tabPage_AnaConfirm.Controls.Add(this.A_ChSetting[i]);
                // Rows are stacked 28 pixels apart starting at y = 17; for example, channel 3 sits
                // at y = 101. They are filled only when their confirmation tab is opened.
                A_ChSetting[i].Location = new System.Drawing.Point(10, 17 + 28 * i);
                A_ChSetting[i].Visible = true;
            }

            D_ChSetting = new CHSetting[m_nDigital_Ch_Max];
            //D-ch設定確認用部品
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                this.D_ChSetting[i] = new CHSetting(); 
                this.tabPage_DigiConfirm.Controls.Add(this.D_ChSetting[i]);

                D_ChSetting[i].Location = new System.Drawing.Point(10, 17 + 28 * i);
                D_ChSetting[i].Visible = true;

            }
        }

        /// <summary>
        /// 設定情報確認
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // TBMの場合は、今回設定した情報を覚えておく。
            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
            {
                // This runs before validation, so bySendInvData holds the current choices even
                // when a warning below keeps the dialog open.
                SaveWaveDetailsInfo();
            }

            // Only triggers on channels within the active counts are considered.
            TRIG_STATE trig_state_flg = GetTriggerStatus();

            if (trig_state_flg == TRIG_STATE.TRIG_STATE_DUPLICATE)
            {
                //トリガ情報の設定が競合しています。\n（同一チャネルにアナログ・デジタルのトリガ情報が設定されています）\n　確認してください。
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceTrg);
                // Returning without hiding keeps the dialog open so the user can correct the
                // triggers.
                return;
            }
            else if ((trig_state_flg == TRIG_STATE.TRIG_STATE_NONE) && (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM))
            {
                //全てのチャネルにトリガが指定されていません。\n　確認してください。
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceTrgNo);
                return;
            }

            // 自動トレースチェック
            if (checkBox_AutTrace.Checked)
            {
                DateTime dDate = dateTimePicker_Date.Value;
                DateTime dTime = dateTimePicker_Time.Value;

                // The date comes from the date picker and the hour, minute and second from the
                // time picker; milliseconds are dropped. A start time earlier than now is
                // rejected.
                DateTime dDateTime = new DateTime(dDate.Year, dDate.Month, dDate.Day, dTime.Hour, dTime.Minute, dTime.Second);
                DateTime dNow = DateTime.Now;

                if (dNow > dDateTime)
                {
                    ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_Err_TimeOver);
                    return;
                }
            }

            // Hiding rather than closing keeps the channel controls alive, so the caller can still
            // call chkRtmInfo, SaveRtmInfo and Get_bySendInvData. Closing would raise FormClosed
            // and run FinalizeForm, which releases them.
            updated = true;
            this.Hide();
            // Under Mono, hiding a modal form ends ShowDialog but leaves the other forms disabled.
            foreach (Form form in Application.OpenForms)
            {
                if (form != this) form.Enabled = true;
            }
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which disposes the connection info and the channel
            // controls, so the caller must not read settings after a cancel.
            updated = false;
            Close();
        }

        /// <summary>
        /// OKで閉じられたかどうか確認する
        /// </summary>
        /// <returns></returns>
        public bool isOKClosed()
        {
            // True only after OK has passed validation. Cancel and closing from the title bar
            // leave it false.
            return updated;
        }

        /// <summary>
        /// DoCloset関数で記録装置情報の更新があったか
        /// </summary>
        /// <returns>更新が在ればtrue</returns>
        public bool chkRtmInfo()
        {
            // Compares every control with the values last stored in rtm and autoTrace and returns
            // true if any differ. There is no early exit, so every channel's GetEditDiff still
            // runs.
            bool editFlg = false;

            int i;

            for (i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                if (A_ChDetail[i].GetEditDiff(i) == true)
                { editFlg = true; }
            }

            for (i = 0; i < m_nDigital_Ch_Max; i++)
            {
                if (D_ChDetail[i].GetEditDiff(i) == true)
                { editFlg = true; }
            }


            //アナログCH数
            if (rtm.m_stRtmWaveInf.nNumOfAnalogCh != analogChCount)
            { editFlg = true; }

            //デジタルCH数
            if (rtm.m_stRtmWaveInf.nNumOfDigitalCh != digitalChCount)
            { editFlg = true; }

            // Sampling is parsed into a fresh struct. If the combo text does not end in ms, or
            // nothing is selected, its fields keep their defaults and are compared as they are.
            RTM_WAVEINF sel_info = new RTM_WAVEINF();
            string strListSel_entry;

            //サンプリング周期
            strListSel_entry = this.comboBox_SmpTime1.Text;
            GetSelSamplingTime(strListSel_entry, ref sel_info);

            
            // Both the file index and the period are compared; selecting 20ms, for example, gives
            // index 7 and time 20.0.
            if (rtm.m_stRtmWaveInf.nSamplingIndex != sel_info.nSamplingIndex)
            { editFlg = true; }
            if (rtm.m_stRtmWaveInf.nSamplingTime != sel_info.nSamplingTime)
            { editFlg = true; }

            //トリガ位置
            if (rtm.m_stRtmWaveInf.nNumOfPreTrig != (short)trackBar_PreTrg.Value)
            { editFlg = true; }

            //トリガ検出方法
            if (this.radioButton_TrgOr.Checked == true)
            {
                if (rtm.m_stRtmWaveInf.byTrgCondition != 0)
                { editFlg = true; }
            }
            else
            {
                if (rtm.m_stRtmWaveInf.byTrgCondition != 1)
                { editFlg = true; }
            }

            //特殊コマンド
            if (this.checkBox_ExtraCmmand.Checked == true)
            {
                if (rtm.m_stRtmWaveInf.bExCmdFlg != TRUE)
                { editFlg = true; }
            }
            else
            {
                if (rtm.m_stRtmWaveInf.bExCmdFlg != FALSE)
                { editFlg = true; }
            }

            //トレースモード
            if (this.radioButton_Oneshot.Checked == true)
            {
                // One-shot is stored as 1, so one-shot with a stored 0, or continuous with a
                // stored 1, counts as an edit.
                if (rtm.m_stRtmWaveInf.nTraceMode == 0)
                { editFlg = true; }
            }
            else
            {
                if (rtm.m_stRtmWaveInf.nTraceMode == 1)
                { editFlg = true; }
            }

            //自動トレース
            if (this.checkBox_AutTrace.Checked == true)
            {
                if (autoTrace.bAuto != TRUE)
                { editFlg = true; }
            }
            else
            {
                if (autoTrace.bAuto != FALSE)
                { editFlg = true; }
            }

            //自動トレース開始時刻
            DateTime dDate = dateTimePicker_Date.Value;
            DateTime dTime = dateTimePicker_Time.Value;
            // The start time is rebuilt from the two pickers by Utility.GetTime and compared with
            // the stored value.
            long lTime = Utility.GetTime(dDate.Year, dDate.Month, dDate.Day, dTime.Hour, dTime.Minute, dTime.Second);

            if (autoTrace.tStartTime != lTime)
            { editFlg = true; }

            //データ記録（オート）
            if (this.checkBox_AutoSave.Checked == true)
            {
                if (autoTrace.bSave != TRUE)
                { editFlg = true; }
            }
            else
            {
                if (autoTrace.bSave != FALSE)
                { editFlg = true; }
            }

            //オートトレース用データファイル名
        	if( ( ( textBox_fileName.Text.EndsWith(".RT1") ) ||
        		( textBox_fileName.Text.EndsWith(".HT1") )  ||
        		( textBox_fileName.Text.EndsWith(".RT2") ) ||
        		( textBox_fileName.Text.EndsWith(".HT2") ) ||
        		(textBox_fileName.Text.EndsWith(".TB1")) ||
                (textBox_fileName.Text.EndsWith(".TB2")) ) &&
                (textBox_fileName.Text.Length > 4) )
        	{
					// A name with a trace extension and more than four characters, such as
					// trace.RT2, is compared as typed. Any other name is compared with the default
					// name for the mode.
					if (autoTrace.szSaveFile != textBox_fileName.Text)
					{ editFlg = true; }
			}
			else
			{

                // RTM and HIM compare against the resource name plus the mode's extension. TBM
                // compares against the typed text plus .TB2.
                String dsp_ext_kind = textBox_fileName.Text; 

                switch (mode)
                {
                    case ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM:
                        dsp_ext_kind = ALRIRIO.Properties.Resources.Str_RealTimeTrace;
                        if (autoTrace.szSaveFile != dsp_ext_kind + ".RT2")
                        { editFlg = true; }
                        break;
                    case ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM:
                        dsp_ext_kind = ALRIRIO.Properties.Resources.Str_HistoricalTrace;
                        if (autoTrace.szSaveFile != dsp_ext_kind + ".HT2")
                        { editFlg = true; }
                        break;
                    case ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM:
                        if (autoTrace.szSaveFile != textBox_fileName.Text + ".TB2")
                        { editFlg = true; }
                        break;
                }

			}

            //ファイルサイズ
            if (this.checkBox_SaveFile.Checked == true)
            {
                if (autoTrace.bSaveSize != TRUE)
                { editFlg = true; }
            }
            else
            {
                if (autoTrace.bSaveSize != FALSE)
                { editFlg = true; }
            }

            // Sizes are compared after a cast to short; the controls' maximum of 10000 fits.
            if (autoTrace.nSaveSize != (short)numericUpDown_File1Size.Value)
            { editFlg = true; }

            if (autoTrace.nSaveSizeAll != (short)numericUpDown_FileAllSize.Value)
            { editFlg = true; }

            return editFlg;
        }

        /// <summary>
        /// 記録装置情報を保存する
        /// </summary>
        public void SaveRtmInfo()
        {
            // Writes the dialog into rtm and autoTrace. Display flags cover the fixed four analog
            // and eight digital slots, byChKind is rebuilt, each channel control saves itself, and
            // then the shared settings follow in the same terms chkRtmInfo compares.
            int AnalogIndex;
            int DigitalIndex;
 
            //Analog On/Off設定
            for (int i = 0; i < ANALOG_CH_MAX; i++)
            {
                // Slots below the active count are shown and the rest hidden; for example,
                // analogChCount 2 gives flags 1, 1, 0, 0.
                if (i < analogChCount)
                {
                    rtm.getAnalogWaveInf(i).bDispFlg = 1;
                  
                }
                else
                {
                    rtm.getAnalogWaveInf(i).bDispFlg = 0;
                }
            }

            //Digital On/Off設定
            for (int i = 0; i < DIGITAL_CH_MAX; i++)
            {
                if (i < digitalChCount)
                {
                    rtm.getDigitalWaveInf(i).bDispFlg = 1;                    
                }
                else
                {
                    rtm.getDigitalWaveInf(i).bDispFlg = 0;                   
                }
            }

            //トレースCH種別設定
            for (int i = 0; i < 24; i++)
            {
                // All 24 kind slots are reset to 2 before the active slots are marked.
                rtm.m_stRtmWaveInf.byChKind[i] = 2;
            }


            for (int i = 0; i < (int)m_nAnalog_Ch_Max; i++)
            {
                // Analog SetEditData takes the channel index; the digital version takes none.
                A_ChDetail[i].SetEditData(i);
            }

            for (int i = 0; i < (int)m_nDigital_Ch_Max; i++)
            {
                D_ChDetail[i].SetEditData();
            }


            //アナログCH数
            rtm.m_stRtmWaveInf.nNumOfAnalogCh = analogChCount;

            //デジタルCH数
            rtm.m_stRtmWaveInf.nNumOfDigitalCh = digitalChCount;

            AnalogIndex = 0;

            // Analog channels fill kind slots from 0 with the value 0, and digital channels fill
            // slots from 8 with the value 1. For example, 1 analog and 7 digital channels give
            // slot 0 = 0, slots 1 to 7 = 2, slots 8 to 14 = 1 and slots 15 to 23 = 2.
            for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfAnalogCh; i++)
            {                
                rtm.m_stRtmWaveInf.byChKind[AnalogIndex] = 0;
                AnalogIndex++;
            }

            DigitalIndex = 0;
            for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfDigitalCh; i++)
            {
                rtm.m_stRtmWaveInf.byChKind[DigitalIndex + 8] = 1;
                DigitalIndex++;
            }
            
            string strListSel_entry = this.comboBox_SmpTime1.Text;
            // Writes the time, setting index and file index straight into rtm's struct through
            // ref. The struct is left unchanged when nothing is selected.
            GetSelSamplingTime(strListSel_entry, ref rtm.m_stRtmWaveInf);

            //トリガ位置
            rtm.m_stRtmWaveInf.nNumOfPreTrig = (short)trackBar_PreTrg.Value;

            //トリガ検出方法
            if (this.radioButton_TrgOr.Checked == true)
            {
                rtm.m_stRtmWaveInf.byTrgCondition = 0;
            }
            else
            {
                rtm.m_stRtmWaveInf.byTrgCondition = 1;
            }

            //特殊コマンド
            if (this.checkBox_ExtraCmmand.Checked == true)
            {
                rtm.m_stRtmWaveInf.bExCmdFlg = TRUE;
            }
            else
            {
                rtm.m_stRtmWaveInf.bExCmdFlg = FALSE;
            }

            //自動トレース
            if (this.checkBox_AutTrace.Checked == true)
            {
                autoTrace.bAuto = TRUE;
            }
            else
            {
                autoTrace.bAuto = FALSE;
            }

            //トレースモード
            if (this.radioButton_Oneshot.Checked == true)
            {
                rtm.m_stRtmWaveInf.nTraceMode = 1;            
            }
            else
            {
                rtm.m_stRtmWaveInf.nTraceMode = 0;
            }

            //自動トレース開始時刻
            DateTime dDate = dateTimePicker_Date.Value;
            DateTime dTime = dateTimePicker_Time.Value;
            long lTime = Utility.GetTime(dDate.Year, dDate.Month, dDate.Day, dTime.Hour, dTime.Minute, dTime.Second);

            // A date that GetTime turns into zero or less is replaced by the current time.
            if (lTime <= 0)
            {
                dDate = System.DateTime.Now;
                dTime = System.DateTime.Now;

                lTime = Utility.GetTime(dDate.Year, dDate.Month, dDate.Day, dTime.Hour, dTime.Minute, dTime.Second);
            }

            autoTrace.tStartTime = lTime;

            //データ記録（オート）
            if (this.checkBox_AutoSave.Checked == true)
            {
                autoTrace.bSave = TRUE;
            }
            else
            {
                autoTrace.bSave = FALSE;
            }

            //オートトレース用データファイル名
			if( ( textBox_fileName.Text.EndsWith(".RT1") ) ||
				( textBox_fileName.Text.EndsWith(".HT1") )  ||
				( textBox_fileName.Text.EndsWith(".RT2") ) ||
				( textBox_fileName.Text.EndsWith(".HT2") ) ||
				(textBox_fileName.Text.EndsWith(".TB1")) ||
                (textBox_fileName.Text.EndsWith(".TB2")) )
			{
				// Names with a trace extension are kept only when longer than four characters. A
				// bare extension such as .RT2 falls back to the mode's default name.
				if (textBox_fileName.Text.Length>4)
				{
					autoTrace.szSaveFile = textBox_fileName.Text;
				}
				else
				{
                    String dsp_ext_kind = textBox_fileName.Text;

                    switch (mode)
                    {
                        case ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM:
                            dsp_ext_kind = ALRIRIO.Properties.Resources.Str_RealTimeTrace;                            
                            autoTrace.szSaveFile = dsp_ext_kind + ".RT2";
                            break;
                        case ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM:
                            dsp_ext_kind = ALRIRIO.Properties.Resources.Str_HistoricalTrace;                            
                            autoTrace.szSaveFile = dsp_ext_kind + ".HT2";
                            break;
                        case ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM:
                            dsp_ext_kind = ALRIRIO.Properties.Resources.Str_Traceback;                            
                            autoTrace.szSaveFile = dsp_ext_kind + ".TB2";
                            break;
                    }


				}
			}
			else
			{
                // Names without a trace extension are replaced by the mode's resource name plus
                // its extension; RTM, for example, gets the real-time name plus .RT2. The typed
                // text is discarded.
                String dsp_ext_kind = textBox_fileName.Text;

                switch (mode)
                {
                    case ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM:
                        dsp_ext_kind = ALRIRIO.Properties.Resources.Str_RealTimeTrace;                        
                        autoTrace.szSaveFile = dsp_ext_kind + ".RT2";
                        break;
                    case ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM:
                        dsp_ext_kind = ALRIRIO.Properties.Resources.Str_HistoricalTrace;                        
                        autoTrace.szSaveFile = dsp_ext_kind + ".HT2";
                        break;
                    case ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM:
                        dsp_ext_kind = ALRIRIO.Properties.Resources.Str_Traceback;                        
                        autoTrace.szSaveFile = dsp_ext_kind + ".TB2";
                        break;
                }
			}

            //ファイルサイズ
            if (this.checkBox_SaveFile.Checked == true)
            {
                autoTrace.bSaveSize = TRUE;
            }
            else
            {
                autoTrace.bSaveSize = FALSE;
            }

            // Casts to short; both boxes stop at 10000.
            autoTrace.nSaveSize = (short)numericUpDown_File1Size.Value;
            autoTrace.nSaveSizeAll = (short)numericUpDown_FileAllSize.Value;

        }//public void SaveRtmInfo()


        /// <summary>
        /// //トリガ条件チェック（ヌル）
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void OnUpdateAnalogTriggerSetting(object s, EventArgs e)
        {
            // Allows only one trigger among the analog channels. The first pass counts checked
            // triggers on active channels and disables trigger setting beyond analogChCount. The
            // second pass disables every unchecked channel if a trigger exists, or enables every
            // channel, including inactive ones, when none is checked. For example, with 3 channels
            // active and channel 1 checked, channels 0, 2 and 3 end up disabled.
            int AnaCheckTrg = 0;
            for (int i = 0; i < (int)m_nAnalog_Ch_Max; i++)
            {
                // ON状態
                if (i < analogChCount)
                {
                    if (A_ChDetail[i].isSettingChecked() == true)
                    { AnaCheckTrg++; }
                }
                else
                {
                    A_ChDetail[i].EnableTrgSetting(false);
                }
            }

            for (int i = 0; i < (int)m_nAnalog_Ch_Max; i++)
            {
                if (AnaCheckTrg > 0)
                { 
                    if ( !A_ChDetail[i].isSettingChecked() ) 
                    {  A_ChDetail[i].EnableTrgSetting(false); } 
                }
                else
                { A_ChDetail[i].EnableTrgSetting(true); }
            }
        }

        private void OnUpdateDigitalTriggerSetting(object s, EventArgs e)
        {
            // Only disables trigger setting on channels at or beyond digitalChCount; nothing here
            // enables them again.
            for (int i = 0; i < (int)m_nDigital_Ch_Max; i++)
            {
                // ON状態
                if (i >= digitalChCount)
                {
                    D_ChDetail[i].EnableTrgSetting(false);
                }

            }
        }

        private void Dialog_WaveDetailsSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on Close, including Cancel. The connection info is disposed first, then the
            // per-channel controls are released.
            connect.Dispose();
            connect = null;

            FinalizeForm();
        }

        private void FinalizeForm()
        {
            // The arrays are created in the constructor before any early return, so they exist
            // here even if construction failed. Each control is removed from its page, disposed,
            // and its slot set to null.
            for (int ch = 0; ch < m_nAnalog_Ch_Max; ch++)
            {
                this.tabPage_AnaConfirm.Controls.Remove(this.A_ChSetting[ch]);
                this.A_ChSetting[ch].Dispose();
                this.A_ChSetting[ch] = null;
            }
            for (int ch = 0; ch < m_nDigital_Ch_Max; ch++)
            {
                tabPage_DigiConfirm.Controls.Remove(this.D_ChSetting[ch]);
                this.D_ChSetting[ch].Dispose();
                this.D_ChSetting[ch] = null;
            }

            // Each tab control is hidden before its pages are disposed.
            tabControl_Analog.Visible = false;

            for (int ch = 0; ch < m_nAnalog_Ch_Max; ch++)
            {               
                A_ChDetail[ch].Dispose();
                A_ChDetail[ch] = null;

                A_ChTab[ch].Dispose();
                A_ChTab[ch] = null;
            }

            A_ChDetail = null;
            A_ChTab = null;

            tabControl_Digital.Visible = false;

            for (int ch = 0; ch < m_nDigital_Ch_Max; ch++)
            {                
                D_ChDetail[ch].Dispose();
                D_ChDetail[ch] = null;

                D_ChTab[ch].Dispose();
                D_ChTab[ch] = null;

            }

            D_ChDetail = null;
            D_ChTab = null;
            

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //アナログ設定確認
            if (tabControl1.SelectedTab == tabPage_AnaConfirm)
            {
                // Confirmation pages are refilled each time they are opened, so they show the
                // current edits that have not been saved.
                viewAnalogChSetting();
            }
            //デジタル設定確認
            else if (tabControl1.SelectedTab == tabPage_DigiConfirm)
            {
                viewDigitalChSetting();
            }
        }

        //設定結果確認（アナログCH）
        private void viewAnalogChSetting()
        {
            string AnalogLineName = "";
            string AnalogViewState = "";
            string AnalogFilter = "";
            string AnalogTrigger = "";
            string InvNo = "";

            // must no show
            if (rtm.Mode == TraceMode.TBM)
            {
                // TBM has no trigger column: the header label is hidden and each row's trigger
                // text is blanked below.
                this.label101.Visible = false; // Trigger
            }

            for (int loop = 0; loop < m_nAnalog_Ch_Max; loop++)
            {
                // Rows beyond the active count are hidden rather than cleared.
                if (loop < analogChCount)
                {
                    A_ChSetting[loop].Visible = true;
                    // Each channel control reports its own line, view state, filter, trigger and
                    // inverter number text. Row names come from the detail class, numbered from 1.
                    A_ChDetail[loop].GetCHSetting(out AnalogLineName, out AnalogViewState, out AnalogFilter, out AnalogTrigger, out InvNo);

                    A_ChSetting[loop].ChName = A_WaveDetailsSetting.GetChStr(loop + 1);
                    A_ChSetting[loop].LineName = AnalogLineName;
                    A_ChSetting[loop].ViewState = AnalogViewState;
                    A_ChSetting[loop].AnalogFilter = AnalogFilter;
                    A_ChSetting[loop].Trigger = AnalogTrigger;
                    if (rtm.Mode == TraceMode.TBM)
                    {
                        A_ChSetting[loop].Trigger = "";
                    }
                    A_ChSetting[loop].InvNo = InvNo;

                    A_ChSetting[loop].Enabled = A_ChDetail[loop].isVisible();
                    A_ChSetting[loop].Enabled = true;

                }
                else
                {
                    A_ChSetting[loop].Visible = false;
                }
            }
        }

        //設定結果確認（デジタルCH）
        private void viewDigitalChSetting()
        {
            string DigitalLineName = "";
            string DigitalViewState = "";
            string DigitalTrigger = "";
            string InvNo = "";

            for (int loop = 0; loop < m_nDigital_Ch_Max; loop++)
            {
                // Digital rows follow the same rule as analog rows, without a filter column.
                if (loop < digitalChCount)
                {
                    D_ChSetting[loop].Visible = true;
                    D_ChDetail[loop].GetCHSetting(out DigitalLineName, out DigitalViewState, out DigitalTrigger, out InvNo);

                    D_ChSetting[loop].ChName = D_WaveDetailsSetting.GetChStr(loop + 1);
                    D_ChSetting[loop].LineName = DigitalLineName;
                    D_ChSetting[loop].ViewState = DigitalViewState;
                    D_ChSetting[loop].Trigger = DigitalTrigger;
                    D_ChSetting[loop].InvNo = InvNo;

                    D_ChSetting[loop].Enabled = D_ChDetail[loop].isVisible();
                    D_ChSetting[loop].Enabled = true;
                }
                else
                {
                    D_ChSetting[loop].Visible = false;
                }
            }
        }

        private void checkBox_ExtraCmmand_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the check state directly to EnableExtraCmmand.
            if (checkBox_ExtraCmmand.Checked == true)
            {
                EnableExtraCmmand(true);
            }
            else
            {
                EnableExtraCmmand(false);
            }
        }

        /// <summary>
        /// 特殊コマンドチェックボックス状態によるenabled/disabled設定処理
        /// </summary>
        /// <param name="bEnable">状態</param>
        private void EnableExtraCommandControl(bool bEnable)
        {
            this.groupBox_SpecialCommand.Enabled = bEnable;
            this.checkBox_ExtraCmmand.Enabled = false; // 特殊コマンドチェックボックスはいずれの状態でも操作不可
        }

        /// <summary>
        /// 特殊コマンドチェックボックス状態によるenabled/disabled設定処理
        /// </summary>
        /// <param name="bEnable">状態</param>
        private void EnableExtraCmmand(bool bEnable)
        {
            // Turning the extra command off forces the 200ms entry when the list contains it,
            // matching the text exactly. Without such an entry the selection is left as it was.
            if (!bEnable)
            {
                // 200msを選択する
                for (int ii = 0; ii < this.comboBox_SmpTime1.Items.Count; ii++)
                {
                    if (comboBox_SmpTime1.Items[ii].ToString() == "200ms")
                    {
                        comboBox_SmpTime1.SelectedIndex = ii;
                        break;
                    }
                }
            }

            // The sampling choice and the trigger-position and detection groups follow the
            // argument, except that TBM never allows trigger position.
            this.comboBox_SmpTime1.Enabled = bEnable;
            
            this.groupBox_TrgPos.Enabled = bEnable;

            //特殊コマンド(Trigger Position)
            if (rtm.Mode == TraceMode.TBM)
            {
                this.groupBox_TrgPos.Enabled = false;
            }

            this.groupBox_TrgDetect.Enabled = bEnable;

            // Channel controls are updated after the groups; only currently enabled channels are
            // affected.
            EnableExtraCmmandAnaCh(bEnable);

            EnableExtraCmmandDigCh(bEnable);
        }

        /// <summary>
        /// アナログCHの特殊コマンドチェックボックス状態によるenabled/disabled設定処理
        /// </summary>
        /// <param name="bEnable">状態</param>
        private void EnableExtraCmmandAnaCh(bool bEnable)
        {
            foreach (A_WaveDetailsSetting analogCh in A_ChDetail)
            {
                // Enabled is false for channels beyond the active count, because
                // ResetAnaChTabSetting disables the controls on their tabs. Those channels keep
                // their filter and trigger state until they are enabled again and this runs.
                if (analogCh.Enabled)
                {

                    analogCh.EnableFilterControl(bEnable);
                    analogCh.EnableTriggerControl(bEnable);
                }
            }
        }

        /// <summary>
        /// デジタルCHの特殊コマンドチェックボックス状態によるenabled/disabled設定処理
        /// </summary>
        /// <param name="bEnable">状態</param>
        private void EnableExtraCmmandDigCh(bool bEnable)
        {
            foreach (D_WaveDetailsSetting digitalCh in D_ChDetail)
            {
                // Digital channels have no filter, so only their trigger controls follow.
                if (digitalCh.Enabled)
                {
                    digitalCh.EnableTriggerControl(bEnable);
                }
            }
        }

        private void comboBox_SmpTime1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Flags a sampling change for the caller by comparing the stored file index with the
            // combo position plus an offset: 3 in RTM, 2 in TBM, 0 otherwise. The offsets are the
            // file indexes of the 1 ms and 0.5 ms rows. For example, in TBM with the list starting
            // at 0.5 ms, position 4 (10ms) plus 2 gives 6, the 10 ms file index.
            int ofs_idx = 0;

            // Events raised before rtm is assigned are ignored.
            if (rtm == null)
            {
                return;
            }

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                ofs_idx = 3;
            }
            else if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
            {
                ofs_idx = 2;
            }

            if (rtm.m_stRtmWaveInf.nSamplingIndex != comboBox_SmpTime1.SelectedIndex + ofs_idx)
            {
                // This handler never clears bStopflg, so reselecting the original entry leaves it
                // true.
                bStopflg = true;
            }
        }
        
        private void radioButton_Digital_Nothing_CheckedChanged(object sender, EventArgs e)
        {

        }

        //フォームロード
        private void Dialog_WaveDetailsSetting_Load(object sender, EventArgs e)
        {

            // Saved-file views never allow the inverter to be changed.
            if (isSaveFile)
            {
                comboBox_InvSelect.Enabled = false;
            }
          
            this.Cursor = Cursors.WaitCursor;
            // A local ConnectInfo is used here, separate from the connect field.
            ConnectInfo connect = new ConnectInfo();
            CONNECTINF ConnectInf = connect.getConnectInfo((int)rtm.getAnalogWaveInf(0).nInvNo);

            int nInvCnt = 0;
            string sInvName = "";
            bool isFounded = false;

            //Find Inverted no.
            try
            {
                string[] sEnabledLists = ALRIRIO.API.GetConnectionInverterList();
                for (int i = 0; i < sEnabledLists.Length; i++)
                {
                    // Entries are split on square brackets and the text inside the first pair is
                    // taken. SIM is replaced by 256 before comparing with the ID formatted
                    // right-aligned in three characters. The first match wins. An entry without
                    // brackets throws, which is caught and leaves nInvCnt at 0 and isFounded
                    // false.
                    string sNum = sEnabledLists[i].Split(new char[] { '[', ']' })[1];
                    if (sNum == "SIM")
                    {
                        sNum = "256"; // SYSSIMの場合は、256に変換する 
                    }

                    if (string.Format("{0, 3}", ConnectInf.nID) == sNum)
                    {
                        nInvCnt = i;
                        isFounded = true;
                        break;  // 一致する機種が見つかったのでループを抜く
                    }
                }
            }
            catch
            {
            }

            ALRIRIO.FormSource.ConnectionForm.ConnectionApi ConnApi = new ConnectionApi();

            // State 2 for the found connection locks the inverter choice. Without a match,
            // isFounded keeps the lock off whatever the state.
            int stateFlag = ConnApi.getState(nInvCnt, ref sInvName);
            if ((stateFlag == 2) && isFounded)
            {
                comboBox_InvSelect.Enabled = false;

                if (MainSetting.Default.CurrentInv == "")
                {
                    comboBox_InvSelect.Items.Clear();
                    comboBox_InvSelect.Items.Add("");
                    comboBox_InvSelect.SelectedItem = comboBox_InvSelect.Items[0];
                }

            }

            this.Cursor = Cursors.Default;

            // Only from this point does choosing an inverter run the switch logic.
            isLoaded = true;
        }

        //[Vt対応で機種を変更できるようにします]
        private void comboBox_InvSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoaded)
            {
                // Switching inverter first stores the current dialog into the old rtm, sets
                // display flags again from the same counts and writes the wave file. It then
                // builds a new RtmWaveInfo for the chosen model and resets every channel and
                // setting from it.
                if (comboBox_InvSelect.SelectedText == "") return;
                //今設定されている情報をセーブ
                SaveRtmInfo();

                //表示有無フラグを更新
                for (int i = 0; i < ANALOG_CH_MAX; i++)
                {
                    if (i < analogChCount)
                    {
                        rtm.getAnalogWaveInf(i).bDispFlg = 1;
                    }
                    else
                    {
                        rtm.getAnalogWaveInf(i).bDispFlg = 0;
                    }
                }

                for (int i = 0; i < DIGITAL_CH_MAX; i++)
                {
                    if (i < digitalChCount)
                    {
                        rtm.getDigitalWaveInf(i).bDispFlg = 1;
                    }
                    else
                    {
                        rtm.getDigitalWaveInf(i).bDispFlg = 0;
                    }
                }

                //記録装置情報保存
                rtm.saveRtmWaveFile();

                // Cleared so that reselecting the current entry below does not run this handler
                // again; it is restored at the end.
                isLoaded = false;

                // The choice is stored as the current inverter before its model directory suffix
                // and buffering flag are looked up. The new RtmWaveInfo built from them replaces
                // rtm for the rest of the dialog.
                MainSetting.Default.CurrentInv = comboBox_InvSelect.SelectedItem.ToString();

                // カレントインバータの機種サフィックス情報を取得する
                string sKisyuSuffix = setting.getInvInfoWithKisyu(MainSetting.Default.CurrentInv).m_KisyuDir;                
                bool blIsBufferingModel = ALRIRIO.Common.IsBufferingModel(MainSetting.Default.CurrentInv);
				
                // 記録装置情報を新規作成する。
                rtm = new RtmWaveInfo((TraceMode)mode, MainSetting.Default.CurrentInv, sKisyuSuffix, blIsBufferingModel);


                // [Vf,SP5対応]:カレントインバータおよび初期サンプリング設定を再度取得する

                int nCurrInvIndex = 0; // カレントインバータのインデックス

                // カレントインバータが文字列カレントインバータインバータ一覧に存在するか？
                if (MainSetting.Default.CurrentInv.Equals(string.Empty) && this.comboBox_InvSelect.Items.Count != 0)
                {   
                    comboBox_InvSelect.SelectedItem = comboBox_InvSelect.Items[0];
                }
                else 
                {
                    int i;
                    for (i = 0; i < comboBox_InvSelect.Items.Count; i++)
                    {
                        if (comboBox_InvSelect.Items[i].ToString() == MainSetting.Default.CurrentInv)
                        {
                            comboBox_InvSelect.SelectedItem = comboBox_InvSelect.Items[i];
                            nCurrInvIndex = i;
                            break;
                        }
                    }
                }

                // Applies the same minimum sampling rule as the constructor.
                int nSelSamplingIndex = 0;
                if (!isSaveFile)
                {
                    bool isRS485Mode = (connect.getConnectType() == CONNECT_TARGET_RS485);

                    // サンプリングのMinを設定し直す
                    nSelSamplingIndex = GetSamplingMinimumIndex(MainSetting.Default.CurrentInv, isRS485Mode);
                }
                // 選択対象のインバータおよび選択対象の通信チャネルに対して、許可されているサンプリング周波数の設定情報(表現形式は通信チャネルに有りの表現)を取得する
                SetSamplingSettingList(nSelSamplingIndex, -1);

                // operate the form data
                autoTrace = rtm.getAutoTraceInf(); // 自動トレース情報

                // Connection info is read again only when online mode was set through
                // SetOnlineMode.
                if (bOnline)
                {
                    connect = new ConnectInfo();
                    connect.readConnectInfo();
                }

                // button set
                radioButton_A1.Checked = true;
                radioButton_A1_D0.Checked = true;


                // false because the digital-count handlers are already attached by the
                // constructor; attaching them again would make each run twice.
                Update_CHConstitutionTub(false);
               
                //A-CHの初期化
                string AnalogLineName = "";
                byte AnalogViewState = 0;
                byte AnalogFilter = 0;

                for (int i = 0; i < (int)m_nAnalog_Ch_Max; i++)
                {
                    A_ChDetail[i].InitData(AnalogViewState, AnalogLineName, AnalogFilter);
                }

                //D-CHの初期化
                string DigitalBlock = "";
                byte DigitalViewState = 0;
                string DigitalItem = "";

                for (int i = 0; i < (int)m_nDigital_Ch_Max; i++)
                {
                    D_ChDetail[i].InitData(DigitalViewState, DigitalBlock, DigitalItem);
                }

                // Exceptions are swallowed here, unlike in the constructor, so a failure leaves
                // the later controls unchanged without any message.
                try
                {
                    Update_EtcTub();
                }
                catch {
                }

                // The extra-command rules match the constructor's, using the new current-inverter
                // position.
                if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
                {
                    if (IsBufferingModel(nCurrInvIndex))
                    {
                        checkBox_ExtraCmmand.Checked = true;
                        EnableExtraCommandControl(true);
                        EnableExtraCmmand(checkBox_ExtraCmmand.Checked);
                    }
                    else
                    {
                        EnableExtraCommandControl(false);
                        EnableExtraCmmand(false);
                    }
                }
                else if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM)
                {
                    checkBox_ExtraCmmand.Checked = true;
                    EnableExtraCommandControl(false);
                    EnableExtraCmmand(checkBox_ExtraCmmand.Checked);
                }
                else
                {
                    checkBox_ExtraCmmand.Checked = true;
                    EnableExtraCommandControl(false);
                    EnableExtraCmmand(checkBox_ExtraCmmand.Checked);
                }

                isLoaded = true;
            }
        }

        /// <summary>
        /// サンプリング設定情報を選択対象の通信チャネルに合わせて調整する
        /// </summary>
        /// <param name="inStartIndex"></param>
        /// <param name="trySelIndex"></param>
        private void SetSamplingSettingList(int inStartIndex, int trySelIndex = -1)
        {      
            // Appends the display text of each table row, from the first row whose DllIndex equals
            // inStartIndex through to the last row. For example, start 3 (the 10 ms row) adds
            // 10ms, 20ms, 50ms, 100ms and 200ms, while start 8 matches the 0.5 ms row and adds all
            // nine. A start value that matches no row adds nothing.
            int index;

            bool isEdit = false;
            // 画面表示に設定できる最少サンプリング周期を起点にコンボボックスの有効値を設定する
            for (index = 0; index < mArySamplingTable.Count; index++)
            {
                if (mArySamplingTable[index].DllIndex == inStartIndex)
                {
                    isEdit = true;
                }

                if (isEdit)
                {
                    string viewStr = GetSamplingStr(mArySamplingTable[index].Time);
                    this.comboBox_SmpTime1.Items.Add(viewStr) ;
                }
            }
        }

        /// <summary>
        /// サンプリング設定情報をロード時設定値と通信チャネルに合わせて調整する
        /// </summary>
        /// <param name="inValue"></param>
        private void SelectSamplingList(double inValue)
        {
            // サンプリング周波数
            string viewStr = GetSamplingStr(inValue);
            // Selects the entry whose text equals the formatted period, ignoring case. With no
            // match the selection is unchanged.
            for (int index = 0; index < this.comboBox_SmpTime1.Items.Count; index++)
            {
                string entryStr = this.comboBox_SmpTime1.Items[index].ToString();
                if (String.Compare(viewStr, entryStr, true) == 0)
                {
                    this.comboBox_SmpTime1.SelectedIndex = index;
                    break;
                }
            }

            // In TBM the sampling code in the low nibble of byte 1 overrides that choice. Codes 0
            // to 7 select positions 1 to 8, and code 8 selects position 0; in the TBM list, which
            // starts at 0.5 ms, these are 1 ms to 200 ms and 0.5 ms. This reverses
            // SaveWaveDetailsInfo's coding. Other codes fall back to position 1, and a position
            // past the list's end throws.
            if (rtm.Mode == TraceMode.TBM)
            {
                int index2 = 0;
                // 用法note:機種情報通りにサンプリングを設定するので、TB中の救済は無い
                index2 = InvData[1] & 0x0F;
                switch (index2)
                {
                    case 0:
                        comboBox_SmpTime1.SelectedIndex = 1;
                        break;
                    case 1:
                        comboBox_SmpTime1.SelectedIndex = 2;
                        break;
                    case 2:
                        comboBox_SmpTime1.SelectedIndex = 3;
                        break;
                    case 3:
                        comboBox_SmpTime1.SelectedIndex = 4;
                        break;
                    case 4:
                        comboBox_SmpTime1.SelectedIndex = 5;
                        break;
                    case 5:
                        comboBox_SmpTime1.SelectedIndex = 6;
                        break;
                    case 6:
                        comboBox_SmpTime1.SelectedIndex = 7;
                        break;
                    case 7:
                        comboBox_SmpTime1.SelectedIndex = 8;
                        break;
                    case 8:
                        comboBox_SmpTime1.SelectedIndex = 0;
                        break;
                    default:
                        comboBox_SmpTime1.SelectedIndex = 1;
                        break;
                }

                if (8 < comboBox_SmpTime1.SelectedIndex)
                {
                    comboBox_SmpTime1.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// [Vt,SP5対応:トレースモード毎の対象インバータ情報を更新する]
        /// </summary>
        /// <param name="inMode"></param>
        private unsafe void UpdateInverterList(ALRIRIO.RealTimeTraceForm.TRACE_MODE inMode)
        {
            // Fetches the model list from the native loader into a pinned 500-byte buffer. It
            // decodes the buffer with code page 932 (Shift-JIS), keeps the text before the first
            // NUL and splits it on commas.
            comboBox_InvSelect.Items.Clear();

            // 接続装置名取得
            byte[] byGetKisyu = new byte[500];
            int ii = 0;
            fixed (byte* byKisyu = byGetKisyu)
            {
                ALRIRIO.API.Loader_Func_KisyuString_Get(byGetKisyu.Length, byKisyu);
            }

            string inKisyuListStr = Encoding.GetEncoding(932).GetString(byGetKisyu);
            string[] sKisyus = inKisyuListStr.Split(new char[] { '\0' });
            sKisyus = sKisyus[0].Split(new char[] { ',' });


            // Every model adds one item, which is blank when the current mode cannot trace it, so
            // combo positions stay equal to list positions. For example, A,B,C with B unsupported
            // gives A, a blank, C. An empty first name leaves the combo empty and m_InvNameList
            // null.
            if (sKisyus[0] != "")
            {
                        //機種情報に対応するパラメータが存在する場合は表示を有効にする。
                for (; ii < sKisyus.Length; ii++)
                {

                    if (this.IsTraceEnableKisyu(sKisyus[ii], mode))
                    {
                        comboBox_InvSelect.Items.Add(sKisyus[ii]);
                    }
                    else
                    {
                        comboBox_InvSelect.Items.Add("");
                    }
                }
                //機種情報を取得する
                m_InvNameList = sKisyus;
            }
        }

        /// <summary>
        /// インバータ名とparameter no.の対応情報を取得
        /// </summary>
        /// <param name="inKisyuName"></param>
        /// <returns></returns>
        private int KisyuNameToIndex(string inKisyuName)
        {
            // Returns the model index for the name's first position in m_InvNameList, converted
            // through ToKisyuApply. Returns -1 when the name is absent or the list was never
            // filled.
            int nKisyuIndex = -1;
            if (m_InvNameList != null)
            {
                for (int i = 0; i < m_InvNameList.Length; i++)
                {
                    if (inKisyuName == m_InvNameList[i])
                    {
                        nKisyuIndex = ALRIRIO.API.ToKisyuApply(i);
                        break;
                    }
                }
            }
            return nKisyuIndex;
        }

        /// <summary>
        /// パラメータFileで設定されたSampling設定情報を適用する
        /// </summary>
        /// <param name="inKisyuName"></param>
        /// <param name="is485Mode"></param>
        /// <returns></returns>
        private int GetSamplingMinimumIndex(string inKisyuName, bool is485Mode)
        {
            // Returns the DllIndex of the first row SetSamplingSettingList will offer. The default
            // is 5, the 50 ms row. A known model with real-time info uses the first entry of its
            // RS485 or USB sampling-index array instead. TBM always uses 8, the 0.5 ms row, so its
            // list holds all nine periods.
            int nKisyuIndex = this.KisyuNameToIndex(inKisyuName);
            int nDefaultValue = 5;
            if (nKisyuIndex >= 0)
            {
                // The model index is narrowed to a byte, and generation 0 is passed.
                REALTIMEINF realInfo = this.setting.getRealTimeTraceInfo((byte)nKisyuIndex, (byte)0 /* no paramater is use */);
                if (realInfo != null)
                {
                    if (is485Mode)
                    {
                        nDefaultValue = realInfo.nRS485_SamplingIndex[0];
                    }
                    else
                    {
                        nDefaultValue = realInfo.nUSB_SamplingIndex[0];
                    }
                }
            }

            // トレースバックの場合は、200msを起動規定値とする
            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM) //TB
            {
                nDefaultValue = MAX_SAMPLING_INDEX_200ms;
            }

            return nDefaultValue;
        }

        /// <summary>
        /// 機種情報とトレーサへ渡すパラメータの対応情報を取得する
        /// </summary>
        /// <param name="inKisyuName"></param>
        ///<param name="inMode"></param>
        public bool IsTraceEnableKisyu(String inKisyuName, ALRIRIO.RealTimeTraceForm.TRACE_MODE inMode)
        {
            // True only when the model has inverter info and its enable flag for the given mode is
            // non-zero. An unknown model or an unlisted mode gives false.
            bool bRet = false;
            InvInfo invInfo = setting.getInvInfoWithKisyu(inKisyuName);

            if (invInfo == null)
            {
                return false;
            }

            switch (inMode)
            {
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.HIM:
                    if (invInfo.m_kisyuInfo.bHistTraceEnable != FALSE)
                    {
                        bRet = true;
                    }
                    break;
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM:
                    if (invInfo.m_kisyuInfo.bRealTraceEnable != FALSE)
                    {
                        bRet = true;
                    }
                    break;
                case ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM:
                    if (invInfo.m_kisyuInfo.bTraceBackEnable != FALSE)
                    {
                        bRet = true;
                    }
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// 選択インデックスに応じた設定値をreal info.に変換する
        /// </summary>
        /// <param name="inListStr"></param>
        /// <param name="ioInfo"></param>
        private void GetSelSamplingTime(String inListStr, ref RTM_WAVEINF ioInfo)
        {
            // Parses display text such as 20ms: the suffix is cut, 20 is parsed, and the table
            // gives setting index 4 and file index 7. Text without ms, or no selection, leaves
            // ioInfo untouched.
            if (inListStr.EndsWith("ms") == true)
            {
                // ms の表示削除
                String entryStr = inListStr.Substring(0, inListStr.Length - 2);

                if (this.comboBox_SmpTime1.SelectedIndex != -1)
                {
                    ioInfo.nSamplingTime = double.Parse(entryStr);
                    ioInfo.nSamplingSettingIndex = ListValueToDllIndex(ioInfo.nSamplingTime);
                    ioInfo.nSamplingIndex = ListValueToSamplingIndex(ioInfo.nSamplingTime);
                }
            }
        }

        public static String GetSamplingStr(double inValue)
        {
            String retStr;
            // Periods below 0.99 ms keep one decimal and all others none, so 0.5 gives 0.5ms and
            // 2.0 gives 2ms. These strings must match the literal 200ms and 0.5ms texts compared
            // in EnableExtraCmmand and SaveWaveDetailsInfo.
            if (inValue < (1.0 - SAMPLING_HYSTERESIS))
            {
                retStr = String.Format("{0:F1}ms", inValue);
            }
            else
            {
                retStr = String.Format("{0:F0}ms", inValue);
            }

            return retStr;
        }

        public static int ListValueToDllIndex(double inMsVal)
        {
            int index;
            // Picks the first row whose period plus the 0.01 tolerance exceeds the value. For
            // example, 20.0 maps to the 20 ms row (code 4), 15 rounds up to that same row, and
            // anything above the last row falls back to code 7.
            int retDllIndex = mArySamplingTable[mArySamplingTable.Count - 1].DllIndex;

            for (index = 0; index < mArySamplingTable.Count; index++)
            {
                if (inMsVal < (mArySamplingTable[index].Time + SAMPLING_HYSTERESIS))
                {
                    retDllIndex = mArySamplingTable[index].DllIndex;
                    break;
                }
            }

            return retDllIndex;
        }

        public static int ListValueToSamplingIndex(double inMsVal)
        {
            int index;
            // The same lookup, returning the file index instead: 20.0 gives 7, 0.5 gives 2, and
            // anything above the last row gives 11.
            int retListIndex = mArySamplingTable[mArySamplingTable.Count - 1].FileIndex;

            for (index = 0; index < mArySamplingTable.Count; index++)
            {
                if (inMsVal < (mArySamplingTable[index].Time + SAMPLING_HYSTERESIS))
                {
                    retListIndex = mArySamplingTable[index].FileIndex;
                    break;
                }
            }

            return retListIndex;
        }

        /// <summary>
        /// オンラインモードを設定する。
        /// </summary>
        /// <param name="bOnlineReq">true:オンライン</param>
        public void SetOnlineMode(bool bOnlineReq)
        {
            // Both inverter combos are disabled whatever the argument. The flag only matters
            // later, when an inverter switch reads the connection info again.
            bOnline = bOnlineReq;
            try
            {
                this.comboBox_InvName.Enabled = false;
                this.comboBox_InvSelect.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 表示モードを設定する。
        /// </summary>
        /// <param name="inViewOnly">inViewOnly:true-表示モード</param>
        public void SetViewMode(bool inViewOnly)
        {
            // View-only mode disables OK, so the settings can be inspected but not applied.
            button_OK.Enabled = !inViewOnly;
        }

        /// <summary>
        /// アナログ、デジタルどちらかに設定があるか
        /// </summary>
        /// <returns></returns>
        private TRIG_STATE GetTriggerStatus()
        {
            // Looks only at channels below the active counts. A trigger on both an analog and a
            // digital channel gives DUPLICATE, a trigger on one kind gives OK, and none gives
            // NONE.
            TRIG_STATE Analog_triger = TRIG_STATE.TRIG_STATE_NONE;
            TRIG_STATE Digital_triger = TRIG_STATE.TRIG_STATE_NONE;
            TRIG_STATE ret = TRIG_STATE.TRIG_STATE_NONE;


            for (int i = 0; i < (int)m_nAnalog_Ch_Max; i++)
            {

                if (i < analogChCount)
                {
                    if (A_ChDetail[i].isSettingChecked() == true)
                    { Analog_triger = TRIG_STATE.TRIG_STATE_OK; }
                }
            }

            for (int i = 0; i < (int)m_nDigital_Ch_Max; i++)
            {
                if (i < digitalChCount)
                {
                    if (D_ChDetail[i].isSettingChecked() == true)
                    { Digital_triger = TRIG_STATE.TRIG_STATE_OK; }
                }
            }

            if ((Analog_triger == TRIG_STATE.TRIG_STATE_OK) && (Digital_triger == TRIG_STATE.TRIG_STATE_OK))
            { ret = TRIG_STATE.TRIG_STATE_DUPLICATE; }
            else if ((Analog_triger == TRIG_STATE.TRIG_STATE_OK) || (Digital_triger == TRIG_STATE.TRIG_STATE_OK))
            { ret = TRIG_STATE.TRIG_STATE_OK; }

            return ret;
        }

        public void SaveWaveDetailsInfo()
        {
            // Encodes the dialog into the 26-byte block that Update_CHConstitutionTub,
            // SelectSamplingList and the constructor decode. Byte 0 holds flags, byte 1 the
            // sampling code, bytes 2 to 5 the digital edge masks, bytes 6 to 9 the analog line and
            // filter, bytes 10 to 17 the analog function codes, and bytes 18 to 25 the digital
            // signals.
            bool bTrg;
            short bymCh, bysT;
            int INV_CTR;

            // The block starts as all zeros, so any slot whose item lookup fails below stays 0
            // rather than 0xFF.
            for (INV_CTR = 0; INV_CTR < 26; INV_CTR++)
            {
                bySendInvData[INV_CTR] = 0x00;
            }

            bTrg = false;
            // Setting of D Trigger Hantei D
            for (INV_CTR = 0; INV_CTR < m_nDigital_Ch_Max; INV_CTR++)
            {
                byte letDight = 0x00;
                byte letEdge = 0x00;

                // The channel's bit is 1 << INV_CTR; channel 5, for example, uses 0x20.
                switch (INV_CTR)
                {
                    case 0:
                        letDight = (byte)(0x01);
                        break;
                    case 1:
                        letDight = (byte)(0x02);
                        break;
                    case 2:
                        letDight = (byte)(0x04);
                        break;
                    case 3:
                        letDight = (byte)(0x08);
                        break;
                    case 4:
                        letDight = (byte)(0x10);
                        break;
                    case 5:
                        letDight = (byte)(0x20);
                        break;
                    case 6:
                        letDight = (byte)(0x40);
                        break;
                    case 7:
                        letDight = (byte)(0x80);
                        break;
                    default:
                        letDight = (byte)(0x00);
                        break;
                }

                // Edge codes set bits as follows: 4 sets bytes 3 and 2, 3 sets byte 3, 1 sets
                // bytes 5 and 4, and 2 sets byte 5. Any other code sets nothing and does not count
                // as a trigger. Every channel up to m_nDigital_Ch_Max is encoded, whether active
                // or not.
                letEdge =  D_ChDetail[INV_CTR].GetTrgEdge();
                if (letEdge == 4) //Both Edge
                {
                    bySendInvData[3] = (byte)(bySendInvData[3] | letDight);
                    bySendInvData[2] = (byte)(bySendInvData[2] | letDight);
                    bTrg = true;
                }
                else if (letEdge == 3) //Rising Edge
                {
                    bySendInvData[3] = (byte)(bySendInvData[3] | letDight);

                    bTrg = true;
                }
                else if (letEdge == 1) //Falling Edge
                {
                    bySendInvData[5] = (byte)(bySendInvData[5] | letDight);
                    bySendInvData[4] = (byte)(bySendInvData[4] | letDight);

                    bTrg = true;
                }
                else if (letEdge == 2)
                {
                    bySendInvData[5] = (byte)(bySendInvData[5] | letDight);

                    bTrg = true;
                }
            }

            //Trigger Hantei Kekkahantei D
            if (radioButton_TrgAnd.Checked == true)
            {
                // Flags in byte 0: 0x04 for AND trigger logic, 0x08 when all four channels are
                // analog, and 0x10 when any digital edge was set.
                bySendInvData[0] = (byte)(bySendInvData[0] | 0x04);
            }

            //Henkoudenatsu A/D Select D
            if (radioButton_A4.Checked == true)
            {
                bySendInvData[0] = (byte)(bySendInvData[0] | 0x08);
            }

            //Trigger Ari Nashi D
            if (bTrg == true)
            {
                bySendInvData[0] = (byte)(bySendInvData[0] | 0x10);
            }

            // Sampling Time
            byte bLetSampling = 0;

            // The sampling code equals the table's DllIndex for that period. Unmatched text, which
            // includes 1ms, gives 0, the 1 ms code.
            if (comboBox_SmpTime1.Text == "2ms") bLetSampling = 1;
            else if (comboBox_SmpTime1.Text == "5ms") bLetSampling = 2;
            else if (comboBox_SmpTime1.Text == "10ms") bLetSampling = 3;
            else if (comboBox_SmpTime1.Text == "20ms") bLetSampling = 4;
            else if (comboBox_SmpTime1.Text == "50ms") bLetSampling = 5;
            else if (comboBox_SmpTime1.Text == "100ms") bLetSampling = 6;
            else if (comboBox_SmpTime1.Text == "200ms") bLetSampling = 7;
            else if (comboBox_SmpTime1.Text == "0.5ms") bLetSampling = 8;
            else bLetSampling = 0;

            bySendInvData[1] = bLetSampling;

            // Tokushu Command

            //Analog Low pass filter
            for (bymCh = 0; bymCh < m_nAnalog_Ch_Max; bymCh++)
            {
                byte ANALOG_FUNC = 0;
                byte ANALOG_FILTER = 0;

                ANALOG_FUNC = A_ChDetail[bymCh].GetFunc();
                ANALOG_FILTER = A_ChDetail[bymCh].GetFLpf();

                byBuf[6 + bymCh] = (byte)((ANALOG_FILTER & 0x0F) | (ANALOG_FUNC << 4));
            }

            // Byte Jun Ire kae
            bySendInvData[6] = byBuf[7];
            // Channel pairs are swapped: channel 0 lands in byte 7, channel 1 in byte 6, channel 2
            // in byte 9 and channel 3 in byte 8.
            bySendInvData[7] = byBuf[6];
            bySendInvData[8] = byBuf[9];
            bySendInvData[9] = byBuf[8];

            // A-Ch analog / D-ch digital
            short a_ch_cnt = 0;
            short d_ch_cnt = 0;

            // The digital count comes from whichever button is checked in the group of the checked
            // analog button. If no analog button is checked, the A0 group is read. Four analog
            // channels leave no digital channels.
            if (radioButton_A4.Checked == true) //A-CH=4
            {
                a_ch_cnt = 4;
                d_ch_cnt = 0;
            }
            else if (radioButton_A3.Checked == true) //A-CH=3
            {
                a_ch_cnt = 3;

                if (radioButton_A3_D5.Checked == true)
                {
                    d_ch_cnt = 5;
                }
                else if (radioButton_A3_D4.Checked == true)
                {
                    d_ch_cnt = 4;
                }
                else if (radioButton_A3_D3.Checked == true)
                {
                    d_ch_cnt = 3;
                }
                else if (radioButton_A3_D2.Checked == true)
                {
                    d_ch_cnt = 2;
                }
                else if (radioButton_A3_D1.Checked == true)
                {
                    d_ch_cnt = 1;
                }
                else
                {
                    d_ch_cnt = 0;
                }
            }
            else if (radioButton_A2.Checked == true) //A-CH=2
            {
                a_ch_cnt = 2;

                if (radioButton_A2_D6.Checked == true)
                {
                    d_ch_cnt = 6;
                }
                else if (radioButton_A2_D5.Checked == true)
                {
                    d_ch_cnt = 5;
                }
                else if (radioButton_A2_D4.Checked == true)
                {
                    d_ch_cnt = 4;
                }
                else if (radioButton_A2_D3.Checked == true)
                {
                    d_ch_cnt = 3;
                }
                else if (radioButton_A2_D2.Checked == true)
                {
                    d_ch_cnt = 2;
                }
                else if (radioButton_A2_D1.Checked == true)
                {
                    d_ch_cnt = 1;
                }
                else
                {
                    d_ch_cnt = 0;
                }
            }
            else if (radioButton_A1.Checked == true) //A-CH=1
            {
                a_ch_cnt = 1;

                if (radioButton_A1_D7.Checked == true)
                {
                    d_ch_cnt = 7;
                }
                else if (radioButton_A1_D6.Checked == true)
                {
                    d_ch_cnt = 6;
                }
                else if (radioButton_A1_D5.Checked == true)
                {
                    d_ch_cnt = 5;
                }
                else if (radioButton_A1_D4.Checked == true)
                {
                    d_ch_cnt = 4;
                }
                else if (radioButton_A1_D3.Checked == true)
                {
                    d_ch_cnt = 3;
                }
                else if (radioButton_A1_D2.Checked == true)
                {
                    d_ch_cnt = 2;
                }
                else if (radioButton_A1_D1.Checked == true)
                {
                    d_ch_cnt = 1;
                }
                else
                {
                    d_ch_cnt = 0;
                }
            }
            else //A-CH=0
            {
                a_ch_cnt = 0;

                if (radioButton_A0_D8.Checked == true)
                {
                    d_ch_cnt = 8;
                }
                else if (radioButton_A0_D7.Checked == true)
                {
                    d_ch_cnt = 7;
                }
                else if (radioButton_A0_D6.Checked == true)
                {
                    d_ch_cnt = 6;
                }
                else if (radioButton_A0_D5.Checked == true)
                {
                    d_ch_cnt = 5;
                }
                else if (radioButton_A0_D4.Checked == true)
                {
                    d_ch_cnt = 4;
                }
                else if (radioButton_A0_D3.Checked == true)
                {
                    d_ch_cnt = 3;
                }
                else if (radioButton_A0_D2.Checked == true)
                {
                    d_ch_cnt = 2;
                }
                else if (radioButton_A0_D1.Checked == true)
                {
                    d_ch_cnt = 1;
                }
                else
                {
                    d_ch_cnt = 0;
                }
            }


            //Dai 1 CH Observe Data Set
            for (int ch1 = 0; ch1 < m_nAnalog_Ch_Max; ch1++)
            {
                // Each analog channel's function code is looked up by display name. Channels
                // inside a_ch_cnt store the number and kind; the others get 0xFF in both bytes.
                // For example, a_ch_cnt 2 fills bytes 10 to 13 and sets bytes 14 to 17 to 0xFF,
                // which Update_CHConstitutionTub later decodes as two analog channels.
                ANALOGITEM anaitem = GetAnalogItem(A_ChDetail[ch1].GetFuncCode());

                if (anaitem != null)
                {
                    switch (ch1)
                    {
                        case 0:
                            if (a_ch_cnt > 0)
                            {
                                bySendInvData[10] = anaitem.byFuncCodeNo;
                                bySendInvData[11] = anaitem.byFuncCodeKind;
                            }
                            else
                            {
                                bySendInvData[10] = 0xff;
                                bySendInvData[11] = 0xff;
                            }
                            break;

                        case 1:
                            if (a_ch_cnt > 1)
                            {
                                bySendInvData[12] = anaitem.byFuncCodeNo;
                                bySendInvData[13] = anaitem.byFuncCodeKind;
                            }
                            else
                            {
                                bySendInvData[12] = 0xff;
                                bySendInvData[13] = 0xff;
                            }
                            break;

                        case 2:
                            if (a_ch_cnt > 2)
                            {
                                bySendInvData[14] = anaitem.byFuncCodeNo;
                                bySendInvData[15] = anaitem.byFuncCodeKind;
                            }
                            else
                            {
                                bySendInvData[14] = 0xff;
                                bySendInvData[15] = 0xff;
                            }
                            break;

                        case 3:
                            if (a_ch_cnt > 3)
                            {
                                bySendInvData[16] = anaitem.byFuncCodeNo;
                                bySendInvData[17] = anaitem.byFuncCodeKind;
                            }
                            else
                            {
                                bySendInvData[16] = 0xff;
                                bySendInvData[17] = 0xff;
                            }
                            break;
                    }
                }

            }//End FOR

            //Dai 1 CH Observe Data Set
            for (int ch2 = 0; ch2 < m_nDigital_Ch_Max; ch2++)
            {
                // Digital signals pack the bit position into the low nibble and the file number
                // into the high nibble; position 5 in file 3, for example, gives 0x35. Channels
                // beyond d_ch_cnt store 0xFF, which marks the end of the digital list when the
                // block is decoded.
                DIGITALITEM digipara = GetDigitalItem(D_ChDetail[ch2].GetBlockName(), D_ChDetail[ch2].GetItemName());
                byte FileNo = 0x00;

                if (digipara != null)
                {
                    FileNo = (byte)(digipara.byBitPosi & 0x0F);
                    FileNo = (byte)(FileNo | ((digipara.byFileNo << 4) & 0xF0));

                    switch (ch2)
                    {
                        case 0:
                            if (d_ch_cnt > 0)
                            {
                                bySendInvData[18] = (byte)(FileNo);
                            }
                            else
                            {
                                bySendInvData[18] = 0xff;
                            }
                            break;

                        case 1:
                            if (d_ch_cnt > 1)
                            {
                                bySendInvData[19] = (byte)(FileNo);
                            }
                            else
                            {

                                bySendInvData[19] = 0xff;
                            }
                            break;

                        case 2:
                            if (d_ch_cnt > 2)
                            {
                                bySendInvData[20] = (byte)(FileNo);
                            }
                            else
                            {

                                bySendInvData[20] = 0xff;
                            }
                            break;

                        case 3:
                            if (d_ch_cnt > 3)
                            {
                                bySendInvData[21] = (byte)(FileNo);
                            }
                            else
                            {

                                bySendInvData[21] = 0xff;
                            }
                            break;

                        case 4:
                            if (d_ch_cnt > 4)
                            {
                                bySendInvData[22] = (byte)(FileNo);
                            }
                            else
                            {
                                bySendInvData[22] = 0xff;
                            }
                            break;

                        case 5:
                            if (d_ch_cnt > 5)
                            {
                                bySendInvData[23] = (byte)(FileNo);
                            }
                            else
                            {
                                bySendInvData[23] = 0xff;
                            }
                            break;

                        case 6:
                            if (d_ch_cnt > 6)
                            {
                                bySendInvData[24] = (byte)(FileNo);
                            }
                            else
                            {
                                bySendInvData[24] = 0xff;
                            }
                            break;

                        case 7:
                            if (d_ch_cnt > 7)
                            {
                                bySendInvData[25] = (byte)(FileNo);
                            }
                            else
                            {
                                bySendInvData[25] = 0xff;
                            }
                            break;
                    }
                }

            }//End FOR

        }//end  SaveWaveDetailsInfo

        /// <summary>
        /// アナログ項目を取得ロジック (SaveWaveDetailsInfoから移動)
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        private ANALOGITEM GetAnalogItem(string itemName)
        {
            ANALOGITEM anaitem = null;
            // Searches the current inverter's analog items using the display form the channel
            // controls show. The backslash-n sequence is removed for Japanese and replaced by a
            // space otherwise. Returns null when nothing matches or no source info exists.
            ANALOGUEINF Analog_info = setting.getAnalogSourceInfoWithKisyu(MainSetting.Default.CurrentInv);
            if (Analog_info != null)
            {
                for (int i = 0; i < Analog_info.nNumofItem; i++)
                {
                    ANALOGITEM anatmp = Analog_info.astAnalogItem[i];
                    // [Vt,SP5で追加]
                    string compSrc;
                    if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                    {
                        compSrc = anatmp.szName.Replace("\\n", "");
                    }
                    else
                    {
                        compSrc = anatmp.szName.Replace("\\n", " ");
                    }

                    if (compSrc == itemName)
                    {
                        anaitem = anatmp;
                        break;
                    }
                }
            }
            return anaitem;
        }

        /// <summary>
        /// デジタル項目を取得ロジック (SaveWaveDetailsInfoから移動)
        /// </summary>
        /// <param name="blockName"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        private DIGITALITEM GetDigitalItem(string blockName, string itemName)
        {   
            // Finds the first block with the given name, then the first item in that block with
            // the given name; found then stops the outer loop. Returns null when either name is
            // missing.
            DIGITALITEM digipara = null;
            bool found = false;
            DIGITALINF Digital_info = setting.getDigitalSourceInfoWithKisyu(MainSetting.Default.CurrentInv);
            if (Digital_info != null)
            {
                for (int i = 0; i < Digital_info.nNumofBlock; i++)
                {
                    if (Digital_info.astDigitalBlock[i].szBlockName == blockName)
                    {
                        for (int j = 0; j < Digital_info.astDigitalBlock[i].nNumofItem; j++)
                        {
                            DIGITALITEM digitmp = Digital_info.astDigitalBlock[i].astDigitaItem[j];
                            if (digitmp.szName == itemName)
                            {
                                digipara = digitmp;
                                found = true;
                                break;
                            }
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }
            }
            return digipara;
        }
                

        /// <summary>
        /// Returns the field itself, so later SaveWaveDetailsInfo calls change what the caller
        /// holds.
        /// </summary>
        public byte[] Get_bySendInvData() { return this.bySendInvData; }

        public byte[] Get_InvData() { return InvData; }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。 
        /// </summary> 
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param> 
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so in practice only base.Dispose does
            // work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を  
        /// コード エディタで変更しないでください。 
        /// </summary> 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_WaveDetailsSetting));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox_TargetInv = new System.Windows.Forms.GroupBox();
            this.label_InvSelect_ReadOnly = new System.Windows.Forms.Label();
            this.label_InvName_ReadOnly = new System.Windows.Forms.Label();
            this.comboBox_InvSelect = new System.Windows.Forms.ComboBox();
            this.label_InvSelect = new System.Windows.Forms.Label();
            this.comboBox_InvName = new System.Windows.Forms.ComboBox();
            this.label_TargetInv = new System.Windows.Forms.Label();
            this.groupBox_SelectCh = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButton_A4 = new System.Windows.Forms.RadioButton();
            this.groupBox_A4_D = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton_A3 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton_A2 = new System.Windows.Forms.RadioButton();
            this.groupBox_A3_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A3_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D0 = new System.Windows.Forms.RadioButton();
            this.groupBox_A2_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A2_D6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D0 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_A1 = new System.Windows.Forms.RadioButton();
            this.groupBox_A0 = new System.Windows.Forms.GroupBox();
            this.radioButton_A0 = new System.Windows.Forms.RadioButton();
            this.groupBox_A1_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A1_D7 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D0 = new System.Windows.Forms.RadioButton();
            this.groupBox_A0_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A0_D8 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D7 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D0 = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabControl_Analog = new System.Windows.Forms.TabControl();
            this.tabPage_AnaDummy = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabControl_Digital = new System.Windows.Forms.TabControl();
            this.tabPage_DigiDummy = new System.Windows.Forms.TabPage();
            this.tabPage_AnaConfirm = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.tabPage_DigiConfirm = new System.Windows.Forms.TabPage();
            this.label199 = new System.Windows.Forms.Label();
            this.label200 = new System.Windows.Forms.Label();
            this.label201 = new System.Windows.Forms.Label();
            this.label203 = new System.Windows.Forms.Label();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.groupBox_TraceMode = new System.Windows.Forms.GroupBox();
            this.radioButton_Continuous = new System.Windows.Forms.RadioButton();
            this.radioButton_Oneshot = new System.Windows.Forms.RadioButton();
            this.groupBox_SaveSize = new System.Windows.Forms.GroupBox();
            this.checkBox_SaveFile = new System.Windows.Forms.CheckBox();
            this.label207 = new System.Windows.Forms.Label();
            this.label206 = new System.Windows.Forms.Label();
            this.numericUpDown_FileAllSize = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_File1Size = new System.Windows.Forms.NumericUpDown();
            this.label205 = new System.Windows.Forms.Label();
            this.label204 = new System.Windows.Forms.Label();
            this.groupBox_TrgDetect = new System.Windows.Forms.GroupBox();
            this.radioButton_TrgAnd = new System.Windows.Forms.RadioButton();
            this.radioButton_TrgOr = new System.Windows.Forms.RadioButton();
            this.groupBox_AutoSave = new System.Windows.Forms.GroupBox();
            this.label150 = new System.Windows.Forms.Label();
            this.button17 = new System.Windows.Forms.Button();
            this.textBox_fileName = new System.Windows.Forms.TextBox();
            this.label149 = new System.Windows.Forms.Label();
            this.checkBox_AutoSave = new System.Windows.Forms.CheckBox();
            this.groupBox_SpecialCommand = new System.Windows.Forms.GroupBox();
            this.checkBox_ExtraCmmand = new System.Windows.Forms.CheckBox();
            this.groupBox_AutoTrace = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_Time = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_Date = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_Date_Label = new System.Windows.Forms.Label();
            this.dateTimePicker_Time_Label = new System.Windows.Forms.Label();
            this.checkBox_AutTrace = new System.Windows.Forms.CheckBox();
            this.groupBox_TrgPos = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_PreTrg = new System.Windows.Forms.NumericUpDown();
            this.trackBar_PreTrg = new System.Windows.Forms.TrackBar();
            this.groupBox_SmpTime = new System.Windows.Forms.GroupBox();
            this.comboBox_SmpTime1 = new System.Windows.Forms.ComboBox();
            this.label_SmpTime1 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.comboBox21 = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.comboBox25 = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.comboBox29 = new System.Windows.Forms.ComboBox();
            this.label69 = new System.Windows.Forms.Label();
            this.comboBox33 = new System.Windows.Forms.ComboBox();
            this.label78 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_TargetInv.SuspendLayout();
            this.groupBox_SelectCh.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox_A4_D.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox_A3_D.SuspendLayout();
            this.groupBox_A2_D.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox_A0.SuspendLayout();
            this.groupBox_A1_D.SuspendLayout();
            this.groupBox_A0_D.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabControl_Analog.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControl_Digital.SuspendLayout();
            this.tabPage_AnaConfirm.SuspendLayout();
            this.tabPage_DigiConfirm.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.groupBox_TraceMode.SuspendLayout();
            this.groupBox_SaveSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FileAllSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_File1Size)).BeginInit();
            this.groupBox_TrgDetect.SuspendLayout();
            this.groupBox_AutoSave.SuspendLayout();
            this.groupBox_SpecialCommand.SuspendLayout();
            this.groupBox_AutoTrace.SuspendLayout();
            this.groupBox_TrgPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PreTrg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_PreTrg)).BeginInit();
            this.groupBox_SmpTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage_AnaConfirm);
            this.tabControl1.Controls.Add(this.tabPage_DigiConfirm);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox_TargetInv);
            this.tabPage1.Controls.Add(this.groupBox_SelectCh);
            this.tabPage1.Name = "tabPage1";
            // 
            // groupBox_TargetInv
            // 
            resources.ApplyResources(this.groupBox_TargetInv, "groupBox_TargetInv");
            this.groupBox_TargetInv.Controls.Add(this.label_InvSelect_ReadOnly);
            this.groupBox_TargetInv.Controls.Add(this.label_InvName_ReadOnly);
            this.groupBox_TargetInv.Controls.Add(this.comboBox_InvSelect);
            this.groupBox_TargetInv.Controls.Add(this.label_InvSelect);
            this.groupBox_TargetInv.Controls.Add(this.comboBox_InvName);
            this.groupBox_TargetInv.Controls.Add(this.label_TargetInv);
            this.groupBox_TargetInv.Name = "groupBox_TargetInv";
            this.groupBox_TargetInv.TabStop = false;
            // 
            // label_InvSelect_ReadOnly
            // 
            resources.ApplyResources(this.label_InvSelect_ReadOnly, "label_InvSelect_ReadOnly");
            this.label_InvSelect_ReadOnly.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_InvSelect_ReadOnly.Name = "label_InvSelect_ReadOnly";
            // 
            // label_InvName_ReadOnly
            // 
            resources.ApplyResources(this.label_InvName_ReadOnly, "label_InvName_ReadOnly");
            this.label_InvName_ReadOnly.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_InvName_ReadOnly.Name = "label_InvName_ReadOnly";
            // 
            // comboBox_InvSelect
            // 
            resources.ApplyResources(this.comboBox_InvSelect, "comboBox_InvSelect");
            this.comboBox_InvSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InvSelect.FormattingEnabled = true;
            this.comboBox_InvSelect.Name = "comboBox_InvSelect";
            this.comboBox_InvSelect.SelectedIndexChanged += new System.EventHandler(this.comboBox_InvSelect_SelectedIndexChanged);
            // 
            // label_InvSelect
            // 
            resources.ApplyResources(this.label_InvSelect, "label_InvSelect");
            this.label_InvSelect.Name = "label_InvSelect";
            // 
            // comboBox_InvName
            // 
            resources.ApplyResources(this.comboBox_InvName, "comboBox_InvName");
            this.comboBox_InvName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InvName.FormattingEnabled = true;
            this.comboBox_InvName.Name = "comboBox_InvName";
            this.comboBox_InvName.SelectedIndexChanged += new System.EventHandler(this.comboBox_InvName_SelectedIndexChanged);
            // 
            // label_TargetInv
            // 
            resources.ApplyResources(this.label_TargetInv, "label_TargetInv");
            this.label_TargetInv.Name = "label_TargetInv";
            // 
            // groupBox_SelectCh
            // 
            resources.ApplyResources(this.groupBox_SelectCh, "groupBox_SelectCh");
            this.groupBox_SelectCh.Controls.Add(this.groupBox7);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A4_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox5);
            this.groupBox_SelectCh.Controls.Add(this.groupBox3);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A3_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A2_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox1);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A0);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A1_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A0_D);
            this.groupBox_SelectCh.Name = "groupBox_SelectCh";
            this.groupBox_SelectCh.TabStop = false;
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.radioButton_A4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // radioButton_A4
            // 
            resources.ApplyResources(this.radioButton_A4, "radioButton_A4");
            this.radioButton_A4.Name = "radioButton_A4";
            this.radioButton_A4.UseVisualStyleBackColor = true;
            this.radioButton_A4.CheckedChanged += new System.EventHandler(this.radioButton_A4_CheckedChanged);
            // 
            // groupBox_A4_D
            // 
            resources.ApplyResources(this.groupBox_A4_D, "groupBox_A4_D");
            this.groupBox_A4_D.Controls.Add(this.label3);
            this.groupBox_A4_D.Name = "groupBox_A4_D";
            this.groupBox_A4_D.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.radioButton_A3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // radioButton_A3
            // 
            resources.ApplyResources(this.radioButton_A3, "radioButton_A3");
            this.radioButton_A3.Name = "radioButton_A3";
            this.radioButton_A3.UseVisualStyleBackColor = true;
            this.radioButton_A3.CheckedChanged += new System.EventHandler(this.radioButton_A3_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.radioButton_A2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radioButton_A2
            // 
            resources.ApplyResources(this.radioButton_A2, "radioButton_A2");
            this.radioButton_A2.Name = "radioButton_A2";
            this.radioButton_A2.UseVisualStyleBackColor = true;
            this.radioButton_A2.CheckedChanged += new System.EventHandler(this.radioButton_A2_CheckedChanged);
            // 
            // groupBox_A3_D
            // 
            resources.ApplyResources(this.groupBox_A3_D, "groupBox_A3_D");
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D5);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D4);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D3);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D2);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D1);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D0);
            this.groupBox_A3_D.Name = "groupBox_A3_D";
            this.groupBox_A3_D.TabStop = false;
            // 
            // radioButton_A3_D5
            // 
            resources.ApplyResources(this.radioButton_A3_D5, "radioButton_A3_D5");
            this.radioButton_A3_D5.Name = "radioButton_A3_D5";
            this.radioButton_A3_D5.TabStop = true;
            this.radioButton_A3_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D4
            // 
            resources.ApplyResources(this.radioButton_A3_D4, "radioButton_A3_D4");
            this.radioButton_A3_D4.Name = "radioButton_A3_D4";
            this.radioButton_A3_D4.TabStop = true;
            this.radioButton_A3_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D3
            // 
            resources.ApplyResources(this.radioButton_A3_D3, "radioButton_A3_D3");
            this.radioButton_A3_D3.Name = "radioButton_A3_D3";
            this.radioButton_A3_D3.TabStop = true;
            this.radioButton_A3_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D2
            // 
            resources.ApplyResources(this.radioButton_A3_D2, "radioButton_A3_D2");
            this.radioButton_A3_D2.Name = "radioButton_A3_D2";
            this.radioButton_A3_D2.TabStop = true;
            this.radioButton_A3_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D1
            // 
            resources.ApplyResources(this.radioButton_A3_D1, "radioButton_A3_D1");
            this.radioButton_A3_D1.Name = "radioButton_A3_D1";
            this.radioButton_A3_D1.TabStop = true;
            this.radioButton_A3_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D0
            // 
            resources.ApplyResources(this.radioButton_A3_D0, "radioButton_A3_D0");
            this.radioButton_A3_D0.Name = "radioButton_A3_D0";
            this.radioButton_A3_D0.TabStop = true;
            this.radioButton_A3_D0.UseVisualStyleBackColor = true;
            // 
            // groupBox_A2_D
            // 
            resources.ApplyResources(this.groupBox_A2_D, "groupBox_A2_D");
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D6);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D5);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D4);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D3);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D2);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D1);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D0);
            this.groupBox_A2_D.Name = "groupBox_A2_D";
            this.groupBox_A2_D.TabStop = false;
            // 
            // radioButton_A2_D6
            // 
            resources.ApplyResources(this.radioButton_A2_D6, "radioButton_A2_D6");
            this.radioButton_A2_D6.Name = "radioButton_A2_D6";
            this.radioButton_A2_D6.TabStop = true;
            this.radioButton_A2_D6.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D5
            // 
            resources.ApplyResources(this.radioButton_A2_D5, "radioButton_A2_D5");
            this.radioButton_A2_D5.Name = "radioButton_A2_D5";
            this.radioButton_A2_D5.TabStop = true;
            this.radioButton_A2_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D4
            // 
            resources.ApplyResources(this.radioButton_A2_D4, "radioButton_A2_D4");
            this.radioButton_A2_D4.Name = "radioButton_A2_D4";
            this.radioButton_A2_D4.TabStop = true;
            this.radioButton_A2_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D3
            // 
            resources.ApplyResources(this.radioButton_A2_D3, "radioButton_A2_D3");
            this.radioButton_A2_D3.Name = "radioButton_A2_D3";
            this.radioButton_A2_D3.TabStop = true;
            this.radioButton_A2_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D2
            // 
            resources.ApplyResources(this.radioButton_A2_D2, "radioButton_A2_D2");
            this.radioButton_A2_D2.Name = "radioButton_A2_D2";
            this.radioButton_A2_D2.TabStop = true;
            this.radioButton_A2_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D1
            // 
            resources.ApplyResources(this.radioButton_A2_D1, "radioButton_A2_D1");
            this.radioButton_A2_D1.Name = "radioButton_A2_D1";
            this.radioButton_A2_D1.TabStop = true;
            this.radioButton_A2_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D0
            // 
            resources.ApplyResources(this.radioButton_A2_D0, "radioButton_A2_D0");
            this.radioButton_A2_D0.Name = "radioButton_A2_D0";
            this.radioButton_A2_D0.TabStop = true;
            this.radioButton_A2_D0.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButton_A1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButton_A1
            // 
            resources.ApplyResources(this.radioButton_A1, "radioButton_A1");
            this.radioButton_A1.Name = "radioButton_A1";
            this.radioButton_A1.UseVisualStyleBackColor = true;
            this.radioButton_A1.CheckedChanged += new System.EventHandler(this.radioButton_A1_CheckedChanged);
            // 
            // groupBox_A0
            // 
            resources.ApplyResources(this.groupBox_A0, "groupBox_A0");
            this.groupBox_A0.Controls.Add(this.radioButton_A0);
            this.groupBox_A0.Name = "groupBox_A0";
            this.groupBox_A0.TabStop = false;
            // 
            // radioButton_A0
            // 
            resources.ApplyResources(this.radioButton_A0, "radioButton_A0");
            this.radioButton_A0.Name = "radioButton_A0";
            this.radioButton_A0.UseVisualStyleBackColor = true;
            this.radioButton_A0.CheckedChanged += new System.EventHandler(this.radioButton_A0_CheckedChanged);
            // 
            // groupBox_A1_D
            // 
            resources.ApplyResources(this.groupBox_A1_D, "groupBox_A1_D");
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D7);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D6);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D5);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D4);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D3);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D2);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D1);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D0);
            this.groupBox_A1_D.Name = "groupBox_A1_D";
            this.groupBox_A1_D.TabStop = false;
            // 
            // radioButton_A1_D7
            // 
            resources.ApplyResources(this.radioButton_A1_D7, "radioButton_A1_D7");
            this.radioButton_A1_D7.Name = "radioButton_A1_D7";
            this.radioButton_A1_D7.TabStop = true;
            this.radioButton_A1_D7.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D6
            // 
            resources.ApplyResources(this.radioButton_A1_D6, "radioButton_A1_D6");
            this.radioButton_A1_D6.Name = "radioButton_A1_D6";
            this.radioButton_A1_D6.TabStop = true;
            this.radioButton_A1_D6.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D5
            // 
            resources.ApplyResources(this.radioButton_A1_D5, "radioButton_A1_D5");
            this.radioButton_A1_D5.Name = "radioButton_A1_D5";
            this.radioButton_A1_D5.TabStop = true;
            this.radioButton_A1_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D4
            // 
            resources.ApplyResources(this.radioButton_A1_D4, "radioButton_A1_D4");
            this.radioButton_A1_D4.Name = "radioButton_A1_D4";
            this.radioButton_A1_D4.TabStop = true;
            this.radioButton_A1_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D3
            // 
            resources.ApplyResources(this.radioButton_A1_D3, "radioButton_A1_D3");
            this.radioButton_A1_D3.Name = "radioButton_A1_D3";
            this.radioButton_A1_D3.TabStop = true;
            this.radioButton_A1_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D2
            // 
            resources.ApplyResources(this.radioButton_A1_D2, "radioButton_A1_D2");
            this.radioButton_A1_D2.Name = "radioButton_A1_D2";
            this.radioButton_A1_D2.TabStop = true;
            this.radioButton_A1_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D1
            // 
            resources.ApplyResources(this.radioButton_A1_D1, "radioButton_A1_D1");
            this.radioButton_A1_D1.Name = "radioButton_A1_D1";
            this.radioButton_A1_D1.TabStop = true;
            this.radioButton_A1_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D0
            // 
            resources.ApplyResources(this.radioButton_A1_D0, "radioButton_A1_D0");
            this.radioButton_A1_D0.Name = "radioButton_A1_D0";
            this.radioButton_A1_D0.TabStop = true;
            this.radioButton_A1_D0.UseVisualStyleBackColor = true;
            // 
            // groupBox_A0_D
            // 
            resources.ApplyResources(this.groupBox_A0_D, "groupBox_A0_D");
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D8);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D7);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D6);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D5);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D4);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D3);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D2);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D1);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D0);
            this.groupBox_A0_D.Name = "groupBox_A0_D";
            this.groupBox_A0_D.TabStop = false;
            // 
            // radioButton_A0_D8
            // 
            resources.ApplyResources(this.radioButton_A0_D8, "radioButton_A0_D8");
            this.radioButton_A0_D8.Name = "radioButton_A0_D8";
            this.radioButton_A0_D8.TabStop = true;
            this.radioButton_A0_D8.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D7
            // 
            resources.ApplyResources(this.radioButton_A0_D7, "radioButton_A0_D7");
            this.radioButton_A0_D7.Name = "radioButton_A0_D7";
            this.radioButton_A0_D7.TabStop = true;
            this.radioButton_A0_D7.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D6
            // 
            resources.ApplyResources(this.radioButton_A0_D6, "radioButton_A0_D6");
            this.radioButton_A0_D6.Name = "radioButton_A0_D6";
            this.radioButton_A0_D6.TabStop = true;
            this.radioButton_A0_D6.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D5
            // 
            resources.ApplyResources(this.radioButton_A0_D5, "radioButton_A0_D5");
            this.radioButton_A0_D5.Name = "radioButton_A0_D5";
            this.radioButton_A0_D5.TabStop = true;
            this.radioButton_A0_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D4
            // 
            resources.ApplyResources(this.radioButton_A0_D4, "radioButton_A0_D4");
            this.radioButton_A0_D4.Name = "radioButton_A0_D4";
            this.radioButton_A0_D4.TabStop = true;
            this.radioButton_A0_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D3
            // 
            resources.ApplyResources(this.radioButton_A0_D3, "radioButton_A0_D3");
            this.radioButton_A0_D3.Name = "radioButton_A0_D3";
            this.radioButton_A0_D3.TabStop = true;
            this.radioButton_A0_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D2
            // 
            resources.ApplyResources(this.radioButton_A0_D2, "radioButton_A0_D2");
            this.radioButton_A0_D2.Name = "radioButton_A0_D2";
            this.radioButton_A0_D2.TabStop = true;
            this.radioButton_A0_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D1
            // 
            resources.ApplyResources(this.radioButton_A0_D1, "radioButton_A0_D1");
            this.radioButton_A0_D1.Name = "radioButton_A0_D1";
            this.radioButton_A0_D1.TabStop = true;
            this.radioButton_A0_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D0
            // 
            resources.ApplyResources(this.radioButton_A0_D0, "radioButton_A0_D0");
            this.radioButton_A0_D0.Name = "radioButton_A0_D0";
            this.radioButton_A0_D0.TabStop = true;
            this.radioButton_A0_D0.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.tabControl_Analog);
            this.tabPage3.Name = "tabPage3";
            // 
            // tabControl_Analog
            // 
            resources.ApplyResources(this.tabControl_Analog, "tabControl_Analog");
            this.tabControl_Analog.Controls.Add(this.tabPage_AnaDummy);
            this.tabControl_Analog.Name = "tabControl_Analog";
            this.tabControl_Analog.SelectedIndex = 0;
            // 
            // tabPage_AnaDummy
            // 
            resources.ApplyResources(this.tabPage_AnaDummy, "tabPage_AnaDummy");
            this.tabPage_AnaDummy.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_AnaDummy.Name = "tabPage_AnaDummy";
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.tabControl_Digital);
            this.tabPage4.Name = "tabPage4";
            // 
            // tabControl_Digital
            // 
            resources.ApplyResources(this.tabControl_Digital, "tabControl_Digital");
            this.tabControl_Digital.Controls.Add(this.tabPage_DigiDummy);
            this.tabControl_Digital.Name = "tabControl_Digital";
            this.tabControl_Digital.SelectedIndex = 0;
            // 
            // tabPage_DigiDummy
            // 
            resources.ApplyResources(this.tabPage_DigiDummy, "tabPage_DigiDummy");
            this.tabPage_DigiDummy.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_DigiDummy.Name = "tabPage_DigiDummy";
            // 
            // tabPage_AnaConfirm
            // 
            resources.ApplyResources(this.tabPage_AnaConfirm, "tabPage_AnaConfirm");
            this.tabPage_AnaConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_AnaConfirm.Controls.Add(this.label1);
            this.tabPage_AnaConfirm.Controls.Add(this.label103);
            this.tabPage_AnaConfirm.Controls.Add(this.label101);
            this.tabPage_AnaConfirm.Controls.Add(this.label99);
            this.tabPage_AnaConfirm.Controls.Add(this.label97);
            this.tabPage_AnaConfirm.Name = "tabPage_AnaConfirm";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label103
            // 
            resources.ApplyResources(this.label103, "label103");
            this.label103.Name = "label103";
            // 
            // label101
            // 
            resources.ApplyResources(this.label101, "label101");
            this.label101.Name = "label101";
            // 
            // label99
            // 
            resources.ApplyResources(this.label99, "label99");
            this.label99.Name = "label99";
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.Name = "label97";
            // 
            // tabPage_DigiConfirm
            // 
            resources.ApplyResources(this.tabPage_DigiConfirm, "tabPage_DigiConfirm");
            this.tabPage_DigiConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_DigiConfirm.Controls.Add(this.label199);
            this.tabPage_DigiConfirm.Controls.Add(this.label200);
            this.tabPage_DigiConfirm.Controls.Add(this.label201);
            this.tabPage_DigiConfirm.Controls.Add(this.label203);
            this.tabPage_DigiConfirm.Name = "tabPage_DigiConfirm";
            // 
            // label199
            // 
            resources.ApplyResources(this.label199, "label199");
            this.label199.Name = "label199";
            // 
            // label200
            // 
            resources.ApplyResources(this.label200, "label200");
            this.label200.Name = "label200";
            // 
            // label201
            // 
            resources.ApplyResources(this.label201, "label201");
            this.label201.Name = "label201";
            // 
            // label203
            // 
            resources.ApplyResources(this.label203, "label203");
            this.label203.Name = "label203";
            // 
            // tabPage11
            // 
            resources.ApplyResources(this.tabPage11, "tabPage11");
            this.tabPage11.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage11.Controls.Add(this.groupBox_TraceMode);
            this.tabPage11.Controls.Add(this.groupBox_SaveSize);
            this.tabPage11.Controls.Add(this.groupBox_TrgDetect);
            this.tabPage11.Controls.Add(this.groupBox_AutoSave);
            this.tabPage11.Controls.Add(this.groupBox_SpecialCommand);
            this.tabPage11.Controls.Add(this.groupBox_AutoTrace);
            this.tabPage11.Controls.Add(this.groupBox_TrgPos);
            this.tabPage11.Controls.Add(this.groupBox_SmpTime);
            this.tabPage11.Name = "tabPage11";
            // 
            // groupBox_TraceMode
            // 
            resources.ApplyResources(this.groupBox_TraceMode, "groupBox_TraceMode");
            this.groupBox_TraceMode.Controls.Add(this.radioButton_Continuous);
            this.groupBox_TraceMode.Controls.Add(this.radioButton_Oneshot);
            this.groupBox_TraceMode.Name = "groupBox_TraceMode";
            this.groupBox_TraceMode.TabStop = false;
            // 
            // radioButton_Continuous
            // 
            resources.ApplyResources(this.radioButton_Continuous, "radioButton_Continuous");
            this.radioButton_Continuous.Name = "radioButton_Continuous";
            this.radioButton_Continuous.TabStop = true;
            this.radioButton_Continuous.UseVisualStyleBackColor = true;
            this.radioButton_Continuous.CheckedChanged += new System.EventHandler(this.radioButton_Continuous_CheckedChanged);
            // 
            // radioButton_Oneshot
            // 
            resources.ApplyResources(this.radioButton_Oneshot, "radioButton_Oneshot");
            this.radioButton_Oneshot.Name = "radioButton_Oneshot";
            this.radioButton_Oneshot.TabStop = true;
            this.radioButton_Oneshot.UseVisualStyleBackColor = true;
            this.radioButton_Oneshot.CheckedChanged += new System.EventHandler(this.radioButton_Oneshot_CheckedChanged);
            // 
            // groupBox_SaveSize
            // 
            resources.ApplyResources(this.groupBox_SaveSize, "groupBox_SaveSize");
            this.groupBox_SaveSize.Controls.Add(this.checkBox_SaveFile);
            this.groupBox_SaveSize.Controls.Add(this.label207);
            this.groupBox_SaveSize.Controls.Add(this.label206);
            this.groupBox_SaveSize.Controls.Add(this.numericUpDown_FileAllSize);
            this.groupBox_SaveSize.Controls.Add(this.numericUpDown_File1Size);
            this.groupBox_SaveSize.Controls.Add(this.label205);
            this.groupBox_SaveSize.Controls.Add(this.label204);
            this.groupBox_SaveSize.Name = "groupBox_SaveSize";
            this.groupBox_SaveSize.TabStop = false;
            // 
            // checkBox_SaveFile
            // 
            resources.ApplyResources(this.checkBox_SaveFile, "checkBox_SaveFile");
            this.checkBox_SaveFile.Checked = true;
            this.checkBox_SaveFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_SaveFile.Name = "checkBox_SaveFile";
            this.checkBox_SaveFile.UseVisualStyleBackColor = true;
            this.checkBox_SaveFile.CheckedChanged += new System.EventHandler(this.checkBox_SaveFile_CheckedChanged);
            // 
            // label207
            // 
            resources.ApplyResources(this.label207, "label207");
            this.label207.Name = "label207";
            // 
            // label206
            // 
            resources.ApplyResources(this.label206, "label206");
            this.label206.Name = "label206";
            // 
            // numericUpDown_FileAllSize
            // 
            resources.ApplyResources(this.numericUpDown_FileAllSize, "numericUpDown_FileAllSize");
            this.numericUpDown_FileAllSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_FileAllSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_FileAllSize.Name = "numericUpDown_FileAllSize";
            this.numericUpDown_FileAllSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_File1Size
            // 
            resources.ApplyResources(this.numericUpDown_File1Size, "numericUpDown_File1Size");
            this.numericUpDown_File1Size.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_File1Size.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_File1Size.Name = "numericUpDown_File1Size";
            this.numericUpDown_File1Size.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label205
            // 
            resources.ApplyResources(this.label205, "label205");
            this.label205.Name = "label205";
            // 
            // label204
            // 
            resources.ApplyResources(this.label204, "label204");
            this.label204.Name = "label204";
            // 
            // groupBox_TrgDetect
            // 
            resources.ApplyResources(this.groupBox_TrgDetect, "groupBox_TrgDetect");
            this.groupBox_TrgDetect.Controls.Add(this.radioButton_TrgAnd);
            this.groupBox_TrgDetect.Controls.Add(this.radioButton_TrgOr);
            this.groupBox_TrgDetect.Name = "groupBox_TrgDetect";
            this.groupBox_TrgDetect.TabStop = false;
            // 
            // radioButton_TrgAnd
            // 
            resources.ApplyResources(this.radioButton_TrgAnd, "radioButton_TrgAnd");
            this.radioButton_TrgAnd.Name = "radioButton_TrgAnd";
            this.radioButton_TrgAnd.TabStop = true;
            this.radioButton_TrgAnd.UseVisualStyleBackColor = true;
            // 
            // radioButton_TrgOr
            // 
            resources.ApplyResources(this.radioButton_TrgOr, "radioButton_TrgOr");
            this.radioButton_TrgOr.Name = "radioButton_TrgOr";
            this.radioButton_TrgOr.TabStop = true;
            this.radioButton_TrgOr.UseVisualStyleBackColor = true;
            // 
            // groupBox_AutoSave
            // 
            resources.ApplyResources(this.groupBox_AutoSave, "groupBox_AutoSave");
            this.groupBox_AutoSave.Controls.Add(this.label150);
            this.groupBox_AutoSave.Controls.Add(this.button17);
            this.groupBox_AutoSave.Controls.Add(this.textBox_fileName);
            this.groupBox_AutoSave.Controls.Add(this.label149);
            this.groupBox_AutoSave.Controls.Add(this.checkBox_AutoSave);
            this.groupBox_AutoSave.Name = "groupBox_AutoSave";
            this.groupBox_AutoSave.TabStop = false;
            // 
            // label150
            // 
            resources.ApplyResources(this.label150, "label150");
            this.label150.Name = "label150";
            // 
            // button17
            // 
            resources.ApplyResources(this.button17, "button17");
            this.button17.Name = "button17";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // textBox_fileName
            // 
            resources.ApplyResources(this.textBox_fileName, "textBox_fileName");
            this.textBox_fileName.Name = "textBox_fileName";
            // 
            // label149
            // 
            resources.ApplyResources(this.label149, "label149");
            this.label149.Name = "label149";
            // 
            // checkBox_AutoSave
            // 
            resources.ApplyResources(this.checkBox_AutoSave, "checkBox_AutoSave");
            this.checkBox_AutoSave.Checked = true;
            this.checkBox_AutoSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutoSave.Name = "checkBox_AutoSave";
            this.checkBox_AutoSave.UseVisualStyleBackColor = true;
            this.checkBox_AutoSave.CheckedChanged += new System.EventHandler(this.checkBox_AutoSave_CheckedChanged);
            // 
            // groupBox_SpecialCommand
            // 
            resources.ApplyResources(this.groupBox_SpecialCommand, "groupBox_SpecialCommand");
            this.groupBox_SpecialCommand.Controls.Add(this.checkBox_ExtraCmmand);
            this.groupBox_SpecialCommand.Name = "groupBox_SpecialCommand";
            this.groupBox_SpecialCommand.TabStop = false;
            // 
            // checkBox_ExtraCmmand
            // 
            resources.ApplyResources(this.checkBox_ExtraCmmand, "checkBox_ExtraCmmand");
            this.checkBox_ExtraCmmand.Name = "checkBox_ExtraCmmand";
            this.checkBox_ExtraCmmand.UseVisualStyleBackColor = true;
            this.checkBox_ExtraCmmand.CheckedChanged += new System.EventHandler(this.checkBox_ExtraCmmand_CheckedChanged);
            // 
            // groupBox_AutoTrace
            // 
            resources.ApplyResources(this.groupBox_AutoTrace, "groupBox_AutoTrace");
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Time);
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Date);
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Date_Label);
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Time_Label);
            this.groupBox_AutoTrace.Controls.Add(this.checkBox_AutTrace);
            this.groupBox_AutoTrace.Name = "groupBox_AutoTrace";
            this.groupBox_AutoTrace.TabStop = false;
            // 
            // dateTimePicker_Time
            // 
            resources.ApplyResources(this.dateTimePicker_Time, "dateTimePicker_Time");
            this.dateTimePicker_Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_Time.Name = "dateTimePicker_Time";
            this.dateTimePicker_Time.ShowUpDown = true;
            // 
            // dateTimePicker_Date
            // 
            resources.ApplyResources(this.dateTimePicker_Date, "dateTimePicker_Date");
            this.dateTimePicker_Date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_Date.Name = "dateTimePicker_Date";
            // 
            // dateTimePicker_Date_Label
            // 
            resources.ApplyResources(this.dateTimePicker_Date_Label, "dateTimePicker_Date_Label");
            this.dateTimePicker_Date_Label.Name = "dateTimePicker_Date_Label";
            // 
            // dateTimePicker_Time_Label
            // 
            resources.ApplyResources(this.dateTimePicker_Time_Label, "dateTimePicker_Time_Label");
            this.dateTimePicker_Time_Label.Name = "dateTimePicker_Time_Label";
            // 
            // checkBox_AutTrace
            // 
            resources.ApplyResources(this.checkBox_AutTrace, "checkBox_AutTrace");
            this.checkBox_AutTrace.Checked = true;
            this.checkBox_AutTrace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutTrace.Name = "checkBox_AutTrace";
            this.checkBox_AutTrace.UseVisualStyleBackColor = true;
            this.checkBox_AutTrace.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox_TrgPos
            // 
            resources.ApplyResources(this.groupBox_TrgPos, "groupBox_TrgPos");
            this.groupBox_TrgPos.Controls.Add(this.label2);
            this.groupBox_TrgPos.Controls.Add(this.numericUpDown_PreTrg);
            this.groupBox_TrgPos.Controls.Add(this.trackBar_PreTrg);
            this.groupBox_TrgPos.Name = "groupBox_TrgPos";
            this.groupBox_TrgPos.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown_PreTrg
            // 
            resources.ApplyResources(this.numericUpDown_PreTrg, "numericUpDown_PreTrg");
            this.numericUpDown_PreTrg.Maximum = new decimal(new int[] {
            499,
            0,
            0,
            0});
            this.numericUpDown_PreTrg.Name = "numericUpDown_PreTrg";
            this.numericUpDown_PreTrg.ValueChanged += new System.EventHandler(this.numericUpDown_PreTrg_ValueChanged);
            // 
            // trackBar_PreTrg
            // 
            resources.ApplyResources(this.trackBar_PreTrg, "trackBar_PreTrg");
            this.trackBar_PreTrg.BackColor = System.Drawing.SystemColors.Control;
            this.trackBar_PreTrg.Maximum = 499;
            this.trackBar_PreTrg.Name = "trackBar_PreTrg";
            this.trackBar_PreTrg.ValueChanged += new System.EventHandler(this.trackBar_PreTrg_ValueChanged);
            // 
            // groupBox_SmpTime
            // 
            resources.ApplyResources(this.groupBox_SmpTime, "groupBox_SmpTime");
            this.groupBox_SmpTime.Controls.Add(this.comboBox_SmpTime1);
            this.groupBox_SmpTime.Controls.Add(this.label_SmpTime1);
            this.groupBox_SmpTime.Name = "groupBox_SmpTime";
            this.groupBox_SmpTime.TabStop = false;
            // 
            // comboBox_SmpTime1
            // 
            resources.ApplyResources(this.comboBox_SmpTime1, "comboBox_SmpTime1");
            this.comboBox_SmpTime1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SmpTime1.FormattingEnabled = true;
            this.comboBox_SmpTime1.Items.AddRange(new object[] {
            resources.GetString("comboBox_SmpTime1.Items"),
            resources.GetString("comboBox_SmpTime1.Items1"),
            resources.GetString("comboBox_SmpTime1.Items2"),
            resources.GetString("comboBox_SmpTime1.Items3"),
            resources.GetString("comboBox_SmpTime1.Items4"),
            resources.GetString("comboBox_SmpTime1.Items5"),
            resources.GetString("comboBox_SmpTime1.Items6"),
            resources.GetString("comboBox_SmpTime1.Items7")});
            this.comboBox_SmpTime1.Name = "comboBox_SmpTime1";
            this.comboBox_SmpTime1.SelectedIndexChanged += new System.EventHandler(this.comboBox_SmpTime1_SelectedIndexChanged);
            // 
            // label_SmpTime1
            // 
            resources.ApplyResources(this.label_SmpTime1, "label_SmpTime1");
            this.label_SmpTime1.Name = "label_SmpTime1";
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // comboBox7
            // 
            resources.ApplyResources(this.comboBox7, "comboBox7");
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Name = "comboBox7";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // comboBox8
            // 
            resources.ApplyResources(this.comboBox8, "comboBox8");
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Name = "comboBox8";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // comboBox21
            // 
            resources.ApplyResources(this.comboBox21, "comboBox21");
            this.comboBox21.FormattingEnabled = true;
            this.comboBox21.Name = "comboBox21";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // comboBox25
            // 
            resources.ApplyResources(this.comboBox25, "comboBox25");
            this.comboBox25.FormattingEnabled = true;
            this.comboBox25.Name = "comboBox25";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // comboBox29
            // 
            resources.ApplyResources(this.comboBox29, "comboBox29");
            this.comboBox29.FormattingEnabled = true;
            this.comboBox29.Name = "comboBox29";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // comboBox33
            // 
            resources.ApplyResources(this.comboBox33, "comboBox33");
            this.comboBox33.FormattingEnabled = true;
            this.comboBox33.Name = "comboBox33";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // Dialog_WaveDetailsSetting
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_WaveDetailsSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_WaveDetailsSetting_FormClosed);
            this.Load += new System.EventHandler(this.Dialog_WaveDetailsSetting_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox_TargetInv.ResumeLayout(false);
            this.groupBox_TargetInv.PerformLayout();
            this.groupBox_SelectCh.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox_A4_D.ResumeLayout(false);
            this.groupBox_A4_D.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox_A3_D.ResumeLayout(false);
            this.groupBox_A3_D.PerformLayout();
            this.groupBox_A2_D.ResumeLayout(false);
            this.groupBox_A2_D.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_A0.ResumeLayout(false);
            this.groupBox_A0.PerformLayout();
            this.groupBox_A1_D.ResumeLayout(false);
            this.groupBox_A1_D.PerformLayout();
            this.groupBox_A0_D.ResumeLayout(false);
            this.groupBox_A0_D.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabControl_Analog.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabControl_Digital.ResumeLayout(false);
            this.tabPage_AnaConfirm.ResumeLayout(false);
            this.tabPage_AnaConfirm.PerformLayout();
            this.tabPage_DigiConfirm.ResumeLayout(false);
            this.tabPage_DigiConfirm.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.groupBox_TraceMode.ResumeLayout(false);
            this.groupBox_TraceMode.PerformLayout();
            this.groupBox_SaveSize.ResumeLayout(false);
            this.groupBox_SaveSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FileAllSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_File1Size)).EndInit();
            this.groupBox_TrgDetect.ResumeLayout(false);
            this.groupBox_TrgDetect.PerformLayout();
            this.groupBox_AutoSave.ResumeLayout(false);
            this.groupBox_AutoSave.PerformLayout();
            this.groupBox_SpecialCommand.ResumeLayout(false);
            this.groupBox_SpecialCommand.PerformLayout();
            this.groupBox_AutoTrace.ResumeLayout(false);
            this.groupBox_AutoTrace.PerformLayout();
            this.groupBox_TrgPos.ResumeLayout(false);
            this.groupBox_TrgPos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PreTrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_PreTrg)).EndInit();
            this.groupBox_SmpTime.ResumeLayout(false);
            this.groupBox_SmpTime.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Stays null because InitializeComponent creates no component container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage_AnaConfirm;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.GroupBox groupBox_SelectCh;
        private System.Windows.Forms.GroupBox groupBox_A0;
        private System.Windows.Forms.GroupBox groupBox_A0_D;
        private System.Windows.Forms.RadioButton radioButton_A0_D4;
        private System.Windows.Forms.RadioButton radioButton_A0_D3;
        private System.Windows.Forms.RadioButton radioButton_A0_D2;
        private System.Windows.Forms.RadioButton radioButton_A0_D1;
        private System.Windows.Forms.RadioButton radioButton_A0_D0;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ComboBox comboBox21;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox comboBox25;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.ComboBox comboBox29;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.ComboBox comboBox33;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label103;
        /// <summary>
        /// Trigger column header on the analog confirmation page; viewAnalogChSetting hides it in
        /// TBM.
        /// </summary>
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.GroupBox groupBox_SmpTime;
        private System.Windows.Forms.Label label_SmpTime1;
        private System.Windows.Forms.GroupBox groupBox_AutoSave;
        private System.Windows.Forms.CheckBox checkBox_AutoSave;
        private System.Windows.Forms.GroupBox groupBox_AutoTrace;
        private System.Windows.Forms.Label dateTimePicker_Date_Label;
        private System.Windows.Forms.Label dateTimePicker_Time_Label;
        private System.Windows.Forms.CheckBox checkBox_AutTrace;
        private System.Windows.Forms.GroupBox groupBox_TrgPos;
        /// <summary>
        /// The designer items are cleared in the constructor, and the list is rebuilt from
        /// mArySamplingTable.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_SmpTime1;
        private System.Windows.Forms.GroupBox groupBox_SpecialCommand;
        private System.Windows.Forms.CheckBox checkBox_ExtraCmmand;
        private System.Windows.Forms.Label label150;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.TextBox textBox_fileName;
        private System.Windows.Forms.Label label149;
        private System.Windows.Forms.GroupBox groupBox_TrgDetect;
        private System.Windows.Forms.RadioButton radioButton_TrgAnd;
        private System.Windows.Forms.RadioButton radioButton_TrgOr;
        private System.Windows.Forms.RadioButton radioButton_A0;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Date;
        private System.Windows.Forms.RadioButton radioButton_A0_D8;
        private System.Windows.Forms.RadioButton radioButton_A0_D7;
        private System.Windows.Forms.RadioButton radioButton_A0_D6;
        private System.Windows.Forms.RadioButton radioButton_A0_D5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox_SaveSize;
        private System.Windows.Forms.Label label205;
        private System.Windows.Forms.Label label204;
        /// <summary>
        /// The designer maximum of 499 is overwritten in Update_EtcTub from the model's pre-trigger
        /// limit.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBar_PreTrg;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Time;
        private System.Windows.Forms.Label label207;
        private System.Windows.Forms.Label label206;
        private System.Windows.Forms.NumericUpDown numericUpDown_FileAllSize;
        /// <summary>
        /// Range 2 to 10000. Update_EtcTub assigns a derived value that throws if it falls outside
        /// this range.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown_File1Size;
        private System.Windows.Forms.TabPage tabPage_DigiConfirm;
        private System.Windows.Forms.Label label199;
        private System.Windows.Forms.Label label200;
        private System.Windows.Forms.Label label201;
        private System.Windows.Forms.Label label203;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabControl tabControl_Analog;
        /// <summary>
        /// Placeholder page that InitTabPage disposes and sets to null.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage_AnaDummy;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabControl tabControl_Digital;
        private System.Windows.Forms.TabPage tabPage_DigiDummy;
        private System.Windows.Forms.NumericUpDown numericUpDown_PreTrg;
        private System.Windows.Forms.GroupBox groupBox_TargetInv;
        /// <summary>
        /// Hidden once construction finishes; label_InvName_ReadOnly shows its text in the same
        /// place.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_InvName;
        private System.Windows.Forms.Label label_TargetInv;
        private System.Windows.Forms.CheckBox checkBox_SaveFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radioButton_A4;
        private System.Windows.Forms.GroupBox groupBox_A4_D;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton_A3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton_A2;
        private System.Windows.Forms.GroupBox groupBox_A3_D;
        private System.Windows.Forms.RadioButton radioButton_A3_D5;
        private System.Windows.Forms.RadioButton radioButton_A3_D4;
        private System.Windows.Forms.RadioButton radioButton_A3_D3;
        private System.Windows.Forms.RadioButton radioButton_A3_D2;
        private System.Windows.Forms.RadioButton radioButton_A3_D1;
        private System.Windows.Forms.RadioButton radioButton_A3_D0;
        private System.Windows.Forms.GroupBox groupBox_A2_D;
        private System.Windows.Forms.RadioButton radioButton_A2_D6;
        private System.Windows.Forms.RadioButton radioButton_A2_D5;
        private System.Windows.Forms.RadioButton radioButton_A2_D4;
        private System.Windows.Forms.RadioButton radioButton_A2_D3;
        private System.Windows.Forms.RadioButton radioButton_A2_D2;
        private System.Windows.Forms.RadioButton radioButton_A2_D1;
        private System.Windows.Forms.RadioButton radioButton_A2_D0;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_A1;
        private System.Windows.Forms.GroupBox groupBox_A1_D;
        private System.Windows.Forms.RadioButton radioButton_A1_D7;
        private System.Windows.Forms.RadioButton radioButton_A1_D6;
        private System.Windows.Forms.RadioButton radioButton_A1_D5;
        private System.Windows.Forms.RadioButton radioButton_A1_D4;
        private System.Windows.Forms.RadioButton radioButton_A1_D3;
        private System.Windows.Forms.RadioButton radioButton_A1_D2;
        private System.Windows.Forms.RadioButton radioButton_A1_D1;
        private System.Windows.Forms.RadioButton radioButton_A1_D0;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_InvSelect;
        private System.Windows.Forms.ComboBox comboBox_InvSelect;
        private System.Windows.Forms.Label label_InvSelect_ReadOnly;
        private System.Windows.Forms.Label label_InvName_ReadOnly;
        private System.Windows.Forms.GroupBox groupBox_TraceMode;
        private System.Windows.Forms.RadioButton radioButton_Continuous;
        private System.Windows.Forms.RadioButton radioButton_Oneshot;

        #endregion

        //[Vt,SP5で追加],[KI対応]
        /// <summary>
        /// 設定対象のインバータ機種情報「記録装置情報」
        /// </summary>
        private void Update_CHConstitutionTub(bool bEventAdd)
        {
            // Handlers for each digital-count button are attached only on request, which only the
            // constructor makes. D6 exists only for up to two analog channels, D7 for up to one
            // and D8 for none, because analog plus digital never exceeds eight.
            if( bEventAdd )
            {
                // Ai Setting A-Digital Event add
                radioButton_A0_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);
                radioButton_A1_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);
                radioButton_A2_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);
                radioButton_A3_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);
            
                // Setting Digital Hantei Ari Nashi Event add
                radioButton_A0_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);
                radioButton_A1_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);
                radioButton_A2_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);
                radioButton_A3_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);
            
                radioButton_A0_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);
                radioButton_A1_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);
                radioButton_A2_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);
                radioButton_A3_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);
            
                radioButton_A0_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);
                radioButton_A1_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);
                radioButton_A2_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);
                radioButton_A3_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);
            
                radioButton_A0_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);
                radioButton_A1_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);
                radioButton_A2_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);
                radioButton_A3_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);

                radioButton_A0_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);
                radioButton_A1_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);
                radioButton_A2_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);
                radioButton_A3_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);
            
                radioButton_A0_D6.CheckedChanged += new EventHandler(radioButton_D6_CheckedChanged);
                radioButton_A1_D6.CheckedChanged += new EventHandler(radioButton_D6_CheckedChanged);
                radioButton_A2_D6.CheckedChanged += new EventHandler(radioButton_D6_CheckedChanged);
            
                radioButton_A0_D7.CheckedChanged += new EventHandler(radioButton_D7_CheckedChanged);
                radioButton_A1_D7.CheckedChanged += new EventHandler(radioButton_D7_CheckedChanged);
            
                radioButton_A0_D8.CheckedChanged += new EventHandler(radioButton_D8_CheckedChanged);
            }
            byte[] InvData;
            // Reads the same array that the InvData field holds.
            InvData = this.Get_InvData();

            // In TBM the counts come from the block. Flag 0x08 in byte 0 means four analog
            // channels; otherwise the first function-code pair set to 0xFF ends the analog list,
            // so bytes 14 and 15 = 0xFF gives two. The digital count is the number of signal bytes
            // from 18 to 25 before the first 0xFF, or eight if none, capped at 8 minus the analog
            // count.
            if( mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM )
            {
                //Analog Trace available 
                if ((InvData[0] & 0x08) != 0) //bit4
                {
                    AnaChCount = 4; //analog ch count
                }
                else if ((InvData[10] == 0xFF) && (InvData[11] == 0xFF))
                {
                    AnaChCount = 0; //analog ch count
                }
                else if ((InvData[12] == 0xFF) && (InvData[13] == 0xFF))
                {
                    AnaChCount = 1; //analog ch count
                }
                else if ((InvData[14] == 0xFF) && (InvData[15] == 0xFF))
                {
                    AnaChCount = 2; //analog ch count
                }
                else
                {
                    AnaChCount = 3; //analog ch count
                }

                short MaxDigitalCh = (short)(8 - AnaChCount);

                short iCnt=0;
                for (int i = 18; i <= 25; i++)
                {
                    if (InvData[i] == 0xFF)
                    {
                        DigitalChCount = iCnt; //digital ch count
                        break;
                    }
                    else
                    {
                        if (i == 25)
                        {
                            DigitalChCount = 8; //digital ch count
                        }
                    }
                    iCnt++;
                }

                if (MaxDigitalCh < DigitalChCount)
                {
                    DigitalChCount = MaxDigitalCh;
                }

            }//End If

            // Outside TBM both counts come from rtm. In either branch, analogChCount and
            // AnaChCount end up equal.
            analogChCount = rtm.m_stRtmWaveInf.nNumOfAnalogCh;
            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)//For TB analog 4
            {
                analogChCount = AnaChCount;
            }
            else
            {
                AnaChCount = analogChCount;
            }

            // Checking an analog button fires its handler, which sets analogChCount, enables that
            // button's digital group and resets the tabs. A digital button fires its handler when
            // its state changes, setting digitalChCount. A count the group lacks falls back to D0;
            // for example, 3 analog with 7 digital checks A3_D0, whose handler then sets
            // digitalChCount to 0 if that button was not already checked.
            switch (AnaChCount)
            {
                // Analog WOW
                case 0:
                    this.radioButton_A0.Checked = true;
                    this.radioButton_A0.Enabled = true;
                    this.radioButton_A1.Checked = false;
                    this.radioButton_A1.Enabled = true;
                    this.radioButton_A2.Checked = false;
                    this.radioButton_A2.Enabled = true;
                    this.radioButton_A3.Checked = false;
                    this.radioButton_A3.Enabled = true;
                    this.radioButton_A4.Checked = false;
                    this.radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;
                    if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                    {
                        digitalChCount = DigitalChCount;
                    }
                    else
                    {
                        DigitalChCount = digitalChCount;
                    }

                    switch (DigitalChCount)
                    {
                        // Digital wow
                        case 1:
                            this.radioButton_A0_D1.Checked = true;
                            break;
                        case 2:
                            this.radioButton_A0_D2.Checked = true;
                            break;
                        case 3:
                            this.radioButton_A0_D3.Checked = true;
                            break;
                        case 4:
                            this.radioButton_A0_D4.Checked = true;
                            break;
                        case 5:
                            this.radioButton_A0_D5.Checked = true;
                            break;
                        case 6:
                            this.radioButton_A0_D6.Checked = true;
                            break;
                        case 7:
                            this.radioButton_A0_D7.Checked = true;
                            break;
                        case 8:
                            this.radioButton_A0_D8.Checked = true;
                            break;
                        case 0:
                        default:
                            this.radioButton_A0_D0.Checked = true;
                            break;
                    } //switch (Digital Ch)
                    break;
                case 1:
                    this.radioButton_A0.Checked = false;
                    this.radioButton_A0.Enabled = true;

                    this.radioButton_A1.Checked = true;
                    this.radioButton_A1.Enabled = true;
                    this.radioButton_A2.Checked = false;
                    this.radioButton_A2.Enabled = true;
                    this.radioButton_A3.Checked = false;
                    this.radioButton_A3.Enabled = true;
                    this.radioButton_A4.Checked = false;
                    this.radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;
                    if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                    {
                        digitalChCount = DigitalChCount;
                    }
                    else
                    {
                        DigitalChCount = digitalChCount;
                    }
                    switch (DigitalChCount)
                    {
                        // Digital WOW
                        case 1:
                            this.radioButton_A1_D1.Checked = true;
                            break;
                        case 2:
                            this.radioButton_A1_D2.Checked = true;
                            break;
                        case 3:
                            this.radioButton_A1_D3.Checked = true;
                            break;
                        case 4:
                            this.radioButton_A1_D4.Checked = true;
                            break;
                        case 5:
                            this.radioButton_A1_D5.Checked = true;
                            break;
                        case 6:
                            this.radioButton_A1_D6.Checked = true;
                            break;
                        case 7:
                            this.radioButton_A1_D7.Checked = true;
                            break;
                        case 0:
                        default:
                            this.radioButton_A1_D0.Checked = true;
                            break;
                    } // switch (DigitalChCount)
                    break;
                case 2:
                    this.radioButton_A0.Checked = false;
                    this.radioButton_A0.Enabled = true;
                    this.radioButton_A1.Checked = false;
                    this.radioButton_A1.Enabled = true;

                    this.radioButton_A2.Checked = true;
                    this.radioButton_A2.Enabled = true;
                    this.radioButton_A3.Checked = false;
                    this.radioButton_A3.Enabled = true;
                    this.radioButton_A4.Checked = false;
                    this.radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;
                    if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                    {
                        digitalChCount = DigitalChCount;
                    }
                    else
                    {
                        DigitalChCount = digitalChCount;
                    }
                    switch (DigitalChCount)
                    {
                        // Digital WOW
                        case 1:
                            this.radioButton_A2_D1.Checked = true;
                            break;
                        case 2:
                            this.radioButton_A2_D2.Checked = true;
                            break;
                        case 3:
                            this.radioButton_A2_D3.Checked = true;
                            break;
                        case 4:
                            this.radioButton_A2_D4.Checked = true;
                            break;
                        case 5:
                            this.radioButton_A2_D5.Checked = true;
                            break;
                        case 6:
                            this.radioButton_A2_D6.Checked = true;
                            break;
                        case 0:
                        default:
                            this.radioButton_A2_D0.Checked = true;
                            break;
                    } // switch (DigitalChCount)
                    break;
                case 3:
                    this.radioButton_A0.Checked = false;
                    this.radioButton_A0.Enabled = true;
                    this.radioButton_A1.Checked = false;
                    this.radioButton_A1.Enabled = true;
                    this.radioButton_A2.Checked = false;
                    this.radioButton_A2.Enabled = true;

                    this.radioButton_A3.Checked = true;
                    this.radioButton_A3.Enabled = true;
                    this.radioButton_A4.Checked = false;
                    this.radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;
                    if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.TBM)
                    {
                        digitalChCount = DigitalChCount;
                    }
                    else
                    {
                        DigitalChCount = digitalChCount;
                    }
                    switch (DigitalChCount)
                    {
                        // Digital WOW
                        case 1:
                            this.radioButton_A3_D1.Checked = true;
                            break;
                        case 2:
                            this.radioButton_A3_D2.Checked = true;
                            break;
                        case 3:
                            this.radioButton_A3_D3.Checked = true;
                            break;
                        case 4:
                            this.radioButton_A3_D4.Checked = true;
                            break;
                        case 5:
                            this.radioButton_A3_D5.Checked = true;
                            break;
                        case 0:
                        default:
                            this.radioButton_A3_D0.Checked = true;
                            break;
                    } // switch (DigitalChCount)
                    break;
                // Four analog channels have no digital choice. The A4 handler sets digitalChCount
                // to 0 if the A4 group was disabled.
                case 4:
					this.radioButton_A0.Checked = false;
                    this.radioButton_A0.Enabled = true;
                    this.radioButton_A1.Checked = false;
                    this.radioButton_A1.Enabled = true;
                    this.radioButton_A2.Checked = false;
                    this.radioButton_A2.Enabled = true;
                    this.radioButton_A3.Checked = false;
                    this.radioButton_A3.Enabled = true;

                    this.radioButton_A4.Checked = true;
                    this.radioButton_A4.Enabled = true;
                    break;
                // Any count above four is shown as four analog channels.
                default:
                    this.radioButton_A0.Checked = false;
                    this.radioButton_A0.Enabled = true;
                    this.radioButton_A1.Checked = false;
                    this.radioButton_A1.Enabled = true;
                    this.radioButton_A2.Checked = false;
                    this.radioButton_A2.Enabled = true;
                    this.radioButton_A3.Checked = false;
                    this.radioButton_A3.Enabled = true;

                    this.radioButton_A4.Checked = true; ;
                    this.radioButton_A4.Enabled = true;
                    break;
            }
            
            return;
        }//End Update_CHConstitutionTub()

        /// D0 Group
        private void radioButton_D0_CheckedChanged(object sender, EventArgs e)
        {
            // Each change raises CheckedChanged for both the button turning off and the one
            // turning on; only the one turning on passes this check.
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            // The digital count follows the button and tabs beyond it are disabled. In RTM the
            // extra-command state is then applied again to the channels that are now enabled.
            digitalChCount = 0;
            ResetDigiChTabSetting(digitalChCount);

            if (mode  == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }//radioButton_D0_CheckedChanged

        /// D1 Group
        private void radioButton_D1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 1;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        /// D2 Group
        private void radioButton_D2_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 2;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        /// D3 Group
        private void radioButton_D3_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 3;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        /// D4 Group
        private void radioButton_D4_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 4;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        /// D5 Group
        private void radioButton_D5_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 5;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        /// D6 Group
        private void radioButton_D6_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 6;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        /// D7 Group
        private void radioButton_D7_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 7;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        /// D8 Group
        private void radioButton_D8_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            digitalChCount = 8;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }

        private void A0_DigitalGroupEnabled(bool isEnable)
        {
            // Enabling resets the group only when it was disabled, so an existing choice survives
            // repeated calls. The A0 group then defaults to one digital channel, while the other
            // groups default to none. Checking a button here fires its digital handler.
            if (isEnable)
            {
                if (!groupBox_A0_D.Enabled)
                {
                    this.radioButton_A0_D0.Checked = false;

                    this.radioButton_A0_D1.Checked = true;
                    this.radioButton_A0_D2.Checked = false;
                    this.radioButton_A0_D3.Checked = false;
                    this.radioButton_A0_D4.Checked = false;
                    this.radioButton_A0_D5.Checked = false;
                    this.radioButton_A0_D6.Checked = false;
                    this.radioButton_A0_D7.Checked = false;
                    this.radioButton_A0_D8.Checked = false;

                    this.groupBox_A0_D.Enabled = true;
                }
            }
            else
            {
                // Disabling unchecks every button in the group before greying it out, so a
                // disabled group never holds a checked count. The handlers for the unchecked
                // buttons return at their Checked test.
                this.radioButton_A0_D0.Checked = false;
                this.radioButton_A0_D1.Checked = false;
                this.radioButton_A0_D2.Checked = false;
                this.radioButton_A0_D3.Checked = false;
                this.radioButton_A0_D4.Checked = false;
                this.radioButton_A0_D5.Checked = false;
                this.radioButton_A0_D6.Checked = false;
                this.radioButton_A0_D7.Checked = false;
                this.radioButton_A0_D8.Checked = false;

                this.groupBox_A0_D.Enabled = false;
            }
            return;
        } //A0_DigitalGroupEnabled(bool isEnable)

        private void A1_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (!groupBox_A1_D.Enabled)
                {
                    this.radioButton_A1_D0.Checked = true;

                    this.radioButton_A1_D1.Checked = false;
                    this.radioButton_A1_D2.Checked = false;
                    this.radioButton_A1_D3.Checked = false;
                    this.radioButton_A1_D4.Checked = false;
                    this.radioButton_A1_D5.Checked = false;
                    this.radioButton_A1_D6.Checked = false;
                    this.radioButton_A1_D7.Checked = false;

                    this.groupBox_A1_D.Enabled = true;
                }
            }
            else
            {
                this.radioButton_A1_D0.Checked = false;
                this.radioButton_A1_D1.Checked = false;
                this.radioButton_A1_D2.Checked = false;
                this.radioButton_A1_D3.Checked = false;
                this.radioButton_A1_D4.Checked = false;
                this.radioButton_A1_D5.Checked = false;
                this.radioButton_A1_D6.Checked = false;
                this.radioButton_A1_D7.Checked = false;

                this.groupBox_A1_D.Enabled = false;
            }
            return;
        } //A1_DigitalGroupEnabled(bool isEnable)

        private void A2_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (!groupBox_A2_D.Enabled)
                {
                    this.radioButton_A2_D0.Checked = true;

                    this.radioButton_A2_D1.Checked = false;
                    this.radioButton_A2_D2.Checked = false;
                    this.radioButton_A2_D3.Checked = false;
                    this.radioButton_A2_D4.Checked = false;
                    this.radioButton_A2_D5.Checked = false;
                    this.radioButton_A2_D6.Checked = false;

                    this.groupBox_A2_D.Enabled = true;
                }
            }
            else
            {
                this.radioButton_A2_D0.Checked = false;
                this.radioButton_A2_D1.Checked = false;
                this.radioButton_A2_D2.Checked = false;
                this.radioButton_A2_D3.Checked = false;
                this.radioButton_A2_D4.Checked = false;
                this.radioButton_A2_D5.Checked = false;
                this.radioButton_A2_D6.Checked = false;

                this.groupBox_A2_D.Enabled = false;
            }
            return;
        } //A2_DigitalGroupEnabled(bool isEnable)

        private void A3_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (!groupBox_A3_D.Enabled)
                {
                    this.radioButton_A3_D0.Checked = true;

                    this.radioButton_A3_D1.Checked = false;
                    this.radioButton_A3_D2.Checked = false;
                    this.radioButton_A3_D3.Checked = false;
                    this.radioButton_A3_D4.Checked = false;
                    this.radioButton_A3_D5.Checked = false;

                    this.groupBox_A3_D.Enabled = true;
                }
            }
            else
            {
                this.radioButton_A3_D0.Checked = false;
                this.radioButton_A3_D1.Checked = false;
                this.radioButton_A3_D2.Checked = false;
                this.radioButton_A3_D3.Checked = false;
                this.radioButton_A3_D4.Checked = false;
                this.radioButton_A3_D5.Checked = false;

                this.groupBox_A3_D.Enabled = false;
            }
            return;
        } //A3_DigitalGroupEnabled(bool isEnable)

        private void A4_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                // The four-analog group has no buttons. Enabling it sets the digital count to 0
                // directly and disables every digital tab.
                if (!groupBox_A4_D.Enabled)
                {
                    //D0 Available
                    this.groupBox_A4_D.Enabled = true;

                    digitalChCount = 0;
                    ResetDigiChTabSetting(digitalChCount);
                }
            }
            else
            {
                this.groupBox_A4_D.Enabled = false;
            }
            return;
        } //A4_DigitalGroupEnabled(bool isEnable)

        /// Analog 4-Click D
        private void radioButton_A4_CheckedChanged(object sender, EventArgs e)
        {
            // Each analog-count button sits alone in its own group box, so WinForms does not
            // uncheck the others automatically. This handler does so itself after enabling only
            // the matching digital group.
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            // analogChCount must change before ResetAnaChTabSetting, which enables tabs and
            // recounts triggers from it.
            analogChCount = 4;
            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(false);
            A4_DigitalGroupEnabled(true);

            this.radioButton_A3.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A1.Checked = false;
            this.radioButton_A0.Checked = false;

            // In RTM the extra-command state is applied again because the set of enabled channels
            // has just changed.
            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandAnaCh(checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }//End 4-Clicks

        /// Analog3-Click D
        private void radioButton_A3_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            analogChCount = 3;
            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(true);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A1.Checked = false;
            this.radioButton_A0.Checked = false;

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandAnaCh(checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }//radioButton_A3_CheckedChanged

        /// Analog2-Click D
        private void radioButton_A2_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            analogChCount = 2;
            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(true);
            A3_DigitalGroupEnabled(false);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A3.Checked = false;
            this.radioButton_A1.Checked = false;
            this.radioButton_A0.Checked = false;

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandAnaCh(checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }//radioButton_A2_CheckedChanged

        /// Analog1-Click
        private void radioButton_A1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            analogChCount = 1;
            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(true);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(false);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A3.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A0.Checked = false;

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandAnaCh(checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }//radioButton_A1_CheckedChanged

        /// Analog0-Click D
        private void radioButton_A0_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbBase = (RadioButton)sender;
            if (rbBase.Checked == false)
            { return; }

            analogChCount = 0;
            ResetAnaChTabSetting(analogChCount);

            // With no analog channels the A0 group is enabled; if it was disabled, it starts at
            // one digital channel.
            A0_DigitalGroupEnabled(true);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(false);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A3.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A1.Checked = false;

            if (mode == ALRIRIO.RealTimeTraceForm.TRACE_MODE.RTM)
            {
                EnableExtraCmmandAnaCh(checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(checkBox_ExtraCmmand.Checked);
            }
        }//Analog 0-Click D

        /// <summary>
        /// Analog Ch enabled/Disabled
        /// </summary>
        private void ResetAnaChTabSetting(int analogCh)
        {
            // Enables the controls on tabs below analogCh and disables the rest; for example,
            // analogCh 2 with four tabs leaves A-Ch1 and A-Ch2 usable. Trigger availability is
            // then recomputed. Layout is suspended while the controls change.
            this.SuspendLayout();
            for (int loop = 0; loop < m_nAnalog_Ch_Max; loop++)
            {
                foreach (Control coLoop in this.A_ChTab[loop].Controls)
                {
                    if (loop < analogCh)
                    { coLoop.Enabled = true; }
                    else
                    { coLoop.Enabled = false; }
                }
            }
            OnUpdateAnalogTriggerSetting(null, null);
            this.ResumeLayout();
        }

        /// <summary>
        /// Digital Ch Enabled/Disabled
        /// </summary>
        private void ResetDigiChTabSetting(int digitalCh)
        {
            // Does the same for the digital tabs; afterwards only the disabling part of trigger
            // handling runs.
            this.SuspendLayout();

            for (int loop = 0; loop < m_nDigital_Ch_Max; loop++)
            {
                foreach (Control coLoop in this.D_ChTab[loop].Controls)
                {
                    if (loop < digitalCh)
                    { coLoop.Enabled = true; }
                    else
                    { coLoop.Enabled = false; }
                }
            }
            OnUpdateDigitalTriggerSetting(null, null);

            this.ResumeLayout();
        }

        //インバータ機種
        private void comboBox_InvName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the selected connection index, and whether the combo is editable, to every
            // channel control. The combo is hidden once construction finishes, so later calls can
            // only come from code.
            bool isEditEnabled = comboBox_InvName.Enabled;
            for (int loop = 0; loop < m_nAnalog_Ch_Max; loop++)
            {
                this.A_ChDetail[loop].SetInvIndex(comboBox_InvName.SelectedIndex, isEditEnabled);
            }

            for (int loop = 0; loop < m_nDigital_Ch_Max; loop++)
            {
                this.D_ChDetail[loop].SetInvIndex(comboBox_InvName.SelectedIndex, isEditEnabled);
            }
        }


    } //class Dialog_WaveDetailsSetting
}//namespace VGX_RTM_Dialog
