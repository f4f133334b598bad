/*
 * Holds the settings shared by tickmarks on a gauge scale: frequency, post-initial and
 * pre-terminal offsets, visibility, start and end extents, one stroke and a brush collection. Each
 * setter stores its value and then calls Invalidate so the owning gauge redraws. SetComponent
 * passes the gauge component down to the first brush and the stroke, and the BrushElement and
 * StrokeElement setters do the same for values assigned later. This keeps brush and stroke bound
 * to the same gauge as the appearance itself. ShouldSerialize reports whether any scalar setting
 * differs from its default.
 */
using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;


namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Abstract base class for the appearance of tickmarks in a GaugeScale.
	/// </summary>
	public abstract class GaugeScaleTickmarkAppearance : GaugeAppearanceObject
	{
		/// <summary>
		/// The field initializer, the DefaultValue attribute on StartExtent and ShouldSerialize all
		/// use this constant, so the three agree on a default of 90.
		/// </summary>
		internal const double DefaultStartExtent = 90d;

		#region Member Variables
		private double _Frequency = 1;
		private double _PostInitial = 0;
		private double _PreTerminal = 0;
		private bool _Visible = true;
		private double _StartExtent = DefaultStartExtent;
		private double _EndExtent = 100;
		private StrokeElement _StrokeElement = null;
		/// <summary>
		/// The collection is created without a gauge component. The component reaches its first
		/// element only through the BrushElement setter or SetComponent.
		/// </summary>
		private BrushElementCollection _BrushElements = new BrushElementCollection();
        #endregion;

		#region GaugeScaleTickmarkAppearance - protected constructor

		protected GaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
			// This goes through the property setter rather than the field, so the new stroke is
			// bound to gaugeComponent via SetComponent and Invalidate runs.
			this.StrokeElement = new StrokeElement(gaugeComponent);
		}
		#endregion GaugeScaleTickmarkAppearance - protected constructor

		#region Frequency

		[DefaultValue(1d)]
		public virtual double Frequency
		{
			get { return this._Frequency; }
			set 
			{ 
				this._Frequency = value; 
				this.Invalidate(); 
			}
		}
		#endregion Frequency

		#region PostInitial
		[DefaultValue(0d)]
		public virtual double PostInitial
		{
			get { return this._PostInitial; }
			set 
			{ 
				this._PostInitial = value;
				this.Invalidate(); 
			}
		}
		#endregion PostInitial

		#region PreTerminal
		[DefaultValue(0d)]
		public virtual double PreTerminal
		{
			get { return this._PreTerminal; }
			set 
			{ 
				this._PreTerminal = value;
				this.Invalidate(); 
			}
		}
		#endregion PreTerminal

		#region Visible

		[DefaultValue(true)]
		public virtual bool Visible
		{
			get { return this._Visible; }
			set 
			{ 
				this._Visible = value; 
				this.Invalidate(); 
			}
		}
		#endregion Visible

		#region EndExtent

		[DefaultValue(100d)]
		public virtual double EndExtent
		{
			get { return this._EndExtent; }
			set 
			{ 
				this._EndExtent = value; 
				this.Invalidate(); 
			}
		}
		#endregion EndExtent

		#region StartExtent

		[DefaultValue(DefaultStartExtent)]
		public virtual double StartExtent
		{
			get { return this._StartExtent; }
			set 
			{ 
				this._StartExtent = value; 
				this.Invalidate(); 
			}
		}
		#endregion StartExtent

		#region StrokeElement
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty) ]
		public virtual StrokeElement StrokeElement
		{
			get { return this._StrokeElement; }
			set 
			{
				this._StrokeElement = value;

				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
		}
		#endregion StrokeElement

		#region ToString

		public override string ToString()
		{
			return "Tickmark Appearance";
		}
		#endregion ToString

		#region BrushElement
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get 
			{ 
				// Only the first brush of the collection is exposed here. The result is null when
				// the collection is null or empty.
				return (this.BrushElements != null && this.BrushElements.Count > 0)
					? this.BrushElements[0]
					: null;
			}
			set
			{ 
				// Any existing brushes are discarded first, so the collection ends with value as
				// its first and only element, and the getter returns it.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}
		#endregion BrushElement

		#region BrushElements
		/// <summary>
		/// Returns the collection of next <see cref="BrushElement">BrushElements</see>
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>BrushElements</b> property returns a <see cref="BrushElementCollection">BrushElementCollection</see>. 
		/// This is a collection of brush elements that, combined, define
		/// the appearance of a <b>GaugeScaleTickmark's</b> brush(es).
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> A <b>GaugeScaleTickmark</b> can have more than 1 brush.
		/// </p>
		/// <p class="body">
		/// Through this object you can set the 
		/// <b>BrushStyle</b> (property of <see cref="BrushElement"/>), and 
		/// other appearance properties of this <see cref="GaugeScaleTickmarkAppearance">GaugeScaleTickmarkAppearance</see>.
		/// </p>
		/// </remarks>
		/// <version>Infragistics 9.3</version>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public BrushElementCollection BrushElements
		{
			get { return this._BrushElements; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return this._BrushElements != null && this._BrushElements.ShouldSerialize();
		}
		#endregion BrushElements

		#region ShouldSerialize
		internal override bool ShouldSerialize()
		{
			// Each scalar field is compared with its default, and the result is true as soon as
			// one differs. For example, Frequency 2 or StartExtent 80 makes it true even when
			// every other setting is at its default.
			return base.ShouldSerialize() || _Frequency != 1 || _PreTerminal != 0 || _StartExtent != DefaultStartExtent || _EndExtent != 100 || _PostInitial != 0 || _Visible != true;
		}

		#endregion ShouldSerialize

		#region SetComponent

		/// <summary>
		/// Sets the gauge component.
		/// </summary>
		/// <param name="gaugeComponent">Gauge that this item is associated with</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			// Only the first brush is re-bound, matching what the BrushElement getter exposes. The
			// null checks skip an empty collection or a stroke set to null.
			if (this.BrushElement != null)
				this.BrushElement.SetComponent(gaugeComponent);

			if (this.StrokeElement != null)
				this.StrokeElement.SetComponent(gaugeComponent);
		}

		#endregion SetComponent

	}
}
