using System.Collections.Generic;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// A catalogue entry that may be limited to some drive models: each &lt;Kisyu&gt; child element
    /// (read as a <see cref="CustomizableLogicKisyuInfo"/>) names a model it applies to; an entry
    /// without any applies to every model.
    /// </summary>
    public abstract class CustomizableLogicSettingKisyuItem : CustomizableLogicSettingItem
    {
        public const string XML_TAG_KISYU = "Kisyu";

        private readonly List<CustomizableLogicKisyuInfo> m_kisyuList = new List<CustomizableLogicKisyuInfo>();

        /// <summary>The models the entry is limited to (empty: all).</summary>
        public List<CustomizableLogicKisyuInfo> KisyuList
        {
            get { return m_kisyuList; }
        }

        /// <summary>True when the entry applies to the model.</summary>
        public virtual bool IsTargetKisyu(CustomizableLogicKisyuInfo kisyuInfo)
        {
            if (m_kisyuList.Count == 0 || kisyuInfo == null)
            {
                return true;
            }
            foreach (CustomizableLogicKisyuInfo item in m_kisyuList)
            {
                if (item.Equals(kisyuInfo))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            if (xmlReader.Name == XML_TAG_KISYU)
            {
                CustomizableLogicKisyuInfo kisyuInfo = new CustomizableLogicKisyuInfo();
                kisyuInfo.ReadXml(xmlReader);
                m_kisyuList.Add(kisyuInfo);
                return;
            }
            base.ReadXmlElement(xmlReader);
        }
    }
}
