/*
 * Reads a model's settings from an INI file through CIniReadCustom and builds function code
 * strings from configured headers and numbers. The abstract group base loads a header, a start
 * number, a block count and a term limit from the section its subclass names, and then turns a
 * block index and a code index into a code string. CustomizableLogicKisyuIni creates each settings
 * object once in its field initializers and never replaces it. Its ReadFromFile opens one reader,
 * hands it to every member so each loads its own part, and then reads the flat values and the
 * numbered input and output lists. Until ReadFromFile runs, every property returns its field's
 * initial value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Base for a run of function codes laid out as equal-sized blocks: block i starts at Start + i
    /// * nCodeInGroup, and each code is written as Header plus a two-digit number.
    /// </summary>
    public abstract class CustomizableLogicFunctionCodeGroup
    {
        /// <summary>
        /// Key names looked up inside the section that IniSection returns. These three are
        /// protected, so subclasses can use the same names.
        /// </summary>
        protected const string INI_KEY_HEADER = "Header";
        protected const string INI_KEY_START = "Start";
        protected const string INI_KEY_BLOCK_NUM = "BlockNum";
        private const string INI_KEY_MAXCOUNT = "MaxCount";

        /// <summary>
        /// Distance between the first numbers of neighbouring blocks. It is set only in the
        /// constructor, and ReadFromFile never changes it.
        /// </summary>
        private int m_nCodeInGroup;
        private string m_strHeader = string.Empty;
        /// <summary>
        /// First number of block 0. Being ushort, it holds 0 to 65535 after the cast in
        /// ReadFromFile.
        /// </summary>
        private ushort m_usStart;
        private int m_nBlockNum;
        private int m_nMaxTermCount = 10;

        /// <summary>
        /// nCodeInGroup is the number of codes each block takes and is fixed by the subclass.
        /// </summary>
        protected CustomizableLogicFunctionCodeGroup(int nCodeInGroup)
        {
            // A stride of 0 would make every block start at the same number, so only the code
            // index would tell codes apart.
            m_nCodeInGroup = nCodeInGroup;
        }

        /// <summary>
        /// Stays an empty string until ReadFromFile assigns the value read from the section.
        /// </summary>
        public string Header
        {
            get
            {
                return m_strHeader;
            }
        }

        /// <summary>
        /// Zero until ReadFromFile runs, and zero again when the section has no Start key.
        /// </summary>
        public ushort Start
        {
            get
            {
                return m_usStart;
            }
        }

        /// <summary>
        /// Upper bound for block indexes: a BlockNum of 4 accepts indexes 0 to 3.
        /// </summary>
        public int BlockNum
        {
            get
            {
                return m_nBlockNum;
            }
        }

        /// <summary>
        /// Each subclass returns its own section name. ReadFromFile reads all four keys from that
        /// one section.
        /// </summary>
        protected abstract string IniSection
        {
            get;
        }

        /// <summary>
        /// Defaults to 10 until ReadFromFile runs, and again when the file has no MaxCount key.
        /// </summary>
        public virtual int MaxTerms
        {
            get
            {
                return m_nMaxTermCount;
            }
        }

        /// <summary>
        /// Numbers of 100 and up carry into the header: the hundreds are added to the last header
        /// character and the remainder is kept as two digits. With header "E", Start 98, 1 code per
        /// block, block 0, code index 3: 101 gives hundreds 1 and remainder 1, so "F01".
        /// </summary>
        protected string GetFunctionCode(int nBlockIndex, int nFunctionCodeIndex)
        {
            // The prefix is built first, and the two-digit number is appended afterwards by the
            // Format call.
            string strResult = string.Empty;
            // Start plus block times stride plus code index. With Start 10, 5 codes per block,
            // block 2 and index 3, the number is 10 + 10 + 3 = 23.
            int nNewStart = this.GetFunctionCodeStartNumber(nBlockIndex) + nFunctionCodeIndex;
            int nMod = 0;

            // Splits the number into hundreds and a remainder. For 23 this gives 0 and 23, so the
            // else branch runs and the result is the header followed by "23". For 250 it gives 2
            // and 50, so the header's last character moves two steps and "50" follows. A negative
            // total gives no hundreds and a negative remainder, which D2 writes as "-05" for -5.
            int nDivResult = Math.DivRem(nNewStart, 100, out nMod);
            // A header that is empty when the number reaches 100 makes the last-character index -1
            // and throws.
            if (nDivResult >= 1)
            {
                // ToCharArray returns a new array, so the shift below changes only this result and
                // leaves the stored header as read.
                char[] caHeader = m_strHeader.ToCharArray();
                // Adds the hundreds to the character code, so the header's last character moves
                // forward one step per hundred.
                caHeader[caHeader.Length - 1] += (char)nDivResult;

                foreach (char cr in caHeader)
                {
                    // Rebuilds the prefix character by character from the shifted array.
                    strResult += cr.ToString();
                }
            }
            else
            {
                // Below 100 the stored header is used unchanged as the prefix.
                strResult += m_strHeader;
            }

            // D2 pads the remainder to two digits, so 5 becomes "05".
            strResult = string.Format("{0}{1:D2}", strResult, nMod);

            return strResult;
        }

        /// <summary>
        /// Only the upper bound is checked; a negative block index is not rejected and yields a
        /// number below Start.
        /// </summary>
        private int GetFunctionCodeStartNumber(int nBlockIndex)
        {
            // An index equal to BlockNum is out of range as well, because valid indexes run from 0
            // to BlockNum - 1.
            if (nBlockIndex >= m_nBlockNum)
            {
                throw new IndexOutOfRangeException();
            }

            // Start is widened to int before the addition, so the sum does not wrap at 65535. With
            // Start 20 and 5 codes per block, block 1 begins at 25.
            return (nBlockIndex * m_nCodeInGroup) + m_usStart;
        }

        /// <summary>
        /// Must run before GetFunctionCode, since BlockNum stays 0 until then and every block index
        /// throws.
        /// </summary>
        internal virtual void ReadFromFile(CIniReadCustom reader)
        {
            //iniファイルから文字列を取得する
            m_strHeader = reader.GetIniString(this.IniSection, INI_KEY_HEADER);
            // The cast to ushort keeps only the low 16 bits, so a negative or oversized Start
            // wraps around.
            m_usStart = (ushort)reader.GetIniInt(this.IniSection, INI_KEY_START, 0);
            // A missing key gives 0, which leaves every block index rejected, just as before any
            // read.
            m_nBlockNum = reader.GetIniInt(this.IniSection, INI_KEY_BLOCK_NUM, 0);
            // MaxCount is private to this base class, so subclasses change the limit only by
            // overriding MaxTerms.
            m_nMaxTermCount = reader.GetIniInt(this.IniSection, INI_KEY_MAXCOUNT, 10);
        }
    }

    /// <summary>
    /// Holds everything read from a model's settings file; all collections are built empty and only
    /// filled by ReadFromFile.
    /// </summary>
    public class CustomizableLogicKisyuIni
    {
        #region ini uË`
        /// <summary>
        /// Section names for settings that this class reads itself or passes to a member object.
        /// IsROMVersion and OtherVersion use a literal section name instead.
        /// </summary>
        private const string INI_SECTION_GENERIC = "GENERIC";
        private const string INI_SECTION_CAPACITY = "CAPACITY";
        private const string INI_SECTION_FACTORY = "FACTORY";
        private const string INI_SECTION_INIT = "INIT";
        private const string INI_SECTION_STARTSTOP = "STARTSTOP";
        private const string INI_SECTION_STEPSELECT = "STEPSELECT";

        /// <summary>
        /// Both flags are read from the GENERIC section.
        /// </summary>
        private const string INI_KEY_PLURALITY_READ = "PluralityRead";
        private const string INI_KEY_PLURALITY_WRITE = "PluralityWrite";

        private const string INI_KEY_ISROMVRESION = "IsROMVersion";
        private const string INI_KEY_OTHERVERSION = "OtherVersion";
        /// <summary>
        /// TPWRITE holds the write-enable flag, the three TP values, AvoidVerify and the source and
        /// destination ranges.
        /// </summary>
        private const string INI_SECTION_TPWRITE = "TPWRITE";
        private const string INI_KEY_TPWRITE_ENABLE = "WriteEnable";
        private const string INI_KEY_TPu97VALUE = "TPu97Value";
        private const string INI_KEY_TPK222Value = "TPK222Value";
        private const string INI_KEY_TPK220Value = "TPK220Value";
        private const string INI_KEY_AVOIDVERIFY = "AvoidVerify";
        private const string INI_KEY_SOURCEHEADER = "SourceHeader";
        private const string INI_KEY_SOURCESTARTFUNCNO = "SourceStartFuncNo";
        private const string INI_KEY_SOURCEENDFUNCNO = "SourceEndFuncNo";
        private const string INI_KEY_DESTHEADER = "DestHeader";
        private const string INI_KEY_DESTSTARTFUNCNO = "DestStartFuncNo";
        private const string INI_KEY_DESTENDFUNCNO = "DestEndFuncNo";
        private const string INI_SECTION_TPFUNCTION = "TPFunction";
        private const string INI_KEY_TPINITIAL = "Initial";
        /// <summary>
        /// The section name is looked up exactly as written here, so the INI file must use the same
        /// spelling.
        /// </summary>
        private const string INI_SECTION_TPLOGGING = "TPLoging";
        private const string INI_KEY_LOGGING = "Logging";

        private const string INI_SECTION_LOGIC_VERSION_H = "LOGIC_VERSION_H";
        private const string INI_SECTION_LOGIC_VERSION_L = "LOGIC_VERSION_L";

        /// <summary>
        /// The numbered keys are formed by appending the entry index to these names. For example,
        /// FuncCode2 is the code of entry 2.
        /// </summary>
        private const string INI_SECTION_INPUT_TRM_CSTM = "InputTrmCstm";
        private const string INI_KEY_INPUT_NUM = "Num";
        private const string INI_KEY_INPUT_INPUT_VALUE = "InputValue";
        private const string INI_KEY_INPUT_FUNC_CODE = "FuncCode";
        private const string INI_KEY_INPUT_FUNC_VALUE = "FuncValue";

        private const string INI_SECTION_OUTPUT_TRM_CSTM_DIGITAL = "OutputTrmCstmDigital";
        private const string INI_SECTION_OUTPUT_TRM_CSTM_ANALOG = "OutputTrmCstmAnalog";
        /// <summary>
        /// These strings match the input keys, but they are looked up in the two output sections
        /// instead.
        /// </summary>
        private const string INI_KEY_OUTPUT_NUM = "Num";
        private const string INI_KEY_OUTPUT_FUNC_CODE = "FuncCode";
        private const string INI_KEY_OUTPUT_FUNC_TEXT = "FuncText";
        private const string INI_KEY_OUTPUT_BASE = "BaseIndex";
        #endregion
        /// <summary>
        /// Created empty here and filled in place by ReadFromFile. A reference taken before loading
        /// therefore shows the loaded values afterwards.
        /// </summary>
        private CustomizableLogicSelectableStepNumList m_stepNumList = new CustomizableLogicSelectableStepNumList();
        private bool m_bPluralityRead;
        private bool m_bPluralityWrite;

        /// <summary>
        /// Several fields share the CustomizableLogicFunctionCode type and differ only in the
        /// section name they are given when read.
        /// </summary>
        private CustomizableLogicFunctionCode m_funcCapacity = new CustomizableLogicFunctionCode();
        private CustomizableLogicFunctionCode m_funcFactory = new CustomizableLogicFunctionCode();
        private CustomizableLogicInitFunctionCode m_funcInit = new CustomizableLogicInitFunctionCode();
        private CustomizableLogicStartStopFunctionCode m_funcMode = new CustomizableLogicStartStopFunctionCode();
        private CustomizableLogicStepFunctionCodeGroup m_funcGroupStep = new CustomizableLogicStepFunctionCodeGroup();
        private CustomizableLogicOutputFunctionCodeGroup m_funcGroupOutput = new CustomizableLogicOutputFunctionCodeGroup();
        private CustomizableLogicMonitorFunctionCodeGroup m_funcGroupMonitor = new CustomizableLogicMonitorFunctionCodeGroup();
        private CustomizableLogicFunctionCode m_funcStepSelect = new CustomizableLogicFunctionCode();
        private CustomizableLogicSpecialFunctionConversionManualList m_specialFuncConversionManualList = new CustomizableLogicSpecialFunctionConversionManualList();
        private CustomizableLogicSpecialFunctionConversionAutoList m_specialFuncConversionAutoList = new CustomizableLogicSpecialFunctionConversionAutoList();
        private CustomizableLogicSpecialFunctionCodeWriteList m_specialFuncWriteList = new CustomizableLogicSpecialFunctionCodeWriteList();
        private CustomizableLogicSpecialFunctionCodeSwitchList m_specialFuncSwitchList = new CustomizableLogicSpecialFunctionCodeSwitchList();
        private CustomizableLogicCompareSetting m_compareSetting = new CustomizableLogicCompareSetting();
        private CustomizableLogicTraceMonitorSetting m_traceMonitorSetting = new CustomizableLogicTraceMonitorSetting();
        private CustomizableLogicExecutionCycleDisplaySetting m_executionCycleDisplaySetting = new CustomizableLogicExecutionCycleDisplaySetting();
        private CustomizableLogicUserFunctionSetting m_userFunctionSetting = new CustomizableLogicUserFunctionSetting();


        /// <summary>
        /// Flat values that stay 0, false or empty until ReadFromFile runs.
        /// </summary>
        private bool m_bIsRomVersion;
        private int m_nOtherVersion;
        private int m_nTPu97Value;
        private int m_nTPK222Value;
        private int m_nAvoidVerify;
        private string m_strSourceHeader = "";
        private int m_nSourceStartFuncNo;
        private int m_nSourceEndFuncNo;
        private string m_strDestHeader = "";
        private int m_nDestStartFuncNo;
        private int m_nDestEndFuncNo;
        private int m_nTPK220Value;
        private string m_strTPInitial = "";
        private int m_nTPLogging;

        /// <summary>
        /// High and low logic version codes, read from their own two sections.
        /// </summary>
        private CustomizableLogicFunctionCode m_funcLogicVersionH = new CustomizableLogicFunctionCode();
        private CustomizableLogicFunctionCode m_funcLogicVersionL = new CustomizableLogicFunctionCode();

        /// <summary>
        /// Keyed by the InputValue string of each entry. The value pairs a function code string
        /// with a ushort number.
        /// </summary>
        private Dictionary<string,PrdParaFuncCode> m_inputCodeMap = new Dictionary<string, PrdParaFuncCode>();
        /// <summary>
        /// Each pair holds a FuncCode string as key and a FuncText string as value, in file order.
        /// Being a list, it keeps duplicate codes.
        /// </summary>
        private List<KeyValuePair<string, string>> m_digitalList = new List<KeyValuePair<string, string>>();
        private List<KeyValuePair<string, string>> m_analogList = new List<KeyValuePair<string, string>>();
        private int m_digitalListBase;
        private int m_analogListBase;

        /// <summary>
        /// Stays false until ReadFromFile reads the WriteEnable key.
        /// </summary>
        private bool m_bTPWriteEnable = false;


        /// <summary>
        /// Every getter below returns the stored instance itself, not a copy, so changes a caller
        /// makes are seen by everyone else holding this object.
        /// </summary>
        public CustomizableLogicSelectableStepNumList StepNumList
        {
            get
            {
                return m_stepNumList;
            }
        }

        public bool CanPluralityRead
        {
            get
            {
                return m_bPluralityRead;
            }
        }

        public bool CanPluralityWrite
        {
            get
            {
                return m_bPluralityWrite;
            }
        }

        public CustomizableLogicFunctionCode CapacityFuncCode
        {
            get
            {
                return m_funcCapacity;
            }
        }

        public CustomizableLogicFunctionCode FactoryFuncCode
        {
            get
            {
                return m_funcFactory;
            }
        }

        public CustomizableLogicInitFunctionCode InitFuncCode
        {
            get
            {
                return m_funcInit;
            }
        }

        public CustomizableLogicStartStopFunctionCode ModeFuncCode
        {
            get
            {
                return m_funcMode;
            }
        }

        public CustomizableLogicFunctionCode StepSelectFunctionCode
        {
            get
            {
                return m_funcStepSelect;
            }
        }

        public CustomizableLogicStepFunctionCodeGroup StepFunctionCodeGroup
        {
            get
            {
                return m_funcGroupStep;
            }
        }

        public CustomizableLogicOutputFunctionCodeGroup OutputFunctionCodeGroup
        {
            get
            {
                return m_funcGroupOutput;
            }
        }

        public CustomizableLogicMonitorFunctionCodeGroup MonitorFunctionCodeGroup
        {
            get
            {
                return m_funcGroupMonitor;
            }
        }

        public CustomizableLogicSpecialFunctionConversionManualList SpecialFuncConversionManualList
        {
            get
            {
                return m_specialFuncConversionManualList;
            }
        }
        public CustomizableLogicSpecialFunctionConversionAutoList SpecialFuncConversionAutoList
        {
            get
            {
                return m_specialFuncConversionAutoList;
            }
        }

        public CustomizableLogicSpecialFunctionCodeWriteList SpecialFunctionCodeWriteList
        {
            get
            {
                return m_specialFuncWriteList;
            }
        }

        public CustomizableLogicSpecialFunctionCodeSwitchList SpecialFunctionCodeSwitchList
        {
            get
            {
                return m_specialFuncSwitchList;
            }
        }

        /// <summary>
        /// The property names keep the spelling shown here, and callers must use them as written.
        /// </summary>
        public CustomizableLogicCompareSetting CompareSeting
        {
            get
            {
                return m_compareSetting;
            }
        }

        public CustomizableLogicTraceMonitorSetting TraceMonitorSeting
        {
            get
            {
                return m_traceMonitorSetting;
            }
        }

        public CustomizableLogicExecutionCycleDisplaySetting ExecutionCycleDisplaySetting
        {
            get
            {
                return m_executionCycleDisplaySetting;
            }
        }

        public CustomizableLogicUserFunctionSetting UserFunctionSetting
        {
            get
            {
                return m_userFunctionSetting;
            }
        }

        public bool IsROMVersion
        {
            get
            {
                return m_bIsRomVersion;
            }
        }

        public int OtherVersion
        {
            get
            {
                return m_nOtherVersion;
            }
        }

        public int TPu97Value
        {
            get
            {
                return m_nTPu97Value;
            }
        }

        public int TPK222Value
        {
            get
            {
                return m_nTPK222Value;
            }
        }
        public int TPK220Value
        {
            get
            {
                return m_nTPK220Value;
            }
        }
        public int AvoidVerify
        {
            get
            {
                return m_nAvoidVerify;
            }
        }
        public string SourceHeader
        {
            get
            {
                return m_strSourceHeader;
            }
        }
        public int SourceStartFuncNo
        {
            get
            {
                return m_nSourceStartFuncNo;
            }
        }
        public int SourceEndFuncNo
        {
            get
            {
                return m_nSourceEndFuncNo;
            }
        }
        public string DestHeader
        {
            get
            {
                return m_strDestHeader;
            }
        }
        public int DestStartFuncNo
        {
            get
            {
                return m_nDestStartFuncNo;
            }
        }
        public int DestEndFuncNo
        {
            get
            {
                return m_nDestEndFuncNo;
            }
        }

        /// <summary>
        /// Holds the raw Initial string from the TPFunction section, with no parsing.
        /// </summary>
        public string TPInitial
        {
            get
            {
                return m_strTPInitial;
            }
        }
        /// <summary>
        /// Any non-zero value in the file counts as enabled.
        /// </summary>
        public bool TPLogging
        {
            get
            {
                if (m_nTPLogging == 0)
                {
                    return false;
                }
                return true;
            }
        }
        public CustomizableLogicFunctionCode LogicVersionHFuncCode
        {
            get
            {
                return m_funcLogicVersionH;
            }
        }

        public CustomizableLogicFunctionCode LogicVersionLFuncCode
        {
            get
            {
                return m_funcLogicVersionL;
            }
        }
        /// <summary>
        /// A caller can add or remove entries in this dictionary, and those changes stay in this
        /// object.
        /// </summary>
        public Dictionary<string, PrdParaFuncCode> InputCodeMap
        {
            get
            {
                return m_inputCodeMap;
            }
        }
        /// <summary>
        /// Positions match the file indexes, so element i came from FuncCode i and FuncText i.
        /// </summary>
        public List<KeyValuePair<string, string>> DigitalList
        {
            get
            {
                return m_digitalList;
            }
        }
        public int DigitalListBase
        {
            get
            {
                return m_digitalListBase;
            }
        }
        public List<KeyValuePair<string, string>> AnalogList
        {
            get
            {
                return m_analogList;
            }
        }
        public int AnalogListBase
        {
            get
            {
                return m_analogListBase;
            }
        }

        /// <summary>
        /// Reflects only the last ReadFromFile call. It stays false when no file has been read.
        /// </summary>
        public bool isTPWriteEnable
        {
            get
            {
                return m_bTPWriteEnable;
            }
        }
        /// <summary>
        /// The input map is assigned by key, but the digital and analog lists are appended to, so
        /// calling this twice on one instance repeats the output list entries.
        /// </summary>
        public void ReadFromFile(string strFilePath)
        {
            // One reader serves every read in this call and is passed down to each member object.
            CIniReadCustom reader = new CIniReadCustom(strFilePath);
            // Only the exact value 1 turns these on; 2 or -1 read as off.
            m_bPluralityRead = (reader.GetIniInt(INI_SECTION_GENERIC, INI_KEY_PLURALITY_READ, 0) == 1);
            m_bPluralityWrite = (reader.GetIniInt(INI_SECTION_GENERIC, INI_KEY_PLURALITY_WRITE, 0) == 1);

            {
                // Each member loads itself from the same reader. Those given a section name read
                // that section, and the rest are called without one.
                m_stepNumList.ReadFromFile(reader);
                m_funcCapacity.ReadFromFile(reader, INI_SECTION_CAPACITY);
                m_funcFactory.ReadFromFile(reader, INI_SECTION_FACTORY);
                m_funcInit.ReadFromFile(reader, INI_SECTION_INIT);
                m_funcMode.ReadFromFile(reader, INI_SECTION_STARTSTOP);
                m_funcStepSelect.ReadFromFile(reader, INI_SECTION_STEPSELECT);
                // No section name is passed here, so these objects pick their own sections.
                m_funcGroupStep.ReadFromFile(reader);
                m_funcGroupOutput.ReadFromFile(reader);
                m_funcGroupMonitor.ReadFromFile(reader);
                m_specialFuncConversionManualList.ReadFromFile(reader);
                m_specialFuncConversionAutoList.ReadFromFile(reader);
                m_specialFuncWriteList.ReadFromFile(reader);
                m_specialFuncSwitchList.ReadFromFile(reader);
                m_compareSetting.ReadFromFile(reader);
                m_traceMonitorSetting.ReadFromFile(reader);
                m_executionCycleDisplaySetting.ReadFromFile(reader);
                m_userFunctionSetting.ReadFromFile(reader);
            }

            // These two keys are read from the STEPNUM section, not from GENERIC.
            m_bIsRomVersion = reader.GetIniInt("STEPNUM", INI_KEY_ISROMVRESION, 0) == 1;
            m_nOtherVersion = reader.GetIniInt("STEPNUM", INI_KEY_OTHERVERSION, 0);

            // Every TPWRITE integer falls back to 0 except SourceEndFuncNo.
            m_nTPu97Value = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_TPu97VALUE, 0);
            m_nTPK222Value = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_TPK222Value, 0);
            m_nTPK220Value = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_TPK220Value, 0);
            m_nAvoidVerify = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_AVOIDVERIFY, 0);
            // The two headers are stored as read and can be empty.
            m_strSourceHeader = reader.GetIniString(INI_SECTION_TPWRITE, INI_KEY_SOURCEHEADER);
            m_nSourceStartFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_SOURCESTARTFUNCNO, 0);
            // When the key is missing the source range ends at 69, while the destination range
            // falls back to 0.
            m_nSourceEndFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_SOURCEENDFUNCNO, 69);
            m_strDestHeader = reader.GetIniString(INI_SECTION_TPWRITE, INI_KEY_DESTHEADER);
            m_nDestStartFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_DESTSTARTFUNCNO, 0);
            m_nDestEndFuncNo = reader.GetIniInt(INI_SECTION_TPWRITE, INI_KEY_DESTENDFUNCNO, 0);
            m_strTPInitial = reader.GetIniString(INI_SECTION_TPFUNCTION, INI_KEY_TPINITIAL);
            // Stored as an int, and the TPLogging property turns it into a flag.
            m_nTPLogging = reader.GetIniInt(INI_SECTION_TPLOGGING, INI_KEY_LOGGING, 0);

            // Both version codes are read with the same method as the other single function codes,
            // each from its own section.
            m_funcLogicVersionH.ReadFromFile(reader, INI_SECTION_LOGIC_VERSION_H);
            m_funcLogicVersionL.ReadFromFile(reader, INI_SECTION_LOGIC_VERSION_L);
            int nInputTrmCstmNum, nDigitalNum, nAnalogNum;
            // A missing Num gives 0, and zero or a negative count skips the loop, leaving the map
            // as it was.
            nInputTrmCstmNum = reader.GetIniInt(INI_SECTION_INPUT_TRM_CSTM, INI_KEY_INPUT_NUM, 0);
            // Entries are numbered from 0, so Num = 3 reads InputValue0 to InputValue2. When
            // InputValue repeats, the later entry wins.
            for (int i = 0; i < nInputTrmCstmNum; i++) {
                string strValue = reader.GetIniString(INI_SECTION_INPUT_TRM_CSTM, INI_KEY_INPUT_INPUT_VALUE+i.ToString());
                string strCode = reader.GetIniString(INI_SECTION_INPUT_TRM_CSTM, INI_KEY_INPUT_FUNC_CODE + i.ToString());
                // A missing FuncValue falls back to 100, and the cast keeps only the low 16 bits.
                int nValue = reader.GetIniInt(INI_SECTION_INPUT_TRM_CSTM, INI_KEY_INPUT_FUNC_VALUE + i.ToString(), 100);
                m_inputCodeMap[strValue] = new PrdParaFuncCode(strCode, (ushort)nValue);
            }
            // The digital and analog lists each take their entry count from their own section's
            // Num key.
            nDigitalNum = reader.GetIniInt(INI_SECTION_OUTPUT_TRM_CSTM_DIGITAL, INI_KEY_OUTPUT_NUM, 0);
            // Order follows the index in the file, so list position i matches FuncCode i and
            // FuncText i.
            for (int i = 0; i < nDigitalNum; i++) {
                string strCode = reader.GetIniString(INI_SECTION_OUTPUT_TRM_CSTM_DIGITAL, INI_KEY_OUTPUT_FUNC_CODE + i.ToString());
                string strText = reader.GetIniString(INI_SECTION_OUTPUT_TRM_CSTM_DIGITAL, INI_KEY_OUTPUT_FUNC_TEXT + i.ToString());
                m_digitalList.Add(new KeyValuePair<string, string>(strCode, strText));
            }
            // Both bases fall back to 110 when the key is missing.
            m_digitalListBase = reader.GetIniInt(INI_SECTION_OUTPUT_TRM_CSTM_DIGITAL, INI_KEY_OUTPUT_BASE, 110);
            // Same layout as the digital section: Num entries of FuncCode and FuncText, then
            // BaseIndex.
            nAnalogNum = reader.GetIniInt(INI_SECTION_OUTPUT_TRM_CSTM_ANALOG, INI_KEY_OUTPUT_NUM, 0);
            for (int i = 0; i < nAnalogNum; i++) {
                string strCode = reader.GetIniString(INI_SECTION_OUTPUT_TRM_CSTM_ANALOG, INI_KEY_OUTPUT_FUNC_CODE + i.ToString());
                string strText = reader.GetIniString(INI_SECTION_OUTPUT_TRM_CSTM_ANALOG, INI_KEY_OUTPUT_FUNC_TEXT + i.ToString());
                m_analogList.Add(new KeyValuePair<string, string>(strCode, strText));
            }
            m_analogListBase = reader.GetIniInt(INI_SECTION_OUTPUT_TRM_CSTM_ANALOG, INI_KEY_OUTPUT_BASE, 110);
            // As with the other flags, only exactly 1 enables writing.
            if(reader.GetIniInt(INI_SECTION_TPWRITE,INI_KEY_TPWRITE_ENABLE,0) == 1) {
                // Because both branches assign the flag, each call overwrites the previous value.
                m_bTPWriteEnable = true;
            } else {
                m_bTPWriteEnable = false;
            }
        }
    }
}
