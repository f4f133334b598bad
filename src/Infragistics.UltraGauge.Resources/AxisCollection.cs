using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Represents a collection of axis objects.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.ScaleCollectionEditor, Fensarix.Win.UltraGauge.v19.2.Design, Version=19.2.20192.134, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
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
				return GetItem(index) as Axis;
			}
		}

		/// <summary>
		/// Returns a scale based on its key.
		/// </summary>
		/// <param name="key"></param>
		public virtual Axis FromKey(string key)
		{
			return base.FromKey(key) as Axis;
		}
		#endregion // Methods
	}
}
