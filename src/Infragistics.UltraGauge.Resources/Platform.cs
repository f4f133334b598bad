/*
 * GDI+ helpers for gauge drawing: measuring text, shrinking a font until text fits a box, blending
 * between two colors, and mapping the gauge image type to an ImageFormat. ScaleFontDown measures
 * through GetStringSizePixels on every step, and ScaleColor clamps each channel through
 * MathUtil.Trim.
 */
using System;

namespace Infragistics.UltraGauge.Resources
{
	public class Platform
	{
		private Platform()
		{
		}

		#region GetStringSizePixels
		public static System.Drawing.SizeF GetStringSizePixels(string str, System.Drawing.Font font)
		{
			// Null or empty text measures as an empty size, so ScaleFontDown returns the input
			// font unchanged for it.
			if (str == null || str.Length == 0)
				return System.Drawing.SizeF.Empty;

			System.Drawing.SizeF size;
			// A 1x1 bitmap supplies a Graphics context purely for measuring; both are disposed
			// once the size is read.
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
				{
					size = g.MeasureString(str, font);
				}
			}

			return size;
		}
		#endregion
		#region ScaleFontDown
		/// <summary>
		/// Each loop step builds a new font 1% smaller than the current one, e.g. 20 gives 19.8 and
		/// then 19.602, until the text fits both dimensions. If either maximum dimension is not
		/// positive, no scaling happens and the original font is returned. Any font returned other
		/// than the input is new and must be disposed by the caller.
		/// </summary>
		public static System.Drawing.Font ScaleFontDown(string text, System.Drawing.Font font, System.Drawing.SizeF maximumSize)
		{
			System.Drawing.Font scaledFont = font;

			System.Drawing.SizeF stringSize = Infragistics.UltraGauge.Resources.Platform.GetStringSizePixels(text, scaledFont);

			if (maximumSize.Width > 0f && maximumSize.Height > 0f)
			{
				while (stringSize.Height > maximumSize.Height ||
							stringSize.Width > maximumSize.Width)
				{
					System.Drawing.FontFamily fFamily = scaledFont.FontFamily;
					float fSize = scaledFont.Size;
					System.Drawing.FontStyle fStyle = scaledFont.Style;
					System.Drawing.GraphicsUnit fUnit = scaledFont.Unit;

					//Dispose the old font (if it's not the original)
					if (scaledFont != font)
						scaledFont.Dispose();

					scaledFont = new System.Drawing.Font(
									fFamily, fSize - fSize / 100, fStyle, fUnit);
					stringSize = Infragistics.UltraGauge.Resources.Platform.
									GetStringSizePixels(text, scaledFont);

				}
			}
			return scaledFont;
		}
		#endregion

		#region ScaleColor
		//Takes a double precision value [0..1], and tweens between the colors
		public static System.Drawing.Color ScaleColor(System.Drawing.Color minColor, System.Drawing.Color maxColor, double value)
		{
			// Channel differences are taken as max minus min, so the result runs from maxColor at
			// value 0 to minColor at value 1.
			int dA = maxColor.A - minColor.A;
			int dR = maxColor.R - minColor.R;
			int dG = maxColor.G - minColor.G;
			int dB = maxColor.B - minColor.B;

			// Example for red with min 0 and max 200 at value 0.25: 200 - 0.25 * 200 = 150. Values
			// outside [0, 1] push channels past the range, and Trim clamps them to 0..255.
			return System.Drawing.Color.FromArgb(
				MathUtil.Trim((int)(maxColor.A - value * dA), 0, 255),
				MathUtil.Trim((int)(maxColor.R - value * dR), 0, 255),
				MathUtil.Trim((int)(maxColor.G - value * dG), 0, 255),
				MathUtil.Trim((int)(maxColor.B - value * dB), 0, 255));
		}
		#endregion

		#region GetImageFormat
		public static System.Drawing.Imaging.ImageFormat GetImageFormat(GaugeImageType imageType)
		{
			switch (imageType)
			{
				case GaugeImageType.Png:
					return System.Drawing.Imaging.ImageFormat.Png;
				case GaugeImageType.Jpg:
					return System.Drawing.Imaging.ImageFormat.Jpeg;
				case GaugeImageType.Gif:
					return System.Drawing.Imaging.ImageFormat.Gif;
			}

			// Any image type other than Png, Jpg or Gif is saved as a bitmap.
			return System.Drawing.Imaging.ImageFormat.Bmp;
		}
		#endregion
	}
}
