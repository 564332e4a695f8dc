/*
 * Holds one copied or cut tree node as an XML snapshot, together with where it came from, for a
 * later paste. Set takes the snapshot at copy time with GetLayoutXml, so later edits to the source
 * node do not change what is pasted. It also records the node's lock state and the editor window
 * that owns it. Clear, or Set with a null node, empties it. CopyPasteMode is a separate scope
 * marker that keeps a global flag on while any of its instances is undisposed.
 */
using System;
using System.Text;

namespace ALRIRIO
{
    /// <summary>
    /// Clipboard of the project tree: holds the XML of a copied or cut program or FB node.
    /// </summary>
    public class CustomizableLogicXmlNodeClipboard
    {
        public enum Operations : sbyte
        {
            None,
            Copy,
            Cut,
        }

        public enum SourceTypes : sbyte
        {
            None,
            ProgramNode,
            LocalFbNode,
            MasterFbNode,
        }

        /// <summary>
        /// Marks the time a paste is running (nested uses are counted).
        /// </summary>
        public class CopyPasteMode : IDisposable
        {
            /// <summary>
            /// The count is static and shared by all instances. With two nested scopes it goes 1,
            /// 2, then 1 on the inner Dispose, so the flag stays on until the outer Dispose brings
            /// it to 0.
            /// </summary>
            private static int s_nCount = 0;
            private bool m_bDisposed = false;

            public CopyPasteMode()
            {
                s_nCount++;
                CustomizableLogicGlobal.TreeNodeCopyPaste = true;
            }

            public static bool IsActive
            {
                get { return s_nCount > 0; }
            }

            public void Dispose()
            {
                // This guard makes a second Dispose of the same instance a no-op, so the count
                // drops only once.
                if (!m_bDisposed) {
                    m_bDisposed = true;
                    s_nCount--;
                    // Clamping at 0 keeps IsActive and the flag consistent even if the count went
                    // below zero.
                    if (s_nCount <= 0) {
                        s_nCount = 0;
                        CustomizableLogicGlobal.TreeNodeCopyPaste = false;
                    }
                }
            }
        }

        private Operations m_eOperation = Operations.None;
        private SourceTypes m_eSourceType = SourceTypes.None;
        private StringBuilder m_layoutXml = null;
        private bool m_bLocked = false;
        private CustomizableLogicXmlNode m_sourceNode = null;
        private CustomizableLogicForm m_sourceProject = null;

        public bool IsEmpty
        {
            // The clipboard counts as empty when there is no snapshot or no operation.
            get { return m_layoutXml == null || m_eOperation == Operations.None; }
        }

        public Operations Operation
        {
            get { return m_eOperation; }
        }

        public SourceTypes SourceType
        {
            get { return m_eSourceType; }
        }

        public bool IsLocked
        {
            get { return m_bLocked; }
        }

        public CustomizableLogicXmlNode SourceNode
        {
            get { return m_sourceNode; }
        }

        /// <summary>
        /// The editor window the content was copied from.
        /// </summary>
        public CustomizableLogicForm SourceProject
        {
            get { return m_sourceProject; }
        }

        public StringBuilder LayoutXml
        {
            // A fresh copy is made on every read, so a caller that edits the returned builder
            // cannot change the stored XML.
            get { return m_layoutXml != null ? new StringBuilder(m_layoutXml.ToString()) : null; }
        }

        public void Set(Operations eOperation, SourceTypes eSourceType, CustomizableLogicXmlNode node)
        {
            // A null node empties the clipboard instead of leaving stale content.
            if (node == null) {
                Clear();
                return;
            }
            m_eOperation = eOperation;
            m_eSourceType = eSourceType;
            m_sourceNode = node;
            // The window is null when the node is not in a tree view or its form is not a
            // CustomizableLogicForm.
            m_sourceProject = node.TreeView != null ? node.TreeView.FindForm() as CustomizableLogicForm : null;
            m_bLocked = node.IsAncestorLocked;
            // The snapshot includes the layout and every descendant node.
            m_layoutXml = node.GetLayoutXml();
        }

        public void Clear()
        {
            m_eOperation = Operations.None;
            m_eSourceType = SourceTypes.None;
            m_layoutXml = null;
            m_bLocked = false;
            m_sourceNode = null;
            m_sourceProject = null;
        }
    }
}
