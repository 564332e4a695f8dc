/*
 * Draws one end box of a line as a small selectable control whose colour and selection come from
 * the line it belongs to. Its connector info is set from outside, and clicks on it are passed,
 * with the line, to the line's canvas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Interface;

namespace ALRIRIO
{
    /// <summary>
    /// The small box at an end (or relay point) of a line.
    /// </summary>
    public class CustomizableLogicLineConnector : Control, ICustomizableLogicLinePartsControl
    {
        /// <summary>Kind of line end.</summary>
        public enum Kinds : sbyte
        {
            /// <summary>End at an input connector.</summary>
            Input = 0,
            Input1,
            /// <summary>Start at an output connector.</summary>
            Connect,
            Connect5,
            /// <summary>Relay point of a signal.</summary>
            SignalRelay,
            SignalRelay_Up,
            SignalRelay_Right,
            SignalRelay_Down,
        }

        /// <summary>
        /// Box side in pixels; the line centres a box on its point by shifting it BOX_SIZE / 2,
        /// which is 2.
        /// </summary>
        public const int BOX_SIZE = 5;

        private readonly CustomizableLogicLine m_line;
        private readonly Kinds m_eKind;
        private CustomizableLogicConnectInfo m_connectInfo = null;
        private bool m_bRedraw = true;

        public CustomizableLogicLineConnector(CustomizableLogicLine line, Kinds eKind)
        {
            m_line = line;
            m_eKind = eKind;
            this.Size = new Size(BOX_SIZE, BOX_SIZE);
            this.BackColor = CustomizableLogicIni.LAYOUT.LineRGB;
            // Selectable so the box can take focus, which IsFocused and the line's IsFocused read.
            this.SetStyle(ControlStyles.Selectable, true);
        }

        public Kinds Kind
        {
            get { return m_eKind; }
        }

        public CustomizableLogicLine Line
        {
            get { return m_line; }
        }

        /// <summary>The symbol connector this end is attached to (null when open).</summary>
        public CustomizableLogicConnectInfo ConnectInfo
        {
            get { return m_connectInfo; }
            set { m_connectInfo = value; }
        }

        public CustomizableLogicLine ParentLine
        {
            get { return m_line; }
        }

        public bool IsFocused
        {
            get { return this.Focused; }
        }

        public Control Instance
        {
            get { return this; }
        }

        public bool Selected
        {
            // Selection lives only on the line: setting it through a box runs the line's setter,
            // which recolours every segment and both boxes.
            get { return (m_line != null) && m_line.Selected; }
            set { if (m_line != null) {
                m_line.Selected = value;
            }}
        }

        public void UpdateControl(bool bRedraw)
        {
            m_bRedraw = bRedraw;
            // The colour is read from the line's selection each time, so after the line's setter
            // runs the box matches the segments.
            this.BackColor = Selected ? CustomizableLogicCanvasControl.SelectionColor : CustomizableLogicIni.LAYOUT.LineRGB;
            if (bRedraw)
            {
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base call comes first so MouseDown handlers on the box run before the canvas
            // sees the click.
            base.OnMouseDown(e);
            if (m_line != null && m_line.Canvas != null)
            {
                m_line.Canvas.OnLineMouseDown(m_line, e);
            }
        }
    }
}
