/*
 * Supplies a licensing attribute for components that reports, through GetLicensedWithProducts, a
 * fixed table of product entries. A static constructor builds that table once, before the type is
 * first used, deriving two two-digit code suffixes from a hard-coded version string. Each entry
 * carries a display name, a backslash-separated path, a code string, a GUID, a flag, a product
 * type and the version's major and minor numbers. Each instance only passes its component name to
 * the base attribute, and all instances share the one static table, so the list is the same for
 * every component.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
    /// UltraLicense Attribute
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		/// <summary>
		/// Holds thirty entries: five product groups, each with three paths ending in CLR2x, CLR3x
		/// and CLR4x. Each path appears once with a code built from v and once with a different
		/// prefix built from pv, and the two entries in such a pair share name, path and GUID.
		/// </summary>
		static private readonly UltraProductInfoBase[] products;
		/// <summary>
		/// The CLR runs this once, before the first access to the type, so the table is complete
		/// before GetLicensedWithProducts can be called; an exception thrown here would leave the
		/// type unusable.
		/// </summary>
		static UltraLicenseAttribute()
		{
			// The major and minor parts of this string drive every code suffix below, so changing
			// it changes the code string of every entry.
			Version version = new Version("19.2.20192.134");
			// The cast keeps only the low eight bits without a check; 19 fits, but a part above
			// 255 would wrap silently.
			byte majorVersion = (byte)version.Major;
			// Same unchecked cast as the major part; 2 fits in a byte.
			byte minorVersion = (byte)version.Minor;
			
			// Worked example: major 19 and minor 2 give 19 * 2 + 2 - 19 + 9 = 30.
			int pVersion = ((majorVersion * 2) + minorVersion) - 19 + 9;
			// Format "00" pads to at least two digits, so 30 stays "30" while 7 would become "07";
			// a value of 100 or more would give three digits.
			string v = pVersion.ToString("00");
			// Uses three less than pVersion, so 30 - 3 = 27 gives "27".
			string pv = (pVersion - 3).ToString("00");
			// Each entry below receives this same default value of the type.
			ProductType productType = default(ProductType);	
	
			// Each code string is a two-digit prefix plus v or pv; for example, "91" + "30" gives
			// "9130" and "52" + "27" gives "5227". The groups follow one another, each listing its
			// three v-based entries before its three pv-based ones, and every entry passes true as
			// its fifth argument.
			products = new UltraProductInfoBase[]{
	
			// Dev Pub Ultimate
			new UltraProductInfo
			("Infragistics Ultimate"
			, "Infragistics\\NetAdvantage\\CLR2x"
			, "91" + v
			, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}")
			, true
			, productType
			, majorVersion
			, minorVersion)
			, new UltraProductInfo
			("Infragistics Ultimate"
			, "Infragistics\\NetAdvantage\\CLR3x"
			, "91" + v
			, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			("Infragistics Ultimate"
			, "Infragistics\\NetAdvantage\\CLR4x"
			, "91" + v
			, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}")
			, true
			, productType
            , majorVersion
            , minorVersion)

			// eval duration model - ultimate
			
			, new UltraProductInfo
			("Infragistics Ultimate"
			, "Infragistics\\NetAdvantage\\CLR2x"
			, "52" + pv
			, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			("Infragistics Ultimate"
			, "Infragistics\\NetAdvantage\\CLR3x"
			, "52" + pv
			, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			("Infragistics Ultimate"
			, "Infragistics\\NetAdvantage\\CLR4x"
			, "52" + pv
			, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}")
			, true
			, productType
            , majorVersion
            , minorVersion)

			// Dev Pub Professional
			, new UltraProductInfo
			 ("Infragistics Professional"
			, "Infragistics\\NetAdvantage\\Net\\CLR2x"
			, "92" + v
			, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			 ("Infragistics Professional"
			, "Infragistics\\NetAdvantage\\Net\\CLR3x"
			, "92" + v
			, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			 ("Infragistics Professional"
			, "Infragistics\\NetAdvantage\\Net\\CLR4x"
			, "92" + v
			, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			
			// eval duration model - professional
			
			, new UltraProductInfo
			 ("Infragistics Professional"
			, "Infragistics\\NetAdvantage\\Net\\CLR2x"
			, "53" + pv
			, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			 ("Infragistics Professional"
			, "Infragistics\\NetAdvantage\\Net\\CLR3x"
			, "53" + pv
			, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			 ("Infragistics Professional"
			, "Infragistics\\NetAdvantage\\Net\\CLR4x"
			, "53" + pv
			, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}")
			, true
			, productType
            , majorVersion
            , minorVersion)

			// Select
			, new UltraProductInfo
			("NetAdvantage Select"
			, "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x"
			, "93" + v
			, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Select"
			, "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x"
			, "93" + v
			, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Select"
			, "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x"
			, "93" + v
			, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}")
			, true
			, productType
            , majorVersion
            , minorVersion)
			
			// eval duration model - Select
			
			, new UltraProductInfo
			("NetAdvantage Select"
			, "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x"
			, "54" + pv
			, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Select"
			, "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x"
			, "54" + pv
			, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Select"
			, "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x"
			, "54" + pv
			, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			
			// Desktop
			, new UltraProductInfo
			("NetAdvantage Win Client"
			, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x"
			, "95" + v
			, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Win Client"
			, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x"
			, "95" + v
			, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Win Client"
			, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x"
			, "95" + v
			, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			
			// eval duration model - Desktop
			
			, new UltraProductInfo
			("NetAdvantage Win Client"
			, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x"
			, "57" + pv
			, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Win Client"
			, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x"
			, "57" + pv
			, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("NetAdvantage Win Client"
			, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x"
			, "57" + pv
			, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			
			// Infragistics Windows Forms Suite
			, new UltraProductInfo
			("Infragistics Windows Forms"
			, "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x"
			, "48" + v
			, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("Infragistics Windows Forms"
			, "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x"
			, "48" + v
			, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("Infragistics Windows Forms"
			, "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x"
			, "48" + v
			, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			
			// eval duration model - Infragistics Windows Forms Suite
			
			, new UltraProductInfo
			("Infragistics Windows Forms"
			, "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x"
			, "28" + pv
			, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("Infragistics Windows Forms"
			, "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x"
			, "28" + pv
			, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			, new UltraProductInfo
			("Infragistics Windows Forms"
			, "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x"
			, "28" + pv
			, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}")
			, true
			, productType
			, majorVersion
            , minorVersion)
			};
        }

        /// <summary>
        /// The component name goes straight to the base attribute; nothing here stores or checks
        /// it.
        /// </summary>
        internal UltraLicenseAttribute(string componentName) : base(componentName)
        { }

        /// <summary>
        /// Ignores the instance's component name and returns the shared static table, so every use
        /// of the attribute reports the same thirty entries.
        /// </summary>
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            // Returns the same array instance on every call rather than a copy, so an element
            // assignment by one caller would be seen by every later caller.
            return products;
        }
	}
    
}
