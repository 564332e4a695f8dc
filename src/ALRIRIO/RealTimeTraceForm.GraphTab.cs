/*
 * Runs the graph tab of the real-time trace form. It builds the channel radio buttons and graph
 * controls from the form's per-channel display settings, and keeps the shared graphPos arrays in
 * step with the per-channel bias, scale and amplitude properties of the axGrpVGLdr1 graph control.
 * OnUpdateGraphTub pushes graphPos values into the control and redraws. The reset button and
 * AdjustYScale work the other way: they first let the control recompute positions, then copy its
 * values back into graphPos and the numeric boxes. Channel slot indices 0–7 map to the control's
 * Ach1–Ach8 properties and 8–23 to Dch1–Dch16. AdjustYScale also derives a rounded Y scale for
 * each analog channel from trigger ranges it looks up in settings through SettingInfo and
 * GetTrgValue.
 */
using AxGRPVGLDRLib;
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Collections.Generic;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO {
    public partial class RealTimeTraceForm : Form {

        #region コールバック関数
        // 波形描画（メインスレッドから実行される）
        private void OnUpdateGraphTub() {
            // Rebuilds the whole tab from the form's state: radio button labels and visibility,
            // which controls are enabled, range combo, grid division radio, and every channel's Y
            // bias and scale on the graph control, then draws. SuspendLayout and the ResumeLayout
            // at the end wrap this batch of property changes so layout is not redone after each
            // one.
            this.SuspendLayout();

            // 各チャンネルのラジオボタンに値をセット
            for (int i = 0; i < RealTimeTraceForm.VIEW_CH_MAX; ++i) {

                // Every slot is cleared first so nothing from a previous configuration stays
                // visible, enabled or checked. Only the channels that qualify below are turned
                // back on. Clearing Checked here also means at most one radio ends up checked, the
                // one chosen near the end of this method.
                this.radioCh[i].Checked = false;
                this.radioCh[i].Enabled = false;
                this.radioCh[i].Visible = false;
            }

            // isRadioASet and firstCh record the first analog channel that is displayed, so it can
            // become the default selection. The digital loop keeps the same pair of values for
            // digital channels.
            bool isRadioASet = false;
            int firstCh = 0;

            for (int i = 0; i < this.ANALOG_CH_INI_MAX; ++i) {

                // Each analog slot ends in one of three states. If the display flag is set, the
                // slot is labelled, visible and enabled. If the flag is clear but
                // GetAnalogChEnable returns true, the slot is visible but stays disabled.
                // Otherwise it stays hidden. Example: i = 0 with the flag set gets the label
                // ANA_CH_TEXT + "1".
                if (this.analog[i].bDispFlg != 0) {    //波形表示チェックエリア
                    this.radioCh[i].Text = ANA_CH_TEXT + ((int)(i + 1)).ToString();
                    this.radioCh[i].Visible = true;
                    this.radioCh[i].Enabled = true;
                    if (!isRadioASet) {
                        firstCh = i;
                        isRadioASet = true;
                    }
                } else if (GetAnalogChEnable(i)) {
                    // The slot is shown but left disabled and unlabelled here, so its Text keeps
                    // whatever it held before.
                    this.radioCh[i].Visible = true;
                }
            }
            bool isRadioDSet = false;
            int firstDigitalCh = 0;

            // Digital channels use radio slots offset by 8. Digital i = 0 goes to slot 8 with
            // label DIG_CH_TEXT + "1", which matches the Dch1 properties that slot 8 drives in the
            // switch below.
            for (int i = 0; i < this.DIGITAL_CH_INI_MAX; ++i) {
                if (this.digital[i].bDispFlg != 0) {
                    this.radioCh[i + 8].Text = DIG_CH_TEXT + ((int)(i + 1)).ToString();
                    this.radioCh[i + 8].Visible = true;
                    this.radioCh[i + 8].Enabled = true;
                    if (!isRadioDSet) {
                        firstDigitalCh = i + 8;
                        isRadioDSet = true;
                    }
                } else if (GetDigitalChEnable(i)) {
                    this.radioCh[i + 8].Visible = true;
                }
            }

            // With no displayed channel at all, every position, zoom, scale and tool control is
            // disabled. No radio is checked, so the handlers that depend on a selected channel
            // cannot be used.
            if (!isRadioASet && !isRadioDSet) {
                //この場合はgraphPosの初期値をセットすることができないのでボタンは使用不可
                this.numericUpDown_YPos.Enabled = false;
                this.numericUpDown_XPos.Enabled = false;
                this.numericUpDown_zoom.Enabled = false;
                this.numericUpDown_scale.Enabled = false;
                this.button_ResetLinePos.Enabled = false;
                this.button_YGraphAdjust.Enabled = false;
                this.button_DetectPeak.Enabled = false;
                this.button_ColorSetting.Enabled = false;
                // UpdateStartStopButton is called in both branches, after the enabled states are
                // set.
                UpdateStartStopButton();
            } else {
                this.numericUpDown_YPos.Enabled = true;
                this.numericUpDown_XPos.Enabled = true;
                this.numericUpDown_zoom.Enabled = true;
                this.numericUpDown_scale.Enabled = true;
                this.button_ResetLinePos.Enabled = true;
                this.button_YGraphAdjust.Enabled = true;
                this.button_DetectPeak.Enabled = true;
                this.button_ColorSetting.Enabled = true;
                UpdateStartStopButton();

                // Only TBM mode changes the X position limit, setting it to 1100. In other modes
                // this method leaves numericUpDown_XPos.Maximum as it was.
                if (this.traceMode == TRACE_MODE.TBM) {
                    this.numericUpDown_XPos.Maximum = 1100;
                }
                // Analog is preferred over digital. If any analog channel is displayed, the first
                // one is checked even when digital channels are displayed too. Otherwise the first
                // displayed digital slot (8 or higher) is checked.
                if (isRadioASet) {
                    this.radioCh[firstCh].Checked = true;
                } else if (isRadioDSet) {
                    this.radioCh[firstDigitalCh].Checked = true;
                }
            }

            // graphPos.byGraphTime is used directly as the combo index, so it must be a valid item
            // index. ComboBox.SelectedIndex throws ArgumentOutOfRangeException for values outside
            // the item list.
            this.comboBox_range.SelectedIndex = this.graphPos.byGraphTime;

            // Only a value of exactly 5 selects the five-part grid radio. Every other value of
            // nGridSubAxisLineNum selects the four-part one.
            if (this.graphLine.nGridSubAxisLineNum == 5) {
                radioButton_5Part.Checked = true;
            } else {
                radioButton_4Part.Checked = true;
            }

            for (int i = 0; i < RealTimeTraceForm.VIEW_CH_MAX; ++i) {

                // The displayed scale is the stored channel scale divided by the channel zoom.
                // Example: fChScale 50 with nChZoom 0.25 gives 200, and with nChZoom 2 it gives
                // 25.
                float fScale = this.graphPos.fChScale[i] / this.graphPos.nChZoom[i];

                // The value is capped at the scale box maximum. If that maximum were 100, the 200
                // from the example above would be sent to the control as 100. graphPos.fChScale
                // itself is not changed.
                if (fScale > (float)this.numericUpDown_scale.Maximum) {
                    fScale = (float)this.numericUpDown_scale.Maximum;
                }

                // Maps the slot index to the control's property pair: 0–7 to AchY1–AchY8 and 8–23
                // to DchY1–DchY16. Any index outside 0–23 falls to default and sets nothing.
                switch (i) {
                    case 0:
                        this.axGrpVGLdr1.AchY1Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY1ScaleValue = fScale;
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY2ScaleValue = fScale;
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY3ScaleValue = fScale;
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY4ScaleValue = fScale;
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY5ScaleValue = fScale;
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY6ScaleValue = fScale;
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY7ScaleValue = fScale;
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.AchY8ScaleValue = fScale;
                        break;
                    case 8:
                        this.axGrpVGLdr1.DchY1Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY1ScaleValue = fScale;
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY2ScaleValue = fScale;
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY3ScaleValue = fScale;
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY4ScaleValue = fScale;
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY5ScaleValue = fScale;
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY6ScaleValue = fScale;
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY7ScaleValue = fScale;
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY8ScaleValue = fScale;
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY9ScaleValue = fScale;
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY10ScaleValue = fScale;
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY11ScaleValue = fScale;
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY12ScaleValue = fScale;
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY13ScaleValue = fScale;
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY14ScaleValue = fScale;
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY15ScaleValue = fScale;
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16Bias = this.graphPos.nChYBias[i];
                        this.axGrpVGLdr1.DchY16ScaleValue = fScale;
                        break;
                    default:
                        break;
                }
            }
            // Drawing happens once, after every channel's bias and scale is set, so the picture
            // reflects the full configuration. AdjustYScale calls the same method with 0 instead
            // of 1.
            this.axGrpVGLdr1.FuncGrpDraw(1);
            this.ResumeLayout();
        }
        #endregion

        #region  イベントハンドラ
        /// <summary>
        /// Lets the graph control reset the selected channel's line position, then copies the
        /// control's new X shift, Y bias and amplitude into graphPos and shows them in the position
        /// and zoom boxes.
        /// </summary>
        private void button_ResetLinePos_Click(object sender, EventArgs e) {
            int selectedCh = getSelectedChIndex();
            // A negative index from getSelectedChIndex makes the handler return without touching
            // the control, graphPos or the boxes.
            if (selectedCh < 0) {
                return;
            }

            // The control is given selectedCh + 1, so slot 0 is passed as 1 and the first digital
            // slot, 8, is passed as 9.
            this.axGrpVGLdr1.FuncGrpGraphIchiReset(selectedCh + 1);

            // Reads back the values the control settled on after the reset, using the same
            // slot-to-property mapping as OnUpdateGraphTub. The X shift is narrowed to ushort and
            // the Y bias to short to fit graphPos. The amplitude is stored as returned and becomes
            // the channel zoom.
            switch (selectedCh) {
                case 0:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX1Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY1Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY1Amplitude;
                    break;
                case 1:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX2Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY2Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY2Amplitude;
                    break;
                case 2:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX3Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY3Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY3Amplitude;
                    break;
                case 3:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX4Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY4Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY4Amplitude;
                    break;
                case 4:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX5Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY5Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY5Amplitude;
                    break;
                case 5:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX6Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY6Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY6Amplitude;
                    break;
                case 6:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX7Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY7Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY7Amplitude;
                    break;
                case 7:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.AchX8Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.AchY8Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.AchY8Amplitude;
                    break;
                case 8:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX1Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY1Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY1Amplitude;
                    break;
                case 9:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX2Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY2Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY2Amplitude;
                    break;
                case 10:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX3Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY3Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY3Amplitude;
                    break;
                case 11:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX4Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY4Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY4Amplitude;
                    break;
                case 12:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX5Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY5Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY5Amplitude;
                    break;
                case 13:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX6Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY6Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY6Amplitude;
                    break;
                case 14:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX7Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY7Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY7Amplitude;
                    break;
                case 15:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX8Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY8Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY8Amplitude;
                    break;
                case 16:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX9Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY9Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY9Amplitude;
                    break;
                case 17:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX10Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY10Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY10Amplitude;
                    break;
                case 18:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX11Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY11Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY11Amplitude;
                    break;
                case 19:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX12Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY12Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY12Amplitude;
                    break;
                case 20:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX13Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY13Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY13Amplitude;
                    break;
                case 21:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX14Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY14Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY14Amplitude;
                    break;
                case 22:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX15Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY15Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY15Amplitude;
                    break;
                case 23:
                    graphPos.nChXBias[selectedCh] = (ushort)this.axGrpVGLdr1.DchX16Shift;
                    graphPos.nChYBias[selectedCh] = (short)this.axGrpVGLdr1.DchY16Bias;
                    graphPos.nChZoom[selectedCh] = this.axGrpVGLdr1.DchY16Amplitude;
                    break;
            }

            // Key_flg is set before the numeric boxes are changed, in the same way as in
            // AdjustYScale. Setting NumericUpDown.Value raises ValueChanged when the value
            // differs, and it throws ArgumentOutOfRangeException if the value is outside the box's
            // Minimum and Maximum.
            Key_flg = true;
            numericUpDown_XPos.Value = (decimal)graphPos.nChXBias[selectedCh];
            numericUpDown_YPos.Value = (decimal)graphPos.nChYBias[selectedCh];
            numericUpDown_zoom.Value = (decimal)graphPos.nChZoom[selectedCh];

        }
        #endregion

        #region  ユーザ定義関数
        /// <summary>
        /// The button only delegates. AdjustYScale is public, so other callers can run the same
        /// adjustment.
        /// </summary>
        private void button_YGraphAdjust_Click(object sender, EventArgs e) {
            AdjustYScale();
        }

        /// <summary>
        /// Asks the graph control to auto-adjust Y, copies every channel's resulting bias and
        /// amplitude into graphPos, and resends each channel's scale. It then computes a rounded Y
        /// scale for each analog channel from that channel's trigger range in settings. Finally it
        /// updates the numeric boxes and the control, and redraws if no trace is running.
        /// </summary>
        public void AdjustYScale() {
            // The control must adjust first. All of the bias and amplitude reads that follow
            // depend on the values it has just computed, and they are taken for all 24 slots in
            // slot order.
            this.axGrpVGLdr1.FuncGrpYGraphAdjust();

            // ViewChMax = 24

            graphPos.nChYBias[0] = (short)this.axGrpVGLdr1.AchY1Bias;
            graphPos.nChYBias[1] = (short)this.axGrpVGLdr1.AchY2Bias;
            graphPos.nChYBias[2] = (short)this.axGrpVGLdr1.AchY3Bias;
            graphPos.nChYBias[3] = (short)this.axGrpVGLdr1.AchY4Bias;
            graphPos.nChYBias[4] = (short)this.axGrpVGLdr1.AchY5Bias;
            graphPos.nChYBias[5] = (short)this.axGrpVGLdr1.AchY6Bias;
            graphPos.nChYBias[6] = (short)this.axGrpVGLdr1.AchY7Bias;
            graphPos.nChYBias[7] = (short)this.axGrpVGLdr1.AchY8Bias;
            graphPos.nChYBias[8] = (short)this.axGrpVGLdr1.DchY1Bias;
            graphPos.nChYBias[9] = (short)this.axGrpVGLdr1.DchY2Bias;
            graphPos.nChYBias[10] = (short)this.axGrpVGLdr1.DchY3Bias;
            graphPos.nChYBias[11] = (short)this.axGrpVGLdr1.DchY4Bias;
            graphPos.nChYBias[12] = (short)this.axGrpVGLdr1.DchY5Bias;
            graphPos.nChYBias[13] = (short)this.axGrpVGLdr1.DchY6Bias;
            graphPos.nChYBias[14] = (short)this.axGrpVGLdr1.DchY7Bias;
            graphPos.nChYBias[15] = (short)this.axGrpVGLdr1.DchY8Bias;
            graphPos.nChYBias[16] = (short)this.axGrpVGLdr1.DchY9Bias;
            graphPos.nChYBias[17] = (short)this.axGrpVGLdr1.DchY10Bias;
            graphPos.nChYBias[18] = (short)this.axGrpVGLdr1.DchY11Bias;
            graphPos.nChYBias[19] = (short)this.axGrpVGLdr1.DchY12Bias;
            graphPos.nChYBias[20] = (short)this.axGrpVGLdr1.DchY13Bias;
            graphPos.nChYBias[21] = (short)this.axGrpVGLdr1.DchY14Bias;
            graphPos.nChYBias[22] = (short)this.axGrpVGLdr1.DchY15Bias;
            graphPos.nChYBias[23] = (short)this.axGrpVGLdr1.DchY16Bias;

            // The amplitudes become graphPos zoom values. The loop below divides by them to
            // rebuild each channel's scale.
            graphPos.nChZoom[0] = this.axGrpVGLdr1.AchY1Amplitude;
            graphPos.nChZoom[1] = this.axGrpVGLdr1.AchY2Amplitude;
            graphPos.nChZoom[2] = this.axGrpVGLdr1.AchY3Amplitude;
            graphPos.nChZoom[3] = this.axGrpVGLdr1.AchY4Amplitude;
            graphPos.nChZoom[4] = this.axGrpVGLdr1.AchY5Amplitude;
            graphPos.nChZoom[5] = this.axGrpVGLdr1.AchY6Amplitude;
            graphPos.nChZoom[6] = this.axGrpVGLdr1.AchY7Amplitude;
            graphPos.nChZoom[7] = this.axGrpVGLdr1.AchY8Amplitude;
            graphPos.nChZoom[8] = this.axGrpVGLdr1.DchY1Amplitude;
            graphPos.nChZoom[9] = this.axGrpVGLdr1.DchY2Amplitude;
            graphPos.nChZoom[10] = this.axGrpVGLdr1.DchY3Amplitude;
            graphPos.nChZoom[11] = this.axGrpVGLdr1.DchY4Amplitude;
            graphPos.nChZoom[12] = this.axGrpVGLdr1.DchY5Amplitude;
            graphPos.nChZoom[13] = this.axGrpVGLdr1.DchY6Amplitude;
            graphPos.nChZoom[14] = this.axGrpVGLdr1.DchY7Amplitude;
            graphPos.nChZoom[15] = this.axGrpVGLdr1.DchY8Amplitude;
            graphPos.nChZoom[16] = this.axGrpVGLdr1.DchY9Amplitude;
            graphPos.nChZoom[17] = this.axGrpVGLdr1.DchY10Amplitude;
            graphPos.nChZoom[18] = this.axGrpVGLdr1.DchY11Amplitude;
            graphPos.nChZoom[19] = this.axGrpVGLdr1.DchY12Amplitude;
            graphPos.nChZoom[20] = this.axGrpVGLdr1.DchY13Amplitude;
            graphPos.nChZoom[21] = this.axGrpVGLdr1.DchY14Amplitude;
            graphPos.nChZoom[22] = this.axGrpVGLdr1.DchY15Amplitude;
            graphPos.nChZoom[23] = this.axGrpVGLdr1.DchY16Amplitude;

            // Same fScale formula as in OnUpdateGraphTub: stored scale divided by the new zoom.
            // Here the result is sent to the control without the numericUpDown_scale.Maximum cap.
            for (int i = 0; i < RealTimeTraceForm.VIEW_CH_MAX; ++i) {

                float fScale = this.graphPos.fChScale[i] / this.graphPos.nChZoom[i];

                switch (i) {
                    case 0:
                        this.axGrpVGLdr1.AchY1ScaleValue = fScale;
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2ScaleValue = fScale;
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3ScaleValue = fScale;
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4ScaleValue = fScale;
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5ScaleValue = fScale;
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6ScaleValue = fScale;
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7ScaleValue = fScale;
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8ScaleValue = fScale;
                        break;
                    case 8:
                        this.axGrpVGLdr1.DchY1ScaleValue = fScale;
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2ScaleValue = fScale;
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3ScaleValue = fScale;
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4ScaleValue = fScale;
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5ScaleValue = fScale;
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6ScaleValue = fScale;
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7ScaleValue = fScale;
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8ScaleValue = fScale;
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9ScaleValue = fScale;
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10ScaleValue = fScale;
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11ScaleValue = fScale;
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12ScaleValue = fScale;
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13ScaleValue = fScale;
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14ScaleValue = fScale;
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15ScaleValue = fScale;
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16ScaleValue = fScale;
                        break;
                    default:
                        break;
                }
            }
            //Yスケール変更を行った場合には、そのチャンネルのY軸と他チャンネルの変曲点をあわせる
            float[] maxVal = new float[this.ANALOG_CH_INI_MAX];
            // The positive and negative axis extents are read from the control for axis 1–4 only.
            // Any further entries in these arrays keep the default 0.0f.
            float[] minVal = new float[this.ANALOG_CH_INI_MAX];
            // maxVal comes from the positive axis scale properties and minVal from the negative
            // ones. They are the upper and lower extents that the rounding below works from.
            maxVal[0] = this.axGrpVGLdr1.AxisY1PScale;
            maxVal[1] = this.axGrpVGLdr1.AxisY2PScale;
            maxVal[2] = this.axGrpVGLdr1.AxisY3PScale;
            maxVal[3] = this.axGrpVGLdr1.AxisY4PScale;
            minVal[0] = this.axGrpVGLdr1.AxisY1NScale;
            minVal[1] = this.axGrpVGLdr1.AxisY2NScale;
            minVal[2] = this.axGrpVGLdr1.AxisY3NScale;
            minVal[3] = this.axGrpVGLdr1.AxisY4NScale;

            // Settings are read fresh on every call. The inverter info is read first, then the
            // analog source info for the current trace mode, and getCurrentAnalogSource then
            // returns the entries searched below.
            SettingInfo settingInfo = new SettingInfo();
            settingInfo.readInvInfo();
            settingInfo.readAnalogSourceInfo((TraceMode)this.traceMode);
            List<ANALOGUEINF> analogSettingList = settingInfo.getCurrentAnalogSource();
            // With no analog source entries, a warning is shown and the method returns early. The
            // biases, zooms and scales already written above stay applied, and this path does not
            // redraw.
            if (analogSettingList.Count <= 0) {
                Common.dispWarning(Resources.WarnMsg_TraceInvSettingErr);
                return;
            }

            // For each analog channel: look up its trigger range, choose a rounding step, round
            // the larger axis extent up to that step, then store the result and push it to the
            // boxes and the control.
            for (int ch = 0; ch < this.ANALOG_CH_INI_MAX; ++ch) {
                //ファンクションコード、符号から最大値・最小値を取得する
                float maxTrgValue = 0.0f;
                float minTrgValue = 0.0f;
                bool isFindTrgValue = false;
                // Entries are tried in list order and the first one that matches wins. If none
                // matches, the outputs of the last GetTrgValue call leave both trigger values at
                // 0.
                for (int i = 0; i < analogSettingList.Count; ++i) {
                    ANALOGUEINF analog = analogSettingList[i];
                    isFindTrgValue = GetTrgValue(analog, this.analog[ch].byFuncCodeKind, this.analog[ch].byFuncCodeNo, this.analog[ch].nSign, out maxTrgValue, out minTrgValue);
                    if (isFindTrgValue) { break; }
                }

                int RoundNumber; // SCPより1mm細かく設定
                // The rounding step depends on the width of the trigger range. Example: max 10 and
                // min -10 give AmpDouble 20. That is not above 200, so the step is 5 if 20 exceeds
                // GRID_SIZE and 2 otherwise. A channel with no match has AmpDouble 0 and so always
                // lands in one of the last two branches.
                float AmpDouble = Math.Abs(maxTrgValue - minTrgValue);

                // A NaN or positive-infinity width, for example from infinite trigger data, is
                // treated the same as a width above 200 and gets the coarsest step, 50.
                if (float.IsNaN(AmpDouble) || float.PositiveInfinity == AmpDouble) {
                    RoundNumber = 50; // (scale 50) +(zoom 1) --> Y GRID 50mm
                } else if (200.0 < AmpDouble) {
                    RoundNumber = 50; // (scale 50) +(zoom 1) --> Y GRID 50mm
                } else if (GRID_SIZE < AmpDouble) {
                    RoundNumber = 5; // (scale 5) +(zoom 1) --> Y GRID 5mm
                } else {
                    RoundNumber = 2; // (scale 2) +(zoom 1) --> Y GRID 2mm
                }

                float maxZoom = 0.0f;
                // The ratio compares the axis extent with the trigger value. A trigger value of 0
                // leaves the ratio at 0 rather than dividing by zero.
                if (0.0f != maxTrgValue) {
                    maxZoom = maxVal[ch] / maxTrgValue;
                }

                float minZoom = 0.0f;
                if (0.0f != minTrgValue) {
                    minZoom = minVal[ch] / minTrgValue;
                }

                float scale;
                scale = 0.0f;

                // If either ratio exceeds 1 and the maximum trigger value is exactly 50, the
                // channel zoom is forced to 0.25. That zoom is what reaches the control's
                // amplitude property further down.
                if (maxZoom > 1 || minZoom > 1) {
                    // IデジタルのみChの場合にInfの時の処置
                    if (50 == maxTrgValue) {
                        scale = 50;
                        graphPos.nChZoom[ch] = (float)0.25;
                    }
                }

                // The side with the larger ratio decides the rounding. Example: maxVal 12 with max
                // trigger 10 gives 1.2, and minVal -8 with min trigger -10 gives 0.8. Since 0.8 <
                // 1.2, the positive extent is rounded. A tie uses the negative side.
                if (minZoom < maxZoom) {
                    // Rounds the positive extent up to a multiple of the step, with the step as
                    // the smallest result. Example, step 5: maxVal 3 gives 5, maxVal 12.3 gives
                    // 12.3 + (5 - 2.3) = 15, and maxVal 10 stays 10.
                    if (maxVal[ch] < RoundNumber) {
                        scale = RoundNumber;
                    } else if ((maxVal[ch] % RoundNumber) != 0) {
                        scale = maxVal[ch] + (RoundNumber - (maxVal[ch] % RoundNumber));
                    } else {
                        scale = maxVal[ch];
                    }
                } else {
                    // Rounds the magnitude of the negative extent up the same way. The C# %
                    // operator keeps the sign of the dividend, so the remainder here is negative.
                    // Example, step 5: minVal -12.3 has remainder -2.3, giving 12.3 + (5 - 2.3) =
                    // 15. minVal -3 is above -5 and gives 5.
                    if (minVal[ch] > (-1) * RoundNumber) {
                        scale = RoundNumber;
                    } else if ((minVal[ch] % RoundNumber) != 0) {
                        scale = ((minVal[ch] * (-1)) + (RoundNumber + (minVal[ch] % RoundNumber)));
                    } else {
                        scale = minVal[ch] * (-1);
                    }
                }
                // The cast to ushort drops any fractional part before the value is stored. The
                // switch below sends the float scale itself to the control.
                graphPos.fChScale[ch] = (ushort)scale;

                //データの更新
                Key_flg = true;
                // The boxes always show the currently selected channel, not the loop channel, and
                // they are rewritten on every pass. After the loop they reflect the final values
                // for that channel. Key_flg is set before each rewrite.
                int selectedCh = getSelectedChIndex();
                numericUpDown_YPos.Value = (decimal)this.graphPos.nChYBias[selectedCh];
                numericUpDown_zoom.Value = (decimal)this.graphPos.nChZoom[selectedCh];
                numericUpDown_scale.Value = (decimal)this.graphPos.fChScale[selectedCh];

                // Same slot-to-property mapping as elsewhere, but only for slot ch, and there is
                // no default branch.
                switch (ch) {
                    case 0:
                        this.axGrpVGLdr1.AchY1ScaleValue = scale;
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2ScaleValue = scale;
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3ScaleValue = scale;
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4ScaleValue = scale;
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5ScaleValue = scale;
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6ScaleValue = scale;
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7ScaleValue = scale;
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8ScaleValue = scale;
                        break;
                    case 8:
                        this.axGrpVGLdr1.DchY1ScaleValue = scale;
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2ScaleValue = scale;
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3ScaleValue = scale;
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4ScaleValue = scale;
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5ScaleValue = scale;
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6ScaleValue = scale;
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7ScaleValue = scale;
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8ScaleValue = scale;
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9ScaleValue = scale;
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10ScaleValue = scale;
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11ScaleValue = scale;
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12ScaleValue = scale;
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13ScaleValue = scale;
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14ScaleValue = scale;
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15ScaleValue = scale;
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16ScaleValue = scale;
                        break;
                }

				// Sends the channel's zoom to the control's amplitude property. This includes the
				// 0.25 override set above, which would otherwise stay only in graphPos.
				switch (ch) {
                    case 0:
                        this.axGrpVGLdr1.AchY1Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 1:
                        this.axGrpVGLdr1.AchY2Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 2:
                        this.axGrpVGLdr1.AchY3Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 3:
                        this.axGrpVGLdr1.AchY4Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 4:
                        this.axGrpVGLdr1.AchY5Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 5:
                        this.axGrpVGLdr1.AchY6Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 6:
                        this.axGrpVGLdr1.AchY7Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 7:
                        this.axGrpVGLdr1.AchY8Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 8:
                        this.axGrpVGLdr1.DchY1Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 9:
                        this.axGrpVGLdr1.DchY2Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 10:
                        this.axGrpVGLdr1.DchY3Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 11:
                        this.axGrpVGLdr1.DchY4Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 12:
                        this.axGrpVGLdr1.DchY5Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 13:
                        this.axGrpVGLdr1.DchY6Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 14:
                        this.axGrpVGLdr1.DchY7Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 15:
                        this.axGrpVGLdr1.DchY8Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 16:
                        this.axGrpVGLdr1.DchY9Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 17:
                        this.axGrpVGLdr1.DchY10Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 18:
                        this.axGrpVGLdr1.DchY11Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 19:
                        this.axGrpVGLdr1.DchY12Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 20:
                        this.axGrpVGLdr1.DchY13Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 21:
                        this.axGrpVGLdr1.DchY14Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 22:
                        this.axGrpVGLdr1.DchY15Amplitude = graphPos.nChZoom[ch];
                        break;
                    case 23:
                        this.axGrpVGLdr1.DchY16Amplitude = graphPos.nChZoom[ch];
                        break;
					}
			}

            // The redraw happens only when isTracing is false. When it is true, nothing in this
            // method redraws.
            if (!this.isTracing) {
                //描画されていない場合には再描画
                this.axGrpVGLdr1.FuncGrpDraw(0);
            }
        }

        /// <summary>
        /// Finds the trigger range for one channel in one analog source entry. The match requires
        /// all three of function code kind, function code number and sign. On a match it returns
        /// true and the item's max and min trigger data.
        /// </summary>
        private bool GetTrgValue(ANALOGUEINF ana, byte byFuncCodeKind, byte byFuncCodeNumber, short nSign, out float max, out float min) {
            bool isFindTrgValue = false;
            max = 0;
            min = 0;
            // Only the first nNumofItem items of astAnalogItem are searched, and the loop stops at
            // the first match.
            for (int i = 0; i < ana.nNumofItem; ++i) {
                if (ana.astAnalogItem[i].byFuncCodeKind == byFuncCodeKind && ana.astAnalogItem[i].byFuncCodeNo == byFuncCodeNumber
                    && ana.astAnalogItem[i].nSign == nSign) {
                    max = ana.astAnalogItem[i].fMaxTrgData;
                    min = ana.astAnalogItem[i].fMinTrgData;
                    isFindTrgValue = true;
                    break;
                }
            }
            // False means no item matched, and then both max and min are 0. The caller treats that
            // as a zero-width range.
            return isFindTrgValue;
        }

        #endregion
    }
}
