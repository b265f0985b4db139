#pragma warning disable 1591

namespace Gardatra.Net.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;

	/// <summary>
	/// The first four members here (OutlookApplication, Class, Session, Parent) recur with the same
	/// DispIds and order on MAPIFolder and Items. Because calls bind by vtable slot, inserting,
	/// removing or reordering any member of this interface shifts every later slot and makes calls
	/// land on the wrong COM method.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("00063001-0000-0000-C000-000000000046")]
	[ComImport]
	internal interface IOutlookApplication
	{
		[DispId(61440)]
		OutlookApplication OutlookApplication
		{
			// InternalCall on a ComImport member means the runtime supplies the body, forwarding
			// the call to the COM object; no managed implementation exists or may be added.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61440)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Class is the object's class, a 4-byte enumeration, typed int as on MAPIFolder and Items.
		/// </summary>
		[DispId(61450)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61450)]
			get;
		}

		[DispId(61451)]
		NameSpace Session
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61451)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(61441)]
		object Parent
		{
			// Parent is marshaled as IDispatch and typed object, so callers must cast the result
			// to a matching ComImport interface or use late binding before touching its members.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61441)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Members typed object with Interface marshaling hand back a bare runtime-callable
		/// wrapper; nothing is known about it statically until the caller casts it.
		/// </summary>
		[DispId(276)]
		object Assistant
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(276)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Name and Version are returned as BSTRs, which the marshaler converts to managed strings
		/// and frees, so callers never manage that memory.
		/// </summary>
		[DispId(12289)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12289)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(278)]
		string Version
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(278)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(273)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object ActiveExplorer();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(274)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object ActiveInspector();

		/// <summary>
		/// ItemType is a raw int rather than an enum, so any value reaches COM unchecked; because
		/// PreserveSig is not set, a failing HRESULT is thrown by the runtime as an exception
		/// instead of being returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(266)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateItem([In] int ItemType);

		/// <summary>
		/// InFolder is marshaled as a VARIANT and marked Optional, so it can be omitted by passing
		/// a missing value instead of a folder.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(267)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateItemFromTemplate([MarshalAs(UnmanagedType.BStr), In] string TemplatePath, [MarshalAs(UnmanagedType.Struct), Optional, In] object InFolder);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(277)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ObjectName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(272)]
		[return: MarshalAs(UnmanagedType.Interface)]
		NameSpace GetNamespace([MarshalAs(UnmanagedType.BStr), In] string Type);

		/// <summary>
		/// Quit returns nothing; any failure surfaces only as an exception from the failing
		/// HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(275)]
		void Quit();

		[DispId(280)]
		object COMAddIns
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(280)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(281)]
		object Explorers
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(281)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(282)]
		object Inspectors
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(282)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(283)]
		object LanguageSettings
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(283)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(284)]
		string ProductCode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(284)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(285)]
		object AnswerWizard
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(285)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(286)]
		int FeatureInstall
		{
			// The getter and the setter share DispId 286 and take two consecutive vtable slots,
			// getter first, so they must stay in this order.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc((short)0x40)]
			[DispId(286)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc((short)0x40)]
			[DispId(286)]
			[param: In]
			set;
		}

		/// <summary>
		/// ActiveWindow is declared as a method with no arguments, not a property, so it is invoked
		/// with parentheses.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(287)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object ActiveWindow();
	}

    /// <summary>
    /// Folder interface whose leading members match those of IOutlookApplication; the same rule
    /// holds that members must keep their declared order, since each occupies a fixed vtable slot.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("00063006-0000-0000-C000-000000000046")]
    [ComImport]
    internal interface MAPIFolder
    {
        [DispId(61440)]
        OutlookApplication OutlookApplication
        {
            [DispId(61440)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(61450)]
        int Class
        {
            [DispId(61450)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(61451)]
        NameSpace Session
        {
            [DispId(61451)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(61441)]
        object Parent
        {
            [DispId(61441)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12550)]
        int DefaultItemType
        {
            [DispId(12550)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(12551)]
        string DefaultMessageClass
        {
            [DispId(12551)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(12292)]
        string Description
        {
            [DispId(12292)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Description is read-write: the setter sends the string as a BSTR under the same
            // DispId as the getter.
            [DispId(12292)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(61470)]
        string EntryID
        {
            [DispId(61470)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Folders and Items return typed interfaces, so navigating a folder tree and then its
        /// contents needs no casts, unlike Parent.
        /// </summary>
        [DispId(8451)]
        Folders Folders
        {
            [DispId(8451)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(12544)]
        Items Items
        {
            [DispId(12544)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(12289)]
        string Name
        {
            [DispId(12289)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(12289)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(12552)]
        string StoreID
        {
            [DispId(12552)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// UnReadItemCount is read-only; there is no setter slot, so unread state cannot be changed
        /// through this member.
        /// </summary>
        [DispId(13827)]
        int UnReadItemCount
        {
            [DispId(13827)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// CopyTo returns the resulting folder as a MAPIFolder, while MoveTo returns nothing, so
        /// only a copy yields a new reference from the call itself.
        /// </summary>
        [DispId(61490)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MAPIFolder CopyTo([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestinationFolder);

        [DispId(61509)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();

        [DispId(12548)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Display();

        /// <summary>
        /// DisplayMode is an optional VARIANT; the result comes back as an untyped interface that
        /// the caller must cast.
        /// </summary>
        [DispId(12545)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetExplorer([MarshalAs(UnmanagedType.Struct), In, Optional] object DisplayMode);

        [DispId(61492)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveTo([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestinationFolder);

        [DispId(12561)]
        object UserPermissions
        {
            [DispId(12561)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [TypeLibFunc((short)0x40)]
            get;
        }

        [DispId(12562)]
        bool WebViewOn
        {
            [DispId(12562)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12562)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(12563)]
        string WebViewURL
        {
            [DispId(12563)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(12563)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(12564)]
        bool WebViewAllowNavigation
        {
            [DispId(12564)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12564)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [TypeLibFunc((short)0x40)]
        [DispId(12565)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToPFFavorites();
    }

	/// <summary>
	/// Collection interface over a folder's contents; its first four members mirror those of the
	/// other two interfaces in DispId and order.
	/// </summary>
	[Guid("00063041-0000-0000-C000-000000000046")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	internal interface Items
	{
		[DispId(61440)]
		OutlookApplication OutlookApplication
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61440)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(61450)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61450)]
			get;
		}

		[DispId(61451)]
		NameSpace Session
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61451)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(61441)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61441)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(80)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(80)]
			get;
		}

		/// <summary>
		/// Item takes its index as a VARIANT, so either a number or a string can be passed, whereas
		/// Remove accepts only an int.
		/// </summary>
		[DispId(81)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Item([MarshalAs(UnmanagedType.Struct), In] object Index);

		[DispId(90)]
		object RawTable
		{
			[DispId(90)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[TypeLibFunc((short)0x40)]
			get;
		}

		[DispId(206)]
		bool IncludeRecurrences
		{
			[DispId(206)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(206)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Type is an optional VARIANT; the new item is returned through IDispatch and must be cast
		/// by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Add([MarshalAs(UnmanagedType.Struct), Optional, In] object Type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(98)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Find([MarshalAs(UnmanagedType.BStr), In] string Filter);

		/// <summary>
		/// FindNext takes no filter, so whatever it continues from is held by the COM object behind
		/// this Items reference, not by the caller.
		/// </summary>
		[DispId(99)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object FindNext();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(86)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetFirst();

		[DispId(88)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetLast();

		/// <summary>
		/// GetNext and GetPrevious likewise take no position argument; any position they move from
		/// lives in the COM object.
		/// </summary>
		[DispId(87)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetNext();

		[DispId(89)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetPrevious();

		[DispId(84)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] int Index);

		[DispId(93)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResetColumns();

		/// <summary>
		/// Restrict returns another Items, so its result supports every member here, including
		/// further Restrict calls or Sort on the narrowed set.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Items Restrict([MarshalAs(UnmanagedType.BStr), In] string Filter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(92)]
		void SetColumns([MarshalAs(UnmanagedType.BStr), In] string Columns);

		/// <summary>
		/// Descending is an optional VARIANT; omitting it leaves the choice of direction to the COM
		/// side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		void Sort([MarshalAs(UnmanagedType.BStr), In] string Property, [MarshalAs(UnmanagedType.Struct), Optional, In] object Descending);
	}

    /// <summary>
    /// Values are explicit and not sequential, so casts must use these exact numbers.
    /// MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER is 0x300, the bitwise OR of 0x100 and 0x200, so a
    /// bit test for 0x100 or 0x200 also matches it.
    /// </summary>
    internal enum MISTATUS
    {
        MISTATUS_AWAY = 0x22,
        MISTATUS_BE_RIGHT_BACK = 14,
        MISTATUS_BUSY = 10,
        MISTATUS_IDLE = 0x12,
        MISTATUS_INVISIBLE = 6,
        MISTATUS_LOCAL_CONNECTING_TO_SERVER = 0x200,
        MISTATUS_LOCAL_DISCONNECTING_FROM_SERVER = 0x400,
        MISTATUS_LOCAL_FINDING_SERVER = 0x100,
        MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER = 0x300,
        MISTATUS_OFFLINE = 1,
        MISTATUS_ON_THE_PHONE = 50,
        MISTATUS_ONLINE = 2,
        MISTATUS_OUT_TO_LUNCH = 0x42,
        MISTATUS_UNKNOWN = 0
    }
    /// <summary>
    /// default(MCONTACTPROPERTY) is 0, which is MCONTACTPROP_GROUPS_PROPERTY rather than
    /// MCONTACTPROP_INVALID_PROPERTY (-1); an unset field therefore reads as a valid property.
    /// </summary>
    internal enum MCONTACTPROPERTY
    {
        MCONTACTPROP_EMAIL = 1,
        MCONTACTPROP_GROUPS_PROPERTY = 0,
        MCONTACTPROP_INVALID_PROPERTY = -1
    }

    /// <summary>
    /// default(MUAFOLDER) is 0, so an unset value reads as MUAFOLDER_INBOX.
    /// </summary>
    internal enum MUAFOLDER
    {
        MUAFOLDER_ALL_OTHER_FOLDERS = 1,
        MUAFOLDER_INBOX = 0,
    }
    /// <summary>
    /// MPHONE_TYPE_ALL is -1 and stands apart from the 0–3 range, so a check such as value &gt;= 0
    /// excludes it, while default(MPHONE_TYPE) is MPHONE_TYPE_HOME.
    /// </summary>
    internal enum MPHONE_TYPE
    {
        MPHONE_TYPE_ALL = -1,
        MPHONE_TYPE_CUSTOM = 3,
        MPHONE_TYPE_HOME = 0,
        MPHONE_TYPE_MOBILE = 2,
        MPHONE_TYPE_WORK = 1,
    }

    /// <summary>
    /// Values run contiguously from 0 to 7 but are declared alphabetically, so declaration order
    /// differs from numeric order. A range check of 0 to 7 covers every member.
    /// </summary>
    internal enum MOPTIONPAGE
    {
        MOPT_ACCOUNTS_PAGE = 3,
        MOPT_CONNECTION_PAGE = 4,
        MOPT_EXCHANGE_PAGE = 2,
        MOPT_GENERAL_PAGE = 0,
        MOPT_PHONE_PAGE = 7,
        MOPT_PREFERENCES_PAGE = 5,
        MOPT_PRIVACY_PAGE = 1,
        MOPT_SERVICES_PAGE = 6,
    }
}
