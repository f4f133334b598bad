using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
    #region LinearGaugeScale Class

	/// <summary>
	/// Definition for a linear gauge scale.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// A scale in a linear gauge is a structural element that controls how the axis of the scale maps onto the gauge.  The scale defines how far along the axis it starts and ends, as well as how far away from the main axis it falls.
	/// </para>
	/// <para class="body">
	/// In addition to defining the outline of the scale, it also has a foreground brush and stroke which define how the scale is drawn, according to which BrushElement and StrokeElement are used.
	/// </para>
	/// <para class="body">
	/// The scale also defines tickmarks and labels which are drawn along the axis.
	/// </para>
	/// <para class="body">
	/// Finally, the scale also contains the collections for ranges and markers which highlight portions of the scale and indicate values along it, respectively.
	/// </para>
	/// <para class="body">
	/// The visibility of the scale can be toggled with the Visible property.
	/// </para>
	/// </remarks>
	public class LinearGaugeScale : GaugeScale
	{
		#region Member Variables

		/// <summary>
		/// Extents are percentages of the gauge bounds. These defaults make the scale fill them.
		/// </summary>
		private double _InnerExtent = 0;
		private double _OuterExtent = 100;
		private double _EndExtent = 100;
		private double _StartExtent = 0;
		private bool _Visible = true;

		private LinearGaugeScaleTickmarkAppearance _MajorTickmarks;
		private LinearGaugeScaleTickmarkAppearance _MinorTickmarks;
		private LinearGaugeScaleLabelsAppearance _Labels;

		private LinearGaugeMarkerCollection _Markers;
		private LinearGaugeRangeCollection _Ranges;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of LinearGaugeScale.
		/// </summary>
		public LinearGaugeScale( ) : this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of LinearGaugeScale for the specified gauge component.
		/// </summary>
		protected internal LinearGaugeScale( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
			// The scale starts with its own outline stroke created for the same component.
			this.StrokeElement = new StrokeElement( gaugeComponent );

            _MajorTickmarks = new LinearGaugeScaleTickmarkAppearance(gaugeComponent);
            _MinorTickmarks = new LinearGaugeScaleTickmarkAppearance(gaugeComponent);
            _Labels = new LinearGaugeScaleLabelsAppearance(gaugeComponent);

			// Both collections are bound to this scale straight away, so their items render
			// against it.
			_Markers = new LinearGaugeMarkerCollection( gaugeComponent );
			this.Markers.SetScale( this );
			_Ranges = new LinearGaugeRangeCollection( gaugeComponent );
			this.Ranges.SetScale( this );
		}

		#endregion Constructor

		#region Properties

		#region InnerExtent

		/// <summary>
		/// Specifies the inner edge of the scale as a percentage of the <see cref="LinearGauge">linear gauge</see> component's height or width. Default is 0.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The InnerExtent property works in conjunction with the OuterExtent property to define the beginning and ending positions of the scale relative to the <see cref="LinearGauge">linear gauge</see> component. The positions are given in percentages, relative to the component size. For a <see cref="LinearOrientation">vertical</see> gauge component, specifying 0 for the InnerExtent and 100 for the OuterExtent produces a gauge that starts at the bottom of the component and ends at the top. Specifying 100 for InnerExtent and 200 for OuterExtent produces a gauge that starts 100 percent to the right of the component's left edge and ends 200 percent to the right, creating a gauge that is contained entirely outside of the component. A <see cref="LinearOrientation">horizontal</see> gauge works similarly, with values relative to the left edge of the component instead of the bottom edge.
		/// </para>
		/// <para class="body">
		/// Note that to draw a gauge, the OuterExtent must be greater than the InnerExtent.
		/// </para>
		/// </remarks>
		/// <seealso cref="OuterExtent"/>
		/// <seealso cref="StartExtent"/>
		/// <seealso cref="EndExtent"/>
        [DefaultValue(0d)]
		[LocalizedDescription("SR_LinearGaugeScale_InnerExtent")]
		public virtual double InnerExtent
		{
			get
			{
				return this._InnerExtent;
			}
			set
			{
				this._InnerExtent = value;
                this.Invalidate();
			}
		}

		#endregion //InnerExtent

		#region OuterExtent

		/// <summary>
		/// Specifies the outer edge of the scale as a percentage of the <see cref="LinearGauge">linear gauge</see> component's height or width. Default is 100.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The OuterExtent property works in conjunction with the InnerExtent property to define the beginning and ending positions of the scale relative to the <see cref="LinearGauge">linear gauge</see> component. The positions are given in percentages, relative to the component size. For a <see cref="LinearOrientation">vertical</see> gauge component, specifying 0 for the InnerExtent and 100 for the OuterExtent produces a gauge that starts at the bottom of the component and ends at the top. Specifying 100 for InnerExtent and 200 for OuterExtent produces a gauge that starts 100 percent to the right of the component's left edge and ends 200 percent to the right, creating a gauge that is contained entirely outside of the component. A <see cref="LinearOrientation">horizontal</see> gauge works similarly, with values relative to the left edge of the component instead of the bottom edge.
		/// </para>
		/// <para class="body">
		/// Note that to draw a gauge, the OuterExtent must be greater than the InnerExtent .
		/// </para>
		/// </remarks>
		/// <seealso cref="InnerExtent"/>
		/// <seealso cref="StartExtent"/>
		/// <seealso cref="EndExtent"/>
        [DefaultValue(100d)]
		[LocalizedDescription("SR_LinearGaugeScale_OuterExtent")]
		public virtual double OuterExtent
		{
			get
			{
				return this._OuterExtent;
			}
			set
			{
				this._OuterExtent = value;
				this.Invalidate();
			}
		}

		#endregion //OuterExtent
		
		#region EndExtent

		/// <summary>
		/// Specifies the end of the scale as a percentage of the <see cref="LinearGauge">linear gauge</see> component's height or width. Default is 100.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The EndExtent property works in conjunction with the StartExtent property to define the beginning and ending positions of the scale relative to the <see cref="LinearGauge">linear gauge</see> component. The positions are given in percentages, relative to the component size. For a <see cref="LinearOrientation">vertical</see> gauge component, specifying 0 for the StartExtent and 100 for the EndExtent produces a gauge that starts at the bottom of the component and ends at the top. Specifying 100 for StartExtentand 200 for EndExtent produces a gauge that starts 100 percent to the right of the component's left edge and ends 200 percent to the right, creating a gauge that is contained entirely outside of the component. A <see cref="LinearOrientation">horizontal</see> gauge works similarly, with values relative to the left edge of the component instead of the bottom edge.
		/// </para>
		/// <para class="body">
		/// Note that for the gauge to be visible, the EndExtent must be greater than the StartExtent.
		/// </para>
		/// </remarks>
		/// <seealso cref="InnerExtent"/>
		/// <seealso cref="OuterExtent"/>
		/// <seealso cref="StartExtent"/>
        [DefaultValue(100d)]
		[LocalizedDescription("SR_LinearGaugeScale_EndExtent")]
		public virtual double EndExtent
		{
			get
			{
				return this._EndExtent;
			}
			set
			{
				this._EndExtent = value;
				this.Invalidate();
			}
		}

		#endregion //EndExtent
		
		#region StartExtent

		/// <summary>
		/// Specifies the start of the scale as a percentage of the <see cref="LinearGauge">linear gauge</see> component's height or width. Default is 0.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The StartExtent property works in conjunction with the EndExtent property to define the beginning and ending positions of the scale relative to the <see cref="LinearGauge">linear gauge</see> component. The positions are given in percentages, relative to the component size. For a <see cref="LinearOrientation">vertical</see> gauge component, specifying 0 for the StartExtent and 100 for the EndExtent produces a gauge that starts at the bottom of the component and ends at the top. Specifying 100 for StartExtent and 200 for EndExtent produces a gauge that starts 100 percent to the right of the component's left edge and ends 200 percent to the right, creating a gauge that is contained entirely outside of the component. A <see cref="LinearOrientation">horizontal</see> gauge works similarly, with values relative to the left edge of the component instead of the bottom edge.
		/// </para>
		/// <para class="body">
		/// Note that for the gauge to be visible, the EndExtent must be greater than the StartExtent.
		/// </para>
		/// </remarks>
		/// <seealso cref="InnerExtent"/>
		/// <seealso cref="OuterExtent"/>
		/// <seealso cref="EndExtent"/>
        [DefaultValue(0d)]
		[LocalizedDescription("SR_LinearGaugeScale_StartExtent")]
		public virtual double StartExtent
		{
			get
			{
				return this._StartExtent;
			}
			set
			{
				this._StartExtent = value;
				this.Invalidate();
			}
		}

		#endregion //StartExtent
		
		#region MajorTickmarks

		/// <summary>
		/// Returns the LinearGaugeScaleTickmarkAppearance which defines how the major tickmarks for the scale are drawn.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// A linear gauge can contain any number of tickmarks underneath the scale's axis. A tickmark is a small line segment drawn perpendicular to the axis for given values. Tickmarks help indicate to the user where a particular value falls on the scale.
		/// </para>
		/// <para class="body">
		/// The easiest way to configure the MajorTickmarks is to set whether it is Visible. The tickmarks are calculated from the Frequency of tickmarks, as well as the PreTerminal and PostInitial locations. And the initial location of the tickmarks is determined by the Extent value, which defines how close to the axis to space the tickmarks.
		/// </para>
		/// </remarks>
		/// <seealso cref="MinorTickmarks"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription("SR_LinearGaugeScale_MajorTickmarks")]
		public virtual LinearGaugeScaleTickmarkAppearance MajorTickmarks
		{
			get
			{
				return this._MajorTickmarks;
			}
			set
			{
				this._MajorTickmarks = value;
			}
		}

		/// <summary>
		/// Wether the <see cref="MajorTickmarks"/> object has been modified.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMajorTickmarks( )
		{
			// The setter accepts null, and a null appearance has nothing to serialize.
			return this._MajorTickmarks != null && this._MajorTickmarks.ShouldSerialize( );
		}


		#endregion //MajorTickmarks

		#region MinorTickmarks

		/// <summary>
		/// Returns the LinearGaugeScaleTickmarkAppearance which defines how the minor tickmarks for the scale are drawn.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// A linear gauge can contain any number of tickmarks underneath the scale's axis. A tickmark is a small line segment drawn perpendicular to the axis for given values. Tickmarks help indicate to the user where a particular value falls on the scale.
		/// </para>
		/// <para class="body">
		/// The easiest way to configure tickmarks is to set whether they are <see cref="Visible"/>. The tickmarks are calculated from the <see cref="LinearGaugeScaleTickmarkAppearance.Frequency"/> of tickmarks, as well as the <see cref="LinearGaugeScaleTickmarkAppearance.PreTerminal"/> and <see cref="LinearGaugeScaleTickmarkAppearance.PostInitial"/> locations. And the initial location of the tickmarks is determined by the <see cref="LinearGaugeScaleTickmarkAppearance.StartExtent"/> value, which defines how close to the axis to space the tickmarks.
		/// </para>
		/// </remarks>
		/// <seealso cref="MajorTickmarks"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScale_MinorTickmarks")]
		public virtual LinearGaugeScaleTickmarkAppearance MinorTickmarks
		{
			get
			{
				return this._MinorTickmarks;
			}
			set
			{
				this._MinorTickmarks = value;
			}
		}

		#region Visible

		/// <summary>
		/// Indicates whether the scale is visible. Useful for enabling and disabling the scale without changing its settings.
		/// </summary>
        [DefaultValue(true)]
		[LocalizedDescription("SR_LinearGaugeScale_Visible")]
		public virtual bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				this._Visible = value;
				this.Invalidate();
			}
		}

		#endregion Visible

		/// <summary>
		/// Wether the <see cref="MinorTickmarks"/> object has been modified.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinorTickmarks( )
		{
			return this._MinorTickmarks != null && this._MinorTickmarks.ShouldSerialize( );
		}


		#endregion //MinorTickmarks

		#region Labels

		/// <summary>
		/// Returns the <see cref="LinearGaugeScaleLabelsAppearance"/> object which define how the labels for the scale are drawn.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// In addition to the <see cref="MajorTickmarks"/> and <see cref="MinorTickmarks">minor marks</see>, a <see cref="LinearGauge">linear gauge</see> can contain any number of <see cref="Labels"/> underneath the scale's axis, corresponding to the tickmarks. Labels are easy to enable and disable by setting Labels.Visible.
		/// </para>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScale_Labels")]
		public virtual LinearGaugeScaleLabelsAppearance Labels
		{
			get
			{
				return this._Labels;
			}
		}

		/// <summary>
		/// Wether the <see cref="Labels"/> object has been modified.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLabels( )
		{
			return this._Labels != null && this._Labels.ShouldSerialize( );
		}


		#endregion //Labels

		#endregion Properties

		#region Methods

		#region GetScaleBounds

		/// <summary>
		/// Determines the bounds for a gauge as a rectangle.
		/// </summary>
		/// <param name="gaugeBounds">Rectangle defining the bounds of the creating gauge in normalized coordinates.</param>
		/// <remarks>
		/// <para class="body">
		/// The purpose of this method is to abstract out the process by which a gauge determines its visible portion from the InnerExtent, OuterExtent, StartExtent and EndExtent. For <see cref="LinearOrientation.Vertical">vertical</see> gauges, the Left/Right edges get set from the <see cref="StartExtent"/> and <see cref="EndExtent"/>. The Bottom/Top edges get set from the <see cref="InnerExtent"/> and <see cref="OuterExtent"/> respectively. This is reversed for <see cref="LinearOrientation.Horizontal">horizontal</see> gauges.
		/// </para>
		/// </remarks>
        public virtual Rectangle GetScaleBounds( Rectangle gaugeBounds )
		{
			LinearGauge linearGauge = this.Gauge as LinearGauge;

			if ( null == linearGauge )
				return Rectangle.Empty;

			int left, bottom, right, top;

			if ( LinearOrientation.Vertical == linearGauge.Orientation )
			{
				// In a vertical gauge, StartExtent and EndExtent place the axis along X.
				// InnerExtent and OuterExtent set the band, measured up from the gauge bottom.
				// With gauge bounds (0,0,200,100), extents 10/90 and 0/100 give left 20, right
				// 180, bottom 100 and top 0, so the result is Rectangle(20, 0, 160, 100).
				left   = (int)( gaugeBounds.Left + gaugeBounds.Width * ( this.StartExtent / 100 ) );
				bottom = (int)( gaugeBounds.Bottom - gaugeBounds.Height * ( this.InnerExtent / 100 ) );
				right  = (int)( gaugeBounds.Left + gaugeBounds.Width * ( this.EndExtent / 100 ) );
				top    = (int)( gaugeBounds.Bottom - gaugeBounds.Height * ( this.OuterExtent / 100 ) );
			}
			else
			{
				// A horizontal gauge swaps the roles. Inner and Outer are measured right from the
				// left edge, and Start and End are measured up from the bottom. For gauge bounds
				// (0,0,100,200), Start 0 and End 50 give bottom 200 and top 100.
				left   = (int)( gaugeBounds.Left + gaugeBounds.Width * ( this.InnerExtent / 100 ) );
				bottom = (int)( gaugeBounds.Bottom - gaugeBounds.Height * ( this.StartExtent / 100 ) );
				right  = (int)( gaugeBounds.Left + gaugeBounds.Width * ( this.OuterExtent / 100 ) );
				top    = (int)( gaugeBounds.Bottom - gaugeBounds.Height * ( this.EndExtent / 100 ) );
			}

			// The width goes negative when the second extent of a pair is below the first, and so
			// does the height. The int casts truncate toward zero.
			return new Rectangle( left, top, right - left, bottom - top );
		}

		#endregion //GetScaleBounds

		#region FillSceneGraph

		/// <summary>
		/// Renders the gauge scale into the primitive list.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method adds the primitives that represent the scale to the supplied PrimitiveCollection. The first thing it does is get the bounds of the scale, which calls the GetScaleBounds method, and then draws a Box primitive with that bounds and the foreground brush and stroke.
		/// </para>
		/// <para class="body">
		/// The scale also contains tickmarks and their labels, as well as any ranges and markers. After the main scale is drawn, the collection of Ranges is drawn, followed by the tickmarks and labels which should appear below the markers, as defined in the ZPosition of the LinearGaugeScaleTickmarkAppearance or LinearGaugeScaleLabelsAppearance. Then the collection of Markers is drawn and finally any tickmarks and labels which should appear above the markers.
		/// </para>
		/// <para class="body">
		/// The tickmarks and labels are drawn with the RenderTickmarks and RenderLabels methods, respectively.
		/// </para>
		/// </remarks>
		/// <param name="scene">The primitive collection to add the primitives to. This contains the primitives corresponding to the parent Gauge.</param>
		/// <param name="gaugeBounds">The (already normalized) bounds of the gauge.</param>
		/// <seealso cref="GaugeComponent.FillSceneGraph()"/>
        public override void FillSceneGraph( PrimitiveCollection scene,
			Rectangle gaugeBounds )
		{
			// If scale is invisible, then return.
			//
			if ( ! this.Visible )
				return;

			LinearGauge linearGauge = this.Gauge as LinearGauge;

			// The assert only fires in debug builds; release builds return without drawing
			// anything.
			Debug.Assert( null != linearGauge );

			if ( null == linearGauge )
				return;

			// add the scale box
			//
			Box scaleBox = new Box( );
			scaleBox.BrushElement = this.BrushElement;
			scaleBox.StrokeElement = this.StrokeElement;
			scaleBox.Bounds = this.GetScaleBounds( gaugeBounds );
			scaleBox.Element = this;
            scene.Add(scaleBox);

			// add the ranges
			//
			foreach( LinearGaugeRange range in this.Ranges )
			{
				// Rebinding here keeps each range's Scale pointing at this scale. The range's
				// FillSceneGraph draws nothing without it.
				range.SetScale( this );

				range.FillSceneGraph( scene, gaugeBounds );
			}

			// add the tickmarks & the labels
			//
			if( null != this.Axis )
			{
                // Holds the major values drawn in this layer so that minor tickmarks at the same
                // positions can be dropped. It stays null when majors are not drawn in this layer,
                // and minors are then not filtered.
                Array values;

				// Render major tickmarks below markers.
				if ( LinearTickmarkZPosition.BelowMarkers == this.MajorTickmarks.ZPosition &&
                    this.MajorTickmarks.Visible )
                {
                    values = this.Axis.GetTickmarkValues(MajorTickmarks.Frequency, MajorTickmarks.PostInitial, MajorTickmarks.PreTerminal);
                    this.RenderTickmarks(scene, MajorTickmarks, gaugeBounds, scaleBox.Bounds, values, linearGauge.Orientation);
                }
                else
                    values = null;

				// Render minor tickmarks below markers.
				if ( LinearTickmarkZPosition.BelowMarkers == this.MinorTickmarks.ZPosition &&
                    this.MinorTickmarks.Visible )
                {
					Array minorValues = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency, this.MinorTickmarks.PostInitial, this.MinorTickmarks.PreTerminal );
					// Removes minor values that coincide with a major tickmark drawn in this same
					// layer.
					minorValues = ArrayUtil.Exclude( minorValues, values );
                    this.RenderTickmarks(scene, MinorTickmarks, gaugeBounds, scaleBox.Bounds, minorValues, linearGauge.Orientation);
                }

				// Render the labels below markers
				// 
				if ( LinearTickmarkZPosition.BelowMarkers == Labels.ZPosition )
				{
					Array labelValues = this.Axis.GetTickmarkValues(Labels.Frequency, Labels.PostInitial, Labels.PreTerminal);
                    this.RenderLabels(scene, gaugeBounds, scaleBox.Bounds, labelValues, linearGauge.Orientation);
				}
			}

			// add the markers
			//
			foreach( LinearGaugeMarker marker in this.Markers )
			{
				// Markers are rebound the same way as ranges. Unlike ranges, their visibility is
				// checked here rather than inside the item.
				marker.SetScale( this );

				if ( marker.Visible )
					marker.FillSceneGraph( scene, gaugeBounds );
			}

			// This second pass runs after the markers, so anything set to AboveMarkers is layered
			// on top of them.
			if ( this.Axis != null )
			{
				// Render major tickmarks above markers.
				//
				Rectangle scaleBounds = this.GetScaleBounds( gaugeBounds );
                Array values;
				if ( LinearTickmarkZPosition.AboveMarkers == this.MajorTickmarks.ZPosition &&
                    this.MajorTickmarks.Visible )
                {
                    values = this.Axis.GetTickmarkValues(MajorTickmarks.Frequency, MajorTickmarks.PostInitial, MajorTickmarks.PreTerminal);
                    this.RenderTickmarks(scene, MajorTickmarks, gaugeBounds, scaleBounds, values, linearGauge.Orientation);
                }
                else
                    values = null;

				// Render minor tickmarks above markers.
				//
				if ( LinearTickmarkZPosition.AboveMarkers == this.MinorTickmarks.ZPosition &&
                    this.MinorTickmarks.Visible )
                {
					Array minorValues = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency, this.MinorTickmarks.PostInitial, this.MinorTickmarks.PreTerminal );
					minorValues = ArrayUtil.Exclude( minorValues, values );						
                    this.RenderTickmarks(scene, MinorTickmarks, gaugeBounds, scaleBounds, minorValues, linearGauge.Orientation);
                }

				// Render the labels above markers
				// 
				if ( LinearTickmarkZPosition.AboveMarkers == Labels.ZPosition )
				{
					Array labelValues = this.Axis.GetTickmarkValues(Labels.Frequency, Labels.PostInitial, Labels.PreTerminal);
                    this.RenderLabels(scene, gaugeBounds, scaleBounds, labelValues, linearGauge.Orientation);
				}
			}
		}

		#endregion //FillSceneGraph

		#region RenderTickmarks

		/// <summary>
		/// Adds the primitives for the tickmarks to the supplied PrimitiveCollection
		/// </summary>
		/// <param name="scene">Primitive collection to add the primitives to.</param>
		/// <param name="tickmarks">The appearance to use for the tickmarks.</param>
		/// <param name="gaugeBounds">The (already normalized) bounds of the gauge.</param>
		/// <param name="scaleBounds">The bounds of the scale.</param>
		/// <param name="tickmarkValues">These are the actual value on the axis that the tickmarks correspond with.</param>
		/// <param name="orientation">Indicates whether the gauge is <see cref="LinearOrientation.Vertical">vertical</see> or <see cref="LinearOrientation.Horizontal">horizontal</see> in orientation.</param>
		/// <seealso cref="FillSceneGraph"/>
        public virtual void RenderTickmarks(PrimitiveCollection scene, LinearGaugeScaleTickmarkAppearance tickmarks, Rectangle gaugeBounds, Rectangle scaleBounds, Array tickmarkValues, LinearOrientation orientation)
		{
            // GetValue(i) needs a one-dimensional array. A null array draws nothing.
            if (tickmarkValues != null && 
                    tickmarkValues.Rank == 1 )
			{
				// Occasionally there can be hundreds of thousands of tick marks to be drawn for which
				// we are wasting time. The multiple added lines actually overlap each other. So
				// only every n-th tick mark is drawn, keeping the number drawn at about 5000.
				//
                int skipInterval = Math.Max(1, tickmarkValues.Length / 5000 );

                // The interval uses integer division. 12,000 values give an interval of 2 and
                // 6,000 ticks, while 9,999 values give 1 and every tick is drawn.
                for (int i = 0; i < tickmarkValues.Length; i += skipInterval)
				{
                    object value = tickmarkValues.GetValue(i);

					Point p1, p2;
					// Tick positions along the axis come from the scale bounds. Their extents are
					// percentages of the gauge bounds, not of the scale.
					if ( LinearOrientation.Vertical == orientation )
					{
						// Convert the value into a screen point.
						//
						int xPixel = (int)this.Axis.Map( value, scaleBounds.Left, scaleBounds.Right );

						// Convert the extent values into screen points for drawing.
						//
						p1 = new Point( xPixel, (int)( gaugeBounds.Bottom - gaugeBounds.Height * ( tickmarks.StartExtent / 100 ) ) );
						p2 = new Point( xPixel, (int)( gaugeBounds.Bottom - gaugeBounds.Height * ( tickmarks.EndExtent / 100 ) ) );
					}
					else
					{
						// Convert the value into a screen point.
						//
						int yPixel = (int)this.Axis.Map( value, scaleBounds.Bottom, scaleBounds.Top );

						// Convert the extent values into screen points for drawing.
						//
						p1 = new Point( (int)( gaugeBounds.Left + gaugeBounds.Width * ( tickmarks.StartExtent / 100 ) ), yPixel );
						p2 = new Point( (int)( gaugeBounds.Left + gaugeBounds.Width * ( tickmarks.EndExtent / 100 ) ), yPixel );
					}					

					// Add the tickmarks.
					//
					if ( tickmarks.StartWidth <= 1 && tickmarks.EndWidth <= 1 )
					{
						Line line = new Line( );
						line.StrokeElement = tickmarks.StrokeElement;
						line.P1 = p1;
						line.P2 = p2;
						// Set the tickmarks element as the element for the primitives so the user
						// may capture MouseEnter/Leave and other events on them.
						//
						line.Element = tickmarks;
						// The shadow is added before the tickmark so it is drawn underneath.
						scene.Add( tickmarks.Shadow.GetShadowPrimitive( line ) );
                        scene.Add(line);
					}
					else
					{
						Polygon p = new Polygon( );
						
						if ( LinearOrientation.Vertical == orientation )
						{
							// For example, StartWidth 4 at x 50 puts a at 48 and b at 52.
							PointF a = new PointF( (float)( p1.X - tickmarks.StartWidth / 2.0 ), p1.Y );
							PointF b = new PointF( (float)( p1.X + tickmarks.StartWidth / 2.0 ), p1.Y );
							PointF d = new PointF( (float)( p2.X - tickmarks.EndWidth / 2.0 ), p2.Y );
							PointF c = new PointF( (float)( p2.X + tickmarks.EndWidth / 2.0 ), p2.Y );

							// The order a, d, c, b walks around the outline, so the quadrilateral
							// does not cross itself.
							p.Points = new PointF[4] { a, d, c, b };
						}
						else
						{
							PointF a = new PointF( p1.X, (float)( p1.Y + tickmarks.StartWidth / 2.0 ) );
							PointF b = new PointF( p1.X, (float)( p1.Y - tickmarks.StartWidth / 2.0 ) );
							PointF d = new PointF( p2.X, (float)( p2.Y + tickmarks.EndWidth / 2.0 ) );
							PointF c = new PointF( p2.X, (float)( p2.Y - tickmarks.EndWidth / 2.0 ) );

							p.Points = new PointF[4] { a, d, c, b };
						}

						p.BrushElement = tickmarks.BrushElement;
						p.StrokeElement = tickmarks.StrokeElement;

						// Set the tickmarks element as the element for the primitives so the user
						// may capture MouseEnter/Leave and other events on them.
						//
						p.Element = tickmarks;
						scene.Add( tickmarks.Shadow.GetShadowPrimitive( p ) );
                        scene.Add(p);
					}
				}
			}
		}

		#endregion //RenderTickmarks

		#region RenderLabels

		/// <summary>
		/// Adds the primitives for the labels to the supplied PrimitiveCollection
		/// </summary>
		/// <param name="scene">Primitive collection to add the primitives to.</param>
		/// <param name="gaugeBounds">The (already normalized) bounds of the gauge.</param>
		/// <param name="scaleBounds">The bounds of the scale.</param>
		/// <param name="majorLabelValues">These are the actual value on the axis that the labels correspond with.</param>
		/// <param name="orientation">Indicates whether the gauge is <see cref="LinearOrientation.Vertical">vertical</see> or <see cref="LinearOrientation.Horizontal">horizontal</see> in orientation.</param>
		/// <seealso cref="FillSceneGraph"/>
        public virtual void RenderLabels( PrimitiveCollection scene, Rectangle gaugeBounds, Rectangle scaleBounds, Array majorLabelValues, LinearOrientation orientation )
		{
			// Nothing is drawn for an empty or multi-dimensional array, or for a scale with zero
			// or negative width or height.
			if( majorLabelValues != null && 
				majorLabelValues.Length > 0 &&				
				majorLabelValues.Rank == 1 &&
				scaleBounds.Width > 0 &&
				scaleBounds.Height > 0 )
			{
				// One table is reused for all labels. DATA_VALUE is overwritten for each label
				// before ReplaceKeywords reads it.
				Hashtable environment = new Hashtable( );

				// This is the space per label along the axis: width in a vertical gauge, height in
				// a horizontal one.
				float maxWidth;
				Font defaultScaledFont = null;

				// The division is done on integers before the result becomes a float. Width 100
				// with 7 labels gives 14, and with 150 labels gives 0, so every label is then
				// scaled down. The count includes all values, not only those drawn after skipping.
				if( orientation == LinearOrientation.Vertical )                    
					maxWidth =  scaleBounds.Width / majorLabelValues.Length;				
				else
					maxWidth =  scaleBounds.Height / majorLabelValues.Length;

				// Occasionally there can be hundreds of thousands of labels to be drawn for which
				// we are wasting time. The multiple added labels actually overlap each other. So
				// only every n-th label is drawn, keeping the number drawn at about 5000.
				//
				int skipInterval = Math.Max( 1, majorLabelValues.Length / 5000 );

				for (int i = 0; i < majorLabelValues.Length; i+= skipInterval)
				{
					object value = environment["DATA_VALUE"] = majorLabelValues.GetValue(i); 

					Point p;

					if ( LinearOrientation.Vertical == orientation )
					{
						// Convert the value into a screen point.
						//
						int xPixel = (int)this.Axis.Map( value, scaleBounds.Left, scaleBounds.Right );

						// Convert the extent values into screen points for drawing.
						//
						p = new Point( xPixel, (int)( gaugeBounds.Bottom - gaugeBounds.Height * ( Labels.Extent / 100 ) ) );
					}
					else
					{
						// Convert the value into a screen point.
						//
						int yPixel = (int)this.Axis.Map( value,  scaleBounds.Bottom, scaleBounds.Top );

						// Convert the extent values into screen points for drawing.
						//
						p = new Point( (int)( gaugeBounds.Left + gaugeBounds.Width * ( Labels.Extent / 100 ) ), yPixel );
					}

					// add the labels.  
					//
					Text text			= new Text( );
					text.TextString		= LabelFormatter.ReplaceKeywords( GaugeComponent, environment, Labels.FormatString );
					text.BrushElement	= Labels.BrushElement;
					text.RotationAngle	= Labels.RotationAngle;

					SizeF size	= Platform.GetStringSizePixels( text.TextString, Labels.Font );

					if( orientation == LinearOrientation.Vertical &&
						size.Width > maxWidth )
					{
						// With EqualFontScaling, the first label's font is cached and reused for
						// every later label. This holds even when the first label fitted and kept
						// the unscaled font.
						if( defaultScaledFont != null )
							text.Font = defaultScaledFont;
						else
						{
							// Only the constrained dimension is capped; the other keeps its
							// measured value.
							size = new SizeF( maxWidth, size.Height );
							text.Font = Platform.ScaleFontDown( text.TextString, Labels.Font, size );

							if( Labels.EqualFontScaling )
								defaultScaledFont = text.Font;
						}
					}
					else if( orientation == LinearOrientation.Horizontal &&
						size.Height > maxWidth )
					{
						if( defaultScaledFont != null )
							text.Font = defaultScaledFont;
						else
						{
							size = new SizeF( size.Width, maxWidth );
							text.Font = Platform.ScaleFontDown( text.TextString, Labels.Font, size );

							if( Labels.EqualFontScaling )
								defaultScaledFont = text.Font;
						}
					}
					else
					{
						text.Font = Labels.Font;
						if( Labels.EqualFontScaling )
							defaultScaledFont = text.Font;
					}

                    // The bounds are centred on the mapped point. The size used is the one
                    // measured at Labels.Font, capped only when the font was scaled down in this
                    // iteration.
                    text.Bounds = Rectangle.Round(new RectangleF(p.X - size.Width / 2, p.Y - size.Height / 2, size.Width, size.Height));

					// Set the labels element as the element for the primitives so the user
					// may capture MouseEnter/Leave and other events on them.
					//
					text.Element = this.Labels;

					// The shadow goes in first so it lies beneath the label.
					scene.Add( Labels.Shadow.GetShadowPrimitive( text ) );

                    scene.Add(text);
				}
			}
		}

		#endregion //RenderLabels

		#region Clone

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		public virtual LinearGaugeScale Clone( )
		{
			// The copy is built through the public constructor with no component. SetComponent
			// then passes this scale's component to the copy's brush, stroke and parts.
			LinearGaugeScale scale = new LinearGaugeScale( );

			scale.SetComponent( this.GaugeComponent );

			if ( null != this.BrushElement )
				scale.BrushElement = this.BrushElement.OnClone( ) as BrushElement;

			if ( null != this.StrokeElement )
				scale.StrokeElement = this.StrokeElement.Clone( );

			scale.StartExtent = this.StartExtent;
			scale.EndExtent   = this.EndExtent;
			scale.InnerExtent = this.InnerExtent;
			scale.OuterExtent = this.OuterExtent;
			scale.Key = this.Key;

			// These assignments replace the defaults created by the constructor after SetComponent
			// has already run on them. They go to the fields directly and bypass the setters.
			scale._MajorTickmarks = this.MajorTickmarks.Clone( );
			scale._MinorTickmarks = this.MinorTickmarks.Clone( );
			scale._Labels = this.Labels.Clone( ) as LinearGaugeScaleLabelsAppearance;

			if ( null != this.Axis )
				scale.Axis = this.Axis.OnClone( ) as Axis;

			// SetScale points the copied markers and ranges at the copy, so they render against it
			// rather than against this scale.
			scale._Markers = this.Markers.Clone( ) as LinearGaugeMarkerCollection;
			scale.Markers.SetScale( scale );
			scale._Ranges = this.Ranges.Clone( ) as LinearGaugeRangeCollection;
			scale.Ranges.SetScale( scale );

			scale.Visible = this.Visible;

			return scale;
		}

		internal protected override GaugeCollectionObject OnClone( )
		{
			return this.Clone( );
		}

		#endregion //Clone

		#region ToString

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			// With default extents this gives "Scale: 0-100".
			return "Scale: " + this.StartExtent + "-" + this.EndExtent;
		}

		#endregion //ToString

		#endregion Methods

		#region Protected/Internal

		#region SortedPropertyNames

		/// <summary>
		/// Returns the property names for which to sort the values when displaying them in the XML or HTML dump of the object.
		/// </summary>
		protected override string[] SortedPropertyNames
		{
			get
			{
				string[] names = { "Scale", 
									 "StartExtent", 
									 "EndExtent", 
									 "InnerExtent",
									 "OuterExtent",
									 "BrushElement",
									 "StrokeElement",
									 "Labels",
									 "MajorTickmarks",
									 "MinorTickmarks" };
				return names;
			}
		}

		#endregion //SortedPropertyNames

		#endregion Protected/Internal

		#region LinearGauge-Specific Properties/Methods

		#region Markers

		/// <summary>
		/// Returns the collection of markers for this <see cref="LinearGauge">LinearGauge's</see> scale.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// A marker is a small triangle or circle which appears along the scale of the gauge and serves to point out a particular value. A specialized type of marker is a <see cref="LinearGauge"/> <see cref="LinearGaugeBar">bar</see>, which appears as a solid bar along a section of the scale, allowing finer distinctions in the gauge such as how a value falls in a range.
		/// </para>
		/// <para class="body">
		/// Since a ULtraGauge allows several scales per gauge, multiple scales allow several sets of markers, each with its own appearance.
		/// </para>
		/// </remarks>
		/// <seealso cref="LinearGaugeMarker"/>
		/// <seealso cref="LinearGaugeMarkerCollection"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGauge_Markers")]
		public virtual LinearGaugeMarkerCollection Markers
		{
			get
			{
				return _Markers;
			}
		}

		/// <summary>
		/// Wether the <see cref="Markers"/> collection has been modified.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMarkers( )
		{
			return null != this._Markers && this._Markers.ShouldSerialize( );
		}


		#endregion //Markers

        #region Map

        /// <summary>
        /// Maps the specified value into a location in an existing linear gauge.
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <returns>The mapped location.</returns>
        /// <remarks>
        /// <para class="body">
        /// This method can be used to map a user-specified value to a location in an existing linear gauge. If the value lies outside the range of the axis, or the scale has no axis or gauge, NaN is returned.
        /// </para>
        /// </remarks>
        public virtual double Map( object value )
		{
			// Returns NaN when there is no axis or gauge, or when the value lies outside the axis
			// range.
			if ( null != this.Axis && this.Axis.InsideRange( value ) && null != this.Gauge )
			{
				// Get the bounds of the scale.
				//
				Rectangle bounds = this.GetScaleBounds( this.Gauge.RenderBounds );

				// A vertical gauge maps along X, and a horizontal one along Y with larger values
				// higher up, matching FillSceneGraph.
				if ( LinearOrientation.Vertical == ( this.Gauge as LinearGauge ).Orientation )
					return this.Axis.Map( value, bounds.Left, bounds.Right );
				else
					return this.Axis.Map( value, bounds.Bottom, bounds.Top );
			}
			else
				return double.NaN;
		}
		#endregion //Map

        #region Ranges

		/// <summary>
		/// Returns the collection of <see cref="LinearGaugeRange">LinearGaugeRanges</see> for this <see cref="LinearGauge">LinearGauge's</see> scale.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// LinearGaugeRanges represent a section of a linear gauge and determine how it is highlighted. Each range has a <see cref="LinearGaugeRange.StartValue"/> and <see cref="LinearGaugeRange.EndValue"/> that indicate what section of the scale the range appears over. Ranges tend to be used to indicate a change in degree of something, such as yellow indicated caution for a <see cref="LinearGauge">linear gauge</see> of speed and red indicating danger.
		/// </para>
		/// <para class="body">
		/// The ranges of a linear gauge are managed through the LinearGaugeRangeCollection.
		/// </para>
		/// </remarks>
		/// <seealso cref="LinearGaugeRange"/>
		/// <seealso cref="LinearGaugeRangeCollection"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScale_Ranges")]
		public virtual LinearGaugeRangeCollection Ranges
		{
			get
			{
				return this._Ranges;
			}
		}

		/// <summary>
		/// Wether the <see cref="Ranges"/> collection has been modified.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeRanges( )
		{
			return null != this._Ranges && this._Ranges.ShouldSerialize( );
		}


        #endregion //Ranges

		#endregion LinearGauge-Specific Properties/Methods

        #region Base Class Overrides

		#region GetRanges

		/// <summary>
		/// Gets and returns the ranges for the scale.
		/// </summary>
		public override GaugeRangeCollection GetRanges()
		{
			return this.Ranges;
		}

		#endregion //GetRanges

		#region GetLabels

		/// <summary>
		/// Returns the labels appearance object for the scale.
		/// </summary>
		public override GaugeScaleLabelsAppearance GetLabels()
		{
			return this.Labels;
		}

		#endregion //GetLabels

		#region GetMajorTickmarks

		/// <summary>
		/// Returns the major tickmarks appearance object for the scale.
		/// </summary>
		public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
		{
			return this.MajorTickmarks;
		}

		#endregion //GetMajorTickmarks

		#region GetMinorTickmarks

		/// <summary>
		/// Returns the minor tickmarks appearance object for the scale.
		/// </summary>
		public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
		{
			return this.MinorTickmarks;
		}

		#endregion //GetMinorTickmarks		

		#region SetComponent

		/// <summary>
		/// Associates the <see cref="IGaugeComponent">gauge component</see> with an object. 
		/// </summary>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			// The base class is updated first, then the parts. Labels, tickmarks, markers and
			// ranges are created in the constructor and are used without null checks. Brush,
			// stroke and axis may be null.
			base.SetComponent( gaugeComponent );

            if (this.BrushElement != null)
                this.BrushElement.SetComponent(gaugeComponent);

            if (this.StrokeElement != null)
                this.StrokeElement.SetComponent(gaugeComponent);

			this.Labels.SetComponent( gaugeComponent );

			this.MajorTickmarks.SetComponent( gaugeComponent );
			this.MinorTickmarks.SetComponent( gaugeComponent );

			if ( null != this.Axis )
				this.Axis.SetComponent( gaugeComponent );

			this.Markers.SetComponent( gaugeComponent );
			this.Ranges.SetComponent( gaugeComponent );
		}

		#endregion //SetComponent		

		#endregion //Base Class Overrides

    }

    #endregion //LinearGaugeScale Class
}
