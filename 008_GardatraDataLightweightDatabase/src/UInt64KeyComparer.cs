/*
 * Handles UInt64 keys as 8 raw bytes through pointers, stored as the same bits typed Int64,
 * passing its size and the number 7 to KeyComparer.
 */
namespace Gardatra.Data.LightweightDatabase
{
	using System;
	using System.Runtime.InteropServices;

	internal class UInt64KeyComparer : KeyComparer
	{
		public UInt64KeyComparer()
			: base(Marshal.SizeOf(typeof(UInt64)), 7)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*((Int64*)destination.ToPointer()) = unchecked((Int64)(UInt64)x);
		}

		public unsafe override object Read(IntPtr source)
		{
			return unchecked((UInt64)(*((Int64*)source.ToPointer())));
		}

		public override int GetKeyHashCode(object x)
		{
			// XORs the low and high 32 bits of the signed bit pattern, and both overloads agree:
			// 0x0000000500000003 hashes to 3 ^ 5 = 6.
			Int64 val = unchecked((Int64)(UInt64)x);
			return (int)val ^ (int)(val >> 32);
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			Int64 val = *((Int64*)x.ToPointer());
			return (int)val ^ (int)(val >> 32);
		}
		
	}
}
