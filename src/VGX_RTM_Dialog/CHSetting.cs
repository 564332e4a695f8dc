/*
 * Shows six text values for one channel in labels inside a group box, with no other logic. Each
 * string property reads and writes its label's Text directly, so the label is the only storage for
 * the value. The constructor must build the controls before setting any property. It then blanks
 * all six values, which replaces any text the resource file gave the labels. Sizes, positions and
 * captions come from the resource entries keyed by each control's name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Properties;

namespace VGX_RTM_Dialog
{
    /// <summary>
    /// CHSetting ÌTG\ÌðÜÆßÜ·èB
    /// </summary>
    public class CHSetting : UserControl
    {
        /// <summary> 
        /// KvÈfUC i[Ïés¾µÜ·B
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Container for all six labels; the user control itself holds only this group box.
        /// </summary>
        private GroupBox groupBox_CH;
        private Label label_ViewState;
        private Label label_InvNo;
        private Label label_Trigger;
        private Label label_AnalogFilter;
        /// <summary>
        /// Set to AutoEllipsis, so a line name too long for the label is cut off with an ellipsis
        /// rather than wrapping.
        /// </summary>
        private Label label_LineName;
        private Label label_ChName;

        /// <summary> 
        /// gpµÄ¢éðÔãµÜ·B
        /// </summary>
        /// <param name="disposing">}l[WhÈéêÍ^Aªjü·éê(false)©ÍUB</param>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit Dispose call (disposing true) are the designer components
            // released; the base call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region RTM: F
        public CHSetting()
        {
            // Must run first, because every property setter below dereferences a label that only
            // exists after this call.
            InitializeComponent();

            // Starts every field empty, whatever text the resources applied to the labels.
            this.ChName = "";
            this.LineName = "";
            this.ViewState = "";
            this.AnalogFilter = "";
            this.Trigger = "";
            this.InvNo = "";
        }
        #endregion

        #region RTM: vpeB\bhÇÁ
        /// <summary>
        /// lWåèL¢
        /// </summary>
        public string ChName
        {
            // There is no backing field, so the getter returns whatever the label currently shows.
            get { return this.label_ChName.Text; }
            set { this.label_ChName.Text = value; }
        }

        /// <summary>
        /// \¼
        /// </summary>
        public string LineName
        {
            get { return this.label_LineName.Text; }
            set { this.label_LineName.Text = value; }
        }

        /// <summary>
        /// xÄá\¦
        /// </summary>
        public string ViewState
        {
            get { return this.label_ViewState.Text; }
            set { this.label_ViewState.Text = value; }
        }

        /// <summary>
        /// Ièt£^àÀt£/»Ì¼
        /// </summary>
        public string AnalogFilter
        {
            get { return this.label_AnalogFilter.Text; }
            set { this.label_AnalogFilter.Text = value; }
        }

        /// <summary>
        /// K[hßè
        /// </summary>
        public string Trigger
        {
            get { return this.label_Trigger.Text; }
            set { this.label_Trigger.Text = value; }
        }

        /// <summary>
        /// Cr[Ô
        /// </summary>
        public string InvNo
        {
            get { return this.label_InvNo.Text; }
            set { this.label_InvNo.Text = value; }
        }
        #endregion

        /// <summary> 
        /// fUCTv[g ToC _CAO æðµÜ·B
        /// ±Ìú\bhÌàeðGfBbgÅçÁÄà
        /// Ò®ÍêÉµÄµÜ¤inXg­úÍ£·éB
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VGX_RTM_Dialog.CHSetting));
            this.groupBox_CH = new System.Windows.Forms.GroupBox();
            this.label_ViewState = new System.Windows.Forms.Label();
            this.label_InvNo = new System.Windows.Forms.Label();
            this.label_Trigger = new System.Windows.Forms.Label();
            this.label_AnalogFilter = new System.Windows.Forms.Label();
            this.label_LineName = new System.Windows.Forms.Label();
            this.label_ChName = new System.Windows.Forms.Label();
            this.groupBox_CH.SuspendLayout();
            this.SuspendLayout();
            // 
            this.groupBox_CH.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_CH.Controls.Add(this.label_ViewState);
            this.groupBox_CH.Controls.Add(this.label_InvNo);
            this.groupBox_CH.Controls.Add(this.label_Trigger);
            this.groupBox_CH.Controls.Add(this.label_AnalogFilter);
            this.groupBox_CH.Controls.Add(this.label_LineName);
            this.groupBox_CH.Controls.Add(this.label_ChName);
            resources.ApplyResources((object)this.groupBox_CH, "groupBox_CH");
            this.groupBox_CH.Name = "groupBox_CH";
            this.groupBox_CH.TabStop = false;
            // 
            resources.ApplyResources((object)this.label_ViewState, "label_ViewState");
            this.label_ViewState.Name = "label_ViewState";
            // 
            resources.ApplyResources((object)this.label_InvNo, "label_InvNo");
            this.label_InvNo.Name = "label_InvNo";
            // 
            resources.ApplyResources((object)this.label_Trigger, "label_Trigger");
            this.label_Trigger.Name = "label_Trigger";
            // 
            resources.ApplyResources((object)this.label_AnalogFilter, "label_AnalogFilter");
            this.label_AnalogFilter.Name = "label_AnalogFilter";
            // 
            this.label_LineName.AutoEllipsis = true;
            resources.ApplyResources((object)this.label_LineName, "label_LineName");
            this.label_LineName.Name = "label_LineName";
            // 
            resources.ApplyResources((object)this.label_ChName, "label_ChName");
            this.label_ChName.Name = "label_ChName";
            // 
            resources.ApplyResources((object)this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBox_CH);
            this.Name = "CHSetting";
            this.groupBox_CH.ResumeLayout(false);
            this.groupBox_CH.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
