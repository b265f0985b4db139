namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Contains classes to build GUI using the Windows Forms API.
	/// </summary>
	class NamespaceDoc
	{
		// Disable construction.

		NamespaceDoc() {}
	}
}
