/*
 * Reads one step function tab from XML: its function type, parsed as a signal type, and its Group
 * elements, which go to the group list. CreateDictionary passes one child block dictionary down to
 * every group and from there to every block. A single call on a tab therefore collects the entries
 * of all its groups into that dictionary.
 */
namespace ALRIRIO
{
    using System.Xml;

    /// <summary>
    /// ステップファンクションタブ
    /// </summary>
    public class CustomizableLogicStepFunctionTab : CustomizableLogicSettingItem
    {
        /// <summary>
        /// Public tag name for the element that holds one tab.
        /// </summary>
        public const string XML_TAG_FUNCTION = "Function";
        private const string XML_TAG_FUNCTION_TYPE = "FunctionType";
        private CustomizableLogicStepFunctionGroupList m_groupList = new CustomizableLogicStepFunctionGroupList();

        private CustomizableLogicDef.SignalTypes m_eFunctionType;
        /// <summary>ストレージ種類</summary>
        public CustomizableLogicDef.SignalTypes FunctionType
        {
            get { return m_eFunctionType; }
        }

        /// <summary>グループリスト</summary>
        public CustomizableLogicStepFunctionGroupList GroupList
        {
            get { return m_groupList; }
        }

        /// <summary>
        /// ディクショナリを作成します。
        /// </summary>
        /// <param name="dictionary">ステップファンクション子ブロックディクショナリ</param>
        public void CreateDictionary(ref CustomizableLogicStepFunctionChildBlockDictionary dictionary)
        {
            // Groups are visited in list order, each receiving the same dictionary reference.
            foreach (var group in this.m_groupList)
            {
                group.CreateDictionary(ref dictionary);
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
                case XML_TAG_FUNCTION_TYPE:
                    m_eFunctionType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;
                // Matches on the group class's public constant, so both readers use one tag name.
                case CustomizableLogicStepFunctionGroup.XML_TAG_GROUP:
                    this.m_groupList.ReadXmlChildren(xmlReader);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }
}
