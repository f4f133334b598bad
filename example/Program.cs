/*
 * Builds a window holding one radial gauge whose 0–100 scale sweeps from 135° to 405°, with a red
 * needle placed on that scale at 60; Main runs the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;

namespace Example
{
	/// <summary>
	/// A form showing a radial gauge with a 0-100 scale, tickmarks, labels and a needle at 60.
	/// </summary>
	public class GaugeForm : Form
	{
		public GaugeForm()
		{
			this.Text = "UltraGauge example";
			this.ClientSize = new Size( 300, 300 );

			UltraGauge ultraGauge = new UltraGauge();
			ultraGauge.Dock = DockStyle.Fill;

			RadialGauge gauge = ultraGauge.Gauges.AddRadialGauge();
			gauge.Dial.BrushElement = new SolidFillBrushElement( Color.WhiteSmoke );

			RadialGaugeScale scale = new RadialGaugeScale();
			scale.Axis = new NumericAxis( 0, 100, 10 );
			// A sweep from 135° to 405° covers 270°, leaving a 90° gap.
			scale.StartAngle = 135;
			scale.EndAngle = 405;
			scale.BrushElement = new SolidFillBrushElement( Color.SteelBlue );
			// Tick extents 60–70 sit outside the labels at extent 50.
			scale.MajorTickmarks.StartExtent = 60;
			scale.MajorTickmarks.EndExtent = 70;
			scale.MajorTickmarks.BrushElement = new SolidFillBrushElement( Color.Black );
			scale.Labels.Extent = 50;
			scale.Labels.FormatString = "<DATA_VALUE:0>";
			scale.Labels.BrushElement = new SolidFillBrushElement( Color.Black );
			gauge.Scales.Add( scale );

			RadialGaugeNeedle needle = new RadialGaugeNeedle();
			needle.BrushElement = new SolidFillBrushElement( Color.Red );
			// An end extent of 70 makes the needle reach the outer end of the major tickmarks.
			needle.EndExtent = 70;
			needle.Value = 60.0;
			// Adding the needle to this scale's Markers makes its Value read on the 0–100 axis: 60
			// is 60% of 270°, so it points at 135 + 162 = 297°.
			scale.Markers.Add( needle );

			this.Controls.Add( ultraGauge );
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run( new GaugeForm() );
		}
	}
}
