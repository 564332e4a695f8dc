/*
 * Carries the five U function codes of one step.
 */
using System.Collections.Generic;
namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionCode
    {
        public string U01FunctionCode { get; set; }
        public string U02FunctionCode { get; set; }
        public string U03FunctionCode { get; set; }
        public string U04FunctionCode { get; set; }
        public string U05FunctionCode { get; set; }

        /// <summary>
        /// Joins the five codes with commas in U01 to U05 order. A null code becomes an empty
        /// field, as in a,b,,d,e.
        /// </summary>
        public override string ToString()
        {
            List<string> list = new List<string>();
            list.Add(U01FunctionCode);
            list.Add(U02FunctionCode);
            list.Add(U03FunctionCode);
            list.Add(U04FunctionCode);
            list.Add(U05FunctionCode);
            return string.Join(",", list.ToArray());
        }
    }
}
