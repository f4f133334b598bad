using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Abstract base class for markers.
	/// </summary>
	public abstract class GaugeMarker : GaugeCollectionObject
	{
		#region Private Vars
		private GaugeMarkerResponse _Response;
		private BrushElementCollection _BrushElements = new BrushElementCollection();
		private StrokeElement _StrokeElement;
		private List<GaugeRange> _RangesInside = new List<GaugeRange>();
		private bool _Visible = true;
		private object _Value;
		private	object _Precision;
		#endregion //Private Vars

		#region Constructor
		protected GaugeMarker( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this.StrokeElement = new StrokeElement( gaugeComponent );
			this._Response = new GaugeMarkerResponse( gaugeComponent, this as IHaveAxis );
		}

		#endregion //Constructor

		#region Public Properties
		/// <summary>
		/// Returns a response object associated with this marker.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_GaugeMarker_Response" )]
		public virtual GaugeMarkerResponse Response 
		{
			get { return this._Response;  } 
		}

		/// <summary>
		/// Gets or sets the pen for stroking the markers.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_GaugeMarker_StrokeElement" )]
		public virtual StrokeElement StrokeElement
		{
			get { return this._StrokeElement; }
			set { this._StrokeElement = value; if ( value != null ) value.SetComponent( this.GaugeComponent ); this.Invalidate();} 
		}

		/// <summary>
		/// Returns true if the <see cref="StrokeElement"/> should be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeStrokeElement( )
		{
			return this._StrokeElement != null && this._StrokeElement.ShouldSerialize();
		}

		/// <summary>
		/// Gets or sets the brush for filling the interior of the markers.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "SR_GaugeMarker_BrushElement" )]
		public virtual BrushElement BrushElement 
		{
			get
			{ 	
				if ( BrushElements != null && BrushElements.Count > 0 )
					return BrushElements[0];

				return null;			
		
			}
			
			set 
			{ 
				this.BrushElements.Clear(); 
				this.BrushElements.Add( value ); 
				if ( value != null )
					value.SetComponent( this.GaugeComponent );
				this.Invalidate();
			} 
		}

		/// <summary>
		/// Returns the BrushElementCollection for this marker.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public BrushElementCollection BrushElements 
		{ 
			get { return this._BrushElements; } 
		}

		/// <summary>
		/// Determines if the BrushElements should be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBrushElements( )
		{
			return this._BrushElements != null && this._BrushElements.ShouldSerialize();
		}

		/// <summary>
		/// Gets or sets the marker value.
		/// </summary>
		[Editor( "Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, " + AssemblyRef.GaugeDesignDll, typeof( System.Drawing.Design.UITypeEditor ) )]
		[TypeConverter( typeof( ScalarValueConverter ) )]
		[DefaultValue( null )]
		[NotifyParentProperty( true )]
		public virtual object Value
		{
			get { return _Value; }
			set 
			{ 
				bool valueChanged = !MathUtil.ScalarValueCompare( value, this.Value );
				this._Value = value; 
				if (valueChanged)
					this.OnValueChanged();

				if ( this.Response.Enabled )
					this.Response.NewValue( value );
				else
					this.Invalidate();
			}
		}


		/// <summary>
		/// Gets or sets the value as a string (used for text serialization of the gauge). You probably want to use <see cref="Value"/> unless you are parsing a gauge from serialization.
		/// </summary>
		[ DefaultValue((string)null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[Browsable( false ), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string ValueString
		{
			get 
			{
				if ( null == this.Value )
					return null;
				else
					return (new ScalarValueConverter()).ConvertTo( null, CultureInfo.InvariantCulture, this.Value, typeof(string) ) as string;
			}
			set 
			{ 
				this.Value = (new ScalarValueConverter()).ConvertFrom( null, CultureInfo.InvariantCulture, value );
			}
		}

		/// <summary>
		/// The ranges that the marker's value is in.
		/// </summary>
		private List<GaugeRange> RangesInside 
		{
			get { return this._RangesInside; }
		}

		protected virtual void SetRangesInside( List<GaugeRange> rangesInside )
		{
			Infragistics.Win.UltraWinGauge.UltraGauge ultraGauge = this.GaugeComponent as Infragistics.Win.UltraWinGauge.UltraGauge;

			// eliminate any ranges that the marker is no longer in
			for (int i = 0; i < this.RangesInside.Count; i++)
			{
				GaugeRange range = this.RangesInside[i];
				// stop tracking which ranges the value is in
				if (!rangesInside.Contains(range))
				{
					if (null != ultraGauge)
						ultraGauge.OnRangeLeave( new RangeEventArgs( range, this ) );

					this.RangesInside.RemoveAt(i);
					i--;
				}
				else
					rangesInside.Remove( range );	// eliminate it from the pending list
			}

			// Don't fire the event within the loop. If they set a breakpoint
			// we end up see stale data.
			for (int i = 0; i < rangesInside.Count; i++)
			{
				if (null != ultraGauge)
				{
					GaugeRange range = rangesInside[i];
					ultraGauge.OnRangeEnter( new RangeEventArgs( range, this ) );
				}
			}

			// Start tracking the newly entered ranges.
			//
			this.RangesInside.AddRange( rangesInside );
			rangesInside.Clear();
		}

		internal void UpdateRangesInside( )
		{
			if (null == this.GaugeComponent)
				return;

			double dvalue = MathUtil.GetDouble( this.Value );
			DateTime dtvalue = DateTime.MinValue;

			if (this.Value is DateTime)
				dtvalue = (DateTime)this.Value;

			GaugeScale scale = this.GetScale();
			if ( scale != null )
			{
				GaugeRangeCollection ranges = scale.GetRanges();
				if ( ranges != null )
				{
					List<GaugeRange> rangesInside = new List<GaugeRange>();


					for ( int i = 0; i < ranges.Count; i++ )
					{
						GaugeRange range = ranges.GetRange(i);
						if (range != null && ( range.InRange( dvalue ) || range.InRange( dtvalue ) ) )
						{
							rangesInside.Add( range );
						}
					}

					SetRangesInside( rangesInside );
				}
			}
		}

		protected virtual void OnValueChanged( )
		{
			if (null != this.GaugeComponent)
				this.GaugeComponent.OnMarkerValueChanged( new MarkerEventArgs( this ) );

			UpdateRangesInside();
		}

		/// <summary>
		/// Gets or sets the marker precision.
		/// </summary>
		[Editor( "Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, " + AssemblyRef.GaugeDesignDll, typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription( "SR_GaugeMarker_Precision" )]
		[TypeConverter( typeof( ScalarValueConverter ) )]
		[DefaultValue( null )]
		[NotifyParentProperty( true )]
		public virtual object Precision
		{
			get { return this._Precision; }
			set { this._Precision = value; this.Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the precision as a string (used for text serialization of the gauge). You probably want to use <see cref="Precision"/> unless you are parsing a gauge from serialization.
		/// </summary>
		[ DefaultValue((string)null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[Browsable( false ), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string PrecisionString
		{
			get 
			{
				if ( null == this.Precision )
					return null;
				else
					return (new ScalarValueConverter()).ConvertTo( null, CultureInfo.InvariantCulture, this.Precision, typeof(string) ) as string;
			}
			set 
			{ 
				this.Precision = (new ScalarValueConverter()).ConvertFrom( null, CultureInfo.InvariantCulture, value );
			}
		}

		/// <summary>
		/// Gets or sets whether or not the marker is visible.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "SR_GaugeMarker_Visible" )]
		public virtual bool Visible 
		{
			get { return this._Visible; }
			set { this._Visible = value; this.Invalidate();}
		}
		#endregion //Public Properties

		#region Methods
		/// <summary>
		/// Sets the associated GaugeComponent.
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			if ( this.BrushElement != null )
				this.BrushElement.SetComponent( this.GaugeComponent );
			if ( this.StrokeElement != null )
				this.StrokeElement.SetComponent( this.GaugeComponent );
			
			this.Response.SetComponent( gaugeComponent );

			this.UpdateRangesInside();
		}
		#endregion //Methods

		#region Abstract Methods
		/// <summary>
		/// Fills the SceneGraph.
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="gaugeBounds"></param>
		public abstract void FillSceneGraph( PrimitiveCollection scene, Rectangle gaugeBounds );
		/// <summary>
		/// Returns the scale.
		/// </summary>
		/// <returns></returns>
		public abstract GaugeScale GetScale( );
		#endregion //Abstract Methods
	}
}
