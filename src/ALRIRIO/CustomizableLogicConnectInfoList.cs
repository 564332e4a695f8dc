/*
 * Holds the connectors of one kind for a symbol, each numbered by its position when it is added.
 * The list can be grown, trimmed or repositioned in place when a symbol's connectors change. It
 * saves them as a Connectors element tagged with the kind. Loading walks the Connector children in
 * order and hands each to the existing entry at the same position, so the connectors must already
 * exist before ReadXml runs, and children beyond the list's length are skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    public class CustomizableLogicConnectInfoList: List<CustomizableLogicConnectInfo>
    {
        #region Const Parameters
        // XML
        public const string XML_TAG_CONNECTORS = "Connectors";
        public const string XML_ATTRIBUTE_TYPE = "type";
        #endregion

        private CustomizableLogicConnectInfo.Types m_eConnectorType;
        private Int32 m_nConnectorIndex;
    
        public CustomizableLogicConnectInfoList(CustomizableLogicConnectInfo.Types eConnectorType)
        {
            m_eConnectorType = eConnectorType;
        }

        public CustomizableLogicConnectInfo Add(CustomizableLogicConnectInfo.Directions eDirection, CustomizableLogicSymbolControl parent, Point distance)
        {
            // The index is the count before adding, so indices match positions only while removals
            // come from the end, as ReduceCount does.
            CustomizableLogicConnectInfo aConnecotInfo = new CustomizableLogicConnectInfo(this.Count, m_eConnectorType, eDirection, parent, distance);
            Add(aConnecotInfo);

            return aConnecotInfo;
        }

        public CustomizableLogicConnectInfo GetInfoInnerRectangle(Rectangle rect)
        {
            foreach (CustomizableLogicConnectInfo aConnectInfo in this)
            {
                // Connected connectors are skipped; the first free one whose location falls inside
                // the rectangle wins, and null means none did.
                if (aConnectInfo.IsConnected == false)
                {
                    if (rect.Contains(aConnectInfo.Location))
                    {
                        return aConnectInfo;
                    }
                }
            }

            return null;
        }

        public void SetScale(Int32 nScale)
        {
            foreach (CustomizableLogicConnectInfo aConnectInfo in this)
            {
                aConnectInfo.SetScale(nScale);
            }
        }

        public void ReduceCount(Int32 nNewCount)
        {
            while(this.Count > nNewCount)
            {
                // Goes through this class's RemoveAt, so each dropped connector is cleared before
                // it leaves the list.
                RemoveAt(this.Count - 1);
            }
        }

        public void MoveOrAdd(Int32 nIndex, CustomizableLogicConnectInfo.Directions eDirection, CustomizableLogicSymbolControl parent, Point distance)
        {
            // An existing connector keeps its object, index and links and is only moved. When
            // nIndex is past the end, the appended one is numbered Count, not nIndex.
            if (nIndex < this.Count)
            {
                this[nIndex].Move(eDirection, distance);
            }
            else
            {
                Add(eDirection, parent, distance);
            }
        }

        public void BringToFrontWithLine()
        {
            foreach (CustomizableLogicConnectInfo aConnectInfo in this)
            {
                aConnectInfo.BringToFrontWithLine();
            }
        }

        #region Load & Save
        public void WriteXml(XmlWriter xmlWriter)
        {
            // An empty list writes no element at all.
            if (this.Count == 0)
            {
                return;
            }

            xmlWriter.WriteStartElement(XML_TAG_CONNECTORS);
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_TYPE, CustomizableLogicConnectInfo.ToString(m_eConnectorType));
            foreach (CustomizableLogicConnectInfo aConnectorInfo in this)
            {
                aConnectorInfo.WriteXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
        }

        public void ReadXml(XmlReader xmlReader)
        {
            // The position counter is reset so each load starts matching at the first connector.
            m_nConnectorIndex = 0;
            XmlLoopReader.ReadXmlGroup(xmlReader, XML_TAG_CONNECTORS, "Connector", ReadConnectorXml);
        }

        /// <summary>
        /// Declared with new, so these run only when called through this type; a call through a
        /// List reference skips the per-connector Clear.
        /// </summary>
        public new void Clear()
        {
            foreach (CustomizableLogicConnectInfo aConnectInfo in this)
            {
                aConnectInfo.Clear();
            }

            base.Clear();
        }

        public new void RemoveAt(Int32 nIndex)
        {
            this[nIndex].Clear();

            base.RemoveAt(nIndex);
        }

        private void ReadConnectorXml(XmlReader xmlReader)
        {
            if (m_nConnectorIndex < this.Count)
            {
                this[m_nConnectorIndex].ReadXml(xmlReader);
            }
            m_nConnectorIndex ++;
        }
        #endregion
    }
}
