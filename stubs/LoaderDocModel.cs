// Stand-in for the vendor's drive communication library FLoader.dll (namespace LoaderDoc): its
// non-trace helpers that the program calls through Module1 — the model-code conversion and the
// decimal places of a data format, and the store-all command. They work on the program's model data (ALRIRIO.API) and the
// data formats of the function-code sheet. The trace functions are in LoaderDocTrace*.cs.
using System;

namespace LoaderDoc
{
    public static unsafe partial class Module1
    {
        /// <summary>
        /// Model code, generation, optional code and model-id word → model index (XLoader.ini
        /// [KISYUINF] position; LDR_KISYUENUM_MAX when the model is unknown).
        /// </summary>
        public static ushort convertInverterKisyuCodeToApply(ushort format, ushort generation, ushort optional, ushort kisyuId)
        {
            return ALRIRIO.API.ConvertInverterKisyuCodeToApply(format, generation, optional, kisyuId);
        }

        /// <summary>
        /// Stores every function code of the drive at the station into its non-volatile memory:
        /// 0 when the drive answers, else the result number (15 = no answer).
        /// </summary>
        public static int sendAllSave(short kyoku)
        {
            SimulatedDrive d = SimulatedDrives.FindByStation(kyoku);
            if (d == null || !d.Online)
            {
                return (int)DriveAccessResult.NoResponse;
            }
            return d.Busy ? (int)DriveAccessResult.Busy : 0;
        }

        /// <summary>Decimal places of a data format (the maximum frequency does not change them here).</summary>
        public static int srvPrd_wDecimalPoint_XRd(ushort dataFormat, double maxFrequency)
        {
            return PrdAdaptor.GetDecimalPoint(0, dataFormat);
        }
    }
}
