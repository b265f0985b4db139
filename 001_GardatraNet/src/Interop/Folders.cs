/*
 * Declares a COM dual interface for a collection of folder objects, implemented entirely by the
 * runtime's COM interop layer. Items are reached by index, by the First/Next/Last/Previous
 * accessors or by Add, and each comes back as a typed MAPIFolder wrapper. The vtable layout
 * follows declaration order, so members must not be reordered.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Gardatra.Net.Interop
{
    [Guid("00063040-0000-0000-C000-000000000046"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    internal interface Folders
    {
        [DispId(61440)]
        OutlookApplication OutlookApplication { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61440)] get; }

        [DispId(61450)]
        int Class { [DispId(61450), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(61451)]
        NameSpace Session { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(61451)] get; }

        [DispId(61441)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(61441)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(80)]
        int Count { [DispId(80), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Index is passed as a VARIANT, so any boxed value can be sent. Whether it is accepted is
        /// decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] [return: MarshalAs(UnmanagedType.Interface)]
        MAPIFolder Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(90)]
        object RawTable { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(90)] get; }

        /// <summary>
        /// Type is an optional VARIANT that C# callers may omit. Name goes out as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(95)] [return: MarshalAs(UnmanagedType.Interface)]
        MAPIFolder Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] [return: MarshalAs(UnmanagedType.Interface)]
        MAPIFolder GetFirst();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
        MAPIFolder GetLast();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
        MAPIFolder GetNext();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(89)] [return: MarshalAs(UnmanagedType.Interface)]
        MAPIFolder GetPrevious();
        /// <summary>
        /// Unlike Item, Remove takes a plain int by value, so only a numeric index can be given
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
        void Remove([In] int Index);
    }
}
