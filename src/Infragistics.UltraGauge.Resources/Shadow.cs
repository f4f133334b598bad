using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A drop shadow drawn behind a gauge element while it is <see cref="Visible"/>.
	/// </summary>
	public class Shadow : GaugeAppearanceObject
	{
		#region Member Variables

		private bool _Visible;
		private Point _Offset = new Point( 2, 2 );
		/// <summary>
		/// These defaults must stay in step with the DefaultValue attributes and with
		/// ShouldSerialize, or changed values stop being persisted.
		/// </summary>
		private Color _Color = Color.FromArgb( 64, 0, 0, 0 );

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="Shadow"/>
		/// </summary>
		public Shadow( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Shadow"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public Shadow( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets whether the shadow is drawn.
		/// </summary>
		[DefaultValue( false )]
		public virtual bool Visible
		{
			get { return this._Visible; }
			set { this._Visible = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Gets or sets how far, in pixels, the shadow falls from its element.
		/// </summary>
		[DefaultValue( typeof( Point ), "2, 2" )]
		public virtual Point Offset
		{
			get { return this._Offset; }
			set { this._Offset = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Gets or sets the color of the shadow.
		/// </summary>
		[DefaultValue( typeof( Color ), "64, 0, 0, 0" )]
		public virtual Color Color
		{
			get { return this._Color; }
			set { this._Color = value; this.Invalidate( ); }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns a copy of the <paramref name="primitive"/>, moved by the <see cref="Offset"/> and painted in the <see cref="Color"/>, or null when the shadow is not visible.
		/// </summary>
		public virtual Primitive GetShadowPrimitive( Primitive primitive )
		{
			if ( !this.Visible || primitive == null )
				return null;

			// Works on a clone so the original keeps its position and paint. Bounds are read from
			// the original.
			Primitive shadow = primitive.OnClone( ) as Primitive;
			Size offset = new Size( this.Offset );

			if ( shadow is Box )
				( (Box)shadow ).Bounds = Shadow.Move( ( (Box)primitive ).Bounds, offset );
			else if ( shadow is Ellipse )
				( (Ellipse)shadow ).Bounds = Shadow.Move( ( (Ellipse)primitive ).Bounds, offset );
			else if ( shadow is Wedge )
				( (Wedge)shadow ).Bounds = Shadow.Move( ( (Wedge)primitive ).Bounds, offset );
			else if ( shadow is Arc )
				( (Arc)shadow ).Bounds = Shadow.Move( ( (Arc)primitive ).Bounds, offset );
			else if ( shadow is Text )
				( (Text)shadow ).Bounds = Shadow.Move( ( (Text)primitive ).Bounds, offset );
			else if ( shadow is Line )
			{
				Line line = (Line)shadow;
				line.P1 = line.P1 + offset;
				line.P2 = line.P2 + offset;
				// A line has no fill, so its stroke takes the shadow color. The brush is cleared
				// so that the plain color is used.
				if ( line.StrokeElement != null )
				{
					line.StrokeElement.BrushElement = null;
					line.StrokeElement.Color = this.Color;
				}
			}
			else if ( shadow is Polygon && ( (Polygon)shadow ).Points != null )
			{
				PointF[] points = ( (Polygon)shadow ).Points;
				for ( int i = 0; i < points.Length; i++ )
					points[ i ] = points[ i ] + offset;
			}
			else if ( shadow is Path && ( (Path)shadow ).GraphicsPath != null )
			{
				// Paths are shifted with a translation matrix, which is disposed afterwards.
				using ( Matrix matrix = new Matrix( ) )
				{
					matrix.Translate( offset.Width, offset.Height );
					( (Path)shadow ).GraphicsPath.Transform( matrix );
				}
			}

			// Shapes get a solid fill in the shadow color and lose their stroke. Other primitive
			// types keep the paint they had on the clone.
			if ( shadow is PrimitiveShape )
			{
				( (PrimitiveShape)shadow ).BrushElement = new SolidFillBrushElement( this.Color );
				( (PrimitiveShape)shadow ).StrokeElement = null;
			}
			else if ( shadow is Text )
				( (Text)shadow ).BrushElement = new SolidFillBrushElement( this.Color );

			return shadow;
		}

		/// <summary>
		/// Rectangle is a struct, so Offset changes only this copy, and the copy is returned.
		/// </summary>
		private static Rectangle Move( Rectangle bounds, Size offset )
		{
			bounds.Offset( offset.Width, offset.Height );
			return bounds;
		}

		/// <summary>
		/// Returns a copy of the shadow.
		/// </summary>
		public virtual Shadow Clone( )
		{
			// The copy shares this shadow's component.
			Shadow shadow = new Shadow( this.GaugeComponent );
			shadow.Visible = this.Visible;
			shadow.Offset = this.Offset;
			shadow.Color = this.Color;
			return shadow;
		}

		internal override bool ShouldSerialize( )
		{
			return base.ShouldSerialize( ) || this._Visible || this._Offset != new Point( 2, 2 ) || this._Color != Color.FromArgb( 64, 0, 0, 0 );
		}

		#endregion //Methods
	}
}
