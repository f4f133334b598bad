using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a collection of axis objects.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.ScaleCollectionEditor, " + AssemblyRef.GaugeDesignDll, typeof(System.Drawing.Design.UITypeEditor))]
	public class AxisCollection : GaugeCollectionBase
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public AxisCollection()
			: this(null)
		{
		}

		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal AxisCollection(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		#endregion // Constructors

		#region Methods
		/// <summary>
		/// Adds a scale to the collection.
		/// </summary>
		/// <param name="axis"></param>
		public virtual int Add(Axis axis)
		{
			// Returns whatever AddItem returns for the added axis.
			return AddItem(axis);
		}

		/// <summary>
		/// Scale indexer
		/// </summary>
		public Axis this[int index]
		{
			set
			{
				SetItem(index, value);
			}
			get
			{
				// The as cast yields null, rather than throwing, for an item that is not an Axis.
				return GetItem(index) as Axis;
			}
		}

		/// <summary>
		/// Returns a scale based on its key.
		/// </summary>
		/// <param name="key"></param>
		public virtual Axis FromKey(string key)
		{
			// Null when no item has the key, or when the item found is not an Axis.
			return base.FromKey(key) as Axis;
		}
		#endregion // Methods
	}
}
