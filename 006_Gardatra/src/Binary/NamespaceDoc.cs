namespace Gardatra.Binary
{
	///<summary>
	/// The <see cref="Gardatra.Binary"/> namespace holds classes used for reading/writing binary data.
	///</summary>
	internal class NamespaceDoc 
	{
		private NamespaceDoc() 
		{
		}
	}
}
