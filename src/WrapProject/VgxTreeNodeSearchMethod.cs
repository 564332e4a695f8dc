namespace WrapProject
{
	/// <summary>
	/// How child tree nodes are searched.
	/// </summary>
	public enum VgxTreeNodeSearchMethod
	{
		/// <summary>All descendants.</summary>
		AllNodes = 0,
		/// <summary>The direct children only.</summary>
		EntryOnly,
	}
}
