/*
 * Shows the programs in their current priority order and lets the user move the selected one up or
 * down. On OK it writes priorities 1..n back to the nodes in the list's order. Cancel leaves the
 * nodes untouched because only Apply changes them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Orders the programs: the first in the list runs first.
    /// </summary>
    public class CustomizableLogicProgramPriorityDialog : Form
    {
        private readonly CustomizableLogicProgramMainNode m_tvnProgramMain;
        private ListBox listBox_Programs;
        private Button button_Up;
        private Button button_Down;

        public CustomizableLogicProgramPriorityDialog(CustomizableLogicProgramMainNode tvnProgramMain, CustomizableLogicProgramNode tvnSelected)
        {
            m_tvnProgramMain = tvnProgramMain;
            CustomizableLogicDialogLayout layout = new CustomizableLogicDialogLayout(this, CustomizableLogicResources.ProgramPriority_Title, 220);
            listBox_Programs = layout.AddRow(null, new ListBox(), 160);
            listBox_Programs.IntegralHeight = false;
            FlowLayoutPanel panel = layout.AddRow(null, new FlowLayoutPanel(), 30);
            button_Up = new Button();
            button_Up.Text = CustomizableLogicResources.ProgramPriority_Up;
            button_Down = new Button();
            button_Down.Text = CustomizableLogicResources.ProgramPriority_Down;
            panel.Controls.Add(button_Up);
            panel.Controls.Add(button_Down);
            Button button_OK = CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonOK, DialogResult.OK);
            layout.Finish(button_OK, CustomizableLogicDialogLayout.CreateButton(Properties.Resources.Str_ButtonCancel, DialogResult.Cancel));

            foreach (CustomizableLogicProgramNode node in tvnProgramMain.GetNodeListPriorityOrder())
            {
                listBox_Programs.Items.Add(new Item(node));
            }
            // The program passed in is preselected; if it is not in the list, nothing is selected
            // and the move buttons do nothing.
            for (int i = 0; i < listBox_Programs.Items.Count; i++) {
                if ((listBox_Programs.Items[i] as Item).Node == tvnSelected) {
                    listBox_Programs.SelectedIndex = i;
                }
            }
            button_Up.Click += delegate { Move(-1); };
            button_Down.Click += delegate { Move(1); };
            // The OK button carries DialogResult.OK, so the form closes after this handler has
            // written the new order.
            button_OK.Click += delegate { Apply(); };
        }

        /// <summary>
        /// Wraps a node so the list box shows the program's text while the node itself stays at
        /// hand for Apply.
        /// </summary>
        private class Item
        {
            public readonly CustomizableLogicProgramNode Node;
            public Item(CustomizableLogicProgramNode node) { Node = node; }
            public override string ToString() { return Node.Text; }
        }

        private void Move(int nDelta)
        {
            int nIndex = listBox_Programs.SelectedIndex;
            int nNew = nIndex + nDelta;
            // Moves that would leave the list are ignored: with three items, Up on the first or
            // Down on the last does nothing, while Down on the second moves it to the end and
            // keeps it selected.
            if (nIndex < 0 || nNew < 0 || nNew >= listBox_Programs.Items.Count)
            {
                return;
            }
            object item = listBox_Programs.Items[nIndex];
            listBox_Programs.Items.RemoveAt(nIndex);
            listBox_Programs.Items.Insert(nNew, item);
            listBox_Programs.SelectedIndex = nNew;
        }

        private void Apply()
        {
            List<CustomizableLogicProgramNode> list = new List<CustomizableLogicProgramNode>();
            foreach (Item item in listBox_Programs.Items)
            {
                list.Add(item.Node);
            }
            // Example: the list order B, A, C gives B priority 1, A 2 and C 3.
            m_tvnProgramMain.SetPriorityOrder(list);
        }
    }
}
