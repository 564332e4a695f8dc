/*
 * Carries the tree node that an event concerns; the node is fixed at construction and is read-only
 * afterwards.
 */
using System;

namespace ALRIRIO
{
    public class CustomizableLogicTreeNodeEventArgs : EventArgs
    {
        private CustomizableLogicTreeNode m_node;

        public CustomizableLogicTreeNodeEventArgs(CustomizableLogicTreeNode node)
        {
            m_node = node;
        }

        public CustomizableLogicTreeNode Node
        {
            get { return m_node; }
        }
    }
}
