/*
 * Holds the definition of one step function child block, read from XML: its code and derived logic
 * number, name, comment, picture files, input and output signal types, two prefixed parameters,
 * and several flag and attribute values. ReadXmlElement is called once per element and fills the
 * fields. Tags it does not know go first to the U04 parameter, then to U05, then to the base
 * class. OnReadXmlFinished then builds the toolbox image from the left and right picture files, so
 * it only gives a picture once those tags have been read. The remaining members are read-only
 * views, some computed from the stored fields, such as terminal counts and attribute bits.
 */
namespace ALRIRIO
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// ステップファンクション子ブロック
    /// </summary>
    public class CustomizableLogicStepFunctionChildBlock : CustomizableLogicSettingKisyuItem
    {
        /// <summary>
        /// Public so that other readers can recognise the element holding one child block.
        /// </summary>
        public const string XML_TAG_CHILD_BLOCK = "ChildBlock";
        private const string XML_TAG_NO = "No";
        private const string XML_TAG_NAME = "Name";
        private const string XML_TAG_COMMENT = "Comment";
        private const string XML_TAG_LEFT_PICS = "LeftPics";
        private const string XML_TAG_RIGHT_PICS = "RightPics";
        private const string XML_TAG_U02_INPUT_TYPE = "U02InputType";
        private const string XML_TAG_U03_INPUT_TYPE = "U03InputType";
        /// <summary>
        /// Prefixes passed to the two parameter objects, which build their own tag names from them,
        /// so "U04" gives tags such as "U04Enable" and "U04Name".
        /// </summary>
        private const string PARAMETER_U04 = "U04";
        private const string PARAMETER_U05 = "U05";
        private const string XML_TAG_OUTPUT_TYPE = "OutputType";
        private const string XML_TAG_TIMER_COUNT = "TimerCount";
        private const string XML_TAG_CUSTOM_PROPERTY_TYPE = "CustomPropertyType";
        private const string XML_TAG_WRITE_U02_TO_U03 = "WriteU02ToU03";
        private const string XML_TAG_EXPLANATION = "Explanation";
        private const string XML_TAG_PARAM_ATTRIBUTE = "ParamAttr";

        /// <summary>
        /// The code string exactly as read. m_LogicNo is derived from it in the same step, so the
        /// two change together.
        /// </summary>
        private string m_strNo = string.Empty;
        private int m_LogicNo;
        /// <summary>
        /// Bit flags from the ParamAttr element, tested by IsThrough and IsParam2Copy against
        /// ParameterAttribute values.
        /// </summary>
        private uint m_ParamAttr;
        private string m_strName = string.Empty;
        private string m_strComment = string.Empty;
        private string m_strLeftPics = string.Empty;
        private string m_strRightPics = string.Empty;
        private CustomizableLogicDef.SignalTypes m_eU02InputType;
        private CustomizableLogicDef.SignalTypes m_eU03InputType;
        private CustomizableLogicStepFunctionParameter m_u04 = new CustomizableLogicStepFunctionParameter(PARAMETER_U04);
        private CustomizableLogicStepFunctionParameter m_u05 = new CustomizableLogicStepFunctionParameter(PARAMETER_U05);
        private CustomizableLogicDef.SignalTypes m_eOutputType;
        /// <summary>
        /// True when the upper-cased OutputType text contained an O; see the OutputType case in
        /// ReadXmlElement.
        /// </summary>
        private bool m_bOutputCheckNone;
        private bool m_bTimerCount;
        private CustomPropertyTypes m_eCustomPropertyType;
        private string m_strExplanation = string.Empty;
        /// <summary>
        /// Stays null until OnReadXmlFinished runs; the Image property returns whatever that method
        /// left here.
        /// </summary>
        private Image m_image;
        private bool m_bWriteU02ToU03;

        /// <summary>ステップファンクションコード</summary>
        public string No
        {
            get { return m_strNo; }
        }

        /// <summary>ロジック番号</summary>
        public int LogicNum
        {
            get { return m_LogicNo; }
        }

        /// <summary>名称</summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>左ブロック用画像の完全なファイル名</summary>
        public string LeftPicsFullPath
        {
            // Relative names resolve against the application start folder. An empty name gives the
            // folder itself, which File.Exists reports as false, so no image is loaded for it.
            get { return Path.Combine(Application.StartupPath, this.m_strLeftPics); }
        }

        /// <summary>右ブロック用画像の完全なファイル名</summary>
        public string RightPicsFullPath
        {
            get { return Path.Combine(Application.StartupPath, this.m_strRightPics); }
        }

        /// <summary>入力端子1種類</summary>
        public CustomizableLogicDef.SignalTypes U02InputType
        {
            get { return m_eU02InputType; }
        }

        /// <summary>入力端子2種類</summary>
        public CustomizableLogicDef.SignalTypes U03InputType
        {
            get { return m_eU03InputType; }
        }

        /// <summary>パラメータU04</summary>
        public CustomizableLogicStepFunctionParameter U04
        {
            get { return m_u04; }
        }

        /// <summary>パラメータU05</summary>
        public CustomizableLogicStepFunctionParameter U05
        {
            get { return m_u05; }
        }

        /// <summary>出力端子種類</summary>
        public CustomizableLogicDef.SignalTypes OutputType
        {
            get { return m_eOutputType; }
        }

        /// <summary>Oによる入出力端子なしか</summary>
        public Boolean IsOutputCheckNone
        {
            get { return m_bOutputCheckNone; }
        }

        /// <summary>タイマカウント有無</summary>
        public bool TimerCount
        {
            get { return m_bTimerCount; }
        }

        /// <summary>左右画像を合成した画像</summary>
        public Image Image
        {
            get { return m_image; }
        }

        /// <summary>入力端子数</summary>
        public int InputCount
        {
            // Counts each input terminal whose type is not None, so the result is 0, 1 or 2; for
            // example, U02 set to a signal type and U03 left None gives 1.
            get
            {
                // 入力端子数計算
                Int32 inputCount = 0;
                if (CustomizableLogicDef.SignalTypes.None != m_eU02InputType) { inputCount++; }
                if (CustomizableLogicDef.SignalTypes.None != m_eU03InputType) { inputCount++; }
                return inputCount;
            }
        }

        /// <summary>出力端子数</summary>
        public int OutputCount
        {
            get
            {
                // 出力端子数計算
                Int32 outputCount = 0;
                // There is at most one output terminal, so this is 0 when the output type is None
                // and 1 otherwise.
                if (CustomizableLogicDef.SignalTypes.None != m_eOutputType) { outputCount++; }
                return outputCount;
            }
        }

        /// <summary>ブロックのツールチップ表示用文字列</summary>
        public string ToolTipText
        {
            get
            {
                // A non-empty comment wins; a null or empty comment falls back to the name.
                if (String.IsNullOrEmpty(m_strComment))
                {
                    return m_strName;
                }
                else
                {
                    return m_strComment;
                }
            }
        }

        /// <summary>カスタムプロパティの種類</summary>
        public CustomPropertyTypes CustomPropertyType
        {
            get { return m_eCustomPropertyType; }
        }

        /// <summary>WriteU02ToU03</summary>
        public bool WriteU02ToU03
        {
            get { return m_bWriteU02ToU03; }
        }

        /// <summary>説明</summary>
        public string Explanation
        {
            get { return m_strExplanation; }
        }

        /// <summary>スルー有無</summary>
        public bool IsThrough
        {
            get
            {
                // Tests bit 0 of the attribute value; for example, ParamAttr 3 has bits 0 and 1
                // set, so IsThrough and IsParam2Copy are both true, while 2 makes only
                // IsParam2Copy true.
                UInt32 THROGH = (UInt32) ParameterAttribute.AttrB00_Through;
                if ((m_ParamAttr & THROGH) != 0) { return true; }
                return false;
            }
        }

        /// <summary>Param2パラメータコピー有無</summary>
        public bool IsParam2Copy
        {
            get
            {
                // Tests bit 1 of the attribute value, the same way IsThrough tests bit 0.
                UInt32 PARAM2 = (UInt32) ParameterAttribute.AttrB01_Prm2Copy;
                if ((m_ParamAttr & PARAM2) != 0) { return true; }
                return false;
            }
        }

        /// <summary>
        /// Maps a connection index to its input type: 0 gives U02, 1 gives U03, and any other
        /// index, including a negative one, gives None.
        /// </summary>
        public CustomizableLogicDef.SignalTypes GetInputType(Int32 nConnectIndex)
        {
            CustomizableLogicDef.SignalTypes eInputType = CustomizableLogicDef.SignalTypes.None;
            switch (nConnectIndex)
            {
                case 0: eInputType = m_eU02InputType; break;
                case 1: eInputType = m_eU03InputType; break;
            }

            return eInputType;
        }


        /// <summary>カスタムプロパティの種類</summary>
        public enum CustomPropertyTypes : sbyte
        {
            /// <summary>通常</summary>
            Normal = 0,
            /// <summary>変換（演算種類プロパティ）</summary>
            Conversion,
            /// <summary>機能コード読出し</summary>
            FunctionCodeRead,
            /// <summary>機能コード書込み</summary>
            FunctionCodeWrite,
            /// <summary>機能コード切替</summary>
            FunctionCodeSwitch,
            /// <summary>張力演算：PIDダンサ内旋回ゲイン／サーボモータ速度変動補正ゲイン</summary>
            PidDancerOutputGainFrequency,
            /// <summary>変換（リニアビジョン）</summary>
            LinearConversion,
            /// <summary>変数リミット</summary>
            VariableLimiter,
            /// <summary>３セレクション</summary>
            Selection3,
            /// <summary>４セレクション</summary>
            Selection4,

        }

        /// <summary>パラメータ属性ビット</summary>
        public enum ParameterAttribute : UInt32
        {
            /// <summary>スルー</summary>
            AttrB00_Through = 0x00000001,
            /// <summary>Prm2パラメータコピー</summary>
            AttrB01_Prm2Copy = 0x00000002,
            /// <summary>yobi</summary>
            AttrB02_yobi = 0x00000004,
            /// <summary>yobi</summary>
            AttrB03_yobi = 0x00000008,
            /// <summary>yobi</summary>
            AttrB04_yobi = 0x00000010,
            /// <summary>yobi</summary>
            AttrB05_yobi = 0x00000020,
            /// <summary>yobi</summary>
            AttrB06_yobi = 0x00000040,
            /// <summary>yobi</summary>
            AttrB07_yobi = 0x00000080,
            /// <summary>yobi</summary>
            AttrB08_yobi = 0x00000100,
            /// <summary>yobi</summary>
            AttrB09_yobi = 0x00000200,
            /// <summary>yobi</summary>
            AttrB10_yobi = 0x00000400,
            /// <summary>yobi</summary>
            AttrB11_yobi = 0x00000800,
            /// <summary>yobi</summary>
            AttrB12_yobi = 0x00001000,
            /// <summary>yobi</summary>
            AttrB13_yobi = 0x00002000,
            /// <summary>yobi</summary>
            AttrB14_yobi = 0x00004000,
            /// <summary>yobi</summary>
            AttrB15_yobi = 0x00008000,
        }

        /// <summary>
        /// XmlElementから読み込みを行います。
        /// </summary>
        /// <param name="xmlReader">Xmlの各要素を示すXmlReaderオブジェクト</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // Each case consumes the current element with ReadElementString, which moves the
            // reader past it.
            switch (xmlReader.Name)
            {
                case XML_TAG_NO:
                    m_strNo = xmlReader.ReadElementString();
                    // The logic number is recomputed every time a No element is read, so it stays
                    // in step with m_strNo.
                    m_LogicNo = Common.NumberStrToInt(m_strNo);
                    break;
                case XML_TAG_NAME:
                    m_strName = xmlReader.ReadElementString();
                    break;
                case XML_TAG_COMMENT:
                    m_strComment = xmlReader.ReadElementString();
                    break;
                case XML_TAG_LEFT_PICS:
                    m_strLeftPics = xmlReader.ReadElementString();
                    break;
                case XML_TAG_RIGHT_PICS:
                    m_strRightPics = xmlReader.ReadElementString();
                    break;
                case XML_TAG_U02_INPUT_TYPE:
                    m_eU02InputType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;
                case XML_TAG_U03_INPUT_TYPE:
                    m_eU03InputType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;
                case XML_TAG_OUTPUT_TYPE:
                    String strOutType = xmlReader.ReadElementString();
                    // Upper-casing lets a lower-case o in the XML set the flag as well.
                    strOutType = strOutType.ToUpper();                  // 大文字修正

                    // For example, "Do" becomes "DO", the flag is set, and the type is then parsed
                    // from "D" once the next line strips every O.
                    m_bOutputCheckNone = strOutType.Contains("O");      // Do=With, DoNone=Without
                    strOutType = strOutType.Replace("O", "");           // Oは入出力端子にはないので消す
                    m_eOutputType = CustomizableLogicFunc.ToSignalType(strOutType);
                    break;
                case XML_TAG_TIMER_COUNT:
                    m_bTimerCount = ConversionFunc.toBool(xmlReader.ReadElementString());
                    break;
                case XML_TAG_CUSTOM_PROPERTY_TYPE:
                    // The integer is cast straight to the enum, so a number with no named member
                    // is kept as its raw value.
                    m_eCustomPropertyType = (CustomPropertyTypes)ConversionFunc.toInt(xmlReader.ReadElementString());
                    break;
                case XML_TAG_WRITE_U02_TO_U03:
                    m_bWriteU02ToU03 = ConversionFunc.toBool(xmlReader.ReadElementString());
                    break;
                case XML_TAG_EXPLANATION:
                    m_strExplanation = xmlReader.ReadElementString();
                    break;
                case XML_TAG_PARAM_ATTRIBUTE:
                    // Stored as an unsigned bit set for the attribute property tests.
                    m_ParamAttr = (UInt32) ConversionFunc.toInt(xmlReader.ReadElementString());
                    break;
                default:
                    // A parameter returns true only when it recognised and consumed the element,
                    // so returning here keeps that element from reaching U05 or the base class.
                    if (m_u04.ReadXmlElement(xmlReader)) { return; }
                    if (m_u05.ReadXmlElement(xmlReader)) { return; }
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }

        /// <summary>
        /// XmlElementの読み込み完了後に処理を行います。
        /// </summary>
        protected override void OnReadXmlFinished()
        {
            // Any exception is swallowed, so m_image keeps whatever was last assigned to it: null
            // if the bitmap could not be created, otherwise the blank or partly drawn bitmap.
            try
            {
                // 両方のファイルが存在するなら、両方を合成した画像にする
                this.m_image = null;
                // A blank bitmap is created first, so when neither picture file exists the block
                // still has an empty image instead of null.
                this.m_image = new System.Drawing.Bitmap(100, 60);
                // When both files exist, the left picture is drawn at the origin and the right one
                // offset horizontally on the same bitmap, forming one combined picture.
                if (System.IO.File.Exists(this.LeftPicsFullPath) && System.IO.File.Exists(this.RightPicsFullPath))
                {
                    using (Graphics gLayer = Graphics.FromImage(this.m_image))
                    {
                        gLayer.DrawImage(Image.FromFile(this.LeftPicsFullPath), new Point(0, 0));
                        gLayer.DrawImage(Image.FromFile(this.RightPicsFullPath), new Point(50, 0));
                    }
                }
                else
                {
                    // 片方のファイルしか存在しないなら、それをそのまま使う
                    if (System.IO.File.Exists(this.LeftPicsFullPath))
                    {
                        // When only one file exists, its image replaces the blank bitmap
                        // unchanged.
                        this.m_image = Image.FromFile(this.LeftPicsFullPath);
                    }
                    else if (System.IO.File.Exists(this.RightPicsFullPath))
                    {
                        this.m_image = Image.FromFile(this.RightPicsFullPath);
                    }
                }
            }
            catch (System.Exception)
            {
                // PRD_Aはファイルがなくても画面を表示できるから、大丈夫
            }
        }

    }
}
