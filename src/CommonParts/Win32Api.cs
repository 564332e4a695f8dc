using System;
using System.Runtime.InteropServices;

namespace CommonParts
{
	/// <summary>
	/// Win32 用の Api を提供する。
	/// </summary>
	public static class Win32Api
	{
	#region const define.
		/// <summary>
		/// Win32 Api 定義の WM_SETREDRAW や WM_MOUSEWHEEL を流用、整理してある
		/// </summary>
		public const int WM_SETREDRAW = 0x000B;
		/// <summary>
		/// The value is fixed by Windows. Handlers compare incoming message codes against it, so it
		/// must not change.
		/// </summary>
		public const int WM_MOUSEWHEEL = 0x20a;

		/// <summary>
		/// SendMessage
		/// </summary>
		/// <param name="hWnd">送信先 Window</param>
		/// <param name="msg">メッセージコード</param>
		/// <param name="wParam">追加情報１</param>
		/// <param name="lParam">追加情報２</param>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
	#endregion
	}
}
