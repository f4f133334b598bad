namespace Infragistics.UltraGauge.Resources
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Infragistics.Shared.Serialization;

    /// <summary>
    /// An implementation for a brush that uses a radial gradient fill.
    /// </summary>
    /// <seealso cref="Infragistics.UltraGauge.Resources.GaugeAppearanceObject"/>
    public class RadialGradientBrushElement : RadialGradientBrushElementBase
    {
        /// <summary>
        /// Initializes a new <see cref="RadialGradientBrushElement"/> instance.
        /// </summary>
        public RadialGradientBrushElement() : this(null)
        {
        }

        /// <summary>
        /// An implementation for a brush that uses a radial gradient fill.
        /// </summary>
        protected internal RadialGradientBrushElement(IGaugeComponent gaugeComponent) : base(gaugeComponent)
        {
        }

        /// <summary>
        /// These defaults must match the DefaultValue attributes below and the checks in
        /// ShouldSerialize, or unchanged values will be serialized.
        /// </summary>
        private Color _CenterColor = Color.White;
        private Color _SurroundColor = Color.Black;

        /// <summary>Returns or sets the color at the center of the gradient.</summary>
        [DefaultValue(typeof(Color), "White")]
        [LocalizedDescription("SR_RadialGradientBrushElement_CenterColor")]
        public virtual Color CenterColor
        {
            get
            {
                return this._CenterColor;
            }
            set
            {
                this._CenterColor = value;

                this.Invalidate();
            }
        }

		/// <summary>Returns or sets the color at the border of the gradient.</summary>
		[DefaultValue(typeof(Color), "Black")]
        [LocalizedDescription("SR_RadialGradientBrushElement_SurroundColor")]
        public virtual Color SurroundColor
        {
            get
            {
                return this._SurroundColor;
            }
            set
            {
                this._SurroundColor = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Creates and returns a brush for the specified bounds
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public override Brush GetBrush(RectangleF bounds)
        {
            GraphicsPath gp;
            PathGradientBrush brush;

            // The path is disposed when this block exits, even on return. The caller owns the
            // returned brush and must dispose it.
            using (gp = new GraphicsPath())
            {
                gp.AddEllipse(bounds);

                brush = new PathGradientBrush(gp);

                brush.CenterColor = this.CenterColor;
                // A single surround color is used for every point on the ellipse boundary.
                brush.SurroundColors = new Color[] { this.SurroundColor };
                brush.FocusScales = this.FocusScales;

				// With Pixels, CenterPoint is an offset from the top-left of bounds. Otherwise it
				// is a percentage of the size: bounds (10,20,100,50) with CenterPoint (50,50)
				// gives center (60,45).
				if ( this.CenterPointMeasure == Measure.Pixels )
				{
					brush.CenterPoint = new PointF( bounds.Left + this.CenterPoint.X, bounds.Top + this.CenterPoint.Y );
				}
				else
				{
					brush.CenterPoint = new PointF( bounds.Left + ( bounds.Width * ( this.CenterPoint.X / 100f ) ),
						bounds.Top + ( bounds.Height * ( this.CenterPoint.Y / 100f ) ) );
				}
                return brush;
            }
        }

        /// <summary>
        /// Returns a copy of this <see cref="RadialGradientBrushElement"/>.
        /// </summary>
        /// <returns>A copy of this <see cref="RadialGradientBrushElement"/>.</returns>
        public virtual RadialGradientBrushElement Clone()
        {
            // Create a new element with all of this element's
            // property settings and return it.

            RadialGradientBrushElement result = new RadialGradientBrushElement();

            result.CenterColor = this.CenterColor;
            result.CenterPoint = this.CenterPoint;
			result.CenterPointMeasure = this.CenterPointMeasure;
            result.FocusScales = this.FocusScales;
            result.Key = this.Key;
            result.SurroundColor = this.SurroundColor;
			result.RelativeBounds = this.RelativeBounds;
			result.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			result.RelativeClipBounds = this.RelativeClipBounds;
			result.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
            result.Rotation = this.Rotation;

            // The parameterless constructor leaves the component unset, so the copy is attached to
            // this element's gauge component explicitly.
            result.SetComponent(this.GaugeComponent);

            return result;
        }

        /// <summary>
        /// Called when the element is being cloned.
        /// </summary>
        /// <returns></returns>
        protected internal override GaugeCollectionObject OnClone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Only serialize when a color differs from the default declared in DefaultValue.
        /// </summary>
        internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                !this._CenterColor.Equals(Color.White) ||
                !this._SurroundColor.Equals(Color.Black);
        }
    }

}
