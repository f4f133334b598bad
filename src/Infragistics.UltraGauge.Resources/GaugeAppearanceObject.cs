using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base class for the objects that make up the appearance of a gauge component.
	/// </summary>
	[TypeConverter( typeof( GaugeAppearanceObject.GaugeAppearanceObjectTypeConverter ) )]
	public class GaugeAppearanceObject
	{
		#region Private Members

		/// <summary>
		/// This may be null. Invalidate checks for that before use.
		/// </summary>
		private IGaugeComponent _GaugeComponent;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeAppearanceObject"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		public GaugeAppearanceObject( IGaugeComponent gaugeComponent )
		{
			this._GaugeComponent = gaugeComponent;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IGaugeComponent GaugeComponent
		{
			get { return this._GaugeComponent; }
		}

		/// <summary>
		/// Returns the names of the properties in the order they should be serialized, or null.
		/// </summary>
		protected virtual string[] SortedPropertyNames
		{
			// Null keeps the default property order in GetProperties.
			get { return null; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal virtual void SetComponent( IGaugeComponent gaugeComponent )
		{
			this._GaugeComponent = gaugeComponent;
		}

		/// <summary>
		/// Asks the associated component, when there is one, to repaint.
		/// </summary>
		protected virtual void Invalidate()
		{
			if ( this.GaugeComponent != null )
				this.GaugeComponent.Invalidate();
		}

		internal virtual bool ShouldSerialize()
		{
			// The base class reports nothing to persist. Subclasses override this to report state
			// that differs from defaults.
			return false;
		}

		#endregion // Methods

		#region GaugeAppearanceObjectTypeConverter

		/// <summary>
		/// Expands the properties of a <see cref="GaugeAppearanceObject"/> in the order of its <see cref="SortedPropertyNames"/>.
		/// </summary>
		public class GaugeAppearanceObjectTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Initializes a new instance of <see cref="GaugeAppearanceObjectTypeConverter"/>
			/// </summary>
			public GaugeAppearanceObjectTypeConverter()
			{
			}

			/// <summary>
			/// Returns whether the value can be converted to the <paramref name="destinationType"/>.
			/// </summary>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// Supporting InstanceDescriptor lets designer serialization emit a constructor
				// call for the value.
				return destinationType == typeof( InstanceDescriptor ) || base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the value to the <paramref name="destinationType"/>.
			/// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				// A null value falls through to the base conversion.
				if ( destinationType == typeof( InstanceDescriptor ) && value != null )
					return this.CreateInstanceDescriptor( value );
				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// Returns the properties of the value, sorted by its <see cref="SortedPropertyNames"/>.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				PropertyDescriptorCollection properties = base.GetProperties( context, value, attributes );
				GaugeAppearanceObject appearanceObject = value as GaugeAppearanceObject;
				// Properties are sorted only when the object supplies a name list. Otherwise the
				// base order is returned.
				if ( properties != null && appearanceObject != null && appearanceObject.SortedPropertyNames != null )
					return properties.Sort( appearanceObject.SortedPropertyNames );
				return properties;
			}

			/// <summary>
			/// Creates an <see cref="InstanceDescriptor"/> that constructs the value through its public parameterless constructor.
			/// </summary>
			/// <returns>The descriptor, or null if the type has no such constructor.</returns>
			protected virtual InstanceDescriptor CreateInstanceDescriptor( object value )
			{
				// Only a public parameterless constructor qualifies. With isComplete false, the
				// designer must still serialize the properties after constructing the object.
				System.Reflection.ConstructorInfo constructor = value.GetType().GetConstructor( Type.EmptyTypes );
				if ( constructor != null )
					return new InstanceDescriptor( constructor, null, false );
				return null;
			}
		}

		#endregion // GaugeAppearanceObjectTypeConverter
	}
}
