/*
 * Draws a gauge component onto a Graphics. It copies smoothing and text settings from the
 * component, then each visible gauge and each visible annotation adds primitives to the shared
 * scene. Each enabled effect then changes that scene, and a GraphicsRenderer draws it last.
 * Effects run after all gauges and annotations, so they see every primitive added before them.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using Infragistics.UltraGauge.Resources.Render;

namespace Infragistics.UltraGauge.Resources
{
	internal sealed class UltraGaugeCore
	{
		IGaugeComponent _GaugeComponent;

		public UltraGaugeCore(IGaugeComponent gaugeComponent)
		{
			_GaugeComponent = gaugeComponent;
		}

		public void Render(Graphics graphics, Size size, PrimitiveCollection scene)
		{
			// Default smoothing becomes antialiasing; any other mode is used as set.
			if(GaugeComponent.SmoothingMode == SmoothingMode.Default)
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
			else
                graphics.SmoothingMode = GaugeComponent.SmoothingMode;

			graphics.TextRenderingHint = GaugeComponent.TextRenderingHint;
			Rectangle gaugeBounds = new Rectangle( Point.Empty, size );
			
			// The placeholder text is drawn straight onto the Graphics, not added to the scene.
			if (GaugeComponent.Gauges.Count == 0 &&
				GaugeComponent.Site != null &&
				GaugeComponent.Site.DesignMode )
			{
				graphics.DrawString( SR.GetString( "SR_No_Gauge_Present" ),
					Text.FONT_DEFAULT,
					Brushes.Black,
					gaugeBounds );
			}

            // go through each gauge and fill the scene
            foreach (Gauge gauge in GaugeComponent.Gauges)
            {
                // Don't draw invisible gauges
                if (gauge.Visible)
                {
                    // Every gauge gets the whole control area, so gauges overlap rather than tile.
                    gauge.RenderBounds = gaugeBounds;
                    gauge.FillSceneGraph(scene);
                }
            }

            // go through each annotation and fill the scene
            foreach (GaugeAnnotation annotation in GaugeComponent.Annotations)
			{
				if(annotation.Visible)
					annotation.Render( scene, gaugeBounds );
			}
			
			// go through each effect
            foreach (GaugeEffect effect in GaugeComponent.Effects)
			{
				if(effect.Enabled)
					effect.Apply( scene );
			}


            // render the scene
            GraphicsRenderer renderer = new GraphicsRenderer();
            
			renderer.Render( 
                scene, 
                graphics,
				GaugeComponent.DesignMode );
		}

		IGaugeComponent GaugeComponent
		{
			get { return _GaugeComponent; }
		}
	}
}
