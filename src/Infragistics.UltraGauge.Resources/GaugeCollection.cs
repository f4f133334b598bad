using System;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines a strongly typed collection of <see cref="Gauge"/> objects.
	/// </summary>
	[System.ComponentModel.Editor("Infragistics.UltraGauge.Resources.Editor.GaugeCollectionEditor, " + AssemblyRef.GaugeDesignDll, typeof(System.Drawing.Design.UITypeEditor))]
	public class GaugeCollection : GaugeCollectionBase
	{
        #region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeCollection"/>
		/// </summary>
		public GaugeCollection() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/> to contain the gauge.</param>
		protected internal GaugeCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion Constructor

        #region Methods

		/// <summary>
		/// Adds the specified <paramref name="gauge"/> to the collection.
		/// </summary>
		/// <param name="gauge">Specifies the <see cref="Gauge"/> to be added to the collection.</param>
		public virtual int Add( Gauge gauge )
		{
			return this.AddItem( gauge );
		}

		/// <summary>
		/// Creates a new <see cref="RadialGauge"/>, adds it to the collection and returns it.
		/// </summary>
		/// <returns>A new <see cref="RadialGauge"/>.</returns>
		public virtual RadialGauge AddRadialGauge()
		{
			RadialGauge gauge = new RadialGauge();
			this.Add( gauge );
			return gauge;
		}

		/// <summary>
		/// Creates a new <see cref="LinearGauge"/>, adds it to the collection and returns it.
		/// </summary>
		/// <returns>A new <see cref="LinearGauge"/>.</returns>
		public virtual LinearGauge AddLinearGauge()
		{
			LinearGauge gauge = new LinearGauge();
			this.Add( gauge );
			return gauge;
		}

		/// <summary>
		/// Creates a new <see cref="SegmentedDigitalGauge"/>, adds it to the collection and returns it.
		/// </summary>
		/// <returns>A new <see cref="SegmentedDigitalGauge"/>.</returns>
		public virtual SegmentedDigitalGauge AddSegmentedDigitalGauge()
		{
			SegmentedDigitalGauge gauge = new SegmentedDigitalGauge();
			this.Add( gauge );
			return gauge;
		}

		#endregion Methods
		
		#region Properties

		/// <summary>
		/// Returns the gauge at the <paramref name="index"/>.
		/// </summary>
		public Gauge this[ int index ]
		{
			get
			{
				return this.GetItem( index ) as Gauge;
			}
			set
			{
				this.SetItem( index, value );
			}
		}

		/// <summary>
		/// Returns the Gauge with the specified <paramref name="key"/>.
		/// </summary>
		/// <param name="key">The key relating to the gauge to be found.</param>
		/// <returns>The gauge with the specified key if found. Null if the gauge is not found.</returns>
		public virtual Gauge FromKey( string key )
		{
			return base.FromKey( key ) as Gauge;
		}

		#endregion // Properties
	}
}
