/*
 * Describes one analog quantity: its name, unit, function-code location, data format, target
 * range, bit masking and conversion formula. ANALOGUEINF keeps a fixed array of these and
 * overwrites its slots through Copy.
 */
namespace MileLia.XLoader.DM_x
{
    public class ANALOGITEM
    {
        public byte byIndex;					// 0〜
        public string szName;					// NULLは文字無し
        public byte byFuncCodeKind;
        public byte byFuncCodeNo;
        public ushort wDataFormat;				// データフォーマット
        public byte bySourcePointer;
        public string szUnitName;
        public short nSign;					//、変換式の符号
        public float fMinTrgData;
        public float fMaxTrgData;
        public int isHighSampling;				// Speed1/Speed2 Only

        public ConversionFormula conversionFormula;	// 変換式 

        public ushort wBitMask;				//アドレスに８ビットのデータがあった時につかう
        public sbyte szBitShift;				// -128〜127

        public ushort wTrgOrValue;				// 変換式の実行後の値とのORを取る値




        /// <summary>
        /// Creates the formula object up front, so a new item does not start with a null
        /// conversionFormula.
        /// </summary>
        public ANALOGITEM()
        {
            conversionFormula = new ConversionFormula();
        }

        /// <summary>
        /// Overwrites each field with inOrg's value, conversionFormula included. inOrg must not be
        /// null, or the first read of its fields throws NullReferenceException.
        /// </summary>
        public void Copy(ANALOGITEM inOrg)
        {
            if (conversionFormula == null)
                conversionFormula = new ConversionFormula();
            conversionFormula = inOrg.conversionFormula;
            this.byIndex = inOrg.byIndex;
            this.szName = inOrg.szName;
            this.byFuncCodeKind = inOrg.byFuncCodeKind;
            this.byFuncCodeNo = inOrg.byFuncCodeNo;
            this.wDataFormat = inOrg.wDataFormat;
            this.bySourcePointer = inOrg.bySourcePointer;
            this.szUnitName = inOrg.szUnitName;
            this.nSign = inOrg.nSign;
            this.fMinTrgData = inOrg.fMinTrgData;
            this.fMaxTrgData = inOrg.fMaxTrgData;
            this.isHighSampling = inOrg.isHighSampling;
            this.wBitMask = inOrg.wBitMask;
            this.szBitShift = inOrg.szBitShift;
            this.wTrgOrValue = inOrg.wTrgOrValue;
        }





    }

}
