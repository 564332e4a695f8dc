/*
 * Loads every function code of a WrapFuncCodeCollection into wrappers. It keeps them in two forms:
 * a list in source order for lookup by index, and a dictionary keyed by code for lookup by string.
 * Calling SetFuncCodeCollection again clears both and reloads them, together with the open DSP
 * file name.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO {
    public class CustomizableLogicWrapFuncCodeCollection {
        #region …“à•ÏŒ¾
        private List<CustomizableLogicWrapFuncCode> m_funcCodeList = new List<CustomizableLogicWrapFuncCode>();
        private Dictionary<string, CustomizableLogicWrapFuncCode> m_funcCodeDictionary = new Dictionary<string, CustomizableLogicWrapFuncCode>();
        private string m_strOpenDspFile = string.Empty;
        #endregion

        public CustomizableLogicWrapFuncCodeCollection(WrapFuncCodeCollection funcCodeCollection) {
            this.SetFuncCodeCollection(funcCodeCollection);
        }
        public void Clear() {
            m_funcCodeDictionary.Clear();
            m_funcCodeList.Clear();
        }

        public void SetFuncCodeCollection(WrapFuncCodeCollection funcCodeCollection) {
            // Clearing first makes a reload replace the old contents instead of adding to them.
            this.Clear();

            for (int i = 0; i < funcCodeCollection.getSizeAllFuncCode(); i++) {
                // If wrapping an entry throws, that entry is skipped without notice. The list can
                // then be shorter than the source, and later indexes shift down by one.
                try {
                    CustomizableLogicWrapFuncCode funcCode =
                        new CustomizableLogicWrapFuncCode(funcCodeCollection.getFuncCode(i));

                    m_funcCodeList.Add(funcCode);
                    // With duplicate codes, the list keeps every entry but the dictionary keeps
                    // the last one. For example, if source entries 3 and 7 share code "A",
                    // getFuncCode("A") returns entry 7.
                    m_funcCodeDictionary[funcCode.getCode()] = funcCode;
                } catch { }
            }
            m_strOpenDspFile = funcCodeCollection.getOpenDspFile();
        }

        public int getSizeAllFuncCode() {
            return m_funcCodeList.Count;
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public CustomizableLogicWrapFuncCode getFuncCode(int nIndex) {
            if (nIndex < 0 || nIndex >= m_funcCodeList.Count) {
                return null;
            } else {
                return m_funcCodeList[nIndex];
            }
        }

        /// <summary>
        /// An unknown code returns null, but a null strCode makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public CustomizableLogicWrapFuncCode getFuncCode(string strCode) {
            if (!m_funcCodeDictionary.ContainsKey(strCode)) {
                return null;
            } else {
                return m_funcCodeDictionary[strCode];
            }
        }

        /// <summary>
        /// Each call builds a new array holding the same wrapper objects.
        /// </summary>
        public CustomizableLogicWrapFuncCode[] getFuncCodes() {
            return m_funcCodeList.ToArray();
        }

        public string getOpenDspFile() {
            return m_strOpenDspFile;
        }
    }
}
