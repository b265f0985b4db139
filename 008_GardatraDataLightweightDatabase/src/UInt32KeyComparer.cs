/*
 * Handles UInt32 keys as 4 raw bytes through pointers, passing its size and the number 5 to
 * KeyComparer.
 */
namespace Gardatra.Data.LightweightDatabase
{
	using System;
	using System.Runtime.InteropServices;

	internal class UInt32KeyComparer : KeyComparer
	{
		public UInt32KeyComparer()
			: base(Marshal.SizeOf(typeof(UInt32)), 5)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*((int*)destination.ToPointer()) = unchecked((int)(UInt32)x);
		}

		public unsafe override object Read(IntPtr source)
		{
			return *((UInt32*)source.ToPointer());
		}

		public override int GetKeyHashCode(object x)
		{
			return unchecked((int)(UInt32)x);
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			return *((int*)x.ToPointer());
		}
	}
}
