using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An axis defines a range of values above a gauge with a common start value, end value, and tickmark interval.
	/// </summary>
	/// <seealso cref="NumericAxis"/>
	/// <seealso cref="TimeAxis"/>
	/// <seealso cref="Gauge.Axis"/>
	/// <seealso cref="LinearGauge.Axis"/>
	/// <seealso cref="LinearGauge.Axis"/>
	/// <seealso cref="BarPointer.Axis"/>
	/// <seealso cref="NeedlePointer.Axis"/>
	/// <seealso cref="ValuePointer.Axis"/>
	/// <seealso cref="RangeCollection.Axis"/>
	[Editor("Infragistics.UltraGauge.Resources.Editor.AxisEditor, " + AssemblyRef.GaugeDesignDll, typeof(UITypeEditor))]
	public abstract class Axis : GaugeCollectionObject
	{
		#region Constructor

		/// <summary>
		/// Constructs a new axis from the given component.
		/// </summary>
		/// <param name="gaugeComponent">The containing gauge component.</param>
		protected Axis(IGaugeComponent gaugeComponent )
			: base(gaugeComponent)
		{
		}

		#endregion // Constructor

		#region Abstracts & Virtuals

		#region GetStartValue

		/// <summary>
		/// Returns the starting value of this axis.
		/// </summary>
		/// <returns>An Object that represents the lower range of the axis.</returns>
		public abstract object GetStartValue();

		#endregion // GetStartValue

		#region GetEndValue

		/// <summary>
		/// Returns the ending value of this axis.
		/// </summary>
		/// <returns>An Object that represents the higher range of the axis.</returns>
		public abstract object GetEndValue();

		#endregion // GetEndValue

		#region GetTickmarkInterval

		/// <summary>
		/// Returns the interval between the tickmarks on this axis.
		/// </summary>
		/// <returns>An Object that represents the amount between the tickmarks.</returns>
		public abstract object GetTickmarkInterval();

		#endregion // GetTickmarkInterval

		#region GetTickmarkValues

		#region GetTickmarkValues()

		/// <summary>
		/// Returns the tickmark values.
		/// </summary>
		/// <returns>The array of values for the major tickmarks.</returns>
		public virtual Array GetTickmarkValues()
		{
			// The defaults are a frequency of 1 and offsets of 0, not NaN, so the full
			// start-to-end range is used.
			return GetTickmarkValues(1, 0, 0);
		} 
		#endregion GetTickmarkValues()

		#region GetTickmarkValues(frequency,postInitial,preTerminal)

		/// <summary>
		/// Returns the tickmark values.
		/// </summary>
		/// <param name="frequency">The frequency of the major tickmarks. Double.NaN indicates no frequency.</param>
		/// <param name="postInitial">The number to move the starting value toward the ending value. Must be &gt;=0. Double.NaN indicates no post initial value.</param>
		/// <param name="preTerminal">The number to move the ending value toward the starting value. Must be &gt;=0. Double.NaN indicates no pre terminal value.</param>
		/// <returns>The array of values for the major tickmarks.</returns>
		public abstract Array GetTickmarkValues( double frequency, 
												double postInitial, 
												double preTerminal);
		#endregion GetTickmarkValues(frequency,postInitial,preTerminal)

		#endregion // GetTickmarkValues

		#region GetNumericRange

		/// <summary>
		/// Returns the total range of the scale.
		/// </summary>
		/// <returns>The numeric end value minus the numeric start value.</returns>
		public virtual double GetNumericRange()
		{
			// Both ends go through NumericOf, so non-numeric axes also get a double; the result is
			// negative when the end lies below the start.
			return NumericOf(GetEndValue()) - NumericOf(GetStartValue());
		}

		#endregion // GetNumericRange

		#region GetNumericStartValue

		/// <summary>
		/// Returns the numeric equivalent of the starting value of the axis.
		/// </summary>
		public virtual double GetNumericStartValue()
		{
			return NumericOf(GetStartValue());
		}

		#endregion // GetNumericStartValue

		#region GetNumericEndValue

		/// <summary>
		/// Returns the numeric equivalent of the ending value of the axis.
		/// </summary>
		public virtual double GetNumericEndValue()
		{
			return NumericOf(GetEndValue());
		}

		#endregion // GetNumericEndValue

		#region Map

		/// <summary>
		/// Maps the value to the axis range and returns the mapped location in the axis range.
		/// </summary>
		/// <param name="value">The value to map to a numeric value.</param>
		/// <param name="mapMinimum">The minimum of the range to which to map the given value.</param>
		/// <param name="mapMaximum">The maximum of the range to which to map the given value.</param>
		/// <returns>The mapped value.</returns>
		public virtual double Map(object value, double mapMinimum, double mapMaximum)
		{
			double dStartValue = NumericOf(GetStartValue());
			double dAxisRange = NumericOf(GetEndValue()) - dStartValue;
			double dMapRange = mapMaximum - mapMinimum;

			// This is linear interpolation. For an axis from 0 to 100 and a map from 10 to 210, a
			// value of 25 gives 10 + 200 * 25 / 100 = 60. Equal start and end values make the
			// double division give Infinity or NaN instead of throwing.
			return mapMinimum + dMapRange * (NumericOf(value) - dStartValue) / dAxisRange ;
		}

		#endregion // Map

		#region MapInverse

		/// <summary>
		/// Maps a location in the map range to the axis range and returns the corresponding value.
		/// </summary>
		/// <param name="loc">The location in the mapped range.</param>
		/// <param name="mapMinimum">The minimum of the mapped range.</param>
		/// <param name="mapMaximum">The maximum of the mapped range.</param>
		/// <returns>A value in the axis range.</returns>
		public virtual object MapInverse(double loc, double mapMinimum, double mapMaximum)
		{
			double dMapRange = mapMaximum - mapMinimum;
			double dStartValue = NumericOf(GetStartValue());
			double dAxisRange = NumericOf(GetEndValue()) - dStartValue;

			// This is the inverse of Map. With the same ranges, 60 gives 0 + 50 * 100 / 200 = 25
			// before it goes back through InverseNumericOf. A zero map range gives Infinity or
			// NaN.
			return InverseNumericOf(dStartValue + (loc - mapMinimum) * dAxisRange / dMapRange); 
		}
		#endregion // MapInverse

		#region InsideRange

		/// <summary>
		/// Returns whether the given value falls inside the axis range or not.
		/// </summary>
		/// <param name="value">Value whose inclusion in the range is to be tested.</param>
		/// <returns><b>true</b> if the value falls inside the axis; otherwise, <b>false</b>.</returns>
		public virtual bool InsideRange(object value)
		{
			double numericValue = NumericOf(value);

			// Both ends are inclusive. If the start lies above the end, or the value is NaN, the
			// result is always false.
			return numericValue >= NumericOf(GetStartValue()) &&
				numericValue <= NumericOf(GetEndValue());
		}

		#endregion // InsideRange

		#region NumericOf

		/// <summary>
		/// Returns the numeric equivalent of the given value on this axis.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The value as a double.</returns>
		public abstract double NumericOf(object value);

		#endregion // NumericOf
		
		#region InverseNumericOf

		/// <summary>
		/// Converts a number along an axis to a value that is above the axis.
		/// </summary>
		/// <param name="numericValue">The double representing the number along the axis.</param>
		/// <returns>The object that corresponds to the position on the axis.</returns>
		public abstract object InverseNumericOf(double numericValue);

		#endregion // InverseNumericOf

		#region SetStartValue
		
		/// <summary>
		/// Sets the start value for this axis.
		/// </summary>
		/// <param name="startValue">The start value.</param>
		public abstract void SetStartValue(object startValue);

		#endregion // SetStartValue

		#region SetEndValue

		/// <summary>
		/// Sets the end value for this axis.
		/// </summary>
		/// <param name="endValue">The end value.</param>
		public abstract void SetEndValue(object endValue);

		#endregion // SetEndValue

		#region SetTickmarkInterval

		/// <summary>
		/// Sets the tickmark interval for this axis.
		/// </summary>
		/// <param name="tickmarkInterval">The tickmark interval.</param>
		public abstract void SetTickmarkInterval(object tickmarkInterval);

		#endregion // SetTickmarkInterval

		#region Overrides

		#region ToString

		/// <summary>
		/// Returns the range of the axis as a string.
		/// </summary>
		public override string ToString()
		{
			// Gives text such as "0-100", and falls back to the base text when either end is null.
			object start = GetStartValue();
			object end = GetEndValue();

			if (start != null && end != null)
				return start.ToString() + "-" + end.ToString();

			return base.ToString();
		}

		#endregion // ToString

		#endregion // Overrides

		#endregion // Abstracts
	}
}
