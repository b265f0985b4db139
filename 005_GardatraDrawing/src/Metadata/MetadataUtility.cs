using System;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Gardatra.Drawing.Metadata.Interop;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Provide convenient methods to view and set EXIF properties.
	/// </summary>
	public sealed class MetadataUtility
	{
		/// <summary>
		/// Only static members; instances are never created.
		/// </summary>
		private MetadataUtility()
		{
		}

		#region Clear and Delete methods

		/// <summary>
		/// Removes all EXIF properties from an image.
		/// </summary>
		/// <param name="image">The image to remove all properties from.</param>
		/// <exception cref="ArgumentNullException">image is a null reference.</exception>
		public static void Clear( System.Drawing.Image image )
		{
			// The id list is a snapshot taken before removal starts, so removing items cannot
			// disturb the loop.
			int[] ids = image.PropertyIdList;
			for( int i = 0; i < ids.Length; i++ )
			{
				image.RemovePropertyItem( ids[i] );
			}
		}

		/// <summary>
		/// Removes a given EXIF properties from an image.
		/// </summary>
		/// <param name="image">The image the remove the value specified by the IfdPropertyTag.</param>
		/// <param name="tag">The property tag to remove.</param>
		/// <exception cref="ArgumentNullException">image is a null reference.</exception>
		public static void Remove( System.Drawing.Image image, IfdPropertyTag tag )
		{
			// The presence check comes first because RemovePropertyItem throws when the id is
			// absent; a missing tag is silently ignored.
			foreach( int id in image.PropertyIdList )
			{
				if( (int)tag == id )
				{
					image.RemovePropertyItem( (int)tag );
					break;
				}
			}
		}

		#endregion

		#region Convert methods

		/// <summary>
		/// Converts a non-raw EXIF property to a .NET PropertyItem.
		/// </summary>
		/// <param name="property">An EXIF property to convert. This value cannot point to an ExifRawProperty.</param>
		/// <returns>A PropertyItem representing the EXIF property provided.</returns>
		/// <exception cref="ArgumentNullException">property is a null reference.</exception>
		/// <exception cref="InvalidOperationException">
		/// An arrow object was passed as a property.
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// The native type in the property cannot be converted to a PropertyItem object.
		/// The property type can be obtained by accessing the ExifProperty.Type property.</exception>
		/// <remarks>
		/// The EXIF properties cannot be changed after they are constructed, so the conversion methods provide a
		/// means to create a native PropertyItem object from a non-raw EXIF property.
		/// </remarks>
		public static PropertyItem Convert( ExifProperty property )
		{
			IfdPropertyTag tag = property.Tag;
			IfdPropertyType type = property.Type;
			object value = property.NativeValue;

			// A single byte is wrapped in a one-element array and stored with the property's type.
			if( value is byte )
			{
				return Create( tag, type, new byte[] { (byte)value } );
			}
			else if( value is byte[] )
			{
				return Create( tag, type, (byte[])value );
			}
			else if( value is byte[][] )
			{
				// An complex array; we an only get the first index:
				byte[][] bytes = (byte[][])value;
				// Only the first band is converted; the other bands are dropped, and a null first
				// band falls through to return null.
				if( bytes[0] != null )
				{
					return Create( tag, type, bytes[0] );
				}
			}
			else if( value is char )
			{
				// Unsigned and single-valued forms are wrapped in one-element arrays so that the
				// array overloads do the encoding.
				return Create( tag, new char[] { (char)value } );
			}
			else if( value is char[] )
			{
				return Create( tag, (char[])value );
			}
			else if( value is short )
			{
				return Create( tag, type, new short[] { (short)value } );
			}
			else if( value is short[] )
			{
				return Create( tag, type, (short[])value );
			}
			else if( value is ushort )
			{
				return Create( tag, new ushort[] { (ushort)value } );
			}
			else if( value is ushort[] )
			{
				return Create( tag, (ushort[])value );
			}
			else if( value is int )
			{
				return Create( tag, type, new int[] { (int)value } );
			}
			else if( value is int[] )
			{
				return Create( tag, type, (int[])value );
			}
			else if( value is uint )
			{
				return Create( tag, new uint[] { ( uint )value } );
			}
			else if( value is uint[] )
			{
				return Create( tag, (uint[])value );
			}
			else if( value is Rational )
			{
				return Create( tag, new Rational[] { (Rational)value } );
			}
			else if( value is Rational[] )
			{
				return Create( tag, (Rational[])value );
			}
			else if( value is URational )
			{
				return Create( tag, new URational[] { (URational)value } );
			}
			else if( value is URational[] )
			{
				return Create( tag, (URational[])value );
			}
			else if( value is float )
			{
				return Create( tag, new float[] { (float)value } );
			}
			else if( value is float[] )
			{
				return Create( tag, (float[])value );
			}
			else if( value is double )
			{
				return Create( tag, new double[] { (double)value } );
			}
			else if( value is double[] )
			{
				return Create( tag, (double[])value );
			}
			else if( value is string )
			{
				return Create( tag, (string)value );
			}

			// Unsupported native types give null instead of an exception; the collection Copy
			// skips null results.
			return null;
		}

		#endregion

		#region Factory methods

		/// <summary>
		/// Return a new PropertyItem.
		/// </summary>
		/// <param name="tag">The tag value for which this PropertyItem is created.</param>
		/// <param name="value">A collection of characters to convert into a PropertyItem.</param>
		/// <exception cref="ArgumentNullException">value is a null reference.</exception>
		/// <returns>A new PropertyItem containing the characters specified in value.</returns>
		public static PropertyItem Create( IfdPropertyTag tag, params char[] value )
		{
			// The char overload writes chars through BinaryWriter with its default encoding, which
			// is UTF-8.
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					writer.Write( value );
					ms.Position = 0;

					propertyItem = Create( tag, IfdPropertyType.Char, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Creates a new PropertyItem with a signed integer value.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The integer values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and integer values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, params int[] value )
		{
			// Plain int values are written as UInt32 unless a type is passed explicitly.
			return Create( tag, IfdPropertyType.UInt32, value );
		}

		/// <summary>
		/// Creates a new PropertyItem with the integer type.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="type">If signed, Int32; otherwise, UInt32 for an unsigned value.</param>
		/// <param name="value">The integer values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and integer values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, IfdPropertyType type, params int[] value )
		{
			// Only Int32 and UInt32 are accepted; any other type throws before anything is
			// written.
			if( type != IfdPropertyType.Int32 && type != IfdPropertyType.UInt32 )
			{
				throw new ArgumentOutOfRangeException( "type" );
			}

			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					for( int i = 0; i < value.Length; i++ )
					{
						if( type == IfdPropertyType.UInt32 )
						{
							// Casting to uint keeps the same four bytes; only the declared type
							// differs. For example, -1 is written as FF FF FF FF either way.
							writer.Write( (uint)value[i] );
						}
						else
						{
							writer.Write( value[i] );
						}
					}
					// The stream is rewound so that the stream overload reads from the start.
					ms.Position = 0;

					propertyItem = Create( tag, type, ms );
				}
			}

			return propertyItem;
		}

		///<summary>
		/// Creates a new PropertyItem with an unsigned integer value.
		///</summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The unsigned integer values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and unsigned integer values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		[CLSCompliant( false )]
		public static PropertyItem Create( IfdPropertyTag tag, params uint[] value )
		{
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					for( int i = 0; i < value.Length; i++ )
					{
						writer.Write( value[i] );
					}
					ms.Position = 0;

					propertyItem = Create( tag, IfdPropertyType.UInt32, ms );
				}
			}

			return propertyItem;
		}

		///<summary>
		/// Creates a new PropertyItem with an unsigned short integer value.
		///</summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The unsigned short integer values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and unsigned short integer values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		[CLSCompliant( false )]
		public static PropertyItem Create( IfdPropertyTag tag, params ushort[] value )
		{
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					for( int i = 0; i < value.Length; i++ )
					{
						writer.Write( value[i] );
					}
					ms.Position = 0;

					propertyItem = Create( tag, IfdPropertyType.UInt16, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Creates a new PropertyItem with a signed short integer value.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The short integer values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and short integer values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, params short[] value )
		{
			// Plain short values are tagged UInt16 unless a type is passed explicitly.
			return Create( tag, IfdPropertyType.UInt16, value );
		}

		/// <summary>
		/// Creates a new PropertyItem with a 16-bit integer type.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="type">If signed, Int16; otherwise, UInt16 for an unsigned value.</param>
		/// <param name="value">The integer values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and short integer values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, IfdPropertyType type, params short[] value )
		{
			// Only Int16 and UInt16 are accepted.
			if( type != IfdPropertyType.Int16 && type != IfdPropertyType.UInt16 )
			{
				throw new ArgumentOutOfRangeException( "type" );
			}

			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					for( int i = 0; i < value.Length; i++ )
					{
						// Both signed and unsigned values are written as the same two bytes; for
						// example -2 becomes FE FF.
						writer.Write( (ushort)value[i] );
					}
					ms.Position = 0;

					propertyItem = Create( tag, type, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Creates a new PropertyItem with a rational value and associated signed integer numerator and denominators.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The rational values, with integer numerators and denominators as integer types.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and rational base structures.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, params Rational[] value )
		{
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					// Each rational takes 8 bytes, the numerator first and then the denominator,
					// so three rationals make 24 bytes.
					for( int i = 0; i < value.Length; i++ )
					{
						writer.Write( value[i].Numerator );
						writer.Write( value[i].Denominator );
					}
					ms.Position = 0;

					propertyItem = Create( tag, IfdPropertyType.Rational, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Creates a new PropertyItem with a rational value and associated unsigned integer numerator and denominators.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The rational values, with unsigned integer numerators and denominators as integer types.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and unsigned integer rational base structures.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		[CLSCompliant( false )]
		public static PropertyItem Create( IfdPropertyTag tag, params URational[] value )
		{
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					for( int i = 0; i < value.Length; i++ )
					{
						writer.Write( value[i].Numerator );
						writer.Write( value[i].Denominator );
					}
					ms.Position = 0;

					propertyItem = Create( tag, IfdPropertyType.URational, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Creates a new PropertyItem with floating-point precision values.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The single-precision (float) values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and single-precision floating-point values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, params float[] value )
		{
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					for( int i = 0; i < value.Length; i++ )
					{
						writer.Write( value[i] );
					}
					ms.Position = 0;

					// Floats are written as 4-byte values and tagged Float.
					propertyItem = Create( tag, IfdPropertyType.Float, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Creates a new PropertyItem with floating-point precision values.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The double-precision (double) values to associate with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and double-precision floating-point values.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, params double[] value )
		{
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					for( int i = 0; i < value.Length; i++ )
					{
						writer.Write( value[i] );
					}
					ms.Position = 0;

					// Doubles are written as 8-byte values and tagged Double.
					propertyItem = Create( tag, IfdPropertyType.Double, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Creates a new PropertyItem with an ASCII string.
		/// </summary>
		/// <param name="tag">The IfdPropertyTag attribute to associate with the created PropertyItem.</param>
		/// <param name="value">The string value to assocaite with the PropertyItem.</param>
		/// <returns>A PropertyItem instance with an associated IfdPropertyTag attribute and string.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is a null reference.</exception>
		public static PropertyItem Create( IfdPropertyTag tag, string value )
		{
			PropertyItem propertyItem = null;

			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter writer = new BinaryWriter( ms ) )
				{
					// Non-ASCII characters become '?' under ASCII encoding.
					writer.Write( System.Text.Encoding.ASCII.GetBytes( value ) );
					// A NUL terminator is appended, so "ab" becomes 3 bytes.
					writer.Write( '\0' );
					ms.Position = 0;

					propertyItem = Create( tag, IfdPropertyType.Ascii, ms );
				}
			}

			return propertyItem;
		}

		/// <summary>
		/// Create a PropertyItem with a DateTime value and an ExifIfd Id.
		/// </summary>
		/// <param name="tag">The tag value for which this PropertyItem is created.</param>
		/// <param name="value">The DateTime value to set.</param>
		/// <returns>A new PropertyItem containing the instance and type of the value parameter.</returns>
		public static PropertyItem Create( IfdPropertyTag tag, DateTime value )
		{
			// Date format with colons, for example 2006:03:15 14:05:09; the format string is
			// applied with the current culture.
			return Create( tag, string.Format( "{0:yyyy}:{0:MM}:{0:dd} {0:HH}:{0:mm}:{0:ss}", value ) );
		}

		/// <summary>
		/// Create a PropertyItem with a value and an ExifIfd Id.
		/// </summary>
		/// <param name="tag">The tag value for which this PropertyItem is created.</param>
		/// <param name="type">The type of the data used in the PropertyItem.</param>
		/// <param name="data">A byte arrray to be wrapped in the PropertyItem.</param>
		/// <returns>A new PropertyItem containing the instance and type of the value parameter.</returns>
		public static PropertyItem Create( Enum tag, IfdPropertyType type, byte[] data )
		{
			// PropertyItem has no public constructor, so an existing item from the template image
			// is taken and its fields are overwritten.
			PropertyItem item = IfdPropertyItem.PropertyItemSource.PropertyItems[0];
			// The enum is converted to its underlying value, so tags of any enum type with an
			// int-compatible value can be used.
			item.Id = (int)Enum.ToObject( tag.GetType(), tag );
			item.Type = (short)type;
			// Len must match Value.Length or GDI+ reads the wrong amount of data.
			item.Len = data.Length;
			item.Value = data;

			return item;
		}

		/// <summary>
		/// Create a PropertyItem with a value and an ExifIfd Id.
		/// </summary>
		/// <param name="tag">The tag value for which this PropertyItem is created.</param>
		/// <param name="type">The type of the data used in the PropertyItem.</param>
		/// <param name="stream">The data stream to convert to a PropertyItem.</param>
		/// <returns>A new PropertyItem containing the instance and type of the value parameter.</returns>
		public static PropertyItem Create( Enum tag, IfdPropertyType type, Stream stream )
		{
			// An empty stream is rejected, so a zero-length array passed to any Create overload
			// throws here.
			if( stream.Length - stream.Position == 0 )
			{
				throw new ArgumentOutOfRangeException( "stream" );
			}

			// Disposing the reader also closes the caller's stream.
			using( BinaryReader reader = new BinaryReader( stream ) )
			{
				// Reads the full Length, not just the bytes after Position; callers rewind to 0
				// first.
				return Create( tag, type, reader.ReadBytes( (int)stream.Length ) );
			}
		}

		#endregion

		#region Copy methods

		/// <summary>
		/// Copies the metadata from the source image.
		/// </summary>
		/// <param name="source">The image containing the metadata to copy.</param>
		/// <param name="target">The image the metadata will be copied to.</param>
		public static void Copy( System.Drawing.Image source, System.Drawing.Image target )
		{
			Copy( source, target, null, null );
		}

		/// <summary>
		/// Copies the metadata from the source image.
		/// </summary>
		/// <param name="source">The image containing the metadata to copy.</param>
		/// <param name="target">The image the metadata will be copied to.</param>
		/// <param name="includeCategories">A collection of categories to copy.</param>
		public static void Copy( System.Drawing.Image source, System.Drawing.Image target, IfdPropertyCategoryCollection includeCategories )
		{
			Copy( source, target, includeCategories, null );
		}

		/// <summary>
		/// Copies the metadata from the source image.
		/// </summary>
		/// <param name="source">The image containing the metadata to copy.</param>
		/// <param name="target">The image the metadata will be copied to.</param>
		/// <param name="includeCategories">A collection of categories to copy.</param>
		/// <param name="excludeTags">A collection of tags to exclude from copy.</param>
		public static void Copy( System.Drawing.Image source, System.Drawing.Image target, IfdPropertyCategoryCollection includeCategories, IfdPropertyTagCollection excludeTags )
		{
			// PropertyItems returns copies, so source and target do not share items.
			foreach( PropertyItem propertyItem in source.PropertyItems )
			{
				// Ids with no IfdPropertyTag member get the None category and are copied only when
				// None is included.
				IfdPropertyTag propertyTag = (IfdPropertyTag)propertyItem.Id;
				IfdPropertyCategory propertyCategory = GetTagCategory( propertyTag );
				// A null filter means no filtering; an empty collection copies nothing.
				if( includeCategories == null || includeCategories.Contains( propertyCategory ) )
				{
					if( excludeTags == null || !excludeTags.Contains( propertyTag ) )
					{
						// An existing item with the same id on the target is replaced. A target
						// that takes no properties (a libgdiplus memory bitmap) is skipped.
						try
						{
							target.SetPropertyItem( propertyItem );
						}
						catch( NotSupportedException ) { }
					}
				}
			}
		}

		/// <summary>
		/// Copies a collection of EXIF properties from the source image.
		/// </summary>
		/// <param name="source">The collection of EXIF properties to copy.</param>
		/// <param name="target">The image the metadata will be copied to.</param>
		/// <remarks>
		/// <para>Because a collection of EXIF properties does not indicate the category,
		/// this method will simply copy all the properties from the collection.</para>
		/// <para>It is assumed that the properties still reside in the image and could
		/// be copied, rather thay constructed to be placed into a new PropertyItem.</para>
		/// <para>Use this method if you have processed the EXIF properties or otherwise
		/// categorized your own collection of EXIF properties you wish to copy to another image.</para>
		/// <para>If the image is raw, this function ignores raw EXIF properties.</para>
		/// </remarks>
		public static void Copy( ExifPropertyCollection source, System.Drawing.Image target )
		{
			Copy( source, target, null, null );
		}

		/// <summary>
		/// Copies a collection of EXIF properties from the source image.
		/// </summary>
		/// <param name="source">The collection of EXIF properties to copy.</param>
		/// <param name="target">The image the metadata will be copied to.</param>
		/// <param name="includeCategories">A collection of categories to copy.</param>
		/// <remarks>
		/// <para>This method copies EXIF properties from a given collection. This method
		/// is useful if you wish to copy a selection of EXIF properties from an image
		/// collection and apply them to a new image.</para>
		/// <para>Since the source collection does not contain a concept of source and target,
		/// it is assumed that the properties still reside in an image and were obtained
		/// through a property that provided access to the source image's properties.
		/// This method will not copy properties that do not currently reside in the source image.</para>
		/// <para>If the image is raw, this function ignores raw EXIF properties.</para>
		/// </remarks>
		public static void Copy( ExifPropertyCollection source, System.Drawing.Image target, IfdPropertyCategoryCollection includeCategories )
		{
			Copy( source, target, includeCategories, null );
		}

		/// <summary>
		/// Copies a collection of EXIF properties from the source image.
		/// </summary>
		/// <param name="source">The collection of EXIF properties to copy.</param>
		/// <param name="target">The image the metadata will be copied to.</param>
		/// <param name="includeCategories">A collection of categories to copy.</param>
		/// <param name="excludeTags">A collection of tags to exclude from copy.</param>
		/// <remarks>
		/// <para>This method copies EXIF properties from a given collection. This method
		/// is useful if you wish to copy a selection of EXIF properties from an image
		/// collection and apply them to a new image.</para>
		/// <para>Since the source collection does not contain a concept of source and target,
		/// it is assumed that the properties still reside in an image and were obtained
		/// through a property that provided access to the source image's properties.
		/// This method will not copy properties that do not currently reside in the source image.</para>
		/// <para>If the image is raw, this function ignores raw EXIF properties.</para>
		/// </remarks>
		public static void Copy( ExifPropertyCollection source, System.Drawing.Image target, IfdPropertyCategoryCollection includeCategories, IfdPropertyTagCollection excludeTags )
		{
			// Unlike the image overload, this filters on each property's NativeCategory.
			foreach( ExifProperty property in source )
			{
				if( includeCategories == null || includeCategories.Contains( property.NativeCategory ) )
				{
					if( excludeTags == null || !excludeTags.Contains( property.Tag ) )
					{
						// A property that fails to convert or that GDI+ refuses is skipped, so one
						// bad property does not stop the copy.
						try
						{
							PropertyItem propertyItem = Convert( property );
							if( propertyItem != null )
							{
								target.SetPropertyItem( propertyItem );
							}
						}
						catch { }
					}
				}
			}
		}

		#endregion

		#region Reflection methods

		/// <summary>
		/// Gets a collection of IfdPropertyTag elements based on the array of IfdPropertyCategory attributes.
		/// </summary>
		/// <param name="categories">A collection o f IfdPropertyCategory elements to use as filters on the reflection process.</param>
		/// <returns>A collection of IfdPropertyTag attributes from the array of IfdPropertyCategory attributes provided.</returns>
		public static IfdPropertyTagCollection GetTagsFromCategories( params IfdPropertyCategory[] categories )
		{
			return GetTagsFromCategories( new IfdPropertyCategoryCollection( categories ) );
		}

		/// <summary>
		/// Gets a collection of IfdPropertyTag elements based on the array of IfdPropertyCategory attributes.
		/// </summary>
		/// <param name="categories">A collection o f IfdPropertyCategory elements to use as filters on the reflection process.</param>
		/// <returns>A collection of IfdPropertyTag attributes from the array of IfdPropertyCategory attributes provided.</returns>
		public static IfdPropertyTagCollection GetTagsFromCategories( IfdPropertyCategoryCollection categories )
		{
			IfdPropertyTagCollection tags = new IfdPropertyTagCollection();
			// Public static fields of an enum are exactly its named members.
			MemberInfo[] members = typeof( IfdPropertyTag ).GetFields( BindingFlags.Public | BindingFlags.Static );
			foreach( MemberInfo member in members )
			{
				IfdPropertyAttribute[] attributes = member.GetCustomAttributes( typeof( IfdPropertyAttribute ), false ) as IfdPropertyAttribute[];
				// Tags with no IfdPropertyAttribute count as category None.
				if( ( attributes.Length > 0 && categories.Contains( attributes[0].Category ) ) ||
					( attributes.Length == 0 && categories.Contains( IfdPropertyCategory.None ) ) )
				{
					// Parsing by name gives the member's value; aliases with the same value are
					// each added, so duplicates can occur.
					IfdPropertyTag tag = (IfdPropertyTag)Enum.Parse( typeof( IfdPropertyTag ), member.Name );
					tags.Add( tag );
				}
			}
			return tags;
		}

		/// <summary>
		/// Returns the IfdPropertyCategory for a specific IfdPropertyTag attribute.
		/// </summary>
		/// <param name="tag">An IfdPropertyTag value for which to obtain an IfdPropertyCategory value.</param>
		/// <returns>IfdPropertyCategory.None if the IfdPropertyTag value is not defined or has no category; otherwise, an IfdPropertyCategory value indicating
		/// the category to which this IfdPropertyTag value belongs.</returns>
		public static IfdPropertyCategory GetTagCategory( IfdPropertyTag tag )
		{
			// Undefined numeric tags skip reflection and return None.
			if( Enum.IsDefined( typeof( IfdPropertyTag ), tag ) )
			{
				// GetMember with ToString finds the member name; a value shared by aliases
				// resolves to the name ToString returns.
				MemberInfo[] members = typeof( IfdPropertyTag ).GetMember( tag.ToString() );
				if( members.Length > 0 )
				{
					IfdPropertyAttribute[] attributes = members[0].GetCustomAttributes( typeof( IfdPropertyAttribute ), false ) as IfdPropertyAttribute[];
					if( attributes.Length > 0 )
					{
						return attributes[0].Category;
					}
				}
			}
			return IfdPropertyCategory.None;
		}
		#endregion
	}
}
