namespace Interface
{
	/// <summary>
	/// 選択状態をもつオブジェクト
	/// </summary>
	public interface ISelectable
	{
		/// <summary>
		/// 選択状態を取得、設定する。
		/// </summary>
		bool Selected {
			// Read and written through this interface.
			get;
			set;
		}
	}
}
