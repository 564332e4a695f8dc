/*
 * A start dialog with New, File and touch-panel buttons stores the pressed button's code (0, 1 or
 * 2) in ButtonState and closes. Its control box is hidden and buttonState starts at 0, so any
 * close that bypasses the three buttons reads as New. The caller fills the target combo with
 * SetInvTarget or SetTargetInverterList, then SetInvNum. Unlike Dialog_FileOrAmp, selection
 * changes are not forwarded anywhere, and the combo keeps its default editable style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeTo
{
    /// <summary>
    /// Dialog_FileOrTouch の概要の説明です
    /// </summary>
    public class Dialog_FileOrTouch : System.Windows.Forms.Form
    {
        /// <summary>
        /// ボタン押下状態(初期値:0)
        /// 0:New
        /// 1:File
        /// 2:タッチパネル接続
        /// </summary>
        private byte buttonState;
        /// <summary>
        /// Also 0 when the form closes without a button press.
        /// </summary>
        public byte ButtonState
        {
            get { return buttonState; }
        }
        public string ComboBox_INV_Target
        {
            get
            {
                // Throws when SelectedItem is null, for example when nothing is selected or only
                // typed text is present.
                return comboBox_INV_Target.SelectedItem.ToString();
            }
        }
        public int ComboBox_INV_Target_index
        {
            get
            {
                return this.comboBox_INV_Target.SelectedIndex;
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox Icon_imgBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_INV_Target;
        private System.Windows.Forms.Button button_New;
        private System.Windows.Forms.Button button_File;
        private System.Windows.Forms.Button button_Touch;

        public Dialog_FileOrTouch()
        {
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon_imgBox.Image = (Image)SystemIcons.Question.ToBitmap();
            // 0 is also New's code, so there is no separate "no choice" value.
            this.buttonState = 0;
        }

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
      }
			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_FileOrTouch));
            this.Icon_imgBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_INV_Target = new System.Windows.Forms.ComboBox();
            this.button_New = new System.Windows.Forms.Button();
            this.button_File = new System.Windows.Forms.Button();
            this.button_Touch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Icon_imgBox)).BeginInit();
            this.SuspendLayout();
            // 
            // Icon_imgBox
            // 
            resources.ApplyResources(this.Icon_imgBox, "Icon_imgBox");
            this.Icon_imgBox.Name = "Icon_imgBox";
            this.Icon_imgBox.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_INV_Target
            // 
            resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
            this.comboBox_INV_Target.FormattingEnabled = true;
            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            // 
            // button_New
            // 
            resources.ApplyResources(this.button_New, "button_New");
            this.button_New.Name = "button_New";
            this.button_New.UseVisualStyleBackColor = true;
            this.button_New.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_File
            // 
            resources.ApplyResources(this.button_File, "button_File");
            this.button_File.Name = "button_File";
            this.button_File.UseVisualStyleBackColor = true;
            this.button_File.Click += new System.EventHandler(this.button_File_Click);
            // 
            // button_Touch
            // 
            resources.ApplyResources(this.button_Touch, "button_Touch");
            this.button_Touch.Name = "button_Touch";
            this.button_Touch.UseVisualStyleBackColor = true;
            this.button_Touch.Click += new System.EventHandler(this.button_Touch_Click);
            // 
            // Dialog_FileOrTouch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.button_Touch);
            this.Controls.Add(this.button_File);
            this.Controls.Add(this.button_New);
            this.Controls.Add(this.comboBox_INV_Target);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Icon_imgBox);
            this.Name = "Dialog_FileOrTouch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.Icon_imgBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Splits on commas without trimming and appends: "A,,B" adds "A", an empty item and "B".
        /// </summary>
        public void SetInvTarget(String targetName)
        {
            string[] InvNameList = targetName.Split(',');
            for (int i = 0; i < InvNameList.Length; i++)
            {
                comboBox_INV_Target.Items.Add(InvNameList[i]);
            }
        }

        public void SetTargetInverterList(String[] list)
        {
            comboBox_INV_Target.Items.AddRange(list);
        }

        /// <summary>
        /// Only an empty list is guarded, and an index past the end throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetInvNum(int num)
        {
            if (comboBox_INV_Target.Items.Count!=0) {
                comboBox_INV_Target.SelectedIndex = num;
            }
        }

        private void button_New_Click(object sender, System.EventArgs e)
        {
            buttonState = 0;	// newボタン押下
            Close();
        }

        private void button_File_Click(object sender, System.EventArgs e)
        {
            buttonState = 1;	// ファイルから開くボタン押下
            Close();
        }

        /// <summary>
        /// Unlike Dialog_FileOrAmp's device buttons, this performs no inverter access check before
        /// closing.
        /// </summary>
        private void button_Touch_Click(object sender, System.EventArgs e)
        {
            buttonState = 2; // ﾀｯﾁﾊﾟﾈﾙﾎﾞﾀﾝ押下
            Close();
        }
    }
}
