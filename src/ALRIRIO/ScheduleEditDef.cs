namespace ALRIRIO
{
	/// <summary>
	/// 第一回、第二回、…を特定する列挙子
	/// </summary>
	public enum WeekOfMonth {
		/// <summary>
		/// 第一回目
		/// </summary>
		_1st = 0,

		/// <summary>
		/// 第二回目
		/// </summary>
		_2nd = 1,

		/// <summary>
		/// 第三回目
		/// </summary>
		_3rd = 2,

		/// <summary>
		/// 第四回目
		/// </summary>
		_4th = 3,

		/// <summary>
		/// 最終回
		/// </summary>
		_Last = 4,

		/// <summary>
		/// 無効値
		/// </summary>
		Invalid = 5
	}

	/// <summary>
	/// 曜日を特定する列挙子
	/// </summary>
	public enum WeekName {
		/// <summary>
		/// 月曜日
		/// </summary>
		Monday = 0,

		/// <summary>
		/// 火曜日
		/// </summary>
		Tuesday = 1,

		/// <summary>
		/// 水曜日
		/// </summary>
		Wednesday = 2,

		/// <summary>
		/// 木曜日
		/// </summary>
		Thursday = 3,

		/// <summary>
		/// 金曜日
		/// </summary>
		Friday = 4,

		/// <summary>
		/// 土曜日
		/// </summary>
		Saturday = 5,

		/// <summary>
		/// 日曜日
		/// </summary>
		Sunday = 6,

		/// <summary>
		/// 無効値
		/// </summary>
		Invalid = 7
	}

	/// <summary>
	/// 月名を特定する列挙子
	/// </summary>
	public enum MonthName {
		/// <summary>
		/// １月
		/// </summary>
		January = 1,

		/// <summary>
		/// ２月
		/// </summary>
		February = 2,

		/// <summary>
		/// ３月
		/// </summary>
		March = 3,

		/// <summary>
		/// ４月
		/// </summary>
		April = 4,

		/// <summary>
		/// ５月
		/// </summary>
		May = 5,

		/// <summary>
		/// ６月
		/// </summary>
		June = 6,

		/// <summary>
		/// ７月
		/// </summary>
		July = 7,

		/// <summary>
		/// ８月
		/// </summary>
		August = 8,

		/// <summary>
		/// ９月
		/// </summary>
		September = 9,

		/// <summary>
		/// １０月
		/// </summary>
		October = 10,

		/// <summary>
		/// １１月
		/// </summary>
		November = 11,

		/// <summary>
		/// １２月
		/// </summary>
		December = 12,

		/// <summary>
		/// 無効値
		/// </summary>
		Invalid = 13
	}

	/// <summary>
	/// 祝日種別を特定する列挙子
	/// </summary>
	public enum HolidayType {
		/// <summary>
		/// 曜日情報
		/// </summary>
		Week = 0,

		/// <summary>
		/// 日数情報
		/// </summary>
		Day = 1
	}
}
