/*
 * Holds the settings of one conversion function: six calculation coefficients (the mantissa and
 * exponential parts of Ka, Kb and Kc), six reference points (three X/Y pairs), an
 * automatic-calculation item and a boolean conversion-type flag. The constructor creates every
 * item and fixes the index order of the two lists. SetMonitorFunctionCodeList and CopyFrom both
 * rely on that order, because they match items by position. When the flag is set, the coefficient
 * function codes are registered with a monitor manager, and a PrdParaMonFuncList of matching
 * length then supplies their values. WriteXmlElement and ReadXmlElement persist the values and the
 * flag as flat elements, one per item.
 */
using System.Collections.Generic;
using System.Xml;

namespace ALRIRIO
{
    public class CustomizableLogicConversionFunctionCodeGroup
    {
        /// <summary>
        /// Name given to the automatic-calculation item. Unlike the other items, it does not come
        /// from CustomizableLogicResources.
        /// </summary>
        private const string strAutomaticCalculation = "AutomaticCalculation";

        /// <summary>
        /// Every item starts with Value 0 except the automatic-calculation item, which starts at 1.
        /// Function code, format and limits stay empty or 0 until SetFunctionCodeData is called on
        /// each item, so a new group reports InputComplete as false.
        /// </summary>
        public CustomizableLogicConversionFunctionCodeGroup()
        {
            m_calculationCoefficientKaMantissa = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_CalculationCoefficientKaMantissa);
            m_calculationCoefficientKaExponential = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_CalculationCoefficientKaExponential);
            m_calculationCoefficientKbMantissa = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_CalculationCoefficientKbMantissa);
            m_calculationCoefficientKbExponential = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_CalculationCoefficientKbExponential);
            m_calculationCoefficientKcMantissa = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_CalculationCoefficientKcMantissa);
            m_calculationCoefficientKcExponential = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_CalculationCoefficientKcExponential);
            // The order of these Add calls is the index order, from slot 0 (Ka mantissa) to slot 5
            // (Kc exponential). SetMonitorFunctionCodeList pairs slot i with entry i of the
            // monitor list, and Copy pairs slot i with the source's slot i, so reordering here
            // changes which value lands where.
            m_conversionFactorList.Add(m_calculationCoefficientKaMantissa);
            m_conversionFactorList.Add(m_calculationCoefficientKaExponential);
            m_conversionFactorList.Add(m_calculationCoefficientKbMantissa);
            m_conversionFactorList.Add(m_calculationCoefficientKbExponential);
            m_conversionFactorList.Add(m_calculationCoefficientKcMantissa);
            m_conversionFactorList.Add(m_calculationCoefficientKcExponential);

            m_conversionPointX1 = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_ConversionPointX1);
            m_conversionPointY1 = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_ConversionPointY1);
            m_conversionPointX2 = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_ConversionPointX2);
            m_conversionPointY2 = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_ConversionPointY2);
            m_conversionPointX3 = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_ConversionPointX3);
            m_conversionPointY3 = new CustomizableLogicConversionFunctionCodeItem(
                    0,
                    CustomizableLogicResources.FunctionCode_ConversionPointY3);
            // Same rule for the reference list: X1, Y1, X2, Y2, X3 and Y3 fill slots 0 to 5.
            m_conversionReferenceList.Add(m_conversionPointX1);
            m_conversionReferenceList.Add(m_conversionPointY1);
            m_conversionReferenceList.Add(m_conversionPointX2);
            m_conversionReferenceList.Add(m_conversionPointY2);
            m_conversionReferenceList.Add(m_conversionPointX3);
            m_conversionReferenceList.Add(m_conversionPointY3);

            // The automatic-calculation item is kept out of both lists, so InputComplete,
            // GetDisplayFunctionCodeList and SetMonitorFunctionCodeList ignore it. CopyFrom and
            // the XML methods handle it on their own.
            m_automaticCalculation = new CustomizableLogicConversionFunctionCodeItem(
                    1,
                    strAutomaticCalculation);
        }

        /// <summary>
        /// True only when every coefficient item and every reference item has a non-empty function
        /// code and a data format of at least 1. The conversion-type flag and the
        /// automatic-calculation item play no part, and one item without a code makes the whole
        /// group incomplete.
        /// </summary>
        public bool InputComplete
        {
            get
            {
                return IsInputComplete(m_conversionFactorList) &&
                        IsInputComplete(m_conversionReferenceList);
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes to its items act on this group, and adding or
        /// removing entries changes the count that SetMonitorFunctionCodeList and Copy compare.
        /// </summary>
        public List<CustomizableLogicConversionFunctionCodeItem> GetConversionFactorList()
        {
            return m_conversionFactorList;
        }

        public List<CustomizableLogicConversionFunctionCodeItem> GetConversionReferenceList()
        {
            return m_conversionReferenceList;
        }

        /// <summary>
        /// Sets only the conversion-type flag, which GetConversionType returns and
        /// GetDisplayFunctionCodeList checks; nothing else changes.
        /// </summary>
        public void SetCheckCompletion(bool bType)
        {
            m_bConversionType = bType;
        }

        public bool GetConversionType()
        {
            return m_bConversionType;
        }

        public CustomizableLogicConversionFunctionCodeItem GetAutomaticCalculationItem()
        {
            return m_automaticCalculation;
        }

        /// <summary>
        /// Copies the flag, the automatic-calculation item and both lists item by item, into this
        /// group's own items. Each item's CopyFrom clears ReadFromInverter, so copied values count
        /// as not read from the inverter. If a list's count differs from the source's, Copy leaves
        /// that list unchanged without error.
        /// </summary>
        public void CopyFrom(CustomizableLogicConversionFunctionCodeGroup source)
        {
            m_bConversionType = source.m_bConversionType;
            m_automaticCalculation.CopyFrom(source.m_automaticCalculation);
            Copy(m_conversionFactorList, source.m_conversionFactorList);
            Copy(m_conversionReferenceList, source.m_conversionReferenceList);
        }

        /// <summary>
        /// Registers each coefficient function code with the manager through Regist(string), which
        /// creates the entry or resets an existing entry's value and status to 0. With the flag
        /// false the list is empty and nothing is registered. Duplicate codes end up as one
        /// dictionary entry.
        /// </summary>
        public void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            foreach (string strFunctionCode in GetDisplayFunctionCodeList())
            {
                monitorFuncCodeMng.Regist(strFunctionCode);
            }
        }

        /// <summary>
        /// With the conversion-type flag set, returns the six coefficient function codes in slot
        /// order; otherwise returns an empty list. Reference-point codes are never included.
        /// </summary>
        public List<string> GetDisplayFunctionCodeList()
        {
            List<string> strList = new List<string>();

            if (m_bConversionType)
            {
                foreach (CustomizableLogicConversionFunctionCodeItem item in m_conversionFactorList)
                {
                    strList.Add(item.FunctionCode);
                }
            }

            return strList;
        }

        /// <summary>
        /// Matches the monitor list to the coefficient list purely by position, so entry i must
        /// belong to coefficient slot i. If the list is null or its count differs from the
        /// coefficient count (six as constructed), no Value is changed and every coefficient is
        /// marked as not read from the inverter. For example, a list of five entries leaves all six
        /// Values as they were.
        /// </summary>
        public void SetMonitorFunctionCodeList(PrdParaMonFuncList funcCodeList)
        {
            if (funcCodeList != null &&
                    funcCodeList.Count == m_conversionFactorList.Count)
            {
                for (int nIndex = 0; nIndex < m_conversionFactorList.Count; nIndex++)
                {
                    SetMonitorFunctionCode(m_conversionFactorList[nIndex], funcCodeList[nIndex]);
                }
            }
            else
            {
                foreach (CustomizableLogicConversionFunctionCodeItem item in m_conversionFactorList)
                {
                    item.ReadFromInverter = false;
                }
            }
        }

        /// <summary>
        /// Element names written by WriteXmlElement and matched by ReadXmlElement. Renaming one
        /// stops ReadXmlElement from recognising elements written under the old name.
        /// </summary>
        private const string XML_TAG_CONVERSION_TYPE  = "ConversionType";

        private const string XML_TAG_CALCULATION_KA_MANTISSA      = "CalculationCoefficientKaMantissa";
        private const string XML_TAG_CALCULATION_KA_EXPONENTIAL   = "CalculationCoefficientKaExponential";
        private const string XML_TAG_CALCULATION_KB_MANTISSA      = "CalculationCoefficientKbMantissa";
        private const string XML_TAG_CALCULATION_KB_EXPONENTIAL   = "CalculationCoefficientKbExponential";
        private const string XML_TAG_CALCULATION_KC_MANTISSA      = "CalculationCoefficientKcMantissa";
        private const string XML_TAG_CALCULATION_KC_EXPONENTIAL   = "CalculationCoefficientKcExponential";

        private const string XML_TAG_CONVERSION_POINT_X1  = "ConversionPointX1";
        private const string XML_TAG_CONVERSION_POINT_Y1  = "ConversionPointY1";
        private const string XML_TAG_CONVERSION_POINT_X2  = "ConversionPointX2";
        private const string XML_TAG_CONVERSION_POINT_Y2  = "ConversionPointY2";
        private const string XML_TAG_CONVERSION_POINT_X3  = "ConversionPointX3";
        private const string XML_TAG_CONVERSION_POINT_Y3  = "ConversionPointY3";

        private const string XML_TAG_CONVERSION_AUTOMATIC_CALCULATION = "ConversionAutomaticCalculation";

        /// <summary>
        /// Writes fourteen sibling elements into whatever element the caller has open. The flag
        /// comes first as bool.ToString() text ("True" or "False"), then the twelve list values and
        /// the automatic-calculation value as double.ToString() text. Only Values are written:
        /// function codes, formats, limits and ReadFromInverter are not persisted and must be
        /// supplied again after reading.
        /// </summary>
        public void WriteXmlElement(XmlWriter xmlWriter)
        {
            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_TYPE, 
                    m_bConversionType.ToString());

            xmlWriter.WriteElementString(
                    XML_TAG_CALCULATION_KA_MANTISSA, 
                    m_calculationCoefficientKaMantissa.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CALCULATION_KA_EXPONENTIAL, 
                    m_calculationCoefficientKaExponential.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CALCULATION_KB_MANTISSA, 
                    m_calculationCoefficientKbMantissa.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CALCULATION_KB_EXPONENTIAL, 
                    m_calculationCoefficientKbExponential.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CALCULATION_KC_MANTISSA, 
                    m_calculationCoefficientKcMantissa.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CALCULATION_KC_EXPONENTIAL, 
                    m_calculationCoefficientKcExponential.Value.ToString());

            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_POINT_X1, 
                    m_conversionPointX1.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_POINT_Y1, 
                    m_conversionPointY1.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_POINT_X2, 
                    m_conversionPointX2.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_POINT_Y2, 
                    m_conversionPointY2.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_POINT_X3, 
                    m_conversionPointX3.Value.ToString());
            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_POINT_Y3, 
                    m_conversionPointY3.Value.ToString());

            xmlWriter.WriteElementString(
                    XML_TAG_CONVERSION_AUTOMATIC_CALCULATION, 
                    m_automaticCalculation.Value.ToString());
        }

        /// <summary>
        /// Handles one element per call, chosen by the reader's current element name. On a known
        /// name, ReadElementString consumes the element and returns its text, which is converted
        /// and stored, and the method returns true. On any other name nothing is read, the reader
        /// stays where it was and false is returned, so the caller must skip or handle that element
        /// itself. Elements may come in any order, and a missing element leaves its item unchanged.
        /// </summary>
        public bool ReadXmlElement(XmlReader xmlReader)
        {
            bool bResult = true;

            switch (xmlReader.Name)
            {
                case XML_TAG_CONVERSION_TYPE:
                    m_bConversionType =
                            ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case XML_TAG_CALCULATION_KA_MANTISSA:
                    m_calculationCoefficientKaMantissa.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CALCULATION_KA_EXPONENTIAL:
                    m_calculationCoefficientKaExponential.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CALCULATION_KB_MANTISSA:
                    m_calculationCoefficientKbMantissa.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CALCULATION_KB_EXPONENTIAL:
                    m_calculationCoefficientKbExponential.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CALCULATION_KC_MANTISSA:
                    m_calculationCoefficientKcMantissa.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CALCULATION_KC_EXPONENTIAL:
                    m_calculationCoefficientKcExponential.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;

                case XML_TAG_CONVERSION_POINT_X1:
                    m_conversionPointX1.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CONVERSION_POINT_Y1:
                    m_conversionPointY1.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CONVERSION_POINT_X2:
                    m_conversionPointX2.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CONVERSION_POINT_Y2:
                    m_conversionPointY2.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CONVERSION_POINT_X3:
                    m_conversionPointX3.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CONVERSION_POINT_Y3:
                    m_conversionPointY3.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;

                case XML_TAG_CONVERSION_AUTOMATIC_CALCULATION:
                    m_automaticCalculation.Value =
                            ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;

                default:
                    bResult = false;
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// Copies by index only when both lists have the same count; otherwise returns without
        /// touching anything. Empty lists copy nothing.
        /// </summary>
        private static void Copy(List<CustomizableLogicConversionFunctionCodeItem> destinationList, List<CustomizableLogicConversionFunctionCodeItem> sourceList)
        {
            if (destinationList.Count == sourceList.Count)
            {
                for (int nIndex = 0; nIndex < destinationList.Count; nIndex++)
                {
                    destinationList[nIndex].CopyFrom(sourceList[nIndex]);
                }
            }
        }

        private static void SetMonitorFunctionCode(CustomizableLogicConversionFunctionCodeItem item, PrdParaFuncCode funcCode)
        {
            item.Value = PrdAdaptor.ToDouble(funcCode.Value, item.DataFormat);
            item.ReadFromInverter = true;
        }

        /// <summary>
        /// Returns true for an empty list and stops at the first incomplete item.
        /// </summary>
        private static bool IsInputComplete(List<CustomizableLogicConversionFunctionCodeItem> list)
        {
            foreach (CustomizableLogicConversionFunctionCodeItem item in list)
            {
                if (!item.InputComplete)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Conversion-type flag. It is false on construction, which keeps
        /// GetDisplayFunctionCodeList empty until the flag is set.
        /// </summary>
        private bool m_bConversionType;

        /// <summary>
        /// Coefficient items in fixed slot order, filled by the constructor. The six fields below
        /// point at the same objects, so a change made through either the list or a field is seen
        /// by both.
        /// </summary>
        List<CustomizableLogicConversionFunctionCodeItem> m_conversionFactorList = new List<CustomizableLogicConversionFunctionCodeItem>();

        CustomizableLogicConversionFunctionCodeItem m_calculationCoefficientKaMantissa;
        CustomizableLogicConversionFunctionCodeItem m_calculationCoefficientKaExponential;
        CustomizableLogicConversionFunctionCodeItem m_calculationCoefficientKbMantissa;
        CustomizableLogicConversionFunctionCodeItem m_calculationCoefficientKbExponential;
        CustomizableLogicConversionFunctionCodeItem m_calculationCoefficientKcMantissa;
        CustomizableLogicConversionFunctionCodeItem m_calculationCoefficientKcExponential;

        /// <summary>
        /// Reference-point items, shared in the same way with the six fields below.
        /// </summary>
        List<CustomizableLogicConversionFunctionCodeItem> m_conversionReferenceList = new List<CustomizableLogicConversionFunctionCodeItem>();

        CustomizableLogicConversionFunctionCodeItem m_conversionPointX1;
        CustomizableLogicConversionFunctionCodeItem m_conversionPointY1;
        CustomizableLogicConversionFunctionCodeItem m_conversionPointX2;
        CustomizableLogicConversionFunctionCodeItem m_conversionPointY2;
        CustomizableLogicConversionFunctionCodeItem m_conversionPointX3;
        CustomizableLogicConversionFunctionCodeItem m_conversionPointY3;

        /// <summary>
        /// Standalone item that belongs to neither list.
        /// </summary>
        CustomizableLogicConversionFunctionCodeItem m_automaticCalculation;

    }
}
