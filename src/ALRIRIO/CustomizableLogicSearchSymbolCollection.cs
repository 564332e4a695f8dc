/*
 * Keeps a flat list of page/symbol pairs, filled through Add and AddRange in the order the caller
 * gives, and runs every search over it. SearchSymbol steps through the list once with wrap-around
 * for find-next, and SearchAllSymbols collects every hit as a result object. Both use IsTarget,
 * which skips symbols that are disposed, pending undo-delete or under a locked ancestor.
 * SearchOutSymbols and the link searches instead scan the in/out symbols by detail type and
 * connection number. Created is only a flag for the caller, and Clear resets it along with the
 * list.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// A snapshot of the project's symbols (pages in priority order, symbols in location order)
    /// that the searches walk through.
    /// </summary>
    public class CustomizableLogicSearchSymbolCollection
    {
        /// <summary>
        /// Pairs a symbol with the page it was added under, so that results and same-page link
        /// checks can refer to that page.
        /// </summary>
        private class Entry
        {
            public CustomizableLogicTabPage TabPage;
            public CustomizableLogicSymbolControl Symbol;
        }

        private readonly List<Entry> m_entries = new List<Entry>();

        /// <summary>
        /// Set by the caller, not by Add; Clear resets it to false.
        /// </summary>
        public bool Created { get; set; }

        public int Count
        {
            get { return m_entries.Count; }
        }

        public void Clear()
        {
            m_entries.Clear();
            this.Created = false;
        }

        public void Add(CustomizableLogicTabPage tabPage, CustomizableLogicSymbolControl symbol)
        {
            // Null symbols are dropped, so every entry has a symbol; duplicates are not checked.
            if (symbol == null)
            {
                return;
            }
            Entry entry = new Entry();
            entry.TabPage = tabPage;
            entry.Symbol = symbol;
            m_entries.Add(entry);
        }

        public void AddRange(CustomizableLogicTabPage tabPage, IEnumerable<CustomizableLogicSymbolControl> symbols)
        {
            if (symbols == null)
            {
                return;
            }
            foreach (CustomizableLogicSymbolControl symbol in symbols)
            {
                Add(tabPage, symbol);
            }
        }

        private static bool IsTarget(Entry entry, ICustomizableLogicSearch search, out string strResult)
        {
            strResult = string.Empty;
            // Disposed, possibly undo-deleted and ancestor-locked symbols never count as hits,
            // whatever the search text.
            if (entry.Symbol == null || entry.Symbol.IsDisposed || entry.Symbol.IsPossibleUndoDeleted || entry.Symbol.IsAncestorLocked)
            {
                return false;
            }
            // Any exception from the symbol's own match test counts as no hit, so one symbol
            // cannot end the whole search.
            try {
                return entry.Symbol.IsSeatchTarget(search, out strResult);
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// The first hit after startSymbol (from the start when it is null or not bFindNext;
        /// wraps around).
        /// </summary>
        public CustomizableLogicSymbolControl SearchSymbol(ICustomizableLogicSearch search, CustomizableLogicSymbolControl startSymbol, bool bFindNext)
        {
            if (search == null || m_entries.Count == 0)
            {
                return null;
            }
            // Example with 5 entries and the start symbol at index 3: find-next begins at 4 and
            // checks 4, 0, 1, 2, 3, so the start symbol itself comes last. Otherwise the search
            // begins at 3 and can return the start symbol. A start symbol not in the list starts
            // the search at 0.
            int nStart = 0;
            if (startSymbol != null) {
                int nIndex = m_entries.FindIndex(e => e.Symbol == startSymbol);
                if (nIndex >= 0) {
                    nStart = bFindNext ? nIndex + 1 : nIndex;
                }
            }
            for (int i = 0; i < m_entries.Count; i++) {
                // The modulo wraps nStart = Count (find-next from the last entry) back to 0.
                Entry entry = m_entries[(nStart + i) % m_entries.Count];
                string strResult;
                if (IsTarget(entry, search, out strResult)) {
                    return entry.Symbol;
                }
            }
            return null;
        }

        public List<CustomizableLogicSearchResult> SearchAllSymbols(ICustomizableLogicSearch search)
        {
            List<CustomizableLogicSearchResult> results = new List<CustomizableLogicSearchResult>();
            if (search == null)
            {
                return results;
            }
            // Hits come in list order, with no start symbol and no wrap-around.
            foreach (Entry entry in m_entries) {
                string strResult;
                if (IsTarget(entry, search, out strResult)) {
                    results.Add(new CustomizableLogicSearchResult(entry.TabPage, entry.Symbol, strResult));
                }
            }
            return results;
        }

        /// <summary>
        /// Every output symbol (Out) of the project.
        /// </summary>
        public List<CustomizableLogicInOutControl> SearchOutSymbols()
        {
            List<CustomizableLogicInOutControl> list = new List<CustomizableLogicInOutControl>();
            foreach (Entry entry in m_entries) {
                CustomizableLogicInOutControl control = entry.Symbol as CustomizableLogicInOutControl;
                if (control == null || control.IsDisposed || control.IsPossibleUndoDeleted) {
                    continue;
                }
                // Contains keeps a control that was added twice from appearing twice in the
                // result.
                if (control.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out && !list.Contains(control)) {
                    list.Add(control);
                }
            }
            return list;
        }

        /// <summary>
        /// The link output that feeds the link input inoutControl: a program link output
        /// anywhere, or an FB link output on the same page, with the same connection number.
        /// </summary>
        public CustomizableLogicSymbolControl SearchLinkFrom(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            if (inoutControl == null)
            {
                return null;
            }
            // A program link input that has a stored LinkOutSymbol returns it directly, without
            // scanning.
            if (inoutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn && inoutControl.LinkOutSymbol != null) {
                return inoutControl.LinkOutSymbol;
            }
            CustomizableLogicInOutControl.SymbolDetailTypes eTarget;
            bool bSamePage;
            // Program links match across all pages and FB links only on the page passed in; any
            // other detail type has no link and gives null.
            switch (inoutControl.SymbolDetailType) {
                case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn:
                    eTarget = CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut; bSamePage = false; break;
                case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn:
                    eTarget = CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut; bSamePage = true; break;
                default:
                    return null;
            }
            return FindLink(tabPage, inoutControl, eTarget, bSamePage);
        }

        /// <summary>
        /// The first link input fed by the link output inoutControl.
        /// </summary>
        public CustomizableLogicSymbolControl SearchLinkTo(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            if (inoutControl == null)
            {
                return null;
            }
            CustomizableLogicInOutControl.SymbolDetailTypes eTarget;
            bool bSamePage;
            // Mirrors SearchLinkFrom with input and output swapped; no stored link is consulted on
            // this side.
            switch (inoutControl.SymbolDetailType) {
                case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
                    eTarget = CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn; bSamePage = false; break;
                case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
                    eTarget = CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn; bSamePage = true; break;
                default:
                    return null;
            }
            return FindLink(tabPage, inoutControl, eTarget, bSamePage);
        }

        private CustomizableLogicSymbolControl FindLink(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl source, CustomizableLogicInOutControl.SymbolDetailTypes eTarget, bool bSamePage)
        {
            foreach (Entry entry in m_entries) {
                CustomizableLogicInOutControl control = entry.Symbol as CustomizableLogicInOutControl;
                if (control == null || control == source || control.IsPossibleUndoDeleted) {
                    continue;
                }
                if (bSamePage && entry.TabPage != tabPage) {
                    continue;
                }
                // The first entry in list order with the wanted link type and the same ConnectNo
                // wins, so when several match, the earlier-added one is returned.
                if (control.SymbolDetailType == eTarget && control.ConnectNo == source.ConnectNo) {
                    return control;
                }
            }
            return null;
        }
    }
}
