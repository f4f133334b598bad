using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A brush made of several <see cref="BrushElement"/> objects, which fill a shape one after the other.
	/// </summary>
	public class BrushElementGroup : BrushElement
	{
		#region Members

		/// <summary>
		/// Created with no component; SetComponent passes the group's component on to it.
		/// </summary>
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		#endregion // Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="BrushElementGroup"/>
		/// </summary>
		public BrushElementGroup() : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="BrushElementGroup"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal BrushElementGroup( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets the brushes of the group, in the order they fill.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public BrushElementCollection BrushElements
		{
			get { return this._BrushElements; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns null: the renderer fills with each brush of the group in turn.
		/// </summary>
		public override Brush GetBrush( RectangleF bounds )
		{
			// Callers must not expect a brush from a group and must fill with each child in turn.
			return null;
		}

		/// <summary>
		/// Returns a copy of the group.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone()
		{
			// The copy keeps the component and key, and clones each child in its original order.
			BrushElementGroup group = new BrushElementGroup( this.GaugeComponent );
			group.Key = this.Key;
			foreach ( BrushElement brushElement in this.BrushElements )
				group.BrushElements.Add( brushElement.OnClone() as BrushElement );
			return group;
		}

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			// The base is set before the children, so the group and its brushes share one
			// component.
			this.BrushElements.SetComponent( gaugeComponent );
		}

		internal override bool ShouldSerialize()
		{
			// The group persists when any of its children does.
			return base.ShouldSerialize() || this.BrushElements.ShouldSerialize();
		}

		#endregion // Methods
	}
}
