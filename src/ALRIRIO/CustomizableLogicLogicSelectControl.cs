/*
 * Lets the user choose between an Open and a Close radio button for each of up to three inputs of
 * a logic control. A caller first passes the logic control to SetControl. UpdateUIMask then
 * enables each input's panel from that control's CanInputOpenCloseSetting and a read-only flag.
 * UpdateData copies the InputNormalOpen flags into the radio buttons, or back again, for each
 * index below Setting.InputCount. Until a logic control is set, every input is disabled and
 * UpdateData does nothing.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    // ==================================================
    //  操作用 UserControl
    // ==================================================
    /// <summary>
    /// カスタマイズロジックの論理回路操作用 制御クラス
    /// </summary>
    public class CustomizableLogicLogicSelectControl : System.Windows.Forms.UserControl
    {
        #region 内部変数

        /// <summary>
        /// LOGIC制御部品
        /// </summary>
        #region m_control ロジック制御部品

        private CustomizableLogicLogicControl m_control = null;

        #endregion
        #endregion
        #region UI部品
        private System.Windows.Forms.GroupBox groupBox_LogicSelect;
        private System.Windows.Forms.Label label_Input1;
        private System.Windows.Forms.Panel panel_Input3;
        private System.Windows.Forms.RadioButton radioButton_Input3Open;
        private System.Windows.Forms.RadioButton radioButton_Input3Close;
        private System.Windows.Forms.Label label_Logic;
        private System.Windows.Forms.Panel panel_Input2;
        private System.Windows.Forms.RadioButton radioButton_Input2Open;
        private System.Windows.Forms.RadioButton radioButton_Input2Close;
        private System.Windows.Forms.Label label_Input2;
        private System.Windows.Forms.Panel panel_Input1;
        /// <summary>
        /// UpdateInputOpenClose finds these buttons by the Name strings set in InitializeComponent,
        /// which follow the radioButton_Input{n}Open and radioButton_Input{n}Close pattern.
        /// Renaming one makes that input skip its transfer without any error.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_Input1Open;
        private System.Windows.Forms.RadioButton radioButton_Input1Close;
        #endregion
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        #region CustomizableLogicLogicSelectControl()

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicLogicSelectControl()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// 参照する論理回路制御部品の設定
        /// </summary>
        #region SetControl() (引数あり)

        /// <summary>
        /// 参照する論理回路制御部品の設定
        /// </summary>
        /// <param name="control">対象論理回路制御部品</param>
        public void SetControl(CustomizableLogicLogicControl control)
        {
            // Only the reference is stored here. The UI changes only on a later UpdateUIMask or
            // UpdateData call, so until then it keeps its previous state.
            m_control = control;
        }

        #endregion
        /// <summary>
        /// UIの入力禁止制御
        /// </summary>
        #region UpdateUIMask() (引数あり)

        /// <summary>
        /// UIの入力禁止制御
        /// </summary>
        /// <param name="bReadOnly">入力禁止フラグ</param>
        public void UpdateUIMask(bool bReadOnly)
        {
            // A接/B接
            label_Input1.Enabled = m_control != null && m_control.CanInputOpenCloseSetting(0);
            // The panel is editable only when the input allows the setting and the control is not
            // read-only. With no logic control, every input is disabled.
            panel_Input1.Enabled = !bReadOnly && label_Input1.Enabled;
            label_Input2.Enabled = m_control != null && m_control.CanInputOpenCloseSetting(1);
            panel_Input2.Enabled = !bReadOnly && label_Input2.Enabled;
            // Input 3 has no label to enable, so its panel checks the read-only flag and the
            // control's answer directly.
            panel_Input3.Enabled = !bReadOnly && m_control != null && m_control.CanInputOpenCloseSetting(2);
        }

        #endregion
        #region UpdateData() (引数あり)

        /// <summary>
        /// UIの入出力
        /// </summary>
        /// <param name="bSaveAndValidate">
        /// 設定内容を取り出すかどうか
        /// true: UI → 設定内容
        /// false: 設定内容 → UI
        /// </param>
        public void UpdateData(bool bSaveAndValidate)
        {
            // Without a logic control, nothing moves in either direction and the radio buttons
            // keep their current state.
            if( m_control == null ) return;

            // 入力①のA接/B接設定
            if( m_control.Setting.InputCount >= 1 )
            {
                // An input is transferred only while its index is below InputCount. For example,
                // with InputCount 2, indexes 0 and 1 are transferred and input 3's buttons keep
                // whatever they held.
                UpdateInputOpenClose(0, bSaveAndValidate);
            }
            // 入力②のA接/B接設定
            if( m_control.Setting.InputCount >= 2 )
            {
                UpdateInputOpenClose(1, bSaveAndValidate);
            }
            // 入力③のA接/B接設定
            if( m_control.Setting.InputCount >= 3 )
            {
                UpdateInputOpenClose(2, bSaveAndValidate);
            }
        }
        #endregion
        #region UpdateInputOpenClose() (引数あり)

        /// <summary>
        /// A接/B接の入出力
        /// </summary>
        /// <param name="nConnectIndex">接続番号(0～)</param>
        /// <param name="bSaveAndValidate">
        /// 設定内容を取り出すかどうか
        /// true: UI → 設定内容
        /// false: 設定内容 → UI
        /// </param>
        private void UpdateInputOpenClose(int nConnectIndex, bool bSaveAndValidate)
        {
            if( m_control == null ) return;

            // The names are built from the 1-based input number, so index 0 searches for
            // radioButton_Input1Open and radioButton_Input1Close.
            RadioButton radioOpen = CommonParts.ControlFunc.FindControl<RadioButton>(this, string.Format("radioButton_Input{0}Open", nConnectIndex + 1), true);
            RadioButton radioClose = CommonParts.ControlFunc.FindControl<RadioButton>(this, string.Format("radioButton_Input{0}Close", nConnectIndex + 1), true);
            // If either button of the pair is not found, the input is skipped in both directions.
            if( radioOpen != null && radioClose != null )
            {
                // On save, the flag is true when Open is checked and also when neither button is
                // checked. Only Close checked without Open gives false. For example, Open false
                // and Close false gives false || true, which is true.
                if( bSaveAndValidate )
                {
                    // UI → 設定内容
                    m_control.InputNormalOpen[nConnectIndex] = radioOpen.Checked || !radioClose.Checked;
                }
                else
                {
                    // 設定内容 → UI
                    if( m_control.InputNormalOpen[nConnectIndex] )
                    {
                        // Checking one radio button unchecks its sibling in the same panel, so one
                        // assignment per branch is enough.
                        radioOpen.Checked = true;
                    }
                    else
                    {
                        radioClose.Checked = true;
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
            // The designer container is released only when disposing is true, and then the base
            // control disposes the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicLogicSelectControl));
            this.groupBox_LogicSelect = new System.Windows.Forms.GroupBox();
            this.label_Input1 = new System.Windows.Forms.Label();
            this.panel_Input3 = new System.Windows.Forms.Panel();
            this.radioButton_Input3Open = new System.Windows.Forms.RadioButton();
            this.radioButton_Input3Close = new System.Windows.Forms.RadioButton();
            this.label_Logic = new System.Windows.Forms.Label();
            this.panel_Input2 = new System.Windows.Forms.Panel();
            this.radioButton_Input2Open = new System.Windows.Forms.RadioButton();
            this.radioButton_Input2Close = new System.Windows.Forms.RadioButton();
            this.label_Input2 = new System.Windows.Forms.Label();
            this.panel_Input1 = new System.Windows.Forms.Panel();
            this.radioButton_Input1Open = new System.Windows.Forms.RadioButton();
            this.radioButton_Input1Close = new System.Windows.Forms.RadioButton();
            this.groupBox_LogicSelect.SuspendLayout();
            this.panel_Input3.SuspendLayout();
            this.panel_Input2.SuspendLayout();
            this.panel_Input1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_LogicSelect
            // 
            resources.ApplyResources(this.groupBox_LogicSelect, "groupBox_LogicSelect");
            this.groupBox_LogicSelect.Controls.Add(this.label_Input1);
            this.groupBox_LogicSelect.Controls.Add(this.panel_Input3);
            this.groupBox_LogicSelect.Controls.Add(this.label_Logic);
            this.groupBox_LogicSelect.Controls.Add(this.panel_Input2);
            this.groupBox_LogicSelect.Controls.Add(this.label_Input2);
            this.groupBox_LogicSelect.Controls.Add(this.panel_Input1);
            this.groupBox_LogicSelect.Name = "groupBox_LogicSelect";
            this.groupBox_LogicSelect.TabStop = false;
            // 
            // label_Input1
            // 
            resources.ApplyResources(this.label_Input1, "label_Input1");
            this.label_Input1.Name = "label_Input1";
            // 
            // panel_Input3
            // 
            resources.ApplyResources(this.panel_Input3, "panel_Input3");
            this.panel_Input3.Controls.Add(this.radioButton_Input3Open);
            this.panel_Input3.Controls.Add(this.radioButton_Input3Close);
            this.panel_Input3.Name = "panel_Input3";
            // 
            // radioButton_Input3Open
            // 
            resources.ApplyResources(this.radioButton_Input3Open, "radioButton_Input3Open");
            this.radioButton_Input3Open.Checked = true;
            this.radioButton_Input3Open.Name = "radioButton_Input3Open";
            this.radioButton_Input3Open.TabStop = true;
            this.radioButton_Input3Open.UseVisualStyleBackColor = true;
            // 
            // radioButton_Input3Close
            // 
            resources.ApplyResources(this.radioButton_Input3Close, "radioButton_Input3Close");
            this.radioButton_Input3Close.Name = "radioButton_Input3Close";
            this.radioButton_Input3Close.UseVisualStyleBackColor = true;
            // 
            // label_Logic
            // 
            resources.ApplyResources(this.label_Logic, "label_Logic");
            this.label_Logic.Name = "label_Logic";
            // 
            // panel_Input2
            // 
            resources.ApplyResources(this.panel_Input2, "panel_Input2");
            this.panel_Input2.Controls.Add(this.radioButton_Input2Open);
            this.panel_Input2.Controls.Add(this.radioButton_Input2Close);
            this.panel_Input2.Name = "panel_Input2";
            // 
            // radioButton_Input2Open
            // 
            resources.ApplyResources(this.radioButton_Input2Open, "radioButton_Input2Open");
            this.radioButton_Input2Open.Checked = true;
            this.radioButton_Input2Open.Name = "radioButton_Input2Open";
            this.radioButton_Input2Open.TabStop = true;
            this.radioButton_Input2Open.UseVisualStyleBackColor = true;
            // 
            // radioButton_Input2Close
            // 
            resources.ApplyResources(this.radioButton_Input2Close, "radioButton_Input2Close");
            this.radioButton_Input2Close.Name = "radioButton_Input2Close";
            this.radioButton_Input2Close.UseVisualStyleBackColor = true;
            // 
            // label_Input2
            // 
            resources.ApplyResources(this.label_Input2, "label_Input2");
            this.label_Input2.Name = "label_Input2";
            // 
            // panel_Input1
            // 
            resources.ApplyResources(this.panel_Input1, "panel_Input1");
            this.panel_Input1.Controls.Add(this.radioButton_Input1Open);
            this.panel_Input1.Controls.Add(this.radioButton_Input1Close);
            this.panel_Input1.Name = "panel_Input1";
            // 
            // radioButton_Input1Open
            // 
            resources.ApplyResources(this.radioButton_Input1Open, "radioButton_Input1Open");
            this.radioButton_Input1Open.Checked = true;
            this.radioButton_Input1Open.Name = "radioButton_Input1Open";
            this.radioButton_Input1Open.TabStop = true;
            this.radioButton_Input1Open.UseVisualStyleBackColor = true;
            // 
            // radioButton_Input1Close
            // 
            resources.ApplyResources(this.radioButton_Input1Close, "radioButton_Input1Close");
            this.radioButton_Input1Close.Name = "radioButton_Input1Close";
            this.radioButton_Input1Close.UseVisualStyleBackColor = true;
            // 
            // CustomizableLogicLogicSelectControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_LogicSelect);
            this.Name = "CustomizableLogicLogicSelectControl";
            this.groupBox_LogicSelect.ResumeLayout(false);
            this.groupBox_LogicSelect.PerformLayout();
            this.panel_Input3.ResumeLayout(false);
            this.panel_Input3.PerformLayout();
            this.panel_Input2.ResumeLayout(false);
            this.panel_Input2.PerformLayout();
            this.panel_Input1.ResumeLayout(false);
            this.panel_Input1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
