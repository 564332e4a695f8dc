/*
 * Describes traceback bank data. Each item names a function code, a data format and a bank, and
 * the info records which function code selects the bank number. items is null until assigned.
 */
namespace MileLia.XLoader.DM_x
{
    public class TRACE_BACK_BANK_ITEM
    {
        public string name;
        public byte funcKind;
        public byte funcNo;
        public ushort dataFormatNo;
        public byte bank;
    }

    public class TRACE_BACK_BANK_INFO
    {
        public byte funcKind_BankNo;
        public byte funcNo_BankNo;
        public TRACE_BACK_BANK_ITEM[] items;

    }
}
