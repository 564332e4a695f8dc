using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace CommonParts
{
	/// <summary>
	/// General helpers for collections and values.
	/// </summary>
	public static class CommonFunc
	{
		/// <summary>
		/// Appends the items of the second list to the first.
		/// </summary>
		public static void Concat<T>(List<T> list, IEnumerable<T> items)
		{
			if (list == null || items == null)
			{
				return;
			}
			list.AddRange(items);
		}

		/// <summary>
		/// The items of a list as the base type.
		/// </summary>
		public static List<TBase> Downcast<TBase, TDerived>(IEnumerable<TDerived> items) where TDerived : TBase
		{
			List<TBase> list = new List<TBase>();
			if (items == null)
			{
				return list;
			}
			foreach (TDerived item in items)
			{
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Copies the entries of one dictionary into another.
		/// </summary>
		public static void Copy<TKey, TValue>(IDictionary<TKey, TValue> dest, IDictionary<TKey, TValue> src, bool bOverwrite)
		{
			if (dest == null || src == null)
			{
				return;
			}
			foreach (KeyValuePair<TKey, TValue> pair in src)
			{
				if (dest.ContainsKey(pair.Key))
				{
					if (bOverwrite)
					{
						dest[pair.Key] = pair.Value;
					}
				}
				else
				{
					dest.Add(pair.Key, pair.Value);
				}
			}
		}

		/// <summary>
		/// Joins the items as text with the separator.
		/// </summary>
		public static string Join<T>(IEnumerable<T> items, string strSeparator)
		{
			if (items == null)
			{
				return string.Empty;
			}
			StringBuilder sb = new StringBuilder();
			bool bFirst = true;
			foreach (T item in items)
			{
				if (!bFirst)
				{
					sb.Append(strSeparator);
				}
				sb.Append(item == null ? string.Empty : item.ToString());
				bFirst = false;
			}
			return sb.ToString();
		}

		/// <summary>
		/// The text of a value; null gives an empty string.
		/// </summary>
		public static string ToString(object value)
		{
			if (value == null || value is DBNull)
			{
				return string.Empty;
			}
			return value.ToString();
		}
	}
}
