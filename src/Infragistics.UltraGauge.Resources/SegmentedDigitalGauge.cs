using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	#region SegmentedDigitalGauge Class

	/// <summary>
	/// A gauge that shows a text as segmented digits.
	/// </summary>
	public class SegmentedDigitalGauge : Gauge
	{
		#region Member Variables

		private string _Text;
		/// <summary>
		/// Holds the single brush exposed by DigitBrushElement. This collection is what gets
		/// persisted.
		/// </summary>
		private BrushElementCollection _DigitBrushElements = new BrushElementCollection( );

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Constructs a new instance of <b>SegmentedDigitalGauge</b>
		/// </summary>
		public SegmentedDigitalGauge( ) : this( null )
		{
		}

		/// <summary>
		/// Constructs a new instance of <b>SegmentedDigitalGauge</b>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal SegmentedDigitalGauge( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the text shown by the gauge. Digits, '-' and ' ' are shown; other characters leave their cell dark.
		/// </summary>
		[DefaultValue( null )]
		public virtual string Text
		{
			get { return this._Text; }
			set { this._Text = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Gets or sets the brush for filling the lit segments.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual BrushElement DigitBrushElement
		{
			get
			{
				// An empty collection means no digit brush, and the segments then get a null
				// brush.
				if ( this.DigitBrushElements != null && this.DigitBrushElements.Count > 0 )
					return this.DigitBrushElements[ 0 ];
				return null;
			}
			set
			{
				this.DigitBrushElements.Clear( );
				// Replaces any existing brush and gives the new one this gauge's component.
				this.DigitBrushElements.Add( value );
				if ( value != null )
					value.SetComponent( this.GaugeComponent );
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Gets the collection holding the brush of the lit segments.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public BrushElementCollection DigitBrushElements
		{
			get { return this._DigitBrushElements; }
		}

		/// <summary>
		/// Returns true if the <see cref="DigitBrushElements"/> should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeDigitBrushElements( )
		{
			return this._DigitBrushElements != null && this._DigitBrushElements.ShouldSerialize( );
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns the lit segments of a character as bits 0-6 for segments a-g
		/// (top, upper right, lower right, bottom, lower left, upper left, middle).
		/// </summary>
		private static int GetSegments( char c )
		{
			// Bit s lights the segment drawn from ends[2*s] to ends[2*s+1] in FillSceneGraph.
			// Characters not listed, ' ' included, light nothing but still take up a cell.
			switch ( c )
			{
				case '0': return 0x3F;
				case '1': return 0x06;
				case '2': return 0x5B;
				case '3': return 0x4F;
				case '4': return 0x66;
				case '5': return 0x6D;
				case '6': return 0x7D;
				case '7': return 0x07;
				case '8': return 0x7F;
				case '9': return 0x6F;
				case '-': return 0x40;
				default: return 0;
			}
		}

		/// <summary>
		/// Returns a hexagon of the given thickness along the line from p1 to p2, pulled in by a small gap at both ends.
		/// </summary>
		private static PointF[] GetSegmentPoints( PointF p1, PointF p2, float thickness )
		{
			// p1 and p2 must differ. A zero length divides by zero and yields NaN points.
			float length = (float)Math.Sqrt( ( p2.X - p1.X ) * ( p2.X - p1.X ) + ( p2.Y - p1.Y ) * ( p2.Y - p1.Y ) );
			float ux = ( p2.X - p1.X ) / length, uy = ( p2.Y - p1.Y ) / length;
			// Tips are pulled in by a fifth of the thickness so segments that meet at a corner
			// leave a gap. Example: thickness 10 from (0,0) to (100,0) puts the tips at (2,0) and
			// (98,0), with the full width y -5..5 between x 7 and 93.
			float h = thickness / 2f, gap = thickness * 0.2f;
			PointF a = new PointF( p1.X + ux * gap, p1.Y + uy * gap );
			PointF b = new PointF( p2.X - ux * gap, p2.Y - uy * gap );
			return new PointF[ ] {
				a,
				new PointF( a.X + ux * h - uy * h, a.Y + uy * h + ux * h ),
				new PointF( b.X - ux * h - uy * h, b.Y - uy * h + ux * h ),
				b,
				new PointF( b.X - ux * h + uy * h, b.Y - uy * h - ux * h ),
				new PointF( a.X + ux * h + uy * h, a.Y + uy * h - ux * h ) };
		}

		/// <summary>
		/// Adds the gauge background and one seven-segment cell per character of the <see cref="Text"/>, left to right.
		/// </summary>
		public override void FillSceneGraph( PrimitiveCollection scene )
		{
			base.FillSceneGraph( scene );

			if ( this.Text == null || this.Text.Length == 0 )
				return;

			Rectangle bounds = this.RenderBounds;
			// Every character gets an equal share of the width. Example: 200x100 bounds and "12"
			// give 100-wide cells, each inset to 80x90, with a segment thickness of 12.
			float cellWidth = (float)bounds.Width / this.Text.Length;
			for ( int i = 0; i < this.Text.Length; i++ )
			{
				RectangleF cell = new RectangleF( bounds.Left + i * cellWidth + cellWidth * 0.1f, bounds.Top + bounds.Height * 0.05f, cellWidth * 0.8f, bounds.Height * 0.9f );
				float t = Math.Min( cell.Width, cell.Height ) * 0.15f;
				// Segment ends sit half a thickness in from the cell edges so the whole stroke
				// stays inside the cell.
				float l = cell.Left + t / 2f, r = cell.Right - t / 2f;
				float top = cell.Top + t / 2f, mid = cell.Top + cell.Height / 2f, bottom = cell.Bottom - t / 2f;
				// End-point pairs for segments a to g, in the same order as the bits from
				// GetSegments.
				PointF[ ] ends = {
					new PointF( l, top ), new PointF( r, top ),
					new PointF( r, top ), new PointF( r, mid ),
					new PointF( r, mid ), new PointF( r, bottom ),
					new PointF( l, bottom ), new PointF( r, bottom ),
					new PointF( l, mid ), new PointF( l, bottom ),
					new PointF( l, top ), new PointF( l, mid ),
					new PointF( l, mid ), new PointF( r, mid ) };

				int segments = SegmentedDigitalGauge.GetSegments( this.Text[ i ] );
				for ( int s = 0; s < 7; s++ )
				{
					if ( ( segments & ( 1 << s ) ) == 0 )
						continue;
					Polygon polygon = new Polygon( SegmentedDigitalGauge.GetSegmentPoints( ends[ 2 * s ], ends[ 2 * s + 1 ], t ) );
					polygon.BrushElement = this.DigitBrushElement;
					polygon.Element = this;
					scene.Add( polygon );
				}
			}
		}

		/// <summary>
		/// Returns a copy of the gauge.
		/// </summary>
		public virtual SegmentedDigitalGauge Clone( )
		{
			SegmentedDigitalGauge instance = new SegmentedDigitalGauge( );
			instance.Bounds = this.Bounds;
			instance.BoundsMeasure = this.BoundsMeasure;
			if ( this.BrushElement != null )
				instance.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			if ( this.DigitBrushElement != null )
				instance.DigitBrushElement = this.DigitBrushElement.OnClone( ) as BrushElement;
			if ( this.StrokeElement != null )
				instance.StrokeElement = this.StrokeElement.Clone( );
			if ( this.Margin != null )
				instance.Margin = this.Margin.Clone( );
			// Must come after the brushes are assigned, because the override also passes the
			// component on to the cloned digit brush.
			instance.SetComponent( this.GaugeComponent );
			instance.Key = this.Key;
			instance.RenderBounds = this.RenderBounds;
			instance.Text = this.Text;
			instance.Visible = this.Visible;
			instance.CornerExtent = this.CornerExtent;
			instance.Square = this.Square;
			return instance;
		}

		/// <summary>
		/// Returns a copy of the gauge.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone( )
		{
			return this.Clone( );
		}

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			this.DigitBrushElements.SetComponent( gaugeComponent );
		}

		internal override bool ShouldSerialize( )
		{
			// Non-empty text alone is enough to persist the gauge.
			return base.ShouldSerialize( ) || this.ShouldSerializeDigitBrushElements( ) || ( this._Text != null && this._Text.Length > 0 );
		}

		/// <summary>
		/// Returns the name of the gauge and its key.
		/// </summary>
		public override string ToString( )
		{
			string toString = SR.GetString( "SR_Segmented_Digital_Gauge" );
			// The key is appended only when non-empty, giving "name: key".
			if ( this.Key != null && this.Key.Length > 0 )
				toString += @": " + this.Key;
			return toString;
		}

		#endregion //Methods
	}

	#endregion //SegmentedDigitalGauge Class
}
