/*
 * Links the cursor radio buttons, mouse drags on axGrpVGLdr1 and the gauge scroll bars so that a
 * cursor line follows a data index and its values are shown. The cursor can be A, B or both, drawn
 * vertically or horizontally. SetGraphCursorLine stores the chosen direction and cursor type in
 * dest and cursl, turns on only the matching cursor lines, moves the gauge and redraws. A mouse
 * down sets m_bGrpMouseDown; mouse move and mouse up then turn the pointer into a data index
 * through IsGpaphRectangle and pass it on as a ThumbTrack scroll. OnHGage and OnVGage apply a
 * position for the vertical and horizontal directions, and m_unScPos, nOldXPos and nOldX carry
 * position state from one event to the next. While isTracing is set, drags and gauge moves are
 * ignored.
 */
#define LANG_EN
using AxGRPVGLDRLib;
using Microsoft.VisualBasic.FileIO;
using System;
using MileLia.XLoader.DM_x;
using LoaderAccess;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace ALRIRIO
{
public partial class RealTimeTraceForm : Form {

    /// <summary>
    /// CheckedChanged fires for the button that loses its check as well as the one that gains it,
    /// so the early return makes only the newly checked button act and the cursor line is set once
    /// per change.
    /// </summary>
    private void radioButton_Disp_Vertical_CheckedChanged(object sender, EventArgs e) {
      if (!((RadioButton) sender).Checked) {
        return;
      }
      // GetSelectedCursorType also sets the per-channel enable flags, so changing only the
      // direction keeps those flags in line with the selected cursor type.
      SetGraphCursorLine(RealTimeTraceForm.GRP_DEST.VERTICAL, GetSelectedCursorType());
    }


    private void radioButton_Disp_Horizontal_CheckedChanged(object sender, EventArgs e) {
      if (!((RadioButton) sender).Checked) {
        return;
      }
      SetGraphCursorLine(RealTimeTraceForm.GRP_DEST.HORIZONTAL, GetSelectedCursorType());
    }


    private void radioButton_Disp_Nothing_CheckedChanged(object sender, EventArgs e) {
      if (!((RadioButton) sender).Checked) {
        return;
      }
      // With no direction, all three per-channel value columns are disabled and both the direction
      // and the cursor type are cleared.
      Cursor_ChangeEnabled(false, false, false);
      SetGraphCursorLine(RealTimeTraceForm.GRP_DEST.NOTHING, RealTimeTraceForm.GRP_CURSOR.NOTHING);
    }


    private void radioButton_CurA_CheckedChanged(object sender, EventArgs e) {
      if (!((RadioButton) sender).Checked) {
        return;
      }
      Cursor_ChangeEnabled(true, false, false);
      SetGraphCursorLine(GetSelectedCursorDest(), RealTimeTraceForm.GRP_CURSOR.A);
    }


    private void radioButton_CurB_CheckedChanged(object sender, EventArgs e) {
      if (!((RadioButton) sender).Checked) {
        return;
      }
      Cursor_ChangeEnabled(false, true, false);
      SetGraphCursorLine(GetSelectedCursorDest(), RealTimeTraceForm.GRP_CURSOR.B);
    }


    private void radioButton_CurAB_CheckedChanged(object sender, EventArgs e) {
      if (!((RadioButton) sender).Checked) {
        return;
      }
      // Both cursors together enable the A, B and AB columns at once.
      Cursor_ChangeEnabled(true, true, true);
      SetGraphCursorLine(GetSelectedCursorDest(), RealTimeTraceForm.GRP_CURSOR.AB);
    }


    /// <summary>
    /// Checks A, then B, then AB, and the first checked one wins. As a side effect it enables the
    /// matching per-channel columns; when none is checked it leaves those flags unchanged and
    /// returns NOTHING.
    /// </summary>
    private RealTimeTraceForm.GRP_CURSOR GetSelectedCursorType() {
      if (radioButton_CurA.Checked) {
        Cursor_ChangeEnabled(true, false, false);
        return RealTimeTraceForm.GRP_CURSOR.A;
      }
      if (radioButton_CurB.Checked) {
        Cursor_ChangeEnabled(false, true, false);
        return RealTimeTraceForm.GRP_CURSOR.B;
      }
      if (!radioButton_CurAB.Checked) {
        return RealTimeTraceForm.GRP_CURSOR.NOTHING;
      }
      Cursor_ChangeEnabled(true, true, true);
      return RealTimeTraceForm.GRP_CURSOR.AB;
    }


    /// <summary>
    /// Vertical is tested before horizontal, and anything else, including the Nothing button, maps
    /// to NOTHING.
    /// </summary>
    private RealTimeTraceForm.GRP_DEST GetSelectedCursorDest() {
      if (radioButton_Disp_Vertical.Checked) {
        return RealTimeTraceForm.GRP_DEST.VERTICAL;
      }
      if (radioButton_Disp_Horizontal.Checked) {
        return RealTimeTraceForm.GRP_DEST.HORIZONTAL;
      }
      return RealTimeTraceForm.GRP_DEST.NOTHING;
    }


    /// <summary>
    /// All four cursor flags are cleared first so that only the lines for the new combination stay
    /// on. For example, going from vertical A to horizontal B leaves only YkCursolEnableB set. The
    /// mouse and scroll handlers read dest afterwards, so it is stored before the switch.
    /// </summary>
    private void SetGraphCursorLine(RealTimeTraceForm.GRP_DEST dst, RealTimeTraceForm.GRP_CURSOR cur) {
      this.axGrpVGLdr1.CursolEnable = false;
      this.axGrpVGLdr1.CursolEnableB = false;
      this.axGrpVGLdr1.YkCursolEnable = false;
      this.axGrpVGLdr1.YkCursolEnableB = false;
      this.dest = dst;
      this.cursl = cur;
      // num stays 0 when the direction or the cursor type is NOTHING, so the value display is then
      // refreshed at index 0.
      int num = 0;
      switch (this.dest) {
        case RealTimeTraceForm.GRP_DEST.HORIZONTAL:
          switch (this.cursl) {
            case RealTimeTraceForm.GRP_CURSOR.A:
              this.axGrpVGLdr1.YkCursolEnable = true;
              num = (int) this.axGrpVGLdr1.YkCursolYDat;
              this.GageYkSetScrollPos(num);
              break;
            case RealTimeTraceForm.GRP_CURSOR.B:
              this.axGrpVGLdr1.YkCursolEnableB = true;
              num = (int) this.axGrpVGLdr1.YkCursolYDatB;
              this.GageYkSetScrollPos(num);
              break;
            case RealTimeTraceForm.GRP_CURSOR.AB:
              this.axGrpVGLdr1.YkCursolEnable = true;
              this.axGrpVGLdr1.YkCursolEnableB = true;
              // With both cursors, the gauge follows the lower of the two positions: YkCursolYDat
              // 40 and YkCursolYDatB 70 give 40, and equal values take B.
              if (this.axGrpVGLdr1.YkCursolYDatB > this.axGrpVGLdr1.YkCursolYDat) {
                num = (int) this.axGrpVGLdr1.YkCursolYDat;
              } else {
                num = (int) this.axGrpVGLdr1.YkCursolYDatB;
              }
              this.GageYkSetScrollPos(num);
              break;
          }

          break;
        case RealTimeTraceForm.GRP_DEST.VERTICAL:
          switch (this.cursl) {
            case RealTimeTraceForm.GRP_CURSOR.A:
              this.axGrpVGLdr1.CursolEnable = true;
              num = this.axGrpVGLdr1.CursolXdat;
              this.GageSetScrollPos(num);
              break;
            case RealTimeTraceForm.GRP_CURSOR.B:
              this.axGrpVGLdr1.CursolEnableB = true;
              num = this.axGrpVGLdr1.CursolXdatB;
              this.GageSetScrollPos(num);
              break;
            case RealTimeTraceForm.GRP_CURSOR.AB:
              this.axGrpVGLdr1.CursolEnable = true;
              this.axGrpVGLdr1.CursolEnableB = true;
              // Same lower-position rule for vertical lines: CursolXdat 120 and CursolXdatB 90
              // give 90.
              num = ((this.axGrpVGLdr1.CursolXdatB > this.axGrpVGLdr1.CursolXdat)
                    ? this.axGrpVGLdr1.CursolXdat : this.axGrpVGLdr1.CursolXdatB);
              if (this.axGrpVGLdr1.CursolXdatB > this.axGrpVGLdr1.CursolXdat) {
                num = this.axGrpVGLdr1.CursolXdat;
              } else {
                num = this.axGrpVGLdr1.CursolXdatB;
              }
              this.GageSetScrollPos(num);
              break;
          }

          break;
      }
      // Redraws first, then shows the values at num, then builds the time label from the control's
      // displayed start and end times.
      this.axGrpVGLdr1.FuncGrpDraw(1);
      this.dspGageData(num, true, false);
      this.label_TraceTime.Text = this.axGrpVGLdr1.DispStartTime + " - " + this.axGrpVGLdr1.DispEndTime;
    }


    /// <summary>
    /// Applies the same three Enabled flags to every analog row up to ANALOG_CH_INI_MAX and every
    /// digital row up to DIGITAL_CH_INI_MAX, so both arrays must hold at least that many entries.
    /// </summary>
    private void Cursor_ChangeEnabled(bool flg_A, bool flg_B, bool flg_AB) {
      for (int i = 0; i < ANALOG_CH_INI_MAX; i++) {
        this.A_ChMonSetting[i].GraphDataA.Enabled = flg_A;
        this.A_ChMonSetting[i].GraphDataB.Enabled = flg_B;
        this.A_ChMonSetting[i].GraphDataAB.Enabled = flg_AB;
      }
      for (int j = 0; j < DIGITAL_CH_INI_MAX; j++) {
        this.D_ChMonSetting[j].GraphDataA.Enabled = flg_A;
        this.D_ChMonSetting[j].GraphDataB.Enabled = flg_B;
        this.D_ChMonSetting[j].GraphDataAB.Enabled = flg_AB;
      }
    }


    /// <summary>
    /// Setting Checked raises CheckedChanged when the value changes, so this reset goes through the
    /// handlers above and applies vertical cursor A.
    /// </summary>
    private void OnUpdateCursorTub()
    {
      this.textBox_Time_A.Text = "";
      this.textBox_Time_B.Text = "";
      this.textBox_Time_AB.Text = "";
      this.radioButton_Disp_Vertical.Checked = true;
      this.radioButton_CurA.Checked = true;
    }


    private void InitializeGraph()
    {
      // The drag offset taken from this bar is capped at 1350 in IsGpaphRectangle, below this
      // maximum.
      this.vScrollBar_GrphMove.Maximum = 1800;
      this.vScrollBar_GrphMove.LargeChange = 50;
      this.vScrollBar_GrphMove.SmallChange = 50;
    }


    private void setGagePosition(RealTimeTraceForm.TRACE_MODE mode) {
      uint num = 0U;
      if (this.rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1) {
        // num is the last index in gstSTraceTbl, and both branches compute it the same way.
        num = (uint)((ulong)(this.gstSTraceTbl.Count - 1u));
      } else {
        num = (uint)((ulong)(this.gstSTraceTbl.Count - 1u));
      }
      this.hScrollBar_GrphMove.Enabled = true;
      this.hScrollBar_GrphMove.Minimum = 0;
      // Below a sampling time of 1.0, the move bar is scaled to time with a margin of 5. For 1000
      // entries at 0.1, num is 999 and Maximum is (int)(99.9+5) = 104.
      if (this.getSamplingTime() < 1.0) {
          this.hScrollBar_GrphMove.Maximum = (int)(num * this.getSamplingTime() + 5.0);
      } else {
        this.hScrollBar_GrphMove.Maximum = (int)num;
      }
      this.hScrollBar_GageG.Minimum = 0;
      this.hScrollBar_GageG.Maximum = (int)num;
      this.axGrpVGLdr1.CursolEnable = true;
      this.axGrpVGLdr1.CursolEnableB = true;
      this.axGrpVGLdr1.YkCursolEnable = false;
      this.axGrpVGLdr1.YkCursolEnableB = false;
      // Continuous mode leaves the gauge on the last sample; any other mode starts it at index 0.
      if (mode != RealTimeTraceForm.TRACE_MODE.CONTINUOUS) {
        num = 0U;
      }
      this.hScrollBar_GageG.Value = (int)num;
      this.vScrollBar_GageH.Value = 0;
      // Uses the same scaling as Maximum: num 999 at sampling 0.1 gives a value of 99.9, truncated
      // to 99.
      this.hScrollBar_GrphMove.Value = (int)(this.getSamplingTime() < 1.0 ? num * this.getSamplingTime() : num);
      this.GageYkSetScrollPos((int)num);
      // Shifts the graph's x range to one index before the gauge, then labels the position and
      // redraws.
      this.axGrpVGLdr1.FuncGrpXMove((int)(num - 1U), 1);
      this.dspGagePosition((int)num);
      this.axGrpVGLdr1.FuncGrpDraw(1);
    }


    private void axGrpVGLdr1_MouseDownEvent(
        object sender, _DGrpVGLdrEvents_MouseDownEvent e)
    {
      // Saves the current cursor so mouse up can restore it; m_bGrpMouseDown lets MouseMove act
      // only while the button is held.
      this.cur = this.Cursor;
      this.Cursor = Cursors.Hand;
      this.m_bGrpMouseDown = true;
    }


    private void axGrpVGLdr1_MouseUpEvent(
        object sender, _DGrpVGLdrEvents_MouseUpEvent e)
    {

      // During tracing, a release only restores the cursor and clears the drag flag, and the gauge
      // does not move.
      if (this.isTracing) {
        if (this.cur != null) {
          this.Cursor = this.cur;
          this.cur = null;
        }
        this.m_bGrpMouseDown = false;
        return;
      }

      int x;
      int num;
      // x receives the data index, not the pixel. The page-end code in num is not used here, so a
      // click simply jumps the gauge to the index under the pointer.
      if (this.IsGpaphRectangle(e.x, e.y, out x, out num)) {
        if (this.dest == RealTimeTraceForm.GRP_DEST.VERTICAL) {
          ScrollEventArgs ex = new ScrollEventArgs(ScrollEventType.ThumbTrack, x);
          this.hScrollBar_GageG_Scroll(null, ex);
        } else if (this.dest == RealTimeTraceForm.GRP_DEST.HORIZONTAL) {
          ScrollEventArgs ex2 = new ScrollEventArgs(ScrollEventType.ThumbTrack, x);
          this.vScrollBar_GageH_Scroll(null, ex2);
        }
      }

      // cur is cleared after restoring so a second release without a new press does not restore a
      // stale cursor.
      if (this.cur != null) {
        this.Cursor = this.cur;
        this.cur = null;
      }
      this.m_bGrpMouseDown = false;

    }


    private int getGrpXLinePos(RealTimeTraceForm.LOGFONT logfont)
    {
      // Left margin in pixels before the graph's x line. It uses lfWidth, otherwise half of
      // |lfHeight|, otherwise 6, times 25 plus 5. For example, lfWidth 0 and lfHeight -16 give
      // 8*25+5 = 205.
      int num = 6;
      if (logfont.lfWidth != 0) {
        num = logfont.lfWidth;
      } else if (logfont.lfHeight != 0) {
        num = Math.Abs(logfont.lfHeight) / 2;
      }
      return num * 25 + 5;
    }


    private double getGrpRightIndex(RealTimeTraceForm.LOGFONT logfont)
    {
      int grpXLinePos = this.getGrpXLinePos(logfont);
      // Number of indices in view. For example, width 1205, margin 205, GRID_SIZE 100, view time
      // 1.0 and sampling time 0.5 give 10*1.0/0.5 = 20.
      return (this.axGrpVGLdr1.Width - grpXLinePos) / GRID_SIZE *
                            this.getViewGraphTime() /
                            this.getSamplingTime();
    }


    /// <summary>
    /// Returns true only when the pointer is inside the plot area. pnPageEnd is 0 for inside, 1 for
    /// at or past the start and 2 for at or past the end, and pnDataIndex is the mapped index
    /// clamped to the data.
    /// </summary>
    private bool IsGpaphRectangle(int x, int y, out int pnDataIndex, out int pnPageEnd)
    {
      pnDataIndex = 0;
      pnPageEnd = 0;
      double num = 0.0;
      double num2 = 0.0;
      double num3 = 0.0;
      int num4 = 0;
      bool result = false;
      if (this.dest == RealTimeTraceForm.GRP_DEST.VERTICAL)
      {
        int grpXLinePos = this.getGrpXLinePos(this.logfont);
        // num and num2 are the first and last visible indices, and num3 is the last data index.
        num = (float)this.m_unScPos;
        num2 = this.m_unScPos + this.getGrpRightIndex(this.logfont);
        if (this.rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
        {
          num3 = (int)(this.gstSTraceTbl.Count - 1U);
        }
        else
        {
          num3 =
              (int)(uint)(this.gstSTraceTbl.Count - 1U);
        }
        int num5 = this.axGrpVGLdr1.Width - grpXLinePos;
        // num6 is pixels per index and serves as a one-step margin for detecting the page edges.
        double num6 = num5 / (num2 - num);
        if (x >= grpXLinePos && x <= num5 + grpXLinePos)
        {
          result = true;
          float num7 = 0f;
          if (x - grpXLinePos == 0)
          {
            num7 = 0f;
          }
          else
          {
            // The fraction is rounded to two decimals, so the index moves in steps of 1% of the
            // visible span. For example, margin 205, plot width 1000, x 505 and view 100..120 give
            // 0.30*20+100+0.5, so index 106.
            num7 = (float)(x - grpXLinePos) / (float)num5;
            num7 = float.Parse(num7.ToString("0.00"));
          }
          int num8 = (int)num2;
          int num9 = (int)num;
          num4 = (int)(num7 * (num8 - num9) + num9 + 0.5);
          pnPageEnd = 0;
          // Within one index width of the right edge, the page-end code is 2 and the index is
          // clamped to the last data index.
          if (x + num6 >= num5 + grpXLinePos)
          {
            pnPageEnd = 2;
            if (num4 >= num3)
            {
              num4 = (int)num3;
            }
          }
          else if (x - num6 <= grpXLinePos && x - num6 <= this.nOldXPos)
          {
            pnPageEnd = 1;
            num4 = (int)num;
          }
        }
        else
        {
          pnPageEnd = 0;
          if (x - num6 <= grpXLinePos && x - num6 <= this.nOldXPos)
          {
            pnPageEnd = 1;
            num4 = (int)num;
          }
          else if (x + num6 >= grpXLinePos && x + num6 >= this.nOldXPos)
          {
            pnPageEnd = 2;
            if (num3 > num2 + 1.0)
            {
              num4 = (int)num2;
            }
            else
            {
              num4 = (int)num3;
            }
          }
        }
        if (num3 < num4 + 1)
        {
          num4 = (int)num3;
        }
        pnDataIndex = num4;
        // nOldXPos keeps the last pixel x so the next call can tell leftward motion, and it is
        // never negative.
        this.nOldXPos = x;
        if (this.nOldXPos < 0)
        {
          this.nOldXPos = 0;
        }
      }
      else if (this.dest == RealTimeTraceForm.GRP_DEST.HORIZONTAL)
      {
        // Horizontal mode maps pixel y plus the move bar offset, capped at 1350, onto
        // 0..vScrollBar_GageH.Maximum. For example, y 200 with a bar value of 1500 gives 1550.
        num = 0.0;

        num2 = this.vScrollBar_GageH.Maximum;

        int num10 = 0;
        int num11 = this.axGrpVGLdr1.Height - Math.Abs(this.logfont.lfHeight);
        double num12 = (num11 - num10) / (num2 - num);
        if (y >= num10 && y <= num11)
        {
          result = true;
          num4 = y;
          int num13 = this.vScrollBar_GrphMove.Value;
          if (this.vScrollBar_GrphMove.Value > 1350)
          {
            num13 = 1350;
          }
          num4 += num13;
          pnPageEnd = 0;
        }
        // At or below the bottom of the plot, or past the maximum, the index steps back by one and
        // the page-end code is 2.
        if (num4 >= num11 || num4 > num2 - 1.0)
        {
          num4--;
          pnPageEnd = 2;
        }
        else if (y - num12 <= num10 || num4 < num)
        {
          pnPageEnd = 1;
        }
        pnDataIndex = num4;
      }
      return result;
    }


    private void axGrpVGLdr1_MouseMoveEvent(object sender, _DGrpVGLdrEvents_MouseMoveEvent e) {
      int num = 0;
      int num2 = 0;
      int num3 = 0;
      if (this.isTracing)
      {
        return;
      }
      // Dragging works only while a mouse button pressed on the graph is held and no trace is
      // running.
      if (!this.m_bGrpMouseDown) {
        return;
      }
      if (this.dest == RealTimeTraceForm.GRP_DEST.VERTICAL) {
        if (this.rtm.m_stRtmWaveInf.nNumOfDigitalCh >= 1)
        {
          num2 =
              (int)this.gstSTraceTbl.Count - 1;
        }
        else
        {
          num2 =
              (int)(uint)(this.gstSTraceTbl.Count - 1U);
        }
        uint num4 = this.m_unScPos;
        int num7 = this.axGrpVGLdr1.AxisXOffset;
        // If the control has scrolled itself, m_unScPos is re-derived from AxisXOffset so the
        // visible range IsGpaphRectangle uses matches the graph. For example, an offset of 50 at
        // sampling time 0.5 gives 100.
        if ((int)num4 * this.getSamplingTime() != num7)
        {
          this.m_unScPos = (uint)(num7 / this.getSamplingTime());
        }
        if (this.IsGpaphRectangle(e.x, e.y, out num, out num3)) {
          // At the right edge, each move advances one index, capped at the last data index num2,
          // so holding the pointer there keeps stepping forward.
          if (num3 == 2) {
            if (num2 >= num + 1)
            {
              num++;
            }
            else
            {
              num = num2;
            }
            ScrollEventArgs ex =
                new ScrollEventArgs(
                    ScrollEventType.ThumbTrack, num);
            this.hScrollBar_GageG_Scroll(null, ex);
          } else if (num3 == 1) {
            // At the left edge, the gauge steps back one index only when the pointer is not moving
            // right; an nOldX of -1 means there is no previous x, so the first such move always
            // steps.
            if (this.nOldX != -1 && this.nOldX < e.x) {
              this.nOldX = e.x;
              return;
            }

            this.nOldX = e.x;
            if (num - 1 >= 0) {
              num--;
            } else {
              num = 0;
            }
            ScrollEventArgs ex2 =
                new ScrollEventArgs(
                    ScrollEventType.ThumbTrack, num);
            this.hScrollBar_GageG_Scroll(null, ex2);
          }
          else  {
            // Inside the plot with no edge reached, the gauge jumps straight to the index under
            // the pointer.
            ScrollEventArgs ex3 =
                new ScrollEventArgs(
                    ScrollEventType.ThumbTrack, num);
            this.hScrollBar_GageG_Scroll(null, ex3);
          }
          this.nOldX = e.x;
        } else if (num3 == 1) {
          if (this.nOldX != -1 && this.nOldX < e.x) {
            this.nOldX = e.x;
            return;
          }
          this.nOldX = e.x;
          if (num - 1 >= 0) {
            num--;
          } else {
            num = 0;
          }
          ScrollEventArgs ex4 = new ScrollEventArgs(ScrollEventType.ThumbTrack, num);
          this.hScrollBar_GageG_Scroll(null, ex4);
        } 
        else if (num3 == 2 && num2 >= num) {
          if (num2 >= num + 1)
          {
            num++;
          }
          else
          {
            num = num2;
          }
          ScrollEventArgs ex5 = new ScrollEventArgs(ScrollEventType.ThumbTrack, num);
          this.hScrollBar_GageG_Scroll(null, ex5);
        }
      }
      else if (this.dest == RealTimeTraceForm.GRP_DEST.HORIZONTAL) {
        // Horizontal drags pass the mapped row straight to OnVGage. Outside the plot with code 0
        // nothing happens, and only the redraw below runs.
        if (this.IsGpaphRectangle(e.x, e.y, out num, out num3)) {
          this.OnVGage(ScrollEventType.ThumbTrack, num);
        } else if (num3 == 1) {
          this.OnVGage(ScrollEventType.ThumbTrack, num);
        } else if (num3 == 2) {
          this.OnVGage(ScrollEventType.ThumbTrack, num);
        }
      }
      this.axGrpVGLdr1.FuncGrpDraw(0);
    }


    private void OnHGage(ScrollEventType nSBCode, uint nPos)
    {
      // Does nothing for an empty table, for a direction other than vertical, during tracing, or
      // for ThumbPosition and EndScroll.
      if (this.gstSTraceTbl.Count == 0U) {
        return;
      }
      if (this.dest != RealTimeTraceForm.GRP_DEST.VERTICAL) {
        return;
      }
      // Clamps into the gauge bar's range: with Maximum 999, an nPos of 1200 becomes 999.
      if ((long)((ulong)nPos) < this.hScrollBar_GageG.Minimum) {
        nPos = (uint)this.hScrollBar_GageG.Minimum;
      }
      if (this.hScrollBar_GageG.Maximum < (long)((ulong)nPos)) {
        nPos = (uint)this.hScrollBar_GageG.Maximum;
      }
      int value = this.hScrollBar_GageG.Value;
      int num = 0;
      int num2 = this.axGrpVGLdr1.AxisXOffset;
      // m_unScPos and the last visible index num3 are recomputed from the control before
      // MoveScrollBar, which also gets the previous gauge value so it can shift the view.
      this.m_unScPos = (uint)(num2 / this.getSamplingTime());
      uint num3 = (uint)(this.m_unScPos + this.getGrpRightIndex(this.logfont));
      if (this.gstSTraceTbl.Count <= 0U)
      {
        return;
      }
      if (this.isTracing) {
        return;
      }
      ScrollEventType scrollEventType = nSBCode;
      switch (scrollEventType) {
        case ScrollEventType.SmallDecrement :
        case ScrollEventType.SmallIncrement :
        case ScrollEventType.LargeDecrement :
        case ScrollEventType.LargeIncrement :
        case ScrollEventType.ThumbTrack :
        case ScrollEventType.First :
        case ScrollEventType.Last :
            // Order: label, gauge position, channel values, view shift, then redraw.
            num = (int)nPos;
            this.dspGagePosition(num);
            this.GageSetScrollPos(num);
            this.dspGageData(num, true, false);
            this.MoveScrollBar((uint)value, (uint)num, (uint)this.m_unScPos, (uint)num3);
            this.axGrpVGLdr1.FuncGrpDraw(1);
            return;
        case ScrollEventType.ThumbPosition :
        case ScrollEventType.EndScroll :
            return;
      }
    }


    /// <summary>
    /// Unlike OnHGage, nPos is not clamped here. num2 estimates the last visible row as the move
    /// bar value plus the graph height, minus |lfHeight| and 9.
    /// </summary>
    private void OnVGage(ScrollEventType nSBCode, int nPos) {
      if (this.gstSTraceTbl.Count == 0U) {
        return;
      }
      if (this.dest != RealTimeTraceForm.GRP_DEST.HORIZONTAL) {
        return;
      }
      int value = this.vScrollBar_GageH.Value;
      int num = this.vScrollBar_GageH.Value;
      int value2 = this.vScrollBar_GrphMove.Value;
      uint num2 = (uint)(value2 + this.axGrpVGLdr1.Height -
                               Math.Abs(this.logfont.lfHeight) - 9);
      if (this.gstSTraceTbl.Count <= 0U) {
        return;
      }
      if (this.isTracing) {
        return;
      }
      switch (nSBCode) {
        case ScrollEventType.SmallDecrement:
        case ScrollEventType.SmallIncrement:
        case ScrollEventType.LargeDecrement:
        case ScrollEventType.LargeIncrement:
        case ScrollEventType.ThumbTrack:
        case ScrollEventType.First:
        case ScrollEventType.Last:
            // Here the redraw comes before the channel values are shown.
            num = nPos;
            this.dspGagePosition(num);
            this.GageYkSetScrollPos(num);
            this.MoveVScrollBar((uint)value, (uint)num, (uint)value2, num2);
            this.axGrpVGLdr1.FuncGrpDraw(1);
            this.dspGageData(num, true, false);
            break;
        case ScrollEventType.ThumbPosition:
        case ScrollEventType.EndScroll:
            return;
      }
    }


    private void dspGagePositionEdit(double lIndex)
    {
      // The value is shown to three decimal places through ToRoundDown.
      this.textBox_GagePos.Text = this.ToRoundDown(lIndex, 3).ToString();
    }


    /// <summary>
    /// Adds 0.0005 away from zero, then truncates toward zero at iDigits places, which rounds half
    /// away from zero only when iDigits is 3. For example, 2.0004 gives floor(2000.9)/1000 = 2.0,
    /// and 2.0006 gives 2.001.
    /// </summary>
    public double ToRoundDown(double dValue, int iDigits)
    {
      if (dValue < 0.0)
      {
        dValue -= 0.0005;
      }
      else
      {
        dValue += 0.0005;
      }
      double num = Math.Pow(10.0, iDigits);
      if (dValue > 0.0)
      {
        return Math.Floor(dValue * num) / num;
      }
      // Negative values are truncated with Ceiling so the cut is toward zero: -1.2344 becomes
      // -1.2349, and Ceiling(-1234.9)/1000 gives -1.234.
      return Math.Ceiling(dValue * num) / num;
    }
  }
}
