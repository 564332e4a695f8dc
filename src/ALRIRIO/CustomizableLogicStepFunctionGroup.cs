/*
 * Reads one step function group from XML: the Grouping flag, the group name, and the blocks under
 * each Block element, which go to its block list. CreateDictionary walks those blocks and lets
 * each one add its entries to a shared child block dictionary. That is the same dictionary a tab
 * passes down through all of its groups. Any other tag goes to the base class.
 */
namespace ALRIRIO
{
    using System;
    using System.Xml;

    /// <summary>
    /// ステップファンクショングループ
    /// </summary>
    public class CustomizableLogicStepFunctionGroup : CustomizableLogicSettingItem
    {
        /// <summary>
        /// Public so that the tab's reader can match group elements by the same name.
        /// </summary>
        public const string XML_TAG_GROUP = "Group";
        private const string XML_TAG_GROUPING = "Grouping";
        private const string XML_TAG_GROUPNAME = "GroupName";
        private string m_strGroupName = string.Empty;
        private bool m_bGrouping;
        private CustomizableLogicStepFunctionBlockList m_blockList = new CustomizableLogicStepFunctionBlockList();

        /// <summary>子ブロックなしか</summary>
        public Boolean Grouping
        {
            get { return m_bGrouping; }
        }

        /// <summary>グループ名</summary>
        public string GroupName
        {
            get { return m_strGroupName; }
        }

        /// <summary>ブロックリスト</summary>
        public CustomizableLogicStepFunctionBlockList BlockList
        {
            get { return m_blockList; }
        }

        /// <summary>
        /// ディクショナリを作成します。
        /// </summary>
        /// <param name="dictionary">ステップファンクション子ブロックディクショナリ</param>
        public void CreateDictionary(ref CustomizableLogicStepFunctionChildBlockDictionary dictionary)
        {
            // The same dictionary reference is handed to each block in list order, so entries
            // build up across all blocks of the group.
            foreach (var block in this.m_blockList)
            {
                block.CreateDictionary(ref dictionary);
            }
        }

        /// <summary>
        /// XmlElementから読み込みを行います。
        /// </summary>
        /// <param name="xmlReader">Xmlの各要素を示すXmlReaderオブジェクト</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // ブロック名
            switch (xmlReader.Name)
            {
                case XML_TAG_GROUPING:
                    m_bGrouping = ConversionFunc.toBool(xmlReader.ReadElementString());
                    break;
                case XML_TAG_GROUPNAME:
                    m_strGroupName = xmlReader.ReadElementString();
                    break;
                // Block elements are not read here but handed to the block list as a whole.
                case "Block":
                    this.m_blockList.ReadXmlChildren(xmlReader);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }

    }
}
