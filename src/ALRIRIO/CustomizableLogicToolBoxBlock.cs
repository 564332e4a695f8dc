/*
 * A WinForms user control that shows one named group of toolbox items: a caption label, a splitter
 * line to its right, and a panel that holds 70x40 item controls in a grid with a 72x42 pitch.
 * Items enter through AddItem, which SetStepFunction calls once per child block, and each gets a
 * tooltip and a first position from its insertion index. SwitchProject lets each logic item set
 * its own visibility, and AdjustLayout then repacks only the visible items, sizes the panel to the
 * last visible one and sets the control's height to match.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ALRIRIO
{
    /// <summary>
    /// エディタツールボックスクラス(ロジック用).
    /// </summary>
    public class CustomizableLogicToolBoxBlock : UserControl
    {
        #region 定数定義

        // アイテム配置数(水平ブロック数)の最小値
        private const int ITEM_COUNT_MIN = 1;
        /// <summary>ブロック間距離</summary>
        public const int ITEM_MERGIN = 2;
        /// <summary>アイテム名称書式</summary>
        private const string ITEM_NAME_FORMAT = "Item{0}";

        #endregion

        #region フォーム部品定義

        /// <summary>
        /// コンポーネントコンテナ
        /// </summary>
        private IContainer components;
        // ロジック名称ラベル
        private Label label_BlockName;
        // スプリッターライン
        private CustomControl.SplitterLine splitterLine;
        // アイテム配置パネル
        private Panel panel;
        // ツールチップコンポーネント
        private ToolTip toolTip;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// エディタツールボックスクラスを初期化する
        /// </summary>
        /// <param name="strBlockName">ロジック名称</param>
        public CustomizableLogicToolBoxBlock(string strBlockName)
        {
            this.InitializeComponent();

            // The designer leaves the label reading "***"; only this constructor replaces it with
            // the block name.
            this.label_BlockName.Text = strBlockName;
        }
        /// <summary>
        /// エディタツールボックスクラスを初期化する
        /// </summary>
        private CustomizableLogicToolBoxBlock()
        {
            this.InitializeComponent();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ロジック名称
        /// </summary>
        public string BlockName
        {
            get { return this.label_BlockName.Text; }
        }
        #endregion

        #region 削除(追加)プロパティ
        // アイテムコレクション
        private Control.ControlCollection Items
        {
            // The items are the child controls of the inner panel, not of this control, so the
            // label and splitter line are never counted or cleared with them.
            get { return this.panel.Controls; }
        }
        // ツールボックスの水平ブロック数
        private int ItemCountInH
        {
            get
            {
                // The number of 72-pixel columns that fit in the current width, using integer
                // division; for example, a width of 220 gives 3 columns.
                int nItemCount = this.Width / 72;

                return nItemCount;
            }
        }
        /// <summary>最後に配置されたアイテム参照</summary>
        private CustomizableLogicToolBoxItem LastItem
        {
            get
            {
                // Walks backward so the result is the visible item placed last; hidden items and
                // controls of other types are skipped, and if none qualifies the result is null.
                for (int nItemIndex = Items.Count - 1; nItemIndex >= 0; nItemIndex--)
                {
                    if (Items[nItemIndex].Visible && Items[nItemIndex] is CustomizableLogicToolBoxItem)
                    {
                        return Items[nItemIndex] as CustomizableLogicToolBoxItem;
                    }
                }
                return null;
            }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 全アイテムを削除する
        /// </summary>
        public void RemoveAllItem()
        {
            if (this.Items != null)
            {
                this.Items.Clear();
            }
        }
        /// <summary>
        /// レイアウト調整
        /// </summary>
        public void AdjustLayout()
        {
            // スプリッターライン
            this.splitterLine.Left = this.label_BlockName.Right + ITEM_MERGIN * 3;
            // The line starts 6 pixels (three margins) right of the label's right edge and ends
            // one pixel short of this control's right edge.
            this.splitterLine.Width = (this.Width - 1) - this.splitterLine.Left;

            // アイテムを等間隔配置
            int nItemIndex = 0;
            foreach (Control control in this.Items)
            {
                // A running index counts only visible items, so hidden ones leave no gaps in the
                // grid and are parked at the panel origin.
                if (control.Visible == true)
                {
                    control.Location = this.GetItemLocation(nItemIndex++);
                }
                else
                {
                    control.Location = Point.Empty;
                }
            }

            // パネルの高さを合わせる
            if (this.LastItem == null)
            {
                // With no visible item the panel falls back to the size of a single cell.
                this.panel.Size = new Size(70, 40);
            }
            else
            {
                // The width covers every full column, and the height ends at the bottom of the
                // last visible item, which in row-major order is in the lowest row.
                this.panel.Size = new Size(72 * ItemCountInH,
                                           this.LastItem.Bottom);
            }

            // 自身の高さ調整
            this.Height = this.panel.Bottom;
        }
        /// <summary>
        /// ステップ関数の登録
        /// </summary>
        /// <param name="settingBlock">子要素を持つ設定ブロック</param>
        public void SetStepFunction(CustomizableLogicStepFunctionBlock settingBlock)
        {
            foreach (CustomizableLogicStepFunctionChildBlock childBlock in settingBlock.ChildBlockList)
            {
                this.AddItem(new CustomizableLogicToolBoxLogic(childBlock));
            }
        }
        /// <summary>
        /// 機種の切替（表示制御設定の登録）
        /// </summary>
        /// <param name="frmSelect">CustomizableLogicForm</param>
        public void SwitchProject(CustomizableLogicForm frmSelect)
        {
            // The method does nothing unless the form, its InverterInfo and its Kisyu are all set.
            if (frmSelect == null ||
                frmSelect.InverterInfo == null ||
                frmSelect.InverterInfo.Kisyu == null)
            {
                return;
            }

            List<CustomizableLogicToolBoxLogic> listLogic =
                this.FindItemList<CustomizableLogicToolBoxLogic>();

            // Only CustomizableLogicToolBoxLogic items are asked to change their visibility;
            // positions are not recomputed here.
            foreach (CustomizableLogicToolBoxLogic logic in listLogic)
            {
                logic.SwitchVisible(frmSelect.InverterInfo.Kisyu);
            }
        }
        /// <summary>
        /// ツールチップに文字列を設定する
        /// </summary>
        /// <param name="control">コントロール</param>
        public void SetToolTipText(Control control)
        {
            // Controls of any other type are ignored and get no tooltip.
            CustomizableLogicToolBoxItem item = control as CustomizableLogicToolBoxItem;

            if (item != null)
            {
                this.toolTip.SetToolTip(item, item.ToolTipText);
            }
        }
        #endregion

        #region プロテクトメソッド
        /// <summary>
        /// アイテムを追加する
        /// </summary>
        /// <param name="item">ツールボックスアイテム</param>
        protected void AddItem(CustomizableLogicToolBoxItem item)
        {
            // アイテムの配置位置と大きさ
            int nItemIndex = this.Items.Count;
            // The index is the count of items already in the panel, hidden ones included, so this
            // position is provisional until AdjustLayout repacks the visible items.
            item.Location = this.GetItemLocation(nItemIndex);
            item.Size = new Size(70, 40);

            // ツールチップ文字列
            this.SetToolTipText(item);

            // コレクションに登録
            this.Items.Add(item);
        }
        /// <summary>
        /// アイテムを削除する
        /// </summary>
        /// <param name="item">ツールボックスアイテム</param>
        protected void DeleteItem(CustomizableLogicToolBoxItem item)
        {
            this.Items.Remove(item);
        }
        /// <summary>
        /// 指定された型のアイテムリストを取得する
        /// </summary>
        /// <typeparam name="TItem">CustomizableLogicToolBoxItem派生型</typeparam>
        /// <returns>アイテムリスト</returns>
        protected List<TItem> FindItemList<TItem>()
            where TItem : CustomizableLogicToolBoxItem
        {
            List<TItem> listItem = new List<TItem>();

            foreach (Control control in this.Items)
            {
                // The 'is' test also matches types derived from TItem, and the list keeps the
                // panel's order.
                if (control is TItem)
                {
                    listItem.Add(control as TItem);
                }
            }

            return listItem;
        }
        #endregion

        /// <summary>
        /// アイテムの配置位置を取得する
        /// </summary>
        /// <param name="nItemIndex">アイテムのインデックス番号</param>
        /// <returns>配置位置</returns>
        private Point GetItemLocation(int nItemIndex)
        {
            // Items fill rows left to right. For example, with 3 columns, index 4 gives column 1
            // and row 1, which places it at (2+70, 2+40) = (72, 42).
            int nPosX = nItemIndex % this.ItemCountInH;
            int nPosY = nItemIndex / this.ItemCountInH;
            int nLocationX = (ITEM_MERGIN * nPosX) + (70 * nPosX);
            int nLocationY = (ITEM_MERGIN * nPosY) + (40 * nPosY);

            return new Point(nLocationX, nLocationY);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_BlockName = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitterLine = new CustomControl.SplitterLine();
            this.SuspendLayout();
            // 
            // label_BlockName
            // 
            this.label_BlockName.AutoSize = true;
            this.label_BlockName.Location = new System.Drawing.Point(3, 5);
            this.label_BlockName.Name = "label_BlockName";
            this.label_BlockName.Size = new System.Drawing.Size(23, 12);
            this.label_BlockName.TabIndex = 0;
            this.label_BlockName.Text = "***";
            // 
            // panel
            // 
            this.panel.Location = new System.Drawing.Point(1, 20);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(70, 40);
            this.panel.TabIndex = 3;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 10;
            this.toolTip.ReshowDelay = 10;
            this.toolTip.ShowAlways = true;
            // 
            // splitterLine
            // 
            this.splitterLine.BackColor = System.Drawing.Color.Transparent;
            this.splitterLine.Location = new System.Drawing.Point(32, 3);
            this.splitterLine.MinimumSize = new System.Drawing.Size(6, 6);
            this.splitterLine.Name = "splitterLine";
            this.splitterLine.Size = new System.Drawing.Size(39, 14);
            this.splitterLine.TabIndex = 1;
            // 
            // CustomizableLogicToolBoxBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.splitterLine);
            this.Controls.Add(this.label_BlockName);
            this.MinimumSize = new System.Drawing.Size(72, 62);
            this.Name = "CustomizableLogicToolBoxBlock";
            this.Size = new System.Drawing.Size(72, 62);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
