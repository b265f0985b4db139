/*
 * Declares a dual COM callback interface for changes in power source: one call with no data for
 * mains power, and two calls that carry the battery percentage as an unsigned value.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Configuration;
using Gardatra.Configuration.Interop;

namespace Gardatra.Configuration.Interop
{
	[
		ComImport,
		Guid("D597BAB2-5B9F-11D1-8DD2-00AA004ABD5E"),
		InterfaceType(ComInterfaceType.InterfaceIsDual),
		TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)
	]
	internal interface ISensOnNow
	{
		/// <summary>
		/// Member order sets the vtable layout, so inserting a method before this one would shift
		/// every later slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void OnACPower();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void OnBatteryPower([In] uint dwBatteryLifePercent);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
		void BatteryLow([In] uint dwBatteryLifePercent);
	}

}
