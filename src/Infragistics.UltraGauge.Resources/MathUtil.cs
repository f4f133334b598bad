/*
 * Static numeric helpers used by the gauge code: DateTime minimum and maximum, integer clamping,
 * position as a fraction of a range, rounding to a step, converting any object to a double, and
 * range tests that accept their bounds in either order. ScalarValueCompare relies on GetDouble, so
 * values of different types compare by their numeric value.
 */
using System;

namespace Infragistics.UltraGauge.Resources
{
	internal class MathUtil
	{
		#region Constructor
		/// <summary>
		/// The constructor is private and every member is static, so the class is never
		/// instantiated.
		/// </summary>
		private MathUtil()
		{
		}
		#endregion // Constructor

		#region Min
		public static System.DateTime Min(System.DateTime val1, System.DateTime val2)
		{
			return val1 < val2 ? val1 : val2;
		}
		#endregion

		#region Max
		public static System.DateTime Max(System.DateTime val1, System.DateTime val2)
		{
			return val1 > val2 ? val1 : val2;
		}
		#endregion

		#region Trim
		public static int Trim(int value, int minValue, int maxValue)
		{
			// Clamps by raising to minValue first and then lowering to maxValue, e.g. Trim(300, 0,
			// 255) gives Max(300, 0) = 300, then Min(300, 255) = 255. If minValue exceeds maxValue
			// the result is always maxValue.
			return System.Math.Min(System.Math.Max(value, minValue), maxValue);
		}
		#endregion

		#region AsFraction
		public static double AsFraction(double value, double minValue, double maxValue)
		{
			// Gives 0 at minValue and 1 at maxValue, e.g. 15 in [10, 20] gives 0.5. Values outside
			// the range give results below 0 or above 1, and equal bounds divide by zero, which
			// for doubles yields infinity or NaN rather than an exception.
			return (value - minValue) / (maxValue - minValue);
		}
		#endregion

		#region Round
		/// <summary>
		/// Rounds a value to a specifed precision
		/// </summary>
		/// <param name="value">Value to be rounded</param>
		/// <param name="precision">Specifies the precision to round value</param>
		/// <returns>Returns value rounded to a specific precision</returns>
		public static double Round(double value, double precision)
		{
			// Returning early keeps a zero value at zero even when precision is 0, where 0 / 0
			// would otherwise produce NaN.
			if (value == 0.0)
				return 0.0;

			// Snaps to the nearest multiple of precision: 7.3 with precision 0.5 gives 7.3 / 0.5 =
			// 14.6, rounded to 15, times 0.5 = 7.5. Math.Round rounds exact halves to the even
			// neighbour.
			return precision * System.Math.Round(value / precision);
		}
		#endregion

		#region GetDouble
		public static double GetDouble(object value)
		{
			if (value == null)
				return double.NaN;

			if (value is System.DateTime)
				return double.NaN;

			if (value is string)
			{
				double rvalue;

				// NumberStyles.Any with a null provider parses using the current culture and
				// allows signs, thousands separators, exponents and currency symbols.
				if (double.TryParse((string)value, System.Globalization.NumberStyles.Any, null, out rvalue))
					return rvalue;
				return double.NaN;
			}

			if (value is IConvertible)
			{
				try
				{
					return Convert.ToDouble(value);
				}
				catch (InvalidCastException)
				{
				}
				catch (FormatException)
				{
				}
			}

			// Last resort for objects that are not convertible or whose conversion failed: parse
			// their ToString text; unparsable text gives NaN.
			double result = double.NaN;
			if (double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, null, out result))
				return result;

			return double.NaN;
		}
		#endregion
		#region Between

		public static bool Between(double value, double lowerBound, double upperBound)
		{
			// Strict test in either bound order, e.g. Between(5, 10, 0) is true. A value equal to
			// a bound, equal bounds, or NaN all give false.
			return (value > lowerBound && value < upperBound) || (value < lowerBound && value > upperBound);
		}

		#endregion

		#region BetweenOrEqualTo

		public static bool BetweenOrEqualTo(double value, double lowerBound, double upperBound)
		{
			return Between(value, lowerBound, upperBound) || value == lowerBound || value == upperBound;
		}
		#endregion
		#region ScalarValueCompare
		internal static bool ScalarValueCompare(object valueA, object valueB)
		{
			// Reference equality first, so the same object or two nulls match. Otherwise the
			// values are compared numerically, e.g. the int 3 and the string "3" match. Two
			// different objects that do not convert both give NaN, which never equals NaN, so they
			// do not match.
			return valueA == valueB || GetDouble(valueA) == GetDouble(valueB);
		}
		#endregion
	}
}
