/*
 * Three plain property classes, IOMonitorData, OperationMonitorData and SystemMonitorData, store
 * the settings of monitor entries. They hold no logic and share no state, so each instance keeps
 * only what a caller assigns. Their constructors start string properties as empty strings, so
 * those can be read before any assignment without a null check.
 */
namespace ALRIRIO.FormSource.DriveMonitor
{
    public class IOMonitorData
    {
        public string      FunctionCode { get; set; }
        public int         ReferenceBitPositon { get; set; }
        public string      NomalFunctionCode       { get; set; }
        public int         NormalReferenceBitPosition  { get; set; } 
        public string      DisplayName { get; set; }
        public string      FunctionNo { get; set; }
        public int         ID { get; set; }
        public string      DisplayFunction { get; set; }
        public string      DisplayUnit { get; set; }
        public string      FormatType { get; set; }
        public string      DisplayUnit0 { get; set; }
        public string      DisplayUnit1 { get; set; }
        public string      FunctionCode0 { get; set; }
        public int         ReferenceBitPositon0 { get; set; }
        public string      FormatType0 { get; set; }
        public string      FunctionCode1 { get; set; }
        public int         ReferenceBitPositon1 { get; set; }
        public string      FormatType1 { get; set; }
        
        /// <summary>
        /// Only FunctionCode, DisplayName and FunctionNo are set to empty here. Every other string
        /// property, such as NomalFunctionCode or the 0- and 1-suffixed ones, stays null until
        /// assigned, and each int property starts at 0.
        /// </summary>
        public IOMonitorData()
        {
            FunctionCode = string.Empty;
            ReferenceBitPositon = 0;
            DisplayName = string.Empty;
            FunctionNo = string.Empty;
        }
    }
    public class OperationMonitorData
    {
        public string   ID { get; set; }
        public string   Function { get; set; }
        public string   DisplayName { get; set; }
        /// <summary>
        /// Mode is a byte, so it holds values from 0 to 255.
        /// </summary>
        public byte     Mode { get; set; }
        public string   FormatType { get; set; }
        public string   BitPattern { get; set; }

        /// <summary>
        /// All six properties start defined: the five strings are empty and Mode is 0.
        /// </summary>
        public OperationMonitorData()
        {
            ID = string.Empty;
            Function = string.Empty;
            DisplayName = string.Empty;
            Mode = 0;
            FormatType = string.Empty;
            BitPattern = string.Empty;
        }
    }

    public class SystemMonitorData
    {
        public string Function { get; set; }
        public string DisplayName { get; set; }
        public byte Mode { get; set; }
        public string FormatType { get; set; }
        public string ListType { get; set; }
        public string ListDataMask { get; set; }
        /// <summary>
        /// Like OperationMonitorData, this sets every property, with ListType and ListDataMask
        /// empty and Mode 0.
        /// </summary>
        public SystemMonitorData()
        {
            Function = string.Empty;
            DisplayName = string.Empty;
            Mode = 0;
            FormatType = string.Empty;
            ListType = string.Empty;
            ListDataMask = string.Empty;
        }
    }
    
}
