/*
 * Edits the per-channel look and position of the trace graph held in axGrpVGLdr1, along with its
 * background, grid line and time range. Each handler first writes the new value into the form's
 * graphLine or graphPos store and then copies it to the matching control property. The channel
 * index from getSelectedChIndex picks the property: indices 0 to 7 map to the Ach Y1 to Y8
 * properties and 8 to 23 map to Dch Y1 to Y16. Most handlers then call FuncGrpDraw(1) only while
 * isTracing is false. The zoom and scale handlers share the zoomChanged flag, and the time-range
 * code reads a division offset from the INI file each time it runs.
 */
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Drawing;
using System.Windows.Forms;
using GRPVGLDRLib;

namespace ALRIRIO
{
using AxGRPVGLDRLib;
using System.Drawing;
using System.Windows.Forms;

public partial class RealTimeTraceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Edits the line style of the selected channel. A Dialog_LineSet is seeded with the stored
        /// color, kind and thickness; on OK, the three values are saved into the graphLine arrays
        /// and copied to the control. This method makes no FuncGrpDraw call.
        /// </summary>
        private void SettingCHLine()
        {
            int Index = this.getSelectedChIndex();
            // A negative index means no channel is selected, and the arrays below must not be
            // indexed with it.
            if( Index < 0 ) return;

            // Seeding with the current values means closing the dialog without OK leaves both
            // graphLine and the control untouched.
            VGX_RTM_Dialog.Dialog_LineSet dialog = new VGX_RTM_Dialog.Dialog_LineSet(
                graphLine.dwChLineColor[Index],
                graphLine.nChLineKind[Index],
                graphLine.nChLineThickness[Index]);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                System.UInt32 tmpColor;
                System.Int16 tmpKind;
                System.Int16 tmpThickness;

                // The color comes back as a UInt32 Win32 color value, matching the type stored in
                // dwChLineColor.
                dialog.getLineData(out tmpColor, out tmpKind, out tmpThickness);

                // The values are written to graphLine first, so the stored settings keep the
                // dialog's result even for an index the switch below has no case for.
                graphLine.dwChLineColor[Index] = tmpColor;
                graphLine.nChLineKind[Index] = tmpKind;
                graphLine.nChLineThickness[Index] = tmpThickness;

                // Indices 0 to 7 are the Ach channels Y1 to Y8, and index n from 8 to 23 is Dch
                // channel n minus 7; for example, index 10 selects DchY3. Any index above 23
                // updates graphLine only.
                switch (Index)
                {
                    case 0:
                        // ColorTranslator.FromWin32 turns the stored Win32 color value into a
                        // Color; the uint is cast to int because FromWin32 takes an int.
                        axGrpVGLdr1.AchY1LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY1Line = (int)tmpKind;
                        axGrpVGLdr1.AchY1LnBor = (int)tmpThickness;
                        break;

                    case 1:
                        axGrpVGLdr1.AchY2LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY2Line = (int)tmpKind;
                        axGrpVGLdr1.AchY2LnBor = (int)tmpThickness;
                        break;

                    case 2:
                        axGrpVGLdr1.AchY3LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY3Line = (int)tmpKind;
                        axGrpVGLdr1.AchY3LnBor = (int)tmpThickness;
                        break;

                    case 3:
                        axGrpVGLdr1.AchY4LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY4Line = (int)tmpKind;
                        axGrpVGLdr1.AchY4LnBor = (int)tmpThickness;
                        break;

                    case 4:
                        axGrpVGLdr1.AchY5LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY5Line = (int)tmpKind;
                        axGrpVGLdr1.AchY5LnBor = (int)tmpThickness;
                        break;

                    case 5:
                        axGrpVGLdr1.AchY6LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY6Line = (int)tmpKind;
                        axGrpVGLdr1.AchY6LnBor = (int)tmpThickness;
                        break;

                    case 6:
                        axGrpVGLdr1.AchY7LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY7Line = (int)tmpKind;
                        axGrpVGLdr1.AchY7LnBor = (int)tmpThickness;
                        break;

                    case 7:
                        axGrpVGLdr1.AchY8LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.AchY8Line = (int)tmpKind;
                        axGrpVGLdr1.AchY8LnBor = (int)tmpThickness;
                        break;

                    case 8:
                        axGrpVGLdr1.DchY1LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY1Line = (int)tmpKind;
                        axGrpVGLdr1.DchY1LnBor = (int)tmpThickness;
                        break;

                    case 9:
                        axGrpVGLdr1.DchY2LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY2Line = (int)tmpKind;
                        axGrpVGLdr1.DchY2LnBor = (int)tmpThickness;
                        break;

                    case 10:
                        axGrpVGLdr1.DchY3LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY3Line = (int)tmpKind;
                        axGrpVGLdr1.DchY3LnBor = (int)tmpThickness;
                        break;

                    case 11:
                        axGrpVGLdr1.DchY4LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY4Line = (int)tmpKind;
                        axGrpVGLdr1.DchY4LnBor = (int)tmpThickness;
                        break;

                    case 12:
                        axGrpVGLdr1.DchY5LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY5Line = (int)tmpKind;
                        axGrpVGLdr1.DchY5LnBor = (int)tmpThickness;
                        break;

                    case 13:
                        axGrpVGLdr1.DchY6LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY6Line = (int)tmpKind;
                        axGrpVGLdr1.DchY6LnBor = (int)tmpThickness;
                        break;

                    case 14:
                        axGrpVGLdr1.DchY7LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY7Line = (int)tmpKind;
                        axGrpVGLdr1.DchY7LnBor = (int)tmpThickness;
                        break;

                    case 15:
                        axGrpVGLdr1.DchY8LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY8Line = (int)tmpKind;
                        axGrpVGLdr1.DchY8LnBor = (int)tmpThickness;
                        break;

                    case 16:
                        axGrpVGLdr1.DchY9LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY9Line = (int)tmpKind;
                        axGrpVGLdr1.DchY9LnBor = (int)tmpThickness;
                        break;

                    case 17:
                        axGrpVGLdr1.DchY10LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY10Line = (int)tmpKind;
                        axGrpVGLdr1.DchY10LnBor = (int)tmpThickness;
                        break;

                    case 18:
                        axGrpVGLdr1.DchY11LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY11Line = (int)tmpKind;
                        axGrpVGLdr1.DchY11LnBor = (int)tmpThickness;
                        break;

                    case 19:
                        axGrpVGLdr1.DchY12LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY12Line = (int)tmpKind;
                        axGrpVGLdr1.DchY12LnBor = (int)tmpThickness;
                        break;

                    case 20:
                        axGrpVGLdr1.DchY13LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY13Line = (int)tmpKind;
                        axGrpVGLdr1.DchY13LnBor = (int)tmpThickness;
                        break;

                    case 21:
                        axGrpVGLdr1.DchY14LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY14Line = (int)tmpKind;
                        axGrpVGLdr1.DchY14LnBor = (int)tmpThickness;
                        break;

                    case 22:
                        axGrpVGLdr1.DchY15LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY15Line = (int)tmpKind;
                        axGrpVGLdr1.DchY15LnBor = (int)tmpThickness;
                        break;

                    case 23:
                        axGrpVGLdr1.DchY16LnCl = ColorTranslator.FromWin32((int)tmpColor);
                        axGrpVGLdr1.DchY16Line = (int)tmpKind;
                        axGrpVGLdr1.DchY16LnBor = (int)tmpThickness;
                        break;
                }
            }

