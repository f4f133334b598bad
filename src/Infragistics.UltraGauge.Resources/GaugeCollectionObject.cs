using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base class for the objects held by a <see cref="GaugeCollectionBase"/>.
	/// </summary>
	public abstract class GaugeCollectionObject : GaugeAppearanceObject
	{
		#region Private Members

		private string _Key;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeCollectionObject"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeCollectionObject( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion // Constructor

		#region Key

		/// <summary>
		/// Gets or sets the key that identifies the object in its collection.
		/// </summary>
		[DefaultValue( null )]
		public string Key
		{
			get { return this._Key; }
			set { this._Key = value; }
		}

		#endregion // Key

		#region Methods

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		protected internal virtual GaugeCollectionObject OnClone()
		{
			return (GaugeCollectionObject)this.MemberwiseClone();
		}

		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this._Key != null;
		}

		#endregion // Methods
	}
}
