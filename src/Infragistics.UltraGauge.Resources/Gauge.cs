using Infragistics.Shared;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Abstract base class for gauges. Also contains nested embedded gauges such as colorscale and needle.
	/// </summary>
	public abstract class Gauge : GaugeCollectionObject
	{
		/// <summary>
		/// Empty bounds mean "fill renderBounds". Percent bounds are resolved against renderBounds.
		/// </summary>
		internal static Rectangle ResolveBounds(Rectangle bounds, Rectangle renderBounds, Measure boundsMeasure)
		{
			Rectangle resolvedBounds;
			if (bounds == Rectangle.Empty)
			{         
				resolvedBounds = renderBounds;
			}
			else
			{
				if (boundsMeasure == Measure.Percent)
					resolvedBounds = Geometry.ResolvePixelBounds(renderBounds, bounds);
				else
					resolvedBounds = bounds;
			}
			// A zero height or width falls back to the renderBounds size on that axis only,
			// keeping the resolved location. For example, pixel bounds (10,10,50,0) in
			// (0,0,200,100) become (10,10,50,100).
			if (resolvedBounds.Height == 0) 
			{
				resolvedBounds = new Rectangle(resolvedBounds.Location, new Size(resolvedBounds.Width, renderBounds.Height));
			}
			if (resolvedBounds.Width == 0)
			{
				resolvedBounds = new Rectangle(resolvedBounds.Location, new Size(renderBounds.Width, resolvedBounds.Height));
			}
			return resolvedBounds;
		}

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected Gauge(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
			this.StrokeElement = new StrokeElement(gaugeComponent);
			// The default is 2 pixels on each side, matching the DefaultValue string "2, 2, 2, 2,
			// Pixels". This replaces the field-initialised margin with one bound to the component.
			this.Margin = new Margin(2, 2, 2, 2);
			this.Margin.SetComponent(gaugeComponent);
		}

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		protected Gauge() : this(null)
		{
		}

		/// <summary>
		/// Empty is the "fill the render bounds" marker for ResolveBounds, and it matches the
		/// DefaultValue of 0, 0, 0, 0.
		/// </summary>
		private Rectangle _Bounds = Rectangle.Empty;
		private Rectangle _RenderBounds;
		private Measure _BoundsMeasure;
		private BrushElementCollection _BrushElements = new BrushElementCollection();
		private StrokeElement _StrokeElement;
		private Margin _Margin = new Margin(2, 2, 2, 2);
		private SmoothingMode _SmoothingMode;
		private bool _Visible = true;
		private double _CornerExtent;
		private bool _Square;

		/// <summary>
		/// Gets or sets the opaque geometry bounds. Layout is calculated according to the specified measure.
		/// </summary>
		[DefaultValue(typeof(Rectangle), "0, 0, 0, 0")]
		[LocalizedDescription("SR_Gauge_Bounds")]
		public virtual Rectangle Bounds
		{
			get
			{
				return _Bounds;
			}

			set
			{
				_Bounds = value;

				Invalidate();
			}
		}
		
		/// <summary>
		/// Gets or sets whether to use percentages or pixels to interpret the <see cref="Bounds"/>.
		/// </summary>
		[DefaultValue(Measure.Pixels)]
		[LocalizedDescription("SR_Gauge_BoundsMeasure")]
		public virtual Measure BoundsMeasure
		{
			get
			{
				return _BoundsMeasure;
			}

			set
			{
				_BoundsMeasure = value;
				
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the brush for filling the background of the gauge.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("SR_Gauge_BrushElement")]
		public virtual BrushElement BrushElement
		{
			get
			{
				// The single-brush view is the first entry of BrushElements, or null when there is
				// none.
				if (null != this.BrushElements && this.BrushElements.Count > 0)
					return this.BrushElements[0];

				return null;

			}

			set
			{
				// Setting this replaces every brush in the collection with this one.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);
				if (null != value)
					value.SetComponent(this.GaugeComponent);

				Invalidate();
			}
		}

		/// <summary>
		/// Gets the brush collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BrushElementCollection BrushElements { get { return _BrushElements; } }

		/// <summary>
		/// Determines if the BrushElements should be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return null != _BrushElements && _BrushElements.ShouldSerialize();
		}

		/// <summary>
		/// Gets or sets the pen for stroking the box.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_Gauge_StrokeElement")]
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return _StrokeElement;
			}
			set
			{
				_StrokeElement = value;
				if (value != null)
					value.SetComponent(this.GaugeComponent);

				Invalidate();
			}
		}

		/// <summary>
		/// Returns true if the <see cref="StrokeElement"/> should be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return _StrokeElement != null && _StrokeElement.ShouldSerialize();
		}

		/// <summary>
		/// Gets or sets the gauge margin used to inset the gauge elements when rendering.
		/// </summary>
		[DefaultValue(typeof(Margin), "2, 2, 2, 2, Pixels")]
		[LocalizedDescription("SR_Gauge_Margin")]
		public virtual Margin Margin
		{
			get
			{
				return _Margin;
			}

			set
			{
				_Margin = value;
				if (value != null)
					value.SetComponent(this.GaugeComponent);

				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the gauge margin as a string (used for text serialization of the gauge). You probably want to use <see cref="Margin"/> unless you are parsing a gauge from serialization.
		/// </summary>
		[DefaultValue(typeof(Margin), "2, 2, 2, 2, Pixels")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string MarginString
		{
			get
			{
				// A null margin serializes as a null string.
				if (null == this.Margin)
					return null;
				else
					return ((new Margin.MarginConverter()).ConvertTo(this.Margin, typeof(string))) as string;
			}
			set
			{
				this.Margin = ((new Margin.MarginConverter()).ConvertFrom(value)) as Margin;
			}
		}

		/// <summary>
		/// Gets or sets the smoothing mode used for rendering the gauge.
		/// </summary>
		[DefaultValue(SmoothingMode.Default)]
		[LocalizedDescription("Smoothing mode used for rendering this gauge and all its components.")]
		public virtual SmoothingMode SmoothingMode
		{
			get { return _SmoothingMode; }
			set
			{
				_SmoothingMode = value;

				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets whether the gauge is visible.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("SR_Gauge_Visible")]
		public virtual bool Visible
		{
			get
			{
				return _Visible;
			}
			set
			{
				_Visible = value;

				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the extent of the gauge corners used when filling and stroking the gauge. Values between 0.0 and 1.0.
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizedDescription("SR_Gauge_CornerExtent")]
		public virtual double CornerExtent
		{
			get
			{
				return _CornerExtent;
			}
			set
			{
				_CornerExtent = value;

				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets whether to make the innerdial a perfect square.
		/// </summary>
		[DefaultValue(false)]
		public virtual bool Square
		{
			get
			{
				return _Square;
			}
			set
			{
				_Square = value;

				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the bounds in which the gauge is rendered.
		/// </summary>
		protected internal Rectangle RenderBounds
		{
			get
			{
				return this._RenderBounds;
			}
			set
			{
				_RenderBounds = value;
			}
		}

		/// <summary>
		/// Resolves the render bounds of the gauge from its <see cref="Bounds"/>, <see cref="BoundsMeasure"/>, <see cref="Square"/> and <see cref="Margin"/> settings.
		/// </summary>
		protected virtual void ResolveRenderBounds()
		{
			// Fall back to the component's bounds when no render bounds have been set.
			if ( Rectangle.Empty == this.RenderBounds && null != this.GaugeComponent )
				this.RenderBounds = this.GaugeComponent.Bounds;

			// The square constraint is applied before Bounds are resolved, so percent bounds
			// resolve against the square.
			if (this.Square)
			{
				RenderBounds = Geometry.ConstrainToSquareBounds(RenderBounds);	
			}
			RenderBounds = Gauge.ResolveBounds(Bounds, RenderBounds, this.BoundsMeasure);
			if (Margin != null)
			{
				// Take into account the Margin property.
				if (this.Margin.Measure == Measure.Pixels)
				{
					Rectangle renderBounds = RenderBounds;
					// Pixel margins are subtracted directly. For example, (0,0,200,100) with 2 on
					// each side gives (2,2,196,96).
					RenderBounds = new Rectangle((int)(renderBounds.Left + this.Margin.Left), (int)(renderBounds.Top + Margin.Top), (int)(renderBounds.Width - Margin.Left - this.Margin.Right), (int)(renderBounds.Height - Margin.Top - this.Margin.Bottom));
				}
				else
				{
					// Percent margins are a share of the resolved width or height. For example,
					// 200x100 with 10 on each side gives (20,10,160,80). The int casts truncate.
					double widthFactor = RenderBounds.Width / 100.0;
					double heightFactor = RenderBounds.Height / 100.0;

					double leftInset = Margin.Left * widthFactor;
					double topInset = Margin.Top * heightFactor;

					Rectangle renderBounds = RenderBounds;
					RenderBounds = new Rectangle((int)(renderBounds.Left + leftInset), (int)(renderBounds.Top + topInset), (int)(renderBounds.Width - leftInset - this.Margin.Right * widthFactor), (int)(renderBounds.Height - topInset - this.Margin.Bottom * heightFactor));
				}
			}
		}

		/// <summary>
		/// Adds scene graph entries necessary for rendering the gauge.
		/// </summary>
		/// <param name="scene"></param>
		public virtual void FillSceneGraph(PrimitiveCollection scene)
		{
			GraphicsContext context = new GraphicsContext();
			// Smoothing is set only when it differs from Default. The context is still added,
			// ahead of the box.
			if (this.SmoothingMode != SmoothingMode.Default)
				context.SetSmoothingMode(this.SmoothingMode);
			scene.Add(context);
            
			// The render bounds must be resolved before the box copies them.
			ResolveRenderBounds();

			Box theBox = new Box();
			theBox.Bounds = RenderBounds;
			theBox.BrushElement = this.BrushElement;
			theBox.StrokeElement = this.StrokeElement;
			theBox.Element = this;
			theBox.CornerExtent = CornerExtent;
			scene.Add(theBox);
		}

		/// <summary>
		/// Sets the component.
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			// The component is passed on to the child elements so that changes to them repaint the
			// same component. BrushElements is never null here, but the stroke and margin may be.
			this.BrushElements.SetComponent(gaugeComponent);
			if (null != this.StrokeElement)
				this.StrokeElement.SetComponent(gaugeComponent);
			if (null != this.Margin)
				this.Margin.SetComponent(gaugeComponent);
		}
	}
}
