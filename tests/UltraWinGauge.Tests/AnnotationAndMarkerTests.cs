/*
 * Tests that annotations on the component and on a gauge draw into the bounds they are given, and
 * that an effect sees the finished scene, which it can recolour after the annotations. Also tests
 * needle markers: setting a value raises one change, and a needle with Response enabled eases
 * towards its new value on a timer. The helpers build a half-circle needle gauge and read its
 * drawn value back from the needle polygon. They also pump the WinForms message loop so timer
 * ticks run on the test thread, watching TestGaugeComponent.InvalidateCount to tell when a redraw
 * has happened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;
using Xunit;

namespace UltraWinGauge.Tests
{
	public class AnnotationAndMarkerTests
	{
		/// <summary>
		/// Records every bounds rectangle it is rendered into and draws a 10 by 10 blue box at that
		/// rectangle's top-left corner. The box is tagged with the annotation as its Element so the
		/// effect and the asserts can pick it out of the scene.
		/// </summary>
		private class TestAnnotation : GaugeAnnotation
		{
			public List<Rectangle> RenderedBounds = new List<Rectangle>();

			public TestAnnotation() : base( null ) { }

			public override void Render( PrimitiveCollection scene, Rectangle bounds )
			{
				this.RenderedBounds.Add( bounds );
				Box box = new Box( new Rectangle( bounds.Left, bounds.Top, 10, 10 ) );
				box.BrushElement = new SolidFillBrushElement( Color.Blue );
				box.Element = this;
				scene.Add( box );
			}
		}

		private class TestEffect : GaugeEffect
		{
			/// <summary>
			/// Starts at -1 so a test can tell an effect that never ran from one that ran over a
			/// scene.
			/// </summary>
			public int SceneCount = -1;

			public TestEffect() : base( null ) { }

			/// <summary>
			/// Captures the scene size at the moment it is applied, then turns every TestAnnotation
			/// box green. A green pixel therefore proves the effect ran after the annotations had
			/// been added.
			/// </summary>
			public override void Apply( PrimitiveCollection scene )
			{
				this.SceneCount = scene.Count;
				foreach ( Primitive primitive in scene )
					if ( primitive.Element is TestAnnotation )
						( (Box)primitive ).BrushElement = new SolidFillBrushElement( Color.Green );
			}
		}

		[Fact]
		public void AnnotationsAreDrawnAndEffectsChangeTheWholeScene()
		{
			TestGaugeComponent component = new TestGaugeComponent( 200, 200 );
			RadialGauge gauge = component.Gauges.AddRadialGauge();
			gauge.Dial.Bounds = new Rectangle( 50, 60, 100, 100 );
			TestAnnotation onComponent = new TestAnnotation();
			TestAnnotation onGauge = new TestAnnotation();
			TestEffect effect = new TestEffect();
			component.Annotations.Add( onComponent );
			gauge.Annotations.Add( onGauge );
			component.Effects.Add( effect );

			Bitmap bitmap;
			PrimitiveCollection scene = component.Render( out bitmap );

			// The component's annotation gets the whole 200 by 200 area and the gauge's annotation
			// gets the dial bounds. So pixel (5, 5) lies in the first box and (55, 65) in the
			// second, whose corner is at (50, 60).
			Assert.Equal( new[] { new Rectangle( 0, 0, 200, 200 ) }, onComponent.RenderedBounds );
			Assert.Equal( new[] { new Rectangle( 50, 60, 100, 100 ) }, onGauge.RenderedBounds );
			Assert.Equal( scene.Count, effect.SceneCount );
			Assert.Equal( Color.Green.ToArgb(), bitmap.GetPixel( 5, 5 ).ToArgb() );
			Assert.Equal( Color.Green.ToArgb(), bitmap.GetPixel( 55, 65 ).ToArgb() );

			// Hiding the annotation drops its box from the next scene, and disabling the effect
			// leaves SceneCount at the first render's count, which was one larger.
			onComponent.Visible = false;
			effect.Enabled = false;
			scene = component.Render( out bitmap );

			Assert.Single( onComponent.RenderedBounds );
			Assert.Equal( scene.Count + 1, effect.SceneCount );
			// With the component annotation hidden, (5, 5) stays white; with the effect off, the
			// gauge annotation keeps its own blue.
			Assert.Equal( Color.White.ToArgb(), bitmap.GetPixel( 5, 5 ).ToArgb() );
			Assert.Equal( Color.Blue.ToArgb(), bitmap.GetPixel( 55, 65 ).ToArgb() );
		}

		/// <summary>
		/// Builds a gauge whose scale runs 0 to 100 over 180 to 360 degrees, that is 1.8 degrees
		/// per unit, and returns a green needle on it.
		/// </summary>
		private static RadialGaugeNeedle AddNeedle( TestGaugeComponent component )
		{
			RadialGaugeScale scale = new RadialGaugeScale();
			scale.Axis = new NumericAxis( 0, 100, 10 );
			scale.StartAngle = 180;
			scale.EndAngle = 360;
			component.Gauges.AddRadialGauge().Scales.Add( scale );
			RadialGaugeNeedle needle = new RadialGaugeNeedle();
			needle.BrushElement = new SolidFillBrushElement( Color.Green );
			scale.Markers.Add( needle );
			return needle;
		}

		[Fact]
		public void SettingANeedleValueRaisesMarkerValueChangedOnce()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeNeedle needle = AddNeedle( component );

			needle.Value = 30.0;
			needle.Value = 30.0;

			Assert.Single( component.MarkerChanges );
			Assert.Same( needle, component.MarkerChanges[ 0 ].Marker );
		}

		private static double DrawnValue( TestGaugeComponent component, RadialGaugeNeedle needle )
		{
			// Renders a fresh scene and takes the needle polygon's third point as its tip. The
			// angle around (100, 100) is then mapped back through the scale. Example: a tip
			// straight above the centre gives atan2 of -90 degrees, shifted to 270, and (270 -
			// 180) / 1.8 = 50.
			PointF tip = component.Render().OfType<Polygon>().Single( p => p.Element == needle ).Points[ 2 ];
			double degrees = ( Math.Atan2( tip.Y - 100, tip.X - 100 ) * 180 / Math.PI + 360 ) % 360;
			return ( degrees - 180 ) / 1.8;
		}

		private static void WaitForTick( TestGaugeComponent component )
		{
			// Pumps the message loop until the component has been invalidated at least once more
			// than on entry, giving up after five seconds so a stalled timer cannot hang the run.
			int invalidated = component.InvalidateCount;
			Stopwatch watch = Stopwatch.StartNew();
			while ( component.InvalidateCount == invalidated && watch.ElapsedMilliseconds < 5000 )
			{
				Application.DoEvents();
				Thread.Sleep( 5 );
			}
		}

		[Fact]
		public void NeedleWithResponseMovesTowardsItsNewValueTickByTick()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeNeedle needle = AddNeedle( component );
			needle.Response.RefreshRate = TimeSpan.FromMilliseconds( 20 );
			needle.Response.ResponseTime = TimeSpan.FromMilliseconds( 400 );
			needle.Response.Enabled = true;
			needle.Value = 20.0;
			Stopwatch watch = Stopwatch.StartNew();
			// The stopwatch starts just before the jump from 20 to 80, so its reading bounds how
			// far the needle may have moved.
			needle.Value = 80.0;

			// Right after the value changes, nothing has ticked yet, so the needle is still drawn
			// at the old value.
			Assert.Equal( 20, DrawnValue( component, needle ), 0.5 );
			WaitForTick( component );
			double first = DrawnValue( component, needle );
			WaitForTick( component );
			double second = DrawnValue( component, needle );

			// Each tick moves the needle strictly between the old and new values and never back,
			// so the second reading lies beyond the first.
			Assert.InRange( first, 20.01, 79.99 );
			Assert.InRange( second, first + 0.001, 80 );

			// Each tick decays by the time since the one before: with these settings the needle moves at most a unit every 40 ms.
			for ( int i = 0; i < 3; i++ )
				WaitForTick( component );
			double moved = DrawnValue( component, needle ) - 20;
			Assert.InRange( moved, second - 20, watch.ElapsedMilliseconds / 40.0 + 0.5 );
		}

		// Pumps the ticks until a quarter of a second goes by without a redraw; false if they never stop.
		private static bool WaitForQuiet( TestGaugeComponent component )
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Starting at -1, which no count matches, forces at least one quarter-second window
			// before the loop can end.
			int invalidated = -1;
			while ( component.InvalidateCount != invalidated && watch.ElapsedMilliseconds < 5000 )
			{
				invalidated = component.InvalidateCount;
				Stopwatch quiet = Stopwatch.StartNew();
				while ( quiet.ElapsedMilliseconds < 250 )
				{
					Application.DoEvents();
					Thread.Sleep( 5 );
				}
			}
			// True only when the last window saw no redraw; a timer still firing after five
			// seconds makes this false.
			return component.InvalidateCount == invalidated;
		}

		[Fact]
		public void ResponseWithAStaticGainSettlesAtTheGainTimesTheValueAndStops()
		{
			TestGaugeComponent component = new TestGaugeComponent();
			RadialGaugeNeedle needle = AddNeedle( component );
			needle.Response.RefreshRate = TimeSpan.FromMilliseconds( 10 );
			needle.Response.ResponseTime = TimeSpan.FromMilliseconds( 100 );
			// With a gain of 0.5, the settled position is half the value: 80 settles at 40, and
			// later 60 settles at 30.
			needle.Response.StaticGain = 0.5;
			needle.Response.Enabled = true;
			needle.Value = 20.0;
			needle.Value = 80.0;

			Assert.True( WaitForQuiet( component ) );
			Assert.Equal( 40, DrawnValue( component, needle ), 0.5 );

			// A cleared value hides the needle, and the next value is taken up again.
			needle.Value = null;
			Assert.True( WaitForQuiet( component ) );
			needle.Value = 60.0;
			Assert.True( WaitForQuiet( component ) );
			Assert.Equal( 30, DrawnValue( component, needle ), 0.5 );
		}
	}
}
