/*
 * Wraps native trace records in managed classes and splits digital trace words into per-channel
 * byte buffers. Each record wrapper gets its memory from Module1.New in its constructor.
 * WrapTraceCommand joins its command record to a new LTRS record and a new bank-read-info record
 * by writing their addresses into it. WrapTraceData reads and writes int32 samples through the
 * record's per-channel buffer pointers. The two digital classes each hold 16 byte buffers, one for
 * each bit of a Chd word. CreateBuffer must run before SetData, which does nothing while no
 * buffers are held, and DeleteBuffer, Dispose or the finalizer gives the buffers back.
 */
using LoaderDoc;
using System;

/// <summary>
/// トレースデータ(tagTRC_DATA)の生成と、各チャンネルのサンプル値(int32)の参照・設定
/// </summary>
public partial class WrapTraceData
{
    /// <summary>
    /// Sets data, which every accessor below dereferences with no null check, so a WrapTraceData
    /// must be built through this constructor before any channel is read or written.
    /// </summary>
    public WrapTraceData()
    {
        unsafe
        {
            data = (tagTRC_DATA*)Module1.New(sizeof(tagTRC_DATA));
        }
    }

    public WrapTraceData(TraceMode mode) : this()
    {
    }

    /// <summary>
    /// Reads sample i as the int32 at byte offset 4*i, so i = 3 reads bytes 12 to 15. A null buffer
    /// or a negative index gives 0, but only the lower bound is checked, so callers must keep i
    /// below the channel's sample count.
    /// </summary>
    unsafe private static int Get(byte* buf, int i)
    {
        return (buf == null || i < 0) ? 0 : ((int*)buf)[i];
    }
    /// <summary>
    /// The same bounds rule as Get applies: a null buffer or a negative index drops the write
    /// silently, and any i at or beyond the buffer's end is not caught here.
    /// </summary>
    unsafe private static void Set(byte* buf, int i, int value)
    {
        if (buf != null && i >= 0)
        {
            ((int*)buf)[i] = value;
        }
    }

    /// <summary>
    /// Ch1 to Ch8 and Chd each go through their own pointer field of the record, so a channel whose
    /// pointer is null reads as 0 at every index.
    /// </summary>
    unsafe public int get_Ch1Data(int i) { return Get(data->Ch1, i); }
    unsafe public int get_Ch2Data(int i) { return Get(data->Ch2, i); }
    unsafe public int get_Ch3Data(int i) { return Get(data->Ch3, i); }
    unsafe public int get_Ch4Data(int i) { return Get(data->Ch4, i); }
    unsafe public int get_Ch5Data(int i) { return Get(data->Ch5, i); }
    unsafe public int get_Ch6Data(int i) { return Get(data->Ch6, i); }
    unsafe public int get_Ch7Data(int i) { return Get(data->Ch7, i); }
    unsafe public int get_Ch8Data(int i) { return Get(data->Ch8, i); }
    unsafe public int get_ChdData(int i) { return Get(data->Chd, i); }
    unsafe public void set_Ch1Data(int i, int value) { Set(data->Ch1, i, value); }
    unsafe public void set_Ch2Data(int i, int value) { Set(data->Ch2, i, value); }
    unsafe public void set_Ch3Data(int i, int value) { Set(data->Ch3, i, value); }
    unsafe public void set_Ch4Data(int i, int value) { Set(data->Ch4, i, value); }
    unsafe public void set_Ch5Data(int i, int value) { Set(data->Ch5, i, value); }
    unsafe public void set_Ch6Data(int i, int value) { Set(data->Ch6, i, value); }
    unsafe public void set_Ch7Data(int i, int value) { Set(data->Ch7, i, value); }
    unsafe public void set_Ch8Data(int i, int value) { Set(data->Ch8, i, value); }
    unsafe public void set_ChdData(int i, int value) { Set(data->Chd, i, value); }
    /// <summary>
    /// The *_View pointers are separate fields from the data pointers above, and this class offers
    /// only reads for them.
    /// </summary>
    unsafe public int get_Ch1ViewData(int i) { return Get(data->Ch1_View, i); }
    unsafe public int get_Ch2ViewData(int i) { return Get(data->Ch2_View, i); }
    unsafe public int get_Ch3ViewData(int i) { return Get(data->Ch3_View, i); }
    unsafe public int get_Ch4ViewData(int i) { return Get(data->Ch4_View, i); }
    unsafe public int get_Ch5ViewData(int i) { return Get(data->Ch5_View, i); }
    unsafe public int get_Ch6ViewData(int i) { return Get(data->Ch6_View, i); }
    unsafe public int get_Ch7ViewData(int i) { return Get(data->Ch7_View, i); }
    unsafe public int get_Ch8ViewData(int i) { return Get(data->Ch8_View, i); }
    unsafe public int get_ChdViewData(int i) { return Get(data->Chd_View, i); }
}

