// Stand-in for the graph ActiveX control (AxGRPVGLDRLib.AxGrpVGLdr and the GRPVGLDRLib types it
// uses), a renderer: a plain Control (not AxHost) that draws the trace channels from the trace
// buffers it is given as int addresses (analog: int32 per sample, digital: one byte per sample,
// sample count at TraceRealCont) with the scales, colours, cursors and trigger line it is given.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GRPVGLDRLib
{
    /// <summary>Line kinds (the code assigns them to int properties).</summary>
    public static class LINEKIND
    {
        public const int SOLID = 0;
        public const int DASH = 1;
    }

    /// <summary>Events the control raises.</summary>
    public interface _DGrpVGLdrEvents
    {
        void DblClick();
        void MouseDown(short button, short shift, int x, int y);
        void MouseUp(short button, short shift, int x, int y);
        void MouseMove(short button, short shift, int x, int y);
    }
}

namespace AxGRPVGLDRLib
{
    public class _DGrpVGLdrEvents_MouseDownEvent
    {
        public short button; public short shift; public int x; public int y;
        public _DGrpVGLdrEvents_MouseDownEvent(short button, short shift, int x, int y)
        { this.button = button; this.shift = shift; this.x = x; this.y = y; }
    }
    public class _DGrpVGLdrEvents_MouseUpEvent
    {
        public short button; public short shift; public int x; public int y;
        public _DGrpVGLdrEvents_MouseUpEvent(short button, short shift, int x, int y)
        { this.button = button; this.shift = shift; this.x = x; this.y = y; }
    }
    public class _DGrpVGLdrEvents_MouseMoveEvent
    {
        public short button; public short shift; public int x; public int y;
        public _DGrpVGLdrEvents_MouseMoveEvent(short button, short shift, int x, int y)
        { this.button = button; this.shift = shift; this.x = x; this.y = y; }
    }
    public delegate void _DGrpVGLdrEvents_MouseDownEventHandler(object sender, _DGrpVGLdrEvents_MouseDownEvent e);
    public delegate void _DGrpVGLdrEvents_MouseUpEventHandler(object sender, _DGrpVGLdrEvents_MouseUpEvent e);
    public delegate void _DGrpVGLdrEvents_MouseMoveEventHandler(object sender, _DGrpVGLdrEvents_MouseMoveEvent e);

    public unsafe partial class AxGrpVGLdr : Control, ISupportInitialize
    {
        private const int AN = 8, DN = 16;
        private const int LEFT = 8, TOP = 8, BOTTOM = 18;

        // analog channels
        private readonly float[] aAmplitude = Fill(AN, 1f);
        private readonly int[] aBias = new int[AN];
        private readonly float[] aScale = Fill(AN, 1f);
        private readonly int[] aLine = new int[AN];
        private readonly int[] aLnBor = Fill(AN, 1);
        private readonly Color[] aLnCl = FillC(AN);
        private readonly string[] aLnName = new string[AN];
        private readonly string[] aWaveName = new string[AN];
        private readonly string[] aUnitText = new string[AN];
        private readonly bool[] aShow = new bool[AN];
        private readonly bool[] aTrgEnable = new bool[AN];
        private readonly int[] aWaveType = new int[AN];
        private readonly int[] aXShift = new int[AN];
        private readonly bool[] aEnable = new bool[AN];
        private readonly int[] aMemType = new int[AN];
        private readonly int[] aMem = new int[AN];
        private readonly int[] aConvDivi = Fill(AN, 1);
        private readonly int[] aConvMult = Fill(AN, 1);

        // digital channels
        private readonly float[] dAmplitude = Fill(DN, 1f);
        private readonly int[] dBias = new int[DN];
        private readonly float[] dScale = Fill(DN, 1f);
        private readonly int[] dLine = new int[DN];
        private readonly int[] dLnBor = Fill(DN, 1);
        private readonly Color[] dLnCl = FillC(DN);
        private readonly string[] dLnName = new string[DN];
        private readonly string[] dWaveName = new string[DN];
        private readonly string[] dUnitText = new string[DN];
        private readonly bool[] dShow = new bool[DN];
        private readonly bool[] dTrgEnable = new bool[DN];
        private readonly int[] dWaveType = new int[DN];
        private readonly int[] dXShift = new int[DN];
        private readonly bool[] dEnable = new bool[DN];
        private readonly int[] dMem = new int[DN];
        private readonly int[] dGrg = new int[DN];

