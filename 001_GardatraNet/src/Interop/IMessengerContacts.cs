/*
 * Declares a COM collection of contacts with a count, positional lookup and removal. Inheriting
 * IEnumerable lets foreach walk it through the COM object's enumerator.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using Microsoft.Win32;
using System.Collections;
using System.Collections.Generic;

namespace Gardatra.Net.Interop
{
	[Guid("E7479A0D-BB19-44A5-968F-6F41D93EE0BC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, DefaultMemberAttribute("Item")]
	internal interface IMessengerContacts : IEnumerable
	{
		[DispId(1792)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1792)]
			get;
		}

		/// <summary>
		/// DispId 0 together with DefaultMember makes Item the default member, so late-bound
		/// callers can index the collection directly.
		/// </summary>
		[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Item([In] int Index);

		[DispId(1793), MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);
	}
}
