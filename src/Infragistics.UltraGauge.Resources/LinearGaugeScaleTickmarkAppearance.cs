using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	#region LinearGaugeScaleTickmarkAppearance Class

	/// <summary>
	/// Defines the tickmarks of a <see cref="LinearGaugeScale"/>.
	/// </summary>
	public class LinearGaugeScaleTickmarkAppearance : GaugeScaleTickmarkAppearance
	{
		#region Private Members

		/// <summary>
		/// These defaults repeat the DefaultValue attributes and the constants in ShouldSerialize
		/// (BelowMarkers, 1, 2); keep them matched.
		/// </summary>
		private LinearTickmarkZPosition _ZPosition = LinearTickmarkZPosition.BelowMarkers;
		private int _StartWidth = 1;
		private int _EndWidth = 2;
		private Shadow _Shadow;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeScaleTickmarkAppearance"/>
		/// </summary>
		public LinearGaugeScaleTickmarkAppearance( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="LinearGaugeScaleTickmarkAppearance"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal LinearGaugeScaleTickmarkAppearance( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this._Shadow = new Shadow( gaugeComponent );
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets whether the tickmarks are drawn below or above the markers.
		/// </summary>
		[DefaultValue( LinearTickmarkZPosition.BelowMarkers )]
		public virtual LinearTickmarkZPosition ZPosition
		{
			get { return this._ZPosition; }
			// Each setter invalidates so the gauge redraws with the new value.
			set { this._ZPosition = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Gets or sets the width of the tickmarks at their start extent.
		/// </summary>
		[DefaultValue( 1 )]
		public virtual int StartWidth
		{
			get { return this._StartWidth; }
			set { this._StartWidth = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Gets or sets the width of the tickmarks at their end extent.
		/// </summary>
		[DefaultValue( 2 )]
		public virtual int EndWidth
		{
			get { return this._EndWidth; }
			set { this._EndWidth = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Returns the shadow drawn behind the tickmarks.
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
		public virtual LinearGaugeScaleTickmarkAppearance Clone( )
		{
			LinearGaugeScaleTickmarkAppearance appearance = new LinearGaugeScaleTickmarkAppearance( );
			appearance.StartExtent = this.StartExtent;
			appearance.EndExtent = this.EndExtent;
			appearance.Visible = this.Visible;
			// SetComponent runs before _Shadow is replaced below, so it reaches only the
			// constructor's shadow.
			appearance.SetComponent( this.GaugeComponent );
			appearance.Frequency = this.Frequency;
			appearance.PreTerminal = this.PreTerminal;
			appearance.PostInitial = this.PostInitial;
			appearance.StartWidth = this.StartWidth;
			appearance.EndWidth = this.EndWidth;
			appearance.ZPosition = this.ZPosition;
			// Null brush or stroke elements are left unset on the copy instead of being cloned.
			if ( this.BrushElement != null )
				appearance.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			if ( this.StrokeElement != null )
				appearance.StrokeElement = this.StrokeElement.Clone( );
			// Set through the field because Shadow is read-only.
			appearance._Shadow = this.Shadow.Clone( );
			return appearance;
		}

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			// Keeps the shadow on the same component as the tickmarks.
			this.Shadow.SetComponent( gaugeComponent );
		}

		internal override bool ShouldSerialize( )
		{
			// The constants 1 and 2 are the StartWidth and EndWidth defaults; _Shadow is set by
			// every constructor, so it is not null-checked here.
			return base.ShouldSerialize( ) || this.ShouldSerializeBrushElements( ) || this.ShouldSerializeStrokeElement( ) ||
				this._Shadow.ShouldSerialize( ) || this._ZPosition != LinearTickmarkZPosition.BelowMarkers ||
				this._StartWidth != 1 || this._EndWidth != 2;
		}

		#endregion //Methods
	}

	#endregion //LinearGaugeScaleTickmarkAppearance Class
}
