using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeScaleLabelsAppearance Class

	/// <summary>
	/// Defines how the labels of a <see cref="RadialGaugeScale"/> are drawn.
	/// </summary>
	public class RadialGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance
	{
		#region Private Variables

		private double _SpanMaximum;
		private RadialLabelOrientation _Orientation = RadialLabelOrientation.Horizontal;
		private Shadow _Shadow;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeScaleLabelsAppearance"/>
		/// </summary>
		public RadialGaugeScaleLabelsAppearance( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RadialGaugeScaleLabelsAppearance"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal RadialGaugeScaleLabelsAppearance( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// The shadow shares this appearance's component, and SetComponent keeps the two in
			// step afterwards.
			this._Shadow = new Shadow( gaugeComponent );
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the largest size of a label, as a percent of the distance from the center of the dial to its edge at the label's angle. Fonts are scaled down to fit; 0 leaves them as they are.
		/// </summary>
		[DefaultValue( 0d )]
		public virtual double SpanMaximum
		{
			get { return this._SpanMaximum; }
			set { this._SpanMaximum = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets how the labels are turned.
		/// </summary>
		[DefaultValue( RadialLabelOrientation.Horizontal )]
		public virtual RadialLabelOrientation Orientation
		{
			get { return this._Orientation; }
			set { this._Orientation = value; this.Invalidate(); }
		}

		/// <summary>
		/// Returns the shadow drawn behind the labels.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual Shadow Shadow
		{
			get { return this._Shadow; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns a copy of the appearance.
		/// </summary>
		public override LabelAppearance Clone( )
		{
			RadialGaugeScaleLabelsAppearance result = new RadialGaugeScaleLabelsAppearance( );
			if ( this.BrushElement != null )
				result.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			result.Font = this.Font;
			result.FormatString = this.FormatString;
			result.RotationAngle = this.RotationAngle;
			result.Extent = this.Extent;
			result.Frequency = this.Frequency;
			result.PostInitial = this.PostInitial;
			result.PreTerminal = this.PreTerminal;
			result.EqualFontScaling = this.EqualFontScaling;
			result.SpanMaximum = this.SpanMaximum;
			result.Orientation = this.Orientation;
			// Shadow has no setter, so the field is assigned. The clone gets its own shadow, so
			// edits to the copy leave the source alone.
			result._Shadow = this.Shadow.Clone( );
			// The copy starts with a null component. This final call passes the source's component
			// to the copy and to its shadow.
			result.SetComponent( this.GaugeComponent );
			return result;
		}

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			this.Shadow.SetComponent( gaugeComponent );
		}

		internal override bool ShouldSerialize( )
		{
			// Every persisted property must be checked here or it is not saved. The literals 0 and
			// Horizontal must match the field initialisers and DefaultValue attributes.
			return base.ShouldSerialize( ) || this.ShouldSerializeBrushElements( ) || this._Shadow.ShouldSerialize( ) ||
				this._SpanMaximum != 0 || this._Orientation != RadialLabelOrientation.Horizontal;
		}

		#endregion //Methods
	}

	#endregion //RadialGaugeScaleLabelsAppearance Class
}
