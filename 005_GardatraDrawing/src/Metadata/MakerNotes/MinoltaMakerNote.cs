/*
 * Reads a Minolta maker note as a directory with no header, in the byte order the caller supplies.
 * It keeps the result only when the Version string starts with "ML".
 */
using System;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// Minolta Makernote
	/// </summary>
	public class MinoltaMakerNote : IfdMakerNoteBase
	{
		internal MinoltaMakerNote(ByteOrder byteOrder)
			: base(typeof(MinoltaPropertyTag), 0, byteOrder)
		{
		}

		internal override void Initialize(byte[] buffer)
		{
			base.Initialize(buffer);
			IfdProperty prop = this[MinoltaPropertyTag.Version];
			string s = (string)prop.Value;
			// Any other prefix throws, which rejects this parse.
			if (string.Compare(s, 0, "ML", 0, 2) != 0)
			{
				throw new ArgumentException();
			}
		}
	}
}
