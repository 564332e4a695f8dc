/*
 * Holds the inverter and model identity used to choose customizable logic, and moves it to and
 * from XML. CustomizableLogicInverterInfo owns one CustomizableLogicKisyuInfo, and copies and
 * serializes it before its own capacity, step-count and version fields. It looks up the model
 * table in CustomizableLogicIni.KISYU to resolve region-complemented IDs, and to snap the
 * function-code set version and step count to a selectable entry. CustomizableLogicKisyuInfo packs
 * its four codes into one 16-bit value, hands name and code lookups to PrdAdaptor, and defines the
 * equality and hashing used when it serves as a key or comparer. CustomizableLogicStepNoException
 * carries a step number together with its allowed range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;          // Docking
using System.Linq;    // 拡張メソッド
using System.Text.RegularExpressions;         // 正規表現
using CommonParts;
using LoaderDoc;


namespace ALRIRIO
{
    /// <summary>
    /// 用途:論理STEPの指定された情報が不正である場合の例外を定義
    /// </summary>
    public class CustomizableLogicStepNoException : Exception
    {
        /// <summary>
        /// Stores the step number that was given and the upper bound; the lower bound is fixed at 1
        /// by StepNoMin, so the valid range is 1 through nStepNoMax.
        /// </summary>
        public CustomizableLogicStepNoException(int nStepNo, int nStepNoMax)
        {
            StepNo = nStepNo;
            StepNoMax = nStepNoMax;
        }

        public int StepNo { get; private set; }
        public int StepNoMin { get { return 1; } }
        public int StepNoMax { get; private set; }
    }

    /// <summary>
    /// 用途:カスすべき論理対応で選定する指令器情報管理クラス
    /// </summary>
    public class CustomizableLogicInverterInfo
    {
        #region ● 定数 ● ==================================================

        /// <summary>
        /// These element names are written by WriteXmlElement and matched by ReadXmlElement, so
        /// renaming one stops files already written from reading back.
        /// </summary>
        private const string XML_TAG_CAPACITY           = "Capacity";           // 容量(kW)
        private const string XML_TAG_FUNC_CODE_SET_VERSION
                                                        = "FuncCodeSetVersion"; // 機能番号セットバージョン
        private const string XML_TAG_MAX_NUM_STEP       = "MaxNumStep";         // 最大速度指令数
        private const string XML_TAG_LOGIC_VERSION_H    = "LogicVersionH";      // 論理バージョンH(High)
        private const string XML_TAG_LOGIC_VERSION_L    = "LogicVersionL";      // 論理バージョンL(Low)

        #endregion
        
        /// <summary>
        /// Kisyu is created once here and only assigned in this constructor; CopyFrom overwrites
        /// its fields in place, so references to it held elsewhere stay valid.
        /// </summary>
        public CustomizableLogicInverterInfo()
        {
            Kisyu = new CustomizableLogicKisyuInfo();
        }
        
        #region ● 汎用プロパティ ● =========================================

        /// <summary>
        /// 機種情報の取得
        /// </summary>
        public CustomizableLogicKisyuInfo Kisyu { get; private set; }

        /// <summary>
        /// 容量(kW)
        /// </summary>
        public double Capacity { get; set; }

        /// <summary>
        /// 最大速度指令数取得
        /// </summary>
        public int MaxNumStep { get; set; }

        /// <summary>
        /// 機能番号セットバージョン
        /// </summary>
        public ushort FuncCodeSetVersion { get; set; }

        /// <summary>
        /// 論理バージョンH(High)
        /// </summary>
        public ushort LogicVersionH { get; set; }

        /// <summary>
        /// 論理バージョンL(Low)
        /// </summary>
        public ushort LogicVersionL { get; set; }

        #endregion

        /// <summary>
        /// 指令器情報のコピーを行う(コピーでオブジェクトを生成はしない)
        /// </summary>
        public void CopyFrom(CustomizableLogicInverterInfo source)
        {
            // Copies into the existing Kisyu object instead of taking the source's reference, so
            // the two instances do not share model data afterwards.
            Kisyu.CopyFrom(source.Kisyu);
            Capacity = source.Capacity;
            MaxNumStep = source.MaxNumStep;
            FuncCodeSetVersion = source.FuncCodeSetVersion;
            LogicVersionH = source.LogicVersionH;
            LogicVersionL = source.LogicVersionL;
        }
        
        /// <summary>
        /// 指定された地域における地域補完を適用した機種IDを取得する
        /// </summary>
        public ushort GetComplementKisyuID(ushort inRegion)
        {
            // Starts at KISYUID_NONE and returns it unchanged when no table entry matches the
            // model and generation codes, or when no matching entry lists inRegion.
            ushort usKisyuID = CustomizableLogicKisyuInfo.KISYUID_NONE;
            foreach (CustomizableLogicKisyuInfo info in CustomizableLogicIni.KISYU.Ini.Keys)
            {
                // Only the model and generation codes are compared; this instance's region,
                // voltage, option code and ID play no part in picking the entry.
                if ((Kisyu.KisyuCode == info.KisyuCode) && (Kisyu.GenerationCode == info.GenerationCode))
                {
                    // An entry with an empty complement list applies to every region.
                    if (string.IsNullOrEmpty(info.ComplementRegion))
                    {
                        usKisyuID = info.KisyuIdCode;
                    }
                    else
                    {
                        // Example: with ComplementRegion "2,5" and inRegion 5, "2" and then "5"
                        // are parsed and this entry's ID is taken; with inRegion 3 nothing is
                        // taken. Items that do not parse as ushort are skipped.
                        string[] arrInv = info.ComplementRegion.Split(new char[] { ',' });
                        foreach (string strRegion in arrInv)
                        {
                            ushort regionTemp;
                            if (ushort.TryParse(strRegion, out regionTemp))
                            {
                                if (inRegion == regionTemp)
                                {
                                    usKisyuID = info.KisyuIdCode;
                                    // This leaves only the region loop; the outer loop goes on, so
                                    // a later matching table entry can overwrite the ID, and the
                                    // last match in enumeration order wins.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return usKisyuID;
        }

        /// <summary>
        /// 指定された地域における地域補完を適用した機種Enumを取得する
        /// </summary>
        public ushort GetComplementKisyuEnum(ushort inRegion)
        {
            // Same search as GetComplementKisyuID, but it yields the entry's KisyuEnum and falls
            // back to KISYUENUM_NONE.
            ushort usKisyuID = CustomizableLogicKisyuInfo.KISYUENUM_NONE;
            foreach (CustomizableLogicKisyuInfo info in CustomizableLogicIni.KISYU.Ini.Keys)
            {
                if ((Kisyu.KisyuCode == info.KisyuCode) && (Kisyu.GenerationCode == info.GenerationCode))
                {
                    if (string.IsNullOrEmpty(info.ComplementRegion))
                    {
                        usKisyuID = info.KisyuEnum;
                    }
                    else
                    {
                        string[] arrInv = info.ComplementRegion.Split(new char[] { ',' });
                        foreach (string strRegion in arrInv)
                        {
                            ushort regionTemp;
                            if (ushort.TryParse(strRegion, out regionTemp))
                            {
                                if (inRegion == regionTemp)
                                {
                                    usKisyuID = info.KisyuEnum;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return usKisyuID;
        }

        /// <summary>
        /// XMLファイルに出力する
        /// </summary>
        public void WriteXmlElement(System.Xml.XmlWriter xmlWriter)
        {
            // Model elements are written before the inverter's own. The read side dispatches by
            // element name, so element order in the file does not matter when reading.
            Kisyu.WriteXmlElement(xmlWriter);
            xmlWriter.WriteElementString(XML_TAG_CAPACITY, Capacity.ToString());
            xmlWriter.WriteElementString(XML_TAG_FUNC_CODE_SET_VERSION, FuncCodeSetVersion.ToString());
            xmlWriter.WriteElementString(XML_TAG_MAX_NUM_STEP, MaxNumStep.ToString());
            xmlWriter.WriteElementString(XML_TAG_LOGIC_VERSION_H, LogicVersionH.ToString());
            xmlWriter.WriteElementString(XML_TAG_LOGIC_VERSION_L, LogicVersionL.ToString());
        }

        /// <summary>
        /// XMLファイルから読み込む
        /// </summary>
        public bool ReadXmlElement(System.Xml.XmlReader xmlReader)
        {
            bool result = true;
            // Dispatches on the current element name, and each recognized case consumes its
            // element through ReadElementString. Names this class does not know go to Kisyu, so
            // false means neither class recognized the element and the reader was not advanced
            // past it.
            switch (xmlReader.Name)
            {
            case XML_TAG_CAPACITY:
                Capacity = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0.0);
                break;
            case XML_TAG_FUNC_CODE_SET_VERSION:
                FuncCodeSetVersion = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                break;
            case XML_TAG_MAX_NUM_STEP:
                MaxNumStep = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                break;
            case XML_TAG_LOGIC_VERSION_H:
                LogicVersionH = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                break;
            case XML_TAG_LOGIC_VERSION_L:
                LogicVersionL = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                break;
            default:
                result = Kisyu.ReadXmlElement(xmlReader);
                break;
            }
            return result;
        }

        /// <summary>
        /// 現在の機種、機能コードセットバージョン、最大速度指令数から調整可能な最も近い条件を検索する
        /// </summary>
        public CustomizableLogicSelectableStepNum FindNearyStepNum()
        {
            // Stays null when the model has no ini entry, or when Find yields none.
            CustomizableLogicSelectableStepNum stepNum = null;

            // The lookup uses the current Kisyu, so the model fields must be set before this call.
            CustomizableLogicKisyuIni ini = CustomizableLogicIni.KISYU.GetIni(this.Kisyu);
            if (ini != null)
            {
                stepNum = ini.StepNumList.Find(this.FuncCodeSetVersion, this.MaxNumStep);
            }

            return stepNum;
        }

        /// <summary>
        /// 速度指定画面の調整対象に対して機能番号セットバージョンの調整を試みて、結果を返す
        /// </summary>
        public bool AdjustFuncCodeSetVersion()
        {
            // On success, both FuncCodeSetVersion and MaxNumStep are overwritten from the found
            // entry, and true is returned even if they already held those values. On failure, both
            // keep their values.
            bool adjusted = false;
            CustomizableLogicSelectableStepNum stepNum = FindNearyStepNum();
            if (stepNum != null)
            {
                FuncCodeSetVersion = stepNum.FuncCodeSetVersion;
                MaxNumStep = stepNum.MaxNumStep;
                adjusted = true;
            }
            return adjusted;
        }
    }

    /// <summary>
    /// 用途:カスすべき論理対応で選定する機種情報管理クラス
    /// </summary>
    /// <remarks>
    /// ・XML読み込みのコードが記述してあります
    /// ・コピー処理の実装をしてあります。
    /// </remarks>
    public class CustomizableLogicKisyuInfo : CustomizableLogicSettingItem,
                                              IEqualityComparer<CustomizableLogicKisyuInfo>,
                                              IEquatable<CustomizableLogicKisyuInfo>
    {
        #region ● 定数 ● ==================================================

        // 機種IDの調査不要な場合の指定値です
        public const ushort KISYUID_NONE    = 65535;
        /// <summary>
        /// 65535 is ushort.MaxValue. Like KISYUID_NONE above, it marks a missing value:
        /// GetComplementKisyuEnum returns it when nothing matches, and WriteXmlElement leaves the
        /// KisyuEnum element out for it.
        /// </summary>
        public const ushort KISYUENUM_NONE  = 65535;

        // 地域補完を適用しない場合の指定値です
        public const ushort REGION_COMPLEMENT_NONE = 65535;

        // XML要素名
        private const string XML_TAG_KISYU_CODE     = "KisyuCode";          // 機種コード
        /// <summary>
        /// The OptionalCode element is read into and written from the LiftType property.
        /// </summary>
        private const string XML_TAG_GENERATION_CODE = "GenerationCode";    // 世代コード
        private const string XML_TAG_REGION_CODE    = "RegionCode";         // 地域コード
        private const string XML_TAG_VOLTAGE_CODE   = "VoltageCode";        // 電圧コード
        private const string XML_TAG_OPTIONAL_CODE  = "OptionalCode";       // オプションコード
        private const string XML_TAG_KISYUID_CODE   = "KisyuIdCode";        // 機種IDコード
        private const string XML_TAG_KISYU_ENUM     = "KisyuEnum";          // 機種Enum

        #endregion

        #region ● 汎用プロパティ ● =========================================

        /// <summary>
        /// 機種コードの取得
        /// </summary>
        public ushort KisyuCode { get; set; }

        /// <summary>
        /// 世代コードの取得
        /// </summary>
        public ushort GenerationCode { get; set; }

        /// <summary>
        /// 地域コードの取得
        /// </summary>
        public ushort RegionCode { get; set; }

        /// <summary>
        /// 電圧コードの取得
        /// </summary>
        public ushort VoltageCode { get; set; }

        /// <summary>
        /// 機種IDコードの取得
        /// </summary>
        public ushort KisyuIdCode { get; set; }

        /// <summary>
        /// 機種Enum
        /// </summary>
        public ushort KisyuEnum { get; set; }

        /// <summary>
        /// カスすべき論理ファイルのリスト番号
        /// </summary>
        public short ParamLink { get; set; }

        /// <summary>
        /// 機種登録されているかのフラグ
        /// </summary>
        public bool KisyuRegist { get; set; }

        /// <summary>
        /// 機種コードの地域補完のリスト
        /// "XX,YY,ZZ" 地域1,2,3で地域補完する
        /// </summary>
        public string ComplementRegion { get; set; }

        #endregion

        #region ● コンストラクタ ● ==========================================

        /// <summary>
        /// These defaults are the values WriteXmlElement treats as absent, so a fresh object with
        /// LiftType 0 writes only the four code elements.
        /// </summary>
        public CustomizableLogicKisyuInfo()
        {
            KisyuIdCode = KISYUID_NONE;
            KisyuEnum = KISYUENUM_NONE;
            ComplementRegion = ""; 
            KisyuRegist = false;
            ParamLink = -1;
        }

        /// <summary>
        /// リンク先の機種情報iniファイルを取得する
        /// </summary>
        public CustomizableLogicKisyuIni Ini { get { return CustomizableLogicIni.KISYU.GetIni(this); } }

        #endregion

        /// <summary>
        /// オプションコード
        /// </summary>
        public ushort LiftType { get; set; }

        /// <summary>
        /// コピー処理(指令器コピーでオブジェクト生成はしない)
        /// </summary>
        public void CopyFrom(CustomizableLogicKisyuInfo source)
        {
            // Copies every property except KisyuRegist, which the target keeps.
            KisyuCode = source.KisyuCode;
            GenerationCode = source.GenerationCode;
            RegionCode = source.RegionCode;
            VoltageCode = source.VoltageCode;
            LiftType = source.LiftType;
            KisyuIdCode = source.KisyuIdCode;
            KisyuEnum = source.KisyuEnum;
            ComplementRegion = source.ComplementRegion;
            ParamLink = source.ParamLink;
        }

        /// <summary>
        /// 機種コードにu16を設定する
        /// </summary>
        public void SetFormat17Value(ushort usValue)
        {
            // Splits a 16-bit value into four 4-bit fields, high nibble first. Example: 0x4321
            // gives KisyuCode 4, GenerationCode 3, RegionCode 2 and VoltageCode 1. LiftType,
            // KisyuIdCode and KisyuEnum are left untouched.
            KisyuCode       = (ushort)((usValue & 0xF000) >> 12);
            GenerationCode  = (ushort)((usValue & 0x0F00) >>  8);
            RegionCode      = (ushort)((usValue & 0x00F0) >>  4);
            VoltageCode     = (ushort)((usValue & 0x000F) >>  0);
        }

        /// <summary>
        /// 機種コードをu16で取得する
        /// </summary>
        public ushort GetFormat17Value()
        {
            // Inverse of SetFormat17Value. Each field is masked to its low four bits, so a
            // KisyuCode of 0x12 contributes only 0x2. Codes 4, 3, 2 and 1 yield 0x4321.
            return (ushort)(0x0000
                    | ((KisyuCode & 0x0F) << 12)
                    | ((GenerationCode & 0x0F) << 8)
                    | ((RegionCode & 0x0F) << 4)
                    | ((VoltageCode & 0x0F) << 0)
                    );
        }

        /// <summary>
        /// 機種・世代コードからオプションコードを取得する
        /// </summary>
        public string GetOptionalFuncCode(ushort kisyu, ushort generation)
        {
            return PrdAdaptor.GetOptionalFuncCode(kisyu, generation);
        }

        /// <summary>
        /// 機種・世代コードから機種ID機能番号を取得する
        /// </summary>
        public string GetKisyuIdFuncCode(ushort kisyu, ushort generation)
        {
            return PrdAdaptor.GetKisyuIdFuncCode(kisyu, generation);
        }

        /// <summary>
        /// パラメータ読込や書込で使用する機種コードを取得する
        /// </summary>
        public ushort GetLoaderKisyuCode()
        {
            // Passes LiftType and KisyuIdCode along with the model and generation codes, so two
            // objects with equal codes but different IDs can map to different loader codes.
            return PrdAdaptor.ConvertInverterKisyuCodeToApply(this.KisyuCode, this.GenerationCode, this.LiftType, this.KisyuIdCode);
        }

        /// <summary>
        /// 機種/世代コードに対応した機種名称を取得する
        /// </summary>
        public string GetKisyuName()
        {
            return PrdAdaptor.GetKisyuName(this.KisyuCode, this.GenerationCode, this.LiftType, this.KisyuIdCode);
        }

        /// <summary>
        /// 表示用の機種名称を取得する
        /// </summary>
        public string GetDisplayKisyuName()
        {
            string kisyuName = string.Empty;
            string kisyuNameTmp = this.GetKisyuName();
            // A null or empty name falls back to the code-only format. Both formats show the
            // packed 16-bit value from GetFormat17Value.
            if (string.IsNullOrEmpty(kisyuNameTmp))
            {
                kisyuName = String.Format(CustomizableLogicResources.KisyuCode_Format, GetFormat17Value());
            }
            else
            {
                kisyuName = String.Format(CustomizableLogicResources.KisyuNameAndCode_Format, kisyuNameTmp, GetFormat17Value());
            }
            return kisyuName;
        }

        /// <summary>
        /// XMLファイルに出力する
        /// </summary>
        public void WriteXmlElement(System.Xml.XmlWriter xmlWriter)
        {
            xmlWriter.WriteElementString(XML_TAG_KISYU_CODE, KisyuCode.ToString());
            xmlWriter.WriteElementString(XML_TAG_GENERATION_CODE, GenerationCode.ToString());
            xmlWriter.WriteElementString(XML_TAG_REGION_CODE, RegionCode.ToString());
            xmlWriter.WriteElementString(XML_TAG_VOLTAGE_CODE, VoltageCode.ToString());
            // Optional elements are written only when they differ from their defaults (0 for
            // LiftType, 65535 for ID and enum). Reading leaves a property at its current value
            // when its element is missing, so the reading object must start from those defaults.
            if (LiftType != 0x00)
            {
                xmlWriter.WriteElementString(XML_TAG_OPTIONAL_CODE, LiftType.ToString());
            }
            if (KisyuIdCode != KISYUID_NONE)
            {
                xmlWriter.WriteElementString(XML_TAG_KISYUID_CODE, KisyuIdCode.ToString());
            }
            if (KisyuEnum != KISYUENUM_NONE)
            {
                xmlWriter.WriteElementString(XML_TAG_KISYU_ENUM, KisyuEnum.ToString());
            }
        }

        /// <summary>
        /// XMLファイルから読み込む
        /// </summary>
        public bool ReadXmlElement(System.Xml.XmlReader xmlReader)
        {
            bool result = true;
            // Each recognized case consumes its element. An unknown name returns false without
            // reading, leaving the reader where it was for the caller to handle.
            switch (xmlReader.Name)
            {
                case XML_TAG_KISYU_CODE:
                    KisyuCode = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_GENERATION_CODE:
                    GenerationCode = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_REGION_CODE:
                    RegionCode = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_VOLTAGE_CODE:
                    VoltageCode = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_OPTIONAL_CODE:
                    LiftType = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_KISYUID_CODE:
                    KisyuIdCode = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_KISYU_ENUM:
                    // Passes 65535 rather than 0 as the second argument, the same value as
                    // KISYUENUM_NONE.
                    KisyuEnum = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 65535);
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// KisyuIdCode is reset first because WriteXmlElement omits its element when there is no
        /// ID. The other properties are not reset here.
        /// </summary>
        public override void ReadXml(System.Xml.XmlReader xmlReader)
        {
            KisyuIdCode = 65535;    // 指定を省略した際は、機種ID非対応です
            XmlLoopReader.ReadXmlElement(xmlReader, new XmlLoopReader.ReadMethodDelegate(ReadXmlElementNoReturn));
        }

        /// <summary>
        /// 機種が等しいかの判定比較をします
        /// </summary>
        public bool Equals(CustomizableLogicKisyuInfo other)
        {
            bool result = false;

            if (other == null)
            {
                return result;
            }

            // The ID is left out when either side has KISYUID_NONE, or when other has KisyuCode
            // 0x04 and GenerationCode 0x06. RegionCode and VoltageCode are never compared.
            // Example: IDs 7 and 65535 with equal codes and LiftType are equal; IDs 7 and 8 are
            // not.
            if ((this.KisyuIdCode == KISYUID_NONE) || (other.KisyuIdCode == KISYUID_NONE) ||
                ((other.KisyuCode == 0x04) && (other.GenerationCode == 0x06)))
            {
                result = (this.KisyuCode == other.KisyuCode) &&
                         (this.GenerationCode == other.GenerationCode) &&
                         (this.LiftType == other.LiftType);
            }
            else
            {
                result = (this.KisyuCode == other.KisyuCode) &&
                         (this.GenerationCode == other.GenerationCode) &&
                         (this.LiftType == other.LiftType) &&
                         (this.KisyuIdCode == other.KisyuIdCode);
            }
            return result;
        }

        /// <summary>
        /// インスタンスを文字列に変換する
        /// </summary>
        public override string ToString()
        {
            // Shows only the four packed codes, so objects that differ in LiftType or ID can print
            // the same.
            return string.Format(CustomizableLogicResources.InverterInfo_Format, KisyuCode, GenerationCode, RegionCode, VoltageCode);
        }

        /// <summary>
        /// インスタンスのハッシュを返す
        /// </summary>
        public override int GetHashCode()
        {
            // Equals leaves the ID code out whenever either side has none, so the hash never
            // includes it; keys with and without an ID then still find each other.
            return (KisyuCode, GenerationCode, LiftType).GetHashCode();
        }

        bool IEquatable<CustomizableLogicKisyuInfo>.Equals(CustomizableLogicKisyuInfo other)
        {
            return Equals(other);
        }

        /// <summary>
        /// Delegates to the instance Equals, so a collection using this object as its comparer
        /// applies the same ID rules, with hashes from GetHashCode.
        /// </summary>
        bool IEqualityComparer<CustomizableLogicKisyuInfo>.Equals(CustomizableLogicKisyuInfo x, CustomizableLogicKisyuInfo y)
        {
            return x.Equals(y);
        }

        int IEqualityComparer<CustomizableLogicKisyuInfo>.GetHashCode(CustomizableLogicKisyuInfo obj)
        {
            return obj.GetHashCode();
        }

        /// <summary>
        /// Adapts ReadXmlElement to the void delegate that XmlLoopReader takes; the bool result is
        /// dropped.
        /// </summary>
        public void ReadXmlElementNoReturn(System.Xml.XmlReader xmlReader) { ReadXmlElement(xmlReader); }
    }
}
