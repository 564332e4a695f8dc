using System.Xml;
using Interface;

namespace ALRIRIO {
	/// <summary>
	/// レイアウト制御を持つコントロールを示す
	/// </summary>
	internal interface ICustomizableLogicLayoutControl : ISelectableContol {
		/// <summary>
		/// Xmlに書き込みを行う
		/// </summary>
		/// <param name="xmlWriter">Xmlに書き込みを行うためのライター</param>
		void WriteXml( XmlWriter xmlWriter );

		/// <summary>
		/// Xmlに読み込みを行う
		/// </summary>
		/// <param name="xmlReader">Xmlから読み込みを行うためのリーダー</param>
		void ReadXml( XmlReader xmlReader );
	}
}
