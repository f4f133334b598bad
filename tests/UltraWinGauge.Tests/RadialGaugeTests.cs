/*
 * Builds a half-circle radial gauge on a 200 by 200 test component, then checks two things: the
 * primitives that rendering produces, and some pixels of the drawn bitmap. These cover the scale,
 * range, tickmarks, labels, needle, bar marker, anchor and shadows. AddScale is the shared
 * fixture. It maps values 0 to 100 onto angles 180 to 360, so a value v lands at 180 + 1.8 v
 * degrees. PointAt turns an angle and a percent of the 98-pixel radius back into a pixel. A few
 * tests check Arc, RadialGaugeRange and the axes on their own, with no component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.UltraGauge.Resources;
using Xunit;

namespace UltraWinGauge.Tests
{
	public class RadialGaugeTests
	{
		// A 200 x 200 component: the gauge's margin of 2 leaves a dial centred at (100, 100) with a radius of 98.
		private static RadialGaugeScale AddScale( TestGaugeComponent component, out RadialGaugeRange range, out RadialGaugeNeedle needle )
		{
			RadialGauge gauge = component.Gauges.AddRadialGauge();
			gauge.Dial.BrushElement = new SolidFillBrushElement( Color.Gray );

			RadialGaugeScale scale = new RadialGaugeScale();
			// Step 10 over 0 to 100 gives eleven major tickmarks. Angles 180 to 360 are screen
			// degrees, where y grows downward, so the scale sweeps the dial's top half from left,
			// over the top, to right.
			scale.Axis = new NumericAxis( 0, 100, 10 );
			scale.StartAngle = 180;
			scale.EndAngle = 360;
			scale.BrushElement = new SolidFillBrushElement( Color.Blue );
			scale.MajorTickmarks.StartExtent = 80;
			scale.MajorTickmarks.EndExtent = 95;
			scale.MajorTickmarks.BrushElement = new SolidFillBrushElement( Color.Black );
			scale.MinorTickmarks.Visible = false;
			scale.Labels.Extent = 60;
			scale.Labels.FormatString = "<DATA_VALUE:0>";
			scale.Labels.BrushElement = new SolidFillBrushElement( Color.Black );
			gauge.Scales.Add( scale );

			// The range 80 to 100 maps to 180 + 144 = 324 up to 360 degrees.
			range = new RadialGaugeRange();
			range.StartValue = 80.0;
			range.EndValue = 100.0;
			range.BrushElement = new SolidFillBrushElement( Color.Red );
			scale.Ranges.Add( range );

			needle = new RadialGaugeNeedle();
			needle.BrushElement = new SolidFillBrushElement( Color.Green );
			// Value 60 maps to 180 + 108 = 288 degrees, the angle the tests expect for the needle
			// tip.
			needle.Value = 60.0;
			scale.Markers.Add( needle );
			return scale;
		}

		/// <summary>
		/// Converts an angle in screen degrees and a percent of the 98-pixel radius to a pixel
		/// around (100, 100). For example, PointAt(270, 50) gives (100, 51), straight up from the
		/// centre.
		/// </summary>
		private static Point PointAt( double degrees, double percent )
		{
			double radians = degrees * Math.PI / 180;
			return new Point( (int)Math.Round( 100 + 98 * percent / 100 * Math.Cos( radians ) ), (int)Math.Round( 100 + 98 * percent / 100 * Math.Sin( radians ) ) );
		}

		[Fact]
		public void RadialGaugeDrawsItsScaleRangeTickmarksLabelsAndNeedle()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			RadialGaugeScale scale = AddScale( component, out range, out needle );

			Bitmap bitmap;
			List<Primitive> scene = component.Render( out bitmap ).Cast<Primitive>().ToList();

			Assert.Single( scene.OfType<Arc>(), p => p.Element == scale );
			Arc rangeArc = scene.OfType<Arc>().Single( p => p.Element == range );
			Assert.Equal( 324, rangeArc.StartAngle, 6 );
			Assert.Equal( 360, rangeArc.EndAngle, 6 );
			Assert.Equal( 11, scene.Count( p => p.Element == scale.MajorTickmarks ) );
			Assert.Equal( Enumerable.Range( 0, 11 ).Select( i => ( i * 10 ).ToString() ),
				scene.OfType<Text>().Where( p => p.Element == scale.Labels ).Select( t => t.TextString ) );

			// Points[2] is read as the needle tip. Atan2 of its offset from the centre, shifted
			// into 0 to 360, must round to 288, the angle for value 60.
			PointF tip = scene.OfType<Polygon>().Single( p => p.Element == needle ).Points[ 2 ];
			Assert.Equal( 288, ( Math.Atan2( tip.Y - 100, tip.X - 100 ) * 180 / Math.PI + 360 ) % 360, 0 );

			// 342 degrees is value 90, inside the red range. 198 degrees is value 10, on the blue
			// scale outside the range.
			Assert.Equal( Color.Red.ToArgb(), bitmap.GetPixel( PointAt( 342, 77 ).X, PointAt( 342, 77 ).Y ).ToArgb() );
			Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( PointAt( 198, 77 ).X, PointAt( 198, 77 ).Y ).ToArgb() );
			bitmap.Dispose();
		}

		[Fact]
		public void ClonedGaugesShareNothingWithTheOriginal()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			AddScale( component, out range, out needle );
			needle.Shadow.Visible = true;
			// The clone is taken before the original needle moves to 20. If the copy still draws
			// its needle at 288 degrees (value 60), the needle was not shared.
			GaugeCollection clones = (GaugeCollection)component.Gauges.Clone();
			needle.Value = 20.0;

			TestGaugeComponent copy = new TestGaugeComponent();
			copy.Gauges.Add( clones[ 0 ] );
			RadialGaugeScale scale = ( (RadialGauge)clones[ 0 ] ).Scales[ 0 ];
			List<Primitive> scene = copy.Render().Cast<Primitive>().ToList();
			Polygon drawn = scene.OfType<Polygon>().Single( p => p.Element is RadialGaugeNeedle );

			Assert.NotSame( needle, drawn.Element );
			// The cloned needle's Scale must point at the cloned scale, not at the original one.
			Assert.Same( scale, ( (RadialGaugeNeedle)drawn.Element ).Scale );
			Assert.Single( scene.OfType<Arc>(), p => p.Element == scale );
			PointF tip = drawn.Points[ 2 ];
			Assert.Equal( 288, ( Math.Atan2( tip.Y - 100, tip.X - 100 ) * 180 / Math.PI + 360 ) % 360, 0 );
			// The shadow was made visible before cloning, so the clone draws a second needle
			// polygon whose tip sits 2 pixels right and 2 down.
			Assert.Single( scene.OfType<Polygon>(), p => p.Points[ 2 ] == tip + new Size( 2, 2 ) );
		}

		[Fact]
		public void MarkerPutInPlaceThroughEitherIndexerMapsOnItsScale()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			RadialGaugeScale scale = AddScale( component, out range, out needle );
			RadialGaugeNeedle typed = new RadialGaugeNeedle();
			// Placed through the typed indexer, the needle maps 30 to 180 + 54 = 234 degrees.
			scale.Markers[ 0 ] = typed;
			Assert.Equal( 234, typed.Map( 30.0 ), 6 );

			RadialGaugeNeedle untyped = new RadialGaugeNeedle();
			// Setting through the non-generic IList indexer must still invalidate the component
			// and attach the needle to the scale, so 40 maps to 180 + 72 = 252.
			int invalidated = component.InvalidateCount;
			( (IList)scale.Markers )[ 0 ] = untyped;
			Assert.True( component.InvalidateCount > invalidated );
			Assert.Equal( 252, untyped.Map( 40.0 ), 6 );
		}

		[Fact]
		public void SpokedAnchorAwayFromTheCentreIsDrawnAroundItsOwnOrigin()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			AddScale( component, out range, out needle );
			needle.Anchor.Extent = 50;
			needle.Anchor.SpokeSweep = 30;
			needle.Anchor.SpokeDepth = 50;

			// Only the size of the anchor path's bounds is checked: about 20 by 20, with a pixel
			// of slack either way.
			RectangleF bounds = component.Render().OfType<Path>().Single( p => p.Element == needle.Anchor ).GraphicsPath.GetBounds();

			Assert.InRange( bounds.Width, 19, 21 );
			Assert.InRange( bounds.Height, 19, 21 );
		}

		[Fact]
		public void BarMarkerIsARingSegmentFromTheScaleStartToItsValue()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			RadialGaugeScale scale = AddScale( component, out range, out needle );
			RadialGaugeBarMarker bar = new RadialGaugeBarMarker();
			// Value 50 maps to 270, so the wedge sweeps 180 to 270 degrees between 40% and 60% of
			// the radius.
			bar.InnerExtent = 40;
			bar.OuterExtent = 60;
			bar.Value = 50.0;
			scale.Markers.Add( bar );

			Wedge wedge = component.Render().OfType<Wedge>().Single( w => w.Element == bar );

			Assert.Equal( 180, wedge.StartAngle, 6 );
			Assert.Equal( 270, wedge.EndAngle, 6 );
			// At 225 degrees, 50% lies inside the wedge. 30% falls inside the inner edge, and 300
			// degrees lies past the value's angle.
			Assert.True( wedge.HitTest( PointAt( 225, 50 ) ) );
			Assert.False( wedge.HitTest( PointAt( 225, 30 ) ) );
			Assert.False( wedge.HitTest( PointAt( 300, 50 ) ) );
		}

		[Fact]
		public void ArcNarrowsFromItsInnerExtentAtTheStartToTheOneAtTheEnd()
		{
			Arc arc = new Arc();
			// Bounds of 200 square give centre (100, 100) and radius 100, so a point's distance
			// from the centre equals its percent of the radius. The inner edge grows linearly from
			// 20% at 0 degrees to 80% at 180, passing 50% at 90.
			arc.Bounds = new Rectangle( 0, 0, 200, 200 );
			arc.StartAngle = 0;
			arc.EndAngle = 180;
			arc.InnerExtentStart = 20;
			arc.InnerExtentEnd = 80;

			// y is 101 rather than 100, so the points near 0 and 180 degrees fall just inside the
			// sweep instead of on its edge: (130, 101) is about 1.9 degrees and (70, 101) about
			// 178.1.
			Assert.True( arc.HitTest( new Point( 130, 101 ) ) );		// 30% of the radius at 0 degrees
			Assert.False( arc.HitTest( new Point( 110, 101 ) ) );		// 10%, inside the inner edge
			Assert.False( arc.HitTest( new Point( 70, 101 ) ) );		// 30% at 180 degrees, inside the inner edge
			Assert.True( arc.HitTest( new Point( 10, 101 ) ) );		// 90% at 180 degrees
			Assert.True( arc.HitTest( new Point( 100, 150 ) ) );		// 50% at 90 degrees, where the inner edge is 50%
			// This point is at 45% and 90 degrees, just short of the 50% inner edge.
			Assert.False( arc.HitTest( new Point( 100, 145 ) ) );
			Assert.False( arc.HitTest( new Point( 100, 50 ) ) );		// 270 degrees lies outside the sweep
		}

		[Fact]
		public void RangeHoldsValuesBetweenItsEndsInEitherOrder()
		{
			RadialGaugeRange range = new RadialGaugeRange();
			range.StartValue = 80.0;
			// EndValue is an int while StartValue is a double. The ends are given in reverse
			// order, and both still count as inside.
			range.EndValue = 20;
			Assert.True( range.InRange( 20.0 ) );
			Assert.True( range.InRange( 80.0 ) );
			Assert.True( range.InRange( 50.0 ) );
			// 80.5 lies just past the upper end.
			Assert.False( range.InRange( 80.5 ) );
			// A DateTime checked against numeric ends is out of range.
			Assert.False( range.InRange( new DateTime( 2000, 1, 1 ) ) );

			range.StartValue = new DateTime( 2000, 1, 10 );
			range.EndValue = new DateTime( 2000, 1, 1 );
			Assert.True( range.InRange( new DateTime( 2000, 1, 1 ) ) );
			Assert.True( range.InRange( new DateTime( 2000, 1, 10 ) ) );
			Assert.False( range.InRange( new DateTime( 2000, 1, 11 ) ) );
			// Likewise, a double checked against DateTime ends is out of range.
			Assert.False( range.InRange( 5.0 ) );
		}

		[Fact]
		public void RenderLabelHandlerChangesTheLabelText()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			// The hook runs for each label through OnRenderLabel and appends a percent sign to its
			// text.
			component.LabelHook = text => text + "%";
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			RadialGaugeScale scale = AddScale( component, out range, out needle );

			List<Text> labels = component.Render().OfType<Text>().Where( t => t.Element == scale.Labels ).ToList();

			Assert.Equal( "0%", labels[ 0 ].TextString );
			Assert.Equal( "100%", labels[ 10 ].TextString );
		}

		[Fact]
		public void WholeNumberLabelsAndAnOutlineOnlyScaleAreDrawn()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			RadialGaugeScale scale = AddScale( component, out range, out needle );
			// 2.5e9 and 5e9 exceed Int32.MaxValue, yet the "d" format must still produce the full
			// whole numbers.
			scale.Axis = new NumericAxis( 0, 5e9, 2.5e9 );
			scale.Labels.FormatString = "<DATA_VALUE:d>";
			// With no brush and only a stroke, the scale must still be drawn as exactly one arc.
			scale.BrushElement = null;
			scale.StrokeElement = new StrokeElement( Color.Blue );

			List<Primitive> scene = component.Render().Cast<Primitive>().ToList();

			Assert.Equal( new[] { "0", "2500000000", "5000000000" },
				scene.OfType<Text>().Where( t => t.Element == scale.Labels ).Select( t => t.TextString ) );
			Assert.Single( scene.OfType<Arc>(), p => p.Element == scale );
		}

		[Fact]
		public void AxesTakeNaNAsNoValueAndRunDownWhenDescending()
		{
			NumericAxis axis = new NumericAxis( 0, 10, 2 );
			// Passing NaN for every argument must give the same tickmarks as the call with no
			// arguments.
			Assert.Equal( axis.GetTickmarkValues(), axis.GetTickmarkValues( double.NaN, double.NaN, double.NaN ) );
			// A negative interval counts down from 10 to 0.
			Assert.Equal( new[] { 10.0, 8, 6, 4, 2, 0 }, new NumericAxis( 10, 0, -2 ).GetTickmarkValues() );
			Assert.Equal( new[] { 8.0, 6 }, new NumericAxis( 10, 0, -2 ).GetTickmarkValues( 1, 2, 5 ) );

			DateTime day = new DateTime( 2000, 1, 1 );
			TimeAxis time = new TimeAxis( day, day.AddDays( 2 ), TimeSpan.FromDays( 1 ) );
			Assert.Equal( time.GetTickmarkValues(), time.GetTickmarkValues( double.NaN, double.NaN, double.NaN ) );
			Assert.Equal( new[] { day.AddDays( 2 ), day.AddDays( 1 ), day },
				new TimeAxis( day.AddDays( 2 ), day, TimeSpan.FromDays( -1 ) ).GetTickmarkValues() );

			// (30 - 20) / (60 - 20) = 0.25.
			Assert.Equal( 0.25, MathUtil.AsFraction( 30, 20, 60 ) );
			// Text that is not a number converts to NaN.
			Assert.True( double.IsNaN( axis.NumericOf( "ten" ) ) );
		}

		[Fact]
		public void PointOnTheDialMapsBackToTheNeedleValue()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			RadialGaugeScale scale = AddScale( component, out range, out needle );
			// The scene is rendered before any point is mapped back.
			component.Render();

			// 288 degrees gives (288 - 180) / 1.8 = 60, and 225 degrees gives 45 / 1.8 = 25, at
			// 50% and 90% of the radius respectively.
			Assert.Equal( 60.0, (double)scale.MapInverse( PointAt( 288, 50 ) ), 0 );
			Assert.Equal( 25.0, (double)scale.MapInverse( PointAt( 225, 90 ) ), 0 );
		}

		[Fact]
		public void VisibleShadowIsDrawnOffsetBehindItsElement()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeRange range;
			RadialGaugeNeedle needle;
			AddScale( component, out range, out needle );
			range.Shadow.Visible = true;
			range.Shadow.Offset = new Point( 5, 7 );
			range.Shadow.Color = Color.Black;

			List<Primitive> scene = component.Render().Cast<Primitive>().ToList();
			// The shadow primitive sits directly before its element's arc in the scene.
			int index = scene.FindIndex( p => p.Element == range );
			Arc shadow = (Arc)scene[ index - 1 ];
			Arc arc = (Arc)scene[ index ];

			// The shadow has the same size as the arc, moved by the Offset (5, 7). It takes the
			// Shadow's color, while the arc keeps its red brush.
			Assert.Equal( new Rectangle( arc.Bounds.X + 5, arc.Bounds.Y + 7, arc.Bounds.Width, arc.Bounds.Height ), shadow.Bounds );
			Assert.Equal( Color.Black, ( (SolidFillBrushElement)shadow.BrushElement ).Color );
			Assert.Equal( Color.Red, ( (SolidFillBrushElement)arc.BrushElement ).Color );

			// Once the shadow is hidden, GetShadowPrimitive returns null.
			range.Shadow.Visible = false;
			Assert.Null( range.Shadow.GetShadowPrimitive( arc ) );
		}
	}
}
