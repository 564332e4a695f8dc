/*
 * Models one connector of a diagram symbol: its kind, its index, the side it sits on, its offset
 * from the symbol and the line end attached to it. The offset is stored once as converted by
 * Convert_GridPoint at the scale in force, and is turned back into view coordinates on each read,
 * so a scale change only needs the attached line re-routed. The tracing methods start at a
 * connector and walk lines, branches, function block boundaries and link symbols, using one
 * visited set. They collect the end symbols in a CustomizableLogicSymbolConnectList, which drops
 * repeated connectors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// One connector (input or output terminal) of a symbol, and the line attached to it.
    /// </summary>
    public class CustomizableLogicConnectInfo
    {
        /// <summary>Kind of connector.</summary>
        public enum Types : sbyte
        {
            In = 0,
            Out,
            InOut,
        }

        /// <summary>Side of the symbol the connector is on.</summary>
        public enum Directions : sbyte
        {
            Left = 0,
            Top,
            Right,
            Bottom,
        }

        private const string XML_TAG_INDEX = "Index";

        /// <summary>
        /// Index and kind are fixed at construction, while Move can change the side and the offset
        /// later.
        /// </summary>
        private readonly int m_nIndex;
        private readonly Types m_eType;
        private Directions m_eDirection;
        private CustomizableLogicSymbolControl m_parent;
        /// <summary>
        /// Holds the offset as converted by Convert_GridPoint at the scale in force when it was
        /// set; Distance converts it back with Convert_ViewPoint at m_nScale.
        /// </summary>
        private Point m_distance100;
        private int m_nScale = 100;
        /// <summary>
        /// Null means no line is attached; line code sets it through the internal LineConnector
        /// setter.
        /// </summary>
        private CustomizableLogicLineConnector m_lineConnector = null;

        public CustomizableLogicConnectInfo(int nIndex, Types eType, Directions eDirection, CustomizableLogicSymbolControl parent, Point distance)
        {
            m_nIndex = nIndex;
            m_eType = eType;
            m_eDirection = eDirection;
            m_parent = parent;
            // Without a parent the scale starts at 100, and a zero or negative DisplayScale from
            // the parent is also replaced by 100, so the conversions always get a positive scale.
            m_nScale = (parent != null) ? parent.DisplayScale : 100;
            if (m_nScale <= 0)
            {
                m_nScale = 100;
            }
            // The offset passed in is taken to be at the current scale, not at 100.
            m_distance100 = CustomizableLogicFunc.Convert_GridPoint(distance, m_nScale);
        }

        #region Properties
        /// <summary>Index among the connectors of the same kind (0 based).</summary>
        public int Index { get { return m_nIndex; } }

        /// <summary>Number shown to the user (1 based).</summary>
        public int No { get { return m_nIndex + 1; } }

        public Types Type { get { return m_eType; } }

        public Directions Direction { get { return m_eDirection; } }

        public CustomizableLogicSymbolControl ParentSymbol { get { return m_parent; } }

        /// <summary>Offset from the symbol's top left at the current scale.</summary>
        public Point Distance
        {
            get { return CustomizableLogicFunc.Convert_ViewPoint(m_distance100, m_nScale); }
        }

        /// <summary>Position on the canvas.</summary>
        public Point Location
        {
            get
            {
                // Without a parent symbol there is nothing to add, so the offset itself serves as
                // the position.
                if (m_parent == null)
                {
                    return Distance;
                }
                Point d = Distance;
                // Canvas position is the parent's top left plus the offset, e.g. a parent at (40,
                // 20) and an offset of (10, 5) give (50, 25).
                return new Point(m_parent.Left + d.X, m_parent.Top + d.Y);
            }
        }

        /// <summary>The line end attached to the connector (null when not connected).</summary>
        public CustomizableLogicLineConnector LineConnector
        {
            get { return m_lineConnector; }
            internal set { m_lineConnector = value; }
        }

        public bool IsConnected { get { return m_lineConnector != null; } }

        /// <summary>The line attached to the connector.</summary>
        public CustomizableLogicLine Line
        {
            get { return (m_lineConnector != null) ? m_lineConnector.Line : null; }
        }

        public CustomizableLogicDef.SignalTypes SignalType
        {
            // A connector without a parent symbol reports no signal type.
            get { return (m_parent != null) ? m_parent.GetSignalType(m_eType, m_nIndex) : CustomizableLogicDef.SignalTypes.None; }
        }

        public bool IsNormalOpen
        {
            // A connector without a parent symbol counts as normally open.
            get { return (m_parent == null) || m_parent.IsNormalOpenConnector(this); }
        }
        #endregion

        #region Layout
        public void SetScale(int nScale)
        {
            // A zero or negative scale is ignored and the previous scale kept.
            if (nScale <= 0)
            {
                return;
            }
            m_nScale = nScale;
            // The stored offset stays as it is; only the attached line is re-routed to the
            // connector's new view position.
            OnParentMoved();
        }

        public void Move(Directions eDirection, Point distance)
        {
            m_eDirection = eDirection;
            // Like the constructor, the new offset is read at the current scale.
            m_distance100 = CustomizableLogicFunc.Convert_GridPoint(distance, m_nScale);
            OnParentMoved();
        }

        /// <summary>Keeps the attached line on the connector after the symbol moved.</summary>
        public void OnParentMoved()
        {
            // Nothing happens when no line end is attached or the line end has no line.
            if (m_lineConnector != null && m_lineConnector.Line != null)
            {
                m_lineConnector.Line.UpdateRoute();
            }
        }

        public void BringToFrontWithLine()
        {
            if (m_lineConnector != null && m_lineConnector.Line != null)
            {
                m_lineConnector.Line.BringToFront();
            }
        }

        /// <summary>Removes the attached line.</summary>
        public void Disconnect()
        {
            if (m_lineConnector != null && m_lineConnector.Line != null)
            {
                // The line is deleted first; the reference is cleared even when there was no line
                // to delete.
                m_lineConnector.Line.Delete();
            }
            m_lineConnector = null;
        }

        /// <summary>Removes the attached line (the connector is being dropped).</summary>
        public void Clear()
        {
            Disconnect();
        }

        public static string ToString(Types eType)
        {
            return eType.ToString();
        }
        #endregion

        #region XML
        public void WriteXml(XmlWriter xmlWriter)
        {
            // The element holds only the index; kind, side and offset are not written.
            xmlWriter.WriteStartElement("Connector");
            xmlWriter.WriteElementString(XML_TAG_INDEX, m_nIndex.ToString());
            xmlWriter.WriteEndElement();
        }

        public void ReadXml(XmlReader xmlReader)
        {
            XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
        }

        private void ReadXmlElement(XmlReader xmlReader)
        {
            // Every element handed to this method is skipped, so reading leaves the connector as
            // it was constructed.
            xmlReader.Skip();
        }
        #endregion

        #region Tracing
        /// <summary>
        /// The symbols this connector's signal really reaches, going through lines, branches, link
        /// symbols and function blocks (into their terminals and out again): forward (bForward, from an output to the inputs it drives) or back (from
        /// an input to its sources). Returns null when the connector has no line. When the trace
        /// comes back to the symbol it started from, loopSymbol is set to it.
        /// </summary>
        public CustomizableLogicSymbolConnectList GetReferenceConnectInfoList(bool bForward, CustomizableLogicForm form, ref CustomizableLogicSymbolControl loopSymbol)
        {
            // Null only when no line end is attached; a connected connector whose trace reaches
            // nothing gives an empty list.
            if (m_lineConnector == null)
            {
                return null;
            }
            CustomizableLogicSymbolConnectList result = new CustomizableLogicSymbolConnectList();
            // One set for the whole trace, keyed by connector, so a connector reached again
            // through branches or links is not followed twice and cycles end.
            HashSet<CustomizableLogicConnectInfo> visited = new HashSet<CustomizableLogicConnectInfo>();
            Trace(this, bForward, form, result, visited, ref loopSymbol);
            return result;
        }

        private void Trace(CustomizableLogicConnectInfo from, bool bForward, CustomizableLogicForm form, CustomizableLogicSymbolConnectList result, HashSet<CustomizableLogicConnectInfo> visited, ref CustomizableLogicSymbolControl loopSymbol)
        {
            // HashSet.Add returns false for a connector already visited, which stops this branch
            // of the trace.
            if (!visited.Add(from))
            {
                return;
            }
            CustomizableLogicLine line = from.Line;
            if (line == null)
            {
                return;
            }
            CustomizableLogicConnectInfo opposite = line.GetOpposite(from);
            if (opposite == null || opposite.ParentSymbol == null)
            {
                return;
            }
            CustomizableLogicSymbolControl target = opposite.ParentSymbol;
            // Symbols flagged IsPossibleUndoDeleted are neither followed nor listed.
            if (target.IsPossibleUndoDeleted)
            {
                return;
            }

            // m_parent is the symbol of the connector the trace started from, since every
            // recursive call runs on that same instance.
            if (target == m_parent)
            {
                // With AcceptLogicConnectOwn set and a logic symbol as target, the trace goes on
                // through the checks below instead of stopping with loopSymbol set.
                if (!(CustomizableLogicSymbolConnectList.AcceptLogicConnectOwn && target is CustomizableLogicLogicControl))
                {
                    loopSymbol = target;
                    return;
                }
            }

            // A branch is never listed itself: forward the trace continues from all its outputs,
            // backward from all its inputs.
            if (target is CustomizableLogicBranchControl)
            {
                if (bForward)
                {
                    foreach (CustomizableLogicConnectInfo outInfo in target.OutList)
                    {
                        Trace(outInfo, true, form, result, visited, ref loopSymbol);
                    }
                }
                else
                {
                    foreach (CustomizableLogicConnectInfo inInfo in target.InList)
                    {
                        Trace(inInfo, false, form, result, visited, ref loopSymbol);
                    }
                }
                return;
            }

            // An FB passes the trace on to its terminal inside, and an FB terminal to the FB's connector outside.
            CustomizableLogicFunctionBlockControl fb = target as CustomizableLogicFunctionBlockControl;
            // The terminal is looked up by the kind and index of the FB connector that was
            // reached, then the trace goes on from the terminal's outputs (forward) or inputs
            // (back).
            CustomizableLogicInOutControl terminal = (fb != null) ? fb.GetFunctionBlockInOutControl(opposite.Type, opposite.Index) : null;
            if (terminal != null)
            {
                foreach (CustomizableLogicConnectInfo info in (bForward ? terminal.OutList : terminal.InList))
                {
                    Trace(info, bForward, form, result, visited, ref loopSymbol);
                }
                return;
            }
            CustomizableLogicInOutControl inout = target as CustomizableLogicInOutControl;
            CustomizableLogicFunctionBlockTabPage fbPage = (inout != null) ? inout.TabPage as CustomizableLogicFunctionBlockTabPage : null;
            // Only an FbOut terminal forward, or an FbIn terminal backward, leads out of the FB
            // page to the FB symbol's outer connector.
            if (fbPage != null && fbPage.FunctionBlockSymbol != null
                && (bForward ? inout.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbOut : inout.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbIn))
            {
                CustomizableLogicConnectInfoList outside = bForward ? fbPage.FunctionBlockSymbol.OutList : fbPage.FunctionBlockSymbol.InList;
                // FbInOutNo counts from 1, so terminal 2 maps to outside[1]; a number outside
                // 1..Count falls through and the terminal may be listed itself.
                if (inout.FbInOutNo >= 1 && inout.FbInOutNo <= outside.Count)
                {
                    Trace(outside[inout.FbInOutNo - 1], bForward, form, result, visited, ref loopSymbol);
                    return;
                }
            }
            // A link symbol is listed only when TraceLink finds no counterpart to continue at.
            if (inout != null && (inout.SymbolType == CustomizableLogicInOutControl.SymbolTypes.LinkProgramInOut || inout.SymbolType == CustomizableLogicInOutControl.SymbolTypes.LinkFbInOut))
            {
                if (TraceLink(inout, bForward, form, result, visited, ref loopSymbol))
                {
                    return;
                }
            }

            // This is an end of the trace; the connector reached on the target is recorded with
            // it.
            result.Add(new CustomizableLogicSymbolConnect(target, opposite));
        }

        /// <summary>Continues the trace at the linked symbols of a link symbol; false when there are none.</summary>
        private bool TraceLink(CustomizableLogicInOutControl inout, bool bForward, CustomizableLogicForm form, CustomizableLogicSymbolConnectList result, HashSet<CustomizableLogicConnectInfo> visited, ref CustomizableLogicSymbolControl loopSymbol)
        {
            // Without a form no counterparts can be searched, so the link symbol itself ends up
            // listed.
            if (form == null)
            {
                return false;
            }
            bool bFound = false;
            // Only a link output is followed forward and only a link input backward; any other
            // combination returns false.
            if (bForward && inout.InOut == CustomizableLogicInOutControl.InOuts.Output)
            {
                // A link output drives every link input with the same number.
                foreach (CustomizableLogicInOutControl other in form.GetProjectSymbolList<CustomizableLogicInOutControl>())
                {
                    if (other == null || other == inout || other.IsPossibleUndoDeleted)
                    {
                        continue;
                    }
                    if (other.InOut != CustomizableLogicInOutControl.InOuts.Input)
                    {
                        continue;
                    }
                    if (other.SymbolType != inout.SymbolType || other.ConnectNo != inout.ConnectNo)
                    {
                        continue;
                    }
                    // An FB link matches only on the same canvas, while a program link matches
                    // across the whole project.
                    if (inout.SymbolType == CustomizableLogicInOutControl.SymbolTypes.LinkFbInOut && other.CanvasControl != inout.CanvasControl)
                    {
                        continue;
                    }
                    foreach (CustomizableLogicConnectInfo outInfo in other.OutList)
                    {
                        Trace(outInfo, true, form, result, visited, ref loopSymbol);
                    }
                    // A match counts as found even when tracing its outputs adds nothing to the
                    // result.
                    bFound = true;
                }
            }
            else if (!bForward && inout.InOut == CustomizableLogicInOutControl.InOuts.Input)
            {
                // Backward, the single source found by SearchLinkFrom is continued from its
                // inputs; a search that returns the link itself is treated as no source.
                CustomizableLogicInOutControl source = form.SearchLinkFrom(inout.TabPage, inout) as CustomizableLogicInOutControl;
                if (source != null && source != inout)
                {
                    foreach (CustomizableLogicConnectInfo inInfo in source.InList)
                    {
                        Trace(inInfo, false, form, result, visited, ref loopSymbol);
                    }
                    bFound = true;
                }
            }
            return bFound;
        }
        #endregion
    }

    /// <summary>
    /// A symbol reached by a trace and the connector on which it was reached.
    /// </summary>
    public class CustomizableLogicSymbolConnect
    {
        public CustomizableLogicSymbolConnect(CustomizableLogicSymbolControl symbolControl, CustomizableLogicConnectInfo connectInfo)
        {
            SymbolControl = symbolControl;
            ConnectInfo = connectInfo;
        }

        public CustomizableLogicSymbolControl SymbolControl { get; private set; }

        public CustomizableLogicConnectInfo ConnectInfo { get; private set; }
    }

    /// <summary>
    /// The result of a connector trace.
    /// </summary>
    public class CustomizableLogicSymbolConnectList
    {
        /// <summary>
        /// While set, a trace that comes back to the logic symbol it started from is accepted and
        /// listed instead of being reported as a loop.
        /// </summary>
        public static bool AcceptLogicConnectOwn = false;

        private readonly List<CustomizableLogicSymbolConnect> m_list = new List<CustomizableLogicSymbolConnect>();

        public List<CustomizableLogicSymbolConnect> SymbolConnectList
        {
            get { return m_list; }
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>
        /// Duplicates are found by a linear scan on the connector reference, so one symbol can
        /// still appear twice when it is reached on two different connectors.
        /// </summary>
        public void Add(CustomizableLogicSymbolConnect connect)
        {
            foreach (CustomizableLogicSymbolConnect item in m_list)
            {
                if (item.ConnectInfo == connect.ConnectInfo)
                {
                    return;
                }
            }
            m_list.Add(connect);
        }
    }
}