        private bool followLatest;

        public AxGrpVGLdr()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            GrpBackColor = Color.White;
            AxisColor = Color.Silver;
            CursorACl = Color.Blue;
            CursorBCl = Color.Red;
            TriggerCl = Color.Green;
            SubXAxisCl = Color.Gray;
            GridTime = 100;
            ScreenTime = 1000;
            SampleTime = 1;
            SubXAxisPartValue = 5;
            XYTxtFontSize = 90;
            MainShow = true;
        }

        private static T[] Fill<T>(int n, T v) { T[] a = new T[n]; for (int i = 0; i < n; i++) a[i] = v; return a; }
        private static Color[] FillC(int n)
        {
            Color[] c = { Color.Blue, Color.Green, Color.Red, Color.Teal, Color.Purple, Color.Olive, Color.DimGray, Color.DarkOrange };
            Color[] a = new Color[n];
            for (int i = 0; i < n; i++) a[i] = c[i % c.Length];
            return a;
        }

        public void BeginInit() { }
        /// <summary>
        /// EndInit does nothing in this stub, unlike AxHost, whose EndInit makes the parent, when
        /// there is one, create its controls, so the ActiveX control is made at that point.
        /// </summary>
        public void EndInit() { }

        /// <summary>Design-time state of the ActiveX control (kept, not used).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        #region scalars
        public double SampleTime { get; set; }
        /// <summary>Offset of the view in time: the first sample shown × the sampling time (the
        /// program sets it, 0 for the start, and reads it back to learn where the view is).</summary>
        public int AxisXOffset
        {
            get { return (int)Math.Round(SubDrawPtr * (SampleTime > 0 ? SampleTime : 1)); }
            set { followLatest = false; SubDrawPtr = Math.Max(0, (int)Math.Round(value / (SampleTime > 0 ? SampleTime : 1))); }
        }
        public int AxisBorder { get; set; }
        public int GridTime { get; set; }
        public int ScreenTime { get; set; }
        public int Haba { get; set; }
        public int Takasa { get; set; }
        public int ScrollY { get; set; }
        /// <summary>First sample shown at the left edge.</summary>
        public int SubDrawPtr { get; set; }
        public int SubXAxisPartValue { get; set; }
        public int TraceSelect { get; set; }
        public int TrgPntX { get; set; }
        public int XYTxtFontSize { get; set; }
        public string XYTxtFont { get; set; }
        public Color AxisColor { get; set; }
        public Color GrpBackColor { get; set; }
        public Color CursorACl { get; set; }
        public Color CursorBCl { get; set; }
        public Color TriggerCl { get; set; }
        public Color SubXAxisCl { get; set; }
        public int CursorALn { get; set; }
        public int CursorABo { get; set; }
        public int CursorBLn { get; set; }
        public int CursorBBo { get; set; }
        public int TriggerLn { get; set; }
        public int TriggerBo { get; set; }
        public int SubXAxisLn { get; set; }
        public int SubXAxisBo { get; set; }
        public bool CursolEnable { get; set; }
        public bool CursolEnableB { get; set; }
        public bool YkCursolEnable { get; set; }
        public bool YkCursolEnableB { get; set; }
        public bool CursolAFollowingGraph { get; set; }
        public bool MainShow { get; set; }
        public bool TrgPointMove { get; set; }
        public bool WaveMixture { get; set; }
        /// <summary>Cursor A/B as sample index.</summary>
        public int CursolXdat { get; set; }
        public int CursolXdatB { get; set; }
        /// <summary>Y cursors A/B as value.</summary>
        public float YkCursolYDat { get; set; }
        public float YkCursolYDatB { get; set; }
        /// <summary>Address of the sample count (int32).</summary>
        public int TraceRealCont { get; set; }

        public string DispStartTime { get { return FormatTime(SubDrawPtr); } }
        public string DispEndTime { get { return FormatTime(SubDrawPtr + Math.Max(0, SamplesPerScreen - 1)); } }
        #endregion

