using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinGauge;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Lets you set the bounds, shape, and appearance of a RadialGauge's dial.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The <see cref="RadialGauge">RadialGauge</see> has a property called 
	/// <see cref="RadialGauge.Dial">Dial</see>. Initialize and set the <b>DialAppearance</b>
	/// <i>properties</i> and <i>object</i> to change the appearance of the Dial to 
	/// which it is attached. 
	/// For example, width, height, xPosition, yPosition, etc.
	/// </para>
	/// </remarks>
	public class DialAppearance : GaugeAppearanceObject
	{
		#region Member Variables

		/// <summary>
		/// Each field initializer is the property's default. It must match the DefaultValue
		/// attribute and the literal compared in ShouldSerialize. If they drift apart, an untouched
		/// dial gets written out, or a changed one is skipped.
		/// </summary>
		private Rectangle _Bounds = System.Drawing.Rectangle.Empty;
		private Measure _BoundsMeasure;
		private BrushElementCollection _BrushElements;
		private StrokeElement _StrokeElement;
		private double _StartAngle;
		private double _EndAngle = 360;
		private DialShape _Shape;
		private double _Expansion = 20;
		private double _CornerSplineTension = .5;
		private double _CornerExtent = 90;
		private double _InnerExtent = -25;
		private Shadow _Shadow;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		///	Constructs a new instance of DialAppearance.
		/// </summary>
		public DialAppearance() : this(null)
		{
		}

		/// <summary>
		///	Constructs a new instance of DialAppearance.
		/// </summary>
		/// <param name="gaugeComponent">Gauge that this item is associated with</param>
		protected internal DialAppearance(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
			// The parameterless constructor passes null here. Its stroke, brushes and shadow stay
			// unattached until SetComponent supplies a component.
			this._StrokeElement = new StrokeElement(gaugeComponent);
			this._BrushElements = new BrushElementCollection(gaugeComponent);
			this._Shadow = new Shadow(gaugeComponent);
		}
		#endregion Constructor 

        #region FillSceneGraph 

		/// <summary>
		/// Renders this instance on the specified <see cref="PrimitiveCollection"/>
		/// </summary>
		/// <param name="scene">Scene graph on which this instance is rendered.</param>
		public virtual void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			PrimitiveShape shape;
			// Any shape other than Elliptical draws a Box. That branch uses only CornerExtent and
			// the bounds; the angles, Expansion, tension and InnerExtent are ignored.
			if (this.Shape == DialShape.Elliptical)
			{
				// A plain Ellipse is used only when the sweep covers at least a full turn and
				// there is no inner cut-out. With the defaults, |360 - 0| = 360 >= 360 and -25 <=
				// 0, so an Ellipse is drawn. With EndAngle 270, or InnerExtent 10, a Wedge is
				// drawn. Math.Abs makes a reversed sweep (360 to 0) count as a full turn too.
				if (Math.Abs(this.EndAngle - this.StartAngle) >= 360 && this.InnerExtent <= 0)
				{
					shape = new Ellipse
					{
						Bounds = gaugeBounds
					};
				}
				else
				{
					// OuterExtent is fixed at 100, so the wedge's outer edge always comes from
					// gaugeBounds. Only the inner edge, the angles and the corner settings vary.
					shape = new Wedge
					{
						InnerExtent = this.InnerExtent,
						OuterExtent = 100,
						StartAngle = this.StartAngle,
						EndAngle = this.EndAngle,
						CornerExtent = this.CornerExtent,
						Expansion = this.Expansion,
						CornerSplineTension = this.CornerSplineTension,
						Bounds = gaugeBounds
					};
				}
			}
			else
			{
				shape = new Box()
				{
					CornerExtent = this.CornerExtent,
					Bounds = gaugeBounds
				};
			}

			// Only the first entry of BrushElements reaches the primitive, through the
			// BrushElement getter. It is null when the collection is empty.
			shape.BrushElement = this.BrushElement;
			shape.StrokeElement = this.StrokeElement;
			shape.Element = this;

			// The shadow primitive is added ahead of the dial shape. RadialGauge also fills the
			// scene back to front (dial, scales, overdial), so swapping these two lines changes
			// which one is on top.
			scene.Add(this.Shadow.GetShadowPrimitive(shape));
			scene.Add(shape);
		}
