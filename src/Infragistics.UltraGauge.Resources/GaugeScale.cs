using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Abstract base class for the scales of a gauge.
	/// </summary>
	public abstract class GaugeScale : GaugeCollectionObject
	{
		#region Private Members

		private BrushElementCollection _BrushElements = new BrushElementCollection();
		/// <summary>
		/// Unlike GaugeRange, no stroke is created by default, so StrokeElement is null until set.
		/// </summary>
		private StrokeElement _StrokeElement;
		private AxisCollection _Axes = new AxisCollection();
		private Gauge _Gauge;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeScale"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeScale( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the brush for filling the scale.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual BrushElement BrushElement
		{
			// Shows only the first entry of BrushElements, and null when the collection is empty.
			get { return this.BrushElements.Count > 0 ? this.BrushElements[ 0 ] : null; }
			set
			{
				// Clearing first makes the assigned brush the only entry. A null value is still
				// added, leaving BrushElement null.
				this.BrushElements.Clear();
				this.BrushElements.Add( value );
				if ( value != null )
					value.SetComponent( this.GaugeComponent );
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets the brush collection.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public BrushElementCollection BrushElements
		{
			get { return this._BrushElements; }
		}

		/// <summary>
		/// Determines if the BrushElements should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBrushElements()
		{
			// The designer finds ShouldSerialize methods by the property name they follow, so
			// renaming BrushElements requires renaming this method.
			return this._BrushElements.ShouldSerialize();
		}

		/// <summary>
		/// Gets or sets the pen for stroking the scale.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual StrokeElement StrokeElement
		{
			get { return this._StrokeElement; }
			set
			{
				this._StrokeElement = value;
				if ( value != null )
					value.SetComponent( this.GaugeComponent );
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns true if the <see cref="StrokeElement"/> should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeStrokeElement()
		{
			// A null stroke is never persisted.
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
		}

		/// <summary>
		/// Gets or sets the axis that maps values onto the scale.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual Axis Axis
		{
			// Axis shows only the first entry of Axes, and null when there is none.
			get { return this.Axes.Count > 0 ? this.Axes[ 0 ] : null; }
			set
			{
				// Clearing first makes the assigned axis the only entry. A null value is still
				// added, leaving Axis null.
				this.Axes.Clear();
				this.Axes.Add( value );
				if ( value != null )
					value.SetComponent( this.GaugeComponent );
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets the axis collection.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public AxisCollection Axes
		{
			get { return this._Axes; }
		}

		/// <summary>
		/// Determines if the Axes should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAxes()
		{
			// Found by name by the designer, like the other ShouldSerialize methods here.
			return this._Axes.ShouldSerialize();
		}

		/// <summary>
		/// Returns the gauge the scale belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Gauge Gauge
		{
			get { return this._Gauge; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Back-reference set by the owner. Gauge stays null until this is called.
		/// </summary>
		internal void SetGauge( Gauge gauge )
		{
			this._Gauge = gauge;
		}

		internal override bool ShouldSerialize()
		{
			// The scale is persisted as soon as any of its parts departs from its defaults.
			return base.ShouldSerialize() || this.ShouldSerializeBrushElements() || this.ShouldSerializeStrokeElement() || this.ShouldSerializeAxes();
		}

		#endregion // Methods

		#region Abstract Methods

		/// <summary>
		/// Adds the primitives of the scale to the scene.
		/// </summary>
		public abstract void FillSceneGraph( PrimitiveCollection scene, Rectangle gaugeBounds );

		/// <summary>
		/// Returns the ranges of the scale.
		/// </summary>
		public abstract GaugeRangeCollection GetRanges();

		/// <summary>
		/// Returns the labels of the scale.
		/// </summary>
		public abstract GaugeScaleLabelsAppearance GetLabels();

		/// <summary>
		/// Returns the major tickmarks of the scale.
		/// </summary>
		public abstract GaugeScaleTickmarkAppearance GetMajorTickmarks();

		/// <summary>
		/// Returns the minor tickmarks of the scale.
		/// </summary>
		public abstract GaugeScaleTickmarkAppearance GetMinorTickmarks();

		#endregion // Abstract Methods
	}
}
