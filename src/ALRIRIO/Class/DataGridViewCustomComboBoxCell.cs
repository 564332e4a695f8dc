/*
 * Draws a combo box cell over the standard rendering and, while painting, marks whether its row's
 * value has changed. After the base paint, it fills the background with the grid's selection or
 * normal color and draws the border and a focus rectangle. When the cell's Value equals one of its
 * Items, it converts that item with DefinitionFile.GetListSettingString and compares the result
 * with the row's column 7. The outcome is kept in Val_change, which SelectFontColor writes as "*"
 * or "" into column 0 of the same row, so painting this cell changes other cells of the grid.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ALRIRIO.Class
{
    public class DataGridViewCustomComboBoxCell : DataGridViewComboBoxCell
    {
        /// <summary> Val_changeプロパティの値格納用フィールド </summary>
        private bool val_change;
        /// <summary>
        ///  値が変更されているかどうかを取得または設定します。
        /// </summary>
        public bool Val_change
        {
            get { return val_change; }
            set { val_change = value; }
        }

        private static Brush bgBrush = Brushes.White;

        public DataGridViewCustomComboBoxCell()
        {
            Val_change = false;
            // ドロップダウンの最大表示項目数
            this.MaxDropDownItems = 12;
        }

        public override object Clone()
        {
            // val_change is copied here so the clone keeps the change mark of the original cell.
            DataGridViewCustomComboBoxCell dgvCel = (DataGridViewCustomComboBoxCell)base.Clone();

            if (dgvCel != null)
            {
                dgvCel.val_change = this.val_change;
            }

            return dgvCel;
        }

        /// <summary>
        /// セルの再描画
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (this.DataGridView == null)
            {
                return;
            }

            // A selected cell and any cell in the current cell's row get SelectionBackColor; with
            // no current cell, or in another row, the cell gets BackColor. For example, with the
            // current cell in row 4, every such cell painted in row 4 is highlighted even when it
            // is not selected.
            if (this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex].Selected == true)
            {
                // A new SolidBrush is made on every paint and is disposed once the background is filled.
                bgBrush = new SolidBrush(this.DataGridView.DefaultCellStyle.SelectionBackColor);
            }
            else if (this.DataGridView.CurrentCell == null)
            {
                bgBrush = new SolidBrush(this.DataGridView.DefaultCellStyle.BackColor);
            }
            else if (this.RowIndex == this.DataGridView.CurrentCell.RowIndex)
            {
                bgBrush = new SolidBrush(this.DataGridView.DefaultCellStyle.SelectionBackColor);
            }
            else
            {
                bgBrush = new SolidBrush(this.DataGridView.DefaultCellStyle.BackColor);
            }
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                //カレントセルの時はドロップダウンボタン分(20)を除く
                if (this.DataGridView.CurrentCell == this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex])
                {
                    Size ContorolSize = new Size(cellBounds.Size.Width - 20, cellBounds.Size.Height);
                    cellBounds.Size = ContorolSize;
                }
                   // cellBounds stays narrowed after this, so for the current cell the border and
                   // focus rectangle below are also drawn 20 pixels short.
                   graphics.FillRectangle(bgBrush, cellBounds);
            }
            bgBrush.Dispose();
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            DrawFocus(graphics, cellBounds);
            if (this.Value == null)
            {
                return;
            }

            string itemvalue = this.Value.ToString();

            // Each item whose text equals the Value is drawn; if none matches, only the
            // background, border and focus rectangle appear.
            for (int i = 0; i < this.Items.Count; i++)
            {
                string itemkey = this.Items[i].ToString();

                if (itemvalue == itemkey)
                {
                    string displaystring = DefinitionFile.GetListSettingString(itemkey);
                    // Convert.ToString gives "" for a null column 7 value, so an empty display
                    // string counts as unchanged against an empty column 7.
                    if (displaystring == System.Convert.ToString(this.DataGridView.Rows[this.RowIndex].Cells[7].Value))
                    {
                        this.Val_change = false;
                    }
                    else
                    {
                        this.Val_change = true;
                    }

                    SelectFontColor(cellStyle);
                    int len;
                    // len estimates the text width as 5 pixels per character plus the font size in
                    // whole points; the cast truncates, so a 9.75-point font adds 9.
                    len = (displaystring.Length * 5) + int.Parse(((int)this.DataGridView.Font.Size).ToString());

                        // The text starts len pixels left of the cell's right edge: display "12"
                        // with a 9-point font gives len 10 + 9 = 19, so in a 100-pixel-wide cell X
                        // moves right by 81, then the text moves down 4.
                        cellBounds.X = cellBounds.X + (this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex].Size.Width - len);
                    cellBounds.Y += 4;
                    //カレントセルの時はドロップダウンボタン分(20)を除く
                    if (this.DataGridView.CurrentCell == this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex])
                    {
                        // X was computed from the cell's full width, so for the current cell the
                        // text moves 20 more pixels left, clear of the drop-down button.
                        cellBounds.X -= 20;
                    }

                    TextRenderer.DrawText(graphics, displaystring, cellStyle.Font, cellBounds, cellStyle.ForeColor, TextFormatFlags.Default);
                }
            }
        }

        /// <summary>
        /// フォーカス枠を描く
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="cellBounds"></param>
        private void DrawFocus(Graphics graphics, Rectangle cellBounds)
        {

            if (this.DataGridView.CurrentCell == null)
            {
                return;
            }

            // Only the current cell gets the rectangle, drawn in the highlight color over white
            // around the bounds passed in.
            if (this.DataGridView.CurrentCell.RowIndex == this.RowIndex && this.DataGridView.CurrentCell.ColumnIndex == this.ColumnIndex)   //ｾﾙが選択されているなら
            {
                Rectangle r = cellBounds;
                Color backColor = Color.White;
                Color foreColor = SystemColors.Highlight;
                ControlPaint.DrawFocusRectangle(graphics, r, backColor, foreColor);
            }
        }

        /// <summary>
        /// 選択時のセルフォント表示色
        /// </summary>
        /// <param name="cellstyle"></param>
        private void SelectFontColor(DataGridViewCellStyle cellstyle)
        {
            // For a cell outside any selection, the row's column 0 receives "*" when changed and
            // "" when not; a selected cell instead gets white text and column 0 is left as it is.
            if (this.DataGridView.Columns[this.ColumnIndex].Selected == false && this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex].Selected == false)
            {
                if (this.Val_change == false)
                {
                    this.DataGridView.Rows[this.RowIndex].Cells[0].Value = "";
                }
                else
                {
                    this.DataGridView.Rows[this.RowIndex].Cells[0].Value = "*";
                }
            }
            else
            {
                cellstyle.ForeColor = Color.White;
            }
        }
    }
}
