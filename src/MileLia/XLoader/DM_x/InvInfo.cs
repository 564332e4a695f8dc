/*
 * Loads one inverter model's settings from XLoader.ini in the application directory, keyed by the
 * model index the constructor receives. Model flags go into a KISYUINF, and the display name and
 * directory come from the InverterType section. The region and capacity-file entries are joined
 * into single strings with separators. GetRegionList, GetCapaFileList and Get_u96_Region split
 * those strings back apart on each call. KisyuCopy moves only the scalar model fields between
 * KISYUINF objects, and disposal does no work.
 */
using System;



namespace MileLia.XLoader.DM_x
{
    /// <summary>
    /// One parsed entry of the region list: a display name and the numeric code after the value
    /// separator, or an empty name and 0 when parsing failed.
    /// </summary>
    public class RegionInfo
    {
        public string RegionName;
        public Int32 su96Region;
    }

    public partial class InvInfo : IDisposable
    {
        public const string LoaderIni = "XLoader.ini";
        public const string Section = "KISYUINF";
        public const string KeyHead = "KisyuInf";

        public const string TypeSection = "InverterType";
        public const string KeyType = "Inverter";
        public const string KeyDir = "InverterDir";

        public const string RegionSection = "Region";
        public const string RegionSelKey = "Select";
        public const string RegionCountKey = "NumOfRegion";
        public const string RegionSpecKey = "RegionSpec";
        public const string RegionCodeKey = "RegionCode";
        public const string CapaFileKey = "CapaFile";
        public const string DefineFileKey = "DefineFile";

        public const string RegInvKey = "Inverter";

        /// <summary>
        /// These separators join values read from the ini file. A region name, code or capacity
        /// file name that contains one of them is split apart when the list is read back.
        /// </summary>
        public const string RegionListSeparator = ">";  // UIには表示させない 
        public const string RegionValueSeparator = "&"; // UIには表示させない
        public const string CapaListSeparator = "*";	 // UIには表示させない


        public KISYUINF m_kisyuInfo;			// KISYUINF構造体
        public int m_KisyuEnumIndex;	// 機種表示順を示すindex
        public string m_KisyuName;		// KSYU.XIOインデックスファイルの機種コンボに表示する文字列
        public string m_KisyuDir;			// KSYU.XIO格納ディレクトリのサブディレクトリ名
        public Boolean m_Registed;								// 機種情報登録済みの場合にtrue
        public int m_IniRegistAnalogCount;						// ini ファイルに登録されている分のアナログ変数数 (変換式=Table+Unit)

        private String m_DefineFileBase;
        private String m_RegionList;
        private String m_CapaFileNameList;


        private InvInfo()
        {

        }


