namespace Gardatra.Web.Services
{
	/// <summary>Contains classes related to web services.</summary>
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
