/*
 * Declares the COM interface for one recipient object, exposing its address, name, entry ID,
 * resolution state and tracking fields, plus Delete, FreeBusy and Resolve. As with NameSpace, this
 * dual interface is called through its vtable, so members must keep their declared order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Gardatra.Net.Interop
{
	[ComImport, TypeLibType((short)0x1040), Guid("00063045-0000-0000-C000-000000000046")]
	internal interface Recipient
	{
		[DispId(61440)]
		OutlookApplication OutlookApplication { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61440)] get; }
		[DispId(61450)]
		int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(61450)] get; }
		[DispId(61451)]
		NameSpace Session { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61451)] get; }
		/// <summary>
		/// Parent uses DispId 109 here but 61441 on NameSpace, and it is marshaled as a plain
		/// IDispatch object rather than a typed interface.
		/// </summary>
		[DispId(109)]
		object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; }
		[DispId(12291)]
		string Address { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12291)] get; }
		/// <summary>
		/// The setters of AddressEntry and AutoResponse marshal their value In, as an interface
		/// pointer and a BSTR respectively, matching what the getters return.
		/// </summary>
		[DispId(121)]
		object AddressEntry { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		[DispId(106)]
		string AutoResponse { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(14592)]
		int DisplayType { [MethodImpl(MethodImplOptions.InternalCall), DispId(14592)] get; }
		[DispId(61470)]
		string EntryID { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61470)] get; }
		[DispId(91)]
		int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] get; }
		[DispId(102)]
		int MeetingResponseStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; }
		[DispId(12289)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12289)] get; }
		[DispId(100)]
		bool Resolved { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] get; }
		[DispId(118)]
		int TrackingStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] [param: In] set; }
		/// <summary>
		/// TrackingStatusTime crosses the boundary as a COM DATE, which is a double, in both
		/// directions.
		/// </summary>
		[DispId(119)]
		DateTime TrackingStatusTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] [param: In] set; }
		[DispId(3093)]
		int Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(3093)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3093)] [param: In] set; }

		[DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();
		/// <summary>
		/// FreeBusy takes a start time and a number of minutes per character and returns its result
		/// as a BSTR; the format flag is an optional VARIANT.
		/// </summary>
		[DispId(111), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string FreeBusy([In]DateTime Start, [In]int MinPerChar, [In, Optional, MarshalAs(UnmanagedType.Struct)]object CompleteFormat);
		/// <summary>
		/// Resolve and the Resolved property return bool, which COM interop marshals by default as
		/// a VARIANT_BOOL.
		/// </summary>
		[DispId(113), MethodImpl(MethodImplOptions.InternalCall)]
		bool Resolve();
	}
}
