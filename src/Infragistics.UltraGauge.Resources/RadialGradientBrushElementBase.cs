using System.Drawing;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines an object that defines a circular gradient.
	/// </summary>
	public abstract class RadialGradientBrushElementBase : BrushElement
	{
		#region Constructor

		protected RadialGradientBrushElementBase( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) { }

		#endregion // Constructor

		#region Properties

		#region CenterPoint

		/// <summary>
		/// Gets or sets the center of the rectangle used to set the bounds of the path that defines the area of the gradient.
		/// </summary>
		[TypeConverter( typeof( PointFConverter ) )]
		[DefaultValue( typeof( PointF ), "75, 25" )]
		[LocalizedDescription("SR_RadialGradientBrushElementBase_CenterPoint")]
		public virtual PointF CenterPoint
		{
			get { return _CenterPoint; }
			// Invalidates on every assignment, even when the new point equals the current one.
			set { _CenterPoint = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Changing this default also requires updating both DefaultValue attributes and the check
		/// in ShouldSerialize.
		/// </summary>
		private PointF _CenterPoint = new PointF( 75, 25 );

		/// <summary>
		/// Gets or sets the center of the rectangle used to set the bounds of the path that defines the area of the gradient.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[DefaultValue( "75, 25" )]
		public virtual string CenterPointString
		{
			get
			{
				return new PointFConverter( ).ConvertTo( this.CenterPoint, typeof( string ) ) as string;
			}
			set
			{
				// Setting through CenterPoint rather than the field makes string-based assignments
				// invalidate the element too.
				this.CenterPoint = (PointF)new PointFConverter( ).ConvertFrom( value );
			}
		}

		#endregion //CenterPoint

		#region CenterPointMeasure

		/// <summary>
		/// Gets/sets the measure used with interpreting the CenterPoint
		/// </summary>
		[DefaultValue( Measure.Percent )]
		[LocalizedDescription("SR_RadialGradientBrushElementBase_CenterPointMeasure")]
		public virtual Measure CenterPointMeasure
		{
			get { return _CenterPointMeasure; }
			set { _CenterPointMeasure = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Percent is also the value ShouldSerialize treats as unchanged.
		/// </summary>
		private Measure _CenterPointMeasure = Measure.Percent;

		#endregion //CenterPointMeasure

		#region FocusScales

		private PointF _FocusScales = PointF.Empty;

		/// <summary>
		/// Gets or sets the horizontal and vertical focus scale. The focus scales determine where the color blending starts from the center of the item being filled.
		/// </summary>
		/// <remarks>
		/// <p class="body">The scales should each be between 0 and 1.  0 indicates that the center color is not represented and 1 indicates that the original color is used throughout the item.</p>
		/// </remarks>
		[TypeConverter( typeof( PointFConverter ) )]
		[DefaultValue( typeof( PointF ), "0, 0" )]
		[LocalizedDescription("SR_RadialGradientBrushElementBase_FocusScales")]
		public virtual PointF FocusScales
		{
			get { return _FocusScales; }
			set { _FocusScales = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Gets or sets the horizontal and vertical focus scale. The focus scales determine where the color blending starts from the center of the item being filled.
		/// </summary>
		/// <remarks>
		/// <p class="body">The scales should each be between 0 and 1.  0 indicates that the center color is not represented and 1 indicates that the original color is used throughout the item.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[DefaultValue( "0, 0" )]
		public virtual string FocusScalesString
		{
			get
			{
				return new PointFConverter( ).ConvertTo( this.FocusScales, typeof( string ) ) as string;
			}
			set
			{
				// Routed through FocusScales so the element is invalidated just as with a direct
				// assignment.
				this.FocusScales = (PointF)new PointFConverter( ).ConvertFrom( value );
			}
		}

		/// <summary>
		/// Returns whether focus scales should serialize.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeFocusScales()
		{
			// PointF.IsEmpty is true only when both X and Y are 0, which matches the "0, 0"
			// default, so (0, 0.5) still serializes.
			return !this.FocusScales.IsEmpty;
		}

		#endregion //FocusScales

		#endregion //Properties

		#region Methods

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			// The literals 75, 25 and Measure.Percent must stay equal to the field initializers
			// and DefaultValue attributes, or an unchanged element will be written out, or a
			// changed one skipped.
			return base.ShouldSerialize() || this._CenterPoint.X != 75 || this._CenterPoint.Y != 25 || this.ShouldSerializeFocusScales( ) || this._CenterPointMeasure != Measure.Percent;
		}

		#endregion //ShouldSerialize

		#endregion //Methods
	}
}
