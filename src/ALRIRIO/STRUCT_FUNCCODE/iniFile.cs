/*
 * Fixed-size native record with 1-byte packing, so no padding; ANSI characters.
 */
using System.Runtime.InteropServices;

namespace ALRIRIO.STRUCT_FUNCCODE
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct iniFile
    {
        public int Ini_Num;
        /// <summary>
        /// ByValTStr reserves 500 chars inline, including the terminating null.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 500)]
        public string Ini_String;

    }
}
