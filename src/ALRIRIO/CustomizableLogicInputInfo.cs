/*
 * Holds one input row (number, assignment, description and a flag) and shows the flag as yes/no
 * text in the language chosen in the main form's settings.
 */
using ALRIRIO.FormSource;

namespace ALRIRIO
{
    /// <summary>
    /// 入力情報
    /// </summary>
    public class CustomizableLogicInputInfo
    {
        /// <summary>
        /// 入力No.
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 入力割付け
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
                // The text is rebuilt on every read, so a language change takes effect the next
                // time the value is shown.
                if (IsExclusive)
                {
                    // Only the exact setting "ja" gives Japanese text; any other value, including
                    // an empty one, falls back to English.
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
        /// 入力説明
        /// </summary>
        public string Description { get; set; }
    }
}
