/*
 * Models one wire from a symbol's output connector to another symbol's input connector as five
 * canvas controls: three straight segments and two end boxes. Connect links both connector infos
 * to the end boxes and puts the controls on the canvas; UpdateRoute then lays the segments out,
 * and BringToFront raises them. Delete undoes the links and removes and disposes every part.
 * Clicks on any part, and keys, go to the owning canvas, and selection recolours all parts
 * together. Saving keeps only the symbol ids and connector indexes of the two ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using CommonParts;
using ControlDesigner;

namespace ALRIRIO
{
    /// <summary>
    /// A wire from an output connector to an input connector, drawn as horizontal-vertical-horizontal
    /// straight segments, with a line connector box at each end.
    /// </summary>
    public class CustomizableLogicLine
    {
        /// <summary>
        /// Element names of the saved form; WriteXml and ReadXml must agree on them, and renaming
        /// one stops ReadXml from finding that value in existing files.
        /// </summary>
        public const string XML_TAG_LINE = "Line";
        private const string XML_TAG_FROM_ID = "FromSymbolId";
        private const string XML_TAG_FROM_INDEX = "FromIndex";
        private const string XML_TAG_TO_ID = "ToSymbolId";
        private const string XML_TAG_TO_INDEX = "ToIndex";

        /// <summary>
        /// May be null; every use below checks it first, and without a canvas the line still links
        /// its ends but places no controls.
        /// </summary>
        private CustomizableLogicCanvasControl m_canvas;
        private readonly CustomizableLogicLineConnector m_startConnector;
        private readonly CustomizableLogicLineConnector m_endConnector;
        /// <summary>
        /// Always exactly three segments, filled in the constructor; UpdateRoute addresses them by
        /// index 0, 1 and 2 as first horizontal, vertical and second horizontal run.
        /// </summary>
        private readonly List<CustomizableLogicStraightLine> m_segments = new List<CustomizableLogicStraightLine>();
        private bool m_bSelected = false;
        /// <summary>
        /// Set once by Delete and never cleared, so Delete runs only once and UpdateRoute stops
        /// moving the disposed segments.
        /// </summary>
        private bool m_bDeleted = false;

        public CustomizableLogicLine(CustomizableLogicCanvasControl canvas)
        {
            m_canvas = canvas;
            m_startConnector = new CustomizableLogicLineConnector(this, CustomizableLogicLineConnector.Kinds.Connect5);
            m_endConnector = new CustomizableLogicLineConnector(this, CustomizableLogicLineConnector.Kinds.Input1);
            // Clamped to at least 1, so a zero or negative layout width still gives visible
            // segments.
            short sWidth = (short)Math.Max(1, CustomizableLogicIni.LAYOUT.LineWidth);
            // Segments start at the origin with zero length; their real place and size are set
            // only by UpdateRoute once both ends are known.
            m_segments.Add(new CustomizableLogicStraightLine(LineTypes.Horizontal, Point.Empty, 0, sWidth, this));
            m_segments.Add(new CustomizableLogicStraightLine(LineTypes.Vertical, Point.Empty, 0, sWidth, this));
            m_segments.Add(new CustomizableLogicStraightLine(LineTypes.Horizontal, Point.Empty, 0, sWidth, this));
            foreach (CustomizableLogicStraightLine segment in m_segments)
            {
                // A click on any segment reports the whole line, not the segment, to the canvas.
                segment.MouseDown += Segment_MouseDown;
            }
        }

        private void Segment_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_canvas != null)
            {
                m_canvas.OnLineMouseDown(this, e);
            }
        }

        #region Properties
        public CustomizableLogicCanvasControl Canvas
        {
            get { return m_canvas; }
        }

        /// <summary>The end boxes of the line.</summary>
        public List<CustomizableLogicLineConnector> Connectors
        {
            // Builds a new two-item list on each call, start box first; changing that list does
            // not change the line.
            get { return new List<CustomizableLogicLineConnector>() { m_startConnector, m_endConnector }; }
        }

        public List<CustomizableLogicStraightLine> Segments
        {
            get { return m_segments; }
        }

        /// <summary>The output connector the line starts at.</summary>
        public CustomizableLogicConnectInfo From
        {
            get { return m_startConnector.ConnectInfo; }
        }

        /// <summary>The input connector the line ends at.</summary>
        public CustomizableLogicConnectInfo To
        {
            get { return m_endConnector.ConnectInfo; }
        }

        public bool IsDeleted
        {
            get { return m_bDeleted; }
        }

        public bool Selected
        {
            get { return m_bSelected; }
            set
            {
                // The flag is stored before the boxes are refreshed, because UpdateControl on each
                // box reads Selected back from this line to pick its colour.
                m_bSelected = value;
                Color color = value ? CustomizableLogicCanvasControl.SelectionColor : CustomizableLogicIni.LAYOUT.LineRGB;
                foreach (CustomizableLogicStraightLine segment in m_segments)
                {
                    segment.BackColor = color;
                }
                m_startConnector.UpdateControl(true);
                m_endConnector.UpdateControl(true);
            }
        }

        public bool IsFocused
        {
            get
            {
                foreach (CustomizableLogicStraightLine segment in m_segments)
                {
                    if (segment.Focused)
                    {
                        return true;
                    }
                }
                // True when any of the five parts has focus; the boxes can take focus because they
                // are made selectable.
                return m_startConnector.Focused || m_endConnector.Focused;
            }
        }
        #endregion

        #region Connect
        /// <summary>Connects an output connector to an input connector and shows the line.</summary>
        public bool Connect(CustomizableLogicConnectInfo fromInfo, CustomizableLogicConnectInfo toInfo)
        {
            if (fromInfo == null || toInfo == null)
            {
                return false;
            }
            // An end that already reports a connection is refused, so a second line into a used
            // input returns false and leaves the connectors unchanged.
            if (fromInfo.IsConnected || toInfo.IsConnected)
            {
                return false;
            }
            // Links both ways: each box knows its connector info and each info knows its box,
            // which Delete uses to undo the link.
            m_startConnector.ConnectInfo = fromInfo;
            m_endConnector.ConnectInfo = toInfo;
            fromInfo.LineConnector = m_startConnector;
            toInfo.LineConnector = m_endConnector;
            if (m_canvas != null)
            {
                foreach (CustomizableLogicStraightLine segment in m_segments)
                {
                    segment.Create(m_canvas);
                }
                m_canvas.Controls.Add(m_startConnector);
                m_canvas.Controls.Add(m_endConnector);
            }
            // Routing must come after the links above, because UpdateRoute returns early while
            // From or To is null.
            UpdateRoute();
            BringToFront();
            return true;
        }

        /// <summary>The connector at the other end.</summary>
        public CustomizableLogicConnectInfo GetOpposite(CustomizableLogicConnectInfo info)
        {
            if (info == null)
            {
                return null;
            }
            // Compares by reference, so only the objects at this line's ends match; any other info
            // gives null.
            if (info == From)
            {
                return To;
            }
            if (info == To)
            {
                return From;
            }
            return null;
        }

        /// <summary>Lays the segments out between the two connectors.</summary>
        public void UpdateRoute()
        {
            // Does nothing after Delete, so no disposed control is moved, and nothing before
            // Connect.
            if (m_bDeleted || From == null || To == null)
            {
                return;
            }
            Point s = From.Location;
            Point e = To.Location;
            int w = m_segments[0].LineWidth;
            // Half the width shifts each horizontal run up and the vertical run left, so each
            // stroke is centred on the connector's coordinate.
            int half = w / 2;
            // The vertical run sits halfway across, by integer division. Example: From at (10,20),
            // To at (50,60), width 3 give half 1 and midX 30; the runs land at (10,19) length 23,
            // (29,20) length 43 and (30,59) length 23.
            int midX = s.X + (e.X - s.X) / 2;

            SetHorizontal(m_segments[0], s.X, midX, s.Y - half, w);
            SetVertical(m_segments[1], midX - half, s.Y, e.Y, w);
            SetHorizontal(m_segments[2], midX, e.X, e.Y - half, w);

            // Each box is shifted up and left by BOX_SIZE / 2, which is 2, to sit centred on its
            // point; in the example above the boxes land at (8,18) and (48,58).
            m_startConnector.Location = new Point(s.X - CustomizableLogicLineConnector.BOX_SIZE / 2, s.Y - CustomizableLogicLineConnector.BOX_SIZE / 2);
            m_endConnector.Location = new Point(e.X - CustomizableLogicLineConnector.BOX_SIZE / 2, e.Y - CustomizableLogicLineConnector.BOX_SIZE / 2);
        }

        private static void SetHorizontal(CustomizableLogicStraightLine segment, int x1, int x2, int y, int w)
        {
            // Taking the smaller x lets the run work whichever way the ends lie, so a To left of
            // From still gives a positive length.
            int left = Math.Min(x1, x2);
            segment.Location = new Point(left, y);
            // The width is added to the span so consecutive runs overlap at the corners; a zero
            // span still gives a square of side w.
            segment.Length = Math.Abs(x2 - x1) + w;
        }

        private static void SetVertical(CustomizableLogicStraightLine segment, int x, int y1, int y2, int w)
        {
            int top = Math.Min(y1, y2);
            segment.Location = new Point(x, top);
            segment.Length = Math.Abs(y2 - y1) + w;
        }

        public void BringToFront()
        {
            foreach (CustomizableLogicStraightLine segment in m_segments)
            {
                // Segments are raised first and boxes last, so the boxes end up above the segments
                // in the canvas's z-order.
                segment.BringToFront();
            }
            m_startConnector.BringToFront();
            m_endConnector.BringToFront();
        }

        /// <summary>Removes the line from the canvas and frees both connectors.</summary>
        public void Delete()
        {
            if (m_bDeleted)
            {
                return;
            }
            m_bDeleted = true;
            // An info is unlinked only while it still points at this line's box, so one already
            // given to another line keeps that link.
            if (From != null && From.LineConnector == m_startConnector)
            {
                From.LineConnector = null;
            }
            if (To != null && To.LineConnector == m_endConnector)
            {
                To.LineConnector = null;
            }
            foreach (CustomizableLogicStraightLine segment in m_segments)
            {
                if (segment.Parent != null)
                {
                    segment.Parent.Controls.Remove(segment);
                }
                segment.Dispose();
            }
            if (m_startConnector.Parent != null)
            {
                m_startConnector.Parent.Controls.Remove(m_startConnector);
            }
            if (m_endConnector.Parent != null)
            {
                m_endConnector.Parent.Controls.Remove(m_endConnector);
            }
            m_startConnector.Dispose();
            m_endConnector.Dispose();
            if (m_canvas != null)
            {
                // The canvas is told last, after every part has been removed from it.
                m_canvas.OnLineDeleted(this);
            }
        }
        #endregion

        #region Keys
        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            // With no canvas the key counts as not handled.
            return (m_canvas != null) && m_canvas.SendCmdKey(ref msg, keyData);
        }

        public void SendKeyEvent(KeyEventArgs e)
        {
            if (m_canvas != null)
            {
                m_canvas.SendKeyEvent(e);
            }
        }
        #endregion

        #region XML
        public void WriteXml(XmlWriter xmlWriter)
        {
            // A line with an open end, or an end without a parent symbol, is skipped and writes no
            // Line element.
            if (From == null || To == null || From.ParentSymbol == null || To.ParentSymbol == null)
            {
                return;
            }
            xmlWriter.WriteStartElement(XML_TAG_LINE);
            xmlWriter.WriteElementString(XML_TAG_FROM_ID, From.ParentSymbol.SymbolId.ToString());
            xmlWriter.WriteElementString(XML_TAG_FROM_INDEX, From.Index.ToString());
            xmlWriter.WriteElementString(XML_TAG_TO_ID, To.ParentSymbol.SymbolId.ToString());
            xmlWriter.WriteElementString(XML_TAG_TO_INDEX, To.Index.ToString());
            xmlWriter.WriteEndElement();
        }

        /// <summary>The ends of a saved line: symbol ids and connector indexes.</summary>
        public class LineXmlInfo
        {
            /// <summary>
            /// These values remain for any child element missing from the file; the caller must
            /// turn the ids back into symbols and connectors.
            /// </summary>
            public long FromSymbolId = -1;
            public int FromIndex = 0;
            public long ToSymbolId = -1;
            public int ToIndex = 0;
        }

        /// <summary>Reads the Line element the reader stands on.</summary>
        public static LineXmlInfo ReadXml(XmlReader xmlReader)
        {
            LineXmlInfo info = new LineXmlInfo();
            XmlLoopReader.ReadXmlElement(xmlReader, delegate (XmlReader reader)
            {
                switch (reader.Name)
                {
                    case XML_TAG_FROM_ID: info.FromSymbolId = CustomizableLogicIdManager.Parse(reader.ReadElementString()); break;
                    case XML_TAG_FROM_INDEX: info.FromIndex = ConversionFunc.toInt(reader.ReadElementString(), 0); break;
                    case XML_TAG_TO_ID: info.ToSymbolId = CustomizableLogicIdManager.Parse(reader.ReadElementString()); break;
                    case XML_TAG_TO_INDEX: info.ToIndex = ConversionFunc.toInt(reader.ReadElementString(), 0); break;
                    // Unknown child elements are skipped so extra data does not stop the read.
                    default: reader.Skip(); break;
                }
            });
            return info;
        }
        #endregion
    }
}
