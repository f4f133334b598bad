/*
 * Renders the text "18-0" in a segmented digital gauge on a 200 by 100 component. It checks that
 * each character becomes a cell of lit seven-segment polygons, placed left to right in its own
 * quarter of the width. The lit polygons are counted, grouped into cells in scene order and
 * bounded. Then the bitmap is sampled at two cell centres.
 */
using System.Collections.Generic;
using System.Drawing;
using Infragistics.UltraGauge.Resources;
using Xunit;

namespace UltraWinGauge.Tests
{
	public class SegmentedDigitalGaugeTests
	{
		[Fact]
		public void TextIsShownAsSevenSegmentCellsFromLeftToRight()
		{
			TestGaugeComponent component = new TestGaugeComponent( 200, 100 );
			SegmentedDigitalGauge gauge = component.Gauges.AddSegmentedDigitalGauge();
			gauge.Text = "18-0";
			gauge.DigitBrushElement = new SolidFillBrushElement( Color.Red );

			Bitmap bitmap;
			PrimitiveCollection scene = component.Render( out bitmap );

			List<Polygon> segments = new List<Polygon>();
			foreach ( Primitive primitive in scene )
				if ( primitive is Polygon && primitive.Element == gauge )
					segments.Add( (Polygon)primitive );
			// '1' lights 2 segments, '8' all 7, '-' 1 and '0' 6, so the gauge draws 16 polygons.
			Assert.Equal( 2 + 7 + 1 + 6, segments.Count );

			// Split the segments into the cells of "1", "8", "-", "0" and take the bounds of each cell's polygons.
			int[] counts = { 2, 7, 1, 6 };
			RectangleF[] cells = new RectangleF[ counts.Length ];
			int next = 0;
			for ( int c = 0; c < counts.Length; c++ )
			{
				float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
				for ( int s = 0; s < counts[ c ]; s++, next++ )
					foreach ( PointF p in segments[ next ].Points )
					{
						left = System.Math.Min( left, p.X );
						right = System.Math.Max( right, p.X );
						top = System.Math.Min( top, p.Y );
						bottom = System.Math.Max( bottom, p.Y );
					}
				cells[ c ] = RectangleF.FromLTRB( left, top, right, bottom );
				// Four characters across 200 pixels means each cell must fit its 50-pixel slot, so
				// cell 2 lies within x 100 to 150. No cell may touch the one before it.
				Assert.True( cells[ c ].Left >= c * 50 && cells[ c ].Right <= ( c + 1 ) * 50, "cell " + c + " at " + cells[ c ] );
				if ( c > 0 )
					Assert.True( cells[ c - 1 ].Right < cells[ c ].Left, "cells " + ( c - 1 ) + " and " + c + " overlap" );
			}

			using ( bitmap )
			{
				// The middle of a full cell is the middle of its middle segment: lit in '8', dark in '0'.
				Assert.Equal( Color.Red.ToArgb(), bitmap.GetPixel( (int)( cells[ 1 ].Left + cells[ 1 ].Width / 2 ), (int)( cells[ 1 ].Top + cells[ 1 ].Height / 2 ) ).ToArgb() );
				Assert.NotEqual( Color.Red.ToArgb(), bitmap.GetPixel( (int)( cells[ 3 ].Left + cells[ 3 ].Width / 2 ), (int)( cells[ 3 ].Top + cells[ 3 ].Height / 2 ) ).ToArgb() );
			}
		}
	}
}
