using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.UltraGauge.Resources.Render;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A visible element that can be added to a PrimitiveCollection collection.
	/// </summary>
	public class Polygon : PrimitiveShape
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Polygon"/> class.
		/// </summary>
		/// <param name="points">The points.</param>
		public Polygon(PointF[] points) : base()
		{
			// The array is kept by reference, so later changes to the caller's array change this
			// shape. Null is allowed, and HitTest then returns false.
			this.Points = points;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="Polygon"/> class.
		/// </summary>
		public Polygon()
			: this(null)
		{
		}


		private PointF[] _Points;


		/// <summary>
		/// The points of the polygon.
		/// </summary>
		public virtual PointF[] Points
		{
			get
			{
				return _Points;
			}
			set
			{
				_Points = value;
			}
		}

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		public virtual Polygon Clone()
		{
			Polygon cloned = new Polygon();
			foreach(BrushElement brushElement in this.BrushElements)
				cloned.BrushElements.Add(brushElement.OnClone() as BrushElement);
			if(this.StrokeElement != null)
				cloned.StrokeElement = this.StrokeElement.Clone();

			cloned.Key = this.Key;
			// The points are copied so that the clone and the original can be edited
			// independently. A null array stays null.
			if(this.Points != null)
				cloned.Points = this.Points.Clone() as PointF[];
			cloned.SetComponent(this.GaugeComponent);

			return cloned;
		}

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}


		public override bool HitTest(Point point)
		{
			if (this.Points == null)
				return false;

			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				// With winding fill, areas where the outline crosses over itself still count as
				// inside for the hit test.
				graphicsPath.FillMode = FillMode.Winding;
				graphicsPath.AddPolygon(this.Points);

				return graphicsPath.IsVisible(point);
			}
		}
	}
}