#endregion FillSceneGraph

		#region Bounds 
		/// <summary>
		///	Gets or sets the default Bounds for the DialAppearance.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Bounds is used to specify the position and size of the DialAppearance.
		/// When Bounds is not specified, the DialAppearance's default bounds 
		/// is based on the parent gauge's size and position. This means the DialAppearance will 
		/// reflect any changes in the parent gauge's bounds.
		/// </para>
		/// <para class="body">
		/// If Bounds for the DialAppearance are set, the DialAppearance remains the same
		/// even if the parent gauge's bounds are changed. When the DialAppearance is 
		/// set to a particular size and position it will not reflect changes to the parent gauge's bounds.
		/// </para>
		/// <para class="body">
		/// If gauge's bounds should not stay the same you can also set the bounds measurement
		/// to <see cref="BoundsMeasure" />.
		/// </para>
		/// </remarks>
		[LocalizedDescription("SR_DialAppearance_Bounds"),
		DefaultValue(typeof(Rectangle), "0, 0, 0, 0")]
		public virtual System.Drawing.Rectangle Bounds
		{
			get { return this._Bounds; }

			set
			{
				this._Bounds = value;
				this.Invalidate();
			}
		}

		#endregion Bounds

		#region BoundsMeasure 
		/// <summary>
		///	Gets or sets the units that the Bounds for the DialAppearance are measured in.
		/// </summary>
		/// <remarks	>
		/// <para class="body">
		/// BoundsMeasure can be set to <b>Pixels</b>, <b>Logical (0-100)</b>,
		/// <b>Percent (0.0-1.0)</b>, or <b>Unset</b>. If BoundsMeasure is <i>not</i> set
		/// the absolute bounds are used. This means that the relative-to-parent bounds are not calculated,
		/// the relative-to-gauge bounds are not calculated, and the DialAppearance has absolute bounds.
		/// </para>
		/// </remarks>
		[LocalizedDescription("SR_DialAppearance_BoundsMeasure"),
		DefaultValue(Measure.Pixels)]
		public virtual Measure BoundsMeasure
		{
			get { return this._BoundsMeasure; }

			set
			{
				this._BoundsMeasure = value;
				this.Invalidate();
			}
		}
		#endregion BoundsMeasure

		#region BrushElement 
		/// <summary>
		///	Gets or sets the BrushElement of the DialAppearance.
		/// </summary>
		[LocalizedDescription("SR_DialAppearance_BrushElement"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				// Extra brushes in the collection are never returned here. Callers that go through
				// this property see only index 0.
				return (this.BrushElements != null && this.BrushElements.Count > 0)
					? this.BrushElements[0]
					: null;
			}
			set
			{
				// Assigning replaces the whole collection with this single entry, so any other
				// brushes are discarded.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				// The new brush is attached to the same gauge component as this appearance. A
				// brush assigned before a component exists is attached later by SetComponent.
				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}
		#endregion BrushElement 

		#region BrushElements
		/// <summary>
		/// Returns the collection of next <see cref="BrushElement">BrushElements</see>
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>BrushElements</b> property returns a <see cref="BrushElementCollection">BrushElementCollection</see>. 
		/// This is a collection of Brush elements that, combined, define the 
		/// appearance of the DialAppearance.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> A DialAppearance can have more than 1 brush.
		/// </p>
		/// <p class="body">
		/// Through this object you can set the 
		/// <b>BrushStyle</b> (property of <see cref="BrushElement"/>), and 
		/// other appearance properties of this <see cref="DialAppearance">DialAppearance</see>.
		/// </p>
		/// </remarks>
		/// <version>Infragistics 9.3</version>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public BrushElementCollection BrushElements
		{
			get { return this._BrushElements; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return this._BrushElements != null && this._BrushElements.ShouldSerialize();
		}
		#endregion BrushElements

		#region StrokeElement 
		/// <summary>
		///	Gets or sets the StrokeElement of the DialAppearance.
		/// </summary>
		[LocalizedDescription("SR_DialAppearance_StrokeElement"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual StrokeElement StrokeElement
		{
			get { return this._StrokeElement; }
			set 
			{
				this._StrokeElement = value;

				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
		}
		#endregion StrokeElement 

		#region StartAngle 
		/// <summary>
		///	Gets or sets the ellipitical StartAngle of the DialAppearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The start location, in degrees, along the border of the 
		/// ellipse. Use StartAngle in conjunction with EndAngle and Shape.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> The StartAngle is measured in degrees counterclockwise 
		///	from the line extending from the center of the ellipse to its right side.
		///	While the EndAngle is measured in degrees clockwise from the
		///	line extending from the center of the ellipse to right. This means the
		///	X axis measures from negative vaules to positive.
		/// </p>
		/// </remarks>
        /// <seealso cref="DialAppearance.EndAngle"/>
        /// <seealso cref="DialAppearance.Shape"/>
		[LocalizedDescription("SR_DialAppearance_StartAngle"),
		DefaultValue(0.0)]
		public virtual double StartAngle
		{
			get { return this._StartAngle; }
			set 
			{
				this._StartAngle = value;
				this.Invalidate();
			}
		}
		#endregion StartAngle 

		#region EndAngle 
		/// <summary>
		///	Gets or sets the elliptical EndAngle of the DialAppearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The end location, in degrees, along the border of the 
		/// ellipse. Use EndAngle in conjunction with StartAngle and Shape.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> While the StartAngle is measured in degrees counterclockwise
		///	from the line extending from the center of the ellipse to its right side,
		///	the EndAngle is measured in degrees clockwise from the 
		///	line extending from the center of the ellipse to right. 
		///	In other words, the X axis measures from negative vaules to positive.
		/// </p>
		/// </remarks>
        /// <seealso cref="DialAppearance.StartAngle"/>
        /// <seealso cref="DialAppearance.Shape"/>
		[LocalizedDescription("SR_DialAppearance_EndAngle"),
		DefaultValue(360.0)]
		public virtual double EndAngle
		{
			get { return this._EndAngle; }
			set 
			{
				this._EndAngle = value;
				this.Invalidate();
			}
		}
		#endregion EndAngle 

		#region Shape 
		/// <summary>
		///	Gets or sets the Shape of the DialAppearance.
		/// </summary>
		[LocalizedDescription("SR_DialAppearance_Shape"),
		DefaultValue(DialShape.Elliptical)]
		public virtual DialShape Shape
		{
			get { return this._Shape; }
			set 
			{
				this._Shape = value;
				this.Invalidate();
			}
		}
		#endregion Shape 

		#region Expansion 
		/// <summary>
		/// Gets or sets the elliptical Expansion value of the DialAppearance.
		/// </summary>
		/// <remarks>
        /// <p class="body">
		/// Expansion lets you extend the ellipse's bounding rectangle that defines 
		/// how the ellipse is displayed within the gauge's area.
		/// </p>
        /// <p class="note">
        /// <b>Hint:</b> 
        /// Expansion also lets you create the look of a rounded
        /// square by setting Expanison using a high value (for example,20).
        /// </p>
		/// </remarks>
		[LocalizedDescription("SR_DialAppearance_Expansion"),
		DefaultValue(20.0)]
		public virtual double Expansion
		{
			get { return this._Expansion; }
			set 
			{
				this._Expansion = value;
				this.Invalidate();
			}
		}
		#endregion Expansion 

		#region CornerSplineTension 
		/// <summary>
		/// Gets or sets the elliptical Tension value of the DialAppearance.
		/// </summary>
		/// <remarks>
        /// <p class="body">
		/// Tension specifies how rounded (as opposed to pointed) the corners of the 
		/// ellipse are.
		/// </p>
        /// <p class="note">
        /// <b>Hint:</b> 
        /// Setting the Tension property to the max of 1.0
        /// makes the edges of your shape look round.
        /// </p>
		/// </remarks>
		[LocalizedDescription("SR_DialAppearance_CornerSplineTension"),
		DefaultValue(.5)]
		public virtual double CornerSplineTension
		{
			get { return this._CornerSplineTension; }
			set 
			{
				this._CornerSplineTension = value;
				this.Invalidate();
			}
		}
		#endregion CornerSplineTension 

		#region CornerExtent 
		/// <summary>
		/// Gets or sets the elliptical CornerExtent of the DialAppearance.
		/// </summary>
		[
		LocalizedDescription("SR_DialAppearance_CornerExtent"),
		DefaultValue(90.0)
		]
		public virtual double CornerExtent
		{
			get { return this._CornerExtent; }
			set 
			{
				this._CornerExtent = value;
				this.Invalidate();
			}
		}
		#endregion CornerExtent 

		#region InnerExtent 
		/// <summary>
		///	Gets or sets the Innerextent of the DialAppearance.
		/// </summary>
		/// <remarks>
		/// <para class="body">
        ///	Use this to specify how far the Dial
        /// wedge's inner edge extends from the center of the ellipse. The value
        /// specifies the distance from the center of the ellipse, in terms of a
        /// percent, where zero equals the exact center of the ellipse
        /// and one equals the edge of the ellipse.
		/// </para>
		/// </remarks>
		[LocalizedDescription("SR_DialAppearance_InnerExtent"),
		DefaultValue(-25.0)]
		public virtual double InnerExtent
		{
			get { return this._InnerExtent; }
			set 
			{
				this._InnerExtent = value;
				this.Invalidate();
			}
		}

		#endregion InnerExtent 

		#region ToString
		public override string ToString()
		{
			return "Dial Appearance";
		}
		#endregion ToString

		#region Clone 
		/// <summary>
		/// Returns a clone of this instance
		/// </summary>
		public virtual DialAppearance Clone()
		{
			// The new instance starts with a null component. The brush is assigned first and then
			// re-attached by SetComponent below. The stroke is assigned after SetComponent, so its
			// setter can pick up the component directly.
			DialAppearance instance = new DialAppearance();

			instance.Bounds = this.Bounds;
			instance.BoundsMeasure = this.BoundsMeasure;
			// When the source has no brush, the clone keeps its own empty collection rather than
			// receiving a null entry.
			if (this.BrushElement != null)
				instance.BrushElement = this.BrushElement.OnClone() as BrushElement;
			instance.SetComponent(this.GaugeComponent);
			// When the source stroke is null, the clone keeps the StrokeElement its constructor
			// created.
			if (this.StrokeElement != null)
				instance.StrokeElement = this.StrokeElement.Clone();
			instance.StartAngle = this.StartAngle;
			instance.EndAngle = this.EndAngle;
			instance.Shape = this.Shape;
			instance.CornerExtent = this.CornerExtent;
			instance.Expansion = this.Expansion;
			instance.InnerExtent = this.InnerExtent;
			// Shadow has no setter, so the cloned shadow is written to the field directly.
			instance._Shadow = this.Shadow.Clone();

			instance.CornerSplineTension = this.CornerSplineTension;

			return instance; 
		}
		#endregion Clone 

		#region SetComponent

		/// <summary>
		/// Sets the gauge component.
		/// </summary>
		/// <param name="gaugeComponent">Gauge that this item is associated with</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			// The base runs first so GaugeComponent is set before the children are attached.
			// Shadow needs no null check because the constructor always creates it and nothing
			// replaces it except Clone.
			base.SetComponent(gaugeComponent);

			if (this.BrushElement != null)
				this.BrushElement.SetComponent(gaugeComponent);

			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent(gaugeComponent);

			this.Shadow.SetComponent(gaugeComponent);
		}

		#endregion SetComponent

		#region Shadow

		/// <summary>
		/// Returns the object that controls the shadow of the dial.
		/// </summary>
		/// <remarks>
		/// <para><see cref="Shadow"/> provides information about the shadow applied to the dial.</para>
		/// </remarks>
		[
		LocalizedDescription("SR_DialAppearance_Shadow"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public virtual Shadow Shadow { get { return this._Shadow; } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeShadow()
		{
			return this._Shadow != null && this._Shadow.ShouldSerialize();
		}

		#endregion //Shadow

		#region SortedPropertyNames

		/// <summary>
		/// Overriden. Returns the list of property names that should be serialized in a certain order
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The PropertyCategorizer has trouble preserving the saved order of properties of objects that
		/// are owned by the gauge like the object accssed by the gauge.IndicatorMid or the one by
		/// gauge.Background. To work around that the <b>SortedPropertyNames</b> are used to specify the
		/// list of properties that should be serialized in a certain order.
		/// </para>
		/// </remarks>
		protected override string[] SortedPropertyNames
		{
			get
			{
				// These strings must match the property names exactly. They fix the order in which
				// the designer writes the angles and extents.
				return new string[] { "StartAngle", "EndAngle", "InnerExtent", "CornerExtent" };
			}

		}
		#endregion //SortedPropertyNames

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			// Each literal repeats a field initializer and DefaultValue. Keep all three in step
			// when changing a default. For example, EndAngle 360 is not written, but 270 is.
			return base.ShouldSerialize()
				|| this.ShouldSerializeBrushElements()
				|| this.ShouldSerializeShadow()
				|| this.ShouldSerializeStrokeElement()
				|| this._Bounds != Rectangle.Empty
				|| this._BoundsMeasure != Measure.Pixels
				|| this._StartAngle != 0
				|| this._EndAngle != 360
				|| this._Shape != DialShape.Elliptical
				|| this._Expansion != 20
				|| this._CornerSplineTension != .5
				|| this._CornerExtent != 90
				|| this._InnerExtent != -25;
		}
		#endregion ShouldSerialize
	}
}
