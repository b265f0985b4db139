/*
 * Accepts a maker note whose first 8 bytes are "FUJIFILM". It then reads a little-endian IFD with
 * FujiFilmPropertyTag ids, whose entry count follows a 12-byte header.
 */
using System.Text;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// FujiFilm Makernote
	/// </summary>
	public class FujiFilmMakerNote : IfdMakerNoteBase
	{
		internal FujiFilmMakerNote()
			: base(typeof(FujiFilmPropertyTag), 12, ByteOrder.LittleEndian)
		{
		}

		internal override bool Match(byte[] buffer)
		{
			string header = Encoding.ASCII.GetString(buffer, 0, 8);
			return string.Compare(header, "FUJIFILM") == 0;
		}
	}
}
