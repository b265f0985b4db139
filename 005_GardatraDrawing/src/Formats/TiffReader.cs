/*
 * Reads TIFF metadata, given a path or a stream, into PropertyItem objects. The public entry
 * points put the input into unmanaged memory and pass it to FromData, which checks the header and
 * calls GetTiffMetaData. That method reads the first IFD offset and starts the recursive overload.
 * The overload follows each chain of next-IFD links and descends into the Exif, GPS,
 * Interoperability and secondary IFDs, with all levels writing into one Hashtable keyed by tag and
 * sharing one visited table. At top level, entries from a reduced-resolution IFD are also stored
 * under the thumbnail tags chosen by GetThumbnailTag.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using Gardatra.Binary;
using Gardatra.Drawing.Metadata;
using Gardatra.IO;

namespace Gardatra.Drawing.Formats
{
	/// <summary>
	/// Utility class for parsing TIFF files.
	/// </summary>
	public sealed class TiffReader
	{
		private TiffReader()
		{
		}

		/// <summary>
		/// Gets the Exif property items from image located at the specified path.
		/// </summary>
		/// <param name="fileName">
		/// Path to a TIFF image with Exif meta data.
		/// </param>
		public static PropertyItem[] FromFile(string fileName)
		{
			using(FileMapping mapping = FileMapping.OpenRead(fileName))
			{
				// FromData copies every value into managed arrays, so the view can be disposed as
				// soon as it returns.
				using(FileMappingView view = mapping.CreateView(0, (int)mapping.Size, FileMappingViewAccess.Read))
				{
					return FromData(view.BaseAddress, (int)mapping.Size);
				}
			}
		}

		/// <summary>
		/// Gets the Exif property items from stream.
		/// </summary>
		public static PropertyItem[] FromStream(Stream stream)
		{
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
		/// Determines whether the specified file is a TIFF file.
		/// </summary>
		public static bool IsTiff(string fileName)
		{
			using(FileMapping mapping = FileMapping.OpenRead(fileName))
			{
				// Four bytes cover the byte-order mark and the 16-bit version that IsTiff reads.
				if(mapping.Size < 4)
				{
					return false;
				}

				using(FileMappingView view = mapping.CreateView(0, (int)mapping.Size, FileMappingViewAccess.Read))
				{
					return IsTiff(view.BaseAddress);
				}
			}
		}

		/// <summary>
		/// Determines whether the specified stream holds a TIFF file.
		/// </summary>
		public static bool IsTiff(Stream stream)
		{
			if(stream.Length < 4)
			{
				return false;
			}

			// Probing restores the caller's position in finally, even if reading fails.
			long position = stream.Position;
			IntPtr dataAddress = BinaryUtility.MarshalStream(stream, 0, 4);

			try
			{
				return IsTiff(dataAddress);
			}
			finally
			{
				Marshal.FreeHGlobal(dataAddress);
				stream.Position = position;
			}
		}

		/// <summary>
		/// Eight bytes are required here, four more than IsTiff needs, because GetTiffMetaData
		/// reads the first IFD offset at bytes 4 to 7. Returns null for data that isn't TIFF.
		/// </summary>
		private static PropertyItem[] FromData(IntPtr dataAddress, int dataLength)
		{
			if(dataLength >= 8 && IsTiff(dataAddress))
			{
				return GetTiffMetaData(dataAddress, dataLength);
			}
			else
			{
				return null;
			}
		}

		private static bool IsTiff(IntPtr dataAddress)
		{
			ByteOrder byteOrder;

			if(Marshal.ReadInt16(dataAddress, 0) == 0x4949) // II
			{
				byteOrder = ByteOrder.LittleEndian;
			}
			else
			{
				byteOrder = ByteOrder.BigEndian;
			}

			// The version at bytes 2 and 3 is read in the byte order set by bytes 0 and 1. So II
			// followed by 2A 00 yields 42, and so does any other first pair followed by 00 2A.
			int version = BinaryUtility.ReadInt16((IntPtr)((long)dataAddress + 2), 0, byteOrder);

			// Return true if the version is 42, ignore the byte order.
			return (version == 42);
		}

		private static bool IsInRange(long offset, long length, long size)
		{
			return offset >= 0 && length >= 0 && offset <= size && length <= size - offset;
		}

		private static PropertyItem[] GetTiffMetaData(IntPtr dataAddress, int dataLength)
		{
			ByteOrder byteOrder;

			if(Marshal.ReadInt16(dataAddress, 0) == 0x4949) // II
			{
				byteOrder = ByteOrder.LittleEndian;
			}
			else
			{
				byteOrder = ByteOrder.BigEndian;
			}

			// The first IFD offset is measured from the file start, as are all later offsets and
			// value offsets.
			int ifdOffset = BinaryUtility.ReadInt32(dataAddress, 4, byteOrder);

			Hashtable properties = new Hashtable();

			if(ifdOffset >= 0 && ifdOffset <= dataLength)
			{
				IntPtr ifdAddress = (IntPtr)((long)dataAddress + ifdOffset);

				// The top-level walk starts with topLevel true and a fresh visited table, which
				// the whole recursion shares.
				GetTiffMetaData(properties, dataAddress, dataLength, ifdAddress, byteOrder, true, new Hashtable());
			}

			PropertyItem[] items = new PropertyItem[properties.Count];

			properties.Values.CopyTo(items, 0);

			return items;
		}

		/// <summary>
		/// Walks one IFD chain. Each IFD is a 2-byte entry count, then 12-byte entries, then a
		/// 4-byte offset to the next IFD, where 0 ends the chain.
		/// </summary>
		private static void GetTiffMetaData(Hashtable properties, IntPtr dataAddress, int dataLength, IntPtr ifdAddress, ByteOrder byteOrder, bool topLevel, Hashtable visited)
		{
			while(ifdAddress != IntPtr.Zero) // Get all of th IFD's in this TIFF file.
			{
				long ifdPosition = (long)ifdAddress - (long)dataAddress;

				// visited is keyed by IFD position. A next link or sub-IFD pointer that leads back
				// to an IFD already read therefore stops the walk instead of looping.
				if(!IsInRange(ifdPosition, 2, dataLength) || visited.Contains(ifdPosition))
				{
					return;
				}

				visited.Add(ifdPosition, null);

				int count = BinaryUtility.ReadUInt16(ifdAddress, 0, byteOrder);

				if(!IsInRange(ifdPosition + 2, 12L * count, dataLength))
				{
					return;
				}

				// These are declared per IFD, so a subfile type seen in one IFD does not carry
				// into the next. It affects only the entries read after the subfile-type entry in
				// the same IFD.
				ExifSubfileType subFileType = ExifSubfileType.FullResolution;
				ExifNewSubfileType newSubFileType = ExifNewSubfileType.None;

				for(int pos = 0; pos < count; pos++)
				{
					IntPtr propertyAddress = (IntPtr)((long)ifdAddress + 2 + 12 * pos);

					// Get the property information.
					IfdPropertyTag tag = (IfdPropertyTag)BinaryUtility.ReadUInt16(propertyAddress, 0, byteOrder);
					IfdPropertyType type = (IfdPropertyType)BinaryUtility.ReadInt16(propertyAddress, 2, byteOrder);
					// length is the number of values, not of bytes. offset is either a file offset
					// or, for small data, the value itself.
					int length = BinaryUtility.ReadInt32(propertyAddress, 4, byteOrder);
					int offset = BinaryUtility.ReadInt32(propertyAddress, 8, byteOrder);

					int dataSize;
					int plainSize;
					int valueSize;

					// IFD's are limited to 4 bytes of data. If the actual data exceeds
					// 4 bytes, then the offset property must be used to get the appropriate
					// data.

					// dataSize is the actual size.
					// length is the number of type values.
					// plainSize is the size of a single type value.

					switch(type)
					{
						// A rational is two 32-bit parts, so it takes 8 bytes but is reversed in
						// 4-byte units. For example, one URational gives byteCount 8, which is too
						// big for the entry, so it is read from offset.
						case IfdPropertyType.Rational:
						case IfdPropertyType.URational:
						{
							plainSize = 4;
							valueSize = 8;
							break;
						}
						case IfdPropertyType.Double:
						{
							plainSize = 8;
							valueSize = 8;
							break;
						}
						case IfdPropertyType.Int32:
						case IfdPropertyType.UInt32:
						case IfdPropertyType.Float:
						{
							plainSize = 4;
							valueSize = 4;
							break;
						}
						case IfdPropertyType.Int16:
						case IfdPropertyType.UInt16:
						{
							plainSize = 2;
							valueSize = 2;
							break;
						}
						case IfdPropertyType.Byte:
						default:
						{
							plainSize = 1;
							valueSize = 1;
							break;
						}
					}

					// This is computed as long so that a large count times 8 can't overflow before
					// it is compared with the file length.
					long byteCount = (long)valueSize * length;

					if(length < 0 || byteCount > dataLength)
					{
						continue;
					}

					dataSize = (int)byteCount;

					IntPtr dataPointer;

					// Values of up to 4 bytes are stored in the entry's last field. For example,
					// two UInt16 values take 4 bytes and are read from there.
					if(dataSize <= 4)
					{
						dataPointer = (IntPtr)((long)propertyAddress + 8);
					}
					else
					{
						if(!IsInRange(offset, dataSize, dataLength))
						{
							continue;
						}

						dataPointer = (IntPtr)((long)dataAddress + offset);
					}

					// Copy the data from the dataPointer.

					byte[] buffer = new byte[dataSize];

					Marshal.Copy(dataPointer, buffer, 0, dataSize);

					// Change the byte order if necessary.
					if(byteOrder == ByteOrder.BigEndian && plainSize != 1)
					{
						// For big-endian files each plainSize unit is reversed. The buffer then
						// reaches MetadataUtility.Create and the pointer reads below in
						// little-endian order.
						buffer = BinaryUtility.ReverseByteOrder(buffer, plainSize);
					}

					switch(tag)
					{
						// Pointer tags are not stored. Their values are offsets to child IFDs,
						// which are walked with topLevel false.
						case IfdPropertyTag.ExifIfd:
						case IfdPropertyTag.GpsIfd:
						case IfdPropertyTag.InteroperabilityIfd:
						case IfdPropertyTag.SecondaryIfd:
						{
							// Get the Exif, GPS and Interoperability information.
							for(int i = 0; i < length && 4 * i + 4 <= buffer.Length; i++)
							{
								// The buffer was already reordered above, so each offset is read
								// as little-endian whatever the file's byte order.
								int hashOffset = BinaryUtility.ReadInt32(buffer, 4 * i, ByteOrder.LittleEndian);

								if(hashOffset < 0 || hashOffset > dataLength)
								{
									continue;
								}

								IntPtr ifd = (IntPtr)((long)dataAddress + hashOffset);

								// The child shares properties and visited, so its entries can
								// replace top-level entries that have the same tag.
								GetTiffMetaData(properties, dataAddress, dataLength, ifd, byteOrder, false, visited);
							}
							break;
						}
						default:
						{
							PropertyItem item = MetadataUtility.Create(tag, type, buffer);

							// ExifProperty decodes the value. The enum type it yields decides
							// whether the old or the new subfile field is updated.
							if(tag == IfdPropertyTag.SubfileType || tag == IfdPropertyTag.NewSubfileType)
							{
								ExifProperty exifProperty = new ExifProperty(null, item);

								if(exifProperty.Value is ExifSubfileType)
								{
									subFileType = (ExifSubfileType)exifProperty.Value;
								}
								else if(exifProperty.Value is ExifNewSubfileType)
								{
									newSubFileType = (ExifNewSubfileType)exifProperty.Value;
								}
							}

							if(newSubFileType == ExifNewSubfileType.ReducedResolution
								|| subFileType == ExifSubfileType.ReducedResolution)
							{
								// Returning here ends the whole chain of this sub-IFD, so its
								// remaining entries and any IFDs linked after it are not read.
								if(!topLevel)
								{
									// Don't treat secondary or exif thumbnails as thumbnails.
									return;
								}

								// At top level, mappable entries of a reduced-resolution IFD are
								// copied under their thumbnail tag. The entry itself is still
								// stored below under its normal tag.
								IfdPropertyTag thumbTag = GetThumbnailTag(tag);

								if(thumbTag != IfdPropertyTag.Unknown)
								{
									// A thumbnail tag already present, for example from a
									// second reduced-resolution IFD, is replaced.
									properties[thumbTag] = MetadataUtility.Create(thumbTag, type, buffer);
								}
							}

							// An entry replaces any earlier one with the same tag from another
							// IFD, so the last IFD read wins.
							if(properties.Contains(tag))
							{
								properties.Remove(tag);
							}

							properties.Add(tag, item);

							break;
						}
					}
				}

				// Address just past the last directory entry.
				IntPtr ifdOffsetAddress = (IntPtr)((long)ifdAddress + 2 + 12 * count);

				// The next 4 bytes hold the offset to the next IFD.
				if(!IsInRange(ifdPosition + 2 + 12L * count, 4, dataLength))
				{
					// If the next-offset field lies past the data, the chain ends here.
					ifdAddress = IntPtr.Zero;
					continue;
				}

				int ifdOffset = BinaryUtility.ReadInt32(ifdOffsetAddress, 0, byteOrder);

				// Zero, negative and too-large offsets end the chain. An offset at the very end of
				// the data is caught by the range check at the top of the loop.
				if(ifdOffset == 0x00000000 || ifdOffset < 0 || ifdOffset > dataLength)
				{
					ifdAddress = IntPtr.Zero;
				}
				else
				{
					ifdAddress = (IntPtr)((long)dataAddress + ifdOffset);
				}
			}
		}

		/// <summary>
		/// Maps a main-image tag to its thumbnail counterpart. Unknown means no thumbnail copy is
		/// made.
		/// </summary>
		private static IfdPropertyTag GetThumbnailTag(IfdPropertyTag tag)
		{
			switch(tag)
			{
				case IfdPropertyTag.ImageWidth:
				{
					return IfdPropertyTag.ThumbnailImageWidth;
				}
				case IfdPropertyTag.ImageHeight:
				{
					return IfdPropertyTag.ThumbnailImageHeight;
				}
				case IfdPropertyTag.BitsPerSample:
				{
					return IfdPropertyTag.ThumbnailBitsPerSample;
				}
				case IfdPropertyTag.Compression:
				{
					return IfdPropertyTag.ThumbnailCompression;
				}
				case IfdPropertyTag.PhotometricInterpretation:
				{
					return IfdPropertyTag.ThumbnailPhotometricInterpretation;
				}
				case IfdPropertyTag.ImageDescription:
				{
					return IfdPropertyTag.ThumbnailImageDescription;
				}
				case IfdPropertyTag.EquipmentMaker:
				{
					return IfdPropertyTag.ThumbnailEquipmentMaker;
				}
				case IfdPropertyTag.EquipmentModel:
				{
					return IfdPropertyTag.ThumbnailEquipmentModel;
				}
				case IfdPropertyTag.StripOffsets:
				{
					return IfdPropertyTag.ThumbnailStripOffsets;
				}
				case IfdPropertyTag.Orientation:
				{
					return IfdPropertyTag.ThumbnailOrientation;
				}
				case IfdPropertyTag.SamplesPerPixel:
				{
					return IfdPropertyTag.ThumbnailSamplesPerPixel;
				}
				case IfdPropertyTag.RowsPerStrip:
				{
					return IfdPropertyTag.ThumbnailRowsPerStrip;
				}
				case IfdPropertyTag.StripByteCounts:
				{
					return IfdPropertyTag.ThumbnailStripByteCounts;
				}
				case IfdPropertyTag.XResolution:
				{
					return IfdPropertyTag.ThumbnailXResolution;
				}
				case IfdPropertyTag.YResolution:
				{
					return IfdPropertyTag.ThumbnailYResolution;
				}
				case IfdPropertyTag.PlanarConfiguration:
				{
					return IfdPropertyTag.ThumbnailPlanarConfiguration;
				}
				case IfdPropertyTag.ResolutionUnit:
				{
					return IfdPropertyTag.ThumbnailResolutionUnit;
				}
				case IfdPropertyTag.TransferFunction:
				{
					return IfdPropertyTag.ThumbnailTransferFunction;
				}
				case IfdPropertyTag.SoftwareUsed:
				{
					return IfdPropertyTag.ThumbnailSoftwareUsed;
				}
				case IfdPropertyTag.FileDateTime:
				{
					return IfdPropertyTag.ThumbnailDateTime;
				}
				case IfdPropertyTag.Artist:
				{
					return IfdPropertyTag.ThumbnailArtist;
				}
				case IfdPropertyTag.WhitePoint:
				{
					return IfdPropertyTag.ThumbnailWhitePoint;
				}
				case IfdPropertyTag.PrimaryChromaticities:
				{
					return IfdPropertyTag.ThumbnailPrimaryChromaticities;
				}
				case IfdPropertyTag.YCbCrCoefficients:
				{
					return IfdPropertyTag.ThumbnailYCbCrCoefficients;
				}
				case IfdPropertyTag.YCbCrSubSampling:
				{
					return IfdPropertyTag.ThumbnailYCbCrSubSampling;
				}
				case IfdPropertyTag.YCbCrPositioning:
				{
					return IfdPropertyTag.ThumbnailYCbCrPositioning;
				}
				case IfdPropertyTag.ReferenceBlackWhite:
				{
					return IfdPropertyTag.ThumbnailReferenceBlackWhite;
				}
				case IfdPropertyTag.Copyright:
				{
					return IfdPropertyTag.ThumbnailCopyright;
				}
				default:
				{
					return IfdPropertyTag.Unknown;
				}
			}
		}
	}
}
