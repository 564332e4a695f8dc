using System.Collections.Generic;

namespace CommonParts
{
	/// <summary>
	/// A list whose indexer gives the default value for an index out of range instead of throwing.
	/// </summary>
	public class SafetyList<T> : List<T>
	{
		public SafetyList() { }
		public SafetyList(IEnumerable<T> items) : base(items) { }

		public new T this[int nIndex]
		{
			get
			{
				if (nIndex < 0 || nIndex >= Count)
				{
					return default(T);
				}
				return base[nIndex];
			}
			set
			{
				if (nIndex < 0 || nIndex >= Count)
				{
					return;
				}
				base[nIndex] = value;
			}
		}
	}
}
