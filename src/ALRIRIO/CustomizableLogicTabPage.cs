/*
 * Wraps the canvas of one tree node in a tab page. The constructor docks a new canvas control to
 * fill the page and links the node back to the page, and Dispose undoes that link only while it
 * still points here. The saved and assigned layout flags share one bit field. SetLayoutFlag
 * changes bits, refreshes the caption through UpdateText and notifies a parent
 * CustomizableLogicTabControl only when the field really changed. Selection, search collection and
 * layout XML reading and writing are handed on to the canvas control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// A tab page showing the canvas of a program or function block tree node.
    /// </summary>
    public class CustomizableLogicTabPage : TabPage
    {
        /// <summary>
        /// Created once in the constructor with this page as its owner; the selection, search and
        /// layout XML calls of the page all go through it.
        /// </summary>
        private readonly CustomizableLogicCanvasControl m_canvasControl;
        private CustomizableLogicTreeNode m_treeNode;
        /// <summary>
        /// Starts with only Saved set, so a new page shows its plain name until SetLayoutFlag
        /// clears that bit.
        /// </summary>
        private CustomizableLogicDef.LayoutFlags m_eLayoutFlags = CustomizableLogicDef.LayoutFlags.Saved;

        public CustomizableLogicTabPage(CustomizableLogicTreeNode treeNode)
        {
            m_treeNode = treeNode;
            // A null node gives an empty caption, and ProgramName then falls back to this Text.
            this.Text = (treeNode != null) ? treeNode.Text : string.Empty;
            this.UseVisualStyleBackColor = true;
            m_canvasControl = new CustomizableLogicCanvasControl(this);
            m_canvasControl.Dock = DockStyle.Fill;
            m_canvasControl.AutoScroll = true;
            this.Controls.Add(m_canvasControl);
            if (treeNode != null)
            {
                // The back link lets the node reach its page; Dispose clears it again only if it
                // still refers to this page.
                treeNode.CustomizableLogicTabPage = this;
            }
        }

        #region Properties
        public CustomizableLogicCanvasControl CanvasControl
        {
            get { return m_canvasControl; }
        }

        public CustomizableLogicTreeNode CustomizableLogicTreeNode
        {
            get { return m_treeNode; }
            set { m_treeNode = value; }
        }

        /// <summary>Program or function block.</summary>
        public virtual CustomizableLogicDef.TabPages Type
        {
            get
            {
                // The program test comes first and the function block test second; any other node
                // type, or a null node, yields Unknown.
                if (m_treeNode is CustomizableLogicProgramNode)
                {
                    return CustomizableLogicDef.TabPages.Program;
                }
                if (m_treeNode is CustomizableLogicFunctionBlockNode)
                {
                    return CustomizableLogicDef.TabPages.FunctionBlock;
                }
                return CustomizableLogicDef.TabPages.Unknown;
            }
        }

        /// <summary>Name of the program or function block.</summary>
        public string ProgramName
        {
            get { return (m_treeNode != null) ? m_treeNode.Text : this.Text; }
        }

        /// <summary>Text naming the page in the output log.</summary>
        public string LogOutputText
        {
            get
            {
                if (m_treeNode == null)
                {
                    return this.Text;
                }
                // Example: a RelativePath of "\Programs\Main" gives "Programs\Main", since
                // TrimStart removes every leading backslash; a null or empty path falls back to
                // the node text.
                string strPath = m_treeNode.RelativePath;
                return string.IsNullOrEmpty(strPath) ? m_treeNode.Text : strPath.TrimStart('\\');
            }
        }

        /// <summary>True when the node (or an ancestor) is locked.</summary>
        public bool IsAncestorLocked
        {
            get { return (m_treeNode != null) && m_treeNode.IsAncestorLocked; }
        }

        public bool IsSaved
        {
            get { return (m_eLayoutFlags & CustomizableLogicDef.LayoutFlags.Saved) != 0; }
        }

        public bool IsAssigned
        {
            get { return (m_eLayoutFlags & CustomizableLogicDef.LayoutFlags.Assigned) != 0; }
        }

        public CustomizableLogicDef.LayoutFlags LayoutFlags
        {
            get { return m_eLayoutFlags; }
        }
        #endregion

        /// <summary>Sets or clears layout flags (saved, assigned) and tells the tab control.</summary>
        public void SetLayoutFlag(CustomizableLogicDef.LayoutFlags eFlag, bool bValue)
        {
            // The old value is kept so that the tab control is told only about a real change, for
            // example not when an already set bit is set again.
            CustomizableLogicDef.LayoutFlags old = m_eLayoutFlags;
            if (bValue)
            {
                m_eLayoutFlags |= eFlag;
            }
            else
            {
                // Clearing uses the complement of eFlag, so only the given bits are removed, even
                // when eFlag holds several bits, and all other bits stay as they were.
                m_eLayoutFlags &= ~eFlag;
            }
            // The caption is refreshed even when the flags did not change.
            UpdateText();
            if (old != m_eLayoutFlags)
            {
                // If the page is not yet inside a CustomizableLogicTabControl (no parent, or a
                // plain tab control), the cast gives null and nobody is notified.
                CustomizableLogicTabControl tabControl = this.Parent as CustomizableLogicTabControl;
                if (tabControl != null)
                {
                    tabControl.OnLayoutFlagChanged(this);
                }
            }
        }

        /// <summary>Shows the node name, with a mark while there are unsaved changes.</summary>
        public void UpdateText()
        {
            string strName = ProgramName;
            // Example: a node named "Main" with the Saved bit cleared shows "Main *"; once Saved
            // is set again the mark disappears.
            this.Text = IsSaved ? strName : strName + " *";
        }

        public List<CustomizableLogicSymbolControl> GetSelectedSymbolList()
        {
            return m_canvasControl.GetSelectedSymbolList();
        }

        /// <summary>Adds the searchable symbols of the page to a search collection.</summary>
        public void CollectSearchSymbol(CustomizableLogicSearchSymbolCollection collection)
        {
            if (collection == null)
            {
                return;
            }
            List<CustomizableLogicSymbolControl> symbols = new List<CustomizableLogicSymbolControl>();
            // Symbols are taken in the location order the canvas returns, and the false argument
            // is passed on as given.
            foreach (CustomizableLogicCanvasControl.SymbolLocation location in m_canvasControl.GetSymbolListLocationOrder<CustomizableLogicSymbolControl>(false))
            {
                symbols.Add(location.SymbolControl);
            }
            // The page is passed along with its symbols so that each match can be traced back to
            // this page.
            collection.AddRange(this, symbols);
        }

        /// <summary>Writes the layout (the children of the Layout element).</summary>
        public void WriteLayoutXml(XmlWriter xmlWriter)
        {
            m_canvasControl.WriteLayoutXml(xmlWriter);
        }

        /// <summary>Reads the layout from the Layout element the reader stands on.</summary>
        public void ReadLayoutXml(XmlReader xmlReader)
        {
            // The existing layout is cleared first, so the symbols read from XML replace those on
            // the canvas instead of being added to them.
            m_canvasControl.ClearLayout();
            m_canvasControl.ReadLayoutXml(xmlReader);
        }

        protected override void Dispose(bool disposing)
        {
            // The link is cleared only when disposing and only while the node still refers to this
            // page, so a page that has since taken over the node keeps its link.
            if (disposing && m_treeNode != null && m_treeNode.CustomizableLogicTabPage == this)
            {
                m_treeNode.CustomizableLogicTabPage = null;
            }
            base.Dispose(disposing);
        }
    }
}
