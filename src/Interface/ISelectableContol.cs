namespace Interface
{
	/// <summary>
	/// A control that has a selection state.
	/// </summary>
	public interface ISelectableContol : ISelectable, IControl
	{
	}
}
