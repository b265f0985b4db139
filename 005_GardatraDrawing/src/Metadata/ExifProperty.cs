using System;
using System.Drawing.Imaging;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Implements a wrapper of PropertyItem in Exif proeprty
	/// </summary>
	public class ExifProperty : IfdProperty
	{
		public ExifProperty(ExifPropertyCollection container, PropertyItem property)
			: this(container, property, typeof(IfdPropertyTag))
		{
		}

		/// <summary>
		/// The PropertyItem data from GDI+ is treated as little-endian.
		/// </summary>
		internal ExifProperty(ExifPropertyCollection container, PropertyItem property, Type tagType)
			: base(container, (Enum)Enum.ToObject(tagType, property.Id), (IfdPropertyType)property.Type, property.Len, property.Value, ByteOrder.LittleEndian)
		{
		}

		/// <summary>
		/// The the corresponding IfdPropertyTag
		/// </summary>
		public IfdPropertyTag Tag
		{
			// This cast works only when the collection was built with IfdPropertyTag as the tag
			// type.
			get { return (IfdPropertyTag)base.Tag; }
		}
	}
}
