/*
 * Turns wave information into the shared trace command and runs a trace over the drive link.
 * SetWaveData copies clamped channel counts, per-channel function codes and trigger settings into
 * traceCommand and its raw parameter block, then sends the trigger source through the adaptor;
 * GetWaveData copies the channel codes back. Start sizes the sample buffers from MaxData, reopens
 * the link, writes the command and starts sampling, giving each failing step its own negative
 * code. ReStart runs SetWaveData and then Start in the mode of the last run.
 */
using System;
using LoaderDoc;
using MileLia.XLoader.DM_x;

namespace LoaderAccess
{
    public unsafe partial class TrgAccess
    {
        /// <summary>
        /// 停止種別(トレース種別の番号 WrapTraceCommand.Trace と同じ)
        /// </summary>
        public enum StopKind
        {
            HistoricalTrace = 0,
            RealTimeTrace = 1,
            TraceBack = 2,
        }

        private int maxData = 1;
        /// <summary>モニタ機能コードのグループ番号("M")</summary>
        private const byte MonitorGroup = 8;

        /// <summary>
        /// The enum's numbers are passed unchanged to the int overload.
        /// </summary>
        public bool Stop(StopKind kind, bool bCancelFlag)
        {
            return this.Stop((int)kind, bCancelFlag);
        }

