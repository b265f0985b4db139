namespace Gardatra.Net
{
	/// <summary>
	/// Provides HTTP client functionality.
	/// </summary>
	class NamespaceDoc
	{
		/// <summary>
		/// Private constructor; the class only carries the namespace summary.
		/// </summary>
		private NamespaceDoc()
		{
		}
	}
}
