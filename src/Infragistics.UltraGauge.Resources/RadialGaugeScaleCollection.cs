using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeScaleCollection Class

	/// <summary>
	/// Defines a strongly typed collection of <see cref="RadialGaugeScale"/> objects.
	/// </summary>
	public class RadialGaugeScaleCollection : GaugeCollectionBase
	{
		#region Private Variables

		/// <summary>
		/// Null until SetGauge runs; scales added before then are handed a null gauge.
		/// </summary>
		private RadialGauge _Gauge;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeScaleCollection"/>
		/// </summary>
		public RadialGaugeScaleCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeScaleCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal RadialGaugeScaleCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Returns the scale at the <paramref name="index"/>.
		/// </summary>
		public RadialGaugeScale this[ int index ]
		{
			get { return this.GetItem( index ) as RadialGaugeScale; }
			set { this.SetItem( index, value ); }
		}

		/// <summary>
		/// Returns the gauge the scales belong to.
		/// </summary>
		[Browsable( false )]
		public virtual RadialGauge Gauge
		{
			get { return this._Gauge; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds the specified <paramref name="scale"/> to the collection.
		/// </summary>
		public virtual int Add( RadialGaugeScale scale )
		{
			return this.AddItem( scale );
		}

		/// <summary>
		/// Adds an item to the collection and hands it the gauge.
		/// </summary>
		protected override int AddItem( GaugeCollectionObject obj )
		{
			// Only RadialGaugeScale items receive the gauge, and they get it before the base add,
			// so a scale already knows its gauge once it is in the collection. Other item types
			// pass through unchanged.
			RadialGaugeScale scale = obj as RadialGaugeScale;
			if ( null != scale )
				scale.SetGauge( this.Gauge );
			return base.AddItem( obj );
		}

		/// <summary>
		/// Sets the item at the specified position and hands it the gauge.
		/// </summary>
		protected override void SetItem( int index, GaugeCollectionObject obj )
		{
			RadialGaugeScale scale = obj as RadialGaugeScale;
			if ( null != scale )
				scale.SetGauge( this.Gauge );
			base.SetItem( index, obj );
		}

		/// <summary>
		/// Later Add and SetItem calls hand out this gauge. The cast assumes every item is a
		/// RadialGaugeScale and throws InvalidCastException otherwise.
		/// </summary>
		internal void SetGauge( RadialGauge gauge )
		{
			this._Gauge = gauge;
			foreach ( object o in this )
				( (RadialGaugeScale)o ).SetGauge( gauge );
		}

		#endregion //Methods
	}

	#endregion //RadialGaugeScaleCollection Class
}
