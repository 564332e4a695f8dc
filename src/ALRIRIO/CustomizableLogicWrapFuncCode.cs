/*
 * Holds the attributes of a WrapFuncCode, read once when the object is built. Code, name, data
 * format, maximum, minimum, default value and secret mode are then exposed through getters. With
 * no setters, the values stay fixed after construction.
 */
namespace ALRIRIO
{
    public class CustomizableLogicWrapFuncCode
    {
        #region …“à•ÏŠ·
        /// <summary>
        /// These defaults are always overwritten by the constructor.
        /// </summary>
        private ushort m_usInv_Zokusei = 0x00;
        private string m_strFunc_No = string.Empty;
        private string m_strKomoku_Name = string.Empty;
        private double m_dMax = 0.0;
        private double m_dMin = 0.0;
        private double m_dSyoki = 0.0;
        private short m_sSecretMode = 0;
        #endregion

        /// <summary>
        /// Each getter of funcCode is called once here. Later changes to funcCode do not reach this
        /// object.
        /// </summary>
        public CustomizableLogicWrapFuncCode(WrapFuncCode funcCode)
        {
            m_strFunc_No = funcCode.getCode();
            m_strKomoku_Name = funcCode.getName();
            m_usInv_Zokusei = funcCode.getDataFormat();
            m_dMax = funcCode.getMaxValue();
            m_dMin = funcCode.getMinValue();
            m_dSyoki = funcCode.getDefaltValue();
            m_sSecretMode = funcCode.getSecret();
        }

        public string getCode()
        {
            return m_strFunc_No;
        }
  
        public string getName()
        {
            return m_strKomoku_Name;
        }

        public ushort getDataFormat()
        {
            return m_usInv_Zokusei;
        }
        public double getMaxValue()
        {
            return m_dMax;
        }

        public double getMinValue()
        {
            return m_dMin;
        }

        public double getDefaltValue()
        {
            return m_dSyoki;
        }

        public short getSecret()
        {
            return m_sSecretMode;
        }
    }
}
