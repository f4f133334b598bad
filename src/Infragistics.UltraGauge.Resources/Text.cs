using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

using Infragistics.Win.UltraWinGauge;



namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A visible element that can be added to a PrimitiveCollection collection.
	/// </summary>
	public class Text : Primitive
	{
		/// <summary>
		/// Every Text whose Font is never set shares this instance, and Clone copies it by
		/// reference. Disposing it through one element affects all of them.
		/// </summary>
		internal static readonly Font FONT_DEFAULT = new Font("Arial", 8);

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public Text()
		{
		}
		#endregion // Constructors

		#region Properties

		#region Font
		private Font _Font = FONT_DEFAULT;

		/// <summary>
		/// Determines the font to use when rendering the text.
		/// </summary>
		public virtual Font Font
		{
			get
			{
				return this._Font;
			}
			set
			{
				this._Font = value;
			}
		}
		#endregion // Font

		#region RotationAngle
		private double _RotationAngle;

		/// <summary>
		/// Determines the relative angle of the text output.
		/// </summary>
		public virtual double RotationAngle
		{
			get
			{
				return this._RotationAngle;
			}
			set
			{
				this._RotationAngle = value;
			}
		}
		#endregion // RotationAngle

		#region TextString
		private string _TextString;

		/// <summary>
		/// Contains the name of the string to display.
		/// </summary>
		public virtual string TextString
		{
			get
			{
				return this._TextString;
			}
			set
			{
				this._TextString = value;
			}
		}
		#endregion // TextString

		#region Bounds
		private Rectangle _Bounds;
		/// <summary>
		/// Determines the rectangular bounds of the element.
		/// </summary>
		public virtual Rectangle Bounds
		{
			get
			{
				return this._Bounds;
			}
			set
			{
				this._Bounds = value;
			}
		}
		#endregion // Bounds
        
		#region BrushElement
		/// <summary>
		/// Determines the appearance of the background of the element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];
				else
					return null;
			}
			set
			{
				// Replacing rather than appending keeps one entry, which is all the getter reads.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);
			}
		}
		#endregion // BrushElement

		#region BrushElements
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		/// <summary>
		/// Determines the appearance of the background of the element.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BrushElementCollection BrushElements
		{
			get { return this._BrushElements; }
		}
		#endregion // BrushElements

		#endregion // Properties

		#region Methods

		#region Protected/Internal/..
		/// <summary>
		/// Creates a clone of this element and returns a reference to the new
		/// component.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}
		#endregion // Protected/Internal/..

		#region Public Methods

		#region Clone
		/// <summary>
		/// Returns a clone of this object.
		/// </summary>
		public virtual Text Clone()
		{
			Text clone = new Text();
			// Font is shared by reference with the source, while the brush is copied through
			// OnClone.
			clone.Font = this.Font;
			clone.SetComponent(this.GaugeComponent);
			if(this.BrushElement != null)
				clone.BrushElement = this.BrushElement.OnClone() as BrushElement;
			clone.TextString = this.TextString;
			clone.Bounds = this.Bounds;
			clone.RotationAngle = this.RotationAngle;
			clone.Key = this.Key;

			return clone;
		}
		#endregion // Clone

		public override bool HitTest(Point point)
		{
			// Edges are inclusive, so a point on Right or Bottom hits, unlike Rectangle.Contains.
			// The test uses the unrotated Bounds and ignores RotationAngle.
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

		#endregion // Public Methods
		#endregion // Methods
	}
}
