/*
 * Records a symbol's location for undo and puts it back later. The location is taken at 100% scale
 * from Draggable when the symbol has one, and from the plain Location otherwise. RestoreLocation
 * takes the same branch, so a value goes back where it came from. Clone copies the single Point, a
 * value type, so the copy is independent.
 */
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// The state of an undo target (a symbol) kept for undo: its location at 100% scale.
    /// </summary>
    public class CustomizableLogicUndoSnapshot
    {
        private Point m_scale100Location;

        public CustomizableLogicUndoSnapshot()
        {
        }

        /// <summary>
        /// A null symbol leaves the location at its default (0,0).
        /// </summary>
        public CustomizableLogicUndoSnapshot(CustomizableLogicSymbolControl symbol)
        {
            if (symbol != null && symbol.Draggable != null)
            {
                m_scale100Location = symbol.Draggable.Scale100Location;
            }
            else if (symbol != null)
            {
                m_scale100Location = symbol.Location;
            }
        }

        public Point Scale100Location
        {
            get { return m_scale100Location; }
        }

        public CustomizableLogicUndoSnapshot Clone()
        {
            CustomizableLogicUndoSnapshot snapshot = new CustomizableLogicUndoSnapshot();
            snapshot.m_scale100Location = m_scale100Location;
            return snapshot;
        }

        /// <summary>Puts the symbol back at the recorded location.</summary>
        public void RestoreLocation(CustomizableLogicSymbolControl symbol)
        {
            if (symbol == null)
            {
                return;
            }
            if (symbol.Draggable != null)
            {
                symbol.Draggable.Scale100Location = m_scale100Location;
                // After the 100% location is set, the symbol's current display scale is applied
                // again.
                symbol.Draggable.ApplyScale(symbol.DisplayScale);
            }
            else
            {
                // Without Draggable the value was captured from Location, so it is written back
                // unscaled.
                symbol.Location = m_scale100Location;
            }
        }
    }
}
