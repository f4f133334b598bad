using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The base class for brush elements.
	/// </summary>
	[Editor( "Infragistics.UltraGauge.Resources.Editor.BrushElementEditor, " + AssemblyRef.GaugeDesignDll, typeof( UITypeEditor ) )]
	public abstract class BrushElement : GaugeCollectionObject
	{
		#region Constructor

		protected BrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) { }

		#endregion Constructor

		#region GetBrush

		/// <summary>
		/// Converts to RectangleF and delegates, so derived brushes implement only the float
		/// overload.
		/// </summary>
		public virtual Brush GetBrush( Rectangle bounds )
		{
			return this.GetBrush( new RectangleF( bounds.Left, bounds.Top, bounds.Width, bounds.Height ) );
		}

		/// <summary>
		/// Returns a <see cref="System.Drawing.Brush"/> object that corresponds to the bounds of the specified object.
		/// </summary>
		/// <param name="bounds">Indicates bounds of the object to retrieve a brush for.</param>
		/// <returns>A <strong>Brush</strong> object that can be used to fill the object.</returns>
		public abstract Brush GetBrush( RectangleF bounds );

		#endregion //GetBrush

		#region RelativeClipBounds

		private Rectangle _relativeClipBounds = Rectangle.Empty;

		/// <summary>
		/// Indicates the relative bounds within the brush to sample from.
		/// </summary>
		[DefaultValue( typeof( Rectangle ), "0, 0, 0, 0" )]
		[LocalizedDescription("SR_BrushElement_RelativeClipBounds")]
		public virtual Rectangle RelativeClipBounds
		{
			get { return this._relativeClipBounds; }
			// Every setter here calls Invalidate, even when the value is unchanged.
			set { this._relativeClipBounds = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Resets RelativeClipBounds to its default value which is 0,0,0,0.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeClipBounds( )
		{
			this.RelativeClipBounds = Rectangle.Empty;
		}

		/// <summary>
		/// Returns whether RelativeClipBounds should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeClipBounds( )
		{
			// Persisted only when the value differs from the default named in DefaultValue; the
			// Reset method, this method and the attribute must agree.
			return this.RelativeClipBounds != Rectangle.Empty;
		}

		#endregion //RelativeClipBounds

		#region RelativeClipBoundsMeasure

		/// <summary>
		/// Indicates the <see cref="Measure"/> used to measure RelativeClipBounds.
		/// </summary>
		[DefaultValue( Measure.Pixels )]
		[LocalizedDescription("SR_BrushElement_RelativeClipBoundsMeasure")]
		public virtual Measure RelativeClipBoundsMeasure
		{
			get
			{
				return this._relativeClipBoundsMeasure;
			}
			set
			{
				this._relativeClipBoundsMeasure = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Resets RelativeClipBoundsMeasure to its default value which is Pixels.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeClipBoundsMeasure( )
		{
			this.RelativeClipBoundsMeasure = Measure.Pixels;
		}

		/// <summary>
		/// Returns whether RelativeClipBoundsMeasure should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeClipBoundsMeasure( )
		{
			return this.RelativeClipBoundsMeasure != Measure.Pixels;
		}

		private Measure _relativeClipBoundsMeasure;

		#endregion //RelativeClipBoundsMeasure

		#region RelativeBounds

		private Rectangle _relativeBounds = Rectangle.Empty;

		/// <summary>
		/// Gets or sets the relative bounds of the shape fill.
		/// </summary>
		[DefaultValue( typeof( Rectangle ), "0, 0, 0, 0" )]
		[LocalizedDescription("SR_BrushElement_RelativeBounds")]
		public virtual Rectangle RelativeBounds
		{
			get { return this._relativeBounds;} 
			set { this._relativeBounds = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Resets RelativeBounds to its default value which is 0,0,0,0.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeBounds( )
		{
			this.RelativeBounds = Rectangle.Empty;
		}

		/// <summary>
		/// Returns whether RelativeBounds should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeBounds( )
		{
			return this.RelativeBounds != Rectangle.Empty;
		}

		#endregion //RelativeBounds

        #region RelativeBoundsMeasure

		/// <summary>
		/// Indicates the <see cref="Measure"/> used to measure RelativeBounds.
		/// </summary>
		[DefaultValue( Measure.Pixels )]
		[LocalizedDescription("SR_BrushElement_RelativeBoundsMeasure")]
		public virtual Measure RelativeBoundsMeasure
		{
			get
			{
				return this._relativeBoundsMeasure;
			}
			set
			{
				this._relativeBoundsMeasure = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Resets RelativeBoundsMeasure to its default value which is Pixels.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRelativeBoundsMeasure( )
		{
			this.RelativeBoundsMeasure = Measure.Pixels;
		}

		/// <summary>
		/// Returns whether RelativeBoundsMeasure should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRelativeBoundsMeasure( )
		{
			return this.RelativeBoundsMeasure != Measure.Pixels;
		}

		private Measure _relativeBoundsMeasure;

		#endregion //RelativeBoundsMeasure

		#region Rotation

		/// <summary>
		/// Gets or sets the rotation angle.
		/// </summary>
		[DefaultValue( 0f )]
		[LocalizedDescription("SR_BrushElement_Rotation")]
		public virtual float Rotation
		{
			get { return this._rotation; }
			set
			{
				this._rotation = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// Resets Rotation to its default value which is 0.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetRotation( )
		{
			this.Rotation = 0;
		}

		/// <summary>
		/// Returns whether Rotation should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeRotation( )
		{
			// Exact comparison, so any nonzero rotation, however small, is persisted.
			return this.Rotation != 0;
		}

		private float _rotation;

		#endregion //Rotation

		internal override bool ShouldSerialize()
		{
			// The element persists if the base does or any property here differs from its default;
			// a new property needs its check added.
			return base.ShouldSerialize() || this.ShouldSerializeRelativeBounds() || this.ShouldSerializeRelativeBoundsMeasure( ) || this.ShouldSerializeRelativeClipBounds( ) || this.ShouldSerializeRelativeClipBoundsMeasure() || this.ShouldSerializeRotation();
		}
	}
}
