/*
 * Collects the function codes to be monitored, one entry per distinct code string, each with a
 * value and a status. Regist adds an entry or overwrites an existing one, GetFuncCodeList exports
 * the codes as fresh entries, and GetFuncCode looks one up.
 */
using System.Collections.Generic;
namespace ALRIRIO
{
    public class CustomizableLogicMonitorFunctionCodeManager
    {
        public PrdParaFuncCode StepSelectFunctionCode
        {
            get { return m_funcCodeStepSelect; }
        }

        public bool IsWriteMonitorStep
        {
            // StepSelectFunctionCode returns this same instance, so a caller that sets its
            // FuncCode turns this true; nothing in this class sets it.
            get { return !string.IsNullOrEmpty(m_funcCodeStepSelect.FuncCode); }
        }

        /// <summary>
        /// A repeated code keeps its existing entry but has its value and status overwritten.
        /// </summary>
        public void Regist(string strFunctionCode, ushort usValue, ushort usStatus)
        {
            if (!m_dictionary.ContainsKey(strFunctionCode))
            {
                m_dictionary[strFunctionCode] = new PrdParaFuncCode(strFunctionCode);
            }
            PrdParaFuncCode funcCode = m_dictionary[strFunctionCode];
            funcCode.Value = usValue;
            funcCode.Status = usStatus;
        }

        public void Regist(string strFunctionCode)
        {
            Regist(strFunctionCode, 0, 0);
        }

        public void Regist(PrdParaFuncCode funcCode)
        {
            Regist(funcCode.FuncCode, funcCode.Value, funcCode.Status);
        }

        /// <summary>
        /// Empties the given list first. The new entries carry only the code, not the stored value
        /// or status, and follow the dictionary's enumeration order.
        /// </summary>
        public void GetFuncCodeList(PrdParaMonFuncList funcCodeList)
        {
            funcCodeList.Clear();
            foreach (string strFunctionCode in m_dictionary.Keys)
            {
                funcCodeList.Add(new PrdParaFuncCode(strFunctionCode));
            }
        }

        /// <summary>
        /// Returns null for a code that was never registered.
        /// </summary>
        public PrdParaFuncCode GetFuncCode(string strFunctionCode)
        {
            PrdParaFuncCode funcCode = null;
            if (m_dictionary.ContainsKey(strFunctionCode))
            {
                funcCode = m_dictionary[strFunctionCode];
            }
            return funcCode;
        }

        private PrdParaFuncCode m_funcCodeStepSelect = new PrdParaFuncCode();

        private Dictionary<string, PrdParaFuncCode> m_dictionary = new Dictionary<string, PrdParaFuncCode>();
    }
}
