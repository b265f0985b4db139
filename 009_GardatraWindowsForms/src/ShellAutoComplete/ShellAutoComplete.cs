/*
 * COM interop declarations for the Windows shell autocomplete object: its two interfaces, the
 * coclass and the option flags. A caller creates AutoCompleteClass, casts it to IAutoComplete or
 * IAutoComplete2, and calls Init with an edit window handle and a list source object. With
 * IAutoComplete2 it can then also set options.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Gardatra.Windows.Forms.ShellAutoComplete
{
	/// <summary>
	/// Bit flags passed straight to IAutoComplete2.SetOptions and returned by GetOptions, so
	/// combine them with |; None turns every option off.
	/// </summary>
	[Flags]
	internal enum AutoCompleteOptions
	{
		None=0x00,
		AutoSuggest=0x01,
		AutoAppend=0x02,
		Search=0x04,
		FilterPrefixes=0x08,
		UseTab=0x10,
		UpDownKeyDropsList=0x20,
		RtlReading=0x40
	}
	
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("00bb2762-6a77-11d0-a535-00c04fd7d062")]		
	internal interface IAutoComplete
	{
     /// <summary>
     /// Members of a ComImport interface bind to native vtable slots in declaration order, so this
     /// order must not change.
     /// </summary>
     void Init(
			 IntPtr hwndEdit,
				[MarshalAs(UnmanagedType.IUnknown)]object punkACL,
				[MarshalAs(UnmanagedType.LPWStr)] string pwszRegKeyPath,
				[MarshalAs(UnmanagedType.LPWStr)]string pwszQuickComplete );
			void Enable([MarshalAs(UnmanagedType.Bool)]bool fEnable);
	}

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("EAC04BC0-3791-11d2-BB95-0060977B464C")]		
	internal interface IAutoComplete2
	{
		/// <summary>
		/// Init and Enable are redeclared first because .NET COM interop does not inherit slots
		/// from IAutoComplete; dropping them would shift SetOptions and GetOptions onto the wrong
		/// slots.
		/// </summary>
		void Init(
			IntPtr hwndEdit,
			[MarshalAs(UnmanagedType.IUnknown)]object punkACL,
			[MarshalAs(UnmanagedType.LPWStr)] string pwszRegKeyPath,
			[MarshalAs(UnmanagedType.LPWStr)]string pwszQuickComplete );
		void Enable([MarshalAs(UnmanagedType.Bool)]bool fEnable);
		void SetOptions(AutoCompleteOptions dwFlag);
		AutoCompleteOptions GetOptions();
	};

	/// <summary>
	/// The shell's autocomplete object (CLSID_AutoComplete), which implements IAutoComplete and
	/// IAutoComplete2.
	/// </summary>
	[ComImport]
	[Guid("00BB2763-6A77-11D0-A535-00C04FD7D062")]
	internal class AutoCompleteClass
	{
	}
}
