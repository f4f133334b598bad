namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A gauge that shows a text as segmented digits.
	/// </summary>
	public class SegmentedDigitalGauge : Gauge
	{
	}
}
