using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A brush element that allows for the creation of a image tiled brush.
	/// </summary>
	public class ImageBrushElement : BrushElement
	{
		#region Constructor

		/// <summary>
		/// Constructor for the <see cref="ImageBrushElement"/> object.
		/// </summary>
		public ImageBrushElement()
			: this( null )
        {
		}

		/// <summary>
		/// Leaves the component unset when reached through the public constructor; Clone assigns
		/// one afterwards with SetComponent.
		/// </summary>
		protected internal ImageBrushElement( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) { }

		#endregion //Constructor

		#region Properties

		#region Image

		private Image _Image;

		/// <summary>
		/// Gets or sets the image used for the brush.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription("SR_ImageBrushElement_Image")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual Image Image
		{
			get
			{
				return _Image;
			}
			set
			{
				_Image = value;
				this.Invalidate( );
			}
		}

		#endregion //Image

		#region ImageFit

		/// <summary>
		/// Gets or sets the image fit for the brush.
		/// </summary>
		[DefaultValue( ImageFit.Stretch )]
		[LocalizedDescription("SR_ImageBrushElement_ImageFit")]
		public virtual ImageFit ImageFit
		{
			get { return this._ImageFit; }
			set { this._ImageFit = value; this.Invalidate( ); }
		}

		private ImageFit _ImageFit = ImageFit.Stretch;

		#endregion //ImageFit

        #endregion //Properties

		#region Methods

		#region GetBrush

		/// <summary>
		/// Returns a <see cref="System.Drawing.Brush"/> object that corresponds to the bounds of the specified object.
		/// </summary>
		/// <param name="bounds">Indicates bounds of the object to retrieve a brush for.</param>
		/// <returns>A <strong>Brush</strong> object that can be used to fill the object.</returns>
		public override Brush GetBrush(RectangleF bounds)
		{
		    Image image = this.Image;
		    // With no image there is nothing to fill with, so callers get a null brush and must
		    // handle it.
		    if ( image == null )
		        return null;

			System.Drawing.TextureBrush textureBrush;
		    switch ( ImageFit )
			{
				case ImageFit.Stretch:
					{
						textureBrush = new System.Drawing.TextureBrush(image);
						// Scales one copy of the image to cover the bounds exactly; a 50x25 image
						// in 200x50 bounds gives factors 4 and 2, so the aspect ratio is not kept.
						float xFactor = bounds.Width / image.Width;
						float yFactor = bounds.Height / image.Height;
						textureBrush.ScaleTransform( xFactor, yFactor );
						break;
					}
					
				case ImageFit.Center:
					// The image is painted once onto a new 32bpp ARGB bitmap the size of the
					// bounds, so the area around it stays transparent. Sizes are truncated to
					// whole pixels, and a width or height below one makes the Bitmap constructor
					// throw.
					Bitmap bitmap = new Bitmap((int)bounds.Width, (int)bounds.Height);
					Graphics g = Graphics.FromImage(bitmap);
					// Dividing by 2f keeps odd image sizes from rounding: 100x80 bounds and a
					// 41x20 image place it at (29.5, 30).
					PointF position = new PointF(bounds.Width / 2 - image.Width / 2f, bounds.Height / 2 - image.Height / 2f);
					g.DrawImage(image, position);
					g.Dispose();
					textureBrush = new System.Drawing.TextureBrush(bitmap);
					bitmap.Dispose();
					break;
				case ImageFit.Tile:
				default:
					{
						// The image repeats at its own size, starting from the corner of the
						// bounds.
						textureBrush = new System.Drawing.TextureBrush(image);
						break;
					}
			}
			// Append applies the shift after any scale, so the offset stays in pixels: X = 10
			// moves the brush 10 pixels, not 10 times the stretch factor.
			textureBrush.TranslateTransform(bounds.X, bounds.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
			return textureBrush;
		}

		#endregion //GetBrush

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public virtual ImageBrushElement Clone()
		{
			ImageBrushElement clone = new ImageBrushElement();
			if (this.Image != null)
			{
				// Image.Clone gives the copy its own image rather than sharing this one.
				clone.Image = this.Image.Clone() as Image;
			}
			clone.ImageFit = this.ImageFit;
			clone.Key = this.Key;
			clone.RelativeBounds = this.RelativeBounds;
			clone.RelativeBoundsMeasure = RelativeBoundsMeasure;
			clone.RelativeClipBounds = this.RelativeClipBounds;
			clone.RelativeClipBoundsMeasure = this.RelativeClipBoundsMeasure;
			clone.Rotation = this.Rotation;
			clone.SetComponent(this.GaugeComponent);
			return clone;
		}

		#endregion //Clone

		#region OnClone

		/// <summary>
		/// Called when the base behavior to 'clone' the current GaugeCollectionObject is suppressed.  This method should be used to create  
		/// an exact copy of the component except for the attachment to the owner. The returned component should be completely initialized
		/// and not require any additional action before it can be added to an owner's collection
		/// </summary>
		/// <returns>A copy of the current GaugeCollectionObject</returns>
		/// <remarks>
		/// <p class="body">This method is called if a derived class sets the <see cref="GaugeCollectionObject.Cloneable"/> property to <b>false</b>.</p>
		/// </remarks>
		/// <seealso cref="GaugeCollectionObject.Cloneable"/>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone( );
		}

		#endregion //OnClone

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			// These defaults must stay in step with the field initializer and the DefaultValue
			// attributes, or default values get written out.
			return base.ShouldSerialize() || this._Image != null || this._ImageFit != ImageFit.Stretch;
		}

		#endregion //ShouldSerialize

		#endregion //Methods
	}
}
