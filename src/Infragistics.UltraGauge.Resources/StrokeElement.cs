namespace Infragistics.UltraGauge.Resources
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Infragistics.Shared.Serialization;
	using System.Drawing.Design;
    using System;

    /// <summary>
    /// Describes the stroke (outline) used when drawing gauge elements.
    /// </summary>
    /// <seealso cref="Infragistics.UltraGauge.Resources.GaugeAppearanceObject"/>
    public class StrokeElement : GaugeAppearanceObject, ICloneable
    {
        #region CloneImplementation

        /// <summary>
        /// Forwards to the typed Clone so that an override in a subclass also applies through
        /// ICloneable.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a copy of this <see cref="StrokeElement"/>.
        /// </summary>
        /// <returns>A copy of this <see cref="StrokeElement"/>.</returns>
        public virtual StrokeElement Clone()
        {
            // Create a new element with all of this element's
            // property settings and return it.

            StrokeElement result = new StrokeElement();

            result.Color = this.Color;
            result.Thickness = this.Thickness;
            result.Alignment = this.Alignment;
            result.DashStyle = this.DashStyle;
            // The brush is copied through OnClone, so the clone does not share it with the source.
            // Colour, thickness and the enums are plain values.
            if (this.BrushElement != null)
                result.BrushElement = this.BrushElement.OnClone() as BrushElement;

            // The clone is bound to the same gauge component as the source.
            result.SetComponent(this.GaugeComponent);

            return result;
        }



        #endregion //CloneImplementation

        /// <summary>
        /// Initializes a new <see cref="StrokeElement"/> instance.
        /// </summary>
        /// <param name="color"></param>
        public StrokeElement(Color color) : this(null)
        {
            this.Color = color;
        }

        /// <summary>
        /// Initializes a new <see cref="StrokeElement"/> instance.
        /// </summary>
        public StrokeElement() : this(null)
        {
        }

        /// <summary>Initializes a new <see cref="StrokeElement"/> instance for the specified gauge component.
        /// </summary>
        protected internal StrokeElement(IGaugeComponent gaugeComponent) : base(gaugeComponent)
        {
            
        }

        private double _Thickness = 1d;
        private Color _Color = Color.Empty;
        private BrushElementCollection _BrushElements = new BrushElementCollection();
        private PenAlignment _Alignment;
        private DashStyle _DashStyle;



        /// <summary>The size of the stroke.</summary>
        [DefaultValue( 1d )]
        [LocalizedDescription("SR_StrokeElement_Thickness")]
        public virtual double Thickness
        {
            get
            {
                return this._Thickness;
            }
            set
            {
                this._Thickness = value;

                this.Invalidate();
            }
        }

        /// <summary>The color of the stroke</summary>
        [DefaultValue( typeof( Color ), "" )]
        [LocalizedDescription("SR_StrokeElement_Color")]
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
        /// How the stroke is aligned within the bounds of the region it is filling.
        /// </summary>
        [DefaultValue(PenAlignment.Center)]
        [LocalizedDescription("SR_StrokeElement_Alignment")]
        public virtual PenAlignment Alignment
        {
            get
            {
                return this._Alignment;
            }
            set
            {
                this._Alignment = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Optionally specify a brush to be used to color the stroke instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("SR_StrokeElement_BrushElement")]
        public virtual BrushElement BrushElement
        {
            get
            {
                return this.BrushElements != null && this.BrushElements.Count > 0 ? this.BrushElements[0] : null;
            }
            set
            {
                // Replacing rather than appending keeps the collection at one entry, and the
                // getter reads only index zero.
                this.BrushElements.Clear();
                this.BrushElements.Add( value );

                // Binds the new brush to this stroke's gauge component so that its changes reach
                // the same owner.
                if ( value != null )
                    value.SetComponent( this.GaugeComponent );

                this.Invalidate();
            }
        }

        /// <summary>
        /// This is hidden because we only support single brush filling and if we
        /// expose BrushElements to the user he may create more than one brush and we
        /// don't handle that case.
        /// </summary>
        [ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), Infragistics.Win.UltraWinGauge.PersistenceMode( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty ) ]
        public BrushElementCollection BrushElements { get { return this._BrushElements; } }
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool ShouldSerializeBrushElements()
        {
            return this._BrushElements != null && this._BrushElements.ShouldSerialize();
        }

        /// <summary>
        /// The dash style of the stroke.
        /// </summary>
        [DefaultValue(DashStyle.Solid)]
        [LocalizedDescription("SR_StrokeElement_DashStyle")]
        public virtual DashStyle DashStyle
        {
            get
            {
                return this._DashStyle;
            }
            set
            {
                this._DashStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns a newly created pen with the specifications of this stroke element.
        /// </summary>
        /// <returns></returns>
        public virtual Pen GetPen()
        {
            return this.GetPen(RectangleF.Empty);
        }
        
        /// <summary>
        /// Returns a newly created pen with the specifications of this stroke element.
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public virtual Pen GetPen( Rectangle bounds )
        {
            return this.GetPen(new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height));
        }

        /// <summary>
        /// Returns a newly created pen with the specifications of this stroke element.
        /// </summary>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public virtual Pen GetPen(RectangleF bounds)
        {
            // The caller owns the returned pen and must dispose it. The colour shows only when
            // there is no brush element or its GetBrush returns null.
            Pen pen = new Pen(this.Color, (float)this.Thickness);
            
            pen.Alignment = this.Alignment;

            if (this.BrushElement != null)
            {
                // Grow the brush area by Thickness on every side so a gradient or texture spans
                // the whole stroke, including the part drawn outside the bounds by centred or
                // outset alignment. With RectangleF.Empty this gives a square at the origin twice
                // the thickness wide.
                bounds.Inflate((float)this.Thickness, (float)this.Thickness);

                Brush brush = this.BrushElement.GetBrush(bounds);

                if (brush != null)
                    pen.Brush = brush;
            }

            pen.DashStyle = this.DashStyle;
            return pen;
        }

        /// <summary>
        /// Returns a description of the stroke's thickness and color.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For a red stroke 2 wide this gives "Stroke: 2 * Color [Red]".
            return "Stroke: " + this.Thickness + " * " + this.Color.ToString();
        }

        internal override bool ShouldSerialize()
        {
            // Serialize only when a value differs from its default: thickness 1, empty colour,
            // centre alignment, solid dash.
            return base.ShouldSerialize() ||
                this.ShouldSerializeBrushElements() ||
                this._Thickness != 1f ||
                !this._Color.IsEmpty ||
                this._Alignment != PenAlignment.Center ||
                this._DashStyle != DashStyle.Solid;
        }

        /// <summary>
        /// This method checks if the color of this stroke is visible and if its properties are correctly set
        /// This method is intended to avoid unnecessary drawing paths as such won't final show on the canvas
        /// </summary>
        /// <returns></returns>
        public virtual bool IsVisible()
        {
            // The stroke is drawn only when it has width and has either a brush or a colour other
            // than Empty and Transparent.
            bool isVisible = this.Thickness > 0 && (this.BrushElement != null || (Color != Color.Empty && Color != Color.Transparent));

            return isVisible;
        }
    }
}
