using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// A symbol that takes a step number (logic symbols and function blocks).
    /// </summary>
    public abstract class CustomizableLogicStepControl : CustomizableLogicMonitorControl
    {
        #region Const Parameters
        protected const string XML_TAG_STEP_NO = "StepNo";
        protected const string XML_TAG_PRIORITY = "Priority";
        protected const string XML_TAG_STEP_NO_USER_ASSIGN = "StepNoUserAssign";
        protected const string XML_TAG_STEP_NO_FIXED = "StepNoFixed";
        protected const string XML_TAG_RESERVED_STEP_COUNT = "ReservedStepCount";
        #endregion

        #region Fields
        protected int m_nStepNo = CustomizableLogicDef.STEP_NO_EMPTY;
        private int m_nPriority = -1;
        private int m_nStepNoUserAssign = CustomizableLogicDef.STEP_NO_EMPTY;
        private bool m_bStepNoFixed = false;
        private int m_nReservedStepCount = 0;
        private bool m_bCheckCompleted = false;
        #endregion

        #region Properties
        /// <summary>Assigned step number (-1 when none).</summary>
        public int StepNo
        {
            get { return m_nStepNo; }
            set { m_nStepNo = value; }
        }

        /// <summary>Priority (smaller runs first; -1 when none).</summary>
        public int Priority
        {
            get { return m_nPriority; }
            set { m_nPriority = value; }
        }

        /// <summary>Step number the user asked for (-1 when none).</summary>
        public int StepNoUserAssign
        {
            get { return m_nStepNoUserAssign; }
            set { m_nStepNoUserAssign = value; }
        }

        /// <summary>True when the user step number is fixed.</summary>
        public bool StepNoFixed
        {
            get { return m_bStepNoFixed; }
            set { m_bStepNoFixed = value; }
        }

        /// <summary>Number of steps kept free after this one.</summary>
        public int ReservedStepCount
        {
            get { return m_nReservedStepCount; }
            set { m_nReservedStepCount = value; }
        }

        /// <summary>True once step assignment has handled the symbol.</summary>
        public bool CheckCompleted
        {
            get { return m_bCheckCompleted; }
            set { m_bCheckCompleted = value; }
        }

        /// <summary>True when a step number has been assigned.</summary>
        public bool IsStepNoDecided
        {
            get { return m_nStepNo != CustomizableLogicDef.STEP_NO_EMPTY && m_nStepNo >= 0; }
        }

        /// <summary>Size of the step number label drawn on the symbol.</summary>
        protected virtual Size StepNoLabelSize
        {
            get { return CustomizableLogicDef.LOGIC_SYMBOL_STEP_NO_SIZE; }
        }

        /// <summary>Font of the step number label.</summary>
        protected virtual CustomizableLogicFontManager StepNoLabelFont
        {
            get { return CustomizableLogicIni.LAYOUT.GetLogicStepNoFont(); }
        }
        #endregion

        #region Step number
        /// <summary>Removes the assigned step number and redraws.</summary>
        public virtual void ClearStepNo()
        {
            m_nStepNo = CustomizableLogicDef.STEP_NO_EMPTY;
            UpdateStepNo();
        }

        /// <summary>Redraws the symbol so the step number label follows the current value.</summary>
        public virtual void UpdateStepNo()
        {
            LoadImage();
            Invalidate();
        }

        /// <summary>Draws the step number label at the top left of the bitmap.</summary>
        protected void DrawStepNo(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return;
            }
            Size size = StepNoLabelSize;
            Rectangle rect = new Rectangle(0, 0, Math.Min(size.Width, bitmap.Width), Math.Min(size.Height, bitmap.Height));
            string strText = IsStepNoDecided ? string.Format("S{0}", m_nStepNo) : "S---";
            Color backColor = m_bCheckCompleted ? CustomizableLogicIni.LAYOUT.StepCheckedRGB : CustomizableLogicIni.LAYOUT.StepUncheckedRGB;
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush back = new SolidBrush(backColor))
            using (Font font = StepNoLabelFont.CreateFont())
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                g.FillRectangle(back, rect);
                g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                g.DrawString(strText, font, Brushes.Black, rect, format);
            }
        }
        #endregion

        #region Monitor values
        /// <summary>Text of a monitored value in the given data format.</summary>
        public static string FormatMonitorValue(ushort usValue, ushort usDataFormat)
        {
            // decimals of the format's step in the program's format table (e.g. 5 is 0.01)
            double dStep = WrapFuncCodeModule.GetCommFormatStep(usDataFormat);
            int nDecimals = dStep < 1.0 ? (int)Math.Round(-Math.Log10(dStep)) : 0;
            bool bSigned = (usDataFormat / 10) % 10 == 1;
            double dValue = bSigned ? (short)usValue : usValue;
            if (nDecimals > 0 && nDecimals < 6)
            {
                dValue /= Math.Pow(10, nDecimals);
                return dValue.ToString("F" + nDecimals, CultureInfo.InvariantCulture);
            }
            return dValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Text for a bit of a digital word.</summary>
        protected static string DigitalText(ushort usWord, int nBit, bool bInversion)
        {
            if (nBit < 0 || nBit > 15)
            {
                return string.Empty;
            }
            bool bOn = (usWord & (1 << nBit)) != 0;
            if (bInversion)
            {
                bOn = !bOn;
            }
            return bOn ? "ON" : "OFF";
        }

        /// <summary>
        /// Monitor text of an input terminal: WA00 holds the digital input bits, WA02/WA03 the
        /// analog values of the first and second input.
        /// </summary>
        public static string GetInputMonitorValue(int nConnectIndex, ushort usWA00, ushort usWA00Format, ushort usWA02, ushort usWA02Format, ushort usWA03, ushort usWA03Format, bool bDigitalInversion)
        {
            if (nConnectIndex < 0)
            {
                return string.Empty;
            }
            string strDigital = DigitalText(usWA00, nConnectIndex, bDigitalInversion);
            string strAnalog;
            switch (nConnectIndex)
            {
                case 0: strAnalog = FormatMonitorValue(usWA02, usWA02Format); break;
                case 1: strAnalog = FormatMonitorValue(usWA03, usWA03Format); break;
                default: strAnalog = string.Empty; break;
            }
            if (string.IsNullOrEmpty(strAnalog))
            {
                return strDigital;
            }
            return string.Format("{0}/{1}", strDigital, strAnalog);
        }

        /// <summary>
        /// Monitor text of an output terminal: WA00 bit 8 onwards hold the digital outputs, WA04
        /// the analog output.
        /// </summary>
        public static string GetOutputMonitorValue(int nConnectIndex, ushort usWA00, ushort usWA00Format, ushort usWA04, ushort usWA04Format)
        {
            if (nConnectIndex < 0)
            {
                return string.Empty;
            }
            string strDigital = DigitalText(usWA00, 8 + nConnectIndex, false);
            return string.Format("{0}/{1}", strDigital, FormatMonitorValue(usWA04, usWA04Format));
        }

        /// <summary>Monitor text of an output of this symbol, in the model's formats.</summary>
        protected string GetOutputMonitorValue(int nConnectIndex, ushort usWA00, ushort usWA04)
        {
            ushort usWA00Format = 0;
            ushort usWA04Format = 0;
            CustomizableLogicKisyuIni kisyuIni = KisyuIni;
            if (kisyuIni != null && kisyuIni.MonitorFunctionCodeGroup != null)
            {
                usWA00Format = kisyuIni.MonitorFunctionCodeGroup.WA00Format;
                usWA04Format = kisyuIni.MonitorFunctionCodeGroup.WA04Format;
            }
            return GetOutputMonitorValue(nConnectIndex, usWA00, usWA00Format, usWA04, usWA04Format);
        }

        /// <summary>
        /// The monitor codes of the step symbols connected to the connectors of the given kind of a
        /// symbol; connectedList receives the connector of each entry.
        /// </summary>
        public static List<CustomizableLogicMonitorFunctionCode> GetConnectedMonitorFunctionCodeList(CustomizableLogicForm form, CustomizableLogicSymbolControl symbol, CustomizableLogicConnectInfo.Types eConnectType, ref List<CustomizableLogicConnectInfo> connectedList)
        {
            List<CustomizableLogicMonitorFunctionCode> list = new List<CustomizableLogicMonitorFunctionCode>();
            if (connectedList == null)
            {
                connectedList = new List<CustomizableLogicConnectInfo>();
            }
            if (symbol == null)
            {
                return list;
            }

            foreach (CustomizableLogicConnectInfo info in symbol.GetConnectInfoList(eConnectType))
            {
                CustomizableLogicSymbolControl loopSymbol = null;
                // From an input the signal is traced back to its source; from an output forward.
                bool bForward = (info.Type == CustomizableLogicConnectInfo.Types.Out);
                CustomizableLogicSymbolConnectList refList = info.GetReferenceConnectInfoList(bForward, form, ref loopSymbol);
                if (refList == null)
                {
                    continue;
                }
                foreach (CustomizableLogicSymbolConnect connect in refList.SymbolConnectList)
                {
                    CustomizableLogicMonitorControl monitorControl = connect.SymbolControl as CustomizableLogicMonitorControl;
                    if (monitorControl == null)
                    {
                        continue;
                    }
                    CustomizableLogicMonitorFunctionCode code = new CustomizableLogicMonitorFunctionCode();
                    bool bFound = bForward ? monitorControl.GetInputMonitorFunctionCode(code) : monitorControl.GetOutputMonitorFunctionCode(code);
                    if (bFound)
                    {
                        list.Add(code);
                        connectedList.Add(connect.ConnectInfo);
                    }
                }
            }
            return list;
        }
        #endregion

        #region Layout XML
        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            xmlWriter.WriteElementString(XML_TAG_STEP_NO, m_nStepNo.ToString());
            xmlWriter.WriteElementString(XML_TAG_PRIORITY, m_nPriority.ToString());
            xmlWriter.WriteElementString(XML_TAG_STEP_NO_USER_ASSIGN, m_nStepNoUserAssign.ToString());
            xmlWriter.WriteElementString(XML_TAG_STEP_NO_FIXED, m_bStepNoFixed.ToString());
            xmlWriter.WriteElementString(XML_TAG_RESERVED_STEP_COUNT, m_nReservedStepCount.ToString());
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case XML_TAG_STEP_NO:
                    m_nStepNo = ConversionFunc.toInt(xmlReader.ReadElementString(), CustomizableLogicDef.STEP_NO_EMPTY);
                    return;
                case XML_TAG_PRIORITY:
                    m_nPriority = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    return;
                case XML_TAG_STEP_NO_USER_ASSIGN:
                    m_nStepNoUserAssign = ConversionFunc.toInt(xmlReader.ReadElementString(), CustomizableLogicDef.STEP_NO_EMPTY);
                    return;
                case XML_TAG_STEP_NO_FIXED:
                    m_bStepNoFixed = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    return;
                case XML_TAG_RESERVED_STEP_COUNT:
                    m_nReservedStepCount = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    return;
            }
            base.ReadXmlElement(xmlReader);
        }
        #endregion

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> list = base.GetDebugToolTipTextList();
            list.Add(string.Format("StepNo: {0}, Priority: {1}, User: {2}, Fixed: {3}, Reserved: {4}", m_nStepNo, m_nPriority, m_nStepNoUserAssign, m_bStepNoFixed, m_nReservedStepCount));
            return list;
        }
    }
}
