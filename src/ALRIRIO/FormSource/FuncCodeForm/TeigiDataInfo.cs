/*
 * Plain data holders: a function code with a 16-bit value, a model record of four 16-bit fields,
 * and a phase and voltage pair. Each constructor sets zero or empty values.
 */
using System;


namespace ALRIRIO.FormSource.FuncCodeForm
{
    /// <summary>
    /// 機能定義1かいに対応するデータ格納用
    /// </summary>
    class FuncData
    {
        public string FuncCode;
        public UInt16 Data;

        public FuncData()
        {
            FuncCode = "";
            Data = 0;
        }
    }

    /// <summary>
    /// 機能定義ファイルに記載される機種情報
    /// </summary>
    class KisyuInfoDiv
    {
        public UInt16 Kisyu;
        public UInt16 Sedai;
        public UInt16 Region;
        public UInt16 Voltage;

        public KisyuInfoDiv()
        {
            Kisyu = 0;
            Sedai = 0;
            Region = 0;
            Voltage = 0;
        }
    }

    class VoltSpecInfo
    {
        public int Phase;
        public int Voltage;

        public VoltSpecInfo()
        {
            Phase = 0;
            Voltage = 0;
        }
    }
}
