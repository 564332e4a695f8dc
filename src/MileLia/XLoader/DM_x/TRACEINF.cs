/*
 * Holds the maximum data count and pre-trigger data count for a trace.
 */
namespace MileLia.XLoader.DM_x
{
    public class TRACEINF
    {
        public int nNumOfMaxData;
        public int nNumOfMaxPreTrgData;
    }
}
