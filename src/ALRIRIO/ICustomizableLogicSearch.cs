using System.Linq;
using ALRIRIO.Class;

namespace ALRIRIO
{
	/// <summary>
	/// Customizable Logic 内での検索機能を提供する
	/// </summary>
	public interface ICustomizableLogicSearch
	{
		#region prototype of ICustomizableLogicSearch.
		/// <summary>
		/// Get search string.
		/// </summary>
		string SearchString {
			// Each IsSearch flag below selects one field to match against this string. Several
			// flags may be true at once.
			get;
		}

		/// <summary>
		/// Get search target : step number or not.
		/// </summary>
		bool IsSearchStepNo {
			get;
		}

		/// <summary>
		/// Get search target : logic name or not.
		/// </summary>
		bool IsSearchLogicName {
			get;
		}

		/// <summary>
		/// Get search target : logic number or not.
		/// </summary>
		bool IsSearchLogicNo {
			get;
		}

		/// <summary>
		/// Get search target : input/output no or not.
		/// </summary>
		bool IsSearchInOutNo {
			get;
		}

		/// <summary>
		/// Get search target : input/output name or not.
		/// </summary>
		bool IsSearchInOutName {
			get;
		}

		/// <summary>
		/// Get search target : connection no or not.
		/// </summary>
		bool IsSearchLinkNo {
			get;
		}

		/// <summary>
		/// Get search target : comment or not.
		/// </summary>
		bool IsSearchComment {
			// CopyFrom is expected to take this string and every flag from the source.
			get;
		}
		#endregion

		/// <summary>
		/// Copy to this instance from other.
		/// </summary>
		/// <param name="source">Copy source.</param>
		void CopyFrom( ICustomizableLogicSearch source );
	}
}
