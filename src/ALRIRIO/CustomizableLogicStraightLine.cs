/*
 * Wraps a straight line segment as a canvas control that belongs to a logic line wire. It takes
 * its colour from the layout settings, is added to a canvas by Create and is shifted by LineMove.
 * Focus and key input are passed on to the owning line when there is one; without one the segment
 * reports not focused and not handled. The Selected flag is stored together with a redraw flag
 * that UpdateControl only records.
 */
namespace ALRIRIO
{
    using System;
    using System.Windows.Forms;
    using ControlDesigner;
    using Interface;

    /// <summary>
    /// <see cref="StraightLine"/>クラスの動作を拡張するクラスです。
    /// </summary>
    public class CustomizableLogicStraightLine : StraightLine, ICustomizableLogicLinePartsControl
    {
        /// <summary>
        /// The owning line; it may be null, and every member that uses it checks for that.
        /// </summary>
        private CustomizableLogicLine m_line;
        private bool m_bSelected;
        /// <summary>
        /// Starts true and is replaced by each UpdateControl call; the Selected setter passes the
        /// current value back in.
        /// </summary>
        private bool m_bRedraw = true;

        public CustomizableLogicStraightLine(LineTypes type, System.Drawing.Point pointLocation, int Length, short sLineWidth, CustomizableLogicLine line)
            : base(type, pointLocation, Length, sLineWidth)
        {
            // The colour comes from the layout settings at construction time.
            this.BackColor = CustomizableLogicIni.LAYOUT.LineRGB;
            m_line = line;
        }

        public void Create(CustomizableLogicCanvasControl canvas)
        {
            // Placing the segment on the canvas is what makes it appear there.
            canvas.Controls.Add(this);
        }

        /// <summary>
        /// 配線を移動します
        /// </summary>
        /// <param name="nMoveLengthX"></param>
        /// <param name="nMoveLengthY"></param>
        public void LineMove(int nMoveLengthX, int nMoveLengthY)
        {
            // Offsets the current location, so LineMove(5, -3) moves the segment 5 pixels right
            // and 3 up.
            this.Location = new System.Drawing.Point(this.Location.X + nMoveLengthX, this.Location.Y + nMoveLengthY);
        }

        /// <summary>各種分割方法の列挙体</summary>
        public enum Kinds : sbyte
        {
            /// 第１分割
            First = 0,
            /// 第２分割
            Second,
            /// 第３分割
            Third
        }

        /// <summary>
        /// 使用されているリソースに、後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region "IControl実装"

        /// <summary>
        /// コントロールのインスタンスを返す
        /// </summary>
        public Control Instance
        {
            get { return this; }
        }

        #endregion

        #region "ICustomizableLogicWatchControl実装"

        /// <summary>
        /// 選択状態フラグ
        /// </summary>
        public Boolean Selected
        {
            get { return m_bSelected; }
            set
            {
                m_bSelected = value;
                // UpdateControl only stores the flag, so setting Selected changes the state
                // without repainting here.
                this.UpdateControl(m_bRedraw);
            }
        }

        /// <summary>
        /// フォーカスの有無を返します。
        /// </summary>
        public Boolean IsFocused
        {
            get
            {
                // Without an owning line the segment is never focused.
                return (m_line == null) ? false : m_line.IsFocused;
            }
        }

        /// <summary>
        /// 親の配線を返します
        /// </summary>
        public CustomizableLogicLine ParentLine
        {
            get { return m_line; }
        }

        /// <summary>
        /// コントロールの表示更新
        /// </summary>
        /// <param name="bRedraw">再描画の有無</param>
        public void UpdateControl(Boolean bRedraw)
        {
            m_bRedraw = bRedraw;
        }

        /// <summary>
        /// キー入力イベントを処理する
        /// </summary>
        /// <param name="msg">キー入力メッセージ情報</param>
        /// <param name="keyData">キーの値</param>
        /// <returns>処理を行なったか</returns>
        public Boolean SendCmdKey(ref Message msg, Keys keyData)
        {
            Boolean bHandled = false;
            if (m_line != null)
            {
                // The owning line decides whether the key was handled; without one the result
                // stays false.
                bHandled = m_line.SendCmdKey(ref msg, keyData);
            }
            return bHandled;
        }

        /// <summary>
        /// キー入力イベントを処理する
        /// </summary>
        /// <param name="e">キーイベント情報</param>
        public void SendKeyEvent(KeyEventArgs e)
        {
            if (m_line != null)
            {
                // Key events are dropped when there is no owning line.
                m_line.SendKeyEvent(e);
            }
        }

        #endregion

    }
}
