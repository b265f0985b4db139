/*
 * Stores TimeSpan keys in unmanaged memory as their 8-byte tick count and reads, writes, compares
 * and hashes them through Marshal. It serializes a 12-byte descriptor holding its Id 9 followed by
 * zeros.
 */
namespace Gardatra.Data.LightweightDatabase
{
	using System;

	internal class TimeSpanKeyComparer : IKeyComparer
	{
		public int Id
		{
			get { return 9; }
		}

		public int KeySize
		{
			get { return 8; }
		}

		public int Compare(object x, object y)
		{
			return ((TimeSpan)x).CompareTo(y);
		}

		public int Compare(object x, IntPtr y)
		{
			// Rebuilds the stored key from its ticks before comparing, so stored and in-memory
			// keys order the same way.
			TimeSpan right = new TimeSpan(System.Runtime.InteropServices.Marshal.ReadInt64(y));
			return ((TimeSpan)x).CompareTo(right);
		}

		public void Write(object x, IntPtr destination)
		{
			System.Runtime.InteropServices.Marshal.WriteInt64(destination, ((TimeSpan)x).Ticks);
		}

		public object Read(IntPtr source)
		{
			return new TimeSpan(System.Runtime.InteropServices.Marshal.ReadInt64(source));
		}

		public int GetKeyHashCode(object x)
		{
			// Folds the 64-bit tick count to 32 bits by XOR of its low and high halves: ticks
			// 0x0000000100000002 give 2 ^ 1 = 3. The pointer overload hashes stored ticks the same
			// way.
			Int64 val = ((TimeSpan)x).Ticks;
			return (int)val ^ (int)(val >> 32);
		}

		public int GetKeyHashCode(IntPtr x)
		{
			Int64 val = System.Runtime.InteropServices.Marshal.ReadInt64(x);
			return (int)val ^ (int)(val >> 32);
		}

		public void Serialize(IPage page, int offset)
		{
			// Writes 12 bytes: the Id at 0, zero UInt16 values at 4 and 6, and a zero Int32 at 8.
			page.WriteInt32(offset, this.Id);
			page.WriteUInt16(offset + 4, 0);
			page.WriteUInt16(offset + 6, 0);
			page.WriteInt32(offset + 8, 0);
		}
	}
}
