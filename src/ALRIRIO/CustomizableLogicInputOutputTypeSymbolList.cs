using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// Terminal symbols found by the logic check whose input or output signal is not set yet.
    /// </summary>
    public class CustomizableLogicInputOutputTypeSymbolList : List<CustomizableLogicInOutControl>
    {
        /// <summary>Adds a symbol once.</summary>
        public void AddSymbol(CustomizableLogicInOutControl symbol)
        {
            if (symbol != null && !Contains(symbol))
            {
                Add(symbol);
            }
        }
    }
}
