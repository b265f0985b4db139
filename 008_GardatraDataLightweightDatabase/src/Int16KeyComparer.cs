/*
 * Writes, reads and hashes 16-bit keys as raw two-byte values at unmanaged addresses. The hash is
 * the value itself, sign-extended, so the object and memory forms of a key hash alike.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	internal class Int16KeyComparer : KeyComparer
	{
		public Int16KeyComparer()
			: base(Marshal.SizeOf(typeof(short)), DataType.Int16Id)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*(short*)destination.ToPointer() = (short)x;
		}

		public unsafe override object Read(IntPtr source)
		{
			return *(short*)source.ToPointer();
		}

		public override int GetKeyHashCode(object x)
		{
			return (short)x;
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			return *(short*)x.ToPointer();
		}
	}
}
