using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A custom TypeConverter for conversion of scalar values (numbers and dates)
	/// to and from a string.
	/// </summary>
	internal class ScalarValueConverter : GaugeAppearanceObject.GaugeAppearanceObjectTypeConverter
	{
		#region CanConvertFrom

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
		/// <returns><b>true</b> if this converter can perform the conversion; otherwise, <b>false</b>.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		#endregion // CanConvertFrom

		#region ConvertFrom

		/// <summary>
		/// Converts the given object to the type of this converter, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>The converted object.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Non-string values, and strings that match no branch below, are returned unchanged.
			string stringValue = value as string;

			if (stringValue != null)
			{
				if (context != null)
				{
					// With a context, the owning axis decides the target type, and a bad string
					// throws FormatException instead of coming back as-is.
					IHaveAxis haveAxis = context.Instance as IHaveAxis;

					if (haveAxis != null)
					{
						Axis axis = haveAxis.GetAxis();

						NumericAxis numericAxis = axis as NumericAxis;

						if (numericAxis != null)
							return double.Parse(stringValue, culture);

						TimeAxis timeAxis = axis as TimeAxis;

						if (timeAxis != null)
						{
							// Precision on a time axis is a span, not a point in time, so it
							// parses as TimeSpan.
							if (context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "Precision")
								return TimeSpan.Parse(stringValue);

							return DateTime.Parse(stringValue, CultureInfo.InvariantCulture);
						}
					}
				}
				else
				{
					double number = double.NaN;

					// Without a context a number is tried first, so "12" becomes 12.0 rather than
					// a date. NumberStyles.Any also reads "1,000" as 1000.
					if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
						return number;

					DateTime date;
					// Dates are tried in the given culture, then in the invariant culture. If
					// neither parses, the string is returned as-is.
					if( DateTime.TryParse(stringValue, culture, DateTimeStyles.None, out date ) )
						return date;

					try
					{
						date = DateTime.Parse(stringValue, CultureInfo.InvariantCulture);
						return date;
					}
					catch (FormatException)
					{
						// IGNORE
					}
				}
			}

			return value;
		}

		#endregion // ConvertFrom

		#region CreateInstanceDescriptor

		/// <summary>
		/// Returns an InstanceDescriptor object used for serialization.
		/// </summary>
		/// <param name="value">The value to serialize.</param>
		/// <returns>An InstanceDescriptor that can be used to recreate an object to it's current state, or <b>null</b> if the type can't be constructed normally.</returns>
		protected override InstanceDescriptor CreateInstanceDescriptor(object value)
		{
			string stringValue = value as string;

			if (stringValue != null)
			{
				double number = double.NaN;

				// A string that parses as a number in the current culture is written as a call to
				// double.Parse with an invariant "G17" string, which gives back the exact same
				// double whatever the loading machine's culture.
				if (double.TryParse(stringValue, NumberStyles.Any, null, out number))
					return new InstanceDescriptor(typeof(double).GetMethod("Parse", BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Static, null, new Type[] { typeof(string), typeof(IFormatProvider) }, null), new object[] { number.ToString("G17", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture });

				try
				{
					DateTime date = DateTime.Parse(stringValue);
					// Only the ticks are written, so the rebuilt DateTime has
					// DateTimeKind.Unspecified.
					return new InstanceDescriptor(typeof(DateTime).GetConstructor(new Type[] { typeof(long) }), new object[] { date.Ticks });
				}
				catch (FormatException)
				{
					// IGNORE
				}
			}

			if (value is double)
				return new InstanceDescriptor(typeof(double).GetMethod("Parse", BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Static, null, new Type[] { typeof(string), typeof(IFormatProvider) }, null), new object[] { ((double)value).ToString("G17", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture });

			if (value is DateTime)
				return new InstanceDescriptor(typeof(DateTime).GetConstructor(new Type[] { typeof(long) }), new object[] { ((DateTime)value).Ticks });

			return base.CreateInstanceDescriptor(value);
		}

		#endregion // CreateInstanceDescriptor
	}
}
