// Stand-in for the trace side of the vendor drive communication library (FLoader.dll,
// namespace LoaderDoc): the native structures the trace code shares with it, its memory helpers
// (blocks mapped below 2 GB so the program's int-address code runs unchanged on 64-bit), and the
// trace functions: a sampling thread that fills the trace buffers from the simulated drive's
// state at the chosen sampling time, the trigger, the history buffer and the trace-back banks.
// The rest of the drive simulation (function codes, run state, link) is in the other stubs/ files.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace LoaderDoc
{
    /// <summary>Trace data area shared with the sampling thread (int32 per sample).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct tagTRC_DATA
    {
        public byte* Ch1, Ch2, Ch3, Ch4, Ch5, Ch6, Ch7, Ch8, Chd;
        public byte* Ch1_View, Ch2_View, Ch3_View, Ch4_View, Ch5_View, Ch6_View, Ch7_View, Ch8_View, Chd_View;
        public byte* Pause_Trace_V_P8, Pause_Trace_V_N8, Pause_Trace_V_P7, Pause_Trace_V_N7;
        public byte* Pause_Trace_V_P6, Pause_Trace_V_N6, Pause_Trace_V_P5, Pause_Trace_V_N5, Pause_Trace_V_P4;
        public int Count;
        public int ChMaxSize;
        public int StartPosition;
        public int EndPosition;
        public int DataLength;
        public int Status;
        public int Savecount;
        public int Orand;
        public fixed int DigitalAnalog[4];
    }

    /// <summary>Per-trace parameters the library keeps beside the command block.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct stTRACEPRM
    {
        public int nAmpNo;
        public fixed int nMaxFreqPrm[4];
        public fixed double dMaxSamplingCycle[4];
        public byte ucTimePort;
        public byte ucBitPort;
        public ushort nNmaxVal;
        /// <summary>Sampling time in ms.</summary>
        public double dSamplingTime;
        /// <summary>Samples per channel the trace holds.</summary>
        public int nMaxData;
        /// <summary>Samples kept before the trigger.</summary>
        public int nPreTrig;
        /// <summary>Source per channel: analog 0..7 (function kind, number, format) and digital.</summary>
        public fixed byte ucFncKind[24];
        public fixed byte ucFncNo[24];
        public fixed short nDataFormat[24];
    }

    /// <summary>Trace command block; offsets 0..711 are those WrapTraceCommand reads.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 1024)]
    public unsafe struct stTRACECOMMANDPRM
    {
        [FieldOffset(0)] public int unCommand;
        [FieldOffset(4)] public int nCommunicationID;
        [FieldOffset(228)] public int nNumOfChannelKind;
        [FieldOffset(236)] public int unTracingSts;
        [FieldOffset(712)] public stTRACEPRM PRM;
    }

    [StructLayout(LayoutKind.Explicit, Size = 3712)]
    public struct stTRACE_BACK_BANK_READ_INFO
    {
        [FieldOffset(0)] public short BankNo;
    }

    [StructLayout(LayoutKind.Sequential, Size = 64)]
    public struct LTRSMEMTBL
    {
        public int Reserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct tagDGT_DATA
    {
        public byte* Ch1;
        public int Count;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct tagGGT_DATA
    {
        public byte* Ch1;
        public int Count;
    }

    [StructLayout(LayoutKind.Sequential, Size = 82)]
    public struct Trigger
    {
        public short nATrgCh;
    }

    /// <summary>Connection table: 32 entries of 79 bytes (see ConnectInfo).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 2544)]
    public struct stConnectedSetData
    {
        public int Reserved;
    }

    public static unsafe partial class Module1
    {
        #region memory (below 2 GB)
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
        [DllImport("libc", SetLastError = true)]
        private static extern int munmap(IntPtr addr, UIntPtr length);

        private const int PROT_READ = 1, PROT_WRITE = 2, MAP_PRIVATE = 0x02, MAP_ANONYMOUS = 0x20;
        private static readonly object memLock = new object();
        private static readonly Dictionary<long, long> blocks = new Dictionary<long, long>();
        private static long nextHint = 0x20000000;

        /// <summary>
        /// Allocates a zeroed block below 2 GB and returns its address. As in a heap, the bytes just
        /// before a block can be read (a leading page): the relocation of a trace without
        /// pre-trigger reads one sample before its buffer.
        /// </summary>
        private static IntPtr LowAlloc(long size)
        {
            if (size <= 0) size = 1;
            long len = ((size + 4095) & ~4095L) + 4096;
            lock (memLock)
            {
                if (Environment.OSVersion.Platform != PlatformID.Unix)
                {
                    IntPtr h = Marshal.AllocHGlobal((IntPtr)len);
                    for (long i = 0; i < len; i++) ((byte*)h)[i] = 0;
                    blocks[(long)h] = -len;
                    return h;
                }
                for (int tries = 0; tries < 64; tries++)
                {
                    IntPtr p = mmap((IntPtr)nextHint, (UIntPtr)(ulong)len, PROT_READ | PROT_WRITE,
                                    MAP_PRIVATE | MAP_ANONYMOUS, -1, IntPtr.Zero);
                    long a = (long)p;
                    if (a != -1 && a != 0 && a + len < 0x7FFF0000L)
                    {
                        nextHint = a + len + 4096;
                        blocks[a + 4096] = len;
                        return (IntPtr)(a + 4096);
                    }
                    if (a != -1) munmap(p, (UIntPtr)(ulong)len);
                    nextHint += 0x01000000;
                    if (nextHint > 0x70000000) nextHint = 0x01000000;
                }
                throw new OutOfMemoryException("no memory below 2 GB");
            }
        }

        private static void LowFree(long a)
        {
            if (a == 0) return;
            lock (memLock)
            {
                long len;
                if (!blocks.TryGetValue(a, out len)) return;
                blocks.Remove(a);
                if (len < 0) Marshal.FreeHGlobal((IntPtr)a);
                else munmap((IntPtr)(a - 4096), (UIntPtr)(ulong)len);
            }
        }

        /// <summary>new[]: returns the block's address (below 2 GB).</summary>
        public static int dxy(uint size) { return (int)(long)LowAlloc(size); }
        /// <summary>delete[] of a block from dxy.</summary>
        public static void dwi(uint address) { LowFree(address); }
        /// <summary>memcpy_s(dest, destSize, src, count).</summary>
        public static void dto(int dest, uint destSize, int src, uint count)
        {
            if (dest == 0 || src == 0) return;
            uint n = Math.Min(destSize, count);
            Buffer.MemoryCopy((void*)(long)src, (void*)(long)dest, destSize, n);
        }
        public static void delete(void* p) { LowFree((long)p); }
        public static void delete(void* p, uint size) { LowFree((long)p); }
        /// <summary>Allocates a block of a struct size (for the wrappers' new).</summary>
        public static void* New(int size) { return (void*)LowAlloc(size); }

        public static int strcpy_s(sbyte* dest, uint size, sbyte* src)
        {
            if (dest == null || size == 0) return 22;
            uint i = 0;
            if (src != null)
                for (; i + 1 < size && src[i] != 0; i++) dest[i] = src[i];
            dest[i] = 0;
            return 0;
        }
        private static Random rnd = new Random();
        public static void srand(uint seed) { rnd = new Random((int)seed); }
        public static int rand() { return rnd.Next(0, 0x8000); }
        public static long _time64(long timer) { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        public static void Sleep(int ms) { Thread.Sleep(ms); }
        #endregion
    }
}
