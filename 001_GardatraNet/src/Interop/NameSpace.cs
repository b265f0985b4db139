/*
 * Declares a COM interface through which managed code drives a mail session object: its folders,
 * recipients, lookups of items and folders by entry ID, logon and logoff, and stores. The runtime
 * binds a COM object cast to this type by its GUID. Because no InterfaceType attribute is given,
 * the interface is treated as dual, so members are called through the vtable in the order they are
 * declared here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Gardatra.Net.Interop
{
	/// <summary>
	/// The TypeLibType value combines the dual and dispatchable flags. Reordering, removing or
	/// inserting members shifts every later vtable slot and makes calls land on the wrong method.
	/// </summary>
	[ComImport, TypeLibType((short)0x1040), Guid("00063002-0000-0000-C000-000000000046")]
	internal interface NameSpace
	{
		/// <summary>
		/// DispIds 61440, 61450 and 61451 also appear on Recipient, so these three properties share
		/// one dispatch numbering across both interfaces.
		/// </summary>
		[DispId(61440)]
		OutlookApplication OutlookApplication { [return: MarshalAs(UnmanagedType.Interface)]  [MethodImpl(MethodImplOptions.InternalCall), DispId(61440)] get; }
		[DispId(61450)]
		int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(61450)] get; }
		[DispId(61451)]
		NameSpace Session { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61451)] get; }
		[DispId(61441)]
		object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61441)] get; }
		[DispId(8449)]
		object CurrentUser { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8449)] get; }
		[DispId(8451)]
		Folders Folders { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8451)] get; }
		[DispId(8452)]
		string Type { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8452)] get; }
		[DispId(8461)]
		object AddressLists { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8461)] get; }

		[DispId(8458), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object CreateRecipient([In, MarshalAs(UnmanagedType.BStr)]string RecipientName);
		[DispId(8459), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MAPIFolder GetDefaultFolder([In]OlDefaultFolders FolderType);
		/// <summary>
		/// The folder ID travels as a BSTR, while the optional store ID is marshaled as a VARIANT,
		/// which is why it is typed object rather than string.
		/// </summary>
		[DispId(8456), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MAPIFolder GetFolderFromID([In, MarshalAs(UnmanagedType.BStr)] string EntryIDFolder, [In, Optional, MarshalAs(UnmanagedType.Struct)]object EntryIDStore);
		[DispId(8457), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetItemFromID([In, MarshalAs(UnmanagedType.BStr)] string EntryIDItem, [In, Optional, MarshalAs(UnmanagedType.Struct)]object EntryIDStore);
		[DispId(8455), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetRecipientFromID([In, MarshalAs(UnmanagedType.BStr)] string EntryID);
		[DispId(8460), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MAPIFolder GetSharedDefaultFolder([In, MarshalAs(UnmanagedType.Interface)] object Recipient, [In]OlDefaultFolders FolderType);
		[DispId(8454), MethodImpl(MethodImplOptions.InternalCall)]
		void Logoff();
		/// <summary>
		/// All four logon arguments are marked optional and marshaled as VARIANTs, so each is typed
		/// object.
		/// </summary>
		[DispId(8453), MethodImpl(MethodImplOptions.InternalCall)]
		void Logon([In, Optional, MarshalAs(UnmanagedType.Struct)]object Profile, [In, Optional, MarshalAs(UnmanagedType.Struct)]object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)]object ShowDialog, [In, Optional, MarshalAs(UnmanagedType.Struct)]object NewSession);
		[DispId(8462), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MAPIFolder PickFolder();
		/// <summary>
		/// TypeLibFunc flag 0x40 marks the function hidden, but it still occupies its vtable slot,
		/// so it must stay where it is.
		/// </summary>
		[DispId(8471), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40)]
		void RefreshRemoteHeaders();
		[DispId(8472)]
		object SyncObjects { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8472)] get; }
		[DispId(8473), MethodImpl(MethodImplOptions.InternalCall)]
		void AddStore([MarshalAs(UnmanagedType.Struct), In] object Store);
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short)0x40), DispId(8474)]
		void RemoveStore([MarshalAs(UnmanagedType.Interface), In] MAPIFolder Folder);
	}

}
