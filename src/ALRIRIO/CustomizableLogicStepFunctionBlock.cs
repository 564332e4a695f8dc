/*
 * Holds one block of the step function catalogue read from XML: a block name and a list of child
 * blocks, which CreateDictionary then indexes by their No. ReadXmlElement has to fill the child
 * list before CreateDictionary is called; called earlier, CreateDictionary adds nothing, because
 * the list is still empty.
 */
using System;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A block of the step function catalogue: a name and its child blocks (the logic symbols).
    /// </summary>
    public class CustomizableLogicStepFunctionBlock : CustomizableLogicSettingItem
    {
        public const string XML_TAG_BLOCK = "Block";
        private const string XML_TAG_BLOCK_NAME = "BlockName";
        private const string XML_TAG_NAME = "Name";

        private string m_strBlockName = string.Empty;
        private CustomizableLogicStepFunctionChildBlockList m_childBlockList = new CustomizableLogicStepFunctionChildBlockList();

        public string BlockName
        {
            get { return m_strBlockName; }
        }

        public CustomizableLogicStepFunctionChildBlockList ChildBlockList
        {
            get { return m_childBlockList; }
        }

        /// <summary>
        /// Adds the child blocks by their number (a later block with the same number wins).
        /// </summary>
        public void CreateDictionary(ref CustomizableLogicStepFunctionChildBlockDictionary dictionary)
        {
            // A null dictionary is replaced through the ref parameter, so a caller can pass null
            // for the first block and reuse the result to gather the children of several blocks
            // into one dictionary.
            if (dictionary == null)
            {
                dictionary = new CustomizableLogicStepFunctionChildBlockDictionary();
            }
            foreach (CustomizableLogicStepFunctionChildBlock childBlock in m_childBlockList) {
                // Null children and children with a null No are skipped and never reach the
                // dictionary.
                if (childBlock != null && childBlock.No != null) {
                    dictionary[childBlock.No] = childBlock;
                }
            }
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name) {
                // Both BlockName and Name set the block name; if both appear, the one read last
                // wins.
                case XML_TAG_BLOCK_NAME:
                case XML_TAG_NAME:
                    m_strBlockName = xmlReader.ReadElementString();
                    break;
                case CustomizableLogicStepFunctionChildBlock.XML_TAG_CHILD_BLOCK:
                    // A ChildBlock element hands the reader to the child list, which reads the
                    // child blocks from that point.
                    m_childBlockList.ReadXmlChildren(xmlReader);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }
}
