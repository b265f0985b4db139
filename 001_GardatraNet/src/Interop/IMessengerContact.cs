/*
 * Declares the COM interface for a single contact. It exposes read-only details such as names,
 * status, service and phone numbers, plus a settable Blocked flag and a per-property VARIANT
 * indexer that can also be written. As with the other dual interfaces, member order fixes the
 * vtable slots and each DispId must match the type library.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace Gardatra.Net.Interop
{
	[ComImport, Guid("E7479A0F-BB19-44A5-968F-6F41D93EE0BC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface IMessengerContact
	{
		[DispId(1536)]
		string FriendlyName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1536)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1537), ComAliasName("MessengerAPI.MISTATUS")]
		MISTATUS Status
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1537)]
			[return: ComAliasName("MessengerAPI.MISTATUS")]
			get;
		}

		[DispId(1538)]
		string SigninName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1538)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1539)]
		string ServiceName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1539)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Blocked is the only writable flag here. The COM side sees a VARIANT_BOOL, which the
		/// interop layer converts to and from bool.
		/// </summary>
		[DispId(1540)]
		bool Blocked
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1540)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1540)]
			[param: In]
			set;
		}

		[DispId(1543)]
		bool CanPage
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1543)]
			get;
		}

		/// <summary>
		/// This indexer and the one below can coexist because their argument enums differ; C#
		/// chooses between them by argument type.
		/// </summary>
		[DispId(1544)]
		string this[MPHONE_TYPE PhoneType]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1544)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1541)]
		bool IsSelf
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1541)]
			get;
		}

		/// <summary>
		/// Values go both ways as VARIANTs, so the runtime type of what is read depends on the
		/// property requested.
		/// </summary>
		[DispId(1542)]
		object this[MCONTACTPROPERTY ePropType]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1542)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1542)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(1545)]
		string ServiceId
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1545)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
