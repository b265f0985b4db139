namespace Gardatra.IO
{
	/// <summary>
	/// Limits of file system paths.
	/// </summary>
	public sealed class PathUtility
	{
		private PathUtility()
		{
		}

		/// <summary>
		/// Longest path, in characters, that the file functions take (MAX_PATH).
		/// </summary>
		public const int MaximumPathLength = 260;
	}
}
