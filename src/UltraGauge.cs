using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Xml.Xsl;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.UltraGauge.Resources;
namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// A control that displays gauges.
	/// </summary>
	// Use UltraLicenseProvider. Also use UltraLicense to verify the license instead of just
	// the CompiledLicense flag which would use the default license.
	[System.ComponentModel.Designer("Infragistics.UltraGauge.Design.UltraWinGaugeDesigner, " + AssemblyRef.GaugeDesignDll)]
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[ UltraLicense( "UltraGauge" ) ]
	[ToolboxBitmap( typeof( UltraGauge ), "UltraGauge.png" )]
	[ LocalizedDescription("LD_UltraGauge") ]
	public class UltraGauge : System.Windows.Forms.Control, IGaugeComponent, ISupportPresetSerialization, IUltraLicensedComponent
	{
		private GaugeCollection _Gauges;
		private GaugeEffectCollection _Effects;
		private GaugeAnnotationCollection _Annotations;

		private SmoothingMode _SmoothingMode = SmoothingMode.Default;
		private System.Drawing.Text.TextRenderingHint _TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

		private UltraGaugeCore _GaugeCore;
		private XmlDocument _FilterDocument;
		private string _Version;

		/// <summary>
		/// The state for mouse events.
		/// </summary>
		private enum MouseEvent
		{
			/// <summary>
			/// MouseDown
			/// </summary>
			MouseDown,
			/// <summary>
			/// MouseUp
			/// </summary>
			MouseUp,
			/// <summary>
			/// MouseMove
			/// </summary>
			MouseMove,
			/// <summary>
			/// Click
			/// </summary>
			Click,
			/// <summary>
			/// DoubleClick
			/// </summary>
			DoubleClick
		}

		private Infragistics.UltraGauge.Resources.PrimitiveCollection _SceneGraph;
		private Infragistics.UltraGauge.Resources.Primitive _DraggingPrimitive;

		/// <summary>
		/// Constructs an UltraGauge
		/// </summary>
		public UltraGauge( )
		{
			// Use UltraLicenseProvider. Also use UltraLicense to verify the license instead of just
			// the CompiledLicense flag which would use the default license.
			//
			try { this._License = System.ComponentModel.LicenseManager.Validate( typeof( UltraGauge ), this ) as Infragistics.Shared.UltraLicense; }
			catch ( System.IO.FileNotFoundException ) { }

			this._SceneGraph = new Infragistics.UltraGauge.Resources.PrimitiveCollection( this );
			this._DesignInteraction = new Infragistics.UltraGauge.Resources.DesignInteraction( this );
			this._Gauges = new GaugeCollection( this );
			this._Effects = new GaugeEffectCollection( this );
			this._Annotations = new GaugeAnnotationCollection( this );

			// With AllPaintingInWmPaint the background is painted in WM_PAINT rather than in a
			// separate erase step. Together with OptimizedDoubleBuffer this avoids flicker.
			SetStyle( System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true );
			// The gauge is rendered to this.Size, so any resize must repaint it.
			SetStyle( System.Windows.Forms.ControlStyles.ResizeRedraw, true );

			// This lets BackColor be set to Transparent; SaveTo then skips the clear.
			SetStyle( System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true );

			SetStyle( System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true );

			this._GaugeCore = new UltraGaugeCore( this );
		}

		/// <summary>
		/// Sets specific style bit. Same as SetStyle but exposed publicly.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void SetControlStyle( ControlStyles style, bool value )
		{
			// Outside code can use this to change styles set by the constructor, for example
			// double buffering.
			this.SetStyle( style, value );
		}

		void IGaugeComponent.Invalidate( )
		{
			this.Invalidate( );
		}

		System.ComponentModel.ISite IGaugeComponent.Site
		{
			get
			{
				return this.Site;
			}
		}

		/// <summary>
		/// Overrides default size
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// A newly placed control is 250 by 250 pixels.
				return new System.Drawing.Size( 250, 250 );
			}
		}

		/// <summary>
		/// Gets and sets the Gauges on the UltraGauge
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ PersistenceMode(PersistenceMode.InnerProperty) ]
		[ LocalizedDescription("SR_UltraGauge_Gauges") ]
		public virtual GaugeCollection Gauges
		{
			get
			{
				return this._Gauges;
			}
		}

		/// <summary>
		/// Returns whether the Gauges collection should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual bool ShouldSerializeGauges( )
		{
			// Each collection decides for itself whether it differs from its default.
			return this.Gauges.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Gauges collection
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetGauges( )
		{
			// This resets the collection in place; the Gauges property still returns the same
			// collection object.
			this.Gauges.Reset( );
		}

		/// <summary>
		/// Gets and sets the GaugeEffects on the UltraGauge
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ PersistenceMode(PersistenceMode.InnerProperty) ]
		[ LocalizedDescription("SR_UltraGauge_Effects") ]
		public virtual GaugeEffectCollection Effects
		{
			get
			{
				return this._Effects;
			}
		}

		/// <summary>
		/// Returns whether the Effects collection should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual bool ShouldSerializeEffects( )
		{
			return this.Effects.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Effects collection
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetEffects( )
		{
			// This resets the collection in place; the Effects property still returns the same
			// collection object.
			this.Effects.Reset( );
		}

		/// <summary>
		/// Gets and sets the GaugeAnnotations on the UltraGauge
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ PersistenceMode(PersistenceMode.InnerProperty) ]
		[ LocalizedDescription("SR_UltraGauge_Annotations") ]
		public virtual GaugeAnnotationCollection Annotations
		{
			get
			{
				return this._Annotations;
			}
		}

		/// <summary>
		/// Returns whether the Annotations collection should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual bool ShouldSerializeAnnotations( )
		{
			return this.Annotations.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Annotations collection
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetAnnotations( )
		{
			// This resets the collection in place; the Annotations property still returns the same
			// collection object.
			this.Annotations.Reset( );
		}

		/// <summary>
		/// Called when the UltraGauge is suppose to paint itself
		/// </summary>
		/// <param name="e">A PaintEventArgs</param>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
		{
			base.OnPaint( e );

			if ( this.Gauges == null || e.Graphics == null )
				return;

			// The scene graph is cleared and rebuilt on every paint. Hit testing in ProcessState
			// and the lookups in GetExclusivePointForMarker read the primitives from the most
			// recent paint only, so before the first paint no mouse event reaches any primitive.
			lock ( this.SceneGraph )
			{
				this.SceneGraph.Clear( );
				IntPtr hDC = IntPtr.Zero;
				System.Drawing.Graphics graphics = null;

				try 
				{
					// get device context from given graphics
					hDC = e.Graphics.GetHdc( );

					// create new graphics from device context
					// ( we do this so that we get smoothing in the printout )
					graphics = System.Drawing.Graphics.FromHdc( hDC );

					// render to new graphics
					this.GaugeCore.Render( graphics, this.Size, this.SceneGraph );
				}
					// Exceptions from the Graphics object are ignored.
					catch ( System.AccessViolationException ) { }
					catch ( System.InvalidOperationException ) { }
				finally 
				{
					// The device context is released only if GetHdc succeeded. It is released in
					// finally, so e.Graphics is usable again even when rendering throws.
					if ( hDC != IntPtr.Zero )
						e.Graphics.ReleaseHdc( hDC );

					if ( graphics != null )
						graphics.Dispose( );
				}
			}
		}

		/// <summary>
		/// The SmoothingMode for the GaugeControl, which enables anti-aliasing for the control
		/// </summary>
		[ DefaultValue( System.Drawing.Drawing2D.SmoothingMode.Default ) ]
		[ LocalizedDescription("SR_UltraGauge_SmoothingMode") ]
		public virtual System.Drawing.Drawing2D.SmoothingMode SmoothingMode
		{
			get
			{
				return this._SmoothingMode;
			}

			set
			{
				// Only Invalid is rejected. Every other SmoothingMode value is stored and causes a
				// repaint.
				if ( value == System.Drawing.Drawing2D.SmoothingMode.Invalid )
					throw new ArgumentOutOfRangeException( );

				this._SmoothingMode = value;
				this.Invalidate( );
			}
		}

		/// <summary>
		/// The TextRenderingHint for the GaugeControl
		/// </summary>
		[ DefaultValue( System.Drawing.Text.TextRenderingHint.SystemDefault ) ]
		[ LocalizedDescription("SR_UltraGauge_TextRenderingHint") ]
		public virtual System.Drawing.Text.TextRenderingHint TextRenderingHint
		{
			get
			{
				return this._TextRenderingHint;
			}
			set
			{
				// No value is rejected here; any TextRenderingHint is stored and the control
				// repaints.
				_TextRenderingHint = value;
				this.Invalidate( );
			}
		}

		#region SavePreset

		/// <summary>
		/// Saves preset to the specified file.
		/// </summary>
		public virtual void SavePreset( string filePath, string name,
			string description, PresetType presetType )
		{
			// All three save overloads pass the control itself to Serializer, so the preset
			// reflects the current state.
			Serializer.SavePreset( this, filePath, name, description, presetType );
		}

		/// <summary>
		/// Saves preset to the specified text writer.
		/// </summary>
		public virtual void SavePreset( System.IO.TextWriter writer, string name,
			string description, PresetType presetType )
		{
			Serializer.SavePreset( this, writer, name, description, presetType );
		}

		/// <summary>
		/// Saves preset to the specified stream.
		/// </summary>
		public virtual void SavePreset( System.IO.Stream stream, string name,
			string description, PresetType presetType )
		{
			Serializer.SavePreset( this, stream, name, description, presetType );
		}

		#endregion // SavePreset

		#region LoadPreset

		/// <summary>
		/// Loads the current section of the specified file.
		/// </summary>
		/// <param name="filePath">File from which to load the preset.</param>
		/// <param name="reset">Indicates if current settings are to be reset. If 
		/// this parameter is true then this method does an equivalent of calling 
		/// Reset for all of the top level collections to reset the settings before
		/// loading the specified preset. </param>
		public virtual void LoadPreset( string filePath, bool reset )
		{
			// When reset is false, the loaded settings are applied over the current ones.
			Serializer.LoadPreset( this, filePath, reset );
		}


		/// <summary>
		/// Load preset from the stream.
		/// </summary>
		/// <param name="stream">File Stream</param>
		/// <param name="reset">Indicates if current settings are to be reset. If 
		/// this parameter is true then this method does an equivalent of calling 
		/// Reset for all of the top level collections to reset the settings before
		/// loading the specified preset. </param>
		public void LoadPreset( System.IO.Stream stream, bool reset )
		{
			Serializer.LoadPreset( this, stream, reset );
		}

		/// <summary>
		/// Loads preset from the text reader.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="reset">Indicates if current settings are to be reset. If 
		/// this parameter is true then this method does an equivalent of calling 
		/// Reset for all of the top level collections to reset the settings before
		/// loading the specified preset. </param>
		public void LoadPreset( System.IO.TextReader reader, bool reset )
		{
			Serializer.LoadPreset( this, reader, reset );
		}

		#endregion // LoadPreset

		#region SaveTo

		/// <summary>
		/// Saves the contents of the gauge to the specified file as an image.
		/// </summary>
		/// <param name="filePath">file name</param>
		/// <param name="imageType">image format</param>
		/// <param name="size">size of the image</param>
		public virtual void SaveTo( string filePath, Infragistics.UltraGauge.Resources.GaugeImageType imageType, System.Drawing.Size size )
		{
			// File.Create overwrites an existing file at this path.
			using ( System.IO.FileStream stream = System.IO.File.Create( filePath ) )
			{
				this.SaveTo( stream, imageType, size );
				stream.Close( );
			}
		}

		/// <summary>
		/// Saves the contents of the gauge to the specified stream as an image.
		/// </summary>
		/// <param name="stream">stream</param>
		/// <param name="imageType">image format</param>
		/// <param name="size">size of the image</param>
		public virtual void SaveTo( System.IO.Stream stream, Infragistics.UltraGauge.Resources.GaugeImageType imageType, System.Drawing.Size size )
		{
			// The size must have a positive width and height, or the Bitmap constructor throws.
			using ( System.Drawing.Bitmap bitmap = new Bitmap( size.Width, size.Height ) )
			{
				using ( System.Drawing.Graphics g = System.Drawing.Graphics.FromImage( bitmap ) )
				{
					// With an empty or transparent BackColor the bitmap is not cleared and keeps
					// its transparent background.
					if ( this.BackColor != Color.Empty && this.BackColor != Color.Transparent )
						g.Clear( this.BackColor );
					// Rendering into a separate scene graph leaves the on-screen graph, which hit
					// testing uses, untouched.
					Infragistics.UltraGauge.Resources.PrimitiveCollection sceneGraph = new Infragistics.UltraGauge.Resources.PrimitiveCollection( this );
					this.GaugeCore.Render( g, size, sceneGraph );
					bitmap.Save( stream, Infragistics.UltraGauge.Resources.Platform.GetImageFormat( imageType ) );
				}
			}
		}

		#endregion // SaveTo

		private Infragistics.UltraGauge.Resources.UltraGaugeCore GaugeCore
		{
			get
			{
				return this._GaugeCore;
			}
		}

		XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				// The mask is loaded once and then cached. When the resource is missing, null is
				// returned and nothing is cached, so each later access looks for it again.
				if ( this._FilterDocument != null )
					return this._FilterDocument;
				using ( Stream filterStream = typeof( UltraGauge ).Assembly.GetManifestResourceStream( "Infragistics.Win.UltraWinGauge.UltraGaugePresetMask.xml" ) )
				{
					if ( filterStream == null )
					{
						return null;
					}
					XmlTextReader xmlTextReader = new XmlTextReader( filterStream );
					this._FilterDocument = new XmlDocument( );
					this._FilterDocument.Load( xmlTextReader );
					xmlTextReader.Close( );
					filterStream.Close( );
				}
				return this._FilterDocument;
			}
		}

		/// <summary>
		/// Returns the version
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		public virtual string Version
		{
			get
			{
				return this._Version;
			}
		}

		private Infragistics.UltraGauge.Resources.PrimitiveCollection SceneGraph
		{
			get
			{
				return this._SceneGraph;
			}
		}

		#region OnMouse Methods

		/// <summary>
		/// Called when the mouse enters, leaves, or moves over a gauge region
		/// </summary>
		/// <param name="e">Contains information about the mouse event</param>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseMove( e );



			Point point = new Point( e.X, e.Y );
			this.ProcessState( point, UltraGauge.MouseEvent.MouseMove, e );

			// Added ability to drag needles.
			// 
			if ( null != this.DraggingPrimitive )
			{
				Infragistics.UltraGauge.Resources.RadialGaugeNeedle radialNeedle = this.DraggingPrimitive.Element as Infragistics.UltraGauge.Resources.RadialGaugeNeedle;
				if ( null != radialNeedle && null != radialNeedle.Scale )
				{
					object newScaleValue = radialNeedle.Scale.MapInverse( point );
					// MapInverse returns null when the point maps to no scale value. In that case
					// the needle keeps its current value.
					if ( null != newScaleValue )
						radialNeedle.Value = newScaleValue;
				}
			}
		}
		

		/// <summary>
		/// Called when the mouse button goes down on the gauge control
		/// </summary>
		/// <param name="e">Contains information about the mouse event</param>
		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseDown( e );

			Point point = new Point( e.X, e.Y );
			this.ProcessState( point, UltraGauge.MouseEvent.MouseDown, e );
		}

		/// <summary>
		/// Called when the mouse button goes up on the gauge control
		/// </summary>
		/// <param name="e">Contains information about the mouse event</param>
		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseUp( e );

			Point point = new Point( e.X, e.Y );
			this.ProcessState( point, UltraGauge.MouseEvent.MouseUp, e );

			// The drag ends on every mouse up, wherever the cursor is. It is cleared after
			// ProcessState, so PrimitiveMouseUp handlers still run while the needle counts as
			// dragged.
			this.DraggingPrimitive = null;
		}

		/// <summary>
		/// Called when the user presses and releases the mouse button
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseClick( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseClick( e );

			Point point = new Point( e.X, e.Y );
			this.ProcessState( point, UltraGauge.MouseEvent.Click, e );
		}

		/// <summary>
		/// Called when the mouse button double-clicks on the gauge control
		/// </summary>
		/// <param name="e">Contains information about the mouse event</param>
		protected override void OnMouseDoubleClick( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseDoubleClick( e );
			Point point = new Point( e.X, e.Y );
			this.ProcessState( point, UltraGauge.MouseEvent.DoubleClick, e );
		}

		/// <summary>
		/// Processes the given point and mouse event.
		/// </summary>
		/// <param name="point">Point relative to this control.</param>
		/// <param name="mouseEvent">Mouse event which precipitated this method call.</param>
		private void ProcessState( Point point, UltraGauge.MouseEvent mouseEvent, System.Windows.Forms.MouseEventArgs mouseEventArgs )
		{
			// Iterate in reverse sorted order (z-order). One of the primitive's that got hit should
			// do the necessary stuff, and we can safely ignore the other underlying primitives.
			// 
			foreach ( Primitive primitive in PrimitiveCollection.Reverse( this.SceneGraph ) )
			{
				// The loop visits every primitive in the scene graph and never stops at the first
				// hit. Overlapping primitives under the cursor each raise their own events, the
				// topmost (last drawn) first.
				GaugePrimitiveMouseEventArgs args = new GaugePrimitiveMouseEventArgs( primitive, mouseEventArgs );

				// Hit testing uses the bounds recorded in the primitive at the last paint, not the
				// current layout.
				bool hit = primitive.HitTest( point );

				switch ( mouseEvent )
				{
					case UltraGauge.MouseEvent.MouseMove:

						if ( hit )
						{
							// PrimitiveMouseEnter fires once, on the first move that hits the
							// primitive, and always before PrimitiveMouseMove for that move.
							// PrimitiveMouseLeave fires only for a primitive that was marked as
							// under the mouse.
							if ( !primitive.IsMouseOver )
							{
								primitive.SetMouseOver( true );
								this.OnPrimitiveMouseEnter( args );
							}

							this.OnPrimitiveMouseMove( args );
						}
						else
						{
							if ( primitive.IsMouseOver )
							{
								primitive.SetMouseOver( false );
								this.OnPrimitiveMouseLeave( args );
							}
						}
						break;

					case MouseEvent.MouseDown:

						// The IsMouseDown guard raises PrimitiveMouseDown at most once per press
						// on a primitive. A later MouseUp, Click or DoubleClick clears the state.
						if ( hit && !primitive.IsMouseDown )
						{
							primitive.SetMouseDown( true );
							this.OnPrimitiveMouseDown( args );
						}
						break;

					case MouseEvent.MouseUp:

						// Mouse-down state is cleared on every primitive, hit or not. A press that
						// is released away from the primitive therefore does not block its next
						// MouseDown.
						primitive.SetMouseDown( false );

						if ( hit )
							this.OnPrimitiveMouseUp( args );
						break;

					case MouseEvent.Click:

						primitive.SetMouseDown( false );

						if ( hit )
							this.OnPrimitiveClick( args );
						break;

					case MouseEvent.DoubleClick:

						primitive.SetMouseDown( false );

						if ( hit )
							this.OnPrimitiveDoubleClick( args );
						break;
				}
			}
		}


		/// <summary>
		/// Fires when the mouse moves over a graph primitive
		/// </summary>
		[ LocalizedDescription("SR_UltraGaugePrimitiveMouseMove") ]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseMove
		{
			add
			{
				this.Events.AddHandler( EVENT_PRIMITIVEMOUSEMOVE, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEMOVE, value );
			}
		}

		/// <summary>
		/// Fires when the mouse enters a graph primitive
		/// </summary>
		[ LocalizedDescription("SR_UltraGaugePrimitiveMouseEnter") ]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseEnter
		{
			add
			{
				this.Events.AddHandler( EVENT_PRIMITIVEMOUSEENTER, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEENTER, value );
			}
		}

		/// <summary>
		/// Fires when the mouse leaves a graph primitive
		/// </summary>
		[ LocalizedDescription("SR_UltraGaugePrimitiveMouseLeave") ]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseLeave
		{
			add
			{
				this.Events.AddHandler( EVENT_PRIMITIVEMOUSELEAVE, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSELEAVE, value );
			}
		}

		/// <summary>
		/// Fires when the mouse button goes down on a graph primitive
		/// </summary>
		[ LocalizedDescription("SR_UltraGaugePrimitiveMouseDown") ]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseDown
		{
			add
			{
				this.Events.AddHandler( EVENT_PRIMITIVEMOUSEDOWN, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEDOWN, value );
			}
		}

		/// <summary>
		/// Fires when the mouse button goes up on a graph primitive
		/// </summary>
		[ LocalizedDescription("SR_UltraGaugePrimitiveMouseUp") ]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseUp
		{
			add
			{
				this.Events.AddHandler( EVENT_PRIMITIVEMOUSEUP, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEUP, value );
			}
		}

		/// <summary>
		/// Fires when the mouse button is pressed and released above the same graph primitive
		/// </summary>
		[ LocalizedDescription("SR_UltraGaugePrimitiveClick") ]
		public event GaugePrimitiveMouseEventHandler PrimitiveClick
		{
			add
			{
				this.Events.AddHandler( EVENT_PRIMITIVECLICK, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_PRIMITIVECLICK, value );
			}
		}

		/// <summary>
		/// Fires when the mouse button is double clicked on a graph primitive
		/// </summary>
		[ LocalizedDescription("SR_UltraGaugePrimitiveDoubleClick") ]
		public event GaugePrimitiveMouseEventHandler PrimitiveDoubleClick
		{
			add
			{
				this.Events.AddHandler( EVENT_PRIMITIVEDOUBLECLICK, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_PRIMITIVEDOUBLECLICK, value );
			}
		}

		/// <summary>
		/// Called when the mouse moves over a graph primitive
		/// </summary>
		protected virtual void OnPrimitiveMouseMove( Infragistics.UltraGauge.Resources.GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler handler = (GaugePrimitiveMouseEventHandler)this.Events[ EVENT_PRIMITIVEMOUSEMOVE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Called when the mouse enters a graph primitive
		/// </summary>
		protected virtual void OnPrimitiveMouseEnter( Infragistics.UltraGauge.Resources.GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler handler = (GaugePrimitiveMouseEventHandler)this.Events[ EVENT_PRIMITIVEMOUSEENTER ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Called when the mouse leaves a graph primitive
		/// </summary>
		protected virtual void OnPrimitiveMouseLeave( Infragistics.UltraGauge.Resources.GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler handler = (GaugePrimitiveMouseEventHandler)this.Events[ EVENT_PRIMITIVEMOUSELEAVE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Called when the mouse button goes down on a graph primitive
		/// </summary>
		protected virtual void OnPrimitiveMouseDown( Infragistics.UltraGauge.Resources.GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler handler = (GaugePrimitiveMouseEventHandler)this.Events[ EVENT_PRIMITIVEMOUSEDOWN ];

			if ( handler != null )
				handler( this, e );

			// Added ability to drag needles.
			// 
			Infragistics.UltraGauge.Resources.RadialGaugeNeedle radialNeedle = e.Primitive.Element as Infragistics.UltraGauge.Resources.RadialGaugeNeedle;
			// Only a needle with AllowDrag set can start a drag, and only while no drag is in
			// progress. Because ProcessState walks from the top of the z-order down, the topmost
			// draggable needle under the cursor wins.
			if ( null != radialNeedle && radialNeedle.AllowDrag && null == this.DraggingPrimitive )
				this.DraggingPrimitive = e.Primitive;
		}

		/// <summary>
		/// The primitive being dragged.
		/// </summary>
		private Infragistics.UltraGauge.Resources.Primitive DraggingPrimitive
		{
			get
			{
				return this._DraggingPrimitive;
			}
			set
			{
				this._DraggingPrimitive = value;
			}
		}

		/// <summary>
		/// Called when the mouse button goes up on a graph primitive
		/// </summary>
		protected virtual void OnPrimitiveMouseUp( Infragistics.UltraGauge.Resources.GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler handler = (GaugePrimitiveMouseEventHandler)this.Events[ EVENT_PRIMITIVEMOUSEUP ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Called when the mouse button is pressed and released above the same graph primitive
		/// </summary>
		protected virtual void OnPrimitiveClick( Infragistics.UltraGauge.Resources.GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler handler = (GaugePrimitiveMouseEventHandler)this.Events[ EVENT_PRIMITIVECLICK ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Called when the mouse button is double clicked on a graph primitive
		/// </summary>
		protected virtual void OnPrimitiveDoubleClick( Infragistics.UltraGauge.Resources.GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler handler = (GaugePrimitiveMouseEventHandler)this.Events[ EVENT_PRIMITIVEDOUBLECLICK ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Each event has its own key object. The keys are static, but each control keeps its own
		/// Events list, so handlers are never shared between instances.
		/// </summary>
		private static readonly object EVENT_PRIMITIVEMOUSEMOVE = new object( );
		private static readonly object EVENT_PRIMITIVEMOUSEENTER = new object( );
		private static readonly object EVENT_PRIMITIVEMOUSELEAVE = new object( );
		private static readonly object EVENT_PRIMITIVEMOUSEDOWN = new object( );
		private static readonly object EVENT_PRIMITIVEMOUSEUP = new object( );
		private static readonly object EVENT_PRIMITIVECLICK = new object( );
		private static readonly object EVENT_PRIMITIVEDOUBLECLICK = new object( );

		#endregion OnMouse Methods

		#region OnRenderLabel

		/// <summary>
		/// Fires when a label is about to be rendered
		/// </summary>
		[ LocalizedDescription("SR_UltraGauge_RenderLabel") ]
		public event RenderLabelEventHandler RenderLabel
		{
			add
			{
				this.Events.AddHandler( EVENT_RENDERLABEL, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_RENDERLABEL, value );
			}
		}

		void IGaugeComponent.OnRenderLabel( RenderLabelEventArgs e )
		{
			// Label rendering raises this through the interface, and it is routed to the
			// overridable method.
			this.OnRenderLabel( e );
		}

		/// <summary>
		/// Called when RenderLabel occurs. Calls any attached event handlers.
		/// </summary>
		/// <param name="e">Contains the event data</param>
		protected virtual void OnRenderLabel( RenderLabelEventArgs e )
		{
			RenderLabelEventHandler eventHandler = (RenderLabelEventHandler)this.Events[ EVENT_RENDERLABEL ];

			if ( eventHandler != null )
				eventHandler( this, e );

		}

		private static readonly object EVENT_RENDERLABEL = new object( );

		#endregion // OnRenderLabel

		#region EventInvokes

		// Hide the Text property since it is not applicable to us at all.
		//
		/// <summary>
		/// Returns or sets the text associated with this control.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override string Text
		{
			// This property is hidden from the designer and from IntelliSense but still reads and
			// writes the base Text.
			get { return base.Text; }
			set { base.Text = value; }
		}

		// Hide the Font property since it is not applicable to us at all.
		//
		/// <summary>
		/// Returns or sets the font used to display the text associated with the control.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override System.Drawing.Font Font
		{
			// This property is hidden from the designer but still reads and writes the base Font.
			get { return base.Font; }
			set { base.Font = value; }
		}

		// Hide the RightToLeft property since it is not applicable to us at all.
		//
		/// <summary>
		/// Returns or sets a value that determines whether the contents of a Control are displayed from right to left (RTL) or from left to right (LTR).
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override RightToLeft RightToLeft
		{
			// This property is hidden from the designer but still reads and writes the base
			// RightToLeft.
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}


		#endregion //EventInvokes

		#region IUltraLicensedComponent Implementation

		// Use UltraLicenseProvider. Also use UltraLicense to verify the license instead of just
		// the CompiledLicense flag which would use the default license.
		//
		private UltraLicense _License;

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return _License;
			}
		}

		bool IGaugeComponent.DesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		/// <summary>
		/// Disposes of the resources used by the UltraGauge.
		/// </summary>
		/// <param name="disposing"> When true, this method disposes the resources used by both unmanaged and managed objects. When false, this method disposes only the resources used by unmanaged objects.  </param>
		protected override void Dispose( bool disposing )
		{
			// The license is disposed whether disposing is true or false. Setting the field to
			// null keeps a second Dispose from disposing it again.
			base.Dispose( disposing );

			if ( null != this._License )
			{
				((System.ComponentModel.License)this._License).Dispose( );
				this._License = null;
			}
		}

		#endregion // IUltraLicensedComponent Implementation

		#region DesignInteraction

		private Infragistics.UltraGauge.Resources.DesignInteraction _DesignInteraction;

		/// <summary>
		/// DesignInteraction object which contains propertes to control various design interaction features when UltraGauge is used with the designer.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		[ PersistenceMode(PersistenceMode.InnerProperty) ]		
		public virtual Infragistics.UltraGauge.Resources.DesignInteraction DesignInteraction
		{
			get
			{
				return this._DesignInteraction;
			}
			set
			{
				// The setter does not repaint the control.
				this._DesignInteraction = value;
			}
		}

		/// <summary>
		/// Returns whether the DesignInteraction property should be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual bool ShouldSerializeDesignInteraction( )
		{
			// This always returns false, and the property's serialization visibility is Hidden, so
			// DesignInteraction is never persisted.
			return false;
		}

		/// <summary>
		/// Resets the DesignInteraction property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetDesignInteraction( )
		{
			// Reset is called on whatever object the setter last stored.
			this.DesignInteraction.Reset( );
		}

		#endregion // DesignInteraction

		#region Range Events

		/// <summary>
		/// Called when the marker enters a range. Calls any attached RangeEnter event handlers.
		/// </summary>		
		protected internal virtual void OnRangeEnter( RangeEventArgs e )
		{
			// This is raised by code elsewhere in the assembly; the control only dispatches it to
			// the handlers attached to RangeEnter.
			RangeEventHandler eventHandler = (RangeEventHandler)this.Events[ EVENT_RANGEENTER ];

			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called when the marker leaves a range. Calls any attached RangeLeave event handlers.
		/// </summary>		
		protected internal virtual void OnRangeLeave( RangeEventArgs e )
		{
			// This is raised by code elsewhere in the assembly; the control only dispatches it to
			// the handlers attached to RangeLeave.
			RangeEventHandler eventHandler = (RangeEventHandler)this.Events[ EVENT_RANGELEAVE ];

			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Called when the marker extent moves over a radial range indicator.
		/// </summary>
		[ LocalizedDescription( "SR_UltraGauge_RangeEnter") ]
		public event RangeEventHandler RangeEnter
		{
			add
			{
				this.Events.AddHandler( EVENT_RANGEENTER, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_RANGEENTER, value );
			}
		}


		/// <summary>
		/// Called when the marker leaves a radial range indicator.
		/// </summary>		
		[ LocalizedDescription( "SR_UltraGauge_RangeLeave") ]
		public event RangeEventHandler RangeLeave
		{
			add
			{
				this.Events.AddHandler( EVENT_RANGELEAVE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_RANGELEAVE, value );
			}
		}

		private static readonly object EVENT_RANGEENTER = new object( );
		private static readonly object EVENT_RANGELEAVE = new object( );

		#endregion // Range Events

		#region Marker Events

		// Added MarkerValueChanged event to notify the application whenever the user drags
		// the needle or a height marker of a floating-point bar gauge.
		// 
		void IGaugeComponent.OnMarkerValueChanged( MarkerEventArgs e )
		{
			// Internal code raises the event through the interface. The call goes through the
			// virtual method, so overrides in derived classes still run.
			this.OnMarkerValueChanged( e );
		}

		/// <summary>
		/// Event notifies that the marker has moved.
		/// </summary>
		public event MarkerEventHandler MarkerValueChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_MARKERVALUECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_MARKERVALUECHANGED, value );
			}
		}

		/// <summary>
		/// Called when the marker has moved.
		/// </summary>
		/// <param name="e">Event arguments that contains information such as new value, old value etc...</param>
		protected internal virtual void OnMarkerValueChanged( MarkerEventArgs e )
		{
			MarkerEventHandler eventHandler = (MarkerEventHandler)this.Events[ EVENT_MARKERVALUECHANGED ];

			if ( eventHandler != null )
				eventHandler( this, e );
		}

		private static readonly object EVENT_MARKERVALUECHANGED = new object( );

		#endregion // Marker Events

		// Added GetExclusivePointForMarker method. To find the mouse position without the cursor 
		// positioned over another marker, we must remove from the marker's region the paths of
		// markers of all the scales that have their z-order greater than that of the specified
		// radial marker.
		// 
		#region GetExclusivePointForMarker

		/// <summary>
		/// Returns a point over the visible surface of the marker where the mouse does not enter another marker.
		/// Returns Empty if a point could not be found.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual Point GetExclusivePointForMarker( Infragistics.UltraGauge.Resources.RadialGaugeMarker marker )
		{
			System.Collections.Generic.List<Infragistics.UltraGauge.Resources.Primitive> primitives 
				= new System.Collections.Generic.List<Infragistics.UltraGauge.Resources.Primitive>( );

			// First find the primitive for the specified radial gauge marker.
			// 
			Infragistics.UltraGauge.Resources.Primitive markerPrimitive
				= this.GetPrimitiveForElement( marker );
			// Position in the scene graph stands for z-order: a higher index is drawn later and
			// lies on top.
			int markerPrimitiveIndex = this.SceneGraph.IndexOf( markerPrimitive );

			// Collect all the marker primitives that are higher in the
			// z-order so we can remove the regions of those from the marker region.
			// 
			for ( int i = 0; i < this.Gauges.Count; i++ )
			{
				Infragistics.UltraGauge.Resources.RadialGauge gauge = this.Gauges[i] as Infragistics.UltraGauge.Resources.RadialGauge;
				if ( null != gauge )
				{
					for ( int j = 0; j < gauge.Scales.Count; j++ )
					{
						for ( int k = 0; k < gauge.Scales[j].Markers.Count; k++ )
						{
							if ( marker != gauge.Scales[j].Markers[k] )
							{
								Infragistics.UltraGauge.Resources.Primitive p = this.GetPrimitiveForElement( gauge.Scales[j].Markers[k] );
								// Only markers drawn above the target marker are collected.
								// Markers beneath it cannot hide it and so cannot take the cursor
								// away from it.
								if ( this.SceneGraph.IndexOf( p ) > markerPrimitiveIndex )
									primitives.Add( p );
							}
						}
					}
				}
			}

			using ( GraphicsPath markerPath = new GraphicsPath( ) )
			{
				Infragistics.UltraGauge.Resources.Polygon polygon = markerPrimitive as Infragistics.UltraGauge.Resources.Polygon;
				// Only Polygon primitives give a shape. For any other primitive the path stays
				// empty, its bounds are zero, and Point.Empty is returned.
				if ( null != polygon )
					markerPath.AddPolygon( polygon.Points );

				RectangleF bounds = markerPath.GetBounds( );
				// A marker whose polygon has no area cannot offer a point, so Point.Empty is
				// returned at once.
				if ( bounds.Width <= 0 || bounds.Height <= 0 )
					return Point.Empty;

				using ( Region region = new Region( markerPath ) )
				{
					for ( int i = 0; i < primitives.Count; i++ )
					{
						Infragistics.UltraGauge.Resources.Primitive p = primitives[i];
						using ( GraphicsPath path = new GraphicsPath( ) )
						{
							Infragistics.UltraGauge.Resources.Polygon otherPolygon = p as Infragistics.UltraGauge.Resources.Polygon;
							if ( null != otherPolygon )
								path.AddPolygon( otherPolygon.Points );

							// A non-polygon primitive adds an empty path here, so excluding it
							// leaves the region unchanged.
							region.Exclude( path );
						}
					}

					// Handle creates the window handle if it does not exist yet. The Graphics is
					// used only to measure the region and test pixels against it.
					using ( Graphics g = Graphics.FromHwnd( this.Handle ) )
					{						
						Rectangle regionBounds = Rectangle.Truncate( region.GetBounds( g ) );
						// The scan runs column by column, left to right and top to bottom within
						// each column, and returns the first visible pixel. Its cost grows with
						// the bounds area: bounds of 40 by 30 take up to 1200 IsVisible calls.
						for ( int i = regionBounds.Left; i < regionBounds.Right; i++ )
						{
							for ( int j = regionBounds.Top; j < regionBounds.Bottom; j++ )
							{
								if ( region.IsVisible( i, j, g ) )
									return new Point( i, j );
							}
						}
					}
				}
			}

			return Point.Empty;
		}

		private Infragistics.UltraGauge.Resources.Primitive GetPrimitiveForElement( Infragistics.UltraGauge.Resources.GaugeAppearanceObject element )
		{
			// This is a linear search that returns the first primitive drawn for the element. It
			// returns null when the element was not part of the last paint.
			for ( int i = 0; i < this.SceneGraph.Count; i++ )
			{
				if ( this.SceneGraph[i].Element == element )
					return this.SceneGraph[i];
			}
			return null;
		}
		#endregion // GetExclusivePointForMarker
	}
}
