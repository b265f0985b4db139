/*
 * Writes, reads and hashes 64-bit keys as raw eight-byte values at unmanaged addresses.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	internal class Int64KeyComparer : KeyComparer
	{
		public Int64KeyComparer()
			: base(Marshal.SizeOf(typeof(long)), DataType.Int64Id)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*(long*)destination.ToPointer() = (long)x;
		}

		public unsafe override object Read(IntPtr source)
		{
			return *(long*)source.ToPointer();
		}

		public override int GetKeyHashCode(object x)
		{
			long l = (long)x;
			// Folds the two 32-bit halves together with XOR. For example, 0x100000002 gives 2 ^ 1
			// = 3, and -1 gives -1 ^ -1 = 0.
			return (int)l ^ (int)(l >> 32);
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			long l = *(long*)x.ToPointer();
			return (int)l ^ (int)(l >> 32);
		}
	}
}
