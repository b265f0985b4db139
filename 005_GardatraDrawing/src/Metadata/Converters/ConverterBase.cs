using System;

namespace Gardatra.Drawing.Metadata.Converters
{
	/// <summary>
	/// Specifies a data value converter.
	/// </summary>
	internal abstract class ConverterBase
	{
		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="property"></param>
		/// <param name="container"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		public abstract object Convert(object value, IfdProperty property, IfdPropertyCollection container, ConvertOptions options);

		/// <summary>
		/// Set once by FromType right after construction and read by converters that pack arrays
		/// into one value.
		/// </summary>
		private bool arrayAsValue;
		/// <summary>
		/// Holds the option object given to FromType; converters that need no option ignore it.
		/// </summary>
		private object option;

		/// <summary>
		/// ArrayAsValue
		/// </summary>
		protected bool ArrayAsValue
		{
			get { return arrayAsValue; }
			set { arrayAsValue = value; }
		}

		/// <summary>
		/// Options
		/// </summary>
		protected object Option
		{
			get { return option; }
			set { option = value; }
		}

		/// <summary>
		/// ConverterBase
		/// </summary>
		public static ConverterBase None
		{
			// Shared identity instance; because it is shared, its ArrayAsValue and Option are
			// never set through FromType.
			get { return ConverterBase.none; }
		}

		/// <summary>
		/// Creates a converter from a type.
		/// </summary>
		/// <param name="converterType">A converter type.</param>
		/// <param name="arrayAsValue">Indicates whether treats array as a single value.</param>
		/// <param name="option">Converter option.</param>
		/// <returns>A data value converter.</returns>
		public static ConverterBase FromType(Type converterType, bool arrayAsValue, object option)
		{
			// Enum types get an EnumIfdConverter bound to that enum; any other type must be a
			// ConverterBase subclass with a public parameterless constructor.
			ConverterBase converter = null;

			if (converterType.IsEnum)
			{
				converter = new EnumIfdConverter(converterType);
			}
			else
			{
				// The as-cast yields null for a type that is not a ConverterBase, which makes the
				// next assignment throw NullReferenceException.
				converter = Activator.CreateInstance(converterType, null) as ConverterBase;
			}

			// Properties are set after construction, so converter constructors cannot rely on
			// them.
			converter.ArrayAsValue = arrayAsValue;
			converter.Option = option;

			return converter;
		}

		/// <summary>
		/// Created once per application domain and returned by None.
		/// </summary>
		static IdentityIfdConverter none = new IdentityIfdConverter();
	}
}
