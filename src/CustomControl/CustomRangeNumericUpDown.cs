/*
 * Numeric up-down with a second pair of bounds that apply only to the spin buttons. Minimum and
 * Maximum still limit Value itself, while UpButton and DownButton step by Increment only inside
 * UpDownMinimum..UpDownMaximum. When a step would leave that range, or Value is already outside
 * it, Value snaps to the nearer bound instead. IsInnerRange is true only when Value satisfies both
 * pairs of bounds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// 範囲付きのNumericUpDown
	/// </summary>
	public class CustomRangeNumericUpDown : NumericUpDown
	{
		/// <summary>
		/// ビューができる最小
		/// </summary>
		private decimal m_decUpDownMinimum = decimal.Zero;

		/// <summary>
		/// ビューができる最大
		/// </summary>
		private decimal m_decUpDownMaximum = 100;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CustomRangeNumericUpDown()
		{
			// 基底の最大と最少を使ってたため初期値サイズ100で最大最小設定
			Minimum = 0;
			// The base bounds are set to match the default spin bounds of 0..100.
			Maximum = 100;
		}

		/// <summary>
		/// ビューができる最小
		/// </summary>
		[Browsable(true)]
		public decimal UpDownMinimum
		{
			set { m_decUpDownMinimum = value; }
			get { return m_decUpDownMinimum; }
		}

		/// <summary>
		/// ビューができる最大
		/// </summary>
		[Browsable(true)]
		public decimal UpDownMaximum
		{
			set { m_decUpDownMaximum = value; }
			get { return m_decUpDownMaximum; }
		}

		/// <summary>
		/// ビューができる最小、最大の範囲に入っているか
		/// </summary>
		[Browsable(true)]
		public bool IsInnerRange
		{
			get
			{
				return(
						Value >= m_decUpDownMinimum &&
						Value >= this.Minimum &&
						Value <= m_decUpDownMaximum &&
						Value <= this.Maximum
				);
			}
		}

		/// <summary>
		/// ビュー上げた後の制御値
		/// </summary>
		[Browsable(false)]
		private decimal IncrementValue
		{
			get { return this.Value + this.Increment; }
		}

		/// <summary>
		/// ビュー下げた後の制御値
		/// </summary>
		[Browsable(false)]
		private decimal DecrementValue
		{
			get { return this.Value - this.Increment; }
		}

		/// <summary>
		/// 少数点位置に合わせてビューと制御の増加幅を指定値に合わせる
		/// </summary>
		/// <param name="dIncrement">ビューでの増加幅</param>
		public void AdjustIncrementByDecimalPlaces(double dIncrement)
		{
			// The increment is scaled by DecimalPlaces, so a dIncrement of 1.0 with DecimalPlaces
			// 2 gives an Increment of 0.01.
			this.Increment = System.Convert.ToDecimal(dIncrement / System.Math.Pow(10.0, this.DecimalPlaces));
		}

		/// <summary>
		/// 少数点位置に合わせて増加幅を調整
		/// </summary>
		public void AdjustIncrementByDecimalPlaces()
		{
			AdjustIncrementByDecimalPlaces(1.0);
		}

		/// <summary>
		/// ビュー上げボタン操作
		/// </summary>
		public override void UpButton()
		{
			if(this.ReadOnly == true) { return; }

			if(this.Value < m_decUpDownMinimum) {
				// NumericUpDown.Value throws when set outside Minimum..Maximum, so the spin bounds
				// must lie within the base bounds for these snaps to work.
				this.Value = m_decUpDownMinimum;

			} else if(this.IncrementValue <= m_decUpDownMaximum) {
				base.UpButton();

			} else {
				// With Value 98, Increment 5 and UpDownMaximum 100, IncrementValue is 103, so
				// Value snaps to 100 instead of stepping.
				this.Value = m_decUpDownMaximum;
			}
		}

		/// <summary>
		/// ビュー下げボタン操作
		/// </summary>
		public override void DownButton()
		{
			if(this.ReadOnly == true) { return; }

			// This mirrors UpButton: a value above the spin maximum first snaps down to it, and a
			// step that would go below UpDownMinimum snaps to that minimum.
			if(this.Value > m_decUpDownMaximum) {
				this.Value = m_decUpDownMaximum;

			} else if(DecrementValue >= m_decUpDownMinimum) {
				base.DownButton();

			} else {
				this.Value = m_decUpDownMinimum;
			}
		}
	}
}
