using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	#region LinearGaugeNeedle Class

	/// <summary>
	/// A linear gauge needle.
	/// </summary>
	public class LinearGaugeNeedle : LinearGaugeMarker
	{
		#region Member Variables

		private double _StartExtent;
		/// <summary>
		/// The defaults draw a bar 10 wide from 0 to 90 percent that narrows to a point at 100
		/// percent, since EndWidth is 0.
		/// </summary>
		private double _MidExtent			= 90;
		private double _EndExtent			= 100;
		private double _StartWidth			= 10;
		private double _MidWidth			= 10;
		private double _EndWidth			= 0;

		private Shadow _Shadow;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new LinearGaugeNeedle instance.
		/// </summary>
		public LinearGaugeNeedle() : this(null)
		{
		}

		/// <summary>
		/// Creates a new LinearGaugeNeedle instance.
		/// </summary>
		protected internal LinearGaugeNeedle(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
			// Every needle starts with its own Shadow, bound to the same component as the needle.
			this._Shadow = new Shadow( gaugeComponent );

		}
		#endregion //Constructor

		#region SortedPropertyNames

		/// <summary>
		/// Returns an array of propertynames of this class in the sorted order.
		/// </summary>
		protected override string[] SortedPropertyNames
		{
			get
			{
				return new string[] {"Value"					,
										"BrushElement"			,
										"StrokeElement"			,
										"StartExtent"			,
										"EndExtent"				,
										"StartWidth"			,
										"MidWidth"				,
										"EndWidth"				,
										"Visible"				};
			}
		}

		#endregion //SortedPropertyNames

		#region Overrides

		#region FillSceneGraph

		/// <summary>
		/// Overridden. Adds the primitives for this element to the scene.
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="gaugeBounds"></param>
		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			// A needle on no scale, or on a scale whose gauge is not a LinearGauge, adds nothing
			// to the scene.
			if (Scale == null)
				return;

			LinearGauge gauge = Scale.Gauge as LinearGauge;
			if (gauge == null)
				return;

			PointF startMin, startMax, midMin, midMax, endMin, endMax;
			// On a vertical gauge the value runs along X and the extents rise from the bottom
			// edge; on a horizontal gauge the value runs along Y and the extents run from the left
			// edge.
			if (gauge.Orientation == LinearOrientation.Vertical)
			{
				// Map may return the Response value instead of Value, so the needle follows its
				// response.
				float nVal		= (float)Map(this.Value);
				// Extents are percentages of the height measured upward: with Bottom 200 and
				// Height 200, extents of 0, 90 and 100 give Y of 200, 20 and 0.
				float nBaseline	= (float)(gaugeBounds.Bottom - gaugeBounds.Height * (this.StartExtent/100));
				// The width is split evenly around the value: a mapped X of 50 with StartWidth 10
				// spans 45 to 55.
				float nHalfW	= (float)this.StartWidth/2;

				startMin = new PointF(nVal - nHalfW, nBaseline);
				startMax = new PointF(nVal + nHalfW, nBaseline);

				nBaseline = (float)(gaugeBounds.Bottom - gaugeBounds.Height * (this.MidExtent/100));
				nHalfW	  = (float)this.MidWidth/2;

				midMin = new PointF(nVal - nHalfW, nBaseline);
				midMax = new PointF(nVal + nHalfW, nBaseline);

				nBaseline =  (float)(gaugeBounds.Bottom - gaugeBounds.Height * (this.EndExtent/100));
				nHalfW	  = (float)this.EndWidth/2;

				endMin	 = new PointF(nVal - nHalfW, nBaseline);
				// With EndWidth 0 both end points coincide and form the tip.
				endMax	 = new PointF(nVal + nHalfW, nBaseline);
			}
			else
			{
				float nVal		= (float)Map(this.Value);
				// The same percentages apply along the width: Left 0 and Width 300 give X of 0,
				// 270 and 300 for the default extents.
				float nBaseline = (float)(gaugeBounds.Left + gaugeBounds.Width * (this.StartExtent/100));
				float nHalfW	= (float)this.StartWidth/2;

				startMin = new PointF(nBaseline, nVal - nHalfW);
				startMax = new PointF(nBaseline, nVal + nHalfW);

				nBaseline = (float)(gaugeBounds.Left + gaugeBounds.Width * (this.MidExtent/100));
				nHalfW	  = (float)this.MidWidth/2;

				midMin = new PointF(nBaseline, nVal - nHalfW);
				midMax = new PointF(nBaseline, nVal + nHalfW);

				nBaseline =  (float)(gaugeBounds.Left + gaugeBounds.Width * (this.EndExtent/100));
				nHalfW	  = (float)this.EndWidth/2;

				endMin	 = new PointF(nBaseline, nVal - nHalfW);
				endMax	 = new PointF(nBaseline, nVal + nHalfW);
			}

			Polygon p = new Polygon();

			//***Danger*** Geometry is defined counter-clockwise.  This is a requirement.
			PointF[] pts = new PointF[] { startMin, startMax, midMax, endMax, endMin, midMin, startMin };
			
			// The array repeats startMin at the end, so the outline is closed explicitly.
			p.Points		= pts;
			p.BrushElement  = this.BrushElement;
			p.StrokeElement = this.StrokeElement;
			// Setting this will make the hit tests work for the markers.
			// 
			p.Element = this;

			// The shadow primitive is added before the needle's polygon, so it comes first in the
			// scene.
			if ( null != this.Shadow )
				scene.Add( this.Shadow.GetShadowPrimitive( p ) );

			scene.Add(p);
			return;
		}

		#endregion //FillSceneGraph

		#endregion //Overrides

		#region Public Properties

		#region StartExtent
		/// <summary>
		/// Determines the height, as a percentage, of the starting point of the marker's geometry.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the marker begins at StartExtent. This is the default property of geometry generation. Geometry can also generate top aligned from MidExtent, or bottom aligned from EndExtent.
		/// </p>
		/// </remarks>
		[LocalizedDescription("SR_LinearGaugeNeedle_StartExtent")]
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
		/// Determines the height, as a percentage, of the mid point of the marker's geometry between MidWidth and EndWidth.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the marker begins at StartExtent, runs through MidExtent, and ends at EndExtent. The MidWidth is the width of the marker at StartExtent. MidExtent determines the height of MidWidth.
		/// </p>
		/// </remarks>
		[LocalizedDescription("SR_LinearGaugeNeedle_MidExtent")]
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
		/// Determines the height, as a percentage, of the end extent of the gauge marker geometry.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the marker begins at StartExtent, runs through MidExtent, and ends at EndExtent. EndWidth is the height of the gauge marker at EndExtent.
		/// </p>
		/// </remarks>
		[LocalizedDescription("SR_LinearGaugeNeedle_EndExtent")]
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
		/// Determines the width of the top of the gauge marker on a horizontal gauge or the width from the right of the gauge marker on a vertical gauge.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the marker begins at StartExtent, runs through MidExtent, and ends at EndExtent. StartWidth is the width of the gauge marker at StartExtent.
		/// </p>
		/// </remarks>
		[LocalizedDescription("SR_LinearGaugeNeedle_StartWidth")]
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
		/// Determines the width of the gauge marker at MidExtent.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the marker begins at StartExtent, runs through MidExtent, and ends at EndExtent. MidWidth is the width of the gauge marker at MidExtent.
		/// </p>
		/// </remarks>
		[LocalizedDescription("SR_LinearGaugeNeedle_MidWidth")]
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
		/// Determines the height of the gauge marker at EndExtent.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The geometry of the marker begins at StartExtent, runs through MidExtent, and ends at EndExtent. EndWidth is the width of the gauge marker at EndExtent.
		/// </p>
		/// </remarks>
		[LocalizedDescription("SR_LinearGaugeNeedle_EndWidth")]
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

		#endregion //Public Properties
		
		#region Clone

		/// <summary>
		/// Returns a duplicate of the gauge object
		/// </summary>
		public virtual LinearGaugeNeedle Clone()
		{
			LinearGaugeNeedle needle = new LinearGaugeNeedle();

			if (this.BrushElement != null)
				needle.BrushElement = this.BrushElement.OnClone() as BrushElement;
			
			needle.StartExtent	= this.StartExtent;
			needle.StartWidth	= this.StartWidth;
			needle.MidExtent	= this.MidExtent;
			needle.MidWidth		= this.MidWidth;
			needle.EndExtent	= this.EndExtent;
			needle.EndWidth		= this.EndWidth;
			// Shares this needle's scale rather than copying it, so the copy maps values to the
			// same positions.
			needle.SetScale(this.Scale);
			needle.Value		= this.Value;

			if (this.StrokeElement != null)
				needle.StrokeElement = this.StrokeElement.Clone();

			// When this needle has no shadow, the copy keeps the default one its constructor
			// created.
			if ( null != this.Shadow )
				needle.Shadow = this.Shadow.Clone( );

			needle.Visible		= this.Visible;

			return needle;
		}

		#endregion // Clone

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
			// A null shadow is never persisted.
			return null != this._Shadow && this._Shadow.ShouldSerialize( );
		}
		#endregion // Shadow

		#region OnClone

		/// <summary>
		/// Clones the gauge object. Returns a copy of the gauge Object.
		/// </summary>
		/// <returns></returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion // OnClone

		#region SetComponent

		/// <summary>
		/// If the collection object is part of the GaugeComponent hierarchy for that instance of the control then it will call the GaugeComponent's Verify function on itself and each of its components.
		/// </summary>
		/// <param name="gaugeComponent">This parameter refers to the GaugeComponent instance of the control.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			// Keeps the shadow on the same component as the needle.
			if ( null != this.Shadow )
				this.Shadow.SetComponent( gaugeComponent );
		}

		#endregion // SetComponent

		#region ToString

		/// <summary>
		/// Returns readable representation of this Gauge Object
		/// </summary>
		public override string ToString()
		{
			// A non-empty key takes precedence; otherwise the localized name is shown, followed by
			// the value when there is one.
			if (null != this.Key && this.Key.Length > 0)
				return this.Key;

			String str = SR.GetString("SR_Linear_Gauge_Needle");

			if (this.Value != null)
			{
				str += ": " + this.Value.ToString();
			}

			return str;
		}

		#endregion // ToString
	}
	#endregion //LinearGaugeNeedle Class
}
