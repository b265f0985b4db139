/*
 * Declares the dual COM interface for a single event subscription record. String properties, all
 * marshaled as BSTR, identify the subscription, its publisher, the event class, the method and
 * interface it targets, the subscriber class, the owner and the machine. SubscriberInterface
 * instead carries a live object as IUnknown, and PerUser and Enabled are plain ints. There are two
 * named property bags, one for the publisher and one for the subscriber; each can be read and
 * written one entry at a time or fetched whole as an IEventObjectCollection.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Gardatra.Runtime.InteropServices.Interop
{
	/// <summary>
	/// Dual binding means the same members can be reached both by vtable slot and by the DispId on
	/// each accessor.
	/// </summary>
	[
		ComImport,
		Guid("4A6B0E15-2E38-11D1-9965-00C04FBBB345"),
		InterfaceType(ComInterfaceType.InterfaceIsDual),
		TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)
	]
	internal interface IEventSubscription
	{
		/// <summary>
		/// The getter and setter of each property share one DispId, matching a COM propget/propput
		/// pair. The getter returns a BSTR and the setter takes one by value.
		/// </summary>
		[DispId(1)]
		string SubscriptionID
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		string SubscriptionName
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		string PublisherID
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(4)]
		string EventClassID
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Use methodName with its spelling as it stands; under dispatch, the call binds through
		/// DispId 5.
		/// </summary>
		[DispId(5)]
		string methodName
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		string SubscriberCLSID
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// SubscriberCLSID names a class by string, whereas this property carries an object
		/// reference marshaled as a bare IUnknown, so any COM-visible object can be assigned.
		/// </summary>
		[DispId(7)]
		object SubscriberInterface
		{
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// PerUser is declared as int, so callers pass numeric values rather than a bool.
		/// </summary>
		[DispId(8)]
		int PerUser
		{
			[DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(9)]
		string OwnerSID
		{
			[DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Like PerUser, Enabled is an int rather than a bool.
		/// </summary>
		[DispId(10)]
		int Enabled
		{
			[DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		[DispId(11)]
		string Description
		{
			[DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(12)]
		string MachineName
		{
			[DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Publisher properties form a bag keyed by name, and each value comes back as a VARIANT
		/// unwrapped into object.
		/// </summary>
		[DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetPublisherProperty([In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName);

		/// <summary>
		/// propertyValue is passed with ref but marked In, so any change the native side makes is
		/// not copied back to the caller's variable.
		/// </summary>
		[DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void PutPublisherProperty([In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName, [In, MarshalAs(UnmanagedType.Struct)] ref object propertyValue);

		[DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemovePublisherProperty([In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName);

		/// <summary>
		/// Returns the whole publisher bag as a keyed collection, the same shape that
		/// GetSubscriberPropertyCollection returns.
		/// </summary>
		[DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IEventObjectCollection GetPublisherPropertyCollection();

		/// <summary>
		/// The subscriber property methods mirror the publisher set at DispIds 17 to 20, with the
		/// same marshaling.
		/// </summary>
		[DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetSubscriberProperty([In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName);

		[DispId(18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void PutSubscriberProperty([In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName, [In, MarshalAs(UnmanagedType.Struct)] ref object propertyValue);

		[DispId(19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveSubscriberProperty([In, MarshalAs(UnmanagedType.BStr)] string bstrPropertyName);

		[DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IEventObjectCollection GetSubscriberPropertyCollection();

		/// <summary>
		/// InterfaceID sits last with DispId 21 even though it is a plain string property. Because
		/// member order fixes the vtable, moving it up beside EventClassID would shift the slot of
		/// every method after it.
		/// </summary>
		[DispId(21)]
		string InterfaceID
		{
			[DispId(21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}

}
