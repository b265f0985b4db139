/*
 * Declares a COM enumerator that derives only from IUnknown, so callers bind through the vtable
 * alone and no DispIds are needed. Reset, Skip and Next move a cursor over the enumerated objects,
 * and Clone returns a second enumerator.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Gardatra.Runtime.InteropServices.Interop
{
	[
		ComImport,
		Guid("F4A07D63-2E25-11D1-9964-00C04FBBB345"),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	internal interface IEnumEventObject
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumEventObject ppInterface);

		/// <summary>
		/// Next hands back one object through ppInterface and reports in cRetElem how many were
		/// actually returned, so a loop can stop when it comes back as 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Next([In] uint cReqElem, [MarshalAs(UnmanagedType.IUnknown)] out object ppInterface, out uint cRetElem);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Skip([In] uint cSkipElem);
	}

}
