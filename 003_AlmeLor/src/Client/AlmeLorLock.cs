using System.Security.Principal;
using Gardatra.Processes;
using AlmeLor.Configuration;

namespace AlmeLor.Client
{
	/// <summary>
	/// The lock held by the one running copy of the client of a user account. The account is
	/// taken from the Windows identity; where that cannot be read the constructor throws and
	/// EntryPoint falls back on a lock named after the user name.
	/// </summary>
	internal class AlmeLorLock : ProcessLock
	{
		public AlmeLorLock() : base(Constants.ApplicationName + "-" + WindowsIdentity.GetCurrent().Name.Replace('\\', '-'))
		{
		}
	}
}
