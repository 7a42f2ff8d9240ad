using System;
using System.Globalization;
using Newtonsoft.Json;

namespace VellaDor.Big
{
	/// <summary>
	/// A number too large for a double: numerator × 10^exponent. The numerator is kept in [1, 10)
	/// (or (-10, -1] for negatives) and zero is (0, 0), so equal values have equal parts.
	/// </summary>
	[Serializable]
	public struct BigDouble : IComparable<BigDouble>, IEquatable<BigDouble>
	{
		/// <summary>
		/// Exponents further apart than this leave the smaller value below a double's precision.
		/// </summary>
		const long MaxPrecisionDigits = 17;

		public readonly double numerator;
		public readonly long exponent;

		public BigDouble (double value) : this (value, 0)
		{
		}

		[JsonConstructor]
		public BigDouble (double numerator, long exponent)
		{
			if (double.IsNaN (numerator) || double.IsInfinity (numerator)) {
				throw new ArgumentOutOfRangeException ("numerator", numerator, "BigDouble needs a finite numerator.");
			}
			if (numerator == 0) {
				this.numerator = 0;
				this.exponent = 0;
				return;
			}
			long shift = (long)Math.Floor (Math.Log10 (Math.Abs (numerator)));
			double value = Scale (numerator, -shift);
			// Log10 and the scaling may land one digit off near a power of ten.
			if (Math.Abs (value) >= 10) {
				value /= 10;
				shift++;
			} else if (Math.Abs (value) < 1) {
				value *= 10;
				shift--;
			}
			this.numerator = value;
			this.exponent = exponent + shift;
		}

		public static BigDouble create (double numerator, long exponent)
		{
			return new BigDouble (numerator, exponent);
		}

		/// <summary>
		/// value × 10^power, in steps so that large powers do not overflow on the way.
		/// </summary>
		static double Scale (double value, long power)
		{
			while (power > 300) {
				value *= 1e300;
				power -= 300;
			}
			while (power < -300) {
				value /= 1e300;
				power += 300;
			}
			// Dividing by an exact power of ten loses less than multiplying by an inexact one.
			return power >= 0 ? value * Math.Pow (10, power) : value / Math.Pow (10, -power);
		}

		public BigDouble Pow (double power)
		{
			if (numerator == 0) {
				if (power > 0) {
					return new BigDouble (0);
				}
				if (power == 0) {
					return new BigDouble (1);
				}
				throw new DivideByZeroException ("BigDouble: zero to a negative power.");
			}
			double sign = 1;
			if (numerator < 0) {
				if (Math.Floor (power) != power) {
					throw new ArithmeticException ("BigDouble: a negative number to a fractional power.");
				}
				sign = Math.Abs (power) % 2 == 1 ? -1 : 1;
			}
			double scaled = exponent * power;
			double whole = Math.Floor (scaled);
			double mantissa = Math.Pow (Math.Abs (numerator), power) * Math.Pow (10, scaled - whole);
			if (mantissa != 0 && !double.IsInfinity (mantissa) && !double.IsNaN (mantissa)) {
				return new BigDouble (sign * mantissa, (long)whole);
			}
			// The numerator's own power left the double range: go through logarithms instead.
			double log = power * Math.Log10 (Math.Abs (numerator)) + (scaled - whole);
			double logWhole = Math.Floor (log);
			return new BigDouble (sign * Math.Pow (10, log - logWhole), (long)whole + (long)logWhole);
		}

		public static BigDouble Pow (BigDouble value, double power)
		{
			return value.Pow (power);
		}

		/// <summary>
		/// Rounds half away from zero to the given number of decimal places. Digits beyond a
		/// double's precision are left as they are, so with many places only values smaller than
		/// 10^-places change (they become 0).
		/// </summary>
		public BigDouble RoundSmall (int places)
		{
			if (numerator == 0) {
				return this;
			}
			long kept = exponent + places;
			if (kept >= 15) {
				return this;
			}
			if (kept < -1) {
				return new BigDouble (0);
			}
			if (kept == -1) {
				return Math.Abs (numerator) >= 5 ? new BigDouble (Math.Sign (numerator), -places) : new BigDouble (0);
			}
			return new BigDouble (Math.Round (numerator, (int)kept, MidpointRounding.AwayFromZero), exponent);
		}

