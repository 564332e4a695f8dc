using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// コンテキストメニュー
	/// </summary>
	public class ExtensionContextMenuStrip : ContextMenuStrip
	{
		/// <summary>
		/// どこのコントロールからメニューを開いたか
		/// </summary>
		private Control m_rightClickControl = null;

		/// <summary>
		/// どこのコントロールからメニューを開いたか
		/// </summary>
		[Browsable(false)]
		public Control RightClickControl
		{
			get { return m_rightClickControl; }
		}

		/// <summary>
		/// どこのコントロールからメニューを開いたか
		/// </summary>
		public TControl GetRightClickControl<TControl>() where TControl : Control
		{
			return m_rightClickControl as TControl;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">格納コンテナ</param>
		public ExtensionContextMenuStrip(IContainer container)
			:base(container)
		{
		}

		/// <summary>
		/// メニューオープン時
		/// </summary>
		/// <param name="e"></param>
		protected override void OnOpening(CancelEventArgs e)
		{
			// どこのコントロールからメニューを開いたか
			m_rightClickControl = SourceControl;

			base.OnOpening(e);
		}
	}
}
