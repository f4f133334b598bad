namespace Infragistics.UltraGauge.Resources
{
	#region Measure

	/// <summary>
	/// The unit in which a size or position is given.
	/// </summary>
	public enum Measure
	{
		/// <summary>
		/// In pixels.
		/// </summary>
		Pixels,

		/// <summary>
		/// In percent of the containing bounds.
		/// </summary>
		Percent
	}

	#endregion // Measure

	#region GaugeImageType

	/// <summary>
	/// The format of an image that a gauge is saved to.
	/// </summary>
	public enum GaugeImageType
	{
		/// <summary>
		/// Portable Network Graphics.
		/// </summary>
		Png,

		/// <summary>
		/// JPEG.
		/// </summary>
		Jpg,

		/// <summary>
		/// Graphics Interchange Format.
		/// </summary>
		Gif
	}

	#endregion // GaugeImageType

	#region ImageFit

	/// <summary>
	/// How an image fills its bounds.
	/// </summary>
	public enum ImageFit
	{
		/// <summary>
		/// The image is stretched over the bounds.
		/// </summary>
		Stretch,

		/// <summary>
		/// The image is centered in the bounds.
		/// </summary>
		Center,

		/// <summary>
		/// The image is tiled over the bounds.
		/// </summary>
		Tile
	}

	#endregion // ImageFit

	#region Gradient

	/// <summary>
	/// The style of a simple gradient.
	/// </summary>
	public enum Gradient
	{
		/// <summary>
		/// From top to bottom.
		/// </summary>
		Vertical,

		/// <summary>
		/// Along the backward diagonal.
		/// </summary>
		BackwardDiagonal,

		/// <summary>
		/// Along the forward diagonal.
		/// </summary>
		ForwardDiagonal,

		/// <summary>
		/// From left to right.
		/// </summary>
		Horizontal,

		/// <summary>
		/// Vertical, with a bump in the middle.
		/// </summary>
		VerticalBump,

		/// <summary>
		/// Horizontal, with a bump in the middle.
		/// </summary>
		HorizontalBump,

		/// <summary>
		/// From the center outward in a circle.
		/// </summary>
		Circular,

		/// <summary>
		/// From the center outward in a rectangle.
		/// </summary>
		Rectangular,

		/// <summary>
		/// From the center outward in an ellipse.
		/// </summary>
		Elliptical
	}

	#endregion // Gradient

	#region Direction

	/// <summary>
	/// A direction.
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// Upward.
		/// </summary>
		Upward,

		/// <summary>
		/// Downward.
		/// </summary>
		Downward,

		/// <summary>
		/// To the left.
		/// </summary>
		Left,

		/// <summary>
		/// To the right.
		/// </summary>
		Right
	}

	#endregion // Direction

	#region DialShape

	/// <summary>
	/// The shape of a dial.
	/// </summary>
	public enum DialShape
	{
		/// <summary>
		/// An ellipse, or a wedge of one.
		/// </summary>
		Elliptical,

		/// <summary>
		/// A rectangle.
		/// </summary>
		Rectangular
	}

	#endregion // DialShape

	#region RadialLabelOrientation

	/// <summary>
	/// How the labels of a radial scale are turned.
	/// </summary>
	public enum RadialLabelOrientation
	{
		/// <summary>
		/// Along the angle of the label.
		/// </summary>
		Angular,

		/// <summary>
		/// Pointing outward from the center.
		/// </summary>
		Outward,

		/// <summary>
		/// Upright.
		/// </summary>
		Horizontal
	}

	#endregion // RadialLabelOrientation

	#region LinearOrientation

	/// <summary>
	/// The orientation of a linear gauge.
	/// </summary>
	public enum LinearOrientation
	{
		/// <summary>
		/// Vertical.
		/// </summary>
		Vertical,

		/// <summary>
		/// Horizontal.
		/// </summary>
		Horizontal
	}

	#endregion // LinearOrientation

	#region LinearTickmarkZPosition

	/// <summary>
	/// Whether tickmarks and labels are drawn below or above the markers.
	/// </summary>
	public enum LinearTickmarkZPosition
	{
		/// <summary>
		/// Below the markers.
		/// </summary>
		BelowMarkers,

		/// <summary>
		/// Above the markers.
		/// </summary>
		AboveMarkers
	}

	#endregion // LinearTickmarkZPosition
}
