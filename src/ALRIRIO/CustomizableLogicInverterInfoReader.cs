/*
 * Finds out which inverter model is connected by reading the model function code over an online
 * link and decoding it into the given info object. The static constructor loads the model function
 * code number from file once, and KisyuFunc shares it. The legacy overload also looks up an
 * optional extra ID function code in XLoader.ini in the application folder and reads it. The newer
 * overload instead reports whether the decoded model has an Ini entry.
 */
using System.IO;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// インバータ情報読み出しクラス
    /// </summary>
    static public class CustomizableLogicInverterInfoReader
    {
        /// <summary>
        /// 処理戻り値種類
        /// </summary>
        public enum ResultCodes : sbyte
        {
            Succeeded,
            Failed_ReadKisyu,
            Failed_UnknownKisyu,
            Failed_ReadRomVersion,
        }

        /// <summary>
        /// Loaded once when the class is first used; both ReadKisyu overloads take the function
        /// number from it.
        /// </summary>
        private static TrialRunKisyu m_kisyuFunc;

        private const string INI_OPTIONAL_SECTION = @"KISYUINF";
        private const string INI_KISYUID_KEY = @"KISYUID_FUNCCODE{0:X}{1:X}";

        /// <summary>
        /// static初期化子
        /// </summary>
        static CustomizableLogicInverterInfoReader()
        {
            // 機種ファンクションコードを読み込んでおく
            m_kisyuFunc = new TrialRunKisyu();
            m_kisyuFunc.readFromFile();
        }

        public static TrialRunKisyu KisyuFunc
        {
            get { return m_kisyuFunc; }
        }

        /// <summary>
        /// 接続インバータの機種情報を読み込む(Legacy Ver)
        /// </summary>
        /// <param name="online">OnlineのIF</param>
        /// <param name="inverterInfo">機種情報データ</param>
        /// <returns>読み込みステータス</returns>
        public static bool ReadKisyu(CustomizableLogicOnline online, CustomizableLogicInverterInfo inverterInfo)
        {
            bool bRet = false;
            // 機種ファンクションコードを読む
            PrdParaFuncCode kisyuCode = new PrdParaFuncCode(m_kisyuFunc.FuncNo);
            bRet = online.ReadFunctionCode(kisyuCode, true);
            if (bRet)
            {
                // 機種ファンクションコードから機種情報を生成する
                inverterInfo.Kisyu.SetFormat17Value(kisyuCode.Value);

                // 機種ID追加対応
                CIniReadCustom iniReader = new CIniReadCustom(Path.Combine(Application.StartupPath, @"XLoader.ini"));
                // The key joins the model and generation codes in uppercase hex with no padding,
                // so 0x1A and 3 give KISYUID_FUNCCODE1A3.
                string sIniKisyuIdKeyValue = string.Format(INI_KISYUID_KEY, inverterInfo.Kisyu.KisyuCode, inverterInfo.Kisyu.GenerationCode);
                string sIniKisyuIdKeyFunc = iniReader.GetIniString(INI_OPTIONAL_SECTION, sIniKisyuIdKeyValue);
                // No entry means there is no extra ID code to read: KisyuIdCode is set to 0xFFFF
                // and the call still returns true.
                if (string.IsNullOrEmpty(sIniKisyuIdKeyFunc))
                {
                    inverterInfo.Kisyu.KisyuIdCode = 0xFFFF;
                    return bRet;
                }
                // The ini value names the function code to read next.
                PrdParaFuncCode iniKisyuIdCode = new PrdParaFuncCode(sIniKisyuIdKeyFunc);
                bRet = online.ReadFunctionCode(iniKisyuIdCode, true);
                // If this second read fails, the method returns false and KisyuIdCode keeps its
                // earlier value.
                if (bRet)
                {
                    inverterInfo.Kisyu.KisyuIdCode = iniKisyuIdCode.Value;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 接続インバータの機種情報を読み込む
        /// </summary>
        /// <param name="online">OnlineのIF</param>
        /// <param name="inverterInfo">機種情報データ</param>
        /// <returns>読み込みステータス</returns>
        public static ResultCodes ReadKisyu(CustomizableLogicOnline online, CustomizableLogicInverterInfo inverterInfo, bool bReadRomVersion)
        {
            // Stays Failed_ReadKisyu unless the model code read succeeds.
            ResultCodes eRet = ResultCodes.Failed_ReadKisyu;
            // 機種ファンクションコードを読む
            PrdParaFuncCode kisyuCode = new PrdParaFuncCode(m_kisyuFunc.FuncNo);
            if (online.ReadFunctionCode(kisyuCode, true))
            {
                // 機種ファンクションコードから機種情報を生成する
                inverterInfo.Kisyu.SetFormat17Value(kisyuCode.Value);

                // Ini is checked right after SetFormat17Value; a decoded model with no Ini is
                // reported as Failed_UnknownKisyu even though the read itself worked.
                if (inverterInfo.Kisyu.Ini != null)
                {
                    eRet = ResultCodes.Succeeded;
                }
                else
                {
                    eRet = ResultCodes.Failed_UnknownKisyu;
                }
            }
            return eRet;
        }
    }
}
