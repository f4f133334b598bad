using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeNeedle Class

	/// <summary>
	/// A radial gauge needle.
	/// </summary>
	public class RadialGaugeNeedle : RadialGaugeMarker
	{
		#region Member Variables

		/// <summary>
		/// Extents are percents of the radius. Widths are pixels or percents depending on
		/// WidthMeasure. These defaults must match the DefaultValue attributes and the literals in
		/// ShouldSerialize.
		/// </summary>
		private double _StartExtent;
		private double _MidExtent			= 90;
		private double _EndExtent			= 100;
		private double _StartWidth			= 10;
		private double _MidWidth			= 10;
		private double _EndWidth			= 0;
		private Measure _WidthMeasure		= Measure.Pixels;
		private RadialGaugeNeedleAnchor _Anchor;
		private RadialGaugeNeedleAnchor _BackAnchor;
		
		
		private Shadow _Shadow;

		private bool _AllowDrag				= false;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new RadialGaugeNeedle instance.
		/// </summary>
		public RadialGaugeNeedle() : this(null)
		{
		}

		/// <summary>
		/// Creates a new RadialGaugeNeedle instance.
		/// </summary>
		protected internal RadialGaugeNeedle( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// Both anchors share this needle's component and point back to this needle.
			this._Anchor = new RadialGaugeNeedleAnchor(gaugeComponent);
					
			this._BackAnchor = new RadialGaugeNeedleAnchor(gaugeComponent);
	
			this.Anchor.Needle = this._BackAnchor.Needle = this;

			// Shadow starts non-null, but its setter accepts null, hence the null checks in
			// drawing, cloning and SetComponent.
			this._Shadow = new Shadow( gaugeComponent );
		}
		#endregion //Constructor

		#region Shadow
		/// <summary>
		/// An intance of <see cref="Infragistics.UltraGauge.Resources.Shadow"/> represents properties that govern the rendering of the shadow of the element. <see cref="Infragistics.UltraGauge.Resources.GaugeElement"/> or <see cref="Infragistics.UltraGauge.Resources.Primitive"/> instance such as <see cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle"/> can have a drop shadow assigned to it such that a shadow will be displayed behind the element if the shadow is visible (its <see cref="Infragistics.UltraGauge.Resources.Shadow.Visible"/> property is set to true).
		/// </summary>
		[ LocalizedDescription("SR_RadialGaugeNeedle_Shadow") ]
		[Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public virtual Shadow Shadow 
		{ 
			get
			{
				return this._Shadow;
			}
			set
			{
				this._Shadow = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Returns a boolean value indicating whether instance needs to be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeShadow()
		{
			return null != this._Shadow && this._Shadow.ShouldSerialize( );
		}
		#endregion // Shadow

		#region FillSceneGraph

		/// <summary>
		/// Overridden. Adds the primitives once for each value that needs representation to the scene.
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="gaugeBounds"></param>
		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			if (this.Scale == null)
				return;

			// The link is restored on every draw, so anchors installed elsewhere still draw for
			// this needle. This includes the copies Clone assigns.
			this.BackAnchor.Needle = this.Anchor.Needle = this;

			// Order of addition: back anchor first, then shadow, needle, and finally the front
			// anchor.
			this.BackAnchor.FillSceneGraph(scene, gaugeBounds);

			Point center = Geometry.CenterOf(gaugeBounds);
			double degrees = this.Map(this.Value);

			// compute to radians once only
			double radians = Geometry.DegreeToRadian(degrees);

			double halfHeight = gaugeBounds.Height / 2d;
			// For bounds of 200x100 the half sizes are 50 and 100, giving 1 - 2500/10000 = 0.75.
			// Square bounds give 0, and bounds taller than wide give a negative value. A zero
			// width divides by zero and yields an infinite or NaN result.
			double eccentricity  = 1 - Math.Pow(halfHeight, 2) / Math.Pow(gaugeBounds.Width / 2d, 2);

			// All three points use the same angle and differ only in their extent percent.
			PointF start	= (PointF)Geometry.EllipsePointAlternate(radians, eccentricity, center, halfHeight, this.StartExtent);
			PointF mid		= (PointF)Geometry.EllipsePointAlternate(radians, eccentricity, center, halfHeight, this.MidExtent);
			PointF end		= (PointF)Geometry.EllipsePointAlternate(radians, eccentricity, center, halfHeight, this.EndExtent);

			// now based on configured width measure type, figure out the start/min
			// of the needle
			//
			double startWidth, midWidth, endWidth;

			if (this.WidthMeasure == Measure.Pixels)
			{
				startWidth	= this.StartWidth;
				midWidth	= this.MidWidth;
				endWidth	= this.EndWidth;
			}
			else
			{
				// Percent mode scales by the smaller side of the bounds. For example, 200x100
				// bounds with StartWidth 10 give 10 / 100 * 100 = 10 pixels.
				double basis = Math.Min(gaugeBounds.Height, gaugeBounds.Width);

				startWidth	= this.StartWidth/100 * basis;
				midWidth	= this.MidWidth/100 * basis;
				endWidth	= this.EndWidth/100 * basis;
			}

			// Each edge sits half the width off the centerline, one side at +90 degrees from the
			// needle angle and the other at -90.
			double halfStart = startWidth/2;
			double halfMid	 = midWidth/2;
			double halfEnd	 = endWidth/2;

			double radiansPlus90		= Geometry.DegreeToRadian(degrees + 90);
			double radiansMinus90		= Geometry.DegreeToRadian(degrees - 90);

			PointF startMin = Geometry.AngularToCartesian(start, halfStart, radiansPlus90);
			PointF startMax = Geometry.AngularToCartesian(start, halfStart, radiansMinus90);
			
			PointF midMin	= Geometry.AngularToCartesian(mid, halfMid, radiansPlus90);
			PointF midMax	= Geometry.AngularToCartesian(mid, halfMid, radiansMinus90);

			// With the default EndWidth of 0, both end points coincide and the needle ends in a
			// point.
			PointF endMin	= Geometry.AngularToCartesian(end, halfEnd, radiansPlus90);
			PointF endMax	= Geometry.AngularToCartesian(end, halfEnd, radiansMinus90);

			Primitive needle;
			// This is an exact comparison after conversion, so in percent mode a width must come
			// out at exactly 1. The line runs along the +90 edge from start to end, ignores
			// MidExtent and uses only the stroke.
			if (startWidth == 1 && midWidth == 1 && endWidth == 1)
			{
				Line line = new Line();

				line.P1 = Point.Round(startMin);
				line.P2		= Point.Round(endMin);
				line.StrokeElement = this.StrokeElement;
				needle = line;
			}
			else
			{
				Polygon p = new Polygon();

				//***Danger*** Geometry is defined counter-clockwise.  This is a requirement.
				PointF[] pts = new PointF[] { startMin, midMin, endMin, endMax, midMax, startMax, startMin };
				
				// The array ends with startMin again, closing the outline on its first point.
				p.Points		= pts;
				p.BrushElement  = this.BrushElement;
				p.StrokeElement = this.StrokeElement;
				needle = p;
			}

			// Set before the shadow is derived from the needle.
			needle.Element = this;

			if ( null != this.Shadow )
			{

				Primitive shadowPrimitive = this.Shadow.GetShadowPrimitive( needle );

				// GetShadowPrimitive may return null; then only the needle is added. A shadow is
				// added ahead of the needle.
				if ( null != shadowPrimitive )
					scene.Add(shadowPrimitive);  
			}

			scene.Add(needle);

			this.Anchor.FillSceneGraph(scene, gaugeBounds);
		}

		#endregion //FillSceneGraph

		#region Public Properties

		#region StartExtent

		/// <summary>
		/// Determines the starting point of the gauge marker <see cref="Infragistics.UltraGauge.Resources.RadialGaugeMarker.Scale"/>'s <see cref="Infragistics.UltraGauge.Resources.GaugeScale.Radius"/>
		/// The radius is specified as a percentage where 100 is full radius of the scale (i.e. from the center to the outer edge of the gauge's <see cref="Infragistics.UltraGauge.Resources.RadialGauge.GaugeRect"/>)
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The needle geometry begins at StartExtent, runs through MidExtent, and ends at EndExtent. StartWidth determines the width of the needle at StartExtent. 
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.Anchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/>
		[LocalizedDescription("SR_RadialGaugeNeedle_StartExtent")]
		[DefaultValue(0d)]
		public virtual double StartExtent
		{
			get
			{
				return _StartExtent;
			}
			set
			{
				_StartExtent = value;
				this.Invalidate();
			}
		}
		#endregion //StartExtent
		
		#region MidExtent

		/// <summary>
		/// Determines the mid point of the gauge marker <see cref="Infragistics.UltraGauge.Resources.RadialGaugeMarker.Scale"/>’ <see cref="Infragistics.UltraGauge.Resources.GaugeScale.Radius"/>
		/// The radius is specified as a percentage where 100 is full radius of the scale (i.e. from the center to the edge of the gauge's <see cref="Infragistics.UltraGauge.Resources.RadialGauge.GaugeRect"/>).
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The interior measurement determines the position between the inner boundary and the outer boundary at which the range will move from StartExtent to EndExtent. 
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.Anchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/>
		[LocalizedDescription("SR_RadialGaugeNeedle_MidExtent")]
		[DefaultValue(90d)]
		public virtual double MidExtent
		{
			get
			{
				return _MidExtent;
			}
			set
			{
				_MidExtent = value;
				this.Invalidate();
			}
		}
		#endregion //MidExtent
		
		#region EndExtent

		/// <summary>
		/// Determines the ending point of the gauge marker <see cref="Infragistics.UltraGauge.Resources.RadialGaugeMarker.Scale"/>'s <see cref="Infragistics.UltraGauge.Resources.GaugeScale.Radius"/>
		/// The radius is specified as a percentage where 100 is full radius of the scale (i.e. from the center to the outer edge of the gauge's <see cref="Infragistics.UltraGauge.Resources.RadialGauge.GaugeRect"/>). 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The needle geometry begins at StartExtent, runs through MidExtent, and ends at EndExtent. EndWidth determines the thickness of the gauge marker at EndExtent. 
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.Anchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/>
		[LocalizedDescription("SR_RadialGaugeNeedle_EndExtent")]
		[DefaultValue(100d)]
		public virtual double EndExtent
		{
			get
			{
				return _EndExtent;
			}
			set
			{
				_EndExtent = value;
				this.Invalidate();
			}
		}
		#endregion //EndExtent
		
		#region StartWidth

		/// <summary>
		/// Determines the width of the needle at StartExtent.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the needle starts at StartExtent, runs through MidExtent, and ends at EndExtent. The width of the needle at StartExtent determines how wide the needle is rendered at StartExtent. 
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.Anchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/> 
		[LocalizedDescription("SR_RadialGaugeNeedle_StartWidth")]
		[DefaultValue(10d)]
		public virtual double StartWidth
		{
			get
			{
				return _StartWidth;
			}
			set
			{
				_StartWidth = value;
				this.Invalidate();
			}
		}
		#endregion //StartWidth
		
		#region MidWidth

		/// <summary>
		/// Determines the width of the needle at MidExtent.		
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the needle starts at StartExtent, runs through MidExtent, and ends at EndExtent. The width of the needle at MidExtent determines how wide the needle is rendered at MidExtent. 
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.Anchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/> 
		[DefaultValue(10d)]
		public virtual double MidWidth
		{
			get
			{
				return _MidWidth;
			}
			set
			{
				_MidWidth = value;
				this.Invalidate();
			}
		}
		#endregion //MidWidth

		#region EndWidth

		/// <summary>
		/// Determines the width of the needle at EndExtent.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the needle starts at StartExtent, runs through MidExtent, and ends at EndExtent. The width of the needle at EndExtent determines how wide the needle is rendered at EndExtent. 
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.Anchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/>
		[DefaultValue(0d)]
		public virtual double EndWidth
		{
			get
			{
				return _EndWidth;
			}
			set
			{
				_EndWidth = value;
				this.Invalidate();
			}
		}
		#endregion //EndWidth

		#region WidthMeasure

		/// <summary>
		/// Determines whether the needle widths are specified as scaled and with respect to the scale of the gauge (Percent), or as specified pixel-measurements (Pixels)
		/// </summary>
		[LocalizedDescription("SR_RadialGaugeNeedle_WidthMeasure")]
		[DefaultValue(Measure.Pixels)]
		public virtual Measure WidthMeasure
		{
			get
			{
				return _WidthMeasure;
			}
			set
			{
				_WidthMeasure = value;
				this.Invalidate();
			}
		}
		#endregion //WidthMeasure

		#region Anchor

		/// <summary>
		/// The needle anchor.
		/// </summary>
		/// <remarks>
		/// The needle anchor is used to draw a circle at the start or mid extent (depending on the <see cref="RadialGaugeNeedleAnchor.RadiusMeasure"/>) of the needle. This is the more general new usage of anchors. 
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.BackAnchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.AllowDrag"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty )]
		[LocalizedDescription("SR_RadialGaugeNeedle_Anchor")]
		public virtual RadialGaugeNeedleAnchor Anchor
		{
			get
			{
				return this._Anchor;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether instance needs to be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAnchor()
		{
			// Anchor has no setter. It is serialized only when it reports content of its own.
			return null != this._Anchor && this._Anchor.ShouldSerialize();
		}

		#endregion //Anchor

		#region BackAnchor

		/// <summary>
		/// Returns the collection of BackAnchors
		/// </summary>
		/// <remarks>
		/// The back needle anchor is used to draw a circle at the End extent (or Middle extent depending on the <see cref="RadialGaugeNeedleAnchor.RadiusMeasure"/>) of the needle. This is the old usage of anchors. 
		/// </remarks>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.Anchor"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.AllowDrag"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartExtent"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.StartWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.MidWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.EndWidth"/>
		/// <seealso cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle.WidthMeasure"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty )]
		[LocalizedDescription("SR_RadialGaugeNeedle_BackAnchor")]
		public virtual RadialGaugeNeedleAnchor BackAnchor
		{
			get
			{
				return this._BackAnchor;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether instance needs to be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeBackAnchor()
		{
			return null != this._BackAnchor && this._BackAnchor.ShouldSerialize();
		}



		#endregion //BackAnchor

		#endregion //Public Properties

		#region Clone

		/// <summary>
		/// Returns a new cloned instance of RadialGaugeNeedle
		/// </summary>
		public virtual RadialGaugeNeedle Clone()
		{
			RadialGaugeNeedle needle = new RadialGaugeNeedle();

			// The clone gets copies of the anchors rather than shared instances. Their Needle link
			// is reset when the clone draws.
			needle._Anchor = this.Anchor.Clone();
			needle._BackAnchor = this.BackAnchor.Clone();

			
			if (this.BrushElement != null)
				needle.BrushElement = this.BrushElement.OnClone() as BrushElement;
			
			needle.StartExtent	= this.StartExtent;
			needle.StartWidth	= this.StartWidth;
			needle.MidExtent	= this.MidExtent;
			needle.MidWidth		= this.MidWidth;
			needle.EndExtent	= this.EndExtent;
			needle.EndWidth		= this.EndWidth;
			// The scale is shared by reference, not copied.
			needle.SetScale(this.Scale);
			needle.Value		= this.Value;

			if (this.StrokeElement != null)
				needle.StrokeElement = this.StrokeElement.Clone();

			if ( null != this.Shadow )
				needle.Shadow = this.Shadow.Clone( );

			needle.Visible		= this.Visible;
			needle.WidthMeasure	= this.WidthMeasure;

			return needle;
		}
		#endregion //Clone

		#region OnClone

		/// <summary>
		/// Clones the gauge object. Returns a copy of the gauge Object.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion //OnClone

		#region SetComponent

		/// <summary>
		/// If the collection object is part of the GaugeComponent hierarchy for that instance of the control then it will call the GaugeComponent's Verify function on itself and each of its components.
		/// </summary>
		/// <param name="gaugeComponent">This parameter refers to the GaugeComponent instance of the control.</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			// Children receive this.GaugeComponent as left by the base call, rather than the
			// argument.
			this.Anchor.SetComponent(this.GaugeComponent);
			this.BackAnchor.SetComponent(this.GaugeComponent);

			if (null != this.Shadow)
				this.Shadow.SetComponent(this.GaugeComponent);
		}

		#endregion //SetComponent

		#region AllowDrag

		/// <summary>
		/// Determines whether the needle can be dragged.
		/// </summary>
		/// <remarks>
		/// <i>* Dragging is not currently supported.*</i>
		/// </remarks>
		[LocalizedDescription("SR_RadialGaugeNeedle_AllowDrag")]
		[DefaultValue(false)]
		public virtual bool AllowDrag
		{
			get
			{
				return this._AllowDrag;
			}
			set
			{
				// No Invalidate here; nothing in the drawing code reads AllowDrag.
				this._AllowDrag = value;
			}
		}
		#endregion //AllowDrag
          
		#region ToString

		/// <summary>
		/// Returns readable representation of this object
		/// </summary>
		public override string ToString()
		{
			// A non-empty Key takes precedence. Otherwise the result is the localized name,
			// followed by ": " and the value when Value is not null.
			if (null != this.Key && this.Key.Length > 0)
				return this.Key;

			String str = SR.GetString("SR_Radial_Gauge_Needle");

			if (this.Value != null)
			{
				str += ": " + this.Value.ToString();
			}

			return str;
		}
		#endregion // ToString

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			// Each literal must match the field initializer and DefaultValue attribute of the same
			// property, or default values get persisted or non-default ones dropped.
			return base.ShouldSerialize() ||
				this.ShouldSerializeAnchor() ||
				this.ShouldSerializeShadow() ||
				this.ShouldSerializeBackAnchor() ||
				this._StartExtent != 0 ||
				this._EndExtent != 100 ||
				this._StartWidth != 10 ||
				this._MidWidth != 10 ||
				this._EndWidth != 0 ||
				this._WidthMeasure != Measure.Pixels ||
				this._MidExtent != 90;
		}

		#endregion //ShouldSerialize

		#region SortedPropertyNames

		/// <summary>
		/// Returns an array of propertynames of this class in the sorted order.
		/// </summary>
		protected override string[] SortedPropertyNames
		{
			get
			{
				// These are plain strings that the compiler does not check. Renaming a property
				// means updating this list, which also fixes the order in which properties are
				// listed.
				return	new string[] {	"Value",
										"BrushElement",
										"StrokeElement",
										"StartExtent",
										"MidExtent",
										"EndExtent",
										"StartWidth",
										"MidWidth",
										"EndWidth",
										"WidthMeasure",
										"Anchor",
										"BackAnchor",
										"Precision",
										"Response",
										"Shadow",
										"Key",
										"Visible"				};
			}
		}
		#endregion //SortedPropertyNames
	}
	#endregion //RadialGaugeNeedle Class
}
