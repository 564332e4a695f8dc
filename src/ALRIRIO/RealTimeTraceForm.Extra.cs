/*
 * Adds a two-argument overload of dspGageData that forwards to the three-argument version with
 * false as the last flag.
 */
namespace ALRIRIO
{
    public partial class RealTimeTraceForm
    {
        /// <summary>
        /// ゲージ表示(トレース停止時ではない)
        /// </summary>
        private bool dspGageData(int lXIndex, bool bDsp)
        {
            return dspGageData(lXIndex, bDsp, false);
        }
    }
}
