using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	#region GaugeRange

	/// <summary>
	/// Abstract base class for the ranges of a scale.
	/// </summary>
	public abstract class GaugeRange : GaugeCollectionObject
	{
		#region Private Members

		/// <summary>
		/// Set only through SetScale. The public Scale property is read-only.
		/// </summary>
		private GaugeScale _Scale;
		private bool _Visible = true;
		private object _StartValue;
		private object _EndValue;
		private BrushElementCollection _BrushElements = new BrushElementCollection();
		private StrokeElement _StrokeElement;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeRange"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeRange( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// Created here, so a range starts with a stroke. The setter still accepts null, which
			// the members below check for.
			this.StrokeElement = new StrokeElement( gaugeComponent );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the scale the range belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GaugeScale Scale
		{
			get { return this._Scale; }
		}

		/// <summary>
		/// Gets or sets whether the range is visible.
		/// </summary>
		[DefaultValue( true )]
		public virtual bool Visible
		{
			get { return this._Visible; }
			set { this._Visible = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the value at which the range starts.
		/// </summary>
		[TypeConverter( typeof( ScalarValueConverter ) )]
		[DefaultValue( null )]
		public virtual object StartValue
		{
			get { return this._StartValue; }
			set { this._StartValue = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the value at which the range ends.
		/// </summary>
		[TypeConverter( typeof( ScalarValueConverter ) )]
		[DefaultValue( null )]
		public virtual object EndValue
		{
			get { return this._EndValue; }
			set { this._EndValue = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the brush for filling the range.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual BrushElement BrushElement
		{
			// Shows only the first entry of BrushElements, and null when the collection is empty.
			get { return this.BrushElements.Count > 0 ? this.BrushElements[ 0 ] : null; }
			set
			{
				// Replacing the whole collection keeps this property and BrushElements in step.
				// The value is added even when null, and the getter then returns null.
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
		/// Gets or sets the pen for stroking the range.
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

		#endregion // Properties

		#region Methods

		internal void SetScale( GaugeScale scale )
		{
			this._Scale = scale;
		}

		/// <summary>
		/// Returns whether the <paramref name="value"/> lies between <see cref="StartValue"/> and <see cref="EndValue"/>.
		/// </summary>
		public bool InRange( double value )
		{
			return MathUtil.BetweenOrEqualTo( value, MathUtil.GetDouble( this.StartValue ), MathUtil.GetDouble( this.EndValue ) );
		}

		/// <summary>
		/// Returns whether the <paramref name="value"/> lies between <see cref="StartValue"/> and <see cref="EndValue"/>.
		/// </summary>
		public bool InRange( DateTime value )
		{
			// Values of any other type, including null, never match.
			if ( !( this.StartValue is DateTime ) || !( this.EndValue is DateTime ) )
				return false;
			DateTime start = (DateTime)this.StartValue;
			DateTime end = (DateTime)this.EndValue;
			// Min and Max make the test independent of which end is larger, and both ends are
			// inclusive. With start 10:00 and end 09:00, both 09:00 and 10:00 count as in range.
			return MathUtil.Min( start, end ) <= value && value <= MathUtil.Max( start, end );
		}

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			// Passes the component on to the owned brushes and stroke so they use the same one as
			// the range.
			base.SetComponent( gaugeComponent );
			this.BrushElements.SetComponent( gaugeComponent );
			if ( this.StrokeElement != null )
				this.StrokeElement.SetComponent( gaugeComponent );
		}

		internal override bool ShouldSerialize()
		{
			// Any part that differs from its default forces persistence. Visible counts only when
			// false, because true is its default.
			return base.ShouldSerialize() || this.BrushElements.ShouldSerialize() ||
				( this.StrokeElement != null && this.StrokeElement.ShouldSerialize() ) ||
				this._StartValue != null || this._EndValue != null || !this._Visible;
		}

		/// <summary>
		/// Adds the primitives of the range to the scene.
		/// </summary>
		public abstract void FillSceneGraph( PrimitiveCollection scene, Rectangle gaugeBounds );

		#endregion // Methods
	}

	#endregion // GaugeRange

	#region GaugeRangeCollection

	/// <summary>
	/// Abstract base class for the collections of <see cref="GaugeRange"/> objects.
	/// </summary>
	public abstract class GaugeRangeCollection : GaugeCollectionBase
	{
		/// <summary>
		/// Initializes a new instance of <see cref="GaugeRangeCollection"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeRangeCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		/// <summary>
		/// Returns the range at the <paramref name="index"/>.
		/// </summary>
		public GaugeRange GetRange( int index )
		{
			// The as cast yields null for an item that is not a GaugeRange.
			return this.GetItem( index ) as GaugeRange;
		}
	}

	#endregion // GaugeRangeCollection
}
