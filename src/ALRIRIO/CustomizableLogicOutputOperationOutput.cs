/*
 * Parses the OutputOperation XML into one object per step, keyed by step number. Each object holds
 * the U71 number and the two U02 numbers for normal and inverted inputs. ReadFile walks the root's
 * child elements and lets each Output element fill a fresh instance through ReadXml and
 * ReadXmlElement. Only entries whose step number is zero or more are kept.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// The output operation of a step (OutputOperation XML, one &lt;Output&gt; per step): the U71
    /// number written for an output and the U02 numbers an input reads (normal/inverted).
    /// </summary>
    public class CustomizableLogicOutputOperationOutput : CustomizableLogicSettingItem
    {
        public const string XML_TAG_OUTPUT = "Output";
        private const string XML_TAG_STEP_NO = "StepNo";
        private const string XML_TAG_U71_NO = "U71No";
        private const string XML_TAG_U02_NO = "U02No";
        private const string XML_TAG_U02_INVERSE_NO = "U02InverseNo";

        public CustomizableLogicOutputOperationOutput()
        {
            // -1 marks a missing step number, and ReadFile drops such entries; the strings default
            // to empty rather than null.
            StepNo = -1;
            U71No = string.Empty;
            U02No = string.Empty;
            U02InverseNo = string.Empty;
        }

        public int StepNo { get; private set; }

        public string U71No { get; private set; }

        public string U02No { get; private set; }

        public string U02InverseNo { get; private set; }

        /// <summary>The U02 number for a normally open or a normally closed input.</summary>
        public string GetU02No(bool bNormalOpen)
        {
            return bNormalOpen ? U02No : U02InverseNo;
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                // -1 is passed as the default to ConversionFunc.toInt, and any step number that
                // ends up as -1 is dropped by ReadFile.
                case XML_TAG_STEP_NO: StepNo = ConversionFunc.toInt(xmlReader.ReadElementString(), -1); break;
                case XML_TAG_U71_NO: U71No = xmlReader.ReadElementString().Trim(); break;
                case XML_TAG_U02_NO: U02No = xmlReader.ReadElementString().Trim(); break;
                case XML_TAG_U02_INVERSE_NO: U02InverseNo = xmlReader.ReadElementString().Trim(); break;
                // Tags not handled here fall through to the base class reader.
                default: base.ReadXmlElement(xmlReader); break;
            }
        }

        /// <summary>Reads the OutputOperation file into a dictionary by step number.</summary>
        public static Dictionary<int, CustomizableLogicOutputOperationOutput> ReadFile(string strFilePath)
        {
            Dictionary<int, CustomizableLogicOutputOperationOutput> dictionary = new Dictionary<int, CustomizableLogicOutputOperationOutput>();
            if (!File.Exists(strFilePath))
            {
                return dictionary;
            }
            try
            {
                // XmlResolver is null, so external resources are not resolved while parsing.
                using (XmlTextReader xmlReader = new XmlTextReader(strFilePath) { XmlResolver = null })
                {
                    xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                    // A file with no root element yields an empty dictionary.
                    if (xmlReader.MoveToContent() != XmlNodeType.Element)
                    {
                        return dictionary;
                    }
                    XmlLoopReader.ReadXmlElement(xmlReader, delegate (XmlReader reader)
                    {
                        if (reader.Name == XML_TAG_OUTPUT)
                        {
                            CustomizableLogicOutputOperationOutput output = new CustomizableLogicOutputOperationOutput();
                            output.ReadXml(reader);
                            if (output.StepNo >= 0)
                            {
                                // Indexer assignment means that, when a step number appears twice,
                                // the last Output element read wins.
                                dictionary[output.StepNo] = output;
                            }
                        }
                        else
                        {
                            // Elements other than Output are skipped whole, including their
                            // children.
                            reader.Skip();
                        }
                    });
                }
            }
            catch (XmlException)
            {
            }
            // On malformed XML, the steps read before the error are still returned.
            return dictionary;
        }
    }
}
