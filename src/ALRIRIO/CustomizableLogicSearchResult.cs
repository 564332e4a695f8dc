/*
 * Holds one search hit as a fixed set of page, symbol and matched text, built by SearchAllSymbols
 * of the symbol collection and shown through ToString as "program: text".
 */
using System;

namespace ALRIRIO
{
    /// <summary>
    /// One hit of a search: the symbol, its page and the text that matched.
    /// </summary>
    public class CustomizableLogicSearchResult
    {
        private readonly CustomizableLogicTabPage m_tabPage;
        private readonly CustomizableLogicSymbolControl m_symbol;
        private readonly string m_strResultString;

        public CustomizableLogicSearchResult(CustomizableLogicTabPage tabPage, CustomizableLogicSymbolControl symbol, string strResultString)
        {
            m_tabPage = tabPage;
            m_symbol = symbol;
            // A null match text becomes empty, so ResultString and ToString never yield null.
            m_strResultString = strResultString ?? string.Empty;
        }

        public CustomizableLogicTabPage TabPage
        {
            get { return m_tabPage; }
        }

        public CustomizableLogicSymbolControl Symbol
        {
            get { return m_symbol; }
        }

        public string ProgramName
        {
            // The page's Text wins; with no page the symbol's own ProgramName is used, and with
            // neither the name is empty.
            get { return m_tabPage != null ? m_tabPage.Text : (m_symbol != null ? m_symbol.ProgramName : string.Empty); }
        }

        public string ResultString
        {
            get { return m_strResultString; }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", this.ProgramName, m_strResultString);
        }
    }
}
