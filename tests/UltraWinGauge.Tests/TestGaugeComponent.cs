using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Infragistics.UltraGauge.Resources;

// WinForms under Mono keeps one message queue a thread: the tests that pump it run one at a time.
[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

namespace UltraWinGauge.Tests
{
	/// <summary>
	/// Stands in for the licensed UltraGauge control: holds the collections and renders them through UltraGaugeCore.
	/// </summary>
	internal class TestGaugeComponent : IGaugeComponent
	{
		/// <summary>
		/// The default of 200 × 200 is what the radial tests' geometry assumes: centre (100, 100),
		/// radius 98.
		/// </summary>
		public TestGaugeComponent( int width = 200, int height = 200 )
		{
			this.Bounds = new Rectangle( 0, 0, width, height );
			this.Gauges = new GaugeCollection( this );
			this.Annotations = new GaugeAnnotationCollection( this );
			this.Effects = new GaugeEffectCollection( this );
			this.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// Counts calls to Invalidate so tests can show that a change requested a redraw.
		/// </summary>
		public int InvalidateCount;
		public List<MarkerEventArgs> MarkerChanges = new List<MarkerEventArgs>();
		public System.Func<string, string> LabelHook;

		public void Invalidate() { this.InvalidateCount++; }
		public ISite Site { get { return null; } }
		public bool DesignMode { get { return false; } }
		/// <summary>
		/// Lets a test rewrite label text the way a RenderLabel handler would.
		/// </summary>
		public void OnRenderLabel( RenderLabelEventArgs e ) { if ( this.LabelHook != null ) e.Text = this.LabelHook( e.Text ); }
		public void OnMarkerValueChanged( MarkerEventArgs e ) { this.MarkerChanges.Add( e ); }
		public SmoothingMode SmoothingMode { get; set; }
		public TextRenderingHint TextRenderingHint { get { return TextRenderingHint.SystemDefault; } }
		public GaugeCollection Gauges { get; private set; }
		public GaugeAnnotationCollection Annotations { get; private set; }
		public GaugeEffectCollection Effects { get; private set; }
		public Rectangle Bounds { get; private set; }

		/// <summary>
		/// Fills the scene and draws it onto a new bitmap of the component's size, as UltraGauge.SaveTo does.
		/// </summary>
		public PrimitiveCollection Render( out Bitmap bitmap )
		{
			bitmap = new Bitmap( this.Bounds.Width, this.Bounds.Height );
			PrimitiveCollection scene = new PrimitiveCollection( this );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				// A white background gives pixel checks a known colour wherever nothing was drawn.
				g.Clear( Color.White );
				new UltraGaugeCore( this ).Render( g, this.Bounds.Size, scene );
			}
			return scene;
		}

		public PrimitiveCollection Render()
		{
			Bitmap bitmap;
			PrimitiveCollection scene = this.Render( out bitmap );
			// Callers of this overload want only the scene, so the bitmap is disposed here.
			bitmap.Dispose();
			return scene;
		}
	}
}