/// <summary>
/// ディジタルデータ(Chd の各ビット)を ch 毎の 1 バイト/サンプル のバッファに分けたもの
/// </summary>
public unsafe class WrapTraceDigitalDataArea : IDisposable
{
    /// <summary>
    /// Channel index c (0 to 15) matches bit c of each Chd word. ch holds the data buffers and view
    /// the visible buffers, stored as addresses in parallel arrays where 0 means no buffer is held.
    /// </summary>
    public const int CH_MAX = 16;
    private readonly int[] ch = new int[CH_MAX];
    private readonly int[] view = new int[CH_MAX];
    /// <summary>
    /// Byte length shared by all 32 buffers, one byte per sample. It is 0 while none are held, and
    /// SetData and get use it as their bound.
    /// </summary>
    private int size;

    public void CreateBuffer(int count)
    {
        // Releasing first lets CreateBuffer be called again to resize without keeping the old
        // buffers.
        DeleteBuffer();
        // A count of zero or below still yields one-byte buffers: count 0 gives size 1, so size is
        // never 0 after this method.
        size = Math.Max(count, 1);
        for (int i = 0; i < CH_MAX; i++)
        {
            ch[i] = Module1.dxy((uint)size);
            view[i] = Module1.dxy((uint)size);
        }
    }

    public void DeleteBuffer()
    {
        // Each nonzero address is handed to Module1.dwi and its slot is set to 0, so a second
        // call, for example from Dispose and then DeleteBuffer, passes nothing twice.
        for (int i = 0; i < CH_MAX; i++)
        {
            if (ch[i] != 0) { Module1.dwi((uint)ch[i]); ch[i] = 0; }
            if (view[i] != 0) { Module1.dwi((uint)view[i]); view[i] = 0; }
        }
        size = 0;
    }

    /// <summary>Chd (int32/sample, bit n = D-ch n+1) を ch 毎に分ける</summary>
    public void SetData(int chdAddress, int count)
    {
        // Size 0 means CreateBuffer has not run, or DeleteBuffer has run since.
        if (chdAddress == 0 || size == 0)
        {
            return;
        }
        // The address must point to at least n readable int32 words.
        int* chd = (int*)chdAddress;
        // Clamps to the buffer length: count 1000 with size 800 fills 800 samples, and a negative
        // count fills none. Bytes past n keep their old contents.
        int n = Math.Min(count, size);
        for (int c = 0; c < CH_MAX; c++)
        {
            byte* d = (byte*)ch[c];
            if (d == null)
            {
                continue;
            }
            for (int i = 0; i < n; i++)
            {
                // Stores 0 or 1. For a word 0x5 (binary 101), channels 0 and 2 get 1 and channel 1
                // gets 0; channel c is exposed as Ch(c+1)Reference.
                d[i] = (byte)((chd[i] >> c) & 1);
            }
        }
    }

    public void MakeVisibleBuffer()
    {
        for (int c = 0; c < CH_MAX; c++)
        {
            // No check that buffers exist is made here, so after DeleteBuffer each call passes
            // zero addresses and size 0.
            Module1.dto(view[c], (uint)size, ch[c], (uint)size);
        }
    }

    /// <summary>
    /// The index is 0-based, so index 0 is the buffer behind Ch1ViewReference.
    /// </summary>
    public int GetVisibleChannelReference(int i)
    {
        if (i < 0 || i >= CH_MAX)
        {
            // An out-of-range index throws, unlike the bit getters, which return 0.
            throw new ArgumentException();
        }
        return view[i];
    }

    /// <summary>
    /// Checks both bounds, unlike WrapTraceData.Get: a channel with no buffer, or an index outside
    /// 0 to size-1, gives 0.
    /// </summary>
    private byte get(int[] a, int c, int i) { return (a[c] == 0 || i < 0 || i >= size) ? (byte)0 : ((byte*)a[c])[i]; }