        /// <summary>
        /// The pointer is only read, never written. Most keys are required: byte.Parse and
        /// UInt32.Parse throw FormatException or OverflowException when a value is not a number in
        /// range, so one bad entry aborts construction.
        /// </summary>
        public unsafe InvInfo(int* index)
        {
            m_kisyuInfo = new KISYUINF();
            string iniFilePath;
            string mainkey;
            string regionSpec;
            UInt32 iTmpU;
            int iKisyuCode, iGeneration, iTrace, iRealEnable, iHistEnable, iTraceBackEnable, iTrial, iNumOfRegion;

            string retStr;
            int i;

            int headIndex = *index;
            // Per-model keys carry the index as a prefix; for index 2 the code is read from
            // KisyuInf2_KisyuCode in the KISYUINF section.
            mainkey = KeyHead + headIndex.ToString() + "_";
            // The cast keeps only the low 8 bits, so indices above 255 wrap.
            m_kisyuInfo.byIndex = (byte)(*index);

            iniFilePath = Utility.GetApplicationDirectoryPath();
            iniFilePath = System.IO.Path.Combine(iniFilePath, LoaderIni);

            iKisyuCode = byte.Parse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "KisyuCode"));
            m_kisyuInfo.byKisyuCode = (byte)iKisyuCode;
            iGeneration = byte.Parse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "GenerationCode"));
            m_kisyuInfo.byGenerationCode = (byte)iGeneration;

            iTrace = byte.Parse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "FuncCodeEnable"));
            m_kisyuInfo.bFuncCodeEnable = iTrace;
            iRealEnable = byte.Parse((Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "RealEnable")));
            m_kisyuInfo.bRealTraceEnable = (int)iRealEnable;
            iHistEnable = byte.Parse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "HistEnable"));
            m_kisyuInfo.bHistTraceEnable = iHistEnable;
            iTraceBackEnable = byte.Parse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "TraceBackEnable"));
            m_kisyuInfo.bTraceBackEnable = iTraceBackEnable;

            // カレントディレクトリからの相対パスを格納している
            m_kisyuInfo.szFileName = Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "FileName");

            // 試運転 取得
            byte iTmp;
            // Unlike the other flags, this one is optional: a missing or non-numeric value falls
            // back to 0 instead of throwing.
            if (System.Byte.TryParse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "TrialRunEnable"), out iTmp))
                iTrial = iTmp;
            else
                iTrial = 0;
            m_kisyuInfo.bTrialRunEnable = iTrial;


            // The referenced analog, digital and realtime structures are left null; this
            // constructor loads none of them.
            m_kisyuInfo.pstAnalogInf = null;
            m_kisyuInfo.pstDigitalInf = null;
            m_kisyuInfo.pstRealtimeInf = null;
            m_kisyuInfo.byTraceMaxSet = byte.Parse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "MaxSet"));
            m_kisyuInfo.byTraceBackInvType = byte.Parse(Utility.ReadStringFromIniFile(iniFilePath, Section, mainkey + "TraceBackInvIndex"));




            m_KisyuEnumIndex = *index;
            int typeIndex = *index;
            string str1 = KeyType + typeIndex.ToString();
            // The name and directory come from the InverterType section, under Inverter{n} and
            // InverterDir{n}.
            m_KisyuName = Utility.ReadStringFromIniFile(iniFilePath, TypeSection, str1);
            int dirIndex = *index;
            string str2 = (KeyDir + dirIndex.ToString());
            m_KisyuDir = Utility.ReadStringFromIniFile(iniFilePath, TypeSection, str2);

            iTmpU = UInt32.Parse(Utility.ReadStringFromIniFile(iniFilePath, RegionSection, RegionSelKey));
            // The Region section's Select value is global, not per model. It is passed to
            // IsRegistered together with this model's index.
            m_Registed = IsRegistered(*index, (int)iTmpU);


            // NumOfRegion is global, so each model probes the same number of RegionSpec and
            // CapaFile slots, even if it fills fewer of them.
            iNumOfRegion = (int)UInt32.Parse(Utility.ReadStringFromIniFile(iniFilePath, RegionSection, RegionCountKey));

            m_RegionList = "";
            // Builds entries as name&code joined by '>'. Example for index 1 with NumOfRegion 3:
            // RegionSpec1_0=A, RegionCode1_0=5, RegionSpec1_1 empty, RegionSpec1_2=B and
            // RegionCode1_2=6 give A&5>B&6. The empty slot is skipped, but an empty code is not
            // checked and leaves an entry such as A&.
            for (i = 0; i < iNumOfRegion; i++)
            {
                int specIndex = *index;
                int specNo = i;
                regionSpec = RegionSpecKey + specIndex.ToString() + "_" + specNo.ToString();
                retStr = Utility.ReadStringFromIniFile(iniFilePath, TypeSection, regionSpec);
                int codeIndex = *index;
                int codeNo = i;
                string str9 = (RegionCodeKey + codeIndex.ToString() + "_" + codeNo.ToString());
                string retStr2 = Utility.ReadStringFromIniFile(iniFilePath, TypeSection, str9);
                if (retStr.Length > 0)
                {
                    if (m_RegionList.Length > 0)
                        m_RegionList += RegionListSeparator;
                    m_RegionList += retStr + RegionValueSeparator + retStr2;
                }
            }

            m_CapaFileNameList = "";
            // Capacity file names are collected the same way and joined with '*', with empty slots
            // skipped.
            for (i = 0; i < iNumOfRegion; i++)
            {
                int capaIndex = *index;
                int capaNo = i;
                regionSpec = CapaFileKey + capaIndex.ToString() + "_" + capaNo.ToString();
                retStr = Utility.ReadStringFromIniFile(iniFilePath, TypeSection, regionSpec);
                if (retStr.Length > 0)
                {
                    if (m_CapaFileNameList.Length > 0)
                        m_CapaFileNameList += CapaListSeparator;
                    m_CapaFileNameList += retStr;
                }
            }

            m_DefineFileBase = "";
            int defineIndex = *index;
            // One DefineFile{n} entry per model, not one per region.
            regionSpec = DefineFileKey + defineIndex.ToString();
            retStr = Utility.ReadStringFromIniFile(iniFilePath, TypeSection, regionSpec);
            m_DefineFileBase = retStr;
        }

        /// <summary>
        /// Maps the trace mode to its KISYUINF flag, where any nonzero value means enabled. A null
        /// m_kisyuInfo or any other mode gives false.
        /// </summary>
        public Boolean IsTraceEnabled(TraceMode eTraceMode)
        {
            Boolean result = false;
            KISYUINF kisyuInfo;

            kisyuInfo = m_kisyuInfo;
            if (kisyuInfo != null)
            {

                switch (eTraceMode)
                {
                    case TraceMode.RTM:
                        result = kisyuInfo.bRealTraceEnable != 0 ? true : false;
                        break;

                    case TraceMode.HIM:
                        result = kisyuInfo.bHistTraceEnable != 0 ? true : false;
                        break;


                    case TraceMode.TBM:
                        result = kisyuInfo.bTraceBackEnable != 0 ? true : false;
                        break;

                }
            }
            return result;
        }




        public RegionInfo[] GetRegionList()
        {
            int i;
            RegionInfo[] ret;
            string[] str;
            string[] regionArray;

            // The literal '>' matches RegionListSeparator. An empty m_RegionList still splits into
            // one empty element, so the result then holds one RegionInfo with an empty name and
            // code 0.
            regionArray = m_RegionList.Split(">".ToCharArray());
            ret = new RegionInfo[regionArray.Length];
            for (i = 0; i < regionArray.Length; i++)
            {
                str = regionArray[i].Split(RegionValueSeparator.ToCharArray());
                ret[i] = new RegionInfo();

                try
                {
                    if (str.Length >= 1)
                        ret[i].RegionName = str[0];
                    if (str.Length >= 2)
                    {
                        Int32 u96;
                        // Convert.ToInt16 accepts decimal text from -32768 to 32767. Anything
                        // else, including the empty code in an entry like A&, throws and is caught
                        // below.
                        u96 = (Int32)Convert.ToInt16(str[1]);
                        ret[i].su96Region = u96;
                    }
                }
                catch (Exception)
                {
                    // A bad entry stays in the array with an empty name and 0 rather than being
                    // removed, so array positions still match the list string.
                    ret[i].RegionName = "";
                    ret[i].su96Region = 0;
                }
            }
            return ret;
        }

        public String[] GetCapaFileList()
        {
            // An empty list gives a one-element array that holds an empty string, not an empty
            // array.
            return m_CapaFileNameList.Split(CapaListSeparator.ToCharArray());
        }

        /// <summary>
        /// Returns the code of the first region whose name matches exactly, or -1 if none does.
        /// Failed or empty entries carry an empty name with code 0, so searching for an empty name
        /// can return 0 instead of -1.
        /// </summary>
        public Int32 Get_u96_Region(String testRegionName)
        {
            int i;
            RegionInfo[] regList;
            Int32 ret;
            ret = -1;
            regList = GetRegionList();
            for (i = 0; i < regList.Length; i++)
            {
                if (testRegionName == regList[i].RegionName)
                {
                    ret = regList[i].su96Region;
                    break;
                }
            }
            return ret;
        }

        public String DefineFileBase
        {
            get
            {
                return m_DefineFileBase;
            }
        }

        public String RegionList
        {
            get
            {
                return m_RegionList;
            }
        }

        public String CapaFileNameList
        {
            get
            {
                return m_CapaFileNameList;
            }
        }

        /// <summary>
        /// Only the KISYUINF scalars are taken from Base. This instance's name, directory, lists,
        /// define file and registration flag stay unchanged.
        /// </summary>
        public void Copy(InvInfo Base)
        {
            KisyuCopy(Base.m_kisyuInfo, m_kisyuInfo);
        }

        /// <summary>
        /// Only scalar fields and szFileName are copied, and all referenced structures on the
        /// destination are cleared to null, so they must be rebuilt after copying.
        /// </summary>
        public static void KisyuCopy(KISYUINF inSrc, KISYUINF inDest)
        {
            inDest.byIndex = inSrc.byIndex;
            inDest.byKisyuCode = inSrc.byKisyuCode;
            inDest.byGenerationCode = inSrc.byGenerationCode;
            inDest.bFuncCodeEnable = inSrc.bFuncCodeEnable;
            inDest.bRealTraceEnable = inSrc.bRealTraceEnable;
            inDest.bHistTraceEnable = inSrc.bHistTraceEnable;
            inDest.bTraceBackEnable = inSrc.bTraceBackEnable;
            inDest.bTrialRunEnable = inSrc.bTrialRunEnable;
            inDest.szFileName = inSrc.szFileName;
            inDest.byTraceMaxSet = inSrc.byTraceMaxSet;
            inDest.byTraceBackInvType = inSrc.byTraceBackInvType;

            inDest.pstAnalogInf = null;
            inDest.pstDigitalInf = null;
            inDest.pstRealtimeInf = null;
            inDest.pstTraceBackBankInfo = null;
        }

        /// <summary>
        /// Nothing here needs releasing, so this override point is empty.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Because Dispose(true) does nothing, calling this only tells the runtime not to finalize
        /// the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

}
