using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Infragistics.UltraGauge.Resources.Render;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A visible element that can be added to a PrimitiveCollection collection.
	/// </summary>
	public class Ellipse : PrimitiveShape
	{
		private Rectangle _Bounds = new Rectangle();
		/// <summary>
		/// Constructor.
		/// </summary>
		public Ellipse()
		{
		}


		#region Public Properties



		/// <summary>
		/// The rectangular bounds of the ellipse.
		/// </summary>
		[LocalizedDescription("SR_Ellipse_Bounds")]
		public virtual Rectangle Bounds
		{
			get { return _Bounds; }
			set
			{
				_Bounds = value;
			}
		}
		#endregion //Public Properties	
  
		#region Methods

		#region Public Methods


		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		public virtual Ellipse Clone()
		{
			Ellipse clone = new Ellipse();

			clone.Bounds = this.Bounds;
			// Bounds is a Rectangle struct, so the clone gets its own copy. The brush goes through
			// OnClone and is cast back to BrushElement.
			if(this.BrushElement != null)
				clone.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if(this.StrokeElement != null)
				clone.StrokeElement = this.StrokeElement.Clone();
			clone.Key = this.Key;

			return clone;
		}
		#endregion //Public Methods

		#region Protected/Internal Methods

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}


		public override bool HitTest(Point point)
		{
			// The GraphicsPath holds a GDI+ resource, so it is built and disposed on each call.
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				graphicsPath.AddEllipse(this.Bounds);

				// IsVisible tests the filled interior, so any point inside the ellipse counts as a
				// hit, not just points on its outline.
				return graphicsPath.IsVisible(point);
			}
		}

		#endregion //Protected/Internal Methods

		#endregion //Methods
	}
}
