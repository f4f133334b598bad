using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of <see cref="BrushElement"/> objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">Brush elements provides a way to fill shapes or text with a color or gradient.</p>
	/// <p class="body">Brushes may have different complexity ranging from one color to multiple color to a title-able image.</p>
	/// </remarks>
	[Editor( "Infragistics.UltraGauge.Resources.Editor.BrushElementCollectionEditor, " + AssemblyRef.GaugeDesignDll, typeof( UITypeEditor ) )]
	public class BrushElementCollection : GaugeCollectionBase
	{
		/// <summary>
		/// Constructor for the <see cref="BrushElementCollection"/> class.
		/// </summary>
		public BrushElementCollection( )
			: this( null )
		{
		}

		/// <summary>
		/// The parameterless constructor passes a null component.
		/// </summary>
		protected internal BrushElementCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) { }

		/// <summary>
		/// Returns whatever AddItem returns for the added element.
		/// </summary>
		public virtual int Add( BrushElement brushElement )
		{
			return this.AddItem( brushElement );
		}
		/// <summary>
		/// Returns the <see cref="BrushElement"/> object at a given index.
		/// </summary>
		public new BrushElement this[ int index ]
		{
			// Hides the base indexer to give a typed result; an item that is not a BrushElement
			// reads as null.
			get
			{
				return this.GetItem( index ) as BrushElement;
			}
			set
			{
				this.SetItem( index, value );
			}
		}

		/// <summary>
		/// Returns the <see cref="BrushElement"/> with the specified key.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns the <see cref="BrushElement"/> in this collection with the specified key.</p>
		/// </remarks>
		/// <seealso cref="BrushElement.Key"/>
		/// <seealso cref="GaugeCollectionBase.FromKey"/>
		public virtual new BrushElement FromKey( string key )
		{
			// Null when no item has the key, or when the item found is not a BrushElement.
			return base.FromKey( key ) as BrushElement;
		}
	}
}
