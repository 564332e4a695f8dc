/*
 * Communication-channel settings laid out sequentially for native marshalling, so field order and
 * types fix the binary layout.
 */
using System.Runtime.InteropServices;

namespace ALRIRIO.STRUCT
{
    // 通信設定構造体       
    [StructLayout(LayoutKind.Sequential)]
    struct stConnectedSet
    {
        public int bCheck;                         // 構造体の設定を有効とするか？
        public int nID;				// VCSI 通信CH毎にユニークなID
        public int nDPID;		    // ﾄﾞﾗｲﾊﾞ選択用int 番号
        /// <summary>
        /// A single byte between ints; default sequential alignment adds padding before nState.
        /// </summary>
        public byte bIntelliFlg;	// インテリジェントモードフラグ
        public int nState;          // 通信CHの状態
        /// <summary>
        /// Stored inline as exactly 65 elements in the native layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
        public sbyte[] szName;	    // 通信CHの名称

    }
}
