using System;
using System.Runtime.InteropServices;

namespace Gardatra.Net.Configuration.Interop
{
	/// <summary>
	/// This interface is supported by the background event manager object.
	/// </summary>
	[ComImport()]
	[Guid("624BD588-9060-4109-B0B0-1ADBBCAC32DF")]	// INATEventManager
		  [TypeLibType( TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface INATEventManager
	{
		/// <summary>
		/// Specifies a callback that is called whenever the external IP address of the specified network address translation (NAT) device changes.
		/// </summary>
		[DispId(1)]
		object ExternalIPAddressCallback
		{
			// Write-only; the object passed must implement INATExternalIPAddressCallback and is
			// marshalled as IUnknown.
			[DispId(1)] [param: In(), MarshalAs(UnmanagedType.IUnknown)] set;
		}

		/// <summary>
		/// Specifies a callback that is called whenever the number of port mapping entries belonging to the specified NAT device changes.
		/// </summary>
		[DispId(2)]
		object NumberOfEntriesCallback
		{
			// Write-only; the object passed must implement INATNumberOfEntriesCallback.
			[DispId(2)] [param: In(), MarshalAs(UnmanagedType.IUnknown)] set;
		}
	}
}
