using System;



namespace ALRIRIO
{
	/// <summary>
	/// スケジュールダイアログ表に表示する情報種類
	/// </summary>
	public enum ScheduleDisplayType {
		/// <summary>
		/// 無効な状態
		/// </summary>
		Invalid = 0,
		
		/// <summary>
		/// スケジュールのみ設定
		/// </summary>
		Run = 1,
		
		/// <summary>
		/// 出力端子のみ設定
		/// </summary>
		Output = 2,
		
		/// <summary>
		/// スケジュールと出力端子両方設定
		/// </summary>
		Both = 3
	}

	/// <summary>
	/// スケジュールバーのサイズ変更通知
	/// </summary>
	/// <param name="sender">送信元</param>
	/// <param name="e">イベント情報</param>
	public delegate void ScheduleBarSizeChangedHandler( object sender, EventArgs e );
}
