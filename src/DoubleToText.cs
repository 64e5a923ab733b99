using System;
using System.Globalization;

/// <summary>
/// Amounts as the screen shows them: "12,345" below one million, then three significant digits and
/// a suffix per power of a thousand: M, B, T, then aa, ab, ... ("1.23M", "45.6B", "789aa").
/// </summary>
public class DoubleToText
{
	public static string CheckNumber(double number)
	{
		if (number < 1000000)
			return number.ToString("#,##0", CultureInfo.InvariantCulture);
		int e = (int)Math.Floor(Math.Log10(number));
		double digits = Math.Round(number / Math.Pow(10, e - 2));
		if (digits >= 1000)
		{
			digits /= 10;
			e++;
		}
		int g = e / 3;
		string suffix = g == 2 ? "M" : g == 3 ? "B" : g == 4 ? "T" : "" + (char)('a' + (g - 5) / 26) + (char)('a' + (g - 5) % 26);
		return (digits * Math.Pow(10, e % 3 - 2)).ToString(e % 3 == 0 ? "0.00" : e % 3 == 1 ? "0.0" : "0", CultureInfo.InvariantCulture) + suffix;
	}
}
