using System.Windows.Forms;

namespace ALRIRIO {
	/// <summary>
	/// キー入力を受けるかどうかを示す
	/// </summary>
	public interface ICustomizableLogicKeyInputControl {
		/// <summary>
		/// コマンドキーを送信する
		/// </summary>
		/// <param name="msg">キー情報</param>
		/// <param name="keyData">押下キー</param>
		/// <returns>true-対応した/false-なし</returns>
		bool SendCmdKey( ref Message msg, Keys keyData );

		/// <summary>
		/// キーイベントを送信する
		/// </summary>
		/// <param name="e">押下されたイベント情報</param>
		void SendKeyEvent( KeyEventArgs e );
	}
}
