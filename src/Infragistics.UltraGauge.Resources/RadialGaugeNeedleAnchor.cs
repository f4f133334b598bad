using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeNeedleAnchor Class

	/// <summary>
	/// Represents a needle anchor.
	/// </summary>
	/// <remarks>
	/// The needle anchor is used to draw a circle at the middle of the needle or anchor. This is the more general new usage of anchors. The anchor circle may also be drawn as a spoked wheel.
	/// </remarks>
	public class RadialGaugeNeedleAnchor : GaugeAppearanceObject
	{
		#region Member Variables

		/// <summary>
		/// Set by the owning needle. While it is null, FillSceneGraph adds nothing, because the
		/// anchor's position comes from the needle's value and scale.
		/// </summary>
		private RadialGaugeNeedle _Needle;
		
		/// <summary>
		/// Only the first entry is ever drawn. The BrushElement getter reads index 0, and its
		/// setter clears the collection before adding.
		/// </summary>
		private BrushElementCollection	_BrushElements = new BrushElementCollection();
		private StrokeElement			_StrokeElement;

		/// <summary>
		/// Radius 10 in pixels and Extent 0 are the defaults. They must stay in step with the
		/// DefaultValue attributes and the literals in ShouldSerialize.
		/// </summary>
		private double		_Radius			= 10;
		private Measure		_RadiusMeasure		= Measure.Pixels;
		private double		_Extent			= 0;

		/// <summary>
		/// These defaults (sweep 360, depth 100) both select the plain ellipse in FillSceneGraph.
		/// The spoked shape appears only after both are changed.
		/// </summary>
		private double		_SpokeSweep		= 360;
		private double		_SpokeDepth		= 100;
		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Constructor. Resets all properties to their default values.
		/// </summary>
		public RadialGaugeNeedleAnchor() : this(null)
		{
		}

		/// <summary>
		/// Creates a new RadialGaugeNeedleAnchor instance.
		/// </summary>
		protected internal RadialGaugeNeedleAnchor( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// Assigned through the property, so the setter also attaches the stroke to the
			// component and invalidates.
			this.StrokeElement = new StrokeElement(gaugeComponent);
		}

		#endregion //Constructor

		#region Properties

		internal RadialGaugeNeedle Needle
		{
			get
			{
				return this._Needle;
			}
			set
			{
				this._Needle = value;
			}
		}
		#endregion //Properties

		#region FillSceneGraph

		/// <summary>
		/// Adds the primitives for this element to the scene.
		/// </summary>
		public virtual void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			// Without a needle or a scale there is no angle to place the anchor at, so the scene
			// is left unchanged.
			if (this.Needle == null || this.Needle.Scale == null)
				return;

			Point origin;

			// Scale.Map returns degrees; PointOnEllipse takes radians.
			double radians	 = Geometry.DegreeToRadian(this.Needle.Scale.Map(this.Needle.Value));

			// The origin lies along the needle's angle, on an ellipse that is Extent percent of
			// the gauge bounds.
			origin		 = Geometry.PointOnEllipse(radians,Rectangle.Round(Geometry.PercentOfBounds(gaugeBounds, this.Extent)));

			float w, h;
			// In pixel mode Radius is a true radius, so 10 gives a 20 x 20 box. In percent mode it
			// is a fraction of the whole gauge size, not doubled: 10 on a 300 x 200 gauge gives a
			// 30 x 20 box.
			if ( this.RadiusMeasure == Measure.Pixels )
			{
				w = (float)this.Radius * 2;
				h = (float)this.Radius * 2;
			}
			else
			{
				w = (float)gaugeBounds.Width * (float)this.Radius / 100;
				h = (float)gaugeBounds.Height * (float)this.Radius / 100;
			}
			

			// So we may orient it properly at orgin
			//
			RectangleF radialBounds =
				new RectangleF(origin.X - w/2, origin.Y - h/2, w, h);

			PrimitiveShape anchor;
			// A non-positive sweep would never advance the loop below. A sweep of 360 or more is a
			// single arc. Depth 100 makes the inner circle match the outer one. All of these draw
			// a plain ellipse instead.
			if (this.SpokeSweep >= 360 || this.SpokeSweep <= 0 || this.SpokeDepth == 100)
			{
				Ellipse ellipse = new Ellipse();
				ellipse.Bounds = Rectangle.Round(radialBounds);

				anchor = ellipse;
			}
			else
			{
				Path p = new Path();

				p.GraphicsPath = new GraphicsPath();
			
				float sweep = (float)this.SpokeSweep;
				// Centres the first outer arc on angle 0. A 60 degree sweep starts at -30.
				float start = -sweep/2;

				// SpokeDepth is the inner circle's size as a percent of the outer box. Depth 50 on
				// a 20 x 20 box gives a 10 x 10 box around the same centre.
				RectangleF smallBounds = Geometry.PercentOfBounds(radialBounds, SpokeDepth);

				int i	  = 0;
				PointF last = PointF.Empty;

				double eccentricity  = Geometry.Eccentricity(radialBounds);

				float outerRadius = radialBounds.Height / 2;
				float innerRadius = smallBounds.Height / 2;

				// With no inner circle left, the anchor is skipped entirely rather than drawn as a
				// partial path.
				if (smallBounds.Height <= 0 || smallBounds.Width <= 0)
					return;

				// Arcs alternate outer (even i) and inner (odd i), each SpokeSweep degrees wide.
				// Sweep 60 gives six arcs starting at -30, 30, ..., 270. Sweep 72 gives five, so
				// the last one is outer.
				for (float a = start; a < start + 360; a += sweep)
				{
					RectangleF bounds;
					double radius;
					if (i % 2 == 0)
					{
						bounds = radialBounds;
						radius = outerRadius;
					}
					else
					{
						bounds = smallBounds;
						radius = innerRadius;
					}

					// Joins the previous arc's end to this arc's start with a straight side,
					// forming the edge of a spoke. The first arc has nothing before it.
					if (i > 0)
					{
						PointF p2 = (PointF)Geometry.EllipsePointAlternate(Geometry.DegreeToRadian(a),eccentricity,origin,radius,100);
						p.GraphicsPath.AddLine(last, p2);
					}

					p.GraphicsPath.AddArc(bounds, a, sweep);

					// Kept so the next pass, or the closing line, can start from this arc's end.
					last = (PointF)Geometry.EllipsePointAlternate(Geometry.DegreeToRadian(a+this.SpokeSweep),eccentricity,origin,radius,100);	

					i++;
				}

				// end it at the start
				//
				p.GraphicsPath.AddLine(last, (PointF)Geometry.EllipsePointAlternate(Geometry.DegreeToRadian(start),eccentricity,origin,outerRadius,100));

				anchor = p;
			}

			// The getter yields null when BrushElements is empty, so the primitive then receives
			// no brush.
			anchor.BrushElement  = this.BrushElement;
			anchor.StrokeElement = this.StrokeElement;
			// Lets the primitive be traced back to this anchor.
			anchor.Element = this;

			scene.Add(anchor);
		}

		#endregion //FillSceneGraph

		#region BrushElement

		/// <summary>
		/// Represents a BrushElement object used to fill in the marker.  
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When assigning a brush element to the entire scale such as the "Font" brush, children of markers and elements that do not specify a specific brush will inherit the brush from the parent. The default brush of the scale is a brush element taking on the "Font" brush.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.StrokeElement"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_BrushElement")]
		public virtual BrushElement BrushElement
		{
			get
			{
				// A null or empty collection reads as no brush.
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];
				else
					return null;
			}
			set
			{
				// Assigning replaces every existing entry, so the collection ends up holding only
				// this value.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if ( null != value )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
		}

		#endregion //BrushElement

		#region BrushElements

		/// <summary>
		/// Represents a collection of BrushElement objects used to fill in the marker.  
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Markers display geometry as determined by their properties.  If this geometry is a circle, the brush element will fill in the circle with the property specified in the brush element.  
		/// </p>
		/// <p class="body">
		/// When assigning a brush element to the entire scale such as the "Font" brush, children of markers and elements that do not specify a specific brush will inherit the brush from the parent. The default brush of the scale is a brush element taking on the "Font" brush.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.BrushElement"/>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty )]
		public BrushElementCollection BrushElements
		{
			get
			{
				return this._BrushElements;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether instance needs to be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeBrushElements()
		{
			return null != this._BrushElements && this._BrushElements.ShouldSerialize( );
		}

		#endregion //BrushElements

		#region StrokeElement

		/// <summary>
		/// Represents a StrokeElement object used to draw the outline of the marker.  
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When assigning a brush element to the entire scale such as the "Font" brush, children of markers and elements that do not specify a specific brush will inherit the brush from the parent. The default brush of the scale is a brush element taking on the "Font" brush.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.BrushElement"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty ) ]
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_StrokeElement")]
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return this._StrokeElement;
			}
			set
			{
				this._StrokeElement = value;
				
				if ( null != value )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
		}
		/// <summary>
		/// Returns a boolean value indicating whether instance needs to be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeStrokeElement()
		{
			return null != this._StrokeElement && this._StrokeElement.ShouldSerialize( );
		}
		#endregion //StrokeElement

		#region Radius

		/// <summary>
		/// The radius of the anchor
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_Radius")]
		[DefaultValue(10d)]
		public virtual double Radius
		{ 
			get
			{
				return _Radius;
			}
			set
			{
				_Radius = value;
				Invalidate();
			}
		}
		#endregion //Radius

		#region RadiusMeasure

		/// <summary>
		/// Determines if Radius Extent is in pixels or percentage of scale radius.
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_RadiusMeasure")]
		[DefaultValue(Measure.Pixels)]
		public virtual Measure RadiusMeasure
		{
			get
			{
				return _RadiusMeasure;
			}
			set
			{
				_RadiusMeasure = value;
				Invalidate();
			}
		}
		#endregion //RadiusMeasure

		#region Extent

		/// <summary>
		/// Extent of Anchor
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The extent of the anchor determines the radial positioning of the anchor. The extent is specified as a percentage from the center to the edge of the gauge's GaugeRect.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedleAnchor.RadiusMeasure"/>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_Extent")]
		[DefaultValue(0d)]
		public virtual double Extent
		{
			get
			{
				return _Extent;
			}
			set
			{
				_Extent = value;
				this.Invalidate();
			}
		}

		#endregion //Extent

		#region Clone

		/// <summary>
		/// Returns a copy of the RadialGaugeNeedleAnchor.
		/// </summary>
		/// <returns></returns>
		public RadialGaugeNeedleAnchor Clone()
		{
			// The clone is built without a component and without a Needle. It draws nothing until
			// a needle is assigned.
			RadialGaugeNeedleAnchor anchor = new RadialGaugeNeedleAnchor();

			if (this.BrushElement != null)
				anchor.BrushElement = this.BrushElement.OnClone() as BrushElement;

			// Called before the stroke is assigned. That way the StrokeElement setter attaches the
			// cloned stroke to this component rather than to none.
			anchor.SetComponent( this.GaugeComponent );
			anchor.Extent = this.Extent;
			anchor.Radius = this.Radius;
			anchor.RadiusMeasure = this.RadiusMeasure;

			if (this.StrokeElement != null)
				anchor.StrokeElement = this.StrokeElement.Clone();

			anchor.SpokeSweep = this.SpokeSweep;
			anchor.SpokeDepth = this.SpokeDepth;
			return anchor;
		}


		#endregion //Clone

		#region SpokeSweep

		/// <summary>
		/// SpokeSweep
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_SpokeSweep")]
		[DefaultValue(360d)]
		public virtual double SpokeSweep
		{
			get
			{
				return _SpokeSweep;
			}
			set
			{
				_SpokeSweep = value;
				Invalidate();
			}
		}
		#endregion //SpokeSweep

		#region SpokeDepth

		/// <summary>
		/// SpokeDepth
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedleAnchor_SpokeDepth")]
		[DefaultValue(100d)]
		public virtual double SpokeDepth
		{
			get
			{
				return _SpokeDepth;
			}
			set
			{
				_SpokeDepth = value;
				Invalidate();
			}
		}
		#endregion //SpokeDepth

		#region ShouldSerialize

		internal override bool ShouldSerialize( )
		{
			// Each literal mirrors a field initializer and a DefaultValue attribute; change all
			// three together.
			return
				base.ShouldSerialize() ||
				this.ShouldSerializeBrushElements() ||
				this.ShouldSerializeStrokeElement() ||
				this._Radius != 10 ||
				this._Extent != 0 ||
				this._SpokeSweep != 360 ||
				this._SpokeDepth != 100 ||
				this._RadiusMeasure != Measure.Pixels;
		}

		#endregion

		#region SetComponent

		/// <summary>
		/// If the collection object is part of the GaugeComponent hierarchy for that instance of the control then it will call the GaugeComponent's Verify function on itself and each of its components.
		/// </summary>
		/// <param name="gaugeComponent">This parameter refers to the GaugeComponent instance of the control.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			// The base is attached first, then the brush and stroke, so both share the anchor's
			// component.
			base.SetComponent( gaugeComponent );

			if ( this.BrushElement != null )
				this.BrushElement.SetComponent( gaugeComponent );

			if ( this.StrokeElement != null )
				this.StrokeElement.SetComponent( gaugeComponent );
		}

		#endregion //SetComponent
	}
	#endregion //RadialGaugeNeedleAnchor Class
}
