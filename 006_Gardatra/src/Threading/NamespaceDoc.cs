namespace Gardatra.Threading
{
	/// <summary>Contains classes related to threads.</summary>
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
