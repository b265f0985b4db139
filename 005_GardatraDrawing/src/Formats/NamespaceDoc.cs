namespace Gardatra.Drawing.Formats
{
	/// <summary>
	/// Namespace documentation.
	/// </summary>
	/// <remarks>
	/// Contains utility classes for reading image formats.
	/// </remarks>
	internal class NamespaceDoc
	{
		/// <summary>
		/// Private constructor; the class only carries namespace documentation.
		/// </summary>
		private NamespaceDoc()
		{
		}
	}
}
