/*
 * Runs trace sessions through a TrgAdaptor and owns the shared state for them: the trace command
 * block, the analog trace data and the two digital areas that the adaptor fills. The constructor
 * builds these buffers, four channel slots and an unmanaged trigger block, and marks the command
 * as a real-time trace. Several public operations follow one pattern: close every open
 * communication id, reopen the one for the configured amp, write a command code into the command
 * block, send it, and report the adaptor's bool as an integer status. The tracing status stored in
 * the command block is shared state that Stop, WatchThread and Release read back to decide how a
 * session ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LoaderDoc;
using MileLia.XLoader.DM_x;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LoaderAccess
{
    public unsafe partial class TrgAccess : IDisposable
    {
        #region Enum

        public enum StartKind
        {
            RealTimeTrace,
            HistoricalTrace,
            TraceBack,
        };

        #endregion

        #region Class

        /// <summary>
        /// Holds a channel code and tests whether a given Channel carries the same code.
        /// </summary>
        public class SameChannelCode
        {
            public int Code { get; set; }

            public bool IsSameCode(Channel channel)
            {
                return this.Code == channel.Code;
            }
        }
        #endregion

        private bool isTracing = false;
        private Channel[] channels;
        private TrgAdaptor adaptor;
        private RTM_WAVEINF waveData;
        private WrapTraceCommand traceCommand;
        private WrapTraceData data;
        private WrapTraceDigitalDataArea digitalDataArea;
        private WrapTraceDigitalGritchArea digitalGritchArea;
        /// <summary>
        /// Unmanaged block allocated in the constructor; FreeTriggerInfo sets it to null after
        /// freeing so a later call does nothing.
        /// </summary>
        private Trigger* TriggerInf;
        private bool bInitial;
        private bool bCancel;
        public TrgAccess(TraceMode mode, string invName)
        {
            // The 82 bytes live outside the GC and are released only through FreeTriggerInfo,
            // which both Dispose paths reach.
            this.TriggerInf = (Trigger*)Marshal.AllocHGlobal(82).ToPointer();

            this.data = new WrapTraceData(mode);
            this.digitalDataArea = new WrapTraceDigitalDataArea();
            this.digitalGritchArea = new WrapTraceDigitalGritchArea();

            // Four channel slots; AllClose walks all of them, so every slot must hold an instance
            // before the first command is sent.
            this.channels = new Channel[4];
            checked
            {
                int c = 0;
                do
                {
                    this.channels[c] = new Channel();
                    c++;
                }
                while (c < 4);
            }

            this.adaptor = new TrgAdaptor(this.data, this.digitalDataArea, this.digitalGritchArea);
            this.traceCommand = new WrapTraceCommand(mode, invName);
            // Status 1 is the value SendTriggerInfo uses for TraceMode.RTM, so a new instance
            // starts out as a real-time trace.
            this.traceCommand.data->unTracingSts = 1;
            this.traceCommand.ApplicationDirectoryPath = Utility.GetApplicationDirectoryPath() + System.IO.Path.DirectorySeparatorChar;
            this.bInitial = true;
            this.bCancel = false;
        }

        /// <summary>
        /// Stop is given the current status as its Type, so the status is left unchanged while the
        /// thread is stopped and the communication is closed.
        /// </summary>
        private void Release()
        {
            this.Stop(this.traceCommand.data->unTracingSts, false);
            this.FreeTriggerInfo();
        }

        private void FreeTriggerInfo()
        {
            if (this.TriggerInf != null)
            {
                Marshal.FreeHGlobal(new IntPtr(this.TriggerInf));

                this.TriggerInf = null;
            }
        }
        /// <summary>
        /// Status 3 is set before reopening, so the command sent by the adaptor carries it; the
        /// adaptor command, the trace info read and GetWaveData are tried in that order, and the
        /// first failure gives -7 while success gives 0.
        /// </summary>
        public int ReHistricalCommand(RTM_WAVEINF waveData)
        {
            this.traceCommand.data->unTracingSts = 3;
            this.AllClose();
            this.AllOpen();
            int result;
            if (!this.adaptor.ReHistricalCommand(this.traceCommand))
            {
                result = -7;
            }
            else
            {
                if (!this.adaptor.ReadTraceInfo(this.traceCommand))
                {
                    result = -7;
                }
                else
                {
                    result = ((!this.GetWaveData(waveData)) ? -7 : 0);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns false only when a real-time trace thread (status 1) is still running after about
        /// 1000 polls of 10 ms, roughly ten seconds; the stop command is sent and the channels are
        /// closed even then.
        /// </summary>
        public bool Stop(int Type, bool bCancelFlag)
        {
            this.adaptor.SetTraceStopFlg(this.traceCommand.data->unTracingSts);
            bool flag = true;
            if (this.traceCommand.data->unTracingSts == 1)
            {
                checked
                {
                    int i = 0;
                    while (this.adaptor.IsRunningThread())
                    {
                        Thread.Sleep(10);
                        if (1000 <= i)
                        {
                            flag = false;
                            break;
                        }
                        i++;
                    }
                }
            }

            // The status is replaced only after the wait, because the wait above depends on the
            // old status; Type 0 also clears bInitial below.
            this.traceCommand.data->unTracingSts = Type;
            this.traceCommand.data->unCommand = 0;
            this.adaptor.SendCommand(this.traceCommand);
            this.AllClose();
            isTracing = false;
            if (this.traceCommand.data->unTracingSts == 0)
            {
                this.bInitial = false;
            }
            this.bCancel = bCancelFlag;
            return flag;
        }
        /// <summary>
        /// Unlike Stop, this raises the stop flag and closes the channels without sending a command
        /// or changing the status in the command block.
        /// </summary>
        public void ThreadStop()
        {
            this.adaptor.SetTraceStopFlg(1);
            this.AllClose();
            this.isTracing = false;
        }
        /// <summary>
        /// When the adaptor reports no trace thread, the session is ended with Stop under its
        /// current status; the return value tells whether the thread still exists.
        /// </summary>
        public bool WatchThread()
        {
            bool flag = this.adaptor.ExistTraceThread();
            if (!flag)
            {
                this.Stop(this.traceCommand.data->unTracingSts, false);
            }
            return flag;
        }
        /// <summary>
        /// Both digital areas are rebuilt from the same channel reference and sample count of the
        /// analog data, so call this after the data has been refreshed.
        /// </summary>
        public void UpdateDigitalData()
        {
            this.digitalDataArea.SetData(this.data.ChdReference, (int)this.data.Count);
            this.digitalGritchArea.SetData(this.data.ChdReference, (int)this.data.Count);
        }
        public void ClearGraphData()
        {
            this.data.ClearCountReference();
            this.data.DeleteChannelBuffer();
            this.digitalDataArea.DeleteBuffer();
            this.digitalGritchArea.DeleteBuffer();
        }
        public void ResetOffRingBuffSts()
        {
            this.adaptor.ResetOffRingBuffSts();
        }
        public void MakeVisibleWaveData()
        {
            this.data.MakeVisibleBuffer();
            this.digitalDataArea.MakeVisibleBuffer();
        }
        /// <summary>
        /// The number of entries comes from the length of the waveData analog channel array, and
        /// entry i is the visible reference that the trace data holds for channel i.
        /// </summary>
        public int[] GetVisibleAnalogChannelReferences()
        {
            List<int> list = new List<int>();
            checked
            {
                ANALOG_WAVEINF[] array = this.waveData.astAnalogCh;
                for (int i = 0; i < array.Length; i++)
                {
                    list.Add(this.data.GetVisibleChannelReference(i));
                }
                return list.ToArray();
            }
        }
        /// <summary>
        /// Same as the analog version, but sized by the digital channel array and read from the
        /// digital data area.
        /// </summary>
        public int[] GetVisibleDigitalChannelReferences()
        {
            List<int> list = new List<int>();
            checked
            {
                DIGITAL_WAVEINF[] array = this.waveData.astDigitalCh;
                for (int i = 0; i < array.Length; i++)
                {
                    list.Add(this.digitalDataArea.GetVisibleChannelReference(i));
                }
                return list.ToArray();
            }
        }
        public short GetTriggerStatus()
        {
            return (short)this.adaptor.GetTriggerStatus();
        }
        /// <summary>
        /// Only banks 1 to 100 are accepted; outside that range -1 is returned and nothing is sent.
        /// Command 8 is the same code that DropDownListUpdate sends, here with the bank number set
        /// first.
        /// </summary>
        public int ReadTraceBackBankInfo(int bankNo, TRACE_BACK_BANK_INFO info)
        {
            int result;
            if (bankNo >= 1 && bankNo <= 100)
            {
                this.traceCommand.TraceBackBankReadInfo.BankNo = (short)bankNo;
                this.AllClose();
                this.AllOpen();
                this.traceCommand.data->unCommand = 8;
                if (!this.adaptor.SendCommand(this.traceCommand))
                {
                    this.AllClose();
                    result = -1;
                }
                else
                {
                    this.AllClose();
                    result = 0;
                }
            }
            else
            {
                result = -1;
            }
            return result;
        }
        /// <summary>
        /// Returns -6 for a mode other than RTM or TBM, -2 when sending command 1 fails, and
        /// otherwise the result of a second send with command 0.
        /// </summary>
        public int SendTriggerInfo(TraceMode mode)
        {
            checked
            {
                switch (mode)
                {
                    case TraceMode.RTM:
                        this.traceCommand.data->unTracingSts = 1;
                        break;
                    case TraceMode.TBM:
                        this.traceCommand.data->unTracingSts = 2;
                        break;

                    default:
                        return -6;
                }
                this.AllClose();
                this.AllOpen();
                this.traceCommand.data->unCommand = 1;
                int result;
                if (!this.adaptor.SendCommand(this.traceCommand))
                {
                    result = -2;
                }
                else
                {
                    this.traceCommand.data->unCommand = 0;
                    // Starting at -1, ~num gives 0, so a successful second send yields 0 and a
                    // failed one leaves -1.
                    int num = -1;

                    if (this.adaptor.SendCommand(this.traceCommand))
                    {
                        num = ~num;
                    }
                    result = num;
                }
                return result;
            }
        }
        public ushort GetRealTimeTraceStatus()
        {
            return this.adaptor.GetRealTimeTraceStatus();
        }
        public int IsRunningThread()
        {
            return (!this.adaptor.IsRunningThread()) ? 0 : 1;
        }
        /// <summary>
        /// Uses the inverter number of the first analog channel, falling back to the first digital
        /// channel and then to 0 when both counts are 0.
        /// </summary>
        public int GetROMNo()
        {
            int num = 0;
            RTM_WAVEINF info = this.waveData;
            if (info.nNumOfAnalogCh > 0)
            {
                num = info.astAnalogCh[0].nInvNo;
            }
            else
            {
                if (info.nNumOfDigitalCh > 0)
                {
                    num = info.astDigitalCh[0].nInvNo;
                }
            }
            return this.adaptor.GetadaptorROMNo(num);
        }
        public int TraceBackFileExistCheck()
        {
            this.AllClose();
            this.AllOpen();
            this.traceCommand.data->unCommand = 7;
            int result;
            if (!this.adaptor.SendCommand(this.traceCommand))
            {
                this.AllClose();
                result = -1;
            }
            else
            {
                this.AllClose();
                result = 0;
            }
            return result;
        }
        public int DropDownListUpdate()
        {
            this.AllClose();
            this.AllOpen();
            this.traceCommand.data->unCommand = 8;
            int result;
            if (!this.adaptor.SendCommand(this.traceCommand))
            {
                this.AllClose();
                result = -1;
            }
            else
            {
                this.AllClose();
                result = 0;
            }
            return result;
        }
        public int TraceBackFileDelete()
        {
            this.AllClose();
            this.AllOpen();
            this.traceCommand.data->unCommand = 9;
            int result;
            if (!this.adaptor.SendCommand(this.traceCommand))
            {
                this.AllClose();
                result = -1;
            }
            else
            {
                this.AllClose();
                result = 0;
            }
            return result;
        }
        public int GetInvFuncData(byte* InvData)
        {
            return this.adaptor.GetadaptorInvData(InvData);
        }
        public int WriteInvFuncData(byte* InvData)
        {
            return this.adaptor.WriteadaptorInvData(InvData);
        }
        /// <summary>
        /// Several channels may share one communication id; the list makes each id get closed once,
        /// by pointing the adaptor at it and then closing.
        /// </summary>
        private void AllClose()
        {
            List<int> list = new List<int>();
            checked
            {
                Channel[] array = this.channels;
                for (int i = 0; i < array.Length; i++)
                {
                    Channel channel = array[i];
                    if (!list.Contains(channel.CommunicationId))
                    {
                        list.Add(channel.CommunicationId);
                        this.adaptor.Id = channel.CommunicationId;
                        this.adaptor.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Opens the amp number from the trace parameters and writes the adaptor's resulting id
        /// back into the command block; only one id is ever added, so the channel-kind count is
        /// always 1.
        /// </summary>
        private void AllOpen()
        {
            List<int> list = new List<int>();
            int num = this.traceCommand.data->PRM.nAmpNo;
            // The stored value 256 is rewritten to 0 in the command block, while num keeps 256 and
            // is what gets opened.
            if (num == 256)
            {
                traceCommand.data->PRM.nAmpNo = 0;
            }
            list.Add(num);
            this.adaptor.Open(num);
            traceCommand.data->nCommunicationID = this.adaptor.Id;
            traceCommand.data->nNumOfChannelKind = list.Count;
        }
        /// <summary>
        /// For each channel, a max frequency parameter of 0 gives a default cycle of 60.0;
        /// otherwise a function code is read through PrdAdaptor and converted to a double with the
        /// stored nmax value.
        /// </summary>
        private void SetMaxFrequency()
        {
            stTRACEPRM* ptr = &this.traceCommand.data->PRM;
            for (int i = 0; i < this.channels.Length; i++)
            {
                int maxFreqPrm = ptr->nMaxFreqPrm[i];

                if (maxFreqPrm == 0)
                {
                    ptr->dMaxSamplingCycle[i] = 60.0;
                    continue;
                }

                byte timePort = ptr->ucTimePort;
                byte bitPort = ptr->ucBitPort;
                ushort code = PrdAdaptor.ReadFuncCode((short)maxFreqPrm, bitPort, timePort);
                ushort pnNmaxVal = this.traceCommand.data->PRM.nNmaxVal;
                double dMaxSamplingCycle = PrdAdaptor.ToDouble(code, pnNmaxVal);
                ptr = &this.traceCommand.data->PRM;
                ptr->dMaxSamplingCycle[i] = dMaxSamplingCycle;
            }
        }
        /// <summary>
        /// Packs a level into 16 bits: the low bits hold the value scaled by 0.01, 0.1 or 1.0 and
        /// rounded, and the top two bits hold the range. Example: 50 gives 5000; 250 gives 2500 |
        /// 1&lt;&lt;14 = 18884; 1500 gives 1500 | 2&lt;&lt;14 = 34268.
        /// </summary>
        private ushort GetAtrglv(double value)
        {
            ushort wNmax;
            double num;
            if (value < 100.0)
            {
                num = 0.01;
                wNmax = 0;
            }
            else
            {
                if (value < 1000.0)
                {
                    num = 0.1;
                    wNmax = 1;
                }
                else
                {
                    num = 1.0;
                    wNmax = 2;
                }
            }
            double num2 = value / num + 0.5;
            return (ushort)(((uint)num2 & 65535u) | (ushort)(wNmax << 14));
        }
        /// <summary>
        /// For amp number 256 the adaptor is not asked; 1500 is written and 1 returned. Otherwise
        /// the adaptor's bool result becomes 1 or 0.
        /// </summary>
        private int GetNmaxValtoINV(int nAmpNo, ushort* wNmax)
        {
            if (nAmpNo != 256)
            {
                return this.adaptor.GetadaptorNmaxValtoINV(nAmpNo, wNmax) ? 1 : 0;
            }
            *wNmax = 1500;
            return 1;
        }
        private int GetINVModel(int nAmpNo, sbyte* pszInverterType)
        {
            return this.adaptor.GetadaptorINVModel(nAmpNo, pszInverterType) ? 1 : 0;
        }
        public WrapTraceData Data
        {
            get
            {
                return this.data;
            }
        }
        public WrapTraceDigitalDataArea DigitalData
        {
            get
            {
                return this.digitalDataArea;
            }
        }
        public WrapTraceDigitalGritchArea DigitalGritch
        {
            get
            {
                return this.digitalGritchArea;
            }
        }
        public WrapTraceCommand TraceCommand
        {
            get
            {
                return this.traceCommand;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Release sends a stop command through the adaptor, so it runs only on an explicit
            // Dispose; the finalizer path frees just the unmanaged trigger block.
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.FreeTriggerInfo();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~TrgAccess()
        {
            this.Dispose(false);
        }
    }
}
