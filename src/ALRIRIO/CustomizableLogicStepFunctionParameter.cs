/*
 * Describes one numeric parameter of a step function block, read from elements whose tag names
 * carry the prefix given to the constructor, such as U04. ReadXmlElement is offered an element and
 * reports whether it matched one of the eight prefixed tags, so the caller can try other readers
 * when it did not. The values read then feed the display helpers: the name without its bracketed
 * range, the monitor caption and visibility, and the decimal places. When no decimal places are
 * given, they are derived from the data format.
 */
namespace ALRIRIO
{
    using System.Xml;

    /// <summary>
    /// ステップファンクションのパラメータ
    /// </summary>
    public class CustomizableLogicStepFunctionParameter
    {
        /// <summary>
        /// Each format puts the prefix before a fixed suffix, so prefix "U05" gives
        /// "U05UpperLimit".
        /// </summary>
        private const string XML_TAG_ENABLE_FORMAT = "{0}Enable";
        private const string XML_TAG_NAME_FORMAT = "{0}Name";
        private const string XML_TAG_UPPER_LIMIT_FORMAT = "{0}UpperLimit";
        private const string XML_TAG_LOWER_LIMIT_FORMAT = "{0}LowerLimit";
        private const string XML_TAG_DATA_FORMAT_FORMAT = "{0}DataFormat";
        private const string XML_TAG_DECIMAL_PLACES_FORMAT = "{0}DecimalPlaces";
        private const string XML_TAG_MONITOR_VISIBLE_FORMAT = "{0}MonitorVisible";
        private const string XML_TAG_MONITOR_CAPTION_FORMAT = "{0}MonitorCaption";

        private bool m_bEnabled;
        private string m_strName = string.Empty;
        private double m_dUpperLimit;
        private double m_dLowerLimit;
        private ushort m_usDataFormat;
        /// <summary>
        /// short.MinValue marks the value as not specified; GetDecimalPlaces treats any negative
        /// value this way.
        /// </summary>
        private short m_sDecimalPlaces = short.MinValue;
        /// <summary>
        /// Defaults to true, so a parameter without a MonitorVisible element is shown whenever it
        /// is enabled.
        /// </summary>
        private bool m_bMonitorVisible = true;
        private string m_strMonitorCaption = string.Empty;

        /// <summary>
        /// Tag names set once by the constructor from the prefix, then compared against each
        /// element name.
        /// </summary>
        private readonly string XmlTag_Enabled = string.Empty;
        private readonly string XmlTag_Name = string.Empty;
        private readonly string XmlTag_UpperLimit = string.Empty;
        private readonly string XmlTag_LowerLimit = string.Empty;
        private readonly string XmlTag_DataFormat = string.Empty;
        private readonly string XmlTag_DecimalPlaces = string.Empty;
        private readonly string XmlTag_MonitorVisible = string.Empty;
        private readonly string XmlTag_MonitorCaption = string.Empty;

        /// <summary>有効/無効</summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
        }

        /// <summary>名称</summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// 範囲文字なしの名称
        /// </summary>
        public string NameWithoutRange
        {
            get
            {
                string strName = this.Name;

                // Removes everything from the first "(" through the last ")"; for example, "Gain
                // (0-100)" has "(" at 5 and ")" at 11, so 7 characters go and "Gain " is returned
                // with its trailing space. Without a "(" before a ")", the name is returned
                // unchanged.
                int nStart = this.Name.IndexOf("(");
                int nEnd = this.Name.LastIndexOf(")");
                if (nStart >= 0 && nStart < nEnd)
                {
                    strName = this.Name.Remove(nStart, nEnd - nStart + 1);
                }

                return strName;
            }
        }

        /// <summary>上限</summary>
        public double UpperLimit
        {
            get { return m_dUpperLimit; }
        }

        /// <summary>下限</summary>
        public double LowerLimit
        {
            get { return m_dLowerLimit; }
        }

        /// <summary>データ形式</summary>
        public ushort DataFormat
        {
            get { return m_usDataFormat; }
        }

        /// <summary>小数点以下桁数</summary>
        public short DecimalPlaces
        {
            get { return m_sDecimalPlaces; }
        }

        /// <summary>モニタ/モニタ設定で表示するかどうか</summary>
        /// <returns></returns>
        /// <remarks>変数リミットブロックの場合のみ、OutUpperLimitの有効状態によって変更される</remarks>
        public bool IsMonitorVisible()
        {
            // Visible only when the parameter is enabled and the MonitorVisible flag is set as
            // well.
            return m_bEnabled && m_bMonitorVisible;
        }

