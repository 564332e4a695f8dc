using Interface;

namespace ALRIRIO {
	/// <summary>
	/// 線末端にあるコントロールを示す
	/// </summary>
	public interface ICustomizableLogicLinePartsControl : ISelectableContol {
		/// <summary>
		/// フォーカスがある／なし
		/// </summary>
		bool IsFocused {
			get;
		}

		/// <summary>
		/// 親線
		/// </summary>
		CustomizableLogicLine ParentLine {
			// Read-only, so the owning line cannot be reassigned through this interface.
			get;
		}

		/// <summary>
		/// 表示更新を行う
		/// </summary>
		/// <param name="bRedraw">がりテキストの再描画を行うかどうか</param>
		void UpdateControl( bool bRedraw );
	}
}
