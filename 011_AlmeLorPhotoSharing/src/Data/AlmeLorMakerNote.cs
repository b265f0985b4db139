/*
 * Stores a photo's compensation rotation in a small binary maker note and reads it back. The
 * layout is a 4-byte ASCII header, a ushort version and a ushort entry count, then one entry per
 * tag: a ushort tag, a uint value length and the value. FromBuffer turns that layout back into an
 * object and returns null for a buffer that is too short, has the wrong header or has a newer
 * version. FromFile reads the note from a file's user maker-note EXIF property. When that property
 * is absent or unparsable, it takes the rotation from the EXIF orientation instead.
 */
using System;
using System.IO;
using System.Text;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;

namespace AlmeLor.PhotoSharing.Data
{
	public class AlmeLorMakerNote
	{
		const string Header = "PVMN";
		const ushort Version = 1;


		ImageRotation compensationRotation = ImageRotation.None;
		
		
		/// <summary>
		/// Tag numbers written into each entry; FromBuffer skips any number it does not know.
		/// </summary>
		enum AlmeLorTag : ushort
		{
			CompensationRotation = 1
		}


		public ImageRotation CompensationRotation
		{
			get
			{
				return compensationRotation;
			}
			set
			{
				compensationRotation = value;
			}
		}


		public byte[] GetBuffer()
		{
			using(MemoryStream buffer = new MemoryStream())
			using(BinaryWriter writer = new BinaryWriter(buffer, Encoding.UTF8))
			{
				// Header, version and count make the fixed 8-byte prefix that FromBuffer requires
				// before reading entries.
				writer.Write(Encoding.ASCII.GetBytes(Header));
				writer.Write(Version);
				// Entry count; exactly one entry follows.
				writer.Write((ushort) 1);

				writer.Write((ushort) AlmeLorTag.CompensationRotation);
				// Value length lets a reader that does not know this tag skip the 4-byte
				// orientation value.
				writer.Write(4u);
				writer.Write((int) compensationRotation.ExifOrientation);
				
				writer.Flush();
				
				return buffer.GetBuffer();
			}
		}


		public static AlmeLorMakerNote FromFile(string file)
		{
			ExifPropertyCollection properties =	ExifPropertyCollection.FromFile(file);

			AlmeLorMakerNote makerNote = null;

			ExifProperty property = properties[IfdPropertyTag.UserMakerNote];
			
			// A note that is present but fails to parse yields null here, so it falls through to
			// the orientation fallback just like a missing note.
			if (property != null)
				makerNote = FromBuffer((byte[]) ((IfdProperty) property).NativeValue);

			if (makerNote == null)
			{
				makerNote = new AlmeLorMakerNote();

				ExifProperty orientationProperty = properties[IfdPropertyTag.Orientation];
				
				if (orientationProperty != null)
					makerNote.CompensationRotation = ImageRotation.FromProperty(orientationProperty);
			}

			return makerNote;
		}
		
		
		public static AlmeLorMakerNote FromBuffer(byte[] buffer)
		{
			using(MemoryStream stream = new MemoryStream(buffer))
			using(BinaryReader reader = new BinaryReader(stream, Encoding.UTF8))
			{
				// Anything shorter than the 8-byte prefix cannot hold a header, version and count.
				if (stream.Length < 8)
					return null;

				string header = Encoding.ASCII.GetString(reader.ReadBytes(4));
				if (header != Header)
					return null;

				int version = reader.ReadUInt16();
				// Versions up to and including the current one are accepted; a newer version is
				// rejected as a whole.
				if (version > Version)
					return null;
				
				int count = reader.ReadUInt16();

				AlmeLorMakerNote makerNote = new AlmeLorMakerNote();

				for (int i = 0; i < count; i++)
				{
					AlmeLorTag tag = (AlmeLorTag) reader.ReadUInt16();
					uint valueLength = reader.ReadUInt32();
					
					switch (tag)
					{
						case AlmeLorTag.CompensationRotation:
							// Reads exactly 4 bytes whatever valueLength says.
							makerNote.CompensationRotation = ImageRotation.FromExifOrientation((ExifOrientation) reader.ReadInt32());
							break;
						
						default:
							// Unknown tags are stepped over by their declared length, so later
							// entries stay aligned.
							stream.Seek(valueLength, SeekOrigin.Current);
							break;
					}
				}

				return makerNote;
			}
		}
	}
}
