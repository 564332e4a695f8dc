using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// グラフタブの 1 ch 分の行: 表示チェック、ch 名、波形名、表示状態、インバータ、トリガ、フィルタ
    /// </summary>
    public class ChViewSetting : UserControl
    {
        private readonly CheckBox checkBox_Visible = new CheckBox();
        private readonly Label label_ChName = new Label();
        private readonly Label label_LineName = new Label();
        private readonly Label label_ViewState = new Label();
        private readonly Label label_InvNo = new Label();
        private readonly Label label_Trigger = new Label();
        private readonly Label label_AnalogFilter = new Label();

        public int Index { get; private set; }

        public ChViewSetting(int index)
        {
            Index = index;
            checkBox_Visible.Location = new Point(2, 3);
            checkBox_Visible.Size = new Size(16, 16);
            label_ChName.SetBounds(20, 4, 48, 16);
            label_LineName.SetBounds(70, 4, 130, 16);
            label_ViewState.SetBounds(202, 4, 50, 16);
            label_InvNo.SetBounds(254, 4, 60, 16);
            label_Trigger.SetBounds(316, 4, 60, 16);
            label_AnalogFilter.SetBounds(378, 4, 80, 16);
            foreach (Label l in new[] { label_ChName, label_LineName, label_ViewState, label_InvNo, label_Trigger, label_AnalogFilter })
            {
                l.AutoEllipsis = true;
            }
            Size = new Size(462, 22);
            Controls.AddRange(new Control[] { checkBox_Visible, label_ChName, label_LineName, label_ViewState, label_InvNo, label_Trigger, label_AnalogFilter });
        }

        public string ChName { get { return label_ChName.Text; } set { label_ChName.Text = value; } }
        public string LineName { get { return label_LineName.Text; } set { label_LineName.Text = value; } }
        public string ViewState { get { return label_ViewState.Text; } set { label_ViewState.Text = value; } }
        public string InvNo { get { return label_InvNo.Text; } set { label_InvNo.Text = value; } }
        public string Trigger { get { return label_Trigger.Text; } set { label_Trigger.Text = value; } }
        public string AnalogFilter { get { return label_AnalogFilter.Text; } set { label_AnalogFilter.Text = value; } }

        /// <summary>表示フラグ(bDispFlg: 0 以外で表示)をチェックに反映する(通知しない)</summary>
        public void SetViewStatus(int dispFlg)
        {
            EventHandler h = observer;
            if (h != null)
            {
                checkBox_Visible.CheckedChanged -= h;
            }
            checkBox_Visible.Checked = dispFlg != 0;
            if (h != null)
            {
                checkBox_Visible.CheckedChanged += h;
            }
        }

        public bool isVisible()
        {
            return checkBox_Visible.Checked;
        }

        public void EnableVisible(bool enable)
        {
            checkBox_Visible.Enabled = enable;
        }

        private EventHandler observer;

        /// <summary>表示チェックの変更を通知する(sender はこの行)</summary>
        public void AddObserver_Visible(EventHandler handler)
        {
            EventHandler h = (s, e) => handler(this, e);
            observer += h;
            checkBox_Visible.CheckedChanged += h;
        }
    }
}
