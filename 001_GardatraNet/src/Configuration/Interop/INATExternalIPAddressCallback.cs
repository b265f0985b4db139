namespace Gardatra.Net.Configuration.Interop
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A callback called when the external ip address changes.
	/// </summary>
	[ComImport]
	[Guid("9C416740-A34E-446F-BA06-ABD04C3149AE")]	// INATExternalIPAddressCallback
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface INATExternalIPAddressCallback
	{
		/// <summary>
		/// The NAT device calls this with the new external address as a string; it may run on a COM
		/// thread.
		/// </summary>
		void NewExternalIPAddress([MarshalAs(UnmanagedType.BStr)]string newExternalIPAddress);
	}
}
