using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Holds a collection of Exif data
	/// </summary>
	public class ExifPropertyCollection : IfdPropertyCollection
	{
		/// <summary>
		/// Items that repeat a tag are merged into the first property with that tag instead of
		/// being added twice.
		/// </summary>
		private ExifPropertyCollection(PropertyItem[] properties, Type tagType)
		{
			for (int x = 0; x < properties.Length; x++)
			{
				ExifProperty property = new ExifProperty(this, properties[x], tagType);
				// The lookup returns null when the tag is not yet present.
				ExifProperty existedProperty = this[property.Tag];
				if (existedProperty != null)
				{
					existedProperty.Append(property);
				}
				else
				{
					Add(property);
				}
			}
		}

		/// <summary>
		/// Gets the exif property from given id
		/// </summary>
		/// <param name="tag">The tag value of property</param>
		/// <returns>Corresponding property or null if not found</returns>
		public new ExifProperty this[IfdPropertyTag tag]
		{
			get { return (ExifProperty)base[tag]; }
		}

		/// <summary>
		/// Returns whether the collection contains the specified tag
		/// </summary>
		/// <param name="tag">Tag value</param>
		/// <returns>true if contains, otherwise false</returns>
		public bool Contains(IfdPropertyTag tag)
		{
			return base.Contains(tag);
		}

		/// <summary>
		/// Returns a collection of IfdProperty from an array of PropertyItem
		/// </summary>
		/// <param name="items">An array of PropertyItem</param>
		/// <returns>A collection of IfdProperty</returns>
		public static ExifPropertyCollection FromPropertyItems(PropertyItem[] items)
		{
			return FromPropertyItems(items, typeof(IfdPropertyTag));
		}

		/// <summary>
		/// Creates a IfdPropertyCollection from specified file
		/// </summary>
		/// <param name="fileName">File name</param>
		/// <returns>A byte array contains the data or null if not found</returns>
		public static ExifPropertyCollection FromFile(string fileName)
		{
			// The collection is returned after the storage is disposed, so it has to stay usable
			// without it.
			using (ImageStorage s = ImageStorage.FromFile(fileName))
			{
				return s.ExifProperties;
			}
		}

		/// <summary>
		/// Creates a IfdPropertyCollectioni from specified stream
		/// </summary>
		/// <param name="stream">A stream returning data</param>
		/// <returns>A colleciton of IfdPropertyCollection</returns>
		public static ExifPropertyCollection FromStream(Stream stream)
		{
			// The false argument is passed on to ImageStorage.FromStream.
			using (ImageStorage im = ImageStorage.FromStream(stream, false))
			{
				return im.ExifProperties;
			}
		}

		/// <summary>
		/// Creates a IfdPropertyCollection from specified image
		/// </summary>
		/// <param name="image">An image</param>
		/// <returns>A byte array contains the data or null if not found</returns>
		public static ExifPropertyCollection FromImage(Image image)
		{
			// Reads image.PropertyItems at once, so the image has to be open while this runs.
			return new ExifPropertyCollection(image.PropertyItems, typeof(IfdPropertyTag));
		}

		/// <summary>
		/// Creates a IfdPropertyCollection from specified image storage
		/// </summary>
		/// <param name="imageStorage">Image storage</param>
		/// <returns>A byte array contains the data or null if not found</returns>
		public static ExifPropertyCollection FromImageStorage(ImageStorage imageStorage)
		{
			return imageStorage.ExifProperties;
		}

		internal static ExifPropertyCollection FromPropertyItems(PropertyItem[] items, Type tagType)
		{
			return new ExifPropertyCollection(items, tagType);
		}
	}
}
