using System;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Delegate for the event that notifies IP address changes. 
	/// </summary>
	/// <param name="sender">The object that raised the event.</param>
	/// <param name="e">An instance of the <see cref="IPAddressEventArgs" /> class that indicates which Internet connection has changed.</param>
	public delegate void IPAddressEventHandler(object sender, IPAddressEventArgs e);
}
