using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Provides the status of a contact in terms of application usage.
	/// </summary>
	[Flags]
	public enum ContactStatus
	{
		/// <summary>No status available.</summary>
		None=0x0000,

		/// <summary>The user has got the application.</summary>
		Application=0x0001,
		
		/// <summary>The user has only got the web service.</summary>
		Web=0x0002,
		
		/// <summary>The user is behind a firewall.</summary>
		Firewalled=0x1000,
	}

	/// <summary>
	/// The delegate used to notify the changes of a contact's status.
	/// </summary>
	public delegate void ContactStatusEventHandler(object sender,ContactStatusEventArgs e);
}
