namespace Infragistics.Win.UltraWinGauge
{
	/// <summary>
	/// How a property is persisted.
	/// </summary>
	public enum PersistenceMode
	{
		/// <summary>
		/// As an attribute.
		/// </summary>
		Attribute,

		/// <summary>
		/// As an inner property.
		/// </summary>
		InnerProperty
	}
}