        /// <summary>
        /// 波形情報(チャンネル、サンプリング、トリガ)をトレース指令に設定する
        /// </summary>
        public bool SetWaveData(RTM_WAVEINF info, TraceMode mode)
        {
            if (info == null)
            {
                return false;
            }
            // Kept as the current wave data for the rest of the class; this happens for any
            // non-null info.
            this.waveData = info;
            WrapTraceCommand cmd = this.traceCommand;
            stTRACECOMMANDPRM* p = cmd.data;

            switch (mode)
            {
                case TraceMode.HIM: cmd.TraceType = WrapTraceCommand.Trace.Histrical; break;
                case TraceMode.TBM: cmd.TraceType = WrapTraceCommand.Trace.TraceBack; break;
                default: cmd.TraceType = WrapTraceCommand.Trace.RealTime; break;
            }

            // Counts are clamped to the command's 8 analog and 16 digital slots: 10 analog
            // channels become 8, and -1 becomes 0.
            int nA = Math.Max(0, Math.Min((int)info.nNumOfAnalogCh, 8));
            int nD = Math.Max(0, Math.Min((int)info.nNumOfDigitalCh, 16));
            cmd.NumberOfAnalog = nA;
            cmd.NumberOfDigital = nD;
            cmd.NumberOfRS485No = 1;

            // 局番号: 最初のチャンネルのインバータ番号(256 はシミュレータ)
            int amp = 0;
            if (nA > 0)
            {
                amp = info.astAnalogCh[0].nInvNo;
            }
            else if (nD > 0)
            {
                amp = info.astDigitalCh[0].nInvNo;
            }
            // Station for the whole trace; it is 0 when no channel is used.
            p->PRM.nAmpNo = amp;
            cmd.set_RS485No(0, amp);

            // All 8 slots are written, so slots beyond the count are zeroed instead of keeping
            // values from an earlier setup. Analog channels use command slots 0 to 7 with channel
            // type 1.
            for (int i = 0; i < 8; i++)
            {
                ANALOG_WAVEINF a = info.astAnalogCh[i];
                bool use = i < nA && a != null;
                cmd.set_ChType(i, (short)(use ? 1 : 0));
                cmd.set_FuncCodeAddress(i, use ? a.byFuncCodeKind : (byte)0);
                cmd.set_FuncCodeNumber(i, use ? a.byFuncCodeNo : (byte)0);
                cmd.set_FuncCodeBitPosition(i, 0);
                cmd.set_BitMask(i, use ? a.wBitMask : (ushort)0);
                cmd[i] = use ? a.szBitShift : (sbyte)0;
                p->PRM.ucFncKind[i] = use ? a.byFuncCodeKind : (byte)0;
                p->PRM.ucFncNo[i] = use ? a.byFuncCodeNo : (byte)0;
                p->PRM.nDataFormat[i] = use ? a.nDataFomat : (short)0;
            }
            // Digital channels follow in command slots 8 to 23 with channel type 2; for them, the
            // function code address and number carry the file number and item.
            for (int i = 0; i < 16; i++)
            {
                DIGITAL_WAVEINF d = info.astDigitalCh[i];
                bool use = i < nD && d != null;
                cmd.set_ChType(8 + i, (short)(use ? 2 : 0));
                cmd.set_FuncCodeAddress(8 + i, use ? d.byFileNo : (byte)0);
                cmd.set_FuncCodeNumber(8 + i, use ? d.byItem : (byte)0);
                cmd.set_FuncCodeBitPosition(8 + i, use ? d.byBitPosi : (byte)0);
                // ディジタル信号はモニタ(M グループ)の語 byFileNo のビット byBitPosi
                p->PRM.ucFncKind[8 + i] = use ? MonitorGroup : (byte)0;
                p->PRM.ucFncNo[8 + i] = use ? d.byFileNo : (byte)0;
            }

            // Sampling times of 0 or less fall back to 1.0, so the command never carries 0.
            p->PRM.dSamplingTime = info.nSamplingTime > 0 ? info.nSamplingTime : 1.0;
            p->PRM.nPreTrig = info.nNumOfPreTrig;
            // Auto trace is off when stAutoTrace is null.
            cmd.IsAutoTrace = info.stAutoTrace != null && info.stAutoTrace.bAuto != 0;

            // トリガ
            short aTrgCh = 0;
            short dataType = 0;
            float trgValue = 0f;
            short aTrgType = 0;
            for (int i = 0; i < nA; i++)
            {
                ANALOG_WAVEINF a = info.astAnalogCh[i];
                if (a != null && a.bTrgFlg != 0)
                {
                    aTrgCh = (short)(i + 1);
                    dataType = a.nDataFomat;
                    // トリガレベルは表示値。ドライブの生データ(変換式の逆)で比較する
                    trgValue = a.fTrgValue;
                    if (a.conversionFormula != null && a.conversionFormula.Multiplication != 0)
                    {
                        // For example, a displayed level of 50 with Multiplication 10 and Division
                        // 1 becomes 5. A zero Multiplication or a missing formula keeps the
                        // displayed value.
                        trgValue = a.fTrgValue * a.conversionFormula.Division / a.conversionFormula.Multiplication;
                    }
                    aTrgType = a.byTrgEdge;
                    break;
                }
            }
            // Each of the 16 digital channels can trigger on its own; these stack buffers live
            // only until SetWaveData returns.
            short* dCh = stackalloc short[16];
            short* dType = stackalloc short[16];
            for (int i = 0; i < 16; i++)
            {
                DIGITAL_WAVEINF d = info.astDigitalCh[i];
                bool trg = i < nD && d != null && d.bTrgFlg != 0;
                dCh[i] = (short)(trg ? 1 : 0);
                dType[i] = (short)(trg ? d.byTrgEdge : 0);
            }
            // The result of this call is not checked; true only means that info was not null.
            this.adaptor.WriteSourceInf(aTrgCh, dataType, trgValue, aTrgType, info.nNumOfPreTrig, dCh, dType);
            return true;
        }

        /// <summary>
        /// トレース指令の内容(ドライブから読んだもの)を波形情報に戻す
        /// </summary>
        public bool GetWaveData(RTM_WAVEINF info)
        {
            if (info == null)
            {
                return false;
            }
            WrapTraceCommand cmd = this.traceCommand;
            int nA = cmd.NumberOfAnalog;
            int nD = cmd.NumberOfDigital;
            // Out-of-range counts leave info unchanged and return false.
            if (nA < 0 || nA > 8 || nD < 0 || nD > 16)
            {
                return false;
            }
            info.nNumOfAnalogCh = (short)nA;
            info.nNumOfDigitalCh = (short)nD;
            // Only function codes are restored; sampling, bit masks and triggers stay as they are
            // in info.
            for (int i = 0; i < nA; i++)
            {
                info.astAnalogCh[i].byFuncCodeKind = cmd.get_FuncCodeAddress(i);
                info.astAnalogCh[i].byFuncCodeNo = cmd.get_FuncCodeNumber(i);
            }
            // Digital slots are read from command slot 8 onward, matching SetWaveData.
            for (int i = 0; i < nD; i++)
            {
                info.astDigitalCh[i].byFileNo = cmd.get_FuncCodeAddress(8 + i);
                info.astDigitalCh[i].byItem = cmd.get_FuncCodeNumber(8 + i);
                info.astDigitalCh[i].byBitPosi = cmd.get_FuncCodeBitPosition(8 + i);
            }
            this.waveData = info;
            return true;
        }

