/*
 * Copies a recorded trace's display settings from a real-time trace form onto a graph control and
 * exports the drawn graph as a temporary bitmap. SetDataReference hands the control its trace
 * memory references. Set pulls fresh wave, line and position info from the form and writes
 * enables, labels, styles, scales, wave types, trigger settings, shifts and conversion factors. In
 * trace-back mode Set also stores the form's channel and unit names, and SetTraceBackTrgPoint
 * writes the same trigger fields as Set, so whichever runs last wins. GetGraphImage saves to one
 * fixed temp file and loads it, and the finalizer deletes that file.
 */
using AxGRPVGLDRLib;
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Drawing;
using System.IO;

namespace ALRIRIO
{
    /// <summary>
    /// Binds an AxGrpVGLdr graph control to recorded trace data and pushes every per-channel
    /// display setting onto it. Channel settings use one flat index layout: 0 to 7 are analog
    /// channels 1 to 8, and 8 to 23 are digital channels 1 to 16.
    /// </summary>
    public class GraphAdaptor
    {
        /// <summary>
        /// Its values equal the integer wave types that Set writes for named trace-back channels: 0
        /// on analog slots and 1 on digital slots.
        /// </summary>
        public enum WaveType
        {
            Analog = 0,
            Digital = 1
        }

        /// <summary>
        /// Every method writes its settings straight onto this control, and readonly keeps one
        /// instance tied to one control for its whole lifetime.
        /// </summary>
        readonly AxGrpVGLdr graph;
        /// <summary>
        /// Set assigns this before reading it, so the trigger-point switch in Set sees the info
        /// fetched in that same call rather than what the constructor passed.
        /// </summary>
        RtmWaveInfo data;
        /// <summary>
        /// Filled only by an applied trace-back Set call and read only in trace-back mode, so both
        /// stay null until the first such call. The naming switches need AnalogName to hold 4
        /// entries and DigitalName 8 whenever those channels are displayed.
        /// </summary>
        String[] AnalogName;
        String[] DigitalName;
        /// <summary>
        /// Holds the unit names supplied by the form. Only entries 0 to 3 are read, for the first
        /// four analog axis labels in trace-back mode.
        /// </summary>
        String[] uname;
        RtmDoc doc;
        /// <summary>
        /// No method here clears it once it is true, so in trace-back mode the first Set call with
        /// flg = true unlocks all later calls. Because it is public, outside code can still read or
        /// reset it.
        /// </summary>
        public bool setflg = false;
        /// <summary>
        /// Fixed per instance. It chooses the trace-back branches in Set and decides whether
        /// SetTraceBackTrgPoint does anything.
        /// </summary>
        readonly RealTimeTraceForm.TRACE_MODE mode;

        /// <summary>
        /// Private constructor; instances are always built with a control, data and mode.
        /// </summary>
        GraphAdaptor()
        {
            setflg = false;

        }

        /// <summary>
        /// data is replaced by the form's wave info on every applied Set call.
        /// </summary>
        public GraphAdaptor(AxGrpVGLdr graph, RtmWaveInfo data, RealTimeTraceForm.TRACE_MODE mode)
        {
            // The control is kept for the life of the instance, while data is overwritten by the
            // first applied Set call.
            this.graph = graph;
            this.data = data;
            this.mode = mode;

            setflg = false;

        }

