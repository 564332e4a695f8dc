/*
 * Base control for each symbol on a logic canvas. It keeps the input and output connector lists
 * and the write and monitor function code lists, draws the selection and compare frames, routes
 * mouse and key input to the parent canvas, and saves and loads itself as a Symbol element of the
 * layout XML. Most of its context (form, tab page, drive model, inverter info) is found by walking
 * up from the parent canvas, so these come back null or empty while the symbol isn't placed on
 * one. Initialize calls CreateConnector and then LoadImage; the step list calls AssignFunctionCode
 * and SetInOutFunctionCode during assignment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using CommonParts;
using Interface;

namespace ALRIRIO
{
    /// <summary>
    /// Base of every symbol placed on a logic canvas: connectors, image, selection, layout XML and
    /// the overridable hooks for assignment, monitoring and search.
    /// </summary>
    public abstract class CustomizableLogicSymbolControl : UserControl, ISelectableContol, ICustomizableLogicUndoTarget, ICustomizableLogicLayoutControl, ICustomizableLogicKeyInputControl
    {
        #region Const Parameters
        /// <summary>
        /// WriteXml puts InnerType into the type attribute of the Symbol element.
        /// </summary>
        public const string XML_TAG_SYMBOL = "Symbol";
        public const string XML_ATTRIBUTE_TYPE = "type";
        protected const string XML_TAG_SYMBOL_ID = "SymbolId";
        protected const string XML_TAG_LOCATION_X = "X";
        protected const string XML_TAG_LOCATION_Y = "Y";
        protected const string XML_TAG_WIDTH = "Width";
        protected const string XML_TAG_HEIGHT = "Height";
        protected const string XML_TAG_FUNCTION_CODE = "FunctionCode";
        #endregion

        #region Fields
        /// <summary>
        /// Each connector list is created with its kind, In or Out; GetConnectInfo and
        /// GetConnectInfoList choose between these two lists.
        /// </summary>
        protected CustomizableLogicConnectInfoList m_inList = new CustomizableLogicConnectInfoList(CustomizableLogicConnectInfo.Types.In);
        protected CustomizableLogicConnectInfoList m_outList = new CustomizableLogicConnectInfoList(CustomizableLogicConnectInfo.Types.Out);
        /// <summary>
        /// SetWriteFunctionCode and SetMonitorFunctionCode fill these slot lists by index; the
        /// entries have to exist already, because those setters ignore indexes outside the current
        /// count.
        /// </summary>
        protected CustomizableLogicSymbolWriteFunctionCodeList m_writeFuncCodeList = new CustomizableLogicSymbolWriteFunctionCodeList();
        protected CustomizableLogicSymbolMonitorFunctionCodeList m_monitorFuncCodeList = new CustomizableLogicSymbolMonitorFunctionCodeList();

        private CustomizableLogicDraggableSymbol m_draggable = null;
        /// <summary>
        /// A negative value means no id is set yet; the SymbolId getter then draws a new one.
        /// </summary>
        private long m_lSymbolId = -1L;
        private bool m_bSelected = false;
        private bool m_bPossibleUndoDeleted = false;
        /// <summary>
        /// Used only when the symbol has no canvas parent; with a canvas, DisplayScale returns the
        /// scale of the canvas instead.
        /// </summary>
        private int m_nDisplayScale = 100;
        private Image m_image = null;
        private bool m_bCompareDifference = false;
        /// <summary>
        /// The last state captured by CreateSnapshot; CopySnapshot returns a clone of it.
        /// </summary>
        private CustomizableLogicUndoSnapshot m_snapshot = null;
        /// <summary>
        /// One ToolTip is shared by all symbols and is set on whichever control is hovered.
        /// </summary>
        private static readonly ToolTip s_toolTip = new ToolTip();
        #endregion

        protected CustomizableLogicSymbolControl()
        {
            // Double buffering and user paint let OnPaint draw its frames over the background
            // image with less flicker; ResizeRedraw repaints on every size change.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = CustomizableLogicIni.LAYOUT.SymbolBackRGB;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Margin = Padding.Empty;
            this.Padding = Padding.Empty;
            // The drag helper is created last, bound to this control; Dispose releases it.
            m_draggable = new CustomizableLogicDraggableSymbol(this);
        }

        #region Properties
        /// <summary>Name shown for the symbol.</summary>
        public virtual string SymbolName
        {
            // Defaults to the inner type name; subclasses may override it to show something else.
            get { return InnerType; }
        }

        /// <summary>Type name written in the layout XML.</summary>
        protected abstract string InnerType { get; }

        /// <summary>Type name written in the layout XML.</summary>
        public string SymbolInnerType
        {
            get { return InnerType; }
        }

        /// <summary>Identifier of the symbol in the project.</summary>
        public long SymbolId
        {
            get
            {
                // The id is assigned on first read and stays fixed after that. Reading SymbolId,
                // as the debug tool tip and WriteXmlElement do, therefore assigns one if the
                // layout gave none.
                if (m_lSymbolId < 0)
                {
                    m_lSymbolId = CustomizableLogicIdManager.NewId();
                }
                return m_lSymbolId;
            }
            set
            {
                m_lSymbolId = value;
                // Setting an id, as ReadXmlElement does from the layout, also passes the value to
                // Reserve on the id manager.
                CustomizableLogicIdManager.Reserve(value);
            }
        }

        public Control Instance
        {
            get { return this; }
        }

        public virtual bool Selected
        {
            get { return m_bSelected; }
            set
            {
                // Setting the same value returns early, skipping both the drag-helper update and
                // the repaint.
                if (m_bSelected == value)
                {
                    return;
                }
                m_bSelected = value;
                if (m_draggable != null)
                {
                    // A selected symbol takes part in moves of several symbols; deselecting it
                    // takes it out.
                    m_draggable.MultipleMove = value;
                }
                Invalidate();
            }
        }

        /// <summary>The picture of the symbol.</summary>
        public Image Image
        {
            get { return m_image; }
            // Setting goes through SetImage, so a subclass that overrides SetImage sees every
            // change.
            set { SetImage(value); }
        }

        public CustomizableLogicDraggableSymbol Draggable
        {
            get { return m_draggable; }
        }

        /// <summary>Display scale in percent.</summary>
        public int DisplayScale
        {
            get
            {
                CustomizableLogicCanvasControl canvas = CanvasControl;
                // The scale of the canvas wins whenever a canvas is the parent: a symbol that
                // stored 100 on a canvas at 150 reports 150.
                return (canvas != null) ? canvas.DisplayScale : m_nDisplayScale;
            }
            set { m_nDisplayScale = value; }
        }

        public CustomizableLogicConnectInfoList InList
        {
            get { return m_inList; }
        }

        public CustomizableLogicConnectInfoList OutList
        {
            get { return m_outList; }
        }

        public CustomizableLogicSymbolWriteFunctionCodeList WriteFuncCodeList
        {
            get { return m_writeFuncCodeList; }
        }

        public CustomizableLogicSymbolMonitorFunctionCodeList MonitorFuncCodeList
        {
            get { return m_monitorFuncCodeList; }
        }

        public CustomizableLogicCanvasControl CanvasControl
        {
            // This is null when there is no parent or the parent is not a canvas, and that makes
            // the context properties below return null or empty values.
            get { return this.Parent as CustomizableLogicCanvasControl; }
        }

        public CustomizableLogicTabPage TabPage
        {
            get
            {
                CustomizableLogicCanvasControl canvas = CanvasControl;
                return (canvas != null) ? canvas.TabPage : null;
            }
        }

        public CustomizableLogicForm CustomizableLogicForm
        {
            get
            {
                CustomizableLogicCanvasControl canvas = CanvasControl;
                if (canvas != null && canvas.CustomizableLogicForm != null)
                {
                    return canvas.CustomizableLogicForm;
                }
                // Without a canvas, or when the canvas has no form, this falls back to the form
                // found by FindForm; the cast yields null if that form is of another type.
                return this.FindForm() as CustomizableLogicForm;
            }
        }

        public CustomizableLogicKisyuIni KisyuIni
        {
            get
            {
                CustomizableLogicForm form = CustomizableLogicForm;
                return (form != null) ? form.KisyuIni : null;
            }
        }

        public CustomizableLogicInverterInfo InverterInfo
        {
            get
            {
                CustomizableLogicForm form = CustomizableLogicForm;
                return (form != null) ? form.InverterInfo : null;
            }
        }

        /// <summary>Name of the program (or FB) the symbol is on.</summary>
        public string ProgramName
        {
            get
            {
                CustomizableLogicTabPage tabPage = TabPage;
                return (tabPage != null) ? tabPage.ProgramName : string.Empty;
            }
        }

        /// <summary>Program name and symbol name, for messages.</summary>
        public string SymbolPath
        {
            get
            {
                string strProgram = ProgramName;
                // With no program name the path is just the symbol name; otherwise the two are
                // joined with a slash.
                if (string.IsNullOrEmpty(strProgram))
                {
                    return SymbolName;
                }
                return string.Format("{0}/{1}", strProgram, SymbolName);
            }
        }

        /// <summary>True when the program or FB holding the symbol (or an ancestor) is locked.</summary>
        public bool IsAncestorLocked
        {
            get
            {
                CustomizableLogicTabPage tabPage = TabPage;
                return (tabPage != null) && tabPage.IsAncestorLocked;
            }
        }

        /// <summary>True when the symbol may be edited.</summary>
        public bool IsEditable
        {
            get
            {
                CustomizableLogicCanvasControl canvas = CanvasControl;
                // A canvas that is not editable blocks editing whatever the lock state; otherwise
                // a lock on the program or an ancestor does.
                if (canvas != null && !canvas.Editable)
                {
                    return false;
                }
                return !IsAncestorLocked;
            }
        }

        /// <summary>True while the symbol is deleted but kept for undo.</summary>
        public bool IsPossibleUndoDeleted
        {
            get { return m_bPossibleUndoDeleted; }
            set { m_bPossibleUndoDeleted = value; }
        }

        /// <summary>
        /// Feature switches that default to off; subclasses return true for what they support.
        /// </summary>
        public virtual bool IsSupportProperty { get { return false; } }
        public virtual bool IsSupportMonitorSelect { get { return false; } }
        public virtual bool IsSupportTraceSelect { get { return false; } }
        public virtual bool IsSupportLinkFrom { get { return false; } }
        public virtual bool IsSupportLinkTo { get { return false; } }

        /// <summary>True when the compare with the drive found a difference.</summary>
        public bool CompareDifference
        {
            get { return m_bCompareDifference; }
            // Setting repaints even when the value is unchanged, so OnPaint shows or hides the
            // compare frame at once.
            set { m_bCompareDifference = value; Invalidate(); }
        }
        #endregion

        #region Overridable
        /// <summary>Sets the size, connectors and picture.</summary>
        public virtual void Initialize()
        {
            // Connectors are created before LoadImage runs.
            CreateConnector();
            LoadImage();
        }

        public abstract CustomizableLogicSymbolControl CreateClone();

        protected virtual void CreateConnector()
        {
        }

        protected virtual void LoadImage()
        {
        }

        /// <summary>
        /// The new image is passed to ControlFunc.SwapImage, and then the control repaints.
        /// </summary>
        protected virtual void SetImage(Image newImage)
        {
            m_image = newImage;
            ControlFunc.SwapImage(this, newImage);
            Invalidate();
        }

        public virtual void ShowPropertyDialog()
        {
        }

        public virtual void JumpLinkFrom()
        {
        }

        public virtual void JumpLinkTo()
        {
        }

        /// <summary>
        /// Default for symbols that supply no input value: usValue is 0 and false is returned.
        /// </summary>
        public virtual bool GetInputFunctionCodeValue(CustomizableLogicSymbolControl sender, int nIndex, int nStepNo, string strFunctionCode, bool bNonrmalOpen, out ushort usValue)
        {
            usValue = 0;
            return false;
        }

        /// <summary>
        /// The default reports success, so a symbol with no outputs to set does not fail the
        /// assignment.
        /// </summary>
        public virtual bool SetOutputFunctionCode(CustomizableLogicSymbolControl sender, int nStepNo)
        {
            return true;
        }

        public virtual bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            strResultString = string.Empty;
            return false;
        }

        protected virtual List<string> GetToolTipTextList()
        {
            List<string> list = new List<string>();
            list.Add(SymbolName);
            return list;
        }

        protected virtual List<string> GetDebugToolTipTextList()
        {
            List<string> list = new List<string>();
            list.Add("<CustomizableLogicSymbolControl>");
            list.Add(string.Format("SymbolId: {0}", SymbolId));
            list.Add(string.Format("InnerType: {0}", InnerType));
            list.Add(string.Format("Location: {0}", Location));
            return list;
        }

        /// <summary>Called after the layout has been read and every symbol exists.</summary>
        public virtual void OnAfterLayout()
        {
        }

        public virtual bool IsNormalOpenConnector(CustomizableLogicConnectInfo connectInfo)
        {
            return true;
        }

        public virtual CustomizableLogicDef.SignalTypes GetSignalType(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
        {
            return CustomizableLogicDef.SignalTypes.None;
        }

        /// <summary>
        /// By default a change of inverter only reloads the picture.
        /// </summary>
        public virtual void OnInverterChanged(CustomizableLogicInverterInfo newInverterInfo)
        {
            LoadImage();
        }

        /// <summary>
        /// The default succeeds for both assignment passes; CustomizableLogicStepInfoList records
        /// any step that returns false in the error list.
        /// </summary>
        public virtual bool AssignFunctionCode(CustomizableLogicKisyuIni kisyuIni)
        {
            return true;
        }

        public virtual bool SetInOutFunctionCode()
        {
            return true;
        }

        public virtual void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
        }
        #endregion

        #region Public
        /// <summary>Connectors of the given kind (In, Out, or both for InOut).</summary>
        public List<CustomizableLogicConnectInfo> GetConnectInfoList(CustomizableLogicConnectInfo.Types eType)
        {
            List<CustomizableLogicConnectInfo> list = new List<CustomizableLogicConnectInfo>();
            // InOut gives both lists, inputs first and then outputs. The result is a new list, so
            // callers may change it without changing the connector lists.
            if (eType == CustomizableLogicConnectInfo.Types.In || eType == CustomizableLogicConnectInfo.Types.InOut)
            {
                list.AddRange(m_inList);
            }
            if (eType == CustomizableLogicConnectInfo.Types.Out || eType == CustomizableLogicConnectInfo.Types.InOut)
            {
                list.AddRange(m_outList);
            }
            return list;
        }

        /// <summary>Connector by kind and index, or null.</summary>
        public CustomizableLogicConnectInfo GetConnectInfo(CustomizableLogicConnectInfo.Types eType, int nIndex)
        {
            // Any kind other than In, InOut included, reads the output list.
            CustomizableLogicConnectInfoList list = (eType == CustomizableLogicConnectInfo.Types.In) ? m_inList : m_outList;
            if (nIndex < 0 || nIndex >= list.Count)
            {
                return null;
            }
            return list[nIndex];
        }

        /// <summary>Sets a code to write (value converted in the data format of the drive model) and logs it.</summary>
        protected void SetWriteFunctionCode(int nIndex, string strFuncCode, double dValue, ushort usFormat, int nStepNo)
        {
            // An index outside the slot list is ignored: the slot stays as it was and no log line
            // is written.
            if (nIndex < 0 || nIndex >= m_writeFuncCodeList.Count)
            {
                return;
            }
            CustomizableLogicInverterInfo inverterInfo = InverterInfo;
            CustomizableLogicSymbolWriteFunctionCode item = m_writeFuncCodeList[nIndex];
            item.Code = strFuncCode;
            // Kisyu code 0 is passed when no inverter info or model is known; PrdAdaptor.ToUInt16
            // then converts dValue in usFormat to the 16-bit value kept in the slot.
            int nKisyu = (inverterInfo != null && inverterInfo.Kisyu != null) ? (int)inverterInfo.Kisyu.GetLoaderKisyuCode() : 0;
            item.Value = PrdAdaptor.ToUInt16(nKisyu, dValue, usFormat);
            CustomizableLogicForm form = CustomizableLogicForm;
            if (form != null)
            {
                // The Debug log line records the symbol path, the step number, and the code with
                // its value before and after conversion.
                form.LogWriter(string.Format(CustomizableLogicResources.FunctionCode_SymbolAndInfo_Format, SymbolPath, nStepNo,
                    CustomizableLogicFunc.GetFunctionCodeLogMessage(item.Code, usFormat, dValue, item.Value)), CustomizableLogicLog.LogTypes.Debug, 1);
            }
        }

        /// <summary>Sets a code to monitor.</summary>
        protected void SetMonitorFunctionCode(int nIndex, string strFuncCode)
        {
            if (nIndex < 0 || nIndex >= m_monitorFuncCodeList.Count)
            {
                return;
            }
            m_monitorFuncCodeList[nIndex].Code = strFuncCode;
        }

        /// <summary>Marks the canvas (and so the project) as changed.</summary>
        public void SetModify()
        {
            CustomizableLogicCanvasControl canvas = CanvasControl;
            if (canvas != null)
            {
                canvas.SetModify();
            }
        }

        /// <summary>Shows the symbol: opens its tab, scrolls to it and selects it alone.</summary>
        public void JumpTo()
        {
            CustomizableLogicCanvasControl canvas = CanvasControl;
            if (canvas == null)
            {
                return;
            }
            CustomizableLogicTabPage tabPage = canvas.TabPage;
            // The tab is selected only when it sits in a TabControl; selecting, scrolling and
            // focusing happen either way.
            if (tabPage != null && tabPage.Parent is TabControl)
            {
                (tabPage.Parent as TabControl).SelectedTab = tabPage;
            }
            canvas.SetSelected(this);
            canvas.ScrollControlIntoViewSafe(this);
            this.Focus();
        }

        /// <summary>Applies a new display scale (percent) to the size, location and connectors.</summary>
        public virtual void SetScale(int nScale)
        {
            // The scale is stored even when a canvas is the parent, although DisplayScale then
            // reports the value of the canvas.
            m_nDisplayScale = nScale;
            if (m_draggable != null)
            {
                m_draggable.ApplyScale(nScale);
            }
            // The connectors are rescaled after the drag helper has rescaled the size and
            // location.
            m_inList.SetScale(nScale);
            m_outList.SetScale(nScale);
            Invalidate();
        }

        /// <summary>Records the 100% size and location from the current view values.</summary>
        public void UpdateScale100()
        {
            if (m_draggable != null)
            {
                CustomizableLogicCanvasControl canvas = CanvasControl;
                // The view location is first turned back into logical canvas coordinates; then
                // both size and location are converted to 100% grid values at the current scale.
                Point logical = (canvas != null) ? canvas.ToLogicalPoint(this.Location) : this.Location;
                m_draggable.Scale100Size = CustomizableLogicFunc.Convert_GridPoint(this.Size, DisplayScale);
                m_draggable.Scale100Location = CustomizableLogicFunc.Convert_GridPoint(logical, DisplayScale);
            }
        }

        /// <summary>Brings the symbol and its connected lines to the front.</summary>
        public void BringToFrontWithLine()
        {
            this.BringToFront();
            m_inList.BringToFrontWithLine();
            m_outList.BringToFrontWithLine();
        }

        /// <summary>Removes every connection of the symbol.</summary>
        public void DisconnectAll()
        {
            foreach (CustomizableLogicConnectInfo info in GetConnectInfoList(CustomizableLogicConnectInfo.Types.InOut))
            {
                info.Disconnect();
            }
        }

        /// <summary>Text for the tool tip.</summary>
        public string ToolTipText
        {
            get
            {
                List<string> list = GetToolTipTextList();
                // Debug lines are appended only when the configured log debug level is 1 or more.
                if (CustomizableLogicIni.LOG.DebugLevel >= 1)
                {
                    list.AddRange(GetDebugToolTipTextList());
                }
                // Lines are joined with newlines; an empty list gives an empty string.
                return string.Join(Environment.NewLine, list.ToArray());
            }
        }
        #endregion

        #region Layout XML
        /// <summary>Writes the symbol element.</summary>
        public void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_SYMBOL);
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_TYPE, InnerType);
            // Subclasses extend WriteXmlElement and call the base first, as the step control does,
            // so the base fields come first inside the element.
            WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();
        }

        /// <summary>Reads the child elements of the symbol element the reader stands on.</summary>
        public void ReadXml(XmlReader xmlReader)
        {
            // XmlLoopReader calls ReadXmlElement for each child. Overrides handle their own tags
            // and pass the rest to the base, whose default case skips elements it does not know.
            XmlLoopReader.ReadXmlElement(xmlReader, ReadXmlElement);
        }

        protected virtual void WriteXmlElement(XmlWriter xmlWriter)
        {
            CustomizableLogicCanvasControl canvas = CanvasControl;
            // With a canvas, the saved location is the view location turned back into logical
            // coordinates at 100%. Without a canvas it is the stored 100% location of the drag
            // helper, or the raw location if there is no helper.
            Point location = (canvas != null)
                ? CustomizableLogicFunc.Convert_GridPoint(canvas.ToLogicalPoint(this.Location), DisplayScale)
                : ((m_draggable != null) ? m_draggable.Scale100Location : this.Location);
            xmlWriter.WriteElementString(XML_TAG_SYMBOL_ID, SymbolId.ToString());
            xmlWriter.WriteElementString(XML_TAG_LOCATION_X, location.X.ToString());
            xmlWriter.WriteElementString(XML_TAG_LOCATION_Y, location.Y.ToString());
            m_inList.WriteXml(xmlWriter);
            m_outList.WriteXml(xmlWriter);
            m_writeFuncCodeList.WriteXml(xmlWriter);
            m_monitorFuncCodeList.WriteXml(xmlWriter);
        }

        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case XML_TAG_SYMBOL_ID:
                    // Assigning through the SymbolId setter also reserves the parsed id.
                    SymbolId = CustomizableLogicIdManager.Parse(xmlReader.ReadElementString());
                    break;
                case XML_TAG_LOCATION_X:
                    {
                        // A missing or unparsable X reads as 0. The 100% value goes to the drag
                        // helper, and the view X is derived from it at the current scale with Y
                        // kept; the Y case below works the same way with X kept.
                        int x = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                        if (m_draggable != null)
                        {
                            m_draggable.Scale100Location = new Point(x, m_draggable.Scale100Location.Y);
                        }
                        this.Location = new Point(CustomizableLogicFunc.Convert_ViewPoint(new Point(x, 0), DisplayScale).X, this.Location.Y);
                    }
                    break;
                case XML_TAG_LOCATION_Y:
                    {
                        int y = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                        if (m_draggable != null)
                        {
                            m_draggable.Scale100Location = new Point(m_draggable.Scale100Location.X, y);
                        }
                        this.Location = new Point(this.Location.X, CustomizableLogicFunc.Convert_ViewPoint(new Point(0, y), DisplayScale).Y);
                    }
                    break;
                case CustomizableLogicConnectInfoList.XML_TAG_CONNECTORS:
                    {
                        string strType = xmlReader.GetAttribute(CustomizableLogicConnectInfoList.XML_ATTRIBUTE_TYPE);
                        // Any type attribute other than Out, a missing attribute included, loads
                        // the input connectors.
                        if (strType == CustomizableLogicConnectInfo.ToString(CustomizableLogicConnectInfo.Types.Out))
                        {
                            m_outList.ReadXml(xmlReader);
                        }
                        else
                        {
                            m_inList.ReadXml(xmlReader);
                        }
                    }
                    break;
                case CustomizableLogicSymbolWriteFunctionCodeList.XML_TAG_WRITE_FUNCTION_CODES:
                    m_writeFuncCodeList.ReadXml(xmlReader);
                    break;
                case CustomizableLogicSymbolMonitorFunctionCodeList.XML_TAG_MONITOR_FUNCTION_CODES:
                    m_monitorFuncCodeList.ReadXml(xmlReader);
                    break;
                default:
                    // Unknown elements are skipped so the loop reader moves past them.
                    xmlReader.Skip();
                    break;
            }
        }
        #endregion

        #region Undo (ICustomizableLogicUndoTarget)
        public void CreateSnapshot()
        {
            m_snapshot = new CustomizableLogicUndoSnapshot(this);
        }

        public CustomizableLogicUndoSnapshot CopySnapshot()
        {
            // Without a stored snapshot, a fresh one is taken from the current state.
            return (m_snapshot != null) ? m_snapshot.Clone() : new CustomizableLogicUndoSnapshot(this);
        }

        public void DeletePossibleUndo(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            // Deleting for undo only flags, hides and deselects the symbol; UndoDelete clears the
            // flag and shows it again.
            m_bPossibleUndoDeleted = true;
            this.Visible = false;
            this.Selected = false;
        }

        public void UndoMove(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            if (undoSnapshot != null)
            {
                undoSnapshot.RestoreLocation(this);
            }
        }

        public void UndoAdd(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            // Undoing an add hides the symbol in the same way as a delete.
            DeletePossibleUndo(undoSnapshot);
        }

        public void UndoDelete(CustomizableLogicUndoSnapshot snapshot)
        {
            // Only visibility comes back; the symbol stays deselected.
            m_bPossibleUndoDeleted = false;
            this.Visible = true;
        }

        public void OnBufferRemoved(CustomizableLogicDef.UndoOperations eOperation, CustomizableLogicUndoSnapshot undoSnapshot)
        {
        }

        public void OnMoved(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            // A finished move takes a new snapshot, so the next CopySnapshot holds the new
            // location.
            CreateSnapshot();
        }

        public void RedoMove(CustomizableLogicUndoSnapshot undoSnapshot)
        {
            if (undoSnapshot != null)
            {
                undoSnapshot.RestoreLocation(this);
            }
        }
        #endregion

        #region Key input (ICustomizableLogicKeyInputControl)
        public virtual bool SendCmdKey(ref Message msg, Keys keyData)
        {
            CustomizableLogicCanvasControl canvas = CanvasControl;
            // Keys go to the canvas; with no canvas nothing is handled and false is returned.
            return (canvas != null) && canvas.SendCmdKey(ref msg, keyData);
        }

        public virtual void SendKeyEvent(KeyEventArgs e)
        {
            CustomizableLogicCanvasControl canvas = CanvasControl;
            if (canvas != null)
            {
                canvas.SendKeyEvent(e);
            }
        }
        #endregion

        #region Events
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paints first, so both frames are drawn on top of the background image.
            base.OnPaint(e);
            if (m_bCompareDifference)
            {
                using (Pen pen = new Pen(CustomizableLogicIni.LAYOUT.CompareDifferenceRGB, 2))
                {
                    // The 2-pixel compare frame is inset by 1 so it stays inside the bounds; the
                    // dashed selection frame runs along the outer edge.
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
                }
            }
            if (m_bSelected)
            {
                using (Pen pen = new Pen(CustomizableLogicCanvasControl.SelectionColor))
                {
                    pen.DashStyle = DashStyle.Dash;
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            CustomizableLogicCanvasControl canvas = CanvasControl;
            if (canvas != null)
            {
                // The canvas is told of the press before the base raises MouseDown; MouseUp below
                // follows the same order.
                canvas.OnSymbolMouseDown(this, e);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            CustomizableLogicCanvasControl canvas = CanvasControl;
            if (canvas != null)
            {
                canvas.OnSymbolMouseUp(this, e);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // Any exception from setting the tool tip is swallowed, so hovering does not throw.
            try
            {
                s_toolTip.SetToolTip(this, ToolTipText);
            }
            catch { }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // After the base handler runs, OnParentMoved is called on every connector, inputs and
            // outputs alike.
            foreach (CustomizableLogicConnectInfo info in GetConnectInfoList(CustomizableLogicConnectInfo.Types.InOut))
            {
                info.OnParentMoved();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The drag helper is disposed and cleared only when disposing from code, and
                // before the base dispose.
                if (m_draggable != null)
                {
                    m_draggable.Dispose();
                    m_draggable = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
