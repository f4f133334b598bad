using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	#region LinearGaugeRange Class

	/// <summary>
	/// A range of a <see cref="LinearGaugeScale"/>, drawn as a box over the scale between its start and end values.
	/// </summary>
	public class LinearGaugeRange : GaugeRange
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeRange"/>
		/// </summary>
		public LinearGaugeRange( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeRange"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal LinearGaugeRange( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Methods

		/// <summary>
		/// Adds a box over the scale's bounds between the positions of <see cref="GaugeRange.StartValue"/> and <see cref="GaugeRange.EndValue"/>.
		/// </summary>
		public override void FillSceneGraph( PrimitiveCollection scene, Rectangle gaugeBounds )
		{
			// Nothing is drawn unless the scale is a LinearGaugeScale on a LinearGauge with an
			// axis, and the range itself is visible.
			LinearGaugeScale scale = this.Scale as LinearGaugeScale;
			LinearGauge gauge = scale == null ? null : scale.Gauge as LinearGauge;
			if ( gauge == null || scale.Axis == null || !this.Visible )
				return;

			Rectangle scaleBounds = scale.GetScaleBounds( gaugeBounds );
			Rectangle bounds;
			// In a vertical gauge the axis runs along X. Values map between the scale's left and
			// right edges, and the box spans the scale's full height.
			if ( LinearOrientation.Vertical == gauge.Orientation )
			{
				int start = (int)scale.Axis.Map( this.StartValue, scaleBounds.Left, scaleBounds.Right );
				int end = (int)scale.Axis.Map( this.EndValue, scaleBounds.Left, scaleBounds.Right );
				// Min and Abs keep the width non-negative when EndValue maps left of StartValue.
				// For example, start 80 and end 30 give x 30 and width 50.
				bounds = new Rectangle( Math.Min( start, end ), scaleBounds.Top, Math.Abs( end - start ), scaleBounds.Height );
			}
			else
			{
				// Mapping from Bottom to Top puts larger values at smaller Y, so the box starts at
				// whichever position is smaller.
				int start = (int)scale.Axis.Map( this.StartValue, scaleBounds.Bottom, scaleBounds.Top );
				int end = (int)scale.Axis.Map( this.EndValue, scaleBounds.Bottom, scaleBounds.Top );
				bounds = new Rectangle( scaleBounds.Left, Math.Min( start, end ), scaleBounds.Width, Math.Abs( end - start ) );
			}

			Box box = new Box( bounds );
			box.BrushElement = this.BrushElement;
			box.StrokeElement = this.StrokeElement;
			box.Element = this;
			scene.Add( box );
		}

		/// <summary>
		/// Returns a copy of the range.
		/// </summary>
		public virtual LinearGaugeRange Clone( )
		{
			// The copy gets no scale here. AddItem on a LinearGaugeRangeCollection hands it one.
			LinearGaugeRange range = new LinearGaugeRange( );
			range.SetComponent( this.GaugeComponent );
			if ( this.BrushElement != null )
				range.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			if ( this.StrokeElement != null )
				range.StrokeElement = this.StrokeElement.Clone( );
			range.StartValue = this.StartValue;
			range.EndValue = this.EndValue;
			range.Key = this.Key;
			range.Visible = this.Visible;
			return range;
		}

		/// <summary>
		/// Returns a copy of the range.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone( )
		{
			return this.Clone( );
		}

		#endregion //Methods
	}

	#endregion //LinearGaugeRange Class

	#region LinearGaugeRangeCollection Class

	/// <summary>
	/// Defines a strongly typed collection of <see cref="LinearGaugeRange"/> objects.
	/// </summary>
	public class LinearGaugeRangeCollection : GaugeRangeCollection
	{
		#region Private Variables

		private LinearGaugeScale _Scale;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeRangeCollection"/>
		/// </summary>
		public LinearGaugeRangeCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeRangeCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public LinearGaugeRangeCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Adds the specified <paramref name="range"/> to the collection.
		/// </summary>
		public virtual int Add( LinearGaugeRange range )
		{
			return this.AddItem( range );
		}

		/// <summary>
		/// Adds an item to the collection and hands it the scale.
		/// </summary>
		protected override int AddItem( GaugeCollectionObject obj )
		{
			LinearGaugeRange range = obj as LinearGaugeRange;
			// Items that are not a LinearGaugeRange are added without a scale.
			if ( null != range )
				range.SetScale( this._Scale );
			return base.AddItem( obj );
		}

		internal void SetScale( LinearGaugeScale scale )
		{
			// Kept so that ranges added later receive the same scale. Items already in the
			// collection are updated as well.
			this._Scale = scale;
			foreach ( object o in this )
				( (LinearGaugeRange)o ).SetScale( scale );
		}

		#endregion //Methods
	}

	#endregion //LinearGaugeRangeCollection Class
}
