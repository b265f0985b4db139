/*
 * COM interface that the SENS logon event class calls, one method per session event, each given
 * the user name as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Configuration.Interop
{
	/// <summary>
	/// SENS logon events of the current user (the dual interface the system event class calls).
	/// </summary>
	[
		ComImport,
		Guid("D597BAB3-5B9F-11D1-8DD2-00AA004ABD5E"),
		InterfaceType(ComInterfaceType.InterfaceIsDual)
	]
	internal interface ISensLogon
	{
		/// <summary>
		/// The interface is dual and imported, so the declaration order fixes the vtable slots;
		/// reordering the methods would send events to the wrong handler.
		/// </summary>
		[DispId(1)]
		void Logon([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName);

		[DispId(2)]
		void Logoff([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName);

		[DispId(3)]
		void StartShell([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName);

		[DispId(4)]
		void DisplayLock([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName);

		[DispId(5)]
		void DisplayUnlock([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName);

		[DispId(6)]
		void StartScreenSaver([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName);

		[DispId(7)]
		void StopScreenSaver([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName);
	}
}
