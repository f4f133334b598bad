/*
 * Holds compile-time string constants for assembly naming, strong-name identity, a design-time
 * assembly reference and a resource base name.
 */
namespace Infragistics.Win.UltraWinGauge
{
    using System;

    internal class AssemblyRef
    {
        /// <summary>
        /// The private constructor stops instances from being created, so only the constants are
        /// used.
        /// </summary>
        private AssemblyRef()
        {
        }

        internal const string AssemblyPrefix = "Fensarix";
        private const string AssemblyVersionString = "Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        internal const string AssemblyProductString = "Fensarix.Win.UltraWinGauge.v19.2";
        public const string GaugeDesignDll = "Fensarix.Win.UltraGauge.v19.2.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        /// <summary>
        /// Namespace-qualified base name of the strings resource.
        /// </summary>
        public const string StringsResourceName = "Infragistics.Win.UltraWinGauge.Core.Strings";
        internal const string BuildConfig = "Release";
        internal const string BuildSuffix = "";
    }
}
