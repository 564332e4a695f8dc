/*
 * Gives managed access to three native structures through raw pointers. Each member is read or
 * written at a fixed byte offset rather than through declared fields. WrapTraceCommand holds the
 * command block passed to the native trace functions and exposes the LTRS and trace-back-bank
 * wrappers it references. Its GetLTRSReference reads a pointer stored inside the block itself.
 * Indexed members add the index to a base offset without any bounds check, so callers must keep
 * the index inside the native array. On Dispose, each wrapper frees its native memory through
 * Module1.delete and nulls its pointer, so a second Dispose does nothing.
 */
using LoaderDoc;
using System;

/// <summary>
/// 構造体 LTRSMEMTBL のC#用Wrapは以下の通り、各メンバの必要なものをGet・Setが定義されています。
/// 他のメンバが必要な場合は開発時にGet・Set実装するようにしてください。
/// </summary>                                   
public partial class WrapLTRS : IDisposable
{
    /// <summary>
    /// Returns the raw pointer, which becomes null after Dispose.
    /// </summary>
    unsafe public LoaderDoc.LTRSMEMTBL* GetReference()
    {
        return data;
    }
    unsafe private LoaderDoc.LTRSMEMTBL* data;

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Copies the pointer to a local and frees it only when it is non-null, then clears the field.
    /// Calling Dispose twice therefore frees the memory once.
    /// </summary>
    private void dispose()
    {
        
        unsafe
        {
            LTRSMEMTBL* pData = data;
            if(pData != null)
            {
                Module1.delete(pData);
            }

            data = null;
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            //managedリソースを解放する処理をここに記述する。
            dispose();
        }
        else
        {
            //unmanagedリソースを解放する処理をここに記述する。
            dispose();
        }
    }
}
/// <summary>
/// 構造体 stTRACE_BACK_BANK_READ_INFO のC#用Wrapは以下の通り、各メンバの必要なものをGet・Setが定義されています。
/// 他のメンバが必要な場合は開発時にGet・Set実装するようにしてください。
/// </summary>                                   
public partial class WrapTraceBackBankReadInfo : IDisposable
{
    unsafe public LoaderDoc.stTRACE_BACK_BANK_READ_INFO* GetReference()
    {
        return data;
    }
    unsafe private LoaderDoc.stTRACE_BACK_BANK_READ_INFO* data;

