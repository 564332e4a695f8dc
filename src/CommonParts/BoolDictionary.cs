using System.Collections.Generic;
using CommonParts;

namespace CommonParts
{
	/// <summary>
	/// bool型で引けるDictionary
	/// </summary>
	/// <typeparam name="TValue">値型</typeparam>
	public class BoolDictionary<TValue> : Dictionary<bool, TValue>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BoolDictionary()
		{
			// デフォルトで2つの要素追加
			this[true] = default(TValue);
			this[false] = default(TValue);
		}
	}
}
