/*
 * Collects text/value pairs and binds a snapshot of them to a ListControl, which shows Text and
 * returns Value.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonParts
{
	/// <summary>
	/// Text/value pairs bound to a list control (combo box, list box).
	/// </summary>
	public class ListControlDataSource<T>
	{
		public class Item
		{
			public Item(string strText, T value)
			{
				Text = strText;
				Value = value;
			}
			public string Text { get; set; }
			public T Value { get; set; }
			public override string ToString() { return Text; }
		}

		private readonly List<Item> m_list = new List<Item>();

		public void Add(string strText, T value)
		{
			m_list.Add(new Item(strText, value));
		}

		public int Count { get { return m_list.Count; } }

		public void SetDataSource(ListControl control)
		{
			// A copy of the list is bound, so items added afterwards appear only after
			// SetDataSource is called again.
			control.DataSource = null;
			control.DisplayMember = "Text";
			control.ValueMember = "Value";
			control.DataSource = new List<Item>(m_list);
		}
	}
}
