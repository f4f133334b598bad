using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	#region LinearGauge Class

	/// <summary>
	/// A gauge whose scales run along a straight line.
	/// </summary>
	public class LinearGauge : Gauge
	{
		#region Member Variables

		private LinearOrientation _Orientation = LinearOrientation.Horizontal;
		private LinearGaugeScaleCollection _Scales;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Constructs a new instance of <b>LinearGauge</b>
		/// </summary>
		public LinearGauge( ) : this( null )
		{
		}

		/// <summary>
		/// Constructs a new instance of <b>LinearGauge</b>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected internal LinearGauge( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// The scales are told their gauge at once; a needle finds its gauge through
			// Scale.Gauge and draws nothing without it.
			this._Scales = new LinearGaugeScaleCollection( gaugeComponent );
			this.Scales.SetGauge( this );
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Gets or sets whether the gauge is vertical or horizontal.
		/// </summary>
		[DefaultValue( LinearOrientation.Horizontal )]
		public virtual LinearOrientation Orientation
		{
			get { return this._Orientation; }
			set { this._Orientation = value; this.Invalidate( ); }
		}

		/// <summary>
		/// Gets the scales of the gauge.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual LinearGaugeScaleCollection Scales
		{
			get { return this._Scales; }
		}

		/// <summary>
		/// Returns true if the <see cref="Scales"/> should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeScales( )
		{
			return this._Scales != null && this._Scales.ShouldSerialize( );
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds the gauge and each of its scales to the scene.
		/// </summary>
		public override void FillSceneGraph( PrimitiveCollection scene )
		{
			// The gauge's own primitives go into the scene before those of any scale.
			base.FillSceneGraph( scene );

			// Scales are laid out against RenderBounds, not Bounds.
			foreach ( LinearGaugeScale scale in this.Scales )
				scale.FillSceneGraph( scene, this.RenderBounds );
		}

		/// <summary>
		/// Returns a copy of the gauge.
		/// </summary>
		public virtual LinearGauge Clone( )
		{
			// Built through the public constructor, so the component is applied afterwards with
			// SetComponent.
			LinearGauge instance = new LinearGauge( );
			instance.Bounds = this.Bounds;
			instance.BoundsMeasure = this.BoundsMeasure;
			if ( this.BrushElement != null )
				instance.BrushElement = this.BrushElement.OnClone( ) as BrushElement;
			if ( this.StrokeElement != null )
				instance.StrokeElement = this.StrokeElement.Clone( );
			if ( this.Margin != null )
				instance.Margin = this.Margin.Clone( );
			instance.SetComponent( this.GaugeComponent );
			instance.Key = this.Key;
			instance.RenderBounds = this.RenderBounds;
			instance.Orientation = this.Orientation;
			// Scales has no setter, so the field is replaced directly; SetGauge then points the
			// copied scales at the copy rather than at this gauge.
			instance._Scales = this.Scales.Clone( ) as LinearGaugeScaleCollection;
			instance.Scales.SetGauge( instance );
			instance.Visible = this.Visible;
			instance.CornerExtent = this.CornerExtent;
			instance.Square = this.Square;
			return instance;
		}

		/// <summary>
		/// Returns a copy of the gauge.
		/// </summary>
		protected internal override GaugeCollectionObject OnClone( )
		{
			return this.Clone( );
		}

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			this.Scales.SetComponent( gaugeComponent );
		}

		internal override bool ShouldSerialize( )
		{
			// Horizontal is the default, matching the field initializer and the DefaultValue
			// attribute.
			return base.ShouldSerialize( ) || this.ShouldSerializeScales( ) || this._Orientation != LinearOrientation.Horizontal;
		}

		/// <summary>
		/// Returns the name of the gauge and its key.
		/// </summary>
		public override string ToString( )
		{
			string toString = SR.GetString( "SR_Linear_Gauge" );
			// The key is appended only when it is non-empty.
			if ( this.Key != null && this.Key.Length > 0 )
				toString += @": " + this.Key;
			return toString;
		}

		#endregion //Methods
	}

	#endregion //LinearGauge Class
}
