using System;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
    #region LinearGaugeScaleCollection Class

	/// <summary>
	/// A collection of <see cref="LinearGaugeScale"/> definitions.
	/// </summary>
	/// <seealso cref="LinearGauge.Scales"/>
	/// <seealso cref="LinearGaugeScale"/>
	[ Editor( "Infragistics.UltraGauge.Resources.Editor.LinearGaugeScaleCollectionEditor, " + AssemblyRef.GaugeDesignDll, typeof( UITypeEditor ) ) ]
	public class LinearGaugeScaleCollection : GaugeCollectionBase
	{
		#region Private Variables

		/// <summary>
		/// Stays null until SetGauge runs, so scales added before then receive a null gauge;
		/// SetGauge later pushes the real gauge to them.
		/// </summary>
		private LinearGauge _Gauge = null;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the LinearGaugeScaleCollection.
		/// </summary>
		public LinearGaugeScaleCollection( ) : this( null )
		{
		}

        /// <summary>
        /// Initializes a new instance of the LinearGaugeScaleCollection.
        /// </summary>
		protected internal LinearGaugeScaleCollection( IGaugeComponent gaugeComponent ) 
			: base( gaugeComponent )
		{
		}
		

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Returns the <see cref="LinearGaugeScale"/> at the specified index.
		/// </summary>
		public LinearGaugeScale this[ int index ]
		{
			get
			{
				// Yields null, rather than throwing, when the item at the index is not a
				// LinearGaugeScale.
				return this.GetItem( index ) as LinearGaugeScale;
			}
			set
			{
				this.SetItem( index, value );
			}
		}


		#endregion //Properties

		#region Methods

		#region Add

		/// <summary>
		/// Adds a new <see cref="LinearGaugeScale"/> to the collection.
		/// </summary>
		/// <param name="scale">The scale to be added to the collection.</param>
		/// <returns>The index of the added item</returns>
		public virtual int Add( LinearGaugeScale scale )
		{
			return this.AddItem( scale );
		}

		/// <summary>
		/// Aadds the new <see cref="LinearGaugeScale"/> to this collection.
		/// </summary>
		/// <returns>Index of newly added item.</returns>
        protected override int AddItem(GaugeCollectionObject obj)
		{
            // Items that are not LinearGaugeScale go to the base collection without being handed
            // the gauge.
            LinearGaugeScale scale = obj as LinearGaugeScale;

			// The gauge is handed over before the base add, so the scale already carries it when
			// the collection registers it.
			if ( null != scale )
				scale.SetGauge( this.Gauge );

			return base.AddItem( obj );
		}

		/// <summary>
		/// Sets the <see cref="LinearGaugeScale"/> at the specified index and hands it the gauge.
		/// </summary>
		protected override void SetItem( int index, GaugeCollectionObject obj )
		{
			LinearGaugeScale scale = obj as LinearGaugeScale;

			if ( null != scale )
				scale.SetGauge( this.Gauge );

			base.SetItem( index, obj );
		}

		#endregion //Add

		#region FromKey

		/// <summary>
		/// Returns the <see cref="LinearGaugeScale"/> assocaited with a specified key.
		/// </summary>
		/// <param name="key">The Key value being used to search the collection.</param>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> The key is case sensitive.
		/// </para>
		/// </remarks>
		/// <returns>The LinearGaugeScale whose key is the specified key.</returns>
		public virtual LinearGaugeScale FromKey( string key )
		{
			// Also null when the matching item is not a LinearGaugeScale.
			return base.FromKey( key ) as LinearGaugeScale;
		}

		#endregion //FromKey	

		#endregion //Methods

		#region Protected/Internal Methods/Properties

		#region Gauge

		/// <summary>
		/// Returns the LinearGauge that contains this collection.
		/// </summary>
		[Browsable( false )]
		public virtual LinearGauge Gauge
		{
			get
			{
				return this._Gauge;
			}
		}

		#region SetGauge

		/// <summary>
		/// AddItem and SetItem cover scales arriving later; this loop reaches the scales already
		/// present, so every item ends up pointing at the same gauge.
		/// </summary>
		internal void SetGauge( LinearGauge gauge )
		{
			this._Gauge = gauge;

			// Iterate over all of the objects in the collection, updating
			// their Gauge.
			//
			foreach( object o in this )
			{
				( (LinearGaugeScale)o).SetGauge( gauge );
			}
		}

		#endregion //SetGauge

		#endregion //Gauge

		#endregion //Protected/Internal Methods/Properties

    }

    #endregion //LinearGaugeScaleCollection Class

}
