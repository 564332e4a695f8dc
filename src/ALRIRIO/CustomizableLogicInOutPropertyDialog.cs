/*
 * A base for in/out property dialogs. It holds the control being edited and a caller-supplied
 * dictionary that maps FB in/out numbers to controls. A derived dialog uses this to learn which
 * numbers other controls already occupy. If the dictionary is never assigned, the list it builds
 * is empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
	public class CustomizableLogicInOutPropertyDialog : CustomizableLogicPropertyDialog
	{
		protected CustomizableLogicInOutControl m_control;

		/// <summary>
		/// FB入出力制御のディクショナリ
		/// </summary>
		protected Dictionary<int, CustomizableLogicInOutControl> m_fbInOutControlDictionary;

		protected CustomizableLogicInOutPropertyDialog(CustomizableLogicInOutControl control)
		{
			m_control = control;
		}

		private CustomizableLogicInOutPropertyDialog()
		{
		}

		/// <summary>
		/// FB入出力制御のディクショナリのオブジェクトを設定/取得する
		/// </summary>
		public Dictionary<int, CustomizableLogicInOutControl> FbInOutControlDictionary
		{
			set
			{
				m_fbInOutControlDictionary = value;
			}
			get
			{
				return m_fbInOutControlDictionary;
			}
		}

		/// <summary>
		/// FB入出力番号でリストを生成
		/// </summary>
		public List<int> GetUsedFbInOutNoList()
		{
			List<int> fbInOutNoList = new List<int>();
			if (m_fbInOutControlDictionary != null)
			{
				foreach (int fbInOutNo in m_fbInOutControlDictionary.Keys)
				{
					// Casting to object forces a reference comparison and skips the edited
					// control's own entry, so its current number stays selectable. For example,
					// with {1: A, 2: B} and m_control B, the result is [1].
					if ((object)m_fbInOutControlDictionary[fbInOutNo] != (object)m_control)
					{
						fbInOutNoList.Add(fbInOutNo);
					}
				}
			}
			return fbInOutNoList;
		}
	}
}
