using System.ComponentModel;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeBarMarker Class

	/// <summary>
	/// A marker drawn as a ring segment from the start of its scale to its value.
	/// </summary>
	public class RadialGaugeBarMarker : RadialGaugeMarker
	{
		#region Member Variables

		/// <summary>
		/// These defaults must match the DefaultValue attributes and the literals ShouldSerialize
		/// compares against. If one changes without the others, what gets persisted changes.
		/// </summary>
		private double _InnerExtent = 50;
		private double _OuterExtent = 100;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeBarMarker"/>
		/// </summary>
		public RadialGaugeBarMarker( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeBarMarker"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal RadialGaugeBarMarker( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the inner edge of the bar as a percent of the distance from the center of the dial to its bounds.
		/// </summary>
		[DefaultValue( 50d )]
		public virtual double InnerExtent
		{
			get { return this._InnerExtent; }
			set { this._InnerExtent = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the outer edge of the bar as a percent of the distance from the center of the dial to its bounds.
		/// </summary>
		[DefaultValue( 100d )]
		public virtual double OuterExtent
		{
			get { return this._OuterExtent; }
			set { this._OuterExtent = value; this.Invalidate(); }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds the bar to the scene.
		/// </summary>
		public override void FillSceneGraph( PrimitiveCollection scene, Rectangle gaugeBounds )
		{
			if ( this.Scale == null )
				return;

			// The wedge always starts at the scale's start angle, not at zero. Both extents are
			// percents of the center-to-bounds distance, so 50 to 100 fills the outer half of the
			// radius.
			Wedge wedge = new Wedge( );
			wedge.Bounds = gaugeBounds;
			wedge.StartAngle = this.Scale.StartAngle;
			// While its Response is enabled and has a current value, Map uses that value instead
			// of Value. The bar then ends where the response has reached.
			wedge.EndAngle = this.Map( this.Value );
			wedge.InnerExtent = this.InnerExtent;
			wedge.OuterExtent = this.OuterExtent;
			wedge.BrushElement = this.BrushElement;
			wedge.StrokeElement = this.StrokeElement;
			wedge.Element = this;
			scene.Add( wedge );
		}

		/// <summary>
		/// Returns a copy of the marker.
		/// </summary>
		public virtual RadialGaugeBarMarker Clone( )
		{
			RadialGaugeBarMarker marker = new RadialGaugeBarMarker( );
			if ( this.BrushElement != null )
				marker.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			if ( this.StrokeElement != null )
				marker.StrokeElement = this.StrokeElement.Clone( );
			marker.InnerExtent = this.InnerExtent;
			marker.OuterExtent = this.OuterExtent;
			// The scale is shared, not copied. The copy belongs to no collection yet, so it is
			// given the scale directly.
			marker.SetScale( this.Scale );
			marker.Value = this.Value;
			marker.Visible = this.Visible;
			marker.Key = this.Key;
			return marker;
		}

		/// <summary>
		/// Returns a copy of the marker.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone( )
		{
			return this.Clone( );
		}

		internal override bool ShouldSerialize( )
		{
			return base.ShouldSerialize( ) || this._InnerExtent != 50 || this._OuterExtent != 100;
		}

		#endregion //Methods
	}

	#endregion //RadialGaugeBarMarker Class
}
