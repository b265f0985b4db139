/*
 * Represents a Windows user; its internal constructors pass to SecurityObject, and the
 * two-argument form resolves name and domain from the SID.
 */
using Gardatra;

namespace Gardatra.Security
{
	/// <summary>
	/// Describes a windows user.
	/// </summary>
	public class WindowsUser : SecurityObject
	{
		internal WindowsUser(byte[] sid, string systemName, string name, string domain) : base(sid, systemName, name, domain)
		{
		}

		internal WindowsUser(byte[] sid, string systemName) : base(sid, systemName)
		{
		}
	}
}
