using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.UltraGauge.Resources.Render;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Primitive used to add lines to the custom elements.
	/// </summary>
	public class Line : Primitive
	{
		#region Member Variables

		private Point _p1;
		private Point _p2;
		private StrokeElement _StrokeElement;

		#endregion // Member Variables


		#region Public Properties

		/// <summary>
		/// The first point of the line.
		/// </summary>
		public virtual Point P1
		{
			get { return this._p1; }
			set { this._p1 = value; }
		}

		/// <summary>
		/// The second point of the line.
		/// </summary>
		public virtual Point P2
		{
			get { return this._p2; }
			set { this._p2 = value; }
		}

		/// <summary>
		/// Determines the appearance of the Stroke (ie Outline) of its
		/// related custom gauge element.
		/// </summary>
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return _StrokeElement;
			}
			set
			{
				_StrokeElement = value;
			}
		}

		#endregion // Public Properties


		#region Public Methods

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		public virtual Line Clone()
		{
			Line clone = new Line();

			// Key is copied unchanged, so the clone and the original carry the same key.
			clone.Key = this.Key;
			clone.P1 = this.P1;
			clone.P2 = this.P2;
			// A null stroke stays null on the clone. Otherwise the clone gets the result of
			// StrokeElement.Clone().
			if(this.StrokeElement != null)
				clone.StrokeElement = this.StrokeElement.Clone();
			// The clone is attached to the same gauge component as the original.
			clone.SetComponent(this.GaugeComponent);

			return clone;
		}

		#endregion // Public Methods


		#region Protected/Internal Methods

		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		#endregion // Protected/Internal Methods
	}
}
