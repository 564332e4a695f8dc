using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// A value per display language.
    /// </summary>
    public class CustomizableLogicLanguageDictionary<T> : Dictionary<CustomizableLogicDef.Languages, T>
    {
        /// <summary>The value for the current language, or the first one when that language has none.</summary>
        public T Current
        {
            get
            {
                T value;
                if (TryGetValue(CustomizableLogicIni.Language, out value))
                {
                    return value;
                }
                foreach (T item in Values)
                {
                    return item;
                }
                return default(T);
            }
        }
    }
}
