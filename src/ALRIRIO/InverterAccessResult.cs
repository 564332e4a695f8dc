namespace ALRIRIO
{
	/// <summary>
	/// インバータアクセス結果
	/// </summary>
	public enum InverterAccessResult {
		/// <summary>
		/// 成功
		/// </summary>
		Succeeded = 0,

		/// <summary>
		/// 失敗
		/// </summary>
		Failed = 1,

		/// <summary>
		/// 失敗（リトライ）
		/// </summary>
		FailedWithRetry = 2,

		/// <summary>
		/// 失敗（パス）
		/// </summary>
		FailedWithPass = 3
	}
}
