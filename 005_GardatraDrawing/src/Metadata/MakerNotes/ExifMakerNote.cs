using System.ComponentModel;

namespace Gardatra.Drawing.Metadata.MakerNotes
{
	/// <summary>
	/// The properties of a camera maker's note, read from the raw MakerNote value.
	/// </summary>
	[TypeConverter(typeof(MakerNoteTypeConverter))]
	public abstract class ExifMakerNote : IfdPropertyCollection
	{
		/// <summary>
		/// Returns whether the buffer is a maker note of this kind.
		/// </summary>
		internal abstract bool Match(byte[] buffer);

		/// <summary>
		/// Reads the properties from the buffer; throws when it is corrupted.
		/// </summary>
		internal abstract void Initialize(byte[] buffer);
	}
}
