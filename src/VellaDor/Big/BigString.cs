using System;
using System.Globalization;
using VellaDor.Zombie;

namespace VellaDor.Big
{
	/// <summary>
	/// Short text for a BigDouble: below 1000 the plain number, from 1000 up the digits before the
	/// PostFixShortcut suffix of its thousands group (1,500 is "1.5K", 2.25e7 is "22.5M"). Past
	/// the last suffix the exponent is written out ("1.23E+93").
	/// </summary>
	public static class BigString
	{
		/// <summary>
		/// Shows precision + 1 significant digits, rounded half away from zero, trailing zeros
		/// dropped. A value that rounds up to the next group moves to it (999,999 is "1M").
		/// </summary>
		public static string ToString (BigDouble value, int precision)
		{
			if (value.numerator == 0) {
				return "0";
			}
			if (value.numerator < 0) {
				return "-" + ToString (-value, precision);
			}

			int lastSuffix = Enum.GetValues (typeof(PostFixShortcut)).Length - 1;
			long group = value.exponent >= 3 ? value.exponent / 3 : 0;
			bool scientific = group > lastSuffix || value.exponent < -15;
			// Digits before the decimal point, less one, of the number as it is shown.
			long leading = scientific ? 0 : (group > 0 ? value.exponent % 3 : value.exponent);
			int decimals = (int)Math.Min (15, Math.Max (0, precision - leading));

			// Decimal keeps 4.995 as written, so halves round up as they read.
			decimal shown = Math.Round ((decimal)value.numerator * Power (leading), decimals, MidpointRounding.AwayFromZero);
			if (shown >= Power (leading + 1)) {
				// Rounded up into one more digit: show it from that value instead.
				return ToString (new BigDouble ((double)shown, value.exponent - leading), precision);
			}

			string digits = shown.ToString ("0." + new string ('#', Math.Max (1, decimals)), CultureInfo.InvariantCulture);
			if (scientific) {
				return digits + (value.exponent > 0 ? "E+" : "E-") + Math.Abs (value.exponent);
			}
			return group > 0 ? digits + ((PostFixShortcut)(byte)group).ToString () : digits;
		}

		static decimal Power (long power)
		{
			decimal result = 1;
			for (long i = 0; i < power; i++) {
				result *= 10;
			}
			for (long i = 0; i > power; i--) {
				result /= 10;
			}
			return result;
		}
	}
}
