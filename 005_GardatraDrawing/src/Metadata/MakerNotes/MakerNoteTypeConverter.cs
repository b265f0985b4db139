/*
 * A type converter that shows a maker note as an expandable node in a property grid. It cannot
 * create or parse one, and converts it to a string as its full type name. That string matches the
 * type-name test in IfdProperty.Converter, so a value using this converter there would be wrapped
 * in PropertyTypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	internal class MakerNoteTypeConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return false;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			throw new NotSupportedException();
		}

		public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
		{
			throw new NotSupportedException();
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			throw new NotSupportedException();
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			throw new NotSupportedException();
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Returns the type name, not the contents, so the grid shows a label and lists the
			// entries as children.
			if (destinationType == typeof(string)) return value.GetType().ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
