/*
 * Shows or hides function-code rows by comparing each row's secret level with the current decode
 * state. At State.No only level 0 shows, at _1 every level except 2 shows, and at _2 every row
 * shows.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class FuncCodeRowCollection
    {
        private Secret secret;
        private List<FuncCodeRow> rows;

        public void UpdateVisible()
        {
            foreach (FuncCodeRow row in rows)
            {
                row.Visible = secret.IsDecode(row.GetSecret());
            }
        }
    }

    public class Secret
    {
        public enum State
        {
            No,
            _1,
            _2
        }

        public State decode;

        public bool IsDecode(short state)
        {
            if (decode == State.No)
            {
                return state == 0;
            }
            else if (decode == State._1)
            {
                return state != 2;
            }
            else if (decode == State._2)
            {
                return true;
            }

            // Any state outside the three listed hides the row.
            return false;
        }
    }
}
