using Interface;
using ALRIRIO.Class;

namespace ALRIRIO {
    /// <summary>
    /// Provide interface by undo operation, on Customizable Logic.
    /// </summary>
    public interface ICustomizableLogicUndoTarget : ISelectable {
	#region Properties
        /// <summary>
        /// Judge whether can undo 'Deleted' operation instance or not.
        /// </summary>
        bool IsPossibleUndoDeleted {
            // Read-only. When false, a deleted instance cannot be restored by undo. CreateSnapshot
            // must run before an operation so that the Undo and Redo methods have a snapshot to
            // restore from.
            get;
        }
	#endregion

	#region Create/Copy/Undo operation functions.
	/// <summary>
	/// Create snapshot, in order to undo.
	/// </summary>
	void CreateSnapshot();

	/// <summary>
	/// Copy snapshot, in order to undo.
	/// </summary>
	/// <returns>Instance of snapshot.</returns>
	CustomizableLogicUndoSnapshot CopySnapshot();
	#endregion

	#region Undo operation (by each operation)
        // Restore, after deleted.
        /// <summary>
        /// Delete 'Possible undoed' instance.
        /// </summary>
        /// <param name="undoSnapshot">Instance of snapshot.</param>
        void DeletePossibleUndo( CustomizableLogicUndoSnapshot undoSnapshot );

        // Undo Move operation
        /// <summary>
        /// Undo movement.
        /// </summary>
        /// <param name="undoSnapshot">Instance of snapshot.</param>
		void UndoMove( CustomizableLogicUndoSnapshot undoSnapshot );
        
        // Undo Added operation
        /// <summary>
        /// Undo adding.
        /// </summary>
        /// <param name="undoSnapshot">Instance of snapshot.</param>
        void UndoAdd( CustomizableLogicUndoSnapshot undoSnapshot );
        
        // Undo Delete operation
        /// <summary>
        /// Undo deleting.
        /// </summary>
        /// <param name="snapshot">Instance of snapshot.</param>
        void UndoDelete( CustomizableLogicUndoSnapshot snapshot );

        // Raise event.
        /// <summary>
        /// Called when buffer removed.
        /// </summary>
        /// <param name="eOperation">Operation.</param>
        /// <param name="undoSnapshot">Instance of snapshot.</param>
        void OnBufferRemoved( CustomizableLogicDef.UndoOperations eOperation, CustomizableLogicUndoSnapshot undoSnapshot );

        // Undo Move operation
        /// <summary>
        /// Called when moved.
        /// </summary>
        /// <param name="undoSnapshot">Instance of snapshot.</param>
        void OnMoved( CustomizableLogicUndoSnapshot undoSnapshot );

        // Redo Move operation
        /// <summary>
        /// Redo movement.
        /// </summary>
        /// <param name="undoSnapshot">Instance of snapshot.</param>
        void RedoMove( CustomizableLogicUndoSnapshot undoSnapshot );
	#endregion
    }
}
