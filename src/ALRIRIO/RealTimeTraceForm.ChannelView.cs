/*
 * Manages the channel-view side of the trace form: the graph control's refresh on each trigger
 * status, resetting the graph's line settings, the per-channel cursor paint handlers, and the
 * per-channel view-setting controls. InitCHViewTab creates one ChViewSetting per analog and
 * digital channel and registers OnUpdateAnalogVisible or OnUpdateDigitalVisible as its visibility
 * observer. ResetChTabSetting (reached through OnUpdateViewTub with the channel counts from rtm)
 * enables, labels or hides each control and loads its state from the rtm display flags. A
 * visibility change writes bDispFlg back to rtm, then refreshes the monitor tab, the graph tab and
 * the cursor line. ChDispDisabled is set by InitCHViewTab in TBM mode and is consumed and cleared
 * by the next ResetChTabSetting.
 */
using AxGRPVGLDRLib;
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : Form
    {
        /// <summary>
        /// Read-only view of the mode the form runs in; TBM changes the visibility limit test and
        /// adds an adaptor.Set call on every visibility change.
        /// </summary>
        public RealTimeTraceForm.TRACE_MODE TraceMode
        {
            get
            {
                return traceMode;
            }
        }

        /// <summary>
        /// The setter calls UpdateSignalInfoOfComm on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public int ConnectInvIndex
        {
            get
            {
                return m_nConnectInvIndex;
            }
            set
            {
                m_nConnectInvIndex = value;
                UpdateSignalInfoOfComm();
            }
        }

        /// <summary>
        /// Picks one of three refresh paths. On the first call, while m_bGraphFirstFlg is set, the
        /// graph is erased, rebuilt and the gauge shows the last sample (m_nNumOfData - 1). If bit
        /// 13 (8192) of the status is set, the sampling time is re-read, the view moves to the last
        /// sample and doc's ring-buffer state is reset. Otherwise the view is refreshed and moved
        /// to X 0. Example: a status of 0x2001 gives 0x2001 &amp; 0x2000 = 0x2000 &gt; 0, so the
        /// second path runs.
        /// </summary>
        private void setTraceGraphPrp(short m_wTrgStatus)
        {
            if (m_bGraphFirstFlg)
            {
                // Cleared before drawing, so later calls take the other paths until the flag is
                // set again.
                m_bGraphFirstFlg = false;
                axGrpVGLdr1.FuncGrpErase(0);
                DisplayGraphDataSet(false, false);
                axGrpVGLdr1.FuncGrpDraw(0);
                // Gauge index is zero-based, so with 500 samples it shows index 499.
                dspGageData((int)m_nNumOfData - 1, false, false);
            }
            else if ((m_wTrgStatus & 8192) > 0)
            {
                DisplayGraphDataSet(false, false);
                axGrpVGLdr1.FuncGrpRealRflash();
                axGrpVGLdr1.FuncGrpXMove((int)m_nNumOfData - 1, 1);
                // Runs only after the graph has moved to the last sample.
                doc.ResetOffRingBuffSts();
            }
            else
            {
                axGrpVGLdr1.FuncGrpRealRflash();
                axGrpVGLdr1.FuncGrpXMove(0, 1);
            }
        }

        /// <summary>
        /// Copies the current sampling time into the graph control as a float, puts the X axis back
        /// at offset 0 and recomputes m_nGraphTime. Callers run it before drawing or refreshing so
        /// the graph uses the current timing.
        /// </summary>
        private void DisplayGraphDataSet(bool bReplayFlg, bool bInitCheck)
        {
            nSampleTime = getSamplingTime();
            axGrpVGLdr1.SampleTime = (float)nSampleTime;
            axGrpVGLdr1.AxisXOffset = 0;
            m_nGraphTime = getXTime();
        }

        /// <summary>
        /// Full reset of the graph: all 8 analog and 16 digital channels are disabled, their Y axes
        /// hidden, analog lines set solid, digital lines dashed, and every unit text set to
        /// "[/div]". Any channel to be shown must be enabled again after this call.
        /// </summary>
        private void initGraphLineStatus(AxGrpVGLdr grph)
        {
            grph.ACh1Enable = false;
            grph.ACh2Enable = false;
            grph.ACh3Enable = false;
            grph.ACh4Enable = false;
            grph.ACh5Enable = false;
            grph.ACh6Enable = false;
            grph.ACh7Enable = false;
            grph.ACh8Enable = false;
            grph.DCh1Enable = false;
            grph.DCh2Enable = false;
            grph.DCh3Enable = false;
            grph.DCh4Enable = false;
            grph.DCh5Enable = false;
            grph.DCh6Enable = false;
            grph.DCh7Enable = false;
            grph.DCh8Enable = false;
            grph.DCh9Enable = false;
            grph.DCh10Enable = false;
            grph.DCh11Enable = false;
            grph.DCh12Enable = false;
            grph.DCh13Enable = false;
            grph.DCh14Enable = false;
            grph.DCh15Enable = false;
            grph.DCh16Enable = false;
            grph.AchY1Show = false;
            grph.AchY2Show = false;
            grph.AchY3Show = false;
            grph.AchY4Show = false;
            grph.AchY5Show = false;
            grph.AchY6Show = false;
            grph.AchY7Show = false;
            grph.AchY8Show = false;
            grph.DchY1Show = false;
            grph.DchY2Show = false;
            grph.DchY3Show = false;
            grph.DchY4Show = false;
            grph.DchY5Show = false;
            grph.DchY6Show = false;
            grph.DchY7Show = false;
            grph.DchY8Show = false;
            grph.DchY9Show = false;
            grph.DchY10Show = false;
            grph.DchY11Show = false;
            grph.DchY12Show = false;
            grph.DchY13Show = false;
            grph.DchY14Show = false;
            grph.DchY15Show = false;
            grph.DchY16Show = false;
            // These styles come from the graph library's LINEKIND, not the form's nested LINEKIND
            // enum of the same name.
            grph.AchY1WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.AchY2WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.AchY3WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.AchY4WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.AchY5WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.AchY6WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.AchY7WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.AchY8WaveType = GRPVGLDRLib.LINEKIND.SOLID;
            grph.DchY1WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY2WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY3WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY4WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY5WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY6WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY7WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY8WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY9WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY10WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY11WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY12WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY13WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY14WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY15WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.DchY16WaveType = GRPVGLDRLib.LINEKIND.DASH;
            grph.AchY1UnitText = "[/div]";
            grph.AchY2UnitText = "[/div]";
            grph.AchY3UnitText = "[/div]";
            grph.AchY4UnitText = "[/div]";
            grph.AchY5UnitText = "[/div]";
            grph.AchY6UnitText = "[/div]";
            grph.AchY7UnitText = "[/div]";
            grph.AchY8UnitText = "[/div]";
            grph.DchY1UnitText = "[/div]";
            grph.DchY2UnitText = "[/div]";
            grph.DchY3UnitText = "[/div]";
            grph.DchY4UnitText = "[/div]";
            grph.DchY5UnitText = "[/div]";
            grph.DchY6UnitText = "[/div]";
            grph.DchY7UnitText = "[/div]";
            grph.DchY8UnitText = "[/div]";
            grph.DchY9UnitText = "[/div]";
            grph.DchY10UnitText = "[/div]";
            grph.DchY11UnitText = "[/div]";
            grph.DchY12UnitText = "[/div]";
            grph.DchY13UnitText = "[/div]";
            grph.DchY14UnitText = "[/div]";
            grph.DchY15UnitText = "[/div]";
            grph.DchY16UnitText = "[/div]";
        }

        /// <summary>
        /// Moves the panel up by the scroll position: a NewValue of 120 gives Top = -120, so the
        /// content 120 px down appears at the panel's top edge.
        /// </summary>
        private void vScrollBar_MonTab_Scroll(object sender, ScrollEventArgs e)
        {
            panel_MonTab.Top = -e.NewValue;
        }

        /// <summary>
        /// Each analog picture box paints the cursor tab for its zero-based channel index, here 0.
        /// </summary>
        private void pictureBox_C_ANA_CH1_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, 0);
        }

        private void pictureBox_C_ANA_CH2_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, 1);
        }

        private void pictureBox_C_ANA_CH3_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, 2);
        }

        private void pictureBox_C_ANA_CH4_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, 3);
        }

        /// <summary>
        /// Digital channels share one index space with the analog ones and start right after them;
        /// if ANALOG_CH_INI_MAX is 8, digital CH1 paints index 8 and CH8 index 15.
        /// </summary>
        private void pictureBox_C_DIG_CH1_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)ANALOG_CH_INI_MAX);
        }

        private void pictureBox_C_DIG_CH2_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)(ANALOG_CH_INI_MAX + 1));
        }

        private void pictureBox_C_DIG_CH3_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)(ANALOG_CH_INI_MAX + 2));
        }

        private void pictureBox_C_DIG_CH4_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)(ANALOG_CH_INI_MAX + 3));
        }

        private void pictureBox_C_DIG_CH5_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)(ANALOG_CH_INI_MAX + 4));
        }

        private void pictureBox_C_DIG_CH6_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)(ANALOG_CH_INI_MAX + 5));
        }

        private void pictureBox_C_DIG_CH7_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)(ANALOG_CH_INI_MAX + 6));
        }

        private void pictureBox_C_DIG_CH8_Paint(object sender, PaintEventArgs e)
        {
            LineDrawCursorTub(e.Graphics, (ushort)(ANALOG_CH_INI_MAX + 7));
        }

        /// <summary>
        /// Returns the control's Enabled state, which ResetChTabSetting sets from the channel count
        /// and ChDispDisabled, not whether the channel is shown. An index outside the array throws,
        /// and before InitCHViewTab the array is null.
        /// </summary>
        public bool GetAnalogChEnable(int index)
        {
            return A_ChSetting[index].Enabled;
        }

        /// <summary>
        /// Same as GetAnalogChEnable for the digital controls.
        /// </summary>
        public bool GetDigitalChEnable(int index)
        {
            return D_ChSetting[index].Enabled;
        }

        /// <summary>
        /// Builds the view-setting controls, one per analog and digital channel, adds them to
        /// panel_GraphTab and lines each up at x 70, 4 px above its radio button's Y. Must run
        /// before ResetChTabSetting or any visibility handler, which index these arrays.
        /// </summary>
        private void InitCHViewTab()
        {
            bool flag = CultureInfo.InstalledUICulture.LCID.Equals(1041);
            this.A_ChSetting = new ChViewSetting[this.ANALOG_CH_INI_MAX];
            for (int index = 0; index < this.ANALOG_CH_INI_MAX; ++index)
            {
                this.A_ChSetting[index] = new ChViewSetting(index);
                this.panel_GraphTab.Controls.Add(this.A_ChSetting[index]);
                if (flag)
                {
                    int y = this.radioCh[index].Location.Y;
                    this.A_ChSetting[index].Location = new Point(70, y - 4);
                }
                else
                {
                    int y = this.radioCh[index].Location.Y;
                    this.A_ChSetting[index].Location = new Point(70, y - 4);
                }
                // The observer makes every later visibility change on this control go through
                // OnUpdateAnalogVisible.
                this.A_ChSetting[index].AddObserver_Visible(new EventHandler(this.OnUpdateAnalogVisible));
            }
            this.D_ChSetting = new ChViewSetting[this.DIGITAL_CH_INI_MAX];
            for (int index = 0; index < this.DIGITAL_CH_INI_MAX; ++index)
            {
                this.D_ChSetting[index] = new ChViewSetting(index);
                this.panel_GraphTab.Controls.Add(this.D_ChSetting[index]);
                if (flag)
                {
                    // Digital radio buttons sit at radioCh[index + 8], so radioCh must hold at
                    // least 8 + DIGITAL_CH_INI_MAX entries.
                    int y = this.radioCh[index + 8].Location.Y;
                    this.D_ChSetting[index].Location = new Point(70, y - 4);
                }
                else
                {
                    int y = this.radioCh[index + 8].Location.Y;
                    this.D_ChSetting[index].Location = new Point(70, y - 4);
                }
                this.D_ChSetting[index].AddObserver_Visible(new EventHandler(this.OnUpdateDigitalVisible));
            }
            // Read once by the next ResetChTabSetting, which clears it at its end.
            if (this.traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
            {
                this.ChDispDisabled = true;
            }
            else
            {
                this.ChDispDisabled = false;
            }
        }

        /// <summary>
        /// Reapplies the channel controls using the analog and digital channel counts stored in
        /// rtm's wave info.
        /// </summary>
        private void OnUpdateViewTub()
        {
            this.ResetChTabSetting((int)this.rtm.m_stRtmWaveInf.nNumOfAnalogCh, (int)this.rtm.m_stRtmWaveInf.nNumOfDigitalCh);
        }

        /// <summary>
        /// For each slot below the channel count, the control is enabled, its radio shown and
        /// labelled with the 1-based channel number; slots past the count are disabled, hidden,
        /// cleared and have the visibility option switched off. When ChDispDisabled is set,
        /// existing channels are disabled as well and their bDispFlg forced to 0. Example: analogCh
        /// 3 labels slots 0 to 2 as channels 1 to 3 and hides the rest. SuspendLayout and
        /// ResumeLayout batch all these control changes into one layout pass.
        /// </summary>
        private void ResetChTabSetting(int analogCh, int digitalCh)
        {
            this.SuspendLayout();
            for (int index = 0; index < this.ANALOG_CH_INI_MAX; ++index)
            {
                if (index < analogCh)
                {
                    if (this.ChDispDisabled)
                    {
                        this.A_ChSetting[index].Enabled = false;
                        this.radioCh[index].Visible = false;
                        // Writing 0 here means the SetViewStatus call below loads the channel as
                        // not displayed.
                        this.rtm.getAnalogWaveInf(index).bDispFlg = 0;
                    }
                    else
                    {
                        this.A_ChSetting[index].Enabled = true;
                        this.radioCh[index].Visible = true;
                    }
                    // Label is ANA_CH_TEXT plus the 1-based number, e.g. slot 0 gives ANA_CH_TEXT
                    // + "1".
                    this.radioCh[index].Text = ANA_CH_TEXT + (index + 1);
                }
                else
                {
                    this.A_ChSetting[index].Enabled = false;
                    this.radioCh[index].Visible = false;
                    this.radioCh[index].Text = "";
                }
                if (index >= analogCh)
                    this.A_ChSetting[index].EnableVisible(false);
                // Loads the control's view state from rtm's display flag for every slot, including
                // slots past the channel count.
                this.A_ChSetting[index].SetViewStatus(this.rtm.getAnalogWaveInf(index).bDispFlg);
            }
            // A null sender skips writing bDispFlg, so this call only recounts and refreshes the
            // views.
            this.OnUpdateAnalogVisible(null, null);
            for (int index = 0; index < this.DIGITAL_CH_INI_MAX; ++index)
            {
                if (index < digitalCh)
                {
                    if (this.ChDispDisabled)
                    {
                        this.D_ChSetting[index].Enabled = false;
                        this.radioCh[index + 8].Visible = false;
                        this.rtm.getDigitalWaveInf(index).bDispFlg = 0;
                    }
                    else
                    {
                        this.D_ChSetting[index].Enabled = true;
                        this.radioCh[index + 8].Visible = true;
                    }
                    this.radioCh[index + 8].Text = DIG_CH_TEXT + (index + 1);
                }
                else
                {
                    this.D_ChSetting[index].Enabled = false;
                    this.radioCh[index + 8].Visible = false;
                    this.radioCh[index + 8].Text = "";
                }
                if (index >= digitalCh)
                    this.D_ChSetting[index].EnableVisible(false);
                this.D_ChSetting[index].SetViewStatus(this.rtm.getDigitalWaveInf(index).bDispFlg);
            }
            this.OnUpdateDigitalVisible(null, null);
            // Cleared here, so the disabling applies only to the first reset after it was set.
            this.ChDispDisabled = false;
            this.ResumeLayout();
        }

        /// <summary>
        /// With a sender, mirrors that control's visibility into rtm's bDispFlg as 1 or 0. It then
        /// counts the visible analog channels and, at the limit, turns off the visibility option of
        /// every hidden control; below the limit every control gets it back. Finally it refreshes
        /// the monitor tab, the graph tab and the cursor line.
        /// </summary>
        private void OnUpdateAnalogVisible(object sender, EventArgs e)
        {
            int index1;
            if (sender != null)
            {
                ChViewSetting chViewSetting = (ChViewSetting)sender;
                if (this.A_ChSetting[chViewSetting.Index].isVisible())
                    this.rtm.getAnalogWaveInf(chViewSetting.Index).bDispFlg = 1;
                else
                    this.rtm.getAnalogWaveInf(chViewSetting.Index).bDispFlg = 0;
            }
            // index1 is the visible-channel count; e.g. 3 visible of a limit of 8 means every
            // control gets EnableVisible(true).
            for (int index2 = index1 = 0; index2 < this.ANALOG_CH_INI_MAX; ++index2)
            {
                if (this.A_ChSetting[index2].isVisible())
                    ++index1;
            }
            for (int index2 = 0; index2 < this.ANALOG_CH_INI_MAX; ++index2)
            {
                // In TBM mode the limit test is count > ANALOG_CH_INI_MAX; in the other modes it
                // is count >= ANALOG_CH_INI_MAX.
                if (this.traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    if (index1 > this.ANALOG_CH_INI_MAX)
                    {
                        if (!this.A_ChSetting[index2].isVisible())
                        {
                            this.A_ChSetting[index2].EnableVisible(false);
                        }
                    }
                    else
                        this.A_ChSetting[index2].EnableVisible(true);
                }
                else if (index1 >= this.ANALOG_CH_INI_MAX)
                {
                    if (!this.A_ChSetting[index2].isVisible())
                    {
                        this.A_ChSetting[index2].EnableVisible(false);
                    }
                }
                else
                    this.A_ChSetting[index2].EnableVisible(true);
            }
            this.OnUpdateMonitorTub();
            // Only in TBM mode is the adaptor given the form again after the monitor tab update.
            if (this.traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
                this.adaptor.Set(this, false);
            this.OnUpdateGraphTub();
            // The cursor line is redrawn after the graph tab update, with the cursor type and
            // direction currently selected.
            this.SetGraphCursorLine(this.GetSelectedCursorDest(), this.GetSelectedCursorType());
        }

        /// <summary>
        /// Digital counterpart of OnUpdateAnalogVisible: the same steps on D_ChSetting,
        /// getDigitalWaveInf and DIGITAL_CH_INI_MAX.
        /// </summary>
        private void OnUpdateDigitalVisible(object sender, EventArgs e)
        {
            int index1;
            if (sender != null)
            {
                ChViewSetting chViewSetting = (ChViewSetting)sender;
                if (this.D_ChSetting[chViewSetting.Index].isVisible())
                    this.rtm.getDigitalWaveInf(chViewSetting.Index).bDispFlg = 1;
                else
                    this.rtm.getDigitalWaveInf(chViewSetting.Index).bDispFlg = 0;
            }
            for (int index2 = index1 = 0; index2 < this.DIGITAL_CH_INI_MAX; ++index2)
            {
                if (this.D_ChSetting[index2].isVisible())
                    ++index1;
            }
            for (int index2 = 0; index2 < this.DIGITAL_CH_INI_MAX; ++index2)
            {
                if (this.traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
                {
                    if (index1 > this.DIGITAL_CH_INI_MAX)
                    {
                        if (!this.D_ChSetting[index2].isVisible())
                        {
                            this.D_ChSetting[index2].EnableVisible(false);
                        }
                    }
                    else
                    {
                        this.D_ChSetting[index2].EnableVisible(true);
                    }
                }
                else if (index1 >= this.DIGITAL_CH_INI_MAX)
                {
                    if (!this.D_ChSetting[index2].isVisible())
                    {
                        this.D_ChSetting[index2].EnableVisible(false);
                    }
                }
                else
                {
                    this.D_ChSetting[index2].EnableVisible(true);
                }
            }
            this.OnUpdateMonitorTub();
            if (this.traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
                this.adaptor.Set(this, false);
            this.OnUpdateGraphTub();
            this.SetGraphCursorLine(this.GetSelectedCursorDest(), this.GetSelectedCursorType());
        }

        /// <summary>
        /// Fixed values, so casts between int and this enum keep these numbers.
        /// </summary>
        public enum GRP_CURSOR : int
        {
            A = 0,
            B = 1,
            AB = 2,
            NOTHING = 3,
            Trigger = 4,
        }

        private enum GRP_DEST : int
        {
            VERTICAL = 0,
            HORIZONTAL = 1,
            NOTHING = 2,
        }

        /// <summary>
        /// Short-based enum of its own, separate from the graph library's LINEKIND used in
        /// initGraphLineStatus.
        /// </summary>
        public enum LINEKIND : short
        {
            SOLID = 0,
            DASH = 1,
            DOT = 2,
            DASHDOT = 3,
            DASHDOTDOT = 4,
        }

        /// <summary>
        /// The OK results are 0 to 2, the cancel value is 100 and the other three members are
        /// negative. RTM_SAVE_OK shares 0 with RTM_SAVE_OK_BIN, so the two compare equal and cannot
        /// both be case labels in one switch.
        /// </summary>
        public enum RTM_SAVE_RESULT : int
        {
            RTM_SAVE_NG = -1,
            RTM_SAVE_OK_BIN = 0,
            RTM_SAVE_OK_CSV = 1,
            RTM_SAVE_OK_IMAGE = 2,
            RTM_SAVE_CANCEL = 100,
            RTM_SAVE_OK = RTM_SAVE_OK_BIN,
            RTM_SAVE_KTT_WRITE_ERR = -2,
            RTM_SAVE_CONVERSION_DATA_NG = -3,
        }

        /// <summary>
        /// REALTIME has the same value as RTM, so the two cannot be told apart at run time.
        /// </summary>
        public enum TRACE_MODE : int
        {
            RTM = 0,
            HIM = 1,
            TBM = 2,
            REALTIME = RTM,
            // a mode of its own: no window of this program traces continuously
            CONTINUOUS = 3,
        }

        /// <summary>
        /// The OK value is 0; the other two are negative.
        /// </summary>
        public enum TRACE_TRG : int
        {
            MNT_TRG_OK = 0,
            MNT_TRG_NO = -1,
            MNT_TRG_DUPLEX = -2,
        }

        /// <summary>
        /// Byte-based, so the value fits a single byte.
        /// </summary>
        public enum VIEW_CH_KIND : byte
        {
            VIEW_CH_KIND_ANALOG = 0,
            VIEW_CH_KIND_DIGITAL = 1,
            VIEW_CH_KIND_NOTHING = 2,
        }

        /// <summary>
        /// Mirrors the Win32 LOGFONT layout field for field in sequential order. As a class it is
        /// marshaled by reference, and the face name is a fixed 32-character buffer matching
        /// LF_FACESIZE, with CharSet.Auto choosing the character width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class LOGFONT
        {
            public const int LF_FACESIZE = 32;
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        /// <summary>
        /// ShowInfo takes no arguments and passes aInfoMsg to Common.dispInfoOK, so aInfoMsg must
        /// be assigned before ShowInfo is called. Having no parameters, ShowInfo fits a
        /// parameterless delegate, with the message carried in the field.
        /// </summary>
        private sealed class InfoMessageInvoker
        {
            public string aInfoMsg;

            internal void ShowInfo()
            {
                Common.dispInfoOK(aInfoMsg);
            }
        }
    }
}
