namespace Gardatra.Diagnostics {
	/// <summary>
	/// Contains classes that allow you to trace the execution of your code.
	/// </summary>
	/// <remarks>
	/// See the <see cref="Gardatra.Diagnostics.Trace"/> class for more information.
	/// <list type="bullet">
	///		<item>
	///			<term>
	///				<see cref="Gardatra.Diagnostics.Trace"/> class
	///			</term>
	///			<description>
	///				Provides a set of methods that help you trace the execution of your code.
	///				This class cannot be inherited.
	///			</description>
	///		</item>
	/// </list>
	/// </remarks>
	internal class NamespaceDoc {
		/// <summary>
		/// Private so that this class, which exists only to carry the namespace documentation,
		/// cannot be created.
		/// </summary>
		private NamespaceDoc() { }
	}

}
