using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A brush element that allows creation of a multi-stop circular gradient.
	/// </summary>
	/// <remarks>
	/// <p class="body">A <b>MultiStopRadialGradientBrushElement</b> provides a way fill a shape or text with a radial multi-color blending determined by the <see cref="ColorStops"/> property.</p>
	/// </remarks>
	public class MultiStopRadialGradientBrushElement : RadialGradientBrushElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructor for the <see cref="MultiStopRadialGradientBrushElement"/> object.
		/// </summary>
	    public MultiStopRadialGradientBrushElement() : this( null )
		{
		}

		/// <summary>
		/// Constructor for the <see cref="MultiStopRadialGradientBrushElement"/> object.
		/// </summary>
		protected internal MultiStopRadialGradientBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// The stops share this element's component from the start; SetComponent later
			// re-propagates it.
			this._ColorStops = new ColorStopCollection( gaugeComponent );
		}

		#endregion //Constructor

		#region Properties

		#region ColorStops

		private ColorStopCollection _ColorStops;

		/// <summary>
		/// Gets or sets the collection of color stops that determine the colors for the gradient.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription("SR_MultiStopRadialGradientBrushElement_ColorStops")]
		public virtual ColorStopCollection ColorStops
		{
			get { return _ColorStops; }
		}
		
		/// <summary>
		/// Returns whether color stops should serialize.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeColorStops()
		{
			// No stops, or stops at their defaults, means nothing is persisted.
			return _ColorStops != null && _ColorStops.ShouldSerialize( );
		}

		#endregion //ColorStops

		#endregion //Properties

		#region Methods

		#region GetBrush

		/// <summary>
		/// Returns a <see cref="System.Drawing.Brush"/> object that corresponds to the bounds of the specified object.
		/// </summary>
		/// <param name="bounds">Indicates bounds of the object to retrieve a brush for.</param>
		/// <returns>A <strong>Brush</strong> object that can be used to fill the object.</returns>
		public override Brush GetBrush(RectangleF bounds)
		{
			PathGradientBrush pgb;
			// The path is disposed when the block exits. The brush is returned undisposed, so the
			// caller owns it and must dispose it.
			using ( GraphicsPath gp = new GraphicsPath( ) )
			{
				gp.AddEllipse( bounds );
				pgb = new PathGradientBrush( gp );
				ColorBlend cb = this.ColorStops.GetColorBlend( );
				// GDI+ rejects an InterpolationColors blend with fewer than two entries or one
				// whose positions do not start at 0 and end at 1. Such stops produce a fully
				// transparent brush instead of an exception.
				if ( cb.Colors.Length < 2 || cb.Positions.Length < 2 || cb.Positions[ 0 ] != 0 || cb.Positions[ cb.Positions.Length - 1 ] != 1 )
				{
					pgb.CenterColor = Color.Transparent;
					pgb.SurroundColors = new Color[] { Color.Transparent };
				}
				else
				{
					pgb.InterpolationColors = this.ColorStops.GetColorBlend( );
				}
				pgb.FocusScales = this.FocusScales;
				// Pixel center points are offsets from the top-left of bounds. Otherwise they are
				// percentages, e.g. left 10, width 200, X = 50 gives 10 + 100 = 110.
				if ( this.CenterPointMeasure == Measure.Pixels )
					pgb.CenterPoint = new PointF( bounds.Left + this.CenterPoint.X, bounds.Top + this.CenterPoint.Y);
				else
					pgb.CenterPoint = new PointF( bounds.Left + bounds.Width * ( this.CenterPoint.X / 100.0f ), bounds.Top + bounds.Height * ( this.CenterPoint.Y / 100.0f ) );

			}
			return pgb;
		}

		#endregion //GetBrush

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public virtual MultiStopRadialGradientBrushElement Clone()
		{
			// The initializer assigns _ColorStops directly, replacing the empty collection the
			// constructor made. The stops are cloned so that the copy and the original never share
			// a collection.
			MultiStopRadialGradientBrushElement clone = new MultiStopRadialGradientBrushElement( )
			{
				CenterPoint = this.CenterPoint,
				CenterPointMeasure = this.CenterPointMeasure,
				_ColorStops = this.ColorStops.Clone( ) as ColorStopCollection,
				FocusScales = this.FocusScales,
				Key = this.Key,
				RelativeBounds = this.RelativeBounds,
				RelativeBoundsMeasure = this.RelativeBoundsMeasure,
				RelativeClipBounds = this.RelativeClipBounds,
				RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure,
				Rotation = this.Rotation
			};
			// This runs after the initializer so that the cloned stops receive the component
			// through the SetComponent override below.
			clone.SetComponent( this.GaugeComponent );
			return clone;
		}

		#endregion //Clone

		#region OnClone

		/// <summary>
		/// Called when the base behavior to 'clone' the current GaugeCollectionObject is suppressed.  This method should be used to create  
		/// an exact copy of the component except for the attachment to the owner. The returned component should be completely initialized
		/// and not require any additional action before it can be added to an owner's collection
		/// </summary>
		/// <returns>A copy of the current GaugeCollectionObject</returns>
		/// <remarks>
		/// <p class="body">This method is called if a derived class sets the <see cref="GaugeCollectionObject.Cloneable"/> property to <b>false</b>.</p>
		/// </remarks>
		/// <seealso cref="GaugeCollectionObject.Cloneable"/>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone( );
		}

		#endregion //OnClone

		#region SetComponent

		/// <summary>
		/// Sets the gauge component for this object
		/// </summary>
		/// <param name="gaugeComponent">The instance of the outermost gauge component that this object belongs to</param>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			// The base call runs first so the stops get the component the base has just stored.
			this.ColorStops.SetComponent( this.GaugeComponent );
		}

		#endregion //SetComponent

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			// Serialization is needed if either the base state or the stops differ from defaults.
			return base.ShouldSerialize() || this.ShouldSerializeColorStops();
		}

		#endregion //ShouldSerialize

		#endregion //Methods
	}
}
