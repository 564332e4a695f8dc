/*
 * Defines a grid column whose cells start as the custom combo box cell and can be switched by a
 * numeric state to text box, combo box or check box cells.
 */
using System.Windows.Forms;
using ALRIRIO;

namespace ALRIRIO.Class
{
    class CustomColumn : DataGridViewColumn
    {
        public CustomColumn()
            : base()
        {
            this.CellTemplate = new DataGridViewCustomComboBoxCell();
        }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// 状態からセルを作成
        /// </summary>
        /// <param name="state">
        ///     0：DataGridViewTextBoxCell
        ///     1：DataGridViewCustomComboBoxCell
        ///     2：DataGridViewCheckBoxCell
        ///     その他：DataGridViewTextBoxCell
        /// </param>
        public void SetCellTemplate(byte state)
        {
            //読み込み前の値をクリアする
            CellTemplate.Dispose();

            // The old template is disposed before it is replaced. Values 3 to 255 reach the
            // default branch, so state 7, for example, gives a text box cell just as state 0 does.
            switch( state )
            {
                case 0:
                    CellTemplate = new DataGridViewTextBoxCell();
                    break;
                case 1:
                    CellTemplate = new DataGridViewCustomComboBoxCell();
                    break;
                case 2:
                    CellTemplate = new DataGridViewCheckBoxCell();
                    break;
                default:
                    CellTemplate = new DataGridViewTextBoxCell();
                    break;
            }

        }
    }
}
