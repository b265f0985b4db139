namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// The NamespaceDoc class is never accessed from the source or generated binaries.
	/// It is used solely for supporting the generation of the external NDoc
	/// documentation files. Without the dummy NamespaceDoc class, NDoc will ignore
	/// the comments on the namespace above.
	/// </summary>
	class NamespaceDoc {

		// Prevents a default instance of this class from being created.
		NamespaceDoc() {}

	}
}
