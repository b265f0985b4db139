using System;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Comparison implmentation for 128-bit decimal numbers.
	/// </summary>
    internal class DecimalKeyComparer : KeyComparer
    {
        /// <summary>
        /// The key size comes from the marshalled size of decimal, which is 16 bytes.
        /// </summary>
        public DecimalKeyComparer()
			: base(Marshal.SizeOf(typeof(decimal)), DataType.DecimalId)
		{
		}

		public override unsafe void Write(object x, IntPtr destination)
		{
			*(decimal*)destination.ToPointer() = (decimal)x;
		}

		public override unsafe object Read(IntPtr source)
		{
			return *(decimal*)source.ToPointer();
		}

        /// <summary>
        /// Hashes the key as it would be stored, so both overloads agree.
        /// </summary>
        public override unsafe int GetKeyHashCode(object x)
        {
            decimal value = (decimal)x;
            return this.GetKeyHashCode((IntPtr)(&value));
        }

        public override unsafe int GetKeyHashCode(IntPtr x)
        {
            // Hashes the stored decimal by its numeric value, so equal values with a different
            // scale produce the same hash.
            return (*(decimal*)x.ToPointer()).GetHashCode();
        }
    }
}
