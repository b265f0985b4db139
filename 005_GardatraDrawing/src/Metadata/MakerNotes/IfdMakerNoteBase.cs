/*
 * Parses a maker note laid out as a TIFF-style directory: headerSize bytes, a 2-byte entry count,
 * then 12-byte entries of tag, type, element count and either an inline value or an offset.
 * Initialize adds every entry to this collection as an IfdProperty. Values of up to 4 bytes come
 * straight from the entry. Larger ones are queued and read after the loop, because their offset
 * base is only known once all entries are seen. Subclasses whose byte order starts as Unknown set
 * ByteOrder inside Match, so Match must run before Initialize.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// A baseclass for serveral makernotes, created in IFD format
	/// <seealso cref="ExifMakerNote"/>
	/// </summary>
	public abstract class IfdMakerNoteBase : ExifMakerNote
	{
		/// <summary>
		/// GetByteOrder compares these two-byte markers at a given offset.
		/// </summary>
		protected internal static byte[] MotorolaSignature = new byte[] { (byte)'M', (byte)'M' };
		protected internal static byte[] IntelSignature = new byte[] { (byte)'I', (byte)'I' };

		private Type tagType;
		private int headerSize;
		/// <summary>
		/// Initialize overwrites this with the offset shift it derives, so the constructor value
		/// does not affect parsing.
		/// </summary>
		private int dataOffset;
		private ByteOrder byteOrder;

		protected internal IfdMakerNoteBase(Type tagType, int headerSize, ByteOrder byteOrder, int dataOffset)
		{
			this.tagType = tagType;
			this.headerSize = headerSize;
			this.dataOffset = dataOffset;
			this.byteOrder = byteOrder;
		}

		protected internal IfdMakerNoteBase(Type tagType, int headerSize, ByteOrder byteOrder)
			: this(tagType, headerSize, byteOrder, 0)
		{
		}

		protected internal IfdMakerNoteBase(Type tagType, int headerSize)
			: this(tagType, headerSize, ByteOrder.Unknown, 0)
		{
		}

		protected internal ByteOrder ByteOrder
		{
			get { return byteOrder; }
			set { byteOrder = value; }
		}

		/// <summary>
		/// Subclasses built with a fixed byte order pass this check for any buffer, unless they
		/// override Match.
		/// </summary>
		internal override bool Match(byte[] buffer)
		{
			return (byteOrder != ByteOrder.Unknown);
		}

		/// <summary>
		/// Holds an entry whose data is too large to sit inline until its offset can be resolved.
		/// </summary>
		private struct IfdPropertyItem
		{
			public IfdPropertyType Type;
			public Enum Id;
			public int DataLength;
			public int DataSize;
			public int Offset;
		}

		internal override void Initialize(byte[] buffer)
		{
			int count;
			int index;
			IfdPropertyItem item;
			int rest;
			byte[] value;
			int offsetDelta;
			ArrayList largeItems;

			// With headerSize 8 and count 3, entries start at index 10 and the check below
			// requires 10 + 36 = 46 bytes; long arithmetic keeps a large count from overflowing.
			count = BinaryUtility.ReadUInt16(buffer, headerSize, byteOrder);
			index = 2 + headerSize;
			if ((long)index + ((long)count * 12) > buffer.Length)
			{
				throw new ArgumentException();
			}
			// Starts at int.MaxValue so that the first large entry's Math.Min always wins.
			offsetDelta = int.MaxValue;
			largeItems = new ArrayList();
			for (int x = 0; x < count; x++)
			{
				item = new IfdPropertyItem();
				item.Id = Enum.ToObject(this.tagType, BinaryUtility.ReadUInt16(buffer, index + (x * 12) + 0, byteOrder)) as Enum;
				item.Type = (IfdPropertyType)BinaryUtility.ReadUInt16(buffer, index + (x * 12) + 2, byteOrder);
				// Element count; a UInt32 above int.MaxValue turns negative here and GetDataLength
				// rejects it.
				rest = (int)BinaryUtility.ReadUInt32(buffer, index + (x * 12) + 4, byteOrder);

				switch (item.Type)
				{
					case IfdPropertyType.Byte:
					case IfdPropertyType.Ascii:
					case IfdPropertyType.Char:
					case IfdPropertyType.Raw:
						item.DataSize = 1;
						item.DataLength = GetDataLength(item.DataSize, rest, buffer.Length);
						break;

					case IfdPropertyType.UInt16:
					case IfdPropertyType.Int16:
						item.DataSize = Marshal.SizeOf(typeof(short));
						item.DataLength = GetDataLength(item.DataSize, rest, buffer.Length);
						break;

					case IfdPropertyType.UInt32:
					case IfdPropertyType.Int32:
					case IfdPropertyType.IFD:
						item.DataSize = Marshal.SizeOf(typeof(int));
						item.DataLength = GetDataLength(item.DataSize, rest, buffer.Length);
						break;
					case IfdPropertyType.URational:
					case IfdPropertyType.Rational:
						// DataSize stays 4 so each numerator and denominator is reversed on its
						// own, while the length counts 8 bytes per rational; 3 rationals give 24
						// bytes and take the offset path.
						item.DataSize = Marshal.SizeOf(typeof(int));						
						item.DataLength = GetDataLength(item.DataSize * 2, rest, buffer.Length);
						break;

					// One unsupported type aborts the whole directory, not just that entry.
					default:
						throw new NotSupportedException();
				}



				if (item.DataLength <= 4)
				{
					value = BinaryUtility.ReadByteArray(buffer, index + 8 + (x * 12), item.DataLength);

					// Multi-byte big-endian values are reversed per element so IfdProperty gets
					// little-endian data. Raw data is left as is and keeps the real byte order for
					// later conversion.
					if (byteOrder == ByteOrder.BigEndian && item.DataSize != 1)
					{
						value = BinaryUtility.ReverseByteOrder(value, item.DataSize);
					}

					if (item.Type != IfdPropertyType.Raw)
					{
						Add(IfdProperty.Create(this, item.Id, item.Type, item.DataLength, value, ByteOrder.LittleEndian));
					}
					else
					{
						Add(IfdProperty.Create(this, item.Id, item.Type, item.DataLength, value, byteOrder));
					}
				}
				else
				{
					// Offset: big!
					item.Offset = (int)BinaryUtility.ReadUInt32(buffer, index + 8 + (x * 12), byteOrder);
					if (item.Offset < 0)
					{
						throw new ArgumentException();
					}
					largeItems.Add(item);
					// The smallest offset is taken to point just past the directory and its 4-byte
					// next-directory link. For example, with index 10 and count 5 that position is
					// 74; a smallest offset of 100 gives delta 26, so an entry at offset 120 is
					// read from buffer position 94.
					offsetDelta = Math.Min(offsetDelta, item.Offset - ((count * 12) + index + 4));
				}
			}

			// If no entry was large, dataOffset stays int.MaxValue.
			dataOffset = offsetDelta;
			foreach (IfdPropertyItem li in largeItems)
			{
				long start = (long)li.Offset - dataOffset;
				if (start < 0 || start + li.DataLength > buffer.Length)
				{
					throw new ArgumentException();
				}
				value = BinaryUtility.ReadByteArray(buffer, (int)start, li.DataLength);
				if (byteOrder == ByteOrder.BigEndian && li.DataSize != 1)
				{
					value = BinaryUtility.ReverseByteOrder(value, li.DataSize);
				}

				if (li.Type != IfdPropertyType.Raw)
				{
					Add(IfdProperty.Create(this, li.Id, li.Type, li.DataLength, value, ByteOrder.LittleEndian));
				}
				else
				{
					Add(IfdProperty.Create(this, li.Id, li.Type, li.DataLength, value, byteOrder));
				}
			}
		}

		/// <summary>
		/// The product is formed in long. A negative count, or a length beyond the whole buffer
		/// size, throws ArgumentException.
		/// </summary>
		private static int GetDataLength(int size, int count, int limit)
		{
			long length = (long)size * count;
			if (count < 0 || length > limit)
			{
				throw new ArgumentException();
			}
			return (int)length;
		}

		protected internal static ByteOrder GetByteOrder(byte[] buffer, int offset)
		{
			if (BinaryUtility.BufferEquals(buffer, offset, MotorolaSignature, 0, MotorolaSignature.Length))
			{
				return ByteOrder.BigEndian;
			}
			if (BinaryUtility.BufferEquals(buffer, offset, IntelSignature, 0, IntelSignature.Length))
			{
				return ByteOrder.LittleEndian;
			}
			return ByteOrder.Unknown;
		}
	}
}
