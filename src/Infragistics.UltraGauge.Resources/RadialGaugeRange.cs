using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeRange Class
	/// <summary>
	/// A radial gauge range class.
	/// </summary>
	public class RadialGaugeRange : GaugeRange
	{
		#region Member Variables
		
		/// <summary>
		/// Defaults match the DefaultValue attributes and are expressed as percentages of the
		/// gauge, measured from its centre.
		/// </summary>
		private double _InnerExtentStart					= 75;
		private double _InnerExtentEnd						= 75;
		private double _OuterExtent							= 100;

		private Shadow _Shadow;
		#endregion //Member Variables


		#region Constructor

		/// <summary>
		/// Creates a new RadialGaugeRange instance.
		/// </summary>
		public RadialGaugeRange() : this(null)
		{
		}

		/// <summary>
		/// Creates a new RadialGaugeRange instance.
		/// </summary>
		protected internal RadialGaugeRange(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
			// Created here and replaced only by Clone, since the property has no setter.
			this._Shadow = new Shadow( gaugeComponent );

		}

		#endregion //Constructor

		#region Properties

		#region InnerExtentStart
		/// <summary>
		/// Determines the inner extent at StartValue represented as a percentage from the gauge's center.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The extents of the range are specified as percentage extents as with all markers beginning at the center of the gauge itself. The range uses both an inner and outer extent to define the range. For instance an inner extent of 50 and an outer extent of 100 would fill up half of the range with respect to the scale completely.
		/// </p>
		/// </remarks>
		[DefaultValue(75d)]
		[LocalizedDescription("SR_RadialGaugeRange_InnerExtentStart")]
		public virtual double InnerExtentStart
		{
			get
			{
				return this._InnerExtentStart;
			}
			set
			{
				this._InnerExtentStart = value;
				this.Invalidate();
			}
		}
		#endregion //InnerExtentStart
		
		#region InnerExtentEnd
		/// <summary>
		/// Determines the inner extent at EndValue represented as a percentage from the gauge's center.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The extents of the range are specified as percentage extents as with all markers beginning at the center of the gauge itself. The range uses both an inner and outer extent to define the range. For instance an inner extent of 50 and an outer extent of 100 would fill up half of the range with respect to the scale completely.
		/// </p>
		/// </remarks>
		[DefaultValue(75d)]
		[LocalizedDescription("SR_RadialGaugeRange_InnerExtentEnd")]
		public virtual double InnerExtentEnd
		{
			get
			{
				return this._InnerExtentEnd;
			}
			set
			{
				this._InnerExtentEnd = value;
				this.Invalidate();
			}
		}
		#endregion //InnerExtentEnd
		
		#region OuterExtent
		
		/// <summary>
		/// Determines the outer extent of the range.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The extents of the range are specified as percentage extents as with all markers beginning at the center of the gauge itself. The range uses both an inner and outer extent to define the range. For instance an inner extent of 50 and an outer extent of 100 would fill up half of the range with respect to the scale completely.
		/// </p>
		/// </remarks>
		[DefaultValue(100d)]
		[LocalizedDescription("SR_RadialGaugeRange_OuterExtent")]
		public virtual double OuterExtent
		{
			get
			{
				return this._OuterExtent;
			}
			set
			{
				this._OuterExtent = value;
				this.Invalidate();
			}
		}
		#endregion //OuterExtent
		#endregion //Properties

		#region Overrides
		#region FillSceneGraph

		/// <summary>
		/// Overridden. Adds the primitives for this element to the scene.
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="gaugeBounds"></param>
		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			// if we don't have a proper scale, we obviously can't
			// map a value.
			//
			RadialGaugeScale scale = this.Scale as RadialGaugeScale;
			// Only a RadialGaugeScale can map values to angles. Hidden ranges add nothing, not
			// even a shadow.
			if (scale == null || !this.Visible)
				return;
			Arc arc;

			arc							= new Arc();
			// OuterExtent is a percent of the gauge bounds; 100 fills them.
			arc.Bounds					= Rectangle.Round(Geometry.PercentOfBounds(gaugeBounds, this.OuterExtent));
			arc.StartAngle				= scale.Map(this.StartValue);
			arc.EndAngle				= scale.Map(this.EndValue);
			// The range's extents are relative to the gauge, but the Arc's are relative to its own
			// bounds, which are already OuterExtent. Inner 75 with outer 100 stays 75; inner 75
			// with outer 80 becomes 93.75. OuterExtent is the divisor here.
			arc.InnerExtentStart		= this.InnerExtentStart/this.OuterExtent * 100;
			arc.InnerExtentEnd			= this.InnerExtentEnd/this.OuterExtent * 100;
			arc.BrushElement			= this.BrushElement;
			arc.StrokeElement			= this.StrokeElement;
			arc.Element					= this;

			// The shadow is added before the arc, so it comes earlier in the scene than the shape
			// it belongs to.
			scene.Add( this.Shadow.GetShadowPrimitive( arc ) );

			scene.Add(arc);
		}
		#endregion //FillSceneGraph
		#endregion //Overrides

		#region Shadow
		/// <summary>
		/// An intance of <see cref="Infragistics.UltraGauge.Resources.Shadow"/> represents properties that govern the rendering of the shadow of the element. <see cref="Infragistics.UltraGauge.Resources.GaugeElement"/> or <see cref="Infragistics.UltraGauge.Resources.Primitive"/> instance such as <see cref="Infragistics.UltraGauge.Resources.RadialGaugeNeedle"/> can have a drop shadow assigned to it such that a shadow will be displayed behind the element if the shadow is visible (its <see cref="Infragistics.UltraGauge.Resources.Shadow.Visible"/> property is set to true).
		/// </summary>
		[ LocalizedDescription("SR_RadialGaugeRange_Shadow") ]
		[Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public virtual Shadow Shadow 
		{ 
			get
			{
				return this._Shadow;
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
		
		#region Clone

		/// <summary>
		/// Returns a copy of the RadialGaugeRange.
		/// </summary>
		/// <returns></returns>
		public virtual RadialGaugeRange Clone()
		{
			// The scale is not copied. The clone receives one when its collection adds it or when
			// a scale renders it.
			RadialGaugeRange range = new RadialGaugeRange();

			range.SetComponent(this.GaugeComponent);

			if (this.BrushElement != null)
			    range.BrushElement = this.BrushElement.OnClone() as BrushElement;

			if (this.StrokeElement != null)
			    range.StrokeElement = this.StrokeElement.Clone();

			// Written to the field because the Shadow property has no setter.
			range._Shadow = this.Shadow.Clone();

			range.StartValue = this.StartValue;
			range.EndValue = this.EndValue;
			range.InnerExtentStart = this.InnerExtentStart;
			range.InnerExtentEnd = this.InnerExtentEnd;
			range.OuterExtent = this.OuterExtent;
			range.Key = this.Key;
			range.Visible = this.Visible;

			return range;
		}
		#endregion //Clone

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
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			this.Shadow.SetComponent( gaugeComponent );
		}

		#endregion // SetComponent

		#region ToString

		/// <summary>
		/// Returns readable representation of this Gauge Object
		/// </summary>
		public override string ToString()
		{
			// A non-empty Key takes priority over the generated text.
			if ( null != this.Key && this.Key.Length > 0 )
				return this.Key;

			String str = SR.GetString("SR_Radial_Gauge_Range");

			// The value part is appended only when both ends are set, for example ": 0 - 50".
			if (StartValue != null && EndValue != null)
			{
				str += ": " + StartValue.ToString() + " - " + EndValue.ToString();
			}
			return str;
		}
		#endregion // ToString
	}
	#endregion //RadialGaugeRange Class
}
