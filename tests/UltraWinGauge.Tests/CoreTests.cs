/*
 * Tests the core drawing pipeline on a small TestGaugeComponent by reading back pixels or
 * primitives. It covers margins and smoothing mode reaching the Graphics, stacked brushes in a
 * BrushElementGroup, colour-stop blending, stroke and image fills, and cloning and segmenting of
 * primitives. Other tests cover string round-trips of margins, values and points, culture handling
 * of the marker Value type converter, and the licence check on UltraGauge.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using Xunit;

namespace UltraWinGauge.Tests
{
	public class CoreTests
	{
		[Fact]
		public void UltraGaugeIsRefusedWithoutALicence()
		{
			// Constructing the real control without a licence must throw, which is why the other
			// tests draw through TestGaugeComponent.
			Assert.Throws<LicenseException>( () => new UltraGauge() );
		}

		[Fact]
		public void GaugeFillsItsBoundsLessMarginAndSmoothingModeReachesTheGraphics()
		{
			TestGaugeComponent component = new TestGaugeComponent( 100, 100 );
			RadialGauge gauge = component.Gauges.AddRadialGauge();
			gauge.Square = false;
			gauge.Margin = new Margin( 10, 20, 10, 20 );
			gauge.StrokeElement = null;
			gauge.BrushElement = new SolidFillBrushElement( Color.Blue );
			component.SmoothingMode = SmoothingMode.None;

			Bitmap bitmap = new Bitmap( 100, 100 );
			SmoothingMode seen;
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				g.Clear( Color.White );
				// UltraGaugeCore renders straight into a Graphics the test owns, so the smoothing
				// mode it leaves behind can be read afterwards.
				new UltraGaugeCore( component ).Render( g, bitmap.Size, new PrimitiveCollection( component ) );
				seen = g.SmoothingMode;
			}

			Assert.Equal( SmoothingMode.None, seen );
			// Margin(10, 20, 10, 20) on 100 by 100 fills (10, 20) to (90, 80). So (12, 22) and
			// (88, 78) are blue, while (5, 50) on the left and (50, 15) and (50, 85) above and
			// below stay white.
			Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 12, 22 ).ToArgb() );
			Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 88, 78 ).ToArgb() );
			Assert.Equal( Color.White.ToArgb(), bitmap.GetPixel( 5, 50 ).ToArgb() );
			Assert.Equal( Color.White.ToArgb(), bitmap.GetPixel( 50, 15 ).ToArgb() );
			Assert.Equal( Color.White.ToArgb(), bitmap.GetPixel( 50, 85 ).ToArgb() );
		}

		[Fact]
		public void BrushElementGroupDrawsItsBrushesOneOverTheOther()
		{
			TestGaugeComponent component = new TestGaugeComponent( 100, 100 );
			RadialGauge gauge = component.Gauges.AddRadialGauge();
			gauge.Square = false;
			gauge.Margin = new Margin( 0, 0, 0, 0 );
			gauge.StrokeElement = null;
			// A horizontal gradient from opaque to fully transparent red, drawn over solid blue,
			// reads red at the left edge and blue at the right. This only happens if the group
			// paints its brushes in order, one over the other.
			SimpleGradientBrushElement gradient = new SimpleGradientBrushElement();
			gradient.GradientStyle = Gradient.Horizontal;
			gradient.StartColor = Color.Red;
			gradient.EndColor = Color.FromArgb( 0, Color.Red );
			BrushElementGroup group = new BrushElementGroup();
			group.BrushElements.Add( new SolidFillBrushElement( Color.Blue ) );
			group.BrushElements.Add( gradient );
			gauge.BrushElement = group;

			Bitmap bitmap;
			component.Render( out bitmap );
			Color start = bitmap.GetPixel( 2, 50 );
			Color end = bitmap.GetPixel( 97, 50 );
			bitmap.Dispose();

			Assert.True( start.R > 220 && start.B < 35, start.ToString() );
			Assert.True( end.B > 220 && end.R < 35, end.ToString() );

			int invalidated = component.InvalidateCount;
			// Changing a brush nested inside a group must still invalidate the component, so edits
			// deep in the brush tree trigger a redraw.
			gradient.Rotation = 90;
			Assert.True( component.InvalidateCount > invalidated );
		}

		[Fact]
		public void ColorStopAddedByPositionBlendsItsNeighboursColourAndAlpha()
		{
			ColorStopCollection stops = new ColorStopCollection();
			stops.Add( Color.FromArgb( 0, 0, 0, 255 ), 0 );
			stops.Add( Color.FromArgb( 255, 200, 0, 55 ), 1 );

			// Add with only a position interpolates between its neighbours, and the asserted
			// colour shows how. Alpha (0 + 255) / 2 = 127.5 becomes 127, red 0 to 200 gives 100,
			// and blue 255 to 55 gives 155. Add returns the index of the new stop.
			Assert.Equal( Color.FromArgb( 127, 100, 0, 155 ), stops[ stops.Add( 0.5f ) ].Color );
		}

		[Fact]
		public void StrokeBrushAndStretchedImageFillTheirShapesWhereTheyStand()
		{
			TestGaugeComponent component = new TestGaugeComponent( 100, 100 );
			RadialGauge gauge = component.Gauges.AddRadialGauge();
			gauge.Square = false;
			// A left margin of 25 leaves the gauge (25, 0, 75, 100). The image is red on its left
			// half and blue on its right.
			gauge.Margin = new Margin( 25, 0, 0, 0 );
			Bitmap image = new Bitmap( 10, 10 );
			using ( Graphics g = Graphics.FromImage( image ) )
			{
				g.Clear( Color.Blue );
				g.FillRectangle( Brushes.Red, 0, 0, 5, 10 );
			}
			ImageBrushElement imageBrush = new ImageBrushElement();
			imageBrush.Image = image;
			gauge.BrushElement = imageBrush;
			BrushElementGroup strokeBrush = new BrushElementGroup();
			strokeBrush.BrushElements.Add( new SolidFillBrushElement( Color.Lime ) );
			gauge.StrokeElement = new StrokeElement();
			gauge.StrokeElement.Thickness = 6;
			// The stroke's brush is a group, so this checks that a BrushElementGroup also works as
			// a stroke brush.
			gauge.StrokeElement.BrushElement = strokeBrush;

			Bitmap bitmap;
			component.Render( out bitmap );
			// The 6-pixel lime stroke covers x = 26. Stretched over 75 pixels, the image's red
			// half ends near x = 62.5, so 40 is red and 85 is blue.
			Assert.Equal( Color.Lime.ToArgb(), bitmap.GetPixel( 26, 50 ).ToArgb() );
			Assert.Equal( Color.Red.ToArgb(), bitmap.GetPixel( 40, 50 ).ToArgb() );
			Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 85, 50 ).ToArgb() );
			bitmap.Dispose();

			// Centred at its own 10 by 10 size, the image spans about 57.5 to 67.5 across the
			// centre at 62.5, putting 59 in the red half and 65 in the blue.
			imageBrush.ImageFit = ImageFit.Center;
			component.Render( out bitmap );
			Assert.Equal( Color.Red.ToArgb(), bitmap.GetPixel( 59, 50 ).ToArgb() );
			Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 65, 50 ).ToArgb() );
			bitmap.Dispose();
		}

		[Fact]
		public void PrimitivesAndBrushesKeepTheirSettingsWhenClonedOrSegmented()
		{
			Box box = new Box( new Rectangle( 0, 0, 100, 10 ) );
			// At a fraction of 0.25 from the right, the asserted pieces are 75 to 100 and then 25
			// to 50: the second piece skips a quarter.
			Assert.Equal( new[] { new Rectangle( 75, 0, 25, 10 ), new Rectangle( 25, 0, 25, 10 ) },
				box.Segment( 0.25, Direction.Left ).Select( b => b.Bounds ) );

			Wedge wedge = new Wedge();
			wedge.CornerExtent = 40;
			wedge.CornerSplineTension = 0.2;
			wedge.Expansion = 5;
			wedge.Key = "corner";
			Wedge clone = wedge.Clone();
			Assert.Equal( 40, clone.CornerExtent );
			Assert.Equal( 0.2, clone.CornerSplineTension );
			Assert.Equal( "corner", clone.Key );
			wedge.EndAngle = 90;
			// A wedge from 0 to 90 in quarters is 22.5 degrees a piece, and piece 1 is 45 to 67.5,
			// skipping 22.5 to 45 like the box. It keeps the corner extent, tension and expansion.
			Wedge segment = wedge.Segment( 0.25 )[ 1 ];
			Assert.Equal( new[] { 45.0, 67.5, 40, 0.2, 5 }, new[] { segment.StartAngle, segment.EndAngle, segment.CornerExtent, segment.CornerSplineTension, segment.Expansion } );

			Polygon polygon = new Polygon();
			// A polygon with no points reports no hit, even at the origin.
			Assert.False( polygon.HitTest( Point.Empty ) );
			polygon.BrushElements.Add( new SolidFillBrushElement( Color.Red ) );
			polygon.BrushElements.Add( new SolidFillBrushElement( Color.Blue ) );
			Assert.Equal( 2, polygon.Clone().BrushElements.Count );

			SimpleGradientBrushElement gradient = new SimpleGradientBrushElement();
			gradient.Key = "glass";
			ImageBrushElement image = new ImageBrushElement();
			image.Key = "photo";
			Assert.Equal( "glass", gradient.Clone().Key );
			Assert.Equal( "photo", image.Clone().Key );

			GraphicsContext context = new GraphicsContext();
			context.CombineMode = CombineMode.Intersect;
			Assert.Equal( CombineMode.Intersect, context.Clone().CombineMode );
		}

		[Fact]
		public void MarginAndMarkerValueStringsRoundTrip()
		{
			RadialGauge gauge = new RadialGauge();
			gauge.Margin = new Margin( 1.5, 2, 3, 4, Measure.Percent );
			// MarginString writes the four numbers and the unit. A string without a unit parses to
			// the same Margin as the four-argument constructor.
			Assert.Equal( "1.5, 2, 3, 4, Percent", gauge.MarginString );
			gauge.MarginString = "5, 6, 7, 8";
			Assert.Equal( new Margin( 5, 6, 7, 8 ), gauge.Margin );

			RadialGaugeNeedle needle = new RadialGaugeNeedle();
			needle.ValueString = "42.5";
			Assert.Equal( 42.5, needle.Value );
			Assert.Equal( "42.5", needle.ValueString );

			RadialGradientBrushElement brush = new RadialGradientBrushElement();
			// The centre point parses from the same "{X=..., Y=...}" form that PointF's own
			// ToString produces.
			brush.CenterPointString = "{X=0.5, Y=-25}";
			Assert.Equal( new PointF( 0.5f, -25 ), brush.CenterPoint );
		}

		/// <summary>
		/// Minimal converter context that supplies only the instance being converted; the
		/// container, property descriptor and services are all null.
		/// </summary>
		private class MarkerContext : ITypeDescriptorContext
		{
			public object Instance { get; set; }
			public IContainer Container { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			public object GetService( Type serviceType ) { return null; }
		}

		[Fact]
		public void MarkerValuesConvertInTheGivenCultureAndPersistExactlyInAnyCulture()
		{
			RadialGaugeScale scale = new RadialGaugeScale();
			scale.Axis = new NumericAxis( 0, 10, 1 );
			RadialGaugeNeedle needle = new RadialGaugeNeedle();
			scale.Markers.Add( needle );
			TypeConverter converter = TypeDescriptor.GetProperties( needle )[ "Value" ].Converter;
			CultureInfo current = CultureInfo.CurrentCulture;
			try
			{
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
				// The culture passed to ConvertFrom decides parsing, so "1,5" reads as 1.5 under
				// German rules even though the thread culture is invariant.
				Assert.Equal( 1.5, converter.ConvertFrom( new MarkerContext { Instance = needle }, new CultureInfo( "de-DE" ), "1,5" ) );

				CultureInfo.CurrentCulture = new CultureInfo( "de-DE" );
				// The instance descriptor is made under one culture and invoked under another, yet
				// must return exactly 1/3. So persisting the value cannot depend on
				// culture-formatted text that rounds.
				InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo( 1 / 3.0, typeof( InstanceDescriptor ) );
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
				Assert.Equal( 1 / 3.0, descriptor.Invoke() );
			}
			finally
			{
				// Restoring the thread culture in finally keeps a failed assert from leaking the
				// German culture into other tests.
				CultureInfo.CurrentCulture = current;
			}
		}

		[Fact]
		public void RadialGaugeNameComesFromTheStringTable()
		{
			RadialGauge gauge = new RadialGauge();
			gauge.Key = "Speed";
			// ToString joins the table's text for a radial gauge with the gauge's Key.
			Assert.Equal( "Radial Gauge: Speed", gauge.ToString() );
		}
	}
}
