/*
 * Empty class that cannot be created, holding the namespace's documentation.
 */
namespace Gardatra.Configuration
{
	/// <exclude />
	class NamespaceDoc
	{
		private NamespaceDoc()
		{
		}
	}
}
