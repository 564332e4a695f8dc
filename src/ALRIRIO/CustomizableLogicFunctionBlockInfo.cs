/*
 * Holds the properties of one function block and carries them between controls, tree nodes, XML
 * and the master FB file on disk. CopyFrom copies every stored value but the original name. It
 * records that name once, from the current name, before its first overwrite.
 * IsFunctionBlockNameChanged compares against that reference, which a read, ResetNameChanged or a
 * successful file rename also resets. WriteXml and ReadXml use the same element names, and counts
 * that cannot be parsed fall back to 1.
 */
using System;
using System.IO;
using System.Xml;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// Properties of a function block (name, terminals, explanation, master GUID).
    /// </summary>
    public class CustomizableLogicFunctionBlockInfo
    {
        public const string XML_TAG_INFO = "FunctionBlockInfo";

        // Written by reflection in CustomizableLogicTreeView.CorrectImportFbInfo: keep the name.
        protected string m_strMasterGuid = string.Empty;
        private string m_strName = string.Empty;
        /// <summary>
        /// Null means no reference name is recorded yet; OriginalName then returns the current name
        /// and IsFunctionBlockNameChanged is false.
        /// </summary>
        private string m_strOriginalName = null;
        /// <summary>
        /// Both counts start at 1 when an info is built without values or read without them.
        /// </summary>
        private int m_nInCount = 1;
        private int m_nOutCount = 1;
        private string m_strExplanation = string.Empty;
        private string m_strComm = string.Empty;

        public CustomizableLogicFunctionBlockInfo()
        {
        }

        public CustomizableLogicFunctionBlockInfo(string strName, int nInCount, int nOutCount, string strExplanation)
        {
            m_strName = strName ?? string.Empty;
            m_nInCount = nInCount;
            m_nOutCount = nOutCount;
            m_strExplanation = strExplanation ?? string.Empty;
            // Each info made with this constructor gets a fresh GUID; the parameterless one leaves
            // it empty.
            IssueNewMasterGuid();
        }

        public string MasterGuid
        {
            get { return m_strMasterGuid; }
        }

        public string Name
        {
            get { return m_strName; }
            // Null is stored as an empty string, so Name never returns null.
            set { m_strName = value ?? string.Empty; }
        }

        public int InCount
        {
            get { return m_nInCount; }
            set { m_nInCount = value; }
        }

        public int OutCount
        {
            get { return m_nOutCount; }
            set { m_nOutCount = value; }
        }

        public string Explanation
        {
            get { return m_strExplanation; }
            set { m_strExplanation = value ?? string.Empty; }
        }

        /// <summary>
        /// Lock of the function block (encoded password; empty when not locked).
        /// </summary>
        public string Comm
        {
            get { return m_strComm; }
            set { m_strComm = value ?? string.Empty; }
        }

        /// <summary>
        /// The name the block had when it was read or last saved.
        /// </summary>
        public string OriginalName
        {
            get { return m_strOriginalName ?? m_strName; }
        }

        public bool IsFunctionBlockNameChanged
        {
            // For example, read as "FB1" and renamed to "FB2", this stays true until
            // ResetNameChanged, ReadXml or a successful RenameFunctionBlockFile.
            get { return m_strOriginalName != null && m_strOriginalName != m_strName; }
        }

        internal void SetMasterGuid(string strMasterGuid)
        {
            m_strMasterGuid = strMasterGuid ?? string.Empty;
        }

        public void IssueNewMasterGuid()
        {
            m_strMasterGuid = Guid.NewGuid().ToString();
        }

        public void ResetNameChanged()
        {
            m_strOriginalName = m_strName;
        }

        public virtual void CopyFrom(CustomizableLogicFunctionBlockInfo source)
        {
            if (source == null)
            {
                return;
            }
            // Only the first copy records the reference name, so later copies keep the name held
            // before that first copy.
            if (m_strOriginalName == null)
            {
                m_strOriginalName = m_strName;
            }
            // Every stored value but the reference name is taken, including the lock in m_strComm.
            m_strMasterGuid = source.m_strMasterGuid;
            m_strName = source.m_strName;
            m_nInCount = source.m_nInCount;
            m_nOutCount = source.m_nOutCount;
            m_strExplanation = source.m_strExplanation;
            m_strComm = source.m_strComm;
        }

        public CustomizableLogicFunctionBlockInfo Clone()
        {
            CustomizableLogicFunctionBlockInfo info = new CustomizableLogicFunctionBlockInfo();
            info.CopyFrom(this);
            // Resetting the reference name makes the new copy report no rename, unlike a plain
            // CopyFrom into a new object.
            info.m_strOriginalName = null;
            return info;
        }

        public override bool Equals(object obj)
        {
            CustomizableLogicFunctionBlockInfo other = obj as CustomizableLogicFunctionBlockInfo;
            if (other == null)
            {
                return false;
            }
            // Comm and the original name are not compared, so two infos that differ only in their
            // lock are equal.
            return m_strMasterGuid == other.m_strMasterGuid && m_strName == other.m_strName
                && m_nInCount == other.m_nInCount && m_nOutCount == other.m_nOutCount
                && m_strExplanation == other.m_strExplanation;
        }

        public override int GetHashCode()
        {
            // The hash uses only GUID and name, both part of Equals, so equal infos hash alike.
            return (m_strMasterGuid ?? string.Empty).GetHashCode() ^ (m_strName ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Renames the master FB file from the original name to the current name.
        /// </summary>
        public bool RenameFunctionBlockFile(CustomizableLogicDef.FileTypes eFileType)
        {
            try {
                // Both paths come from the same helper for the given file type; an unchanged name
                // gives the same path and succeeds without touching the disk.
                string strOld = CustomizableLogicIni.CSTMINF.GetMasterFBFilePath(this.OriginalName, eFileType);
                string strNew = CustomizableLogicIni.CSTMINF.GetMasterFBFilePath(this.Name, eFileType);
                if (strOld == strNew) {
                    return true;
                }
                // An existing target file stops the rename and keeps the original name, so a later
                // call can try again.
                if (File.Exists(strNew)) {
                    return false;
                }
                // A missing old file is not an error; the name change is still accepted.
                if (File.Exists(strOld)) {
                    File.Move(strOld, strNew);
                }
                m_strOriginalName = m_strName;
                return true;
            } catch {
                return false;
            }
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_INFO);
            // Element names must match those in ReadXmlElement; the lock is written as Comm.
            xmlWriter.WriteElementString("MasterGuid", m_strMasterGuid);
            xmlWriter.WriteElementString("Name", m_strName);
            xmlWriter.WriteElementString("InCount", m_nInCount.ToString());
            xmlWriter.WriteElementString("OutCount", m_nOutCount.ToString());
            xmlWriter.WriteElementString("Explanation", m_strExplanation);
            xmlWriter.WriteElementString("Comm", m_strComm);
            xmlWriter.WriteEndElement();
        }

        public void ReadXml(XmlReader xmlReader)
        {
            // Once all child elements are read, the loaded name becomes the reference, so a
            // freshly read block reports no rename.
            CustomizableLogicTreeNode.ReadChildElements(xmlReader, ReadXmlElement);
            m_strOriginalName = m_strName;
        }

        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name) {
                case "MasterGuid": m_strMasterGuid = xmlReader.ReadElementString(); break;
                case "Name": m_strName = xmlReader.ReadElementString(); break;
                case "InCount": m_nInCount = ToInt(xmlReader.ReadElementString(), 1); break;
                case "OutCount": m_nOutCount = ToInt(xmlReader.ReadElementString(), 1); break;
                case "Explanation": m_strExplanation = xmlReader.ReadElementString(); break;
                case "Comm": m_strComm = xmlReader.ReadElementString(); break;
                // Unknown elements are skipped whole, so the reader moves on to the next sibling.
                default: xmlReader.Skip(); break;
            }
        }

        private static int ToInt(string s, int nDefault)
        {
            int n;
            // Empty or non-numeric text gives nDefault, e.g. "" becomes 1 for the counts.
            return int.TryParse(s, out n) ? n : nDefault;
        }
    }
}
