using System;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Comparison implmentation for 128-bit system-generated unique identifiers.
	/// </summary>
	internal class GuidKeyComparer : IKeyComparer
	{
		/// <summary>
		/// Gets the type identifier.
		/// </summary>
		public int Id
		{
			get
			{
				return DataType.GuidId;
			}
		}

		/// <summary>
		/// Gets the length of the key.
		/// </summary>
		public int KeySize
		{
			get
			{
				return 16;
			}
		}

		/// <summary>
		/// Compares a managed object key against another one.
		/// </summary>
		public int Compare(object x, object y)
		{
			// Both values must be boxed Guids, since they are unboxed directly.
			return GuidUtility.Compare((Guid)x, (Guid)y);
		}

		/// <summary>
		/// Compares a managed object key against a binary key.
		/// </summary>
		public unsafe int Compare(object x, IntPtr y)
		{
			// Compares against the 16 stored bytes read as a Guid.
			return GuidUtility.Compare((Guid)x, *(Guid*)y.ToPointer());
		}

		/// <summary>
		/// Writes a key as a binary key.
		/// </summary>
		public unsafe void Write(object x, IntPtr destination)
		{
			*(Guid*)destination.ToPointer() = (Guid)x;
		}

		/// <summary>
		/// Reads a key as a managed object.
		/// </summary>
		public unsafe object Read(IntPtr source)
		{
			return *(Guid*)source.ToPointer();
		}

		/// <summary>
		/// Returns the hash code of a managed object key.
		/// </summary>
		public int GetKeyHashCode(object x)
		{
			return GuidUtility.GetHashCode((Guid)x);
		}

		/// <summary>
		/// Returns the hash code of a binary key.
		/// </summary>
		public unsafe int GetKeyHashCode(IntPtr x)
		{
			// Uses the same hash as the managed overload so stored and boxed keys hash equally.
			return GuidUtility.GetHashCode(*(Guid*)x.ToPointer());
		}

		/// <summary>
		/// Writes the key comparer to a specific memory page.
		/// </summary>
		public void Serialize(IPage page, int offset)
		{
			// Same 12-byte record layout as the other comparers: the id and then zeroed reserved
			// fields.
			page.WriteInt32(offset + 0, this.Id);

			// Reserved
			page.WriteUInt16(offset + 4, 0);
			page.WriteUInt16(offset + 6, 0);
			page.WriteInt32(offset + 8, 0);
		}
	}
}
