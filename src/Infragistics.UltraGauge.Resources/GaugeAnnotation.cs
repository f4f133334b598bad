using System.ComponentModel;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	#region GaugeAnnotation Class

	/// <summary>
	/// Abstract base class for annotations: elements a caller draws over a gauge component or a gauge.
	/// </summary>
	public abstract class GaugeAnnotation : GaugeCollectionObject
	{
		#region Member Variables

		/// <summary>
		/// The default is true, matching DefaultValue. ShouldSerialize relies on this to persist
		/// only a hidden annotation.
		/// </summary>
		private bool _Visible = true;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeAnnotation"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeAnnotation( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets whether the annotation is drawn.
		/// </summary>
		[DefaultValue( true )]
		public virtual bool Visible
		{
			get { return this._Visible; }
			// The repaint follows the store so it draws the new visibility.
			set { this._Visible = value; this.Invalidate( ); }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds the primitives of the annotation to the scene.
		/// </summary>
		/// <param name="scene">Target scene graph.</param>
		/// <param name="bounds">Bounds of the component or gauge the annotation is drawn over.</param>
		public abstract void Render( PrimitiveCollection scene, Rectangle bounds );

		internal override bool ShouldSerialize( )
		{
			// A hidden annotation must be persisted even when the base reports nothing to save.
			// Otherwise reloading would show it again.
			return base.ShouldSerialize( ) || !this._Visible;
		}

		#endregion //Methods
	}

	#endregion //GaugeAnnotation Class

	#region GaugeAnnotationCollection Class

	/// <summary>
	/// Defines a strongly typed collection of <see cref="GaugeAnnotation"/> objects.
	/// </summary>
	public class GaugeAnnotationCollection : GaugeCollectionBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeAnnotationCollection"/>
		/// </summary>
		public GaugeAnnotationCollection( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeAnnotationCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public GaugeAnnotationCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Adds the specified <paramref name="annotation"/> to the collection.
		/// </summary>
		public virtual int Add( GaugeAnnotation annotation )
		{
			// Returns the index given by AddItem.
			return this.AddItem( annotation );
		}

		#endregion //Methods
	}

	#endregion //GaugeAnnotationCollection Class
}
