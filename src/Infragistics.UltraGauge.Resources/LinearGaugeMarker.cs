using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	#region LinearGaugeMarker Class

	/// <summary>
	/// Abstract base class for the markers of a <see cref="LinearGaugeScale"/>.
	/// </summary>
	public abstract class LinearGaugeMarker : GaugeMarker, IHaveAxis
	{
		#region Private Variables

		private LinearGaugeScale _Scale;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeMarker"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected LinearGaugeMarker( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the scale the marker belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public LinearGaugeScale Scale
		{
			get { return this._Scale; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Called by LinearGaugeMarkerCollection when the marker is added or replaced, and when the
		/// collection's scale changes.
		/// </summary>
		internal void SetScale( LinearGaugeScale scale )
		{
			this._Scale = scale;
		}

		/// <summary>
		/// Returns the position, in pixels, of the <paramref name="value"/> along the scale; while the Response is enabled, of the value the marker has reached.
		/// </summary>
		public virtual double Map( object value )
		{
			// Without a scale there is no position, so NaN is returned instead of a pixel value.
			if ( this.Scale == null )
				return double.NaN;
			// While Response is enabled and has a current value, that value replaces the requested
			// one, so the marker is drawn where it has got to rather than at its target.
			if ( this.Response.Enabled && this.Response.GetCurrentValue( ) != null )
				value = this.Response.GetCurrentValue( );
			return this.Scale.Map( value );
		}

		/// <summary>
		/// Returns the scale.
		/// </summary>
		public override GaugeScale GetScale( )
		{
			return this.Scale;
		}

		/// <summary>
		/// Returns the axis of the scale.
		/// </summary>
		public Axis GetAxis( )
		{
			// Null when the marker is on no scale.
			return this.Scale == null ? null : this.Scale.Axis;
		}

		#endregion //Methods
	}

	#endregion //LinearGaugeMarker Class

	#region LinearGaugeMarkerCollection Class

	/// <summary>
	/// Defines a strongly typed collection of <see cref="LinearGaugeMarker"/> objects.
	/// </summary>
	public class LinearGaugeMarkerCollection : GaugeMarkerCollection
	{
		#region Private Variables

		private LinearGaugeScale _Scale;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeMarkerCollection"/>
		/// </summary>
		public LinearGaugeMarkerCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeMarkerCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public LinearGaugeMarkerCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Adds the specified <paramref name="marker"/> to the collection.
		/// </summary>
		public virtual int Add( LinearGaugeMarker marker )
		{
			return this.AddItem( marker );
		}

		/// <summary>
		/// Adds an item to the collection and hands it the scale.
		/// </summary>
		protected override int AddItem( GaugeCollectionObject obj )
		{
			// The scale is handed over before the marker is stored, so a marker is never held in
			// the collection without it.
			LinearGaugeMarker marker = obj as LinearGaugeMarker;
			if ( null != marker )
				marker.SetScale( this._Scale );
			return base.AddItem( obj );
		}

		/// <summary>
		/// Sets the item at the specified position and hands it the scale.
		/// </summary>
		protected override void SetItem( int index, GaugeCollectionObject obj )
		{
			LinearGaugeMarker marker = obj as LinearGaugeMarker;
			if ( null != marker )
				marker.SetScale( this._Scale );
			base.SetItem( index, obj );
		}

		internal void SetScale( LinearGaugeScale scale )
		{
			this._Scale = scale;
			// Re-points every existing marker at the new scale. Every item must be a
			// LinearGaugeMarker, as any other item makes the cast throw.
			foreach ( object o in this )
				( (LinearGaugeMarker)o ).SetScale( scale );
		}

		#endregion //Methods
	}

	#endregion //LinearGaugeMarkerCollection Class
}
