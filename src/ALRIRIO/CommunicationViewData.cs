/*
 * Holds one set of communication settings (connection type, serial framing, USB target, retry,
 * timeout and protocol) copied field by field from a SPrdSupData_View. Two predicates classify the
 * connection. IsTPConnect tests for a USB link to a panel target. IsRTUTp tests whether a USB link
 * counts as RTU, judged by its target and protocol.
 */
namespace ALRIRIO {

	/// <summary>
	/// 通信情報データクラス
	/// </summary>
	public class CommunicationViewData {

		/// <summary>接続種別</summary>
		public int nConnectType;

		/// <summary>SXバス-NO</summary>
		public int nSxBusNo;

		/// <summary>ポート</summary>
		public int nPort;

		/// <summary>モード</summary>
		public int nBoo;

		/// <summary>DTR,RTSフラグ</summary>
		public int nDTR_RTS;

		/// <summary>データ長</summary>
		public int nByteSize;

		/// <summary>パリティ</summary>
		public int nParity;

		/// <summary>ストップビット</summary>
		public int nStopBits;

#region USB接続.

		/// <summary>USB接続先</summary>
		public int nUSBConTarget;

		/// <summary>ポート種別</summary>
		public int nPortKind;

		/// <summary>ドライバ引数情報</summary>
		public string aszParameter;

		/// <summary>com番号配列(TP用)</summary>
		public string aszPortNo;

		/// <summary>
		/// The valid values of nUSBConTarget. USBConnectTargetList is defined from these constants,
		/// so a cast enum value compares equal to the matching constant.
		/// </summary>
		public const int USB_TARGET_INVERT_DIRECT = 0;
		public const int USB_TARGET_INVERT = 1;
		public const int USB_TARGET_PANEL = 2;
		public const int USB_TARGET_RTU_INV = 3;
		public const int USB_TARGET_RTU_TP = 4;

		/// <summary>接続種別（nConnectType）</summary>
		public enum CommunicationTypeList {
			/// <summary>
			/// The values of nConnectType. Both predicates compare nConnectType against the literal
			/// 1, which is COM_TYPE_USB.
			/// </summary>
			COM_TYPE_RS485 = 0,
			COM_TYPE_USB = 1,
		}

		/// <summary>USB接続先（nUSBConTarget）: the same values as USB_TARGET_*</summary>
		public enum USBConnectTargetList {
			USB_CON_TARGET_INVERTER_DIRECT = USB_TARGET_INVERT_DIRECT,
			USB_CON_TARGET_ANOTHER_DEVICE = USB_TARGET_INVERT,
			USB_CON_TARGET_KIND_OF_TOUCH_PANEL = USB_TARGET_PANEL,
			USB_CON_TARGET_TOUCHPANEL_SMC = USB_TARGET_RTU_INV,
			USB_CON_TARGET_TOUCHPANEL_DEMUX = USB_TARGET_RTU_TP,
		}

#endregion

		/// <summary>リトライ回数</summary>
		public int nRetry;

		/// <summary>タイムアウト</summary>
		public int nTime_Out;

		/// <summary>通信プロトコル</summary>
		public int nProtocol;

		/// <summary>ボーレート</summary>
		public int[] nBaudRate;

		/// <summary>キーパッドのポート番号</summary>
		public int nKeypadPort;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private CommunicationViewData() {
			// The private parameterless constructor can only be called inside this class. It
			// zeroes each numeric field and sets the strings to empty. nBaudRate is not assigned,
			// so it stays null.
			nConnectType = 0;					//	接続種別
			nSxBusNo = 0;						//	Sxバス- NO
			nPort = 0;							//	ポート
			nBoo = 0;							//	モード

			nDTR_RTS = 0;						//	DTR，RTSフラグ

			nByteSize = 0;						//	データ長
			nParity = 0;						//	パリティ
			nStopBits = 0;						//	ストップビット

			nUSBConTarget = 0;					//	USB引数
			nPortKind = 0;
			aszParameter = "";
			aszPortNo = "";

			nRetry = 0;							//	リトライ回数
			nTime_Out = 0;						//	アイドルタイム
			nProtocol = 0;						//	通信プロトコル

			nKeypadPort = 0;					//  キーパッド
		}

		/// <summary>
		/// ビュー情報からデータを抽出
		/// </summary>
		public CommunicationViewData(SPrdSupData_View stView) {
			// Every field, nBaudRate included, is taken directly from the view with no range
			// checks.
			nConnectType = stView.nConnectType;						//	接続種別
			nSxBusNo = stView.nSxBusNo;								//	Sxバス- NO
			nPort = stView.nPort;									//	ポート
			nBoo = stView.nBoo;										//	モード

			nDTR_RTS = stView.nDTR_RTS;								//	DTR，RTSフラグ

			nByteSize = stView.nByteSize;							//	データ長
			nParity = stView.nParity;								//	パリティ
			nStopBits = stView.nStopBits;							//	ストップビット

			nUSBConTarget = stView.nUSBConTarget;					//	USB引数
			nPortKind = stView.nPortKind;
			aszParameter = stView.aszParameter;
			aszPortNo = stView.aszPortNo;

			nRetry = stView.nRetry;									//	リトライ回数
			nTime_Out = stView.nTime_Out;							//	アイドルタイム
			nProtocol = stView.nProtocol;							//	通信プロトコル

			nKeypadPort = stView.nKeypadPort;						// パネルのキーパッド

			nBaudRate = stView.nBaudRate;							// ボーレート配列

		}

		/// <summary>
		/// USBドライバ経由で、TPに繋ぎに行く
		/// </summary>
		/// <returns>true:USB経由でTP</returns>
		public bool IsTPConnect() {
			// Both conditions must hold. For example, nConnectType 0 with target 2 gives false,
			// because an RS485 link never counts as a panel connection.
			if( nUSBConTarget == USB_TARGET_PANEL &&
				nConnectType == 1) {
				return	true;
			}
			return	false;
		}

		/// <summary>
		/// RTU通信で繋ぐか
		/// </summary>
		public bool IsRTUTp() {

			// With any nConnectType other than 1 (USB), none of the checks below run and the
			// method returns false.
			if( nConnectType == 1 ) {
				if( nUSBConTarget == USB_TARGET_RTU_INV ) {
					return	true;
				}
				if( nUSBConTarget == USB_TARGET_RTU_TP ) {
					return	true;
				}
				// The direct inverter target (0) counts as RTU only when nProtocol is 1. For
				// example, type 1, target 0 and protocol 0 falls through to false, as do targets 1
				// and 2.
				if( nProtocol == 1 && nUSBConTarget == USB_TARGET_INVERT_DIRECT ) {
					return	true;
				}
			}
			return	false;

		}

	}
}
