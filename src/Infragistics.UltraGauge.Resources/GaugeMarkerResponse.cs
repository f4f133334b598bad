using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Object that handles response behavior for LinearMarker and RadialMarker.
	/// </summary>
	public class GaugeMarkerResponse : GaugeAppearanceObject
	{
		#region Private Vars
		private object _PreviousValue = null;
		private object _NextValue = null;
		private TimeSpan _RefreshRate = new TimeSpan( 0, 0, 0, 0, 100 );
		private TimeSpan _ResponseTime = new TimeSpan( 0, 0, 1 );
		private double _StaticGain = 1.0;
		private bool _Enabled;
		private Timer _Timer = new Timer();
		private Stopwatch _StopWatch = new Stopwatch();
		private IHaveAxis _AxisProvider;
		#endregion //Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the GaugeMarkerResponse class.
		/// </summary>
		public GaugeMarkerResponse(): this( null, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the GaugeMarkerResponse class.
		/// </summary>
		/// <param name="gaugeComponent"></param>
		/// <param name="axisProvider">The object capable of providing an axis.</param>
		public GaugeMarkerResponse( IGaugeComponent gaugeComponent, IHaveAxis axisProvider ) : base( gaugeComponent )
		{
			// Subscribed once here. The timer is started by NewValue and stopped by Timer_Tick
			// once the marker settles.
			this.Timer.Tick += new EventHandler( this.Timer_Tick );
			this.AxisProvider = axisProvider;
		}
		#endregion //Constructor



		#region Public Properties
		/// <summary>
		/// Gets or sets the RefreshRate.
		/// </summary>
		[LocalizedDescription( "SR_GaugeMarkerResponse_RefreshRate" )]
		[DefaultValue( typeof( TimeSpan ), "00:00:00.1000000" )]
		public virtual TimeSpan RefreshRate
		{ 
			get { return this._RefreshRate; }
			// Interval takes whole milliseconds, so any sub-millisecond part is dropped. The
			// Windows Forms timer rejects intervals below 1 ms, so RefreshRate must be at least
			// that.
			set { this._RefreshRate = value; this.Timer.Interval = (int)this.RefreshRate.TotalMilliseconds; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the ResponseTime.
		/// </summary>
		[LocalizedDescription( "SR_GaugeMarkerResponse_ResponseTime" )]
		[DefaultValue( typeof( TimeSpan ), "00:00:01" )]
		public virtual TimeSpan ResponseTime
		{ 
			get { return this._ResponseTime; }
			set { this._ResponseTime = value; this.Invalidate();}
		}

		/// <summary>
		/// Gets or sets the StaticGain.
		/// </summary>
		[LocalizedDescription( "SR_GaugeMarkerResponse_StaticGain" )]
		[DefaultValue( 1.0 )]
		public virtual double StaticGain
		{ 
			get { return this._StaticGain; }
			set { this._StaticGain = value; this.Invalidate();}
		}

		/// <summary>
		/// Gets or sets the Enabled.
		/// </summary>
		[LocalizedDescription( "SR_GaugeMarkerResponse_Enabled" )]
		[DefaultValue( false )]
		public virtual bool Enabled
		{ 
			get { return this._Enabled; }
			set { this._Enabled = value; this.Invalidate();}
		}


		/// <summary>
		/// Gets the Timer.
		/// </summary>
		private Timer Timer
		{ 
			get { return this._Timer; }
		}

		/// <summary>
		/// Gets the StopWatch.
		/// </summary>
		private Stopwatch StopWatch
		{ 
			get { return this._StopWatch; }
		}

		private object PreviousValue
		{ 
			get { return this._PreviousValue; }
			set { this._PreviousValue = value; }
		}

		private object NextValue
		{ 
			get { return this._NextValue; }
			set { this._NextValue = value; }
		}
		#endregion //Public Properties

		#region Private Methods
		/// <summary>
		/// Moves PreviousValue exponentially toward StaticGain times NextValue. While the provider
		/// returns no axis, nothing changes and the timer keeps running.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e)
		{
			Axis axis = this.AxisProvider.GetAxis();

			if (axis != null)
			{
				double prevNumeric = axis.NumericOf(this.PreviousValue);
				double nextNumeric = axis.NumericOf(this.NextValue);
				double numericValueDelta = (this.StaticGain * nextNumeric - prevNumeric) / axis.GetNumericRange();
				// The tick ratio uses long division before halving. With the defaults, 10,000,000
				// / 1,000,000 = 10, halved to 5, so tau = 50,000,000 ticks times the jump as a
				// fraction of the axis range. Larger jumps therefore settle more slowly.
				double tau = this.ResponseTime.Ticks * (this.ResponseTime.Ticks / this.RefreshRate.Ticks / 2.0) * Math.Abs(numericValueDelta);
				
				// Decay is measured over the time since the last tick. Restarting right after
				// keeps each tick's step independent of earlier ones.
				double decay = Math.Exp(-this.StopWatch.Elapsed.Ticks / tau);
				this.StopWatch.Restart();

				double newNumeric = this.StaticGain * nextNumeric;

				prevNumeric = decay * ( prevNumeric - newNumeric ) + newNumeric;
				// A zero jump gives a tau of 0, and a zero elapsed time over it yields NaN.
				// Snapping to the target ends the animation instead.
				if (double.IsNaN(prevNumeric))
					prevNumeric = newNumeric;

				this.PreviousValue = axis.InverseNumericOf(prevNumeric);
				
				// Stopping needs exact equality, which is reached once decay underflows to 0 or
				// the remaining gap rounds away.
				if (prevNumeric == newNumeric || double.IsNaN(prevNumeric))
				{ 
					this.Timer.Stop();
					this.StopWatch.Stop();
					this.StopWatch.Reset();
				}

				this.Invalidate();
			}
		}

		/// <summary>
		/// The first value is shown without animation. Later values only retarget, and a running
		/// timer is left alone, so motion continues from the current position.
		/// </summary>
		internal void NewValue( object value )
		{
			if (this.PreviousValue == null)
				this.PreviousValue = value;
			else
			{
				this.NextValue = value;
				if ( !this.Timer.Enabled )
				{
					this.Timer.Interval = (int)this.RefreshRate.TotalMilliseconds;
					this.Timer.Start();
					this.StopWatch.Start();
				}
			}
		}

		private IHaveAxis AxisProvider
        {
			get { return _AxisProvider; }
			set { _AxisProvider = value; }
		}
	

		/// <summary>
		/// Gets the current value, subject to possible response calculations.
		/// </summary>
		/// <returns>The current value.</returns>
		public object GetCurrentValue()
		{
			// Returns null until NewValue has been called.
			return this.PreviousValue;
		}
		#endregion //Private Methods
	}
}
