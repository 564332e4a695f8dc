/*
 * Shows one page per open program or function block and runs project-wide work over the pages of
 * every program and FB node of the matching tree view, whether shown or hidden. Closing a page
 * only removes it from TabPages; the node keeps the page and its edits, and only Clear disposes
 * pages. The editable and grid-line settings are held in fields so that pages created later by
 * CreateTabPage start with them. Changes that can enable or disable commands raise UIMaskChange.
 * ReadXml stores each node's layout text, reads every layout before opening any page, and then
 * reopens the pages saved as opened unless the project is locked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// The tab control of the editor: one page per open program or function block. Pages belong to
    /// their tree nodes; closing a page only hides it.
    /// </summary>
    public class CustomizableLogicTabControl : TabControl
    {
        /// <summary>
        /// Project XML names: one Tabs element holds a Tab element for each program or FB node,
        /// with its Node (relative path), Opened flag and Layout children.
        /// </summary>
        public const string XML_TAG_TABS = "Tabs";
        public const string XML_TAG_TAB = "Tab";
        private const string XML_TAG_NODE = "Node";
        private const string XML_TAG_OPENED = "Opened";

        public delegate void UIMaskChangeEventHandler(object sender, EventArgs e);

        /// <summary>Raised when a state that enables or disables commands changed.</summary>
        public event UIMaskChangeEventHandler UIMaskChange;

        /// <summary>
        /// Percent scale, 100 by default; DisplayScale returns it when no page is selected, and
        /// IncrementScale updates it from the canvas.
        /// </summary>
        private int m_nDisplayScale = 100;
        /// <summary>
        /// CreateTabPage gives these three values to each new page; SetEditable and ShowGridLine
        /// change them and apply them to every existing page.
        /// </summary>
        private bool m_bEditable = true;
        private bool m_bGridLineVisible = true;
        private int m_nGridLineInterval = CustomizableLogicIni.LAYOUT.GridLength;

        public CustomizableLogicTabControl()
        {
        }

        /// <summary>The tab control of an editor window.</summary>
        public static CustomizableLogicTabControl FindIn(Control parent)
        {
            // Returns null at once for a null parent, so the recursion below needs no null check
            // of its own.
            if (parent == null)
            {
                return null;
            }
            // Depth-first search that checks each control before its children and returns the
            // first match, or null.
            foreach (Control control in parent.Controls)
            {
                CustomizableLogicTabControl tabControl = control as CustomizableLogicTabControl;
                if (tabControl != null)
                {
                    return tabControl;
                }
                tabControl = FindIn(control);
                if (tabControl != null)
                {
                    return tabControl;
                }
            }
            return null;
        }

        #region Properties
        public CustomizableLogicTabPage SelectedCustomizableLogicTabPage
        {
            // Mono's SelectedTab throws while there is no page: the index is checked first.
            get { return (this.SelectedIndex >= 0 && this.SelectedIndex < this.TabPages.Count) ? this.TabPages[this.SelectedIndex] as CustomizableLogicTabPage : null; }
        }

        public CustomizableLogicForm CustomizableLogicForm
        {
            // Null when the control is not on a form or its form is of another type; the
            // properties below rely on this.
            get { return this.FindForm() as CustomizableLogicForm; }
        }

        /// <summary>The tree view that owns the nodes of the pages.</summary>
        public CustomizableLogicTreeView CustomizableLogicTreeView
        {
            get
            {
                // Null whenever the control is not yet placed on a form, so every caller has to
                // handle a missing tree view.
                Form form = this.FindForm();
                return (form != null) ? FindTreeView(form) : null;
            }
        }

        private CustomizableLogicTreeView FindTreeView(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                CustomizableLogicTreeView treeView = control as CustomizableLogicTreeView;
                // Only a tree view bound to this tab control matches, so the search ignores tree
                // views that serve another tab control on the same form.
                if (treeView != null && treeView.CustomizableLogicTabControl == this)
                {
                    return treeView;
                }
                treeView = FindTreeView(control);
                if (treeView != null)
                {
                    return treeView;
                }
            }
            return null;
        }

        public int DisplayScale
        {
            get
            {
                CustomizableLogicTabPage page = SelectedCustomizableLogicTabPage;
                // Reads the selected page's canvas so the value follows that page's zoom; the
                // field is used only when no page is selected.
                return (page != null) ? page.CanvasControl.DisplayScale : m_nDisplayScale;
            }
        }

        public IEnumerable<CustomizableLogicTabPage> CustomizableLogicTabPages
        {
            // OfType skips any page that is not a CustomizableLogicTabPage.
            get { return this.TabPages.OfType<CustomizableLogicTabPage>(); }
        }

        /// <summary>The pages of every program and FB node (open or not).</summary>
        public List<CustomizableLogicTabPage> GetAllTabPages()
        {
            // Node pages come first in tree order, then shown pages that no layout node owns, with
            // Contains keeping duplicates out. Example: nodes A (shown), B (hidden) and C (no page
            // yet) plus a shown page X that has no node give [A, B, X].
            List<CustomizableLogicTabPage> list = new List<CustomizableLogicTabPage>();
            CustomizableLogicTreeView treeView = CustomizableLogicTreeView;
            if (treeView != null)
            {
                foreach (CustomizableLogicTreeNode node in GetLayoutNodes(treeView))
                {
                    if (node.CustomizableLogicTabPage != null)
                    {
                        list.Add(node.CustomizableLogicTabPage);
                    }
                }
            }
            foreach (CustomizableLogicTabPage page in CustomizableLogicTabPages)
            {
                if (!list.Contains(page))
                {
                    list.Add(page);
                }
            }
            return list;
        }

        private static List<CustomizableLogicXmlNode> GetLayoutNodes(CustomizableLogicTreeView treeView)
        {
            List<CustomizableLogicXmlNode> list = new List<CustomizableLogicXmlNode>();
            // Without a tree view the list stays empty, and GetAllTabPages then falls back to the
            // shown pages alone.
            foreach (TreeNode root in treeView.Nodes)
            {
                Collect(root, list);
            }
            return list;
        }

        private static void Collect(TreeNode node, List<CustomizableLogicXmlNode> list)
        {
            // Pre-order walk that keeps only program and FB nodes but still descends into the
            // children of every node, including the nodes it skips.
            CustomizableLogicXmlNode xmlNode = node as CustomizableLogicXmlNode;
            if (xmlNode != null && (xmlNode is CustomizableLogicProgramNode || xmlNode is CustomizableLogicFunctionBlockNode))
            {
                list.Add(xmlNode);
            }
            foreach (TreeNode child in node.Nodes)
            {
                Collect(child, list);
            }
        }

        public bool IsSaved
        {
            // Hidden pages count as well; with no pages at all All returns true.
            get { return GetAllTabPages().All(p => p.IsSaved); }
        }

        public bool IsAssigned
        {
            get { return GetAllTabPages().All(p => p.IsAssigned); }
        }

        public bool CanAssignFunctionCode
        {
            // These two commands only need the tree view to be found; the selected page plays no
            // part.
            get { return CustomizableLogicTreeView != null; }
        }

        public bool CanAssignStepNo
        {
            get { return CustomizableLogicTreeView != null; }
        }

        public bool CanExpansionScale
        {
            // Compared with the ini bounds, so at ScaleMax the command is disabled; the same holds
            // for ScaleMin below.
            get { return SelectedCustomizableLogicTabPage != null && DisplayScale < CustomizableLogicIni.LAYOUT.ScaleMax; }
        }

        public bool CanReductionScale
        {
            get { return SelectedCustomizableLogicTabPage != null && DisplayScale > CustomizableLogicIni.LAYOUT.ScaleMin; }
        }

        public bool CanResetScale
        {
            // Reset is offered only when the current scale differs from 100, the value
            // IncrementScale(0) sets.
            get { return SelectedCustomizableLogicTabPage != null && DisplayScale != 100; }
        }

        public bool CanChangeGridLine
        {
            get { return SelectedCustomizableLogicTabPage != null; }
        }
        #endregion

        #region Pages
        /// <summary>Creates the page of a node (it stays hidden until opened).</summary>
        public CustomizableLogicTabPage CreateTabPage(CustomizableLogicTreeNode node)
        {
            // Null in, null out; OpenProgram stops when it gets null.
            if (node == null)
            {
                return null;
            }
            // Returning the existing page ensures a node never gets a second page.
            if (node.CustomizableLogicTabPage != null)
            {
                return node.CustomizableLogicTabPage;
            }
            CustomizableLogicTabPage page;
            // The page class follows the node type; any other node gets the base page.
            if (node is CustomizableLogicProgramNode)
            {
                page = new CustomizableLogicProgramTabPage(node as CustomizableLogicProgramNode);
            }
            else if (node is CustomizableLogicFunctionBlockNode)
            {
                page = new CustomizableLogicFunctionBlockTabPage(node as CustomizableLogicFunctionBlockNode);
            }
            else
            {
                page = new CustomizableLogicTabPage(node);
            }
            // The node owns the page from here on, but the page is not added to TabPages, so it
            // stays hidden until OpenProgram shows it.
            node.CustomizableLogicTabPage = page;
            page.CanvasControl.Editable = m_bEditable;
            page.CanvasControl.ShowGridLine(m_bGridLineVisible, m_nGridLineInterval);
            // A new page starts marked Saved, so creating it does not mark the project as changed.
            page.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
            return page;
        }

        /// <summary>Shows the page of a node (created and read when needed) and selects it.</summary>
        public void OpenProgram(CustomizableLogicTreeNode node)
        {
            if (node == null)
            {
                return;
            }
            CustomizableLogicXmlNode xmlNode = node as CustomizableLogicXmlNode;
            // The layout is read before the page is taken or created, so the page shows the node's
            // stored layout.
            if (xmlNode != null && !xmlNode.IsLayoutReaded)
            {
                xmlNode.ReadLayout();
            }
            CustomizableLogicTabPage page = node.CustomizableLogicTabPage ?? CreateTabPage(node);
            if (page == null)
            {
                return;
            }
            page.UpdateText();
            // Contains stops a page that is already shown from being added twice; selecting it
            // then brings it to the front.
            if (!this.TabPages.Contains(page))
            {
                this.TabPages.Add(page);
            }
            this.SelectedTab = page;
            OnUIMaskChange();
        }

        public void OpenProgram(CustomizableLogicTreeNode node, bool bGridLineVisible, int nGridLineInterval)
        {
            // The settings are stored first so a page created inside OpenProgram picks them up;
            // the call below also applies them to a page that already existed, which CreateTabPage
            // leaves untouched.
            m_bGridLineVisible = bGridLineVisible;
            m_nGridLineInterval = nGridLineInterval;
            OpenProgram(node);
            if (node != null && node.CustomizableLogicTabPage != null)
            {
                node.CustomizableLogicTabPage.CanvasControl.ShowGridLine(bGridLineVisible, nGridLineInterval);
            }
        }

        /// <summary>Hides the page of a node.</summary>
        public void CloseProgram(CustomizableLogicTreeNode node)
        {
            // Nothing happens when the node has no page yet.
            if (node == null || node.CustomizableLogicTabPage == null)
            {
                return;
            }
            if (this.TabPages.Contains(node.CustomizableLogicTabPage))
            {
                // Only removes the page from view; the node still holds it, so reopening shows the
                // same edits and GetAllTabPages still includes it.
                this.TabPages.Remove(node.CustomizableLogicTabPage);
            }
            OnUIMaskChange();
        }

        public void CloseSelectedProgram()
        {
            CustomizableLogicTabPage page = SelectedCustomizableLogicTabPage;
            if (page != null)
            {
                this.TabPages.Remove(page);
                OnUIMaskChange();
            }
        }

        public void CloseProgramAll()
        {
            // Removes every shown page without disposing any; the nodes keep their pages, unlike
            // Clear.
            this.TabPages.Clear();
            OnUIMaskChange();
        }

        /// <summary>Closes every page except the selected one.</summary>
        public void IsolateSelectedTabPage(CustomizableLogicForm form)
        {
            CustomizableLogicTabPage selected = SelectedCustomizableLogicTabPage;
            // Iterates a ToList copy because removing pages changes TabPages during the loop.
            foreach (CustomizableLogicTabPage page in CustomizableLogicTabPages.ToList())
            {
                if (page != selected)
                {
                    this.TabPages.Remove(page);
                }
            }
            OnUIMaskChange();
        }

        /// <summary>Closes and forgets every page.</summary>
        public void Clear()
        {
            // Collected before TabPages is cleared, because afterwards hidden and shown pages
            // alike can be reached only through the nodes.
            List<CustomizableLogicTabPage> pages = GetAllTabPages();
            // The active control inside a page moves to the tab control first: Mono's TabControl
            // re-enters its own Enter handler for a removed active page and fails on the emptied
            // page list.
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                ContainerControl container = parent as ContainerControl;
                // Only an active control inside this tab control is moved; the walk covers every
                // ancestor container up to the top.
                if (container != null && container.ActiveControl != null && container.ActiveControl != this && this.Contains(container.ActiveControl))
                {
                    container.ActiveControl = this;
                }
            }
            this.TabPages.Clear();
            foreach (CustomizableLogicTabPage page in pages)
            {
                // Each page's layout is cleared and the page disposed after the clear, hidden
                // pages included.
                page.CanvasControl.ClearLayout();
                page.Dispose();
            }
            OnUIMaskChange();
        }

        /// <summary>Ends editing operations when the form loses focus.</summary>
        public void Deactivate()
        {
        }

        /// <summary>Index of the tab at a screen point, or -1.</summary>
        public int HitTest(Point screenPoint, bool bScreen)
        {
            // With bScreen false the point is taken as already in client coordinates.
            Point p = bScreen ? this.PointToClient(screenPoint) : screenPoint;
            for (int i = 0; i < this.TabCount; i++)
            {
                // Tests each tab's rectangle in index order and returns the first hit.
                if (this.GetTabRect(i).Contains(p))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Opens the page named and shows the symbol (or line end) of a log entry.</summary>
        public void CoordinateSet(string strTabText, CustomizableLogicSymbolControl symbol, CustomizableLogicLineConnector lineConnector)
        {
            // A symbol takes priority and jumps on its own; the line path runs only when no symbol
            // is given.
            if (symbol != null)
            {
                symbol.JumpTo();
                return;
            }
            // Each link from connector to line to canvas has to exist before the canvas can be
            // used.
            if (lineConnector != null && lineConnector.Line != null && lineConnector.Line.Canvas != null)
            {
                CustomizableLogicCanvasControl canvas = lineConnector.Line.Canvas;
                // The page is selected only while it is shown; a hidden page is not opened here.
                if (canvas.TabPage != null && this.TabPages.Contains(canvas.TabPage))
                {
                    this.SelectedTab = canvas.TabPage;
                }
                // The selection is cleared before the line is selected, so afterwards the line is
                // the only selected item.
                canvas.ClearSelection();
                lineConnector.Line.Selected = true;
                canvas.ScrollControlIntoViewSafe(lineConnector);
            }
        }
        #endregion

        #region View
        public void IncrementScale(int nIncrement)
        {
            CustomizableLogicTabPage page = SelectedCustomizableLogicTabPage;
            // Does nothing when no page is selected, so UIMaskChange is not raised either.
            if (page == null)
            {
                return;
            }
            // An increment of 0 resets to 100; otherwise it is added to the current scale, for
            // example 100 + 10 gives 110 and 100 - 25 gives 75.
            int nScale = (nIncrement == 0) ? 100 : page.CanvasControl.DisplayScale + nIncrement;
            page.CanvasControl.SetScale(nScale);
            // The field takes the value read back from the canvas rather than nScale, so it holds
            // the scale the canvas actually uses after SetScale.
            m_nDisplayScale = page.CanvasControl.DisplayScale;
            OnUIMaskChange();
        }

        public void ShowGridLine(bool bVisible, int nInterval)
        {
            m_bGridLineVisible = bVisible;
            m_nGridLineInterval = nInterval;
            // Reaches hidden pages as well, so a page opened later shows the same grid; no
            // UIMaskChange is raised here.
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                page.CanvasControl.ShowGridLine(bVisible, nInterval);
            }
        }

        public void SetEditable(bool bEditable)
        {
            m_bEditable = bEditable;
            // Hidden pages change too; new pages take the stored value in CreateTabPage.
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                page.CanvasControl.Editable = bEditable;
            }
        }

        public void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
        {
            // The flag goes to each page, then a single UIMaskChange follows rather than one per
            // page.
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                page.SetLayoutFlag(eFlag, bValue);
            }
            OnUIMaskChange();
        }

        /// <summary>Called by a page whose flags changed.</summary>
        public void OnLayoutFlagChanged(CustomizableLogicTabPage page)
        {
            OnUIMaskChange();
        }

        protected void OnUIMaskChange()
        {
            // Null when nothing has subscribed, in which case the event is skipped.
            if (UIMaskChange != null)
            {
                UIMaskChange(this, EventArgs.Empty);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Scale, grid and close commands depend on the selected page, so a selection change
            // raises UIMaskChange.
            base.OnSelectedIndexChanged(e);
            OnUIMaskChange();
        }

        /// <summary>Shows the compare result on the symbols (redraw).</summary>
        public void ShowSymbolCompareResult()
        {
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                // Invalidate(true) also repaints the child controls, that is the symbols, on
                // hidden pages as well.
                page.CanvasControl.Invalidate(true);
            }
        }
        #endregion

        #region Project operations
        public void ChangeInverter(CustomizableLogicInverterInfo newInverterInfo)
        {
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                // Each symbol on every page, shown or hidden, is told of the new inverter.
                foreach (CustomizableLogicSymbolControl symbol in page.CanvasControl.GetControlList<CustomizableLogicSymbolControl>())
                {
                    symbol.OnInverterChanged(newInverterInfo);
                }
                // Every page is marked unsaved, including pages where no symbol changed.
                page.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, false);
            }
        }

        /// <summary>Whether the project pages and the master FB pages are saved.</summary>
        public void CheckSaved(ref bool bProjectSaved, ref bool bMasterFbSaved)
        {
            // Both flags are only ever set to false here, so the caller has to start them at true;
            // the unsaved pages of master FB nodes go to bMasterFbSaved, all other pages to
            // bProjectSaved.
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                if (page.IsSaved)
                {
                    continue;
                }
                if (page.CustomizableLogicTreeNode is CustomizableLogicMasterFbNode)
                {
                    bMasterFbSaved = false;
                }
                else
                {
                    bProjectSaved = false;
                }
            }
        }

        public void RenumberLayoutControlId()
        {
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                page.CanvasControl.RenumberLayoutControlId();
            }
        }

        public void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                foreach (CustomizableLogicSymbolControl symbol in page.CanvasControl.GetControlList<CustomizableLogicSymbolControl>())
                {
                    symbol.CollectNecessaryReadFunctionCode(monitorFuncCodeMng);
                }
            }
        }

        /// <summary>Collects the codes every symbol writes to the drive; false when one fails.</summary>
        public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
        {
            // Stays true with no pages or no write targets.
            bool bResult = true;
            foreach (CustomizableLogicTabPage page in GetAllTabPages())
            {
                // A master FB page in master edit mode adds nothing to the write list.
                if (page.CustomizableLogicTreeNode is CustomizableLogicMasterFbNode && (page is CustomizableLogicFunctionBlockTabPage) && (page as CustomizableLogicFunctionBlockTabPage).IsMasterEditMode)
                {
                    continue;
                }
                // Symbols are visited in the location order the canvas gives, so codes are added
                // in that order.
                foreach (CustomizableLogicCanvasControl.SymbolLocation location in page.CanvasControl.GetSymbolListLocationOrder<CustomizableLogicSymbolControl>(false))
                {
                    ICustomizableLogicWriteToInverterTarget target = location.SymbolControl as ICustomizableLogicWriteToInverterTarget;
                    if (target != null && target.IsWriteTarget)
                    {
                        // The &= does not stop on a failure: every target still adds its codes,
                        // and the result is false when any one of them failed.
                        bResult &= target.CollectWriteFunctionCode(writeFuncCodeList);
                    }
                }
            }
            return bResult;
        }

        /// <summary>Lists the pages and their symbols (programs in priority order, FB insides after their FB).</summary>
        public void TabSymbolListMake(CustomizableLogicForm form, List<CustomizableLogicProgramNode> programNodeList, ref int nTabNo)
        {
            // A null form or list leaves nTabNo unchanged and lists nothing.
            if (form == null || programNodeList == null)
            {
                return;
            }
            foreach (CustomizableLogicProgramNode programNode in programNodeList)
            {
                AddTabSymbols(form, programNode, ref nTabNo, 0);
            }
        }

        private void AddTabSymbols(CustomizableLogicForm form, CustomizableLogicTreeNode node, ref int nTabNo, int nDepth)
        {
            // The depth limit stops the recursion beyond 16 nested FB levels, which also covers an
            // FB that contains itself.
            if (node == null || nDepth > 16)
            {
                return;
            }
            CustomizableLogicXmlNode xmlNode = node as CustomizableLogicXmlNode;
            if (xmlNode != null && !xmlNode.IsLayoutReaded)
            {
                xmlNode.ReadLayout();
            }
            CustomizableLogicTabPage page = node.CustomizableLogicTabPage;
            if (page == null)
            {
                return;
            }
            CustomizableLogicCanvasControl canvas = page.CanvasControl;
            // The page takes the current number, and its symbols follow with -1. Example: program
            // P, numbered 0, contains FB symbol F of node N; N gets 1 and its symbols are listed
            // right after F, before the rest of P's symbols.
            form.TabSymbolList.AddTabSymbol(page, null, canvas, false, nTabNo);
            nTabNo++;
            foreach (CustomizableLogicCanvasControl.SymbolLocation location in canvas.GetSymbolListLocationOrder<CustomizableLogicSymbolControl>(false))
            {
                CustomizableLogicSymbolControl symbol = location.SymbolControl;
                form.TabSymbolList.AddTabSymbol(page, symbol, canvas, false, -1);
                CustomizableLogicFunctionBlockControl fbControl = symbol as CustomizableLogicFunctionBlockControl;
                if (fbControl != null && fbControl.FunctionBlockNode != null)
                {
                    // No visited set is kept here, so an FB used by two symbols is listed, and
                    // numbered, twice.
                    AddTabSymbols(form, fbControl.FunctionBlockNode, ref nTabNo, nDepth + 1);
                    CustomizableLogicFunctionBlockTabPage fbPage = fbControl.FunctionBlockNode.CustomizableLogicTabPage as CustomizableLogicFunctionBlockTabPage;
                    if (fbPage != null)
                    {
                        // Links the FB symbol to the page listed for its inside.
                        form.TabSymbolList.SetFBSymbolToTabpage(fbControl, fbPage);
                    }
                }
            }
        }

        /// <summary>Checks the logic of the programs (and the FBs they use) and writes the findings to the log.</summary>
        public void LogicErrorChack(CustomizableLogicForm form, List<CustomizableLogicProgramNode> programNodeList, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol, ref int nErrorCount, ref int nWarningCount, bool bCheckOnly)
        {
            if (form == null || programNodeList == null)
            {
                return;
            }
            // Shared by every program, so an FB used in several places, or in several programs, is
            // checked only once.
            HashSet<CustomizableLogicTabPage> done = new HashSet<CustomizableLogicTabPage>();
            foreach (CustomizableLogicProgramNode programNode in programNodeList)
            {
                CheckPage(form, programNode, ref listInOutTypeSymbol, ref nErrorCount, ref nWarningCount, done, 0);
            }
            // The duplicate step number check runs once for the whole form, after every page has
            // been checked.
            CustomizableLogicErrorCheck.CheakSymbol_StepNoDoubling(form, ref nErrorCount, ref nWarningCount);
        }

        private void CheckPage(CustomizableLogicForm form, CustomizableLogicTreeNode node, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol, ref int nErrorCount, ref int nWarningCount, HashSet<CustomizableLogicTabPage> done, int nDepth)
        {
            // The same depth limit as AddTabSymbols; the done set already stops cycles, so this
            // bounds only long chains.
            if (node == null || nDepth > 16)
            {
                return;
            }
            CustomizableLogicXmlNode xmlNode = node as CustomizableLogicXmlNode;
            if (xmlNode != null && !xmlNode.IsLayoutReaded)
            {
                xmlNode.ReadLayout();
            }
            CustomizableLogicTabPage page = node.CustomizableLogicTabPage;
            // HashSet.Add returns false for a page already checked, which ends the branch there.
            if (page == null || !done.Add(page))
            {
                return;
            }
            CustomizableLogicCanvasControl canvas = page.CanvasControl;
            List<CustomizableLogicSymbolControl> symbols = canvas.GetControlList<CustomizableLogicSymbolControl>();
            foreach (CustomizableLogicSymbolControl symbol in symbols)
            {
                // Comment symbols take no part in the logic checks.
                if (symbol is CustomizableLogicCommentControl)
                {
                    continue;
                }
                CustomizableLogicErrorCheck.CheakSymbol_ConnectionInOut(form, ref nErrorCount, ref nWarningCount, canvas, symbol, ref listInOutTypeSymbol);
                CustomizableLogicErrorCheck.CheakSymbol_TouchOtherObject(form, ref nErrorCount, ref nWarningCount, canvas, symbol);
                CustomizableLogicErrorCheck.CheakSymbol_InOutNoLogicSymbol(form, ref nErrorCount, ref nWarningCount, canvas, symbol);
                CustomizableLogicFunctionBlockControl fbControl = symbol as CustomizableLogicFunctionBlockControl;
                if (fbControl != null)
                {
                    // The FB's inside is checked as soon as its symbol is reached, before the
                    // remaining symbols of this page.
                    CheckPage(form, fbControl.FunctionBlockNode, ref listInOutTypeSymbol, ref nErrorCount, ref nWarningCount, done, nDepth + 1);
                }
            }
            // Open line ends are checked per connector, over a copy of the line list.
            foreach (CustomizableLogicLine line in canvas.LineList.ToArray())
            {
                foreach (CustomizableLogicLineConnector connector in line.Connectors)
                {
                    CustomizableLogicErrorCheck.CheakLine_NonConnection(form, ref nErrorCount, ref nWarningCount, canvas, connector);
                }
            }
        }
        #endregion

        #region Project XML
        /// <summary>Writes the layouts of every program and FB page.</summary>
        public void WriteProjectXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_TABS);
            CustomizableLogicTreeView treeView = CustomizableLogicTreeView;
            if (treeView != null)
            {
                foreach (CustomizableLogicXmlNode node in GetLayoutNodes(treeView))
                {
                    // Master FB nodes are left out of the project file.
                    if (node is CustomizableLogicMasterFbNode)
                    {
                        continue;
                    }
                    xmlWriter.WriteStartElement(XML_TAG_TAB);
                    // The relative path is the key ReadXml uses to find the node again.
                    xmlWriter.WriteElementString(XML_TAG_NODE, node.RelativePath);
                    bool bOpened = node.CustomizableLogicTabPage != null && this.TabPages.Contains(node.CustomizableLogicTabPage);
                    // Written with bool.ToString; ReadXml parses it back with
                    // ConversionFunc.toBool.
                    xmlWriter.WriteElementString(XML_TAG_OPENED, bOpened.ToString());
                    // A page that exists is written out fresh, hidden or not; a node whose page
                    // was never created writes its stored text unchanged.
                    if (node.CustomizableLogicTabPage != null)
                    {
                        xmlWriter.WriteStartElement(CustomizableLogicXmlNode.XML_TAG_LAYOUT);
                        node.CustomizableLogicTabPage.WriteLayoutXml(xmlWriter);
                        xmlWriter.WriteEndElement();
                    }
                    else if (!string.IsNullOrEmpty(node.LayoutXml))
                    {
                        // The stored text is the outer XML that ReadXml kept, Layout element
                        // included, so it is written raw and matches the branch above.
                        xmlWriter.WriteRaw(node.LayoutXml);
                    }
                    xmlWriter.WriteEndElement();
                }
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>Reads the Tabs element: the layout of each node is kept on the node and read into its page.</summary>
        public void ReadXml(XmlReader xmlReader)
        {
            CustomizableLogicTreeView treeView = CustomizableLogicTreeView;
            // A duplicate path keeps the node that comes last in the tree.
            Dictionary<string, CustomizableLogicXmlNode> nodes = new Dictionary<string, CustomizableLogicXmlNode>();
            if (treeView != null)
            {
                foreach (CustomizableLogicXmlNode node in GetLayoutNodes(treeView))
                {
                    nodes[node.RelativePath] = node;
                }
            }
            List<CustomizableLogicXmlNode> opened = new List<CustomizableLogicXmlNode>();
            XmlLoopReader.ReadXmlElement(xmlReader, delegate (XmlReader reader)
            {
                // Elements other than Tab are skipped whole so the loop stays on the next sibling.
                if (reader.Name != XML_TAG_TAB)
                {
                    reader.Skip();
                    return;
                }
                string strNode = null;
                bool bOpened = false;
                string strLayout = null;
                XmlLoopReader.ReadXmlElement(reader, delegate (XmlReader tabReader)
                {
                    switch (tabReader.Name)
                    {
                        // A missing Node leaves strNode null and the Tab is ignored; a missing
                        // Layout leaves strLayout null.
                        case XML_TAG_NODE: strNode = tabReader.ReadElementString(); break;
                        case XML_TAG_OPENED: bOpened = ConversionFunc.toBool(tabReader.ReadElementString(), false); break;
                        case CustomizableLogicXmlNode.XML_TAG_LAYOUT: strLayout = tabReader.ReadOuterXml(); break;
                        default: tabReader.Skip(); break;
                    }
                });
                CustomizableLogicXmlNode target;
                // A Tab whose path matches no node in the tree is dropped.
                if (strNode != null && nodes.TryGetValue(strNode, out target))
                {
                    if (target.CustomizableLogicTabPage != null)
                    {
                        // The old page is disposed and detached so that ReadLayout builds a new
                        // page from the text stored next.
                        target.CustomizableLogicTabPage.Dispose();
                        target.CustomizableLogicTabPage = null;
                    }
                    target.LayoutXml = strLayout;
                    // Marked unread so the pass below reads the new text.
                    target.SetLayoutReaded(false);
                    if (bOpened)
                    {
                        // Opened pages are kept in file order and opened only after every layout
                        // is read.
                        opened.Add(target);
                    }
                }
            });
            // Every page is read now, so symbols of other pages (links, FBs) can be found.
            foreach (CustomizableLogicXmlNode node in nodes.Values)
            {
                // Nodes with no Tab in the file keep the layout they had and are read only if
                // still unread.
                if (!node.IsLayoutReaded)
                {
                    node.ReadLayout();
                }
                if (node.CustomizableLogicTabPage != null)
                {
                    // Reading from the project is not a change, so each page is marked Saved.
                    node.CustomizableLogicTabPage.SetLayoutFlag(CustomizableLogicDef.LayoutFlags.Saved, true);
                }
            }
            // a locked project opens no program until its password is given (as ReadFromXml)
            if (CustomizableLogicForm != null && CustomizableLogicForm.IsProjectLocked)
            {
                return;
            }
            foreach (CustomizableLogicXmlNode node in opened)
            {
                // Each page is opened in the order collected, and the last one opened is left
                // selected.
                OpenProgram(node);
            }
        }
        #endregion
    }
}
