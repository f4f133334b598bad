using System.ComponentModel;

using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Any element that has a size and requires a rectangular bounds to be defined.
	/// </summary>
	public abstract class PrimitiveShape : Primitive
	{
		/// <summary>
		/// Constructor
		/// </summary>
		protected PrimitiveShape()
		{
		}

		/// <summary>
		/// Determines the appearance of the background of this primitive.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				// Only the first entry of BrushElements is exposed, and null is returned when the
				// collection is empty.
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];
				else
					return null;
			}
			set
			{
				// Setting clears every existing brush first, so the collection ends up holding
				// only this value.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);
			}
		}

		/// <summary>
		/// BrushElements is what gets serialized (Content), while BrushElement is hidden from
		/// serialization, so both views must read this one collection.
		/// </summary>
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		/// <summary>
		/// Determines the appearance of the background of this primitive.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BrushElementCollection BrushElements
		{
			get { return this._BrushElements; }
		}

		private StrokeElement _StrokeElement;
		/// <summary>
		/// Determines the appearance of the Stroke (ie Outline) of the
		/// primitive.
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
	}
}