            // The dialog is disposed on every path, whether or not OK was pressed.
            dialog.Dispose();
            dialog = null;
        }

        /// <summary>
        /// Picks the graph background color with a standard ColorDialog seeded from the stored
        /// Win32 value. The ShowDialog result is not checked, so after Cancel the dialog still
        /// holds its seeded color, and that same color is written back to graphLine and the
        /// control.
        /// </summary>
        private void SettingGraphBkColor()
        {
            Color color = ColorTranslator.FromWin32((int)graphLine.dwGrpBackColor);
            ColorDialog dialog = new ColorDialog();

            dialog.Color = color;
            dialog.ShowDialog();
            // The chosen Color is stored back in Win32 form, so dwGrpBackColor keeps the same
            // format that FromWin32 reads on the next call.
            graphLine.dwGrpBackColor = (uint)ColorTranslator.ToWin32(dialog.Color);
            axGrpVGLdr1.GrpBackColor = dialog.Color;

            dialog.Dispose();
            dialog = null;
        }

        /// <summary>
        /// Edits the grid line the same way SettingCHLine edits a channel line, but with the single
        /// grid fields of graphLine and the control's SubXAxis properties instead of per-channel
        /// arrays.
        /// </summary>
        private void SettingGridLine()
        {
            VGX_RTM_Dialog.Dialog_LineSet dialog = new VGX_RTM_Dialog.Dialog_LineSet(
                graphLine.dwGridLineColor,
                graphLine.nGridLineKind,
                graphLine.nGridLineThickness);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                System.UInt32 tmpColor;
                System.Int16 tmpKind;
                System.Int16 tmpThickness;

                dialog.getLineData(out tmpColor, out tmpKind, out tmpThickness);

                graphLine.dwGridLineColor = tmpColor;
                graphLine.nGridLineKind = tmpKind;
                graphLine.nGridLineThickness = tmpThickness;

                // The property names map color to SubXAxisCl, thickness to SubXAxisBo and kind to
                // SubXAxisLn.
                axGrpVGLdr1.SubXAxisCl = ColorTranslator.FromWin32((int)tmpColor);
                axGrpVGLdr1.SubXAxisBo = (int)tmpThickness;
                axGrpVGLdr1.SubXAxisLn = (int)tmpKind;
            }

            dialog.Dispose();
            dialog = null;
        }

        /// <summary>
        /// Applies the Y position spinner to the selected channel's Y bias. The value is kept one
        /// step inside the spinner's range, and the result is copied to the Ach or Dch bias
        /// property.
        /// </summary>
        private void numericUpDown_YPos_ValueChanged(object sender, EventArgs e)
        {
            int Index = this.getSelectedChIndex();

            //Key操作
            decimal dTemp = oldValue - numericUpDown_YPos.Value;
            // A change of exactly one step while Key_flg is false is applied in the opposite
            // direction. For example, with oldValue 10, pressing up gives Value 11 and dTemp -1,
            // so oldValue becomes 9. When Key_flg is true, or the jump is bigger than one step,
            // the new spinner value is taken as it is.
            if(dTemp == -1 || dTemp == 1) {
                if(Key_flg==false) {
                    oldValue = oldValue + dTemp;
                }
                else {
                    oldValue = numericUpDown_YPos.Value;
                }
            }
            else {
                oldValue = numericUpDown_YPos.Value;
            }
            
            // The value is clamped into Minimum plus 1 through Maximum minus 1. For example, with
            // a range of 0 to 100, it is held between 1 and 99.
            if(oldValue < numericUpDown_YPos.Minimum + 1){
                oldValue = numericUpDown_YPos.Minimum + 1;
            }
            else if(oldValue >(numericUpDown_YPos.Maximum - 1))
            {
                oldValue = numericUpDown_YPos.Maximum - 1;
            }

            // If this differs from the current Value, the assignment raises ValueChanged again. In
            // that nested call dTemp is 0, so the value is accepted unchanged and the nested call
            // applies the same bias before this call goes on.
            numericUpDown_YPos.Value = oldValue;
        
            // The spinner value is truncated to short for the nChYBias array. Index is used here
            // with no check for a negative value.
            graphPos.nChYBias[Index] = (short)numericUpDown_YPos.Value;
            // oldValue is synced to the final spinner value, so the next event's one-step test
            // compares against what is really shown.
            oldValue = numericUpDown_YPos.Value;

            // This uses the same index-to-channel mapping as SettingCHLine: indices 0 to 7 are
            // AchY1 to Y8 and 8 to 23 are DchY1 to Y16.
            switch (Index)
            {
                case 0:  axGrpVGLdr1.AchY1Bias = (int)graphPos.nChYBias[Index]; break;
                case 1:  axGrpVGLdr1.AchY2Bias = (int)graphPos.nChYBias[Index]; break;
                case 2:  axGrpVGLdr1.AchY3Bias = (int)graphPos.nChYBias[Index]; break;
                case 3:  axGrpVGLdr1.AchY4Bias = (int)graphPos.nChYBias[Index]; break;
                case 4:  axGrpVGLdr1.AchY5Bias = (int)graphPos.nChYBias[Index]; break;
                case 5:  axGrpVGLdr1.AchY6Bias = (int)graphPos.nChYBias[Index]; break;
                case 6:  axGrpVGLdr1.AchY7Bias = (int)graphPos.nChYBias[Index]; break;
                case 7:  axGrpVGLdr1.AchY8Bias = (int)graphPos.nChYBias[Index]; break;

                case 8:  axGrpVGLdr1.DchY1Bias = (int)graphPos.nChYBias[Index]; break;
                case 9:  axGrpVGLdr1.DchY2Bias = (int)graphPos.nChYBias[Index]; break;
                case 10: axGrpVGLdr1.DchY3Bias = (int)graphPos.nChYBias[Index]; break;
                case 11: axGrpVGLdr1.DchY4Bias = (int)graphPos.nChYBias[Index]; break;
                case 12: axGrpVGLdr1.DchY5Bias = (int)graphPos.nChYBias[Index]; break;
                case 13: axGrpVGLdr1.DchY6Bias = (int)graphPos.nChYBias[Index]; break;
                case 14: axGrpVGLdr1.DchY7Bias = (int)graphPos.nChYBias[Index]; break;
                case 15: axGrpVGLdr1.DchY8Bias = (int)graphPos.nChYBias[Index]; break;
                case 16: axGrpVGLdr1.DchY9Bias = (int)graphPos.nChYBias[Index]; break;
                case 17: axGrpVGLdr1.DchY10Bias = (int)graphPos.nChYBias[Index]; break;
                case 18: axGrpVGLdr1.DchY11Bias = (int)graphPos.nChYBias[Index]; break;
                case 19: axGrpVGLdr1.DchY12Bias = (int)graphPos.nChYBias[Index]; break;
                case 20: axGrpVGLdr1.DchY13Bias = (int)graphPos.nChYBias[Index]; break;
                case 21: axGrpVGLdr1.DchY14Bias = (int)graphPos.nChYBias[Index]; break;
                case 22: axGrpVGLdr1.DchY15Bias = (int)graphPos.nChYBias[Index]; break;
                case 23: axGrpVGLdr1.DchY16Bias = (int)graphPos.nChYBias[Index]; break;
            }
            // While tracing, no redraw is issued from here.
            if (!isTracing) axGrpVGLdr1.FuncGrpDraw(1);
            // Key_flg is cleared after each change, so the next one-step change gets the reversal
            // rule again unless Key_flg is set once more before it.
            Key_flg = false;
        }

        /// <summary>
        /// Applies the X position spinner to the selected channel's horizontal shift. The value is
        /// stored as UInt16 in nChXBias and then copied to the AchXnShift or DchXnShift property.
        /// </summary>
        private void numericUpDown_XPos_ValueChanged(object sender, EventArgs e)
        {
            int Index = this.getSelectedChIndex();

            // The decimal spinner value is cast to UInt16, which drops any fraction.
            graphPos.nChXBias[Index] = (System.UInt16)numericUpDown_XPos.Value;

            switch (Index)
            {
                case 0:  axGrpVGLdr1.AchX1Shift = (int)graphPos.nChXBias[Index]; break;
                case 1:  axGrpVGLdr1.AchX2Shift = (int)graphPos.nChXBias[Index]; break;
                case 2:  axGrpVGLdr1.AchX3Shift = (int)graphPos.nChXBias[Index]; break;
                case 3:  axGrpVGLdr1.AchX4Shift = (int)graphPos.nChXBias[Index]; break;
                case 4:  axGrpVGLdr1.AchX5Shift = (int)graphPos.nChXBias[Index]; break;
                case 5:  axGrpVGLdr1.AchX6Shift = (int)graphPos.nChXBias[Index]; break;
                case 6:  axGrpVGLdr1.AchX7Shift = (int)graphPos.nChXBias[Index]; break;
                case 7:  axGrpVGLdr1.AchX8Shift = (int)graphPos.nChXBias[Index]; break;

                case 8:  axGrpVGLdr1.DchX1Shift = (int)graphPos.nChXBias[Index]; break;
                case 9:  axGrpVGLdr1.DchX2Shift = (int)graphPos.nChXBias[Index]; break;
                case 10: axGrpVGLdr1.DchX3Shift = (int)graphPos.nChXBias[Index]; break;
                case 11: axGrpVGLdr1.DchX4Shift = (int)graphPos.nChXBias[Index]; break;
                case 12: axGrpVGLdr1.DchX5Shift = (int)graphPos.nChXBias[Index]; break;
                case 13: axGrpVGLdr1.DchX6Shift = (int)graphPos.nChXBias[Index]; break;
                case 14: axGrpVGLdr1.DchX7Shift = (int)graphPos.nChXBias[Index]; break;
                case 15: axGrpVGLdr1.DchX8Shift = (int)graphPos.nChXBias[Index]; break;
                case 16: axGrpVGLdr1.DchX9Shift = (int)graphPos.nChXBias[Index]; break;
                case 17: axGrpVGLdr1.DchX10Shift = (int)graphPos.nChXBias[Index]; break;
                case 18: axGrpVGLdr1.DchX11Shift = (int)graphPos.nChXBias[Index]; break;
                case 19: axGrpVGLdr1.DchX12Shift = (int)graphPos.nChXBias[Index]; break;
                case 20: axGrpVGLdr1.DchX13Shift = (int)graphPos.nChXBias[Index]; break;
                case 21: axGrpVGLdr1.DchX14Shift = (int)graphPos.nChXBias[Index]; break;
                case 22: axGrpVGLdr1.DchX15Shift = (int)graphPos.nChXBias[Index]; break;
                case 23: axGrpVGLdr1.DchX16Shift = (int)graphPos.nChXBias[Index]; break;
            }
            if (!isTracing) axGrpVGLdr1.FuncGrpDraw(1);
        }

        /// <summary>
        /// Applies the zoom spinner as the selected channel's Y amplitude. It also sets the scale
        /// spinner to the base scale divided by the zoom, using zoomChanged so that the scale
        /// handler does not overwrite the stored base scale.
        /// </summary>
        private void numericUpDown_zoom_ValueChanged(object sender, EventArgs e)
        {
            int Index = this.getSelectedChIndex();

            graphPos.nChZoom[Index] = (Single)numericUpDown_zoom.Value;
            // This flag tells numericUpDown_scale_ValueChanged that the next scale update comes
            // from a zoom change, so it keeps fChScale as it is and clears the flag.
            zoomChanged = true;

            // The displayed scale is the base scale divided by the zoom; for example, a base of
            // 100 with zoom 4 gives 25. A zoom of 0 makes the float division give infinity, which
            // the cap below reduces to the scale maximum.
            Single tmpValue = graphPos.fChScale[Index] / graphPos.nChZoom[Index];

            if (tmpValue > (Single)numericUpDown_scale.Maximum)
            {
                tmpValue = (Single)numericUpDown_scale.Maximum;
            }

            // The scale spinner value is rounded half up to an int; for example, 24.6 becomes 25.
            int intSingleValue = (int)((Single)numericUpDown_scale.Value + 0.5);
			
			// GrpVGLdr.ocx側で x1 / x2 の計算が回りくどく挙動が複雑なので、ここで計算結果を合わせ込む
            if (!tmpValue.Equals(intSingleValue))
            {
                // これによって numericUpDown_scale_ValueChanged が呼ばれる
                numericUpDown_scale.Value = (decimal)tmpValue;
            }
            else
            {
                // When the value already matches, setting Value would raise no event, so the
                // handler is called directly. That way zoomChanged is still cleared and the scale
                // is still pushed to the control.
                numericUpDown_scale_ValueChanged(null, null);
            }

            // The amplitude is set after the scale spinner has been updated, using the same
            // mapping: indices 0 to 7 are AchY1 to Y8 and 8 to 23 are DchY1 to Y16.
            switch (Index)
            {
                case 0: axGrpVGLdr1.AchY1Amplitude = graphPos.nChZoom[Index]; break;
                case 1: axGrpVGLdr1.AchY2Amplitude = graphPos.nChZoom[Index]; break;
                case 2: axGrpVGLdr1.AchY3Amplitude = graphPos.nChZoom[Index]; break;
                case 3: axGrpVGLdr1.AchY4Amplitude = graphPos.nChZoom[Index]; break;
                case 4: axGrpVGLdr1.AchY5Amplitude = graphPos.nChZoom[Index]; break;
                case 5: axGrpVGLdr1.AchY6Amplitude = graphPos.nChZoom[Index]; break;
                case 6: axGrpVGLdr1.AchY7Amplitude = graphPos.nChZoom[Index]; break;
                case 7: axGrpVGLdr1.AchY8Amplitude = graphPos.nChZoom[Index]; break;

                case 8:  axGrpVGLdr1.DchY1Amplitude = graphPos.nChZoom[Index]; break;
                case 9:  axGrpVGLdr1.DchY2Amplitude = graphPos.nChZoom[Index]; break;
                case 10: axGrpVGLdr1.DchY3Amplitude = graphPos.nChZoom[Index]; break;
                case 11: axGrpVGLdr1.DchY4Amplitude = graphPos.nChZoom[Index]; break;
                case 12: axGrpVGLdr1.DchY5Amplitude = graphPos.nChZoom[Index]; break;
                case 13: axGrpVGLdr1.DchY6Amplitude = graphPos.nChZoom[Index]; break;
                case 14: axGrpVGLdr1.DchY7Amplitude = graphPos.nChZoom[Index]; break;
                case 15: axGrpVGLdr1.DchY8Amplitude = graphPos.nChZoom[Index]; break;
                case 16: axGrpVGLdr1.DchY9Amplitude = graphPos.nChZoom[Index]; break;
                case 17: axGrpVGLdr1.DchY10Amplitude = graphPos.nChZoom[Index]; break;
                case 18: axGrpVGLdr1.DchY11Amplitude = graphPos.nChZoom[Index]; break;
                case 19: axGrpVGLdr1.DchY12Amplitude = graphPos.nChZoom[Index]; break;
                case 20: axGrpVGLdr1.DchY13Amplitude = graphPos.nChZoom[Index]; break;
                case 21: axGrpVGLdr1.DchY14Amplitude = graphPos.nChZoom[Index]; break;
                case 22: axGrpVGLdr1.DchY15Amplitude = graphPos.nChZoom[Index]; break;
                case 23: axGrpVGLdr1.DchY16Amplitude = graphPos.nChZoom[Index]; break;
            }
            if (!isTracing) axGrpVGLdr1.FuncGrpDraw(1);
        }

        /// <summary>
        /// Pushes the scale spinner value to the selected channel's ScaleValue property and
        /// redraws. The base scale in fChScale is updated only when the change did not come from
        /// the zoom handler.
        /// </summary>
        private void numericUpDown_scale_ValueChanged(object sender, EventArgs e)
        {
            int Index = this.getSelectedChIndex();
            
            //zoomChangedが真の場合zoomの値を優先して設定
            if (!zoomChanged)
            {
                // The value is rounded half up through the UInt16 cast; for example, 24.6 plus 0.5
                // gives 25.1, which becomes 25. This stored base is what
                // numericUpDown_zoom_ValueChanged later divides by the zoom.
                graphPos.fChScale[Index] = (System.UInt16)((Single)numericUpDown_scale.Value + 0.5);
            }
            else
            {
                // The flag is cleared here, so it affects only the one scale update that follows a
                // zoom change.
                zoomChanged = false;
            }
            // The control always receives the rounded value shown in the spinner, even when
            // fChScale was left unchanged.
            int intSingleValue = (int)((Single)numericUpDown_scale.Value + 0.5);
            //画面に設定する
            switch (Index)
            {
                case 0: axGrpVGLdr1.AchY1ScaleValue = intSingleValue; break;
                case 1: axGrpVGLdr1.AchY2ScaleValue = intSingleValue; break;
                case 2: axGrpVGLdr1.AchY3ScaleValue = intSingleValue; break;
                case 3: axGrpVGLdr1.AchY4ScaleValue = intSingleValue; break;
                case 4: axGrpVGLdr1.AchY5ScaleValue = intSingleValue; break;
                case 5: axGrpVGLdr1.AchY6ScaleValue = intSingleValue; break;
                case 6: axGrpVGLdr1.AchY7ScaleValue = intSingleValue; break;
                case 7: axGrpVGLdr1.AchY8ScaleValue = intSingleValue; break;

                case 8:  axGrpVGLdr1.DchY1ScaleValue = intSingleValue; break;
                case 9:  axGrpVGLdr1.DchY2ScaleValue = intSingleValue; break;
                case 10: axGrpVGLdr1.DchY3ScaleValue = intSingleValue; break;
                case 11: axGrpVGLdr1.DchY4ScaleValue = intSingleValue; break;
                case 12: axGrpVGLdr1.DchY5ScaleValue = intSingleValue; break;
                case 13: axGrpVGLdr1.DchY6ScaleValue = intSingleValue; break;
                case 14: axGrpVGLdr1.DchY7ScaleValue = intSingleValue; break;
                case 15: axGrpVGLdr1.DchY8ScaleValue = intSingleValue; break;
                case 16: axGrpVGLdr1.DchY9ScaleValue = intSingleValue; break;
                case 17: axGrpVGLdr1.DchY10ScaleValue = intSingleValue; break;
                case 18: axGrpVGLdr1.DchY11ScaleValue = intSingleValue; break;
                case 19: axGrpVGLdr1.DchY12ScaleValue = intSingleValue; break;
                case 20: axGrpVGLdr1.DchY13ScaleValue = intSingleValue; break;
                case 21: axGrpVGLdr1.DchY14ScaleValue = intSingleValue; break;
                case 22: axGrpVGLdr1.DchY15ScaleValue = intSingleValue; break;
                case 23: axGrpVGLdr1.DchY16ScaleValue = intSingleValue; break;
            }

            // Unlike the bias, shift and zoom handlers, this redraw runs whether or not isTracing
            // is set.
            axGrpVGLdr1.FuncGrpDraw(1);
        }


        /// <summary>
        /// SelectionChangeCommitted is raised only when the user changes the selection, so only
        /// that path can show the range warning.
        /// </summary>
        private void comboBox_range_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            GraphView_DivIndexChange(true);
        }
        /// <summary>
        /// Assigning SelectedIndex in code raises only this event, so the corrections made inside
        /// GraphView_DivIndexChange re-enter it silently.
        /// </summary>
        private void comboBox_range_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            GraphView_DivIndexChange(false);
        }
        /// <summary>
        /// Applies the chosen time range. If the resulting view time is shorter than the sampling
        /// time, the combo selection is replaced, and assigning it re-enters this method through
        /// SelectedIndexChanged with no message. Otherwise the control's grid and screen times are
        /// set and the graph is redrawn.
        /// </summary>
        private void GraphView_DivIndexChange(bool inWithMsg)
        {
            // The previous combo index is kept so the method can fall back to it when the new
            // range is rejected.
            byte preTime = graphPos.byGraphTime;
            graphPos.byGraphTime = (byte)comboBox_range.SelectedIndex;
            // This reads the new view time from byGraphTime, which was just set, plus the INI
            // division offset.
            int viewTimeSize = getViewGraphTime();
            int sampTime = (int)getSamplingTime();

            int tmpOffset = getViewGraphTimeAddOffset();
            // The previous view time is computed with the offset before the offset is capped at 6
            // below.
            int preViewTimeSize = getViewGraphTime(preTime + tmpOffset);
            // Capping at 6 keeps 6 minus tmpOffset from going below 0 as a combo index. With
            // offset 5 the fallback index is 1, and 1 plus 5 selects table entry 6, which is 200.
            // With offset 8 the fallback is index 0, which gives entry 8, 1000.
            if (tmpOffset > 6) {
                tmpOffset = 6;
            }

            if (viewTimeSize < sampTime && init_flg)
            {
                // 初期化中なのでメッセージは出さない
                comboBox_range.SelectedIndex = 6 - tmpOffset;
            } else if (viewTimeSize < sampTime)
            {
                if (inWithMsg) {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_DIV);
                }

                // If the previous range was also too short, the fallback index is used; otherwise
                // the previous selection is restored.
                if (preViewTimeSize < sampTime)
                {
                    comboBox_range.SelectedIndex = 6 - tmpOffset;
                } else
                {
                    comboBox_range.SelectedIndex = (int)preTime;
                }
                // Returning here leaves applying the replacement range to the re-entrant call
                // raised by the SelectedIndex assignment above.
                return;
            }

            // The grid time is one view time and the screen time is ten times that; for example, a
            // view time of 200 gives a screen time of 2000. Each getViewGraphTime call reads the
            // INI file again.
            axGrpVGLdr1.GridTime = getViewGraphTime();
            axGrpVGLdr1.ScreenTime = getViewGraphTime();
            axGrpVGLdr1.ScreenTime *= 10;

            axGrpVGLdr1.FuncGrpDraw(1);

            // The start and end times shown in the label are read from the control after the
            // redraw call.
            label_TraceTime.Text = axGrpVGLdr1.DispStartTime + " - " + axGrpVGLdr1.DispEndTime;
            m_nGraphTime = getXTime();


        }
        /// <summary>
        /// Returns the view time in milliseconds for the current combo index. In REALTIME and HIM
        /// modes the INI division offset is added first, defaulting to 5 when the key is missing;
        /// other modes use the combo index alone. For example, in REALTIME with offset 5, combo
        /// index 3 gives table index 8, which is 1000.
        /// </summary>
        private int getViewGraphTime()
        {
            int viewTime = 0;
            int index = 0;


            // A new reader is made on every call, so a change to the INI file is picked up the
            // next time this runs.
            CIniReadCustom cInirwRealTraceparam = new CIniReadCustom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));
            int divSetting = 5;
            if (traceMode == RealTimeTraceForm.TRACE_MODE.REALTIME)   //リアルタイムトレース
            {
                divSetting = cInirwRealTraceparam.GetIniInt(INI_SECTION_REALTIMEINF, INI_KEY_REALTIMEDIV, 5);
                index = graphPos.byGraphTime + (int)divSetting;
            }
            else if (traceMode == RealTimeTraceForm.TRACE_MODE.HIM)   //ヒストリカルトレース
            {
                divSetting = cInirwRealTraceparam.GetIniInt(INI_SECTION_HISTORICALINF, INI_KEY_HISTORICALDIV, 5);
                index = graphPos.byGraphTime + (int)divSetting;
            }
            else
            {
                index = graphPos.byGraphTime;
            }

            // Table index 9 is marked as 2 seconds, so the values are in milliseconds. Any index
            // outside 0 to 19 leaves viewTime at 0.
            switch (index)
            {
                case 0: viewTime = 1; break;
                case 1: viewTime = 5; break;
                case 2: viewTime = 10; break;
                case 3: viewTime = 20; break;
                case 4: viewTime = 50; break;
                case 5: viewTime = 100; break;
                case 6: viewTime = 200; break;
                case 7: viewTime = 500; break;
                case 8: viewTime = 1000; break;
                case 9: viewTime = 2000; break;     // 2秒
                case 10: viewTime = 5000; break;    // 5秒
                case 11: viewTime = 10000; break;   // 10秒
                case 12: viewTime = 20000; break;   // 20秒
                case 13: viewTime = 30000; break;   // 30秒
                case 14: viewTime = 60000; break;   // 1分
                case 15: viewTime = 300000; break;  // 5分
                case 16: viewTime = 600000; break;  // 10分
                case 17: viewTime = 1200000; break; // 20分
                case 18: viewTime = 1800000; break; // 30分
                case 19: viewTime = 3600000; break; // 1時間
            }

            return viewTime;
        }
        /// <summary>
        /// Returns only the INI division offset, defaulting to 5. REALTIME reads the real-time key,
        /// and every other mode reads the historical key. getViewGraphTime, by contrast, adds no
        /// offset in modes other than REALTIME and HIM.
        /// </summary>
        private int getViewGraphTimeAddOffset()
        {
            CIniReadCustom cInirwRealTraceparam = new CIniReadCustom(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, INI_XLOADER_PATH));
            int divSetting = 0;
            if (traceMode == RealTimeTraceForm.TRACE_MODE.REALTIME)   //リアルタイムトレース
            {
                divSetting = cInirwRealTraceparam.GetIniInt(INI_SECTION_REALTIMEINF, INI_KEY_REALTIMEDIV, 5);
            }
            else
            {
                divSetting = cInirwRealTraceparam.GetIniInt(INI_SECTION_HISTORICALINF, INI_KEY_HISTORICALDIV, 5);
            }
            return divSetting;
        }
        /// <summary>
        /// Looks up the same millisecond table as getViewGraphTime, but for a table index the
        /// caller has already offset. GraphView_DivIndexChange uses it to get the previous range's
        /// view time. Indices outside 0 to 19 return 0.
        /// </summary>
        int getViewGraphTime(int inListIndex)
        {
            int viewTime = 0;
            switch (inListIndex)
            {
                case 0: viewTime = 1; break;
                case 1: viewTime = 5; break;
                case 2: viewTime = 10; break;
                case 3: viewTime = 20; break;
                case 4: viewTime = 50; break;
                case 5: viewTime = 100; break;
                case 6: viewTime = 200; break;
                case 7: viewTime = 500; break;
                case 8: viewTime = 1000; break;
                case 9: viewTime = 2000; break;     // 2秒
                case 10: viewTime = 5000; break;    // 5秒
                case 11: viewTime = 10000; break;   // 10秒
                case 12: viewTime = 20000; break;   // 20秒
                case 13: viewTime = 30000; break;   // 30秒
                case 14: viewTime = 60000; break;   // 1分
                case 15: viewTime = 300000; break;  // 5分
                case 16: viewTime = 600000; break;  // 10分
                case 17: viewTime = 1200000; break; // 20分
                case 18: viewTime = 1800000; break; // 30分
                case 19: viewTime = 3600000; break; // 1時間
            }

            return viewTime;
        }

        /// <summary>
        /// CheckedChanged is raised both for the button losing its check and for the button gaining
        /// it, so returning when unchecked makes SetSelectChItem run once per selection change.
        /// </summary>
        private void radioButton10_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton11_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton12_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton13_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        /// <summary>
        /// This has the same guard as the other channel radio handlers; each calls SetSelectChItem
        /// only when its own button becomes checked.
        /// </summary>
        private void radioButton_A_CH_5_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton_A_CH_6_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton_A_CH_7_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton_A_CH_8_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton14_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton15_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton16_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton17_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton18_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        private void radioButton19_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }

        /// <summary>
        /// This is the last channel radio handler and uses the same guard, so switching between any
        /// two channel buttons runs SetSelectChItem only for the newly checked one.
        /// </summary>
        private void radioButton20_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) return;
            SetSelectChItem();
        }
    }
}
