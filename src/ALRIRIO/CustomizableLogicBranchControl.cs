/*
 * A diagram symbol that splits one input into two or three outputs. Its branch type picks the
 * output connectors, the toolbox name and the image. Initialize fixes the size, builds connectors
 * from that size and then loads the image. Serialisation adds a BranchType element holding the
 * type as a signed byte number, and reading restores it before the base class handles the other
 * elements.
 */
using System.Drawing;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// tunagari 
    /// </summary>
    public class CustomizableLogicBranchControl : CustomizableLogicSymbolControl
    {
        public const string INNER_TYPE = "Branch";
        private CustomizableLogicDef.BranchTypes m_eBranchType;
        
        #region Const Parameters
        //XML
        private const string XML_TAG_BRANCH_TYPE = "BranchType";
        #endregion

        public CustomizableLogicBranchControl(CustomizableLogicDef.BranchTypes eBranchType)
        {
            m_eBranchType = eBranchType;
        }

        public override string SymbolName
        {
            get
            {
                string strSymbolName = string.Empty;

                // Any value other than UR, DR or UDR leaves the name as the empty string.
                switch (m_eBranchType)
                {
                    case CustomizableLogicDef.BranchTypes.UR: strSymbolName = CustomizableLogicResources.ToolBox_Branch_UR; break;
                    case CustomizableLogicDef.BranchTypes.DR: strSymbolName = CustomizableLogicResources.ToolBox_Branch_DR; break;
                    case CustomizableLogicDef.BranchTypes.UDR: strSymbolName = CustomizableLogicResources.ToolBox_Branch_UDR; break;
                }

                return strSymbolName;
            }
        }

        protected override string InnerType
        {
            get
            {
                return INNER_TYPE;
            }
        }

        public override void Initialize()
        {
            // The size must be set before CreateConnector, because every connector point is
            // computed from Width and Height.
            this.Size = new Size(40, 20);

            CreateConnector();
            LoadImage();
        }

        public override CustomizableLogicSymbolControl CreateClone()
        {
            // Only the branch type is carried over; the clone gets its size, connectors and image
            // when Initialize is called on it.
            return new CustomizableLogicBranchControl(m_eBranchType);
        }

        protected override void CreateConnector()
        {
            m_inList.Clear();
            // Both lists are cleared first, so calling this again rebuilds the connectors rather
            // than adding to them. With the 40x20 size the input sits at (0,10).
            m_inList.Add(CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, this.Height / 2));

            m_outList.Clear();
            switch (m_eBranchType)
            {
                case CustomizableLogicDef.BranchTypes.UR:
                    // At 40x20 this gives Top at (20,0) and Right at (40,10); Bottom, in the other
                    // cases, is at (20,20).
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Top, this, new Point(this.Width / 2, 0));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(this.Width, this.Height / 2));                    
                    break;

                case CustomizableLogicDef.BranchTypes.DR:
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Bottom, this, new Point(this.Width / 2, this.Height));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(this.Width, this.Height / 2));
                    break;

                case CustomizableLogicDef.BranchTypes.UDR:
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Top, this, new Point(this.Width / 2, 0));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Bottom, this, new Point(this.Width / 2, this.Height));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(this.Width, this.Height / 2));
                    break;

                // An unknown type gets the left input but no outputs.
                default: break;
            }
        }

        protected override void LoadImage()
        {
            Image = CustomizableLogicGlobal.GetBranchImage(m_eBranchType);
        }

        #region Load & Save
        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            // The base elements are written first, so BranchType follows them inside the symbol's
            // element.
            base.WriteXmlElement(xmlWriter);

            xmlWriter.WriteElementString(XML_TAG_BRANCH_TYPE, ((sbyte)m_eBranchType).ToString());
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            if (xmlReader.Name == XML_TAG_BRANCH_TYPE)
            {
                m_eBranchType = (CustomizableLogicDef.BranchTypes)(sbyte)ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                // The element is consumed here, so it must not also reach the base reader.
                return;
            }

            base.ReadXmlElement(xmlReader);
        }
        #endregion
    }
}
