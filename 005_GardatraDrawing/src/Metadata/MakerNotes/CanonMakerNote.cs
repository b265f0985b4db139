/*
 * An IFD maker note read with CanonPropertyTag ids and little-endian order, with its entry count
 * at the very start of the buffer.
 */
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// Canon Makernote
	/// </summary>
	public class CanonMakerNote : IfdMakerNoteBase
	{
		internal CanonMakerNote()
			: base(typeof(CanonPropertyTag), 0, ByteOrder.LittleEndian)
		{
		}
	}
}
