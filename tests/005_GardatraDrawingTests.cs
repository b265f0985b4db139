/*
 * Tests that the drawing library reads EXIF metadata from JPEG and TIFF bytes built by hand, and
 * turns property items into typed EXIF properties and back. WriteIfd and Entry lay out one
 * little-endian IFD at a time. WriteJpegWithExif uses them to build a TIFF block holding IFD0, an
 * EXIF IFD and a Pentax maker note, then patches IFD0's pointer to the EXIF IFD. WriteJpeg puts
 * any TIFF block into a freshly encoded 8x8 JPEG as its EXIF segment and saves it to a temporary
 * file, which the calling test deletes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;
using Gardatra.Drawing.Metadata.MakerNotes;
using Xunit;

namespace Gardatra.Drawing.Tests
{
	public class ExifMetadataTests
	{
		// One little-endian IFD: entries (tag, type, count, value bytes), values over four bytes
		// placed after it.
		private static void WriteIfd(BinaryWriter w, object[][] entries, uint next)
		{
			// Offset where out-of-line values begin, counted from the stream start: after the
			// 2-byte entry count, 12 bytes per entry and the 4-byte next-IFD link. The stream must
			// therefore begin at the TIFF header. For three entries written at 8 this is 8 + 2 +
			// 36 + 4 = 50.
			long data = w.BaseStream.Position + 2 + entries.Length * 12 + 4;
			MemoryStream extra = new MemoryStream();
			w.Write((ushort)entries.Length);
			foreach (object[] e in entries)
			{
				byte[] value = (byte[])e[3];
				w.Write((ushort)(int)e[0]); w.Write((ushort)(int)e[1]); w.Write((uint)(int)e[2]);
				// Values of up to four bytes sit in the entry, zero-padded to four. Longer values
				// get an offset into the extra block, which is padded to an even length after each
				// value so the next offset stays word-aligned. "PENTAX\0" (7 bytes) therefore
				// takes 8.
				if (value.Length <= 4) { w.Write(value); w.Write(new byte[4 - value.Length]); }
				else { w.Write((uint)(data + extra.Length)); extra.Write(value, 0, value.Length); if (extra.Length % 2 == 1) extra.WriteByte(0); }
			}
			// The next-IFD link is written before the extra block, which is where data expects it.
			w.Write(next);
			w.Write(extra.ToArray());
		}

		private static object[] Entry(int tag, int type, int count, byte[] value)
		{
			return new object[] { tag, type, count, value };
		}

		private static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s + "\0"); }

		private static string WriteJpegWithExif()
		{
			// Pentax maker note: "AOC\0" + "MM", then a big-endian IFD of inline values.
			byte[] makerNote = new byte[] { (byte)'A', (byte)'O', (byte)'C', 0, (byte)'M', (byte)'M', 0, 3,
				0, 6, 0, 7, 0, 0, 0, 4, 0x07, 0xD4, 5, 6,      // Date 2004-05-06
				0, 7, 0, 7, 0, 0, 0, 3, 13, 14, 15, 0,         // Time 13:14:15
				0, 31, 0, 3, 0, 0, 0, 1, 0, 2, 0, 0,           // Saturation: 2 = high
				0, 0, 0, 0 };
			// UserComment is an 8-byte character code prefix followed by the text with no
			// terminator: 13 bytes in all.
			byte[] comment = new byte[13];
			Encoding.ASCII.GetBytes("ASCII\0\0\0Hello").CopyTo(comment, 0);

			MemoryStream tiff = new MemoryStream();
			BinaryWriter w = new BinaryWriter(tiff);
			// TIFF header: byte order, the magic number 42, and IFD0 at offset 8.
			w.Write(Encoding.ASCII.GetBytes("II")); w.Write((ushort)42); w.Write((uint)8);
			// The EXIF IFD pointer (0x8769) starts as four zero bytes, because its target is known
			// only after IFD0 and its out-of-line Make value have been written.
			WriteIfd(w, new object[][] {
				Entry(0x10F, 2, 7, Ascii("PENTAX")),
				Entry(0x112, 3, 1, BitConverter.GetBytes((ushort)6)),
				Entry(0x8769, 4, 1, new byte[4]) }, 0);
			// IFD0 runs from 8 to 50 and its padded Make value from 50 to 58, so the EXIF IFD
			// starts at 58.
			long exifIfd = tiff.Position;
			WriteIfd(w, new object[][] {
				Entry(0x9003, 2, 20, Ascii("2004:05:06 07:08:09")),
				Entry(0x9286, 7, comment.Length, comment),
				Entry(0x927C, 7, makerNote.Length, makerNote) }, 0);
			// Header 8, count 2, the first two entries 24, and the third entry's tag, type and
			// count 8 add up to 42: the value field of the EXIF pointer.
			tiff.Position = 8 + 2 + 2 * 12 + 8;
			w.Write((uint)exifIfd);
			return WriteJpeg(tiff.ToArray());
		}

		// An 8x8 JPEG with the TIFF data as its EXIF segment, written to a temporary file.
		private static string WriteJpeg(byte[] tiff)
		{
			MemoryStream jpeg = new MemoryStream();
			using (Bitmap bitmap = new Bitmap(8, 8))
			{
				bitmap.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			// Only the SOI marker, the first two bytes, goes before the inserted segment; the rest
			// of the encoder's output follows unchanged.
			byte[] plain = jpeg.ToArray();
			MemoryStream file = new MemoryStream();
			// The APP1 length counts its own two bytes and the six-byte "Exif\0\0" header but not
			// the FF E1 marker. It is written big-endian in two bytes, so it holds at most 65535
			// and the TIFF block must stay under 65528 bytes.
			int length = tiff.Length + 8;
			file.Write(plain, 0, 2);
			file.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length }, 0, 4);
			file.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
			file.Write(tiff, 0, tiff.Length);
			file.Write(plain, 2, plain.Length - 2);

			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
			File.WriteAllBytes(path, file.ToArray());
			return path;
		}

		[Fact]
		public void ReadsExifAndPentaxMakerNoteFromJpeg()
		{
			string path = WriteJpegWithExif();
			try
			{
				using (ImageStorage storage = ImageStorage.FromFile(path))
				{
					Assert.Equal(ImageFormat.Jpeg, storage.ImageFormat);
					Assert.Equal(8, storage.Width);
					ExifPropertyCollection properties = storage.ExifProperties;
					Assert.Equal("PENTAX", properties[IfdPropertyTag.Make].Value);
					// Orientation 6 maps to Rotate90FlipNone.
					Assert.Equal(ExifOrientation.Rotate90FlipNone, properties[IfdPropertyTag.Orientation].Value);
					Assert.Equal(new DateTime(2004, 5, 6, 7, 8, 9), properties[IfdPropertyTag.DateTimeOriginal].Value);
					Assert.Equal("Hello", properties[IfdPropertyTag.UserComment].Value);

					PentaxMakerNote note = Assert.IsType<PentaxMakerNote>(properties[IfdPropertyTag.MakerNote].Value);
					// The maker note uses its own "MM" order, not the TIFF's "II": bytes 07 D4
					// read as the year 2004, followed by the month 5 and the day 6.
					Assert.Equal(new DateTime(2004, 5, 6), note[PentaxPropertyTag.Date].Value);
					Assert.Equal(new TimeSpan(13, 14, 15), note[PentaxPropertyTag.Time].Value);
					Assert.Equal(PentaxLevel.High, note[PentaxPropertyTag.Saturation].Value);
				}
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void ReadsBigEndianExifFromJpeg()
		{
			// "MM" order: IFD0 at 8 links the EXIF IFD at 26, which holds FNumber 56/10 (at 56)
			// and Flash 1.
			string path = WriteJpeg(new byte[] { (byte)'M', (byte)'M', 0, 42, 0, 0, 0, 8,
				0, 1, 0x87, 0x69, 0, 4, 0, 0, 0, 1, 0, 0, 0, 26, 0, 0, 0, 0,
				0, 2, 0x82, 0x9D, 0, 5, 0, 0, 0, 1, 0, 0, 0, 56, 0x92, 0x09, 0, 3, 0, 0, 0, 1, 0, 1, 0, 0, 0, 0, 0, 0,
				0, 0, 0, 56, 0, 0, 0, 10 });
			try
			{
				using (ImageStorage storage = ImageStorage.FromFile(path))
				{
					// A rational displays both as written and as a decimal: 56/10 shows as "56/10
					// (5.6)".
					Assert.Equal("56/10 (5.6)", storage.ExifProperties[IfdPropertyTag.FNumber].DisplayValue.ToString());
					Assert.Equal("Fired", storage.ExifProperties[IfdPropertyTag.Flash].DisplayValue.ToString());
				}
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void ReadsTiffWhoseChainHoldsTwoReducedResolutionIfds()
		{
			// IFD0 at 8 (a 160-wide thumbnail) links IFD1 at 38 (an 80-wide one), as in a pyramid.
			MemoryStream tiff = new MemoryStream();
			BinaryWriter w = new BinaryWriter(tiff);
			w.Write(Encoding.ASCII.GetBytes("II")); w.Write((ushort)42); w.Write((uint)8);
			// Next-IFD link 38 = 8 + 2 + 2 * 12 + 4, the byte right after IFD0, which has no
			// out-of-line values.
			WriteIfd(w, new object[][] {
				Entry(0xFE, 4, 1, BitConverter.GetBytes(1)),
				Entry(0x100, 3, 1, BitConverter.GetBytes((ushort)160)) }, 38);
			WriteIfd(w, new object[][] {
				Entry(0xFE, 4, 1, BitConverter.GetBytes(1)),
				Entry(0x100, 3, 1, BitConverter.GetBytes((ushort)80)) }, 0);

			// The writer leaves the stream at its end, so it is rewound for the reader to start at
			// the header.
			tiff.Position = 0;
			PropertyItem[] items = Gardatra.Drawing.Formats.TiffReader.FromStream(tiff);

			// Each IFD has NewSubfileType 1 (reduced resolution). The test passes only if a width
			// from the chained IFDs comes out as ThumbnailImageWidth.
			Assert.Contains(items, delegate(PropertyItem item) { return item.Id == (int)IfdPropertyTag.ThumbnailImageWidth; });
		}

		[Fact]
		public void ConvertsPropertyItemsBothWays()
		{
			DateTime taken = new DateTime(2006, 3, 15, 14, 5, 9);
			PropertyItem[] items = new PropertyItem[] {
				MetadataUtility.Create(IfdPropertyTag.DateTimeOriginal, taken),
				MetadataUtility.Create(IfdPropertyTag.Orientation, (ushort)8),
				// A maker note that claims more entries than it holds stays raw bytes.
				MetadataUtility.Create(IfdPropertyTag.MakerNote, IfdPropertyType.Undefined, new byte[] { (byte)'A', (byte)'O', (byte)'C', 0, (byte)'M', (byte)'M', 0xFF, 0xFF, 0, 0 }),
				// The all-zero stamp is no date and stays text.
				MetadataUtility.Create(IfdPropertyTag.DateTimeDigitized, "0000:00:00 00:00:00") };

			ExifPropertyCollection properties = ExifPropertyCollection.FromPropertyItems(items);

			Assert.Equal(taken, properties[IfdPropertyTag.DateTimeOriginal].Value);
			// Orientation 8 maps to Rotate270FlipNone.
			Assert.Equal(ExifOrientation.Rotate270FlipNone, properties[IfdPropertyTag.Orientation].Value);
			Assert.IsType<byte[]>(properties[IfdPropertyTag.MakerNote].Value);
			Assert.Equal("0000:00:00 00:00:00", properties[IfdPropertyTag.DateTimeDigitized].Value);
			// A tag the items lack gives null from the indexer instead of throwing.
			Assert.Null(properties[IfdPropertyTag.Artist]);

			PropertyItem back = MetadataUtility.Convert(properties[IfdPropertyTag.DateTimeOriginal]);
			// Converting the typed DateTime back yields the same bytes and the same type as the
			// item it was made from.
			Assert.Equal(items[0].Value, back.Value);
			Assert.Equal(items[0].Type, back.Type);
		}

		[Fact]
		public void DoublesKeepTheirTypeAndCount()
		{
			PropertyItem item = MetadataUtility.Create(IfdPropertyTag.Gamma, 1.5, 2.5);
			ExifProperty property = ExifPropertyCollection.FromPropertyItems(new PropertyItem[] { item })[IfdPropertyTag.Gamma];

			Assert.Equal(IfdPropertyType.Double, property.Type);
			// NativeValue keeps both doubles as an array rather than only the first one.
			Assert.Equal(new double[] { 1.5, 2.5 }, property.NativeValue);
			Assert.Equal(item.Type, MetadataUtility.Convert(property).Type);
		}
	}
}