    /// <summary>
    /// Number n in each name maps to array index n-1. The value is 0 when no buffer is held.
    /// </summary>
    public int Ch1Reference { get { return ch[0]; } }
    public int Ch2Reference { get { return ch[1]; } }
    public int Ch3Reference { get { return ch[2]; } }
    public int Ch4Reference { get { return ch[3]; } }
    public int Ch5Reference { get { return ch[4]; } }
    public int Ch6Reference { get { return ch[5]; } }
    public int Ch7Reference { get { return ch[6]; } }
    public int Ch8Reference { get { return ch[7]; } }
    public int Ch9Reference { get { return ch[8]; } }
    public int Ch10Reference { get { return ch[9]; } }
    public int Ch11Reference { get { return ch[10]; } }
    public int Ch12Reference { get { return ch[11]; } }
    public int Ch13Reference { get { return ch[12]; } }
    public int Ch14Reference { get { return ch[13]; } }
    public int Ch15Reference { get { return ch[14]; } }
    public int Ch16Reference { get { return ch[15]; } }
    public int Ch1ViewReference { get { return view[0]; } }
    public int Ch2ViewReference { get { return view[1]; } }
    public int Ch3ViewReference { get { return view[2]; } }
    public int Ch4ViewReference { get { return view[3]; } }
    public int Ch5ViewReference { get { return view[4]; } }
    public int Ch6ViewReference { get { return view[5]; } }
    public int Ch7ViewReference { get { return view[6]; } }
    public int Ch8ViewReference { get { return view[7]; } }
    public int Ch9ViewReference { get { return view[8]; } }
    public int Ch10ViewReference { get { return view[9]; } }
    public int Ch11ViewReference { get { return view[10]; } }
    public int Ch12ViewReference { get { return view[11]; } }
    public int Ch13ViewReference { get { return view[12]; } }
    public int Ch14ViewReference { get { return view[13]; } }
    public int Ch15ViewReference { get { return view[14]; } }
    public int Ch16ViewReference { get { return view[15]; } }
    /// <summary>
    /// Each getter reads one byte per sample from the visible buffer of channel n, index n-1, under
    /// the bounds rule of get.
    /// </summary>
    public byte get_Ch1ViewBitData(int i) { return get(view, 0, i); }
    public byte get_Ch2ViewBitData(int i) { return get(view, 1, i); }
    public byte get_Ch3ViewBitData(int i) { return get(view, 2, i); }
    public byte get_Ch4ViewBitData(int i) { return get(view, 3, i); }
    public byte get_Ch5ViewBitData(int i) { return get(view, 4, i); }
    public byte get_Ch6ViewBitData(int i) { return get(view, 5, i); }
    public byte get_Ch7ViewBitData(int i) { return get(view, 6, i); }
    public byte get_Ch8ViewBitData(int i) { return get(view, 7, i); }
    public byte get_Ch9ViewBitData(int i) { return get(view, 8, i); }
    public byte get_Ch10ViewBitData(int i) { return get(view, 9, i); }
    public byte get_Ch11ViewBitData(int i) { return get(view, 10, i); }
    public byte get_Ch12ViewBitData(int i) { return get(view, 11, i); }
    public byte get_Ch13ViewBitData(int i) { return get(view, 12, i); }
    public byte get_Ch14ViewBitData(int i) { return get(view, 13, i); }
    public byte get_Ch15ViewBitData(int i) { return get(view, 14, i); }
    public byte get_Ch16ViewBitData(int i) { return get(view, 15, i); }

    public void Dispose()
    {
        // Suppressing finalization after freeing keeps the finalizer from running DeleteBuffer a
        // second time.
        DeleteBuffer();
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Frees the buffers if Dispose was never called.
    /// </summary>
    ~WrapTraceDigitalDataArea() { DeleteBuffer(); }
}

/// <summary>
/// ディジタル ch のグリッチ(1 サンプルだけの変化)の印。1 バイト/サンプル。
/// </summary>
public unsafe class WrapTraceDigitalGritchArea : IDisposable
{
    public const int CH_MAX = 16;
    /// <summary>
    /// Holds one marker buffer per channel and no visible buffers, with 0 meaning none is held.
    /// </summary>
    private readonly int[] ch = new int[CH_MAX];
    private int size;

    public void CreateBuffer(int count)
    {
        // Works as in WrapTraceDigitalDataArea: old buffers go first, and size is at least 1.
        DeleteBuffer();
        size = Math.Max(count, 1);
        for (int i = 0; i < CH_MAX; i++)
        {
            ch[i] = Module1.dxy((uint)size);
        }
    }

    public void DeleteBuffer()
    {
        for (int i = 0; i < CH_MAX; i++)
        {
            // Zeroing each slot after Module1.dwi makes repeated calls harmless.
            if (ch[i] != 0) { Module1.dwi((uint)ch[i]); ch[i] = 0; }
        }
        size = 0;
    }

    /// <summary>前後のサンプルと異なる 1 サンプルだけの変化に印を付ける</summary>
    public void SetData(int chdAddress, int count)
    {
        // Does nothing before CreateBuffer or after DeleteBuffer.
        if (chdAddress == 0 || size == 0)
        {
            return;
        }
        int* chd = (int*)chdAddress;
        // Only the first min(count, size) samples are examined and written.
        int n = Math.Min(count, size);
        for (int c = 0; c < CH_MAX; c++)
        {
            byte* g = (byte*)ch[c];
            if (g == null)
            {
                continue;
            }
            for (int i = 0; i < n; i++)
            {
                int b = (chd[i] >> c) & 1;
                // A sample is marked only when it differs from both neighbours. Bits 0,1,0 mark
                // the middle sample, while 0,1,1 mark nothing. The first and last of the n samples
                // are never marked, and with n of 1 or 2 no sample is.
                bool glitch = i > 0 && i + 1 < n && b != ((chd[i - 1] >> c) & 1) && b != ((chd[i + 1] >> c) & 1);
                // Writes 0 for unmarked samples too, so marks from an earlier call within the
                // first n bytes are cleared.
                g[i] = (byte)(glitch ? 1 : 0);
            }
        }
    }

