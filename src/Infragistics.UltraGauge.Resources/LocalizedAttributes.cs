using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Category attribute whose text is looked up in the string resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		/// <summary>
		/// CategoryAttribute passes the category text here as a key, and the resource string is
		/// used as the displayed category.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	/// <summary>
	/// Description attribute whose text is looked up in the string resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		public override string Description
		{
			get
			{
				// The lookup runs only once, on first read. The flag is set before the lookup, so
				// if the lookup throws it is not retried, and later reads return the unlocalized
				// key.
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetString(base.Description);
				}

				return base.Description;
			}
		}
	}
}