		public int CompareTo (BigDouble other)
		{
			int sign = Math.Sign (numerator);
			int otherSign = Math.Sign (other.numerator);
			if (sign != otherSign) {
				return sign.CompareTo (otherSign);
			}
			if (exponent != other.exponent) {
				// Both share a sign here; a larger exponent is larger when positive, smaller when negative.
				return exponent.CompareTo (other.exponent) * sign;
			}
			return numerator.CompareTo (other.numerator);
		}

		public bool Equals (BigDouble other)
		{
			return numerator == other.numerator && exponent == other.exponent;
		}

		public override bool Equals (object obj)
		{
			return obj is BigDouble && Equals ((BigDouble)obj);
		}

		public override int GetHashCode ()
		{
			return numerator.GetHashCode () ^ exponent.GetHashCode ();
		}

		/// <summary>
		/// "numerator" alone when the exponent is 0, else "numeratorE+exponent" (or "E-" for a
		/// negative exponent), in the current culture, which ZombieMath.ToBigDouble reads back.
		/// </summary>
		public override string ToString ()
		{
			string text = numerator.ToString ("R", CultureInfo.CurrentCulture);
			if (exponent == 0) {
				return text;
			}
			return exponent > 0 ? text + "E+" + exponent : text + "E-" + (-exponent);
		}

		public static BigDouble operator + (BigDouble a, BigDouble b)
		{
			if (a.numerator == 0) {
				return b;
			}
			if (b.numerator == 0) {
				return a;
			}
			if (a.exponent < b.exponent) {
				BigDouble swap = a;
				a = b;
				b = swap;
			}
			long difference = a.exponent - b.exponent;
			if (difference > MaxPrecisionDigits) {
				return a;
			}
			return new BigDouble (a.numerator + Scale (b.numerator, -difference), a.exponent);
		}

		public static BigDouble operator - (BigDouble a, BigDouble b)
		{
			return a + (-b);
		}

		public static BigDouble operator - (BigDouble a)
		{
			return new BigDouble (-a.numerator, a.exponent);
		}

		public static BigDouble operator * (BigDouble a, BigDouble b)
		{
			if (a.numerator == 0 || b.numerator == 0) {
				return new BigDouble (0);
			}
			return new BigDouble (a.numerator * b.numerator, a.exponent + b.exponent);
		}

		public static BigDouble operator / (BigDouble a, BigDouble b)
		{
			if (b.numerator == 0) {
				throw new DivideByZeroException ("BigDouble: division by zero.");
			}
			if (a.numerator == 0) {
				return a;
			}
			return new BigDouble (a.numerator / b.numerator, a.exponent - b.exponent);
		}

		public static bool operator == (BigDouble a, BigDouble b)
		{
			return a.Equals (b);
		}

		public static bool operator != (BigDouble a, BigDouble b)
		{
			return !a.Equals (b);
		}

		public static bool operator < (BigDouble a, BigDouble b)
		{
			return a.CompareTo (b) < 0;
		}

		public static bool operator > (BigDouble a, BigDouble b)
		{
			return a.CompareTo (b) > 0;
		}

		public static bool operator <= (BigDouble a, BigDouble b)
		{
			return a.CompareTo (b) <= 0;
		}

		public static bool operator >= (BigDouble a, BigDouble b)
		{
			return a.CompareTo (b) >= 0;
		}

		public static implicit operator BigDouble (int value)
		{
			return new BigDouble (value);
		}

		public static implicit operator BigDouble (long value)
		{
			return new BigDouble (value);
		}

		public static implicit operator BigDouble (float value)
		{
			return new BigDouble (value);
		}

		public static implicit operator BigDouble (double value)
		{
			return new BigDouble (value);
		}
	}
}
