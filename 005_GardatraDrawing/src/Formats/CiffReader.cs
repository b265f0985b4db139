/*
 * Reads metadata from Canon CIFF raw files, given a path or a stream, into PropertyItem objects.
 * Both entry points put the whole input into unmanaged memory and pass its address to FromData,
 * which checks the header and hands off to GetCiffMetaData. That method finds the root directory
 * through the heap's trailing offset. ReadCiffDirectory then walks that directory and recurses
 * into subdirectories, with every level writing into one Hashtable keyed by tag. Each value is
 * copied into a managed array, so the mapping or buffer can be released as soon as the call
 * returns.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using Gardatra.Binary;
using Gardatra.Drawing.Metadata;
using Gardatra.IO;

namespace Gardatra.Drawing.Formats
{
	/// <summary>
	/// Utility class for parsing .CRW (Canon Raw Data) CIFF files.
	/// </summary>
	public sealed class CiffReader
	{
		/// <summary>
		/// Taken from the top two bits of an entry's 16-bit key. 0 means the value lives in the
		/// heap at the entry's offset, and 1 means its eight bytes sit inside the entry itself.
		/// </summary>
		internal enum CiffLocation
		{
			ValueData = 0,
			Directory = 1
		}

		/// <summary>
		/// Taken from bits 11 to 13 of the key. That three-bit field can't yield -1, so None is
		/// only reached through the switch defaults below.
		/// </summary>
		internal enum CiffFormat
		{
			None = -1,
			Raw = 0,
			String = 1,
			Int16 = 2,
			Int32 = 3,
			Struct = 4,
			SubDirectory = 5,
			SubDirectoryEx = 6
		}

		private CiffReader()
		{
		}

		/// <summary>
		/// Gets the property items from image located at the specified path.
		/// </summary>
		/// <param name="fileName">
		/// Path to a CIFF image with meta data.
		/// </param>
		public static PropertyItem[] FromFile(string fileName)
		{
			using(FileMapping mapping = FileMapping.OpenRead(fileName))
			{
				// The view spans the whole file and stays open only for the FromData call, which
				// copies out every value before the view is disposed.
				using(FileMappingView view = mapping.CreateView(0, (int)mapping.Size, FileMappingViewAccess.Read))
				{
					return FromData(view.BaseAddress, (int)mapping.Size);
				}
			}
		}

		/// <summary>
		/// Gets the property items from stream.
		/// </summary>
		public static PropertyItem[] FromStream(Stream stream)
		{
			// The unmanaged block is released with FreeHGlobal in finally, so it is freed even
			// when parsing throws.
			IntPtr ptr = BinaryUtility.MarshalStream(stream);

			try
			{
				return FromData(ptr, (int)stream.Length); 
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		/// <summary>
		/// Determines whether the specified file is a CIFF file.
		/// </summary>
		public static bool IsCiff(string fileName)
		{
			using(FileMapping mapping = FileMapping.OpenRead(fileName))
			{
				// Ten bytes cover the byte-order mark, the four-byte header length and the
				// four-byte signature that IsCiff checks.
				if(mapping.Size < 10)
				{
					return false;
				}

				using(FileMappingView view = mapping.CreateView(0, (int)mapping.Size, FileMappingViewAccess.Read))
				{
					return IsCiff(view.BaseAddress);
				}
			}
		}

		/// <summary>
		/// Determines whether the specified stream holds a CIFF file.
		/// </summary>
		public static bool IsCiff(Stream stream)
		{
			if(stream.Length < 10)
			{
				return false;
			}

			// The caller's position is saved and restored in finally, so probing leaves the stream
			// where it was.
			long position = stream.Position;
			IntPtr dataAddress = BinaryUtility.MarshalStream(stream, 0, 10);

			try
			{
				return IsCiff(dataAddress);
			}
			finally
			{
				Marshal.FreeHGlobal(dataAddress);
				stream.Position = position;
			}
		}

		/// <summary>
		/// Returns null for input that is too short or lacks the signature. GetCiffMetaData instead
		/// returns an empty array for a CIFF whose offsets fall outside the data.
		/// </summary>
		private static PropertyItem[] FromData(IntPtr dataAddress, int dataSize)
		{
			if(dataSize >= 10 && IsCiff(dataAddress))
			{
				return GetCiffMetaData(dataAddress, dataSize);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The signature is the four ASCII bytes at offset 6, just after the byte-order mark and
		/// the header length. Every caller first makes sure at least ten bytes exist.
		/// </summary>
		private static bool IsCiff(IntPtr dataAddress)
		{
			byte[] buffer = new byte[4];

			Marshal.Copy((IntPtr)((long)dataAddress + 6), buffer, 0, 4);

			string key = Encoding.ASCII.GetString(buffer);

			if(key == "HEAP")
			{
				return true;
			}

			return false;
		}

		private static PropertyItem[] GetCiffMetaData(IntPtr dataAddress, int dataSize)
		{
			ByteOrder byteOrder;

			// Any first two bytes other than II are treated as big-endian.
			if(Marshal.ReadInt16(dataAddress, 0) == 0x4949) // II
			{
				byteOrder = ByteOrder.LittleEndian;
			}
			else
			{
				byteOrder = ByteOrder.BigEndian;
			}

			byte[] buffer = new byte[4];

			Marshal.Copy((IntPtr)((long)dataAddress + 2), buffer, 0, 4);

			// Bytes 2 to 5 give the heap's start as measured from the file start. All later
			// offsets are relative to this heap, not to the file.
			int offset = BinaryUtility.ReadInt32(buffer, 0, byteOrder);

			if(offset < 0 || offset > dataSize - 4)
			{
				return new PropertyItem[0];
			}

			IntPtr ieAddress = (IntPtr)((long)dataAddress + offset);
			int heapSize = dataSize - offset;

			// The last four bytes of the file give the root directory's offset within the heap.
			// For example, a header offset of 26 and a directory offset of 1000 place the
			// directory at file byte 1026.
			IntPtr dirEntryAddress = (IntPtr)((long)dataAddress + dataSize - 4);

			Marshal.Copy(dirEntryAddress, buffer, 0, 4);

			int directoryOffset = (int)BinaryUtility.ReadUInt32(buffer, 0, byteOrder);

			if(directoryOffset < 0 || directoryOffset > heapSize)
			{
				return new PropertyItem[0];
			}

			IntPtr directoryAddress = (IntPtr)((long)ieAddress + directoryOffset);

			Hashtable properties = new Hashtable();

			ReadCiffDirectory(byteOrder, ieAddress, directoryAddress, properties, heapSize);

			PropertyItem[] items = new PropertyItem[properties.Count];

			properties.Values.CopyTo(items, 0);

			return items;
		}

		/// <summary>
		/// Checks that length bytes starting at offset fit within size. Subtracting offset from
		/// size, rather than adding it to length, keeps the comparison from overflowing.
		/// </summary>
		private static bool IsInRange(long offset, long length, long size)
		{
			return offset >= 0 && length >= 0 && offset <= size && length <= size - offset;
		}

		/// <summary>
		/// dataAddress is the start of the current heap and heapSize is its length. A directory is
		/// a 2-byte entry count followed by 10-byte entries, each holding a key, a 4-byte size and
		/// a 4-byte heap offset.
		/// </summary>
		private static void ReadCiffDirectory(ByteOrder byteOrder, IntPtr dataAddress, IntPtr metaAddress, Hashtable properties, int heapSize)
		{
			long directoryPosition = (long)metaAddress - (long)dataAddress;

			if(!IsInRange(directoryPosition, 2, heapSize))
			{
				return;
			}

			int propertyCount = BinaryUtility.ReadUInt16(metaAddress, 0, byteOrder);

			// The whole entry table must fit in the heap before any entry is read, so the loop can
			// read keys and fields without further checks.
			if(!IsInRange(directoryPosition + 2, 10L * propertyCount, heapSize))
			{
				return;
			}

			for(int index = 0; index < propertyCount; index++)
			{
				ushort key = BinaryUtility.ReadUInt16(metaAddress, 10 * index + 2, byteOrder);
		
				// For example, key 0x2804 gives location 0, format (0x2804 & 0x3800) >> 11 = 5
				// (SubDirectory) and tag 0x2804. The tag keeps the format bits.
				CiffLocation location = (CiffLocation)(key >> 14);
				CiffFormat format = (CiffFormat)((key & 0x3800) >> 11);

				CiffPropertyTag tag = (CiffPropertyTag)(key & 0x3FFF);

				int valueCount;
				IntPtr valueAddress;

				switch(location)
				{
					case CiffLocation.ValueData:
					{
						// For heap values the size field is a byte count, and it becomes the
						// buffer length below.
						valueCount = (int)BinaryUtility.ReadUInt32(metaAddress, 10 * index + 4, byteOrder);
						uint valueOffset = BinaryUtility.ReadUInt32(metaAddress, 10 * index + 8, byteOrder);

						if(!IsInRange(valueOffset, valueCount, heapSize))
						{
							continue;
						}

						valueAddress = (IntPtr)((long)dataAddress + valueOffset);
						break;
					}
					case CiffLocation.Directory:
					{
						// For location 1, the value is the eight bytes of the entry that follow
						// its key.
						valueCount = 8;
						valueAddress = (IntPtr)((long)metaAddress + 10 * index + 4);
						break;
					}
					// Locations 2 and 3 carry no value. They give an empty buffer, and
					// subdirectory entries with these locations are skipped.
					default:
					{
						valueCount = 0;
						valueAddress = IntPtr.Zero;
						break;
					}
				}

				int dataSize;

				// The unit size is used only to reverse big-endian values. Raw, struct and string
				// data are kept as single bytes.
				switch(format)
				{
					case CiffFormat.Int32:
					{
						dataSize = 4;
						break;
					}
					case CiffFormat.Int16:
					{
						dataSize = 2;
						break;
					}
					case CiffFormat.Raw:
					case CiffFormat.SubDirectory:
					default:
					{
						dataSize = 1;
						break;
					}
				}

				byte[] buffer;

				if(format == CiffFormat.SubDirectory || format == CiffFormat.SubDirectoryEx)
				{
					// A subdirectory's value is its own heap, whose last four bytes point to its
					// directory, so it needs at least four bytes. The recursion then checks
					// offsets against this smaller heap size.
					if(valueAddress == IntPtr.Zero || valueCount < 4 || valueCount >= heapSize)
					{
						continue;
					}

					IntPtr pDirectory = valueAddress;

					buffer = new byte[4];

					IntPtr pDirectoryAddress = (IntPtr)((long)valueAddress + valueCount - 4);

					Marshal.Copy(pDirectoryAddress, buffer, 0, 4);

					int dirOffset = (int)BinaryUtility.ReadUInt32(buffer, 0, byteOrder);

					if(dirOffset < 0 || dirOffset > valueCount)
					{
						continue;
					}
				
					IntPtr dirMetaAddress = (IntPtr)((long)pDirectory + dirOffset);

					// The subdirectory writes into the same table, so an entry read later, at any
					// depth, replaces an earlier entry with the same tag.
					ReadCiffDirectory(byteOrder, pDirectory, dirMetaAddress, properties, valueCount);
				}
				else if(format == CiffFormat.String && valueAddress != IntPtr.Zero)
				{
					buffer = new byte[valueCount];

					Marshal.Copy(valueAddress, buffer, 0, valueCount);

					// CiffTag.ModelName ends at the first double null,
					// every other tag ends at the first null.
					int zeroIndex = 0;

					if(tag == CiffPropertyTag.ModelName)
					{
						// If no double null is found, this loop stops at valueCount - 1, and the
						// last byte is then cut off below.
						for(; zeroIndex < valueCount - 1; zeroIndex++)
						{
							if(buffer[zeroIndex] == 0x00 && buffer[zeroIndex + 1] == 0x00)
							{
								break;
							}
						}
					}
					else
					{
						while(zeroIndex < valueCount)
						{
							if(buffer[zeroIndex] == 0x00)
							{
								break;
							}

							zeroIndex++;
						}
					}

					// For other tags, finding no null leaves zeroIndex equal to valueCount, and
					// the buffer is kept whole.
					if(zeroIndex < valueCount)
					{
						byte[] zeroBuffer = new byte[zeroIndex];

						Array.Copy(buffer, zeroBuffer, zeroIndex);

						buffer = zeroBuffer;
					}
				}
				else
				{
					buffer = new byte[valueCount];

					if(valueAddress != IntPtr.Zero)
					{
						Marshal.Copy(valueAddress, buffer, 0, valueCount);
					}
				}

				if(byteOrder == ByteOrder.BigEndian && dataSize != 1)
				{
					buffer = BinaryUtility.ReverseByteOrder(buffer, dataSize);
				}

				IfdPropertyType type;

				switch(format)
				{
					case CiffFormat.Int16:
					{
						type = IfdPropertyType.Int16;
						break;
					}
					case CiffFormat.Int32:
					{
						type = IfdPropertyType.Int32;
						break;
					}
					case CiffFormat.String:
					{
						type = IfdPropertyType.Ascii;
						break;
					}
					case CiffFormat.Raw:
					case CiffFormat.Struct:
					{
						type = IfdPropertyType.Raw;
						break;
					}
					case CiffFormat.None:
					case CiffFormat.SubDirectoryEx:
					default:
					{
						type = IfdPropertyType.Unknown;
						break;
					}
				}

				// Entries whose format maps to no type are left out of the result, as are the
				// ExUsed, Free and RawData tags.
				if(type == IfdPropertyType.Unknown || tag == CiffPropertyTag.Unknown 
					|| tag == CiffPropertyTag.ExUsed || tag == CiffPropertyTag.Free
					|| tag == CiffPropertyTag.RawData)
				{
					continue;
				}

				if(properties.Contains(tag))
				{
					properties.Remove(tag);
				}

				// The PropertyItem is built from the tag, the mapped type and the bytes after any
				// reordering.
				properties.Add(tag, MetadataUtility.Create(tag, type, buffer));
			}
		}
	}
}
