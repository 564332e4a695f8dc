using ALRIRIO.Class;

namespace ALRIRIO {
    /// <summary>
    /// Provide interface by Inverter.
    /// </summary>
    public interface ICustomizableLogicWriteToInverterTarget {

        /// <summary>
        /// Judge whether is Inverter-Write target or not.
        /// </summary>
        bool IsWriteTarget {
            // Read-only. It tells whether CollectWriteFunctionCode applies to this instance. A
            // false return from that method means the write cannot continue.
            get;
        }

        /// <summary>
        /// Collect UI parameters, as function code instruction.
        /// </summary>
        /// <param name="writeFuncCodeList">Collected function code instructions.</param>
        /// <returns>true-Succeeded/false-Error exists. (some UI parameters contained error, cannot continue.)</returns>
        bool CollectWriteFunctionCode( CustomizableLogicInverterFunctionCodeList writeFuncCodeList );

        /// <summary>
        /// Set compare result.
        /// </summary>
        /// <param name="bDifference">true-Differences exist/false-Same</param>
        void SetCompareResult( bool bDifference );
    }
}