    /// <summary>
    /// Write-only 16-bit value at byte 0.
    /// </summary>
    unsafe public short BankNo
    {
        set { *(System.Int16*)(this.data) = value; }
    }
    /// <summary>
    /// FuncKind_BankNo and FuncNo_BankNo are single bytes at offsets 2 and 3, right after the
    /// 16-bit BankNo.
    /// </summary>
    unsafe public byte FuncKind_BankNo
    {
        set { *(byte*)(((byte*)this.data)+2) = value; }
    }
    unsafe public byte FuncNo_BankNo
    {
        set { *(byte*)(((byte*)this.data)+3) = value; }
    }
    /// <summary>
    /// 32-bit count at byte 4, the first offset after the two bytes above.
    /// </summary>
    unsafe public int MaxItem
    {
        get { return *(int*)(((byte*)this.data) + 4); }
        set { *(int*)(((byte*)this.data) + 4) = value; }
    }
    /// <summary>
    /// FuncKind_Items starts at byte 8, and index i reads byte 8+i; for example, i=10 reads byte
    /// 18.
    /// </summary>
    unsafe public byte get_FuncKind_Items(int i)
    {
        return *((byte*)this.data+8+i);
    }
    unsafe public void set_FuncKind_Items(int i, byte value)
    {
        *((byte*)this.data+8+i) = value;
    }
    /// <summary>
    /// FuncNo_Items starts at byte 263, so FuncKind_Items index 255 would already reach its first
    /// byte.
    /// </summary>
    unsafe public byte get_FuncNo_Items(int i)
    {
        return *((byte*)this.data+263+i);
    }
    unsafe public void set_FuncNo_Items(int i, byte value)
    {
        *((byte*)this.data+263+i) = value;
    }
    /// <summary>
    /// Widens the byte to Int16 and stores it at 518+2i; i=3 writes bytes 524 and 525. There is no
    /// matching getter.
    /// </summary>
    unsafe public void set_DataFormatNo_Items(int i, byte value)
    {
        *(System.Int16*)(((byte*)this.data)+518+i*2) = value;
    }
    unsafe public byte get_Bank_Items(int i)
    {
        return *((byte*)this.data+3072+i);
    }
    unsafe public void set_Bank_Items(int i, byte value)
    {
        *((byte*)this.data+3072+i) = value;
    }
    /// <summary>
    /// Reads an 8-byte double at 1028+8i; for example, i=2 reads bytes 1044 to 1051.
    /// </summary>
    unsafe public double get_RecData(int i)
    {
        return *(System.Double*)(((byte*)this.data)+1028+i*8);
    }
    /// <summary>
    /// Read-only 32-bit value at byte 3068, four bytes before Bank_Items begins at 3072.
    /// </summary>
    unsafe public int K82Setting
    {
        get
        {
            return *(int*)(((byte*)this.data)+3068);
        }
    }
    /// <summary>
    /// AddInfoData bytes start at 3327, 255 bytes after Bank_Items' base.
    /// </summary>
    unsafe public byte get_AddInfoData(int i)
    {
        return *((byte*)this.data+3327+i);
    }
    /// <summary>
    /// IndexerName exposes this indexer as FileExistInfoData to other .NET languages. In C# it is
    /// used as wrapper[i] and reads byte 3582+i; it has no setter.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("FileExistInfoData")]
    unsafe public byte this[int i]
    {
        get
        {
            return *((byte*)this.data+3582+i);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Same release pattern as WrapLTRS: free once, then null the field.
    /// </summary>
    private void dispose()
    {
        
        unsafe
        {
            stTRACE_BACK_BANK_READ_INFO* pData = data;
            if(pData != null)
            {
                Module1.delete(pData);
            }

            data = null;
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            //managedリソースを解放する処理をここに記述する。
            dispose();
        }
        else
        {
            //unmanagedリソースを解放する処理をここに記述する。
            dispose();
        }
    }
}
/// <summary>
/// 構造体 stTRACECOMMANDPRM のC#用Wrapは以下の通り、各メンバの必要なものをGet・Setが定義されています。
/// 他のメンバが必要な場合は開発時にGet・Set実装するようにしてください。
/// </summary>                                   
public partial class WrapTraceCommand : IDisposable
{
    private WrapLTRS ltrs; 
    private WrapTraceBackBankReadInfo traceBackBankReadInfo;       
    /// <summary>
    /// Public and assignable from outside. Every accessor below dereferences it directly, so it
    /// must point at a live block before any of them runs.
    /// </summary>
    unsafe public stTRACECOMMANDPRM* data;
    private unsafe SByte* pathApplicationDirectory;

    unsafe public LoaderDoc.stTRACECOMMANDPRM* GetReference()
    {
        return data;
    }
    /// <summary>
    /// Reads the 32-bit int stored at byte 244 of the command block and reinterprets it as an
    /// LTRSMEMTBL pointer. It does not use the ltrs wrapper's pointer.
    /// </summary>
    unsafe public LoaderDoc.LTRSMEMTBL* GetLTRSReference()
    {
        return (LoaderDoc.LTRSMEMTBL*)(*(int*)(((byte*)this.data)+244));
    }
    public class Type
    {
        public const int Stop = 0;
        public const int Write = 1;
        public const int On = 2;
        public const int Start = 3;
        public const int ForcedTermination = 4;
        public const int Read = 5;
        public const int TraceBackBankWrite = 6;
        public const int FileExistCheck = 7;
        public const int AddInfoRead = 8;
        public const int FileDelete = 9;
    }
    public class Trace
    {
        public const int Histrical = 0;
        public const int RealTime = 1;
        public const int TraceBack = 2;
        public const int ReHistrical = 3;
    }

    /// <summary>
    /// Write-only 32-bit value at byte 0.
    /// </summary>
    unsafe public int CommandType
    {
        set { *(System.Int32*)(this.data) = value; }
    }
    /// <summary>
    /// Uses int-pointer arithmetic, so index i addresses bytes 4+4i; i=0 is the int right after
    /// CommandType.
    /// </summary>
    unsafe public int get_CommunicationID(int i)
    {
        return *((int*)this.data+1+i);
    }
    unsafe public void set_CommunicationID(int i, int value)
    {
        *((int*)this.data+1+i) = value;
    }
    /// <summary>
    /// RS485No starts at int index 25, which is byte 100. CommunicationID indices up to 23
    /// therefore stay below it.
    /// </summary>
    unsafe public int get_RS485No(int i)
    {
        return *((int*)this.data+25+i);
    }
    unsafe public void set_RS485No(int i, int value)
    {
        *((int*)this.data+25+i) = value;
    }
    unsafe public int TargetInverterType
    {
        get { return *(System.Int32*)(((byte*)this.data)+196); }
    }
    /// <summary>
    /// Stored as Int32 and cast to or from uint, so -1 in memory reads as 4294967295 and large uint
    /// values round-trip unchanged.
    /// </summary>
    unsafe public uint MaxTraceBufferSize
    {
        get { return (uint)(*(System.Int32*)(((byte*)this.data)+200)); }
        set { *(System.Int32*)(((byte*)this.data)+200) = (System.Int32)value; }
    }
    unsafe public int HistricalTraceInverterIndex
    {
        get { return *(System.Int32*)(((byte*)this.data)+204); }
    }
    /// <summary>
    /// Shares byte 208 with HistNumOfMaxData below, so writing either changes both.
    /// </summary>
    unsafe public int HistricalTraceMaxSizePerCh
    {
        get { return *(System.Int32*)(((byte*)this.data)+208); }
    }
    unsafe public int NumberOfAnalog
    {
        get { return *(System.Int32*)(((byte*)this.data)+212); }
        set { *(System.Int32*)(((byte*)this.data)+212) = value; }
    }
    unsafe public int NumberOfDigital
    {
        get { return *(System.Int32*)(((byte*)this.data)+216); }
        set { *(System.Int32*)(((byte*)this.data)+216) = value; }
    }
    unsafe public int NumberOfRS485No
    {
        get { return *(System.Int32*)(((byte*)this.data)+220); }
        set { *(System.Int32*)(((byte*)this.data)+220) = value; }
    }
    unsafe public int RS485ReferenceIndex
    {
        get { return *(System.Int32*)(((byte*)this.data)+224); }
    }
    unsafe public int TraceType
    {
        get { return *(System.Int32*)(((byte*)this.data)+236); }
        set { *(System.Int32*)(((byte*)this.data)+236) = value; }
    }
    public WrapLTRS LTRS
    {
        get { return this.ltrs; }
    }
    public WrapTraceBackBankReadInfo TraceBackBankReadInfo
    {
        get { return this.traceBackBankReadInfo; }
    }
    /// <summary>
    /// Reads true only when the stored int is exactly 1; values such as 2 or -1 read as false. The
    /// setter writes 1 or 0.
    /// </summary>
    unsafe public bool IsAutoTrace
    {
        get { 
        
        byte a;
        if (*(System.Int32*)(((byte*)this.data)+254) == 1){a = 1; }
        else { a = 0; }
        return System.Convert.ToBoolean(a); }
        set { int b;

        if (value) { b = 1; }
        else { b = 0; }
       
        int a = b;

        
        *(System.Int32*)(((byte*)this.data)+254) = a; }
    }
    /// <summary>
    /// Same 1/0 encoding as IsAutoTrace, at byte 258.
    /// </summary>
    unsafe public bool IsBufferFull
    {
        get { 
        
        byte a;
        if (*(System.Int32*)(((byte*)this.data)+258) == 1){a = 1; }
        else { a = 0; }
        return System.Convert.ToBoolean(a); }
        set { int b;

        if (value) { b = 1; }
        else { b = 0; }
       
        int a = b;

        *(System.Int32*)(((byte*)this.data)+258) = a; }
    }
    unsafe public System.UInt16 STR
    {
        get { return *(System.UInt16*)(((byte*)this.data)+262); }
    }
    /// <summary>
    /// Double-pointer arithmetic puts element i at bytes 264+8i, which starts two bytes after STR
    /// at 262.
    /// </summary>
    unsafe public double get_ActualMaxFrequency(int i)
    {
        return *((System.Double*)this.data+33+i);
    }
    unsafe public void set_ActualMaxFrequency(int i, double value)
    {
        *((System.Double*)this.data+33+i) = value;
    }
    unsafe public System.UInt16 MaxFrequencyFormat
    {
        get { return *(System.UInt16*)(((byte*)this.data)+328); }
    }
    unsafe public byte MaxFrequencyCode
    {
        get { return *(byte*)(((byte*)this.data)+330); }
    }
    unsafe public byte MaxFrequencyNo
    {
        get { return *(byte*)(((byte*)this.data)+331); }
    }
    /// <summary>
    /// Int16 index 166 is byte 332, directly after MaxFrequencyNo at 331; element i is at 332+2i.
    /// </summary>
    unsafe public System.Int16 get_DataFormats(int i)
    {
        return *((System.Int16*)this.data+166+i);
    }
    /// <summary>
    /// ChType begins at byte 556, which is Int16 index 278.
    /// </summary>
    unsafe public System.Int16 get_ChType(int i)
    {
        return *((System.Int16*)this.data+278+i);
    }
    unsafe public void set_ChType(int i, System.Int16 value)
    {
        *((System.Int16*)this.data+278+i) = value;
    }
    /// <summary>
    /// FuncCodeAddress, FuncCodeNumber and FuncCodeBitPosition are byte arrays at 604, 628 and 652,
    /// 24 bytes apart. Indices 0 to 23 keep each one inside its own range.
    /// </summary>
    unsafe public byte get_FuncCodeAddress(int i)
    {
        return *((byte*)this.data+604+i);
    }
    unsafe public void set_FuncCodeAddress(int i, byte value)
    {
        *((byte*)this.data+604+i) = value;
    }
    unsafe public byte get_FuncCodeNumber(int i)
    {
        return *((byte*)this.data+628+i);
    }
    unsafe public void set_FuncCodeNumber(int i, byte value)
    {
        *((byte*)this.data+628+i) = value;
    }
    unsafe public byte get_FuncCodeBitPosition(int i)
    {
        return *((byte*)this.data+652+i);
    }
    unsafe public void set_FuncCodeBitPosition(int i, byte value)
    {
        *((byte*)this.data+652+i) = value;
    }
    /// <summary>
    /// Write-only Int16 at byte 682, just before BitMask.
    /// </summary>
    unsafe public System.Int16 TraceBackBank
    {
        set { *(System.Int16*)(((byte*)this.data)+682) = value; }
    }
    /// <summary>
    /// UInt16 index 342 is byte 684, and element i sits at 684+2i. Index 8 reaches byte 700, where
    /// BitShift begins.
    /// </summary>
    unsafe public System.UInt16 get_BitMask(int i)
    {
        return *((System.UInt16*)this.data+342+i);
    }
    unsafe public void set_BitMask(int i, System.UInt16 value)
    {
        *((System.UInt16*)this.data+342+i) = value;
    }
    /// <summary>
    /// Exposed as BitShift to other .NET languages. C# callers write command[i], which reads or
    /// writes the signed byte at 700+i.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("BitShift")]
    unsafe public SByte this[int i]
    {
        get
        {
            return *((SByte*)this.data+700+i);
        }
        set
        {
            *((SByte*)this.data+700+i) = value;
        }
    }
    unsafe public int HistNumOfMaxData
    {
        get { return *(System.Int32*)(((byte*)this.data)+208); }
        set { *(System.Int32*)(((byte*)this.data)+208) = value; }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Frees the directory string and then the command block, passing 1 and 712 to Module1.delete,
    /// and nulls each field after its own release. The ltrs and traceBackBankReadInfo wrappers are
    /// not disposed here.
    /// </summary>
    private void dispose()
    {
        
        unsafe
        {
            SByte* c = pathApplicationDirectory;

            if(c != null)
            {
                Module1.delete(c,1);
                pathApplicationDirectory = null;
            }
            stTRACECOMMANDPRM* pData = data;
            if(pData != null)
            {
                Module1.delete(pData,712);
                data = null;
            }
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            //managedリソースを解放する処理をここに記述する。
            dispose();
        }
        else
        {
            //unmanagedリソースを解放する処理をここに記述する。
            dispose();
        }
    }
}
