using System.Globalization;
using System.Threading;

namespace ALRIRIO
{
    /// <summary>
    /// Hands out the symbol ids of a session (unique, increasing).
    /// </summary>
    public static class CustomizableLogicIdManager
    {
        private static long s_lLastId = 0L;

        /// <summary>A new id.</summary>
        public static long NewId()
        {
            return Interlocked.Increment(ref s_lLastId);
        }

        /// <summary>Makes sure later ids are above an id read from a file.</summary>
        public static void Reserve(long lId)
        {
            long current;
            do
            {
                current = Interlocked.Read(ref s_lLastId);
                if (lId <= current)
                {
                    return;
                }
            }
            while (Interlocked.CompareExchange(ref s_lLastId, lId, current) != current);
        }

        /// <summary>An id from text; -1 when it is not a number.</summary>
        public static long Parse(string strId)
        {
            long lId;
            if (!string.IsNullOrEmpty(strId) && long.TryParse(strId.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lId))
            {
                return lId;
            }
            return -1L;
        }
    }
}
