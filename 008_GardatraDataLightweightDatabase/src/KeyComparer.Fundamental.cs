/*
 * Key comparer for Boolean keys: it reads and writes one Boolean through a raw pointer and hashes
 * true to 1 and false to 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	internal class BooleanKeyComparer : KeyComparer
	{
		/// <summary>
		/// Id 10 is the value GetKeyComparer maps back to this comparer.
		/// </summary>
		public BooleanKeyComparer()
			: base(Marshal.SizeOf(typeof(Boolean)), 10)
		{
		}

		public unsafe override void Write(object x, IntPtr destination)
		{
			*((Boolean*)destination.ToPointer()) = (Boolean)x;
		}

		public unsafe override object Read(IntPtr source)
		{
			return (*((Boolean*)source.ToPointer()));
		}

		public override int GetKeyHashCode(object x)
		{
			return ((Boolean)x) ? 1 : 0;
		}

		public unsafe override int GetKeyHashCode(IntPtr x)
		{
			return (*((Boolean*)x.ToPointer())) ? 1 : 0;
		}
	}
}
