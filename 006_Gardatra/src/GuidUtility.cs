using Gardatra;

namespace Gardatra
{
	/// <summary>Helper class for GUIDs.</summary>
	public sealed class GuidUtility
	{
		/// <summary>
		/// Private constructor: the class only holds static members.
		/// </summary>
		private GuidUtility()
		{
		}
	}
}
