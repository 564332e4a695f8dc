using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// The signals of a catalogue by number; an inverse number finds its signal too.
    /// </summary>
    public class CustomizableLogicInOutItemSettingDictionary : Dictionary<string, CustomizableLogicInOutItemSetting>
    {
        private readonly Dictionary<string, CustomizableLogicInOutItemSetting> m_inverse = new Dictionary<string, CustomizableLogicInOutItemSetting>();

        /// <summary>Adds a signal by its number and its inverse number (the first one wins).</summary>
        public void AddItem(CustomizableLogicInOutItemSetting item)
        {
            if (item == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(item.No) && !ContainsKey(item.No))
            {
                this[item.No] = item;
            }
            if (!string.IsNullOrEmpty(item.InverseNo) && !m_inverse.ContainsKey(item.InverseNo))
            {
                m_inverse[item.InverseNo] = item;
            }
        }

        /// <summary>Finds a signal by number; bNormalOpen is false when the number is an inverse one.</summary>
        public bool TryGetValue(string strKey, out CustomizableLogicInOutItemSetting item, out bool bNormalOpen)
        {
            bNormalOpen = true;
            item = null;
            if (string.IsNullOrEmpty(strKey))
            {
                return false;
            }
            if (TryGetValue(strKey, out item))
            {
                return true;
            }
            if (m_inverse.TryGetValue(strKey, out item))
            {
                bNormalOpen = false;
                return true;
            }
            return false;
        }

        /// <summary>Finds a signal by number or inverse number.</summary>
        public CustomizableLogicInOutItemSetting Find(string strKey)
        {
            CustomizableLogicInOutItemSetting item;
            bool bNormalOpen;
            return TryGetValue(strKey, out item, out bNormalOpen) ? item : null;
        }
    }
}
