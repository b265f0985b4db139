using System;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// The 1st maker note of Nikon (E700-E900, D1H-D1X)
	/// </summary>
	/// <remarks>
	/// Type 1 goes only to the Coolpix E700-E900 and D1. It does not contain thumbnails or some other IFD-specific
	///  stuff.
	/// </remarks>
	public class Nikon1MakerNote : IfdMakerNoteBase
	{
		private static readonly byte[] NikonMagic1 = new byte[] { 0x00, 0x01 };

		/// <summary>
		/// An eight-byte header comes before the directory.
		/// </summary>
		internal Nikon1MakerNote()
			: base(typeof(Nikon1PropertyTag), 8, ByteOrder.LittleEndian)
		{
		}

		internal override bool Match(byte[] buffer)
		{
			// Six bytes are enough for the "Nikon" text and the version bytes at 5 and 6.
			if (buffer.Length < 6) return false;
			string s = BinaryUtility.ReadString(buffer, 0, 5);
			if (string.Compare(s, "Nikon", false, System.Globalization.CultureInfo.InvariantCulture) != 0) return false;
			if (!BinaryUtility.BufferEquals(buffer, 5, NikonMagic1, 0, NikonMagic1.Length)) return false;
			// The base check passes because the byte order is fixed.
			return base.Match(buffer);
		}
	}
}
