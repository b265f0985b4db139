using System;
using System.Reflection;
using Gardatra.Drawing.Metadata.Converters;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Provides attribute extensions for TIFFs and EXIF property tags. Attribute values
	/// provide convenient versions of native EXIF arrays.
	/// </summary>
	public class IfdPropertyAttribute : Attribute
	{
		/// <summary>
		/// Only the category is fixed at construction; every other field is optional and may stay
		/// null or false.
		/// </summary>
		IfdPropertyCategory category;
		Type converterType;
		bool arrayAsValue;

		object option;
		/// <summary>
		/// Cached converter built lazily from converterType, arrayAsValue and option; null means it
		/// has not been built yet.
		/// </summary>
		ConverterBase converterBase;

		/// <summary>
		/// Initializes a new instance of the IfdPropertyAttribute class.
		/// </summary>
		/// <param name="category">The category that is associated with this property.</param>
		public IfdPropertyAttribute( IfdPropertyCategory category ) : this( category, null, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyAttribute class.
		/// </summary>
		/// <param name="category">The category that is associated with this property.</param>
		/// <param name="converterType">The type of converter to use.</param>
		public IfdPropertyAttribute( IfdPropertyCategory category, Type converterType ) : this( category, converterType, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the IfdPropertyAttribute class.
		/// </summary>
		/// <param name="category">The category that is associated with this property.</param>
		/// <param name="converterType">The type of converter to use.</param>
		/// <param name="option">A an option to be used by the converter.</param>
		public IfdPropertyAttribute( IfdPropertyCategory category, Type converterType, object option )
		{
			this.category = category;
			this.converterType = converterType;
			this.option = option;
		}

		/// <summary>
		/// Gets the category associated with this property.
		/// </summary>
		/// <value>
		/// One of the IfdPropertyCategory enumeration values.
		/// </value>
		public IfdPropertyCategory Category { get { return category; } }

		/// <summary>
		/// Gets the type of converter to use.
		/// </summary>
		public Type ConverterType { get { return converterType; } }

		/// <summary>
		/// Gets or sets a value indicating whether to convert arrays as arrays.
		/// </summary>
		/// <value>
		/// true to convert arrays as arrays; false to convert arrays as bands.
		/// </value>
		/// <remarks>
		/// The byte converter normally allows arrays to be treated as individual bands rather than a
		/// single collection of bytes. The GpsVersionIDConverter normally converts arrays to a String
		/// containing the version number. Both of these values may be overriden so that arrays of bytes
		/// are returned as arrays in the native value and as bands  for the value. For example, the
		/// RgbColorByteConverter accepts an array of 3 bytes. For the native value, the native arrays
		/// (such as byte[][] or int[][]) are returned and for the value, a single RgbColor structure is returned.
		/// </remarks>
		public bool ArrayAsValue
		{
			get { return arrayAsValue; }
			set
			{
				arrayAsValue = value;
				// The cached converter was built with the old flag, so it is dropped here and
				// rebuilt on the next read of Converter.
				converterBase = null; // Force to recreate converter
			}
		}

		/// <summary>
		/// Gets the type converter to convert any EXIF values in the native type to the CLR type.
		/// </summary>
		/// <value>
		/// A ConverterBase object that converts this property's native values.
		/// </value>
		/// <remarks>
		/// The converter is created on first access from the converter type and option. If no
		/// converter type was specified, ConverterBase.None is used.
		/// </remarks>
		internal ConverterBase Converter
		{
			get
			{
				// Built once per attribute instance; a later change to ArrayAsValue resets the
				// cache above.
				if( converterBase == null )
				{
					if( converterType == null )
					{
						// An attribute with no converter type still yields a converter, so callers
						// never get null back.
						converterBase = ConverterBase.None;
					}
					else
					{
						converterBase = ConverterBase.FromType( converterType, arrayAsValue, option );
					}
				}
				return converterBase;
			}
		}

		/// <summary>
		/// Gets the IfdPropertyAttribute for a given field in the enumeration.
		/// </summary>
		/// <param name="id">The enumeration value for which to retrieve the IfdPropertyAttribute.</param>
		/// <returns>An IfdPropertyAttribute object corresponding to the Enum identifier.</returns>
		public static IfdPropertyAttribute FromId( Enum id )
		{
			// Reflection looks up the enum field by name, so a value with no named member (for
			// example a combined or undefined number) finds no field.
			Type type = id.GetType();
			FieldInfo fieldInfo = type.GetField( id.ToString() );
			if( fieldInfo != null )
			{
				// Only the first IfdPropertyAttribute is used; inherited attributes are not
				// searched.
				IfdPropertyAttribute[] attributes = fieldInfo.GetCustomAttributes( typeof( IfdPropertyAttribute ), false ) as IfdPropertyAttribute[];
				if( attributes.Length > 0 )
				{
					return attributes[0];
				}
			}
			// A fresh Unknown-category attribute is returned rather than null, so callers can read
			// Category without a null check.
			return new IfdPropertyAttribute( IfdPropertyCategory.Unknown );
		}
	}
}
