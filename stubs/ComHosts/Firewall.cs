// Stand-in for Windows Firewall (HNetCfg.FwMgr): the current profile's on/off switches and its
// authorized applications, kept in firewall.txt ("profile", enabled, exceptions not allowed; then
// one "app" line per application: name, image file, scope, enabled). Without the file the
// firewall is on and allows exceptions.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ComHosts
{
	[ProgId("HNetCfg.FwMgr")]
	public class FirewallManager
	{
		public FirewallPolicy LocalPolicy
		{
			get { return new FirewallPolicy(); }
		}
	}

	public class FirewallPolicy
	{
		public FirewallProfile CurrentProfile
		{
			get { return new FirewallProfile(); }
		}
	}

	public class FirewallProfile
	{
		private const string FileName = "firewall.txt";
		private bool firewallEnabled = true;
		private bool exceptionsNotAllowed;
		private AuthorizedApplications applications;

		public FirewallProfile()
		{
			applications = new AuthorizedApplications(this);
			foreach (string[] record in HostFile.Read(FileName))
			{
				if (record[0] == "profile")
				{
					firewallEnabled = Boolean.Parse(record[1]);
					exceptionsNotAllowed = Boolean.Parse(record[2]);
				}
				else
				{
					AuthorizedApplication application = new AuthorizedApplication();
					application.Name = record[1];
					application.ProcessImageFileName = record[2];
					application.Scope = Int32.Parse(record[3]);
					application.Enabled = Boolean.Parse(record[4]);
					application.Profile = this;
					applications.List.Add(application);
				}
			}
		}

		/// <summary>
		/// Read-only in this stub, whereas Windows Firewall's INetFwProfile.FirewallEnabled and
		/// ExceptionsNotAllowed can also be set.
		/// </summary>
		public bool FirewallEnabled
		{
			get { return firewallEnabled; }
		}

		public bool ExceptionsNotAllowed
		{
			get { return exceptionsNotAllowed; }
		}

		public AuthorizedApplications AuthorizedApplications
		{
			get { return applications; }
		}

		internal void Save()
		{
			ArrayList lines = new ArrayList();
			lines.Add(String.Join("\t", new string[] {"profile", firewallEnabled.ToString(), exceptionsNotAllowed.ToString()}));
			foreach (AuthorizedApplication application in applications)
			{
				lines.Add(String.Join("\t", new string[] {"app", application.Name, application.ProcessImageFileName,
					application.Scope.ToString(), application.Enabled.ToString()}));
			}
			HostFile.Write(FileName, lines);
		}
	}

	/// <summary>
	/// The authorized applications, one for each image file.
	/// </summary>
	public class AuthorizedApplications : IEnumerable
	{
		private FirewallProfile profile;
		internal ArrayList List = new ArrayList();

		internal AuthorizedApplications(FirewallProfile profile)
		{
			this.profile = profile;
		}

		public void Add(object application)
		{
			AuthorizedApplication added = (AuthorizedApplication) application;
			RemoveEntry(added.ProcessImageFileName);
			added.Profile = profile;
			List.Add(added);
			profile.Save();
		}

		public void Remove(string imageFileName)
		{
			RemoveEntry(imageFileName);
			profile.Save();
		}

		public IEnumerator GetEnumerator()
		{
			return List.GetEnumerator();
		}

		private void RemoveEntry(string imageFileName)
		{
			foreach (AuthorizedApplication application in List)
			{
				if (String.Compare(application.ProcessImageFileName, imageFileName, true) == 0)
				{
					List.Remove(application);
					return;
				}
			}
		}
	}

	/// <summary>
	/// One authorized application (HNetCfg.FwAuthorizedApplication); a change to a listed one is
	/// saved at once.
	/// </summary>
	[ProgId("HNetCfg.FwAuthorizedApplication"), Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050")]
	public class AuthorizedApplication
	{
		private string name;
		private string processImageFileName;
		private int scope;
		private bool enabled = true;
		internal FirewallProfile Profile;

		/// <summary>
		/// This stub has no RemoteAddresses or IpVersion properties, although Windows Firewall's
		/// INetFwAuthorizedApplication has both.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; Changed(); }
		}

		public string ProcessImageFileName
		{
			get { return processImageFileName; }
			set { processImageFileName = value; Changed(); }
		}

		public int Scope
		{
			get { return scope; }
			set { scope = value; Changed(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Changed(); }
		}

		private void Changed()
		{
			if (Profile != null)
				Profile.Save();
		}
	}
}
