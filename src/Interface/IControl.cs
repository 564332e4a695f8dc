using System.Windows.Forms;

namespace Interface
{
	/// <summary>
	/// コントロールの物であることを示す
	/// </summary>
	public interface IControl
	{
		/// <summary>
		/// 自身のインスタンス
		/// </summary>
		Control Instance {
			// Exposes the implementing object as a Control so callers can reach Control members.
			get;
		}
	}
}
