/*
 * Reads the trace settings of the analog waves of monitored symbols from one INI section. The
 * setting object owns seven items, and ReadFromFile hands each item its own key header. Each item
 * then reads a sampling value, a min and max and a formula. The constructor defaults equal the
 * fallbacks given to the reader, so a missing key leaves the same value a fresh item has.
 */
using System.Globalization;

namespace ALRIRIO
{
    /// <summary>
    /// Trace settings of one analog wave of a monitored symbol, read from keys "{header}Sampling",
    /// "{header}Min", "{header}Max", "{header}Formula" of the [TRACEMONITOR] section.
    /// </summary>
    public class CustomizableLogicTraceMonitorAnalogItem : CustomizableLogicTraceMonitorInfo
    {
        public int Sampling { get; private set; }
        public float MinTrgVal { get; private set; }
        public float MaxTrgVal { get; private set; }
        public string ConversionFormula { get; private set; }

        /// <summary>
        /// Defaults are sampling 1, range 0 to 100 and an empty formula.
        /// </summary>
        public CustomizableLogicTraceMonitorAnalogItem()
        {
            Sampling = 1;
            MinTrgVal = 0f;
            MaxTrgVal = 100f;
            ConversionFormula = string.Empty;
        }

        internal override void ReadFromFile(CIniReadCustom reader, string strSection, string strKeyHeader)
        {
            // Sampling is taken as read, with no range check.
            Sampling = reader.GetIniInt(strSection, MakeKey(strKeyHeader, "{0}Sampling"), 1);
            // Min and Max are read as strings and parsed here so that fractional values such as
            // "-12.5" are kept. Min is not checked against Max.
            MinTrgVal = ParseFloat(reader.GetIniString(strSection, MakeKey(strKeyHeader, "{0}Min"), "0"), 0f);
            MaxTrgVal = ParseFloat(reader.GetIniString(strSection, MakeKey(strKeyHeader, "{0}Max"), "100"), 100f);
            ConversionFormula = reader.GetIniString(strSection, MakeKey(strKeyHeader, "{0}Formula"), string.Empty);
        }

        /// <summary>
        /// NumberStyles.Float accepts a sign, a decimal point and an exponent, so "1e3" gives 1000,
        /// but not thousands separators. With the invariant culture, "1,5" fails and returns
        /// fDefault whatever the system locale is.
        /// </summary>
        private static float ParseFloat(string strValue, float fDefault)
        {
            float f;
            return float.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : fDefault;
        }
    }

    /// <summary>
    /// Trace settings of the analog waves of monitored symbols: WA01 (timer), WA02/WA03 (analog
    /// inputs), WA04 (analog output), DI1/DI2 (digital inputs) and DO (digital output).
    /// </summary>
    public class CustomizableLogicTraceMonitorAnalogSetting
    {
        /// <summary>
        /// All seven items are created here, so the properties are never null even if ReadFromFile
        /// is never called.
        /// </summary>
        public CustomizableLogicTraceMonitorAnalogSetting()
        {
            WA01 = new CustomizableLogicTraceMonitorAnalogItem();
            WA02 = new CustomizableLogicTraceMonitorAnalogItem();
            WA03 = new CustomizableLogicTraceMonitorAnalogItem();
            WA04 = new CustomizableLogicTraceMonitorAnalogItem();
            DI1 = new CustomizableLogicTraceMonitorAnalogItem();
            DI2 = new CustomizableLogicTraceMonitorAnalogItem();
            DO = new CustomizableLogicTraceMonitorAnalogItem();
        }

        public CustomizableLogicTraceMonitorAnalogItem WA01 { get; private set; }
        public CustomizableLogicTraceMonitorAnalogItem WA02 { get; private set; }
        public CustomizableLogicTraceMonitorAnalogItem WA03 { get; private set; }
        public CustomizableLogicTraceMonitorAnalogItem WA04 { get; private set; }
        public CustomizableLogicTraceMonitorAnalogItem DI1 { get; private set; }
        public CustomizableLogicTraceMonitorAnalogItem DI2 { get; private set; }
        public CustomizableLogicTraceMonitorAnalogItem DO { get; private set; }

        /// <summary>
        /// Each item reads under the header string passed to it, so the seven waves keep separate
        /// keys in the same section.
        /// </summary>
        internal void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            WA01.ReadFromFile(reader, strSection, "AnalogWA01");
            WA02.ReadFromFile(reader, strSection, "AnalogWA02");
            WA03.ReadFromFile(reader, strSection, "AnalogWA03");
            WA04.ReadFromFile(reader, strSection, "AnalogWA04");
            DI1.ReadFromFile(reader, strSection, "AnalogDI1");
            DI2.ReadFromFile(reader, strSection, "AnalogDI2");
            DO.ReadFromFile(reader, strSection, "AnalogDO");
        }
    }
}
