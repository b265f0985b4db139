using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.Interop
{
	/// <summary>
	/// The GDI+ PropertyItem structure as GdipGetAllPropertyItems writes it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct IfdPropertyItem
	{
		public int Id;
		public int Length;
		public short Type;
		public IntPtr Value;

		private static Image propertyItemSource;

		/// <summary>
		/// Reads count native property items from memory into PropertyItem objects, their numbers
		/// little-endian as GDI+ gives them; values in byteOrder (libgdiplus keeps a JPEG's EXIF
		/// order) are swapped.
		/// </summary>
		internal static PropertyItem[] ConvertFromMemory(IntPtr memory, int count, ByteOrder byteOrder)
		{
			PropertyItem[] items = new PropertyItem[count];
			int size = Marshal.SizeOf(typeof(IfdPropertyItem));

			for (int x = 0; x < count; x++)
			{
				IfdPropertyItem native = (IfdPropertyItem)Marshal.PtrToStructure(new IntPtr(memory.ToInt64() + (long)x * size), typeof(IfdPropertyItem));
				PropertyItem item = NewPropertyItem();
				item.Id = native.Id;
				item.Len = native.Length;
				item.Type = native.Type;
				item.Value = new byte[native.Length];
				if (native.Length > 0 && native.Value != IntPtr.Zero)
				{
					Marshal.Copy(native.Value, item.Value, 0, native.Length);
				}
				int valueSize = byteOrder == ByteOrder.BigEndian ? ValueSize((IfdPropertyType)item.Type) : 1;
				if (valueSize > 1 && item.Value.Length % valueSize == 0)
				{
					item.Value = BinaryUtility.ReverseByteOrder(item.Value, valueSize);
				}
				items[x] = item;
			}

			return items;
		}

		/// <summary>
		/// An image holding one property item; its PropertyItems give fresh PropertyItem objects to
		/// fill, as PropertyItem has no public constructor.
		/// </summary>
		internal static Image PropertyItemSource
		{
			get
			{
				if (propertyItemSource == null)
				{
					// A JPEG image takes properties under GDI+ and libgdiplus alike; the stream
					// stays open for the life of the image.
					MemoryStream stream = new MemoryStream();
					using (Bitmap bitmap = new Bitmap(1, 1))
					{
						bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					Image image = Image.FromStream(stream);
					PropertyItem item = NewPropertyItem();
					item.Id = (int)IfdPropertyTag.SoftwareUsed;
					item.Type = (short)IfdPropertyType.Ascii;
					item.Value = new byte[1];
					item.Len = 1;
					image.SetPropertyItem(item);
					propertyItemSource = image;
				}
				return propertyItemSource;
			}
		}

		/// <summary>
		/// The size of one number of the type; a rational swaps as two 4-byte numbers.
		/// </summary>
		private static int ValueSize(IfdPropertyType type)
		{
			switch (type)
			{
				case IfdPropertyType.Int16:
				case IfdPropertyType.UInt16:
					return 2;
				case IfdPropertyType.Int32:
				case IfdPropertyType.UInt32:
				case IfdPropertyType.IFD:
				case IfdPropertyType.Float:
				case IfdPropertyType.Rational:
				case IfdPropertyType.URational:
					return 4;
				case IfdPropertyType.Double:
					return 8;
				default:
					return 1;
			}
		}

		private static PropertyItem NewPropertyItem()
		{
			return (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
		}
	}
}
