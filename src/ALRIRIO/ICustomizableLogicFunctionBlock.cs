using CommonParts;
using ALRIRIO.Class;
using System.Windows.Forms;

namespace ALRIRIO {
    /// <summary>
    /// Provide interface for Multi-Function block on Customizable Logic.
    /// </summary>
    public interface ICustomizableLogicFunctionBlock {
        /// <summary>
        /// Get/Set Function block name.
        /// </summary>
        string FunctionBlockName {
            // The name can be both read and replaced by callers.
            get;
            set;
        }
        /// <summary>
        /// Get/Set Input terminals count.
        /// </summary>
        int FunctionBlockInCount {
            // Input and output counts are independent settable values.
            get;
            set;
        }
        /// <summary>
        /// Get/Set Output terminals count.
        /// </summary>
        int FunctionBlockOutCount {
            get;
            set;
        }
        /// <summary>
        /// Get/Set Explanation.
        /// </summary>
        string FunctionBlockExplanation {
            get;
            set;
        }

        /// <summary>
        /// Called before parameter change.
        /// </summary>
        void OnBeforePropertyChanged();
        /// <summary>
        /// Called after parameter changed.
        /// </summary>
        void OnAfterPropertyChanged();
    }
}
