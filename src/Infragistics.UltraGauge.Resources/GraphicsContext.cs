using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Used via PrimitiveCollection to apply a variety of effects to the
	/// rendering environment.
	/// </summary>
	public class GraphicsContext : Primitive
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public GraphicsContext()
		{
		}


		#region Public properties

		/// <summary>
		/// Defaults to false.
		/// </summary>
		private bool _ResetClip;
		/// <summary>
		/// Determines whether to reset the current clip to the original
		/// clip before applying the potentially new clip of the context.
		/// </summary>
		public virtual bool ResetClip
		{
			get
			{
				return this._ResetClip;
			}
			set
			{
				this._ResetClip = value;
			}
		}


		/// <summary>
		/// Defaults to Rectangle.Empty.
		/// </summary>
		private Rectangle _ClipBounds;
		/// <summary>
		/// Determines the clip of the graphics environment immediately
		/// before rendering of the object.
		/// </summary>
		public virtual Rectangle ClipBounds
		{
			get
			{
				return this._ClipBounds;
			}
			set
			{
				this._ClipBounds = value;
			}
		}


		private bool _ChangeSmoothingMode;
		/// <summary>
		/// Determines whether the smoothing mode of the graphics environment is
		/// changed immediately before rendering of the object.
		/// </summary>
		internal bool ChangeSmoothingMode
		{
			get
			{
				return this._ChangeSmoothingMode;
			}
			set
			{
				this._ChangeSmoothingMode = value;
			}
		}
		/// <summary>
		/// Enables changing the smoothing mode and sets the smoothing mode.
		/// </summary>
		/// <param name="mode"></param>
		public virtual void SetSmoothingMode(SmoothingMode mode)
		{
			// Raising the flag and storing the mode in one call is the public way to request a
			// smoothing mode. Clone copies both.
			this.ChangeSmoothingMode = true;
			this.SmoothingMode = mode;
		}

		private SmoothingMode _SmoothingMode;
		/// <summary>
		/// Determines the smoothing mode of the graphics environment immediately
		/// before rendering of the object.
		/// </summary>
		internal SmoothingMode SmoothingMode
		{
			get
			{
				return this._SmoothingMode;
			}
			set
			{
				this._SmoothingMode = value;
			}
		}


		private GraphicsPath _ClipPath;
		/// <summary>
		/// Determines the clip of the graphics environment immediately
		/// before rendering of the object.
		/// </summary>
		public virtual GraphicsPath ClipPath
		{
			get
			{
				return this._ClipPath;
			}
			set
			{
				this._ClipPath = value;
			}
		}


		/// <summary>
		/// Defaults to CombineMode.Replace, the enum's zero value.
		/// </summary>
		private CombineMode _CombineMode;
		/// <summary>
		/// Determines the mode to use when setting the clip bounds and the graphics
		/// path.
		/// </summary>
		public virtual CombineMode CombineMode
		{
			get
			{
				return this._CombineMode;
			}
			set
			{
				this._CombineMode = value;
			}
		}
		#endregion //Public properties


		#region Public methods
		/// <summary>
		/// Returns a clone of 'this'.
		/// </summary>
		public virtual GraphicsContext Clone()
		{
			GraphicsContext clone = new GraphicsContext();

			// Rectangle is a struct, so the clone gets its own copy.
			clone.ClipBounds = this.ClipBounds;
			clone.SetComponent(this.GaugeComponent);
			clone.Key = this.Key;
			clone.ResetClip = this.ResetClip;
			clone.SmoothingMode = this.SmoothingMode;
			clone.ChangeSmoothingMode = this.ChangeSmoothingMode;
			clone.CombineMode = this.CombineMode;
			// The path is cloned so the copy owns a separate GraphicsPath, and disposing or
			// changing one leaves the other intact. A null path stays null.
			if(this.ClipPath != null)
				clone.ClipPath = this.ClipPath.Clone() as GraphicsPath;

			return clone;
		}


		#endregion //Public methods


		#region Protected/Private/..methods
		/// <summary>
		/// Returns a clone of this object.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			// Routes collection cloning through the public virtual Clone so subclass overrides
			// apply.
			return this.Clone();
		}
		#endregion //Protected/Private/..methods
	}
}
