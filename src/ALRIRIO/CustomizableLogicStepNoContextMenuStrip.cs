/*
 * Builds a context menu for picking a step number and forwards each item click through its own
 * MenuItemClick event, passing the clicked item so handlers can read its Tag. Initialize has to
 * run before the menu is shown; it may be called again, because it clears the earlier items first.
 * Group headers get no click handler, so only the number items and the optional "-" item raise the
 * event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// The menu choosing a step number: the numbers 0 to the maximum grouped in sub menus of
    /// nGroupRange numbers; each item's Tag is the number (empty for "none").
    /// </summary>
    public class CustomizableLogicStepNoContextMenuStrip : ContextMenuStrip
    {
        public class MenuItemEventArgs : EventArgs
        {
            public MenuItemEventArgs(ToolStripItem menuItem)
            {
                MenuItem = menuItem;
            }

            public ToolStripItem MenuItem { get; private set; }
        }

        public delegate void MenuItemEventHandler(object sender, MenuItemEventArgs e);

        public event MenuItemEventHandler MenuItemClick;

        public CustomizableLogicStepNoContextMenuStrip()
        {
        }

        public CustomizableLogicStepNoContextMenuStrip(IContainer container)
            : base(container)
        {
        }

        /// <summary>Builds the items for step numbers 0 to nMaxNumOfStep - 1.</summary>
        public void Initialize(int nMaxNumOfStep, int nGroupRange, bool bAddEmpty, object assignList)
        {
            this.Items.Clear();
            // A zero or negative group size falls back to 100 numbers per sub menu, which also
            // keeps the loop below from never advancing.
            if (nGroupRange <= 0)
            {
                nGroupRange = 100;
            }
            if (bAddEmpty)
            {
                ToolStripMenuItem empty = new ToolStripMenuItem("-");
                // The "none" item carries an empty string Tag rather than an int, so a handler can
                // tell it from a number by the type of the Tag.
                empty.Tag = string.Empty;
                empty.Click += Item_Click;
                this.Items.Add(empty);
            }
            // Example: nMaxNumOfStep 250 with nGroupRange 100 gives the groups "0 - 99", "100 -
            // 199" and "200 - 249"; Math.Min clips the last group. A maximum of 0 or less adds no
            // groups.
            for (int start = 0; start < nMaxNumOfStep; start += nGroupRange)
            {
                int end = Math.Min(nMaxNumOfStep, start + nGroupRange) - 1;
                ToolStripMenuItem group = new ToolStripMenuItem(string.Format("{0} - {1}", start, end));
                for (int no = start; no <= end; no++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(no.ToString());
                    item.Tag = no;
                    item.Click += Item_Click;
                    group.DropDownItems.Add(item);
                }
                this.Items.Add(group);
            }
        }

        private void Item_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item == null)
            {
                return;
            }
            // With no handler attached, the click is dropped.
            if (MenuItemClick != null)
            {
                MenuItemClick(this, new MenuItemEventArgs(item));
            }
        }
    }
}
