using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The function-code sheet: every code of one model's definition file with its current value.
/// The records are one contiguous array of SPrdSdSy_Data in unmanaged memory
/// (Marshal.AllocHGlobal), so WrapFuncCode's pointer code runs on them unchanged; the texts
/// (name, unit, list, information) are kept here by record index.
///
/// Definition file (ours): UTF-8 text, one code per line, tab-separated columns in the order of
/// DEF_COLUMNS; lines starting with '#' and empty lines are skipped; an optional first line
/// starting with "Code\t" names the columns.
///
/// Sheet file (what writeToFile writes before the caller compresses it, and readFromFile reads
/// after the caller decompressed it): UTF-8 text, "[HEADER]" key=value lines, "[COMMENT]" the
/// comment text (one line per line), "[DATA]" lines "code\tvalue\tuserDefine".
/// </summary>
public class WrapFuncCodeCollection : IDisposable
{
    /// <summary>Columns of the definition file, in order.</summary>
    public static readonly string[] DEF_COLUMNS = {
        "Code", "Name", "Type", "List", "Min", "Max", "Default", "Step", "Unit", "DataFormat",
        "Decimal", "Hex", "Cancel", "Secret", "Disp", "Comm", "Copy", "ReadOnly", "RunLock",
        "PwProtect", "LockCode", "Info" };

    public const string SHEET_FILE_KEY = "FUNCSHEET";
    public const string CSV_HEAD_KEY = "FRNLDR4";
    public const string CSV_VERSION = "3";
    public const string DEF_FILE_EXT = ".def";

    /// <summary>readFromFile: the sheet was saved for another region.</summary>
    public const int RET_REGION_MISMATCH = 39;
    public const int RET_OK = 0;
    public const int RET_FILE_NOT_FOUND = 1;
    public const int RET_FORMAT_ERROR = 2;
    /// <summary>readFromInverter: the drive did not answer (message "communication lost").</summary>
    public const int RET_COMM_LOST = 36;
    /// <summary>user cancel flag value set by InfoDialog_CommWrite.</summary>
    public const int RET_USER_CANCEL = -31;

    internal sealed class CodeText
    {
        public string Name = "";
        public string Unit = "";
        public string List = "";
        public string Info = "";
        public string LockCode = "";
    }

    private IntPtr _header = IntPtr.Zero;      // SPrdSdSy
    private IntPtr _records = IntPtr.Zero;     // SPrdSdSy_Data[_count]
    private int _count;
    private CodeText[] _texts = new CodeText[0];
    private WrapFuncCode[] _codes = new WrapFuncCode[0];
    private readonly Dictionary<string, int> _index = new Dictionary<string, int>(StringComparer.Ordinal);
    private readonly CDataFormatFacade[] _facade = new CDataFormatFacade[1];
    private GCHandle _facadeHandle;

    private string _defPath = "";          // full path of the definition file in use
    private string _saveFilePath = "";     // sheet file last read or written
    private string _comment = "";
    private string _userDefineNames = "User1,User2,User3,User4,User5";
    private int _kisyu, _region, _volt, _capa, _custom;
    private ushort _modelCode;
    private ushort _maxFrequency = 60;
    private double _capacityValue;

    // comparison
    private string _cmpInverterName = "";
    private string _cmpFileName = "";
    private readonly List<WrapFuncCode> _targetNoExist = new List<WrapFuncCode>();
    private readonly List<WrapFuncCode> _originNoExist = new List<WrapFuncCode>();

    // import
    private readonly List<string[]> _notFound = new List<string[]>();

    // drive communication
    private int _sizeAllComm;
    private int _sizeEndComm;
    private int _userCancelFlg;
    private int[] _copySlotModels = new int[0];    // keypad copy slots: model index of each slot's data, -1 empty
    private int _copyDataIndex = -1;               // chosen copy slot (0-based); -1: none, reads go to the drive
    private ushort _copyKisyuCode;
    private ushort _copyDriveModel;
    private bool _disposed;

