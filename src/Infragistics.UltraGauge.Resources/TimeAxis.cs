using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An axis for representing an axsis that contains TimeSpan or DateTime values, or a combination. A tickmark of this axis corresponds to 
	/// a multiple of the specified interval.
	/// </summary>
	/// <seealso cref="NumericAxis"/>
	public class TimeAxis : Axis
	{
		/// <summary>
		/// Creates a new TimeAxis for the given gauge component.
		/// </summary>
		/// <param name="startValue">The starting value of the axis.</param>
		/// <param name="endValue">The end value of the axis.</param>
		/// <param name="tickmarkInterval">The interval between each tick mark.</param>
		public TimeAxis(DateTime startValue, DateTime endValue, TimeSpan tickmarkInterval)
			: this(null)
		{
			this.StartValue       = startValue;
			this.EndValue         = endValue;
			this.TickmarkInterval = tickmarkInterval;
		}


		/// <summary>
		/// Creates a new TimeAxis for the given gauge component.
		/// </summary>
		public TimeAxis()
			: this(null)
		{
		}

		private DateTime _StartValue = DateTime.MinValue;
		private DateTime _EndValue   = DateTime.MinValue;
		/// <summary>
		/// TimeSpan.MinValue is negative, so an axis whose end lies after its start yields no
		/// tickmarks until an interval is set.
		/// </summary>
		private TimeSpan _TickmarkInterval = TimeSpan.MinValue;

		/// <summary>
		/// protected ctor.
		/// </summary>
		/// <param name="gaugeComponent">The containing gauge component.</param>
		protected internal TimeAxis( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
		}

		#region StartValue

		/// <summary>
		/// Gets or sets the start value for the axis.
		/// </summary>
		/// <remarks>
		/// The starting value of the TimeAxis. For example a TimeAxis with a
		/// StartValue of 30 and an EndValue of 100 would have all its tickmarks 
		/// rendered starting near the 30 position on the scale.
		/// 
		/// For more detail about how a value is mapped to specific angular values, see the Map 
		/// method. For the numeric equivalent of a point use the NumericOf method.
		/// </remarks>
		[LocalizedDescription("SR_TimeAxis_StartValue")]
		[DefaultValue(typeof(DateTime), "")]
		[PersistenceMode(PersistenceMode.Attribute)]
		public virtual DateTime StartValue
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
		/// The ending value of the TimeAxis.
		/// </summary>
		/// <remarks>
		/// The ending value of the TimeAxis. For example a TimeAxis with a
		/// StartValue of 30 and an EndValue of 100 would have all its major tickmarks 
		/// rendered ending near the 100 position on the scale.
		/// 
		/// For more detail about how a value is numerically mapped to specific angular values, 
		/// see the Map method. For the numeric equivalent of a point use the NumericOf method.
		/// </remarks>
		[LocalizedDescription("SR_TimeAxis_EndValue")]
		[DefaultValue(typeof(DateTime),"")]
		[PersistenceMode(PersistenceMode.Attribute)]
		public virtual DateTime EndValue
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
		/// Gets or sets the interval between the tickmarks on this axis.
		/// </summary>
		[LocalizedDescription("SR_TimeAxis_TickmarkInterval")]
		[DefaultValue(typeof(TimeSpan),"")]
		[PersistenceMode(PersistenceMode.Attribute)]
		public virtual TimeSpan TickmarkInterval
		{
			get { return _TickmarkInterval; }
			set
			{
				_TickmarkInterval = value;
				Invalidate();
			}
		}

		#endregion // TickmarkInterval

		#region GetDateTimeTickmarks

		/// <summary>
		/// Returns the DateTime at each tickmark in the specifed range.
		/// </summary>
		/// <param name="frequency">The frequency of the major tickmarks.</param>
		/// <param name="postInitial">The number in ticks to move the starting value toward the ending value.</param>
		/// <param name="preTerminal">The number in ticks to move the ending value toward the starting value.</param>
		/// <returns>The tickmark values, or <b>null</b> if the interval is not usable for the range.</returns>
		public virtual DateTime[] GetDateTimeTickmarks(double frequency,
														double postInitial,
														double preTerminal)
		{
			// A frequency of zero or NaN falls back to 1 so the step is never zero. NaN offsets
			// become no offset.
			if (frequency == 0 || double.IsNaN(frequency))
				frequency = 1;
			if (double.IsNaN(postInitial))
				postInitial = 0;
			if (double.IsNaN(preTerminal))
				preTerminal = 0;

			// Returns null when the interval points away from EndValue or is zero. It also returns
			// null when the range would hold more than 10,000 intervals, that is, a ratio below
			// 0.0001. For example, a one-day range with a one-second interval gives 86,400
			// intervals and is refused.
			if ((this.StartValue > this.EndValue && this.TickmarkInterval.Ticks >= 0) ||
				(this.EndValue > this.StartValue && this.TickmarkInterval.Ticks <= 0) ||
				this.TickmarkInterval.Ticks == 0 ||
				TickmarkInterval.Ticks / (double)(this.EndValue - this.StartValue).Ticks < 0.0001)
				return null;

			ArrayList tickmarks = new ArrayList();
			DateTime endValue   = this.EndValue;

			// The direction follows the interval's sign, so the loop can also walk from a later
			// start down to an earlier end. postInitial is signed to move toward the end, and
			// preTerminal is added or subtracted to pull the end toward the start.
			int direction = Math.Sign(this.TickmarkInterval.Ticks);
			// The step is TickmarkInterval times frequency, cut to whole ticks. With start 09:00,
			// end 10:00 and a 15-minute interval, frequency 1 yields 09:00, 09:15, 09:30, 09:45
			// and 10:00, and frequency 2 yields 09:00, 09:30 and 10:00. The end is included when a
			// step lands on it exactly. Fractions of a tick in the offsets are dropped.
			for (DateTime tickMark = StartValue + new TimeSpan((long)postInitial * direction);
				direction > 0 ? tickMark <= endValue - new TimeSpan((long)preTerminal) : tickMark >= endValue + new TimeSpan((long)preTerminal);
				tickMark += new TimeSpan((long)(this.TickmarkInterval.Ticks * frequency) ))
				tickmarks.Add(tickMark);

			return (DateTime[])tickmarks.ToArray(typeof(DateTime));
		}

		#endregion // GetDateTimeTickmarks

		#region GetTickmarkValues

		/// <summary>
		/// Returns the tickmark values.
		/// </summary>
		/// <param name="frequency">The frequency of the major tickmarks.</param>
		/// <param name="postInitial">The number in ticks to move the starting value toward the ending value.</param>
		/// <param name="preTerminal">The number in ticks to move the ending value toward the starting value.</param>
		/// <returns>The array of values for the major tickmarks.</returns>
		public override Array GetTickmarkValues(double frequency, 
												double postInitial, 
												double preTerminal)
		{
			return GetDateTimeTickmarks(frequency, postInitial, preTerminal);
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
		/// Converts a DateTime, a TimeSpan or a string holding a date to its number of ticks.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The number of ticks, or Double.NaN if the value is null or cannot be parsed as a date.</returns>
		public override double NumericOf(object value)
		{
			if (value is DateTime)
			{
				DateTime date = (DateTime)value;
				return date.Ticks;
			}
			if (value is TimeSpan)
			{
				// A TimeSpan gives its raw tick count, the same scale as a date's ticks.
				return ((TimeSpan)value).Ticks;
			}
			if (value == null)
				return double.NaN;

			try
			{
				// The string is parsed by DateTime.Parse under the current culture. Only a
				// FormatException maps to NaN, and other exceptions propagate.
				DateTime date = DateTime.Parse(value.ToString());

				return date.Ticks;
			}
			catch (FormatException)
			{
				return double.NaN;
			}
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
			// The fraction is truncated. A value outside the DateTime tick range throws
			// ArgumentOutOfRangeException.
			return new DateTime((long)numericValue);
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
		public virtual TimeAxis Clone()
		{
			TimeAxis axis = new TimeAxis();

			axis.StartValue = this.StartValue;
			axis.EndValue = this.EndValue;
			axis.TickmarkInterval = this.TickmarkInterval;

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
			// The defaults are MinValue for both ends and TimeSpan.MinValue for the interval, so
			// any other value forces serialization.
			return base.ShouldSerialize() ||
					!this._StartValue.Equals(DateTime.MinValue) ||
					!this._EndValue.Equals(DateTime.MinValue) ||
					!this._TickmarkInterval.Equals(TimeSpan.MinValue);
		}

		#endregion ShouldSerialize

		#endregion // Clone

		#region SetStartValue

		/// <summary>
		/// Sets the start value for this axis.
		/// </summary>
		/// <param name="startValue">The start value.</param>
		public override void SetStartValue(object startValue)
		{
			// Convert.ToDateTime accepts a DateTime, a string or null (null gives
			// DateTime.MinValue). Other types throw.
			StartValue = Convert.ToDateTime(startValue);
		}

		#endregion // SetStartValue

		#region SetEndValue

		/// <summary>
		/// Sets the end value for this axis.
		/// </summary>
		/// <param name="endValue">The end value.</param>
		public override void SetEndValue(object endValue)
		{
			EndValue = Convert.ToDateTime(endValue);
		}

		#endregion // SetEndValue

		#region SetTickmarkInterval

		/// <summary>
		/// Sets the tickmark interval for this axis.
		/// </summary>
		/// <param name="tickmarkInterval">The tickmark interval.</param>
		public override void SetTickmarkInterval(object tickmarkInterval)
		{
			// This is an unboxing cast, so anything but a boxed TimeSpan throws
			// InvalidCastException.
			TickmarkInterval = (TimeSpan)tickmarkInterval;
		}

		#endregion // SetTickmarkInterval
	}
}
