namespace Gardatra.Security.Licensing
{
	/// <summary>
	/// License of a document, kept in the document's XMP metadata.
	/// </summary>
	public interface ILicense
	{
		/// <summary>
		/// Id of this document (xapMM:DocumentID); null when none.
		/// </summary>
		string DocumentId { get; }

		/// <summary>
		/// Id of the document this one was made from (xapMM:DerivedFrom); null when none.
		/// </summary>
		string SourceId { get; }

		/// <summary>
		/// The license as an XMP packet.
		/// </summary>
		string ToXmp();
	}
}
