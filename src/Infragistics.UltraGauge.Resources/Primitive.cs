using System.Drawing;

using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Contains a set of visible items from which custom gauge elements are formed.
	/// </summary>
	public abstract class Primitive : GaugeCollectionObject
	{
		#region Constructors
			/// <summary>
			/// Constructor
			/// </summary>
		protected Primitive() : base(null)
		{
		}
		#endregion // Constructors

		#region Properties

		#region IsMouseOver
		private bool _IsMouseOver;

		/// <summary>
		/// Determines whether the mouse is over this primitive.
		/// </summary>
		public virtual bool IsMouseOver
		{
			get
			{
				return _IsMouseOver;
			}
		}
		#endregion // IsMouseOver


		/// <summary>
		/// Determines whether the specified point lies on this primitive.
		/// </summary>
		/// <param name="point"></param>
		public virtual bool HitTest(Point point)
		{
			// Primitives that do not override this never report a hit.
			return false;
		}	

		/// <summary>
		/// Mouse state can only be changed inside this assembly; the public properties are
		/// read-only.
		/// </summary>
		internal void SetMouseOver(bool mouseOver)
		{
			this._IsMouseOver = mouseOver;
		}


		#region IsMouseDown
		private bool _IsMouseDown;

		/// <summary>
		/// Determines whether the mouse is pressed on this primitive.
		/// </summary>
		public virtual bool IsMouseDown
		{
			get
			{
				return this._IsMouseDown;
			}
		}

		#endregion // IsMouseDown

		internal void SetMouseDown(bool mouseDown)
		{
			this._IsMouseDown = mouseDown;
		}


		/// <summary>
		/// Only the reference is stored; the primitive neither creates nor copies the element.
		/// </summary>
		private GaugeAppearanceObject _Element;
		/// <summary>
		/// Determines the gauge element associated with this primitive.
		/// </summary>
		public virtual GaugeAppearanceObject Element
		{
			get
			{
				return this._Element;
			}
			set
			{
				this._Element = value;
			}
		}

		#endregion // Properties
	}
}
