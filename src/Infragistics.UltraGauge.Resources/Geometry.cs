using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{	
	/// <summary>
	/// A class for calculating geometric transformations
	/// </summary>
	public class Geometry
	{
		#region Constants

		/// <summary>
		/// The number of radians in one degree.
		/// </summary>
		public const double DegreeAsRadian = 0.017453292519943295;

		/// <summary>
		/// The number of degrees in one radian.
		/// </summary>
		public const double RadianAsDegree = 57.29577951308232;

		#endregion // Constants

		#region Constructor

		/// <summary>
		/// Holds only static members, so no instances are created.
		/// </summary>
		private Geometry()
		{
		}		

		#endregion

		#region Resolve Pixel Bounds
		
		/// <summary>
		/// Given a source bounds and a percentage bounds, it returns a rectangle whose
		/// coordinates and dimensions are percentages of the source bounds.
		/// </summary>
		/// <param name="sourceBounds">The base bounds.</param>
		/// <param name="percentBounds">Percentages of the base bounds.</param>
		public static Rectangle ResolvePixelBounds( Rectangle sourceBounds, Rectangle percentBounds )
		{
			// The integer overload rounds the float result, so edges may shift by a pixel.
			return Rectangle.Round(
				ResolvePixelBounds( 
					new RectangleF( sourceBounds.Left,   sourceBounds.Top,    sourceBounds.Width,   sourceBounds.Height ),
					new RectangleF( percentBounds.Left, percentBounds.Top, percentBounds.Width, percentBounds.Height ) ) );
		}

		/// <summary>
		/// Given a source bounds and a percentage bounds, it returns a rectangle whose
		/// coordinates and dimensions are percentages of the source bounds.
		/// </summary>
		/// <param name="sourceBounds">The base bounds.</param>
		/// <param name="percentBounds">Percentages of the base bounds.</param>
		public static RectangleF ResolvePixelBounds( RectangleF sourceBounds, RectangleF percentBounds )
		{
			// Percentages run 0 to 100 of the source. Source (10,20,200,100) with percent
			// (10,10,50,50) gives (30,30,100,50).
			return new RectangleF(
				sourceBounds.Left   + sourceBounds.Width  * ( percentBounds.Left * 0.01f ),
				sourceBounds.Top    + sourceBounds.Height * ( percentBounds.Top  * 0.01f ),
				sourceBounds.Width  * ( percentBounds.Width  * 0.01f ),
				sourceBounds.Height * ( percentBounds.Height * 0.01f ) );
		} 

		#endregion // Resolve Pixel Bounds

		#region Angular To Cartesian

		/// <summary>
		/// Converts a circular coordinate to a Cartesian coordinate.
		/// </summary>
		public static PointF AngularToCartesian(PointF center, double radius, double theta)
		{
			// Theta is in radians. The System.Drawing y axis points down, so increasing theta
			// turns clockwise on screen.
			float x = (float)( center.X + radius * Math.Cos( theta ) );
			float y = (float)( center.Y + radius * Math.Sin( theta ) );

			return new PointF(x,y);
		}

		/// <summary>
		/// Converts a circular coordinate to a Cartesian coordinate.
		/// </summary>
		public static Point AngularToCartesian(Point center, double radius, double theta)
		{
			return Point.Round( AngularToCartesian((PointF)center, radius, theta ) );
		} 

		#endregion // Angular To Cartesian

		#region DegreeToRadian

		/// <summary>
		/// Converts a degree to a radian.
		/// </summary>
		/// <param name="degree">Degree to convert.</param>
		/// <returns>The radian equivalent of the specified degree.</returns>
		public static double DegreeToRadian(double degree)
		{
			return degree * Geometry.DegreeAsRadian;
		} 

		#endregion // DegreeToRadian

		#region RadianToDegree

		/// <summary>
		/// Converts a radian to a degree.
		/// </summary>
		/// <param name="theta">Radian to convert.</param>
		/// <returns>The degree equivalent of the specified radian.</returns>
		public static double RadianToDegree(double theta)
		{
			return theta * Geometry.RadianAsDegree;
		} 

		#endregion // RadianToDegree

		#region Average

		/// <summary>
		/// Calculates the average of two points.
		/// </summary>
		/// <param name="p1">The first point.</param>
		/// <param name="p2">The second point.</param>
		/// <returns>The average of the two points.</returns>
		public static PointF Average(PointF p1, PointF p2)
		{
			return new PointF( (p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f ); 
		}

		/// <summary>
		/// Calculates the average of two points.
		/// </summary>
		/// <param name="p1">The first point.</param>
		/// <param name="p2">The second point.</param>
		/// <returns>The average of the two points.</returns>
		public static Point Average(Point p1, Point p2)
		{
			return Point.Round(Average((PointF)p1,(PointF)p2)); 
		} 

		#endregion // Average

		#region PercentOfBounds

		#region (Rectangle, double)

		/// <summary>
		/// Given a source rectangle returns a rectangle whose dimensions are a specified percentage of the source's dimensions
		/// while maintaining the center.
		/// </summary>
		/// <param name="bounds">The source bounds.</param>
		/// <param name="extent">The new dimensions as a percentage of the source bounds.</param>
		/// <returns>A rectangle whose dimensions are a specified percentage of the source's dimensions
		/// while maintaining the center.</returns>
		public static Rectangle PercentOfBounds(Rectangle bounds, double extent)
		{
			return Rectangle.Round( PercentOfBounds( 
				new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height), 
				extent)) ;
		}

		#endregion // (Rectangle, double)

		#region (RectangleF, double)

		/// <summary>
		/// Given a source rectangle returns a rectangle whose dimensions are a specified percentage of the source's dimensions
		/// while maintaining the center.
		/// </summary>
		/// <param name="bounds">The source bounds.</param>
		/// <param name="extent">The new dimensions as a percentage of the source bounds.</param>
		/// <returns>A rectangle whose dimensions are a specified percentage of the source's dimensions
		/// while maintaining the center.</returns>
		public static RectangleF PercentOfBounds(RectangleF bounds, double extent)
		{
			float x = bounds.Left + bounds.Width / 2;
			float y = bounds.Top + bounds.Height / 2;

			// Extent is a percentage, so 100 returns the bounds unchanged and values above 100
			// grow them. For example, (0,0,100,50) with 50 gives (25,12.5,50,25), keeping the same
			// center.
			float percent = (float)extent / 100;

			float width = bounds.Width * percent;
			float height = bounds.Height * percent;

			float x0 = x - width / 2;
			float y0 = y - height / 2;

			return new RectangleF(x0, y0, width, height);			
		}

		#endregion // (RectangleF, double)

		#endregion // PercentOfBounds

		#region CenterOf

		/// <summary>
		/// Returns the center of a rectangle.
		/// </summary>
		/// <param name="bounds">The rectangle.</param>
		public static PointF CenterOf(RectangleF bounds)
		{
			return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
		}

		/// <summary>
		/// Returns the center of a rectangle.
		/// </summary>
		/// <param name="bounds">The rectangle.</param>
		public static Point CenterOf(Rectangle bounds)
		{
			return Point.Round(CenterOf(new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height)));
		} 

		#endregion // CenterOf

		#region PointOnEllipse

		/// <summary>
		/// Determines a point on an ellipse at a specified angle.
		/// </summary>
		/// <param name="theta">The angle of the point from the center of the ellipse.</param>
		/// <param name="ellipseBounds">The bounds of the ellipse.</param>
		/// <returns>A point on an ellipse.</returns>
		public static PointF PointOnEllipse(double theta, RectangleF ellipseBounds)
		{
			PointF center = Geometry.CenterOf(ellipseBounds);
			
			// Theta is the parametric angle, which matches the visible angle only when the bounds
			// are square.
			return new PointF(center.X + ellipseBounds.Width / 2 * (float)(Math.Cos(theta)),
				center.Y + ellipseBounds.Height / 2 * (float)(Math.Sin(theta)));
		}

		/// <summary>
		/// Determines a point on an ellipse at a specified angle.
		/// </summary>
		/// <param name="theta">The angle of the point from the center of the ellipse.</param>
		/// <param name="ellipseBounds">The bounds of the ellipse.</param>
		/// <returns>A point on an ellipse.</returns>
		public static Point PointOnEllipse(double theta, Rectangle ellipseBounds)
		{
			return Point.Round( PointOnEllipse(theta, new RectangleF(ellipseBounds.Left, ellipseBounds.Top, ellipseBounds.Width, ellipseBounds.Height) ) );
		}

		#endregion // PointOnEllipse
		
		#region Slope

		/// <summary>
		/// Returns the slope of a line defined by two points.
		/// </summary>
		/// <param name="p1">First point.</param>
		/// <param name="p2">Second point.</param>
		/// <returns>The slope of the line.</returns>
		public static double Slope(PointF p1, PointF p2)
		{
			// The division is in float, so equal X values yield infinity and coincident points
			// yield NaN, with no exception.
			return (p2.Y - p1.Y) / (p2.X - p1.X);
		}

		/// <summary>
		/// Returns the slope of a line defined by two points.
		/// </summary>
		/// <param name="p1">First point.</param>
		/// <param name="p2">Second point.</param>
		/// <returns>The slope of the line.</returns>
		public static double Slope(Point p1, Point p2)
		{
			return Slope((PointF)p1,(PointF)p2);
		} 

		#endregion // Slope

		#region AngularToCartesianReverse

		/// <summary>
		/// Reverse converts a Cartesian coordinate to an angular coordinate.
		/// </summary>
        public static double AngularToCartesianReverse(PointF point, PointF center, double radius, bool invertPerpendicular)
		{
			// Atan returns only -π/2 to π/2, so opposite directions give the same angle. The flag
			// swaps the ratio so the angle is measured from the vertical axis.
			if (invertPerpendicular)
				return (Math.Atan((point.X - center.X) / (point.Y - center.Y)));

			return (Math.Atan((point.Y - center.Y) / (point.X - center.X)));
		}

		/// <summary>
		/// Reverse converts a Cartesian coordinate to an angular coordinate.
		/// </summary>
        public static double AngularToCartesianReverse(Point point, Point center, double radius, bool invertPerpendicular)
		{
            return AngularToCartesianReverse((PointF)point, (PointF)center, radius, invertPerpendicular); 
		} 

		#endregion // AngularToCartesianReverse

		#region AngleFromSlope

		/// <summary>
		/// Returns the angle from the slope.
		/// </summary>
		/// <param name="slope">Slope of the line.</param>
		/// <returns>The angle.</returns>
		public static double AngleFromSlope(double slope)
		{
			// The result lies in -π/2 to π/2, and an infinite slope gives ±π/2.
			return Math.Atan(slope);
		}

		#endregion // AngleFromSlope

		#region EllipsePointAlternate

		#region (double,double,Point,double,double)

		/// <summary>
		/// Returns the position on an ellipse at a specified angle from the center.
		/// </summary>
		/// <param name="theta">The angle of the position from the center of the ellipse.</param>
		/// <param name="eccentricity">The eccentricity of the ellipse.</param>
		/// <param name="center">The center of the ellipse.</param>
		/// <param name="halfHeight">Half of the height of the ellipse.</param>
		/// <param name="extent">The percentage of the half height at which the point should be returned.</param>
		public static Point EllipsePointAlternate(double theta, double eccentricity, Point center, double halfHeight, double extent)
		{
			return Point.Round( EllipsePointAlternate( theta, eccentricity, (PointF)center, halfHeight, extent ) );
		}

		#endregion // (double,double,Point,double,double)

		#region (double,double,PointF,double,double)

		/// <summary>
		/// Returns the position on an ellipse at a specified angle from the center.
		/// </summary>
		/// <param name="theta">The angle of the position from the center of the ellipse.</param>
		/// <param name="eccentricity">The eccentricity of the ellipse.</param>
		/// <param name="center">The center of the ellipse.</param>
		/// <param name="halfHeight">Half of the height of the ellipse.</param>
		/// <param name="extent">The percentage of the half height at which the point should be returned.</param>
		public static PointF EllipsePointAlternate(double theta, double eccentricity, PointF center, double halfHeight, double extent)
		{
			double cos = Math.Cos(theta);
			double sin = Math.Sin(theta);

			// This is the polar form of a centered ellipse, r² = b² / (1 − e·cos²θ), where e must
			// be 1 − b²/a² as returned by Eccentricity. For width 200 and height 100, e = 0.75,
			// and θ = 0 gives r² = 2500 / 0.25, so r = 100.
			double radius = halfHeight * halfHeight / (1 - eccentricity * Math.Pow(cos, 2));

			// Extent is a percentage of that radius. Unlike PointOnEllipse, theta here is the true
			// polar angle.
			radius = (Math.Sqrt(radius) * extent) / 100;

			return new PointF((float)(radius * cos + center.X), (float)(radius * sin + center.Y));
		}

		#endregion // (double,double,PointF,double,double)
		
		#endregion // EllipsePointAlternate

		#region SimplifyAngle

		/// <summary>
		/// Adjusts an angle so that it is displayed on the gauge the correct angle.
		/// </summary>
		/// <param name="angle">Degree to simplify.</param>
		// We need to simplify the angle due to truncation effects which remap large angles to 0 (32566 degrees == 0 degrees)
		public static double SimplifyAngle(double angle)
		{
            // If the angle is NaN or Infinity then just return the angle
            if (double.IsNaN(angle) || double.IsInfinity(angle))
                return angle;

            // The result lies in [0, 360): 725 becomes 5 and −30 becomes 330. Each pass removes
            // one full turn.
            while (angle >= 360)
			{
				angle = angle - (360); // First subtract 360 from angle
			}
			while (angle < 0)
			{
				angle = angle + (360); // If break loop with angle < 0, add 360 to make positive
			}
			
			return angle;
		}

		#endregion // SimplifyAngle

		#region Eccentricity

		/// <summary>
		/// Returns the eccentricity of an ellipse of the given bounds.
		/// </summary>
		/// <param name="bounds">Bounds of the ellipse.</param>
		/// <returns>The eccentricity value.</returns>
		public static double Eccentricity(RectangleF bounds)
		{
			// This is 1 − b²/a², the square of the usual eccentricity. It is 0 for a circle,
			// approaches 1 as the height shrinks, and is negative when the bounds are taller than
			// wide.
			return 1 - Math.Pow(bounds.Height / 2, 2) / Math.Pow(bounds.Width / 2, 2);
		}

		/// <summary>
		/// Returns the eccentricity of an ellipse of the given bounds.
		/// </summary>
		/// <param name="bounds">Bounds of the ellipse.</param>
		/// <returns>The eccentricity value.</returns>
		public static double Eccentricity(Rectangle bounds)
		{
			return Eccentricity((RectangleF)bounds);
		} 

		#endregion // Eccentricity

		#region Inflate
		
		/// <summary>
		/// Increases the size of the SizeF by the specified amount.
		/// </summary>
		/// <param name="size">The SizeF to inflate.</param>
		/// <param name="multiple">Amount to multiple to size by.</param>
		/// <returns> The inflated SizeF</returns>
		public static SizeF Inflate(SizeF size, float multiple)
		{
			// Scales rather than adds, so a multiple of 1 leaves the size unchanged.
			return new SizeF(size.Width * multiple, size.Height * multiple);
		}

		#endregion // Inflate

		#region PointOnLine

		/// <summary>
		/// Returns a point a percentage of the length of the line from the starting point.
		/// </summary>
		/// <param name="start">Starting point of the line.</param>
		/// <param name="end">End point of the line.</param>
		/// <param name="extent">The amount of the line.</param>
		public static PointF PointOnLine(PointF start, PointF end, double extent)
		{
			double xDelta = end.X - start.X;
			double yDelta = end.Y - start.Y;

			// Extent is a percentage: 0 gives start, 100 gives end, and values outside that range
			// extrapolate along the line.
			return new PointF((float)(start.X + xDelta * (extent / 100)), (float)(start.Y + yDelta * (extent / 100)));
		}

		#endregion // PointOnLine

		#region Distance

		/// <summary>
		/// Calculates the distance between two points.
		/// </summary>
		/// <param name="p1">First point.</param>
		/// <param name="p2">Second point.</param>
		/// <returns>The distance.</returns>
		public static double Distance(PointF p1, PointF p2)
		{
			return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
		}

		#endregion // Distance

		#region ConstrainToSquareBounds

		/// <summary>
		/// Sizes a square rectangle by either shrinking the such that its minimum dimension is not in the destination rectangle,
		/// or enlarging it so that its maximum direction is contained within the destination rectangle
		/// </summary>
		/// <param name="sourceRect">Square rectangle to be resized</param>
		/// <returns>A square rectangle which is either contained or contains the original whichever satisfies that its width and height are both less than the original.</returns>
		public static Rectangle ConstrainToSquareBounds(Rectangle sourceRect)
		{
			// The result is a square of side min(width, height) centered in the source.
			// (0,0,100,60) gives (20,0,60,60), and (0,0,60,100) gives (0,20,60,60). Integer
			// division puts the extra pixel of an odd difference on the right or bottom.
			int delta = sourceRect.Width - sourceRect.Height;
			if (delta > 0)
				return new Rectangle(sourceRect.Left + (delta / 2), sourceRect.Top, sourceRect.Width - delta, sourceRect.Height);
			else
				return new Rectangle(sourceRect.Left, sourceRect.Top - (delta / 2), sourceRect.Width, sourceRect.Height + delta);
		
		}

		#endregion //ConstrainToSquareBounds
	}
}
