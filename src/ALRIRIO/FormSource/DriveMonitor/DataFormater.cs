/*
 * Turns one raw 16-bit drive value into display text. A non-empty lookup list takes priority over
 * everything else. Otherwise the format number chooses a rule: plain decimal; division by 10, 100
 * or 1000 on the unsigned or signed reading; frequency scaled against a maximum; a low-byte alarm
 * code; two bytes shown as a date or time pair; or four hex digits for any other number. A format
 * string that is not an integer gives plain decimal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ALRIRIO.Class;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// ドライブから読んだ生の16ビット値を、書式番号（FormatType の数値）に従って表示文字列にする。
    /// </summary>
    public static class DataFormater
    {
        /// <summary>値なし（アラームなし等）の表示</summary>
        private const string NONE_TXT = "---";

        /// <summary>
        /// 値を整形する。
        /// </summary>
        /// <param name="data1">読み出した値</param>
        /// <param name="data2">補助値（書式22では最高周波数の生値）</param>
        /// <param name="list">値を添字とする表示リスト（null可）</param>
        /// <param name="type">書式番号の文字列</param>
        /// <param name="alarmCode">アラームコード名称（null可）</param>
        public static string Format(ushort data1, ushort data2, List<string> list, string type, AlarmCodeXml alarmCode)
        {
            // The value is used as an index into the list. Values past its end fall back to
            // decimal; for example, a 3-entry list shows 5 as "5".
            if (list != null && list.Count > 0)
            {
                return data1 < list.Count ? list[data1] : data1.ToString();
            }

            int nType;
            if (!int.TryParse(type, out nType))
            {
                // 書式なしは10進整数
                return data1.ToString();
            }

            // The same bits are read as two's complement for the signed formats: 0xFFF6 becomes
            // -10, which Fract1 shows as "-1.0".
            short signedValue = unchecked((short)data1);
            switch ((FormatType)nType)
            {
                case FormatType.UInt1:
                case FormatType.UInt2:
                case FormatType.Speed:
                case FormatType.RevolvingSpeed:
                    return data1.ToString();
                case FormatType.UFract1:
                case FormatType.UFloat1:
                case FormatType.EFloat1:
                    // Invariant culture keeps the decimal point a dot whatever the system locale;
                    // for example, 1234 with UFloat2 gives "12.34".
                    return (data1 / 10.0).ToString("0.0", CultureInfo.InvariantCulture);
                case FormatType.UFract2:
                case FormatType.UFloat2:
                case FormatType.EFloat2:
                case FormatType.InverterCapacity:
                case FormatType.MotorOut:
                case FormatType.ElectricPower:
                    return (data1 / 100.0).ToString("0.00", CultureInfo.InvariantCulture);
                case FormatType.UFract3:
                case FormatType.EFloat3:
                    return (data1 / 1000.0).ToString("0.000", CultureInfo.InvariantCulture);
                case FormatType.Int1:
                    return signedValue.ToString();
                case FormatType.Fract1:
                    return (signedValue / 10.0).ToString("0.0", CultureInfo.InvariantCulture);
                case FormatType.Fract2:
                    return (signedValue / 100.0).ToString("0.00", CultureInfo.InvariantCulture);
                case FormatType.Fract3:
                    return (signedValue / 1000.0).ToString("0.000", CultureInfo.InvariantCulture);
                case FormatType.FrequencyData:
                case FormatType.FrequencyInstruction:
                    {
                        // 周波数は ±20000 を最高周波数とする比率値。data2 は最高周波数(0.1Hz単位ではない整数Hz)
                        double max = data2 == 0 ? 60.0 : data2;
                        return (signedValue * max / 20000.0).ToString("0.00", CultureInfo.InvariantCulture);
                    }
                case FormatType.Hour10:
                    // The product is computed as int, so the largest raw value, 65535, gives
                    // 655350 without overflow.
                    return (data1 * 10).ToString();
                case FormatType.AlarmFactor:
                case FormatType.AlarmHistory:
                    {
                        // Only the low byte holds the code, so 0x1203 and 0x0003 both give code 3.
                        // Without alarm names, a non-zero code is shown in decimal.
                        int code = data1 & 0x00FF;
                        if (code == 0)
                        {
                            return NONE_TXT;
                        }
                        if (alarmCode != null)
                        {
                            return alarmCode.GetErrorCode(code).Display;
                        }
                        return code.ToString();
                    }
                case FormatType.DateTimeYYMM:
                case FormatType.DateTimeDDHH:
                case FormatType.DateTimeMMSS:
                    {
                        // The high byte and low byte are printed as two-digit decimals: 0x1803
                        // gives "24/03" for YYMM, "24 03" for DDHH and "24:03" for MMSS.
                        int hi = (data1 >> 8) & 0xFF;
                        int lo = data1 & 0xFF;
                        string sep = (FormatType)nType == FormatType.DateTimeYYMM ? "/" :
                                     (FormatType)nType == FormatType.DateTimeDDHH ? " " : ":";
                        return hi.ToString("D2") + sep + lo.ToString("D2");
                    }
                default:
                    // ビット情報（端子・運転状態など）は16進4桁。詳細表示は16進として解釈する。
                    return data1.ToString("X4");
            }
        }
    }
}
