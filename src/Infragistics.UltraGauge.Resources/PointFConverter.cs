using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A custom TypeConverter for conversion of PointF instances
	/// to and from a string.
	/// </summary>
	internal class PointFConverter : GaugeAppearanceObject.GaugeAppearanceObjectTypeConverter
	{
		#region CanConvertFrom

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
		/// <returns><b>true</b> if this converter can perform the conversion; otherwise, <b>false</b>.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		#endregion // CanConvertFrom

		#region ConvertFrom

		/// <summary>
		/// Converts the given object to the type of this converter, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>The converted object.</returns>
		/// <exception cref="NotSupportedException">The conversion cannot be performed.</exception>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Anything other than a string falls through to the base converter.
			string stringValue = value as string;

			if (stringValue != null)
			{
				stringValue = stringValue.Trim();

				// Empty or whitespace-only text yields null rather than a PointF.
				if (stringValue.Length == 0)
					return null;

				else
				{
					// The caller's culture is ignored so persisted text parses identically on
					// every machine. The invariant list separator is a comma.
					culture = CultureInfo.InvariantCulture;

					char sep = culture.TextInfo.ListSeparator[0];
					TypeConverter floatConverter = TypeDescriptor.GetConverter(typeof(float));

					// check for a string formatted like .NET does (e.g. {X=999, Y=222})
					//
					Match match = Regex.Match(stringValue, "{X=([^" + sep.ToString() + "]+)" + sep.ToString() + "\\s*Y=([^}]+)}");

					float x, y;

					if ( match.Success )
					{
						// Invalid number text makes the float converter throw here.
						x = (float)floatConverter.ConvertFromString(context, culture, match.Groups[1].Value);
						y = (float)floatConverter.ConvertFromString(context, culture, match.Groups[2].Value);

						return new PointF(x, y);
					}

					// This is the plain "x, y" form that ConvertTo writes, so the two methods must
					// stay in step.
					string[] tok = stringValue.Split(sep);
					float[] values = new float[tok.Length];

					// Every token is parsed before the count is checked, so malformed text can
					// fail with a parse exception before the count is tested.
					for (int i = 0; i < values.Length; i++)
						values[i] = (float)floatConverter.ConvertFromString(context, culture, tok[i]);

					// Exactly two values are required; one or three tokens are rejected.
					if (values.Length != 2)
						throw new ArgumentException();

					return new PointF(values[0], values[1]);
				}
			}

			return base.ConvertFrom(context, culture, value);
		}

		#endregion // ConvertFrom

		#region ConvertTo

		/// <summary>
		/// Converts the given value object to the specified destination type.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">The Type to convert the value parameter to.</param>
		/// <returns>An Object that represents the converted value.</returns>
		/// <exception cref="NotSupportedException">The conversion cannot be performed.</exception>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");

			if (value is PointF && destinationType == typeof(string))
			{
				PointF point = (PointF)value;

				// The invariant culture is used again so output round-trips through ConvertFrom,
				// e.g. PointF(1.5, 2) becomes "1.5, 2".
				culture = CultureInfo.InvariantCulture;
				string sep = culture.TextInfo.ListSeparator + " ";
				TypeConverter floatConverter = TypeDescriptor.GetConverter(typeof(float));
				string[] args = new string[2];
				int nArg = 0;

				args[nArg++] = floatConverter.ConvertToString(context, culture, point.X);
				args[nArg++] = floatConverter.ConvertToString(context, culture, point.Y);

				return string.Join(sep, args);
			}
			return base.ConvertTo(context, culture, value, destinationType);

		}

		#endregion // ConvertTo

		#region CreateInstanceDescriptor

		/// <summary>
		/// Returns an InstanceDescriptor object used to recreate an object.
		/// </summary>
		/// <param name="value">An Object that specifies what you want to create an InstanceDescriptor for.</param>
		/// <returns>An InstanceDescriptor that can be used to recreate an object to it's current state, or <b>null</b> if the type can't be constructed normally.</returns>
		protected override InstanceDescriptor CreateInstanceDescriptor(object value)
		{
			if (value is PointF)
			{
				PointF point = (PointF)value;
				ConstructorInfo ctor = typeof(PointF).GetConstructor(new Type[] { typeof(float), typeof(float) });

				if (ctor != null)
					return new InstanceDescriptor(ctor, new object[] { point.X, point.Y });
			}

			return base.CreateInstanceDescriptor(value);
		}

		/// <summary>
		/// Creates an instance of this type given a set of property values for the object. This is useful for objects that are immutable, but still want to provide changable properties.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="propertyValues">An IDictionary of new property values.</param>
		/// <returns>An Object representing the given PropertyValues, or <b>null</b> if the object cannot be created.</returns>
		/// <exception cref="ArgumentNullException">propertyValues is null.</exception>
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			if (propertyValues == null)
				throw new ArgumentNullException("propertyValues");

			object x = propertyValues["X"];
			object y = propertyValues["Y"];

			// Both entries must be boxed floats; an int or double value is rejected instead of
			// converted.
			if ((x is float) == false || (y is float) == false)
				throw new ArgumentException();

			return new PointF((float)x, (float)y);
		}

		#endregion // CreateInstanceDescriptor

		#region GetCreateInstanceSupported

		/// <summary>
		/// Returns whether changing a value on this object requires a call to CreateInstance to create a new value.
		/// </summary>
		/// <param name="context">A TypeDescriptor that provides a format context.</param>
		/// <returns><b>true</b> if changing a property on this object requires a call to CreateInstance to create a new value; otherwise, <b>false</b>.</returns>
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			// PointF is a value type, so editing X or Y in a property grid must rebuild the whole
			// point through CreateInstance.
			return true;
		}

		#endregion // GetCreateInstanceSupported

		#region GetProperties

		/// <summary>
		/// Returns a collection of properties for the type of array specified by the value parameter.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="value">An Object that specifies the type of array for which to get properties.</param>
		/// <param name="attributes">An array of MemberAttribute objects that describe the properties.</param>
		/// <returns>A PropertyDescriptorCollection with the properties that are exposed for this data type, or <b>null</b> if there are no properties.</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// The properties are ordered X then Y rather than left to the default sort.
			return TypeDescriptor.GetProperties(typeof(PointF), attributes).Sort(new string[] { "X", "Y" });
		}

		/// <summary>
		/// Returns whether this object supports properties, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns><b>true</b> if GetProperties(ITypeDescriptorContext, Object) should be called to find the properties of this object; otherwise, <b>false</b>.</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		#endregion // GetProperties
	}
}
