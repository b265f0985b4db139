using System.Runtime;
using System.Runtime.CompilerServices;

namespace Gardatra.Drawing
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    internal class NamespaceDoc
    {
        /// <summary>
        /// Blockes creation of class instances.
        /// </summary>
        private NamespaceDoc()
        {
            // no code
        }
    }
}
