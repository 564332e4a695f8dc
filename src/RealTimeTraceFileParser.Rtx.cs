/*
 * Converts trace data to and from the tagged machine-row file and back. WriteRTX builds one text
 * line per entry from the wave information, the graph positions and the sample buffer, then
 * encodes it in Shift_JIS and writes it. ReadRTX looks up each tag with SearchTag and fills the
 * same wave information, the sample buffers and the file comment. Every written section ends with
 * an empty line, and Section uses that line to find where a section stops. The trace-back header
 * builders take the start and trigger times that ReadRTX stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// RT2/HT2/TB2 (and RT1/HT1/TB1/RTM/HIM) trace files: the same tags as the CSV files with machine
/// rows (no labels, fixed numbers of fields), written in Shift_JIS.
///   line 0            identifier,start time,trigger time
///   &lt;#BaseInfo&gt;        model,sampling time,sampling index,high sampling time,high sampling index,pre-trigger,trigger condition,save kind
///   &lt;#ChannelInfo&gt;     analog count,digital count
///   &lt;#ChannelInfoAnalog&gt;  8 rows: number,inverter,signal name,signal index,visible,filter,lpf,trigger,level,edge,high sampling
///   &lt;#ChannelInfoDigital&gt; 16 rows: number,inverter,signal name,block,signal,visible,trigger
///   &lt;#BankInfo&gt;        (trace back only) 37 values
///   &lt;#WaveDisp&gt;        number of data,time per grid
///   &lt;#WaveDispChannel&gt; Y bias, X bias, amplitude, scale rows (label + 8 values), then the channel row
///   &lt;#WaveDispData&gt;    one row per sample: ch1..ch8,chd (raw ints)
///   &lt;#Comment&gt;         the file comment (rest of the file)
/// </summary>
public partial class RealTimeTraceFileParser
{
    private const string ChannelInfomationAnalogTagRTX = "ChannelInfoAnalog";
    private const string ChannelInfomationDigitalTagRTX = "ChannelInfoDigital";

    /// <summary>
    /// Invariant culture keeps the decimal point as '.', so a number never adds a comma inside a
    /// comma-separated row.
    /// </summary>
    private static string Inv(double v) { return v.ToString(CultureInfo.InvariantCulture); }
    /// <summary>
    /// Commas and line breaks become spaces so that free text cannot split a row or end a section
    /// early; null becomes "".
    /// </summary>
    private static string Clean(string s) { return (s ?? "").Replace(",", " ").Replace("\r", " ").Replace("\n", " "); }

    private string[] EmptyBankInfo()
    {
        // ReadRTX starts from these 37 empty fields, so its caller always gets 37 entries even
        // without a bank section.
        string[] b = new string[37];
        for (int i = 0; i < b.Length; i++)
        {
            b[i] = "";
        }
        return b;
    }

    /// <summary>
    /// Maps a display column to a graph-position channel index: analog columns come first, and
    /// digital ones start at index 8. With 3 analog and 2 digital channels, columns 0-2 map to 0-2,
    /// columns 3-4 to 8-9, and columns 5-7 to -1.
    /// </summary>
    private int ViewIndexOfRow(int i, int analogNum, int digitalNum)
    {
        if (i < analogNum)
        {
            return i;
        }
        if (i < analogNum + digitalNum)
        {
            return i - analogNum + 8;
        }
        return -1;
    }

    /// <summary>
    /// RT2/HT2/TB2 を書く。書いたバイト数を返す(失敗時 0)。
    /// startPos..endPos のサンプル(endPos &lt;= startPos の時は全サンプル)。
    /// </summary>
    private int WriteRTX(string path, int startPos, int endPos, string[] data, int count, int size,
                         int autosave, string starttime, string triggertime, string fileinfo)
    {
        filePath = path;
        RTM_WAVEINF w = rtmWave.m_stRtmWaveInf;
        GRAPH_POSITIONINF pos = rtmWave.getGraphPosInf();
        int total = (int)traceData.Count;
        int from = Math.Max(0, startPos);
        // When endPos is not above startPos the range runs to the end of the buffer; otherwise
        // endPos is clamped to the sample count. For example, startPos 100, endPos 50 and 1000
        // samples give 100..1000.
        int to = (endPos > startPos) ? Math.Min(endPos, total) : total;
        // A start past the data (startPos 2000 with 1000 samples) gives from = to = 1000, so no
        // data rows are written and the written count is 0.
        if (from > to)
        {
            from = to;
        }

        var c = new List<string>();
        c.Add(string.Join(",", new string[] { Identifier, Clean(starttime), Clean(triggertime) }));

        c.Add(ToTag(BaseInfomationTag));
        c.Add(string.Join(",", new string[] {
            Clean(w.INVModel), Inv(w.nSamplingTime), w.nSamplingIndex.ToString(), Inv(w.nHighSamplingTime),
            w.nHighSamplingIndex.ToString(), w.nNumOfPreTrig.ToString(), w.byTrgCondition.ToString(),
            (autosave != 0 ? autosave : w.bySaveKind).ToString() }));
        c.Add("");

        c.Add(ToTag(ChannelInfomationTag));
        c.Add(w.nNumOfAnalogCh + "," + w.nNumOfDigitalCh);
        c.Add("");

        c.Add(ToTag(ChannelInfomationAnalogTagRTX));
        // All 8 analog and 16 digital rows are written whatever the channel counts say.
        for (int i = 0; i < 8; i++)
        {
            ANALOG_WAVEINF a = w.astAnalogCh[i];
            c.Add(string.Join(",", new string[] {
                (i + 1).ToString(), a.nInvNo.ToString(), Clean(a.szWaveName), a.byItem.ToString(), a.bDispFlg.ToString(),
                a.byFunc.ToString(), Inv(a.fLpf), a.bTrgFlg.ToString(), Inv(a.fTrgValue), a.byTrgEdge.ToString(),
                a.isHighSampling.ToString() }));
        }
        c.Add("");

        c.Add(ToTag(ChannelInfomationDigitalTagRTX));
        for (int i = 0; i < 16; i++)
        {
            DIGITAL_WAVEINF d = w.astDigitalCh[i];
            c.Add(string.Join(",", new string[] {
                (i + 1).ToString(), d.nInvNo.ToString(), Clean(d.szWaveName), d.byBlock.ToString(), d.byItem.ToString(),
                d.bDispFlg.ToString(), d.bTrgFlg.ToString() }));
        }
        c.Add("");

        // The bank section is written only for the trace-back identifier. A given data array is
        // written with its own length, not cut or padded to 37.
        if (IdentifierTBX == Identifier)
        {
            c.Add(ToTag(BankInfomationTag));
            string[] bank = data ?? EmptyBankInfo();
            var vals = new List<string>();
            for (int i = 0; i < bank.Length; i++)
            {
                vals.Add(Clean(bank[i]));
            }
            c.Add(string.Join(",", vals.ToArray()));
            c.Add("");
        }

        c.Add(ToTag(WaveDispInfomationTag));
        // The number written here is to - from, the count of data rows that follow.
        c.Add((to - from) + "," + pos.byGraphTime);
        c.Add("");

        c.Add(ToTag(WaveDispInfomationChannelTag));
        int an = w.nNumOfAnalogCh, dn = w.nNumOfDigitalCh;
        string[] labels = { "Y", "X", "Amplitude", "Scale" };
        // Four rows each hold a label and 8 values. Columns with no channel are written as 0.
        for (int row = 0; row < 4; row++)
        {
            var r = new List<string>();
            r.Add(labels[row]);
            for (int i = 0; i < 8; i++)
            {
                int ch = ViewIndexOfRow(i, an, dn);
                if (ch < 0) { r.Add("0"); continue; }
                switch (row)
                {
                    case 0: r.Add(pos.nChYBias[ch].ToString()); break;
                    case 1: r.Add(pos.nChXBias[ch].ToString()); break;
                    case 2: r.Add(Inv(pos.nChZoom[ch])); break;
                    default: r.Add(pos.fChScale[ch].ToString()); break;
                }
            }
            c.Add(string.Join(",", r.ToArray()));
        }
        c.Add("Channel,1,2,3,4,5,6,7,8");
        c.Add("");

        c.Add(ToTag(WaveDispInfomationDataTag));
        for (int i = from; i < to; i++)
        {
            c.Add(string.Join(",", new string[] {
                traceData.get_Ch1Data(i).ToString(), traceData.get_Ch2Data(i).ToString(),
                traceData.get_Ch3Data(i).ToString(), traceData.get_Ch4Data(i).ToString(),
                traceData.get_Ch5Data(i).ToString(), traceData.get_Ch6Data(i).ToString(),
                traceData.get_Ch7Data(i).ToString(), traceData.get_Ch8Data(i).ToString(),
                traceData.get_ChdData(i).ToString() }));
        }
        c.Add("");

        c.Add(ToTag(FileInfoTag));
        // The comment must come last, because the reader takes every line after this tag.
        c.Add(fileinfo ?? "");

        try
        {
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // Lines are joined with CRLF and one more CRLF ends the file. The return value is the
            // encoded byte count; any exception, from the encoding or from the write, gives 0.
            string text = string.Join("\r\n", c.ToArray()) + "\r\n";
            byte[] bytes = enc.GetBytes(text);
            File.WriteAllBytes(path, bytes);
            return bytes.Length;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>
    /// Collects the lines after a tag up to the first empty line or the end of the file.
    /// </summary>
    private static string[] Section(string[] lines, int tagIndex)
    {
        var r = new List<string>();
        for (int i = tagIndex + 1; i < lines.Length; i++)
        {
            if (lines[i].Length == 0)
            {
                break;
            }
            r.Add(lines[i]);
        }
        return r.ToArray();
    }

    /// <summary>
    /// RT2/HT2/TB2 (RT1/HT1/TB1/RTM/HIM) を読む。トレースバックのバンク情報(37 項目)を返す。
    /// offset は旧形式のヘッダ長(この形式では使わない)。
    /// </summary>
    private string[] ReadRTX(string path, TraceMode mode, int offset)
    {
        filePath = path;
        string[] bankinfo = EmptyBankInfo();
        // An exception from reading the file is not caught here and passes to the caller.
        string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
        if (lines.Length == 0)
        {
            throw new ArgumentException(ReadErrorMsg);
        }
        string[] head = lines[0].Split(',');
        // The first field must equal the parser's current Identifier. Missing time fields fall
        // back to defaulttime.
        if (head[0] != Identifier)
        {
            throw new ArgumentException(ReadErrorMsg);
        }
        RTM_WAVEINF w = rtmWave.m_stRtmWaveInf;
        w.Starttime = head.Length > 1 ? head[1] : defaulttime;
        w.Triggertime = head.Length > 2 ? head[2] : defaulttime;

        int t = SearchTag(BaseInfomationTag, lines);
        if (t <= 0)
        {
            throw new ArgumentException(ReadErrorMsg);
        }
        ReadBaseInfo(lines[t + 1]);

        t = SearchTag(ChannelInfomationTag, lines);
        if (t <= 0)
        {
            throw new ArgumentException(ReadErrorMsg);
        }
        ReadChannelInfo(lines[t + 1]);

        t = SearchTag(ChannelInfomationAnalogTagRTX, lines);
        if (t > 0)
        {
            ReadAnnalogChannelInfo(Section(lines, t));
        }
        t = SearchTag(ChannelInfomationDigitalTagRTX, lines);
        if (t > 0)
        {
            ReadDigitalChannelInfo(Section(lines, t));
        }
        // 単位・データ形式・変換式は機種の信号源情報から
        rtmWave.RefreshSourceData();

        // Bank values are taken only in TBM mode. Values beyond 37 are ignored, and missing ones
        // stay "".
        if (mode == TraceMode.TBM)
        {
            t = SearchTag(BankInfomationTag, lines);
            if (t > 0)
            {
                string[] v = lines[t + 1].Split(',');
                for (int i = 0; i < bankinfo.Length && i < v.Length; i++)
                {
                    bankinfo[i] = v[i];
                }
            }
        }

        t = SearchTag(WaveDispInfomationTag, lines);
        if (t <= 0)
        {
            throw new ArgumentException(ReadErrorMsg);
        }
        ReadWaveDisp(lines[t + 1]);

        t = SearchTag(WaveDispInfomationChannelTag, lines);
        if (t > 0)
        {
            ReadWaveDispChannel(Section(lines, t));
        }

        int count = (int)traceData.Count;
        // The channel buffer gets four times the sample count, and at least 4. Count is then set
        // back to the value read before the call. For 500 samples: 2000 for channels, and 500 each
        // for digital and glitch.
        traceData.CreateChannelBuffer(Math.Max(count, 1) << 2);
        traceData.Count = (uint)count;
        traceDigitalData.CreateBuffer(Math.Max(count, 1));
        traceDigitalGritch.CreateBuffer(Math.Max(count, 1));

        t = SearchTag(WaveDispInfomationDataTag, lines);
        if (t > 0)
        {
            // Reading stops after count rows, at the end of the file, or at a row with fewer than
            // 9 fields. int.Parse throws on a field that is not a number. Rows that are not read
            // leave the buffer as it was.
            for (int i = 0; i < count && t + 1 + i < lines.Length; i++)
            {
                string[] v = lines[t + 1 + i].Split(',');
                if (v.Length < 9)
                {
                    break;
                }
                traceData.set_Ch1Data(i, int.Parse(v[0]));
                traceData.set_Ch2Data(i, int.Parse(v[1]));
                traceData.set_Ch3Data(i, int.Parse(v[2]));
                traceData.set_Ch4Data(i, int.Parse(v[3]));
                traceData.set_Ch5Data(i, int.Parse(v[4]));
                traceData.set_Ch6Data(i, int.Parse(v[5]));
                traceData.set_Ch7Data(i, int.Parse(v[6]));
                traceData.set_Ch8Data(i, int.Parse(v[7]));
                traceData.set_ChdData(i, int.Parse(v[8]));
            }
        }

        t = SearchTag(FileInfoTag, lines);
        var comment = new List<string>();
        if (t > 0)
        {
            for (int i = t + 1; i < lines.Length; i++)
            {
                comment.Add(lines[i]);
            }
            // Trailing empty lines are dropped and the rest are joined with CRLF. A file with no
            // comment tag gives an empty comment.
            while (comment.Count > 0 && comment[comment.Count - 1].Length == 0)
            {
                comment.RemoveAt(comment.Count - 1);
            }
        }
        w.Fileinfo = string.Join("\r\n", comment.ToArray());
        return bankinfo;
    }

    /// <summary>トレースバックの CSV ヘッダ: 開始時刻・トリガ発生時刻(アラーム発生時刻)は波形情報のもの</summary>
    private string CreateHeaderTB()
    {
        RTM_WAVEINF w = rtmWave.m_stRtmWaveInf;
        // An empty start time becomes nottime and an empty trigger time becomes defaulttime.
        return CreateHeader(string.IsNullOrEmpty(w.Starttime) ? nottime : w.Starttime,
                            string.IsNullOrEmpty(w.Triggertime) ? defaulttime : w.Triggertime);
    }

    private string ECreateHeaderTB()
    {
        RTM_WAVEINF w = rtmWave.m_stRtmWaveInf;
        // Uses the same fallbacks as CreateHeaderTB for the ECreateHeader variant.
        return ECreateHeader(string.IsNullOrEmpty(w.Starttime) ? nottime : w.Starttime,
                             string.IsNullOrEmpty(w.Triggertime) ? defaulttime : w.Triggertime);
    }
}
