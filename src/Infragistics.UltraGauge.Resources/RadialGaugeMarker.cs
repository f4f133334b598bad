using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeMarker Class

	/// <summary>
	/// Abstract base class for the markers of a <see cref="RadialGaugeScale"/>.
	/// </summary>
	public abstract class RadialGaugeMarker : GaugeMarker, IHaveAxis
	{
		#region Private Variables

		/// <summary>
		/// Assigned only through SetScale, normally by the owning RadialGaugeMarkerCollection. It
		/// is null until then.
		/// </summary>
		private RadialGaugeScale _Scale;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeMarker"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected RadialGaugeMarker( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the scale the marker belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RadialGaugeScale Scale
		{
			get { return this._Scale; }
		}

		#endregion //Properties

		#region Methods

		internal void SetScale( RadialGaugeScale scale )
		{
			this._Scale = scale;
		}

		/// <summary>
		/// Returns the angle, in degrees, of the <paramref name="value"/> on the scale; while the Response is enabled, of the value the marker has reached.
		/// </summary>
		public virtual double Map( object value )
		{
			// Returns NaN without a scale. The FillSceneGraph overrides shown return before
			// calling Map in that case.
			if ( this.Scale == null )
				return double.NaN;
			// An enabled Response with a current value overrides the argument. The angle then
			// tracks that value rather than the requested one.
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
			return this.Scale == null ? null : this.Scale.Axis;
		}

		#endregion //Methods
	}

	#endregion //RadialGaugeMarker Class

	#region RadialGaugeMarkerCollection Class

	/// <summary>
	/// Defines a strongly typed collection of <see cref="RadialGaugeMarker"/> objects.
	/// </summary>
	public class RadialGaugeMarkerCollection : GaugeMarkerCollection
	{
		#region Private Variables

		private RadialGaugeScale _Scale;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeMarkerCollection"/>
		/// </summary>
		public RadialGaugeMarkerCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeMarkerCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public RadialGaugeMarkerCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Returns the marker at the <paramref name="index"/>.
		/// </summary>
		public RadialGaugeMarker this[ int index ]
		{
			// Returns null when the item at the index is not a RadialGaugeMarker.
			get { return this.GetItem( index ) as RadialGaugeMarker; }
			set { this.SetItem( index, value ); }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds the specified <paramref name="marker"/> to the collection.
		/// </summary>
		public virtual int Add( RadialGaugeMarker marker )
		{
			return this.AddItem( marker );
		}

		/// <summary>
		/// Adds an item to the collection and hands it the scale.
		/// </summary>
		protected override int AddItem( GaugeCollectionObject obj )
		{
			// The scale is handed over before the base call, so the marker already has it when it
			// enters the collection. Items that are not RadialGaugeMarker are added without a
			// scale.
			RadialGaugeMarker marker = obj as RadialGaugeMarker;
			if ( null != marker )
				marker.SetScale( this._Scale );
			return base.AddItem( obj );
		}

		/// <summary>
		/// Sets the item at the specified position and hands it the scale.
		/// </summary>
		protected override void SetItem( int index, GaugeCollectionObject obj )
		{
			RadialGaugeMarker marker = obj as RadialGaugeMarker;
			if ( null != marker )
				marker.SetScale( this._Scale );
			base.SetItem( index, obj );
		}

		/// <summary>
		/// Markers already in the collection are updated too. Each item is cast, so this assumes
		/// the collection holds only RadialGaugeMarker instances.
		/// </summary>
		internal void SetScale( RadialGaugeScale scale )
		{
			this._Scale = scale;
			foreach ( object o in this )
				( (RadialGaugeMarker)o ).SetScale( scale );
		}

		#endregion //Methods
	}

	#endregion //RadialGaugeMarkerCollection Class
}
