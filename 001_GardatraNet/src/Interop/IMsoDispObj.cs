/*
 * Declares a hidden, non-extensible dual COM interface that exposes its owning Application object
 * as IDispatch and an integer Creator value, both bound by the DispIds shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Gardatra.Net.Interop
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), Guid("000C0300-0000-0000-C000-000000000046")]
	internal interface IMsoDispObj
	{
		[DispId(1610743808)]
		object Application
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(1610743809)]
		int Creator
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
			get;
		}
	}
}
