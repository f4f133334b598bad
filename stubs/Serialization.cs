// Stands in for the preset serialization part of the vendor's Infragistics.Shared assembly, which cannot be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Infragistics.Shared.Serialization
{
	#region ISupportPresetSerialization

	/// <summary>
	/// An object whose settings can be saved to and loaded from a preset.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>
		/// Returns the document naming the top-level properties a preset holds, or null for all of them.
		/// </summary>
		XmlDocument FilterDocument { get; }
	}

	#endregion // ISupportPresetSerialization

	#region PresetType

	/// <summary>
	/// The kind of a preset.
	/// </summary>
	public enum PresetType
	{
		/// <summary>
		/// A preset of all the persisted settings.
		/// </summary>
		All
	}

	#endregion // PresetType

	#region Serializer

	/// <summary>
	/// Saves presets of objects and loads them back.
	/// </summary>
	public static class Serializer
	{
		#region Constants

		private const int MaxDepth = 32;

		#endregion // Constants

		#region SavePreset

		/// <summary>
		/// Saves a preset of the target's persisted properties to the file at the given path.
		/// </summary>
		public static void SavePreset(object target, string filePath, string name, string description, PresetType presetType)
		{
			using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
				SavePreset(target, stream, name, description, presetType);
		}

		/// <summary>
		/// Saves a preset of the target's persisted properties to the given stream, which is left open.
		/// </summary>
		public static void SavePreset(object target, Stream stream, string name, string description, PresetType presetType)
		{
			using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
				SavePreset(target, writer, name, description, presetType);
		}

		/// <summary>
		/// Saves a preset of the target's persisted properties to the given text writer.
		/// </summary>
		public static void SavePreset(object target, TextWriter writer, string name, string description, PresetType presetType)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			using (XmlWriter xml = XmlWriter.Create(writer, settings))
			{
				xml.WriteStartElement("Preset");
				xml.WriteAttributeString("Name", name ?? string.Empty);
				xml.WriteAttributeString("Description", description ?? string.Empty);
				xml.WriteAttributeString("Type", presetType.ToString());
				WriteProperties(xml, target, target, GetFilter(target), 0);
				xml.WriteEndElement();
			}
			writer.Flush();
		}

		#endregion // SavePreset

		#region LoadPreset

		/// <summary>
		/// Loads a preset from the file at the given path onto the target.
		/// </summary>
		public static void LoadPreset(object target, string filePath, bool reset)
		{
			using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				LoadPreset(target, stream, reset);
		}

		/// <summary>
		/// Loads a preset from the given stream, which is left open, onto the target.
		/// </summary>
		public static void LoadPreset(object target, Stream stream, bool reset)
		{
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
				LoadPreset(target, reader, reset);
		}

		/// <summary>
		/// Loads a preset from the given text reader onto the target; with <paramref name="reset"/> true
		/// the top-level collections the preset fills are emptied first.
		/// </summary>
		public static void LoadPreset(object target, TextReader reader, bool reset)
		{
			XmlDocument document = new XmlDocument();
			document.Load(reader);
			ReadProperties(document.DocumentElement, target, target, GetFilter(target), reset, 0);
		}

		#endregion // LoadPreset

		#region Private Methods

		// Returns the names of the top-level properties the target's filter document allows, or null for all of them.
		private static HashSet<string> GetFilter(object target)
		{
			ISupportPresetSerialization preset = target as ISupportPresetSerialization;
			XmlDocument document = preset != null ? preset.FilterDocument : null;
			if (document == null)
				return null;

			HashSet<string> names = new HashSet<string>();
			foreach (XmlElement element in document.GetElementsByTagName("Property"))
				names.Add(element.GetAttribute("Name"));
			return names;
		}

		// Returns true if the property's value is written and read as a string through its converter.
		private static bool IsSimple(PropertyDescriptor property)
		{
			TypeConverter converter = property.Converter;
			return converter != null && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
		}

		private static void WriteProperties(XmlWriter xml, object obj, object root, HashSet<string> filter, int depth)
		{
			if (depth > MaxDepth)
				return;

			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(obj))
			{
				if (property.SerializationVisibility == DesignerSerializationVisibility.Hidden ||
					(filter != null && !filter.Contains(property.Name)))
					continue;

				bool content = property.SerializationVisibility == DesignerSerializationVisibility.Content;
				if (!content && !property.ShouldSerializeValue(obj))
					continue;

				object value = property.GetValue(obj);
				if (value == null || ReferenceEquals(value, root))
					continue;

				if (!content && IsSimple(property))
				{
					if (property.IsReadOnly)
						continue;
					xml.WriteStartElement("Property");
					xml.WriteAttributeString("Name", property.Name);
					xml.WriteAttributeString("Value", property.Converter.ConvertToString(null, CultureInfo.InvariantCulture, value));
					xml.WriteEndElement();
					continue;
				}

				xml.WriteStartElement("Property");
				xml.WriteAttributeString("Name", property.Name);
				IList list = value as IList;
				if (content && list != null)
				{
					foreach (object item in list)
					{
						if (item == null)
							continue;
						xml.WriteStartElement("Item");
						xml.WriteAttributeString("Type", item.GetType().AssemblyQualifiedName);
						WriteProperties(xml, item, root, null, depth + 1);
						xml.WriteEndElement();
					}
				}
				else
					WriteProperties(xml, value, root, null, depth + 1);
				xml.WriteEndElement();
			}
		}

		private static void ReadProperties(XmlElement parent, object obj, object root, HashSet<string> filter, bool reset, int depth)
		{
			if (depth > MaxDepth)
				return;

			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);
			foreach (XmlNode node in parent.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null || element.Name != "Property")
					continue;

				PropertyDescriptor property = properties[element.GetAttribute("Name")];
				if (property == null || property.SerializationVisibility == DesignerSerializationVisibility.Hidden ||
					(filter != null && !filter.Contains(property.Name)))
					continue;

				if (element.HasAttribute("Value"))
				{
					if (!property.IsReadOnly && property.Converter != null)
						property.SetValue(obj, property.Converter.ConvertFromString(null, CultureInfo.InvariantCulture, element.GetAttribute("Value")));
					continue;
				}

				object value = property.GetValue(obj);
				if (value == null || ReferenceEquals(value, root))
					continue;

				IList list = value as IList;
				if (property.SerializationVisibility == DesignerSerializationVisibility.Content && list != null)
				{
					if (reset)
					{
						MethodInfo resetMethod = list.GetType().GetMethod("Reset", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
						if (resetMethod != null)
							resetMethod.Invoke(list, null);
						else
							list.Clear();
					}

					foreach (XmlNode itemNode in element.ChildNodes)
					{
						XmlElement itemElement = itemNode as XmlElement;
						if (itemElement == null || itemElement.Name != "Item")
							continue;
						object item = Activator.CreateInstance(Type.GetType(itemElement.GetAttribute("Type"), true));
						list.Add(item);
						ReadProperties(itemElement, item, root, null, false, depth + 1);
					}
				}
				else
				{
					ReadProperties(element, value, root, null, false, depth + 1);
					// A boxed value type was filled in place; put it back.
					if (value.GetType().IsValueType && !property.IsReadOnly)
						property.SetValue(obj, value);
				}
			}
		}

		#endregion // Private Methods
	}

	#endregion // Serializer
}
