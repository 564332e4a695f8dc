/*
 * Checks whether a model is enabled for a region and copies model info. IsRegistered gets its key
 * path by reflection from a static field of ALRIRIO.Class.LoaderKisyuIni, then reads a value under
 * HKEY_LOCAL_MACHINE. Every failure on that path gives false. CreateCopy gives the copy its own
 * KISYUINF and carries the other fields over.
 */
using System;
using System.Reflection;
using Microsoft.Win32;

namespace MileLia.XLoader.DM_x
{
    public partial class InvInfo
    {
        /// <summary>
        /// The installer's registry key that lists which models each region enables; the program
        /// keeps its path in one place (LoaderKisyuIni), read from there.
        /// </summary>
        private static string EnableInverterRegistryPath()
        {
            // Type.GetType with no assembly name looks only in this assembly and the core library;
            // if the type is not there, the path is null.
            Type t = Type.GetType("ALRIRIO.Class.LoaderKisyuIni");
            FieldInfo f = (t == null) ? null : t.GetField("REG_APP_REGION", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            return (f == null) ? null : f.GetValue(null) as string;
        }

        /// <summary>
        /// この機種が選択中のリージョンで有効として登録されているか(インストーラが書くレジストリ
        /// "Inverter&lt;region&gt;_&lt;index&gt;" が 0 以外)
        /// </summary>
        public static bool IsRegistered(int index, int region)
        {
            try
            {
                string path = EnableInverterRegistryPath();
                if (path == null)
                {
                    return false;
                }
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    // For example, region 2 and index 5 read the value named RegInvKey + "2_5".
                    object v = key.GetValue(RegInvKey + region.ToString() + "_" + index.ToString());
                    int n;
                    // Parsing through ToString accepts both string and DWORD values; "0" or a
                    // non-number gives false.
                    return v != null && int.TryParse(v.ToString(), out n) && n != 0;
                }
            }
            catch (Exception)
            {
                // Any exception, such as denied registry access, counts as not registered.
                return false;
            }
        }

        /// <summary>
        /// コピーを作成(SettingInfo のコピー用)。参照する構造体はコピー先で作り直す。
        /// </summary>
        public static InvInfo CreateCopy(InvInfo src)
        {
            InvInfo d = new InvInfo();
            // KisyuCopy fills a new KISYUINF, so the copy does not use the source's instance.
            d.m_kisyuInfo = new KISYUINF();
            KisyuCopy(src.m_kisyuInfo, d.m_kisyuInfo);
            d.m_KisyuEnumIndex = src.m_KisyuEnumIndex;
            d.m_KisyuName = src.m_KisyuName;
            d.m_KisyuDir = src.m_KisyuDir;
            d.m_Registed = src.m_Registed;
            d.m_IniRegistAnalogCount = src.m_IniRegistAnalogCount;
            d.m_DefineFileBase = src.m_DefineFileBase;
            d.m_RegionList = src.m_RegionList;
            d.m_CapaFileNameList = src.m_CapaFileNameList;
            return d;
        }
    }
}
