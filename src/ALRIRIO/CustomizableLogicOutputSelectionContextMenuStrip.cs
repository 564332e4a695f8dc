/*
 * Builds a context menu of output selection numbers from 0 to a given maximum and disables the
 * numbers already in use. When an item is clicked, it raises MenuItemClick with that number.
 * Initialize clears and rebuilds the item list each time it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// The menu choosing the output selection (function) of an output symbol: 0 (automatic) and
    /// 1 to the model's number of output terms; selections used by other outputs are disabled.
    /// </summary>
    public class CustomizableLogicOutputSelectionContextMenuStrip : ContextMenuStrip
    {
        public class MenuItemEventArgs : EventArgs
        {
            public MenuItemEventArgs(int nOutputSelection)
            {
                OutputSelection = nOutputSelection;
            }

            public int OutputSelection { get; private set; }
        }

        public delegate void MenuItemEventHandler(object sender, MenuItemEventArgs e);

        public event MenuItemEventHandler MenuItemClick;

        public CustomizableLogicOutputSelectionContextMenuStrip()
        {
        }

        public CustomizableLogicOutputSelectionContextMenuStrip(IContainer container)
            : base(container)
        {
        }

        /// <summary>Builds the items; the selections in usedList are disabled.</summary>
        public void Initialize(List<int> usedList, int nMaxTerms)
        {
            this.Items.Clear();
            // Item 0 is always present and enabled, even when 0 is in usedList.
            ToolStripMenuItem auto = new ToolStripMenuItem("0");
            auto.Tag = 0;
            auto.Click += Item_Click;
            this.Items.Add(auto);
            // Example: nMaxTerms 3 and usedList {2} give items 0, 1, 2 (disabled) and 3. A null
            // list enables every item, and nMaxTerms of 0 or less leaves only item 0.
            for (int i = 1; i <= nMaxTerms; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, i));
                item.Tag = i;
                item.Enabled = (usedList == null) || !usedList.Contains(i);
                item.Click += Item_Click;
                this.Items.Add(item);
            }
        }

        private void Item_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            // The selection number travels in Tag as a boxed int; an item without one is ignored.
            if (item == null || !(item.Tag is int))
            {
                return;
            }
            if (MenuItemClick != null)
            {
                MenuItemClick(this, new MenuItemEventArgs((int)item.Tag));
            }
        }
    }
}
