using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using static ALRIRIO.Class.CINIread;

namespace ALRIRIO.Class
{
    /// <summary>
    /// 機種ごとのアラームコード一覧（XML）を読み、アラームコード番号から表示名を引く。
    /// ファイルは XLoader.ini [KISYUINF] KisyuInf{n}_AlarmFileName、置き場所は一時フォルダの
    /// MODELS\[InverterType] InverterDir{n}。
    /// 形式: &lt;AlarmCodes&gt;&lt;Alarm Code="1" Display="OC1" Name="..." /&gt;...&lt;/AlarmCodes&gt;
    /// </summary>
    public class AlarmCodeXml
    {
        /// <summary>
        /// アラームコード1件
        /// </summary>
        public class ErrorCode
        {
            public int Code { get; set; }
            /// <summary>略称（画面表示用）</summary>
            public string Display { get; set; }
            /// <summary>名称</summary>
            public string Name { get; set; }
        }

        private const string INI_FILE = "XLoader.ini";
        private const string SECTION_KISYU = "KISYUINF";
        private const string KEY_ALARMFILE = "KisyuInf{0}_AlarmFileName";
        private const string SECTION_INVTYPE = "InverterType";
        private const string KEY_INVDIR = "InverterDir{0}";

        private Dictionary<int, ErrorCode> m_codes = new Dictionary<int, ErrorCode>();

        public AlarmCodeXml()
        {
        }

        /// <summary>
        /// 機種のアラームコード一覧を読み込む。読めなければ一覧は空で、番号をそのまま表示する。
        /// </summary>
        public void SetKisyuAlarmFile(int kisyu)
        {
            m_codes.Clear();
            try
            {
                cIni ini = new cIni(Path.Combine(Application.StartupPath, INI_FILE));
                string file = ini.GetIniString(SECTION_KISYU, string.Format(KEY_ALARMFILE, kisyu));
                string dir = ini.GetIniString(SECTION_INVTYPE, string.Format(KEY_INVDIR, kisyu));
                string path = Path.Combine(Path.Combine(Common.getTmpDirPath(), dir), file);
                if (file == string.Empty || !File.Exists(path))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode node in doc.SelectNodes("//Alarm"))
                {
                    XmlElement elem = node as XmlElement;
                    if (elem == null)
                    {
                        continue;
                    }
                    int code;
                    if (!int.TryParse(elem.GetAttribute("Code"), out code))
                    {
                        continue;
                    }
                    ErrorCode ec = new ErrorCode();
                    ec.Code = code;
                    ec.Display = elem.GetAttribute("Display");
                    ec.Name = elem.GetAttribute("Name");
                    m_codes[code] = ec;
                }
            }
            catch
            {
                m_codes.Clear();
            }
        }

        /// <summary>
        /// コード番号の情報を返す。未登録の番号は番号そのものを表示名にする。
        /// </summary>
        public ErrorCode GetErrorCode(int code)
        {
            ErrorCode ec;
            if (m_codes.TryGetValue(code, out ec))
            {
                return ec;
            }
            ec = new ErrorCode();
            ec.Code = code;
            ec.Display = code.ToString();
            ec.Name = string.Empty;
            return ec;
        }
    }
}
