namespace Gardatra.Windows.Forms.Themes {
	/// <summary>
	/// 	<para>
	/// 	The classes in this namespace represent and support the Windows
	/// 	visual style themes and theme parts, such as scroll bars, tabs, spin
	/// 	buttons or the task bar, and provide controls drawn with these themes.
	/// 	An implementation for each theme contains one class that represents the theme,
	/// 	and nested classes to represent each part. Each part class also contains
	/// 	constants that represent the states of that part.</para>
	/// </summary>
	internal class NamespaceDoc {
		/// <summary>
		/// Only carries the namespace documentation and is never instantiated.
		/// </summary>
		private NamespaceDoc() {
			// Nothing
		}
	}
}
