/*
 * Converts text to typed values. Every method returns the given default, or the type's default, on
 * empty, null or unparsable input, and trims the text first. Numbers are parsed with the invariant
 * culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ALRIRIO
{
	/// <summary>
	/// Text to value conversions that fall back to a default instead of throwing.
	/// </summary>
	public static class ConversionFunc
	{
		public static T parse<T>(string strValue, T defaultValue)
		{
			if (string.IsNullOrEmpty(strValue))
			{
				return defaultValue;
			}
			try
			{
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
				// The type's TypeConverter does the parsing; both a thrown error and a null result
				// give the default.
				object value = converter.ConvertFromString(null, CultureInfo.InvariantCulture, strValue.Trim());
				return (value == null) ? defaultValue : (T)value;
			}
			catch
			{
				return defaultValue;
			}
		}

		public static T parse<T>(string strValue)
		{
			return parse<T>(strValue, default(T));
		}

		public static bool toBool(string strValue, bool bDefault)
		{
			if (string.IsNullOrEmpty(strValue))
			{
				return bDefault;
			}
			string s = strValue.Trim();
			bool b;
			// "true" and "false" are accepted first; after that, any integer counts, so "0" gives
			// false and "5" gives true. Text such as "yes" gives the default.
			if (bool.TryParse(s, out b))
			{
				return b;
			}
			int n;
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
			{
				return n != 0;
			}
			return bDefault;
		}

		public static bool toBool(string strValue)
		{
			return toBool(strValue, false);
		}

		public static int toInt(string strValue, int nDefault)
		{
			if (string.IsNullOrEmpty(strValue))
			{
				return nDefault;
			}
			int n;
			if (int.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
			{
				return n;
			}
			return nDefault;
		}

		public static int toInt(string strValue)
		{
			return toInt(strValue, 0);
		}

		public static double toDouble(string strValue, double dDefault)
		{
			if (string.IsNullOrEmpty(strValue))
			{
				return dDefault;
			}
			double d;
			if (double.TryParse(strValue.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return d;
			}
			return dDefault;
		}

		public static double toDouble(string strValue)
		{
			return toDouble(strValue, 0.0);
		}
	}
}
