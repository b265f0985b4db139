namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Since EXIF classes are internal to Gardatra.Drawing.Metadata, this namespace documentation class is provided.
	/// This class has no other purpose.
	/// </summary>
	class NamespaceDoc
	{
		/// <summary>
		/// Present only to carry namespace documentation; it is never created.
		/// </summary>
		private NamespaceDoc()
		{
		}
	}
}
