/*
 * Accepts a maker note beginning with "AOC" and a zero byte. It then reads a big-endian directory
 * after a 6-byte header using PentaxPropertyTag ids.
 */
using System.Text;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// The 2nd Pentax Maker Note
	/// </summary>
	public class PentaxMakerNote : IfdMakerNoteBase
	{
		internal PentaxMakerNote()
			: base(typeof(PentaxPropertyTag), 6, ByteOrder.BigEndian)
		{
		}

		internal override bool Match(byte[] buffer)
		{
			string header = Encoding.ASCII.GetString(buffer, 0, 4);
			return string.Compare(header, "AOC\x000") == 0;
		}
	}
}