    /// <summary>
    /// Number n in each name maps to index n-1. The value is 0 when no buffer is held.
    /// </summary>
    public int Ch1Reference { get { return ch[0]; } }
    public int Ch2Reference { get { return ch[1]; } }
    public int Ch3Reference { get { return ch[2]; } }
    public int Ch4Reference { get { return ch[3]; } }
    public int Ch5Reference { get { return ch[4]; } }
    public int Ch6Reference { get { return ch[5]; } }
    public int Ch7Reference { get { return ch[6]; } }
    public int Ch8Reference { get { return ch[7]; } }
    public int Ch9Reference { get { return ch[8]; } }
    public int Ch10Reference { get { return ch[9]; } }
    public int Ch11Reference { get { return ch[10]; } }
    public int Ch12Reference { get { return ch[11]; } }
    public int Ch13Reference { get { return ch[12]; } }
    public int Ch14Reference { get { return ch[13]; } }
    public int Ch15Reference { get { return ch[14]; } }
    public int Ch16Reference { get { return ch[15]; } }

    public void Dispose()
    {
        DeleteBuffer();
        GC.SuppressFinalize(this);
    }
    ~WrapTraceDigitalGritchArea() { DeleteBuffer(); }
}

public partial class WrapLTRS
{
    public WrapLTRS()
    {
        // The LTRS record gets its memory from Module1.New, like the other wrappers.
        unsafe { data = (LTRSMEMTBL*)Module1.New(sizeof(LTRSMEMTBL)); }
    }
}

public partial class WrapTraceBackBankReadInfo
{
    public WrapTraceBackBankReadInfo()
    {
        unsafe { data = (stTRACE_BACK_BANK_READ_INFO*)Module1.New(sizeof(stTRACE_BACK_BANK_READ_INFO)); }
    }
}

public partial class WrapTraceCommand
{
    /// <summary>
    /// The two sub-wrappers are created before their addresses are written and are held in fields
    /// of this object, since the command record keeps only their raw addresses.
    /// </summary>
    public WrapTraceCommand()
    {
        unsafe
        {
            data = (stTRACECOMMANDPRM*)Module1.New(sizeof(stTRACECOMMANDPRM));
            ltrs = new WrapLTRS();
            traceBackBankReadInfo = new WrapTraceBackBankReadInfo();
            // +244: LTRS table, +248: trace-back bank read info (addresses below 2 GB)
            *(int*)(((byte*)data) + 244) = unchecked((int)ltrs.GetReference());
            *(int*)(((byte*)data) + 248) = unchecked((int)traceBackBankReadInfo.GetReference());
        }
    }

    public WrapTraceCommand(TraceMode mode, string invName) : this()
    {
        // HIM maps to Histrical, TBM to TraceBack, and every other mode, including any added
        // later, to RealTime.
        switch (mode)
        {
            case TraceMode.HIM: TraceType = Trace.Histrical; break;
            case TraceMode.TBM: TraceType = Trace.TraceBack; break;
            default: TraceType = Trace.RealTime; break;
        }
    }

    /// <summary>アプリケーションのディレクトリ(ネイティブ側のファイル出力先)</summary>
    unsafe public string ApplicationDirectoryPath
    {
        get
        {
            // Reads up to the first 0 byte, so text containing a NUL character comes back cut
            // short.
            return pathApplicationDirectory == null ? "" : new string(pathApplicationDirectory);
        }
        set
        {
            // The previous buffer is freed before a new one is allocated, so each set replaces the
            // stored text.
            if (pathApplicationDirectory != null)
            {
                Module1.delete(pathApplicationDirectory, 1);
                pathApplicationDirectory = null;
            }
            // A null value is stored as empty text, so setting null and then reading gives "".
            byte[] b = System.Text.Encoding.Default.GetBytes(value ?? "");
            // One byte is added for the terminator: "abc" gives 3 bytes and a 4-byte buffer.
            SByte* p = (SByte*)Module1.New(b.Length + 1);
            for (int i = 0; i < b.Length; i++)
            {
                p[i] = (SByte)b[i];
            }
            p[b.Length] = 0;
            pathApplicationDirectory = p;
        }
    }
}
