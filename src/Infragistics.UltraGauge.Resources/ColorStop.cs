using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A type that defines a particular color and the stop value where it occurs.
	/// </summary>
	/// <remarks>
	/// <p class="body"><see cref="ColorStop"/> objects are used within the <b>MultiStopRadialGradientBrushElement</b> or <b>MultiStopLinearGradientBrushElement</b> objects to provide color stops in a gradient.</p>
	/// </remarks>
	public class ColorStop : GaugeCollectionObject
	{
		#region Constructor

		/// <summary>
		/// Constructor for the <see cref="ColorStop"/> object.
		/// </summary>
		public ColorStop()
			: this( null )
		{
		}

		protected internal ColorStop( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) { }

		#endregion // Constructor

		#region Properties

		#region Color

		/// <summary>
		/// Empty is the default and is not persisted; ShouldSerialize tests IsEmpty to match the
		/// DefaultValue of "".
		/// </summary>
		private Color _Color = Color.Empty;

		/// <summary>
		/// Indicates the color of this instance.
		/// </summary>
		[DefaultValue( typeof( Color ), "" )]
		[LocalizedDescription("SR_ColorStop_Color")]
		public virtual Color Color
		{
			get
			{
				return this._Color;
			}
			set
			{
				// Unlike the BrushElement setters, this setter does not call Invalidate.
				this._Color = value;
			}
		}

		#endregion //Color

		#region Stop

		private float _Stop;

		/// <summary>
		/// Indicates the value with the collection where this colors appears.
		/// </summary>
		[DefaultValue( 0.0f )]
		[LocalizedDescription("SR_ColorStop_Stop")]
		public virtual float Stop
		{
			get { return this._Stop; }
			set { this._Stop = value; }
		}

		#endregion //Stop

		#endregion //Properties

		#region Methods

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public virtual ColorStop Clone( )
		{
			// Copies the color, component, key and stop, so the clone matches the source in every
			// stored field.
			ColorStop clone = new ColorStop( )
			{
				Color = this.Color
			};
			clone.SetComponent( this.GaugeComponent );
			clone.Key = Key;
			clone.Stop = this.Stop;
			return clone;
		}
		#endregion // Clone

		#region OnClone

		/// <summary>
		/// Called when the base behavior to 'clone' the current GaugeCollectionObject is suppressed.  This method should be used to create  
		/// an exact copy of the component except for the attachment to the owner. The returned component should be completely initialized
		/// and not require any additional action before it can be added to an owner's collection
		/// </summary>
		/// <returns>A copy of the current GaugeCollectionObject</returns>
		/// <remarks>
		/// <p class="body">This method is called if a derived class sets the <see cref="GaugeCollectionObject.Cloneable"/> property to <b>false</b>.</p>
		/// </remarks>
		/// <seealso cref="GaugeCollectionObject.Cloneable"/>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone( );
		}

		#endregion // OnClone

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			// Persisted when the color is set or the stop is nonzero; the stop is compared exactly
			// with 0.0f, matching its DefaultValue.
			return base.ShouldSerialize() || !this._Color.IsEmpty || this._Stop != 0.0f;
		}

		#endregion //ShouldSerialize

		#endregion //Methods
	}
}
