#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;

#endregion // Using directives

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeScale Class

	/// <summary>
	/// Defines an instance of a <see cref="GaugeScale"/> that draws a ring (by design).
	/// </summary>
	public class RadialGaugeScale : GaugeScale
	{
		#region Private Members

		/// <summary>
		/// StartAngle 0 and EndAngle 180 are the defaults. They must match the DefaultValue
		/// attributes and the literals in ShouldSerialize.
		/// </summary>
		private double _StartAngle;
		private double _EndAngle = 180;
		private double _InnerExtentStart = 75;
		private double _InnerExtentEnd = 75;
		private double _OuterExtent = 100;

		private RadialGaugeScaleTickmarkAppearance _MajorTickmarks;
		private RadialGaugeScaleTickmarkAppearance _MinorTickmarks;
		private RadialGaugeScaleLabelsAppearance _Labels;
		private Shadow _Shadow;

		private RadialGaugeMarkerCollection _Markers;
		private RadialGaugeRangeCollection _Ranges;

		private bool _Visible = true;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="RadialGaugeScale"/> class.
		/// </summary>
		public RadialGaugeScale()
			: this( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RadialGaugeScale"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Owner of the object.</param>
		protected internal RadialGaugeScale( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
			this.StrokeElement = new StrokeElement( gaugeComponent );
			_MajorTickmarks = new RadialGaugeScaleTickmarkAppearance( gaugeComponent );
			_MinorTickmarks = new RadialGaugeScaleTickmarkAppearance( gaugeComponent );
			_Labels = new RadialGaugeScaleLabelsAppearance( gaugeComponent );
			_Shadow = new Shadow( gaugeComponent );
			_Markers = new RadialGaugeMarkerCollection( gaugeComponent );
			// The scale is set before any items exist, so items added later receive it through
			// AddItem.
			this.Markers.SetScale( this );
			_Ranges = new RadialGaugeRangeCollection( gaugeComponent );
			this.Ranges.SetScale( this );
		}

		#endregion // Constructor


		#region Public Properties

		#region StartAngle

		/// <summary>
		/// Gets or sets the start angle if the scale in degrees.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns or sets the start angle of the ring. This angle is used to determine the position on the ring for the first array element when ArrayValues property is used.</p>
		/// <p class="body">The angle is measured in degrees with zero referring to the rightmost point.</p>
		/// <p class="body">For example, if the StartAngle setting is zero and the EndAngle setting is 180 the structure of positions on a gauge is as shown in the image below:</p>
		/// <p class="body"><image src="images/RadialGaugeScale_StartAngle_1.gif"/></p>
		/// </remarks>
		[DefaultValue( 0.0 )]
		[LocalizedDescription( "SR_RadialGaugeScale_StartAngle" )]
		public virtual double StartAngle
		{
			get
			{
				return _StartAngle;
			}

			set
			{
				_StartAngle = value;
				this.Invalidate( );
			}
		}

		#endregion // StartAngle

		#region EndAngle

		/// <summary>
		/// Gets or sets the end angle if the scale in degrees.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns or sets the end angle of the ring. This angle is used to determine the position on the ring for the last array element when ArrayValues property is used.</p>
		/// <p class="body">The angle is measured in degrees with zero referring to the rightmost point.</p>
		/// <p class="body">For example, if the StartAngle setting is zero and the EndAngle setting is 180 the structure of positions on a gauge is as shown in the image below:</p>
		/// <p class="body"><image src="images/RadialGaugeScale_StartAngle_1.gif"/></p>
		/// </remarks>
		[DefaultValue( 180.0 )]
		[LocalizedDescription( "SR_RadialGaugeScale_EndAngle" )]
		public virtual double EndAngle
		{
			get
			{
				return _EndAngle;
			}

			set
			{
				_EndAngle = value;
				this.Invalidate( );
			}
		}

		#endregion // EndAngle

		#region MajorTickmarks

		/// <summary>
		/// Gets the <see cref="RadialGaugeScaleTickmarkAppearance"/> object that defines the major tickmarks for this instance of <see cref="RadialGaugeScale"/>.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceModeAttribute( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_RadialGaugeScale_MajorTickmarks" )]
		public virtual RadialGaugeScaleTickmarkAppearance MajorTickmarks
		{
			get
			{
				return _MajorTickmarks;
			}
		}

		/// <summary>
		/// Returns true if <see cref="MajorTickmarks"/> property is not using default values
		/// </summary>
		/// <returns>True if MajorTickmarks should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeMajorTickmarks( )
		{
			return ( _MajorTickmarks != null && _MajorTickmarks.ShouldSerialize( ) );
		}

		#endregion // MajorTickmarks

		#region MinorTickmarks

		/// <summary>
		/// Gets the <see cref="RadialGaugeScaleTickmarkAppearance"/> object that defines the minor tickmarks for this instance of <see cref="RadialGaugeScale"/>.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceModeAttribute( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_RadialGaugeScale_MinorTickmarks" )]
		public virtual RadialGaugeScaleTickmarkAppearance MinorTickmarks
		{
			get
			{
				return _MinorTickmarks;
			}
		}

		/// <summary>
		/// Returns true if <see cref="MinorTickmarks"/> property is not using default values
		/// </summary>
		/// <returns>True if MinorTickmarks should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeMinorTickmarks( )
		{
			return ( _MinorTickmarks != null && _MinorTickmarks.ShouldSerialize( ) );
		}

		#endregion // MinorTickmarks

		#region InnerExtentStart

		/// <summary>
		/// Gets or sets the start extent as a percent of the distance from the center of the gauge to the <see cref="OuterExtent"/>. This start extent applies to the end of the gauge at the <see cref="StartAngle"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns or sets the end points of the ring. These end points are the beginning of the radius at the startangle and the end of the radius at the end angle.</p>
		/// <p class="body">The angle is measured in degrees with zero referring to the rightmost point.</p>
		/// <p class="body">For example, if the StartAngle setting is zero and the EndAngle setting is 180 the structure of positions on a RadialGaugeScale gauge is as shown in the image below:</p>
		/// <p class="body">
		/// <image src="images/RadialGaugeScale_Back.gif"/>
		/// </p>
		/// <p class="note"><b>Note:</b> The alpha transparency uses an assumption that any part of a secondary scale will always be covered by a part of the primary scale. The image above highlights the problems with that assumption.</p>
		/// </remarks>
		[DefaultValue( 75.0 )]
		[LocalizedDescription( "SR_RadialGaugeScale_InnerExtentStart" )]
		public virtual double InnerExtentStart
		{
			get
			{
				return _InnerExtentStart;
			}

			set
			{
				_InnerExtentStart = value;
				this.Invalidate( );
			}
		}

		#endregion // InnerExtentStart

		#region InnerExtentEnd

		/// <summary>
		/// Gets or sets the end extent as a percent of the distance from the center of the gauge to the <see cref="OuterExtent"/>. This end extent applies to the end of the gauge at the <see cref="EndAngle"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns or sets the end points of the ring. These end points are the beginning of the radius at the startangle and the end of the radius at the end angle.</p>
		/// <p class="body">The angle is measured in degrees with zero referring to the rightmost point.</p>
		/// <p class="body">For example, if the StartAngle setting is zero and the EndAngle setting is 180 the structure of positions on a RadialGaugeScale gauge is as shown in the image below:</p>
		/// <p class="body">
		/// <image src="images/RadialGaugeScale_Back.gif"/>
		/// </p>
		/// <p class="note"><b>Note:</b> The alpha transparency uses an assumption that any part of a secondary scale will always be covered by a part of the primary scale. The image above highlights the problems with that assumption.</p>
		/// </remarks>
		[DefaultValue( 75.0 )]
		[LocalizedDescription( "SR_RadialGaugeScale_InnerExtentEnd" )]
		public virtual double InnerExtentEnd
		{
			get
			{
				return _InnerExtentEnd;
			}
			set
			{
				_InnerExtentEnd = value;
				this.Invalidate( );
			}
		}

		#endregion // InnerExtentEnd

		#region OuterExtent

		/// <summary>
		/// Gets or sets the outer extent as a percent of the distance between the center of the gauge and the outermost bounds.
		/// </summary>
		[DefaultValue( 100.0 )]
		[LocalizedDescription( "SR_RadialGaugeScale_OuterExtent" )]
		public virtual double OuterExtent
		{
			get
			{
				return _OuterExtent;
			}

			set
			{
				_OuterExtent = value;
				this.Invalidate( );
			}
		}

		#endregion // OuterExtent

		#region Labels

		/// <summary>
		/// Gets the <see cref="RadialGaugeScaleLabelsAppearance"/> for the labels.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceModeAttribute( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_RadialGaugeScale_Labels" )]
		public virtual RadialGaugeScaleLabelsAppearance Labels
		{
			get
			{
				return _Labels;
			}
		}

		/// <summary>
		/// Returns true if <see cref="Labels"/> property is not using default values
		/// </summary>
		/// <returns>True if Labels should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeLabels( )
		{
			return ( _Labels != null && _Labels.ShouldSerialize( ) );
		}

		#endregion // Labels

		#region Shadow

		/// <summary>
		/// Gets the <see cref="Shadow"/> that is used to paint any element on the gauge.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceModeAttribute( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_RadialGaugeScale_Shadow" )]
		public virtual Shadow Shadow
		{
			get
			{
				return _Shadow;
			}
		}

		/// <summary>
		/// Returns true if <see cref="Shadow"/> property is not using default values
		/// </summary>
		/// <returns>True if Shadow should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeShadow( )
		{
			return ( _Shadow != null && _Shadow.ShouldSerialize( ) );
		}

		#endregion // Shadow

		#region Visible

		/// <summary>
		/// Gets or sets whether the component is visible.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "SR_RadialGaugeScale_Vsibile" )]
		public virtual bool Visible
		{
			get
			{
				return _Visible;
			}
			set
			{
				_Visible = value;
				this.Invalidate( );
			}
		}

		#endregion // Visible

		#region Markers

		/// <summary>
		/// Gets the <see cref="GaugeMarkerCollection"/> object that defines the markers of this gauge section.
		/// </summary>
		/// <seealso cref="RadialGaugeScaleTickmarkAppearance"/>
		/// <seealso cref="RadialGaugeScaleLabelsAppearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceModeAttribute( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_RadialGaugeScale_Markers" )]
		public virtual RadialGaugeMarkerCollection Markers
		{
			get
			{
				return _Markers;
			}
		}

		/// <summary>
		/// Returns true if <see cref="Markers"/> property is not using default values
		/// </summary>
		/// <returns>True if Markers should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeMarkers( )
		{
			return ( _Markers != null && _Markers.ShouldSerialize( ) );
		}

		#endregion // Markers

		#endregion // Public Properties

		#region Public Methods

		#region FillSceneGraph

		/// <summary>
		/// Renders the scale.
		/// </summary>
		/// <param name="scene">Target scene graph.</param>
		/// <param name="gaugeBounds">Bounds of the gauge control.</param>
		public override void FillSceneGraph( PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds )
		{
			// A hidden scale adds nothing: no ring, ranges, tickmarks, labels or markers.
			if ( !this.Visible )
				return;

			//fill the scale graphic

			if ( this.BrushElement != null || ( this.StrokeElement != null && this.StrokeElement.IsVisible( ) ) )
			{
				// The ring is drawn only when it has a brush or a visible stroke. Ranges,
				// tickmarks and markers are drawn either way.
				Arc arc = new Arc( );
				arc.Bounds = Rectangle.Round( (RectangleF)Geometry.PercentOfBounds( gaugeBounds, this.OuterExtent ) );
				arc.StartAngle = this.StartAngle;
				arc.EndAngle = this.EndAngle;
				// Same rescaling as RadialGaugeRange: inner extents become relative to the
				// OuterExtent bounds. Inner 75 with outer 80 gives 93.75.
				arc.InnerExtentStart = this.InnerExtentStart / this.OuterExtent * 100;
				arc.InnerExtentEnd = this.InnerExtentEnd / this.OuterExtent * 100;
				arc.BrushElement = this.BrushElement;
				arc.StrokeElement = this.StrokeElement;

				arc.Element = this;

				// The shadow goes into the scene ahead of the arc it copies.
				scene.Add( this.Shadow.GetShadowPrimitive( arc ) );
				scene.Add( arc );
			}


			//fill ranges

			foreach ( RadialGaugeRange gaugeRange in this.Ranges )
			{
				// Reassigned on every render, so each range maps against this scale even if it was
				// added elsewhere.
				gaugeRange.SetScale( this );
				gaugeRange.FillSceneGraph( scene, gaugeBounds );
			}

			//fill the tickmarks

			if ( this.Axis != null )
			{
				// Tickmarks and labels need the Axis. Without it only the ring, ranges and markers
				// are drawn.
				System.Array majorTickmarkValues = this.Axis.GetTickmarkValues( this.MajorTickmarks.Frequency,
											this.MajorTickmarks.PostInitial,
											this.MajorTickmarks.PreTerminal );

				System.Array minorTickmarkValues = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency,
											this.MinorTickmarks.PostInitial,
											this.MinorTickmarks.PreTerminal );

				System.Array majorLabelValues = this.Axis.GetTickmarkValues( this.Labels.Frequency,
													this.Labels.PostInitial,
													this.Labels.PreTerminal );


				// When labels are drawn and their extent falls inside the major tick band, major
				// tickmarks are dropped at label values so the two don't overlap.
				if ( this.Labels.BrushElement != null &&
						MathUtil.BetweenOrEqualTo( Labels.Extent, MajorTickmarks.StartExtent, MajorTickmarks.EndExtent ) )
				{
					majorTickmarkValues = ArrayUtil.Exclude( majorTickmarkValues, majorLabelValues );
				}

				if ( this.Labels.BrushElement != null &&
						MathUtil.BetweenOrEqualTo( Labels.Extent, MinorTickmarks.StartExtent, MinorTickmarks.EndExtent ) )
				{
					minorTickmarkValues = ArrayUtil.Exclude( minorTickmarkValues, majorLabelValues );
				}

				// Minor tickmarks are dropped at major tick values when either end of the minor
				// band lies inside the major band.
				if ( ( this.MajorTickmarks.Visible ) &&
					( MathUtil.BetweenOrEqualTo( MinorTickmarks.StartExtent, MajorTickmarks.StartExtent, MajorTickmarks.EndExtent ) ||
					MathUtil.BetweenOrEqualTo( MinorTickmarks.EndExtent, MajorTickmarks.StartExtent, MajorTickmarks.EndExtent ) ) )
				{
					minorTickmarkValues = ArrayUtil.Exclude( minorTickmarkValues, majorTickmarkValues );
				}

				// Minor tickmarks enter the scene before major ones, and labels follow both.
				if ( this.MinorTickmarks.Visible )
				{
					this.MinorTickmarks.FillSceneGraph( scene, this, gaugeBounds, minorTickmarkValues );
				}

				if( this.MajorTickmarks.Visible )
				{
					this.MajorTickmarks.FillSceneGraph( scene, this, gaugeBounds, majorTickmarkValues );
				}


				//fill labels

				this.RenderLabels( scene, gaugeBounds, majorLabelValues );
			}

			//fill markers

			for ( int i = 0; i < Markers.Count; ++i )
			{
				// Hidden markers are skipped without having their scale set.
				if ( Markers[ i ].Visible )
				{
					Markers[ i ].SetScale( this );
					Markers[ i ].FillSceneGraph( scene, gaugeBounds );
				}
			}
		}

		/// <summary>
		/// Overrides the keywords in the labels and adds them to the scene graph
		/// </summary>
		/// <param name="scene">The scene graph to add to</param>
		/// <param name="dialBounds">the bounds of the dial</param>
		/// <param name="majorLabelValues">Major tick values</param>
		private void RenderLabels( PrimitiveCollection scene, Rectangle dialBounds, Array majorLabelValues )
		{
			// Only one-dimensional value arrays are rendered; null means no labels.
			if ( majorLabelValues == null || majorLabelValues.Rank != 1 )
				return;

			//calculate consts
			PointF centerPoint = (PointF)Geometry.CenterOf( dialBounds );
			Hashtable environment = new Hashtable( );

			// Height is used as majorAxis and width as minorAxis, and eccentricity = 1 - (h/2)^2 /
			// (w/2)^2. A circle gives 0. A 100 wide by 200 high dial gives 1 - 10000/2500 = -3.
			double majorAxis = dialBounds.Height / 2.0;
			double minorAxis = dialBounds.Width / 2.0;
			double eccentricity = 1 - ( Math.Pow( majorAxis, 2 ) / Math.Pow( minorAxis, 2 ) );

			// calculate the step size to ignore labels we dont need to draw 
			int stepSize = Math.Max( 1, majorLabelValues.Length / 5000 );

            // Tracks the smallest scaled font for EqualFontScaling.
            Font smallestFont = this.Labels.Font;
            List<Text> labelPrimitives = new List<Text>();

			for ( int i = 0; i < majorLabelValues.Length; i += stepSize )
			{
				// stash the DATA_VALUE for the label formatter
				environment[ "DATA_VALUE" ] = majorLabelValues.GetValue( i );

				// get the angle to the current value
				double rotationDegrees = this.Axis.Map( environment[ "DATA_VALUE" ], this.StartAngle, this.EndAngle );

				// get the angle in radians
				double angle = Geometry.DegreeToRadian( rotationDegrees );

				// get cosine and sine of angle
				float cos = (float)Math.Cos( angle );
				float sin = (float)Math.Sin( angle );

				// get placement point for this label
				Point labelCenter = Point.Round( Geometry.EllipsePointAlternate( angle, eccentricity, centerPoint, majorAxis, this.Labels.Extent ) );

				Text label = new Text( );
                // Kept so every label's font can be replaced after the loop.
                labelPrimitives.Add(label);

				label.Font = this.Labels.Font;

				label.TextString = LabelFormatter.ReplaceKeywords( this.GaugeComponent, environment, this.Labels.FormatString );
				label.BrushElement = this.Labels.BrushElement;

                // The span maximum is a percentage of the distance from the center of the
                // dial to the ellipse at the label's angle.
                double maximumDimension = Math.Sqrt( Math.Pow( dialBounds.Width / 2.0 * cos, 2 ) + Math.Pow( dialBounds.Height / 2.0 * sin, 2 ) ) * ( this.Labels.SpanMaximum / 100.0 );

                // maximumDimension is SpanMaximum percent of the distance from the centre to the
                // dial edge at this angle. On a 200 x 100 dial at 0 degrees that distance is 100,
                // so SpanMaximum 20 gives 20 pixels.
                double maxWidth, maxHeight;
                switch ( this.Labels.Orientation )
				{
                    // Angular labels are rotated by the value's angle, so only their width is
                    // limited.
                    case RadialLabelOrientation.Angular:
                        maxWidth = maximumDimension;
                        maxHeight = double.MaxValue;

                        label.RotationAngle = rotationDegrees;
                        break;
                    // Outward labels are rotated to the tangent, so only their height is limited.
                    case RadialLabelOrientation.Outward:
                        maxWidth = double.MaxValue;
                        maxHeight = maximumDimension;

                        // Calculate the actual rotation angle for the outward orientation
                        PointF from = Geometry.EllipsePointAlternate( Geometry.DegreeToRadian( rotationDegrees - 0.5 ), eccentricity, centerPoint, majorAxis, this.Labels.Extent );
                        // The tangent is estimated from two points on the label ellipse, half a
                        // degree either side of the value.
                        PointF to = Geometry.EllipsePointAlternate( Geometry.DegreeToRadian( rotationDegrees + 0.5 ), eccentricity, centerPoint, majorAxis, this.Labels.Extent );
                        double slope = ( to.Y - from.Y ) / ( to.X - from.X );

                        // A vertical chord would divide by zero. Slope 0 is used instead, and the
                        // 0 and 180 cases below override the result there.
                        if ( to.X - from.X == 0 )
                            slope = 0;

                        double angleOfLineTo = Geometry.SimplifyAngle( Geometry.RadianToDegree(
                                                                    Geometry.AngleFromSlope( slope ) ) );

                        // Rounded to whole degrees so that angles near 0 and 180 hit the fixed
                        // rotations exactly.
                        double rotationSimplified = Math.Round( Geometry.SimplifyAngle( rotationDegrees ) );

                        // At 0 and 180 degrees fixed rotations are used. Between them, the tangent
                        // angle is turned by 180 so the text keeps the side given by the else
                        // branch.
                        if ( rotationSimplified == 0 )
                        {
                            label.RotationAngle = 90;
                        }
                        else if ( rotationSimplified == 180 )
                        {
                            label.RotationAngle = 270;
                        }
                        else if ( rotationSimplified > 0 && rotationSimplified < 180 )
                        {
                            label.RotationAngle = angleOfLineTo + 180.0;
                        }
                        else
                        {
                            label.RotationAngle = angleOfLineTo;
                        }
                        break;
                    // Other orientations limit both width and height.
                    default:
                        maxWidth = maxHeight = maximumDimension;
                        break;
                }

                // Pad rotation angle settings with the RotationAngle property.
                label.RotationAngle += this.Labels.RotationAngle;

                // A SpanMaximum of 0 or less turns font scaling off, and each label keeps
                // Labels.Font.
                if ( this.Labels.SpanMaximum > 0 )
                {
                    // The scaled font is stored on the label and compared against the smallest
                    // seen so far.
                    Font scaledFont = label.Font = Platform.ScaleFontDown( label.TextString, label.Font, new SizeF( (float)maxWidth, (float)maxHeight ) );
                    if ( scaledFont.Size < smallestFont.Size )
                        smallestFont = scaledFont;
                }

				// ok.  we're good.  find out how large the label is.
				SizeF size = Platform.GetStringSizePixels( label.TextString, label.Font );

				// now position it on the pad.
				label.Bounds = Rectangle.Round( new RectangleF(
                                                    labelCenter.X - size.Width / 2,
												    labelCenter.Y - size.Height / 2,
												    size.Width,
												    size.Height) );

				// Points back to the labels appearance rather than to the scale.
				label.Element = this.Labels;

				// Each label's shadow enters the scene just ahead of the label.
				scene.Add( this.Labels.Shadow.GetShadowPrimitive( label ) );
				scene.Add( label );
			}

            // Give all labels the smallest scaled font.
            if ( this.Labels.EqualFontScaling && ! object.ReferenceEquals( smallestFont, this.Labels.Font ) )
            {
                // Runs only when EqualFontScaling is on and at least one label was scaled down.
                foreach ( Text label in labelPrimitives )
                    label.Font = smallestFont;
            }
		}

		#endregion // FillSceneGraph

		#region Clone

		/// <summary>
		/// Implements ICloneable.Clone
		/// </summary>
		/// <returns>Returns a clone of this instance of RadialGaugeScale.</returns>
		protected internal override GaugeCollectionObject OnClone( )
		{
			return this.Clone( );
		}

		/// <summary>
		/// Creates a copy of this instance of <see cref="RadialGaugeScale"/>.
		/// </summary>
		/// <returns>A copy of this instance of <see cref="RadialGaugeScale"/>.</returns>
		public virtual RadialGaugeScale Clone( )
		{
			// Built without a component and attached once the scalar properties are copied. The
			// appearance objects and collections are cloned straight into fields because those
			// properties have no setters.
			RadialGaugeScale scale = new RadialGaugeScale( );

			if ( this.BrushElement != null )
			{
				scale.BrushElement = ( this.BrushElement.OnClone( ) as BrushElement );
			}

			if ( this.StrokeElement != null )
			{
				scale.StrokeElement = this.StrokeElement.Clone( );
			}

			scale.StartAngle = this.StartAngle;
			scale.EndAngle = this.EndAngle;
			scale.InnerExtentEnd = this.InnerExtentEnd;
			scale.InnerExtentStart = this.InnerExtentStart;

			scale.OuterExtent = this.OuterExtent;
			scale.SetComponent( this.GaugeComponent );

			scale.Key = this.Key;
			if ( this.Axis != null )
				scale.Axis = ( this.Axis.OnClone( ) as Axis );
			scale._MajorTickmarks = ( this.MajorTickmarks.Clone( ) as RadialGaugeScaleTickmarkAppearance );
			scale._MinorTickmarks = ( this.MinorTickmarks.Clone( ) as RadialGaugeScaleTickmarkAppearance );
			scale._Labels = ( this.Labels.Clone( ) as RadialGaugeScaleLabelsAppearance );

			scale.Visible = this.Visible;

			scale._Shadow = this.Shadow.Clone( );

			scale._Markers = ( this.Markers.Clone( ) as RadialGaugeMarkerCollection );
			// Without this, the cloned markers and ranges would still map through the original
			// scale.
			scale.Markers.SetScale( scale );

			scale._Ranges = ( this.Ranges.Clone( ) as RadialGaugeRangeCollection );
			scale.Ranges.SetScale( scale );

			return scale;
		}

		#endregion // Clone

		#region ToString

		/// <summary>
		/// Returns the string representation of the scale.
		/// </summary>
		/// <returns>String representation of the scale.</returns>
		public override string ToString( )
		{
			// With the defaults this reads "Scale: 0-180 degrees".
			return "Scale: " + this.StartAngle + "-" + this.EndAngle + " degrees";
		}

		#endregion // ToString

		#region SetComponent

		/// <summary>
		/// Sets the <see cref="IGaugeComponent"/> of the object. Used by the owner of the object to inform collection object of its owner.
		/// </summary>
		/// <param name="gaugeComponent">The gaugecomponent.</param>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			// Every owned child is re-attached, including the Axis when one is set, so the whole
			// subtree shares one component.
			base.SetComponent( gaugeComponent );

			if ( this.BrushElement != null )
				this.BrushElement.SetComponent( gaugeComponent );
			if ( this.StrokeElement != null )
				this.StrokeElement.SetComponent( gaugeComponent );
			this.Labels.SetComponent( gaugeComponent );
			this.MajorTickmarks.SetComponent( gaugeComponent );
			this.MinorTickmarks.SetComponent( gaugeComponent );
			if ( this.Axis != null )
				this.Axis.SetComponent( gaugeComponent );
			this.Shadow.SetComponent( gaugeComponent );
			this.Markers.SetComponent( gaugeComponent );
			this.Ranges.SetComponent( gaugeComponent );
		}

		#endregion // SetComponent

		#region Mapping

		/// <summary>
		/// Given an angle in degrees, returns the corresponding data value based on the <see cref="Axis"/> 
		/// mapping parameters and <see cref="StartAngle"/> and <see cref="EndAngle"/>.
		/// </summary>
		/// <param name="angle">The angle which should be mapped to a data value.</param>
		/// <returns>A mapped data value.</returns>
		public virtual object MapInverse( double angle )
		{
			// Angle, StartAngle and EndAngle are all simplified, so raw values outside a single
			// turn still map.
			angle = Geometry.SimplifyAngle( angle );

			double startAngle = Geometry.SimplifyAngle( StartAngle );
			double endAngle = Geometry.SimplifyAngle( EndAngle );

			// Raw and simplified order disagree when the range crosses the SimplifyAngle boundary,
			// so endAngle is moved a full turn to restore the raw direction. Equal start and end
			// fall into the first branch and span a full 360.
			if ( StartAngle <= EndAngle && startAngle >= endAngle )
				endAngle += 360;
			else if ( StartAngle >= EndAngle && startAngle <= endAngle )
				endAngle -= 360;

			// Moves the angle into the start..end window before the axis maps it.
			while ( angle < startAngle )
				angle += 360;

			while ( angle > endAngle )
				angle -= 360;
		
			// Requires Axis to be set; only the Point overload checks it.
			return this.Axis.MapInverse( angle, startAngle, endAngle );
		}

		/// <summary>
		/// Given a point, returns the corresponding data value based on the <see cref="Axis"/> 
		/// mapping parameters and <see cref="StartAngle"/> and <see cref="EndAngle"/>.
		/// </summary>
		/// <param name="point">The point whose corresponding data value should be returned.</param>
		/// <returns>A mapped data value.</returns>
		public virtual object MapInverse( Point point )
		{
			// Works only when the owner is a RadialGauge with an Axis; otherwise returns null.
			RadialGauge gauge = this.Gauge as RadialGauge;
			if ( gauge == null || this.Axis == null )
				return null;

			Point dialCenter = Geometry.CenterOf( gauge.GetDialBounds( gauge.Dial ) );
			// The slope angle covers only half a turn, so points left of centre are turned by 180
			// in the quadrant step below.
			double angle = Geometry.RadianToDegree( Geometry.AngleFromSlope( Geometry.Slope( dialCenter, point ) ) );
			int quadrant;

			// A point exactly at the centre counts as quadrant 1. A point straight above it, with
			// X equal, counts as quadrant 4.
			if ( point.Y >= dialCenter.Y && point.X >= dialCenter.X )
				quadrant = 1;
			else if ( point.Y >= dialCenter.Y && point.X <= dialCenter.X )
				quadrant = 2;
			else if ( point.Y <= dialCenter.Y && point.X < dialCenter.X )
				quadrant = 3;
			else
				quadrant = 4;

			if ( quadrant == 2 || quadrant == 3 )
				angle += 180;

			return this.MapInverse( angle );
		}

		/// <summary>
		/// Maps an object value to an angle.
		/// </summary>
		/// <param name="value">Object value to map.</param>
		/// <returns>The angle corresponding to this value.</returns>
		public virtual double Map( object value )
		{
			// Without an Axis this returns NaN, which ranges, anchors and markers then use as
			// their angle.
			if ( this.Axis != null )
				return this.Axis.Map( value, this.StartAngle, this.EndAngle );
			return Double.NaN;
		}

		#endregion // Mapping

		#region Ranges

		/// <summary>
		/// Gets the <see cref="RadialGaugeRange"/> object that defines the ranges for this gauge section.
		/// </summary>
		/// <seealso cref="GaugeRange"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceModeAttribute( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_RadialGaugeScale_Ranges" )]
		public virtual RadialGaugeRangeCollection Ranges
		{
			get
			{
				return _Ranges;
			}
		}

		/// <summary>
		/// Returns true if <see cref="Ranges"/> property is not using default values
		/// </summary>
		/// <returns>True if Ranges should be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeRanges( )
		{
			return ( _Ranges != null && _Ranges.ShouldSerialize( ) );
		}

		#endregion // Ranges

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any property is not using default values.
		/// </summary>
		/// <returns> True if any property should be serialized</returns>
		internal override bool ShouldSerialize( )
		{
			// The literals mirror the field initializers and DefaultValue attributes; keep them in
			// step.
			return ( base.ShouldSerialize( ) ||
				ShouldSerializeLabels( ) ||
				ShouldSerializeMajorTickmarks( ) ||
				ShouldSerializeMinorTickmarks( ) ||
				ShouldSerializeMarkers( ) ||
				ShouldSerializeRanges( ) ||
				ShouldSerializeShadow( ) ||
				ShouldSerializeRanges( ) ||
				_StartAngle != 0 ||
				_EndAngle != 180 ||
				_InnerExtentStart != 75 ||
				_InnerExtentEnd != 75 ||
				_OuterExtent != 100 ||
				_Visible != true );
		}

		#endregion // ShouldSerialize

		#region Virtual Method Implementation
		/// <summary>
		/// Gets the collection of ranges.
		/// </summary>
		public override GaugeRangeCollection GetRanges()
		{
			return this.Ranges;
		}
		/// <summary>
		/// Gets the labels appearance.
		/// </summary>
		public override GaugeScaleLabelsAppearance GetLabels()
		{
			return this.Labels;
		}

		/// <summary>
		/// Gets the major tickmarks appearance.
		/// </summary>
		public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
		{
			return this.MajorTickmarks;
		}

		/// <summary>
		/// Gets the minor tickmarks appearance.
		/// </summary>
		public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
		{
			return this.MinorTickmarks;
		}
		#endregion // Virtual Method Implementation

		#endregion // Public Methods

		#region Properties

		/// <summary>
		/// Gets the list of property names to be serialized in their expected order by the GaugeComponentSerializer.
		/// </summary>
		protected override string[] SortedPropertyNames
		{
			get
			{
				// The serializer writes properties in this order. Each entry must match a property
				// name exactly.
				return new string[]{	"Axis", 
									"StartAngle", 
									"EndAngle", 
									"InnerExtentStart", 
									"InnerExtentEnd", 
									"OuterExtent", 
									"Labels",
									"MajorTickmarks", 
									"MinorTickmarks",
									"Markers", 
									"Ranges", 
									"BrushElement",
									"StrokeElement",
									"Shadow",
									"Key",
									"Visible"};
			}
		}

		#endregion // Properties
	}

	#endregion // RadialGaugeScale Class
}
