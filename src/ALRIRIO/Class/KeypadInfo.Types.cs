namespace ALRIRIO.Class
{
    partial class KeypadInfo
    {
        /// <summary>
        /// Keypad kinds as reported in the Type word of the keypad information (RTU command 11).
        /// FuncCodeForm checks the ROM version of the vector keypad (VKP2) only.
        /// </summary>
        public enum TYPE_ENUM : int
        {
            NONE = 0,
            KP1 = 1,
            VKP2 = 2,
        }
    }
}
