using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// モニタタブの 1 ch 分の行: 色見本、ch 名、波形名、単位(1 行目)とカーソル A/B/A-B の値(2 行目)
    /// </summary>
    public class ChMonSetting : UserControl
    {
        public PictureBox CHPict { get; private set; }
        public Label CHName { get; private set; }
        public Label LineName { get; private set; }
        public Label UnitName { get; private set; }
        public TextBox GraphDataA { get; private set; }
        public TextBox GraphDataB { get; private set; }
        public TextBox GraphDataAB { get; private set; }

        public ChMonSetting()
        {
            CHPict = new PictureBox { Location = new Point(2, 4), Size = new Size(16, 16), BackColor = SystemColors.Control };
            CHName = new Label { Location = new Point(22, 5), Size = new Size(48, 16), AutoEllipsis = true };
            LineName = new Label { Location = new Point(72, 5), Size = new Size(120, 16), AutoEllipsis = true };
            UnitName = new Label { Location = new Point(194, 5), Size = new Size(48, 16), AutoEllipsis = true };
            // second line: the values at cursor A, B and A-B, under the column headers
            GraphDataA = new TextBox { Location = new Point(8, 24), Size = new Size(74, 20), ReadOnly = true, TextAlign = HorizontalAlignment.Right };
            GraphDataB = new TextBox { Location = new Point(86, 24), Size = new Size(74, 20), ReadOnly = true, TextAlign = HorizontalAlignment.Right };
            GraphDataAB = new TextBox { Location = new Point(164, 24), Size = new Size(74, 20), ReadOnly = true, TextAlign = HorizontalAlignment.Right };
            Size = new Size(244, 48);
            Controls.AddRange(new Control[] { CHPict, CHName, LineName, UnitName, GraphDataA, GraphDataB, GraphDataAB });
        }
    }
}
