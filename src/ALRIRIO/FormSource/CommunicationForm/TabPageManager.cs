/*
 * Shows and hides TabControl pages by the position they had when this object was built. The
 * constructor records every page as visible. Hiding removes a page from the control, and showing
 * puts it back among the visible pages in its original order. Page indexes stay the same whatever
 * is hidden, and the insert position is right only while pages enter and leave the control through
 * this class.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO.FormSource.CommunicationForm
{
    /// <summary>
    /// TabControl のページを番号で表示・非表示にする。非表示のページは TabControl から外し、
    /// 表示するときは元の並び順の位置に戻す。番号は最初に持っていたページの並び順。
    /// </summary>
    public class TabPageManager
    {
        private readonly TabControl m_tabControl;
        private readonly List<TabPage> m_pages = new List<TabPage>();
        private readonly List<bool> m_visible = new List<bool>();

        public TabPageManager(TabControl tabControl)
        {
            m_tabControl = tabControl;
            foreach (TabPage page in tabControl.TabPages)
            {
                m_pages.Add(page);
                m_visible.Add(true);
            }
        }

        /// <summary>管理しているページ数（非表示を含む）</summary>
        public int TabCount
        {
            get { return m_pages.Count; }
        }

        public void ChangeTabPageVisible(int index, bool visible)
        {
            // Out-of-range indexes and requests that match the current state return early, so a
            // shown page is never inserted twice and a hidden one is never removed twice.
            if (index < 0 || index >= m_pages.Count || m_visible[index] == visible)
            {
                return;
            }
            TabPage page = m_pages[index];
            if (visible)
            {
                // 前にある表示中ページの数が挿入位置
                int insertAt = 0;
                // Example: pages A, B, C with B hidden. Showing C counts only A, so C is inserted
                // at position 1, right after A.
                for (int i = 0; i < index; i++)
                {
                    if (m_visible[i])
                    {
                        insertAt++;
                    }
                }
                m_tabControl.TabPages.Insert(insertAt, page);
                m_tabControl.SelectedTab = page;
            }
            else
            {
                m_tabControl.TabPages.Remove(page);
            }
            m_visible[index] = visible;
        }

        public string GetTabPageTitle(int index)
        {
            if (index < 0 || index >= m_pages.Count)
            {
                return string.Empty;
            }
            return m_pages[index].Text;
        }
    }
}
