/*
 * Carries what a Logon handler returns to the installer's administrator check. Leaving Logon false
 * aborts the check, and a set Identity is used as it is. Otherwise UserName, Domain and Password
 * are passed to a native logon.
 */
using System;
using System.Security.Principal;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Provides data related to the LogonEventHandler delegate.
	/// </summary>
	public class LogonEventArgs : EventArgs
	{
		public LogonEventArgs()
		{
		}

		public bool Logon
		{
			get { return logon; }
			set { logon = value; }
		}

		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		public string Domain
		{
			get { return domain; }
			set { domain = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public WindowsIdentity Identity
		{
			get { return identity; }
			set { identity = value; }
		}

		private bool logon;
		private string userName;
		private string domain;
		private string password;
		private WindowsIdentity identity;
	}
}
