namespace AlmeLor.Client.Resources
{
	/// <summary>
	/// Marks the namespace under which the files of the Resources folder are embedded.
	/// </summary>
	internal sealed class SharedResources
	{
		private SharedResources()
		{
		}
	}
}
