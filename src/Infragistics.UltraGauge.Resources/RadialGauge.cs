using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// This control is used to display data as a radial meter similar to
	/// typical radial speedometer gauges with a needle that can be rotated around a point.
	/// </summary>
	[DefaultProperty("Scales")]
	public class RadialGauge : Gauge
	{
		#region Member Variables

		private DialAppearance _Dial;
		private DialAppearance _OverDial;
		private RadialGaugeScaleCollection _Scales;
		private GaugeAnnotationCollection _Annotations;



		/// <summary>
		/// Override. Returns the list of property names that should be serialized in a certain order
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The PropertyCategorizer has trouble preserving the saved order of properties of objects that
		/// are owned by the gauge like the object accssed by the gauge.IndicatorMid or the one by
		/// gauge.Background. To work around that the <b>SortedPropertyNames</b> are used to specify the
		/// list of propertoes that should be serialized in a certain order.
		/// </para>
		/// </remarks>
		protected override string[] SortedPropertyNames
		{
			get
			{
				// These names must match property names exactly. They fix the designer's write
				// order, so Dial and OverDial are written before Scales.
				return new string[] { "Bounds", "BoundsMeasure", "Margin", "Dial", "OverDial", "Scales", "BrushElement", "StrokeElement", "CornerExtent", "SmoothingMode", "Key", "Visible" };

			}

		}

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Constructs a new instance of <b>RadialGauge</b>
		/// </summary>
		public RadialGauge() : this(null)
		{

		}

		/// <summary>
		/// Constructs a new instance of <b>RadialGauge</b>
		/// </summary>
		/// <param name="gaugeComponent">Gauge that this item is associated with</param>
		protected internal RadialGauge(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{

			// Dial and OverDial are separate instances with identical defaults. Neither has a
			// setter, so both are never null after construction.
			this._Dial = new DialAppearance(gaugeComponent);
			this._OverDial = new DialAppearance(gaugeComponent);
			this._Scales = new RadialGaugeScaleCollection(gaugeComponent);
			this._Annotations = new GaugeAnnotationCollection(gaugeComponent);

			// Scales hold a reference back to their gauge. Clone repeats this call for the new
			// instance so cloned scales do not point at the source.
			this.Scales.SetGauge(this);

			// This is set through the property so the gauge starts square, matching
			// DefaultValue(true) on the override.
			this.Square = true;
		}

		#endregion Constructors

		#region Clone

		/// <summary>
		/// Returns a clone of the current instance.
		/// </summary>
		public new virtual RadialGauge Clone()
		{
			RadialGauge instance = new RadialGauge();

			instance.Bounds = this.Bounds;
			instance.BoundsMeasure = this.BoundsMeasure;
			if (this.BrushElement != null)
				instance.BrushElement = this.BrushElement.OnClone() as BrushElement;
			// The dial clones go into the fields before SetComponent runs, so the call below
			// attaches them and their children to the component.
			instance._Dial = this.Dial.Clone();
			instance._OverDial = this.OverDial.Clone();
			instance.SetComponent(this.GaugeComponent);
			instance.Key = this.Key;
			// Since we're accessing the RenderBounds internally we really need to preserve
			// it.
			//
			instance.RenderBounds = this.RenderBounds;
			// If the collection's Clone returns another type, "as" yields null and the SetGauge
			// call on the next line throws.
			instance._Scales = this.Scales.Clone() as RadialGaugeScaleCollection;
			// Without this call the cloned scales would still refer to the source gauge.
			instance.Scales.SetGauge(instance);
			if (this.StrokeElement != null)
				instance.StrokeElement = this.StrokeElement.Clone();
			instance.Visible = this.Visible;
			instance.CornerExtent = this.CornerExtent;
			instance._Annotations = this.Annotations.Clone() as GaugeAnnotationCollection;
			// Copied explicitly because the new instance's constructor always sets Square to true.
			instance.Square = this.Square;

            if( this.Margin != null )
                instance.Margin = this.Margin.Clone();

			return instance;
		}
		#endregion Clone

		#region OnClone

		/// <summary>
		/// Returns a clone of the gauge element.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion OnClone

		#region ToString

		/// <summary>
		/// Returns the Key of the Gauge or <b>null</b>.
		/// </summary>
		public override string ToString()
		{
			string toString = SR.GetString("SR_Radial_Gauge");
			// The key is appended only when it is non-empty. For example, key "Speed" gives the
			// localized name followed by ": Speed".
			if (this.Key != null && this.Key.Length > 0)
				toString += @": " + this.Key;

			return toString;
		}
		#endregion ToString

		#region GetDialBounds

		internal Rectangle GetDialBounds(DialAppearance dialApp)
		{
			// We want to restore the render bounds which is held across multiple rendering operations.
			//
			this.ResolveRenderBounds();

			// The dial's own Bounds and BoundsMeasure are resolved against the gauge's
			// RenderBounds. ResolveRenderBounds must run first so that value is current.
			Rectangle bounds = ResolveBounds(dialApp.Bounds, this.RenderBounds, dialApp.BoundsMeasure);

			// With Square on (the default for this gauge), the resolved rectangle is passed
			// through Geometry.ConstrainToSquareBounds before use.
			if ( this.Square )
				return Geometry.ConstrainToSquareBounds(bounds);

			return bounds;
		}

		#endregion //GetDialBounds
		#region FillSceneGraph

		/// <summary>
		/// Override. Renders this instance on the specified <see cref="PrimitiveCollection"/>
		/// </summary>
		/// <param name="scene">Scene graph on which this instance is rendered.</param>
		public override void FillSceneGraph(PrimitiveCollection scene)
		{
			// The base draws first so the gauge's own background sits beneath the dial.
			base.FillSceneGraph(scene);

			// The dial's bounds are computed once and shared by every scale and annotation. The
			// overdial resolves its own bounds, so its Bounds setting never moves the scales.
			Rectangle dialBounds = this.GetDialBounds( this.Dial );
			this.Dial.FillSceneGraph(scene, dialBounds);
			foreach (RadialGaugeScale scale in this.Scales)
			{
				scale.FillSceneGraph(scene, dialBounds);
			}
			// The overdial is filled after the scales so it is layered over them.
			this.OverDial.FillSceneGraph(scene,  this.GetDialBounds(this.OverDial));

			// Annotations come last so they sit on top. Hidden ones are skipped, and all visible
			// ones use the dial's bounds, not the overdial's.
			foreach (GaugeAnnotation annotation in Annotations)
				if (annotation.Visible)
					annotation.Render(scene, dialBounds);
		}
		#endregion FillSceneGraph

		#region Dial

		/// <summary>
		/// Returns/sets the gauge's DialAppearance object, which determines the position and size of the dial.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The Dial property returns the gauge's DialAppearance which acts as a 
		/// positioning container that determines the position and size of the dial.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> The size and position of the dial may be overridden by individual scales' respective dial positioning settings.
		/// </p>
		/// <p class="body">
		/// If the gauge's DialAppearance <b>Bounds</b> properties are not set, then the Dial's size and position
		/// are calculated in relation to the gauge's overall size.
		/// </p>
		/// <p class="body">
		/// If the gauge's DialAppearance <b>BoundsMeasure</b> property is not set, then the dial's size and position
		/// are calculated in <i>pixel</i> units.
		/// </p>
		/// </remarks>
		/// <seealso cref="RadialGauge.OverDial"/>
		[
        LocalizedDescription("SR_RadialGauge_Dial"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
		public virtual DialAppearance Dial
		{
			get{ return this._Dial; }
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDial()
        {
        	return this._Dial != null && this._Dial.ShouldSerialize();
        }

        #endregion //Dial

		#region OverDial

		/// <summary>
		/// Returns the gauge's DialAppearance object, which determines the position and size of the overdial.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The OverDial property returns the gauge's DialAppearance which acts as a 
		/// positioning container that determines the position and size of the overdial.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> The size and position of the overdial may be overridden by individual scales' respective dial positioning settings.
		/// </p>
		/// <p class="body">
		/// If the gauge's DialAppearance <b>Bounds</b> properties are not set, then the OverDial's size and position
		/// are calculated in relation to the gauge's overall size.
		/// </p>
		/// <p class="body">
		/// If the gauge's DialAppearance <b>BoundsMeasure</b> property is not set, then the overdial's size and position
		/// are calculated in <i>pixel</i> units.
		/// </p>
		/// </remarks>
		/// <seealso cref="Dial"/>
		[
        LocalizedDescription("SR_RadialGauge_OverDial"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
		public virtual DialAppearance OverDial
		{
			get { return this._OverDial; }
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOverDial()
        {
        	return this._OverDial != null && this._OverDial.ShouldSerialize();
        }
		#endregion OverDial

		#region Scales

		/// <summary>
		///	Returns the list of scales contained by the gauge.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The Scale property returns a RadialGaugeScaleCollection. This is a list of
		/// RadialGaugeScale objects, where each one defines an individual scale for the gauge.
		/// </p>
		/// <p class="body">
		/// Through those objects you can specify the minimum and maximum values for the scale,
		/// the appearance of its ticks, and control the appearance of an optional needle <see cref="RadialGaugeScale.Pointer">Pointer</see>.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> A gauge can have one or more scales.
		/// </p>
		/// </remarks>
        [
        LocalizedDescription("SR_RadialGauge_Scales"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
		public virtual RadialGaugeScaleCollection Scales
		{
			get{ return this._Scales; }
		}
		#endregion Scales

        #region Annotations

        /// <summary>
        /// Returns the collection of <see cref="Annotations"/>s.
        /// </summary>
        /// <remarks>
        /// <para><see cref="Annotations"/> lets you place additional content over the gauge.</para>
        /// </remarks>
        /// <seealso cref="GaugeAnnotationCollection"/><seealso cref="GaugeAnnotation"/>
        [
        LocalizedDescription("SR_UltraGauge_Annotations"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public virtual GaugeAnnotationCollection Annotations { get { return _Annotations; } }

        /// <summary>
        /// Returns whether <b>Annotations</b> should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeAnnotations() { return Annotations.ShouldSerialize(); }

        /// <summary>
        /// Restores the <see cref="Annotations"/> to their default state.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public virtual void ResetAnnotations() { this.Annotations.Reset(); }

        #endregion //Annotations

        #region New and overridden properties

        [
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public bool ShouldSerializeScales()
		{
			return this._Scales != null && this._Scales.ShouldSerialize();
		}

		/// <summary>
		/// Determines whether a RadialGauge is square. For a RadialGauge this value is true.
		/// </summary>
		[DefaultValue(true)]
		public override bool Square
		{
			// This only forwards to the base. It exists to carry DefaultValue(true) for this gauge
			// type.
			get
			{
				return base.Square;
			}
			set
			{
				base.Square = value;
			}
		}

		#endregion New and overridden properties

		#region SetComponent

		/// <summary>
		/// Sets the gauge component
		/// </summary>
		/// <param name="gaugeComponent">Gauge that this item is associated with</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			if (this.BrushElement != null)
				this.BrushElement.SetComponent(gaugeComponent);

			// Dial, OverDial and Scales are created in the constructor and have no setters, so
			// they need no null checks here.
			this.Dial.SetComponent(gaugeComponent);
			this.OverDial.SetComponent(gaugeComponent);
			this.Scales.SetComponent(gaugeComponent);

			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent(gaugeComponent);

			this.Annotations.SetComponent(gaugeComponent);
		}

 

		#endregion SetComponent
	}
}
