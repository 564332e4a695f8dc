/*
 * A WinForms panel that hosts symbol controls as children and keeps the wires between them as line
 * objects; a ControlDesigner CanvasControl draws the grid and the range box, and a
 * DraggableControlGroup moves symbols together. Symbols hand their mouse presses to
 * OnSymbolMouseDown and OnSymbolMouseUp: a press on a free output connector starts a wire, painted
 * as a dashed line, and the release over a free input calls Connect. Editing operations call
 * RecordUndo before they change anything; that stores the whole layout as an XML string, and Undo
 * and Redo rebuild the page from those strings through RestoreLayout. The same XML writer and
 * reader serve saving, undo and a copy buffer shared by all canvases. Symbol locations are
 * scrolled client coordinates, converted with ToLogicalPoint and ToClientPoint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CommonParts;
using ControlDesigner;
using Interface;

namespace ALRIRIO
{
    /// <summary>
    /// The drawing surface of a program or FB page: holds the symbols and lines, draws the grid,
    /// selects, moves, wires, copies and pastes, zooms, and reads and writes the layout XML.
    /// </summary>
    public class CustomizableLogicCanvasControl : Panel, ICustomizableLogicKeyInputControl
    {
        #region Const
        public const string XML_TAG_SYMBOLS = "Symbols";
        public const string XML_TAG_LINES = "Lines";
        public const string XML_TAG_SCALE = "Scale";

        /// <summary>Colour of selected symbols and lines.</summary>
        public static readonly Color SelectionColor = Color.Blue;

        /// <summary>Distance (pixels) within which a click hits a connector.</summary>
        private const int CONNECTOR_HIT_DISTANCE = 8;
        #endregion

        #region Fields
        /// <summary>
        /// Static, so every canvas shares one copy buffer: symbols copied on one page can be pasted
        /// on another. It holds a Layout fragment from WriteLayoutString and is null when empty.
        /// </summary>
        private static string s_clipboardXml = null;

        private readonly ControlDesigner.CanvasControl m_canvas;
        private readonly DraggableControlGroup m_draggableGroup;
        private readonly List<CustomizableLogicLine> m_lineList = new List<CustomizableLogicLine>();
        /// <summary>
        /// Layout snapshots, oldest first and newest last, capped at the configured RedoUndoCount;
        /// any new RecordUndo clears the redo list.
        /// </summary>
        private readonly List<string> m_undoList = new List<string>();
        private readonly List<string> m_redoList = new List<string>();
        private CustomizableLogicTabPage m_tabPage;
        /// <summary>
        /// Display scale in percent; 100 is the size stored at 100%.
        /// </summary>
        private int m_nDisplayScale = 100;
        /// <summary>
        /// Grid interval in 100% units; it is passed through Convert_ViewPoint with the current
        /// scale wherever view pixels are needed.
        /// </summary>
        private int m_nGridLineInterval100;
        private bool m_bEditable = true;
        /// <summary>
        /// Set during RestoreLayout so that rebuilding a snapshot does not record a new one.
        /// </summary>
        private bool m_bRestoring = false;

        // Wiring from an output connector
        private readonly ContextMenuStrip m_canvasMenu = new ContextMenuStrip();
        private readonly ContextMenuStrip m_symbolMenu = new ContextMenuStrip();
        /// <summary>
        /// The output connector a wire is being drawn from, or null when no wire is in progress;
        /// m_wiringEnd is the mouse end of the dashed preview in canvas client coordinates.
        /// </summary>
        private CustomizableLogicConnectInfo m_wiringFrom = null;
        private Point m_wiringEnd = Point.Empty;
        #endregion

        public CustomizableLogicCanvasControl(CustomizableLogicTabPage tabPage)
        {
            m_tabPage = tabPage;
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.AllowDrop = true;
            this.TabStop = true;
            this.SetStyle(ControlStyles.Selectable, true);
            // The configured interval is kept at 1 or more.
            m_nGridLineInterval100 = Math.Max(1, CustomizableLogicIni.LAYOUT.GridLength);

            m_canvas = new ControlDesigner.CanvasControl(this);
            m_canvas.GridLine.Color = CustomizableLogicIni.LAYOUT.GridLineRGB;
            m_canvas.GridLine.Interval = m_nGridLineInterval100;
            m_canvas.GridLine.Visible = true;
            m_canvas.SelectionLine.Color = SelectionColor;
            m_canvas.SelectRange += Canvas_SelectRange;

            m_draggableGroup = new DraggableControlGroup(this);
            m_canvasMenu.Opening += CanvasMenu_Opening;
            m_symbolMenu.Opening += SymbolMenu_Opening;
            // The empty canvas gets the canvas menu; each symbol is given the symbol menu when it
            // is added.
            this.ContextMenuStrip = m_canvasMenu;
            UpdateCanvasSize();
        }

        #region Properties
        /// <summary>The grid and range selection appendix.</summary>
        public ControlDesigner.CanvasControl Canvas
        {
            get { return m_canvas; }
        }

        public CustomizableLogicTabPage TabPage
        {
            get { return m_tabPage; }
            set { m_tabPage = value; }
        }

        public CustomizableLogicTabPage ParentTabPage
        {
            get { return m_tabPage; }
        }

        public CustomizableLogicTreeNode CustomizableLogicTreeNode
        {
            get { return (m_tabPage != null) ? m_tabPage.CustomizableLogicTreeNode : null; }
        }

        public CustomizableLogicForm CustomizableLogicForm
        {
            get
            {
                // When the canvas does not sit on an editor form (for example on a page that is
                // not shown), the form is looked up through the tree view of the page's tree node.
                CustomizableLogicForm form = this.FindForm() as CustomizableLogicForm;
                if (form != null)
                {
                    return form;
                }
                CustomizableLogicTreeNode node = CustomizableLogicTreeNode;
                if (node != null && node.TreeView != null)
                {
                    return node.TreeView.FindForm() as CustomizableLogicForm;
                }
                return null;
            }
        }

        public new Form ParentForm
        {
            get { return CustomizableLogicForm; }
        }

        /// <summary>Display scale in percent.</summary>
        public int DisplayScale
        {
            get { return m_nDisplayScale; }
        }

        public bool Editable
        {
            // A page inside a locked ancestor is read-only whatever the flag says.
            get { return m_bEditable && (m_tabPage == null || !m_tabPage.IsAncestorLocked); }
            set { m_bEditable = value; }
        }

        /// <summary>Grid interval at 100%.</summary>
        public int GridLineInterval100
        {
            get { return m_nGridLineInterval100; }
        }

        public bool GridLineVisible
        {
            get { return m_canvas.GridLine.Visible; }
        }

        public List<CustomizableLogicLine> LineList
        {
            get { return m_lineList; }
        }

        public bool CanUndo { get { return m_undoList.Count > 0; } }

        public bool CanRedo { get { return m_redoList.Count > 0; } }

        public bool CanPaste { get { return !string.IsNullOrEmpty(s_clipboardXml) && Editable; } }
        #endregion

        #region Symbols
        /// <summary>A point of the visible area as a point of the whole (unscrolled) canvas.</summary>
        public Point ToLogicalPoint(Point clientPoint)
        {
            // AutoScrollPosition is negative once scrolled: scrolled 100 down it is (0, -100), so
            // client point (10, 20) becomes logical (10, 120).
            Point scroll = this.AutoScrollPosition;
            return new Point(clientPoint.X - scroll.X, clientPoint.Y - scroll.Y);
        }

        /// <summary>A point of the whole (unscrolled) canvas as a point of the visible area.</summary>
        public Point ToClientPoint(Point logicalPoint)
        {
            Point scroll = this.AutoScrollPosition;
            return new Point(logicalPoint.X + scroll.X, logicalPoint.Y + scroll.Y);
        }

        /// <summary>The symbols of the canvas of type T (undo-deleted ones left out).</summary>
        public List<T> GetControlList<T>() where T : Control
        {
            // Only direct children are checked, and symbols flagged IsPossibleUndoDeleted are left
            // out.
            List<T> list = new List<T>();
            foreach (Control control in this.Controls)
            {
                T item = control as T;
                if (item == null)
                {
                    continue;
                }
                CustomizableLogicSymbolControl symbol = control as CustomizableLogicSymbolControl;
                if (symbol != null && symbol.IsPossibleUndoDeleted)
                {
                    continue;
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>A symbol with its location.</summary>
        public class SymbolLocation
        {
            public SymbolLocation(CustomizableLogicSymbolControl symbol)
            {
                SymbolControl = symbol;
                CustomizableLogicCanvasControl canvas = symbol.CanvasControl;
                // The logical point is stored, so the ordering does not depend on the scroll
                // position.
                Location = (canvas != null) ? canvas.ToLogicalPoint(symbol.Location) : symbol.Location;
            }
            public CustomizableLogicSymbolControl SymbolControl { get; private set; }
            public Point Location { get; private set; }
        }

        /// <summary>The symbols of type T ordered top to bottom, then left to right.</summary>
        public List<SymbolLocation> GetSymbolListLocationOrder<T>(bool bIncludeUndoDeleted) where T : CustomizableLogicSymbolControl
        {
            List<SymbolLocation> list = new List<SymbolLocation>();
            foreach (Control control in this.Controls)
            {
                T symbol = control as T;
                if (symbol == null)
                {
                    continue;
                }
                if (!bIncludeUndoDeleted && symbol.IsPossibleUndoDeleted)
                {
                    continue;
                }
                list.Add(new SymbolLocation(symbol));
            }
            // Sorts by Y, then X: (50, 10) comes before (10, 20), and (10, 10) before (50, 10).
            // Symbols at the same point may come out in either order.
            list.Sort(delegate (SymbolLocation a, SymbolLocation b)
            {
                int c = a.Location.Y.CompareTo(b.Location.Y);
                return (c != 0) ? c : a.Location.X.CompareTo(b.Location.X);
            });
            return list;
        }

        /// <summary>The symbol with the id, or null.</summary>
        public CustomizableLogicSymbolControl FindSymbol(long lSymbolId)
        {
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                if (symbol.SymbolId == lSymbolId)
                {
                    return symbol;
                }
            }
            return null;
        }

        /// <summary>Places a new symbol (location at the current scale, snapped to the grid).</summary>
        public void AddSymbol(CustomizableLogicSymbolControl symbol, Point location)
        {
            if (symbol == null)
            {
                return;
            }
            // The undo snapshot is taken before the symbol is added, so undo removes it.
            RecordUndo();
            AddSymbolCore(symbol, SnapToGrid(location), true);
            SetSelected(symbol);
            SetModify();
        }

        private void AddSymbolCore(CustomizableLogicSymbolControl symbol, Point viewLocation, bool bInitialize)
        {
            // The scale is set and the menu attached before the control is added. Location is set
            // after Initialize, and UpdateScale100 runs after that so it sees the final position.
            // The symbol then joins the drag group so group moves carry it.
            symbol.DisplayScale = m_nDisplayScale;
            symbol.ContextMenuStrip = m_symbolMenu;
            this.Controls.Add(symbol);
            if (bInitialize)
            {
                symbol.Initialize();
            }
            symbol.Location = viewLocation;
            symbol.UpdateScale100();
            m_draggableGroup.Add(symbol.Draggable);
            symbol.BringToFrontWithLine();
        }

        private Point SnapToGrid(Point viewLocation)
        {
            // Snapping works on logical points. With a view interval of 20, (33, 47) becomes (40,
            // 40), since 1.65 rounds to 2 and 2.35 to 2. Math.Round sends halves to even, so 30
            // goes to 40 but 10 goes to 0. Results below 0 become 0, and the point is turned back
            // into client coordinates.
            Point logical = ToLogicalPoint(viewLocation);
            int interval = Math.Max(1, CustomizableLogicFunc.Convert_ViewPoint(new Point(m_nGridLineInterval100, 0), m_nDisplayScale).X);
            int x = Math.Max(0, (int)Math.Round(logical.X / (double)interval) * interval);
            int y = Math.Max(0, (int)Math.Round(logical.Y / (double)interval) * interval);
            return ToClientPoint(new Point(x, y));
        }

        /// <summary>Removes a symbol and its lines.</summary>
        public void RemoveSymbol(CustomizableLogicSymbolControl symbol)
        {
            if (symbol == null)
            {
                return;
            }
            // Lines are disconnected before the symbol leaves the drag group and the Controls
            // collection and is disposed.
            symbol.DisconnectAll();
            m_draggableGroup.Remove(symbol.Draggable);
            this.Controls.Remove(symbol);
            symbol.Dispose();
        }
        #endregion

        #region Selection
        public List<CustomizableLogicSymbolControl> GetSelectedSymbolList()
        {
            List<CustomizableLogicSymbolControl> list = new List<CustomizableLogicSymbolControl>();
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                if (symbol.Selected)
                {
                    list.Add(symbol);
                }
            }
            return list;
        }

        public List<CustomizableLogicLine> GetSelectedLineList()
        {
            return m_lineList.Where(l => l.Selected).ToList();
        }

        /// <summary>Selects the control (symbol or line part) or clears its selection.</summary>
        public void SetSelected(Control control, bool bSelected)
        {
            // A control that is not selectable is only repainted.
            ISelectableContol selectable = control as ISelectableContol;
            if (selectable != null)
            {
                selectable.Selected = bSelected;
            }
            control.Invalidate();
        }

        /// <summary>Selects only this control.</summary>
        public void SetSelected(Control control)
        {
            // With null this only clears the selection.
            ClearSelection();
            if (control != null)
            {
                SetSelected(control, true);
            }
        }

        public void ClearSelection()
        {
            // Every selectable child is cleared, including symbols flagged as undo-deleted, and so
            // is every line.
            foreach (Control control in this.Controls)
            {
                ISelectableContol selectable = control as ISelectableContol;
                if (selectable != null && selectable.Selected)
                {
                    selectable.Selected = false;
                }
            }
            foreach (CustomizableLogicLine line in m_lineList)
            {
                if (line.Selected)
                {
                    line.Selected = false;
                }
            }
        }

        public void SelectAll()
        {
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                symbol.Selected = true;
            }
            foreach (CustomizableLogicLine line in m_lineList)
            {
                line.Selected = true;
            }
        }

        /// <summary>Scrolls the control into view.</summary>
        public void ScrollControlIntoViewSafe(Control control)
        {
            // An ArgumentException from ScrollControlIntoView is swallowed and the view stays
            // where it is.
            try
            {
                this.ScrollControlIntoView(control);
            }
            catch (ArgumentException)
            {
            }
        }

        private void Canvas_SelectRange(object sender, ControlDesigner.CanvasControl.SelectRangeEventArgs e)
        {
            // A range smaller than 2 pixels both ways is a click on empty canvas: without Ctrl it
            // clears the selection, with Ctrl the selection stays as it is.
            if (e.Range.Width < 2 && e.Range.Height < 2)
            {
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                {
                    ClearSelection();
                }
                return;
            }
            // With Ctrl held, the symbols and lines in the range are added to the current
            // selection.
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                ClearSelection();
            }
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                if (e.Range.IntersectsWith(symbol.Bounds))
                {
                    symbol.Selected = true;
                }
            }
            foreach (CustomizableLogicLine line in m_lineList)
            {
                // A line is selected as soon as one of its segments meets the range.
                foreach (CustomizableLogicStraightLine segment in line.Segments)
                {
                    if (e.Range.IntersectsWith(segment.Bounds)) { line.Selected = true; break; }
                }
            }
        }
        #endregion

        #region Mouse from symbols and lines
        /// <summary>A mouse press on a symbol: wiring from a connector, selection, or the menu.</summary>
        public void OnSymbolMouseDown(CustomizableLogicSymbolControl symbol, MouseEventArgs e)
        {
            this.Focus();
            // The mouse point is local to the symbol, so the symbol's position is added: a symbol
            // at (100, 40) pressed at (5, 7) gives (105, 47).
            Point canvasPoint = new Point(symbol.Left + e.X, symbol.Top + e.Y);
            if (e.Button == MouseButtons.Left && Editable)
            {
                CustomizableLogicConnectInfo outInfo = HitConnector(symbol.OutList, canvasPoint);
                // Only an output connector that is not yet connected starts a wire. Locking the
                // drag keeps the symbol still, and the move handler goes on the symbol because the
                // pressed control keeps the mouse. The early return skips both selection and the
                // undo snapshot.
                if (outInfo != null && !outInfo.IsConnected)
                {
                    m_wiringFrom = outInfo;
                    m_wiringEnd = canvasPoint;
                    symbol.Draggable.Locked = true;
                    symbol.MouseMove += WiringSymbol_MouseMove;
                    return;
                }
            }

            // Ctrl toggles the symbol. A press on a symbol that is already selected keeps the
            // whole selection, so a group drag moves every selected symbol.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                symbol.Selected = !symbol.Selected;
            }
            else if (!symbol.Selected)
            {
                SetSelected(symbol);
            }

            if (e.Button == MouseButtons.Left && Editable)
            {
                // The snapshot is taken before a possible drag; a press that moves nothing records
                // the same layout again, and RecordUndo drops the repeat.
                RecordUndo();
            }

        }

        /// <summary>A mouse release on a symbol: ends wiring.</summary>
        public void OnSymbolMouseUp(CustomizableLogicSymbolControl symbol, MouseEventArgs e)
        {
            if (m_wiringFrom == null)
            {
                return;
            }
            // The handler is detached and the drag unlocked first, and m_wiringFrom is cleared
            // before the search. Invalidate then removes the dashed preview whether or not a
            // target is found.
            symbol.MouseMove -= WiringSymbol_MouseMove;
            symbol.Draggable.Locked = false;
            CustomizableLogicConnectInfo fromInfo = m_wiringFrom;
            m_wiringFrom = null;
            Point canvasPoint = new Point(symbol.Left + e.X, symbol.Top + e.Y);
            // The source symbol is passed so that releasing inside it does not pick one of its own
            // inputs by its bounds alone.
            CustomizableLogicConnectInfo toInfo = FindInputConnector(canvasPoint, fromInfo.ParentSymbol);
            Invalidate();
            if (toInfo != null)
            {
                // An undo snapshot is recorded only when there is a target input, before the line
                // is made.
                RecordUndo();
                if (Connect(fromInfo, toInfo) != null)
                {
                    SetModify();
                }
            }
        }

        private void WiringSymbol_MouseMove(object sender, MouseEventArgs e)
        {
            CustomizableLogicSymbolControl symbol = sender as CustomizableLogicSymbolControl;
            if (symbol == null || m_wiringFrom == null)
            {
                return;
            }
            m_wiringEnd = new Point(symbol.Left + e.X, symbol.Top + e.Y);
            Invalidate();
        }

        /// <summary>A mouse press on a line: selects it.</summary>
        public void OnLineMouseDown(CustomizableLogicLine line, MouseEventArgs e)
        {
            this.Focus();
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                line.Selected = !line.Selected;
            }
            else
            {
                ClearSelection();
                line.Selected = true;
            }
        }

        private static CustomizableLogicConnectInfo HitConnector(IEnumerable<CustomizableLogicConnectInfo> list, Point canvasPoint)
        {
            foreach (CustomizableLogicConnectInfo info in list)
            {
                Point p = info.Location;
                // A hit is a square of 8 pixels each way around the connector; the first connector
                // in list order that is close enough wins.
                if (Math.Abs(p.X - canvasPoint.X) <= CONNECTOR_HIT_DISTANCE && Math.Abs(p.Y - canvasPoint.Y) <= CONNECTOR_HIT_DISTANCE)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>The free input connector at a point (of another symbol than the source).</summary>
        private CustomizableLogicConnectInfo FindInputConnector(Point canvasPoint, CustomizableLogicSymbolControl exclude)
        {
            CustomizableLogicConnectInfo best = null;
            int bestDistance = int.MaxValue;
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                foreach (CustomizableLogicConnectInfo info in symbol.InList)
                {
                    if (info.IsConnected)
                    {
                        continue;
                    }
                    Point p = info.Location;
                    // Manhattan distance: a connector 3 across and 4 down from the pointer has
                    // distance 7, inside the limit of 16. The nearest free input of any symbol
                    // wins.
                    int d = Math.Abs(p.X - canvasPoint.X) + Math.Abs(p.Y - canvasPoint.Y);
                    if (d <= CONNECTOR_HIT_DISTANCE * 2 && d < bestDistance)
                    {
                        best = info;
                        bestDistance = d;
                    }
                }
                // If no input has been found near the pointer so far and it lies inside another
                // symbol, that symbol's first free input is taken. Its distance is set just below
                // int.MaxValue so a close connector on a later symbol still replaces it.
                if (best == null && symbol != exclude && symbol.Bounds.Contains(canvasPoint))
                {
                    foreach (CustomizableLogicConnectInfo info in symbol.InList)
                    {
                        if (!info.IsConnected) { best = info; bestDistance = int.MaxValue - 1; break; }
                    }
                }
            }
            return best;
        }

        /// <summary>Draws a line from an output connector to an input connector.</summary>
        public CustomizableLogicLine Connect(CustomizableLogicConnectInfo fromInfo, CustomizableLogicConnectInfo toInfo)
        {
            if (fromInfo == null || toInfo == null)
            {
                return null;
            }
            // Only an Out to In pair makes a line, and the line is kept only when its own Connect
            // succeeds.
            if (fromInfo.Type != CustomizableLogicConnectInfo.Types.Out || toInfo.Type != CustomizableLogicConnectInfo.Types.In)
            {
                return null;
            }
            CustomizableLogicLine line = new CustomizableLogicLine(this);
            if (!line.Connect(fromInfo, toInfo))
            {
                return null;
            }
            m_lineList.Add(line);
            return line;
        }

        /// <summary>Called by a line when it has been removed.</summary>
        public void OnLineDeleted(CustomizableLogicLine line)
        {
            m_lineList.Remove(line);
        }

        /// <summary>Called after dragged controls have been moved.</summary>
        public void OnControlsMoved()
        {
            // A copy of the list is looped over, so the loop is not disturbed if a line leaves the
            // list while rerouting.
            foreach (CustomizableLogicLine line in m_lineList.ToArray())
            {
                line.UpdateRoute();
            }
            SetModify();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            base.OnMouseDown(e);
        }

        /// <summary>Fills the menu of the empty canvas: undo, redo, paste and select all.</summary>
        private void CanvasMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is rebuilt on every opening. The paste point is taken when the menu opens,
            // so a paste lands where the menu was opened rather than where the item is clicked.
            m_canvasMenu.Items.Clear();
            Point pastePoint = this.PointToClient(Control.MousePosition);
            ToolStripItem undo = m_canvasMenu.Items.Add(CustomizableLogicResources.Menu_Undo, null, delegate { Undo(); });
            undo.Enabled = CanUndo && Editable;
            ToolStripItem redo = m_canvasMenu.Items.Add(CustomizableLogicResources.Menu_Redo, null, delegate { Redo(); });
            redo.Enabled = CanRedo && Editable;
            m_canvasMenu.Items.Add(new ToolStripSeparator());
            ToolStripItem paste = m_canvasMenu.Items.Add(CustomizableLogicResources.Menu_Paste, null, delegate { Paste(pastePoint); });
            paste.Enabled = CanPaste;
            m_canvasMenu.Items.Add(CustomizableLogicResources.Menu_SelectAll, null, delegate { SelectAll(); });
            e.Cancel = false;
        }

        /// <summary>Fills the menu of the symbol it opens on.</summary>
        private void SymbolMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_symbolMenu.Items.Clear();
            // A menu that opens outside a symbol, or that would be empty, is cancelled.
            CustomizableLogicSymbolControl symbol = m_symbolMenu.SourceControl as CustomizableLogicSymbolControl;
            if (symbol == null)
            {
                e.Cancel = true;
                return;
            }
            FillSymbolContextMenu(m_symbolMenu, symbol);
            e.Cancel = m_symbolMenu.Items.Count == 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // While a wire is being drawn, a dashed line runs from the source connector to the
            // mouse.
            if (m_wiringFrom != null)
            {
                using (Pen pen = new Pen(SelectionColor))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    e.Graphics.DrawLine(pen, m_wiringFrom.Location, m_wiringEnd);
                }
            }
        }
        #endregion

        #region Context menu
        private void FillSymbolContextMenu(ContextMenuStrip menu, CustomizableLogicSymbolControl symbol)
        {
            // Items depend on what the symbol supports. Monitor and trace need the editor form,
            // and their check marks show the current state. A separator is added only when other
            // items come before the edit items, and the edit items appear only when the page is
            // editable; they act on the whole selection.
            if (symbol.IsSupportProperty)
            {
                menu.Items.Add(CustomizableLogicResources.Menu_Properties, null, delegate { symbol.ShowPropertyDialog(); });
            }
            CustomizableLogicMonitorControl monitorControl = symbol as CustomizableLogicMonitorControl;
            CustomizableLogicForm form = CustomizableLogicForm;
            if (monitorControl != null && form != null)
            {
                if (symbol.IsSupportMonitorSelect)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(CustomizableLogicResources.Menu_Monitor, null, delegate { form.SwitchMonitorTarget(monitorControl); });
                    item.Checked = monitorControl.Monitor;
                    menu.Items.Add(item);
                }
                if (symbol.IsSupportTraceSelect)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(CustomizableLogicResources.Menu_Trace, null, delegate { form.SwitchTraceTarget(monitorControl); });
                    item.Checked = monitorControl.Trace;
                    menu.Items.Add(item);
                }
            }
            if (symbol.IsSupportLinkFrom)
            {
                menu.Items.Add(CustomizableLogicResources.Menu_JumpLinkFrom, null, delegate { symbol.JumpLinkFrom(); });
            }
            if (symbol.IsSupportLinkTo)
            {
                menu.Items.Add(CustomizableLogicResources.Menu_JumpLinkTo, null, delegate { symbol.JumpLinkTo(); });
            }
            if (Editable)
            {
                if (menu.Items.Count > 0)
                {
                    menu.Items.Add(new ToolStripSeparator());
                }
                menu.Items.Add(CustomizableLogicResources.Menu_Cut, null, delegate { Cut(); });
                menu.Items.Add(CustomizableLogicResources.Menu_Copy, null, delegate { Copy(); });
                menu.Items.Add(CustomizableLogicResources.Menu_Delete, null, delegate { DeleteSelected(); });
            }
        }
        #endregion

        #region Edit operations
        /// <summary>Deletes the selected symbols and lines.</summary>
        public void DeleteSelected()
        {
            if (!Editable)
            {
                return;
            }
            List<CustomizableLogicSymbolControl> symbols = GetSelectedSymbolList();
            List<CustomizableLogicLine> lines = GetSelectedLineList();
            if (symbols.Count == 0 && lines.Count == 0)
            {
                return;
            }
            // The snapshot comes before anything is removed, and selected lines go before symbols;
            // RemoveSymbol then disconnects any lines left on each symbol.
            RecordUndo();
            foreach (CustomizableLogicLine line in lines)
            {
                line.Delete();
            }
            foreach (CustomizableLogicSymbolControl symbol in symbols)
            {
                CustomizableLogicMonitorControl monitorControl = symbol as CustomizableLogicMonitorControl;
                CustomizableLogicForm form = CustomizableLogicForm;
                // Monitor and trace targets are released before the symbol is disposed.
                if (monitorControl != null && form != null)
                {
                    if (monitorControl.Monitor)
                    {
                        form.ReleaseMonitorTarget(monitorControl);
                    }
                    if (monitorControl.Trace)
                    {
                        form.ReleaseTraceTarget(monitorControl);
                    }
                }
                RemoveSymbol(symbol);
            }
            SetModify();
        }

        /// <summary>Takes the symbols of the canvas off the monitor and trace lists of the editor.</summary>
        private void ReleaseMonitorTargets()
        {
            // Used before a restore disposes every symbol, so no disposed symbol stays a monitor
            // or trace target.
            CustomizableLogicForm form = CustomizableLogicForm;
            if (form == null)
            {
                return;
            }
            foreach (CustomizableLogicMonitorControl monitorControl in GetControlList<CustomizableLogicMonitorControl>())
            {
                if (monitorControl.Monitor)
                {
                    form.ReleaseMonitorTarget(monitorControl);
                }
                if (monitorControl.Trace)
                {
                    form.ReleaseTraceTarget(monitorControl);
                }
            }
        }

        /// <summary>Empties the copy buffer.</summary>
        public void ClipClear()
        {
            s_clipboardXml = null;
        }

        /// <summary>Copies the selected symbols (and the lines between them).</summary>
        public void Copy()
        {
            List<CustomizableLogicSymbolControl> symbols = GetSelectedSymbolList();
            if (symbols.Count == 0)
            {
                return;
            }
            HashSet<CustomizableLogicSymbolControl> set = new HashSet<CustomizableLogicSymbolControl>(symbols);
            // Only lines with both ends among the selected symbols are copied: with A and B
            // selected, a line from A to C is left out.
            List<CustomizableLogicLine> lines = m_lineList.Where(l => l.From != null && l.To != null && set.Contains(l.From.ParentSymbol) && set.Contains(l.To.ParentSymbol)).ToList();
            s_clipboardXml = WriteLayoutString(symbols, lines);
        }

        public void Cut()
        {
            if (!Editable)
            {
                return;
            }
            // Copy runs first, because DeleteSelected removes the selection it reads.
            Copy();
            DeleteSelected();
        }

        /// <summary>Pastes the copied symbols with their top left at a point (or offset from the originals).</summary>
        public void Paste(Point? topLeft = null)
        {
            if (!CanPaste)
            {
                return;
            }
            RecordUndo();
            ClearSelection();
            // Pasted symbols get new ids so they do not clash with the originals; lines between
            // them are rebuilt from the ids stored in the buffer.
            List<CustomizableLogicSymbolControl> pasted = ReadLayoutString(s_clipboardXml, true);
            if (pasted.Count == 0)
            {
                return;
            }
            int minX = pasted.Min(s => s.Left);
            int minY = pasted.Min(s => s.Top);
            // Without a point, the copy is shifted two 100% grid intervals right and down: with a
            // top left of (40, 60) and an interval of 10, the target is (60, 80), so dx and dy are
            // both 20.
            Point target = topLeft ?? new Point(minX + 2 * m_nGridLineInterval100, minY + 2 * m_nGridLineInterval100);
            int dx = target.X - minX;
            int dy = target.Y - minY;
            foreach (CustomizableLogicSymbolControl symbol in pasted)
            {
                symbol.Location = new Point(symbol.Left + dx, symbol.Top + dy);
                symbol.UpdateScale100();
                symbol.Selected = true;
            }
            OnControlsMoved();
            // Rebuilt lines start at pasted symbols, so selecting them together with the symbols
            // lets the paste move as one group.
            foreach (CustomizableLogicLine line in m_lineList.Where(l => l.From != null && pasted.Contains(l.From.ParentSymbol)))
            {
                line.Selected = true;
            }
            SetModify();
        }

        /// <summary>Moves the selected symbols by a step (view pixels).</summary>
        public void MoveSelected(int nMoveX, int nMoveY)
        {
            List<CustomizableLogicSymbolControl> symbols = GetSelectedSymbolList();
            if (symbols.Count == 0 || !Editable)
            {
                return;
            }
            RecordUndo();
            foreach (CustomizableLogicSymbolControl symbol in symbols)
            {
                int x = nMoveX;
                int y = nMoveY;
                // Each symbol is clamped on its own, so none goes below 0: Left 5 moved by -20
                // moves by -5 only, which can change the group's shape at the edge.
                if (symbol.Left + x < 0)
                {
                    x = -symbol.Left;
                }
                if (symbol.Top + y < 0)
                {
                    y = -symbol.Top;
                }
                symbol.Draggable.Move(Rectangle.Empty, ref x, ref y, false);
            }
            OnControlsMoved();
        }
        #endregion

        #region Undo
        /// <summary>Keeps the current layout for undo.</summary>
        public void RecordUndo()
        {
            // Nothing is recorded while a snapshot is being restored.
            if (m_bRestoring)
            {
                return;
            }
            string strLayout = WriteLayoutString(null, null);
            // A click that changes nothing keeps the undo list as it is.
            if (m_undoList.Count > 0 && m_undoList[m_undoList.Count - 1] == strLayout)
            {
                return;
            }
            m_undoList.Add(strLayout);
            int max = Math.Max(1, CustomizableLogicIni.LAYOUT.RedoUndoCount);
            while (m_undoList.Count > max)
            {
                m_undoList.RemoveAt(0);
            }
            m_redoList.Clear();
        }

        public void Undo()
        {
            if (!CanUndo || !Editable)
            {
                return;
            }
            string current = WriteLayoutString(null, null);
            // States recorded by clicks that changed nothing are dropped.
            while (m_undoList.Count > 0 && m_undoList[m_undoList.Count - 1] == current)
            {
                m_undoList.RemoveAt(m_undoList.Count - 1);
            }
            if (m_undoList.Count == 0)
            {
                return;
            }
            string previous = m_undoList[m_undoList.Count - 1];
            m_undoList.RemoveAt(m_undoList.Count - 1);
            // The current layout goes onto the redo list before the older one is restored.
            m_redoList.Add(current);
            RestoreLayout(previous);
        }

        public void Redo()
        {
            if (!CanRedo || !Editable)
            {
                return;
            }
            string current = WriteLayoutString(null, null);
            string next = m_redoList[m_redoList.Count - 1];
            m_redoList.RemoveAt(m_redoList.Count - 1);
            // The current layout goes back onto the undo list before the redo state is restored.
            m_undoList.Add(current);
            RestoreLayout(next);
        }

        private void RestoreLayout(string strLayout)
        {
            m_bRestoring = true;
            try
            {
                // Monitor and trace targets are released before the symbols are disposed. The
                // snapshot is then read with its saved ids, so lines and references by id still
                // match.
                ReleaseMonitorTargets();
                ClearLayout();
                ReadLayoutString(strLayout, false);
                CustomizableLogicTreeNode node = CustomizableLogicTreeNode;
                if (node != null && node.CustomizableLogicTreeView != null)
                {
                    // Link inputs find their link outputs again.
                    node.CustomizableLogicTreeView.ResumeProgramLinkOutSymbolReference();
                }
                foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
                {
                    symbol.OnAfterLayout();
                }
                SetModify();
            }
            finally
            {
                // The flag is reset even if reading throws, so later edits record undo again.
                m_bRestoring = false;
            }
        }
        #endregion

        #region Keys
        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Delete: DeleteSelected(); return true;
                case Keys.Control | Keys.C: Copy(); return true;
                case Keys.Control | Keys.X: Cut(); return true;
                case Keys.Control | Keys.V: Paste(); return true;
                case Keys.Control | Keys.Z: Undo(); return true;
                case Keys.Control | Keys.Y: Redo(); return true;
                case Keys.Control | Keys.A: SelectAll(); return true;
                // Arrow keys move the selection by one grid step in view pixels. Each listed key
                // returns true, so it is not handled any further.
                case Keys.Left: MoveSelected(-GridStep, 0); return true;
                case Keys.Right: MoveSelected(GridStep, 0); return true;
                case Keys.Up: MoveSelected(0, -GridStep); return true;
                case Keys.Down: MoveSelected(0, GridStep); return true;
                case Keys.Escape: ClearSelection(); return true;
            }
            return false;
        }

        public void SendKeyEvent(KeyEventArgs e)
        {
        }

        private int GridStep
        {
            // The 100% interval passed through Convert_ViewPoint with the current scale, kept at 1
            // or more.
            get { return Math.Max(1, CustomizableLogicFunc.Convert_ViewPoint(new Point(m_nGridLineInterval100, 0), m_nDisplayScale).X); }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Shortcuts act only while the focus is on the canvas or one of its symbols.
            if (this.ContainsFocus && SendCmdKey(ref msg, keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Grid, scale, state
        /// <summary>Shows or hides the grid with the interval at 100%.</summary>
        public void ShowGridLine(bool bVisible, int nInterval100)
        {
            // An interval of 0 or less keeps the previous one; the drawn interval is at least 2
            // pixels.
            if (nInterval100 > 0)
            {
                m_nGridLineInterval100 = nInterval100;
            }
            m_canvas.GridLine.Visible = bVisible;
            m_canvas.GridLine.Interval = Math.Max(2, CustomizableLogicFunc.Convert_ViewPoint(new Point(m_nGridLineInterval100, 0), m_nDisplayScale).X);
            Invalidate();
        }

        /// <summary>Sets the display scale (percent) of the canvas and its symbols.</summary>
        public void SetScale(int nScale)
        {
            // The request is held within the configured minimum and maximum: if the limits were 25
            // and 400, a request of 500 becomes 400. A result of 0 or less falls back to 100, and
            // the same scale returns at once.
            nScale = Math.Max(CustomizableLogicIni.LAYOUT.ScaleMin, Math.Min(CustomizableLogicIni.LAYOUT.ScaleMax, nScale));
            if (nScale <= 0)
            {
                nScale = 100;
            }
            if (nScale == m_nDisplayScale)
            {
                return;
            }
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                // UpdateScale100 runs at the old scale, before it changes. The scroll is then
                // reset so client and logical points match while symbols are rescaled; lines are
                // rerouted and the grid rescaled after that.
                symbol.UpdateScale100();
            }
            this.AutoScrollPosition = Point.Empty;
            m_nDisplayScale = nScale;
            this.SuspendLayout();
            UpdateCanvasSize();
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                symbol.SetScale(nScale);
                symbol.Draggable.ApplyScale(nScale);
            }
            foreach (CustomizableLogicLine line in m_lineList.ToArray())
            {
                line.UpdateRoute();
            }
            ShowGridLine(m_canvas.GridLine.Visible, m_nGridLineInterval100);
            this.ResumeLayout();
            Invalidate();
        }

        private void UpdateCanvasSize()
        {
            Size size = CustomizableLogicFunc.Convert_ViewPoint(CustomizableLogicIni.LAYOUT.GetCanvasSize(), m_nDisplayScale);
            if (size.Width <= 0 || size.Height <= 0)
            {
                // A computed size that is not positive falls back to 2000 by 2000.
                size = new Size(2000, 2000);
            }
            this.AutoScrollMinSize = size;
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            // The whole surface is repainted after scrolling so the grid and the wiring preview
            // are redrawn at the new offset.
            Invalidate();
        }

        /// <summary>Marks the page as changed (unsaved, unassigned).</summary>
        public void SetModify()
        {
            if (m_tabPage != null)
            {
                // Any change clears both the saved and the assigned flags of the page.
                m_tabPage.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved | CustomizableLogicDef.LayoutFlags.Assigned, false);
            }
            // the next search looks at the drawing as it is now
            if (CustomizableLogicForm != null)
            {
                CustomizableLogicForm.ClearSearchSymbolCollection();
            }
        }
        #endregion

        #region Drag and drop from the tool box
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            // The copy effect is offered only on an editable page and only for a tool box item.
            drgevent.Effect = (Editable && GetDraggedItem(drgevent) != null) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            drgevent.Effect = (Editable && GetDraggedItem(drgevent) != null) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            CustomizableLogicToolBoxItem item = GetDraggedItem(drgevent);
            if (item == null || !Editable)
            {
                return;
            }
            // Drop coordinates are screen coordinates and are turned into client ones.
            Point location = this.PointToClient(new Point(drgevent.X, drgevent.Y));
            DropToolBoxItem(item, location);
        }

        /// <summary>Creates the symbol of a tool box item at a canvas point.</summary>
        public CustomizableLogicSymbolControl DropToolBoxItem(CustomizableLogicToolBoxItem item, Point location)
        {
            CustomizableLogicSymbolControl symbol = item.CreateSymbol(this);
            if (symbol == null)
            {
                return null;
            }
            // AddSymbol calls RecordUndo again, but that second call sees the same layout and is
            // dropped.
            RecordUndo();                       // undo takes the placement back
            AddSymbol(symbol, location);
            symbol.OnAfterLayout();
            return symbol;
        }

        private static CustomizableLogicToolBoxItem GetDraggedItem(DragEventArgs e)
        {
            if (e.Data == null)
            {
                return null;
            }
            // Every data format is tried; the first object that is a tool box item is used.
            foreach (string format in e.Data.GetFormats())
            {
                CustomizableLogicToolBoxItem item = e.Data.GetData(format) as CustomizableLogicToolBoxItem;
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion

        #region Layout XML
        /// <summary>Writes the symbols and lines (the children of the Layout element).</summary>
        public void WriteLayoutXml(XmlWriter xmlWriter)
        {
            WriteLayoutXml(xmlWriter, GetControlList<CustomizableLogicSymbolControl>(), m_lineList);
        }

        private void WriteLayoutXml(XmlWriter xmlWriter, List<CustomizableLogicSymbolControl> symbols, List<CustomizableLogicLine> lines)
        {
            // Scale comes first, then symbols, then lines. Undo-deleted symbols and deleted lines
            // are not written.
            xmlWriter.WriteElementString(XML_TAG_SCALE, m_nDisplayScale.ToString());
            xmlWriter.WriteStartElement(XML_TAG_SYMBOLS);
            foreach (CustomizableLogicSymbolControl symbol in symbols)
            {
                if (symbol.IsPossibleUndoDeleted)
                {
                    continue;
                }
                symbol.WriteXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement(XML_TAG_LINES);
            foreach (CustomizableLogicLine line in lines)
            {
                if (!line.IsDeleted)
                {
                    line.WriteXml(xmlWriter);
                }
            }
            xmlWriter.WriteEndElement();
        }

        private string WriteLayoutString(List<CustomizableLogicSymbolControl> symbols, List<CustomizableLogicLine> lines)
        {
            // With null arguments the whole canvas is written. The result is a Layout element with
            // no XML declaration, used for undo snapshots and the copy buffer.
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter xmlWriter = XmlWriter.Create(sb, settings))
            {
                xmlWriter.WriteStartElement(CustomizableLogicXmlNode.XML_TAG_LAYOUT);
                WriteLayoutXml(xmlWriter, symbols ?? GetControlList<CustomizableLogicSymbolControl>(), lines ?? m_lineList);
                xmlWriter.WriteEndElement();
            }
            return sb.ToString();
        }

        private List<CustomizableLogicSymbolControl> ReadLayoutString(string strLayout, bool bNewIds)
        {
            if (string.IsNullOrEmpty(strLayout))
            {
                // An empty or null string adds nothing and returns an empty list.
                return new List<CustomizableLogicSymbolControl>();
            }
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(strLayout)))
            {
                xmlReader.MoveToContent();
                return ReadLayoutXml(xmlReader, bNewIds);
            }
        }

        /// <summary>Reads the children of the Layout element the reader stands on.</summary>
        public void ReadLayoutXml(XmlReader xmlReader)
        {
            // Saved ids are kept. OnAfterLayout then runs on every symbol of the canvas, not only
            // the ones just read.
            ReadLayoutXml(xmlReader, false);
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                symbol.OnAfterLayout();
            }
        }

        private List<CustomizableLogicSymbolControl> ReadLayoutXml(XmlReader xmlReader, bool bNewIds)
        {
            // Symbols and line records are collected first, and lines are connected only after the
            // whole element is read, so every line end can be found whatever order the elements
            // come in.
            List<CustomizableLogicSymbolControl> symbols = new List<CustomizableLogicSymbolControl>();
            List<CustomizableLogicLine.LineXmlInfo> lines = new List<CustomizableLogicLine.LineXmlInfo>();
            Dictionary<long, CustomizableLogicSymbolControl> idMap = new Dictionary<long, CustomizableLogicSymbolControl>();
            int nScale = m_nDisplayScale;

            this.SuspendLayout();
            try
            {
                XmlLoopReader.ReadXmlElement(xmlReader, delegate (XmlReader reader)
                {
                    switch (reader.Name)
                    {
                        case XML_TAG_SCALE:
                            nScale = ConversionFunc.toInt(reader.ReadElementString(), 100);
                            break;
                        case XML_TAG_SYMBOLS:
                            XmlLoopReader.ReadXmlElement(reader, delegate (XmlReader symbolReader)
                            {
                                if (symbolReader.Name != CustomizableLogicSymbolControl.XML_TAG_SYMBOL)
                                {
                                    symbolReader.Skip();
                                    return;
                                }
                                // An unknown symbol type makes no control, and the element is
                                // skipped.
                                CustomizableLogicSymbolControl symbol = CreateSymbol(symbolReader.GetAttribute(CustomizableLogicSymbolControl.XML_ATTRIBUTE_TYPE));
                                if (symbol == null)
                                {
                                    symbolReader.Skip();
                                    return;
                                }
                                // The scale is set before ReadXml reads the symbol.
                                symbol.DisplayScale = m_nDisplayScale;
                                symbol.ReadXml(symbolReader);
                                long lOldId = symbol.SymbolId;
                                if (bNewIds)
                                {
                                    symbol.SymbolId = CustomizableLogicIdManager.NewId();
                                }
                                // The stored location is logical and is turned into the current
                                // client point.
                                Point location = ToClientPoint(symbol.Location);
                                try
                                {
                                    AddSymbolCore(symbol, location, true);
                                }
                                catch (Exception ex)
                                {
                                    // A symbol whose definition is missing (another catalogue or
                                    // model) is left out; the rest of the page is still read.
                                    m_draggableGroup.Remove(symbol.Draggable);
                                    this.Controls.Remove(symbol);
                                    symbol.Dispose();
                                    CustomizableLogicForm form = CustomizableLogicForm;
                                    if (form != null)
                                    {
                                        form.LogWriterError(string.Format("{0}: {1}", symbol.SymbolInnerType, ex.Message));
                                    }
                                    return;
                                }
                                symbols.Add(symbol);
                                // The map is keyed by the id from the XML, even when a new id was
                                // given, so lines saved with the old ids find the new symbols. A
                                // repeated id keeps the last symbol read.
                                idMap[lOldId] = symbol;
                            });
                            break;
                        case XML_TAG_LINES:
                            XmlLoopReader.ReadXmlElement(reader, delegate (XmlReader lineReader)
                            {
                                if (lineReader.Name == CustomizableLogicLine.XML_TAG_LINE)
                                {
                                    lines.Add(CustomizableLogicLine.ReadXml(lineReader));
                                }
                                else
                                {
                                    lineReader.Skip();
                                }
                            });
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                });

                foreach (CustomizableLogicLine.LineXmlInfo info in lines)
                {
                    CustomizableLogicSymbolControl from;
                    CustomizableLogicSymbolControl to;
                    // Lines whose end symbol was not read in this pass are dropped.
                    if (!idMap.TryGetValue(info.FromSymbolId, out from) || !idMap.TryGetValue(info.ToSymbolId, out to))
                    {
                        continue;
                    }
                    // Connect returns null for a missing connector or a wrong pair, so such a line
                    // is left out.
                    Connect(from.GetConnectInfo(CustomizableLogicConnectInfo.Types.Out, info.FromIndex), to.GetConnectInfo(CustomizableLogicConnectInfo.Types.In, info.ToIndex));
                }
            }
            finally
            {
                this.ResumeLayout();
            }
            return symbols;
        }

        /// <summary>A new, empty symbol of a layout type.</summary>
        public static CustomizableLogicSymbolControl CreateSymbol(string strInnerType)
        {
            // A null or unknown type returns null.
            switch (strInnerType)
            {
                case CustomizableLogicLogicControl.INNER_TYPE: return new CustomizableLogicLogicControl(null);
                case CustomizableLogicInOutControl.INNER_TYPE: return new CustomizableLogicInOutControl(CustomizableLogicDef.InOutTypes.In);
                case CustomizableLogicBranchControl.INNER_TYPE: return new CustomizableLogicBranchControl(CustomizableLogicDef.BranchTypes.UR);
                case CustomizableLogicCommentControl.INNER_TYPE: return new CustomizableLogicCommentControl();
                case CustomizableLogicFunctionBlockControl.INNER_TYPE: return new CustomizableLogicFunctionBlockControl();
            }
            return null;
        }

        /// <summary>Removes every symbol and line.</summary>
        public void ClearLayout()
        {
            // Lines are deleted first, and the list is then cleared in any case.
            foreach (CustomizableLogicLine line in m_lineList.ToArray())
            {
                line.Delete();
            }
            m_lineList.Clear();
            // Controls is searched directly, so symbols flagged as undo-deleted go too. A copy is
            // looped over because removing changes the collection.
            foreach (CustomizableLogicSymbolControl symbol in this.Controls.OfType<CustomizableLogicSymbolControl>().ToList())
            {
                m_draggableGroup.Remove(symbol.Draggable);
                this.Controls.Remove(symbol);
                symbol.Dispose();
            }
        }

        /// <summary>Gives every symbol a new id (ids stay unique after merging files).</summary>
        public void RenumberLayoutControlId()
        {
            // Undo-deleted symbols keep their ids.
            foreach (CustomizableLogicSymbolControl symbol in GetControlList<CustomizableLogicSymbolControl>())
            {
                symbol.SymbolId = CustomizableLogicIdManager.NewId();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The canvas helper and both menus are owned here and disposed with the canvas.
                m_canvas.SelectRange -= Canvas_SelectRange;
                m_canvas.Dispose();
                m_canvasMenu.Dispose();
                m_symbolMenu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
