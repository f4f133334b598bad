using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An axis for representing an axsis that contains values that can be represented as Double. A tickmark of this axis corresponds to a multiple of the specified interval.
	/// </summary>
	/// <seealso cref="TimeAxis"/>
	public class NumericAxis : Axis
	{
		/// <summary>
		/// Creates a new NumericAxis for the given gauge component.
		/// </summary>
		/// <param name="startValue">The starting value of the axis.</param>
		/// <param name="endValue">The end value of the axis.</param>
		/// <param name="tickmarkInterval">The interval between each tick mark.</param>
		public NumericAxis(double startValue, double endValue, double tickmarkInterval)
			: this( null )
		{
			// Each setter calls Invalidate, so this constructor invalidates three times.
			this.StartValue = startValue;
			this.EndValue = endValue;
			this.TickmarkInterval = tickmarkInterval;
		}


		/// <summary>
		/// Creates a new NumericAxis for the given gauge component.
		/// </summary>
		public NumericAxis()
			: this(null)
		{
		}

		/// <summary>
		/// These defaults must agree with the DefaultValue attributes and with the comparisons in
		/// ShouldSerialize.
		/// </summary>
		private double _StartValue = 0;
		private double _EndValue = 10;
		private double _TickmarkInterval = 1;

		/// <summary>
		/// protected ctor.
		/// </summary>
		/// <param name="gaugeComponent">The containing gauge component.</param>
		protected internal NumericAxis( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
		}

		#region StartValue

		/// <summary>
		/// Gets or sets the start value for the axis.
		/// </summary>
		/// <remarks>
		/// The starting value of the numeric axis. For example a NumericAxis with a
		/// StartValue of 30 and an EndValue of 100 would have all its tickmarks 
		/// rendered starting near the 30 position on the scale.
		/// 
		/// For more detail about how a value is numerically mapped to specific angular values, see the Map 
		/// method. For the numeric equivalent of a point use the NumericOf method.
		/// </remarks>
		[DefaultValue(0d)]
		[LocalizedDescription("SR_NumericAxis_StartValue")]
		[PersistenceMode(PersistenceMode.Attribute)]
		public virtual double StartValue
		{
			get { return _StartValue; }
			set
			{
				_StartValue = value;
				Invalidate();
			}
		}

		#endregion // StartValue

		#region EndValue

		/// <summary>
		/// Determines the end scalar value for an axis.
		/// </summary>
		/// <remarks>
		/// The ending value of the numeric axis. For example a NumericAxis with a
		/// StartValue of 30 and an EndValue of 100 would have all its tickmarks 
		/// rendered ending near the 100 position on the scale.
		/// 
		/// For more detail about how a value is numerically mapped to specific angular values, see the Map 
		/// method. For the numeric equivalent of a point use the NumericOf method.
		/// 
		/// You can use the EndValue and StartValue of a NumericAxis in conjunction with the CircularGauge.ScaleStartAngle and 
		/// CircularGauge.ScaleSweepAngle .
		/// 
		/// For code sample see the online help for the <see cref="CircularGauge.ScaleStartAngle"/> or <see cref="NumericAxis.TickmarkInterval"/>
		/// </remarks>
		[DefaultValue(10d)]
		[LocalizedDescription("SR_NumericAxis_EndValue")]
		[PersistenceMode(PersistenceMode.Attribute)]
		public virtual double EndValue
		{
			get { return _EndValue; }
			set
			{
				_EndValue = value;
				Invalidate();
			}
		}

		#endregion // EndValue

		#region TickmarkInterval

		/// <summary>
		/// The interval between each tickmark of the numeric axis.
		/// </summary>
		/// <remarks>
		/// The value which shows the interval between each tick mark of the numeric axis. For example, a NumericAxis 
		/// that has a StartValue of 30, EndValue of 100, and a TickmarkInterval of 10 would have 
		/// major tickmarks rendered at 30, 40, 50, 60, 70, 80, 90, and 100.
		/// 
		/// For more detail about how a value is numerically mapped to specific angular values, see the Map 
		/// method. For the numeric equivalent of a point use the NumericOf method.
		/// 
		/// For code sample see the online help for the <see cref="NumericAxis.EndValue"/>
		/// </remarks>
		[DefaultValue(1d)]
		[LocalizedDescription("SR_NumericAxis_TickmarkInterval")]
		[PersistenceMode(PersistenceMode.Attribute)]
		public virtual double TickmarkInterval
		{
			get { return _TickmarkInterval; }
			set
			{
				_TickmarkInterval = value;
				Invalidate();
			}
		}

		#endregion // TickmarkInterval

		#region GetNumericTickmarks

		/// <summary>
		/// Returns the position of each tickmark as a floating point number,
		/// essentially the input angle or the mapped value if available.
		/// </summary>
		/// <param name="frequency">The frequency of the major tickmarks.</param>
		/// <param name="postInitial">The number to move the starting value toward the ending value.</param>
		/// <param name="preTerminal">The number to move the ending value toward the starting value.</param>
		/// <returns>The tickmark values, or <b>null</b> if the interval does not lead from the start to the end value.</returns>
		public virtual double[] GetNumericTickmarks(double frequency,
													double postInitial,
													double preTerminal)
		{
			// Returns null when the interval is zero or points away from EndValue, which would
			// otherwise make the loop never end. Equal start and end values always return null,
			// whatever the interval's sign.
			if ((StartValue >= EndValue && TickmarkInterval >= 0) ||
				(EndValue >= StartValue && TickmarkInterval <= 0))
				return null;

				ArrayList tickmarks = new ArrayList();

			// Stepping in decimal avoids binary drift. In double, adding 0.1 ten times to 0 gives
			// 0.9999999999999999 and would drop the last tick. Casting NaN, Infinity or values
			// outside decimal's range throws OverflowException.
			decimal dStartValue = (decimal)(StartValue);
			decimal dEndValue = (decimal)(EndValue);
			decimal dTickmarkInterval = (decimal)(TickmarkInterval);
			// NaN means the argument was not supplied and counts as zero.
			decimal dFrequency = double.IsNaN(frequency) ? 0 : (decimal)(frequency);
			decimal dPostInitial = double.IsNaN(postInitial) ? 0 : (decimal)(postInitial);
			decimal dPreTerminal = double.IsNaN(preTerminal) ? 0 : (decimal)(preTerminal);


			// A frequency of zero would give a zero step and an endless loop, so it becomes 1.
			if (dFrequency == 0)
				dFrequency = 1;

			// The sign of the interval picks both the direction of the postInitial offset and the
			// end test. For example, start 30, end 100, interval 10, frequency 2, postInitial 5
			// gives 35, 55, 75, 95.
			for (decimal number = dStartValue + dPostInitial * Math.Sign(dTickmarkInterval);
				dTickmarkInterval > 0 ? number <= dEndValue - dPreTerminal : number >= dEndValue + dPreTerminal;
				number += dTickmarkInterval * dFrequency)
				tickmarks.Add((double)number);

			// Empty only if the offsets push the first value past the adjusted end.
			return (double[])tickmarks.ToArray(typeof(double));
		}

		#endregion // GetNumericTickmarks

		#region GetTickmarkValues

		/// <summary>
		/// Returns the tickmark values.
		/// </summary>
		/// <param name="frequency">The frequency of the major tickmarks. Double.NaN indicates no frequency.</param>
		/// <param name="postInitial">The number to move the starting value toward the ending value. Must be &gt;=0. Double.NaN indicates no post initial value.</param>
		/// <param name="preTerminal">The number to move the ending value toward the starting value. Must be &gt;=0. Double.NaN indicates no pre terminal value.</param>
		/// <returns>The array of values for the major tickmarks.</returns>
		public override Array GetTickmarkValues(double frequency,
												double postInitial,
												double preTerminal)
		{
			// Passes through null when GetNumericTickmarks finds no valid range.
			return GetNumericTickmarks(frequency, postInitial, preTerminal);
		} 

		#endregion // GetTickmarkValues

		#region GetStartValue

		/// <summary>
		/// Returns the starting value of this axis.
		/// </summary>
		/// <returns>An Object that represents the lower range of the axis.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetStartValue()
		{
			return StartValue;
		}

		#endregion // GetStartValue

		#region GetEndValue

		/// <summary>
		/// Returns the ending value of this axis.
		/// </summary>
		/// <returns>An Object that represents the higher range of the axis.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetEndValue()
		{
			return EndValue;
		}

		#endregion // GetEndValue

		#region GetTickmarkInterval

		/// <summary>
		/// Returns the interval between the tickmarks on this axis.
		/// </summary>
		/// <returns>An Object that represents the amount between the tickmarks.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetTickmarkInterval()
		{
			return TickmarkInterval;
		}

		#endregion // GetTickmarkInterval

		#region NumericOf

		/// <summary>
		/// Returns numeric number for the given value.
		/// </summary>
		/// <param name="value">The value as an Object.</param>
		/// <returns>The value as a double</returns>
		public override double NumericOf(object value)
		{
			// Non-numeric input, null and DateTime all map to NaN rather than throwing.
			return MathUtil.GetDouble( value );
		}

		#endregion // NumericOf

		#region InverseNumericOf

		/// <summary>
		/// Converts a number along an axis to a value that is above the axis.
		/// </summary>
		/// <param name="numericValue">The double representing the number along the axis.</param>
		/// <returns>The object that corresponds to the position on the axis.</returns>
		public override object InverseNumericOf(double numericValue)
		{
			// Numeric axis values are their own numeric form, so this is the identity.
			return numericValue;
		} 

		#endregion // InverseNumericOf

		#region OnClone

		/// <summary>
		/// Creates a new deep copy.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return Clone();
		} 

		#endregion // OnClone

		#region Clone

		/// <summary>
		/// Creates a new deep copy.
		/// </summary>
		public virtual NumericAxis Clone()
		{
			NumericAxis axis = new NumericAxis();

			axis.StartValue = this.StartValue;
			axis.EndValue = this.EndValue;
			axis.TickmarkInterval = this.TickmarkInterval;

			// The component is set last, after the value setters have called Invalidate.
			axis.SetComponent( GaugeComponent );

			return axis;
		}

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether design-time serialization is required.
		/// </summary>
		/// <returns>True if serialization is required; otherwise false.</returns>
		internal override bool ShouldSerialize()
		{
			// Compares the fields against the literal defaults, so any change to the initializers
			// must be mirrored here.
			return base.ShouldSerialize() ||
					this._StartValue != 0 ||
					this._EndValue != 10 ||
					this._TickmarkInterval != 1;
		}

		#endregion ShouldSerialize

		#endregion // Clone

		#region SetStartValue
		
		/// <summary>
		/// Sets the start value for this axis.
		/// </summary>
		/// <param name="startValue">The double value.</param>
		public override void SetStartValue(object startValue)
		{
			// Unlike NumericOf, this throws for unconvertible input, and a null argument sets 0.
			StartValue = Convert.ToDouble(startValue);
		}

		#endregion // SetStartValue

		#region SetEndValue

		/// <summary>
		/// Sets the end value for this axis.
		/// </summary>
		/// <param name="endValue">The double value.</param>
		public override void SetEndValue(object endValue)
		{
			EndValue = Convert.ToDouble(endValue);
		}

		#endregion // SetEndValue

		#region SetTickmarkInterval

		/// <summary>
		/// Sets the tickmark interval for this axis.
		/// </summary>
		/// <param name="tickmarkInterval">The double value.</param>
		public override void SetTickmarkInterval(object tickmarkInterval)
		{
			TickmarkInterval = Convert.ToDouble(tickmarkInterval);
		}

		#endregion // SetTickmarkInterval
	}
}