        /// <summary>
        /// The finalizer removes the exported image file. File.Delete does not throw when the file
        /// is absent. All instances share one temp path, so any instance's finalizer removes the
        /// latest export.
        /// </summary>
        ~GraphAdaptor()
        {
            try
            {
                // The name depends only on the temp directory, so this removes the same file
                // GetGraphImage wrote, whichever instance wrote it.
                File.Delete(GetGraphFileName());
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Maps references by position: the nth visible analog reference goes to TraceMemCh(n+1),
        /// and the nth visible digital reference to TraceMemDg(n+1). References past 8 analog or 16
        /// digital are dropped. Slots not reached keep their earlier values. All 16 glitch
        /// references are always copied, whatever their visibility.
        /// </summary>
        public void SetDataReference(TrgAccess access)
        {
            // Set the reference count before the per-channel references.
            graph.TraceRealCont = access.Data.CountReference;
            // Each element is placed by its position in the array, not by its channel number, so a
            // hidden channel moves every later reference down one slot.
            int[] TraceRefe = access.GetVisibleAnalogChannelReferences();
            int n = 0;
            // Example: if the call returns three references, they go to TraceMemCh1, Ch2 and Ch3,
            // and TraceMemCh4 to Ch8 keep what they had. A ninth or later element matches no case
            // and is skipped.
            foreach (int c in TraceRefe)
            {
                // The switch turns the running position into a property, since each slot is
                // written through its own property.
                switch (n)
                {
                    case 0:
                        graph.TraceMemCh1 = c;
                        break;
                    case 1:
                        graph.TraceMemCh2 = c;
                        break;
                    case 2:
                        graph.TraceMemCh3 = c;
                        break;
                    case 3:
                        graph.TraceMemCh4 = c;
                        break;
                    case 4:
                        graph.TraceMemCh5 = c;
                        break;
                    case 5:
                        graph.TraceMemCh6 = c;
                        break;
                    case 6:
                        graph.TraceMemCh7 = c;
                        break;
                    case 7:
                        graph.TraceMemCh8 = c;
                        break;
                }
                // The counter advances even when no case matched, so elements past the eighth are
                // passed over without error.
                ++n;
            }

            // Digital references follow the same positional rule but fill up to sixteen slots,
            // TraceMemDg1 to TraceMemDg16.
            int[] GraphRefe = access.GetVisibleDigitalChannelReferences();
            // Restarting at 0 makes digital slot numbering independent of how many analog
            // references there were.
            n = 0;

            // Example: a two-element array fills TraceMemDg1 and TraceMemDg2, and slots 3 to 16
            // keep their earlier values.
            foreach (int c in GraphRefe)
            {
                switch (n)
                {
                    case 0:
                        graph.TraceMemDg1 = c;
                        break;
                    case 1:
                        graph.TraceMemDg2 = c;
                        break;
                    case 2:
                        graph.TraceMemDg3 = c;
                        break;
                    case 3:
                        graph.TraceMemDg4 = c;
                        break;
                    case 4:
                        graph.TraceMemDg5 = c;
                        break;
                    case 5:
                        graph.TraceMemDg6 = c;
                        break;
                    case 6:
                        graph.TraceMemDg7 = c;
                        break;
                    case 7:
                        graph.TraceMemDg8 = c;
                        break;
                    case 8:
                        graph.TraceMemDg9 = c;
                        break;
                    case 9:
                        graph.TraceMemDg10 = c;
                        break;
                    case 10:
                        graph.TraceMemDg11 = c;
                        break;
                    case 11:
                        graph.TraceMemDg12 = c;
                        break;
                    case 12:
                        graph.TraceMemDg13 = c;
                        break;
                    case 13:
                        graph.TraceMemDg14 = c;
                        break;
                    case 14:
                        graph.TraceMemDg15 = c;
                        break;
                    case 15:
                        graph.TraceMemDg16 = c;
                        break;
                }
                ++n;
            }
            // These come from a separate DigitalGritch object rather than a visible-reference
            // list, so each glitch slot matches its channel number instead of a position in a
            // filtered list.
            graph.TraceMemGrg1 = access.DigitalGritch.Ch1Reference;
            graph.TraceMemGrg2 = access.DigitalGritch.Ch2Reference;
            graph.TraceMemGrg3 = access.DigitalGritch.Ch3Reference;
            graph.TraceMemGrg4 = access.DigitalGritch.Ch4Reference;
            graph.TraceMemGrg5 = access.DigitalGritch.Ch5Reference;
            graph.TraceMemGrg6 = access.DigitalGritch.Ch6Reference;
            graph.TraceMemGrg7 = access.DigitalGritch.Ch7Reference;
            graph.TraceMemGrg8 = access.DigitalGritch.Ch8Reference;
            graph.TraceMemGrg9 = access.DigitalGritch.Ch9Reference;
            graph.TraceMemGrg10 = access.DigitalGritch.Ch10Reference;
            graph.TraceMemGrg11 = access.DigitalGritch.Ch11Reference;
            graph.TraceMemGrg12 = access.DigitalGritch.Ch12Reference;
            graph.TraceMemGrg13 = access.DigitalGritch.Ch13Reference;
            graph.TraceMemGrg14 = access.DigitalGritch.Ch14Reference;
            graph.TraceMemGrg15 = access.DigitalGritch.Ch15Reference;
            graph.TraceMemGrg16 = access.DigitalGritch.Ch16Reference;
        }

        /// <summary>
        /// Only trace-back mode with a negative data count resets the trigger to the left edge and
        /// locks it. Every other case leaves the trigger settings untouched.
        /// </summary>
        public void SetTraceBackTrgPoint(TrgAccess access)
        {
            // Set also writes TrgPntX and TrgPointMove. Calling this after Set replaces the
            // trigger values Set chose, and calling Set afterwards replaces these.
            if (mode == RealTimeTraceForm.TRACE_MODE.TBM && access.Data.Count < 0)
            {
                // Zero places the trigger at the left edge, unlike Set's trace-back value of a
                // pre-trigger count minus one.
                graph.TrgPntX = 0;
                graph.TrgPointMove = false;
            }
        }

        /// <summary>
        /// Passes flg = false, so in trace-back mode this applies only if an earlier call already
        /// set setflg. In the other modes it always applies.
        /// </summary>
        public void Set(RealTimeTraceForm formReal)
        {
            Set(formReal, false);
        }

        /// <summary>
        /// Reads the form's wave, line and position info and writes it onto the control in one
        /// pass. It needs awf with at least 8 entries, dwf with at least 16, and 24-entry line,
        /// position and byChKind arrays, because fixed indices up to 7, 15 and 23 are read without
        /// checks.
        /// </summary>
        public void Set(RealTimeTraceForm formReal, bool flg)
        {

            // flg can only set the latch, never clear it. A false argument leaves setflg as it
            // was.
            if (flg)
            {
                setflg = true;
            }

            // In trace-back mode (TBM) nothing is applied until a call passes flg = true. After
            // that, setflg stays true, so later calls apply even with flg = false. Other modes
            // always apply.
            if (setflg || mode != RealTimeTraceForm.TRACE_MODE.TBM)
            {

                // Fetched again on each applied call, so the control reflects the form's current
                // settings rather than a snapshot taken at construction.
                data = formReal.getRtmWaveInfo();
                RTM_WAVEINF wf = data.m_stRtmWaveInf;
                GRAPH_LINEINF ln = data.getGraphLineInf();
                // Per-channel analog and digital info. Indices 0 to 7 of awf and 0 to 15 of dwf
                // map to channels 1 to 8 and 1 to 16.
                ANALOG_WAVEINF[] awf = wf.astAnalogCh;
                DIGITAL_WAVEINF[] dwf = wf.astDigitalCh;
                // Position info supplies the scale, zoom and X-shift arrays, all in the 24-slot
                // flat layout.
                GRAPH_POSITIONINF pos = data.getGraphPosInf();

                // Names are refreshed only in trace-back mode. Other modes never read these
                // fields, so they keep whatever an earlier trace-back call stored.
                if (mode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // These are read later in the same call by the trace-back naming switches and
                    // unit labels, so they must be stored before those steps.
                    AnalogName = formReal.getAnalogName();
                    DigitalName = formReal.getDigitalName();
                    this.uname = formReal.getUnitName();
                    doc = formReal.getDoc();

                }

                // If any analog channel has isHighSampling == 0, the loop uses nHighSamplingTime
                // and stops. Otherwise the last pass leaves nSamplingTime. If nNumOfAnalogCh is 0,
                // SampleTime keeps whatever the control already had.
                for (int acn = 0; acn < wf.nNumOfAnalogCh; acn++)
                {
                    // Example: with three analog channels whose isHighSampling values are 1, 1 and
                    // 0, passes 0 and 1 write nSamplingTime, then pass 2 writes nHighSamplingTime
                    // and stops, so the high-sampling value wins.
                    if (wf.astAnalogCh[acn].isHighSampling == 0)
                    {
                        // Breaking here stops a later channel from overwriting the high-sampling
                        // time with nSamplingTime.
                        graph.SampleTime = wf.nHighSamplingTime;
                        break;
                    }

                    graph.SampleTime = wf.nSamplingTime;
                }

                // The stored value is a Win32 COLORREF (0x00BBGGRR), as for the channel colours below.
                graph.AxisColor = ColorTranslator.FromWin32((int)ln.dwGridLineColor);
                // The grid line kind is passed as a plain integer with no range check.
                graph.AxisBorder = (int)ln.nGridLineKind;
                // Comparing with 1 makes the flag true only for exactly 1, so a stored 2 turns the
                // channel off. Convert.ToBoolean on a bool returns it unchanged.
                graph.ACh1Enable = Convert.ToBoolean(awf[0].bDispFlg == 1);
                graph.ACh2Enable = Convert.ToBoolean(awf[1].bDispFlg == 1);
                graph.ACh3Enable = Convert.ToBoolean(awf[2].bDispFlg == 1);
                graph.ACh4Enable = Convert.ToBoolean(awf[3].bDispFlg == 1);
                graph.ACh5Enable = Convert.ToBoolean(awf[4].bDispFlg == 1);
                graph.ACh6Enable = Convert.ToBoolean(awf[5].bDispFlg == 1);
                graph.ACh7Enable = Convert.ToBoolean(awf[6].bDispFlg == 1);
                graph.ACh8Enable = Convert.ToBoolean(awf[7].bDispFlg == 1);
                // Digital enables read dwf indices 0 to 15 directly, with no limit taken from the
                // form's INI maximum.
                graph.DCh1Enable = Convert.ToBoolean(dwf[0].bDispFlg == 1);
                graph.DCh2Enable = Convert.ToBoolean(dwf[1].bDispFlg == 1);
                graph.DCh3Enable = Convert.ToBoolean(dwf[2].bDispFlg == 1);
                graph.DCh4Enable = Convert.ToBoolean(dwf[3].bDispFlg == 1);
                graph.DCh5Enable = Convert.ToBoolean(dwf[4].bDispFlg == 1);
                graph.DCh6Enable = Convert.ToBoolean(dwf[5].bDispFlg == 1);
                graph.DCh7Enable = Convert.ToBoolean(dwf[6].bDispFlg == 1);
                graph.DCh8Enable = Convert.ToBoolean(dwf[7].bDispFlg == 1);
                graph.DCh9Enable = Convert.ToBoolean(dwf[8].bDispFlg == 1);
                graph.DCh10Enable = Convert.ToBoolean(dwf[9].bDispFlg == 1);
                graph.DCh11Enable = Convert.ToBoolean(dwf[10].bDispFlg == 1);
                graph.DCh12Enable = Convert.ToBoolean(dwf[11].bDispFlg == 1);
                graph.DCh13Enable = Convert.ToBoolean(dwf[12].bDispFlg == 1);
                graph.DCh14Enable = Convert.ToBoolean(dwf[13].bDispFlg == 1);
                graph.DCh15Enable = Convert.ToBoolean(dwf[14].bDispFlg == 1);
                graph.DCh16Enable = Convert.ToBoolean(dwf[15].bDispFlg == 1);

                // Reset on every applied call, so any earlier X offset on the control is cleared.
                graph.AxisXOffset = 0;

                // This local array hides the uname field. Only the TBM branch below reads the
                // field through this.uname.
                string[] uname = new string[24];

                // Example: with nNumOfAnalogCh = 3, entries 0 to 2 take awf unit names and 3 to 23
                // become empty. nNumOfAnalogCh must not exceed awf's length, because every entry
                // below it indexes awf directly, including positions 8 to 23.
                for (int un = 0; un < uname.Length; un++)
                {
                    // Entries at or past nNumOfAnalogCh become empty strings, so their axis label
                    // reads "[/div]". The digital entries 8 to 23 are filled only if
                    // nNumOfAnalogCh exceeds 8.
                    uname[un] = un < wf.nNumOfAnalogCh ? awf[un].szUnitName : "";

                }

                // Trace-back takes the first four analog unit names from the form, and the rest
                // from the wave info as in the other modes.
                if (mode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // this.uname needs at least four entries here. The local array built above is
                    // not used for these four labels in this branch.
                    graph.AchY1UnitText = "[" + this.uname[0] + "/div]";
                    graph.AchY2UnitText = "[" + this.uname[1] + "/div]";
                    graph.AchY3UnitText = "[" + this.uname[2] + "/div]";
                    graph.AchY4UnitText = "[" + this.uname[3] + "/div]";
                }
                else
                {
                    // Outside trace-back mode the first four labels come from the wave info's own
                    // unit names.
                    graph.AchY1UnitText = "[" + uname[0] + "/div]";
                    graph.AchY2UnitText = "[" + uname[1] + "/div]";
                    graph.AchY3UnitText = "[" + uname[2] + "/div]";
                    graph.AchY4UnitText = "[" + uname[3] + "/div]";
                }                    

                // Labels 5 to 8 come from the local array in every mode. They are empty when fewer
                // than five analog channels are counted.
                graph.AchY5UnitText = "[" + uname[4] + "/div]";
                graph.AchY6UnitText = "[" + uname[5] + "/div]";
                graph.AchY7UnitText = "[" + uname[6] + "/div]";
                graph.AchY8UnitText = "[" + uname[7] + "/div]";

                // Digital unit labels get no "[.../div]" wrapping, unlike the analog ones.
                graph.DchY1UnitText = uname[8];
                // Digital labels take entries 8 to 23 of the local array, which stay empty unless
                // nNumOfAnalogCh is above 8.
                graph.DchY2UnitText = uname[9];
                graph.DchY3UnitText = uname[10];
                graph.DchY4UnitText = uname[11];
                graph.DchY5UnitText = uname[12];
                graph.DchY6UnitText = uname[13];
                graph.DchY7UnitText = uname[14];
                graph.DchY8UnitText = uname[15];
                graph.DchY9UnitText = uname[16];
                graph.DchY10UnitText = uname[17];
                graph.DchY11UnitText = uname[18];
                graph.DchY12UnitText = uname[19];
                graph.DchY13UnitText = uname[20];
                graph.DchY14UnitText = uname[21];
                graph.DchY15UnitText = uname[22];
                graph.DchY16UnitText = uname[23];

                // Names, line names and wave types are set only for displayed channels. A channel
                // hidden now keeps the name and type from an earlier call.
                if (mode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // Only analog channels 1 to 4 and digital channels 1 to 8 get names here, and
                    // only when displayed. The switch ignores higher channel numbers even if the
                    // form's maximum allows them.
                    for (int ch = 0; ch < formReal.ANALOG_CH_INI_MAX; ch++)
                    {
                        // The loop runs up to the form's INI maximum, so awf must hold at least
                        // that many entries. The flag must be exactly 1.
                        if (awf[ch].bDispFlg == 1)
                        {
                            // Only cases 0 to 3 exist, so ch values of 4 and above do nothing even
                            // when the channel is displayed.
                            switch (ch)
                            {
                                case 0:
                                    graph.AchY1WaveName = AnalogName[0];
                                    // The line name is the zero-based index plus one, so ch = 0
                                    // gives A-CH1.
                                    graph.AchY1LnName = "A-CH" + (ch + 1);
                                    // 0 is the analog wave type, the same value as
                                    // WaveType.Analog.
                                    graph.AchY1WaveType = 0;
                                    break;
                                case 1:
                                    graph.AchY2WaveName = AnalogName[1];
                                    graph.AchY2LnName = "A-CH" + (ch + 1);
                                    graph.AchY2WaveType = 0;
                                    break;
                                case 2:
                                    graph.AchY3WaveName = AnalogName[2];
                                    graph.AchY3LnName = "A-CH" + (ch + 1);
                                    graph.AchY3WaveType = 0;
                                    break;
                                case 3:
                                    graph.AchY4WaveName = AnalogName[3];
                                    graph.AchY4LnName = "A-CH" + (ch + 1);
                                    graph.AchY4WaveType = 0;
                                    break;
                            }
                        }
                    }

                    for (int ch = 0; ch < formReal.DIGITAL_CH_INI_MAX; ch++)
                    {
                        // DigitalName needs at least 8 entries, and dwf needs at least
                        // DIGITAL_CH_INI_MAX entries.
                        if (dwf[ch].bDispFlg == 1)
                        {
                            // Cases cover 0 to 7 only, so displayed digital channels 9 to 16 get
                            // no name here.
                            switch (ch)
                            {
                                case 0:
                                    // Uses the same naming pattern as analog, giving D-CH1 for ch
                                    // = 0.
                                    graph.DchY1WaveName = DigitalName[0];
                                    graph.DchY1LnName = "D-CH" + (ch + 1);
                                    // 1 is the digital wave type, the same value as
                                    // WaveType.Digital.
                                    graph.DchY1WaveType = 1;
                                    break;
                                case 1:
                                    graph.DchY2WaveName = DigitalName[1];
                                    graph.DchY2LnName = "D-CH" + (ch + 1);
                                    graph.DchY2WaveType = 1;
                                    break;
                                case 2:
                                    graph.DchY3WaveName = DigitalName[2];
                                    graph.DchY3LnName = "D-CH" + (ch + 1);
                                    graph.DchY3WaveType = 1;
                                    break;
                                case 3:
                                    graph.DchY4WaveName = DigitalName[3];
                                    graph.DchY4LnName = "D-CH" + (ch + 1);
                                    graph.DchY4WaveType = 1;
                                    break;
                                case 4:
                                    graph.DchY5WaveName = DigitalName[4];
                                    graph.DchY5LnName = "D-CH" + (ch + 1);
                                    graph.DchY5WaveType = 1;
                                    break;
                                case 5:
                                    graph.DchY6WaveName = DigitalName[5];
                                    graph.DchY6LnName = "D-CH" + (ch + 1);
                                    graph.DchY6WaveType = 1;
                                    break;
                                case 6:
                                    graph.DchY7WaveName = DigitalName[6];
                                    graph.DchY7LnName = "D-CH" + (ch + 1);
                                    graph.DchY7WaveType = 1;
                                    break;
                                case 7:
                                    graph.DchY8WaveName = DigitalName[7];
                                    graph.DchY8LnName = "D-CH" + (ch + 1);
                                    graph.DchY8WaveType = 1;
                                    break;
                            }
                        }

                    }
                }

                // The line kind, thickness, colour, scale, zoom and shift arrays all share the
                // flat layout: indices 0 to 7 for analog Y1 to Y8 and 8 to 23 for digital Y1 to
                // Y16.
                graph.AchY1Line = (int)ln.nChLineKind[0];
                graph.AchY2Line = (int)ln.nChLineKind[1];
                graph.AchY3Line = (int)ln.nChLineKind[2];
                graph.AchY4Line = (int)ln.nChLineKind[3];
                graph.AchY5Line = (int)ln.nChLineKind[4];
                graph.AchY6Line = (int)ln.nChLineKind[5];
                graph.AchY7Line = (int)ln.nChLineKind[6];
                graph.AchY8Line = (int)ln.nChLineKind[7];
                // Digital line kinds start at index 8, right after the eight analog slots.
                graph.DchY1Line = (int)ln.nChLineKind[8];
                graph.DchY2Line = (int)ln.nChLineKind[9];
                graph.DchY3Line = (int)ln.nChLineKind[10];
                graph.DchY4Line = (int)ln.nChLineKind[11];
                graph.DchY5Line = (int)ln.nChLineKind[12];
                graph.DchY6Line = (int)ln.nChLineKind[13];
                graph.DchY7Line = (int)ln.nChLineKind[14];
                graph.DchY8Line = (int)ln.nChLineKind[15];
                graph.DchY9Line = (int)ln.nChLineKind[16];
                graph.DchY10Line = (int)ln.nChLineKind[17];
                graph.DchY11Line = (int)ln.nChLineKind[18];
                graph.DchY12Line = (int)ln.nChLineKind[19];
                graph.DchY13Line = (int)ln.nChLineKind[20];
                graph.DchY14Line = (int)ln.nChLineKind[21];
                graph.DchY15Line = (int)ln.nChLineKind[22];
                graph.DchY16Line = (int)ln.nChLineKind[23];
                // Thickness values are cast to int without range checks.
                graph.AchY1LnBor = (int)ln.nChLineThickness[0];
                graph.AchY2LnBor = (int)ln.nChLineThickness[1];
                graph.AchY3LnBor = (int)ln.nChLineThickness[2];
                graph.AchY4LnBor = (int)ln.nChLineThickness[3];
                graph.AchY5LnBor = (int)ln.nChLineThickness[4];
                graph.AchY6LnBor = (int)ln.nChLineThickness[5];
                graph.AchY7LnBor = (int)ln.nChLineThickness[6];
                graph.AchY8LnBor = (int)ln.nChLineThickness[7];
                graph.DchY1LnBor = (int)ln.nChLineThickness[8];
                graph.DchY2LnBor = (int)ln.nChLineThickness[9];
                graph.DchY3LnBor = (int)ln.nChLineThickness[10];
                graph.DchY4LnBor = (int)ln.nChLineThickness[11];
                graph.DchY5LnBor = (int)ln.nChLineThickness[12];
                graph.DchY6LnBor = (int)ln.nChLineThickness[13];
                graph.DchY7LnBor = (int)ln.nChLineThickness[14];
                graph.DchY8LnBor = (int)ln.nChLineThickness[15];
                graph.DchY9LnBor = (int)ln.nChLineThickness[16];
                graph.DchY10LnBor = (int)ln.nChLineThickness[17];
                graph.DchY11LnBor = (int)ln.nChLineThickness[18];
                graph.DchY12LnBor = (int)ln.nChLineThickness[19];
                graph.DchY13LnBor = (int)ln.nChLineThickness[20];
                graph.DchY14LnBor = (int)ln.nChLineThickness[21];
                graph.DchY15LnBor = (int)ln.nChLineThickness[22];
                graph.DchY16LnBor = (int)ln.nChLineThickness[23];
                // Example: a stored 0x000000FF has red in the low byte, so FromWin32 yields pure
                // red, while 0x00FF0000 yields pure blue.
                graph.AchY1LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[0]);
                graph.AchY2LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[1]);
                graph.AchY3LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[2]);
                graph.AchY4LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[3]);
                graph.AchY5LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[4]);
                graph.AchY6LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[5]);
                graph.AchY7LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[6]);
                graph.AchY8LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[7]);
                graph.DchY1LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[8]);
                graph.DchY2LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[9]);
                graph.DchY3LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[10]);
                graph.DchY4LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[11]);
                graph.DchY5LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[12]);
                graph.DchY6LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[13]);
                graph.DchY7LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[14]);
                graph.DchY8LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[15]);
                graph.DchY9LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[16]);
                graph.DchY10LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[17]);
                graph.DchY11LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[18]);
                graph.DchY12LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[19]);
                graph.DchY13LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[20]);
                graph.DchY14LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[21]);
                graph.DchY15LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[22]);
                graph.DchY16LnCl = ColorTranslator.FromWin32((int)ln.dwChLineColor[23]);
                // The cast to float narrows each scale, so a value more precise than a float can
                // hold is rounded.
                graph.AchY1ScaleValue = (float)pos.fChScale[0];
                graph.AchY2ScaleValue = (float)pos.fChScale[1];
                graph.AchY3ScaleValue = (float)pos.fChScale[2];
                graph.AchY4ScaleValue = (float)pos.fChScale[3];
                graph.AchY5ScaleValue = (float)pos.fChScale[4];
                graph.AchY6ScaleValue = (float)pos.fChScale[5];
                graph.AchY7ScaleValue = (float)pos.fChScale[6];
                graph.AchY8ScaleValue = (float)pos.fChScale[7];
                graph.DchY1ScaleValue = (float)pos.fChScale[8];
                graph.DchY2ScaleValue = (float)pos.fChScale[9];
                graph.DchY3ScaleValue = (float)pos.fChScale[10];
                graph.DchY4ScaleValue = (float)pos.fChScale[11];
                graph.DchY5ScaleValue = (float)pos.fChScale[12];
                graph.DchY6ScaleValue = (float)pos.fChScale[13];
                graph.DchY7ScaleValue = (float)pos.fChScale[14];
                graph.DchY8ScaleValue = (float)pos.fChScale[15];
                graph.DchY9ScaleValue = (float)pos.fChScale[16];
                graph.DchY10ScaleValue = (float)pos.fChScale[17];
                graph.DchY11ScaleValue = (float)pos.fChScale[18];
                graph.DchY12ScaleValue = (float)pos.fChScale[19];
                graph.DchY13ScaleValue = (float)pos.fChScale[20];
                graph.DchY14ScaleValue = (float)pos.fChScale[21];
                graph.DchY15ScaleValue = (float)pos.fChScale[22];
                graph.DchY16ScaleValue = (float)pos.fChScale[23];
                // Zoom values are assigned without a cast, so their element type converts
                // implicitly to the control's property type.
                graph.AchY1Amplitude = pos.nChZoom[0];
                graph.AchY2Amplitude = pos.nChZoom[1];
                graph.AchY3Amplitude = pos.nChZoom[2];
                graph.AchY4Amplitude = pos.nChZoom[3];
                graph.AchY5Amplitude = pos.nChZoom[4];
                graph.AchY6Amplitude = pos.nChZoom[5];
                graph.AchY7Amplitude = pos.nChZoom[6];
                graph.AchY8Amplitude = pos.nChZoom[7];
                graph.DchY1Amplitude = pos.nChZoom[8];
                graph.DchY2Amplitude = pos.nChZoom[9];
                graph.DchY3Amplitude = pos.nChZoom[10];
                graph.DchY4Amplitude = pos.nChZoom[11];
                graph.DchY5Amplitude = pos.nChZoom[12];
                graph.DchY6Amplitude = pos.nChZoom[13];
                graph.DchY7Amplitude = pos.nChZoom[14];
                graph.DchY8Amplitude = pos.nChZoom[15];
                graph.DchY9Amplitude = pos.nChZoom[16];
                graph.DchY10Amplitude = pos.nChZoom[17];
                graph.DchY11Amplitude = pos.nChZoom[18];
                graph.DchY12Amplitude = pos.nChZoom[19];
                graph.DchY13Amplitude = pos.nChZoom[20];
                graph.DchY14Amplitude = pos.nChZoom[21];
                graph.DchY15Amplitude = pos.nChZoom[22];
                graph.DchY16Amplitude = pos.nChZoom[23];

                // Sized for 8 analog plus 16 digital channels. The form's INI maximums must not
                // exceed 8 and 16, or the writes below run out of range.
                var DispFlg = new bool[24];


                // Slots at or past the INI maximum keep the default false, so those channels are
                // never shown, whatever their flags say.
                for (int ch = 0; ch < formReal.ANALOG_CH_INI_MAX; ch++)
                {
                    DispFlg[ch] = awf[ch].bDispFlg == 1;
                }

                for (int ch = 0; ch < formReal.DIGITAL_CH_INI_MAX; ch++)
                {
                    // The offset of 8 puts digital channel flags after the eight analog slots.
                    // This matches the index layout used for line kind, colour, scale and shift.
                    DispFlg[ch + 8] = dwf[ch].bDispFlg == 1;
                }

                // Show is limited by the INI maximums, while Enable above is not. Example: with
                // ANALOG_CH_INI_MAX = 4 and awf[5].bDispFlg = 1, ACh6Enable is true but AchY6Show
                // is false.
                graph.AchY1Show = Convert.ToBoolean(DispFlg[0]);
                graph.AchY2Show = Convert.ToBoolean(DispFlg[1]);
                graph.AchY3Show = Convert.ToBoolean(DispFlg[2]);
                graph.AchY4Show = Convert.ToBoolean(DispFlg[3]);
                graph.AchY5Show = Convert.ToBoolean(DispFlg[4]);
                graph.AchY6Show = Convert.ToBoolean(DispFlg[5]);
                graph.AchY7Show = Convert.ToBoolean(DispFlg[6]);
                graph.AchY8Show = Convert.ToBoolean(DispFlg[7]);
                graph.DchY1Show = Convert.ToBoolean(DispFlg[8]);
                graph.DchY2Show = Convert.ToBoolean(DispFlg[9]);
                graph.DchY3Show = Convert.ToBoolean(DispFlg[10]);
                graph.DchY4Show = Convert.ToBoolean(DispFlg[11]);
                graph.DchY5Show = Convert.ToBoolean(DispFlg[12]);
                graph.DchY6Show = Convert.ToBoolean(DispFlg[13]);
                graph.DchY7Show = Convert.ToBoolean(DispFlg[14]);
                graph.DchY8Show = Convert.ToBoolean(DispFlg[15]);
                graph.DchY9Show = Convert.ToBoolean(DispFlg[16]);
                graph.DchY10Show = Convert.ToBoolean(DispFlg[17]);
                graph.DchY11Show = Convert.ToBoolean(DispFlg[18]);
                graph.DchY12Show = Convert.ToBoolean(DispFlg[19]);
                graph.DchY13Show = Convert.ToBoolean(DispFlg[20]);
                graph.DchY14Show = Convert.ToBoolean(DispFlg[21]);
                graph.DchY15Show = Convert.ToBoolean(DispFlg[22]);
                graph.DchY16Show = Convert.ToBoolean(DispFlg[23]);

                // In trace-back mode, wave types for analog 1 to 4 and digital 1 to 8 were already
                // set by the naming switches above, and only for displayed channels. Skipping them
                // here keeps those values. Channels past those ranges take byChKind in every mode.
                if (mode != RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // byChKind needs 24 entries: indices 0 to 7 hold analog kinds and 8 to 23 hold
                    // digital kinds.
                    graph.AchY1WaveType = (int)wf.byChKind[0];
                    graph.AchY2WaveType = (int)wf.byChKind[1];
                    graph.AchY3WaveType = (int)wf.byChKind[2];
                    graph.AchY4WaveType = (int)wf.byChKind[3];
                }
                // Analog channels 5 to 8 take byChKind in every mode, since the trace-back switch
                // has no case for them.
                graph.AchY5WaveType = (int)wf.byChKind[4];
                graph.AchY6WaveType = (int)wf.byChKind[5];
                graph.AchY7WaveType = (int)wf.byChKind[6];
                graph.AchY8WaveType = (int)wf.byChKind[7];

                if (mode != RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // Digital channels 1 to 8 take byChKind only outside trace-back mode, matching
                    // the eight channels the trace-back switch names.
                    graph.DchY1WaveType = (int)wf.byChKind[8];
                    graph.DchY2WaveType = (int)wf.byChKind[9];
                    graph.DchY3WaveType = (int)wf.byChKind[10];
                    graph.DchY4WaveType = (int)wf.byChKind[11];
                    graph.DchY5WaveType = (int)wf.byChKind[12];
                    graph.DchY6WaveType = (int)wf.byChKind[13];
                    graph.DchY7WaveType = (int)wf.byChKind[14];
                    graph.DchY8WaveType = (int)wf.byChKind[15];
                }
                // Digital channels 9 to 16 take byChKind in every mode, since no trace-back switch
                // case covers them.
                graph.DchY9WaveType = (int)wf.byChKind[16];
                graph.DchY10WaveType = (int)wf.byChKind[17];
                graph.DchY11WaveType = (int)wf.byChKind[18];
                graph.DchY12WaveType = (int)wf.byChKind[19];
                graph.DchY13WaveType = (int)wf.byChKind[20];
                graph.DchY14WaveType = (int)wf.byChKind[21];
                graph.DchY15WaveType = (int)wf.byChKind[22];
                graph.DchY16WaveType = (int)wf.byChKind[23];
                // All eight analog channels get trace memory type 1 in every mode.
                graph.TraceSelect = 1;
                // These are written with the same value on each applied call, independent of the
                // wave info.
                graph.ACh1TraceMemType = 1;
                graph.ACh2TraceMemType = 1;
                graph.ACh3TraceMemType = 1;
                graph.ACh4TraceMemType = 1;
                graph.ACh5TraceMemType = 1;
                graph.ACh6TraceMemType = 1;
                graph.ACh7TraceMemType = 1;
                graph.ACh8TraceMemType = 1;

                // A mode value other than RTM, HIM and TBM matches no case and leaves the trigger
                // settings as they were.
                switch (mode)
                {
                    // Real-time mode fixes the trigger in place and turns wave mixing off.
                    case RealTimeTraceForm.TRACE_MODE.RTM:
                        graph.TrgPointMove = false;
                        graph.WaveMixture = false;
                        // Real-time and history modes place the trigger at the pre-trigger count
                        // and do not let it move.
                        graph.TrgPntX = (int)data.m_stRtmWaveInf.nNumOfPreTrig;
                        break;
                    case RealTimeTraceForm.TRACE_MODE.HIM:
                        graph.TrgPointMove = false;
                        graph.WaveMixture = false;
                        // History mode uses the same trigger settings as real-time mode.
                        graph.TrgPntX = (int)data.m_stRtmWaveInf.nNumOfPreTrig;
                        break;
                    case RealTimeTraceForm.TRACE_MODE.TBM:
                        // flg is reused here as a scratch result and no longer means the caller's
                        // argument. setflg has already captured that value.
                        flg = false;
                        for (int ch = 0; ch < data.m_stRtmWaveInf.nNumOfAnalogCh; ch++)
                        {
                            // Mixed waves are enabled in trace-back mode when any analog channel
                            // has isHighSampling == 0. The SampleTime loop above uses the same
                            // test.
                            if (data.m_stRtmWaveInf.astAnalogCh[ch].isHighSampling == 0)
                            {
                                flg = true;
                                break;
                            }

                        }
                        // Both branches let the trigger point move. They differ only in whether
                        // waves are mixed and in which pre-trigger count is used.
                        if (flg)
                        {
                            // This branch uses nNumOfHighPreTrig. A count of 0 gives TrgPntX = -1.
                            graph.TrgPointMove = true;
                            graph.WaveMixture = true;
                            // Trace-back positions the trigger one sample before the pre-trigger
                            // count. For example, 100 pre-trigger samples put TrgPntX at 99. RTM
                            // and HIM use the count itself.
                            graph.TrgPntX = data.m_stRtmWaveInf.nNumOfHighPreTrig - 1;
                        }
                        else
                        {
                            graph.TrgPointMove = true;
                            graph.WaveMixture = false;
                            // This branch uses nNumOfPreTrig with the same minus-one offset, so 50
                            // gives 49 and 0 gives -1.
                            graph.TrgPntX = data.m_stRtmWaveInf.nNumOfPreTrig - 1;
                        }
                        break;
                }
                // Becomes true once any of the 24 trigger slots is set. It is read only in
                // trace-back mode.
                var ch2 = false;
                // Slots at or past the INI maximums stay false unless the trace-back fallback
                // below sets all 24.
                var TrgFlg = new bool[24];
                for (int ch = 0; ch < formReal.ANALOG_CH_INI_MAX; ch++)
                {
                    // Analog triggers need bTrgFlg exactly 1, so a stored 2 leaves the trigger
                    // off.
                    TrgFlg[ch] = awf[ch].bTrgFlg == 1;
                }
                for (int ch = 0; ch < formReal.DIGITAL_CH_INI_MAX; ch++)
                {
                    // Digital triggers are enabled by any nonzero bTrgFlg, while analog triggers
                    // need exactly 1. Keep the two tests distinct if the flag encoding changes.
                    TrgFlg[ch + 8] = dwf[ch].bTrgFlg != 0;
                }

                if (mode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    // The scan covers all 24 slots, but slots beyond the INI maximums are always
                    // false at this point.
                    for (int ch = 0; ch < 24; ch++)
                    {
                        if (TrgFlg[ch])
                        {
                            ch2 = true;
                            break;
                        }
                    }

                    // In trace-back mode, if no channel has a trigger flag, all 24 channels are
                    // trigger-enabled rather than none.
                    if (ch2 == false)
                    {
                        // Example: with no flagged channel, even slots past the INI maximums
                        // become true, so every TrgEnable property below is set.
                        for (int ch = 0; ch < 24; ch++)
                        {
                            TrgFlg[ch] = true;
                        }
                    }
                }

                // Outside trace-back mode these follow the flags directly, so a setup with no
                // flagged channel disables every trigger.
                graph.AchY1TrgEnable = Convert.ToBoolean(TrgFlg[0]);
                graph.AchY2TrgEnable = Convert.ToBoolean(TrgFlg[1]);
                graph.AchY3TrgEnable = Convert.ToBoolean(TrgFlg[2]);
                graph.AchY4TrgEnable = Convert.ToBoolean(TrgFlg[3]);
                graph.AchY5TrgEnable = Convert.ToBoolean(TrgFlg[4]);
                graph.AchY6TrgEnable = Convert.ToBoolean(TrgFlg[5]);
                graph.AchY7TrgEnable = Convert.ToBoolean(TrgFlg[6]);
                graph.AchY8TrgEnable = Convert.ToBoolean(TrgFlg[7]);
                graph.DchY1TrgEnable = Convert.ToBoolean(TrgFlg[8]);
                graph.DchY2TrgEnable = Convert.ToBoolean(TrgFlg[9]);
                graph.DchY3TrgEnable = Convert.ToBoolean(TrgFlg[10]);
                graph.DchY4TrgEnable = Convert.ToBoolean(TrgFlg[11]);
                graph.DchY5TrgEnable = Convert.ToBoolean(TrgFlg[12]);
                graph.DchY6TrgEnable = Convert.ToBoolean(TrgFlg[13]);
                graph.DchY7TrgEnable = Convert.ToBoolean(TrgFlg[14]);
                graph.DchY8TrgEnable = Convert.ToBoolean(TrgFlg[15]);
                graph.DchY9TrgEnable = Convert.ToBoolean(TrgFlg[16]);
                graph.DchY10TrgEnable = Convert.ToBoolean(TrgFlg[17]);
                graph.DchY11TrgEnable = Convert.ToBoolean(TrgFlg[18]);
                graph.DchY12TrgEnable = Convert.ToBoolean(TrgFlg[19]);
                graph.DchY13TrgEnable = Convert.ToBoolean(TrgFlg[20]);
                graph.DchY14TrgEnable = Convert.ToBoolean(TrgFlg[21]);
                graph.DchY15TrgEnable = Convert.ToBoolean(TrgFlg[22]);
                graph.DchY16TrgEnable = Convert.ToBoolean(TrgFlg[23]);
                // Per-channel X shifts follow the same 24-slot index layout as the scale and zoom
                // values above.
                graph.AchX1Shift = (int)pos.nChXBias[0];
                graph.AchX2Shift = (int)pos.nChXBias[1];
                graph.AchX3Shift = (int)pos.nChXBias[2];
                graph.AchX4Shift = (int)pos.nChXBias[3];
                graph.AchX5Shift = (int)pos.nChXBias[4];
                graph.AchX6Shift = (int)pos.nChXBias[5];
                graph.AchX7Shift = (int)pos.nChXBias[6];
                graph.AchX8Shift = (int)pos.nChXBias[7];
                graph.DchX1Shift = (int)pos.nChXBias[8];
                graph.DchX2Shift = (int)pos.nChXBias[9];
                graph.DchX3Shift = (int)pos.nChXBias[10];
                graph.DchX4Shift = (int)pos.nChXBias[11];
                graph.DchX5Shift = (int)pos.nChXBias[12];
                graph.DchX6Shift = (int)pos.nChXBias[13];
                graph.DchX7Shift = (int)pos.nChXBias[14];
                graph.DchX8Shift = (int)pos.nChXBias[15];
                graph.DchX9Shift = (int)pos.nChXBias[16];
                graph.DchX10Shift = (int)pos.nChXBias[17];
                graph.DchX11Shift = (int)pos.nChXBias[18];
                graph.DchX12Shift = (int)pos.nChXBias[19];
                graph.DchX13Shift = (int)pos.nChXBias[20];
                graph.DchX14Shift = (int)pos.nChXBias[21];
                graph.DchX15Shift = (int)pos.nChXBias[22];
                graph.DchX16Shift = (int)pos.nChXBias[23];
                // Conversion division and multiplication go to the control for analog channels 1
                // to 8 only, using awf indices 0 to 7.
                graph.Y1ConvDivi = awf[0].conversionFormula.Division;
                graph.Y2ConvDivi = awf[1].conversionFormula.Division;
                graph.Y3ConvDivi = awf[2].conversionFormula.Division;
                graph.Y4ConvDivi = awf[3].conversionFormula.Division;
                graph.Y5ConvDivi = awf[4].conversionFormula.Division;
                graph.Y6ConvDivi = awf[5].conversionFormula.Division;
                graph.Y7ConvDivi = awf[6].conversionFormula.Division;
                graph.Y8ConvDivi = awf[7].conversionFormula.Division;
                graph.Y1ConvMult = awf[0].conversionFormula.Multiplication;
                graph.Y2ConvMult = awf[1].conversionFormula.Multiplication;
                graph.Y3ConvMult = awf[2].conversionFormula.Multiplication;
                graph.Y4ConvMult = awf[3].conversionFormula.Multiplication;
                graph.Y5ConvMult = awf[4].conversionFormula.Multiplication;
                graph.Y6ConvMult = awf[5].conversionFormula.Multiplication;
                graph.Y7ConvMult = awf[6].conversionFormula.Multiplication;
                graph.Y8ConvMult = awf[7].conversionFormula.Multiplication;

            }
        }

        /// <summary>
        /// Path.GetTempPath ends with a directory separator, so plain concatenation forms a valid
        /// path.
        /// </summary>
        string GetGraphFileName()
        {
            // Every instance and every call uses this one file name, so two adaptors exporting at
            // the same time write the same file.
            return Path.GetTempPath() + "grp.bmp";
        }

        /// <summary>
        /// Returns the graph as an image, or null if the control's save call returns nonzero or the
        /// file cannot be loaded.
        /// </summary>
        public Image GetGraphImage()
        {
            // Delete, save and load all use this same name, so they all act on one file.
            string filename = GetGraphFileName();
            // Clears any earlier export first so a stale file is never loaded.
            try
            {
                File.Delete(filename);
            }
            catch (IOException)
            {
                // If the old file cannot be deleted, for instance while an image returned earlier
                // still holds it, no new export is attempted.
                return null;
            }
            // Only a zero result from the save call counts as success. Nothing is loaded
            // otherwise.
            if (graph.FuncGrpSaveTempFile(filename) != 0) return null;

            Image image;
            try
            {
                // Image.FromFile keeps the file locked until the image is disposed. A later delete
                // of the same path can fail while the caller still holds the image.
                image = Image.FromFile(filename);
            }
            catch (Exception)
            {
                // Any load failure, such as a missing or unreadable file, gives null rather than
                // an exception.
                image = null;
            }
            // Until the caller disposes this image, the next GetGraphImage call cannot delete the
            // file and returns null.
            return image;
        }
    }
}
