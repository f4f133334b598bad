/*
 * Abstract base for scene renderers. It declares one Draw overload per primitive type and an Apply
 * for GraphicsContext state changes, and supplies static Validate overloads that reject geometry
 * outside a fixed coordinate range or with a non-positive size. GraphicsRenderer calls Validate
 * before building paths and when drawing highlight rectangles.
 */
namespace Infragistics.UltraGauge.Resources.Render
{
	internal abstract class RendererBase
	{
		#region Member Variables

		/// <summary>
		/// Exclusive limits: a coordinate or size must be strictly inside them to pass Validate.
		/// </summary>
		const int MAX_UNIT = 1073741951;
		const int MIN_UNIT = -1073741951;

		#endregion Member Variables

		#region Methods

		#region Protected

		#region Draw
		#region Box
		protected abstract void Draw(Box box);
		#endregion Box

		#region Ellipse
		protected abstract void Draw(Ellipse ellipse);
		#endregion Ellipse

		#region Wedge
		protected abstract void Draw(Wedge wedge);
		#endregion Wedge

		#region Line
		protected abstract void Draw(Line line);
		#endregion Line

		#region Polygon
		protected abstract void Draw(Polygon polygon);
		#endregion Polygon

		#region Text
		protected abstract void Draw(Text text);
		#endregion Text

		#region Arc
		protected abstract void Draw(Arc arc);
		#endregion Arc

		#region Path
		protected abstract void Draw(Path path);
		#endregion Path
		#endregion Draw

		#region Apply
		protected abstract void Apply(GraphicsContext graphicsContext);
		#endregion Apply

		#endregion Protected

		#region Internal

		#region Validate
		internal static bool Validate(System.Drawing.Point point)
		{
			return point.X > MIN_UNIT && point.X < MAX_UNIT &&
				point.Y > MIN_UNIT && point.Y < MAX_UNIT;
		}

		internal static bool Validate(System.Drawing.PointF point)
		{
			return point.X > MIN_UNIT && point.X < MAX_UNIT &&
				point.Y > MIN_UNIT && point.Y < MAX_UNIT;
		}

		internal static bool Validate(System.Drawing.Size size)
		{
			// Converted to SizeF so integer and float sizes share one rule.
			return Validate(new System.Drawing.SizeF(size.Width, size.Height));
		}

		internal static bool Validate(System.Drawing.SizeF size)
		{
			// Width and height must both be strictly positive, so a zero-width size fails.
			return size.Height > 0 && size.Height < MAX_UNIT &&
				size.Width > 0 && size.Width < MAX_UNIT;
		}

		internal static bool Validate(System.Drawing.Point[] points)
		{
			if (points == null)
				return false;

			// Every point must pass, and &= still checks all of them after a failure. An empty
			// array passes, while a null array fails.
			bool ret = true;

			foreach (System.Drawing.Point point in points)
				ret &= Validate(point);

			return ret;
		}

		internal static bool Validate(System.Drawing.PointF[] points)
		{
			if (points == null)
				return false;

			bool ret = true;

			foreach (System.Drawing.PointF point in points)
				ret &= Validate(point);

			return ret;
		}


		internal static bool Validate(System.Drawing.Rectangle bounds)
		{
			// Converted to RectangleF so both rectangle types share one rule.
			return Validate(new System.Drawing.RectangleF(bounds.Left, bounds.Top,
				bounds.Width, bounds.Height));
		}

		internal static bool Validate(System.Drawing.RectangleF bounds)
		{
			// Only the top-left corner and the size are checked: the corner must be within the
			// limits and both dimensions positive.
			return Validate(bounds.Location) && Validate(bounds.Size);
		}
		#endregion Validate
		#endregion Internal

		#endregion Methods
	}
}
