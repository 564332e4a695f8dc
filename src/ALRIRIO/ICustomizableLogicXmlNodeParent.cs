using System.Collections.Generic;
using ALRIRIO.Class;

namespace ALRIRIO {
    /// <summary>
    /// Provide interface, owing xml node.
    /// </summary>
    public interface ICustomizableLogicXmlNodeParent {
	#region Properties
        /// <summary>
        /// Get instance.
        /// </summary>
        CustomizableLogicTreeNode Instance {
            // Returns the tree node that owns the children.
            get;
        }

        /// <summary>
        /// Get xml tag of child.
        /// </summary>
        string ChildXmlTag {
            // The tag used for each child element. CreateChildNode builds the matching node type.
            get;
        }
	#endregion

	#region Functions
        /// <summary>
        /// Create instance of child node.
        /// </summary>
        /// <returns>Instance of child node.</returns>
        CustomizableLogicXmlNode CreateChildNode();

        /// <summary>
        /// Get child node list.
        /// </summary>
        /// <param name="bGetAllChildren">true-All children/false-Children, on visible node.</param>
        /// <returns>Child node list.</returns>
        List<CustomizableLogicXmlNode> GetChildNodeList( bool bGetAllChildren );
	#endregion
    }
}
