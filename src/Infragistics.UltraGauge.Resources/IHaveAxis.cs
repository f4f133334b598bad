namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An object that can provide an <see cref="Axis"/>.
	/// </summary>
	public interface IHaveAxis
	{
		/// <summary>
		/// Returns the axis.
		/// </summary>
		Axis GetAxis();
	}
}
