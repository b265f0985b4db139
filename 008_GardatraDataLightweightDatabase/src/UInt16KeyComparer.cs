/*
 * Handles UInt16 keys as 2 raw bytes through pointers, passing its size and the number 3 to
 * KeyComparer.
 */
namespace Gardatra.Data.LightweightDatabase
{
	using System;
	using System.Runtime.InteropServices;

	internal class UInt16KeyComparer : KeyComparer
	{
		public UInt16KeyComparer()
			: base(Marshal.SizeOf(typeof(UInt16)), 3)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*((UInt16*)destination.ToPointer()) = (UInt16)x;
		}

		public unsafe override object Read(IntPtr source)
		{
			return *((UInt16*)source.ToPointer());
		}

		public override int GetKeyHashCode(object x)
		{
			// The value itself is the hash, 0 to 65535, so a key hashes the same in memory and in
			// storage.
			return (UInt16)x;
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			return *((UInt16*)x.ToPointer());
		}
		
	}
}
