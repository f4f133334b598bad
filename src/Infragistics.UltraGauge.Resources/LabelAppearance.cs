using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	#region LabelAppearance Class

	/// <summary>
	/// Defines how labels are drawn.
	/// </summary>
	public class LabelAppearance : GaugeAppearanceObject
	{
		#region Private Variables

		private BrushElementCollection _BrushElements = new BrushElementCollection();
		private Font _Font = Text.FONT_DEFAULT;
		private string _FormatString = "<DATA_VALUE>";
		private double _RotationAngle;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="LabelAppearance"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public LabelAppearance( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the brush for filling the labels. Labels without a brush are not drawn.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual BrushElement BrushElement
		{
			// Only the first brush counts; the setter keeps the collection to that single entry,
			// and the collection is what gets persisted.
			get { return this.BrushElements.Count > 0 ? this.BrushElements[ 0 ] : null; }
			set
			{
				// Clearing first makes the assigned brush the only entry, so the getter returns
				// exactly what was set.
				this.BrushElements.Clear();
				this.BrushElements.Add( value );
				// Hands the brush this appearance's component, so it invalidates the same host.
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
		public bool ShouldSerializeBrushElements( )
		{
			return this._BrushElements.ShouldSerialize( );
		}

		/// <summary>
		/// Gets or sets the font of the labels.
		/// </summary>
		public virtual Font Font
		{
			get { return this._Font; }
			set { this._Font = value; this.Invalidate(); }
		}

		/// <summary>
		/// Determines if the Font should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeFont( )
		{
			// Font.Equals compares the font's properties, so an equal font built separately is not
			// persisted either.
			return !Text.FONT_DEFAULT.Equals( this._Font );
		}

		/// <summary>
		/// Gets or sets the format of the labels, in which keywords such as &lt;DATA_VALUE:0&gt; are replaced.
		/// </summary>
		[DefaultValue( "<DATA_VALUE>" )]
		public virtual string FormatString
		{
			get { return this._FormatString; }
			set { this._FormatString = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the angle, in degrees, by which the labels are turned.
		/// </summary>
		[DefaultValue( 0d )]
		public virtual double RotationAngle
		{
			get { return this._RotationAngle; }
			set { this._RotationAngle = value; this.Invalidate(); }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns a copy of the appearance.
		/// </summary>
		public virtual LabelAppearance Clone( )
		{
			// Only the first brush element is deep-copied; the font is assigned as is, not copied.
			LabelAppearance result = new LabelAppearance( this.GaugeComponent );
			if ( this.BrushElement != null )
				result.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			result.Font = this.Font;
			result.FormatString = this.FormatString;
			result.RotationAngle = this.RotationAngle;
			return result;
		}

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			// Keeps the brushes on the same component as the appearance; without this they would
			// keep referring to their previous host.
			this.BrushElements.SetComponent( gaugeComponent );
		}

		internal override bool ShouldSerialize( )
		{
			// Each literal here must match its field initializer and DefaultValue attribute, or
			// default values are written out and changed ones lost.
			return base.ShouldSerialize( ) || this.ShouldSerializeBrushElements( ) || this.ShouldSerializeFont( ) || this._FormatString != "<DATA_VALUE>" || this._RotationAngle != 0;
		}

		#endregion //Methods
	}

	#endregion //LabelAppearance Class

	#region GaugeScaleLabelsAppearance Class

	/// <summary>
	/// Defines where and how often the labels of a scale are drawn.
	/// </summary>
	public abstract class GaugeScaleLabelsAppearance : LabelAppearance
	{
		#region Private Variables

		/// <summary>
		/// Extent is a percent of the gauge's extent, so 50 places the labels halfway.
		/// </summary>
		private double _Extent = 50;
		private double _Frequency = 1;
		private double _PostInitial;
		private double _PreTerminal;
		private bool _EqualFontScaling = true;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeScaleLabelsAppearance"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeScaleLabelsAppearance( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets where the labels are placed, as a percent of the gauge's extent.
		/// </summary>
		[DefaultValue( 50d )]
		public virtual double Extent
		{
			get { return this._Extent; }
			set { this._Extent = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the interval of the axis between two labels.
		/// </summary>
		[DefaultValue( 1d )]
		public virtual double Frequency
		{
			get { return this._Frequency; }
			set { this._Frequency = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets how far after the start of the axis the labels begin.
		/// </summary>
		[DefaultValue( 0d )]
		public virtual double PostInitial
		{
			get { return this._PostInitial; }
			set { this._PostInitial = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets how far before the end of the axis the labels stop.
		/// </summary>
		[DefaultValue( 0d )]
		public virtual double PreTerminal
		{
			get { return this._PreTerminal; }
			set { this._PreTerminal = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets whether all labels are drawn with the smallest scaled font.
		/// </summary>
		[DefaultValue( true )]
		public virtual bool EqualFontScaling
		{
			get { return this._EqualFontScaling; }
			set { this._EqualFontScaling = value; this.Invalidate(); }
		}

		#endregion //Properties

		#region Methods

		internal override bool ShouldSerialize( )
		{
			// The defaults 50, 1, 0, 0 and true must match the field initializers and DefaultValue
			// attributes above.
			return base.ShouldSerialize( ) || this._Extent != 50 || this._Frequency != 1 ||
				this._PostInitial != 0 || this._PreTerminal != 0 || !this._EqualFontScaling;
		}

		#endregion //Methods
	}

	#endregion //GaugeScaleLabelsAppearance Class
}
