namespace Gardatra.Windows.Forms.Gdi
{
	/// <summary>Contains classes and types which wrap functionality in Win32's GDI</summary>
	internal class NamespaceDoc
	{
		/// <summary>
		/// Holds only namespace documentation and is never instantiated.
		/// </summary>
		private NamespaceDoc ()
		{
		}
	}
}
