/*
 * Numbered format codes: members with an explicit value take that number, and each later member
 * counts up by one from it, so the numbers have gaps and are not in declaration order.
 */
using static ALRIRIO.FormSource.DriveMonitor.Format_Special;

namespace ALRIRIO.FormSource.DriveMonitor
{
    public enum FormatType
    {

        /// <summary>
        /// Set to -1, below the 0-based run that starts at UInt1, so it matches none of the other
        /// codes.
        /// </summary>
        None = -1, // None 

        //Int     
        UInt1 = 0,
        UInt2,
        UFract1,
        UFract2,
        UFract3,
        Int1,
        Fract1,
        Fract2,
        /// <summary>
        /// Counted on from UInt1 = 0, so Fract3 = 8 and Hex = 9.
        /// </summary>
        Fract3,
        Hex,

        //Special
        Special3,
        ActionData,
        UFloat1,
        UFloat2,
        OperationInstruction,
        OutputTerminal,
        /// <summary>
        /// Counted on to 16; the next explicit value jumps to 22.
        /// </summary>
        OperationCondition,

        FrequencyData = 22,

        //Float
        EFloat2 = 24,
        InverterCapacity = 28,
        InverterType,

        Speed = 31,

        RevolvingSpeed = 37,

        AlarmFactor = 40,
        AlarmHistory,

        TerminalInput = 43,
        OperationCondition3,
        /// <summary>
        /// OperationCondition3 = 44 and EFloat3 = 45, counted on from TerminalInput = 43.
        /// </summary>
        EFloat3,

        //Special
        MotorOut = 53,

        //Special2
        OperationInstructionCode = 67,
        FrequencyInstruction,

        Hour10 = 74,

        //Special3
        OperationCondition2 = 76,

        //Float
        EFloat1 = 93,         

        ENTerminal = 100,
        ElectricPower,

        //StructOne 
        DateTimeYYMM = 85,
        DateTimeDDHH = 86,
        DateTimeMMSS = 87,


    }

}
