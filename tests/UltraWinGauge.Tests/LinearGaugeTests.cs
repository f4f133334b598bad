/*
 * Tests linear gauge drawing by rendering a TestGaugeComponent and inspecting the primitives each
 * element adds. It checks the scale box, tickmarks, labels, range and needle in both orientations,
 * and the scene order set by ZPosition. It also checks that needles without shadows are drawn,
 * that a scale set through the indexer is drawn, and that a needle whose value is off the axis
 * draws nothing. AddScale builds one shared setup, and each test adjusts it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.UltraGauge.Resources;
using Xunit;

namespace UltraWinGauge.Tests
{
	public class LinearGaugeTests
	{
		/// <summary>
		/// Builds a 0 to 100 axis with major ticks every 20 and no minor ticks. The scale spans 10
		/// to 90 along its length and 40 to 60 across. It also adds a red range from 60 to 80 and a
		/// green needle at 40, returning the range and needle through out parameters.
		/// </summary>
		private static LinearGaugeScale AddScale( TestGaugeComponent component, LinearOrientation orientation, out LinearGaugeRange range, out LinearGaugeNeedle needle )
		{
			LinearGauge gauge = component.Gauges.AddLinearGauge();
			gauge.Orientation = orientation;

			LinearGaugeScale scale = new LinearGaugeScale();
			scale.Axis = new NumericAxis( 0, 100, 20 );
			scale.StartExtent = 10;
			scale.EndExtent = 90;
			scale.InnerExtent = 40;
			scale.OuterExtent = 60;
			scale.BrushElement = new SolidFillBrushElement( Color.Blue );
			scale.MajorTickmarks.BrushElement = new SolidFillBrushElement( Color.Black );
			scale.MinorTickmarks.Visible = false;
			scale.Labels.BrushElement = new SolidFillBrushElement( Color.Black );
			gauge.Scales.Add( scale );

			range = new LinearGaugeRange();
			range.StartValue = 60.0;
			range.EndValue = 80.0;
			range.BrushElement = new SolidFillBrushElement( Color.Red );
			scale.Ranges.Add( range );

			needle = new LinearGaugeNeedle();
			needle.BrushElement = new SolidFillBrushElement( Color.Green );
			needle.Value = 40.0;
			scale.Markers.Add( needle );
			return scale;
		}

		[Theory]
		[InlineData( LinearOrientation.Vertical )]
		[InlineData( LinearOrientation.Horizontal )]
		public void LinearGaugeDrawsItsScaleTickmarksLabelsRangeAndNeedle( LinearOrientation orientation )
		{
			TestGaugeComponent component = new TestGaugeComponent( 300, 200 );
			LinearGaugeRange range;
			LinearGaugeNeedle needle;
			LinearGaugeScale scale = AddScale( component, orientation, out range, out needle );

			List<Primitive> scene = component.Render().Cast<Primitive>().ToList();

			// The gauge's margin of 2 leaves render bounds of (2, 2, 296, 196).
			Rectangle scaleBox = scene.OfType<Box>().Single( b => b.Element == scale ).Bounds;
			Assert.Equal( scale.GetScaleBounds( new Rectangle( 2, 2, 296, 196 ) ), scaleBox );
			// Major ticks every 20 from 0 to 100 give six tickmarks, one for each label asserted
			// next.
			Assert.Equal( 6, scene.Count( p => p.Element == scale.MajorTickmarks ) );
			Assert.Equal( new[] { "0", "20", "40", "60", "80", "100" },
				scene.OfType<Text>().Where( t => t.Element == scale.Labels ).Select( t => t.TextString ) );

			Rectangle rangeBox = scene.OfType<Box>().Single( b => b.Element == range ).Bounds;
			PointF[] points = scene.OfType<Polygon>().Single( p => p.Element == needle ).Points;
			bool vertical = orientation == LinearOrientation.Vertical;
			// Values map linearly across the scale box. With Vertical they run left to right along
			// X; with Horizontal they run bottom to top along Y. Example: a Vertical box with Left
			// 50 and Width 200 puts 40 at 50 + 0.4 * 200 = 130.
			double at40 = vertical ? scaleBox.Left + 0.4 * scaleBox.Width : scaleBox.Bottom - 0.4 * scaleBox.Height;
			double at60 = vertical ? scaleBox.Left + 0.6 * scaleBox.Width : scaleBox.Bottom - 0.6 * scaleBox.Height;
			double at80 = vertical ? scaleBox.Left + 0.8 * scaleBox.Width : scaleBox.Bottom - 0.8 * scaleBox.Height;
			if ( vertical )
			{
				Assert.Equal( at60, rangeBox.Left, 1.0 );
				Assert.Equal( at80, rangeBox.Right, 1.0 );
				// The range fills the scale's whole cross extent, so only its ends along the value
				// axis vary.
				Assert.Equal( scaleBox.Height, rangeBox.Height );
				// The needle's position is taken as the mean of its polygon points, checked to
				// within a pixel.
				Assert.Equal( at40, points.Average( p => p.X ), 1.0 );
			}
			else
			{
				Assert.Equal( at80, rangeBox.Top, 1.0 );
				Assert.Equal( at60, rangeBox.Bottom, 1.0 );
				Assert.Equal( scaleBox.Width, rangeBox.Width );
				Assert.Equal( at40, points.Average( p => p.Y ), 1.0 );
			}
		}

		[Fact]
		public void ZPositionPutsTickmarksAndLabelsBelowOrAboveTheMarkers()
		{
			TestGaugeComponent component = new TestGaugeComponent( 300, 200 );
			LinearGaugeRange range;
			LinearGaugeNeedle needle;
			LinearGaugeScale scale = AddScale( component, LinearOrientation.Vertical, out range, out needle );

			List<Primitive> scene = component.Render().Cast<Primitive>().ToList();
			// Scene order is draw order: an index before the needle means drawn beneath it.
			int needleIndex = scene.FindIndex( p => p.Element == needle );
			// By default every tickmark and label primitive comes before the needle.
			Assert.True( scene.FindLastIndex( p => p.Element == scale.MajorTickmarks ) < needleIndex );
			Assert.True( scene.FindLastIndex( p => p.Element == scale.Labels ) < needleIndex );

			scale.MajorTickmarks.ZPosition = LinearTickmarkZPosition.AboveMarkers;
			scale.Labels.ZPosition = LinearTickmarkZPosition.AboveMarkers;
			scene = component.Render().Cast<Primitive>().ToList();
			needleIndex = scene.FindIndex( p => p.Element == needle );
			// With AboveMarkers even the first tickmark and label come after the needle, so all of
			// them draw over it.
			Assert.True( scene.FindIndex( p => p.Element == scale.MajorTickmarks ) > needleIndex );
			Assert.True( scene.FindIndex( p => p.Element == scale.Labels ) > needleIndex );
		}

		[Fact]
		public void NeedlesWithoutAShadowAreAddedAndDrawn()
		{
			TestGaugeComponent component = new TestGaugeComponent( 300, 200 );
			LinearGaugeRange range;
			LinearGaugeNeedle needle;
			LinearGaugeScale scale = AddScale( component, LinearOrientation.Vertical, out range, out needle );
			LinearGaugeNeedle bare = new LinearGaugeNeedle();
			// A needle whose Shadow is null must still add exactly one primitive of its own, for
			// both the linear and the radial kind.
			bare.Shadow = null;
			bare.Value = 20.0;
			scale.Markers.Add( bare );
			RadialGaugeNeedle radial = new RadialGaugeNeedle();
			radial.Shadow = null;
			RadialGaugeScale radialScale = new RadialGaugeScale();
			radialScale.Axis = new NumericAxis( 0, 100, 10 );
			radialScale.Markers.Add( radial );
			component.Gauges.AddRadialGauge().Scales.Add( radialScale );

			List<Primitive> scene = component.Render().Cast<Primitive>().ToList();

			Assert.Single( scene, p => p.Element == bare );
			Assert.Single( scene, p => p.Element == radial );
		}

		[Fact]
		public void ScalePutInPlaceThroughTheIndexerIsDrawn()
		{
			TestGaugeComponent component = new TestGaugeComponent( 300, 200 );
			LinearGaugeRange range;
			LinearGaugeNeedle needle;
			AddScale( component, LinearOrientation.Vertical, out range, out needle );
			LinearGauge gauge = (LinearGauge)component.Gauges[ 0 ];
			LinearGaugeScale scale = new LinearGaugeScale();
			scale.BrushElement = new SolidFillBrushElement( Color.Blue );
			// Replacing a scale through the indexer must hook it up like Add does, so the new
			// scale's box is drawn exactly once.
			gauge.Scales[ 0 ] = scale;

			Assert.Single( component.Render().OfType<Box>(), b => b.Element == scale );
		}

		[Fact]
		public void ValueOutsideTheAxisDrawsNoNeedle()
		{
			TestGaugeComponent component = new TestGaugeComponent( 300, 200 );
			LinearGaugeRange range;
			LinearGaugeNeedle needle;
			LinearGaugeScale scale = AddScale( component, LinearOrientation.Vertical, out range, out needle );
			// Removing the scale fill and hiding the range leaves the needle as the only coloured
			// element in the bitmap.
			scale.BrushElement = null;
			range.Visible = false;
			needle.Value = 140.0;

			Bitmap bitmap;
			component.Render( out bitmap );

			// 140 lies beyond the 0 to 100 axis, so Map returns NaN. The full pixel scan then
			// confirms that no green needle reached the bitmap.
			Assert.True( double.IsNaN( needle.Map( needle.Value ) ) );
			for ( int x = 0; x < bitmap.Width; x++ )
				for ( int y = 0; y < bitmap.Height; y++ )
					Assert.NotEqual( Color.Green.ToArgb(), bitmap.GetPixel( x, y ).ToArgb() );
			bitmap.Dispose();
		}
	}
}
