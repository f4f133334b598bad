using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The component that hosts gauges, their annotations and effects, and draws them.
	/// </summary>
	public interface IGaugeComponent
	{
		/// <summary>
		/// Asks the component to repaint itself.
		/// </summary>
		void Invalidate();

		/// <summary>
		/// Returns the site of the component.
		/// </summary>
		ISite Site { get; }

		/// <summary>
		/// Returns whether the component is in design mode.
		/// </summary>
		bool DesignMode { get; }

		/// <summary>
		/// Called when a label is about to be rendered.
		/// </summary>
		void OnRenderLabel( RenderLabelEventArgs e );

		/// <summary>
		/// Called when the value of a marker has changed.
		/// </summary>
		void OnMarkerValueChanged( MarkerEventArgs e );

		/// <summary>
		/// Returns the smoothing mode used for rendering.
		/// </summary>
		SmoothingMode SmoothingMode { get; }

		/// <summary>
		/// Returns the text rendering hint used for rendering.
		/// </summary>
		TextRenderingHint TextRenderingHint { get; }

		/// <summary>
		/// Returns the gauges of the component.
		/// </summary>
		GaugeCollection Gauges { get; }

		/// <summary>
		/// Returns the annotations of the component.
		/// </summary>
		GaugeAnnotationCollection Annotations { get; }

		/// <summary>
		/// Returns the effects of the component.
		/// </summary>
		GaugeEffectCollection Effects { get; }

		/// <summary>
		/// Returns the bounds of the component.
		/// </summary>
		Rectangle Bounds { get; }
	}
}
