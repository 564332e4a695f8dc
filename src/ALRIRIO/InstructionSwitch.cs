using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
	/// <summary>
	/// The choices of one instruction-switch function code (trial run): the function code that
	/// is written and its selectable values, bound to an InstructionSwitchComboBox through
	/// BindingSource (DisplayMember "Caption", ValueMember "Value").
	/// </summary>
	public class InstructionSwitch
	{
		private readonly List<InstructionSwitchItem> m_listItems = new List<InstructionSwitchItem>();
		private readonly BindingSource m_bindingSource;

		public InstructionSwitch()
			: this(string.Empty)
		{
		}

		public InstructionSwitch(string strFuncNo)
		{
			FuncNo = strFuncNo;
			m_bindingSource = new BindingSource();
			m_bindingSource.DataSource = m_listItems;
		}

		/// <summary>書込み先の機能コード（例: "F02"）</summary>
		public string FuncNo { get; set; }

		/// <summary>選択肢</summary>
		public List<InstructionSwitchItem> Items
		{
			get { return m_listItems; }
		}

		/// <summary>ComboBox にバインドするデータソース</summary>
		public BindingSource BindingSource
		{
			get { return m_bindingSource; }
		}

		/// <summary>選択肢を追加する</summary>
		public void Add(string strCaption, ushort usValue)
		{
			m_listItems.Add(new InstructionSwitchItem(strCaption, usValue));
			m_bindingSource.ResetBindings(false);
		}
	}

	/// <summary>
	/// One choice of an instruction switch: the text shown and the value written.
	/// </summary>
	public class InstructionSwitchItem
	{
		public InstructionSwitchItem()
		{
			Caption = string.Empty;
		}

		public InstructionSwitchItem(string strCaption, ushort usValue)
		{
			Caption = strCaption;
			Value = usValue;
		}

		public string Caption { get; set; }

		public ushort Value { get; set; }

		public override string ToString()
		{
			return Caption;
		}
	}
}
