using System;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Comparison implmentation for 64-bit floating point numbers.
	/// </summary>
	internal class DoubleKeyComparer : KeyComparer
	{
		public DoubleKeyComparer()
			: base(Marshal.SizeOf(typeof(double)), DataType.DoubleId)
		{
		}

		public override unsafe void Write(object x, IntPtr destination)
		{
			*(double*)destination.ToPointer() = (double)x;
		}

		public override unsafe object Read(IntPtr source)
		{
			return *(double*)source.ToPointer();
		}

        /// <summary>
        /// Hashes the key as it would be stored, so both overloads agree.
        /// </summary>
        public override unsafe int GetKeyHashCode(object x)
        {
            double value = (double)x;
            return this.GetKeyHashCode((IntPtr)(&value));
        }

        public override unsafe int GetKeyHashCode(IntPtr x)
        {
            // The 8 bytes of the double are read as a long so its bit pattern can be folded into
            // 32 bits.
            long ticks = *(long*)x.ToPointer();
            return (int)ticks ^ (int)(ticks >> 32);
        }
    }
}
