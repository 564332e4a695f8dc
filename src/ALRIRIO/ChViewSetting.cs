using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// グラフタブの 1 ch 分の表示チェック
    /// </summary>
    public class ChViewSetting : UserControl
    {
        private readonly CheckBox checkBox_Visible = new CheckBox();

        public int Index { get; private set; }

        public ChViewSetting(int index)
        {
            Index = index;
            checkBox_Visible.Location = new Point(2, 3);
            checkBox_Visible.Size = new Size(16, 16);
            Size = new Size(20, 22);
            Controls.Add(checkBox_Visible);
        }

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
