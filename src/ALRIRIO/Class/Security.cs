/*
 * Names CRC generator polynomials with the top bit omitted, so CRC16's 0x8005 stands for
 * x^16+x^15+x^2+1, plus a bit-feed direction.
 */
namespace ALRIRIO.Class {
    public enum CRCpolynomial : uint {
        CRC8 = 0xD5,       // 11010101
        CRC8_ATM = 0x07,       // 00000111
        CRC8_CCITT = 0x8F,       // 10001111
        CRC8_Dallas = 0x33,       // 00110011
        CRC8_SEA = 0x1D,       // 00011101

        CRC16 = 0x8005,       // 1000000000000101
        CRC16_CCITT = 0x1021,       // 0001000000100001
        /// <summary>
        /// Aliases CRC16, so both names share 0x8005 and compare equal.
        /// </summary>
        CRC16_IBM = CRC16,       // 1000000000000101

        CRC32 = 0x04C11DB7,       // 00000100110000010001110110110111
        CRC32_K = 0x741B8CD7,       // 01110100000110111000110011010111
        CRC32_C = 0x1EDC6F41,       // 00011110110111000110111101000001         
    }

    public enum CRCbitFeed {
        Left,
        Right
    }
}
