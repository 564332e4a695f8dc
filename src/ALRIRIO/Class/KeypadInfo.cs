/*
 * Holds a keypad's type, ROM and build numbers and its name, decoded from a received byte buffer.
 * SetCommData reads three big-endian 16-bit values and then a 12-byte name, starting at the given
 * offset, and ToKeypadString renders each name byte as text.
 */
using System;

namespace ALRIRIO.Class
{
    partial class KeypadInfo
    {
        public enum enKeypadType : int
        {
            NONE = 0,
            TP_E1,
            TP_E2,
            TP_G1,
            TP_A1,
            TP_A2,
            TP_MAX,
        }
        string _Name;
        ushort _Rom, _Build, _Type;
        public string Name
        {
            get{ return _Name;}
            set{_Name = value;}
        }
        public ushort Rom
        {
            get{ return _Rom;}
            set{_Rom = value;}
        }
        public ushort Build
        {
            get { return _Build; }
            set { _Build = value; }
        }

        public ushort Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public KeypadInfo()
        {
            _Name = "";
            _Rom = 0;
            _Type = 0;
            _Build = 0;
        }
        public void Clear()
        {
            _Name = "";
            _Type = 0;
            _Rom = 0;
            _Build = 0;
        }
        public void SetCommData(byte[] inBuffer, int inStrOffset = 0)
        {
            string Ret = "";
            int nOffset = inStrOffset;
            int nSetEndIdx = 2 + inStrOffset;
            // Each field is set only when the buffer reaches that field's end, and shorter buffers
            // leave the remaining fields unchanged: with offset 0, a 10-byte buffer sets Type, Rom
            // and Build, while the name needs 18 bytes.
            if( inBuffer.Length >= nSetEndIdx )
            {
                // High byte first: bytes 0x01, 0x02 give 0x0102, which is 258.
                Type = (ushort)((inBuffer[nOffset] << 8) + inBuffer[nOffset + 1]);
            }

            nOffset = nSetEndIdx;
            nSetEndIdx += 2;
            if (inBuffer.Length >= nSetEndIdx)
            {
                Rom = (ushort)((inBuffer[nOffset] << 8) + inBuffer[nOffset + 1]);
            }

            nOffset = nSetEndIdx;
            nSetEndIdx += 2;
            if (inBuffer.Length >= nSetEndIdx)
            {
                Build = (ushort)((inBuffer[nOffset] << 8) + inBuffer[nOffset + 1]);
            }

            nOffset = nSetEndIdx;
            nSetEndIdx += 12;
            if (inBuffer.Length >= nSetEndIdx)
            {
                for (int i = 0; i < 12; ++i)
                {
                    Ret += ToKeypadString(inBuffer[nOffset + i]);
                }
                this.Name = Ret;
            }
        }

        public static string ToKeypadString( byte inByte )
        {
            string strRet = "";
            // Bytes below 0x20 or from 0x80 up appear as two hex digits in brackets, so 0x0A
            // becomes "[0A]"; 0x60 and 0x7F map to "√" and "Ω", and other bytes map to their ASCII
            // character.
            if ( inByte < 0x20 || 0x80 <= inByte )
            {
                strRet = string.Format("[{0:X2}]", inByte);
            }
            else if( inByte == 0x7F )
            {
                strRet = "Ω";
            }
            else if( inByte ==0x60)
            {
                strRet = "√";
            }
            else
            {
                strRet = ((char)(inByte)).ToString();
            }
            return strRet;
        }
    }
}
