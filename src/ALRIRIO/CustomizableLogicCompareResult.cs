/*
 * Holds one comparison, keyed by function code, where each item pairs the project's value (source)
 * with the drive's or file's value (destination). The expected order is: SetCompareFunctionCode
 * chooses the codes and their initial source values; SetSourceInfo overwrites those with the
 * values that symbols write; CompareStart stamps the time; destination values then arrive through
 * SetDestinationValue, either from the read list of CreateReadFunctionCodeList or from the file
 * reader; finally CompareEnd marks the result as done. Differences are never stored. They are
 * worked out from the items on each request and are listed, logged and saved in ordinal code
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ALRIRIO
{
    /// <summary>
    /// Result of comparing the project's function codes with a drive, keypad or file, keyed by
    /// function code.
    /// </summary>
    public class CustomizableLogicCompareResult : Dictionary<string, CustomizableLogicCompareResultItem>
    {
        /// <summary>
        /// Target only changes how DisplayDestinationName shows the destination.
        /// </summary>
        private CustomizableLogicDef.CompareTargets m_eTarget = CustomizableLogicDef.CompareTargets.Inverter;
        private string m_strSourceName = string.Empty;
        private string m_strDestinationName = string.Empty;
        private CustomizableLogicKisyuInfo m_sourceKisyu = null;
        private CustomizableLogicKisyuInfo m_destinationKisyu = null;
        /// <summary>
        /// DateTime.MinValue means no comparison has started, and DisplayStartDateTime then returns
        /// an empty string.
        /// </summary>
        private DateTime m_startDateTime = DateTime.MinValue;
        private bool m_bCompared = false;

        public CustomizableLogicDef.CompareTargets Target
        {
            get { return m_eTarget; }
            set { m_eTarget = value; }
        }

        public string SourceName
        {
            get { return m_strSourceName; }
            set { m_strSourceName = value ?? string.Empty; }
        }

        public string DestinationName
        {
            get { return m_strDestinationName; }
            set { m_strDestinationName = value ?? string.Empty; }
        }

        public CustomizableLogicKisyuInfo SourceKisyu
        {
            get { return m_sourceKisyu; }
            set { m_sourceKisyu = value; }
        }

        public CustomizableLogicKisyuInfo DestinationKisyu
        {
            get { return m_destinationKisyu; }
            set { m_destinationKisyu = value; }
        }

        public DateTime StartDateTime
        {
            get { return m_startDateTime; }
        }

        /// <summary>True once a comparison has ended (the result can be shown again).</summary>
        public bool IsCompared
        {
            get { return m_bCompared; }
        }

        public string DisplayStartDateTime
        {
            get { return m_startDateTime == DateTime.MinValue ? string.Empty : m_startDateTime.ToString("yyyy/MM/dd HH:mm:ss"); }
        }

        public string DisplaySourceName
        {
            get { return m_sourceKisyu != null ? string.Format("{0} ({1})", m_strSourceName, m_sourceKisyu.GetDisplayKisyuName()) : m_strSourceName; }
        }

        public string DisplayDestinationName
        {
            get
            {
                // For a file target only the file name is shown, so the displayed name, the log
                // and the saved CSV carry no directory. DestinationName itself keeps the full
                // path.
                string strName = m_eTarget == CustomizableLogicDef.CompareTargets.File ? Path.GetFileName(m_strDestinationName) : m_strDestinationName;
                return m_destinationKisyu != null ? string.Format("{0} ({1})", strName, m_destinationKisyu.GetDisplayKisyuName()) : strName;
            }
        }

        /// <summary>
        /// Scans every item on each call, so IsDifference and DisplayResult each cost a full pass.
        /// </summary>
        public int DifferenceCount
        {
            get
            {
                int n = 0;
                foreach (CustomizableLogicCompareResultItem item in this.Values)
                {
                    if (item.IsDifference)
                    {
                        n++;
                    }
                }
                return n;
            }
        }

        public bool IsDifference
        {
            get { return DifferenceCount > 0; }
        }

        public string DisplayResult
        {
            get
            {
                int n = DifferenceCount;
                return n == 0 ? CustomizableLogicResources.Compare_Result_NoDifference : string.Format(CustomizableLogicResources.Compare_Result_Difference_Format, n);
            }
        }

        /// <summary>
        /// `new` hides Dictionary.Clear, so a call made through a Dictionary reference clears only
        /// the items. Target is not reset by either version.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            m_strSourceName = string.Empty;
            m_strDestinationName = string.Empty;
            m_sourceKisyu = null;
            m_destinationKisyu = null;
            m_startDateTime = DateTime.MinValue;
            m_bCompared = false;
        }

        public void CompareStart(ICustomizableLogicLogger logger)
        {
            m_startDateTime = DateTime.Now;
            // Clears IsCompared so that the selection dialog cannot offer the previous result
            // while a run is in progress.
            m_bCompared = false;
            if (logger != null)
            {
                logger.LogWriter(string.Format(CustomizableLogicResources.Compare_Started_Format, m_strSourceName, DisplayDestinationName), CustomizableLogicLog.LogTypes.Information);
            }
        }

        public void CompareEnd(ICustomizableLogicLogger logger)
        {
            // The result is marked done even when there is no logger. Each difference is logged as
            // a warning of the form "code: source / destination", followed by the summary line.
            m_bCompared = true;
            if (logger == null)
            {
                return;
            }
            foreach (CustomizableLogicCompareResultItem item in GetDifferenceList()) {
                logger.LogWriter(string.Format("{0}: {1} / {2}", item.FunctionCode, item.SourceDisplayValue, item.DestinationDisplayValue), CustomizableLogicLog.LogTypes.Warning);
            }
            logger.LogWriter(string.Format(CustomizableLogicResources.Compare_Ended_Format, DisplayResult), CustomizableLogicLog.LogTypes.Information);
        }

        /// <summary>
        /// Takes the codes to compare: every code of the collection whose code starts with one of
        /// the keys of initialDictionary (all codes when it is empty). A numeric value in the
        /// dictionary is the value the project is taken to have when no symbol writes the code;
        /// otherwise the code's factory value is used.
        /// </summary>
        public void SetCompareFunctionCode(CustomizableLogicWrapFuncCodeCollection funcCodeCollection, IDictionary initialDictionary)
        {
            // Calls base.Clear, so the names, models and start time survive a change of codes.
            base.Clear();
            if (funcCodeCollection == null)
            {
                return;
            }
            foreach (CustomizableLogicWrapFuncCode funcCode in funcCodeCollection.getFuncCodes()) {
                if (funcCode == null) {
                    continue;
                }
                string strCode = funcCode.getCode();
                // A code that appears twice in the collection keeps only its first entry.
                if (string.IsNullOrEmpty(strCode) || this.ContainsKey(strCode)) {
                    continue;
                }
                object initial = null;
                // A null or empty dictionary selects every code. Otherwise the first key in
                // enumeration order that prefixes the code wins. For example, with {"E": 5, "F0":
                // null}, E01 starts at 5, F01 starts at its factory value and H01 is left out.
                bool bTarget = initialDictionary == null || initialDictionary.Count == 0;
                if (initialDictionary != null) {
                    foreach (DictionaryEntry entry in initialDictionary) {
                        string strKey = Convert.ToString(entry.Key);
                        if (!string.IsNullOrEmpty(strKey) && strCode.StartsWith(strKey, StringComparison.Ordinal)) {
                            bTarget = true;
                            initial = entry.Value;
                            break;
                        }
                    }
                }
                if (!bTarget) {
                    continue;
                }
                this.Add(strCode, new CustomizableLogicCompareResultItem(strCode, funcCode, ToInitialValue(initial, funcCode)));
            }
        }

        /// <summary>
        /// A non-boolean value is converted to a ushort. Booleans are excluded, since
        /// Convert.ToUInt16(true) would give 1. An unusable value such as 70000, -1 or "abc"
        /// throws, and the code falls back to the factory value through the data format. If that
        /// also fails, the result is null, which is shown as "-".
        /// </summary>
        private static ushort? ToInitialValue(object initial, CustomizableLogicWrapFuncCode funcCode)
        {
            if (initial != null && !(initial is bool)) {
                try {
                    return Convert.ToUInt16(initial);
                } catch (Exception) {
                }
            }
            try {
                return PrdAdaptor.ToUInt16(funcCode.getDefaltValue(), funcCode.getDataFormat());
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// The project writes funcCode (value) through symbol.
        /// </summary>
        public void SetSourceInfo(PrdParaFuncCode funcCode, CustomizableLogicSymbolControl symbol)
        {
            // A code that SetCompareFunctionCode did not choose is added here without a wrapped
            // code, so its name is empty and its value is shown as a plain number. A repeated call
            // for the same code keeps the last value, and each symbol is recorded once.
            if (funcCode == null || string.IsNullOrEmpty(funcCode.FuncCode))
            {
                return;
            }
            CustomizableLogicCompareResultItem item;
            if (!this.TryGetValue(funcCode.FuncCode, out item)) {
                item = new CustomizableLogicCompareResultItem(funcCode.FuncCode, null, null);
                this.Add(funcCode.FuncCode, item);
            }
            item.SourceValue = funcCode.Value;
            if (symbol != null && !item.Symbols.Contains(symbol))
            {
                item.Symbols.Add(symbol);
            }
        }

        /// <summary>
        /// Only codes already held are taken. A password-locked code is marked locked whatever its
        /// Result. A nonzero Result on an unlocked code stores nothing, so that item stays
        /// uncompared.
        /// </summary>
        public void SetDestinationValue(PrdParaFuncCode funcCode)
        {
            if (funcCode == null)
            {
                return;
            }
            CustomizableLogicCompareResultItem item;
            if (!this.TryGetValue(funcCode.FuncCode, out item))
            {
                return;
            }
            if (CustomizableLogicOnline.IsPwLockCode(funcCode)) {
                item.SetDestinationLocked(true);
            } else if (funcCode.Result == 0) {
                item.DestinationValue = funcCode.Value;
            }
        }

        /// <summary>
        /// A null or unknown code is ignored.
        /// </summary>
        public void SetDestinationValue(string strFunctionCode, ushort usValue)
        {
            CustomizableLogicCompareResultItem item;
            if (strFunctionCode != null && this.TryGetValue(strFunctionCode, out item))
            {
                item.DestinationValue = usValue;
            }
        }

        /// <summary>
        /// Codes without a destination value take the source value (the destination is taken
        /// to hold the initial value as well).
        /// </summary>
        public void CompleteDestinationWithInitial()
        {
            // An item without a destination value gets its source value and so shows no
            // difference. For example, a code missing from the file with source 5 gets destination
            // 5. Locked items already count as compared and are left as they are. An item whose
            // source is null stays uncompared.
            foreach (CustomizableLogicCompareResultItem item in this.Values) {
                if (!item.IsCompared) {
                    item.DestinationValue = item.SourceValue;
                }
            }
        }

        /// <summary>
        /// One read request is made per held code, in the order given by the list's own Sort.
        /// </summary>
        public PrdParaMonFuncList CreateReadFunctionCodeList()
        {
            PrdParaMonFuncList list = new PrdParaMonFuncList();
            foreach (string strCode in this.Keys)
            {
                list.Add(new PrdParaFuncCode(strCode));
            }
            list.Sort();
            return list;
        }

        public List<CustomizableLogicCompareResultItem> GetDifferenceList()
        {
            List<CustomizableLogicCompareResultItem> list = new List<CustomizableLogicCompareResultItem>();
            foreach (CustomizableLogicCompareResultItem item in this.Values)
            {
                if (item.IsDifference)
                {
                    list.Add(item);
                }
            }
            // The ordinal comparison puts "F10" before "F2".
            list.Sort((a, b) => string.CompareOrdinal(a.FunctionCode, b.FunctionCode));
            return list;
        }

        /// <summary>
        /// True when a code written by the symbol differs.
        /// </summary>
        public bool IsDifferenceSymbol(CustomizableLogicSymbolControl symbol)
        {
            // Scans every item, and returns true on the first differing item that lists this
            // symbol.
            if (symbol == null)
            {
                return false;
            }
            foreach (CustomizableLogicCompareResultItem item in this.Values) {
                if (item.IsDifference && item.Symbols.Contains(symbol)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the result as CSV (UTF-8 with BOM).
        /// </summary>
        public bool Save(string strFilePath)
        {
            // Overwrites the file, then writes the header lines and only the differing items. Any
            // I/O exception, such as a locked file, returns false.
            try {
                using (StreamWriter writer = new StreamWriter(strFilePath, false, new UTF8Encoding(true))) {
                    writer.WriteLine("[CustomizableLogicCompareResult]");
                    writer.WriteLine("DateTime," + Csv(DisplayStartDateTime));
                    writer.WriteLine("Source," + Csv(DisplaySourceName));
                    writer.WriteLine("Destination," + Csv(DisplayDestinationName));
                    writer.WriteLine("Result," + Csv(DisplayResult));
                    writer.WriteLine("FunctionCode,Name,Source,Destination");
                    foreach (CustomizableLogicCompareResultItem item in GetDifferenceList()) {
                        writer.WriteLine(string.Join(",", new string[] { Csv(item.FunctionCode), Csv(item.FunctionName), Csv(item.SourceDisplayValue), Csv(item.DestinationDisplayValue) }));
                    }
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Quotes a field only when it contains a comma, quote or line break, and doubles any inner
        /// quotes. For example, a"b,c becomes "a""b,c". A null field becomes empty.
        /// </summary>
        private static string Csv(string s)
        {
            if (s == null)
            {
                return string.Empty;
            }
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + s.Replace("\"", "\"\"") + "\"";
            }
            return s;
        }
    }
}