        /// <summary>
        /// 最大取得数(1ch あたりのサンプル数)
        /// </summary>
        public int MaxData
        {
            get { return this.maxData; }
            // Values below 1 are stored as 1, so Start never sizes buffers to zero.
            set { this.maxData = Math.Max(1, value); }
        }

        /// <summary>
        /// トレース開始: バッファを確保し、リンクを開いて指令を送り、サンプリングを始める。
        /// 0: 正常、-1: リンク、-2: 指令、-3: 開始失敗
        /// </summary>
        public int Start(StartKind kind, int bankNo)
        {
            int sts;
            switch (kind)
            {
                case StartKind.HistoricalTrace: sts = WrapTraceCommand.Trace.Histrical; break;
                case StartKind.TraceBack: sts = WrapTraceCommand.Trace.TraceBack; break;
                default: sts = WrapTraceCommand.Trace.RealTime; break;
            }

            // Buffer sizes follow MaxData: 1000 samples give a channel buffer and trace buffer
            // size of 4000, and digitalDataArea and digitalGritchArea buffers of 1000. The same
            // 4000 is later handed to getTraceDataArea_RTM.
            int samples = this.maxData;
            this.data.CreateChannelBuffer(samples * 4);
            this.data.ClearCountReference();
            this.digitalDataArea.CreateBuffer(samples);
            this.digitalGritchArea.CreateBuffer(samples);
            this.traceCommand.MaxTraceBufferSize = (uint)(samples * 4);
            this.traceCommand.data->PRM.nMaxData = samples;
            this.traceCommand.IsBufferFull = false;
            this.traceCommand.TraceBackBank = (short)bankNo;
            // The trace kind number chosen above is stored as the tracing status, which ReStart
            // reads to pick the mode again.
            this.traceCommand.data->unTracingSts = sts;

            // The link is closed and reopened on every start; the method returns -1 when it does
            // not come up.
            this.AllClose();
            this.AllOpen();
            if (!this.adaptor.IsOpen)
            {
                return -1;
            }
            this.adaptor.getTraceDataArea_RTM(this.adaptor.Id, this.data.GetReference(), (uint)(samples * 4));

            // The command is first written as a whole, then reissued as a start; sampling begins
            // only if both steps succeed.
            this.traceCommand.data->unCommand = WrapTraceCommand.Type.Write;
            if (!this.adaptor.SendCommand(this.traceCommand))
            {
                return -2;
            }
            this.traceCommand.data->unCommand = WrapTraceCommand.Type.Start;
            if (!this.adaptor.IsTraceStart(this.traceCommand, this.bInitial, this.bCancel))
            {
                return -3;
            }
            // Set only after every step has succeeded.
            this.isTracing = true;
            return 0;
        }

        /// <summary>
        /// 同じ設定で再開する
        /// </summary>
        public int ReStart(RTM_WAVEINF info)
        {
            // a historical trace (also after ReHistricalCommand, status 3) restarts as historical
            int sts = this.traceCommand.data->unTracingSts;
            bool historical = sts == WrapTraceCommand.Trace.Histrical || sts == 3;
            // A historical status restarts as historical, and any other status restarts as real
            // time, so a traceback run comes back as real time. -4 means SetWaveData refused a
            // null info.
            if (!this.SetWaveData(info, historical ? TraceMode.HIM : TraceMode.RTM))
            {
                return -4;
            }
            // Restarts always use bank 0.
            return this.Start(historical ? StartKind.HistoricalTrace : StartKind.RealTimeTrace, 0);
        }

        public bool IsTracing
        {
            get { return this.isTracing; }
        }
    }
}
