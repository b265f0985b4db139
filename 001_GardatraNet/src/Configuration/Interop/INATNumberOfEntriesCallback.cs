namespace Gardatra.Net.Configuration.Interop
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A callback called when the number of port mapping entries changes.
	/// </summary>
	[ComImport]
	[Guid("C83A0A74-91EE-41B6-B67A-67E0F00BBD78")]	// INATNumberOfEntriesCallback
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface INATNumberOfEntriesCallback
	{
		/// <summary>
		/// The device calls this with the new total count of port mapping entries, not the change.
		/// </summary>
		void NewNumberOfEntries(int newNumberOfEntries);
	}
}
