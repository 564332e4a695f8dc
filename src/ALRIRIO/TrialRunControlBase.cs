/*
 * Base panel for the trial-run screens; subclasses override updateUIMask to set which of their
 * controls are enabled, and the base version does nothing.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 試運転パネル（運転操作部・端子部）の基底。TrialRunGlobal が表示を切り替える。
    /// </summary>
    public class TrialRunControlBase : UserControl
    {
        public TrialRunControlBase()
        {
        }

        /// <summary>
        /// 操作部の有効・無効を最新の状態に合わせる。
        /// </summary>
        public virtual void updateUIMask()
        {
        }
    }
}
