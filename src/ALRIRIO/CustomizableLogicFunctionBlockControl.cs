/*
 * Draws a function block as a box on a logic page and ties it to the tree node that holds the
 * block's inside. The control keeps its own copy of the block properties (m_fbInfo), which is read
 * from and written to the page XML. The first time FunctionBlockNode is read, the control finds
 * that node by name or master GUID. Once linked, the node's FunctionBlockInfoChanged event
 * refreshes the copy, resizes the box and redraws it. Initialize derives the size from the larger
 * terminal count, then places the connectors and paints the bitmap, since both use the new size.
 * After layout, a master FB without a node gets one built from its template.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A function block placed on a program or FB page. Its inside is the FB node of the same name
    /// below the page's tree node; the terminals follow the block's input and output counts.
    /// </summary>
    public class CustomizableLogicFunctionBlockControl : CustomizableLogicStepControl, ICustomizableLogicFunctionBlock
    {
        /// <summary>
        /// Returned by InnerType for every block of this class.
        /// </summary>
        public const string INNER_TYPE = "FunctionBlock";
        /// <summary>
        /// Element names shared by WriteXmlElement and ReadXmlElement, so both sides stay in step;
        /// a page whose elements use other names falls through to the base reader.
        /// </summary>
        private const string XML_TAG_FB_NAME = "FunctionBlockName";
        private const string XML_TAG_MASTER_GUID = "MasterGuid";
        private const string XML_TAG_FB_TYPE = "FbType";

        /// <summary>
        /// Box geometry in pixels: each terminal row is PIN_PITCH high below a HEADER_HEIGHT title
        /// band, so 3 inputs and 2 outputs give 100 x (20 + 3*20) = 100 x 80.
        /// </summary>
        private const int BODY_WIDTH = 100;
        private const int PIN_PITCH = 20;
        private const int HEADER_HEIGHT = 20;

        /// <summary>
        /// Null until SetFunctionBlockNode runs, from the node constructor,
        /// ResolveFunctionBlockNode or EnsureFunctionBlockNode.
        /// </summary>
        private CustomizableLogicFunctionBlockNode m_tvnFunctionBlock = null;
        /// <summary>
        /// Used while no node is linked and refreshed from the node by CopyFrom; its name and
        /// master GUID are the keys ResolveFunctionBlockNode searches with.
        /// </summary>
        private CustomizableLogicFunctionBlockInfo m_fbInfo = new CustomizableLogicFunctionBlockInfo();
        private CustomizableLogicDef.FbTypes m_eFbType = CustomizableLogicDef.FbTypes.LocalFbInstance;

        public CustomizableLogicFunctionBlockControl()
        {
        }

        public CustomizableLogicFunctionBlockControl(CustomizableLogicDef.FbTypes eFbType, CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // The info is copied into m_fbInfo, so later changes to fbInfo do not reach this
            // block; null keeps the defaults.
            m_eFbType = eFbType;
            if (fbInfo != null)
            {
                m_fbInfo.CopyFrom(fbInfo);
            }
        }

        public CustomizableLogicFunctionBlockControl(CustomizableLogicFunctionBlockNode tvnFunctionBlock)
        {
            // SetFunctionBlockNode also sets the type from the node's class, replacing the
            // LocalFbInstance default.
            SetFunctionBlockNode(tvnFunctionBlock);
        }

        protected override string InnerType
        {
            get { return INNER_TYPE; }
        }

        public override string SymbolName
        {
            get
            {
                // When both the node and this symbol sit under a locked ancestor, the locked
                // placeholder text is shown in place of the block's name.
                if (this.FunctionBlockNode != null && this.FunctionBlockNode.IsAncestorLocked && this.IsAncestorLocked)
                {
                    return CustomizableLogicResources.Locked_Symbol;
                }
                return this.FunctionBlockName;
            }
        }

        public CustomizableLogicDef.FbTypes FbType
        {
            get { return m_eFbType; }
            set { m_eFbType = value; }
        }

        public bool IsMasterFb
        {
            // True for the four master types; LocalFbInstance and any other value give false.
            get { return m_eFbType == CustomizableLogicDef.FbTypes.MasterFbReference || m_eFbType == CustomizableLogicDef.FbTypes.MasterFbTemplate || m_eFbType == CustomizableLogicDef.FbTypes.MasterFb || m_eFbType == CustomizableLogicDef.FbTypes.MasterFbCopy; }
        }

        /// <summary>
        /// The tree node of the block's inside (looked up below the page's node by name).
        /// </summary>
        public CustomizableLogicFunctionBlockNode FunctionBlockNode
        {
            get
            {
                // A cached node that has left its tree view (TreeView is null) is looked up again
                // by ResolveFunctionBlockNode.
                if (m_tvnFunctionBlock == null || m_tvnFunctionBlock.TreeView == null)
                {
                    ResolveFunctionBlockNode();
                }
                return m_tvnFunctionBlock;
            }
        }

        public CustomizableLogicFunctionBlockInfo FunctionBlockInfo
        {
            // While a node is linked, reads and the count and explanation setters below go to the
            // node's info and not to m_fbInfo.
            get { return m_tvnFunctionBlock != null ? m_tvnFunctionBlock.FunctionBlockInfo : m_fbInfo; }
        }

        public string FunctionBlockName
        {
            get { return this.FunctionBlockInfo.Name; }
            set
            {
                // The name goes to both the node and the local copy, so a later lookup by name
                // still finds the node under its new name.
                if (m_tvnFunctionBlock != null)
                {
                    m_tvnFunctionBlock.FunctionBlockName = value;
                }
                m_fbInfo.Name = value;
            }
        }

        public int FunctionBlockInCount
        {
            // The box does not resize here; that only happens on the next Initialize, as
            // OnAfterPropertyChanged does.
            get { return this.FunctionBlockInfo.InCount; }
            set { this.FunctionBlockInfo.InCount = value; }
        }

        public int FunctionBlockOutCount
        {
            get { return this.FunctionBlockInfo.OutCount; }
            set { this.FunctionBlockInfo.OutCount = value; }
        }

        public string FunctionBlockExplanation
        {
            get { return this.FunctionBlockInfo.Explanation; }
            set { this.FunctionBlockInfo.Explanation = value; }
        }

        public CustomizableLogicFunctionBlockTabPage FunctionBlockTabPage
        {
            get
            {
                CustomizableLogicFunctionBlockNode node = this.FunctionBlockNode;
                if (node == null)
                {
                    return null;
                }
                // The node's page is created on demand by ReadLayout the first time it is needed.
                if (node.CustomizableLogicTabPage == null)
                {
                    node.ReadLayout();
                }
                CustomizableLogicFunctionBlockTabPage tabPage = node.CustomizableLogicTabPage as CustomizableLogicFunctionBlockTabPage;
                // The page's back-reference is set only when empty, so the first control that asks
                // keeps it; OpenFunctionBlock sets it explicitly instead.
                if (tabPage != null && tabPage.FunctionBlockSymbol == null)
                {
                    tabPage.FunctionBlockSymbol = this;
                }
                return tabPage;
            }
        }

        public void SetFunctionBlockNode(CustomizableLogicFunctionBlockNode tvnFunctionBlock)
        {
            // Unsubscribing from the old node first stops a replaced node from still calling this
            // control.
            if (m_tvnFunctionBlock != null)
            {
                m_tvnFunctionBlock.FunctionBlockInfoChanged -= new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);
            }
            m_tvnFunctionBlock = tvnFunctionBlock;
            // The local copy is refreshed and the type reset from the node's class, so a caller
            // that wants to keep another type has to save and restore it, as
            // EnsureFunctionBlockNode does. Passing null unlinks but leaves m_fbInfo and the type
            // unchanged.
            if (tvnFunctionBlock != null) {
                m_fbInfo.CopyFrom(tvnFunctionBlock.FunctionBlockInfo);
                tvnFunctionBlock.FunctionBlockInfoChanged += new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);
                if (tvnFunctionBlock is CustomizableLogicMasterFbNode) {
                    m_eFbType = CustomizableLogicDef.FbTypes.MasterFbReference;
                }
                else {
                    m_eFbType = CustomizableLogicDef.FbTypes.LocalFbInstance;
                }
            }
        }

        /// <summary>
        /// Finds the block's node: first among the children of the page's node (blocks nested in
        /// a block), then among the project's local blocks (names are unique in the project).
        /// </summary>
        private void ResolveFunctionBlockNode()
        {
            // Without a page or page tree node there is nothing to search, and the field stays as
            // it was.
            CustomizableLogicTabPage tabPage = this.TabPage;
            CustomizableLogicTreeNode parent = tabPage != null ? tabPage.CustomizableLogicTreeNode : null;
            if (parent == null)
            {
                return;
            }
            foreach (TreeNode node in parent.Nodes) {
                CustomizableLogicFunctionBlockNode fbNode = node as CustomizableLogicFunctionBlockNode;
                if (fbNode == null) {
                    continue;
                }
                // Children match by exact name; a child with the same master GUID matches only
                // when this block has no name, e.g. one read from XML with an empty
                // FunctionBlockName but a MasterGuid element.
                bool bSameGuid = !string.IsNullOrEmpty(m_fbInfo.MasterGuid) && fbNode.FunctionBlockInfo.MasterGuid == m_fbInfo.MasterGuid;
                if (fbNode.FunctionBlockName == m_fbInfo.Name || (bSameGuid && string.IsNullOrEmpty(m_fbInfo.Name))) {
                    SetFunctionBlockNode(fbNode);
                    return;
                }
            }
            CustomizableLogicTreeView treeView = parent.TreeView as CustomizableLogicTreeView;
            // The project-wide lookup is skipped for an empty name, and the name is upper-cased
            // before it is used as the dictionary key, unlike the exact comparison above.
            if (treeView != null && treeView.LocalFbRootNode != null && !string.IsNullOrEmpty(m_fbInfo.Name)) {
                CustomizableLogicFunctionBlockNode fbNode;
                if (treeView.LocalFbRootNode.GetFunctionBlockList(true, false).TryGetValue(m_fbInfo.Name.ToUpper(), out fbNode)) {
                    SetFunctionBlockNode(fbNode);
                }
            }
        }

        /// <summary>
        /// A master FB placed on a page gets its own inside: a nested reference when the page is
        /// a master FB, otherwise a local copy of the master (named uniquely in the project).
        /// </summary>
        private void EnsureFunctionBlockNode()
        {
            // Reading FunctionBlockNode here also runs the lookup. The method stops when a node is
            // found, when the block is not a master type, or when it has no master GUID to find
            // its template by.
            if (this.FunctionBlockNode != null || !IsMasterFb || string.IsNullOrEmpty(m_fbInfo.MasterGuid))
            {
                return;
            }
            CustomizableLogicTabPage tabPage = this.TabPage;
            CustomizableLogicTreeNode pageNode = tabPage != null ? tabPage.CustomizableLogicTreeNode : null;
            CustomizableLogicTreeView treeView = pageNode != null ? pageNode.TreeView as CustomizableLogicTreeView : null;
            if (treeView == null || treeView.MasterFbRootNode == null)
            {
                return;
            }
            CustomizableLogicMasterFbNode template = treeView.MasterFbRootNode.GetTemplateNode(m_fbInfo.MasterGuid);
            // The template's layout must load, because its layout XML becomes the content of the
            // new node.
            if (template == null || !template.ReadLayout())
            {
                return;
            }
            CustomizableLogicFunctionBlockNode node;
            // On a master FB page the new node is a reference nested under that page; on any other
            // page it becomes a project-level local copy, and this block's type becomes
            // MasterFbCopy.
            if (pageNode is CustomizableLogicMasterFbNode) {
                node = treeView.AddMasterFb(pageNode, null, CustomizableLogicDef.FbTypes.MasterFbReference, template.GetLayoutXml());
            } else {
                node = treeView.AddLocalFb(null, CustomizableLogicDef.FbTypes.MasterFbCopy, template.GetLayoutXml());
                if (node != null) {
                    m_eFbType = CustomizableLogicDef.FbTypes.MasterFbCopy;
                }
            }
            if (node != null) {
                // The type chosen above is saved and restored around SetFunctionBlockNode, which
                // would reset it. Initialize then resizes the box to the counts copied from the
                // node.
                CustomizableLogicDef.FbTypes eType = m_eFbType;
                SetFunctionBlockNode(node);
                m_eFbType = eType;
                Initialize();
            }
        }

        public override void OnAfterLayout()
        {
            base.OnAfterLayout();
            // Also rerun from OnAfterPropertyChanged when the size changes; once a node exists it
            // returns at once.
            EnsureFunctionBlockNode();
        }

        /// <summary>
        /// Raised by the linked node after its properties change, e.g. from ShowPropertyDialog. The
        /// handler copies them, then resizes and redraws.
        /// </summary>
        private void tvnFunctionBlock_FunctionBlockInfoChanged(object sender, EventArgs e)
        {
            CustomizableLogicFunctionBlockNode node = sender as CustomizableLogicFunctionBlockNode;
            if (node != null)
            {
                m_fbInfo.CopyFrom(node.FunctionBlockInfo);
            }
            OnAfterPropertyChanged();
        }

        /// <summary>
        /// The FB terminal symbol inside the block for the input (or output) nIndex (from 0).
        /// </summary>
        public CustomizableLogicInOutControl GetFunctionBlockInOutControl(CustomizableLogicConnectInfo.Types eType, int nIndex)
        {
            CustomizableLogicFunctionBlockTabPage tabPage = this.FunctionBlockTabPage;
            if (tabPage == null)
            {
                return null;
            }
            // The inside page keys its terminal symbols by a 1-based number, so nIndex 0 looks up
            // key 1; no page or no such terminal gives null.
            Dictionary<int, CustomizableLogicInOutControl> dictionary = tabPage.GetFunctionBlockInOutControlDictionary(
                eType == CustomizableLogicConnectInfo.Types.In ? CustomizableLogicDef.InOutTypes.In : CustomizableLogicDef.InOutTypes.Out);
            CustomizableLogicInOutControl control;
            return dictionary.TryGetValue(nIndex + 1, out control) ? control : null;
        }

        /// <summary>The signal type passes through the block: that of its terminal inside.</summary>
        public override CustomizableLogicDef.SignalTypes GetSignalType(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
        {
            CustomizableLogicInOutControl terminal = GetFunctionBlockInOutControl(eConnectType, nConnectIndex);
            // Without a matching inner terminal the type is None.
            return (terminal != null) ? terminal.GetSignalType(eConnectType, 0) : CustomizableLogicDef.SignalTypes.None;
        }

        public void OnBeforePropertyChanged()
        {
            if (m_tvnFunctionBlock != null)
            {
                // Forwards to the node only; with no node linked nothing happens.
                m_tvnFunctionBlock.OnBeforePropertyChanged();
            }
        }

        public void OnAfterPropertyChanged()
        {
            // Size is compared before and after Initialize, and only a change reruns
            // OnAfterLayout, e.g. going from 2 to 3 inputs grows the height from 60 to 80.
            Size oldSize = this.Size;
            Initialize();
            if (oldSize != this.Size)
            {
                OnAfterLayout();
            }
            Invalidate();
        }

        public override void Initialize()
        {
            // At least one row is kept, so 0 inputs and 0 outputs (or negative counts) still give
            // a 100 x 40 box.
            int nPins = Math.Max(1, Math.Max(this.FunctionBlockInCount, this.FunctionBlockOutCount));
            this.Size = new Size(BODY_WIDTH, HEADER_HEIGHT + nPins * PIN_PITCH);
            // Connectors and image both use the new Width and Height, so the size is set first.
            CreateConnector();
            LoadImage();
        }

        public override CustomizableLogicSymbolControl CreateClone()
        {
            // The clone gets copies of the info and the type but no node; it finds its own node
            // later through FunctionBlockNode.
            CustomizableLogicFunctionBlockControl clone = new CustomizableLogicFunctionBlockControl(m_eFbType, this.FunctionBlockInfo);
            return clone;
        }

        protected override void CreateConnector()
        {
            // Negative counts act as zero. Surplus connectors are removed from the end, and the
            // remaining indices are passed to MoveOrAdd instead of being rebuilt.
            int nIn = Math.Max(0, this.FunctionBlockInCount);
            int nOut = Math.Max(0, this.FunctionBlockOutCount);
            while (m_inList.Count > nIn)
            {
                m_inList.RemoveAt(m_inList.Count - 1);
            }
            while (m_outList.Count > nOut)
            {
                m_outList.RemoveAt(m_outList.Count - 1);
            }
            for (int i = 0; i < nIn; i++) {
                // Each pin sits in the middle of its row: input 0 at y = 20 + 0 + 10 = 30, input 1
                // at 50; inputs are on the left edge, outputs at x = Width.
                Point point = new Point(0, HEADER_HEIGHT + i * PIN_PITCH + PIN_PITCH / 2);
                m_inList.MoveOrAdd(i, CustomizableLogicConnectInfo.Directions.Left, this, point);
            }
            for (int i = 0; i < nOut; i++) {
                Point point = new Point(this.Width, HEADER_HEIGHT + i * PIN_PITCH + PIN_PITCH / 2);
                m_outList.MoveOrAdd(i, CustomizableLogicConnectInfo.Directions.Right, this, point);
            }
        }

        protected override void LoadImage()
        {
            // Max(1, ...) keeps the Bitmap constructor from getting a zero width or height, which
            // it rejects.
            Bitmap bitmap = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(Color.Black))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f)) {
                g.Clear(Color.White);
                // The border is drawn one pixel inside, since the last drawable pixel is Width -
                // 1.
                g.DrawRectangle(pen, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                g.DrawLine(pen, 0, HEADER_HEIGHT, bitmap.Width, HEADER_HEIGHT);
                // The prefix tells master blocks from local ones at a glance; the name part may be
                // the locked placeholder from SymbolName.
                string strTitle = (IsMasterFb ? "[M] " : "[FB] ") + this.SymbolName;
                g.DrawString(strTitle, font, Brushes.Black, new RectangleF(2, 3, bitmap.Width - 4, HEADER_HEIGHT - 4));
                // Labels follow the raw counts, so a negative count draws no labels.
                for (int i = 0; i < this.FunctionBlockInCount; i++) {
                    g.DrawString("IN" + (i + 1).ToString(), font, Brushes.Black, 4, HEADER_HEIGHT + i * PIN_PITCH + 3);
                }
                for (int i = 0; i < this.FunctionBlockOutCount; i++) {
                    string strText = "OUT" + (i + 1).ToString();
                    SizeF size = g.MeasureString(strText, font);
                    // Output labels are right-aligned by measuring each string and placing it 4
                    // pixels from the right edge.
                    g.DrawString(strText, font, Brushes.Black, bitmap.Width - size.Width - 4, HEADER_HEIGHT + i * PIN_PITCH + 3);
                }
            }
            // The step number is drawn onto the finished bitmap before it is handed to SetImage.
            DrawStepNo(bitmap);
            SetImage(bitmap);
        }

        public override void UpdateStepNo()
        {
            // The image contains the step number, so it is redrawn whenever that number changes.
            base.UpdateStepNo();
            LoadImage();
        }

        public override bool IsSupportProperty
        {
            get { return true; }
        }

        public override bool IsSupportMonitorSelect
        {
            get { return false; }
        }

        public override void ShowPropertyDialog()
        {
            CustomizableLogicFunctionBlockNode node = this.FunctionBlockNode;
            if (node == null)
            {
                return;
            }
            using (CustomizableLogicFunctionBlockPropertyDialog dialog = new CustomizableLogicFunctionBlockPropertyDialog(node)) {
                // The dialog is read-only when this symbol is not editable, when the node sits
                // under a locked ancestor, or when the node is a master FB that is not the
                // template.
                dialog.ReadOnly = !this.IsEditable || node.IsAncestorLocked || (node is CustomizableLogicMasterFbNode && !(node as CustomizableLogicMasterFbNode).IsTemplate);
                if (dialog.ShowDialog() == DialogResult.OK) {
                    // On OK the node raises its change event, which reaches
                    // tvnFunctionBlock_FunctionBlockInfoChanged in each control linked to that
                    // node.
                    node.OnFunctionBlockInfoChanged(EventArgs.Empty);
                    SetModify();
                }
            }
        }

        /// <summary>
        /// Opens the inside of the block.
        /// </summary>
        public void OpenFunctionBlock()
        {
            CustomizableLogicFunctionBlockNode node = this.FunctionBlockNode;
            CustomizableLogicForm form = this.CustomizableLogicForm;
            if (node != null && form != null && node.CanOpenProgram()) {
                // Pointing the inside page at this symbol ties the opened page to the block that
                // was double-clicked, even if another symbol set it first.
                if (this.FunctionBlockTabPage != null) {
                    this.FunctionBlockTabPage.FunctionBlockSymbol = this;
                }
                form.OpenProgram(node);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left)
            {
                OpenFunctionBlock();
            }
        }

        public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            strResultString = string.Empty;
            // Locked symbols are never reported.
            if (search == null || this.IsAncestorLocked)
            {
                return false;
            }
            // A name search matches any case-insensitive substring. A step search needs a positive
            // step number and an exact decimal match. Anything else is left to the base search.
            if (search.IsSearchLogicName && !string.IsNullOrEmpty(search.SearchString)
                && this.FunctionBlockName.IndexOf(search.SearchString, StringComparison.OrdinalIgnoreCase) >= 0) {
                strResultString = this.FunctionBlockName;
                return true;
            }
            if (search.IsSearchStepNo && this.StepNo > 0 && search.SearchString == this.StepNo.ToString()) {
                strResultString = string.Format("{0} (StepNo.{1})", this.FunctionBlockName, this.StepNo);
                return true;
            }
            return base.IsSeatchTarget(search, out strResultString);
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            xmlWriter.WriteElementString(XML_TAG_FB_NAME, this.FunctionBlockName);
            xmlWriter.WriteElementString(XML_TAG_MASTER_GUID, this.FunctionBlockInfo.MasterGuid);
            // The type is written as its number, and ReadXmlElement casts that number back.
            xmlWriter.WriteElementString(XML_TAG_FB_TYPE, ((ushort)m_eFbType).ToString());
            // Counts come from FunctionBlockInfo, so they are the node's values while one is
            // linked.
            xmlWriter.WriteElementString("InCount", this.FunctionBlockInCount.ToString());
            xmlWriter.WriteElementString("OutCount", this.FunctionBlockOutCount.ToString());
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name) {
                case XML_TAG_FB_NAME:
                    // Values go into the local copy only; ResolveFunctionBlockNode later finds the
                    // node from them.
                    m_fbInfo.Name = xmlReader.ReadElementString();
                    break;
                case XML_TAG_MASTER_GUID:
                    // An empty GUID turns off matching by GUID in ResolveFunctionBlockNode and
                    // template creation in EnsureFunctionBlockNode.
                    m_fbInfo.SetMasterGuid(xmlReader.ReadElementString());
                    break;
                case XML_TAG_FB_TYPE:
                    m_eFbType = (CustomizableLogicDef.FbTypes)ConversionFunc.toInt(xmlReader.ReadElementString(), (int)CustomizableLogicDef.FbTypes.LocalFbInstance);
                    break;
                case "InCount":
                    m_fbInfo.InCount = ConversionFunc.toInt(xmlReader.ReadElementString(), 1);
                    break;
                case "OutCount":
                    m_fbInfo.OutCount = ConversionFunc.toInt(xmlReader.ReadElementString(), 1);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> list = base.GetDebugToolTipTextList();
            // The node part shows the node's full tree path, or "-" when no node is linked.
            list.Add(string.Format("FB: {0} ({1}) Node: {2}", this.FunctionBlockName, m_eFbType, m_tvnFunctionBlock != null ? m_tvnFunctionBlock.FullPath : "-"));
            return list;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching the handler stops the node's event from still holding and calling this
            // control.
            if (disposing && m_tvnFunctionBlock != null)
            {
                m_tvnFunctionBlock.FunctionBlockInfoChanged -= new EventHandler(tvnFunctionBlock_FunctionBlockInfoChanged);
            }
            base.Dispose(disposing);
        }
    }
}
