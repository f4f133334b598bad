using System.ComponentModel;
using System.Drawing;

using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
    #region LinearGaugeScaleLabelsAppearance Class

	/// <summary>
	/// Defines settings to configure labels on linear scales.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The LinearGaugeScaleLabelsAppearance class is used to define the appearance of LinearGaugeScale Labels. Besides padding around the text, as well as fonts and color, the labels can be configured to appear in relationship to tickmarks and markers.
	/// </para>
	/// </remarks>
	public class LinearGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance
	{

		#region Private Variables

		private Shadow _Shadow;
		/// <summary>
		/// BelowMarkers is also named by the DefaultValue attribute and by ShouldSerialize; all
		/// three must change together or the designer persists the wrong state.
		/// </summary>
		private LinearTickmarkZPosition _ZPosition = LinearTickmarkZPosition.BelowMarkers;

		#endregion //Private Variables	
	
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <b>LinearGaugeScaleLabelsAppearance</b> class.
		/// </summary>
		public LinearGaugeScaleLabelsAppearance( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <b>LinearGaugeScaleLabelsAppearance</b> class for the specified gauge component.
		/// </summary>
		protected internal LinearGaugeScaleLabelsAppearance( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// Created with the same component as its owner; SetComponent re-points it later.
			this._Shadow = new Shadow( gaugeComponent );
		}
		 
		#endregion //Constructor
	
		#region Properties

		#region Shadow

		/// <summary>
		/// Returns the Shadow object which can be used to define a shadow which is drawn with the labels.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The Shadow can be used to define a drop shadow to carry over with text labels. This not only defines how close to the actual text the shadow appears, but also whether the text also appears as the shadow and what color the shadow appears.
		/// </para>
		/// </remarks>
		/// <seealso cref="Shadow"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScaleLabelsAppearance_Shadow")]
		public virtual Shadow Shadow
		{
			get
			{
				return this._Shadow;
			}
		}

		/// <summary>
		/// Wether the <see cref="Shadow"/> object has been modified.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeShadow( )
		{
			// The shadow is persisted only when it reports its own changes from its defaults.
			return null != this._Shadow && this._Shadow.ShouldSerialize( );
		}


		#endregion //Shadow
		
		#region ZPosition

		/// <summary>
		/// Indicates whether the scale labels should appear above or below the markers. Default is LinearTickmarkZPosition.BelowMarkers.
		/// </summary>
		/// <seealso cref="LinearTickmarkZPosition"/>
		[DefaultValue( LinearTickmarkZPosition.BelowMarkers )]
		[LocalizedDescription("SR_LinearGaugeScaleLabelsAppearance_ZPosition")]
		public virtual LinearTickmarkZPosition ZPosition
		{
			get
			{
				return this._ZPosition;
			}
			set
			{
				this._ZPosition = value;
				// Invalidate so a changed z-order is redrawn.
				this.Invalidate();
			}
		}

		#endregion //ZPosition	
	
		#endregion //Properties

		#region Methods

		#region Clone

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns></returns>
		public override LabelAppearance Clone( )
		{
			// The parameterless constructor leaves the copy without a component; SetComponent
			// below supplies it.
			LinearGaugeScaleLabelsAppearance result = new LinearGaugeScaleLabelsAppearance( );
			result.Extent = this.Extent;

            // Without a brush element the copy keeps its own default rather than sharing one.
            if (this.BrushElement != null)
                result.BrushElement = this.BrushElement.OnClone() as BrushElement;

			result.RotationAngle = this.RotationAngle;
			// The font is cloned so the copy does not share the original Font instance.
			result.Font = this.Font.Clone( ) as Font;
			result.FormatString = this.FormatString;
			result.Frequency = this.Frequency;
			result.SetComponent( this.GaugeComponent );
			// Assigned to the field because Shadow has no setter; this replaces the shadow built
			// by the constructor.
			result._Shadow = this.Shadow.Clone();
			result.ZPosition = this.ZPosition;
			return result;
		}

		#endregion //Clone

		#endregion //Methods

		#region Protected/Internal

		#region SetComponent

	/// <summary>
	/// Passes the component down so the brush element and shadow share the owner's component.
	/// </summary>
	internal protected override void SetComponent( IGaugeComponent gaugeComponent )              
		{
			base.SetComponent( gaugeComponent );

            if (this.BrushElement != null)
                this.BrushElement.SetComponent(gaugeComponent);

			this.Shadow.SetComponent( gaugeComponent );
		}

		#endregion //SetComponent	
	
		#region ShouldSerialize

		internal override bool ShouldSerialize( )
		{
			// Any part differing from its default makes the whole appearance persist.
			return base.ShouldSerialize( )
				|| this.ShouldSerializeBrushElements()
				|| this.ShouldSerializeShadow()
				|| this._ZPosition != LinearTickmarkZPosition.BelowMarkers;
		}

		#endregion //ShouldSerialize	

		#endregion //Protected/Internal
	}

	#endregion //LinearGaugeScaleLabelsAppearance Class
}
