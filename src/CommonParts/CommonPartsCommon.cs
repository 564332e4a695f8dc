/*
 * Helpers for the communication wizard: one takes a number out of a text, and the other two pass
 * messages straight on to ALRIRIO.Common.
 */
using System.Windows.Forms;

namespace CommonParts
{
    /// <summary>
    /// 通信設定ウィザードから使う共通処理。表示は ALRIRIO.Common と同じものを使う。
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// 文字列中の最初の数字の並びを整数にする（"COM3 (USB)" → 3）。数字が無ければ -1。
        /// </summary>
        public static int NumberStrToInt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }
            int start = -1;
            int end = -1;
            // Only the first run of digits counts. For "COM12 (USB3)", start is 3 and end is 4,
            // and the loop stops at the space, giving 12; the later 3 is never read.
            for (int i = 0; i < text.Length; i++)
            {
                if (char.IsDigit(text[i]))
                {
                    if (start < 0)
                    {
                        start = i;
                    }
                    end = i;
                }
                else if (start >= 0)
                {
                    break;
                }
            }
            if (start < 0)
            {
                return -1;
            }
            int value;
            // A run too long for an int, such as eleven digits, fails TryParse and gives -1, the
            // same result as no digits.
            return int.TryParse(text.Substring(start, end - start + 1), out value) ? value : -1;
        }

        public static void dispWarning(string warning)
        {
            ALRIRIO.Common.dispWarning(warning);
        }

        public static DialogResult dispInfoOKCancel(string info)
        {
            return ALRIRIO.Common.dispInfoOKCancel(info);
        }
    }
}
