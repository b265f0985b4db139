/*
 * Declares the Windows Firewall COM interfaces that the configuration code uses. The manager leads
 * to the local policy, the policy to the current profile, and the profile to its list of
 * authorized applications, which can be enumerated, added to, or trimmed by image file name. The
 * two creator classes act as the coclasses. Each passes a ProgID and an interface type to
 * ComCreator and forwards every member to the cast Instance. A new member must therefore be
 * declared on the interface and also forwarded in its creator.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Gardatra.Net.Interop;

namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// The Windows Firewall manager.
	/// </summary>
	[ComImport, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
	internal interface FwMgr
	{
		INetFwPolicy LocalPolicy { get; }
	}

	/// <summary>
	/// Creates the firewall manager (HNetCfg.FwMgr).
	/// </summary>
	internal class FwMgrCreator : ComCreator, FwMgr
	{
		public FwMgrCreator() : base("HNetCfg.FwMgr", typeof(FwMgr)) {}

		public INetFwPolicy LocalPolicy
		{
			get { return ((FwMgr) Instance).LocalPolicy; }
		}
	}

	[ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
	internal interface INetFwPolicy
	{
		INetFwProfile CurrentProfile { get; }
	}

	[ComImport, Guid("174A0DDA-E9F9-449D-993B-21AB667CA456")]
	internal interface INetFwProfile
	{
		bool FirewallEnabled { get; }
		bool ExceptionsNotAllowed { get; }
		INetFwAuthorizedApplications AuthorizedApplications { get; }
	}

	/// <summary>
	/// The applications allowed through the firewall, keyed by image file name.
	/// </summary>
	[ComImport, Guid("644EFD52-CCF9-486C-97A2-39F352570B30")]
	internal interface INetFwAuthorizedApplications : IEnumerable
	{
		/// <summary>
		/// Add takes an entry built with FwAuthorizedApplicationCreator. Remove finds the entry by
		/// the same path that was set in its ProcessImageFileName.
		/// </summary>
		void Add(INetFwAuthorizedApplication application);
		void Remove(string imageFileName);
	}

	[ComImport, Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050")]
	internal interface INetFwAuthorizedApplication
	{
		string Name { get; set; }
		string ProcessImageFileName { get; set; }
		NET_FW_SCOPE Scope { get; set; }
		bool Enabled { get; set; }
	}

	/// <summary>
	/// Shares the GUID of INetFwAuthorizedApplication and adds no members. It gives the creator
	/// class a coclass-style interface to implement and to cast Instance to.
	/// </summary>
	[ComImport, Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050")]
	internal interface FwAuthorizedApplication : INetFwAuthorizedApplication
	{
	}

	/// <summary>
	/// Creates a new authorized application entry (HNetCfg.FwAuthorizedApplication).
	/// </summary>
	internal class FwAuthorizedApplicationCreator : ComCreator, FwAuthorizedApplication
	{
		public FwAuthorizedApplicationCreator() : base("HNetCfg.FwAuthorizedApplication", typeof(FwAuthorizedApplication)) {}

		/// <summary>
		/// Cast on each access rather than stored. Every property below reads or writes straight
		/// through to the COM object, so a setting takes effect as it is assigned and nothing is
		/// cached here.
		/// </summary>
		private FwAuthorizedApplication Application
		{
			get { return (FwAuthorizedApplication) Instance; }
		}

		public string Name
		{
			get { return Application.Name; }
			set { Application.Name = value; }
		}

		public string ProcessImageFileName
		{
			get { return Application.ProcessImageFileName; }
			set { Application.ProcessImageFileName = value; }
		}

		public NET_FW_SCOPE Scope
		{
			get { return Application.Scope; }
			set { Application.Scope = value; }
		}

		public bool Enabled
		{
			get { return Application.Enabled; }
			set { Application.Enabled = value; }
		}
	}

	internal enum NET_FW_SCOPE
	{
		NET_FW_SCOPE_ALL = 0,
		NET_FW_SCOPE_LOCAL_SUBNET = 1,
		NET_FW_SCOPE_CUSTOM = 2
	}
}
