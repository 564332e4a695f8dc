/*
 * Turns list-setting strings into their value part and into an integer. GetListSettingString takes
 * the text before the first colon, trims it, keeps it up to the first space and replaces
 * full-width digits with ASCII ones. GetListSettingValue parses that result as an int, and
 * ListSettingValue rounds a double to the nearest int.
 */
using System;
using System.Windows.Forms;
using ALRIRIO;


namespace ALRIRIO.Class
{
    class DefinitionFile
    {
        /// <summary>
        /// 表示用文字列を返す
        /// </summary>
        /// <remarks>
        /// 文字列に全角数字が入っていると、全角数字は半角数字に変換する
        /// </remarks>
        /// <param name="inListStrValue"></param>
        /// <param name="inShowMsg"></param>
        /// <returns></returns>
        public static string GetListSettingString(string inListStrValue, bool inShowMsg = false)
        {
            String strVal = "";
            if(String.IsNullOrWhiteSpace(inListStrValue))
            {
                return strVal;
            }
            // Example: "１２ ab : text" gives "１２ ab " before the colon, "１２ ab" after trimming,
            // "１２" as the first space-separated piece, and finally "12".
            string[] aryAdrStr = inListStrValue.Split(':');
            aryAdrStr[0] = aryAdrStr[0].Trim();
            // If the text before the colon is blank, as in " : x", the first piece is "" and the
            // method returns "".
            aryAdrStr = aryAdrStr[0].Split(' ');
            bool bHitChar = false;

            // Characters other than the full-width digits 0 to 9 are copied unchanged, so "１a"
            // yields "1a".
            for (int i = 0; i < aryAdrStr[0].Length; i++)
            {
                string strChar = aryAdrStr[0].Substring(i, 1);
                switch (strChar)
                {
                    case "０":
                        strVal = strVal + "0";
                        bHitChar = true;
                        break;
                    case "１":
                        strVal = strVal + "1";
                        bHitChar = true;
                        break;
                    case "２":
                        strVal = strVal + "2";
                        bHitChar = true;
                        break;
                    case "３":
                        strVal = strVal + "3";
                        bHitChar = true;
                        break;
                    case "４":
                        strVal = strVal + "4";
                        bHitChar = true;
                        break;
                    case "５":
                        strVal = strVal + "5";
                        bHitChar = true;
                        break;
                    case "６":
                        strVal = strVal + "6";
                        bHitChar = true;
                        break;
                    case "７":
                        strVal = strVal + "7";
                        bHitChar = true;
                        break;
                    case "８":
                        strVal = strVal + "8";
                        bHitChar = true;
                        break;
                    case "９":
                        strVal = strVal + "9";
                        bHitChar = true;
                        break;
                    default:
                        strVal = strVal + strChar;
                        break;
                }
            }

            // The message goes to Common.dispInfoOK only when a full-width digit was replaced and
            // the caller asked for it.
            if( bHitChar && inShowMsg )
            {
                Common.dispInfoOK("String is include the large number... " + "\r\n\r\n" + inListStrValue );
            }

            return strVal;
        }

        /// <summary>
        /// double型の値をコンボボックスの表示項目上のインデックス値に直す
        /// </summary>
        /// <remarks>
        /// 小数点以下を四捨五入する
        /// </remarks>
        /// <param name="inShowVal"></param>
        /// <returns></returns>
        public static int ListSettingValue(double inShowVal)
        {
            double val;
            // The int cast drops the fraction toward zero, so moving 0.5 away from zero first
            // rounds halves away from zero: 2.5 gives 3, 2.4 gives 2, -2.5 gives -3, -2.4 gives
            // -2.
            if( inShowVal < 0 )
            {
                val = inShowVal - 0.5;
            }
            else
            {
                val = inShowVal + 0.5;
            }
            return (int)val;
        }

        /// <summary>
        /// リストの選択項目の値を取得する（整数値化する）
        /// </summary>
        /// <param name="inListStrValue"></param>
        /// <param name="inDefValue"></param>
        /// <param name="inShowMsg"></param>
        /// <returns></returns>
        public static int GetListSettingValue(string inListStrValue, int inDefValue = -1, bool inShowMsg = false)
        {
            int i32Data;
            // 文字列データを整数値に直して取得する
            if (Int32.TryParse(GetListSettingString(inListStrValue), out i32Data))
            {
                return i32Data;
            }
            if( inShowMsg )
            {
                Common.dispInfoOK("Different format strings. " + "\r\n" + inListStrValue );
            }
            return inDefValue;
        }
    }
}
