using System;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Comparison implmentation for 64-bit dates and times.
	/// </summary>
	internal class DateTimeKeyComparer : IKeyComparer
	{
		/// <summary>
		/// Gets the type identifier.
		/// </summary>
		public int Id
		{
			get
			{
				return DataType.DateTimeId;
			}
		}

		/// <summary>
		/// Gets the length of the key.
		/// </summary>
		public int KeySize
		{
			get
			{
				return 8;
			}
		}

		/// <summary>
		/// Compares a managed object key against another one.
		/// </summary>
		public int Compare(object x, object y)
		{
			// Compares against the boxed object, so y must also be a DateTime.
			return ((DateTime)x).CompareTo(y);
		}

		/// <summary>
		/// Compares a managed object key against a binary key.
		/// </summary>
		public unsafe int Compare(object x, IntPtr y)
		{
			// The binary key holds the tick count, so a DateTime is rebuilt from the 8 bytes.
			DateTime value = new DateTime(*(long*)y.ToPointer());
			return ((DateTime)x).CompareTo(value);
		}

		/// <summary>
		/// Writes a key as a binary key.
		/// </summary>
		public unsafe void Write(object x, IntPtr destination)
		{
			*(long*)destination.ToPointer() = ((DateTime)x).Ticks;
		}

		/// <summary>
		/// Reads a key as a managed object.
		/// </summary>
		public unsafe object Read(IntPtr source)
		{
			return new DateTime(*(long*)source.ToPointer());
		}

		/// <summary>
		/// Returns the hash code of a managed object key.
		/// </summary>
		public int GetKeyHashCode(object x)
		{
			long ticks = ((DateTime)x).Ticks;
			// Folds the high 32 bits of the ticks into the low 32 bits so that both halves affect
			// the hash.
			return (int)ticks ^ (int)(ticks >> 32);
		}

		/// <summary>
		/// Returns the hash code of a binary key.
		/// </summary>
		public unsafe int GetKeyHashCode(IntPtr x)
		{
			long ticks = *(long*)x.ToPointer();
			// Must give the same result as the managed overload, so matching keys hash equally
			// whether boxed or stored.
			return (int)ticks ^ (int)(ticks >> 32);
		}

		/// <summary>
		/// Writes the key comparer to a specific memory page.
		/// </summary>
		public void Serialize(IPage page, int offset)
		{
			// The comparer record is 12 bytes: the type id followed by 8 reserved bytes written as
			// zero.
			page.WriteInt32(offset + 0, this.Id);

			// Reserved
			page.WriteUInt16(offset + 4, 0);
			page.WriteUInt16(offset + 6, 0);
			page.WriteInt32(offset + 8, 0);
		}
	}
}
