namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Holds the state of the design interaction with a gauge component.
	/// </summary>
	public class DesignInteraction
	{
		#region Private Members

		private IGaugeComponent _GaugeComponent;
		private object _SelectedObject;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="DesignInteraction"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public DesignInteraction( IGaugeComponent gaugeComponent )
		{
			this._GaugeComponent = gaugeComponent;
		}

		#endregion // Constructor

		#region SelectedObject

		/// <summary>
		/// Gets or sets the selected element, whose primitive is outlined.
		/// </summary>
		public object SelectedObject
		{
			get { return this._SelectedObject; }
			set
			{
				// The value is stored before repainting so the repaint outlines the new selection.
				// Without a component the value is only stored.
				this._SelectedObject = value;
				if ( this._GaugeComponent != null )
					this._GaugeComponent.Invalidate();
			}
		}

		#endregion // SelectedObject

		#region Reset

		/// <summary>
		/// Clears the selection.
		/// </summary>
		public void Reset()
		{
			// Going through the setter means clearing the selection also repaints.
			this.SelectedObject = null;
		}

		#endregion // Reset
	}
}
