/*
 * Static pass-through layer. Model-code conversion and decimal-point lookup go to Module1.
 * Communication start, end and port-lock queries go to CustomizableLogicAdaptor with unchanged
 * arguments.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using System.Security.Permissions;
using System.Threading;
using System.Security.Cryptography;
public partial class PrdAdaptor
{
	public PrdAdaptor()
	{
	}
	/// <summary>
	/// Calls the three-argument overload with a local ref value that is then discarded, returning
	/// only the overload's result.
	/// </summary>
	public static ushort ReadFuncCode(short kyoku, string code)
	{
		ushort result = 0;
		return PrdAdaptor.ReadFuncCode(kyoku, code, ref result);
	}
	public static ushort ConvertInverterKisyuCodeToApply(ushort format, ushort generation, ushort optional, ushort kisyuId)
	{
		return Module1.convertInverterKisyuCodeToApply(format, generation, optional, kisyuId);
	}
	/// <summary>
	/// Splits kisyu into format (bits 12–15) and generation (bits 8–11), returns both through the
	/// ref parameters, then converts. For example, 0x2310 gives format 2 and generation 3.
	/// </summary>
	public static ushort ConvertInverterKisyuCodeToApply(ushort kisyu, ref byte format, ref byte generation, ushort optionalCode, ushort kisyuIdCode)
	{
		format = (byte)(kisyu >> 12 & 15);
		generation = (byte)(kisyu >> 8 & 15);
		return Module1.convertInverterKisyuCodeToApply((ushort)format, (ushort)generation, optionalCode, kisyuIdCode);
	}
	/// <summary>
	/// Same bit split as the overload above, without handing the parts back.
	/// </summary>
	public static ushort ConvertInverterKisyuCodeToApply(ushort kisyu, ushort optionalCode, ushort kisyuIdCode)
	{
		return Module1.convertInverterKisyuCodeToApply((ushort)((byte)(kisyu >> 12 & 15)), (ushort)((byte)(kisyu >> 8 & 15)), optionalCode, kisyuIdCode);
	}
	/// <summary>
	/// Only dataFormat and maxFrequency are passed on, so kisyu does not change the result.
	/// </summary>
	public static int GetDecimalPoint(int kisyu, ushort dataFormat, double maxFrequency)
	{
		return Module1.srvPrd_wDecimalPoint_XRd(dataFormat, maxFrequency);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool StartCommunicationWithPortLock(object key, int nKyoku)
	{
		return CustomizableLogicAdaptor.StartCommunicationWithPortLock(key, nKyoku);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool StartCommunicationWithoutPortLock(object key)
	{
		return CustomizableLogicAdaptor.StartCommunicationWithoutPortLock(key);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsCommunicating()
	{
		return CustomizableLogicAdaptor.IsCommunicating();
	}
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsPortLocked()
	{
		return CustomizableLogicAdaptor.IsPortLocked();
	}
	public static object GetPortLockObject()
	{
		return CustomizableLogicAdaptor.GetPortLockObject();
	}
	public static void EndCommunication(object key)
	{
		CustomizableLogicAdaptor.EndCommunication(key);
	}
	protected static string ret_msg_none = "---";
	protected static string ret_msg_err = "[READ_ERR]";
	protected static string ret_msg_lock = "[PW Lock]";
	public class SZokusei
	{
		public SZokusei()
		{
		}
		public double dTransferData;
		public ushort wTransferData;
		public ushort wZokuse;
		public double dStep;
		public int nDecimalPoint;
	}
}
