/*
 * Declares the managed view of a dual COM interface whose five methods each receive a user name as
 * a BSTR and a numeric session id, so that a managed object implementing it can be handed to
 * native code and called back when a session changes. The declaration order fixes the vtable slots
 * and DispId fixes the dispatch numbers, so neither may be changed.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Configuration;
using Gardatra.Configuration.Interop;

namespace Gardatra.Configuration.Interop
{
	/// <summary>
	/// The Guid must match the native interface id. Because the interface is dual, callers may bind
	/// through either IDispatch or the vtable.
	/// </summary>
	[
		ComImport,
		Guid("D597BAB4-5B9F-11D1-8DD2-00AA004ABD5E"),
		InterfaceType(ComInterfaceType.InterfaceIsDual),
		TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)
	]
	internal interface ISensLogon2
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void Logon([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In] uint dwSessionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void Logoff([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In] uint dwSessionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
		void SessionDisconnect([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In] uint dwSessionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
		void SessionReconnect([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In] uint dwSessionId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
		void PostShell([In, MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In] uint dwSessionId);
	}

}
