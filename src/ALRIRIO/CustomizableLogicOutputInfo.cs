/*
 * Holds one output row (number, assignment, output, description and a flag) and shows the flag as
 * yes/no text in the language chosen in the main form's settings.
 */
using ALRIRIO.FormSource;

namespace ALRIRIO
{
    /// <summary>
    /// 出力情報
    /// </summary>
    public class CustomizableLogicOutputInfo
    {
        /// <summary>
        /// 出力No.
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 出力割付け
        /// </summary>
        public string AssignNo { get; set; }

        /// <summary>
        /// フラグ
        /// </summary>
        public bool IsExclusive { get; set; }

        /// <summary>
        /// 兼用を表示します。
        /// </summary>
        public string Exclusive
        {
            get
            {
                // The text is computed on every read and not stored, so changing the language
                // setting changes what the next read returns.
                if (IsExclusive)
                {
                    // Only the exact, case-sensitive setting "ja" selects Japanese; every other
                    // value gives English.
                    if (FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                    {
                        return "有";
                    }
                    else
                    {
                        return "Yes";
                    }
                }
                else
                {
                    if (FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                    {
                        return "無";
                    }
                    else
                    {
                        return "No";
                    }
                }
            }
        }

        /// <summary>
        /// 出力
        /// </summary>
        public string Output { get; set; }

        /// <summary>
        /// 対象機能名称
        /// </summary>
        public string Description { get; set; }

    }

}
