using System.Windows.Forms;

namespace ControlDesigner
{
	/// <summary>
	/// コントロールの拡張クラスの親
	/// </summary>
	public abstract class AppendixControl
	{
		/// <summary>
		/// やる元のコントロール
		/// </summary>
		protected Control m_control = null;

		/// <summary>
		/// 拡張
		/// </summary>
		/// <param name="control">制御するコントロール</param>
		protected AppendixControl(Control control)
		{
			// Owns nothing; Dispose only drops the reference.
			m_control = control;
		}

		/// <summary>
		/// 対象コントロール
		/// </summary>
		public Control Control
		{
			get { return m_control; }
		}

		/// <summary>
		/// 対象コントロールを参照
		/// </summary>
		public TControl GetControl<TControl>() where TControl : Control
		{
			// Returns null when the control is not of type TControl.
			return m_control as TControl;
		}

		/// <summary>
		/// 後始末
		/// </summary>
		public virtual void Dispose()
		{
			m_control = null;
		}
	}
}
