/*
 * Converts a raw integer to display text by multiplying, dividing and rounding to a fixed number
 * of decimals, using a formula that Set parses from an INI value. Until Set runs, multiplication
 * is 0, so every result shows 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

[Serializable()]
public class ConversionFormula
{
	public ConversionFormula() : base()
	{
		this.division = 1;
		this.multiplication = 0;
		this.decimalNum = 0;
		this.isMinus = false;
	}
	#region プロパティ
	public int Division {
			set { division = value; }
			get { return division; }
		}
	public int Multiplication {
			set { multiplication = value; }
			get { return multiplication; }
		}
	public int Decimal {
			set { decimalNum = value; }
			get { return decimalNum; }
		}
	#endregion

	/// <summary>
	/// 値に対して変換式を計算し、表示用の文字列を返す
	/// </summary>
	/// <param name="value">計算対象の値</param>
	/// <returns>変換式を計算した結果を返す</returns>
	public string ToDisp(int value)
	{
		double copy;
		if (this.isMinus)
		{
			copy = (double)value;
		}
		else
		{
			// Without the minus flag the bits are read as unsigned, so -1 becomes 4294967295.
			copy = (double)((uint)value);
		}
		return this.ToDisp(copy);
	}

	/// <summary>
	/// 値に対して変換式を計算し、表示用の文字列を返す
	/// </summary>
	/// <param name="value">計算対象の値</param>
	/// <returns>変換式を計算した結果を返す</returns>
	public string ToDisp(double value)
	{
		string result;
		try
		{
			int tmp = this.division;
			if (tmp == 0)
			{
				throw new ArgumentException();
			}
			// For example, after Set("3/10:1"), ToDisp(25) computes 3 × 25 / 10 = 7.5 and formats
			// it with "F1" as "7.5".
			result = (this.multiplication * value / tmp).ToString("F" + this.decimalNum.ToString());
		}
		catch (Exception)
		{
			throw new ArgumentException("INIファイルのConversionFormulaの値が不正です。");
		}
		return result;
	}

	public void Set(string iniData)
	{
		try
		{
			// Expects "multi/div:dec" with digits only. Text that doesn't match leaves the groups
			// empty, int.Parse throws, and the catch rethrows it as ArgumentException. The fields
			// are assigned before the range check, so a rejected divisor of 0 or more than 99
			// decimals still leaves them changed.
			Match match = new Regex("(?<multi>[0-9]+)/(?<div>[0-9]+):(?<dec>[0-9]+)").Match(iniData);
			this.division = int.Parse(match.Groups["div"].Value);
			this.multiplication = int.Parse(match.Groups["multi"].Value);
			int dec = int.Parse(match.Groups["dec"].Value);
			this.decimalNum = dec;
			if (this.division == 0 || dec < 0 || dec > 99)
			{
				throw new ArgumentException();
			}
		}
		catch (Exception)
		{
			throw new ArgumentException("INIファイルのConversionFormulaの値が不正です。");
		}
	}

	/// <summary>
	/// フィールドのisMinusに値をセットする。
	/// </summary>
	/// <param name="isMinus">セットしたいブール値</param>
	public void SetMinus([MarshalAs(UnmanagedType.U1)] bool isMinus)
	{
		this.isMinus = isMinus;
	}

	/// <summary>除数</summary>
	private int division;
	/// <summary>乗数</summary>
	private int multiplication;
	/// <summary>小数点以下の表示桁数</summary>
	private int decimalNum;
	private bool isMinus;
}
