/*
 * Drives the channel-selection and monitor tabs of the real-time trace form. Radio-button events
 * pick a channel, and SetSelectChItem copies that channel's stored bias, scale and zoom from
 * graphPos into the numeric controls, whose value-changed handlers then reconfigure the graph.
 * InitMonitorTub must run before ClearMonitorData, OnUpdateMonitorTub and LineDrawCursorTub,
 * because it creates the A_ChMonSetting and D_ChMonSetting rows they index. OnUpdateMonitorTub
 * turns the analog and digital channel settings into row labels and into the axis, name and enable
 * properties of the axGrpVGLdr1 graph control. The line-style dialogs and peak detection write
 * into the shared graphLine and graph-control state and call FuncGrpDraw(1) to redraw.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ALRIRIO
{
    public partial class RealTimeTraceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each of these channel handlers reacts to one radio button in the channel group. WinForms
        /// raises CheckedChanged both for the button being cleared and for the one being set, so
        /// the guard lets only the newly checked button refresh the selection, once per click.
        /// </summary>
        private void radioButton_D_CH_8_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_9_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_10_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_11_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_12_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_13_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_14_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_15_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        private void radioButton_D_CH_16_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.SetSelectChItem();
        }

        /// <summary>
        /// Loads the selected channel's stored settings into the editing controls. Channel indexes
        /// below ANALOG_CH_INI_MAX are analog and may use peak detection and scaling; the rest are
        /// digital and have those two controls disabled. With no channel selected, the whole graph
        /// group is disabled and nothing is loaded.
        /// </summary>
        private void SetSelectChItem()
        {
            int selectedChIndex = this.getSelectedChIndex();
            if (selectedChIndex < 0)
            {
                this.groupBox_Graph.Enabled = false;
                return;
            }
            if (selectedChIndex < ANALOG_CH_INI_MAX)
            {
                this.button_DetectPeak.Enabled = true;
                this.numericUpDown_scale.Enabled = true;
            }
            else
            {
                this.button_DetectPeak.Enabled = false;
                this.numericUpDown_scale.Enabled = false;
            }
            // NumericUpDown.Value throws ArgumentOutOfRangeException when the stored bias lies
            // outside the control's Minimum..Maximum, so the graphPos values must stay within that
            // range.
            this.numericUpDown_YPos.Value = (decimal)this.graphPos.nChYBias[selectedChIndex];
            this.numericUpDown_XPos.Value = (decimal)this.graphPos.nChXBias[selectedChIndex];
            decimal d = Convert.ToDecimal(this.graphPos.fChScale[selectedChIndex]);
            // Setting Value to the value it already holds raises no ValueChanged. So when the
            // stored scale equals the one shown, the handler is called directly with null
            // arguments, and the scale is still applied to the newly selected channel.
            if (d != this.numericUpDown_scale.Value)
            {
                this.numericUpDown_scale.Value = d;
            }
            else
            {
                this.numericUpDown_scale_ValueChanged(null, null);
            }
            // Zoom follows the same pattern with one more case. If the stored zoom is not above
            // the control's Minimum, it is not assigned, and the handler runs with whatever the
            // control currently shows. For example, with Minimum 1, a stored zoom of 1 and a shown
            // value of 4, the control keeps 4.
            float num = this.graphPos.nChZoom[selectedChIndex];
            float num2 = (float)this.numericUpDown_zoom.Value;
            if (!num.Equals(num2) && (decimal)num > this.numericUpDown_zoom.Minimum)
            {
                this.numericUpDown_zoom.Value = (decimal)num;
                return;
            }
            this.numericUpDown_zoom_ValueChanged(null, null);
        }

        /// <summary>
        /// Returns the index of the first checked button among the first VIEW_CH_MAX entries of
        /// radioCh, or -1 if none is checked. Callers treat -1 as no selection and compare any
        /// other result with ANALOG_CH_INI_MAX to tell analog from digital.
        /// </summary>
        private int getSelectedChIndex()
        {
            int num = -1;
            for (int i = 0; i < VIEW_CH_MAX; i++)
            {
                if (this.radioCh[i].Checked)
                {
                    num = i;
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// Sets the graph control's SubXAxisPartValue to 4 and redraws. The 5Part handler below
        /// does the same with 5.
        /// </summary>
        private void radioButton_4Part_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.axGrpVGLdr1.SubXAxisPartValue = 4;
            // graphLine can be null here; in that case only the control is updated before the
            // redraw.
            if (this.graphLine != null)
            {
                this.graphLine.nGridSubAxisLineNum = 4;
            }
            this.axGrpVGLdr1.FuncGrpDraw(1);
        }

        private void radioButton_5Part_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            this.axGrpVGLdr1.SubXAxisPartValue = 5;
            if (this.graphLine != null)
            {
                this.graphLine.nGridSubAxisLineNum = 5;
            }
            this.axGrpVGLdr1.FuncGrpDraw(1);
        }

        /// <summary>
        /// Scrolls the graph tab by moving its inner panel up by the scroll value. A NewValue of
        /// 120 puts panel_GraphTab's top edge at -120, which hides its first 120 pixels.
        /// </summary>
        private void vScrollBar_GraphTab_Scroll(object sender, ScrollEventArgs e)
        {
            this.panel_GraphTab.Top = -e.NewValue;
        }

        /// <summary>
        /// Moves cursor A and the view onto the largest value of the selected analog channel. It
        /// does nothing while tracing or when no channel is selected. Vertical display and cursor A
        /// are switched on before the analog check, so for a digital channel those two buttons
        /// change but no peak is searched.
        /// </summary>
        private void button_DetectPeak_Click(object sender, EventArgs e)
        {
            if (this.isTracing)
            {
                return;
            }
            int selectedChIndex = this.getSelectedChIndex();
            if (selectedChIndex < 0)
            {
                return;
            }
            this.radioButton_Disp_Vertical.Checked = true;
            this.radioButton_CurA.Checked = true;
            int num = 0;
            if (selectedChIndex >= ANALOG_CH_INI_MAX)
            {
                return;
            }
            // The peak index counts samples in gstSTraceTbl and is used directly as the gauge
            // scrollbar value. The assignment throws if the index is outside that scrollbar's
            // range.
            num = this.GetAnalogMaxPeakTime((short)selectedChIndex);
            this.hScrollBar_GageG.Value = num;
            // nSampleTime is refreshed before the conversion below, which depends on it.
            this.nSampleTime = this.getSamplingTime();
            this.dspGagePosition(num);
            this.dspGageData(num, true, false);
            // Below 1.0, the sample index is converted to graph-move scroll units by dividing it
            // by getViewGraphTime() / nSampleTime and truncating. For example, a sampling time of
            // 0.5 and a view time of 10 give a ratio of 20, so sample 400 becomes position 20.
            // From 1.0 up, the index is used unchanged.
            if (this.nSampleTime < 1.0)
            {
                num = (int)((double)num / (this.getViewGraphTime() / this.nSampleTime));
            }
            // The view is scrolled to two units before the peak position. The scroll handler is
            // called with a null sender both before and after the redraw, so it must accept a null
            // sender.
            ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.EndScroll, num - 2);
            this.hScrollBar_GrphMove_Scroll(null, se);
            this.axGrpVGLdr1.FuncGrpDraw(1);
            this.hScrollBar_GrphMove_Scroll(null, se);
        }

        /// <summary>
        /// Scans every sample of gstSTraceTbl for channel ch and returns the index of the first
        /// strictly largest value. The running maximum starts at zero, so the result is 0 if no
        /// value is above zero or no sample yields data. For example, the values 3, 7, 7, 2 give
        /// index 1.
        /// </summary>
        private int GetAnalogMaxPeakTime(short ch)
        {
            int result = 0;
            decimal d = default(decimal);
            decimal d2 = default(decimal);
            // Count is read once before the loop, so samples added during the scan are not
            // examined.
            uint count = this.gstSTraceTbl.Count;
            // The int counter is widened to long so that it compares correctly with the uint
            // Count.
            for (int i = 0; (long)i < (long)((ulong)count); i++)
            {
                string value = null;
                if (this.getMonitorGageData(ch, i, out value))
                {
                    // decimal.Parse uses the current culture and throws FormatException on text
                    // that is not a number, which ends the whole search.
                    d = decimal.Parse(value);
                    if (d > d2)
                    {
                        d2 = d;
                        result = i;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lets the user edit the colour, line kind and thickness of cursor A, cursor B or the
        /// trigger line. The dialog opens on the current graphLine values. Only on OK are the new
        /// values stored in graphLine and copied to the graph control, with the stored Win32 colour
        /// value converted through ColorTranslator.FromWin32. Any other cursor value opens no
        /// dialog, and the caller does the redraw.
        /// </summary>
        private void SettingCurLine(RealTimeTraceForm.GRP_CURSOR cur)
        {
            VGX_RTM_Dialog.Dialog_LineSet dialog_LineSet = null;
            switch (cur)
            {
                case RealTimeTraceForm.GRP_CURSOR.A:
                    dialog_LineSet = new VGX_RTM_Dialog.Dialog_LineSet(this.graphLine.dwCurALineColor, this.graphLine.nCurALineKind, this.graphLine.nCurALineThickness);
                    if (dialog_LineSet.ShowDialog() == DialogResult.OK)
                    {
                        uint col;
                        short knd;
                        short tck;
                        dialog_LineSet.getLineData(out col, out knd, out tck);
                        this.graphLine.dwCurALineColor = col;
                        this.graphLine.nCurALineKind = knd;
                        this.graphLine.nCurALineThickness = tck;
                        this.axGrpVGLdr1.CursorACl = ColorTranslator.FromWin32((int)this.graphLine.dwCurALineColor);
                        this.axGrpVGLdr1.CursorABo = (int)this.graphLine.nCurALineThickness;
                        this.axGrpVGLdr1.CursorALn = (int)this.graphLine.nCurALineKind;
                    }
                    break;
                case RealTimeTraceForm.GRP_CURSOR.B:
                    dialog_LineSet = new VGX_RTM_Dialog.Dialog_LineSet(this.graphLine.dwCurBLineColor, this.graphLine.nCurBLineKind, this.graphLine.nCurBLineThickness);
                    if (dialog_LineSet.ShowDialog() == DialogResult.OK)
                    {
                        uint col2;
                        short knd2;
                        short tck2;
                        dialog_LineSet.getLineData(out col2, out knd2, out tck2);
                        this.graphLine.dwCurBLineColor = col2;
                        this.graphLine.nCurBLineKind = knd2;
                        this.graphLine.nCurBLineThickness = tck2;
                        this.axGrpVGLdr1.CursorBCl = ColorTranslator.FromWin32((int)this.graphLine.dwCurBLineColor);
                        this.axGrpVGLdr1.CursorBBo = (int)this.graphLine.nCurBLineThickness;
                        this.axGrpVGLdr1.CursorBLn = (int)this.graphLine.nCurBLineKind;
                    }
                    break;
                case RealTimeTraceForm.GRP_CURSOR.Trigger:
                    dialog_LineSet = new VGX_RTM_Dialog.Dialog_LineSet(this.graphLine.dwCurtriggerLineColor, this.graphLine.nCurtriggerLineKind, this.graphLine.nCurtriggerLineThickness);
                    if (dialog_LineSet.ShowDialog() == DialogResult.OK)
                    {
                        uint col3;
                        short knd3;
                        short tck3;
                        dialog_LineSet.getLineData(out col3, out knd3, out tck3);
                        this.graphLine.dwCurtriggerLineColor = col3;
                        this.graphLine.nCurtriggerLineKind = knd3;
                        this.graphLine.nCurtriggerLineThickness = tck3;
                        this.axGrpVGLdr1.TriggerCl = ColorTranslator.FromWin32((int)this.graphLine.dwCurtriggerLineColor);
                        this.axGrpVGLdr1.TriggerBo = (int)this.graphLine.nCurtriggerLineThickness;
                        this.axGrpVGLdr1.TriggerLn = (int)this.graphLine.nCurtriggerLineKind;
                    }
                    break;
            }
            // The dialog is closed and disposed whether it was accepted or cancelled. For a cursor
            // value outside the three cases it stays null and nothing is freed.
            if (dialog_LineSet != null)
            {
                dialog_LineSet.Close();
                dialog_LineSet.Dispose();
                dialog_LineSet = null;
            }
        }

        /// <summary>
        /// Asks which kind of line setting to edit and hands over to the matching setter. The graph
        /// is redrawn only when the selection dialog returns OK, and the dialog is disposed in
        /// either case.
        /// </summary>
        private void button_CurLineSet_Click(object sender, EventArgs e)
        {
            VGX_RTM_Dialog.Dialog_CursorSelect dialog_CursorSelect = new VGX_RTM_Dialog.Dialog_CursorSelect();
            if (dialog_CursorSelect.ShowDialog() == DialogResult.OK)
            {
                switch (dialog_CursorSelect.GetSettingType())
                {
                    case VGX_RTM_Dialog.Dialog_CursorSelect.SETTING_TYPE.CH_LINE:
                        this.SettingCHLine();
                        break;
                    case VGX_RTM_Dialog.Dialog_CursorSelect.SETTING_TYPE.GRID_LINE:
                        this.SettingGridLine();
                        break;
                    case VGX_RTM_Dialog.Dialog_CursorSelect.SETTING_TYPE.CURSOR_LINE:
                        {
                            // For cursor lines, the same dialog also reports which cursor was
                            // chosen, and that value picks the branch in SettingCurLine.
                            RealTimeTraceForm.GRP_CURSOR cur = dialog_CursorSelect.GetSelectedCurType();
                            this.SettingCurLine(cur);
                            break;
                        }
                    case VGX_RTM_Dialog.Dialog_CursorSelect.SETTING_TYPE.GRAPH_BACK_COLOR:
                        this.SettingGraphBkColor();
                        break;
                }
                this.axGrpVGLdr1.FuncGrpDraw(1);
            }
            if (dialog_CursorSelect != null)
            {
                dialog_CursorSelect.Close();
                dialog_CursorSelect.Dispose();
                dialog_CursorSelect = null;
            }
        }

        /// <summary>
        /// Sets Key_flg when a digit key is pressed on the main row or on the numeric keypad. Any
        /// other key leaves the flag as it was, so it is never cleared here.
        /// </summary>
        private void numericUpDown_YPos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
            {
                this.Key_flg = true;
                return;
            }
            if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
            {
                this.Key_flg = true;
            }
        }

        /// <summary>
        /// Builds the monitor tab rows: one ChMonSetting per analog channel, stacked from the top
        /// of panel_MonTab, then one per digital channel, stacked below groupBox_Mon_Spr. This must
        /// run before any other method that indexes A_ChMonSetting or D_ChMonSetting.
        /// </summary>
        private void InitMonitorTub()
        {
            this.A_ChMonSetting = new ChMonSetting[ANALOG_CH_INI_MAX];
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                this.A_ChMonSetting[i] = new ChMonSetting();
                this.panel_MonTab.Controls.Add(this.A_ChMonSetting[i]);
                // Each row sits directly below the previous one; row i starts at i times the row
                // height.
                this.A_ChMonSetting[i].Location = new Point(0, i * this.A_ChMonSetting[i].Height);
            }
            // These hooks index analog rows 0 to 3, and the ones below index digital rows 0 to 7.
            // ANALOG_CH_INI_MAX must therefore be at least 4 and DIGITAL_CH_INI_MAX at least 8, or
            // these lines throw.
            this.A_ChMonSetting[0].CHPict.Paint += this.pictureBox_C_ANA_CH1_Paint;
            this.A_ChMonSetting[1].CHPict.Paint += this.pictureBox_C_ANA_CH2_Paint;
            this.A_ChMonSetting[2].CHPict.Paint += this.pictureBox_C_ANA_CH3_Paint;
            this.A_ChMonSetting[3].CHPict.Paint += this.pictureBox_C_ANA_CH4_Paint;
            this.D_ChMonSetting = new ChMonSetting[DIGITAL_CH_INI_MAX];
            for (int j = 0; j < DIGITAL_CH_INI_MAX; j++)
            {
                this.D_ChMonSetting[j] = new ChMonSetting();
                this.panel_MonTab.Controls.Add(this.D_ChMonSetting[j]);
                // Digital rows start 15 pixels below the top of groupBox_Mon_Spr rather than at
                // the top of the panel.
                this.D_ChMonSetting[j].Location = new Point(0, this.groupBox_Mon_Spr.Location.Y + 15 + j * this.D_ChMonSetting[j].Height);
            }
            this.D_ChMonSetting[0].CHPict.Paint += this.pictureBox_C_DIG_CH1_Paint;
            this.D_ChMonSetting[1].CHPict.Paint += this.pictureBox_C_DIG_CH2_Paint;
            this.D_ChMonSetting[2].CHPict.Paint += this.pictureBox_C_DIG_CH3_Paint;
            this.D_ChMonSetting[3].CHPict.Paint += this.pictureBox_C_DIG_CH4_Paint;
            this.D_ChMonSetting[4].CHPict.Paint += this.pictureBox_C_DIG_CH5_Paint;
            this.D_ChMonSetting[5].CHPict.Paint += this.pictureBox_C_DIG_CH6_Paint;
            this.D_ChMonSetting[6].CHPict.Paint += this.pictureBox_C_DIG_CH7_Paint;
            this.D_ChMonSetting[7].CHPict.Paint += this.pictureBox_C_DIG_CH8_Paint;
            // The scroll range ends at the bottom of the last digital row. For example, a
            // separator at y 200, a row height of 20 and 16 digital rows give 200 + 15 + 320 =
            // 535.
            this.vScrollBar_MonTab.Maximum = this.groupBox_Mon_Spr.Location.Y + 15 + (DIGITAL_CH_INI_MAX * this.D_ChMonSetting[DIGITAL_CH_INI_MAX - 1].Height);
        }

        /// <summary>
        /// Paints the line-style sample for one monitor row: a horizontal stroke from x 3 to x 35
        /// at y 8, drawn in the channel's colour, thickness and kind from graphLine. index counts
        /// the analog rows first and then the digital rows.
        /// </summary>
        private void LineDrawCursorTub(Graphics g, ushort index)
        {
            // In the graphLine style arrays, digital channels start at slot 8. A digital index is
            // moved there for the lookup and moved back afterwards to find its row. If
            // ANALOG_CH_INI_MAX were 4, for instance, index 5 would read slot 9 and then draw into
            // D_ChMonSetting[1].
            if (index >= ANALOG_CH_INI_MAX)
            {
                index = (ushort)(index - ANALOG_CH_INI_MAX + 8);
            }
            Pen pen = new Pen(ColorTranslator.FromWin32((int)this.graphLine.dwChLineColor[(int)index]), (float)this.graphLine.nChLineThickness[(int)index]);
            this.SetPenStyle(ref pen, this.graphLine.nChLineKind[(int)index]);
            // This branch test holds only while ANALOG_CH_INI_MAX is at most 8, so that a remapped
            // digital index stays at or above it.
            if (index < ANALOG_CH_INI_MAX)
            {
                this.A_ChMonSetting[(int)index].CHPict.SuspendLayout();
                g.Clear(this.A_ChMonSetting[(int)index].CHPict.BackColor);
                g.DrawLine(pen, 3, 8, 35, 8);
                this.A_ChMonSetting[(int)index].CHPict.ResumeLayout();
            }
            else
            {
                index = (ushort)(index + ANALOG_CH_INI_MAX - 8);
                this.D_ChMonSetting[(int)(index - ANALOG_CH_INI_MAX)].CHPict.SuspendLayout();
                g.Clear(this.D_ChMonSetting[(int)(index - ANALOG_CH_INI_MAX)].CHPict.BackColor);
                g.DrawLine(pen, 3, 8, 35, 8);
                this.D_ChMonSetting[(int)(index - ANALOG_CH_INI_MAX)].CHPict.ResumeLayout();
            }
            // The Pen wraps a GDI+ resource, so it is disposed after each paint.
            pen.Dispose();
            pen = null;
        }

        /// <summary>
        /// Unknown line kinds, negative ones included, fall back to a solid line, so an unexpected
        /// stored value still draws.
        /// </summary>
        private void SetPenStyle(ref Pen pen, short lineKind)
        {
            switch (lineKind)
            {
                case 0:
                    pen.DashStyle = DashStyle.Solid;
                    return;
                case 1:
                    pen.DashStyle = DashStyle.Dash;
                    return;
                case 2:
                    pen.DashStyle = DashStyle.Dot;
                    return;
                case 3:
                    pen.DashStyle = DashStyle.DashDot;
                    return;
                case 4:
                    pen.DashStyle = DashStyle.DashDotDot;
                    return;
                default:
                    pen.DashStyle = DashStyle.Solid;
                    return;
            }
        }

        /// <summary>
        /// Empties the GraphDataA, GraphDataB and GraphDataAB cells of every analog and digital row
        /// and leaves the names and units as they are. InitMonitorTub must have created the rows
        /// first.
        /// </summary>
        private void ClearMonitorData()
        {
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                this.A_ChMonSetting[i].GraphDataA.Text = "";
                this.A_ChMonSetting[i].GraphDataB.Text = "";
                this.A_ChMonSetting[i].GraphDataAB.Text = "";
            }
            for (int j = 0; j < DIGITAL_CH_INI_MAX; j++)
            {
                this.D_ChMonSetting[j].GraphDataA.Text = "";
                this.D_ChMonSetting[j].GraphDataB.Text = "";
                this.D_ChMonSetting[j].GraphDataAB.Text = "";
            }
        }

        /// <summary>
        /// Rebuilds the monitor rows and the graph control's channel axes from the analog and
        /// digital channel settings. All name labels are blanked first, so a hidden channel, or
        /// every channel while NameDispFlg is false, ends with empty labels. Layout is suspended
        /// for the whole pass.
        /// </summary>
        private void OnUpdateMonitorTub()
        {
            base.SuspendLayout();
            for (int i = 0; i < ANALOG_CH_INI_MAX; i++)
            {
                this.A_ChMonSetting[i].CHName.Text = "";
                this.A_ChMonSetting[i].LineName.Text = "";
                this.A_ChMonSetting[i].UnitName.Text = "";
            }
            for (int j = 0; j < DIGITAL_CH_INI_MAX; j++)
            {
                this.D_ChMonSetting[j].CHName.Text = "";
                this.D_ChMonSetting[j].LineName.Text = "";
                this.D_ChMonSetting[j].UnitName.Text = "";
            }
            // This runs before the per-channel settings below, so those settings are applied on
            // top of the reset line status.
            this.initGraphLineStatus(this.axGrpVGLdr1);
            for (int l = 0; l < ANALOG_CH_INI_MAX; l++)
            {
                if (this.analog[l].bDispFlg != 0 && this.NameDispFlg)
                {
                    // Channel labels are one-based: index 0 shows ANA_CH_TEXT followed by 1.
                    this.A_ChMonSetting[l].CHName.Text = RealTimeTraceForm.ANA_CH_TEXT + (l + 1).ToString();
                    if (string.IsNullOrEmpty(this.analog[l].szWaveName))
                    {
                        this.A_ChMonSetting[l].LineName.Text = "";
                    }
                    else
                    {
                        // The wave name keeps the part after '@' when it splits into exactly two
                        // parts; otherwise the part before the first '#' is used. For example,
                        // "x@Motor" shows "Motor", "Speed#2" shows "Speed", and "a@b@c" has three
                        // parts and no '#', so it shows in full.
                        string[] array = this.analog[l].szWaveName.Split(new char[]
                        {
                        '@'
                        });
                        if (array.Length == 2)
                        {
                            this.A_ChMonSetting[l].LineName.Text = array[1];
                        }
                        else
                        {
                            this.A_ChMonSetting[l].LineName.Text = this.analog[l].szWaveName.Split(new char[]
                            {
                            '#'
                            })[0];
                        }
                    }
                    this.A_ChMonSetting[l].UnitName.Text = this.analog[l].szUnitName;
                    // Only analog indexes 0 to 7 have axis properties here. For each, the axis is
                    // shown with wave type 0, the unit is wrapped as "[unit/div]", and the channel
                    // and wave names are copied from the row labels set just above.
                    switch (l)
                    {
                        case 0:
                            this.axGrpVGLdr1.AchY1Show = true;
                            this.axGrpVGLdr1.AchY1WaveType = 0;
                            this.axGrpVGLdr1.AchY1UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY1LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY1WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                        case 1:
                            this.axGrpVGLdr1.AchY2Show = true;
                            this.axGrpVGLdr1.AchY2WaveType = 0;
                            this.axGrpVGLdr1.AchY2UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY2LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY2WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                        case 2:
                            this.axGrpVGLdr1.AchY3Show = true;
                            this.axGrpVGLdr1.AchY3WaveType = 0;
                            this.axGrpVGLdr1.AchY3UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY3LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY3WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                        case 3:
                            this.axGrpVGLdr1.AchY4Show = true;
                            this.axGrpVGLdr1.AchY4WaveType = 0;
                            this.axGrpVGLdr1.AchY4UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY4LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY4WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                        case 4:
                            this.axGrpVGLdr1.AchY5Show = true;
                            this.axGrpVGLdr1.AchY5WaveType = 0;
                            this.axGrpVGLdr1.AchY5UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY5LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY5WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                        case 5:
                            this.axGrpVGLdr1.AchY6Show = true;
                            this.axGrpVGLdr1.AchY6WaveType = 0;
                            this.axGrpVGLdr1.AchY6UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY6LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY6WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                        case 6:
                            this.axGrpVGLdr1.AchY7Show = true;
                            this.axGrpVGLdr1.AchY7WaveType = 0;
                            this.axGrpVGLdr1.AchY7UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY7LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY7WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                        case 7:
                            this.axGrpVGLdr1.AchY8Show = true;
                            this.axGrpVGLdr1.AchY8WaveType = 0;
                            this.axGrpVGLdr1.AchY8UnitText = "[" + this.analog[l].szUnitName + "/div]";
                            this.axGrpVGLdr1.AchY8LnName = this.A_ChMonSetting[l].CHName.Text;
                            this.axGrpVGLdr1.AchY8WaveName = this.A_ChMonSetting[l].LineName.Text;
                            break;
                    }
                    // Any exception while reading the language setting or replacing the text is
                    // swallowed, which leaves the label as set above.
                    try
                    {
                        // The "\\n" literal is a backslash followed by n, not a newline. Japanese
                        // settings drop that sequence and other languages replace it with a space.
                        // The graph control already received the wave name above, so only the row
                        // label changes here.
                        if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                        {
                            string text = this.A_ChMonSetting[l].LineName.Text.Replace("\\n", "");
                            this.A_ChMonSetting[l].LineName.Text = text;
                        }
                        else
                        {
                            string text2 = this.A_ChMonSetting[l].LineName.Text.Replace("\\n", " ");
                            this.A_ChMonSetting[l].LineName.Text = text2;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Hidden channels keep no leftover cursor readings; their three value cells
                    // are emptied.
                    this.A_ChMonSetting[l].GraphDataA.Text = "";
                    this.A_ChMonSetting[l].GraphDataB.Text = "";
                    this.A_ChMonSetting[l].GraphDataAB.Text = "";
                }
                // Each analog channel 0 to 7 is enabled on the graph control whether or not it is
                // displayed.
                switch (l)
                {
                    case 0:
                        this.axGrpVGLdr1.ACh1Enable = true;
                        break;
                    case 1:
                        this.axGrpVGLdr1.ACh2Enable = true;
                        break;
                    case 2:
                        this.axGrpVGLdr1.ACh3Enable = true;
                        break;
                    case 3:
                        this.axGrpVGLdr1.ACh4Enable = true;
                        break;
                    case 4:
                        this.axGrpVGLdr1.ACh5Enable = true;
                        break;
                    case 5:
                        this.axGrpVGLdr1.ACh6Enable = true;
                        break;
                    case 6:
                        this.axGrpVGLdr1.ACh7Enable = true;
                        break;
                    case 7:
                        this.axGrpVGLdr1.ACh8Enable = true;
                        break;
                }
            }
            for (int m = 0; m < DIGITAL_CH_INI_MAX; m++)
            {
                // Digital rows follow the same naming rules as analog ones. However, their unit
                // label is always blank, and their axes use wave type 1 with no unit text.
                if (this.digital[m].bDispFlg != 0 && this.NameDispFlg)
                {
                    this.D_ChMonSetting[m].CHName.Text = RealTimeTraceForm.DIG_CH_TEXT + (m + 1).ToString();
                    if (string.IsNullOrEmpty(this.digital[m].szWaveName))
                    {
                        this.D_ChMonSetting[m].LineName.Text = "";
                    }
                    else
                    {
                        string[] array2 = this.digital[m].szWaveName.Split(new char[]
                        {
                        '@'
                        });
                        if (array2.Length == 2)
                        {
                            this.D_ChMonSetting[m].LineName.Text = array2[1];
                        }
                        else
                        {
                            this.D_ChMonSetting[m].LineName.Text = this.digital[m].szWaveName.Split(new char[]
                            {
                            '#'
                            })[0];
                        }
                    }
                    this.D_ChMonSetting[m].UnitName.Text = "";
                    switch (m)
                    {
                        case 0:
                            this.axGrpVGLdr1.DchY1Show = true;
                            this.axGrpVGLdr1.DchY1WaveType = 1;
                            this.axGrpVGLdr1.DchY1LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY1WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 1:
                            this.axGrpVGLdr1.DchY2Show = true;
                            this.axGrpVGLdr1.DchY2WaveType = 1;
                            this.axGrpVGLdr1.DchY2LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY2WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 2:
                            this.axGrpVGLdr1.DchY3Show = true;
                            this.axGrpVGLdr1.DchY3WaveType = 1;
                            this.axGrpVGLdr1.DchY3LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY3WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 3:
                            this.axGrpVGLdr1.DchY4Show = true;
                            this.axGrpVGLdr1.DchY4WaveType = 1;
                            this.axGrpVGLdr1.DchY4LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY4WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 4:
                            this.axGrpVGLdr1.DchY5Show = true;
                            this.axGrpVGLdr1.DchY5WaveType = 1;
                            this.axGrpVGLdr1.DchY5LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY5WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 5:
                            this.axGrpVGLdr1.DchY6Show = true;
                            this.axGrpVGLdr1.DchY6WaveType = 1;
                            this.axGrpVGLdr1.DchY6LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY6WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 6:
                            this.axGrpVGLdr1.DchY7Show = true;
                            this.axGrpVGLdr1.DchY7WaveType = 1;
                            this.axGrpVGLdr1.DchY7LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY7WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 7:
                            this.axGrpVGLdr1.DchY8Show = true;
                            this.axGrpVGLdr1.DchY8WaveType = 1;
                            this.axGrpVGLdr1.DchY8LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY8WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 8:
                            this.axGrpVGLdr1.DchY9Show = true;
                            this.axGrpVGLdr1.DchY9WaveType = 1;
                            this.axGrpVGLdr1.DchY9LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY9WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 9:
                            this.axGrpVGLdr1.DchY10Show = true;
                            this.axGrpVGLdr1.DchY10WaveType = 1;
                            this.axGrpVGLdr1.DchY10LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY10WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 10:
                            this.axGrpVGLdr1.DchY11Show = true;
                            this.axGrpVGLdr1.DchY11WaveType = 1;
                            this.axGrpVGLdr1.DchY11LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY11WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 11:
                            this.axGrpVGLdr1.DchY12Show = true;
                            this.axGrpVGLdr1.DchY12WaveType = 1;
                            this.axGrpVGLdr1.DchY12LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY12WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 12:
                            this.axGrpVGLdr1.DchY13Show = true;
                            this.axGrpVGLdr1.DchY13WaveType = 1;
                            this.axGrpVGLdr1.DchY13LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY13WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 13:
                            this.axGrpVGLdr1.DchY14Show = true;
                            this.axGrpVGLdr1.DchY14WaveType = 1;
                            this.axGrpVGLdr1.DchY14LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY14WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 14:
                            this.axGrpVGLdr1.DchY15Show = true;
                            this.axGrpVGLdr1.DchY15WaveType = 1;
                            this.axGrpVGLdr1.DchY15LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY15WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                        case 15:
                            this.axGrpVGLdr1.DchY16Show = true;
                            this.axGrpVGLdr1.DchY16WaveType = 1;
                            this.axGrpVGLdr1.DchY16LnName = this.D_ChMonSetting[m].CHName.Text;
                            this.axGrpVGLdr1.DchY16WaveName = this.D_ChMonSetting[m].LineName.Text;
                            break;
                    }
                }
                else
                {
                    this.D_ChMonSetting[m].GraphDataA.Text = "";
                    this.D_ChMonSetting[m].GraphDataB.Text = "";
                    this.D_ChMonSetting[m].GraphDataAB.Text = "";
                }
                // As with the analog channels, digital channels 0 to 15 are enabled on the graph
                // control regardless of their display flag.
                switch (m)
                {
                    case 0:
                        this.axGrpVGLdr1.DCh1Enable = true;
                        break;
                    case 1:
                        this.axGrpVGLdr1.DCh2Enable = true;
                        break;
                    case 2:
                        this.axGrpVGLdr1.DCh3Enable = true;
                        break;
                    case 3:
                        this.axGrpVGLdr1.DCh4Enable = true;
                        break;
                    case 4:
                        this.axGrpVGLdr1.DCh5Enable = true;
                        break;
                    case 5:
                        this.axGrpVGLdr1.DCh6Enable = true;
                        break;
                    case 6:
                        this.axGrpVGLdr1.DCh7Enable = true;
                        break;
                    case 7:
                        this.axGrpVGLdr1.DCh8Enable = true;
                        break;
                    case 8:
                        this.axGrpVGLdr1.DCh9Enable = true;
                        break;
                    case 9:
                        this.axGrpVGLdr1.DCh10Enable = true;
                        break;
                    case 10:
                        this.axGrpVGLdr1.DCh11Enable = true;
                        break;
                    case 11:
                        this.axGrpVGLdr1.DCh12Enable = true;
                        break;
                    case 12:
                        this.axGrpVGLdr1.DCh13Enable = true;
                        break;
                    case 13:
                        this.axGrpVGLdr1.DCh14Enable = true;
                        break;
                    case 14:
                        this.axGrpVGLdr1.DCh15Enable = true;
                        break;
                    case 15:
                        this.axGrpVGLdr1.DCh16Enable = true;
                        break;
                }
            }
            // This matches the SuspendLayout at the start, so all the label changes are laid out
            // in one pass.
            base.ResumeLayout();
        }

        /// <summary>
        /// Sets up the graph control's line status, drawing size, axis font and main display, then
        /// the trace graph properties. In TBM trace mode it also turns on trigger-point movement,
        /// turns off wave mixture and sets the trigger X point to 1000. The X axis offset is reset
        /// to 0 in every mode.
        /// </summary>
        private void initRealTimeTraceGraph()
        {
            this.initGraphLineStatus(this.axGrpVGLdr1);
            // Haba and Takasa receive the control's current pixel width and height.
            this.axGrpVGLdr1.Haba = this.axGrpVGLdr1.Size.Width;
            this.axGrpVGLdr1.Takasa = this.axGrpVGLdr1.Size.Height;
            this.axGrpVGLdr1.XYTxtFont = "ＭＳ Ｐゴシック";
            this.axGrpVGLdr1.XYTxtFontSize = 90;
            this.axGrpVGLdr1.MainShow = true;
            // m_bGraphFirstFlg is true only during this setTraceGraphPrp(0) call and is cleared
            // right after, so code that reads the flag sees it set just for this first setup.
            this.m_bGraphFirstFlg = true;
            this.setTraceGraphPrp(0);
            this.m_bGraphFirstFlg = false;
            // logfont is filled from a Font built from the axis font name at size 90. Its height
            // is then divided by ten with integer division, so, for example, -120 becomes -12.
            this.logfont = new RealTimeTraceForm.LOGFONT();
            new Font(this.axGrpVGLdr1.XYTxtFont, (float)this.axGrpVGLdr1.XYTxtFontSize).ToLogFont(this.logfont);
            this.logfont.lfHeight /= 10;
            if (this.traceMode == RealTimeTraceForm.TRACE_MODE.TBM)
            {
                this.axGrpVGLdr1.TrgPointMove = true;
                this.axGrpVGLdr1.WaveMixture = false;
                this.axGrpVGLdr1.TrgPntX = 1000;
            }
            this.axGrpVGLdr1.AxisXOffset = 0;
        }
    }
}
