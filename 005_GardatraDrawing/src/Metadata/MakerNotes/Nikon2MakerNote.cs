/*
 * Reads a little-endian directory with no header using Nikon2PropertyTag ids. It rejects the
 * result unless the Version entry converts to a System.Version.
 */
using System;
using Gardatra.Binary;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// The 2nd maker note of Nikon (E900-Later)
	/// </summary>
	public class Nikon2MakerNote : IfdMakerNoteBase
	{
		internal Nikon2MakerNote()
			: base(typeof(Nikon2PropertyTag), 0, ByteOrder.LittleEndian)
		{
		}

		internal override void Initialize(byte[] buffer)
		{
			base.Initialize(buffer);
			IfdProperty verProp = this[Nikon2PropertyTag.Version];
			if (!(verProp.Value is Version))
			{
				throw new ArgumentException();
			}
		}
	}
}
