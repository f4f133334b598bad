using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A shape given by a <see cref="System.Drawing.Drawing2D.GraphicsPath"/>.
	/// </summary>
	public class Path : PrimitiveShape
	{
		#region Members

		private GraphicsPath _GraphicsPath;

		#endregion // Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="Path"/>
		/// </summary>
		public Path()
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the outline of the shape.
		/// </summary>
		public virtual GraphicsPath GraphicsPath
		{
			get { return this._GraphicsPath; }
			set { this._GraphicsPath = value; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns a copy of the path.
		/// </summary>
		public virtual Path Clone()
		{
			Path cloned = new Path();
			// OnClone is used so a derived brush type produces a copy of its own type.
			if ( this.BrushElement != null )
				cloned.BrushElement = this.BrushElement.OnClone() as BrushElement;
			if ( this.StrokeElement != null )
				cloned.StrokeElement = this.StrokeElement.Clone();
			// The GraphicsPath is cloned so that disposing or editing one shape's path never
			// affects the other.
			if ( this.GraphicsPath != null )
				cloned.GraphicsPath = (GraphicsPath)this.GraphicsPath.Clone();
			cloned.Key = this.Key;
			return cloned;
		}

		/// <summary>
		/// Returns a copy of the path.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Determines whether the specified point lies on the path.
		/// </summary>
		public override bool HitTest( Point point )
		{
			// A shape without a path never hits. IsVisible tests the filled interior, not the
			// stroke width.
			return this.GraphicsPath != null && this.GraphicsPath.IsVisible( point );
		}

		#endregion // Methods
	}
}
