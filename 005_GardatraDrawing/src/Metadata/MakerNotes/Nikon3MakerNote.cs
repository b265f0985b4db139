using System;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// The 3rd maker note of Nikon (E900-Latter)
	/// </summary>
	/// <remarks>
	/// Type 3 goes to Coolpix P1/P2/S1/S2/E990/E995 and mibht goes to E900/E910 as well.
	/// It does contain thumbnails and every info is in IFD format.
	/// Unlike type 1 and 2, type 3 makernote follows the TIFF header:
	/// "Nikon\0", the 2 bytes of version(0x0002), 4 bytes of NULLs, TIFF header (usually "MM\0x2a") follow.
	/// tag ID of 0x0002 is a Makernote version number string.
	/// </remarks>
	/// <example>
	/// [Nikon\0][\0 \x2][\0 \0 \0 \0]MM\0x2a...
	/// </example>
	public class Nikon3MakerNote: IfdMakerNoteBase
	{
		private static readonly byte[] NikonMagic2 = new byte[] { 0x00, 0x02 };

		/// <summary>
		/// Header size 18 puts the entry count after the 10-byte Nikon prefix and the 8-byte TIFF
		/// header. The starting data offset of 10 is replaced by the computed delta in Initialize.
		/// </summary>
		internal Nikon3MakerNote()
			: base(typeof(Nikon2PropertyTag), 18, ByteOrder.Unknown, 10)
		{
		}

		internal override bool Match(byte[] buffer)
		{
			// The length check covers reading the marker at 12 and 13.
			if (buffer.Length < 14) return false;
			string s = BinaryUtility.ReadString(buffer, 0, 5);
			if (string.Compare(s, "Nikon", false, System.Globalization.CultureInfo.InvariantCulture) != 0) return false;
			if (!BinaryUtility.BufferEquals(buffer, 5, NikonMagic2, 0, NikonMagic2.Length)) return false;
			// Match also fixes the byte order that Initialize will use later, so it has to run
			// first.
			this.ByteOrder = GetByteOrder(buffer, 10);
			if (this.ByteOrder == ByteOrder.Unknown) return false;
			// 0x2a is the TIFF magic number, read in the detected byte order.
			return BinaryUtility.ReadUInt16(buffer, 12, ByteOrder) == 0x2a;
		}
	}
}
