/*
 * Margin holds left, top, right and bottom offsets as doubles plus a Measure that says how they
 * are read, and each setter calls Invalidate so a change is redrawn. Equality and hashing use all
 * five values, Clone copies them and reattaches the same gauge component, and ShouldSerialize
 * reports whether any value differs from zero and Pixels. The nested MarginConverter lets
 * designers and markup work with Margin. It parses strings of one, four or five comma-separated
 * parts, writes a Margin back as five parts, builds an InstanceDescriptor for code generation, and
 * rebuilds a Margin from edited sub-properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/**
	<summary>
	A class defining a top, left, bottom, and right set of offsets.
	</summary>
	*/
	[TypeConverter( typeof( MarginConverter ))]
	public class Margin : GaugeAppearanceObject
	{
		#region Member Variables

		private double				_left;
		private double				_right;
		private double				_top;
		private double				_bottom;
		
		/// <summary>
		/// Defaults to Pixels through the constructor chain. CreateInstance and ShouldSerialize
		/// also treat Pixels as the unset value.
		/// </summary>
		private Measure				_measure;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Constructor for the <see cref="Margin"/> object.
		/// </summary>
		public Margin()
			: this(0)
		{
		}

		/// <summary>
		/// Constructor for the <see cref="Margin"/> object.
		/// </summary>
		public Margin( double value )
			: this( value, value, value, value )
		{
		}

		/// <summary>
		/// Constructor for the <see cref="Margin"/> object.
		/// </summary>
		public Margin( double left, double top, double right, double bottom )
			: this( left, top, right, bottom, Measure.Pixels )
		{
		}

		/// <summary>
		/// Constructor for the <see cref="Margin"/> object.
		/// </summary>
		public Margin( double left, double top, double right, double bottom, Measure measure )
			: base( null )
		{
			// Assigns through the properties rather than the fields, so every value goes through
			// the same setter, including its Invalidate call.
			this.Left	= left;
			this.Top	= top;
			this.Right	= right;
			this.Bottom = bottom;
			this.Measure = measure;
		}

		#endregion //Constructor

		#region Properties

		#region Measure

		/// <summary>
		/// Determines the <see cref="Measure"/> in which to measure the margins.
		/// </summary>
		[LocalizedDescription("SR_Margin_Measure")]
		[DefaultValue( Measure.Pixels )]
		public virtual Measure Measure 
		{
			get
			{
				return this._measure;
			}
			set
			{
				this._measure = value;
				this.Invalidate( );
			}
		}

		#endregion //Measure

		#region Top

		/// <summary>
		/// Gets/sets the top offset.
		/// </summary>
		[LocalizedDescription("SR_Margin_Top")]
		[DefaultValue(0.0d)]
		public virtual double Top
		{
			get { return this._top; }
			set { this._top = value; this.Invalidate( ); }
		}

		#endregion //Top

		#region Left

		/// <summary>
		/// Gets/sets the left offset.
		/// </summary>
		[LocalizedDescription("SR_Margin_Left")]
		[DefaultValue(0.0d)]
		public virtual double Left
		{
			get { return this._left; }
			set { this._left = value; this.Invalidate( ); }
		}

		#endregion //Left

		#region Bottom

		/// <summary>
		/// Gets/sets the bottom offset.
		/// </summary>
		[LocalizedDescription("SR_Margin_Bottom")]
		[DefaultValue(0.0d)]
		public virtual double Bottom
		{
			get { return this._bottom; }
			set { this._bottom = value; this.Invalidate( ); }
		}

		#endregion //Bottom

		#region Right

		/// <summary>
		/// Gets/sets the right offset.
		/// </summary>
		[LocalizedDescription("SR_Margin_Right")]
		[DefaultValue(0.0d)]
		public virtual double Right
		{
			get { return this._right; }
			set { this._right = value; this.Invalidate( ); }
		}

		#endregion //Right

		#endregion //Properties

		#region Methods

		#region Comparison

		/// <summary>
		/// Returns whether this instance is equal to another instance.
		/// </summary>
		public override bool Equals( object obj )
		{
			Margin margin = obj as Margin;
			// Offsets are compared with exact double equality, and null or a non-Margin argument
			// gives false. The Measure must also match, so Margin(5) in Pixels is not equal to the
			// same offsets in Percent.
			return ( margin != null ) && ( margin.Left == this.Left ) && ( margin.Right == this.Right ) && ( margin.Top == this.Top ) && ( margin.Bottom == this.Bottom ) && ( margin.Measure == this.Measure );
		}

		/// <summary>
		/// Gets the hashcode for this instance.
		/// </summary>
		public override int GetHashCode( )
		{
			// XOR keeps equal margins on equal hashes, but it ignores which side holds which
			// value: Margin(1, 2, 3, 4) and Margin(3, 4, 1, 2) hash alike while comparing unequal.
			return this.Left.GetHashCode( ) ^ this.Right.GetHashCode( ) ^ this.Top.GetHashCode( ) ^ this.Bottom.GetHashCode( ) ^ this.Measure.GetHashCode();
		}

		#endregion //Comparison

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		public virtual Margin Clone( )
		{
            // Starts from the all-zero Pixels margin and overwrites every field. The copy is then
            // tied to the same gauge component as the source.
            Margin clone = new Margin();
            clone.Top = this.Top;
            clone.Bottom = this.Bottom;
            clone.Left = this.Left;
            clone.Right = this.Right;
            clone.Measure = this.Measure;
            clone.SetComponent( this.GaugeComponent );
			return clone;
		}

		#endregion //Clone

		#region ShouldSerialize

		internal override bool ShouldSerialize()
		{
			// Persists only when something differs from the state a new Margin() starts in, or
			// when the base class asks for it.
			return base.ShouldSerialize() || this._measure != Measure.Pixels || this._left != 0 || this._top != 0 || this._bottom != 0 || this._right != 0;
		}

		#endregion //ShouldSerialize

		#endregion //Methods

		#region MarginConverter

		internal sealed class MarginConverter : GaugeAppearanceObjectTypeConverter
		{
			#region CanConvertFrom

			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				// Accepting strings is what allows markup attributes and property-grid text to
				// become a Margin through ConvertFrom.
				return ( sourceType == typeof( string ) || base.CanConvertFrom( context, sourceType ) );
			}

			#endregion //CanConvertFrom

			#region GetValues

			double[] GetValues( string[] stringValues, ITypeDescriptorContext context, CultureInfo culture )
			{
				double[] doubleValues = new double[ stringValues.Length ];
                TypeConverter doubleConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof (double));
				for ( int i = 0; i < doubleValues.Length; i++ )
				{
					// Uses the caller's culture. ConvertFrom always passes the invariant one, so
					// '.' is the decimal mark, and text that is not a number throws from the
					// double converter.
					doubleValues[ i ] = (double)doubleConverter.ConvertFromString( context, culture, stringValues[ i ] );
				}
				return doubleValues;
			}

			#endregion //GetValues

			#region ConvertFrom

			public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
			{
				if ( value == null ) 
					return null;
				if ( value is string )
				{
					string stringValue = ( value as string ).Trim( );
					// Blank or whitespace-only text yields null rather than a zero margin.
					if ( stringValue.Length == 0 )
						return null;
					culture = CultureInfo.InvariantCulture; // force culture since caller could 'infect' us with a culture using ',' as the decimal
					// The invariant list separator is ',', so the part count picks the branch. "5"
					// gives Margin(5) on all sides in Pixels, and "1,2,3,4" gives left 1, top 2,
					// right 3, bottom 4.
					char separator = culture.TextInfo.ListSeparator[ 0 ];
					string[] stringValues = stringValue.Split( separator );
					if ( stringValues.Length == 4 )
					{
						double[] dblValues = this.GetValues( stringValues, context, culture );
						return new Margin( dblValues[ 0 ], dblValues[ 1 ], dblValues[ 2 ], dblValues[ 3 ] );
					}
					else if ( stringValues.Length == 5 )
					{
						// Only the first four parts are numeric. The fifth must name a Measure
						// member, such as Pixels or Percent, and is read by Enum.Parse.
						double[] dblValues = this.GetValues( new string[] { stringValues[ 0 ], stringValues[ 1 ], stringValues[ 2 ], stringValues[ 3 ] }, context, culture );
						return new Margin( dblValues[ 0 ], dblValues[ 1 ], dblValues[ 2 ], dblValues[ 3 ], (Measure)Enum.Parse( typeof( Measure ), stringValues[ 4 ] ) );
					}
					else if ( stringValues.Length == 1 )
					{
						return new Margin( this.GetValues( stringValues, context, culture )[ 0 ] );
					}
					else
					{
						// Two, three, or more than five parts are rejected.
						throw new ArgumentException( );
					}
				}
				return base.ConvertFrom( context, culture, value );
			}

			#endregion //ConvertFrom

			#region ConvertTo

			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
				{
					throw new ArgumentNullException( "destinationType" );
				}
				if ( value is Margin )
				{
					if ( destinationType == typeof( string ) )
					{
						Margin margin = (Margin)value;
						culture = CultureInfo.InvariantCulture; // force culture since caller could 'infect' us with a culture using ',' as the decimal
						// Always writes all five parts, so Margin(2) becomes "2, 2, 2, 2, Pixels".
						// That text is read back by the five-part branch of ConvertFrom.
						string separator = culture.TextInfo.ListSeparator + " ";
						TypeConverter doubleConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof (double));
						string[] args = new string[ 5 ];
						int num = 0;
						args[ num++ ] = doubleConverter.ConvertToString( context, culture, margin.Left );
						args[ num++ ] = doubleConverter.ConvertToString( context, culture, margin.Top );
						args[ num++ ] = doubleConverter.ConvertToString( context, culture, margin.Right );
						args[ num++ ] = doubleConverter.ConvertToString( context, culture, margin.Bottom );
						args[ num++ ] = margin.Measure.ToString();

						return String.Join( separator, args );
					}
					if ( destinationType == typeof( InstanceDescriptor ) )
					{
						// Requesting an InstanceDescriptor lets the designer serializer emit a
						// constructor call instead of separate property assignments.
						return this.CreateInstanceDescriptor( value );
					}
				}
				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// Creates a new <see cref="InstanceDescriptor"/> based on the instance.
			/// </summary>
			/// <returns>An InstanceDescriptor object that can be used to persist an object.</returns>
			protected override System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor( object value )
			{
				Margin instance = (Margin)value;
				// Targets the five-argument constructor so the Measure survives code
				// serialization. If that constructor is not found, the base implementation
				// decides.
				ConstructorInfo argsCtor = typeof( Margin ).GetConstructor( new Type[] { typeof( double ), typeof( double ), typeof( double ), typeof( double ), typeof( Measure ) } );
				if ( argsCtor != null )
				{
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( argsCtor, new object[] { instance.Left, instance.Top, instance.Right, instance.Bottom, instance.Measure} );
				}
				return base.CreateInstanceDescriptor( value );
			}

			#endregion //ConvertTo

			#region CreateInstance

			public override object CreateInstance( ITypeDescriptorContext context, System.Collections.IDictionary propertyValues )
			{
				if ( propertyValues == null )
				{
					throw new ArgumentNullException( "propertyValues" );
				}
				object left = propertyValues[ "Left" ];
				object top = propertyValues[ "Top" ];
				object right = propertyValues[ "Right" ];
				object bottom = propertyValues[ "Bottom" ];
				object measure = propertyValues[ "Measure" ];

				// All five entries must be present with exact types. A missing key comes back as
				// null and fails the type test, which raises ArgumentException.
				if ( !( left is double ) || !( top is double ) || !( right is double ) || !( bottom is double ) || !( measure is Measure ) )
				{
					throw new ArgumentException( );
				}
				// The four-argument constructor sets Pixels, so the requested Measure is applied
				// afterwards in the initializer.
				return new Margin( (double)left, (double)top, (double)right, (double)bottom ) { Measure = (Measure)measure };
			}

			#endregion //CreateInstance

			#region GetCreateInstanceSupported

			public override bool GetCreateInstanceSupported( ITypeDescriptorContext context )
			{
				// Returning true makes the property grid rebuild a whole new Margin through
				// CreateInstance whenever one sub-property is edited.
				return true;
			}

			#endregion //GetCreateInstanceSupported

			#region GetProperties

			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
                // Lists Left, Top, Right, Bottom first, in the same order as the string form. Any
                // remaining properties, such as Measure, follow alphabetically.
                return System.ComponentModel.TypeDescriptor.GetProperties(typeof (Margin), attributes).Sort(
                    new string[] {"Left", "Top", "Right", "Bottom"});
			}

			#endregion //GetProperties

			#region GetPropertiesSupported

			public override bool GetPropertiesSupported( ITypeDescriptorContext context )
			{
				// Returning true lets the grid expand a Margin into the sub-properties that
				// GetProperties supplies.
				return true;
			}

			#endregion //GetPropertiesSupported

		}

		#endregion //MarginConverter
	}
}
