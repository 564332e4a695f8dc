/*
 * Pairs a parameter function code, built from the Code and Value of a symbol write function code,
 * with the logic symbol control it came from, and gathers these pairs in a list. The list can turn
 * its entries into a PrdParaMonFuncList, filter them down to those whose symbol has a locked
 * ancestor, or reduce them to their function code strings.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicInverterFunctionCode : PrdParaFuncCode
    {
        #region …“à•Ï”
        private CustomizableLogicSymbolControl m_symbol;
        #endregion

        /// <summary>
        /// Only the Code and Value of writeFuncCode go to the base constructor; the write function
        /// code object itself is not stored.
        /// </summary>
        public CustomizableLogicInverterFunctionCode(CustomizableLogicSymbolWriteFunctionCode writeFuncCode, CustomizableLogicSymbolControl symbol)
            : base(writeFuncCode.Code, writeFuncCode.Value)
        {
            m_symbol = symbol;
        }

        public CustomizableLogicSymbolControl Symbol
        {
            get
            {
                return m_symbol;
            }
            set
            {
                m_symbol = value;
            }
        }
    }
    public class CustomizableLogicInverterFunctionCodeList:List<CustomizableLogicInverterFunctionCode> {
        /// <summary>
        /// This overload wraps the pair in a new entry before adding it.
        /// </summary>
        public void Add(CustomizableLogicSymbolWriteFunctionCode writeFuncCode, CustomizableLogicSymbolControl symbol)
        {
            this.Add(new CustomizableLogicInverterFunctionCode(writeFuncCode,symbol));
        }
        public PrdParaMonFuncList GetFuncCodeList()
        {
            PrdParaMonFuncList funcAllList = new PrdParaMonFuncList();
            foreach (CustomizableLogicInverterFunctionCode funcInverter in this)
            {
                // Entries are added by reference, so the returned list holds the same objects as
                // this one.
                funcAllList.Add(funcInverter);
            }

            return funcAllList;
        }

        public CustomizableLogicInverterFunctionCodeList GetLockedFuncCodeList()
        {
            CustomizableLogicInverterFunctionCodeList resultFuncList = new CustomizableLogicInverterFunctionCodeList();

            foreach (CustomizableLogicInverterFunctionCode funcInverter in this)
            {
                // Entries with a null Symbol are always left out.
                if (funcInverter.Symbol != null && funcInverter.Symbol.IsAncestorLocked)
                    resultFuncList.Add(funcInverter);
            }

            return resultFuncList;
        }

        public List<string> ToStringList() {
            List<string> resultFuncList = new List<string>();

            foreach (CustomizableLogicInverterFunctionCode funcInverter in this) {
                    resultFuncList.Add(funcInverter.FuncCode);
            }
            return resultFuncList;
        }
    }
}