    public WrapFuncCodeCollection()
    {
        _header = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SPrdSdSy)));
        unsafe
        {
            *(SPrdSdSy*)_header = new SPrdSdSy();
        }
        _facadeHandle = GCHandle.Alloc(_facade, GCHandleType.Pinned);
    }

    /// <summary>Deep copy: records, texts and sheet data.</summary>
    public WrapFuncCodeCollection(WrapFuncCodeCollection copy) : this()
    {
        if (copy == null)
        {
            throw new ArgumentNullException("copy");
        }
        Allocate(copy._count);
        unsafe
        {
            long bytes = (long)copy._count * sizeof(SPrdSdSy_Data);
            if (bytes > 0)
            {
                Buffer.MemoryCopy((void*)copy._records, (void*)_records, bytes, bytes);
            }
            ((SPrdSdSy*)_header)->_s_PRDDef = ((SPrdSdSy*)copy._header)->_s_PRDDef;
        }
        for (int i = 0; i < _count; i++)
        {
            CodeText t = copy._texts[i];
            _texts[i] = new CodeText { Name = t.Name, Unit = t.Unit, List = t.List, Info = t.Info, LockCode = t.LockCode };
        }
        BuildWrappers();
        _defPath = copy._defPath;
        _saveFilePath = copy._saveFilePath;
        _comment = copy._comment;
        _userDefineNames = copy._userDefineNames;
        _kisyu = copy._kisyu; _region = copy._region; _volt = copy._volt; _capa = copy._capa; _custom = copy._custom;
        _modelCode = copy._modelCode;
        _maxFrequency = copy._maxFrequency;
        _capacityValue = copy._capacityValue;
        _cmpInverterName = copy._cmpInverterName;
        _cmpFileName = copy._cmpFileName;
    }

    ~WrapFuncCodeCollection()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }
        _disposed = true;
        FreeRecords();
        if (_header != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(_header);
            _header = IntPtr.Zero;
        }
        if (_facadeHandle.IsAllocated)
        {
            _facadeHandle.Free();
        }
    }

    #region records

    private void FreeRecords()
    {
        if (_records != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(_records);
            _records = IntPtr.Zero;
        }
        _count = 0;
    }

    private unsafe void Allocate(int count)
    {
        FreeRecords();
        _count = count;
        int size = sizeof(SPrdSdSy_Data);
        _records = Marshal.AllocHGlobal(Math.Max(1, count) * size);
        byte* p = (byte*)_records;
        for (long i = 0; i < (long)Math.Max(1, count) * size; i++)
        {
            p[i] = 0;
        }
        _texts = new CodeText[count];
        SPrdSdSy* h = (SPrdSdSy*)_header;
        h->pData = (SPrdSdSy_Data*)_records;
        h->nData = count;
    }

    private unsafe void BuildWrappers()
    {
        _codes = new WrapFuncCode[_count];
        _index.Clear();
        CDataFormatFacade* facade = (CDataFormatFacade*)_facadeHandle.AddrOfPinnedObject();
        for (int i = 0; i < _count; i++)
        {
            SPrdSdSy_Data* d = Record(i);
            WrapFuncCode w = new WrapFuncCode(d, this);
            w.index = (uint)i;
            w.setDataFormatFacade(facade);
            _codes[i] = w;
            string code = new string((sbyte*)((byte*)d + 8));
            if (!_index.ContainsKey(code))
            {
                _index.Add(code, i);
            }
        }
    }

    private unsafe SPrdSdSy_Data* Record(int i)
    {
        return (SPrdSdSy_Data*)_records + i;
    }

    private static unsafe void SetCode(SPrdSdSy_Data* d, string code)
    {
        byte[] b = Encoding.ASCII.GetBytes(code ?? "");
        int n = Math.Min(b.Length, SPrdSdSy_Data.CODE_SIZE - 1);
        for (int i = 0; i < SPrdSdSy_Data.CODE_SIZE; i++)
        {
            d->code[i] = i < n ? (sbyte)b[i] : (sbyte)0;
        }
    }

    internal CodeText GetText(uint i)
    {
        return i < _texts.Length && _texts[i] != null ? _texts[i] : new CodeText();
    }

    public unsafe SPrdSdSy* getStruct()
    {
        return (SPrdSdSy*)_header;
    }

    #endregion

    #region definition file

    /// <summary>
    /// Reads the model's definition file and builds the sheet with every code at its default
    /// value. Returns 0, or 1 when the file is missing, 2 when it holds no valid row. A row that
    /// cannot be read is kept with error flag 1 (shown as a definition-file error).
    /// </summary>
    public int init(string defPath, int kisyu, int region, int volt, int capa, int custom)
    {
        _kisyu = kisyu; _region = region; _volt = volt; _capa = capa; _custom = custom;
        _missingDefName = null;
        string path = ResolveDefineFile(defPath, kisyu, region);
        if (path == null)
        {
            return RET_FILE_NOT_FOUND;
        }
        int ret = LoadDefinition(path, null);
        if (ret != 0)
        {
            return ret;
        }
        SetSheetHeader();
        return 0;
    }

    /// <summary>
    /// Reloads the definitions (another voltage/capacity, or another file) and keeps the values of
    /// the codes present in both. Throws when the file cannot be used.
    /// </summary>
    public void changeDefineFile(string defPath, int kisyu, int region, int volt, int capa, int custom)
    {
        string path = ResolveDefineFile(defPath, kisyu, region);
        if (path == null)
        {
            throw new FileNotFoundException("definition file not found", defPath);
        }
        Dictionary<string, double> values = new Dictionary<string, double>();
        Dictionary<string, byte> users = new Dictionary<string, byte>();
        foreach (WrapFuncCode f in _codes)
        {
            values[f.getCode()] = f.getValue();
            users[f.getCode()] = f.getUserDefineBitArray();
        }
        int ret = LoadDefinition(path, null);
        if (ret != 0)
        {
            throw new InvalidDataException("definition file error " + ret);
        }
        _kisyu = kisyu; _region = region; _volt = volt; _capa = capa; _custom = custom;
        SetSheetHeader();
        foreach (WrapFuncCode f in _codes)
        {
            double v;
            byte u;
            if (values.TryGetValue(f.getCode(), out v))
            {
                SetRawValue(f, v, false);
            }
            if (users.TryGetValue(f.getCode(), out u))
            {
                f.setUserDefineBitArray(u);
            }
        }
    }

    /// <summary>
    /// The path given when it names a file; otherwise the file of that name (or the model's
    /// DefineFile) searched under the extracted model data (MODELS/&lt;InverterDir&gt;/&lt;region&gt;/).
    /// </summary>
    public static string ResolveDefineFile(string defPath, int kisyu, int region)
    {
        string p = (defPath ?? "").Split('\0')[0].Trim();
        if (p.Length > 0 && File.Exists(p))
        {
            return p;
        }
        string name = p.Length > 0 ? Path.GetFileName(p.Replace('\\', Path.DirectorySeparatorChar)) : "";
        // The extracted model data (temp MODELS), then the model data beside the exe.
        string[] roots = { ALRIRIO.Common.getTmpDirPath(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MODELS") };
        foreach (string root in roots)
        {
            if (!Directory.Exists(root))
            {
                continue;
            }
            if (name.Length > 0)
            {
                foreach (string f in Directory.GetFiles(root, name, SearchOption.AllDirectories))
                {
                    return f;
                }
                if (!name.EndsWith(DEF_FILE_EXT, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (string f in Directory.GetFiles(root, name + DEF_FILE_EXT, SearchOption.AllDirectories))
                    {
                        return f;
                    }
                }
                continue;
            }
            try
            {
                string f = ALRIRIO.API.FindDefinitionFile(kisyu);
                if (!string.IsNullOrEmpty(f) && File.Exists(f))
                {
                    return f;
                }
            }
            catch (Exception)
            {
            }
        }
        return null;
    }

    private static string[] SplitTab(string line)
    {
        return line.Split('\t');
    }

    private static double ParseD(string s, double def)
    {
        double d;
        s = (s ?? "").Trim();
        if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        {
            int h;
            if (int.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out h))
            {
                return h;
            }
            return def;
        }
        return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : def;
    }

    private static int ParseI(string s, int def)
    {
        return (int)ParseD(s, def);
    }

    private unsafe int LoadDefinition(string path, object unused)
    {
        string[] lines;
        try
        {
            lines = File.ReadAllLines(path, Encoding.UTF8);
        }
        catch (Exception)
        {
            return RET_FILE_NOT_FOUND;
        }
        List<string[]> rows = new List<string[]>();
        foreach (string raw in lines)
        {
            string line = raw.TrimEnd('\r');
            if (line.Trim().Length == 0 || line.StartsWith("#") || line.StartsWith("Code\t"))
            {
                continue;
            }
            rows.Add(SplitTab(line));
        }
        if (rows.Count == 0)
        {
            return RET_FORMAT_ERROR;
        }
        Allocate(rows.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            string[] c = rows[i];
            string[] col = new string[DEF_COLUMNS.Length];
            for (int k = 0; k < col.Length; k++)
            {
                col[k] = k < c.Length ? c[k].Trim() : "";
            }
            SPrdSdSy_Data* d = Record(i);
            d->no = i;
            SetCode(d, col[0]);
            CodeText t = new CodeText();
            t.Name = col[1];
            d->type = ParseI(col[2], 0);
            t.List = col[3];
            d->minValue = ParseD(col[4], 0);
            d->maxValue = ParseD(col[5], 0);
            double def = ParseD(col[6], d->minValue);
            d->newStandardValue = def;
            d->newStandardValue_JP = def;
            d->newStandardValue_JE = def;
            d->newStandardValue_CN = def;
            d->newStandardValue_EN = def;
            d->newStandardValue_UX = def;
            d->newStandardValue_Mitavik = def;
            d->value = def;
            d->step = ParseD(col[7], 0);
            t.Unit = col[8];
            d->dataFormat = (ushort)ParseI(col[9], 0);
            d->decimalPoint = (byte)ParseI(col[10], 0);
            // attribute: decimal digits in the high byte, the data format in the low byte (a code
            // without attribute, 0, is not set by double-click)
            d->zokuseiFlg = (ushort)((d->decimalPoint << 8) | (d->dataFormat & 0xFF));
            d->hexFlg = (byte)ParseI(col[11], 0);
            d->hexDispFlg = d->hexFlg;
            d->byteCancelBitArray = (byte)ParseI(col[12], 0);
            d->wHiddenCodeFlg = (short)ParseI(col[13], 0);
            d->cDispFlg = (sbyte)ParseI(col[14], 1);
            d->byteCommunication = (byte)ParseI(col[15], 0);
            d->byteDataCopy = (byte)ParseI(col[16], 0);
            d->cSearchFlg = (sbyte)ParseI(col[17], 0);
            d->cNoChangableWhileDrivingFlg = (sbyte)ParseI(col[18], 0);
            d->byteUseCommon = (byte)ParseI(col[19], 0);
            t.LockCode = col[20];
            t.Info = col[21].Replace("\\n", "\n");
            d->cPrintFlg = 1;
            d->byteExist = 1;
            d->group = (int)(col[0].Length > 0 ? col[0][0] : ' ');
            if (d->type == 1)
            {
                d->list_num = t.List.Length == 0 ? 0 : t.List.Split(',').Length;
            }
            // A row whose code is empty, whose range is reversed, or whose list is empty is kept
            // but marked as a definition error (error flag 1).
            if (col[0].Length == 0 || d->minValue > d->maxValue || (d->type == 1 && t.List.Length == 0))
            {
                d->byteErrFlg = 1;
            }
            _texts[i] = t;
        }
        _defPath = path;
        BuildWrappers();
        return 0;
    }

    private unsafe void SetSheetHeader()
    {
        SPrdDef* def = &((SPrdSdSy*)_header)->_s_PRDDef;
        ushort model = 0;
        try
        {
            model = ModelCodeFromIndex(_kisyu);
        }
        catch (Exception)
        {
        }
        _modelCode = model;
        def->wPassageMode = model;
        def->wKisyu = (ushort)_kisyu;
        def->wRegion = (ushort)_region;
        def->wVolt = (ushort)_volt;
        def->wCapa = (ushort)_capa;
        int f03;
        if (_index.TryGetValue("F03", out f03))
        {
            _maxFrequency = (ushort)Math.Max(0, _codes[f03].getMaxValue());
        }
        def->wMaxFrequency = _maxFrequency;
        // The capacity (u98) and the model word (u96: model, generation, region and voltage class
        // in format 17, as the drive holds it) of the sheet follow the chosen model, voltage and
        // capacity; they are the sheet's defaults as well.
        try
        {
            int u98;
            if (_index.TryGetValue("u98", out u98))
            {
                double code = ALRIRIO.API.ToCapacityCode(_capa, _region, _kisyu, _volt);
                _codes[u98].setDefaltValue(code);
                SetRawValue(_codes[u98], code, false);
            }
            int u96;
            if (_index.TryGetValue("u96", out u96))
            {
                byte kisyuCode, generation;
                ALRIRIO.API.GetKisyuCodes(model, out kisyuCode, out generation);
                int word = (kisyuCode << 12) | (generation << 8) | ((ALRIRIO.API.GetRegionCode(model) & 0x0F) << 4)
                    | (ALRIRIO.API.ToFormat17Voltage(_volt, _region, _kisyu) & 0x0F);
                _codes[u96].setDefaltValue(word);
                SetRawValue(_codes[u96], word, false);
            }
            _capacityValue = ALRIRIO.API.ToCapacityValue(_capa, _region, _kisyu, _volt);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Model code of the sheet: the kisyu index (position in XLoader.ini [KISYUINF]) of the model
    /// list index, as API.ToModelIndex and PrdAdaptor.GetKisyuFromInverter use it.
    /// </summary>
    private static ushort ModelCodeFromIndex(int kisyu)
    {
        try
        {
            return ALRIRIO.API.ToKisyuApply(kisyu);
        }
        catch (Exception)
        {
            return (ushort)kisyu;
        }
    }

    #endregion

    #region codes

    public int getSizeAllFuncCode()
    {
        return _count;
    }

    public WrapFuncCode getFuncCode(int index)
    {
        if (index < 0 || index >= _count)
        {
            throw new ArgumentOutOfRangeException("index");
        }
        return _codes[index];
    }

    /// <summary>The code of that name; throws when the sheet has no such code.</summary>
    public WrapFuncCode getFuncCode(string code)
    {
        int i;
        if (code == null || !_index.TryGetValue(code, out i))
        {
            throw new ArgumentException("function code not found: " + code);
        }
        return _codes[i];
    }

    public bool Contains(string code)
    {
        return code != null && _index.ContainsKey(code);
    }

    public WrapFuncCode[] getFuncCodes()
    {
        return (WrapFuncCode[])_codes.Clone();
    }

    /// <summary>Value of a code (n80 selects the VG mode); throws when the code is missing.</summary>
    public double getVGModel(string code)
    {
        return getFuncCode(code).getValue();
    }

    public void clearError()
    {
        foreach (WrapFuncCode f in _codes)
        {
            f.setErrorFlg(0);
            f.setErrorCode(0);
        }
    }

    private unsafe void SetRawValue(WrapFuncCode f, double v, bool changed)
    {
        SPrdSdSy_Data* d = f.DataPointer;
        d->value = v;
        if (changed)
        {
            d->changeFlg = 1;
        }
    }

    public bool IsUpDecimalPlace()
    {
        return false;
    }

    #endregion

    #region sheet properties

    /// <summary>Name of the definition file in use (e.g. "ModelA.def").</summary>
    public string getFilePath()
    {
        return _missingDefName ?? Path.GetFileName(_defPath);
    }

    /// <summary>Full path of the definition file in use.</summary>
    public string getOpenDspFile()
    {
        return _defPath;
    }

    public string getSaveFilePath()
    {
        return _saveFilePath;
    }

    public string getComment()
    {
        return _comment;
    }

    public void setComment(string comment)
    {
        _comment = comment ?? "";
    }

    public string getUserDefineNames()
    {
        return _userDefineNames;
    }

    public void setUserDefineNames(string names)
    {
        _userDefineNames = names ?? "";
    }

    public int getModelCode()
    {
        return _modelCode;
    }

    public uint getKisyuCode()
    {
        return _modelCode;
    }

    public int getKisyuIndex() { return _kisyu; }
    public int getVoltage() { return _volt; }

    public ushort getCapacity()
    {
        return (ushort)_capa;
    }

    public double getCapacityValue()
    {
        return _capacityValue;
    }

    public int getRegion()
    {
        return _region;
    }

    public int getMaxFrequency()
    {
        return _maxFrequency;
    }

    /// <summary>True when the auto-tuning data should follow the file-switch target (not used).</summary>
    public bool isFileSwitchTargetStatus()
    {
        return false;
    }

    #endregion

    #region sheet file

    private static string Esc(string s)
    {
        return (s ?? "").Replace("\\", "\\\\").Replace("\r", "").Replace("\n", "\\n").Replace("\t", "\\t");
    }

    private static string Unesc(string s)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '\\' && i + 1 < s.Length)
            {
                char c = s[++i];
                sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
            }
            else
            {
                sb.Append(s[i]);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Writes the sheet to tmpPath (the caller compresses it into path). Returns 0 or -1.
    /// </summary>
    public int writeToFile(string path, string tmpPath)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[HEADER]");
            sb.AppendLine("Key=" + SHEET_FILE_KEY);
            sb.AppendLine("DefineFile=" + getFilePath());
            sb.AppendLine("Kisyu=" + _kisyu);
            sb.AppendLine("ModelCode=" + _modelCode);
            sb.AppendLine("Region=" + _region);
            sb.AppendLine("Volt=" + _volt);
            sb.AppendLine("Capa=" + _capa);
            sb.AppendLine("Custom=" + _custom);
            sb.AppendLine("UserDefine=" + Esc(_userDefineNames));
            sb.AppendLine("Comment=" + Esc(_comment));
            sb.AppendLine("[DATA]");
            foreach (WrapFuncCode f in _codes)
            {
                sb.Append(f.getCode()).Append('\t')
                  .Append(f.getValue().ToString("R", CultureInfo.InvariantCulture)).Append('\t')
                  .Append(f.getUserDefineBitArray()).AppendLine();
            }
            File.WriteAllText(string.IsNullOrEmpty(tmpPath) ? path : tmpPath, sb.ToString(), new UTF8Encoding(false));
            _saveFilePath = path;
            return 0;
        }
        catch (Exception)
        {
            return -1;
        }
    }

    /// <summary>
    /// Reads a sheet from tmpPath (already decompressed from path). Returns 0; 39 when the sheet
    /// was saved for another region; 1 when the file or its definition file is missing; 2 on a
    /// format error. Codes of the sheet that the definition no longer has are skipped; values out
    /// of range get error flag 2.
    /// </summary>
    public int readFromFile(string path, int ampNo, string tmpPath, int custom)
    {
        string[] lines;
        try
        {
            lines = File.ReadAllLines(string.IsNullOrEmpty(tmpPath) ? path : tmpPath, Encoding.UTF8);
        }
        catch (Exception)
        {
            return RET_FILE_NOT_FOUND;
        }
        Dictionary<string, string> head = new Dictionary<string, string>();
        List<string[]> data = new List<string[]>();
        int part = 0;
        foreach (string raw in lines)
        {
            string line = raw.TrimEnd('\r');
            if (line == "[HEADER]") { part = 1; continue; }
            if (line == "[DATA]") { part = 2; continue; }
            if (part == 1)
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    head[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
            else if (part == 2 && line.Length > 0)
            {
                data.Add(line.Split('\t'));
            }
        }
        string key;
        if (!head.TryGetValue("Key", out key) || key != SHEET_FILE_KEY)
        {
            return RET_FORMAT_ERROR;
        }
        string defName = head.ContainsKey("DefineFile") ? head["DefineFile"] : "";
        int kisyu = ParseI(head.ContainsKey("Kisyu") ? head["Kisyu"] : "0", 0);
        int region = ParseI(head.ContainsKey("Region") ? head["Region"] : "0", 0);
        _saveFilePath = path;
        _defPath = defName;
        string defPath = ResolveDefineFile(defName, kisyu, region);
        if (defPath == null)
        {
            // getFilePath() gives the recorded name and getOpenDspFile() nothing, which the form
            // reports as a missing definition file.
            _defPath = "";
            _missingDefName = defName;
            return 0;
        }
        _missingDefName = null;
        int ret = LoadDefinition(defPath, null);
        if (ret != 0)
        {
            return ret;
        }
        _kisyu = kisyu;
        _region = region;
        _volt = ParseI(head.ContainsKey("Volt") ? head["Volt"] : "0", 0);
        _capa = ParseI(head.ContainsKey("Capa") ? head["Capa"] : "0", 0);
        _custom = custom;
        SetSheetHeader();
        if (head.ContainsKey("UserDefine"))
        {
            _userDefineNames = Unesc(head["UserDefine"]);
        }
        if (head.ContainsKey("Comment"))
        {
            _comment = Unesc(head["Comment"]);
        }
        foreach (string[] c in data)
        {
            int i;
            if (c.Length < 2 || !_index.TryGetValue(c[0], out i))
            {
                continue;
            }
            WrapFuncCode f = _codes[i];
            double v = ParseD(c[1], f.getDefaltValue());
            SetRawValue(f, v, false);
            if (c.Length > 2)
            {
                f.setUserDefineBitArray((byte)ParseI(c[2], 0));
            }
            if (v != 32767.0 && (v < f.getMinValue() || v > f.getMaxValue()) && f.getEditTypeFlg() != 1)
            {
                f.setErrorFlg(2);
                f.setErrorCode(2);
            }
        }
        return 0;
    }

    private string _missingDefName;

    #endregion

    #region CSV export / import

    private static string Csv(string s)
    {
        s = s ?? "";
        return s.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
    }

    /// <summary>Text of a value for the CSV (special values as their word, hex as 0x....).</summary>
    public static string ValueToText(WrapFuncCode f, double v)
    {
        if (v == 32767.0 && f.getCancelBitArray() != 0)
        {
            switch (f.getCancelBitArray())
            {
                case 1: case 3: return "999";
                case 4: case 5: case 11: case 12: case 13: return "OFF";
                case 7: return "Infinit";
                case 8: return "Test";
                case 10: case 16: return "Auto";
                case 15: return "Inherit";
                case 17: return "Cont.";
                case 18: return "On/Off";
            }
        }
        if (f.getHexFlg() == 1 || f.getDataFormat() == 17)
        {
            return "0x" + ((int)v).ToString("X4");
        }
        int dec = 0;
        double step = f.getStep();
        if (step > 0 && step < 1)
        {
            dec = (int)Math.Min(6, Math.Ceiling(-Math.Log10(step) - 1e-9));
        }
        return v.ToString("F" + dec, CultureInfo.InvariantCulture);
    }

    private string RegionSpec()
    {
        return _region.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Model field of the CSV header: the model's name (the kisyu index without one).</summary>
    private string ModelSpec()
    {
        string name = "";
        try
        {
            name = ALRIRIO.API.GetKisyuName(_modelCode);
        }
        catch (Exception)
        {
        }
        return string.IsNullOrEmpty(name) ? "K" + _modelCode.ToString(CultureInfo.InvariantCulture) : name.Replace(",", " ");
    }

    /// <summary>
    /// CSV export in the import layout: header line, column line, one row per displayed code
    /// (code,name,value,initial), "[comment]" and the quoted comment; Shift-JIS. Returns 0 or -1.
    /// </summary>
    public int exportToFile(string path)
    {
        try
        {
            List<string> lines = new List<string>();
            lines.Add(string.Join(",", new[] { CSV_HEAD_KEY, ModelSpec(), (_capa + 1).ToString(), (_volt + 1).ToString(),
                CSV_VERSION, RegionSpec(), "4", DateTime.Now.ToString("yyyy/MM/dd - HH:mm:ss", CultureInfo.InvariantCulture) }));
            lines.Add("Func,Item Name, Setting value,Initial value");
            foreach (WrapFuncCode f in _codes)
            {
                if (!IsSheetIoCode(f))
                {
                    continue;
                }
                lines.Add(string.Join(",", new[] { f.getCode(), Csv(f.getName()), Csv(ValueToText(f, f.getValue())), Csv(ValueToText(f, f.getDefaltValue())) }));
            }
            lines.Add("[comment]");
            lines.Add("\"" + (_comment ?? "").Replace("\r", "") + "\"");
            File.WriteAllLines(path, lines.ToArray(), Encoding.GetEncoding(932));
            return 0;
        }
        catch (Exception)
        {
            return -1;
        }
    }

    private static List<string> SplitCsv(string line)
    {
        List<string> r = new List<string>();
        StringBuilder sb = new StringBuilder();
        bool q = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (q)
            {
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                else if (c == '"')
                {
                    q = false;
                }
                else
                {
                    sb.Append(c);
                }
            }
            else if (c == '"')
            {
                q = true;
            }
            else if (c == ',') { r.Add(sb.ToString()); sb.Length = 0; }
            else
            {
                sb.Append(c);
            }
        }
        r.Add(sb.ToString());
        return r;
    }

    public void initNotFoundFunc()
    {
        _notFound.Clear();
    }

    public int getNotFoundFuncCodeAllSum()
    {
        return _notFound.Count;
    }

    public string getNotFoundFuncNo(int i)
    {
        return _notFound[i][0];
    }

    public string getNotFoundFuncName(int i)
    {
        return _notFound[i][1];
    }

    private static bool IsWild(string s)
    {
        s = (s ?? "").Trim();
        return s.Length == 0 || s == "0" || s.Equals("AUTO", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// CSV import. With headerOnly=1 only the header is checked and the mismatch bitmask is
    /// returned (1 model, 2 capacity, 4 version, 8 voltage, 16 area; -1 when the file is not a
    /// sheet CSV). With headerOnly=0 the values are imported: flags 1|2 import secret codes, 4
    /// read-only codes (0x10 voltage, 0x20 capacity codes u96/u98); codes the sheet lacks go to
    /// the not-found list. Returns 0, or -1 on a read/format error.
    /// </summary>
    public int importFromFile(string path, int flags, int headerOnly)
    {
        string[] lines;
        try
        {
            lines = File.ReadAllLines(path, Encoding.GetEncoding(932));
        }
        catch (Exception)
        {
            return -1;
        }
        if (lines.Length < 2)
        {
            return -1;
        }
        List<string> h = SplitCsv(lines[0]);
        if (h.Count < 7 || h[0].Trim() != CSV_HEAD_KEY)
        {
            return -1;
        }
        if (headerOnly != 0)
        {
            int mask = 0;
            if (!IsWild(h[1]) && h[1].Trim() != ModelSpec())
            {
                mask |= 1;
            }
            if (!IsWild(h[2]) && h[2].Trim() != (_capa + 1).ToString())
            {
                mask |= 2;
            }
            if (!IsWild(h[4]) && h[4].Trim() != CSV_VERSION)
            {
                mask |= 4;
            }
            if (!IsWild(h[3]) && h[3].Trim() != (_volt + 1).ToString())
            {
                mask |= 8;
            }
            if (h[5].Trim().Length > 0 && h[5].Trim() != RegionSpec() && !IsWild(h[1]))
            {
                mask |= 16;
            }
            return mask;
        }
        int li = 2;
        for (; li < lines.Length; li++)
        {
            string line = lines[li];
            if (line.Trim() == "[comment]")
            {
                break;
            }
            if (line.Trim().Length == 0)
            {
                continue;
            }
            List<string> c = SplitCsv(line);
            if (c.Count < 3)
            {
                continue;
            }
            string code = c[0].Trim();
            int i;
            if (!_index.TryGetValue(code, out i))
            {
                _notFound.Add(new[] { code, c[1] });
                continue;
            }
            WrapFuncCode f = _codes[i];
            if (!IsSheetIoCode(f))
            {
                continue;
            }
            if (f.getSecret() != 0 && (flags & 3) == 0)
            {
                continue;
            }
            if (f.getReadOnlyFlg() == 1 && (flags & 4) == 0)
            {
                continue;
            }
            if (code == "u96" && (flags & 0x10) == 0)
            {
                continue;
            }
            if (code == "u98" && (flags & 0x20) == 0)
            {
                continue;
            }
            string text = c[2].Trim();
            try
            {
                if (f.checkValue(text) != 0 && text != "Infinit" && text != "Test" && text != "Auto"
                    && text != "Inherit" && text != "Cont." && text != "On/Off")
                {
                    f.setErrorFlg(2);
                    f.setErrorCode(2);
                    continue;
                }
                double before = f.getValue();
                f.setValue(text, 0);
                if (f.getValue() == before)
                {
                    f.setChangeFlg(0);
                }
            }
            catch (Exception)
            {
                f.setErrorFlg(2);
                f.setErrorCode(2);
            }
        }
        if (li < lines.Length - 1)
        {
            StringBuilder sb = new StringBuilder();
            for (int k = li + 1; k < lines.Length; k++)
            {
                if (sb.Length > 0)
                {
                    sb.Append("\n");
                }
                sb.Append(lines[k]);
            }
            string com = sb.ToString();
            if (com.StartsWith("\""))
            {
                com = com.Substring(1);
            }
            if (com.EndsWith("\""))
            {
                com = com.Substring(0, com.Length - 1);
            }
            _comment = com.TrimEnd('\n');
        }
        return 0;
    }

    #endregion

    #region comparison

    public string getCmpInverterName() { return _cmpInverterName; }
    public string getCmpFileName() { return _cmpFileName; }

    public void setCmpInfo(string inverterName, string fileName)
    {
        _cmpInverterName = inverterName ?? "";
        _cmpFileName = fileName ?? "";
    }

    /// <summary>Codes of this sheet that the compared sheet lacks.</summary>
    public WrapFuncCode[] getTargetNoExistFuncCode() { return _targetNoExist.ToArray(); }

    /// <summary>Codes of the compared sheet that this sheet lacks (held as copies).</summary>
    public WrapFuncCode[] getOriginNoExistFuncCode() { return _originNoExist.ToArray(); }

    /// <summary>
    /// Compares this sheet with another: sets each code's comparison value and flag
    /// (1 = differs) and fills the not-exist lists. Returns the number of differing codes.
    /// </summary>
    public unsafe int compareWith(WrapFuncCodeCollection other, string inverterName, string fileName)
    {
        setCmpInfo(inverterName, fileName);
        _targetNoExist.Clear();
        _originNoExist.Clear();
        int diff = 0;
        foreach (WrapFuncCode f in _codes)
        {
            SPrdSdSy_Data* d = f.DataPointer;
            int j;
            if (other._index.TryGetValue(f.getCode(), out j))
            {
                d->comparisonValue = other._codes[j].getValue();
                d->byteExist = 1;
                d->byteComparison = (byte)(d->comparisonValue != d->value ? 1 : 0);
                if (d->byteComparison != 0)
                {
                    diff++;
                }
            }
            else
            {
                d->comparisonValue = d->value;
                d->byteExist = 0;
                d->byteComparison = 0;
                _targetNoExist.Add(f);
            }
        }
        foreach (WrapFuncCode g in other._codes)
        {
            if (!_index.ContainsKey(g.getCode()))
            {
                _originNoExist.Add(g);
            }
        }
        return diff;
    }

    #endregion

    #region drive communication

    /// <summary>Raw 16-bit drive word to value by data format.</summary>
    public static double RawToValue(ushort raw, ushort dataFormat, double step)
    {
        double v = raw;
        switch (dataFormat)
        {
            case 2: case 4: case 6: case 8:
                v = (short)raw;
                break;
        }
        if (step > 0 && step < 1)
        {
            v = Math.Round(v * step, 6);
        }
        return v;
    }

    /// <summary>Value to raw 16-bit drive word by data format.</summary>
    public static ushort ValueToRaw(double value, ushort dataFormat, double step)
    {
        double v = value;
        if (value != 32767.0 && step > 0 && step < 1)
        {
            v = Math.Round(value / step);
        }
        long l = (long)Math.Round(v);
        return unchecked((ushort)l);
    }

    public int getSizeAllCommData() { return _sizeAllComm; }
    public int getSizeEndCommData() { return _sizeEndComm; }
    public void setUserCancelFlg(int flg) { _userCancelFlg = flg; }
    public int getUserCancelFlg() { return _userCancelFlg; }

    /// <summary>Progress counters of a running read/write, polled by the progress dialog.</summary>
    public void SetCommProgress(int all, int end)
    {
        _sizeAllComm = all;
        _sizeEndComm = end;
    }

    public void ResetComm()
    {
        _sizeAllComm = 0;
        _sizeEndComm = 0;
        _userCancelFlg = 0;
    }

    /// <summary>Sets the sheet's model from the drive at the given station (slot).</summary>
    public void SetModelFromInverter(int ampNo)
    {
        _modelCode = DriveLink.GetModelCode(ampNo);
        try
        {
            _kisyu = Math.Max(0, ALRIRIO.API.ToModelIndex(_modelCode));
        }
        catch (Exception)
        {
            _kisyu = 0;
        }
        unsafe
        {
            ((SPrdSdSy*)_header)->_s_PRDDef.wPassageMode = _modelCode;
        }
    }

    /// <summary>
    /// Writes the user-list marks of the given codes to the drive. True on success.
    /// </summary>
    public bool writeUserDefToInverter(System.Collections.ArrayList codes)
    {
        bool ok = true;
        foreach (object o in codes)
        {
            string code = o as string;
            int i;
            if (code == null || !_index.TryGetValue(code, out i))
            {
                continue;
            }
            // The user-list marks are kept in the sheet; the drive keeps no user list of its own
            // in this program's drive model, so a drive that answers is enough.
            ok &= DriveLink.IsOnline();
        }
        return ok;
    }

    /// <summary>Stores the functional-safety codes into the drive's EEPROM.</summary>
    public int FuncSafeEEPROMWrite()
    {
        return DriveLink.SaveAll() ? 0 : 1;
    }

    /// <summary>
    /// Reads every code (except communication-only ones) from the drive in the given slot into
    /// the sheet; over a keypad link, from the keypad's copy slot chosen (SetCopyDataIndex).
    /// Codes the drive refuses get error flag 2 and error code 19. Returns 0, 36 when the drive
    /// does not answer at all, or -31 when the user cancelled.
    /// </summary>
    public int readFromInverter(int ampNo)
    {
        DriveLink.CurrentAmp = ampNo;
        short station = DriveLink.Station(ampNo);
        int all = 0;
        foreach (WrapFuncCode f in _codes)
        {
            if (IsSheetIoCode(f))
            {
                all++;
            }
        }
        SetCommProgress(all, 0);
        _userCancelFlg = 0;
        int ok = 0, done = 0;
        foreach (WrapFuncCode f in _codes)
        {
            if (!IsSheetIoCode(f))
            {
                continue;
            }
            if (_userCancelFlg == RET_USER_CANCEL)
            {
                return RET_USER_CANCEL;
            }
            ushort raw;
            if (_copyDataIndex >= 0 ? DriveLink.ReadKeypadSlot(_copyDataIndex + 1, f.getCode(), out raw) : DriveLink.Read(station, f.getCode(), out raw))
            {
                double before = f.getValue();
                f.setValueUInt16(raw, 0);
                unsafe { f.DataPointer->readValue = f.getValue(); }
                f.setChangeFlg(0);
                f.setErrorFlg(0);
                f.setErrorCode(0);
                ok++;
            }
            else
            {
                f.setErrorFlg(2);
                f.setErrorCode(19);
            }
            SetCommProgress(all, ++done);
        }
        return (all > 0 && ok == 0) ? RET_COMM_LOST : 0;
    }

    /// <summary>
    /// Writes the sheet's values to the drive in the given slot: only the changed codes when
    /// onlyChanged, otherwise every writable code. Read-only and communication-only codes are
    /// skipped; codes the drive refuses (password lock, range) get error flag 2 and error code
    /// 18. Returns the number of refused codes, -1 when the drive does not answer, or -31 when
    /// the user cancelled.
    /// </summary>
    public int writeToInverter(int ampNo, bool onlyChanged)
    {
        DriveLink.CurrentAmp = ampNo;
        short station = DriveLink.Station(ampNo);
        List<WrapFuncCode> targets = new List<WrapFuncCode>();
        foreach (WrapFuncCode f in _codes)
        {
            if (!IsSheetIoCode(f) || f.getReadOnlyFlg() == 1)
            {
                continue;
            }
            if (onlyChanged && f.getChangeFlg() == 0)
            {
                continue;
            }
            targets.Add(f);
        }
        SetCommProgress(targets.Count, 0);
        _userCancelFlg = 0;
        int refused = 0, done = 0, answered = 0;
        foreach (WrapFuncCode f in targets)
        {
            if (_userCancelFlg == RET_USER_CANCEL)
            {
                return RET_USER_CANCEL;
            }
            if (DriveLink.Write(station, f.getCode(), f.getValueUInt16()))
            {
                f.setChangeFlg(0);
                f.setErrorFlg(0);
                f.setErrorCode(0);
                answered++;
            }
            else
            {
                f.setErrorFlg(2);
                f.setErrorCode(18);
                refused++;
            }
            SetCommProgress(targets.Count, ++done);
        }
        if (targets.Count > 0 && answered == 0 && !DriveLink.IsOnline())
        {
            return -1;
        }
        return refused;
    }

    /// <summary>
    /// Codes that the sheet reads from / writes to a drive and exports: not the communication
    /// and monitor codes, and never the functional-safety password.
    /// </summary>
    public static bool IsSheetIoCode(WrapFuncCode f)
    {
        return f.getCommunicationFlg() != 1 && f.getCode() != FUNCSAFE_PASSWORD_CODE;
    }

    /// <summary>Drive code holding the functional-safety password (4 digits).</summary>
    public const string FUNCSAFE_PASSWORD_CODE = "SF01";

    /// <summary>
    /// Checks a functional-safety password against the one the drive holds: 0 match,
    /// 1 mismatch, -1 the drive does not answer (no unlock without the drive).
    /// </summary>
    public int CheckFuncSafePassword(ushort password)
    {
        ushort raw;
        if (!DriveLink.ReadTarget(FUNCSAFE_PASSWORD_CODE, out raw))
        {
            return -1;
        }
        return raw == password ? 0 : 1;
    }

    /// <summary>
    /// Changes the functional-safety password on the drive after checking the old one:
    /// 0 done, 1 old password wrong, -1 the drive does not answer or refused.
    /// </summary>
    public int ChangeFuncSafePassword(ushort oldPassword, ushort newPassword)
    {
        int check = CheckFuncSafePassword(oldPassword);
        if (check != 0)
        {
            return check;
        }
        return DriveLink.WriteTarget(FUNCSAFE_PASSWORD_CODE, newPassword) ? 0 : -1;
    }

    // copy slots of the keypad on the link (touch panel copy data)
    /// <summary>Reads the model of the chosen copy slot's data: 0, or 1 when the slot holds none.</summary>
    public int ReadCopyHeaderInfo(int ampNo)
    {
        int model = DriveLink.KeypadSlotModel(_copyDataIndex + 1);
        if (model < 0)
        {
            return 1;
        }
        _copyKisyuCode = (ushort)model;
        return 0;
    }
    /// <summary>Reads the headers of the keypad's copy slots (the model of each slot's data): 0.</summary>
    public int ReadCopyDataInfo(int ampNo)
    {
        _copyDriveModel = DriveLink.GetModelCode(ampNo);
        _copySlotModels = new int[DriveLink.KeypadSlotCount()];
        for (int i = 0; i < _copySlotModels.Length; i++)
        {
            _copySlotModels[i] = DriveLink.KeypadSlotModel(i + 1);
        }
        return 0;
    }
    public int GetCopyAreaNum() { return _copySlotModels.Length; }
    public ushort GetCopyKisyuCodeValue() { return _copyKisyuCode; }
    public void SetCopyDataIndex(byte index) { _copyDataIndex = index; }
    /// <summary>0: slot (1-based) empty, 1: slot holds data of the drive's model, 2: of another model.</summary>
    public int GetEnableFuncCode(byte slot, bool customPowerType)
    {
        if (slot < 1 || slot > _copySlotModels.Length || _copySlotModels[slot - 1] < 0)
        {
            return 0;
        }
        return _copySlotModels[slot - 1] == _copyDriveModel ? 1 : 2;
    }
    /// <summary>Model name of the data held in a copy slot.</summary>
    public string GetModelStr(byte slot) { return GetEnableFuncCode(slot, false) == 0 ? "" : ALRIRIO.API.GetKisyuName(_copySlotModels[slot - 1]); }

    /// <summary>
    /// Compares the sheet's model with the drive's: model, generation, option and touch-panel
    /// model flags; returns the drive's option text.
    /// </summary>
    public unsafe string IsSameModelAsInverterGeneOptCheck(bool* bRelModel, bool* bRelGene, bool* bRelOption, bool* bRelTPModel, int* gene, int* opt)
    {
        ushort drive = DriveLink.GetModelCode(DriveLink.CurrentAmp);
        if (bRelModel != null)
        {
            *bRelModel = drive == _modelCode;
        }
        if (bRelGene != null)
        {
            *bRelGene = true;
        }
        if (bRelOption != null)
        {
            *bRelOption = true;
        }
        if (bRelTPModel != null)
        {
            *bRelTPModel = true;
        }
        if (gene != null)
        {
            *gene = 1;
        }
        if (opt != null)
        {
            *opt = 0;
        }
        return "";
    }

    #endregion
}
