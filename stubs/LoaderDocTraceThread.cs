// Stand-in for the trace functions of the vendor drive library (FLoader.dll, LoaderDoc.Module1):
// the trace link, the trace command, the sampling thread that fills the trace buffers from the
// simulated drive's state, the trigger and its status words, the history buffer and the
// trace-back banks. Values come from the drive simulation (DriveTraceSource below).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace LoaderDoc
{
    public static unsafe partial class Module1
    {
        #region state
        private static readonly object trcLock = new object();
        private static Thread trcThread;
        private static volatile bool trcStop;
        private static volatile bool trcRunning;
        private static int trcTriggerStatus;
        private static ushort trcStatus;
        private static tagTRC_DATA* trcArea;
        private static uint trcAreaSize;
        private static stTRACECOMMANDPRM* trcCmd;
        private static int nextLinkId = 1;
        private static readonly HashSet<int> openLinks = new HashSet<int>();

        // trigger (WriteSourceInf)
        private static short trgAnalogCh = -1;
        private static short trgDataType;
        private static float trgValue;
        private static short trgAnalogType;
        private static short trgPre;
        private static readonly short[] trgDigitalCh = new short[16];
        private static readonly short[] trgDigitalType = new short[16];

        // history buffer (kept by the drive while the program is offline)
        private static readonly List<int[]> history = new List<int[]>();
        // trace-back banks: bank number -> samples (9 words per sample) + record data
        private static readonly SortedDictionary<int, TraceBackBank> banks = new SortedDictionary<int, TraceBackBank>();
        // the drive's trace-back settings (TrgGet/WriteInvData): byte 0 bit 0x08 four analog
        // channels, 10..17 the analog channels (number, group; M = 8), 18..25 the digital ones
        // (word number << 4 | bit; 0xFF none). As delivered: M01, M02, M03, M21.
        private static readonly byte[] invData = { 0x08, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 8, 2, 8, 3, 8, 21, 8,
            0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        private static ushort* bankBuff;
        #endregion

        private class TraceBackBank
        {
            public DateTime Time;
            public int Alarm;
            public ushort[][] Monitor;
            public double[] RecData = new double[40];
            public byte[] Channels;     // invData 10..25 when the drive tripped
        }

        /// <summary>
        /// The sampled value: the simulated drive's function code (group number, code number) read
        /// at the station traced (or the target drive), as the drive would answer it now.
        /// </summary>
        private static int ReadSource(int station, int kind, int no, int ch, long tick)
        {
            try
            {
                SimulatedDrive d = SimulatedDrives.FindByStation(station) ?? SimulatedDrives.Current;
                string code = PrdParaFuncCode.FromAddress((ushort)((kind << 8) | no));
                ushort v;
                if (d == null || code == null || d.Read(code, out v) != DriveAccessResult.Ok) return 0;
                return v;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #region link
        public static int TrgNetOpen(int code)
        {
            lock (trcLock)
            {
                int id = nextLinkId++;
                openLinks.Add(id);
                return id;
            }
        }
        public static int TrgNetClose(int id)
        {
            lock (trcLock) { return openLinks.Remove(id) ? 1 : 1; }
        }
        /// <summary>The drive asked (by station), else the target drive.</summary>
        private static SimulatedDrive Asked(int nAmpNo)
        {
            return SimulatedDrives.FindByStation(nAmpNo) ?? SimulatedDrives.Current;
        }
        public static int TrgGetROMNo(int nAmpNo)
        {
            SimulatedDrive d = Asked(nAmpNo);
            return d != null ? d.RomVersion : 0;
        }
        /// <summary>Maximum speed [r/min]: 120 × maximum frequency / number of poles.</summary>
        public static int TrgGetNmaxValtoINV(int nAmpNo, ushort* wNmax)
        {
            SimulatedDrive d = Asked(nAmpNo);
            ushort poles;
            if (d == null || wNmax == null || d.Read(SimulatedDrives.CodePoles, out poles) != DriveAccessResult.Ok || poles == 0) return 0;
            *wNmax = (ushort)Math.Round(120.0 * d.MaxFrequency / poles);
            return 1;
        }
        public static int TrgGetINVModel(int nAmpNo, sbyte* pszInverterType)
        {
            SimulatedDrive d = Asked(nAmpNo);
            if (pszInverterType == null || d == null) return 0;
            string s = ALRIRIO.API.GetKisyuName(d.ModelIndex);
            for (int i = 0; i < s.Length; i++) pszInverterType[i] = (sbyte)s[i];
            pszInverterType[s.Length] = 0;
            return 1;
        }
        public static int TrgGetInvData(byte* InvData)
        {
            if (InvData == null) return -1;
            lock (trcLock) for (int i = 0; i < invData.Length; i++) InvData[i] = invData[i];
            return 0;
        }
        public static int TrgWriteInvData(byte* InvData)
        {
            if (InvData == null) return -1;
            lock (trcLock) for (int i = 0; i < invData.Length; i++) invData[i] = InvData[i];
            return 0;
        }
        #endregion

        #region trigger and status
        public static void WriteSourceInf(short nATrgCh, int nReserve1, short nDataType, int nReserve2, float fTrgValue,
            short nATrgType, short nPreTrg, int nNumOfDCh, short* pnDTrgCh, short* pnDTrgType)
        {
            lock (trcLock)
            {
                trgAnalogCh = nATrgCh;
                trgDataType = nDataType;
                trgValue = fTrgValue;
                trgAnalogType = nATrgType;
                trgPre = nPreTrg;
                for (int i = 0; i < 16; i++)
                {
                    trgDigitalCh[i] = (pnDTrgCh != null && i < nNumOfDCh) ? pnDTrgCh[i] : (short)0;
                    trgDigitalType[i] = (pnDTrgType != null && i < nNumOfDCh) ? pnDTrgType[i] : (short)0;
                }
            }
        }
        /// <summary>0x0001 tracing, 0x0004 waiting for the trigger, 0x0002 buffer full, 0x1000/0x2000 count reset.</summary>
        public static int GetTriggerStatus()
        {
            // a historical read is "tracing" while the drive hands its record over, then full
            lock (trcLock)
            {
                if (histReadUntil != DateTime.MinValue && DateTime.UtcNow >= histReadUntil)
                {
                    histReadUntil = DateTime.MinValue;
                    trcTriggerStatus = 0x0003;
                }
                return trcTriggerStatus;
            }
        }
        private static DateTime histReadUntil = DateTime.MinValue;
        public static void ResetTriggerStatusBit(int bit) { lock (trcLock) trcTriggerStatus &= ~(1 << bit); }
        /// <summary>0x8000 timeout, 0x4000 reset, 0x2000 restart error, 0x0100 discontinuous.</summary>
        public static ushort getStatus() { return trcStatus; }
        public static void setTraceStopFlg(short traceType) { trcStop = true; }
        public static int IsRunningThread() { return trcRunning ? 1 : 0; }
        public static int ExistThread() { Thread t = trcThread; return (t != null && t.IsAlive) ? 1 : 0; }
        public static void TrgInit()
        {
            lock (trcLock) { trcTriggerStatus = 0; trcStatus = 0; }
        }
        public static void EndThread()
        {
            trcStop = true;
            Thread t = trcThread;
            if (t != null && t != Thread.CurrentThread) t.Join(2000);
            trcThread = null;
        }
        #endregion

        #region data areas
        public static int GetTraceDataArea_RTM(int nIDno, tagTRC_DATA* pszIdMem, uint ulMaxTraceBufferSize)
        {
            lock (trcLock)
            {
                trcArea = pszIdMem;
                trcAreaSize = ulMaxTraceBufferSize;
                if (pszIdMem != null) pszIdMem->ChMaxSize = (int)(ulMaxTraceBufferSize / 4);
            }
            return 0;
        }
        public static int DeleteIDTraceArea_RTM(int nIDno, int nMonitorType)
        {
            EndThread();
            return 0;
        }
        public static int GetBnkStsArea(uint ulMaxTraceBufferSize)
        {
            if (bankBuff == null) bankBuff = (ushort*)LowAlloc(Math.Max(ulMaxTraceBufferSize, 4096u));
            return 0;
        }
        public static void DeleteBnkStsArea()
        {
            if (bankBuff != null) { LowFree((long)bankBuff); bankBuff = null; }
        }
        public static ushort* getBankBuff() { return bankBuff; }
        public static int TrgDigitalMemSeparation_RTM(tagTRC_DATA* area, int nCh, tagDGT_DATA* d, tagGGT_DATA* g)
        {
            if (area == null || d == null || d->Ch1 == null) return -1;
            int* chd = (int*)area->Chd;
            for (int i = 0; i < area->Count; i++) d->Ch1[i] = (byte)((chd[i] >> nCh) & 1);
            d->Count = area->Count;
            return 0;
        }
        #endregion

        #region print info (kept for the report)
        public static void setWaveInfForPrintMcnType(short nTraceType, sbyte* pszAmpType) { }
        public static void setWaveInfForPrintTimeStamp(short nTraceType, sbyte* pszTimeStamp) { }
        public static void setWaveInfForPrintFileName(short nTraceType, sbyte* pszFileName) { }
        public static void setWaveInfForPrintGraph(short nTraceType, sbyte* pszXTime, sbyte* pszSamplingTime, short* pnTriggerCondition, short* pnFilterCondition) { }
        public static void setWaveInfForPrintTrgInf_RTM(short nTraceType, short nCh, short bADType, int bTrg, short nTriggerCondition, short nFilterCondition, short nlpf, int bAndOr, short nPer, sbyte* nRealVal, sbyte* pszUnit) { }
        #endregion

        #region commands
        public static int MultiInvTraceCommand(stTRACECOMMANDPRM* cmd)
        {
            if (cmd == null) return 0;
            EnsureRecorder();
            lock (trcLock)
            lock (recRing)
            {
                switch (cmd->unCommand)
                {
                    case 0: // stop / idle
                    case 1: // write trigger settings
                    case 2:
                    case 3:
                    case 5:
                        return 1;
                    case 4: // forced termination
                        trcStop = true;
                        return 1;
                    case 6: // write trace-back bank settings
                        return 1;
                    case 7: // file exist check: bitmap at +3582 of the bank read info
                        {
                            byte* info = BankReadInfo(cmd);
                            if (info == null) return 0;
                            for (int i = 0; i < 13; i++) info[3582 + i] = 0;
                            foreach (int no in banks.Keys) if (no >= 1 && no <= 100) info[3582 + (no - 1) / 8] |= (byte)(1 << ((no - 1) % 8));
                            return 1;
                        }
                    case 8: // add info read for BankNo
                        {
                            byte* info = BankReadInfo(cmd);
                            if (info == null) return 0;
                            int no = *(short*)info;
                            TraceBackBank b;
                            if (!banks.TryGetValue(no, out b)) return 1;
                            for (int i = 0; i < b.RecData.Length && 1028 + i * 8 + 8 <= 3068; i++) *(double*)(info + 1028 + i * 8) = b.RecData[i];
                            for (int i = 0; i < 255; i++) info[3327 + i] = 0;
                            // AddInfo: 0..5 date (year from 2000), 8 trigger kind, 48 alarm code
                            info[3327 + 0] = (byte)(b.Time.Year - 2000);
                            info[3327 + 1] = (byte)b.Time.Month;
                            info[3327 + 2] = (byte)b.Time.Day;
                            info[3327 + 3] = (byte)b.Time.Hour;
                            info[3327 + 4] = (byte)b.Time.Minute;
                            info[3327 + 5] = (byte)b.Time.Second;
                            info[3327 + 8] = 0;
                            info[3327 + 48] = (byte)(b.Alarm & 0xFF);
                            // channels recorded (the drive's trace-back settings when it
                            // tripped): analog (number, group) at 70..77, digital (word number
                            // << 4 | bit) at 78..85; 66..69 filter/function 0
                            for (int c = 0; c < 16; c++) info[3327 + 70 + c] = b.Channels[c];
                            return 1;
                        }
                    case 9: // delete BankNo
                        {
                            byte* info = BankReadInfo(cmd);
                            if (info == null) return 0;
                            banks.Remove(*(short*)info);
                            return 1;
                        }
                }
            }
            return 1;
        }

        /// <summary>The command block holds the address of its bank read info at +248.</summary>
        private static byte* BankReadInfo(stTRACECOMMANDPRM* cmd)
        {
            return (byte*)(long)(*(int*)((byte*)cmd + 248));
        }

        public static bool IsTraceStart(stTRACECOMMANDPRM* cmd, bool bInitial, bool bCancel)
        {
            if (cmd == null || trcArea == null) return false;
            EndThread();
            lock (trcLock)
            {
                trcCmd = cmd;
                trcStop = false;
                trcStatus = 0;
                trcTriggerStatus = HasTrigger() ? 0x0004 : 0x0001;
                histReadUntil = DateTime.MinValue;
                prevBits = -1;
                trcArea->Count = 0;
                trcArea->Savecount = 0;
                trcArea->StartPosition = 0;
                trcArea->EndPosition = 0;
                trcArea->Status = 0;
                EnsureRecorder();
                if (cmd->unTracingSts == 0 || cmd->unTracingSts == 3)
                {
                    // historical: what the drive recorded
                    ushort[][] rec;
                    lock (recRing)
                    {
                        List<ushort[]> ring;
                        int st = cmd->PRM.nAmpNo;
                        if (!recRing.ContainsKey(st) && SimulatedDrives.Current != null) st = SimulatedDrives.Current.Station;
                        rec = recRing.TryGetValue(st, out ring) ? ring.ToArray() : new ushort[0][];
                    }
                    FillFromRecord(trcArea, cmd, rec, cmd->PRM.nAmpNo);
                    trcTriggerStatus = 0x0001;
                    histReadUntil = DateTime.UtcNow.AddMilliseconds(200);
                    trcArea->Status = 2;
                    return true;
                }
                if (cmd->unTracingSts == 2)
                {
                    // trace back: the bank (number, else position in the list)
                    int want = *(short*)((byte*)cmd + 682);
                    TraceBackBank b;
                    lock (recRing)
                    {
                        if (!banks.TryGetValue(want, out b))
                        {
                            int k = 0; b = null;
                            foreach (var kv in banks) { if (k == want) { b = kv.Value; break; } k++; }
                        }
                    }
                    if (b == null)
                    {
                        trcArea->Status = 6;
                        return true;
                    }
                    FillFromRecord(trcArea, cmd, b.Monitor, cmd->PRM.nAmpNo);
                    trcArea->Status = 2;
                    trcTriggerStatus = 0x0003;
                    return true;
                }
                trcArea->Status = 1;
                trcRunning = true;
                trcThread = new Thread(SamplingThread) { IsBackground = true, Name = "trace sampling" };
                trcThread.Start();
            }
            return true;
        }

        private static bool HasTrigger()
        {
            if (trgAnalogCh > 0) return true;
            for (int i = 0; i < 16; i++) if (trgDigitalCh[i] != 0) return true;
            return false;
        }

        /// <summary>Samples the drive into the trace buffers at the sampling time until stopped.</summary>
        private static void SamplingThread()
        {
            try
            {
                tagTRC_DATA* a = trcArea;
                stTRACECOMMANDPRM* cmd = trcCmd;
                double ms = cmd->PRM.dSamplingTime > 0 ? cmd->PRM.dSamplingTime : 1.0;
                int max = a->ChMaxSize > 0 ? a->ChMaxSize : 1;
                int nA = *(int*)((byte*)cmd + 212);
                int nD = *(int*)((byte*)cmd + 216);
                int station = cmd->PRM.nAmpNo;
                bool realTime = cmd->unTracingSts == 1;
                DateTime start = DateTime.UtcNow;
                long done = 0;
                int prevTrg = int.MinValue;
                List<int[]> pre = new List<int[]>();
                int preMax = Math.Max(0, (int)cmd->PRM.nPreTrig);
                while (!trcStop)
                {
                    long due = (long)((DateTime.UtcNow - start).TotalMilliseconds / ms);
                    if (due <= done) { Thread.Sleep(Math.Max(1, Math.Min(20, (int)ms))); continue; }
                    if (due - done > max) { done = due - max; lock (trcLock) trcStatus |= 0x0100; }
                    for (; done < due && !trcStop; done++)
                    {
                        int[] s = new int[9];
                        for (int c = 0; c < 8 && c < nA; c++)
                            s[c] = ReadSource(station, cmd->PRM.ucFncKind[c], cmd->PRM.ucFncNo[c], c, done);
                        int bits = 0;
                        for (int c = 0; c < 16 && c < nD; c++)
                        {
                            int w = ReadSource(station, cmd->PRM.ucFncKind[8 + c], cmd->PRM.ucFncNo[8 + c], 8 + c, done);
                            int mask = *(ushort*)((byte*)cmd + 684 + 2 * (c % 8));
                            int pos = *((byte*)cmd + 652 + 8 + c);
                            if (((w >> pos) & 1) != 0) bits |= 1 << c;
                        }
                        s[8] = bits;
                        lock (trcLock)
                        {
                            if ((trcTriggerStatus & 0x0004) != 0)
                            {
                                pre.Add(s);
                                if (pre.Count > preMax + 1) pre.RemoveAt(0);   // preMax before the trigger sample
                                if (Triggered(s, ref prevTrg))
                                {
                                    trcTriggerStatus = (trcTriggerStatus & ~0x0004) | 0x0001;
                                    foreach (int[] p in pre) Put(a, p, max, realTime);
                                    pre.Clear();
                                }
                                continue;
                            }
                            Put(a, s, max, realTime);
                            if (!realTime && a->Count >= max)
                            {
                                trcTriggerStatus |= 0x0002;
                                trcStop = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                trcStatus |= 0x2000;
            }
            finally
            {
                lock (trcLock)
                {
                    if (trcArea != null) history.Clear();
                    trcTriggerStatus &= ~0x0005;
                }
                trcRunning = false;
            }
        }

        private static int prevBits = -1;

        /// <summary>
        /// Trigger check: analog edge 1 rising / 2 falling through the level (raw value); digital
        /// 1 rising, 2 falling, 3 low level, 4 high level. Any channel set triggers (OR).
        /// </summary>
        private static bool Triggered(int[] s, ref int prev)
        {
            bool hit = false;
            if (trgAnalogCh > 0 && trgAnalogCh <= 8)
            {
                int v = s[trgAnalogCh - 1];
                if (prev != int.MinValue)
                {
                    bool up = prev < trgValue && v >= trgValue;
                    bool down = prev > trgValue && v <= trgValue;
                    hit = trgAnalogType == 1 ? up : trgAnalogType == 2 ? down : (up || down);
                }
                prev = v;
            }
            for (int i = 0; i < 16; i++)
            {
                if (trgDigitalCh[i] == 0) continue;
                bool on = ((s[8] >> i) & 1) != 0;
                bool was = prevBits >= 0 && ((prevBits >> i) & 1) != 0;
                switch (trgDigitalType[i])
                {
                    case 1: if (prevBits >= 0 && !was && on) hit = true; break;
                    case 2: if (prevBits >= 0 && was && !on) hit = true; break;
                    case 3: if (!on) hit = true; break;
                    case 4: if (on) hit = true; break;
                }
            }
            prevBits = s[8];
            return hit;
        }

        /// <summary>Appends one sample; a full real-time buffer is handed over (Savecount, IsBufferFull) and restarts.</summary>
        private static void Put(tagTRC_DATA* a, int[] s, int max, bool realTime)
        {
            if (a->Count >= max)
            {
                if (!realTime) return;
                a->Savecount = a->Count;
                *(int*)((byte*)trcCmd + 258) = 1;
                a->Count = 0;
                trcTriggerStatus |= 0x2000;
            }
            int i = a->Count;
            byte*[] chs = { a->Ch1, a->Ch2, a->Ch3, a->Ch4, a->Ch5, a->Ch6, a->Ch7, a->Ch8 };
            for (int c = 0; c < 8; c++) if (chs[c] != null) ((int*)chs[c])[i] = s[c];
            if (a->Chd != null) ((int*)a->Chd)[i] = s[8];
            a->EndPosition = i;
            a->DataLength = i + 1;
            a->Count = i + 1;
        }
        #endregion

        #region history recorder, historical trace, trace-back banks
        // The drive keeps its monitor words (group M, numbers 0..31) every RECORD_MS in a ring
        // (the history buffer); an alarm copies the ring into the next trace-back bank.
        private const int RECORD_MS = 20;
        private const int RECORD_MAX = 2000;
        private const int BANK_SAMPLES = 500;
        private const int BANK_PRE = 400;
        private static Thread recThread;
        private static readonly Dictionary<int, List<ushort[]>> recRing = new Dictionary<int, List<ushort[]>>();
        private static readonly HashSet<SimulatedDrive> recHooked = new HashSet<SimulatedDrive>();

        /// <summary>The drives record their history from the start.</summary>
        static Module1()
        {
            EnsureRecorder();
        }

        private static void EnsureRecorder()
        {
            lock (recRing)
            {
                if (recThread != null) return;
                recThread = new Thread(RecorderThread) { IsBackground = true, Name = "drive history" };
                recThread.Start();
            }
        }

        private static void RecorderThread()
        {
            while (true)
            {
                try
                {
                    foreach (SimulatedDrive d in SimulatedDrives.Drives)
                    {
                        lock (recRing)
                        {
                            if (!recHooked.Contains(d))
                            {
                                recHooked.Add(d);
                                SimulatedDrive drive = d;
                                d.AlarmOccurred += (o, e) => WriteBank(drive);
                            }
                        }
                        ushort[] snap = new ushort[32];
                        for (int n = 0; n < 32; n++)
                        {
                            ushort v;
                            string code = PrdParaFuncCode.FromAddress((ushort)((8 << 8) | n));
                            if (code != null && SimulatedDrives.IsMonitorCode(code) && d.Read(code, out v) == DriveAccessResult.Ok) snap[n] = v;
                        }
                        lock (recRing)
                        {
                            List<ushort[]> ring;
                            if (!recRing.TryGetValue(d.Station, out ring)) { ring = new List<ushort[]>(); recRing[d.Station] = ring; }
                            ring.Add(snap);
                            if (ring.Count > RECORD_MAX) ring.RemoveAt(0);
                        }
                    }
                }
                catch (Exception) { }
                Thread.Sleep(RECORD_MS);
            }
        }

        private static void WriteBank(SimulatedDrive d)
        {
            byte[] channels = new byte[16];
            lock (trcLock) Array.Copy(invData, 10, channels, 0, 16);
            lock (recRing)
            {
                List<ushort[]> ring;
                if (!recRing.TryGetValue(d.Station, out ring) || ring.Count == 0) return;
                int no = 1;
                while (no <= 100 && banks.ContainsKey(no)) no++;
                if (no > 100)
                {
                    // full: the oldest bank gives way
                    int oldest = -1; DateTime t = DateTime.MaxValue;
                    foreach (var kv in banks) if (kv.Value.Time < t) { t = kv.Value.Time; oldest = kv.Key; }
                    banks.Remove(oldest);
                    no = oldest;
                }
                int n = Math.Min(BANK_SAMPLES, ring.Count);
                TraceBackBank b = new TraceBackBank();
                b.Time = DateTime.Now;
                b.Alarm = d.AlarmCode;
                b.Monitor = ring.GetRange(ring.Count - n, n).ToArray();
                b.RecData[0] = RECORD_MS;
                b.RecData[1] = Math.Min(BANK_PRE, n);
                b.RecData[2] = n - Math.Min(BANK_PRE, n);
                ushort h;
                b.RecData[3] = d.Read(SimulatedDrives.MonitorCodeOf(SimulatedDrives.MonitorKind.RunHours), out h) == DriveAccessResult.Ok ? h : 0;
                b.Channels = channels;
                banks[no] = b;
            }
        }

        /// <summary>A recorded monitor snapshot mapped onto the channels of the command.</summary>
        private static int[] FromSnapshot(stTRACECOMMANDPRM* cmd, ushort[] snap, int station)
        {
            int[] s = new int[9];
            int nA = *(int*)((byte*)cmd + 212);
            int nD = *(int*)((byte*)cmd + 216);
            for (int c = 0; c < 8 && c < nA; c++)
            {
                int kind = cmd->PRM.ucFncKind[c], no = cmd->PRM.ucFncNo[c];
                s[c] = (kind == 8 && no < 32) ? snap[no] : ReadSource(station, kind, no, c, 0);
            }
            int bits = 0;
            for (int c = 0; c < 16 && c < nD; c++)
            {
                int kind = cmd->PRM.ucFncKind[8 + c], no = cmd->PRM.ucFncNo[8 + c];
                int w = (kind == 8 && no < 32) ? snap[no] : ReadSource(station, kind, no, 8 + c, 0);
                int pos = *((byte*)cmd + 652 + 8 + c);
                if (((w >> pos) & 1) != 0) bits |= 1 << c;
            }
            s[8] = bits;
            return s;
        }

        /// <summary>Copies recorded samples into the trace area and marks the trace finished.</summary>
        private static void FillFromRecord(tagTRC_DATA* a, stTRACECOMMANDPRM* cmd, ushort[][] rec, int station)
        {
            int max = a->ChMaxSize > 0 ? a->ChMaxSize : 1;
            int from = Math.Max(0, rec.Length - max);
            a->Count = 0;
            for (int i = from; i < rec.Length; i++) Put(a, FromSnapshot(cmd, rec[i], station), max, false);
        }

        public static bool GetHistricalSample(stTRACECOMMANDPRM* cmd) { return cmd != null; }
        public static bool ReHistricalCommand(stTRACECOMMANDPRM* cmd) { return cmd != null; }
        public static bool ReadTraceInfo(stTRACECOMMANDPRM* cmd) { return cmd != null; }
        #endregion
    }
}

namespace LoaderDoc
{
    public static unsafe partial class Module1
    {
        /// <summary>Connection table in the native layout (see SimulatedDrives.WriteNativeTable).</summary>
        public static void Loader_Com_ConnectedSetRead(byte* dst, int size)
        {
            SimulatedDrives.WriteNativeTable(dst, size);
        }

        /// <summary>Link type in use (0: RS485).</summary>
        public static int Loader_Com_ConnectTypeGet()
        {
            return SimulatedDrives.LinkType;
        }
    }
}
