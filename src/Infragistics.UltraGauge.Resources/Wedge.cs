/*
 * Describes an elliptical sector or ring sector by its bounds, start and end angles in degrees,
 * and inner and outer extents, and turns these into a GDI+ path. GetGraphicsPath builds the
 * outline, and HitTest tests points against that path. Segment splits the wedge into alternating
 * sub-wedges that copy its geometry and share its brush, stroke and key. Clone copies every
 * property into a new wedge.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.UltraGauge.Resources.Render;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a sequence of points which form a curve.
	/// </summary>
	public class Wedge : PrimitiveShape
	{
		#region Members
		private double _StartAngle;
		private double _EndAngle;
		private Rectangle _Bounds = new Rectangle();
		/// <summary>
		/// InnerExtent and OuterExtent are passed as the percent argument of
		/// Geometry.PercentOfBounds. The defaults, inner 0 and outer 100, make GetGraphicsPath draw
		/// a plain pie.
		/// </summary>
		private double _InnerExtent = 0;
		private double _Expansion = 0;
		private double _OuterExtent = 100;
		/// <summary>
		/// CornerExtent goes to Geometry.EllipsePointAlternate where the other calls pass 100.
		/// CornerSplineTension is the AddCurve tension for the corners, and any value of 0 or less
		/// draws straight corner lines instead.
		/// </summary>
		private double _CornerExtent = 100;
		private double _CornerSplineTension = 0.5;
		#endregion // Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Wedge"/> class.
		/// </summary>
		public Wedge()
		{
		}

		#endregion //Constructors

		#region Properties
		#region StartAngle
		/// <summary>
		/// Determines the first angle of the spline.
		/// </summary>
		public virtual double StartAngle
		{
			get
			{
				return _StartAngle;
			}
			set
			{
				_StartAngle = value;
			}
		}
		#endregion // StartAngle

		#region EndAngle
		/// <summary>
		/// Determines the second angle of the spline.
		/// </summary>
		public virtual double EndAngle
		{
			get
			{
				return _EndAngle;
			}
			set
			{
				_EndAngle = value;
			}
		}
		#endregion // EndAngle

		#region Bounds
		/// <summary>
		/// Determines the bounds the spline is to occupy.
		/// </summary>
		public virtual Rectangle Bounds
		{
			get
			{
				return _Bounds;
			}
			set
			{
				_Bounds = value;
			}
		}
		#endregion // Bounds

		#region InnerExtent
		/// <summary>
		/// Determines the distance of the spline from the perimeter towards the center of the spline.
		/// </summary>
		public virtual double InnerExtent
		{
			get
			{
				return _InnerExtent;
			}
			set
			{
				_InnerExtent = value;
			}
		}
		#endregion // InnerExtent
  
		#region OuterExtent
		public virtual double OuterExtent
		{
			get
			{
				return _OuterExtent;
			}
			set
			{
				_OuterExtent = value;
			}
		}
		#endregion // OuterExtent
  
		#region CornerExtent
		public virtual double CornerExtent
		{
			get
			{
				return _CornerExtent;
			}
			set
			{
				_CornerExtent = value;
			}
		}
		#endregion // CornerExtent
  
		#region Expansion
		public virtual double Expansion
		{
			get
			{
				return _Expansion;
			}
			set
			{
				_Expansion = value;
				// Only Expansion and CornerSplineTension call Invalidate when set; the other
				// properties just store the value.
				this.Invalidate();
			}
		}
		#endregion // Expansion
  
	
		#endregion //Properties	
  
		#region Methods
		#region Public methods
		/// <summary>
		/// Segments this wedge into wedges equal to this one.
		/// </summary>
		/// <param name="segmentSpan"></param>
		public virtual Wedge[] Segment(double segmentSpan)
		{
			// segmentSpan is the fraction of the angular span each segment covers. At 1 or more
			// the whole wedge comes back as a single clone, and at 0 or less the result is null.
			if (segmentSpan >= 1)
				return new Wedge[] { this.Clone() };
			if (segmentSpan <= 0)
				return null;

			double span = (this.EndAngle - this.StartAngle);

			ArrayList list = new ArrayList();
			// Each step advances two segment widths, so segments alternate with equal gaps. For
			// example, Start 0, End 90 and segmentSpan 0.25 give width 22.5 and step 45, producing
			// segments 0–22.5 and 45–67.5. If EndAngle is not greater than StartAngle, the loop
			// never runs and the array is empty.
			for (double d = this.StartAngle; d < this.EndAngle; d += span * segmentSpan * 2)
			{
				Wedge segment = new Wedge();
				segment.StartAngle = d;
				segment.EndAngle = d + span * segmentSpan;
				segment.Bounds = this.Bounds;
				segment.InnerExtent = this.InnerExtent;
				segment.OuterExtent = this.OuterExtent;
				segment.Expansion = this.Expansion;
				segment.CornerExtent = this.CornerExtent;
				segment.CornerSplineTension = this.CornerSplineTension;
				// The segments receive this wedge's brush and stroke objects themselves, not
				// copies.
				segment.BrushElement = this.BrushElement;
				segment.StrokeElement = this.StrokeElement;
				segment.Key = this.Key;
				list.Add(segment);
			}
			return (Wedge[]) list.ToArray(typeof(Wedge));
		}

		#endregion // Public methods
		#region Protected/Internal/Private

		/// <summary>
		/// Returns a clone of this object.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		public virtual Wedge Clone()
		{
			Wedge cloned = new Wedge();
			// The brush is cloned, but the stroke object is assigned directly, so the clone and
			// the original share it.
			if(this.BrushElement != null)
				cloned.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if(this.StrokeElement != null)
				cloned.StrokeElement = this.StrokeElement;
			cloned.Bounds = this.Bounds;
			cloned.StartAngle = this.StartAngle;
			cloned.EndAngle = this.EndAngle;
			cloned.InnerExtent = this.InnerExtent;
			cloned.OuterExtent = this.OuterExtent;
			cloned.Expansion = this.Expansion;
			cloned.CornerExtent = this.CornerExtent;
			cloned.CornerSplineTension = this.CornerSplineTension;
			cloned.Key = this.Key;

			return cloned;
		}


		public override bool HitTest(Point point)
		{
			// A using block on a null path skips Dispose, so a wedge with no geometry simply falls
			// through to false.
			using (GraphicsPath graphicsPath = this.GetGraphicsPath())
			{
				if (graphicsPath != null)
					return graphicsPath.IsVisible(point);
			}

			return false;
		}

		#endregion //Protected/Internal/Private

		#region CornerSplineTension

		/// <summary>
		/// Gets or sets a value that determines how the wedge
		/// is drawn if it has rounded corners.
		/// </summary>
		public virtual double CornerSplineTension
		{
			get
			{
				return this._CornerSplineTension;
			}
			set
			{
				this._CornerSplineTension = value;
				this.Invalidate();
			}
		}

		#endregion //CornerSplineTension
		#region Protected/Internal/..
		internal GraphicsPath GetGraphicsPath()
		{
			// Empty or inverted bounds yield null, so every caller must check the result before
			// using it.
			if (this.Bounds.Width <= 0 || this.Bounds.Height <= 0)
				return null;

            GraphicsPath path = new GraphicsPath();
            
		    RectangleF outer = Geometry.PercentOfBounds(Bounds, OuterExtent);
			if (outer.Width <= 0 || outer.Height <= 0)
			{
				path.Dispose();
				return null;
			}

			// convert parameters to primitive GraphicsPath.AddArc parameters
			float startAngle = (float)StartAngle;
			// GDI+ arc angles are in degrees measured clockwise from the positive x axis. The
			// sweep is the signed difference between EndAngle and StartAngle.
			float sweepAngle = (float)EndAngle - startAngle;
	
			 // A span of 360 or more draws a full ellipse, or two full arcs for a ring. The two
			 // arcs share one figure joined at angle 0, and the path's default alternate fill
			 // leaves the inner ellipse hollow.
			 if (this.EndAngle - this.StartAngle >= 360)
			 {
				 if (this.InnerExtent <= 0)
				 {
					 path.AddEllipse(outer);
				 }
				 else
				 {
					// Math.Abs makes a negative InnerExtent size the inner ellipse by its
					// magnitude.
					RectangleF inner = Geometry.PercentOfBounds(this.Bounds, Math.Abs(this.InnerExtent));						
					path.AddArc(inner, 0, 360);
					path.AddArc(outer, 0, 360);
				 }
			 }
			 else if (this.InnerExtent == 0)
			{
				path.AddPie(outer.Left,outer.Top, outer.Width, outer.Height, startAngle, sweepAngle);
			}
			else
			{
				RectangleF inner = Geometry.PercentOfBounds(new RectangleF(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, this.Bounds.Height) , Math.Abs(this.InnerExtent));	
				// The inner rectangle is snapped to whole pixels before any inner arc is traced.
				inner = Rectangle.Round(inner);

				double startRadian = Geometry.DegreeToRadian(this.StartAngle);
				double endRadian = Geometry.DegreeToRadian(this.EndAngle);
				double outerEccentricity = Geometry.Eccentricity(outer);
				PointF centerOfArc = Geometry.CenterOf(outer);
				double outerHalfHeight = outer.Height/2;
				double innerHalfHeight = inner.Height/2;
			
				// The added angle π·(100+E)/100 − π equals π·E/100 radians. For example, Expansion
				// 10 moves the inner arc 18° earlier at the start and 18° later at the end, while
				// Expansion 0 leaves the inner angles equal to the outer ones.
				double expandedStartRadian = startRadian - (Math.PI * (100 + Expansion) / 100 - Math.PI);
				double expandedEndRadian = endRadian + (Math.PI * (100 + Expansion) / 100 - Math.PI);
			
				// These points use the outer ellipse's eccentricity with the inner half height, so
				// the inner ends lie on an ellipse shaped like the outer one.
				PointF innerArcStart = Geometry.EllipsePointAlternate(expandedStartRadian, outerEccentricity, centerOfArc, innerHalfHeight, 100);
				PointF innerArcEnd = Geometry.EllipsePointAlternate(expandedEndRadian, outerEccentricity, centerOfArc, innerHalfHeight, 100);
			
				// Only the size of this rectangle is used below. Offset followed by a negative
				// Inflate leaves the outer rectangle shrunk by twice the start point's x and y
				// offsets from the centre. Its eccentricity and half height then define a corner
				// ellipse that is centred on innerArcStart.
				RectangleF innerArcStartBounds = outer;
				SizeF startOffset = new SizeF(centerOfArc.X - innerArcStart.X, centerOfArc.Y - innerArcStart.Y);
				innerArcStartBounds.Offset(startOffset.Width, startOffset.Height);
				innerArcStartBounds.Inflate(-Math.Abs(startOffset.Width), -Math.Abs(startOffset.Height));
				double innerArcStartEccentricity = Geometry.Eccentricity(innerArcStartBounds);
				float innerArcStartHalfHeight = innerArcStartBounds.Height/2;
			
				RectangleF innerArcEndBounds = outer;
				SizeF endOffset = new SizeF(centerOfArc.X - innerArcEnd.X, centerOfArc.Y - innerArcEnd.Y);
				innerArcEndBounds.Offset(endOffset.Width,  endOffset.Height);
				innerArcEndBounds.Inflate(-Math.Abs(endOffset.Width), -Math.Abs(endOffset.Height));
				double innerArcEndEccentricity = Geometry.Eccentricity(innerArcEndBounds);
				float innerArcEndHalfHeight = innerArcEndBounds.Height/2;
			
				// The rounded-corner points lie on the corner ellipses at the outer start and end
				// angles, scaled by CornerExtent.
				PointF startRoundCorner = Geometry.EllipsePointAlternate(startRadian,innerArcStartEccentricity, innerArcStart, innerArcStartHalfHeight, CornerExtent);
				PointF endRoundCorner = Geometry.EllipsePointAlternate(endRadian,innerArcEndEccentricity, innerArcEnd, innerArcEndHalfHeight, CornerExtent);
			
				// The outer arc's true endpoints, taken at full extent, are the points where the
				// corner curves must meet the arc.
				PointF outerArcStart = Geometry.EllipsePointAlternate(startRadian, outerEccentricity, centerOfArc, outerHalfHeight, 100);
				PointF outerArcEnd = Geometry.EllipsePointAlternate(endRadian, outerEccentricity, centerOfArc, outerHalfHeight, 100);
				float innerStartAngle = (float)Geometry.RadianToDegree(expandedStartRadian);
				float innerEndAngle = (float)Geometry.RadianToDegree(expandedEndRadian);
				float innerSweepAngle = innerEndAngle - innerStartAngle;
				// Bar markers skip corner rounding. The path is the outer arc followed by the
				// inner arc traced backwards, then closed.
				if (this.Element is RadialGaugeBarMarker)
				{
					path.AddArc(outer, startAngle, sweepAngle);
					path.AddArc(inner, innerEndAngle, -innerSweepAngle);
					path.CloseFigure();
					return path;
				}
				
				// The outline runs from the inner start point to the start corner, curves onto the
				// outer arc, follows it, curves down to the end corner, and returns along the
				// inner arc.
				path.AddLine(innerArcStart, startRoundCorner);
				PointF startCornerOuterPoint = Geometry.EllipsePointAlternate(startRadian,innerArcStartEccentricity, innerArcStart, innerArcStartHalfHeight, 100);
				PointF endCornerOuterPoint = Geometry.EllipsePointAlternate(endRadian,innerArcEndEccentricity, innerArcEnd, innerArcEndHalfHeight, 100);
				
               
                #region AddCurveForBeziers
                //Add Curve to the InnerArc
                if (startRoundCorner != outerArcStart)
                {
                    // The middle spline point is the average of the corner point, its full-extent
                    // counterpart and the outer arc start, giving a three-point cardinal curve.
                    // When tension is 0 or less, a straight line is used instead.
                    if (this.CornerSplineTension > 0)
                    {
                        path.AddCurve(new PointF[] { 
                        startRoundCorner,
                        new PointF((startRoundCorner.X + startCornerOuterPoint.X + outerArcStart.X) / 3.0f, (startRoundCorner.Y + startCornerOuterPoint.Y + outerArcStart.Y) / 3.0f),
                        outerArcStart }, (float)this.CornerSplineTension);
                    }
                    else
                    {
                        path.AddLine(startRoundCorner, outerArcStart);
                    }
                }
                path.AddArc(outer, startAngle, sweepAngle);

                if (endRoundCorner != outerArcEnd)
                {
                    if (this.CornerSplineTension > 0)
                    {
                        // The end corner mirrors the start corner but is listed from outerArcEnd,
                        // because the path is travelling away from the outer arc at this point.
                        path.AddCurve(new PointF[] { 
                        outerArcEnd,
                        new PointF((endRoundCorner.X + endCornerOuterPoint.X + outerArcEnd.X) / 3.0f, (endRoundCorner.Y + endCornerOuterPoint.Y + outerArcEnd.Y) / 3.0f),
                        endRoundCorner }, (float)this.CornerSplineTension);
                    }
                    else
                    {
                        path.AddLine(outerArcEnd, endRoundCorner);
                    }
                }
                #endregion //AddCurveForBeziers

                
				path.AddLine(endRoundCorner, innerArcEnd);
				
				//Add Curve to the InnerArc
				PointF[] innerArcPoints;
			    // A positive InnerExtent traces the inner arc backwards through the expanded
			    // sweep. A negative one goes forward through the remaining 360 − sweep degrees,
			    // which also ends at the inner start angle.
			    if (this.InnerExtent > 0)
			    {
					innerArcPoints = ArcToCurve(innerArcEnd, innerArcStart, inner, innerEndAngle, -innerSweepAngle);
			    }
			    else
			    {
					innerArcPoints = ArcToCurve(innerArcEnd, innerArcStart, inner, innerEndAngle, 360 - innerSweepAngle);
			    }
					// With no curve points, CloseFigure joins innerArcEnd straight back to
					// innerArcStart.
					if (innerArcPoints != null)
						path.AddCurve(innerArcPoints, 0.5f);
			
			    
				path.CloseFigure();
			}
			return path;
		}


		private PointF[] ArcToCurve(PointF startPoint, PointF endPoint, RectangleF bounds, float startAngle, float sweepAngle)
		{
			// count is the number of whole degrees in the sweep. For example, a sweep of 90 gives
			// 90 points: the two given endpoints plus 88 interior points at one-degree steps. Any
			// sweep under 2° returns null.
			int count = (int)Math.Floor(Math.Abs(Geometry.DegreeToRadian(sweepAngle))/ 0.0174532925199433);
			if(count <= 1)
				return null;
			PointF[] points = new PointF[count];
			points[0] = startPoint;
			// The caller's endpoints are kept as they are, so the curve meets the adjoining corner
			// lines exactly.
			points[points.Length-1] = endPoint;
			double startRadian = Geometry.DegreeToRadian(startAngle);
			double eccentricity = Geometry.Eccentricity(bounds);
			double halfHeight = bounds.Height/2;
			PointF centre = Geometry.CenterOf(bounds);

			for (int i=1; i < points.Length-1; i++)
			{
				// Math.Sign makes the one-degree steps follow the direction of the sweep.
				double radian = startRadian + (0.0174532925199433  * ((i) * Math.Sign(sweepAngle)));
				points[i] = Geometry.EllipsePointAlternate(radian, eccentricity, centre, halfHeight, 100);
			}

			return points;
		}
		#endregion //Private methods

		#endregion //Methods
	}
}
