/*
 * Writes, reads and hashes 32-bit keys as raw four-byte values at unmanaged addresses. The key is
 * its own hash, so equal keys match whether taken from an object or from memory.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	internal class Int32KeyComparer : KeyComparer
	{
		public Int32KeyComparer()
			: base(Marshal.SizeOf(typeof(int)), DataType.Int32Id)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*(int*)destination.ToPointer() = (int)x;
		}

		public unsafe override object Read(IntPtr source)
		{
			return *(int*)source.ToPointer();
		}

		public override int GetKeyHashCode(object x)
		{
			return (int)x;
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			return *(int*)x.ToPointer();
		}
	}
}
