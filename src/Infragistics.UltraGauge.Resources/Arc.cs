using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A ring segment between two angles of an ellipse, whose inner edge may narrow or widen from start to end.
	/// </summary>
	public class Arc : PrimitiveShape
	{
		#region Members

		private Rectangle _Bounds = new Rectangle();
		private double _StartAngle;
		private double _EndAngle;
		private double _InnerExtentStart;
		private double _InnerExtentEnd;

		#endregion // Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="Arc"/>
		/// </summary>
		public Arc()
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the bounds of the ellipse the arc lies on.
		/// </summary>
		public virtual Rectangle Bounds
		{
			get { return this._Bounds; }
			set { this._Bounds = value; }
		}

		/// <summary>
		/// Gets or sets the angle, in degrees, at which the arc starts.
		/// </summary>
		public virtual double StartAngle
		{
			get { return this._StartAngle; }
			set { this._StartAngle = value; }
		}

		/// <summary>
		/// Gets or sets the angle, in degrees, at which the arc ends.
		/// </summary>
		public virtual double EndAngle
		{
			get { return this._EndAngle; }
			set { this._EndAngle = value; }
		}

		/// <summary>
		/// Gets or sets the inner edge at the start angle, as a percent of the radius.
		/// </summary>
		public virtual double InnerExtentStart
		{
			get { return this._InnerExtentStart; }
			set { this._InnerExtentStart = value; }
		}

		/// <summary>
		/// Gets or sets the inner edge at the end angle, as a percent of the radius.
		/// </summary>
		public virtual double InnerExtentEnd
		{
			get { return this._InnerExtentEnd; }
			set { this._InnerExtentEnd = value; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns a copy of the arc.
		/// </summary>
		public virtual Arc Clone()
		{
			Arc cloned = new Arc();
			if ( this.BrushElement != null )
				cloned.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if ( this.StrokeElement != null )
				cloned.StrokeElement = this.StrokeElement.Clone();
			cloned.Bounds = this.Bounds;
			cloned.StartAngle = this.StartAngle;
			cloned.EndAngle = this.EndAngle;
			cloned.InnerExtentStart = this.InnerExtentStart;
			cloned.InnerExtentEnd = this.InnerExtentEnd;
			cloned.Key = this.Key;
			return cloned;
		}

		/// <summary>
		/// Returns a copy of the arc.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Determines whether the specified point lies on the arc.
		/// </summary>
		public override bool HitTest( Point point )
		{
			// The path is disposed here, and a null path counts as a miss.
			using ( GraphicsPath graphicsPath = this.GetGraphicsPath() )
			{
				if ( graphicsPath != null )
					return graphicsPath.IsVisible( point );
			}
			return false;
		}

		/// <summary>
		/// Returns the outline of the arc: the outer edge from the start to the end angle, then the inner edge back.
		/// </summary>
		internal GraphicsPath GetGraphicsPath()
		{
			// A zero or negative width or height gives no path, and HitTest then reports a miss,
			// so callers must handle null.
			if ( this.Bounds.Width <= 0 || this.Bounds.Height <= 0 )
				return null;

			// The sweep keeps its sign, so an end angle below the start angle draws the arc the
			// other way round.
			double sweep = this.EndAngle - this.StartAngle;
			PointF center = Geometry.CenterOf( (RectangleF)this.Bounds );
			double eccentricity = Geometry.Eccentricity( this.Bounds );
			double halfHeight = this.Bounds.Height / 2.0;

			// one point a degree along the inner edge, from the end angle back to the start angle
			int steps = Math.Max( 1, (int)Math.Ceiling( Math.Abs( sweep ) ) );
			PointF[] inner = new PointF[ steps + 1 ];
			for ( int i = 0; i <= steps; i++ )
			{
				// The fraction runs from 1 down to 0, so the first inner point meets the end of
				// the outer arc; with extents 20 and 80, a fraction of 0.5 gives an extent of 50.
				double fraction = 1.0 - (double)i / steps;
				double angle = this.StartAngle + sweep * fraction;
				double extent = this.InnerExtentStart + ( this.InnerExtentEnd - this.InnerExtentStart ) * fraction;
				inner[ i ] = Geometry.EllipsePointAlternate( Geometry.DegreeToRadian( angle ), eccentricity, center, halfHeight, extent );
			}

			GraphicsPath path = new GraphicsPath();
			// The outer arc comes first and the inner points follow it backwards, so CloseFigure
			// joins the inner start point to the start of the outer arc.
			path.AddArc( this.Bounds, (float)this.StartAngle, (float)sweep );
			path.AddLines( inner );
			path.CloseFigure();
			return path;
		}

		#endregion // Methods
	}
}
