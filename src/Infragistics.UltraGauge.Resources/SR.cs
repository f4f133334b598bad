/*
 * Loads localized strings and bitmaps from one resource table embedded in this assembly, through a
 * single lazily created instance. Every GetString overload funnels into the culture-and-arguments
 * form; a null culture lets the ResourceManager fall back to the current UI culture.
 */
using System; 
using System.Resources; 
using System.Globalization;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	internal sealed class SR
	{
		#region Statics

		private static SR loader = null;

		#endregion // Statics

		#region Members

		private ResourceManager resources;

		#endregion // Members

		#region Constructor

		private SR()
		{
			this.resources = new ResourceManager(Infragistics.Win.UltraWinGauge.AssemblyRef.StringsResourceName, this.GetType().Assembly);
		}
		#endregion // Constructor

		#region GetLoader

		private static SR GetLoader()
		{
			// Double-checked lock: the outer test skips locking once the instance exists, and the
			// inner test stops two threads that both saw null from each creating one.
			if (SR.loader == null)
			{
				Type t = typeof(SR);
				System.Threading.Monitor.Enter(t);
				try
				{
					if (SR.loader == null)
					{
						SR.loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(t);
				}
			}

			return SR.loader;
		}
		#endregion // GetLoader

		#region GetString

		public static string GetString(string name)
		{
			return GetString((CultureInfo)null, name, (object[])null);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString((CultureInfo)null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, (object[])null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sys = SR.GetLoader();

			if (sys == null)
				return null;

			string res = sys.resources.GetString(name, culture);

			// With no arguments the raw resource text is returned unformatted, so braces in it
			// need no escaping.
			if (args != null && args.Length > 0)
				res = String.Format(res, args);

			return res;
		}
		#endregion // GetString

		#region GetBitmap

		public static Bitmap GetBitmap(string name)
		{
			SR sys = SR.GetLoader();

			if (sys == null)
				return null;

			return (Bitmap)sys.resources.GetObject(name);
		}
		#endregion // GetBitmap
	}
}
