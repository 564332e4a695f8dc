using System;
using System.Collections.Generic;
using System.Globalization;

namespace ALRIRIO
{
    /// <summary>
    /// A function code a logic symbol may take as its parameter: Parameter1 is the code group
    /// (the high address byte) and Parameter2 the number within the group.
    /// </summary>
    public class CustomizableLogicFunctionCodePropertyInfo
    {
        public CustomizableLogicFunctionCodePropertyInfo(string strCode, string strName, ushort usDataFormat, double dUpperLimit, double dLowerLimit)
        {
            Code = strCode ?? string.Empty;
            Name = strName ?? string.Empty;
            DataFormat = usDataFormat.ToString(CultureInfo.InvariantCulture);
            UpperLimit = dUpperLimit;
            LowerLimit = dLowerLimit;
            byte h = 0;
            Group = PrdParaFuncCode.GetAddressH(Code, ref h) ? h : -1;
            int n;
            string strDigits = (Code.Length >= 2) ? Code.Substring(Code.Length - 2) : Code;
            Number = int.TryParse(strDigits, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : -1;
        }

        public string Code { get; private set; }
        public string Name { get; private set; }
        public string DataFormat { get; private set; }
        public double UpperLimit { get; private set; }
        public double LowerLimit { get; private set; }

        /// <summary>Code group (high address byte), -1 when unknown.</summary>
        public int Group { get; private set; }

        /// <summary>Number within the group, -1 when unknown.</summary>
        public int Number { get; private set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? Code : string.Format("{0} {1}", Code, Name);
        }
    }

    /// <summary>
    /// The function codes a logic symbol may use as its parameter.
    /// </summary>
    public class CustomizableLogicFunctionCodePropertyList : List<CustomizableLogicFunctionCodePropertyInfo>
    {
        /// <summary>Fills the list with every code of the drive's function codes.</summary>
        public void CreateListFromFuncCodeCollection(CustomizableLogicWrapFuncCodeCollection funcCodeCollection)
        {
            Clear();
            if (funcCodeCollection == null)
            {
                return;
            }
            for (int i = 0; i < funcCodeCollection.getSizeAllFuncCode(); i++)
            {
                CustomizableLogicWrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);
                if (funcCode == null)
                {
                    continue;
                }
                Add(new CustomizableLogicFunctionCodePropertyInfo(funcCode.getCode(), funcCode.getName(), funcCode.getDataFormat(), funcCode.getMaxValue(), funcCode.getMinValue()));
            }
        }

        /// <summary>Keeps only the codes named in the list.</summary>
        public void RemoveFunctionCodeWithoutList(IEnumerable<string> functionCodeList)
        {
            HashSet<string> keep = new HashSet<string>(functionCodeList ?? new string[0]);
            RemoveAll(info => !keep.Contains(info.Code));
        }

        public CustomizableLogicFunctionCodePropertyInfo GetFunctionCode(string strCode)
        {
            return Find(info => info.Code == strCode);
        }

        public CustomizableLogicFunctionCodePropertyInfo GetFunctionCode(double dParameter1, double dParameter2)
        {
            int nGroup = (int)Math.Round(dParameter1);
            int nNumber = (int)Math.Round(dParameter2);
            return Find(info => info.Group == nGroup && info.Number == nNumber);
        }

        /// <summary>The code named by the two parameters, or empty.</summary>
        public string GetFunctionCodeCode(double dParameter1, double dParameter2)
        {
            CustomizableLogicFunctionCodePropertyInfo info = GetFunctionCode(dParameter1, dParameter2);
            return (info != null) ? info.Code : string.Empty;
        }

        /// <summary>True when the two parameters name a code of the list.</summary>
        public bool IsEnabled(double dParameter1, double dParameter2)
        {
            return GetFunctionCode(dParameter1, dParameter2) != null;
        }

        /// <summary>Sets the parameters to the first code of the list.</summary>
        public void SetDefaultParameter(ref double dParameter1, ref double dParameter2)
        {
            foreach (CustomizableLogicFunctionCodePropertyInfo info in this)
            {
                if (info.Group >= 0 && info.Number >= 0)
                {
                    dParameter1 = info.Group;
                    dParameter2 = info.Number;
                    return;
                }
            }
        }
    }
}
