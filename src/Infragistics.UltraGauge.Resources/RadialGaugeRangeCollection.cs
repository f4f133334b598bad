namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeRangeCollection Class

	/// <summary>
	/// Defines a strongly typed collection of <see cref="RadialGaugeRange"/> objects.
	/// </summary>
	public class RadialGaugeRangeCollection : GaugeRangeCollection
	{
		#region Private Variables

		/// <summary>
		/// Null until the owning scale calls SetScale. Each range added afterwards receives it in
		/// AddItem.
		/// </summary>
		private RadialGaugeScale _Scale;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeRangeCollection"/>
		/// </summary>
		public RadialGaugeRangeCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeRangeCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public RadialGaugeRangeCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Adds the specified <paramref name="range"/> to the collection.
		/// </summary>
		public virtual int Add( RadialGaugeRange range )
		{
			return this.AddItem( range );
		}

		/// <summary>
		/// Adds an item to the collection and hands it the scale.
		/// </summary>
		protected override int AddItem( GaugeCollectionObject obj )
		{
			// Objects that are not RadialGaugeRange are added without being given a scale.
			RadialGaugeRange range = obj as RadialGaugeRange;
			if ( null != range )
				range.SetScale( this._Scale );
			return base.AddItem( obj );
		}

		/// <summary>
		/// Pushes the scale to every existing range, as Clone does after copying the collection. A
		/// non-RadialGaugeRange entry makes the cast throw InvalidCastException.
		/// </summary>
		internal void SetScale( RadialGaugeScale scale )
		{
			this._Scale = scale;
			foreach ( object o in this )
				( (RadialGaugeRange)o ).SetScale( scale );
		}

		#endregion //Methods
	}

	#endregion //RadialGaugeRangeCollection Class
}
