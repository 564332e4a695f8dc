/*
 * A fixed-size label that trims overflowing text with an ellipsis and draws a given string into a
 * caller's bitmap. Its font size can be changed while the family and style are kept.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 文字を印字したい時に使います。
    /// </summary>
    internal class CustomizableLogicDrawingLabel : Label
    {
        public CustomizableLogicDrawingLabel(Color backColor)
        {
            AutoSize = false;
            this.AutoEllipsis = true;
            this.BackColor = backColor;
        }

        public void DrawToBitmap(Bitmap bitmap, string strText)
        {
            Text = strText;
            // The target rectangle is the label's own Location and Size, so the text lands at that
            // position in the bitmap.
            base.DrawToBitmap(bitmap, new Rectangle(this.Location, this.Size));
        }

        public void SetFontSize(float fFontSize)
        {
            Font fDefault = this.Font;
            this.Font = new Font(fDefault.FontFamily, fFontSize, fDefault.Style);
        }


    }

}
