/*
 * Declares a dual COM collection of objects keyed by string ids. It offers Add and Remove by key,
 * a Count, and two ways to enumerate: a managed IEnumerator and a native IEnumEventObject.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Gardatra.Runtime.InteropServices.Interop
{
	[
		ComImport,
		Guid("F89AC270-D4EB-11D1-B682-00805FC79216"),
		InterfaceType(ComInterfaceType.InterfaceIsDual),
		TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)
	]
	internal interface IEventObjectCollection : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard new-enum id. The new keyword hides IEnumerable.GetEnumerator
		/// so that foreach reaches the native enumerator through this attribute.
		/// </summary>
		[TypeLibFunc(1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new IEnumerator GetEnumerator();

		[DispId(0)]
		object this[string objectID]
		{
			// DispId 0 makes this getter the default member. The item comes back as a VARIANT and
			// is unwrapped into object.
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1)]
		IEnumEventObject NewEnum
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		int Count
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// Item travels by reference as a VARIANT and is stored under the key objectID.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Add([In, MarshalAs(UnmanagedType.Struct)] ref object Item, [In, MarshalAs(UnmanagedType.BStr)] string objectID);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Remove([In, MarshalAs(UnmanagedType.BStr)] string objectID);
	}

}
