namespace Interface
{
	/// <summary>
	/// ツールチップがサポートされているかどうかを取得する
	/// </summary>
	internal interface IToolTipSupportedControl : IControl
	{
		/// <summary>
		/// ツールチップに表示する説明テキスト
		/// </summary>
		string ToolTipText {
			// Internal. Instance is inherited from IControl.
			get;
		}
	}
}