        #region events
        public event EventHandler DblClick;
        public event _DGrpVGLdrEvents_MouseDownEventHandler MouseDownEvent;
        public event _DGrpVGLdrEvents_MouseUpEventHandler MouseUpEvent;
        public event _DGrpVGLdrEvents_MouseMoveEventHandler MouseMoveEvent;

        internal void RaiseOnDblClick(object sender, EventArgs e) { EventHandler h = DblClick; if (h != null) h(sender, e); }
        internal void RaiseOnMouseDownEvent(object sender, _DGrpVGLdrEvents_MouseDownEvent e) { var h = MouseDownEvent; if (h != null) h(sender, e); }
        internal void RaiseOnMouseUpEvent(object sender, _DGrpVGLdrEvents_MouseUpEvent e) { var h = MouseUpEvent; if (h != null) h(sender, e); }
        internal void RaiseOnMouseMoveEvent(object sender, _DGrpVGLdrEvents_MouseMoveEvent e) { var h = MouseMoveEvent; if (h != null) h(sender, e); }

        private static short Button(MouseButtons b)
        {
            short r = 0;
            if ((b & MouseButtons.Left) != 0) r |= 1;
            if ((b & MouseButtons.Right) != 0) r |= 2;
            if ((b & MouseButtons.Middle) != 0) r |= 4;
            return r;
        }
        private static short Shift()
        {
            short r = 0;
            if ((ModifierKeys & Keys.Shift) != 0) r |= 1;
            if ((ModifierKeys & Keys.Control) != 0) r |= 2;
            if ((ModifierKeys & Keys.Alt) != 0) r |= 4;
            return r;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RaiseOnMouseDownEvent(this, new _DGrpVGLdrEvents_MouseDownEvent(Button(e.Button), Shift(), e.X, e.Y));
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            RaiseOnMouseUpEvent(this, new _DGrpVGLdrEvents_MouseUpEvent(Button(e.Button), Shift(), e.X, e.Y));
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RaiseOnMouseMoveEvent(this, new _DGrpVGLdrEvents_MouseMoveEvent(Button(e.Button), Shift(), e.X, e.Y));
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            RaiseOnDblClick(this, e);
        }
        #endregion

        #region data
        private int Count
        {
            get
            {
                if (TraceRealCont == 0) return 0;
                int n = *(int*)(long)TraceRealCont;
                return n < 0 ? 0 : n;
            }
        }

        private int SamplesPerScreen
        {
            get
            {
                double st = SampleTime > 0 ? SampleTime : 1;
                int t = ScreenTime > 0 ? ScreenTime : 1000;
                return Math.Max(2, (int)Math.Round(t / st));
            }
        }

        private string FormatTime(int sample)
        {
            double ms = sample * (SampleTime > 0 ? SampleTime : 1) - TrgPntX * (SampleTime > 0 ? SampleTime : 1);
            return (ms / 1000.0).ToString("0.000") + "s";
        }

        private bool AnalogAt(int ch, int i, out int v)
        {
            v = 0;
            if (aMem[ch] == 0 || i < 0 || i >= Count) return false;
            v = ((int*)(long)aMem[ch])[i];
            return true;
        }

        private bool DigitalAt(int ch, int i, out int v)
        {
            v = 0;
            if (dMem[ch] == 0 || i < 0 || i >= Count) return false;
            v = ((byte*)(long)dMem[ch])[i] != 0 ? 1 : 0;
            return true;
        }

        private float Physical(int ch, int raw)
        {
            int div = aConvDivi[ch] == 0 ? 1 : aConvDivi[ch];
            return (float)raw * aConvMult[ch] / div;
        }

        private float CursorValue(int ch, int sample)
        {
            int v;
            return AnalogAt(ch, sample - aXShift[ch], out v) ? Physical(ch, v) : 0f;
        }

        private float DataMax(int ch)
        {
            float m = float.MinValue; int v; bool any = false;
            for (int i = 0; i < Count; i++) if (AnalogAt(ch, i, out v)) { m = Math.Max(m, Physical(ch, v)); any = true; }
            return any ? m : 0f;
        }

        private float DataMin(int ch)
        {
            float m = float.MaxValue; int v; bool any = false;
            for (int i = 0; i < Count; i++) if (AnalogAt(ch, i, out v)) { m = Math.Min(m, Physical(ch, v)); any = true; }
            return any ? m : 0f;
        }

