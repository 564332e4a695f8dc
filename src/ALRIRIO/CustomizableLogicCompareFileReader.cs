/*
 * Fills in the destination values of a comparison from a file. The file extension picks the
 * reader: ".csv" or ".txt" is read as "code,value" lines, and any other extension is read as a
 * project through CustomizableLogicEncriptedXmlReader. Every value found goes through
 * SetDestinationValue on the shared CustomizableLogicCompareResult, which ignores codes it does
 * not already hold, so the result's codes must be set before CompareTo is called. After a
 * successful read, CompareTo completes the result; on failure it shows the read-failed message and
 * returns false.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// Takes the destination values of a comparison from a file: another project (.cml/.cmx:
    /// the function codes its symbols write) or a CSV of "code,value" lines.
    /// </summary>
    public class CustomizableLogicCompareFileReader
    {
        private readonly CustomizableLogicForm m_form;
        private readonly CustomizableLogicCompareResult m_compareResult;

        public CustomizableLogicCompareFileReader(CustomizableLogicForm form, CustomizableLogicCompareResult compareResult)
        {
            m_form = form;
            m_compareResult = compareResult;
        }

        public bool CompareTo(string strFilePath)
        {
            // A null result, an empty path or a file that does not exist returns false. The
            // message appears only when a path was given, so an empty path fails without any
            // message.
            if (m_compareResult == null || string.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath)) {
                if (!string.IsNullOrEmpty(strFilePath)) {
                    CommonParts.CustomizableLogicMsgBox.ShowFileReadFailed(strFilePath);
                }
                return false;
            }
            bool bResult;
            // The extension is lowercased, so ".CSV" also takes the CSV reader. A file with no
            // extension goes to the project reader.
            string strExtension = Path.GetExtension(strFilePath).ToLowerInvariant();
            if (strExtension == ".csv" || strExtension == ".txt") {
                bResult = ReadCsv(strFilePath);
            } else {
                bResult = ReadProject(strFilePath);
            }
            if (!bResult) {
                CommonParts.CustomizableLogicMsgBox.ShowFileReadFailed(strFilePath);
                return false;
            }
            // Codes the file does not write keep their initial value there.
            m_compareResult.CompleteDestinationWithInitial();
            return true;
        }

        /// <summary>
        /// Walks every element of the decrypted XML. The target-inverter element gives the
        /// destination model, and each write-function-code element gives one code/value pair. Any
        /// exception returns false, but values already stored in the result before the exception
        /// stay there.
        /// </summary>
        private bool ReadProject(string strFilePath)
        {
            try {
                using (CustomizableLogicEncriptedXmlReader encriptedXml = new CustomizableLogicEncriptedXmlReader())
                using (XmlTextReader xmlReader = encriptedXml.CreateXmlReader(strFilePath)) {
                    // A null reader counts as a read failure.
                    if (xmlReader == null) {
                        return false;
                    }
                    while (xmlReader.Read()) {
                        if (xmlReader.NodeType != XmlNodeType.Element) {
                            continue;
                        }
                        if (xmlReader.Name == CustomizableLogicForm.XML_TAG_TARGET_INVERTER) {
                            CustomizableLogicInverterInfo info = new CustomizableLogicInverterInfo();
                            // ReadSubtree limits the inverter info's parsing to this element.
                            // Children it does not recognise are skipped so the inner loop keeps
                            // moving forward.
                            using (XmlReader sub = xmlReader.ReadSubtree()) {
                                CustomizableLogicTreeNode.ReadChildElements(sub, delegate (XmlReader r) {
                                    if (!info.ReadXmlElement(r)) {
                                        r.Skip();
                                    }
                                });
                            }
                            m_compareResult.DestinationKisyu = info.Kisyu;
                        } else if (xmlReader.Name == CustomizableLogicSymbolWriteFunctionCode.XML_TAG_WRITE_FUNCTION_CODE) {
                            ReadWriteFunctionCode(xmlReader);
                        }
                    }
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Collects the Code and Value children of one element, and a later duplicate child
        /// overwrites an earlier one. The pair is dropped when the code is empty or the value is
        /// not a decimal 0–65535. For example, "70000", "-1" or "0x10" are all dropped.
        /// </summary>
        private void ReadWriteFunctionCode(XmlReader xmlReader)
        {
            string strCode = null;
            string strValue = null;
            using (XmlReader sub = xmlReader.ReadSubtree()) {
                // The first Read positions the subtree reader on the element itself.
                sub.Read();
                while (!sub.EOF) {
                    // reading an element's content already moves to the next node
                    if (sub.NodeType == XmlNodeType.Element && sub.Name == "Code") {
                        strCode = sub.ReadElementContentAsString();
                    }
                    else if (sub.NodeType == XmlNodeType.Element && sub.Name == "Value") {
                        strValue = sub.ReadElementContentAsString();
                    }
                    else {
                        sub.Read();
                    }
                }
            }
            ushort usValue;
            if (!string.IsNullOrEmpty(strCode) && ushort.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out usValue)) {
                m_compareResult.SetDestinationValue(strCode, usValue);
            }
        }

        /// <summary>
        /// Splits each line on commas and uses only the first two fields. Lines with fewer than two
        /// fields are skipped, as are lines whose second field does not parse. For example, in the
        /// header "FunctionCode,Name,..." the value "Name" does not parse.
        /// </summary>
        private bool ReadCsv(string strFilePath)
        {
            try {
                foreach (string strLine in File.ReadAllLines(strFilePath, Encoding.UTF8)) {
                    string[] fields = strLine.Split(',');
                    if (fields.Length < 2) {
                        continue;
                    }
                    // Spaces and surrounding quotes are trimmed, so "\"F01\"" becomes F01.
                    string strCode = fields[0].Trim().Trim('"');
                    ushort usValue;
                    string strValue = fields[1].Trim().Trim('"');
                    // The "0x" prefix is removed before parsing, because NumberStyles.HexNumber
                    // does not accept it. For example, "0x1F" gives 31, while "31" is read as
                    // decimal 31.
                    bool bParsed = strValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                        ? ushort.TryParse(strValue.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out usValue)
                        : ushort.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out usValue);
                    if (bParsed) {
                        m_compareResult.SetDestinationValue(strCode, usValue);
                    }
                }
                // Returns true even when no line set any value.
                return true;
            } catch (Exception) {
                return false;
            }
        }
    }
}
