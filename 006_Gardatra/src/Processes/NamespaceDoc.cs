namespace Gardatra.Processes
{
	/// <summary>
	/// This class is only used to document the Gardatra.Processes Namespace.
	/// </summary>
	class NamespaceDoc
	{
		#region NoDefaultCtor
		/// <summary>
		/// This class can't be instanced.
		/// </summary>
		private NamespaceDoc(){} 
		#endregion
	}
}
