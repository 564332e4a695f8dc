/*
 * Holds a fixed array of MAX_ANALOG_ITEM analog item descriptions for one model, with a separate
 * count in nNumofItem.
 */
namespace MileLia.XLoader.DM_x
{
    public class ANALOGUEINF
    {
        /// <summary>
        /// Static rather than const, so changing it affects only arrays created afterwards.
        /// </summary>
        public static int MAX_ANALOG_ITEM = 100;
        public int nNumofItem;					// 物理量数
        public ANALOGITEM[] astAnalogItem;			// 物理量情報構造体

        public ANALOGUEINF()
        {
            int cnt;
            this.astAnalogItem = new ANALOGITEM[MAX_ANALOG_ITEM];
            for (cnt = 0; cnt < MAX_ANALOG_ITEM; cnt++)
                this.astAnalogItem[cnt] = new ANALOGITEM();

        }


        /// <summary>
        /// Copies into an existing slot. index must be 0 to MAX_ANALOG_ITEM-1, or
        /// IndexOutOfRangeException is thrown. A null inOrg is ignored, and nNumofItem is not
        /// updated.
        /// </summary>
        public void Copy(int index, ANALOGITEM inOrg)
        {
            if (astAnalogItem != null && inOrg != null)
                astAnalogItem[index].Copy(inOrg);

        }
    }


}
