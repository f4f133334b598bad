using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	#region GaugeEffect Class

	/// <summary>
	/// Abstract base class for effects: changes a caller makes to the whole scene before it is drawn.
	/// </summary>
	public abstract class GaugeEffect : GaugeCollectionObject
	{
		#region Member Variables

		private bool _Enabled = true;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeEffect"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeEffect( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets whether the effect is applied.
		/// </summary>
		[DefaultValue( true )]
		public virtual bool Enabled
		{
			get { return this._Enabled; }
			set { this._Enabled = value; this.Invalidate( ); }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Changes the scene.
		/// </summary>
		/// <param name="scene">The scene graph of the whole component.</param>
		public abstract void Apply( PrimitiveCollection scene );

		internal override bool ShouldSerialize( )
		{
			return base.ShouldSerialize( ) || !this._Enabled;
		}

		#endregion //Methods
	}

	#endregion //GaugeEffect Class

	#region GaugeEffectCollection Class

	/// <summary>
	/// Defines a strongly typed collection of <see cref="GaugeEffect"/> objects.
	/// </summary>
	public class GaugeEffectCollection : GaugeCollectionBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeEffectCollection"/>
		/// </summary>
		public GaugeEffectCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeEffectCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public GaugeEffectCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Adds the specified <paramref name="effect"/> to the collection.
		/// </summary>
		public virtual int Add( GaugeEffect effect )
		{
			return this.AddItem( effect );
		}

		#endregion //Methods
	}

	#endregion //GaugeEffectCollection Class
}
