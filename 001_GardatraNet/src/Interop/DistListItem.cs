/*
 * Declares a COM dual interface for a distribution-list item so managed code can call the COM
 * object's properties and methods directly. Each member is implemented by the runtime's COM
 * interop layer, not by managed code. A call either goes through the interface's vtable slot or is
 * dispatched by its DispId. Strings cross the boundary as BSTRs, `object` parameters marked Struct
 * as VARIANTs, and the others as interface or IDispatch pointers. Returned COM objects come back
 * as runtime callable wrappers that the caller holds until they are released or collected.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Gardatra.Net.Interop
{
    /// <summary>
    /// The Guid is the interface ID the runtime asks the COM object for when a reference is cast to
    /// this type. ComImport tells the runtime that the COM side supplies the implementation. The
    /// dual and dispatchable flags allow both vtable calls and IDispatch calls.
    /// </summary>
    [Guid("00063081-0000-0000-C000-000000000046"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    internal interface DistListItem
    {
        /// <summary>
        /// Early-bound calls use vtable slots taken from the order of the declarations in this
        /// interface. Reordering, inserting or removing a member, or one of its accessors,
        /// therefore shifts the slot of every member below it. The DispId values only matter for
        /// IDispatch-based callers.
        /// </summary>
        [DispId(61440)]
        OutlookApplication OutlookApplication { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61440)] get; }

        [DispId(61450)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(61450)] get; }

        [DispId(61451)]
        NameSpace Session { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61451)] get; }

        /// <summary>
        /// Parent is marshalled as IDispatch and typed as `object`, so callers must cast it to a
        /// concrete interface or use late binding.
        /// </summary>
        [DispId(61441)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61441)] get; }

        [DispId(63511)]
        object Actions { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(63511)] get; }

        [DispId(63509)]
        object Attachments { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(63509)] get; }

        [DispId(34101)]
        string BillingInformation
        {
            // A read/write property takes two slots, one for get and one for set, in the order
            // written. Keeping get before set, as every property here does, preserves the layout.
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(34101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34101)]
            set;
        }

        [DispId(37120)]
        string Body
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37120)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37120)]
            set;
        }

        [DispId(36865)]
        string Categories
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36865)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36865)]
            set;
        }

        [DispId(34107)]
        string Companies
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34107)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34107)]
            set;
        }

        [DispId(113)]
        string ConversationIndex { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(112)]
        string ConversationTopic { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// DateTime values are converted from the COM DATE type by default interop marshalling.
        /// </summary>
        [DispId(12295)]
        DateTime CreationTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(12295)] get; }

        [DispId(61470)]
        string EntryID { [MethodImpl(MethodImplOptions.InternalCall), DispId(61470)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(61589)]
        object FormDescription { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61589)] get; }

        /// <summary>
        /// Although the name reads like a method, GetInspector is declared as a read-only property,
        /// so it is read without parentheses.
        /// </summary>
        [DispId(61502)]
        object GetInspector { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61502)] get; }

        /// <summary>
        /// Importance is exchanged as a raw int with no enum or range check on the managed side.
        /// Any value is passed through for the COM object to accept or reject.
        /// </summary>
        [DispId(23)]
        int Importance
        {
            [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            set;
        }

        [DispId(12296)]
        DateTime LastModificationTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(12296)] get; }

        /// <summary>
        /// The value arrives as a raw IUnknown wrapper and is hidden in the type library. It is
        /// typed only as `object`, so callers must query it for whatever interface they need.
        /// </summary>
        [DispId(61696)]
        object MAPIOBJECT { [MethodImpl(MethodImplOptions.InternalCall), DispId(61696), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        [DispId(26)]
        string MessageClass
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            set;
        }

        [DispId(34100)]
        string Mileage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34100)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34100)]
            set;
        }

        /// <summary>
        /// In COM interop a bool defaults to VARIANT_BOOL, so true and false map to the COM values
        /// -1 and 0.
        /// </summary>
        [DispId(34062)]
        bool NoAging
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34062)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34062)]
            set;
        }

        [DispId(34130)]
        int OutlookInternalVersion { [MethodImpl(MethodImplOptions.InternalCall), DispId(34130)] get; }

        [DispId(34132)]
        string OutlookVersion { [MethodImpl(MethodImplOptions.InternalCall), DispId(34132)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(61603)]
        bool Saved { [MethodImpl(MethodImplOptions.InternalCall), DispId(61603)] get; }

        [DispId(54)]
        int Sensitivity
        {
            [DispId(54), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
            set;
        }

        [DispId(3592)]
        int Size { [MethodImpl(MethodImplOptions.InternalCall), DispId(3592)] get; }

        [DispId(55)]
        string Subject
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
            set;
        }

        [DispId(61468)]
        bool UnRead
        {
            [DispId(61468), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61468)]
            set;
        }

        [DispId(63510)]
        object UserProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(63510)] get; }

        /// <summary>
        /// SaveMode is passed by value as a plain int. Its allowed values are decided by the COM
        /// object, not checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61475)]
        void Close([In] int SaveMode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61490)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object Copy();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61514)]
        void Delete();
        /// <summary>
        /// Modal is an optional VARIANT. A C# caller may omit it, and the COM side then receives a
        /// missing-argument value instead of an explicit flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61606)]
        void Display([Optional, In, MarshalAs(UnmanagedType.Struct)] object Modal);
        /// <summary>
        /// Move returns the result as an IDispatch typed as `object`, so it needs a cast before
        /// typed use. DestFldr must be a folder COM reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(61492)]
        object Move([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
        [DispId(61491), MethodImpl(MethodImplOptions.InternalCall)]
        void PrintOut();
        [DispId(61512), MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        /// <summary>
        /// Path goes out as a BSTR. Type is an optional VARIANT that may be omitted, just like
        /// Modal in Display.
        /// </summary>
        [DispId(61521), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs([MarshalAs(UnmanagedType.BStr), In] string Path, [MarshalAs(UnmanagedType.Struct), Optional, In] object Type);
        [DispId(32851)]
        string DLName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(32851), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32851)]
            set;
        }

        [DispId(32843)]
        int MemberCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(32843)] get; }

        /// <summary>
        /// CheckSum is hidden and read-only, with no setter slot. Adding one here would shift the
        /// vtable.
        /// </summary>
        [DispId(32844)]
        int CheckSum
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32844), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        /// <summary>
        /// Members is exchanged as a VARIANT, so the getter returns whatever boxed type the COM
        /// object supplies, and the setter sends any managed value converted to a VARIANT.
        /// </summary>
        [DispId(32853)]
        object Members
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32853), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32853), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            set;
        }

        [DispId(32852)]
        object OneOffMembers
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32852), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32852), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            set;
        }

        [DispId(62469)]
        object Links { [MethodImpl(MethodImplOptions.InternalCall), DispId(62469)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Recipients is marshalled as an interface pointer rather than a VARIANT. The argument
        /// must therefore be an object that can be exposed as a COM interface, for example a
        /// wrapper obtained from this object model. RemoveMembers takes its argument the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63744)]
        void AddMembers([In, MarshalAs(UnmanagedType.Interface)] object Recipients);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63745)]
        void RemoveMembers([In, MarshalAs(UnmanagedType.Interface)] object Recipients);
        /// <summary>
        /// GetMember takes its index by value as an int and returns a typed Recipient wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(63749)] [return: MarshalAs(UnmanagedType.Interface)]
        Recipient GetMember([In] int Index);
    }
}
