using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// Writes a project or FB file in the encrypted form: the XML is built in memory and Save
    /// writes it encrypted (see <see cref="CustomizableLogicEncriptedXmlReader"/> for the format).
    /// </summary>
    public class CustomizableLogicEncriptedXmlWriter : IDisposable
    {
        private MemoryStream m_stream = null;
        private XmlTextWriter m_xmlWriter = null;
        private bool m_bRootOpen = false;

        /// <summary>A writer over the in-memory document, with the root element already started.</summary>
        public XmlTextWriter CreateXmlWriter(string strRootTag)
        {
            m_stream = new MemoryStream();
            m_xmlWriter = new XmlTextWriter(m_stream, new UTF8Encoding(false));
            m_xmlWriter.Formatting = Formatting.Indented;
            m_xmlWriter.WriteStartDocument();
            m_xmlWriter.WriteStartElement(strRootTag);
            m_bRootOpen = true;
            return m_xmlWriter;
        }

        /// <summary>Ends the document and writes it encrypted to the file.</summary>
        public bool Save(string strFilePath)
        {
            if (m_xmlWriter == null || m_stream == null)
            {
                return false;
            }
            try
            {
                if (m_bRootOpen)
                {
                    m_xmlWriter.WriteEndElement();
                    m_xmlWriter.WriteEndDocument();
                    m_bRootOpen = false;
                }
                m_xmlWriter.Flush();
                byte[] plain = m_stream.ToArray();
                byte[] data = CustomizableLogicEncriptedXmlReader.Encrypt(plain);
                string strDir = Path.GetDirectoryName(strFilePath);
                if (!string.IsNullOrEmpty(strDir) && !Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                File.WriteAllBytes(strFilePath, data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (CryptographicException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (m_stream != null)
            {
                m_stream.Dispose();
                m_stream = null;
            }
            m_xmlWriter = null;
        }
    }
}
