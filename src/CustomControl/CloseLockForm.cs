using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// 閉じれないフォーム
	/// </summary>
	public class CloseLockForm : Form
	{
		/// <summary>
		/// ユーザー操作では閉じれません
		/// </summary>
		protected bool m_bCloseLocked = true;

		/// <summary>
		/// 閉じれないように
		/// </summary>
		/// <param name="e">フォームクローズイベント</param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if(m_bCloseLocked == true) {
				// ユーザー操作以外なら終了する
				e.Cancel = (e.CloseReason == CloseReason.UserClosing);
			}

			base.OnFormClosing(e);
		}

		/// <summary>
		/// ロックを解除して閉じる
		/// </summary>
		public new void Close()
		{
			// Close is hidden with new, so calling it through a Form reference skips the unlock.
			m_bCloseLocked = false;
			base.Close();
		}
	}
}
