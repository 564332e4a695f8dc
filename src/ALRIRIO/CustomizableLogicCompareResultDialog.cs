/*
 * Shows one comparison result in a dialog. The constructor stores the result, and UpdateData
 * copies its display strings into four read-only text boxes. UpdateData also binds the result's
 * difference list to a grid whose three designer columns read FunctionCode, SourceDisplayValue and
 * DestinationDisplayValue from each item. The Save button writes the same result to a file the
 * user picks. When the caller enables writing to the inverter, the Write and Cancel buttons
 * replace Save and Close, so the dialog ends with OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CommonParts;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジックの比較結果ダイアログ クラス
    /// </summary>
    public class CustomizableLogicCompareResultDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// 内部変数
        /// </summary>
        #region m_compareResult 比較結果

        /// <summary>
        /// 比較結果
        /// </summary>
        private ALRIRIO.CustomizableLogicCompareResult m_compareResult = null;
        #endregion
        #region UI部品
        private System.Windows.Forms.Label label_DateTime;
        private System.Windows.Forms.Label label_Source;
        private System.Windows.Forms.TextBox textBox_DateTime;
        private System.Windows.Forms.TextBox textBox_Source;
        private System.Windows.Forms.TextBox textBox_Destination;
        private System.Windows.Forms.Label label_Destination;
        private System.Windows.Forms.TextBox textBox_Result;
        private System.Windows.Forms.Label label_Result;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label_Notice;
        private System.Windows.Forms.Label label_Notice2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_FuncCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Source;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Destination;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_WriteToInverter;
        #endregion

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        #region CustomizableLogicCompareResultDialog(CustomizableLogicCompareResult compareResult, bool enableWriteToInverter)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="compareResult">比較結果</param>
        /// <param name="enableWriteToInverter">インバータに書込み有無</param>
        public CustomizableLogicCompareResultDialog(CustomizableLogicCompareResult compareResult, bool enableWriteToInverter)
        {
            // InitializeComponent has to run first, because every later step reads or changes
            // controls that it creates.
            InitializeComponent();

            // Turning off header visual styles lets the designer's header cell style take effect.
            // Copying the normal back and fore colours into the selection colours keeps a header
            // from taking on the highlight colours when its cells are selected.
            dataGridView.EnableHeadersVisualStyles = false;
            dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            dataGridView.ColumnHeadersDefaultCellStyle.SelectionForeColor = dataGridView.ColumnHeadersDefaultCellStyle.ForeColor;

            // The result must be stored before UpdateData runs, and UpdateData reads it without a
            // null check, so a null result throws there.
            m_compareResult = compareResult;

            // In write mode, Write and Cancel are shown while Save and Close are hidden. Write and
            // Cancel each move up by the height of the hidden Save or Close button. Write carries
            // DialogResult.OK and Cancel carries DialogResult.Cancel.
            if (enableWriteToInverter)
            {
                button_WriteToInverter.Visible = true;
                button_Cancel.Visible = true;

                button_Save.Visible = false;
                button_Close.Visible = false;

                button_WriteToInverter.Top -= button_Save.Height;
                button_Cancel.Top -= button_Close.Height;
            }
            UpdateData();
        }

        #endregion

        /// <summary>
        /// 参照する診断データ比較結果を設定
        /// </summary>
        #region UpdateData() (引数なし)

        /// <summary>
        /// 参照する診断データ比較結果を設定
        /// </summary>
        private void UpdateData()
        {
            // The header fields take the result's ready-made display strings as they are, with no
            // formatting here.
            textBox_DateTime.Text = m_compareResult.DisplayStartDateTime;
            textBox_Source.Text = m_compareResult.DisplaySourceName;
            textBox_Destination.Text = m_compareResult.DisplayDestinationName;
            textBox_Result.Text = m_compareResult.DisplayResult;

            // With auto generation off, the grid shows only the three designer columns, and any
            // other property of the difference items stays hidden.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.DataSource = m_compareResult.GetDifferenceList();
        }
        #endregion

        #region OnLoad()

        /// <summary>
        /// OnLoad()イベントの実体
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // 慣例によりデータグリッドビューを初期選択させます。
            dataGridView.Select();

            // The grid is selected before base.OnLoad raises the Load event, so Load handlers
            // already find it selected.
            base.OnLoad(e);
        }

        #endregion
        #region 保存ボタンクリック (button_Save_Click)

        /// <summary>
        /// 保存ボタンクリック
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void button_Save_Click(object sender, System.EventArgs e)
        {
            using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog())
            {
                // The suggested file name fills a resource format string with the result's start
                // time, which is formatted with a resource time format. The user may still change
                // the name.
                saveFileDialog.FileName = string.Format(CustomizableLogicResources.CompareResultFile_DefaultName_Format, m_compareResult.StartDateTime.ToString(CustomizableLogicResources.CompareResultFile_TimeFormat));

                // The file is written only when the helper dialog returns OK. Any other answer
                // leaves the method with nothing written.
                if (CustomizableLogicFunc.OpenCompareResultFileDialog(saveFileDialog) == DialogResult.OK)
                {
                    // The wait cursor lasts only for the Save call and is undone when the using
                    // block ends, even if Save throws.
                    using (new CommonParts.WaitCursor())
                    {
                        // Save signals failure by returning false, and that triggers a message
                        // naming the target file. The dialog stays open in both cases.
                        if (!m_compareResult.Save(saveFileDialog.FileName))
                        {
                            CustomizableLogicMsgBox.ShowFileWriteFailed(saveFileDialog.FileName);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 使用されているリソースにすべてアクセスします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose; the base form then
            // releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicCompareResultDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_DateTime = new System.Windows.Forms.Label();
            this.label_Source = new System.Windows.Forms.Label();
            this.textBox_DateTime = new System.Windows.Forms.TextBox();
            this.textBox_Source = new System.Windows.Forms.TextBox();
            this.textBox_Destination = new System.Windows.Forms.TextBox();
            this.label_Destination = new System.Windows.Forms.Label();
            this.textBox_Result = new System.Windows.Forms.TextBox();
            this.label_Result = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Column_FuncCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Destination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_Notice = new System.Windows.Forms.Label();
            this.label_Notice2 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_WriteToInverter = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // label_DateTime
            // 
            resources.ApplyResources(this.label_DateTime, "label_DateTime");
            this.label_DateTime.Name = "label_DateTime";
            // 
            // label_Source
            // 
            resources.ApplyResources(this.label_Source, "label_Source");
            this.label_Source.Name = "label_Source";
            // 
            // textBox_DateTime
            // 
            resources.ApplyResources(this.textBox_DateTime, "textBox_DateTime");
            this.textBox_DateTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_DateTime.Name = "textBox_DateTime";
            this.textBox_DateTime.ReadOnly = true;
            // 
            // textBox_Source
            // 
            resources.ApplyResources(this.textBox_Source, "textBox_Source");
            this.textBox_Source.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Source.Name = "textBox_Source";
            this.textBox_Source.ReadOnly = true;
            // 
            // textBox_Destination
            // 
            resources.ApplyResources(this.textBox_Destination, "textBox_Destination");
            this.textBox_Destination.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Destination.Name = "textBox_Destination";
            this.textBox_Destination.ReadOnly = true;
            // 
            // label_Destination
            // 
            resources.ApplyResources(this.label_Destination, "label_Destination");
            this.label_Destination.Name = "label_Destination";
            // 
            // textBox_Result
            // 
            resources.ApplyResources(this.textBox_Result, "textBox_Result");
            this.textBox_Result.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Result.Name = "textBox_Result";
            this.textBox_Result.ReadOnly = true;
            // 
            // label_Result
            // 
            resources.ApplyResources(this.label_Result, "label_Result");
            this.label_Result.Name = "label_Result";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_FuncCode,
            this.Column_Source,
            this.Column_Destination});
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column_FuncCode
            // 
            this.Column_FuncCode.DataPropertyName = "FunctionCode";
            this.Column_FuncCode.Frozen = true;
            resources.ApplyResources(this.Column_FuncCode, "Column_FuncCode");
            this.Column_FuncCode.Name = "Column_FuncCode";
            this.Column_FuncCode.ReadOnly = true;
            this.Column_FuncCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Source
            // 
            this.Column_Source.DataPropertyName = "SourceDisplayValue";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column_Source.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column_Source, "Column_Source");
            this.Column_Source.Name = "Column_Source";
            this.Column_Source.ReadOnly = true;
            this.Column_Source.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Destination
            // 
            this.Column_Destination.DataPropertyName = "DestinationDisplayValue";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column_Destination.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column_Destination, "Column_Destination");
            this.Column_Destination.Name = "Column_Destination";
            this.Column_Destination.ReadOnly = true;
            this.Column_Destination.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            // 
            // label_Notice
            // 
            resources.ApplyResources(this.label_Notice, "label_Notice");
            this.label_Notice.Name = "label_Notice";
            // 
            // label_Notice2
            // 
            resources.ApplyResources(this.label_Notice2, "label_Notice2");
            this.label_Notice2.Name = "label_Notice2";
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_WriteToInverter
            // 
            resources.ApplyResources(this.button_WriteToInverter, "button_WriteToInverter");
            this.button_WriteToInverter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_WriteToInverter.Name = "button_WriteToInverter";
            this.button_WriteToInverter.UseVisualStyleBackColor = true;
            // 
            // CustomizableLogicCompareResultDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_WriteToInverter);
            this.Controls.Add(this.label_Notice2);
            this.Controls.Add(this.label_Notice);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.textBox_Result);
            this.Controls.Add(this.label_Result);
            this.Controls.Add(this.textBox_Destination);
            this.Controls.Add(this.textBox_Source);
            this.Controls.Add(this.textBox_DateTime);
            this.Controls.Add(this.label_Destination);
            this.Controls.Add(this.label_Source);
            this.Controls.Add(this.label_DateTime);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicCompareResultDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
