namespace ALRIRIO
{
    /// <summary>
    /// Trace settings of the digital waves of monitored symbols, from the [TRACEMONITOR] keys
    /// "DigitalFileNo" (the trace file block used) and "DigitalSampling".
    /// </summary>
    public class CustomizableLogicTraceMonitorDigitalSetting
    {
        public CustomizableLogicTraceMonitorDigitalSetting()
        {
            FileNo = 0;
            Sampling = 1;
        }

        public byte FileNo { get; private set; }

        public int Sampling { get; private set; }

        internal void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            int nFileNo = reader.GetIniInt(strSection, "DigitalFileNo", 0);
            FileNo = (byte)((nFileNo < 0 || nFileNo > 255) ? 0 : nFileNo);
            Sampling = reader.GetIniInt(strSection, "DigitalSampling", 1);
        }
    }
}
