#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using Infragistics.Win.UltraWinGauge;

#endregion // Using directives

namespace Infragistics.UltraGauge.Resources
{
	#region RadialGaugeScaleTickmarkAppearance


	/// <summary>
	/// Represents an instance of <see cref="GaugeScaleTickmarkAppearance"/> that defines a visual configuration for paintable ticks of a radial gauge.
	/// </summary>
	public class RadialGaugeScaleTickmarkAppearance
		: GaugeScaleTickmarkAppearance, ICloneable
	{
		#region Private Members

		private int _StartWidth = 1;
		private int _EndWidth = 2;
		private Shadow _Shadow;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="RadialGaugeScaleTickmarkAppearance"/> class.
		/// </summary>
		public RadialGaugeScaleTickmarkAppearance()
			: this ( null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RadialGaugeScaleTickmarkAppearance"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Owner of the object.</param>
		protected internal RadialGaugeScaleTickmarkAppearance( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
			_Shadow = new Shadow( gaugeComponent );
		}

		#endregion //Constructor

		#region FillSceneGraph

		/// <summary>
		/// Adds the tickmarks for the specified values to the scene graph.
		/// </summary>
		public void FillSceneGraph( PrimitiveCollection scene, RadialGaugeScale gaugeSection,
			Rectangle dialBounds, Array tickmarkValues )
		{
			// Only one-dimensional arrays are drawn; null or multi-dimensional input adds nothing
			// to the scene.
			if ( tickmarkValues == null || tickmarkValues.Rank != 1 )
				return;

			// Ticks are skipped only when both widths are non-positive; one positive width still
			// produces a polygon.
			if ( this.StartWidth <= 0 && this.EndWidth <= 0 )
				return;

			PointF centerPoint = (PointF)Geometry.CenterOf( dialBounds );

			//calculate the ecentricity of the dials ellipse
			double semiMajorAxis = dialBounds.Height / 2.0;
			double semiMinorAxis = dialBounds.Width / 2.0;
			// Uses half the height as the "major" axis whatever the shape. For 200 wide by 100
			// high: 1 - 50²/100² = 0.75; a circle gives 0.
			double eccentricity = 1 - ( Math.Pow( semiMajorAxis, 2 ) / ( Math.Pow( semiMinorAxis, 2 ) ) );
			
			// calculate the step size to ignore tickmarks we dont need to draw 
			int stepSize = Math.Max( 1, tickmarkValues.Length / 5000 );

			// loop through tickmarks
			for ( int i = 0; i < tickmarkValues.Length; i += stepSize )
			{
				// The step caps how many ticks are drawn. 12,000 values give a step of 2, so 6,000
				// ticks are drawn; fewer than 10,000 values are all drawn.
				object data = tickmarkValues.GetValue( i );

				// Places the value on the sweep from StartAngle to EndAngle, in degrees.
				double rotationDegrees = gaugeSection.Axis.Map( data, gaugeSection.StartAngle, gaugeSection.EndAngle );
				double angle = Geometry.DegreeToRadian( rotationDegrees );

				// get the end points of this tickmark
				PointF startPoint = Geometry.EllipsePointAlternate( angle, eccentricity, centerPoint, semiMajorAxis, this.StartExtent );
				PointF endPoint = Geometry.EllipsePointAlternate( angle, eccentricity, centerPoint, semiMajorAxis, this.EndExtent );
				// With both widths at most 1, the tick is a stroked line and BrushElement is not
				// used. Otherwise it is a filled quadrilateral tapering from StartWidth to
				// EndWidth.
				if ( ( this.StartWidth <= 1 ) && ( this.EndWidth <= 1 ) )
				{
					Infragistics.UltraGauge.Resources.Line line = new Infragistics.UltraGauge.Resources.Line();
					// Line takes integer points, so the ellipse points are rounded.
					line.P1 = Point.Round( startPoint );
					line.P2 = Point.Round( endPoint );
					line.StrokeElement = this.StrokeElement;

					line.Element = this;

					// The shadow is added ahead of the tick, so in the scene the tick follows its
					// shadow.
					scene.Add( this.Shadow.GetShadowPrimitive( line ) );
					scene.Add( line );
				}
				else
				{
					//use polygon
					Infragistics.UltraGauge.Resources.Polygon polygon = new Polygon( );

					// find width adjustment for start point
					double startWidthBy2 = this.StartWidth / 2.0;
					double endWidthBy2 = this.EndWidth / 2.0;

					// find angle for points along side of tickmark
					double left = Geometry.DegreeToRadian( rotationDegrees + 90 );
					// These are perpendicular to the mapped angle. Each end is offset by half its
					// width on both sides, so StartWidth 4 and EndWidth 2 give a base 4 wide and a
					// tip 2 wide.
					double right = Geometry.DegreeToRadian( rotationDegrees - 90 );



					// The order is start-right, start-left, end-left, end-right, which traces the
					// outline without crossing.
					polygon.Points = new PointF[] { 
												  new PointF( (float)( startPoint.X + ( startWidthBy2 * Math.Cos( right ) ) ), (float)( startPoint.Y + ( startWidthBy2 * Math.Sin( right ) ) ) ),
												  new PointF( (float)( startPoint.X + ( startWidthBy2 * Math.Cos( left ) ) ), (float)( startPoint.Y + ( startWidthBy2 * Math.Sin( left ) ) ) ),
												  new PointF( (float)( endPoint.X + ( endWidthBy2 * Math.Cos( left ) ) ), (float)( endPoint.Y + ( endWidthBy2 * Math.Sin( left ) ) ) ),
												  new PointF( (float)( endPoint.X + ( endWidthBy2 * Math.Cos( right ) ) ), (float)( endPoint.Y + ( endWidthBy2 * Math.Sin( right ) ) ) )};

					polygon.BrushElement = this.BrushElement;
					polygon.StrokeElement = this.StrokeElement;

					polygon.Element = this;

					scene.Add( this.Shadow.GetShadowPrimitive( polygon ) );
					scene.Add( polygon );
				}
			} // count
		}

		#endregion // FillSceneGraph

		#region StartWidth

		/// <summary>
		/// Gets or sets the start width of the radial tickmark.
		/// </summary>
		[DefaultValue( 1 )]
		public virtual int StartWidth
		{
			get
			{
				return _StartWidth;
			}
			set
			{
				_StartWidth = value;
				this.Invalidate( );
			}
		}
		#endregion // StartWidth

		#region EndWidth

		/// <summary>
		/// Gets or sets the end width of the radial tickmark.
		/// </summary>
		[DefaultValue( 2 )]
		public virtual int EndWidth
		{
			get
			{
				return _EndWidth;
			}
			set
			{
				_EndWidth = value;
				this.Invalidate( );
			}
		}
		#endregion // EndWidth

		#region Shadow

		/// <summary>
		/// Gets the <see cref="Shadow"/> that is used to paint any element on the gauge.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceModeAttribute( PersistenceMode.InnerProperty )]
		[LocalizedDescription( "SR_RadialGaugeScaleTickmarkAppearance_Shadow" )]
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

		#region Clone

		/// <summary>
		/// Implements ICloneable.Clone
		/// </summary>
		/// <returns>Returns a clone of this instance of RadialGaugeScaleTickmarkAppearance.</returns>
		object ICloneable.Clone( )
		{
			return this.Clone( );
		}

		/// <summary>
		/// Creates a copy of this instance of <see cref="RadialGaugeScaleTickmarkAppearance"/>.
		/// </summary>
		/// <returns>A copy of this instance of <see cref="RadialGaugeScaleTickmarkAppearance"/>.</returns>
		public virtual GaugeScaleTickmarkAppearance Clone( )
		{
			// This is created with a null component; SetComponent below supplies the source's.
			RadialGaugeScaleTickmarkAppearance appearance = new RadialGaugeScaleTickmarkAppearance( );

			appearance.StartExtent = this.StartExtent;
			appearance.EndExtent = this.EndExtent;
			appearance.Visible = this.Visible;
			appearance.SetComponent( this.GaugeComponent );
			appearance.Frequency = this.Frequency;
			appearance.PreTerminal = this.PreTerminal;
			appearance.PostInitial = this.PostInitial;

			appearance.StartWidth = this.StartWidth;
			appearance.EndWidth = this.EndWidth;

			if ( this.BrushElement != null )
			{
				appearance.BrushElement = ( this.BrushElement.OnClone( ) as BrushElement );
			}

			if ( this.StrokeElement != null )
			{
				appearance.StrokeElement = this.StrokeElement.Clone( );
			}

			// Shadow has no setter, so the field is assigned with a separate copy.
			appearance._Shadow = this.Shadow.Clone( );
			return appearance;
		}

		#endregion // Clone

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any property is not using default values.
		/// </summary>
		/// <returns> True if any property should be serialized</returns>
		internal override bool ShouldSerialize( )
		{
			// The literals 1 and 2 must match the field initialisers and DefaultValue attributes.
			return ( base.ShouldSerialize( ) ||
					 ShouldSerializeBrushElements( ) ||
					 ShouldSerializeShadow( ) ||
					 ShouldSerializeStrokeElement( ) ||
					 _StartWidth != 1 ||
					 _EndWidth != 2 );
		}

		#endregion // ShouldSerialize
	}
	#endregion // RadialGaugeScaleTickmarkAppearance

	#region LabelFormatter Class

	internal class LabelFormatter
	{
		#region Constructor

		/// <summary>
		/// Only the static ReplaceKeywords is used; the private constructor blocks instances.
		/// </summary>
		private LabelFormatter( )
		{
		}

		#endregion // Constructor

		#region ReplaceKeywords
		/// <summary>
		/// Replaces &lt;keyword&gt; and &lt;keyword:modifier&gt; tokens with values from
		/// environment. When a component is given, its OnRenderLabel handler may rewrite the
		/// result.
		/// </summary>
		public static string ReplaceKeywords( IGaugeComponent gaugeComponent, Hashtable environment, string str )
		{
			// without an environment, strip off all keywords.
			if ( environment == null )
			{
				// Removes text from the first '<' through the first '>' until none is left:
				// "a<b>c<d>" gives "ac". A '>' before the first '<' stops removal. This path
				// raises no RenderLabel event.
				while ( str != null )
				{
					int firstBrace = str.IndexOf( '<' );
					int lastbrace = str.IndexOf( '>' );

					if ( firstBrace != -1 && lastbrace > firstBrace )
						str = str.Remove( firstBrace, ( lastbrace - firstBrace ) + 1 );
					else
						break;
				}

				return str;
			}

			int index = 0;
			int nextIndex = 0;
			bool found = false;

			// Replacements go into ret while str stays unchanged, so scan indices remain valid.
			string ret = str;
			int after = 0;

			while ( str != null && index < str.Length - 1 && index > -1 )
			{
				StringBuilder keywordAndModifier = new StringBuilder( );
				string keyword = "";
				string modifier = "";
				found = false;

				// go find the next keyword.
				index = str.IndexOf( '<', index );

				// if we found one, parse it.
				if ( index > -1 )
				{
					after = str.IndexOf( '>', index + 1 );
					int nextBefore = str.IndexOf( '<', index + 1 );

					// With nested '<', the innermost one before the '>' starts the token, so
					// "<<a>" is read as "<a>".
					while( nextBefore > -1 && nextBefore < after )
					{
						index = nextBefore;
						nextBefore = str.IndexOf( '<', index + 1 );
						after = str.IndexOf( '>', index + 1 );
					}

					nextIndex = str.IndexOf( ':', index + 1 );

					// A ':' after the closing '>' belongs to a later token and is ignored.
					if ( after < nextIndex )
						nextIndex = -1;

					if ( nextIndex > -1 )
					{
						keyword = str.Substring( index + 1, ( nextIndex - index ) - 1 );
						index = nextIndex;
						keywordAndModifier.Append( '<' );
						keywordAndModifier.Append( keyword );
						nextIndex = str.IndexOf( '>', index + 1 );

						if ( nextIndex > -1 )
						{
							//found both
							modifier = str.Substring( index + 1, nextIndex - index - 1 );
							keywordAndModifier.Append( ':' );
							keywordAndModifier.Append( modifier );
							keywordAndModifier.Append( '>' );
							found = true;
						}
						else
							modifier = "";
					}
					else
					{
						nextIndex = str.IndexOf( '>', index + 1 );

						if ( nextIndex > -1 )
						{
							//found the closing '>'
							keyword = str.Substring( index + 1, ( nextIndex - index ) - 1 );
							keywordAndModifier.Append( '<' );
							keywordAndModifier.Append( keyword );
							keywordAndModifier.Append( '>' );
							found = true;
						}
						else
							keyword = "";
					}

					// Scanning resumes at the closing '>'. Without one, the index is -1 and the
					// loop ends.
					index = nextIndex;
				}

				// Empty keywords such as "<>" and unclosed tokens are left as they are.
				if ( found && keyword.Length > 0 )
				{
					keyword = keyword.Trim( );
					modifier = modifier.Trim( );

					// get the object.
					Object o = environment[ keyword ];

					// stash the scanned keyword and modifier.
					environment[ "RENDER_KEYWORD" ] = keyword;
					// Writes into the caller's environment so RenderLabel handlers can see the
					// last token parsed.
					environment[ "RENDER_FORMAT" ] = modifier;

					// scrub the modifier of bad formats.
					string modifierCheck = modifier.ToLower( );
					// 'd' and 'x' formats accept only integers, so float and double values are
					// truncated first: 3.7 with "D2" becomes "03".
					if ( modifierCheck.IndexOf( 'd' ) > -1 || modifierCheck.IndexOf( 'x' ) > -1 )
					{
						// only convert numbers.
						if ( o is System.Single || o is double )
						{
							o = (long)Convert.ToDouble( o );
						}
					}

					// test to see if a null object was returned.
					if ( o != null )
					{
						// build the keyword identifer.
						string kw = keywordAndModifier.ToString( );

						// With a modifier, TimeSpan ignores it and strings are inserted as they
						// are. Types not listed here are not replaced.
						if ( modifier.Length > 0 )
						{
							if ( o is String )
							{
								// Replace changes every copy of the token in ret, so repeated
								// tokens are done in one pass.
								ret = ret.Replace( kw, (string)o );
							}
							else if ( o is int )
							{
								ret = ret.Replace( kw, ( (int)o ).ToString( modifier ) );
							}
							else if ( o is float )
							{
								ret = ret.Replace( kw, ( (float)o ).ToString( modifier ) );
							}
							else if ( o is double )
							{
								ret = ret.Replace( kw, ( (double)o ).ToString( modifier ) );
							}
							else if ( o is DateTime )
							{
								DateTime dt = (DateTime)o;
								// A date format that DateTime rejects falls back to the default
								// text.
								try
								{
									ret = ret.Replace( kw, dt.ToString( modifier ) );
								}
								catch ( System.FormatException )
								{
									ret = ret.Replace( kw, dt.ToString( ) );
								}
							}
							else if ( o is TimeSpan )
							{
								ret = ret.Replace( kw, ( (TimeSpan)o ).ToString( ) );
							}
							else if ( o is long )
							{
								ret = ret.Replace( kw, ( (long)o ).ToString( modifier ) );
							}
							else if ( o is short )
							{
								ret = ret.Replace( kw, ( (short)o ).ToString( modifier ) );
							}
						}
						else
						{
							ret = ret.Replace( kw, o.ToString( ) );
						}
					}
				}
			}

			if ( gaugeComponent != null )
			{
				RenderLabelEventArgs e = new RenderLabelEventArgs( environment, ret );
				gaugeComponent.OnRenderLabel( e );
				ret = e.Text;
			}
			
			return ret;
		}
		#endregion ReplaceKeywords
	}

	#endregion // LabelFormatter Class
}
