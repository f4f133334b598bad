using System;
using System.Linq;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// A class to emit an attribute to indicate the persistence mode of shadow persisted properties.
	/// </summary>
	[AttributeUsage(System.AttributeTargets.All)]
	internal sealed class PersistenceModeAttribute : System.Attribute
	{
		/// <summary>
		/// The mode is fixed at construction and has no setter, so every reader sees the value
		/// passed in.
		/// </summary>
		private PersistenceMode _Mode;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="mode">The PersistenceMode.</param>
        public PersistenceModeAttribute(PersistenceMode mode)
        {
            _Mode = mode;
        }

        /// <summary>
		/// Gets the mode.
		/// </summary>
        public PersistenceMode Mode
        {
            get { return _Mode; }
        }
	}
}
