/*
 * Reads the online monitor's trace settings from an INI reader. The setting object owns one
 * digital part and one analog part, each created once and exposed read-only, and passes the reader
 * and a fixed section name to each. The abstract base declares a read that also takes a key
 * header, and it builds key names by formatting that header into a key pattern.
 */
namespace ALRIRIO {
    /// <summary>
    /// オンラインモニタ入出力データ波形トレース設定の基底クラス
    /// </summary>
    public abstract class CustomizableLogicTraceMonitorInfo {
        internal abstract void ReadFromFile(CIniReadCustom reader, string strSection, string strKeyHeader);

        protected string MakeKey(string strKeyHeader, string strKeyFormat) {
            // The header fills placeholder {0}; for example, header "CH1" with format "{0}_ON"
            // gives "CH1_ON".
            return string.Format(strKeyFormat, strKeyHeader);
        }
    }

    /// <summary>
    /// オンラインモニタ入出力データ波形トレース設定
    /// </summary>
    public class CustomizableLogicTraceMonitorSetting {
        private const string INI_SECTION = "TRACEMONITOR";

        private CustomizableLogicTraceMonitorDigitalSetting m_digital = new CustomizableLogicTraceMonitorDigitalSetting();
        private CustomizableLogicTraceMonitorAnalogSetting m_analog = new CustomizableLogicTraceMonitorAnalogSetting();

        /// <summary>
        /// デジタル
        /// </summary>
        public CustomizableLogicTraceMonitorDigitalSetting Digital {
            get { return m_digital; }
        }
        /// <summary>
        /// アナログ
        /// </summary>
        public CustomizableLogicTraceMonitorAnalogSetting Analog {
            get { return m_analog; }
        }

        internal void ReadFromFile(CIniReadCustom reader) {
            // Digital is read before analog, and both read from the same section.
            m_digital.ReadFromFile(reader, INI_SECTION);
            m_analog.ReadFromFile(reader, INI_SECTION);
        }
    }
}
