namespace Gardatra
{
	/// <summary>Contains common classes.</summary>
	class NamespaceDoc
	{
		/// <summary>
		/// Private constructor: this type only carries the namespace summary.
		/// </summary>
		private NamespaceDoc()
		{
		}
	}
}
