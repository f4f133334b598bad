namespace Infragistics.UltraGauge.Resources
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Shared.Serialization;
	using System.Drawing.Design;

    /// <summary>
    /// An implementation for a solid color fill brush.
    /// </summary>
    /// <seealso cref="Infragistics.UltraGauge.Resources.BrushElement" />
    public class SolidFillBrushElement : BrushElement
    {
        /// <summary>
        /// Initializes a new <see cref="SolidFillBrushElement"/> instance.
        /// </summary>
        public SolidFillBrushElement() : this(null)
        {
        }

        /// <summary>
        /// An implementation for a brush that uses a fill
        /// </summary>
        protected internal SolidFillBrushElement(IGaugeComponent gaugeComponent) : this(gaugeComponent, Color.Empty)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="SolidFillBrushElement"/> instance.
        /// </summary>
        public SolidFillBrushElement(Color color) : this(null, color)
        {
        }


        private Color _Color = Color.Empty;

        /// <summary>
        /// Initializes a new <see cref="SolidFillBrushElement"/> instance.
        /// </summary>
        public SolidFillBrushElement(IGaugeComponent gaugeComponent, Color color) : base(gaugeComponent)
        {
            // Every constructor ends here, so the color is always set through the property and
            // defaults to Color.Empty.
            this.Color = color;
        }

        /// <summary>
        /// Creates and returns a brush for the specified bounds
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public override Brush GetBrush(RectangleF bounds)
        {
            // Bounds are unused, and each call returns a new brush that the caller disposes.
            // Color.Empty has alpha 0, so the default brush paints nothing visible.
            return new SolidBrush(this.Color);
        }

        /// <summary>
        /// The color of the fill.
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        [LocalizedDescription("SR_SolidFillBrushElement_Color")]
        public virtual Color Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                this._Color = value;


                this.Invalidate();
            }
        }


        /// <summary>
        /// Returns a description of the fill color.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example: Color.Red gives "Solid Fill: Color [Red]".
            return "Solid Fill: " + this.Color.ToString();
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
        /// Returns a copy of this <see cref="SolidFillBrushElement"/>.
        /// </summary>
        /// <returns>A copy of this <see cref="SolidFillBrushElement"/>.</returns>
        public virtual SolidFillBrushElement Clone()
        {
            // Create a new element with all of this element's
            // property settings and return it.

            SolidFillBrushElement result = new SolidFillBrushElement();

            result.Color = this.Color;
            result.Key = this.Key;
			result.RelativeBounds = this.RelativeBounds;
			result.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			result.RelativeClipBounds = this.RelativeClipBounds;
			result.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
            result.Rotation = this.Rotation;

            // Set last, after the properties, so the copy takes this element's component.
            result.SetComponent(this.GaugeComponent);

            return result;
        }

        internal override bool ShouldSerialize()
        {
            // Only a non-empty color is persisted, matching the DefaultValue of "".
            return base.ShouldSerialize() ||
                !this._Color.IsEmpty;
        }
    }
}