        /// <summary>Value at the top of the axis of analog channel ch (scale per division × 4 divisions).</summary>
        private float AxisScale(int ch)
        {
            float amp = aAmplitude[ch] == 0 ? 1 : aAmplitude[ch];
            return aScale[ch] * 4 / amp;
        }
        #endregion

        #region functions
        public void FuncGrpDraw(int mode)
        {
            if (followLatest) Follow();
            Invalidate();
        }
        public void FuncGrpErase(int mode)
        {
            SubDrawPtr = 0;
            Invalidate();
        }
        /// <summary>Moves the view: mode 0 back to the start, otherwise by delta samples.</summary>
        public void FuncGrpXMove(int delta, int mode)
        {
            followLatest = false;
            if (mode == 0) SubDrawPtr = 0;
            else SubDrawPtr = Math.Max(0, Math.Min(SubDrawPtr + delta, Math.Max(0, Count - 1)));
            Invalidate();
        }
        public void FuncGrpGraphIchiReset(int ch)
        {
            int k = ch - 1;
            if (k >= 0 && k < AN) { aBias[k] = 0; aXShift[k] = 0; aAmplitude[k] = 1; }
            else if (k >= AN && k < AN + DN) { dBias[k - AN] = 0; dXShift[k - AN] = 0; }
            Invalidate();
        }
        /// <summary>Real-time refresh: the view follows the latest sample.</summary>
        public void FuncGrpRealRflash()
        {
            followLatest = true;
            Follow();
            Invalidate();
        }
        /// <summary>Fits the analog scales to the data.</summary>
        public void FuncGrpYGraphAdjust()
        {
            for (int ch = 0; ch < AN; ch++)
            {
                if (!aEnable[ch] || aMem[ch] == 0) continue;
                float m = Math.Max(Math.Abs(DataMax(ch)), Math.Abs(DataMin(ch)));
                if (m <= 0) continue;
                aScale[ch] = m / 4f;
                aAmplitude[ch] = 1f;
                aBias[ch] = 0;
            }
            Invalidate();
        }
        /// <summary>Writes the graph as a bitmap file; 0 when written.</summary>
        public int FuncGrpSaveTempFile(string path)
        {
            try
            {
                int w = Math.Max(Width, 16), h = Math.Max(Height, 16);
                using (Bitmap bmp = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(bmp)) Render(g, new Rectangle(0, 0, w, h));
                    bmp.Save(path, ImageFormat.Bmp);
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        private void Follow()
        {
            int n = Count, s = SamplesPerScreen;
            SubDrawPtr = n > s ? n - s : 0;
        }
        #endregion

        #region drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics, ClientRectangle);
        }

        private static Pen MakePen(Color c, int width, int kind)
        {
            Pen p = new Pen(c, Math.Max(1, width));
            if (kind == 1) p.DashStyle = DashStyle.Dash;
            else if (kind == 2) p.DashStyle = DashStyle.Dot;
            else if (kind == 3) p.DashStyle = DashStyle.DashDot;
            return p;
        }

        private void Render(Graphics g, Rectangle r)
        {
            g.Clear(GrpBackColor);
            Rectangle plot = new Rectangle(r.Left + LEFT, r.Top + TOP, Math.Max(1, r.Width - 2 * LEFT), Math.Max(1, r.Height - TOP - BOTTOM));
            int spp = SamplesPerScreen;
            float xStep = (float)plot.Width / Math.Max(1, spp - 1);
            int start = SubDrawPtr;
            Func<int, float> X = i => plot.Left + (i - start) * xStep;

            // grid: 10 time divisions, 8 value divisions
            using (Pen grid = MakePen(AxisColor, 1, AxisBorder))
            {
                for (int i = 0; i <= 10; i++) { float x = plot.Left + plot.Width * i / 10f; g.DrawLine(grid, x, plot.Top, x, plot.Bottom); }
                for (int i = 0; i <= 8; i++) { float y = plot.Top + plot.Height * i / 8f; g.DrawLine(grid, plot.Left, y, plot.Right, y); }
            }
            using (Pen mid = MakePen(SubXAxisCl, Math.Max(1, SubXAxisBo), SubXAxisLn))
            {
                float y = plot.Top + plot.Height / 2f;
                g.DrawLine(mid, plot.Left, y, plot.Right, y);
            }

            int count = Count;
            int end = Math.Min(count, start + spp);
            float divH = plot.Height / 8f;
            Region old = g.Clip;
            g.SetClip(plot);

            // analog
            for (int ch = 0; ch < AN; ch++)
            {
                if (!aEnable[ch] || !aShow[ch] || aMem[ch] == 0) continue;
                float scale = aScale[ch] == 0 ? 1 : aScale[ch];
                float amp = aAmplitude[ch] == 0 ? 1 : aAmplitude[ch];
                float zero = plot.Top + plot.Height / 2f - aBias[ch];
                using (Pen p = MakePen(aLnCl[ch], aLnBor[ch], aLine[ch]))
                {
                    PointF? prev = null;
                    for (int i = Math.Max(0, start - aXShift[ch]); i < end; i++)
                    {
                        int v;
                        if (!AnalogAt(ch, i, out v)) break;
                        float y = zero - Physical(ch, v) / scale * amp * divH;
                        PointF pt = new PointF(X(i + aXShift[ch]), y);
                        if (prev.HasValue) g.DrawLine(p, prev.Value, pt);
                        prev = pt;
                    }
                }
            }

            // digital: one lane per channel from the bottom
            float lane = Math.Max(6f, plot.Height / 20f);
            for (int ch = 0; ch < DN; ch++)
            {
                if (!dEnable[ch] || !dShow[ch] || dMem[ch] == 0) continue;
                float baseY = plot.Bottom - 2 - ch * lane - dBias[ch];
                float high = lane * 0.7f;
                using (Pen p = MakePen(dLnCl[ch], dLnBor[ch], dLine[ch]))
                {
                    PointF? prev = null;
                    for (int i = Math.Max(0, start - dXShift[ch]); i < end; i++)
                    {
                        int v;
                        if (!DigitalAt(ch, i, out v)) break;
                        PointF pt = new PointF(X(i + dXShift[ch]), baseY - v * high);
                        if (prev.HasValue)
                        {
                            g.DrawLine(p, prev.Value.X, prev.Value.Y, pt.X, prev.Value.Y);
                            g.DrawLine(p, pt.X, prev.Value.Y, pt.X, pt.Y);
                        }
                        prev = pt;
                    }
                }
            }
            g.Clip = old;

            // trigger line
            if (TrgPntX >= start && TrgPntX < start + spp)
            {
                using (Pen p = MakePen(TriggerCl, Math.Max(1, TriggerBo), TriggerLn)) g.DrawLine(p, X(TrgPntX), plot.Top, X(TrgPntX), plot.Bottom);
            }
            // cursors
            if (CursolEnable && CursolXdat >= start && CursolXdat < start + spp)
            {
                using (Pen p = MakePen(CursorACl, Math.Max(1, CursorABo), CursorALn)) g.DrawLine(p, X(CursolXdat), plot.Top, X(CursolXdat), plot.Bottom);
            }
            if (CursolEnableB && CursolXdatB >= start && CursolXdatB < start + spp)
            {
                using (Pen p = MakePen(CursorBCl, Math.Max(1, CursorBBo), CursorBLn)) g.DrawLine(p, X(CursolXdatB), plot.Top, X(CursolXdatB), plot.Bottom);
            }
            if (YkCursolEnable)
            {
                float y = plot.Top + plot.Height / 2f - YkCursolYDat;
                using (Pen p = MakePen(CursorACl, 1, 1)) g.DrawLine(p, plot.Left, y, plot.Right, y);
            }
            if (YkCursolEnableB)
            {
                float y = plot.Top + plot.Height / 2f - YkCursolYDatB;
                using (Pen p = MakePen(CursorBCl, 1, 1)) g.DrawLine(p, plot.Left, y, plot.Right, y);
            }

            // time labels
            using (Font f = new Font(FontFamily.GenericSansSerif, 7.5f))
            using (Brush b = new SolidBrush(Color.Black))
            {
                g.DrawString(DispStartTime, f, b, plot.Left, plot.Bottom + 2);
                string endText = DispEndTime;
                SizeF sz = g.MeasureString(endText, f);
                g.DrawString(endText, f, b, plot.Right - sz.Width, plot.Bottom + 2);
            }
        }
        #endregion
    }
}
