namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines a strongly typed collection of <see cref="GaugeMarker"/> objects.
	/// </summary>
	public abstract class GaugeMarkerCollection : GaugeCollectionBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeMarkerCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeMarkerCollection(IGaugeComponent gaugeComponent):base(gaugeComponent)
		{}
		#endregion // Constructor

		#region AddItem

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="obj">Specifies the <see cref="GaugeCollectionObject"/> to add to the collection.</param>
		protected override int AddItem(GaugeCollectionObject obj)
		{
			// The base adds the item first, so the marker's ranges are refreshed only once it is
			// already in the collection.
			int retVal = base.AddItem(obj);

            // Items that are not GaugeMarker are still added but skip the range update.
            GaugeMarker gm = obj as GaugeMarker;

			if (null != gm)
                gm.UpdateRangesInside();

			return retVal;
		}

		#endregion AddItem
	}
}