        /// <summary>
        /// モニタ表示の際の名称を取得する
        /// </summary>
        /// <returns>テスト機能で使用する名称</returns>
        public string GetMonitorCaption()
        {
            // An explicit caption wins; a null or empty caption falls back to the name without its
            // range.
            if (string.IsNullOrEmpty(m_strMonitorCaption))
            {
                return NameWithoutRange;
            }
            return m_strMonitorCaption;
        }

        /// <summary>小数点以下桁数（明示的に指定されていない場合データ形式から導出）</summary>
        /// <returns>小数点以下桁数</returns>
        public int GetDecimalPlaces()
        {
            var decimalPlaces = 0;

            // Zero counts as an explicit value; only negative values, such as the short.MinValue
            // default, go to the data-format lookup.
            if (this.m_sDecimalPlaces >= 0)
            {
                // 明示的に小数桁数の指定がある場合はその値を使用する
                decimalPlaces = this.m_sDecimalPlaces;
            }
            else
            {
                // Derives the count from the stored data format through PrdAdaptor.
                decimalPlaces = PrdAdaptor.GetDecimalPoint(0, this.m_usDataFormat);
            }

            return decimalPlaces;
        }

        public CustomizableLogicStepFunctionParameter(string strFuncCode)
        {
            this.XmlTag_Enabled = string.Format(XML_TAG_ENABLE_FORMAT, strFuncCode);
            this.XmlTag_Name = string.Format(XML_TAG_NAME_FORMAT, strFuncCode);
            this.XmlTag_UpperLimit = string.Format(XML_TAG_UPPER_LIMIT_FORMAT, strFuncCode);
            this.XmlTag_LowerLimit = string.Format(XML_TAG_LOWER_LIMIT_FORMAT, strFuncCode);
            this.XmlTag_DataFormat = string.Format(XML_TAG_DATA_FORMAT_FORMAT, strFuncCode);
            this.XmlTag_DecimalPlaces = string.Format(XML_TAG_DECIMAL_PLACES_FORMAT, strFuncCode);
            this.XmlTag_MonitorVisible = string.Format(XML_TAG_MONITOR_VISIBLE_FORMAT, strFuncCode);
            this.XmlTag_MonitorCaption = string.Format(XML_TAG_MONITOR_CAPTION_FORMAT, strFuncCode);
        }

        /// <summary>
        /// XmlElementから読み込みを行います。
        /// </summary>
        /// <param name="xmlReader">Xmlの各要素を示すXmlReaderオブジェクト</param>
        /// <returns>パラメータを保持した要素であるかどうか</returns>
        public bool ReadXmlElement(XmlReader xmlReader)
        {
            // Starts as matched; only the final else branch clears it.
            bool isHolded = true;

            if (xmlReader.Name == this.XmlTag_Enabled)
            {
                this.m_bEnabled = ConversionFunc.toBool(xmlReader.ReadElementString());
            }
            else if (xmlReader.Name == this.XmlTag_Name)
            {
                this.m_strName = xmlReader.ReadElementString();
            }
            else if (xmlReader.Name == this.XmlTag_UpperLimit)
            {
                this.m_dUpperLimit = ConversionFunc.toDouble(xmlReader.ReadElementString());
            }
            else if (xmlReader.Name == this.XmlTag_LowerLimit)
            {
                this.m_dLowerLimit = ConversionFunc.toDouble(xmlReader.ReadElementString());
            }
            else if (xmlReader.Name == this.XmlTag_DataFormat)
            {
                this.m_usDataFormat = ConversionFunc.parse<ushort>(xmlReader.ReadElementString());
            }
            else if (xmlReader.Name == this.XmlTag_DecimalPlaces)
            {
                // short.MinValue is passed along with the text, the same sentinel the field starts
                // with.
                this.m_sDecimalPlaces = ConversionFunc.parse<short>(xmlReader.ReadElementString(), short.MinValue);
            }
            else if (xmlReader.Name == this.XmlTag_MonitorVisible)
            {
                // true is passed along with the text, matching the field's default.
                this.m_bMonitorVisible = ConversionFunc.toBool(xmlReader.ReadElementString(), true);
            }
            else if (xmlReader.Name == this.XmlTag_MonitorCaption)
            {
                this.m_strMonitorCaption = xmlReader.ReadElementString();
            }
            else
            {
                // No tag matched and the element was left unread, so the caller can still handle
                // it.
                isHolded = false;
            }

            return isHolded;
        }
    }
}
