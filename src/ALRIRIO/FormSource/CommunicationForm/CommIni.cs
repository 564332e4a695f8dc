/*
 * Reads CommIni.Ini from a WizardComm folder and turns it into a list of per-model CommIniSetting
 * records, plus a few values shared by all models. The constructor does all the reading in one
 * pass. It reads the picture folder, three keypad names and the device lookup key. It then reads
 * one section for each enabled entry in LoaderKisyuIni.KisyuList, and finally appends a default
 * section and a TP section. GetSectionItem reads the same fixed set of keys from any section, so
 * model, default and TP entries all have one shape. Once constructed, the object only exposes what
 * it read and never writes back to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ALRIRIO.Class;
using static ALRIRIO.Class.CINIread;

namespace ALRIRIO.FormSource.CommunicationForm
{
    /// <summary>
    /// Values read from one section: KisyuIndex holds the model number or a negative marker, and
    /// KisyuListIndex holds the item's own position in IniList.
    /// </summary>
    internal class CommIniSetting
    {
        public int KisyuIndex { get; set; }
        public int KisyuListIndex { get; set; }
        public string KisyuName { get; set; }
        public ulong Route { get; set; }
        public ulong Keypad { get; set; }
        public ulong FastType { get; set; }
        public string ModelFormat { get; set; }
        public string PicPath { get; set; }
    }

    internal class CommIni
    {
        /// <summary>
        /// These markers are negative, so the two extra entries can never collide with a real model
        /// number, which counts up from 0.
        /// </summary>
        public const int KISYUINDEX_DEF = -1;     //Default項目
        public const int KISYUINDEX_TP  = -2;     //TP項目

        /// <summary>
        /// Fixed to the executable's folder, so GetIniDir takes the temp-folder branch only if this
        /// value is changed.
        /// </summary>
        private static enCommIniPathType PATHTYPE = enCommIniPathType.PATH_TYPE_EXE;

        private static string INI_WIZARD_DIR = "WizardComm";
        private static string INI_FILENAME = "CommIni.Ini";
        private static string INI_SECTION_PICTURE = "PICTURE";
        /// <summary>
        /// Two-digit zero-padded section name: model 3 gives "KISYU_03".
        /// </summary>
        private static string INI_SECTION_KISYU_FMT = "KISYU_{0:d2}";
        private static string INI_SECTION_KISYU_DEF = "KISYU_DEF";
        private static string INI_SECTION_KISYU_TP = "KISYU_TP";
        private static string INI_KEY_ROUTE = "COMMROUTE";
        private static string INI_KEY_FAST = "FASTTYPE";
        private static string INI_KEY_TP = "KEYPAD";
        private static string INI_KEY_MODEL = "MODEL_FMT";
        private static string INI_KEY_PICTURE = "PIC";
        private static string INI_KEY_NAME_J = "NAME";
        private static string INI_KEY_NAME_E = "NAME_E";
        private static string INI_SECTION_TPNAME = "KEYPAD";
        private static int INI_KEY_TPNAME_MAX = 3;
        /// <summary>
        /// With a maximum of 3, the keys read under the KEYPAD section are TP_00, TP_01 and TP_02.
        /// </summary>
        private static string INI_KEY_TPNAME_FMT = "TP_{0:d2}";
        private static string INI_DEVICE_FINDKEY = "KEY";

        private List<CommIniSetting> mIniData= new List<CommIniSetting>();
        private string mImagePath;                          //イメージファイルパス
        private List<string> mTpName = new List<string>();  //Keypad名
        private string mDeviceFindKey;


        public List<CommIniSetting> IniList
        {
            get { return mIniData; }
        }

        public string ImagePath
        {
            get { return mImagePath; }
        }

        /// <summary>
        /// An index outside 0..Count-1 returns an empty string instead of throwing.
        /// </summary>
        public string TpName(int inIndex)
        {
            if ((0 <= inIndex) &&
                (inIndex < mTpName.Count))
            {
                return mTpName[inIndex];
            }
            return "";
        }

        public string FindKey
        {
            get { return mDeviceFindKey; }
        }

        /// <summary>
        /// The result is the chosen base folder with "WizardComm" appended, and the ini file lives
        /// directly inside it.
        /// </summary>
        public static string GetIniDir()
        {
            string dirpath;
            if (PATHTYPE == enCommIniPathType.PATH_TYPE_EXE)
            {
                dirpath = Application.StartupPath;
            }
            else
            {
                dirpath = Common.getTmpDirPath();
            }

            dirpath = Path.Combine(dirpath, INI_WIZARD_DIR);
            return dirpath;
        }

        private enum enCommIniPathType : int
        {
            PATH_TYPE_EXE = 0,
            PATH_TYPE_TEMP,
            PATH_TYPE_MAX
        }


        public CommIni()
        {
            string sectionname;

            //_cIniの配下にKisyuListの数分だけKISYUセクションがあるはず
            mIniData.Clear();

            // Every value below comes from this one file, WizardComm\CommIni.Ini.
            cIni cini = new cIni(Path.Combine(GetIniDir(), INI_FILENAME));

            LoaderKisyuIni LoaderKisyuIni = new LoaderKisyuIni();

            //Picture
            mImagePath = "Images";
            // The picture folder is looked up in the PICTURE section under the current culture's
            // key, and "Images" is kept when that value is blank.
            string work = cini.GetIniString(INI_SECTION_PICTURE, Common.GetCulture());
            if (!string.IsNullOrWhiteSpace(work))
            {
                mImagePath = work;
            }

            //TP名称
            mTpName.Clear();
            for (int i = 0; i < INI_KEY_TPNAME_MAX; i++)
            {
                sectionname = string.Format(INI_KEY_TPNAME_FMT, i);
                work = cini.GetIniString(INI_SECTION_TPNAME, sectionname);
                // The value is added even when blank, so the list always holds three entries and
                // TpName(0..2) lines up with TP_00..TP_02.
                mTpName.Add(work);
            }

            //Device引数名
            work = cini.GetIniString(INI_SECTION_TPNAME, INI_DEVICE_FINDKEY);
            // A blank or missing KEY value falls back to "Name".
            if (string.IsNullOrWhiteSpace(work))
            {
                mDeviceFindKey = "Name";
            }
            else
            {
                mDeviceFindKey = work;
            }

            //各機種
            for (int kisyunum = 0; kisyunum < LoaderKisyuIni.KisyuList.Count; kisyunum++)
            {
                // Disabled models are skipped while kisyunum still advances, so section numbers
                // follow KisyuList positions and KisyuListIndex follows mIniData positions. For
                // example, if entry 1 is disabled, model 2 reads KISYU_02 and gets KisyuListIndex
                // 1.
                if (LoaderKisyuIni.KisyuList[kisyunum].KisyuEnable)
                {
                    sectionname = string.Format(INI_SECTION_KISYU_FMT, kisyunum);
                    CommIniSetting sectionitem = GetSectionItem(cini, sectionname);
                    sectionitem.KisyuIndex = kisyunum;
                    sectionitem.KisyuListIndex = mIniData.Count;
                    // A name from the ini section takes priority, and the KisyuList name is used
                    // only when the section's name is blank.
                    if (string.IsNullOrWhiteSpace(sectionitem.KisyuName))
                    {
                        sectionitem.KisyuName = LoaderKisyuIni.KisyuList[kisyunum].KisyuName;
                    }
                    mIniData.Add(sectionitem);
                }
            }

            //未定義SLが存在するかもしれないので、追加してやる
            CommIniSetting sectionitem_def = GetSectionItem(cini, INI_SECTION_KISYU_DEF);
            // The default and TP entries are always appended last and in this order, so IniList
            // holds the enabled-model count plus 2. These two entries get no fallback name.
            sectionitem_def.KisyuIndex = KISYUINDEX_DEF;
            sectionitem_def.KisyuListIndex = mIniData.Count;
            mIniData.Add(sectionitem_def);

            CommIniSetting sectionitem_tp = GetSectionItem(cini, INI_SECTION_KISYU_TP);
            sectionitem_tp.KisyuIndex = KISYUINDEX_TP;
            sectionitem_tp.KisyuListIndex = mIniData.Count;
            mIniData.Add(sectionitem_tp);
        }


        private CommIniSetting GetSectionItem(cIni cini, string inSection)
        {
            CommIniSetting aWork = new CommIniSetting();
            // The name key depends on culture, NAME for Japanese and NAME_E otherwise. The three
            // numeric keys default to 0 and are cast to ulong.
            if (Common.IsCultureJP())
            {
                aWork.KisyuName = cini.GetIniString(inSection, INI_KEY_NAME_J);
            }
            else
            {
                aWork.KisyuName = cini.GetIniString(inSection, INI_KEY_NAME_E);
            }
            aWork.Route = (ulong)cini.GetIniInt(inSection, INI_KEY_ROUTE, 0);
            aWork.FastType = (ulong)cini.GetIniInt(inSection, INI_KEY_FAST, 0);
            aWork.Keypad = (ulong)cini.GetIniInt(inSection, INI_KEY_TP, 0);
            aWork.ModelFormat = cini.GetIniString(inSection, INI_KEY_MODEL);
            aWork.PicPath = cini.GetIniString(inSection, INI_KEY_PICTURE);
            return aWork;
        }
    }
}
