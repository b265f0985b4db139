/*
 * Declares the managed view of an existing COM automation interface for a messaging client. It is
 * bound by its interface GUID and per-member DispIds, and the runtime's interop layer supplies
 * every body. Contacts travel in as VARIANT objects, and most results come back as plain objects
 * wrapping IDispatch pointers, so typed access needs a cast to an interface the object implements.
 * Strings cross as BSTRs and enums as their integer values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace Gardatra.Net.Interop
{
	/// <summary>
	/// Dual and dispatchable means members can be reached through the vtable or by
	/// IDispatch::Invoke with the DispIds below. ComImport defaults to a dual layout, so moving,
	/// adding or removing a member shifts the vtable slot of every later member and makes calls
	/// land on the wrong native method.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D50C3186-0F89-48F8-B204-3604629DEE10")]
	internal interface IMessenger
	{
		[DispId(1283)]
		object Window
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1283)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// MarshalAs Struct sends the argument as a VARIANT, so a contact object or any other value
		/// the native side accepts can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1285)]
		void ViewProfile([In, MarshalAs(UnmanagedType.Struct)] object vContact);

		[DispId(1280)]
		string ReceiveFileDirectory
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1280)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1281)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartVoice([In, MarshalAs(UnmanagedType.Struct)] object vContact);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1295)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object InviteApp([In, MarshalAs(UnmanagedType.Struct)] object vContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrAppID);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1298)]
		void SendMail([In, MarshalAs(UnmanagedType.Struct)] object vContact);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1293)]
		void OpenInbox();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1292)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object SendFile([In, MarshalAs(UnmanagedType.Struct)] object vContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrFileName);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1291)]
		void Signout();

		/// <summary>
		/// hwndParent carries a window handle as a 32-bit int. The name and password go as BSTRs,
		/// which the marshaler allocates for the call and frees afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1297)]
		void Signin([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPassword);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1286)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContact([In, MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In, MarshalAs(UnmanagedType.BStr)] string bstrServiceId);

		/// <summary>
		/// ComAliasName only records the type-library name of the enum; the value itself crosses as
		/// the enum's underlying integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1287)]
		void OptionsPages([In] int hwndParent, [In, ComAliasName("MessengerAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1288)]
		void AddContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrEMail);

		/// <summary>
		/// City, state and country are Optional VARIANTs, so a C# caller may omit them and the
		/// native side receives a missing-parameter value rather than an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1289)]
		void FindContact([In] int hwndParent, [In, MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In, MarshalAs(UnmanagedType.BStr)] string bstrLastName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vbstrCity, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vbstrState, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vbstrCountry);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1290)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object InstantMessage([In, MarshalAs(UnmanagedType.Struct)] object vContact);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1300)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Phone([In, MarshalAs(UnmanagedType.Struct)] object vContact, [In, ComAliasName("MessengerAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1301)]
		void MediaWizard([In] int hwndParent);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1302)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Page([In, MarshalAs(UnmanagedType.Struct)] object vContact);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1299)]
		void AutoSignin();

		[DispId(1303)]
		object MyContacts
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1303)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(1304)]
		string MySigninName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1304)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1282)]
		string MyFriendlyName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1282)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// MyStatus is read and written through the same DispId, but the getter and setter take
		/// separate vtable slots in the order shown.
		/// </summary>
		[DispId(1305), ComAliasName("MessengerAPI.MISTATUS")]
		MISTATUS MyStatus
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1305)]
			[return: ComAliasName("MessengerAPI.MISTATUS")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1305)]
			[param: In, ComAliasName("MessengerAPI.MISTATUS")]
			set;
		}

		/// <summary>
		/// The three indexers differ only by the enum type of their argument, so C# picks one by
		/// that type and each maps to its own DispId. An uncast integer therefore selects none of
		/// them.
		/// </summary>
		[DispId(1284)]
		int this[MUAFOLDER mFolder]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1284)]
			get;
		}

		[DispId(1294)]
		string MyServiceName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1294)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1296)]
		string this[MPHONE_TYPE PhoneType]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1296)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Reads and writes a property chosen by enum key as a VARIANT, so the boxed runtime type
		/// of the value depends on which property is asked for.
		/// </summary>
		[DispId(1306)]
		object this[MCONTACTPROPERTY ePropType]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1306)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1306)]
			[param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(1307)]
		string MyServiceId
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1307)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1308)]
		object Services
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1308)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
	}
}
