/*
 * Reads and writes waveform trace files for three trace modes (RTM, HIM and TBM), moving values
 * between text files and the wave-settings, sample-buffer and graph objects given to the
 * constructor. Read and Write pick the format from the last four characters of the path. CSV goes
 * through ReadCSV or the Japanese or English CSV writers, while the RT, HT and TB extensions go to
 * ReadRTX and WriteRTX. Both entry points first set Identifier from the mode, and the CSV code
 * relies on it for the header check and for deciding whether a bank-info block is present. ReadCSV
 * finds values by fixed positions in the line array, which mirror the order in which the writers
 * emit sections, shifted by 39 when a bank-info block follows the channel table. It finds the
 * comment section by searching for its tag.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

public partial class RealTimeTraceFileParser
{
    /// <summary>
    /// File extensions the parser dispatches on. They are stored upper case because Read and Write
    /// upper-case the last four characters of the path before comparing, and each one is exactly
    /// four characters, which ExtentionLength assumes.
    /// </summary>
    public const string ExtentionCSV = ".CSV";
    public const string ExtentionRTX = ".RT1";
    public const string ExtentionHTX = ".HT1";
    public const string ExtentionTBX = ".TB1";

    /// <summary>
    /// Second-generation extensions. Apart from .CSV, Write only produces these three, while Read
    /// accepts them together with the first-generation ones.
    /// </summary>
    public const string ExtentionRTX2 = ".RT2";
    public const string ExtentionHTX2 = ".HT2";
    public const string ExtentionTBX2 = ".TB2";

    /// <summary>
    /// Read treats .RTM like .RT1 and .RT2, and .HIM like .HT1 and .HT2. EqualTraceFile accepts
    /// these two on the extension alone, even when the first line lacks the identifier.
    /// </summary>
    public const string ExtentionRTM = ".RTM";
    public const string ExtentionHIM = ".HIM";
    /// <summary>
    /// Backed by filePath. ReadCSV, WriteCSV and EWriteCSV overwrite it with the path they are
    /// given, so after a CSV call it reports the last file handled.
    /// </summary>
    public string Path
    {
        get
        {
            return filePath;
        }
        set
        {
            filePath = value;
        }
    }

    /// <summary>
    /// Its two names give the field count ReadChannelInfo compares against and the column positions
    /// of the analog and digital counts.
    /// </summary>
    enum NumOfChannel
    {
        Analog,
        Digital
    }
    /// <summary>
    /// Row positions inside the array ReadWaveDispChannel receives. ReadCSV copies the Y-bias,
    /// X-bias, amplitude and scale rows into positions 0 to 3 in this order.
    /// </summary>
    enum WaveDataItems
    {
        Y_Bias,
        X_Bias,
        Amplitude,
        Scale,
        DataStart
    }
    /// <summary>
    /// Column positions of one analog channel row read by ReadAnnalogChannelInfo. The Number column
    /// is not parsed and the other ten are, so a row must carry eleven fields.
    /// </summary>
    enum AnalogChannelInfomation 
    {
        Number,
        TargetInverter,
        SignalName,
        SignalIndex,
        Visible,
        FilterFlg,
        Lpf,
        TriggerFlg,
        TriggerLevel,
        TriggerEdge,
        HighSampling
    }

    /// <summary>
    /// Message text given to the ArgumentException instances created on bad input.
    /// </summary>
    private const string ReadErrorMsg = "Failed to load the trace file.";
    private const string SaveErrorMsg = "Failed to load the trace file.";


    #region Private Member
    /// <summary>
    /// First cell of a trace file's first line. Read and Write choose one of these from the
    /// TraceMode, and IsCorrect requires the CSV header cell to equal the chosen one.
    /// EqualTraceFile checks that the first line starts with the one for the requested mode.
    /// </summary>
    private const string IdentifierRTX = "[REALTIMETRACE]";
    private const string IdentifierHIX = "[HISTRICALTRACE]";
    private const string IdentifierTBX = "[TRACEBACK]";

    /// <summary>
    /// Number of trailing characters Read takes as the extension, matching the four-character
    /// extension constants.
    /// </summary>
    private const int ExtentionLength = 4;
    /// <summary>
    /// defaulttime is the in-memory value for a missing trigger time, and nottime is the text
    /// written in its place. CreateHeader and ECreateHeader turn defaulttime into nottime, and
    /// ReadCSV turns nottime back into defaulttime, so a missing trigger time survives a CSV round
    /// trip.
    /// </summary>
    private const string defaulttime = "0001/01/01 00:00:00";
    private const string nottime = "----/--/-- --:--:--";

    /// <summary>
    /// The four objects passed to the constructor. Reads store parsed values through them and
    /// writes take their values from them. Set_RtmPointer can replace rtmWave later.
    /// </summary>
    RtmWaveInfo rtmWave;
    WrapTraceData traceData;
    WrapTraceDigitalDataArea traceDigitalData;
    WrapTraceDigitalGritchArea traceDigitalGritch;
    /// <summary>
    /// Set by Read and Write from the TraceMode before any file work. WriteCSV and EWriteCSV use it
    /// to choose the header builder and whether to add the bank-info block, and IsCorrect compares
    /// the file's first cell against it.
    /// </summary>
    string Identifier;
    /// <summary>
    /// Path of the CSV being handled. IsCorrect reads its extension, so ReadCSV must assign it
    /// before calling IsCorrect.
    /// </summary>
    string filePath;
    #endregion

    #region Tags
    /// <summary>
    /// Section names that the CSV writers wrap as &lt;#name&gt; on lines of their own. ReadCSV
    /// looks only for the BankInfo and Comment markers and finds every other value by fixed
    /// position.
    /// </summary>
    private const string BaseInfomationTag = "BaseInfo";
    private const string ChannelInfomationTag = "ChannelInfo";
    private const string BankInfomationTag = "BankInfo";
    private const string ChannelInfomationAnalogTag = "ChannelInfoAnalog";
    private const string ChannelInfomationDigitalTag = "ChannelInfoDigital";
    private const string WaveDispInfomationTag = "WaveDisp";
    private const string WaveDispInfomationChannelTag = "WaveDispChannel";
    private const string WaveDispInfomationDataTag = "WaveDispData";
    private const string FileInfoTag = "Comment";
    #endregion

    #region Contents
    /// <summary>
    /// Eight Japanese captions, one per BaseInfoLine member. E_BaseInfoLineComment holds the same
    /// eight in English.
    /// </summary>
    private const string BaseInfoLineComment =
        "インバータモデル,サンプリング時間（低速）,サンプリング1,サンプリング時間（高速）,サンプリング2,プリトリガ位置,トリガ検出条件,ファイルへの保存";
    private const string E_BaseInfoLineComment =
        "Inverter model,Sampling time(Low),Sampling time 1,Sampling time(High) ,Sampling time 2, Pre-trigger points, Detection conditions of Trigger, Auto save";
    /// <summary>
    /// Field order of a comma-separated base-info line parsed by ReadBaseInfo. Its eight members
    /// mean the line must split into eight fields.
    /// </summary>
    enum BaseInfoLine
    {
        InvModel,
        SamplingTime,
        SamplingIndex,
        HighSamplingTime,
        HighSamplingIndex,
        PreTriggerPosition,
        TriggerCondition,
        SaveFileFlg
    }
    /// <summary>
    /// Row labels for the base-info block. WriteCSV uses the Japanese set and EWriteCSV the English
    /// one. ReadCSV ignores the label cell and reads only the value after the first comma.
    /// </summary>
    private const string SamplingTime = "サンプリング時間";
    private const string PretriggerTime = "プリトリガ位置";
    private const string ConditionsOfTrigger = "トリガ検出条件";
    private const string AutoSave = "ファイルへの保存";
    private const string ESamplingTime = "Sampling time";
    private const string EPretriggerTime = "Pre-trigger points";
    private const string EConditionsOfTrigger = "Detection conditions of Trigger";
    private const string EAutoSave = "Auto save";

    /// <summary>
    /// Captions for the analog and digital channel-count pair, Japanese first, then English.
    /// </summary>
    private const string ChannelInfoComment =
        "アナログチャンネル数,デジタルチャンネル数";
    private const string E_ChannelInfoComment =
        "Number of Analog Ch, Number of Digital Ch";
    /// <summary>
    /// Twelve channel-column names, including both SignalBlock and Signal, which the CSV channel
    /// table writes as separate rows.
    /// </summary>
    enum ChannelInfomation 
    {
        Type,
        TargetInverter,
        SignalName,
        SignalBlock,
        Signal,
        SignalIndex,
        Visible,
        FilterFlg,
        Lpf,
        TriggerFlg,
        TriggerLevel,
        TriggerEdge,
    }
    /// <summary>
    /// Labels on the two channel-count rows emitted by CreateChannelInfo and ECreateChannelInfo.
    /// ReadCSV takes the counts from column 1 of those rows.
    /// </summary>
    private const string AnalogNum = "アナログチャンネル数";
    private const string DigitalNum = "デジタルチャンネル数";
    private const string EAnalogNum = "Number of Analog Ch";
    private const string EDigitalNum = "Number of Digital Ch";
    /// <summary>
    /// Thirty-seven comma-separated captions for the bank-info block. CreateBankInfo splits this
    /// text to label one row per data value, and ReadCSV reads back the same 37 rows. Read and
    /// ReadCSV size their result arrays to 37 to match. E_BankInfoName is the English counterpart
    /// with the same count and order.
    /// </summary>
    private const string BankInfoName =
          "形式,シリアル番号,発生日時,累積運転時間,トリガ種別,アラーム内容,サブコード,アラーム内容（多重1）,サブコード（多重1）,アラーム内容（多重2）,サンプリング時間,トリガ前ポイント数,トリガ後ポイント数,"
        + "A-Ch1,A-Ch2,A-Ch3,A-Ch4,D-Ch1,D-Ch2,D-Ch3,D-Ch4,D-Ch5,D-Ch6,D-Ch7,D-Ch8,"
        + "A-Ch1 フィルタ,A-Ch1 時定数,A-Ch2 フィルタ,A-Ch2 時定数,A-Ch3 フィルタ,A-Ch3 時定数,A-Ch4 フィルタ,A-Ch4 時定数,"
        + "D-Ch レベルトリガ（有効/無効）,D-Ch レベルトリガ（H/L）,D-Ch エッジトリガ（有効/無効）,D-Ch エッジトリガ（↑/↓）";
    private const string E_BankInfoName =
          "Type,S/N,Date/Time,Runtime,Trigger type,Alarm (Main),Subcode,Alarm (Overlap1),Subcode (Overlap1),Alarm (Overlap2),Sample time,Points before trig.,Points after trig.,"
        + "A-Ch1,A-Ch2,A-Ch3,A-Ch4,D-Ch1,D-Ch2,D-Ch3,D-Ch4,D-Ch5,D-Ch6,D-Ch7,D-Ch8,"
        + "A-Ch1 Filter,A-Ch1 Time const.,A-Ch2 Filter,A-Ch2 Time const.,A-Ch3 Filter,A-Ch3 Time const.,A-Ch4 Filter,A-Ch4 Time const.,"
        + "D-Ch Level trig.,D-Ch Level trig. (H/L),D-Ch Edge trig.,D-Ch Edge trig. (Rise/Fall)";

    /// <summary>
    /// Captions for the eleven AnalogChannelInfomation columns, Japanese first, then English.
    /// </summary>
    private const string AnalogChannelInfomationComment =
        "チャンネル情報,対象インバータ,信号,信号インデックス,表示設定,フィルタ設定,手動フィルタ時定数,トリガ設定,トリガレベル,トリガエッジ,高速CH";
    private const string E_AnalogChannelInfomationComment =
        "Channel information,Select Inverter,Signal,Signal index,Visible setting,Filter setting,Time constant,Trigger setting,Trigger level,Trigger Edge,High";
    /// <summary>
    /// Label cells at the start of each row in the per-channel table written by
    /// CreateAnnalogChannelInfo. ECreateAnnalogChannelInfo uses the E-prefixed set below.
    /// </summary>
    private const string Information = "波形種別";
    private const string Inverter = "対象インバータ";
    private const string SignalBlock = "選択信号ブロック";
    private const string Signal = "信号選択";
    private const string SignalIndex = "信号選択インデックス";
    private const string Visible = "表示設定";
    private const string Filter = "フィルタ設定";
    private const string TimeConstant = "手動フィルタ時定数";
    private const string Trigger = "トリガ設定";
    private const string TriggerLevel = "トリガレベル";
    private const string TriggerEdge = "トリガエッジ";
    private const string EInformation = "Wave shape classification";
    private const string EInverter = "Select Inverter";
    private const string ESignalBlock = "Select Signal block";
    private const string ESignal = "Signal";
    private const string ESignalIndex = "Signal index";
    private const string EVisible = "Visible setting";
    private const string EFilter = "Filter setting";
    private const string ETimeConstant = "Time constant";
    private const string ETrigger = "Trigger setting";
    private const string ETriggerLevel = "Trigger level";
    private const string ETriggerEdge = "Trigger Edge";

    /// <summary>
    /// Captions for the seven DigitalChannelInfomation columns, Japanese first, then English.
    /// </summary>
    private const string DigitalChannelInfomationComment =
        "チャンネル情報,対象インバータ,信号ブロック,ブロック選択,信号選択,表示設定,トリガ設定";
    private const string E_DigitalChannelInfomationComment =
        "Channel information,Select Inverter,Signal block,Select signal block,Select signal,Visible setting,Trigger setting";
    /// <summary>
    /// Column positions of one digital channel row read by ReadDigitalChannelInfo. The Number
    /// column is not parsed, and a row must split into seven fields.
    /// </summary>
    enum DigitalChannelInfomation
    {
        Number,
        TargetInverter,
        SignalBlock,
        SelectBlock,
        SelectSignal,
        Visible,
        TriggerFlg,
    }

    /// <summary>
    /// Captions for the sample-count and time-per-division pair.
    /// </summary>
    private const string WaveDispInfomationComment =
        "データ数,1グリッドの時間";
    private const string E_WaveDispInfomationComment =
        "Number of data,Timeframe per 1 Div";
    /// <summary>
    /// Field order of the line ReadWaveDisp parses: sample count first, then the time-per-grid
    /// byte.
    /// </summary>
    enum WaveDisp
    {
        NumOfData,
        TimePerGrid,
    }
    /// <summary>
    /// Labels of the two rows emitted by CreateWaveDisp and ECreateWaveDisp. ReadCSV reads the
    /// value in column 1 of each.
    /// </summary>
    private const string data = "データ数";
    private const string Div = "1グリッドの時間";
    private const string Edata = "Number of data";
    private const string EDiv = "Timeframe per 1 Div";

    /// <summary>
    /// First-cell labels of the eight rows in the channel display block, with the Japanese versions
    /// first and the English ones after. The three cursor rows hold sample values and are not read
    /// back by ReadCSV.
    /// </summary>
    private const string WaveDispChannelComment =
        "Ch";
    private const string WaveDispYBiasComment =
        "Y軸";
    private const string WaveDispXBiasComment =
        "X軸";
    private const string WaveDispAmplitudeComment =
        "振幅";
    private const string WaveDispScaleComment =
        "スケール";
    private const string WaveDispCursolAComment =
        "カーソルA";
    private const string WaveDispCursolBComment =
        "カーソルB";
    private const string WaveDispCursolABComment =
        "カーソルAB";
    private const string E_WaveDispChannelComment =
        "Ch";
    private const string E_WaveDispYBiasComment =
        "Y-axis";
    private const string E_WaveDispXBiasComment =
        "X-axis";
    private const string E_WaveDispAmplitudeComment =
        "Amplitude";
    private const string E_WaveDispScaleComment =
        "Scale";
    private const string E_WaveDispCursolAComment =
        "Cursor A";
    private const string E_WaveDispCursolBComment =
        "Cursor B";
    private const string E_WaveDispCursolABComment =
        "Cursor AB";

    /// <summary>
    /// Column layout of the channel display rows. Its five names give the length
    /// ReadWaveDispChannel compares its input array against.
    /// </summary>
    enum WaveDispChannel
    {
        Channel,
        Y_Bias,
        X_Bias,
        Amplitude,
        Scale
    }

    #endregion


    /// <summary>
    /// Keeps references to the shared wave settings and the three sample buffers. Path starts empty
    /// and is set later by the CSV read and write methods.
    /// </summary>
    public RealTimeTraceFileParser(
        RtmWaveInfo waveInfo, 
        WrapTraceData traceData,
        WrapTraceDigitalDataArea traceDigitalData,
        WrapTraceDigitalGritchArea traceDigitalGritch)
    {
        Path = "";
        this.rtmWave = waveInfo;
        this.traceData = traceData;
        this.traceDigitalData = traceDigitalData;
        this.traceDigitalGritch = traceDigitalGritch;

    }
    /// <summary>
    /// Kept private, so instances can only be built with the four objects the parser works on.
    /// </summary>
    private RealTimeTraceFileParser()
    {
    }
    /// <summary>
    /// Returns 37 bank-info strings. These are filled from the bank-info block for a trace-back CSV
    /// and left empty for other CSVs. For the other recognised extensions the result is whatever
    /// ReadRTX returns. When anything throws, the result is an empty set with "illigal" in the
    /// first slot.
    /// </summary>
    public string[] Read(string path, TraceMode mode)
    {
        // One empty string per bank-info caption. These are returned unchanged when the extension
        // matches none of the known ones.
        string[] bankinfo = { "", "", "", "", "", "", "", "", "", "",
                              "", "", "", "", "", "", "", "", "", "",
                              "", "", "", "", "", "", "", "", "", "",
                              "", "", "", "", "", "", "",};

        if (ExtentionLength > path.Length)
        {
            new ArgumentException(ReadErrorMsg);
        }
        // Upper-casing makes "trace.csv" and "TRACE.CSV" both equal ExtentionCSV. For "a.rt2" this
        // yields ".RT2".
        var extention = path.Substring(path.Length - ExtentionLength, ExtentionLength).ToUpper();

        // Identifier must be set before ReadCSV runs, because IsCorrect compares the file's first
        // cell with it. A mode outside these three leaves the previous value in place.
        switch (mode)
        {
            case TraceMode.RTM:
                {
                    Identifier = IdentifierRTX;
                    break;
                }
            case TraceMode.HIM:
                {
                    Identifier = IdentifierHIX;
                    break;
                }
            case TraceMode.TBM:
                {
                    Identifier = IdentifierTBX;
                    break;
                }
        }

        try
        {
        if (ExtentionCSV == extention)
        {
            bankinfo = ReadCSV(path);
            // RefreshSourceData is called only on the CSV path, after ReadCSV has filled the
            // channel settings and sample buffers.
            rtmWave.RefreshSourceData();
        }
        else if ((ExtentionRTX == extention) || (ExtentionRTM == extention) || (ExtentionRTX2 == extention))
        {
            // The first call passes 0. When element 0 of the result is "err", the file is read
            // again with 18, and when it is "true", again with 19. The second result replaces the
            // first, and any other value in element 0 is returned as it came.
            bankinfo = ReadRTX(path, TraceMode.RTM, 0);
            if (bankinfo[0] == "err")
            {
                bankinfo = ReadRTX(path, TraceMode.RTM, 18);
            }
            else if (bankinfo[0] == "true")
            {
                bankinfo = ReadRTX(path, TraceMode.RTM, 19);
            }
        }
        else if ((ExtentionHTX == extention) || (ExtentionHIM == extention) || (ExtentionHTX2 == extention))
        {
            // History files use the same two-step call, with the HIM mode.
            bankinfo = ReadRTX(path, TraceMode.HIM, 0);
            if (bankinfo[0] == "err")
            {
                bankinfo = ReadRTX(path, TraceMode.HIM, 18);
            }
            else if (bankinfo[0] == "true")
            {
                bankinfo = ReadRTX(path, TraceMode.HIM, 19);

            }
        }
        else if ((ExtentionTBX == extention) || (ExtentionTBX2 == extention))
        {
            // Trace-back files use the same two-step call with the TBM mode. Only the .TB1 and
            // .TB2 extensions lead here.
            bankinfo = ReadRTX(path, TraceMode.TBM, 0);
            if (bankinfo[0] == "err")
            {
                bankinfo = ReadRTX(path, TraceMode.TBM, 18);
            }
            else if (bankinfo[0] == "true")
            {
                bankinfo = ReadRTX(path, TraceMode.TBM, 19);
            }


        }
        else
        {
            new ArgumentException(ReadErrorMsg);
        }
        }
        catch (Exception)
        {
            // a damaged or foreign file: the caller shows the data mismatch message
            bankinfo = EmptyBankInfo();
            bankinfo[0] = "illigal";
        }

        return bankinfo;
    }
    /// <summary>
    /// Writes the current wave settings and samples to path, choosing the format from the
    /// extension. It returns 1 or 0 for CSV and whatever WriteRTX returns for .RT2, .HT2 and .TB2.
    /// Any other extension gives 0, including the first-generation ones and .RTM and .HIM.
    /// </summary>
    public int Write(string path, TraceMode mode, int startPos, int endPos, int cursolA, int cursolB, 
                     string[] data, int count, int size, string language, int autosave, 
                     string starttime, string triggertime, string fileinfo)
    {
        if (path.Length < 4)
        {
            new ArgumentException(ReadErrorMsg);
        }
        var extention = path.Substring(path.Length - 4, 4).ToUpper();

        // Sets Identifier before dispatch, so the CSV writers see the requested mode when they
        // choose the header and decide on the bank-info block.
        switch (mode)
        {
            case TraceMode.RTM:
                {
                    Identifier = IdentifierRTX;
                    break;
                }
            case TraceMode.HIM:
                {
                    Identifier = IdentifierHIX;
                    break;
                }
            case TraceMode.TBM:
                {
                    Identifier = IdentifierTBX;
                    break;
                }

        }

        if(ExtentionCSV == extention)
        {
            // Only the exact string "ja" selects the Japanese captions. Any other value, such as
            // "en" or "JA", writes English.
            if(language != "ja")
            {
                return (EWriteCSV(path, cursolA, cursolB, data, starttime, triggertime, fileinfo) ? 1 : 0);
            }
            else
            {
                return(WriteCSV(path, cursolA, cursolB, data, starttime, triggertime, fileinfo) ? 1 : 0);
            }
        }
        else if (ExtentionRTX2 == extention)
        {
            // Real-time files pass the caller's count, size and autosave values through.
            return(WriteRTX(path, startPos, endPos, data, count, size, autosave, starttime, triggertime, fileinfo));
        }
        else if (ExtentionHTX2 == extention)
        {
            // History files pass count and size through but always pass 0 for autosave.
            return(WriteRTX(path, startPos, endPos, data, count, size, 0, starttime, triggertime, fileinfo));
        }
        else if (ExtentionTBX2 == extention)
        {
            // Trace-back files pass 0 for count, size and autosave alike.
            return(WriteRTX(path, startPos, endPos, data, 0, 0, 0, starttime, triggertime, fileinfo));
        }
        else
        {
            new ArgumentException(ReadErrorMsg);
        }
        return 0;
    }

    /// <summary>
    /// ファイルの種類を比較する
    /// </summary>
    public static bool EqualTraceFile(string path, TraceMode mode)
    {
        // Path.GetExtension keeps the dot, so "a.rtm" gives ".RTM" after upper-casing.
        var extention = System.IO.Path.GetExtension(path).ToUpper();

        // 拡張子が[.CSV]の場合は何もしない
        if (ExtentionCSV == extention)
        {
            // A CSV never counts as a match here, whatever its first line contains.
            return false;
        }

        string[] lines = null;
        try
        {
            // The whole file is read as Shift_JIS, the encoding the CSV writers use. Any exception
            // while reading makes the answer false.
            var buffer = Encoding.GetEncoding("Shift_JIS");
            lines = System.IO.File.ReadAllLines(path, buffer);
        }
        catch (Exception)
        {
            return false;
        }

        // Stays false for a mode outside the three cases, or when neither the first-line test nor
        // the extension test passes.
        bool niIsOpen = false;
        switch (mode)
        {
            case TraceMode.RTM:
                {
                    var tagName = IdentifierRTX;
                    // Either test is enough: a first line starting with "[REALTIMETRACE]",
                    // compared ordinally so case matters, or an .RTM extension. An empty file
                    // fails the first test but can still pass on the extension.
                    if ((lines.Length > 0 && lines[0].StartsWith(tagName, StringComparison.Ordinal)) || (ExtentionRTM == extention))
                    {
                        niIsOpen = true;
                    }
                    break;
                }
            case TraceMode.HIM:
                {
                    var tagName = IdentifierHIX;
                    if ((lines.Length > 0 && lines[0].StartsWith(tagName, StringComparison.Ordinal)) || (ExtentionHIM == extention))
                    {
                        niIsOpen = true;
                    }
                    break;
                }
            case TraceMode.TBM:
                {
                    var tagName = IdentifierTBX;
                    // Trace-back files have no extension fallback. Only the first-line identifier
                    // counts, so an empty file is rejected.
                    if (lines.Length > 0 && lines[0].StartsWith(tagName, StringComparison.Ordinal))
                    {
                        niIsOpen = true;
                    }
                    break;
                }
        }
        return niIsOpen;
    }

    /// <summary>
    /// Replaces the wave-settings object that all later reads and writes use. The three sample
    /// buffers are kept.
    /// </summary>
    public void Set_RtmPointer(RtmWaveInfo inChangeTarget)
    {
        rtmWave = inChangeTarget;
    }

    /// <summary>
    /// Puts the placeholder "----/--/-- --:--:--" into both time fields of the object passed in and
    /// clears its comment. The parser's own rtmWave is not touched unless it is that same object.
    /// </summary>
    public void ClearFrn3NoneData(RTM_WAVEINF waveInfo)
    {
        waveInfo.Starttime = nottime;
        waveInfo.Triggertime = nottime;
        waveInfo.Fileinfo = "";
    }
    
    /// <summary>
    /// Accepts a line only when filePath ends in .CSV in any case and the line's first comma field
    /// equals Identifier exactly. For "[REALTIMETRACE],..." with Identifier set from TraceMode.RTM
    /// it returns true.
    /// </summary>
    private bool IsCorrect(string line)
    {
        var extention = System.IO.Path.GetExtension(filePath);

        // 拡張子が[.CSV]でなければ
        if (ExtentionCSV != extention.ToUpper())
        {
            return false;
        }

        var contents = line.Split(',');
        if (0 >= contents.Length)
        {
            return false;
        }

        if (contents[0] == Identifier)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Parses an eight-field base-info line into the wave settings in BaseInfoLine order.
    /// SamplingIndex goes through double and is truncated, so "2.9" becomes 2. The high-sampling
    /// index and the pre-trigger count must be whole numbers within the Int16 range, or Convert
    /// throws.
    /// </summary>
    private void ReadBaseInfo(string line)
    {
        var contents = line.Split(',');
        var Length = Enum.GetNames(typeof(BaseInfoLine)).Length;
        
        if (contents.Length != Length)
        {
            new ArgumentException();
        }

        var WaveInfo = rtmWave.m_stRtmWaveInf;

        WaveInfo.INVModel = Convert.ToString(contents[(int)BaseInfoLine.InvModel]);
        WaveInfo.nSamplingTime = Convert.ToDouble(contents[(int)BaseInfoLine.SamplingTime]);
        WaveInfo.nSamplingIndex = (int)Convert.ToDouble(contents[(int)BaseInfoLine.SamplingIndex]);
        WaveInfo.nHighSamplingTime = Convert.ToDouble(contents[(int)BaseInfoLine.HighSamplingTime]);
        WaveInfo.nHighSamplingIndex = Convert.ToInt16(contents[(int)BaseInfoLine.HighSamplingIndex]);
        WaveInfo.nNumOfPreTrig = Convert.ToInt16(contents[(int)BaseInfoLine.PreTriggerPosition]);
        // The trigger condition and save flag must fit in a byte, 0 to 255; "256" throws
        // OverflowException.
        WaveInfo.byTrgCondition = Convert.ToByte(contents[(int)BaseInfoLine.TriggerCondition]);
        WaveInfo.bySaveKind = Convert.ToByte(contents[(int)BaseInfoLine.SaveFileFlg]);
    }
    /// <summary>
    /// Reads the analog and digital channel counts from a two-field line such as "3,2".
    /// </summary>
    private void ReadChannelInfo(string line)
    {
        var contents = line.Split(',');
        var Length = Enum.GetNames(typeof(NumOfChannel)).Length;
        
        if (contents.Length != Length)
        {
            new ArgumentException();
        }
        
        var WaveInfo = rtmWave.m_stRtmWaveInf;

        WaveInfo.nNumOfAnalogCh = Convert.ToInt16(contents[(int)NumOfChannel.Analog]);
        WaveInfo.nNumOfDigitalCh = Convert.ToInt16(contents[(int)NumOfChannel.Digital]);
    }

    /// <summary>
    /// Splits the line on commas and returns the fields unchanged. Nothing in it is parsed or
    /// stored.
    /// </summary>
    private string[] ReadBankInfo(string line)
    {
        var contents = line.Split(',');
        var Length = Enum.GetNames(typeof(NumOfChannel)).Length;

        if (contents.Length != Length)
        {
            new ArgumentException();
        }

        return contents;
    }

    /// <summary>
    /// Copies eight analog channel rows, each in AnalogChannelInfomation order, into astAnalogCh
    /// slots 0 to 7. The Number column is not used, so the target slot comes from the row's
    /// position alone.
    /// </summary>
    private void ReadAnnalogChannelInfo(string[] lines)
    {
        var Length = Enum.GetNames(typeof(AnalogChannelInfomation)).Length;
        
        if (lines.Length != 8)
        {
            new ArgumentException();
        }

        for (int i = 0; i < 8 ; i++)
        {

            var contents = lines[i].Split(',');

            if (contents.Length != Length)
            {
                new ArgumentException();
            }

            // Row i goes to slot i.
            var analogWave = rtmWave.m_stRtmWaveInf.astAnalogCh[i];

            analogWave.nInvNo = Convert.ToInt16(contents[(int)AnalogChannelInfomation.TargetInverter]);
            // The signal name is taken verbatim, without conversion.
            analogWave.szWaveName = contents[(int)AnalogChannelInfomation.SignalName];
            analogWave.byItem = Convert.ToByte(contents[(int)AnalogChannelInfomation.SignalIndex]);
            analogWave.bDispFlg = Convert.ToByte(contents[(int)AnalogChannelInfomation.Visible]);
            analogWave.byFunc = Convert.ToByte(contents[(int)AnalogChannelInfomation.FilterFlg]);
            // The filter time constant is parsed as a double and then narrowed to float.
            analogWave.fLpf = (float)Convert.ToDouble(contents[(int)AnalogChannelInfomation.Lpf]);
            analogWave.bTrgFlg = Convert.ToByte(contents[(int)AnalogChannelInfomation.TriggerFlg]);
            analogWave.fTrgValue = Convert.ToSingle(contents[(int)AnalogChannelInfomation.TriggerLevel]);
            analogWave.byTrgEdge = Convert.ToByte(contents[(int)AnalogChannelInfomation.TriggerEdge]);
            analogWave.isHighSampling = Convert.ToByte(contents[(int)AnalogChannelInfomation.HighSampling]);

        }
    }

    /// <summary>
    /// Fills digital slots 0 to 15 from sixteen rows in the same way, by row order. The SignalBlock
    /// column becomes the wave name, and SelectBlock and SelectSignal become the block and item
    /// numbers.
    /// </summary>
    private void ReadDigitalChannelInfo(string[] lines)
    {
        var Length = Enum.GetNames(typeof(DigitalChannelInfomation)).Length;

        if (lines.Length != 16)
        {
            new ArgumentException();
        }

        for (int i = 0; i < 16; i++)
        {

            var contents = lines[i].Split(',');

            if (contents.Length != Length)
            {
                new ArgumentException();
            }

            var digitalWave = rtmWave.m_stRtmWaveInf.astDigitalCh[i];

            digitalWave.nInvNo = Convert.ToInt16(contents[(int)DigitalChannelInfomation.TargetInverter]);
            digitalWave.szWaveName = contents[(int)DigitalChannelInfomation.SignalBlock];
            digitalWave.byBlock = Convert.ToByte(contents[(int)DigitalChannelInfomation.SelectBlock]);
            digitalWave.byItem = Convert.ToByte(contents[(int)DigitalChannelInfomation.SelectSignal]);
            digitalWave.bDispFlg = Convert.ToByte(contents[(int)DigitalChannelInfomation.Visible]);
            digitalWave.bTrgFlg = Convert.ToByte(contents[(int)DigitalChannelInfomation.TriggerFlg]);

        }

    }

    /// <summary>
    /// Reads a two-field line. The sample count goes to traceData.Count, which later sizes the
    /// buffers, and the time-per-grid value goes to the graph position info.
    /// </summary>
    private void ReadWaveDisp(string line)
    {
        var contents = line.Split(',');
        var Length = Enum.GetNames(typeof(WaveDisp)).Length;
        
        if (contents.Length != Length)
        {
            new ArgumentException();
        }
        
        var Info = rtmWave.getGraphPosInf();

        traceData.Count = Convert.ToUInt32(contents[(int)WaveDisp.NumOfData]);
        Info.byGraphTime = Convert.ToByte(contents[(int)WaveDisp.TimePerGrid]);
    }

    /// <summary>
    /// Takes the Y-bias, X-bias, amplitude and scale rows from positions 0 to 3. Column 0 of each
    /// row is its label, so channel column i sits at field i + 1. Analog columns map to graph slots
    /// from 0 up and digital columns to slots from 8 up. With 2 analog and 3 digital channels,
    /// columns 0 and 1 go to slots 0 and 1, columns 2 to 4 go to slots 8 to 10, and columns 5 to 7
    /// are skipped.
    /// </summary>
    private void ReadWaveDispChannel(string[] lines)
    {
        
        var Length = Enum.GetNames(typeof(WaveDispChannel)).Length;

        if (lines.Length != Length)
        {
            new ArgumentException();
        }

        var Info = rtmWave.getGraphPosInf();

        // Y bias values must be whole numbers within the Int16 range.
        var contents = lines[(int)WaveDataItems.Y_Bias].Split(',');
        for (int i = 0; i < 8; i++)
        {
            var AnalogNum = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
            var DigitalNum = rtmWave.m_stRtmWaveInf.nNumOfDigitalCh;

            int ch;
            if (i < AnalogNum)
            {
                ch = i;
            }
            else if (i < (DigitalNum + AnalogNum))
            {
                // For i = 3 with 2 analog channels this gives slot 9, the second digital channel.
                ch = (i - AnalogNum + 8);
            }
            else
            {
                continue;
            }

            Info.nChYBias[ch] = Convert.ToInt16(contents[i + 1]);
        }

        contents = lines[(int)WaveDataItems.X_Bias].Split(',');
        for (int i = 0; i < 8; i++)
        {
            var AnalogNum = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
            var DigitalNum = rtmWave.m_stRtmWaveInf.nNumOfDigitalCh;

            int ch;
            if (i < AnalogNum)
            {
                ch = i;
            }
            else if(i < (DigitalNum + AnalogNum))
            {
                ch = (i - AnalogNum + 8);
            }
            else
            {
                continue;
            }

            // The value is parsed as Int16 and then cast to ushort, so "-1" is stored as 65535.
            // Values above 32767 throw before the cast.
            Info.nChXBias[ch] = (ushort)Convert.ToInt16(contents[i + 1]);
        }

        contents = lines[(int)WaveDataItems.Amplitude].Split(',');
        for (int i = 0; i < 8; i++)
        {
            var AnalogNum = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
            var DigitalNum = rtmWave.m_stRtmWaveInf.nNumOfDigitalCh;

            int ch;
            if (i < AnalogNum)
            {
                ch = i;
            }
            else if (i < (DigitalNum + AnalogNum))
            {
                ch = (i - AnalogNum + 8);
            }
            else
            {
                continue;
            }

            // Amplitude is parsed as a double and narrowed to float.
            Info.nChZoom[ch] = (float)Convert.ToDouble(contents[i + 1]);
        }

        contents = lines[(int)WaveDataItems.Scale].Split(',');
        for (int i = 0; i < 8; i++)
        {
            var AnalogNum = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
            var DigitalNum = rtmWave.m_stRtmWaveInf.nNumOfDigitalCh;

            int ch;
            if (i < AnalogNum)
            {
                ch = i;
            }
            else if (i < (DigitalNum + AnalogNum))
            {
                ch = (i - AnalogNum + 8);
            }
            else
            {
                continue;
            }
            // Scale is parsed as a float and truncated into a ushort, so "2.5" is stored as 2.
            Info.fChScale[ch] = (ushort)(Convert.ToSingle(contents[i + 1]));
        }
    }

    /// <summary>
    /// Parses rows from startIndex up to, but not including, the line just before indexFileinfo.
    /// This skips the blank line the writer puts before the comment tag. For example, startIndex 41
    /// with the tag at 45 gives three rows, 41 to 43, which become samples 0 to 2.
    /// </summary>
    private void ReadWaveData(string[] lines, int startIndex, int indexFileinfo)
    {
        var startPoint = indexFileinfo - startIndex - 1;

        for (int i = 0; i < startPoint; i++)
        {
            // Column 0 holds the time stamp written by CreateWaveData and is not read; sample
            // values start at column 1.
            var contents = lines[i + startIndex].Split(',');

            var analogch = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
            if (analogch == 1)
            {
                int ch1Data = Convert.ToInt32(contents[1]);
                int chdData = Convert.ToInt32(contents[2]);
                int chdbit1 = Convert.ToInt32(contents[3]);
                int chdbit2 = Convert.ToInt32(contents[4]);
                int chdbit3 = Convert.ToInt32(contents[5]);
                int chdbit4 = Convert.ToInt32(contents[6]);
                int chdbit5 = Convert.ToInt32(contents[7]);
                int chdbit6 = Convert.ToInt32(contents[8]);
                traceData.set_Ch1Data(i, ch1Data);
                // The first digital column is stored as the whole value, and each later column is
                // ORed in at its bit position. For a row "0.000,120,1,0,1,0,0,0,0", Ch1 gets 120
                // and ChdData becomes 1 | 0<<1 | 1<<2 = 5.
                traceData.set_ChdData(i, chdData);
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit1 << 1));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit2 << 2));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit3 << 3));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit4 << 4));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit5 << 5));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit6 << 6));
                // ORing in 0 leaves the value as it was. With one analog channel only bits 0 to 6
                // come from the file.
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (0 << 7));
            }
            else if (analogch == 2)
            {
                // Two analog channels leave room for six digital columns, bits 0 to 5.
                int ch1Data = Convert.ToInt32(contents[1]);
                int ch2Data = Convert.ToInt32(contents[2]);
                int chdData = Convert.ToInt32(contents[3]);
                int chdbit1 = Convert.ToInt32(contents[4]);
                int chdbit2 = Convert.ToInt32(contents[5]);
                int chdbit3 = Convert.ToInt32(contents[6]);
                int chdbit4 = Convert.ToInt32(contents[7]);
                int chdbit5 = Convert.ToInt32(contents[8]);
                traceData.set_Ch1Data(i, ch1Data);
                traceData.set_Ch2Data(i, ch2Data);
                traceData.set_ChdData(i, chdData);
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit1 << 1));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit2 << 2));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit3 << 3));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit4 << 4));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit5 << 5));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (0 << 6));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (0 << 7));
            }
            else if (analogch == 3)
            {
                // Three analog channels leave room for five digital columns, bits 0 to 4.
                int ch1Data = Convert.ToInt32(contents[1]);
                int ch2Data = Convert.ToInt32(contents[2]);
                int ch3Data = Convert.ToInt32(contents[3]);
                int chdData = Convert.ToInt32(contents[4]);
                int chdbit1 = Convert.ToInt32(contents[5]);
                int chdbit2 = Convert.ToInt32(contents[6]);
                int chdbit3 = Convert.ToInt32(contents[7]);
                int chdbit4 = Convert.ToInt32(contents[8]);
                traceData.set_Ch1Data(i, ch1Data);
                traceData.set_Ch2Data(i, ch2Data);
                traceData.set_Ch3Data(i, ch3Data);
                traceData.set_ChdData(i, chdData);
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit1 << 1));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit2 << 2));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit3 << 3));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit4 << 4));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (0 << 5));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (0 << 6));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (0 << 7));
            }
            else if (analogch == 4)
            {
                // With four analog channels no digital columns are read and ChdData is not set.
                int ch1Data = Convert.ToInt32(contents[1]);
                int ch2Data = Convert.ToInt32(contents[2]);
                int ch3Data = Convert.ToInt32(contents[3]);
                int ch4Data = Convert.ToInt32(contents[4]);
                traceData.set_Ch1Data(i, ch1Data);
                traceData.set_Ch2Data(i, ch2Data);
                traceData.set_Ch3Data(i, ch3Data);
                traceData.set_Ch4Data(i, ch4Data);
            }
            else
            {
                // Any other analog count, such as 0, reads eight digital columns, bits 0 to 7,
                // from columns 1 to 8.
                int chdData = Convert.ToInt32(contents[1]);
                int chdbit1 = Convert.ToInt32(contents[2]);
                int chdbit2 = Convert.ToInt32(contents[3]);
                int chdbit3 = Convert.ToInt32(contents[4]);
                int chdbit4 = Convert.ToInt32(contents[5]);
                int chdbit5 = Convert.ToInt32(contents[6]);
                int chdbit6 = Convert.ToInt32(contents[7]);
                int chdbit7 = Convert.ToInt32(contents[8]);
                traceData.set_ChdData(i, chdData);
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit1 << 1));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit2 << 2));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit3 << 3));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit4 << 4));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit5 << 5));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit6 << 6));
                traceData.set_ChdData(i, traceData.get_ChdData(i) | (chdbit7 << 7));
            }
        }
    }

    /// <summary>
    /// Exposes the 37 Japanese bank-info captions in the order CreateBankInfo labels its rows.
    /// AllEBankInfoName does the same for the English set.
    /// </summary>
    public string AllBankInfoName
    {
        get
        {
            return BankInfoName;

        }
    }
    public string AllEBankInfoName
    {
        get
        {
            return E_BankInfoName;

        }
    }

    /// <summary>
    /// Reads a CSV written by WriteCSV or EWriteCSV. Values are found by fixed indices into the
    /// line array rather than by tag search, so the writers' section order and the single value in
    /// column 1 of each row must stay in step with this method. Conversion or index errors
    /// propagate to Read's catch.
    /// </summary>
    private string[] ReadCSV(string path)
    {
        // Compared with the result of Contains below, so the bank-info block is read only when its
        // tag is found.
        bool isWriteCSV = true;

        // Must be set before IsCorrect, which checks this path's extension.
        filePath = path;

        string[] bankinfo = { "", "", "", "", "", "", "", "", "", "",
                              "", "", "", "", "", "", "", "", "", "",
                              "", "", "", "", "", "", "", "", "", "",
                              "", "", "", "", "", "", "",};

        var buffer = Encoding.GetEncoding("Shift_JIS");
        // Shift_JIS matches the encoding the CSV writers use, so the Japanese captions read back
        // intact.
        var lines = System.IO.File.ReadAllLines(filePath, buffer);
        
        if (0 >= lines.Length)
        {
            throw new ArgumentException(ReadErrorMsg);
        }

        // The first line must start with the Identifier chosen from the mode, so a real-time CSV
        // opened in trace-back mode fails here.
        if (!IsCorrect(lines[0]))
        {
            throw new ArgumentException(ReadErrorMsg);
        }



        var rtmWaveInf = rtmWave.m_stRtmWaveInf;

        var indexHeader = lines[0].Split(',');


        // The header written by CreateHeader has five fields: identifier, label, start time, label
        // and trigger time. A shorter header leaves both times unchanged.
        if (indexHeader.Length >= 5)
        {
            rtmWaveInf.Starttime = indexHeader[2];
            // The placeholder written for a missing trigger time is turned back into defaulttime.
            if (0 == indexHeader[4].CompareTo(nottime))
            {
                rtmWaveInf.Triggertime = defaulttime;
            }
            else
            {
                rtmWaveInf.Triggertime = indexHeader[4];
            }
            
        }

        // Indices 2 to 5 are the four base-info rows after the tag at index 1: sampling time,
        // pre-trigger count, trigger condition and save kind. Each value sits in column 1, after
        // its label.
        var indexSamplingTime = lines[2].Split(',');
        rtmWaveInf.nSamplingTime = Convert.ToDouble(indexSamplingTime[1]);

        var indexPreTrigPoint = lines[3].Split(',');
        rtmWaveInf.nNumOfPreTrig = Convert.ToInt16(indexPreTrigPoint[1]);

        var indexTriggerCondition = lines[4].Split(',');
        rtmWaveInf.byTrgCondition = Convert.ToByte(indexTriggerCondition[1]);

        var indexAutoSaveFile = lines[5].Split(',');
        rtmWaveInf.bySaveKind = Convert.ToByte(indexAutoSaveFile[1]);


        // Indices 8 and 9 are the analog and digital count rows after the channel-count tag at
        // index 7.
        var indexSigNum = lines[8].Split(',');
        rtmWaveInf.nNumOfAnalogCh = Convert.ToInt16(indexSigNum[1]);

        var indexSigNumD = lines[9].Split(',');
        rtmWaveInf.nNumOfDigitalCh = Convert.ToInt16(indexSigNumD[1]); 

        // Indices 14 to 23 are the per-channel rows of the table whose Ch header is at 12 and type
        // row at 13. Those two rows are not read.
        var indexInvNo = lines[14].Split(',');
        var indexBlock = lines[15].Split(',');
        var indexWaveName = lines[16].Split(',');
        var indexItem = lines[17].Split(',');
        var indexDispFlg = lines[18].Split(',');
        var indexFuncSw = lines[19].Split(',');
        var indexLpf = lines[20].Split(',');
        var indexTrgFlg = lines[21].Split(',');
        var indexTrgValue = lines[22].Split(',');
        var indexTrgEdge = lines[23].Split(',');

        // Columns 1 to 8 hold the channels in writer order, analog first. With 3 analog and 2
        // digital channels, columns 1 to 3 fill astAnalogCh[0..2], columns 4 and 5 fill
        // astDigitalCh[0..1], and columns 6 to 8 are ignored.
        for (int i = 1; i <= 8; i++)
        {
            var WaveInfo = rtmWave.m_stRtmWaveInf;

            var analog = WaveInfo.nNumOfAnalogCh;

            if (i <= analog)
            {
                var analogWave = WaveInfo.astAnalogCh[i - 1];

                // Analog channels also take filter, time constant, trigger level and trigger edge.
                // The digital branch reads only inverter, name, block, item, display and trigger
                // flag.
                analogWave.nInvNo = Convert.ToInt16(indexInvNo[i]);
                analogWave.szWaveName = indexWaveName[i];
                analogWave.byItem = Convert.ToByte(indexItem[i]);
                analogWave.bDispFlg = Convert.ToByte(indexDispFlg[i]);
                analogWave.byFunc = Convert.ToByte(indexFuncSw[i]);
                analogWave.fLpf = (float)Convert.ToDouble(indexLpf[i]);
                analogWave.bTrgFlg = Convert.ToByte(indexTrgFlg[i]);
                analogWave.fTrgValue = Convert.ToSingle(indexTrgValue[i]);
                analogWave.byTrgEdge = Convert.ToByte(indexTrgEdge[i]);
            }
            else
            {
                var digital = WaveInfo.nNumOfDigitalCh; 
                
                if (i <= (digital + analog))
                {
                    // i - analog - 1 turns column 4 with 3 analog channels into digital slot 0.
                    var digitalWave = WaveInfo.astDigitalCh[i - analog - 1];

                    digitalWave.nInvNo = Convert.ToInt16(indexInvNo[i]);
                    digitalWave.szWaveName = indexWaveName[i];
                    digitalWave.byBlock = Convert.ToByte(indexBlock[i]);
                    digitalWave.byItem = Convert.ToByte(indexItem[i]);
                    digitalWave.bDispFlg = Convert.ToByte(indexDispFlg[i]);
                    digitalWave.bTrgFlg = Convert.ToByte(indexTrgFlg[i]);

                }
            }
        }

        // Offset added to every later index. It is 0 without a bank-info block and 39 with one,
        // covering the tag, 37 rows and a blank line.
        byte index = 0;

        var indexBankInfo = lines[25].Split(',');

        // In files without the block, index 25 holds the WaveDisp tag, which does not contain
        // "BankInfo".
        if (indexBankInfo[0].Contains(BankInfomationTag) == isWriteCSV)
        {
            index = 39;
            // Copies the value in column 1 of each bank-info row, at indices 26 to 62.
            for (int i = 0; i < 37; i++)
            {
                var indexbank = lines[i + 26].Split(',');
                bankinfo[i] = indexbank[1];
            }
        }
        
        

        // The sample-count row follows the WaveDisp tag, at index 26 or 65.
        var indexDataNum = lines[index + 26].Split(',');
        traceData.Count = (uint)Convert.ToInt32(indexDataNum[1]);


        // Time per grid is on the next row.
        var indexTimePerGrid = lines[index+27].Split(',');
        rtmWave.getGraphPosInf().byGraphTime = Convert.ToByte(indexTimePerGrid[1]);

        // Only four of the 24 slots are filled. They take the Y-bias, X-bias, amplitude and scale
        // rows at 31 to 34 plus the offset, which follow the channel display tag at 29 and its Ch
        // row at 30. The cursor rows after them are not read.
        var wavelines = new string[24];
        // Copy sections of the array.
        System.Array.Copy(lines, 31+index, wavelines, 0, 4);

        // Must run after the channel counts are read above, because its slot mapping depends on
        // them.
        ReadWaveDispChannel(wavelines);
                
        

        // The channel buffer is sized at Count << 2, four entries per sample, so 1000 samples give
        // 4000. Count must already be set from the file.
        traceData.CreateChannelBuffer((int)traceData.Count << 2);

        // The digital data and glitch buffers get one entry per sample.
        traceDigitalData.CreateBuffer((int)traceData.Count);

        traceDigitalGritch.CreateBuffer((int)traceData.Count);

        // ["<#" + FileInfoTag + ">"] 探す
        int indexFileinfo = SearchTag(FileInfoTag, lines);
        // Sample rows begin at 41 plus the offset, after the data tag at 39 and the column header
        // at 40. They end before the blank line that precedes the comment tag.
        ReadWaveData(lines, 41 + index, indexFileinfo);

        var Filecomment = "";
        int fileindex = 0;
        
        // Skips the comment tag and the caption row under it, so the comment text starts two lines
        // after the tag.
        int tagindex = indexFileinfo + 2;
        if (tagindex < lines.Length)
        {
            // Rejoins every remaining line with CRLF, so a comment that contained line breaks when
            // written comes back as one string.
            for (int i = tagindex; i < lines.Length; i++)
            {
                if (fileindex == 0)
                {
                    Filecomment = lines[i].ToString();
                }
                else
                {
                    Filecomment += "\r\n" + lines[i].ToString();
                }
                fileindex++;
            }
        }
        // The comment is left empty when nothing follows the caption row.
        rtmWaveInf.Fileinfo = Filecomment;

        return bankinfo;
    }

    /// <summary>
    /// Writes the Japanese CSV as a list of lines. Each Create helper that takes Contents appends
    /// all but the last row of its section and returns that last row, which the caller then adds.
    /// The order of these calls therefore fixes the indices ReadCSV reads. It returns false only
    /// when the final file write throws.
    /// </summary>
    private bool WriteCSV(string path, int cursolA, int cursolB, 
                          string[] data, string starttime, string triggertime, string fileinfo)
    {
        filePath = path;

        var Contents = new List<string>();

        // Trace-back files take their header line from CreateHeaderTB instead.
        if (IdentifierTBX == Identifier)
        {
            Contents.Add(CreateHeaderTB());
        }
        else
        {
            Contents.Add(CreateHeader(starttime, triggertime));
        }
        Contents.Add("<#" + BaseInfomationTag + ">");
        // Contents is passed in so the helper can append its leading rows before its return value
        // is added.
        Contents.Add(CreateBaseInfo(Contents));
        Contents.Add("");

        Contents.Add("<#" + ChannelInfomationTag + ">");
        Contents.Add(CreateChannelInfo(Contents));
        Contents.Add("");

        // The same ChannelInfo tag is written a second time, for the per-channel table. ReadCSV
        // uses neither of these tags.
        Contents.Add("<#" + ChannelInfomationTag + ">");
        Contents.Add(CreateAnnalogChannelInfo(Contents));
        Contents.Add("");

        // Only trace-back files carry the bank-info block. Its tag, 37 rows and blank line shift
        // every later section by 39 lines for ReadCSV.
        if (IdentifierTBX == Identifier)
        {
            Contents.Add("<#" + BankInfomationTag + ">");
            // CreateBankInfo returns its rows joined by newlines as one string, and WriteAllLines
            // writes that out as separate lines.
            Contents.Add(CreateBankInfo(data));
            Contents.Add("");
        }

        Contents.Add("<#" + WaveDispInfomationTag + ">");
        Contents.Add(CreateWaveDisp(Contents));
        Contents.Add("");

        Contents.Add("<#" + WaveDispInfomationChannelTag + ">");
        Contents.Add(CreateWaveDispChannel(cursolA, cursolB));
        Contents.Add("");

        Contents.Add("<#" + WaveDispInfomationDataTag + ">");
        // The data block is one newline-joined string: a column header row followed by one row per
        // sample.
        Contents.Add(CreateWaveData(data));
        Contents.Add("");

        Contents.Add("<#" + FileInfoTag + ">");
        // A caption row precedes the comment, which is why ReadCSV starts reading the comment two
        // lines after the tag.
        Contents.Add(CreateFileHeader());
        Contents.Add(CreateFileInfo(fileinfo));
        try
        {
            var buffer = Encoding.GetEncoding("Shift_JIS");
            // Overwrites any existing file using Shift_JIS. Exceptions thrown while building the
            // lines above are not caught here.
            System.IO.File.WriteAllLines(filePath, Contents.ToArray(), buffer);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// English counterpart of WriteCSV, with the same section order and row counts, so ReadCSV's
    /// fixed indices hold for both. Only the captions differ, and the sample block comes from the
    /// shared CreateWaveData.
    /// </summary>
    private bool EWriteCSV(string path, int cursolA, int cursolB, 
                           string[] data, string starttime, string triggertime, string fileinfo)
    {
        filePath = path;

        var Contents = new List<string>();

        if (IdentifierTBX == Identifier)
        {
            Contents.Add(ECreateHeaderTB());
        }
        else
        {
            Contents.Add(ECreateHeader(starttime, triggertime));
        }
        Contents.Add("<#" + BaseInfomationTag + ">");
        Contents.Add(ECreateBaseInfo(Contents));
        Contents.Add("");

        Contents.Add("<#" + ChannelInfomationTag + ">");
        Contents.Add(ECreateChannelInfo(Contents));
        Contents.Add("");

        Contents.Add("<#" + ChannelInfomationTag + ">");
        Contents.Add(ECreateAnnalogChannelInfo(Contents));
        Contents.Add("");

        if (IdentifierTBX == Identifier)
        {
            Contents.Add("<#" + BankInfomationTag + ">");
            Contents.Add(ECreateBankInfo(data));
            Contents.Add("");
        }

        Contents.Add("<#" + WaveDispInfomationTag + ">");
        Contents.Add(ECreateWaveDisp(Contents));
        Contents.Add("");

        Contents.Add("<#" + WaveDispInfomationChannelTag + ">");
        Contents.Add(ECreateWaveDispChannel(cursolA, cursolB));
        Contents.Add("");

        Contents.Add("<#" + WaveDispInfomationDataTag + ">");
        Contents.Add(CreateWaveData(data));
        Contents.Add("");

        Contents.Add("<#" + FileInfoTag + ">");
        Contents.Add(ECreateFileHeader());
        Contents.Add(ECreateFileInfo(fileinfo));
        try
        {
            var buffer = Encoding.GetEncoding("Shift_JIS");
            System.IO.File.WriteAllLines(filePath, Contents.ToArray(), buffer);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Builds the five-field header "identifier,label,start,label,trigger". It writes nottime
    /// instead of the trigger time when that equals defaulttime, so ReadCSV can restore it.
    /// </summary>
    private string CreateHeader(string starttime, string triggertime)
    {
        var list = new List<string>();
        list.Add(Identifier);
        list.Add("トレース開始時刻");
        list.Add(starttime);
        list.Add("トリガ発生時刻");
        // Only an exact defaulttime value is replaced; any other text is copied as given.
        if (0 == triggertime.CompareTo(defaulttime))
        {
            list.Add(nottime);
        }
        else
        {
            list.Add(triggertime);
        }
        return string.Join(",", list.ToArray());
    }
    /// <summary>
    /// The same five fields with English labels, so ReadCSV finds the times at positions 2 and 4
    /// either way.
    /// </summary>
    private string ECreateHeader(string starttime, string triggertime)
    {
        var list = new List<string>();
        list.Add(Identifier);
        list.Add("Trace start time");
        list.Add(starttime);
        list.Add("Trigger generation time");

        if (0 == triggertime.CompareTo(defaulttime))
        {
            list.Add(nottime);
        }
        else
        {
            list.Add(triggertime);
        }

        return string.Join(",", list.ToArray());
    }


    /// <summary>
    /// Appends the sampling-time, pre-trigger and trigger-condition rows to contents and returns
    /// the save-kind row for the caller to add. This produces the four value rows ReadCSV reads at
    /// indices 2 to 5.
    /// </summary>
    private string CreateBaseInfo(List<string> contents)
    {
        var list = new List<string>();

        var Wave = rtmWave.m_stRtmWaveInf;

        list.Add(SamplingTime);
        list.Add(Wave.nSamplingTime.ToString());
        // Each row is a label and then a value. Numbers are formatted with the current culture,
        // the same culture ReadCSV's Convert calls parse with.
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();
        
        list.Add(PretriggerTime);
        list.Add(Wave.nNumOfPreTrig.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();
        
        list.Add(ConditionsOfTrigger);
        list.Add(Wave.byTrgCondition.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(AutoSave);
        list.Add(Wave.bySaveKind.ToString());



        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Same four rows in the same order, with English captions.
    /// </summary>
    private string ECreateBaseInfo(List<string> contents)
    {
        var list = new List<string>();

        var Wave = rtmWave.m_stRtmWaveInf;

        list.Add(ESamplingTime);
        list.Add(Wave.nSamplingTime.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(EPretriggerTime);
        list.Add(Wave.nNumOfPreTrig.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(EConditionsOfTrigger);
        list.Add(Wave.byTrgCondition.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(EAutoSave);
        list.Add(Wave.bySaveKind.ToString());

        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Appends the analog-count row and returns the digital-count row, which become indices 8 and 9
    /// of the file.
    /// </summary>
    private string CreateChannelInfo(List<string> contents)
    {
        var list = new List<string>();

        var Wave = rtmWave.m_stRtmWaveInf;

        list.Add(AnalogNum);
        list.Add(Wave.nNumOfAnalogCh.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(DigitalNum);
        list.Add(Wave.nNumOfDigitalCh.ToString());

        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Same two rows with English captions.
    /// </summary>
    private string ECreateChannelInfo(List<string> contents)
    {
        var list = new List<string>();

        var Wave = rtmWave.m_stRtmWaveInf;

        list.Add(EAnalogNum);
        list.Add(Wave.nNumOfAnalogCh.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(EDigitalNum);
        list.Add(Wave.nNumOfDigitalCh.ToString());

        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Builds the per-channel table: it appends eleven rows to contents and returns the
    /// trigger-edge row as the twelfth. Each row has a label and eight channel columns, with analog
    /// channels first, then digital, then blanks. With 2 analog and 3 digital channels the header
    /// reads "Ch,A-Ch1,A-Ch2,D-Ch1,D-Ch2,D-Ch3,,,".
    /// </summary>
    private string CreateAnnalogChannelInfo(List<string> contents)
    {
        var list = new List<string>();

        var Wave = rtmWave.m_stRtmWaveInf;

        // analog counts the analog columns already emitted. Because it ends equal to
        // nNumOfAnalogCh, i - analog gives the zero-based digital slot.
        int analog = 0;
        list.Add("Ch");
        for(int i = 0; i < 8 ; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                list.Add("A-Ch" + (i + 1).ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                // Column i = 2 with 2 analog channels gives "D-Ch1" and digital slot 0.
                list.Add("D-Ch" + ((i - analog) + 1).ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        list.Add(Information);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                // Channel-type row, written in Japanese; ReadCSV skips it.
                list.Add("アナログ");
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("ディジタル");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(Inverter);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var nInvNo = Wave.astAnalogCh[i].nInvNo;
                list.Add(nInvNo.ToString());
                analog++;
            }
            else if(i < (Wave.nNumOfDigitalCh+analog))
            {
                var nInvNo = Wave.astDigitalCh[i-analog].nInvNo;
                list.Add(nInvNo.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();



        // Block numbers exist only for digital channels, so analog columns stay blank in this row.
        list.Add(SignalBlock);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                list.Add("");
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var byBlock = Wave.astDigitalCh[i - analog].byBlock;
                list.Add(byBlock.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(Signal);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                // Removes every two-character sequence of a backslash followed by n from the name.
                // The English writer replaces it with a space instead.
                var szWaveName = Wave.astAnalogCh[i].szWaveName.Replace("\\n","");
                list.Add(szWaveName.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var szWaveName = Wave.astDigitalCh[i - analog].szWaveName.Replace("\\n", "");
                list.Add(szWaveName.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();
        
        
        

        list.Add(SignalIndex);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var byItem = Wave.astAnalogCh[i].byItem;
                list.Add(byItem.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var byItem = Wave.astDigitalCh[i - analog].byItem;
                list.Add(byItem.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        
        list.Add(Visible);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var bDispFlg = Wave.astAnalogCh[i].bDispFlg;
                list.Add(bDispFlg.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var bDispFlg = Wave.astDigitalCh[i - analog].bDispFlg;
                list.Add(bDispFlg.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();
        
        
        
        // Filter, time constant and trigger level are written only for analog channels, so digital
        // columns are blank in those rows.
        list.Add(Filter);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var byFunc = Wave.astAnalogCh[i].byFunc;
                list.Add(byFunc.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();
        
        
        
        list.Add(TimeConstant);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var fLpf = Wave.astAnalogCh[i].fLpf;
                list.Add(fLpf.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();
        
        
        list.Add(Trigger);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var bTrgFlg = Wave.astAnalogCh[i].bTrgFlg;
                list.Add(bTrgFlg.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var bTrgFlg = Wave.astDigitalCh[i - analog].bTrgFlg;
                list.Add(bTrgFlg.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        list.Add(TriggerLevel);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var fTrgValue = Wave.astAnalogCh[i].fTrgValue;
                list.Add(fTrgValue.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        // Trigger edge is written for digital channels too, but ReadCSV reads this row only for
        // analog columns.
        list.Add(TriggerEdge);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var byTrgEdge = Wave.astAnalogCh[i].byTrgEdge;
                list.Add(byTrgEdge.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var byTrgEdge = Wave.astDigitalCh[i - analog].byTrgEdge;
                list.Add(byTrgEdge.ToString());
            }
            else
            {
                list.Add("");
            }
        }

        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// English counterpart of CreateAnnalogChannelInfo, with identical row order and column
    /// mapping. It differs only in captions and in how names are cleaned.
    /// </summary>
    private string ECreateAnnalogChannelInfo(List<string> contents)
    {
        var list = new List<string>();

        var Wave = rtmWave.m_stRtmWaveInf;

        int analog = 0;
        list.Add("Ch");
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                list.Add("A-Ch" + (i + 1).ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("D-Ch" + ((i - analog) + 1).ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        list.Add(EInformation);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                list.Add("Analog");
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("Digital");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(EInverter);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var nInvNo = Wave.astAnalogCh[i].nInvNo;
                list.Add(nInvNo.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var nInvNo = Wave.astDigitalCh[i - analog].nInvNo;
                list.Add(nInvNo.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();



        list.Add(ESignalBlock);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                list.Add("");
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var byBlock = Wave.astDigitalCh[i - analog].byBlock;
                list.Add(byBlock.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(ESignal);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                // Replaces each backslash-n sequence with a space.
                var szWaveName = Wave.astAnalogCh[i].szWaveName.Replace("\\n", " ");
                list.Add(szWaveName.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var szWaveName = Wave.astDigitalCh[i - analog].szWaveName.Replace("\\n", " ");
                list.Add(szWaveName.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(ESignalIndex);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var byItem = Wave.astAnalogCh[i].byItem;
                list.Add(byItem.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var byItem = Wave.astDigitalCh[i - analog].byItem;
                list.Add(byItem.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        list.Add(EVisible);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var bDispFlg = Wave.astAnalogCh[i].bDispFlg;
                list.Add(bDispFlg.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var bDispFlg = Wave.astDigitalCh[i - analog].bDispFlg;
                list.Add(bDispFlg.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();



        list.Add(EFilter);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var byFunc = Wave.astAnalogCh[i].byFunc;
                list.Add(byFunc.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();



        list.Add(ETimeConstant);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var fLpf = Wave.astAnalogCh[i].fLpf;
                list.Add(fLpf.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        list.Add(ETrigger);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var bTrgFlg = Wave.astAnalogCh[i].bTrgFlg;
                list.Add(bTrgFlg.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var bTrgFlg = Wave.astDigitalCh[i - analog].bTrgFlg;
                list.Add(bTrgFlg.ToString());
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        list.Add(ETriggerLevel);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var fTrgValue = Wave.astAnalogCh[i].fTrgValue;
                list.Add(fTrgValue.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                list.Add("");
            }
            else
            {
                list.Add("");
            }
        }
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();


        list.Add(ETriggerEdge);
        analog = 0;
        for (int i = 0; i < 8; i++)
        {
            if (i < Wave.nNumOfAnalogCh)
            {
                var byTrgEdge = Wave.astAnalogCh[i].byTrgEdge;
                list.Add(byTrgEdge.ToString());
                analog++;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                var byTrgEdge = Wave.astDigitalCh[i - analog].byTrgEdge;
                list.Add(byTrgEdge.ToString());
            }
            else
            {
                list.Add("");
            }
        }

        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Appends the sample-count row and returns the time-per-grid row, which ReadCSV reads just
    /// after the WaveDisp tag.
    /// </summary>
    private string CreateWaveDisp(List<string> contents)
    {
        var list = new List<string>();
        var Graph = rtmWave.getGraphPosInf();

        list.Add(data);
        list.Add(traceData.Count.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(Div);
        list.Add(Graph.byGraphTime.ToString());

        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Same two rows with English captions.
    /// </summary>
    private string ECreateWaveDisp(List<string> contents)
    {
        var list = new List<string>();
        var Graph = rtmWave.getGraphPosInf();

        list.Add(Edata);
        list.Add(traceData.Count.ToString());
        contents.Add(string.Join(",", list.ToArray()));
        list.Clear();

        list.Add(EDiv);
        list.Add(Graph.byGraphTime.ToString());

        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Builds the sample table: a header row naming the channel columns, then one row per sample
    /// holding a time stamp, the analog values and the digital bits. When Count is 0 only the
    /// header row is returned.
    /// </summary>
    private string CreateWaveData(string[] data)
    {
        var DataAreaCount = (int)traceData.Count;
        var rows = new List<string>();
        int HeaderAnalog = 0;

        // In trace-back mode the time axis starts negative so the trigger point falls at zero.
        // With 3 pre-trigger points HeaderAnalog starts at -2, so with a 0.5 sampling time the
        // rows read -1.000, -0.500, 0.000, 0.500.
        if (rtmWave.Mode == TraceMode.TBM)
        {
            int startPre = (int)rtmWave.m_stRtmWaveInf.nNumOfPreTrig;
            HeaderAnalog = (startPre - 1) * (-1);
        }
        

        var columns = new List<string>();
        // The blank first cell sits above the time column.
        columns.Add("");
        int analog = 0, i;

        var WaveInfo = rtmWave.m_stRtmWaveInf;

        var analogch = WaveInfo.nNumOfAnalogCh;
        var digitalch = WaveInfo.nNumOfDigitalCh;

        for (i = 0; i < 8; i++)
        {
            if (i < analogch)
            {
                columns.Add("A-Ch" + (i + 1).ToString());
                analog++;
            }
            else if (i < (digitalch + analog))
            {
                columns.Add("D-Ch" + ((i - analog) + 1).ToString());
            }
            else
            {
                columns.Add("");
            }
        }
        rows.Add(string.Join(",", columns.ToArray()));
        columns.Clear();

        int time = 0;

        if (0 < DataAreaCount)
        {
            do
            {
                // The time is sampling time × step, formatted with three decimals. Outside
                // trace-back mode the first row is 0.000.
                var TraceTime = rtmWave.m_stRtmWaveInf.nSamplingTime * HeaderAnalog;

                columns.Add(TraceTime.ToString("0.000"));

                var analogch2 = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
                // The column layout mirrors ReadWaveData: analog values first, then one column per
                // digital bit, as many bits as fit in eight columns.
                if (analogch2 == 1)
                {
                    var ch1Data = traceData.get_Ch1Data(time);
                    columns.Add(ch1Data.ToString());
                    // Each bit is taken by shifting right and masking with 1, so a ChdData of 5
                    // writes 1,0,1,0,0,0,0 for bits 0 to 6.
                    var chdBit0 = (traceData.get_ChdData(time) >> 0) & 0x0001;
                    columns.Add(chdBit0.ToString());
                    var chdBit1 = (traceData.get_ChdData(time) >> 1) & 0x0001;
                    columns.Add(chdBit1.ToString());
                    var chdBit2 = (traceData.get_ChdData(time) >> 2) & 0x0001;
                    columns.Add(chdBit2.ToString());
                    var chdBit3 = (traceData.get_ChdData(time) >> 3) & 0x0001;
                    columns.Add(chdBit3.ToString());
                    var chdBit4 = (traceData.get_ChdData(time) >> 4) & 0x0001;
                    columns.Add(chdBit4.ToString());
                    var chdBit5 = (traceData.get_ChdData(time) >> 5) & 0x0001;
                    columns.Add(chdBit5.ToString());
                    var chdBit6 = (traceData.get_ChdData(time) >> 6) & 0x0001;
                    columns.Add(chdBit6.ToString());
                }
                else if (analogch2 == 2)
                {
                    var ch1Data = traceData.get_Ch1Data(time);
                    columns.Add(ch1Data.ToString());
                    var ch2Data = traceData.get_Ch2Data(time);
                    columns.Add(ch2Data.ToString());
                    var chdBit0 = (traceData.get_ChdData(time) >> 0) & 0x0001;
                    columns.Add(chdBit0.ToString());
                    var chdBit1 = (traceData.get_ChdData(time) >> 1) & 0x0001;
                    columns.Add(chdBit1.ToString());
                    var chdBit2 = (traceData.get_ChdData(time) >> 2) & 0x0001;
                    columns.Add(chdBit2.ToString());
                    var chdBit3 = (traceData.get_ChdData(time) >> 3) & 0x0001;
                    columns.Add(chdBit3.ToString());
                    var chdBit4 = (traceData.get_ChdData(time) >> 4) & 0x0001;
                    columns.Add(chdBit4.ToString());
                    var chdBit5 = (traceData.get_ChdData(time) >> 5) & 0x0001;
                    columns.Add(chdBit5.ToString());
                }
                else if (analogch2 == 3)
                {
                    var ch1Data = traceData.get_Ch1Data(time);
                    columns.Add(ch1Data.ToString());
                    var ch2Data = traceData.get_Ch2Data(time);
                    columns.Add(ch2Data.ToString());
                    var ch3Data = traceData.get_Ch3Data(time);
                    columns.Add(ch3Data.ToString());
                    var chdBit0 = (traceData.get_ChdData(time) >> 0) & 0x0001;
                    columns.Add(chdBit0.ToString());
                    var chdBit1 = (traceData.get_ChdData(time) >> 1) & 0x0001;
                    columns.Add(chdBit1.ToString());
                    var chdBit2 = (traceData.get_ChdData(time) >> 2) & 0x0001;
                    columns.Add(chdBit2.ToString());
                    var chdBit3 = (traceData.get_ChdData(time) >> 3) & 0x0001;
                    columns.Add(chdBit3.ToString());
                    var chdBit4 = (traceData.get_ChdData(time) >> 4) & 0x0001;
                    columns.Add(chdBit4.ToString());
                }
                else if (analogch2 == 4)
                {
                    // With four analog channels no digital bits are written.
                    var ch1Data = traceData.get_Ch1Data(time);
                    columns.Add(ch1Data.ToString());
                    var ch2Data = traceData.get_Ch2Data(time);
                    columns.Add(ch2Data.ToString());
                    var ch3Data = traceData.get_Ch3Data(time);
                    columns.Add(ch3Data.ToString());
                    var ch4Data = traceData.get_Ch4Data(time);
                    columns.Add(ch4Data.ToString());
                }
                else
                {
                    // Any other analog count writes all eight bits of ChdData.
                    var chdBit0 = (traceData.get_ChdData(time) >> 0) & 0x0001;
                    columns.Add(chdBit0.ToString());
                    var chdBit1 = (traceData.get_ChdData(time) >> 1) & 0x0001;
                    columns.Add(chdBit1.ToString());
                    var chdBit2 = (traceData.get_ChdData(time) >> 2) & 0x0001;
                    columns.Add(chdBit2.ToString());
                    var chdBit3 = (traceData.get_ChdData(time) >> 3) & 0x0001;
                    columns.Add(chdBit3.ToString());
                    var chdBit4 = (traceData.get_ChdData(time) >> 4) & 0x0001;
                    columns.Add(chdBit4.ToString());
                    var chdBit5 = (traceData.get_ChdData(time) >> 5) & 0x0001;
                    columns.Add(chdBit5.ToString());
                    var chdBit6 = (traceData.get_ChdData(time) >> 6) & 0x0001;
                    columns.Add(chdBit6.ToString());
                    var chdBit7 = (traceData.get_ChdData(time) >> 7) & 0x0001;
                    columns.Add(chdBit7.ToString());
                }

                WaveInfo = rtmWave.m_stRtmWaveInf;
                // Pads with blank cells when fewer than eight channels are configured in total; 2
                // analog and 3 digital channels add three blanks.
                int blankNum = (8 - WaveInfo.nNumOfDigitalCh - WaveInfo.nNumOfAnalogCh);
                if (0 < blankNum)
                {
                    for (uint j = (uint)blankNum; j > 0; j--)
                    {
                        columns.Add("");
                    }
                }
                rows.Add(string.Join(",", columns.ToArray()));
                columns.Clear();
                // HeaderAnalog advances the time stamp, while time indexes the sample buffers from
                // 0.
                HeaderAnalog++;
                time++;
            }
            while (time < DataAreaCount);
        }

        // Rows are joined with the platform newline into one string, which the CSV writer adds as
        // a single entry.
        return string.Join(Environment.NewLine, rows.ToArray());
    }

    /// <summary>
    /// Caption row written under the comment tag; ReadCSV skips it.
    /// </summary>
    private string CreateFileHeader()
    {
        var list = new List<string>();
        list.Add("コメント");
        return string.Join(",", list.ToArray());
    }
    
    private string ECreateFileHeader()
    {
        var list = new List<string>();
        list.Add("Comments");
        return string.Join(",", list.ToArray());
    }

    /// <summary>
    /// Returns the comment text unchanged, since joining a one-item list adds no commas.
    /// </summary>
    private string CreateFileInfo(string fileinfo)
    {
        var list = new List<string>();

        list.Add(fileinfo);

        return string.Join(",", list.ToArray());
    }

    private string ECreateFileInfo(string fileinfo)
    {
        var list = new List<string>();

        list.Add(fileinfo);

        return string.Join(",", list.ToArray());
    }

    #region 履歴データ
    /// <summary>
    /// Pairs each of the 37 captions with the value at the same position, producing one
    /// "caption,value" row each. If data is null or has fewer than 37 entries, no rows are made and
    /// an empty string is returned.
    /// </summary>
    private string CreateBankInfo(string[] data)
    {
        var rows = new List<string>();

        var list = new List<string>();

        string[] header = BankInfoName.Split(',');
        if (data != null)
        {
            var length = header.Length;
            // Entries beyond the 37th are ignored.
            if (data.Length >= length)
            {
                int i = 0;
                if (0 < length)
                {
                    do
                    {
                        list.Clear();
                        list.Add(header[i]);
                        list.Add(data[i]);
                        rows.Add(string.Join(",", list.ToArray()));
                        i++;
                    }
                    while (i < header.Length);
                }
            }
        }

        return string.Join(Environment.NewLine, rows.ToArray());
    }

    /// <summary>
    /// English captions, with the same 37-entry rule.
    /// </summary>
    private string ECreateBankInfo(string[] data)
    {
        var rows = new List<string>();

        var list = new List<string>();

        string[] header = E_BankInfoName.Split(',');
        if (data != null)
        {
            var length = header.Length;
            if (data.Length >= length)
            {
                int i = 0;
                if (0 < length)
                {
                    do
                    {
                        list.Clear();
                        list.Add(header[i]);
                        list.Add(data[i]);
                        rows.Add(string.Join(",", list.ToArray()));
                        i++;
                    }
                    while (i < header.Length);
                }
            }
        }

        return string.Join(Environment.NewLine, rows.ToArray());
    }

    /// <summary>
    /// Builds sixteen lines, one per digital slot 0 to 15 regardless of nNumOfDigitalCh. Each line
    /// has a numbered Japanese label followed by inverter, name, block, item, display flag and
    /// trigger edge.
    /// </summary>
    private string CreateDigitalChannelInfo()
    {
        var list = new List<string>();

        var lists = new string[16];
        var Wave = rtmWave.m_stRtmWaveInf;

        for (int i = 0; i < 16; i++)
        {
            list = new List<string>();

            var digital = Wave.astDigitalCh[i];

            list.Add("デジタル" + (i + 1).ToString());

            var nInvNo = digital.nInvNo;
            list.Add(nInvNo.ToString());

            list.Add(digital.szWaveName);

            var byBlock = digital.byBlock;
            list.Add(byBlock.ToString());

            var byItem = digital.byItem;
            list.Add(byItem.ToString());

            var bDispFlg = digital.bDispFlg;
            list.Add(bDispFlg.ToString());

            var byTrgEdge = digital.byTrgEdge;
            list.Add(byTrgEdge.ToString());

            lists[i] = string.Join(",", list.ToArray());
        }

        return string.Join(Environment.NewLine, lists);
    }

    /// <summary>
    /// English counterpart that uses "Digital n" labels.
    /// </summary>
    private string ECreateDigitalChannelInfo()
    {
        var list = new List<string>();

        var lists = new string[16];
        var Wave = rtmWave.m_stRtmWaveInf;

        for (int i = 0; i < 16; i++)
        {
            list = new List<string>();

            var digital = Wave.astDigitalCh[i];
            list.Add("Digital " + (i + 1).ToString());

            var nInvNo = digital.nInvNo;
            list.Add(nInvNo.ToString());

            list.Add(digital.szWaveName);

            var byBlock = digital.byBlock;
            list.Add(byBlock.ToString());

            var byItem = digital.byItem;
            list.Add(byItem.ToString());

            var bDispFlg = digital.bDispFlg;
            list.Add(bDispFlg.ToString());

            var byTrgEdge = digital.byTrgEdge;
            list.Add(byTrgEdge.ToString());

            lists[i] = string.Join(",", list.ToArray());
        }

        return string.Join(Environment.NewLine, lists);
    }

    /// <summary>
    /// Builds the eight channel-display rows as one newline-joined string: the channel header, Y
    /// bias, X bias, amplitude and scale, then cursor A, cursor B and their difference. ReadCSV
    /// reads back only the four rows after the header.
    /// </summary>
    private string ECreateWaveDispChannel(int cursolA, int cursolB)
    {
        var lists = new List<string>();

        var channels = new List<string>();
        channels.Add("Ch");
        var yBias = new List<string>();
        yBias.Add(E_WaveDispYBiasComment);
        var xBias = new List<string>();
        xBias.Add(E_WaveDispXBiasComment);
        var amplitude = new List<string>();
        amplitude.Add(E_WaveDispAmplitudeComment);
        var scale = new List<string>();
        scale.Add(E_WaveDispScaleComment);
        var cursorA = new List<string>();
        cursorA.Add(E_WaveDispCursolAComment);
        var cursorB = new List<string>();
        cursorB.Add(E_WaveDispCursolBComment);
        var cursorAB = new List<string>();
        cursorAB.Add(E_WaveDispCursolABComment);

        var Info = rtmWave.getGraphPosInf();
        int analog = 0;
        for (int i = 0; i < 8; i++)
        {
            var Wave = rtmWave.m_stRtmWaveInf;

            int ch;
            // Uses the same slot mapping as ReadWaveDispChannel: analog columns read graph slots
            // from 0 up and digital columns read slots from 8 up.
            if (i < Wave.nNumOfAnalogCh)
            {
                channels.Add("A-Ch" + (i + 1).ToString());
                analog++;
                ch = i;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                channels.Add("D-Ch" + ((i - analog) + 1).ToString());
                ch = (i - analog) + 8;
            }
            else
            {
                channels.Add("");
                // Unused columns get a blank header cell but no cell in the value rows, so those
                // rows end after the last configured channel.
                continue;
            }

            yBias.Add(Info.nChYBias[ch].ToString());
            xBias.Add(Info.nChXBias[ch].ToString());
            amplitude.Add(Info.nChZoom[ch].ToString());
            scale.Add(Info.fChScale[ch].ToString());
        }

        // The cursor rows carry only analog values: the sample at index cursolA, the sample at
        // cursolB, and A minus B. With Ch1 at 120 under A and 100 under B, the AB cell is 20.
        var nNumOfAnalogCh2 = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
        if (nNumOfAnalogCh2 == 1)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());

            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());

            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());

        }
        else if (nNumOfAnalogCh2 == 2)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());
            var ch2 = traceData.get_Ch2Data(cursolA);
            cursorA.Add(ch2.ToString());

            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());
            var ch2a = traceData.get_Ch2Data(cursolB);
            cursorB.Add(ch2a.ToString());
            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());
            var chAB2 = (traceData.get_Ch2Data(cursolA) - traceData.get_Ch2Data(cursolB));
            cursorAB.Add(chAB2.ToString());

        }
        else if (nNumOfAnalogCh2 == 3)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());
            var ch2 = traceData.get_Ch2Data(cursolA);
            cursorA.Add(ch2.ToString());
            var ch3 = traceData.get_Ch3Data(cursolA);
            cursorA.Add(ch3.ToString());

            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());
            var ch2a = traceData.get_Ch2Data(cursolB);
            cursorB.Add(ch2a.ToString());
            var ch3a = traceData.get_Ch3Data(cursolB);
            cursorB.Add(ch3a.ToString());
            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());
            var chAB2 = (traceData.get_Ch2Data(cursolA) - traceData.get_Ch2Data(cursolB));
            cursorAB.Add(chAB2.ToString());
            var chAB3 = (traceData.get_Ch3Data(cursolA) - traceData.get_Ch3Data(cursolB));
            cursorAB.Add(chAB3.ToString());

        }
        else if (nNumOfAnalogCh2 == 4)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());
            var ch2 = traceData.get_Ch2Data(cursolA);
            cursorA.Add(ch2.ToString());
            var ch3 = traceData.get_Ch3Data(cursolA);
            cursorA.Add(ch3.ToString());
            var ch4 = traceData.get_Ch4Data(cursolA);
            cursorA.Add(ch4.ToString());

            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());
            var ch2a = traceData.get_Ch2Data(cursolB);
            cursorB.Add(ch2a.ToString());
            var ch3a = traceData.get_Ch3Data(cursolB);
            cursorB.Add(ch3a.ToString());
            var ch4a = traceData.get_Ch4Data(cursolB);
            cursorB.Add(ch4a.ToString());
            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());
            var chAB2 = (traceData.get_Ch2Data(cursolA) - traceData.get_Ch2Data(cursolB));
            cursorAB.Add(chAB2.ToString());
            var chAB3 = (traceData.get_Ch3Data(cursolA) - traceData.get_Ch3Data(cursolB));
            cursorAB.Add(chAB3.ToString());
            var chAB4 = (traceData.get_Ch4Data(cursolA) - traceData.get_Ch4Data(cursolB));
            cursorAB.Add(chAB4.ToString());
        }

        lists.Add(string.Join(",", channels.ToArray()));
        lists.Add(string.Join(",", yBias.ToArray()));
        lists.Add(string.Join(",", xBias.ToArray()));
        lists.Add(string.Join(",", amplitude.ToArray()));
        lists.Add(string.Join(",", scale.ToArray()));
        lists.Add(string.Join(",", cursorA.ToArray()));
        lists.Add(string.Join(",", cursorB.ToArray()));
        lists.Add(string.Join(",", cursorAB.ToArray()));

        return string.Join(Environment.NewLine, lists.ToArray());
    }

    /// <summary>
    /// Japanese counterpart of ECreateWaveDispChannel, with the same rows and slot mapping.
    /// </summary>
    private string CreateWaveDispChannel(int cursolA, int cursolB)
    {
        var lists = new List<string>();

        var channels = new List<string>();
        channels.Add("Ch");
        var yBias = new List<string>();
        yBias.Add(WaveDispYBiasComment);
        var xBias = new List<string>();
        xBias.Add(WaveDispXBiasComment);
        var amplitude = new List<string>();
        amplitude.Add(WaveDispAmplitudeComment);
        var scale = new List<string>();
        scale.Add(WaveDispScaleComment);
        var cursorA = new List<string>();
        cursorA.Add(WaveDispCursolAComment);
        var cursorB = new List<string>();
        cursorB.Add(WaveDispCursolBComment);
        var cursorAB = new List<string>();
        cursorAB.Add(WaveDispCursolABComment);

        var Info = rtmWave.getGraphPosInf();
        int analog = 0;
        for (int i = 0; i < 8; i++)
        {
            var Wave = rtmWave.m_stRtmWaveInf;

            int ch;
            if (i < Wave.nNumOfAnalogCh)
            {
                channels.Add("A-Ch" + (i + 1).ToString());
                analog++;
                ch = i;
            }
            else if (i < (Wave.nNumOfDigitalCh + analog))
            {
                channels.Add("D-Ch" + ((i - analog) + 1).ToString());
                ch = (i - analog) + 8;
            }
            else
            {
                channels.Add("");
                continue;
            }

            yBias.Add(Info.nChYBias[ch].ToString());
            xBias.Add(Info.nChXBias[ch].ToString());
            amplitude.Add(Info.nChZoom[ch].ToString());
            scale.Add(Info.fChScale[ch].ToString());
        }

        var nNumOfAnalogCh2 = rtmWave.m_stRtmWaveInf.nNumOfAnalogCh;
        if (nNumOfAnalogCh2==1)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());

            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());

            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());

        }
        else if (nNumOfAnalogCh2 == 2)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());
            var ch2 = traceData.get_Ch2Data(cursolA);
            cursorA.Add(ch2.ToString());
            
            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());
            var ch2a = traceData.get_Ch2Data(cursolB);
            cursorB.Add(ch2a.ToString());
            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());
            var chAB2 = (traceData.get_Ch2Data(cursolA) - traceData.get_Ch2Data(cursolB));
            cursorAB.Add(chAB2.ToString());

        }
        else if (nNumOfAnalogCh2 == 3)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());
            var ch2 = traceData.get_Ch2Data(cursolA);
            cursorA.Add(ch2.ToString());
            var ch3 = traceData.get_Ch3Data(cursolA);
            cursorA.Add(ch3.ToString());

            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());
            var ch2a = traceData.get_Ch2Data(cursolB);
            cursorB.Add(ch2a.ToString());
            var ch3a = traceData.get_Ch3Data(cursolB);
            cursorB.Add(ch3a.ToString());
            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());
            var chAB2 = (traceData.get_Ch2Data(cursolA) - traceData.get_Ch2Data(cursolB));
            cursorAB.Add(chAB2.ToString());
            var chAB3 = (traceData.get_Ch3Data(cursolA) - traceData.get_Ch3Data(cursolB));
            cursorAB.Add(chAB3.ToString());

        }
        else if (nNumOfAnalogCh2 == 4)
        {
            var ch1 = traceData.get_Ch1Data(cursolA);
            cursorA.Add(ch1.ToString());
            var ch2 = traceData.get_Ch2Data(cursolA);
            cursorA.Add(ch2.ToString());
            var ch3 = traceData.get_Ch3Data(cursolA);
            cursorA.Add(ch3.ToString());
            var ch4 = traceData.get_Ch4Data(cursolA);
            cursorA.Add(ch4.ToString());

            var ch1a = traceData.get_Ch1Data(cursolB);
            cursorB.Add(ch1a.ToString());
            var ch2a = traceData.get_Ch2Data(cursolB);
            cursorB.Add(ch2a.ToString());
            var ch3a = traceData.get_Ch3Data(cursolB);
            cursorB.Add(ch3a.ToString());
            var ch4a = traceData.get_Ch4Data(cursolB);
            cursorB.Add(ch4a.ToString());
            var chAB = (traceData.get_Ch1Data(cursolA) - traceData.get_Ch1Data(cursolB));
            cursorAB.Add(chAB.ToString());
            var chAB2 = (traceData.get_Ch2Data(cursolA) - traceData.get_Ch2Data(cursolB));
            cursorAB.Add(chAB2.ToString());
            var chAB3 = (traceData.get_Ch3Data(cursolA) - traceData.get_Ch3Data(cursolB));
            cursorAB.Add(chAB3.ToString());
            var chAB4 = (traceData.get_Ch4Data(cursolA) - traceData.get_Ch4Data(cursolB));
            cursorAB.Add(chAB4.ToString());
        }

        lists.Add(string.Join(",", channels.ToArray()));
        lists.Add(string.Join(",", yBias.ToArray()));
        lists.Add(string.Join(",", xBias.ToArray()));
        lists.Add(string.Join(",", amplitude.ToArray()));
        lists.Add(string.Join(",", scale.ToArray()));
        lists.Add(string.Join(",", cursorA.ToArray()));
        lists.Add(string.Join(",", cursorB.ToArray()));
        lists.Add(string.Join(",", cursorAB.ToArray()));

        return string.Join(Environment.NewLine, lists.ToArray());
    }

    #endregion

    #region 共通
    /// <summary>
    /// Wraps a section name as "&lt;#name&gt;", the same form the writers build inline.
    /// </summary>
    private string ToTag(string tagName)
    {
        return "<#" + tagName + ">";
    }

    /// <summary>
    /// Returns the index of the first line that has no comma and matches "&lt;#tag&gt;", or 0 when
    /// no line does. Excluding lines with commas keeps caption and data rows from matching.
    /// </summary>
    private int SearchTag(string tag, string[] lines)
    {
        int index = 0;
        // The tag is used as a regex pattern, so tag names must not contain regex metacharacters;
        // "Comment" gives the pattern "<#Comment>".
        Regex r = new System.Text.RegularExpressions.Regex(string.Format("<#{0}>", tag));
        string line;
        if (0 < lines.Length)
        {
            do
            {
                line = lines[index];
                if (!line.Contains(",") &&
                    r.IsMatch(line))
                {
                    return index;
                }
                index++;
            }
            while (index < lines.Length);
        }
        return 0;
    }

    #endregion


}
