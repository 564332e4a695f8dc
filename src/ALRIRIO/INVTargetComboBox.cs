/*
 * A drop-down of the inverters that are checked in the connection table. It is read through
 * API.Loader_Com_ConectSetGet and kept in m_inverters, parallel to Items, so each SelectedIndex
 * maps to a CONNECTINF and its station number (nID). Changes made by code raise a depth counter,
 * which handlers see through IsSelectedItemChangedByProgram. updateSelectedIndex records the
 * confirmed position and station. IsSelectedIndexChanged compares against that record, and
 * undoSelectedIndex returns to it, preferring the station so a rebuilt list lands on the same
 * inverter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 対象インバータの選択コンボボックス。接続テーブルでチェックされている行を並べる。
    /// 確定済みの選択（updateSelectedIndex）を覚えていて、変更の確認後に戻す（undoSelectedIndex）ことができる。
    /// </summary>
    public class INVTargetComboBox : ComboBox
    {
        /// <summary>
        /// At most 32 table rows are read, whatever the length of stData.
        /// </summary>
        private const int CONNECT_MAX = 32;
        private List<CONNECTINF> m_inverters = new List<CONNECTINF>();
        private int m_confirmedIndex = -1;
        private short m_confirmedKyoku = -1;
        /// <summary>
        /// This is a counter rather than a flag, so handlers keep seeing a program change until the
        /// outermost change ends.
        /// </summary>
        private int m_programChangeDepth = 0;

        /// <summary>選択がプログラムからの変更中か</summary>
        public bool IsSelectedItemChangedByProgram
        {
            get { return m_programChangeDepth > 0; }
        }

        /// <summary>確定済みの選択から変わったか</summary>
        public bool IsSelectedIndexChanged
        {
            get
            {
                // Both values are compared because, after setInverterItems, the same index can
                // name another inverter.
                return (SelectedIndex != m_confirmedIndex) || (getSelectedKyoku() != m_confirmedKyoku);
            }
        }

        public INVTargetComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void SetIndexByProgram(int index)
        {
            m_programChangeDepth++;
            try
            {
                SelectedIndex = index;
            }
            finally
            {
                m_programChangeDepth--;
            }
        }

        /// <summary>
        /// 接続テーブルからチェックされているインバータを読み、一覧を作り直す。
        /// </summary>
        public void setInverterItems()
        {
            List<CONNECTINF> list = new List<CONNECTINF>();
            try
            {
                FormSource.ConnectionForm.stConnectedSetData_View table = new FormSource.ConnectionForm.stConnectedSetData_View();
                // A non-zero return or a null stData leaves the list empty, which clears the combo
                // box below.
                if (API.Loader_Com_ConectSetGet(ref table) == 0 && table.stData != null)
                {
                    for (int i = 0; i < table.stData.Length && i < CONNECT_MAX; i++)
                    {
                        FormSource.ConnectionForm.stConnectedSet_View line = table.stData[i];
                        if (line.bCheck == 0)
                        {
                            continue;
                        }
                        CONNECTINF inf = new CONNECTINF();
                        // index keeps the 1-based table row, while the combo position counts only
                        // checked rows. For example, checked rows 2 and 5 become items 0 and 1,
                        // with index 3 and 6.
                        inf.index = i + 1;
                        inf.bCheck = line.bCheck;
                        inf.nID = line.nID;
                        inf.nState = line.nState;
                        inf.szName = line.szName ?? string.Empty;
                        inf.byKisyuCode = line.byKisyuCode;
                        inf.byGenerationCode = line.byGenerationCode;
                        list.Add(inf);
                    }
                }
            }
            catch
            {
                // Any failure during the read drops the rows collected so far, leaving an empty
                // list.
                list.Clear();
            }

            // This is read before m_inverters is replaced, because getSelectedKyoku indexes the
            // old list.
            short oldKyoku = getSelectedKyoku();
            m_programChangeDepth++;
            try
            {
                m_inverters = list;
                Items.Clear();
                for (int i = 0; i < m_inverters.Count; i++)
                {
                    // API.GetConnectionInverterList と同じ表示（INV番号[局番] 名称）
                    Items.Add(string.Format("No.{0:D2}[{1}] {2}", i + 1, m_inverters[i].nID.ToString().PadLeft(3), m_inverters[i].szName));
                }
                if (Items.Count > 0)
                {
                    int index = IndexOfKyoku(oldKyoku);
                    // The previous station stays selected if it is still checked; otherwise the
                    // first item is chosen. With no items, nothing is selected after Items.Clear.
                    SelectedIndex = index >= 0 ? index : 0;
                }
            }
            finally
            {
                m_programChangeDepth--;
            }
        }

        private int IndexOfKyoku(short kyoku)
        {
            for (int i = 0; i < m_inverters.Count; i++)
            {
                if (m_inverters[i].nID == kyoku)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>選択中インバータの局番。未選択なら -1。</summary>
        public short getSelectedKyoku()
        {
            // -1 is also the starting value of m_confirmedKyoku, so an empty, unconfirmed list
            // compares as unchanged.
            if (SelectedIndex < 0 || SelectedIndex >= m_inverters.Count)
            {
                return -1;
            }
            return (short)m_inverters[SelectedIndex].nID;
        }

        /// <summary>選択中インバータの接続情報。未選択なら例外。</summary>
        public CONNECTINF getSelectedConnectInf()
        {
            if (SelectedIndex < 0 || SelectedIndex >= m_inverters.Count)
            {
                throw new InvalidOperationException("No inverter is selected.");
            }
            return m_inverters[SelectedIndex];
        }

        /// <summary>局番の行を選ぶ。無ければ先頭。</summary>
        public void selectIndexFromKyoku(short kyoku)
        {
            int index = IndexOfKyoku(kyoku);
            // An unknown station selects the first item. With an empty list, index stays -1, which
            // clears the selection.
            if (index < 0 && Items.Count > 0)
            {
                index = 0;
            }
            SetIndexByProgram(index);
        }

        /// <summary>現在の選択を確定済みとして覚える</summary>
        public void updateSelectedIndex()
        {
            m_confirmedIndex = SelectedIndex;
            m_confirmedKyoku = getSelectedKyoku();
        }

        /// <summary>確定済みの選択に戻す</summary>
        public void undoSelectedIndex()
        {
            int index = IndexOfKyoku(m_confirmedKyoku);
            if (index < 0)
            {
                // The confirmed position is used only when its station is gone and the position
                // still exists. For example, confirmed index 3 with two items gives -1, so nothing
                // is selected.
                index = (m_confirmedIndex < Items.Count) ? m_confirmedIndex : -1;
            }
            SetIndexByProgram(index);
        }
    }
}
