using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Infragistics.UltraGauge.Resources.Render;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A visible element that can be added to a PrimitiveCollection collection.
	/// </summary>
	public class Box : PrimitiveShape
	{
		#region Members
		/// <summary>
		/// The default of 100 draws plain square corners, the same as 0.
		/// </summary>
		private double _CornerExtent = 100;
		private Rectangle _Bounds = new Rectangle();
		#endregion // Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Box"/> class.
		/// </summary>
		/// <param name="bounds">The bounds of the box.</param>
		public Box(Rectangle bounds)
		{
			this.Bounds = bounds;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Box"/> class.
		/// </summary>
		public Box()
			: this(Rectangle.Empty)
		{
		}

		#endregion //Constructors

		#region Properties

		#region CornerExtent

		/// <summary>
		/// Defines the distance of the beginning of the arcs calculated
		/// to define rounded corners. It is presented in a percentage
		/// basis where 0 is at the corners and 100 is the distance from
		/// the top and bottom of each side.
		/// </summary>
		[DefaultValue(100D)]
		[LocalizedDescription("SR_Box_CornerExtent")]
		public virtual double CornerExtent
		{
			get
			{
				return _CornerExtent;
			}
			set
			{
				if (_CornerExtent != value)
				{
					_CornerExtent = value;
				}
			}
		}

		#endregion //CornerExtent

		#region Bounds

		/// <summary>
		/// Determines the rectangular bounds of the box.
		/// </summary>
		[LocalizedDescription("SR_Box_Bounds")]
		public virtual Rectangle Bounds
		{
			get
			{
				return _Bounds;
			}
			set
			{
				if (_Bounds != value)
				{
					_Bounds = value;
				}
			}
		}

		#endregion //Bounds

		#endregion //Properties	

		internal GraphicsPath GetGraphicsPath()
		{
			GraphicsPath path = new GraphicsPath();
			// 0 and 100 both give a plain rectangle, and a negative value reaches the last branch
			// and also gives one.
			if (CornerExtent == 100 || CornerExtent == 0)
				path.AddRectangle(this.Bounds);
			else if (CornerExtent > 0)
			{
				// The corner radius works out to CornerExtent percent of each side. For 200 by 100
				// bounds and a CornerExtent of 20, this gives 40 wide and 20 high.
				float hProportion = (float)(this.Bounds.Width - this.Bounds.Width * (100.0f - this.CornerExtent) / 100.0f);
				float vProportion = (float)(this.Bounds.Height - this.Bounds.Height * (100.0f - this.CornerExtent) / 100.0f);
				// The smaller size is used for both, so every corner is a circular arc; in the
				// example both become 20 and each corner rectangle is 40 by 40.
				hProportion = vProportion = Math.Min(hProportion, vProportion);
				float doubleHProportion = 2.0f * hProportion;
				float doubleVProportion = 2.0f * vProportion;

				PointF topLeft = new PointF(this.Bounds.Left + hProportion, this.Bounds.Top);
				PointF topRight = new PointF(this.Bounds.Right - hProportion, this.Bounds.Top);
				PointF rightTop = new PointF(this.Bounds.Right, this.Bounds.Top + vProportion);
				PointF rightBottom = new PointF(this.Bounds.Right, this.Bounds.Bottom - vProportion);
				PointF bottomRight = new PointF(this.Bounds.Right - hProportion, this.Bounds.Bottom);
				PointF bottomLeft = new PointF(this.Bounds.Left + hProportion, this.Bounds.Bottom);
				PointF leftBottom = new PointF(this.Bounds.Left, this.Bounds.Bottom - vProportion);
				PointF leftTop = new PointF(this.Bounds.Left, this.Bounds.Top + vProportion);
				
				RectangleF topRect = new RectangleF(this.Bounds.Right - doubleHProportion, this.Bounds.Top, doubleHProportion, doubleVProportion);
				RectangleF rightRect = new RectangleF(this.Bounds.Right - doubleHProportion, this.Bounds.Bottom - doubleVProportion, doubleHProportion, doubleVProportion);
				RectangleF bottomRect = new RectangleF(this.Bounds.Left, this.Bounds.Bottom - doubleVProportion, doubleHProportion, doubleVProportion);
				RectangleF leftRect = new RectangleF(this.Bounds.Left, this.Bounds.Top, doubleHProportion, doubleVProportion);

				// If any corner rectangle fails Validate, the path is disposed and null is
				// returned, so callers must handle a null path.
				if(RendererBase.Validate(topRect) && RendererBase.Validate(rightRect) && RendererBase.Validate(bottomRect) && RendererBase.Validate(leftRect) )
				{
					// The edges run clockwise from the top, and each arc starts where the line
					// before it ends.
					path.AddLine(topLeft, topRight);
					path.AddArc(topRect, -90.0f, 90.0f);
					path.AddLine(rightTop, rightBottom);
					path.AddArc(rightRect, 0.0f, 90.0f);
					path.AddLine(bottomRight, bottomLeft);
					path.AddArc(bottomRect, 90.0f, 90.0f);
					path.AddLine(leftBottom, leftTop);
					path.AddArc(leftRect, 180.0f, 90.0f);
					path.CloseFigure();
				}
				else
				{
					path.Dispose();
					return null;  // exit the method since there is no valid geometry to work with
				}
				
			}
			else
				path.AddRectangle(this.Bounds);

			return path;
		}

		/// <summary>
		/// Splits the box along the direction into dashes of segmentSpan times its length, with an
		/// equal gap after each. For a width of 100 and 0.1, this gives dashes 10 wide at 0, 20,
		/// 40, 60 and 80. A value of 1 or more returns a single clone, and 0 or less returns null.
		/// </summary>
		internal Box[] Segment(double segmentSpan, Direction direction)
		{
			if (segmentSpan >= 1)
				return new Box[] { this.Clone() };
			if (segmentSpan <= 0)
				return null;

			double start, end, span;

			switch (direction)
			{
				case Direction.Upward:
					// reverse the start and end angles for plotting in Upward direction.
					span = this.Bounds.Top - this.Bounds.Bottom;
					start = this.Bounds.Bottom;
					end = this.Bounds.Top;
					break;
				case Direction.Downward:
					span = this.Bounds.Bottom - this.Bounds.Top;
					start = this.Bounds.Top;
					end = this.Bounds.Bottom;
					break;
				case Direction.Left:
					// reverse the start and end angles for plotting in Left direction.
					span = this.Bounds.Left - this.Bounds.Right;
					start = this.Bounds.Right;
					end = this.Bounds.Left;
					break;
				default:
					span = this.Bounds.Right - this.Bounds.Left;
					start = this.Bounds.Left;
					end = this.Bounds.Right;
					break;
			}

			ArrayList list = new ArrayList();
			// The span is negative for Upward and Left, so the loop walks down from the far edge;
			// a zero span skips the loop and returns an empty array.
			for (double d = start; (span > 0 && d < end) || (span < 0 && d > end); d += span * segmentSpan * 2)
			{
				Box segment = new Box();
				switch (direction)
				{
					case Direction.Upward:
						// The origin is moved by the negative span so that the height stays
						// positive; sizes and positions are truncated to int.
						segment.Bounds = new Rectangle(this.Bounds.Left, (int) (d + span * segmentSpan), this.Bounds.Width, (int) -(span * segmentSpan));
						break;
					case Direction.Downward:
						segment.Bounds = new Rectangle(this.Bounds.Left, (int) d, this.Bounds.Width, (int) (span * segmentSpan));
						break;
					case Direction.Left:
						segment.Bounds = new Rectangle((int) (d + span * segmentSpan), this.Bounds.Top, (int) -(span * segmentSpan), this.Bounds.Height);
						break;
					default:
						segment.Bounds = new Rectangle((int) d, this.Bounds.Top, (int) (span * segmentSpan), this.Bounds.Height);
						break;
				}
				// Segments share this box's brush and stroke instances rather than clones. They
				// keep the default CornerExtent of 100, so they draw as plain rectangles.
				segment.BrushElement = this.BrushElement;
				segment.StrokeElement = this.StrokeElement;
				segment.Key = this.Key;
				list.Add(segment);
			}
			return (Box[]) list.ToArray(typeof(Box));
		}

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		public virtual Box Clone()
		{
			Box clone = new Box();
			clone.Bounds = this.Bounds;
			clone.CornerExtent = this.CornerExtent;
			if(this.BrushElement != null)
				clone.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if(this.StrokeElement != null)
				clone.StrokeElement = this.StrokeElement.Clone();
			clone.SetComponent(this.GaugeComponent);

			return clone;
		}

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}


		/// <summary>
		/// Tests the whole rectangle with its edges included, even when CornerExtent rounds the
		/// corners.
		/// </summary>
		public override bool HitTest(Point point)
		{
			if (point.X < this.Bounds.Left )
				return false;
			if( point.X > this.Bounds.Right )
				return false;
			if( point.Y < this.Bounds.Top )
				return false;
			if( point.Y > this.Bounds.Bottom )
				return false;

			return true;
		}
	}
}
