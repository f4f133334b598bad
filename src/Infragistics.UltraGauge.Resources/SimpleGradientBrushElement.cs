/*
 * Turns a start color, an end color and a gradient style into a GDI+ brush for a given rectangle.
 * GetBrush builds a LinearGradientBrush for the straight and bump styles, and a PathGradientBrush
 * through GetPathGradientBrush for the circular, rectangular and elliptical styles. Each property
 * setter stores its value and then calls Invalidate. Clone copies the settings onto a new element
 * tied to the same gauge component, and ShouldSerialize reports whether any setting differs from
 * its default.
 */
namespace Infragistics.UltraGauge.Resources
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Infragistics.Shared.Serialization;
	using System.Drawing.Design;

    /// <summary>
    /// An implementation for a brush that uses a simple color gradient fill
    /// </summary>
    /// <seealso cref="Infragistics.UltraGauge.Resources.GaugeAppearanceObject"/>
    public class SimpleGradientBrushElement : BrushElement
    {
         /// <summary>
        /// Initializes a new <see cref="SimpleGradientBrushElement"/> instance.
        /// </summary>
        public SimpleGradientBrushElement() : this(null)
        {
        }

        /// <summary>
        /// An implementation for a brush that uses a simple color gradient fill
        /// </summary>
        protected internal SimpleGradientBrushElement(IGaugeComponent gaugeComponent) : base(gaugeComponent)
        {
            
        }

        private Color _StartColor = Color.Empty;
        private Color _EndColor = Color.Empty;
        /// <summary>
        /// Has no initializer; ShouldSerialize and the DefaultValue attribute both treat
        /// Gradient.Vertical as the style that need not be saved.
        /// </summary>
        private Gradient _GradientStyle;        

        /// <summary>The gradient style to use. For example black -> white.</summary>
        [DefaultValue(Gradient.Vertical)]
        [LocalizedDescription("SR_SimpleGradientBrushElement_GradientStyle")]
        public virtual Gradient GradientStyle
        {
            get
            {
                return this._GradientStyle;
            }
            set
            {
                this._GradientStyle = value;

                this.Invalidate();
            }
        }
        /// <summary>The one end of the gradient</summary>
        [DefaultValue(typeof(Color), "")]
        [LocalizedDescription("SR_SimpleGradientBrushElement_StartColor")]
        public virtual Color StartColor
        {
            get
            {
                return this._StartColor;
            }
            set
            {
                this._StartColor = value;

                this.Invalidate();
            }
        }
        /// <summary>The one end of the gradient</summary>
        [DefaultValue(typeof(Color), "")]
        [LocalizedDescription("SR_SimpleGradientBrushElement_EndColor")]
        public virtual Color EndColor
        {
            get
            {
                return this._EndColor;
            }
            set
            {
                this._EndColor = value;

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
            // A zero or negative width or height yields null instead of a brush, so callers must
            // check; StrokeElement.GetPen, for one, keeps its plain color when the brush is null.
            if (bounds.Height <= 0 || bounds.Width <= 0)
                return null;

            switch (this.GradientStyle)
            {
                case Gradient.BackwardDiagonal:
                    return new LinearGradientBrush(bounds, this.StartColor, this.EndColor, LinearGradientMode.BackwardDiagonal);

                case Gradient.ForwardDiagonal:
                    return new LinearGradientBrush(bounds, this.StartColor, this.EndColor, LinearGradientMode.ForwardDiagonal);

                case Gradient.Horizontal:
                    // The gradient rectangle is one unit wider than the bounds, so bounds of
                    // 0,0,100,20 spread the gradient over x = 0 to 101.
                    return new LinearGradientBrush(new RectangleF(bounds.X, bounds.Y, bounds.Width + 1, bounds.Height), this.StartColor, this.EndColor, LinearGradientMode.Horizontal);

                case Gradient.VerticalBump:
                 {
                    // An angle of 90 degrees runs the gradient top to bottom. The triangular blend
                    // puts the end color at full strength halfway across and fades back to the
                    // start color at both edges.
                    LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, this.StartColor, this.EndColor, 90f, true);
                    gradientBrush.SetBlendTriangularShape(.5f, 1f);
                    return gradientBrush;
                 }
                case Gradient.HorizontalBump:
                 {
                     LinearGradientBrush gradientBrush = new LinearGradientBrush(bounds, this.StartColor, this.EndColor, 0f, true);
                     gradientBrush.SetBlendTriangularShape(.5f, 1f);
                     return gradientBrush;
                 }
                case Gradient.Circular:
                {
                    // The side of the square is the rectangle's diagonal, truncated, plus 2. For
                    // 30 by 40 bounds, sqrt(900 + 1600) = 50, giving 52. Inflating by (52 - 30) /
                    // 2 = 11 and (52 - 40) / 2 = 6 gives a 52 by 52 square centered on the bounds,
                    // whose circle passes outside the rectangle's corners.
                    int dimension = (int)Math.Sqrt((double)bounds.Width * bounds.Width + (double)bounds.Height * bounds.Height) + 2;

                    RectangleF rect = bounds;

                    rect.Inflate((dimension - bounds.Width) / 2f, (dimension - bounds.Height) / 2f);

                    // The brush is created from the path before the using block disposes the path.
                    using (GraphicsPath graphicsPath = new GraphicsPath())
                    {
                        graphicsPath.AddEllipse(rect);

                        return GetPathGradientBrush(graphicsPath, this.StartColor, this.EndColor, bounds);
                    }
                }
                case Gradient.Rectangular:
                    
                    
                    using (GraphicsPath graphicsPath = new GraphicsPath())
                    {
                        // The path follows the bounds exactly, so the end color sits on the
                        // rectangle's edges and blends toward the start color at its center.
                        graphicsPath.AddRectangle(bounds);
                        return GetPathGradientBrush(graphicsPath, this.StartColor, this.EndColor, bounds);
                    }

               case Gradient.Elliptical:
                {
                    RectangleF rect = bounds;

                    // Each side is scaled by the square root of 2, truncated, plus 2, so the
                    // ellipse clears the corners. For example, 100 by 50 bounds give 143 by 72, an
                    // inflation of 21.5 and 11.
                    double d = Math.Sqrt(2.0);
                    int height = (int)(bounds.Height * d) + 2;
                    int width = (int)(bounds.Width * d) + 2;

                    rect.Inflate((width - bounds.Width) / 2f, (height - bounds.Height) / 2f);

                    using (GraphicsPath graphicsPath = new GraphicsPath())
                    {
                        graphicsPath.AddEllipse(rect);

                        return GetPathGradientBrush(graphicsPath, this.StartColor, this.EndColor, bounds);
                    }
                }

                case Gradient.Vertical:
                default:
                    // Gradient.Vertical and any unlisted value fall through to here. This
                    // rectangle is one unit taller than the bounds.
                    return new LinearGradientBrush(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height + 1), this.StartColor, this.EndColor, LinearGradientMode.Vertical);

            }
        }
        /// <summary>
        /// The first color goes to the center and the second to the whole outline. The center point
        /// is always the middle of the bounds, which matches the middle of each path built above
        /// because every one of them is centered on the bounds.
        /// </summary>
        static PathGradientBrush GetPathGradientBrush(GraphicsPath graphicsPath, Color centerColor, Color surroundColor, RectangleF bounds)
        {
            PathGradientBrush brush = new PathGradientBrush(graphicsPath);
            brush.CenterColor = centerColor;
            brush.SurroundColors = new Color[] { surroundColor };
            brush.CenterPoint = new PointF(bounds.Left + (bounds.Width / 2f), bounds.Top + (bounds.Height / 2f));

            return brush;
        }
        /// <summary>
        /// Returns a copy of this <see cref="SimpleGradientBrushElement"/>.
        /// </summary>
        /// <returns>A copy of this <see cref="SimpleGradientBrushElement"/>.</returns>
        public virtual SimpleGradientBrushElement Clone()
        {
            // Create a new element with all of this element's
            // property settings and return it.

            SimpleGradientBrushElement result = new SimpleGradientBrushElement();

            // Copying goes through the public setters, so each assignment also calls Invalidate on
            // the new element.
            result.StartColor = this.StartColor;
            result.EndColor = this.EndColor;
            result.GradientStyle = this.GradientStyle;
            result.Key = this.Key;
			result.RelativeBounds = this.RelativeBounds;
			result.RelativeBoundsMeasure = this.RelativeBoundsMeasure;
			result.RelativeClipBounds = this.RelativeClipBounds;
			result.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
            result.Rotation = this.Rotation;

            // The copy is attached to the same gauge component as this element, not to a new one.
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
        /// Returns true if the base class has something to save, if the style is not Vertical, or
        /// if either color is set.
        /// </summary>
        internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                this._GradientStyle != Gradient.Vertical ||
                !this._StartColor.IsEmpty ||
                !this._EndColor.IsEmpty;
        }     
    }
}
