/*
 * Adds an initial value to a function code, read from key InitValue of the same section after the
 * base code and format.
 */
namespace ALRIRIO
{
    public class CustomizableLogicInitFunctionCode : CustomizableLogicFunctionCode
    {
        public ushort InitValue
        {
            get { return m_usInitValue; }
        }

        internal override void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            base.ReadFromFile(reader, strSection);
            // 13 is both the field default and the fallback when the key is missing.
            m_usInitValue = (ushort)reader.GetIniInt(strSection, KEY_INIT_VALUE, 13);
        }

        private const string KEY_INIT_VALUE = "InitValue";

        private ushort m_usInitValue = 13;
    }
}
