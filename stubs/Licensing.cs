// Stands in for the licensing part of the vendor's Infragistics.Shared assembly, which cannot be had here.
// UltraLicenseProvider never grants a licence: every licensed component is refused on every machine.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	#region UltraLicense

	/// <summary>
	/// A licence granted to an Ultra component.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	#endregion // UltraLicense

	#region UltraLicenseProvider

	/// <summary>
	/// The licence provider of the Ultra components. This stand-in grants no licence.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns null: no licence is ever granted, so LicenseManager.Validate throws a LicenseException.
		/// </summary>
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			return null;
		}
	}

	#endregion // UltraLicenseProvider

	#region IUltraLicensedComponent

	/// <summary>
	/// A component that holds an <see cref="UltraLicense"/>.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// Returns the licence of the component.
		/// </summary>
		UltraLicense License { get; }
	}

	#endregion // IUltraLicensedComponent

	#region UltraLicenseBaseAttribute

	/// <summary>
	/// Names the licensed component and the products it is licensed with.
	/// </summary>
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private string _ComponentName;

		/// <summary>
		/// Initializes a new instance with the name of the licensed component.
		/// </summary>
		protected UltraLicenseBaseAttribute( string componentName )
		{
			this._ComponentName = componentName;
		}

		/// <summary>
		/// Returns the products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	#endregion // UltraLicenseBaseAttribute

	#region ProductType

	/// <summary>
	/// The kind of a product.
	/// </summary>
	public enum ProductType
	{
		/// <summary>
		/// A product as sold.
		/// </summary>
		Product
	}

	#endregion // ProductType

	#region UltraProductInfoBase

	/// <summary>
	/// Describes a product that a component may be licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	#endregion // UltraProductInfoBase

	#region UltraProductInfo

	/// <summary>
	/// Describes a product that a component may be licensed with.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public UltraProductInfo( string name, string registryPath, string productCode, Guid id, bool isLicensed, ProductType productType, byte majorVersion, byte minorVersion )
		{
		}
	}

	#endregion // UltraProductInfo
}
