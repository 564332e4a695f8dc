/*
 * Reads the trial-run settings for one inverter model. The model index comes from the inverter;
 * XLoader.ini in the start-up folder tells whether trial run is allowed for that model and which
 * folder holds its TRIALRUN.ini. TrialRunInifile wraps the INI reader around one default section.
 * From TRIALRUN.ini, TrialRunInfo.readFromKisyuFile fills the function-code holders, the
 * start-command switch choices, the monitor settings and the drive-item list. TrialRunDriveItems
 * then turns a raw monitor word into a TrialRunDriveState, a per-name on/off table, and the drive
 * check boxes use the same item list to find their command bits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ALRIRIO.Class;

namespace ALRIRIO
{
    /// <summary>
    /// 試運転用INIファイルの読み込み口。一つのセクションのエントリーを読む。
    /// ファンクションコードの書式は同じファイルの [FuncCodeFormat] セクション（キー=コード）に置く。
    /// </summary>
    public class TrialRunInifile
    {
        /// <summary>
        /// All function-code format numbers are looked up in this one fixed section of the same
        /// file, whatever default section the reader was built with.
        /// </summary>
        private const string SECTION_FORMAT = "FuncCodeFormat";
        private CINIread.cIni m_oIni;
        private string m_strSection;

        public string FilePath { get; private set; }

        public TrialRunInifile(string strPath, string strSection)
        {
            FilePath = strPath;
            m_strSection = strSection;
            m_oIni = new CINIread.cIni(strPath);
        }

        public string GetMyIniString(string strEntry)
        {
            return m_oIni.GetIniString(m_strSection, strEntry);
        }

        public string GetIniString(string strSection, string strEntry)
        {
            return m_oIni.GetIniString(strSection, strEntry);
        }

        /// <summary>
        /// An entry that is missing or not an integer gives nDefault. Missing entries are therefore
        /// how optional keys such as MonitorBit fall back to -1.
        /// </summary>
        public int GetIniInt(string strSection, string strEntry, int nDefault)
        {
            int nValue;
            return int.TryParse(m_oIni.GetIniString(strSection, strEntry), out nValue) ? nValue : nDefault;
        }

        public string GetFormatString(string strFuncNo)
        {
            return m_oIni.GetIniString(SECTION_FORMAT, strFuncNo);
        }
    }

    /// <summary>
    /// ファンクションコード共通情報（書式番号）
    /// </summary>
    public class FuncCodeCommon
    {
        public string FuncNo { get; private set; }
        public ushort Format { get; private set; }

        /// <summary>
        /// Format stays 0 when there is no reader, when the code number is empty, or when its
        /// format entry does not parse as a ushort.
        /// </summary>
        public FuncCodeCommon(TrialRunInifile oIniReader, string strFuncNo)
        {
            FuncNo = strFuncNo;
            Format = 0;
            if (oIniReader != null && !string.IsNullOrEmpty(strFuncNo))
            {
                ushort usFormat;
                if (ushort.TryParse(oIniReader.GetFormatString(strFuncNo), out usFormat))
                {
                    Format = usFormat;
                }
            }
        }
    }

    /// <summary>機種コードのファンクション（XLoader.ini [FuncCodeCommon] Kisyu）</summary>
    public class TrialRunKisyu : TrialRunFuncCode
    {
        /// <summary>
        /// Each subclass here only names the INI entry that holds its function-code number; the
        /// reading itself is done by the base class.
        /// </summary>
        protected override string IniEntryFuncNo { get { return "Kisyu"; } }

        /// <summary>XLoader.ini から読む</summary>
        public void readFromFile()
        {
            // Unlike the other codes, the model code is read from XLoader.ini in the application
            // start-up folder, section FuncCodeCommon, and not from the trial-run INI.
            readFromFile(new TrialRunInifile(Path.Combine(Application.StartupPath, "XLoader.ini"), "FuncCodeCommon"));
        }
    }

    public class TrialRunFrequencyInstructionMaxFunc : TrialRunFuncCode
    {
        protected override string IniEntryFuncNo { get { return "FrequencyInstructionMax"; } }
    }

    public class TrialRunFrequencyInstruction : TrialRunFuncCode
    {
        protected override string IniEntryFuncNo { get { return "FrequencyInstruction"; } }
    }

    public class TrialRunInstructionOperation : TrialRunFuncCode
    {
        protected override string IniEntryFuncNo { get { return "InstructionOperation"; } }
    }

    public class TrialRunAlarmReset : TrialRunFuncCode
    {
        protected override string IniEntryFuncNo { get { return "AlarmReset"; } }
    }

    /// <summary>
    /// 運転指令1項目（FWD/REV/STOP/RESET/端子X）
    /// </summary>
    public class TrialRunDriveItem
    {
        /// <summary>指令名（チェックボックスの InstructionName と一致）</summary>
        public string Name { get; set; }
        /// <summary>モニタ値でONを示すビット（-1:なし）</summary>
        public int MonitorBit { get; set; }
        /// <summary>運転指令値で指令するビット（-1:なし）</summary>
        public int OperationBit { get; set; }
        /// <summary>指令のかけ方</summary>
        public TrialRunDef.MaskPattern Mask { get; set; }
        /// <summary>端子パネルに表示する項目か</summary>
        public bool IsTerminal { get; set; }
    }

    /// <summary>
    /// モニタ値から読み取った各指令のON/OFF
    /// </summary>
    public class TrialRunDriveState
    {
        /// <summary>
        /// Keyed by item name; if two items share a name, the later one in the list overwrites the
        /// earlier.
        /// </summary>
        private Dictionary<string, bool> m_oStates = new Dictionary<string, bool>();

        public ushort MonitorValue { get; private set; }

        public TrialRunDriveState(ushort usMonitorValue, IEnumerable<TrialRunDriveItem> oItems)
        {
            MonitorValue = usMonitorValue;
            if (oItems != null)
            {
                foreach (TrialRunDriveItem oItem in oItems)
                {
                    // For example, with MonitorBit 2 and monitor value 0x0006, (6 >> 2) & 1 = 1,
                    // so the item is on; a MonitorBit of -1 is always off.
                    m_oStates[oItem.Name] = (oItem.MonitorBit >= 0) && (((usMonitorValue >> oItem.MonitorBit) & 1) == 1);
                }
            }
        }

        public bool IsOn(string strName)
        {
            bool bOn;
            // Unknown and null names both read as off, so a button whose item is missing simply
            // shows unchecked.
            return (strName != null) && m_oStates.TryGetValue(strName, out bOn) && bOn;
        }
    }

    /// <summary>
    /// 運転指令項目の一覧（試運転INI [DriveItems]）
    /// </summary>
    public class TrialRunDriveItems
    {
        private const string SECTION = "DriveItems";
        private List<TrialRunDriveItem> m_oItems = new List<TrialRunDriveItem>();

        public List<TrialRunDriveItem> Items { get { return m_oItems; } }

        public void clear()
        {
            m_oItems.Clear();
        }

        /// <summary>
        /// Entries are Name{i}, MonitorBit{i}, OperationBit{i}, Mask{i} and Terminal{i}, for i from
        /// 0 to Count-1. The list is cleared first, so a reread replaces the items instead of
        /// adding to them.
        /// </summary>
        internal void readFromFile(TrialRunInifile oIniReader)
        {
            clear();
            int nCount = oIniReader.GetIniInt(SECTION, "Count", 0);
            for (int i = 0; i < nCount; i++)
            {
                string strName = oIniReader.GetIniString(SECTION, "Name" + i);
                // An index with no name is skipped without a placeholder, so the list can hold
                // fewer than Count items.
                if (string.IsNullOrEmpty(strName))
                {
                    continue;
                }
                TrialRunDriveItem oItem = new TrialRunDriveItem();
                oItem.Name = strName;
                oItem.MonitorBit = oIniReader.GetIniInt(SECTION, "MonitorBit" + i, -1);
                oItem.OperationBit = oIniReader.GetIniInt(SECTION, "OperationBit" + i, -1);
                // A missing Mask gives NotUse. Any other integer is cast to the enum unchecked.
                oItem.Mask = (TrialRunDef.MaskPattern)oIniReader.GetIniInt(SECTION, "Mask" + i, (int)TrialRunDef.MaskPattern.NotUse);
                // Only the value 1 marks a terminal item; a missing entry or any other value does
                // not.
                oItem.IsTerminal = oIniReader.GetIniInt(SECTION, "Terminal" + i, 0) == 1;
                m_oItems.Add(oItem);
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; with duplicate names the first one wins.
        /// </summary>
        public TrialRunDriveItem find(string strName)
        {
            foreach (TrialRunDriveItem oItem in m_oItems)
            {
                if (oItem.Name == strName)
                {
                    return oItem;
                }
            }
            return null;
        }

        /// <summary>モニタ値を各項目のON/OFFに分解する</summary>
        public TrialRunDriveState parseMonitorValue(ushort usValue)
        {
            // The state is built from the item list as it stands now, so the result reflects
            // whatever was read most recently.
            return new TrialRunDriveState(usValue, m_oItems);
        }
    }

    /// <summary>
    /// 試運転で使う機種情報。機種ごとの試運転INI（一時フォルダ MODELS\機種フォルダ\TRIALRUN.ini）から読む。
    /// </summary>
    public class TrialRunInfo
    {
        /// <summary>
        /// Succeeded is 0; each other value names the step of readFromKisyuFile that stopped the
        /// read.
        /// </summary>
        public enum ReadResult
        {
            Succeeded = 0,
            KisyuReadFailed,
            TrialRunDisableKisyu,
            PathNotExists,
        }

        private const string INI_XLOADER = "XLoader.ini";
        private const string INI_KISYU_SECTION = "KISYUINF";
        /// <summary>
        /// Filled with the model index, e.g. model 5 gives KisyuInf5_TrialRunEnable; InverterDir{0}
        /// works the same way.
        /// </summary>
        private const string INI_TRIALRUN_ENABLE_KEY = "KisyuInf{0}_TrialRunEnable";
        private const string INI_INVERTERTYPE_SECTION = "InverterType";
        private const string INI_INVERTERDIR_KEY = "InverterDir{0}";
        private const string TRIALRUN_FILE = "TRIALRUN.ini";
        private const string SECTION_TRIALRUN = "TrialRun";

        private TrialRunFrequencyInstructionMaxFunc m_oFreqMax = new TrialRunFrequencyInstructionMaxFunc();
        private TrialRunFrequencyInstruction m_oFreq = new TrialRunFrequencyInstruction();
        private TrialRunInstructionOperation m_oOperation = new TrialRunInstructionOperation();
        private TrialRunAlarmReset m_oAlarmReset = new TrialRunAlarmReset();
        private InstructionSwitch m_oInstructionSwitch = new InstructionSwitch();
        private TrialRunMonitor m_oMonitor = new TrialRunMonitor();
        private TrialRunDriveItems m_oDriveItems = new TrialRunDriveItems();

        /// <summary>機種番号（XLoader.ini の機種インデックス）</summary>
        public int Kisyu { get; private set; }

        /// <summary>周波数指令欄のツールチップ</summary>
        public string FreqTips { get; private set; }

        public TrialRunFrequencyInstructionMaxFunc FrequencyInstructionMaxFunc { get { return m_oFreqMax; } }
        public TrialRunFrequencyInstruction FrequencyInstruction { get { return m_oFreq; } }
        public TrialRunInstructionOperation InstructionOperation { get { return m_oOperation; } }
        public TrialRunAlarmReset AlarmReset { get { return m_oAlarmReset; } }
        public InstructionSwitch InstructionSwitch { get { return m_oInstructionSwitch; } }
        public TrialRunMonitor Monitor { get { return m_oMonitor; } }
        public TrialRunDriveItems DriveItems { get { return m_oDriveItems; } }

        /// <summary>読み込み済みか（運転指令と状態モニタのコードが揃っていること）</summary>
        public bool IsReaded
        {
            // Only the command-operation code and the monitor have to be present; the other codes
            // may be missing and the read still counts as complete.
            get { return m_oOperation.IsReaded && m_oMonitor.IsReaded; }
        }

        public TrialRunInfo()
        {
            FreqTips = string.Empty;
            Kisyu = -1;
        }

        public void clear()
        {
            m_oFreqMax.clear();
            m_oFreq.clear();
            m_oOperation.clear();
            m_oAlarmReset.clear();
            m_oInstructionSwitch.FuncNo = string.Empty;
            m_oInstructionSwitch.Items.Clear();
            m_oInstructionSwitch.BindingSource.ResetBindings(false);
            m_oMonitor.clear();
            m_oDriveItems.clear();
            FreqTips = string.Empty;
            Kisyu = -1;
        }

        /// <summary>
        /// 対象局の機種を調べ、その機種の試運転INIを読み込む。
        /// </summary>
        public ReadResult readFromKisyuFile(short sKyoku)
        {
            // Clearing first means that after any early return the object is left empty, with
            // Kisyu -1, and holds nothing from an earlier model.
            clear();

            int nKisyu;
            try
            {
                // Both an exception and a negative index count as a failed model read.
                nKisyu = PrdAdaptor.GetKisyuFromInverter();
            }
            catch
            {
                return ReadResult.KisyuReadFailed;
            }
            if (nKisyu < 0)
            {
                return ReadResult.KisyuReadFailed;
            }

            TrialRunInifile oXLoader = new TrialRunInifile(Path.Combine(Application.StartupPath, INI_XLOADER), INI_KISYU_SECTION);
            // Trial run must be enabled by the value 1 exactly; a missing key reads as 0 and
            // disables it.
            if (oXLoader.GetIniInt(INI_KISYU_SECTION, string.Format(INI_TRIALRUN_ENABLE_KEY, nKisyu), 0) != 1)
            {
                return ReadResult.TrialRunDisableKisyu;
            }
            string strDir = oXLoader.GetIniString(INI_INVERTERTYPE_SECTION, string.Format(INI_INVERTERDIR_KEY, nKisyu));
            // The per-model folder is taken relative to the application's temporary folder, giving
            // tmp\<InverterDir>\TRIALRUN.ini.
            string strPath = Path.Combine(Path.Combine(Common.getTmpDirPath(), strDir), TRIALRUN_FILE);
            if (string.IsNullOrEmpty(strDir) || !File.Exists(strPath))
            {
                return ReadResult.PathNotExists;
            }

            TrialRunInifile oIni = new TrialRunInifile(strPath, SECTION_TRIALRUN);
            m_oFreqMax.readFromFile(oIni);
            m_oFreq.readFromFile(oIni);
            m_oOperation.readFromFile(oIni);
            m_oAlarmReset.readFromFile(oIni);
            readInstructionSwitch(oIni);
            m_oMonitor.readFromFile(oIni);
            m_oDriveItems.readFromFile(oIni);
            // The tooltip text comes from the [TrialRun] section, the reader's default section.
            FreqTips = oIni.GetMyIniString("FreqTips");
            Kisyu = nKisyu;

            // If the file exists but lacks the operation or monitor code, the result is still
            // PathNotExists, even though Kisyu and the other values have already been set.
            return IsReaded ? ReadResult.Succeeded : ReadResult.PathNotExists;
        }

        /// <summary>
        /// 起動指令切換のコード（[TrialRun] InstructionSwitch）と選択肢（[InstructionSwitch] Caption{i}/Value{i}）
        /// </summary>
        private void readInstructionSwitch(TrialRunInifile oIni)
        {
            // The function-code number comes from [TrialRun]; the choice list comes from its own
            // [InstructionSwitch] section.
            m_oInstructionSwitch.FuncNo = oIni.GetMyIniString("InstructionSwitch");
            int nCount = oIni.GetIniInt("InstructionSwitch", "Count", 0);
            for (int i = 0; i < nCount; i++)
            {
                string strCaption = oIni.GetIniString("InstructionSwitch", "Caption" + i);
                ushort usValue;
                // A Value{i} that is missing or not a ushort falls back to the index; with Count=3
                // and no Value1, the second choice gets 1.
                if (!ushort.TryParse(oIni.GetIniString("InstructionSwitch", "Value" + i), out usValue))
                {
                    usValue = (ushort)i;
                }
                m_oInstructionSwitch.Add(strCaption, usValue);
            }
        }
    }
}
