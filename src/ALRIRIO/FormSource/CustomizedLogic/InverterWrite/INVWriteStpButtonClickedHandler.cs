using System;

namespace ALRIRIO.FormSource.CustomizedLogic.InverterWrite
{
	/// <summary>
	/// インバータ書込停止ボタン押下通知
	/// </summary>
	/// <param name="sender">送信元</param>
	/// <param name="e">イベント情報</param>
	public delegate void INVWriteStpButtonClickedHandler( object sender, EventArgs e );
}
