/*
 * Represents a function block as a tree node whose name, input and output counts, explanation and
 * comment are all kept in one info object, so the tree label, the XML and the property dialog read
 * and write the same values. Setting the name or copying in a whole info object also updates the
 * node label and resets the relative path. The property dialog brackets its edits with
 * OnBeforePropertyChanged and OnAfterPropertyChanged, which sets a changed flag that
 * ResetPropertyChanged clears. OnFunctionBlockInfoChanged refreshes the label, the path and the
 * tab page title before raising FunctionBlockInfoChanged. When XML is read, only the info element
 * is handled here and other elements go to the base class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// A function block in the project tree (local or master).
    /// </summary>
    public abstract class CustomizableLogicFunctionBlockNode : CustomizableLogicXmlNode, ICustomizableLogicFunctionBlock
    {
        public const string XML_TAG_FUNCTION_BLOCK = "FunctionBlock";

        /// <summary>
        /// Owned by the node and never reassigned: SetFunctionBlockInfo copies into it rather than
        /// swapping it, so a reference obtained from FunctionBlockInfo stays current.
        /// </summary>
        private CustomizableLogicFunctionBlockInfo m_fbInfo = new CustomizableLogicFunctionBlockInfo();
        /// <summary>
        /// Set by OnAfterPropertyChanged and cleared only by ResetPropertyChanged.
        /// </summary>
        private bool m_bPropertyChanged = false;

        public event EventHandler FunctionBlockInfoChanged;

        protected CustomizableLogicFunctionBlockNode() : base()
        {
        }

        public override string XmlTag
        {
            get { return XML_TAG_FUNCTION_BLOCK; }
        }

        public CustomizableLogicFunctionBlockInfo FunctionBlockInfo
        {
            get { return m_fbInfo; }
        }

        public string FunctionBlockName
        {
            get { return m_fbInfo.Name; }
            set
            {
                m_fbInfo.Name = value;
                // Keeps the tree label in step with the stored name, then resets the relative
                // path, the same pair of steps SetFunctionBlockInfo and OnFunctionBlockInfoChanged
                // take.
                this.Text = value;
                this.ResetRelativePath();
            }
        }

        public int FunctionBlockInCount
        {
            get { return m_fbInfo.InCount; }
            set { m_fbInfo.InCount = value; }
        }

        public int FunctionBlockOutCount
        {
            get { return m_fbInfo.OutCount; }
            set { m_fbInfo.OutCount = value; }
        }

        public string FunctionBlockExplanation
        {
            get { return m_fbInfo.Explanation; }
            set { m_fbInfo.Explanation = value; }
        }

        /// <summary>
        /// Explanation and FunctionBlockExplanation are two routes to the same stored field.
        /// </summary>
        public override string Explanation
        {
            get { return m_fbInfo.Explanation; }
            set { m_fbInfo.Explanation = value; }
        }

        public override string Comm
        {
            get { return m_fbInfo.Comm; }
            set { m_fbInfo.Comm = value; }
        }

        /// <summary>
        /// Nesting depth: 1 for a block directly in a folder or program, 2 for a block inside it...
        /// </summary>
        public int Depth
        {
            get
            {
                // Counts this node plus every function block ancestor, skipping folders and other
                // nodes. Example: a block under a block under a folder passes one block and the
                // folder on the way up, giving 2.
                int nDepth = 1;
                for (TreeNode node = this.Parent; node != null; node = node.Parent) {
                    if (node is CustomizableLogicFunctionBlockNode) {
                        nDepth++;
                    }
                }
                return nDepth;
            }
        }

        public bool IsPropertyChanged
        {
            get { return m_bPropertyChanged; }
        }

        public virtual CustomizableLogicDef.FileTypes FileType
        {
            // A locked block reports the encrypted file type, an unlocked one the not-encrypted
            // type.
            get { return this.IsLocked ? CustomizableLogicDef.FileTypes.EncriptedFb : CustomizableLogicDef.FileTypes.NotEncriptedFb; }
        }

        public void SetFunctionBlockInfo(CustomizableLogicFunctionBlockInfo fbInfo)
        {
            // A null argument leaves the node unchanged.
            if (fbInfo == null)
            {
                return;
            }
            m_fbInfo.CopyFrom(fbInfo);
            this.Text = m_fbInfo.Name;
            this.ResetRelativePath();
        }

        public virtual void OnBeforePropertyChanged()
        {
        }

        public virtual void OnAfterPropertyChanged()
        {
            m_bPropertyChanged = true;
            this.Text = m_fbInfo.Name;
        }

        public void ResetPropertyChanged()
        {
            m_bPropertyChanged = false;
            // Also clears the name-changed state held in the info object, so both change markers
            // restart together.
            m_fbInfo.ResetNameChanged();
        }

        public virtual void OnFunctionBlockInfoChanged(EventArgs e)
        {
            this.Text = m_fbInfo.Name;
            this.ResetRelativePath();
            // The title is refreshed only when the node has a tab page.
            if (this.CustomizableLogicTabPage != null)
            {
                this.CustomizableLogicTabPage.UpdateText();
            }
            if (FunctionBlockInfoChanged != null)
            {
                FunctionBlockInfoChanged(this, e);
            }
        }

        public override CustomizableLogicXmlNode CreateChildNode()
        {
            // Children created under any function block are local FB nodes, whatever the type of
            // this node.
            return new CustomizableLogicLocalFbNode();
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            m_fbInfo.WriteXml(xmlWriter);
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // Only the info element is read here, and the label is set from the name just read;
            // any other element is left to the base class.
            if (xmlReader.Name == CustomizableLogicFunctionBlockInfo.XML_TAG_INFO) {
                m_fbInfo.ReadXml(xmlReader);
                this.Text = m_fbInfo.Name;
            } else {
                base.ReadXmlElement(xmlReader);
            }
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> list = base.GetDebugToolTipTextList();
            // Adds the master id and the in/out counts to the base tooltip lines.
            list.Add(string.Format("MasterGuid: {0}", m_fbInfo.MasterGuid));
            list.Add(string.Format("In/Out: {0}/{1}", m_fbInfo.InCount, m_fbInfo.OutCount));
            return list;
        }
    }
}
