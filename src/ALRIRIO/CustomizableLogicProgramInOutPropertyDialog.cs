/*
 * Edits the connect number of one program or FB in-out symbol, plus either its comment or the
 * output symbol it links to, depending on InOut. For Output symbols the link panel is hidden and
 * only the comment is stored. For the other direction the comment panel is hidden, and a combo
 * lists the candidate Output symbols sorted by ConnectNo. The number box and that combo keep each
 * other in step through two handlers. OK writes back only after CheckInputData passes its range,
 * encoding and length checks.
 */
using CustomControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// [dkdf/f700]カスタマイズ入出力シンボルプロパティダイアログ（プログラム／FB入出力用）
    /// </summary>
    public class CustomizableLogicProgramInOutPropertyDialog
        : CustomizableLogicPropertyDialog
    {
        #region クラス定数の宣言
        /// <summary>コメント（プログラム／FB入出力用）の最大文字数</summary>
        private const int COMMENT_MAX_LENGTH = 128;
        #endregion

        #region フィールドの宣言
        /// <summary>編集対象のコントロール</summary>
        private CustomizableLogicInOutControl m_control;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="control">編集対象のコントロール</param>
        public CustomizableLogicProgramInOutPropertyDialog(CustomizableLogicInOutControl control)
        {
            this.InitializeComponent();

            this.m_control = control;
            // The label wording follows the direction: the To text for Output symbols, the From
            // text otherwise.
            this.label_InOut.Text = control.InOut
                                    == CustomizableLogicInOutControl.InOuts.Output ?
                                        CustomizableLogicResources.InOut_Label_To :
                                        CustomizableLogicResources.InOut_Label_From;
            // The allowed range is 1 to MaxProgramInOutNo, never below 1, and it replaces the
            // designer's values. Example: MaxProgramInOutNo 0 gives a range of 1..1 with Maximum
            // 2.
            this.numericUpDown_Number.UpDownMinimum = decimal.One;
            this.numericUpDown_Number.UpDownMaximum = Math.Max(CustomizableLogicIni.CSTMINF.MaxProgramInOutNo, 1);
            // Maximum sits one above UpDownMaximum, so the box can hold a value beyond the range
            // shown in label_Range. CheckInputData tests IsInnerRange before anything is saved.
            this.numericUpDown_Number.Maximum = this.numericUpDown_Number.UpDownMaximum + decimal.One;  //CustomRangeNumericUpDownに対応させるため
            this.label_Range.Text = string.Format(
                CustomizableLogicResources.InOut_Label_Range_Format,
                this.numericUpDown_Number.UpDownMinimum,
                this.numericUpDown_Number.UpDownMaximum);
            this.numericUpDown_Number.Value = this.m_control.ConnectNo;
            // Entry is capped at 128 characters, and CheckInputData still checks the length with
            // IsInnerLength.
            this.textBox_Comment.MaxLength = COMMENT_MAX_LENGTH;
            this.textBox_Comment.Text = this.m_control.Comment;

            #region プログラム／FB入力の場合
            // Output symbols keep only the number and comment; the form shrinks by the hidden
            // panel's height so no blank gap remains.
            if (control.InOut == CustomizableLogicInOutControl.InOuts.Output)
            {
                // 接続元情報入力エリアを隠す
                this.Height -= this.panel_InOutInfo.Height;
                this.panel_InOutInfo.Hide();
            }
            #endregion
            #region プログラム／FB出力の場合
            else
            {
                // コメント入力エリアを隠す
                this.Height -= this.panel_Comment.Height;
                // The link panel moves up into the space of the hidden comment panel, so the
                // layout closes up.
                this.panel_InOutInfo.Top -= this.panel_Comment.Height;
                this.panel_Comment.Hide();

                List<KeyValuePair<CustomizableLogicInOutControl, string>> infoList
                    = new List<KeyValuePair<CustomizableLogicInOutControl, string>>();
                List<CustomizableLogicInOutControl> list = null;
                // For program links the candidates come from the tree view of the parent
                // CustomizableLogicForm, read by reflection from its treeView field. FB links use
                // only the LinkFbInOut symbols on this symbol's own canvas.
                if (control.SymbolType == CustomizableLogicInOutControl.SymbolTypes.LinkProgramInOut)
                {
                    // プログラム間連携入力
                    CustomizableLogicTreeView treeView
                        = (typeof(CustomizableLogicForm)
                            .GetField("treeView", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                            .GetValue((control.CanvasControl.ParentForm as CustomizableLogicForm))
                            as CustomizableLogicTreeView);
                    list = treeView.GetAllLinkInOutSymbols(CustomizableLogicDef.InOutTypes.LinkProgramOut);
                }
                else
                {
                    // FB間連携入力
                    list = control.CanvasControl.GetControlList<CustomizableLogicInOutControl>()
                            .Where(c => c.SymbolType == CustomizableLogicInOutControl.SymbolTypes.LinkFbInOut)
                            .ToList();
                }
                
                // Sorts ascending by ConnectNo. List.Sort is not stable, so symbols with equal
                // numbers may come in any order.
                list.Sort((a, b) => a.ConnectNo - b.ConnectNo);
                foreach (CustomizableLogicInOutControl c in list)
                {
                    // Only Output symbols not flagged IsPossibleUndoDeleted become choices. Each
                    // is labelled with its number, a full-width colon and its comment; for
                    // example, 3 with comment Speed shows as 3：Speed.
                    if (c.InOut ==  CustomizableLogicInOutControl.InOuts.Output
                        && !c.IsPossibleUndoDeleted)
                    {
                        infoList.Add(new KeyValuePair<CustomizableLogicInOutControl, string>(
                                        c,
                                        c.ConnectNo.ToString() + "：" + c.Comment));
                    }
                }

                #region コンボボックス設定
                // With no candidates the combo stays unbound and neither sync handler is attached,
                // so OK stores a null link.
                if (infoList.Count > 0)
                {
                    this.comboBox_InOutInfo.DataSource = new BindingSource(infoList, null);
                    this.comboBox_InOutInfo.DisplayMember = "Value";
                    this.comboBox_InOutInfo.ValueMember = "Key";
                    this.comboBox_InOutInfo.DropDownStyle = ComboBoxStyle.DropDownList;
                    // 説明文：FBの入出力順
                    this.comboBox_InOutInfo.SelectedIndexChanged += ListBox_InOutInfo_SelectedIndexChanged;
                    // 入出力番号
                    this.numericUpDown_Number.ValueChanged += NumericUpDown_Number_ValueChanged;
                    // Key presses also run the match, so the combo follows typed digits as well as
                    // spin clicks.
                    this.numericUpDown_Number.KeyUp += NumericUpDown_Number_ValueChanged;

                    // The exact linked symbol wins. Failing that, the first item with the same
                    // ConnectNo is picked, and the has flag keeps later duplicates from replacing
                    // it. Each assignment raises SelectedIndexChanged, which copies that item's
                    // ConnectNo into the number box.
                    if (this.m_control.LinkOutSymbol != null)
                    {
                        bool has = false;
                        foreach (KeyValuePair<CustomizableLogicInOutControl, string> c in this.comboBox_InOutInfo.Items)
                        {
                            CustomizableLogicInOutControl crnt = c.Key;
                            if (crnt == null)
                            {
                                continue;
                            }
                            if (this.m_control.LinkOutSymbol == crnt)
                            {
                                this.comboBox_InOutInfo.SelectedItem = c;
                                // This return leaves the constructor; nothing after the loop needs
                                // to run.
                                return;
                            }
                            if (crnt.ConnectNo == this.m_control.ConnectNo
                                && has == false)
                            {
                                this.comboBox_InOutInfo.SelectedItem = c;
                                has = true;
                            }
                        }
                    }
                    else
                    {
                        // With no stored link the selection is cleared. The handler ignores the
                        // null value, so the number stays at ConnectNo.
                        this.comboBox_InOutInfo.SelectedIndex = -1;
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region マスク制御
        /// <summary>
        /// 入力マスク状態の更新
        /// </summary>
        protected override void UpdateUIMask()
        {
            // Base masking comes first, then the number box and OK follow ReadOnly.
            base.UpdateUIMask();

            this.numericUpDown_Number.ReadOnly = this.ReadOnly;
            this.button_OK.Enabled = !this.ReadOnly;
        }
        #endregion

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>可否</returns>
        private bool CheckInputData()
        {
            #region 自身が入力チェック
            // Checks run in order: range, multibyte encoding, then length. The first failure shows
            // its message, focuses the offending control and returns false.
            if (!this.numericUpDown_Number.IsInnerRange)
            {
                CustomizableLogicMsgBox.ShowRangeOver(this.numericUpDown_Number);
                CommonParts.ControlFunc.SetFocus(this.numericUpDown_Number);
                return false;
            }

            // The comment is checked in both directions. For the link direction the box still
            // holds the control's existing Comment.
            if (! Common.IsAllowMultiByteText(this.textBox_Comment.Text, true))
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_EncodingMiss);
                CommonParts.ControlFunc.SetFocus(this.textBox_Comment);
                return false;
            }
            if (!CommonParts.ControlFunc.IsInnerLength(this.textBox_Comment))
            {
                CustomizableLogicMsgBox.ShowStringLengthOver(this.textBox_Comment.MaxLength);
                CommonParts.ControlFunc.SetFocus(this.textBox_Comment);
                return false;
            }
            #endregion

            return true;
        }

        #region ボタンクリック
        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // 入力チェック
            if (false == this.CheckInputData())
            {
                // Invalid input keeps the dialog open with nothing written.
                return;
            }

            // 入力された内容を反映
            this.m_control.ConnectNo = decimal.ToInt32(this.numericUpDown_Number.Value);

            #region プログラム／FB入力の場合
            // The number is written for both directions, but the comment only for Output symbols.
            if (this.m_control.InOut == CustomizableLogicInOutControl.InOuts.Output)
            {
                // コメント
                this.m_control.Comment = this.textBox_Comment.Text;
            }
            #endregion
            #region プログラム／FB出力の場合
            else
            {
                // SelectedValue is the Key of the chosen pair, which is the symbol itself. With
                // nothing selected the cast yields null and the link is removed.
                CustomizableLogicInOutControl crntControl = this.comboBox_InOutInfo.SelectedValue as CustomizableLogicInOutControl;
                this.m_control.LinkOutSymbol = crntControl;
            }
            #endregion

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region 変更に連動して表示切替え
        /// <summary>
        /// 接続先入出力番号コントロール値が変更された場合
        /// </summary>
        private void NumericUpDown_Number_ValueChanged(object sender, EventArgs e)
        {
            // Selects the first item whose ConnectNo equals the box value. Because the list is
            // sorted, items 2, 5, 5, 7 with value 5 pick the first 5. No match clears the
            // selection, leaving LinkOutSymbol null on OK.
            int value = decimal.ToInt32(this.numericUpDown_Number.Value);
            foreach (KeyValuePair<CustomizableLogicInOutControl, string> c in this.comboBox_InOutInfo.Items)
            {
                CustomizableLogicInOutControl crntControl = c.Key;
                if (crntControl == null)
                {
                    continue;
                }
                if (crntControl.ConnectNo == value)
                {
                    this.comboBox_InOutInfo.SelectedItem = c;
                    return;
                }
            }
            this.comboBox_InOutInfo.SelectedIndex = -1;
        }

        /// <summary>
        /// 接続情報を表示するリストボックスの選択が変更された場合
        /// </summary>
        private void ListBox_InOutInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reverse sync: a chosen item writes its ConnectNo into the box. When the number
            // changes, ValueChanged reselects the first item with that number. A cleared selection
            // gives null and leaves the number untouched.
            CustomizableLogicInOutControl crntControl = this.comboBox_InOutInfo.SelectedValue as CustomizableLogicInOutControl;
            if (crntControl != null)
            {
                this.numericUpDown_Number.Value = Convert.ToDecimal(crntControl.ConnectNo);
            }
        }
        #endregion

        #region ---Windows フォーム デザイナで生成されたコード ---

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 表示部品
        private Button button_Cancel;
        private Button button_OK;
        private Label label_Number;
        private Label label_InOut;
        /// <summary>
        /// Its range limits are set in the constructor, replacing the designer values.
        /// </summary>
        private CustomRangeNumericUpDown numericUpDown_Number;
        private Label label_Range;
        private Panel panel_InOutInfo;
        private Label label_InOutInfo;
        private Panel panel_Comment;
        private Label label_Comment;
        private TextBox textBox_Comment;
        /// <summary>
        /// Bound in the constructor to symbol/label pairs, with Key as the value and Value as the
        /// text. It stays unbound when there are no candidates.
        /// </summary>
        private ComboBox comboBox_InOutInfo;
        #endregion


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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicProgramInOutPropertyDialog));
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Number = new System.Windows.Forms.Label();
            this.label_InOut = new System.Windows.Forms.Label();
            this.numericUpDown_Number = new CustomControl.CustomRangeNumericUpDown();
            this.label_Range = new System.Windows.Forms.Label();
            this.panel_InOutInfo = new System.Windows.Forms.Panel();
            this.comboBox_InOutInfo = new System.Windows.Forms.ComboBox();
            this.label_InOutInfo = new System.Windows.Forms.Label();
            this.panel_Comment = new System.Windows.Forms.Panel();
            this.textBox_Comment = new System.Windows.Forms.TextBox();
            this.label_Comment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Number)).BeginInit();
            this.panel_InOutInfo.SuspendLayout();
            this.panel_Comment.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Number
            // 
            resources.ApplyResources(this.label_Number, "label_Number");
            this.label_Number.Name = "label_Number";
            // 
            // label_InOut
            // 
            resources.ApplyResources(this.label_InOut, "label_InOut");
            this.label_InOut.Name = "label_InOut";
            // 
            // numericUpDown_Number
            // 
            resources.ApplyResources(this.numericUpDown_Number, "numericUpDown_Number");
            this.numericUpDown_Number.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown_Number.Name = "numericUpDown_Number";
            this.numericUpDown_Number.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Number.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label_Range
            // 
            resources.ApplyResources(this.label_Range, "label_Range");
            this.label_Range.Name = "label_Range";
            // 
            // panel_InOutInfo
            // 
            resources.ApplyResources(this.panel_InOutInfo, "panel_InOutInfo");
            this.panel_InOutInfo.Controls.Add(this.comboBox_InOutInfo);
            this.panel_InOutInfo.Controls.Add(this.label_InOutInfo);
            this.panel_InOutInfo.Name = "panel_InOutInfo";
            this.panel_InOutInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_InOutInfo_Paint);
            // 
            // comboBox_InOutInfo
            // 
            this.comboBox_InOutInfo.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_InOutInfo, "comboBox_InOutInfo");
            this.comboBox_InOutInfo.Name = "comboBox_InOutInfo";
            // 
            // label_InOutInfo
            // 
            resources.ApplyResources(this.label_InOutInfo, "label_InOutInfo");
            this.label_InOutInfo.Name = "label_InOutInfo";
            // 
            // panel_Comment
            // 
            resources.ApplyResources(this.panel_Comment, "panel_Comment");
            this.panel_Comment.Controls.Add(this.textBox_Comment);
            this.panel_Comment.Controls.Add(this.label_Comment);
            this.panel_Comment.Name = "panel_Comment";
            // 
            // textBox_Comment
            // 
            resources.ApplyResources(this.textBox_Comment, "textBox_Comment");
            this.textBox_Comment.Name = "textBox_Comment";
            // 
            // label_Comment
            // 
            resources.ApplyResources(this.label_Comment, "label_Comment");
            this.label_Comment.Name = "label_Comment";
            // 
            // CustomizableLogicProgramInOutPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.panel_Comment);
            this.Controls.Add(this.panel_InOutInfo);
            this.Controls.Add(this.numericUpDown_Number);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Number);
            this.Controls.Add(this.label_Range);
            this.Controls.Add(this.label_InOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicProgramInOutPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Number)).EndInit();
            this.panel_InOutInfo.ResumeLayout(false);
            this.panel_InOutInfo.PerformLayout();
            this.panel_Comment.ResumeLayout(false);
            this.panel_Comment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void panel_InOutInfo_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion
    }
}
