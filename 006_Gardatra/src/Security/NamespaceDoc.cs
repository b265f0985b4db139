namespace Gardatra.Security
{
	/// <summary>Contains classes related to security.</summary>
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
