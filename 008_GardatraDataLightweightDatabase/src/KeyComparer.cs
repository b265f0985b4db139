/*
 * Base class for key comparers, plus a factory that turns a comparer record stored in a page back
 * into a comparer. Fixed-size key types share one static instance each. String and binary
 * comparers are built new from the stored size, flags and culture. Comparison goes through
 * IComparable, and keys stored in raw memory are first decoded by the subclass's Read.
 */
using System;
using System.Globalization;

namespace Gardatra.Data.LightweightDatabase
{
	internal abstract class KeyComparer : IKeyComparer
	{
		/// <summary>
		/// These shared instances are what GetKeyComparer returns for fixed-size ids, so indexes
		/// with the same key type get the same object.
		/// </summary>
		public static readonly IKeyComparer ByteKeyComparer = new ByteKeyComparer();
		public static readonly IKeyComparer SByteKeyComparer = new SByteKeyComparer();
		public static readonly IKeyComparer Int16KeyComparer = new Int16KeyComparer();
		public static readonly IKeyComparer UInt16KeyComparer = new UInt16KeyComparer();
		public static readonly IKeyComparer Int32KeyComparer = new Int32KeyComparer();
		public static readonly IKeyComparer UInt32KeyComparer = new UInt32KeyComparer();
		public static readonly IKeyComparer Int64KeyComparer = new Int64KeyComparer();
		public static readonly IKeyComparer UInt64KeyComparer = new UInt64KeyComparer();
		public static readonly IKeyComparer DateTimeKeyComparer = new DateTimeKeyComparer();
		public static readonly IKeyComparer TimeSpanKeyComparer = new TimeSpanKeyComparer();
		public static readonly IKeyComparer BooleanKeyComparer = new BooleanKeyComparer();

		public static readonly IKeyComparer DoubleKeyComparer = new DoubleKeyComparer();
		public static readonly IKeyComparer SingleKeyComparer = new SingleKeyComparer();
		public static readonly IKeyComparer DecimalKeyComparer = new DecimalKeyComparer();

		public static readonly IKeyComparer GuidKeyComparer = new GuidKeyComparer();

		private int keySize;
		private int id;

		/// <summary>
		/// Reads a 12-byte record: an Int32 id at offset, a UInt16 key size at +4, UInt16 flags at
		/// +6 and an Int32 culture id at +8. Any id without a case below, such as 15 or 17, throws
		/// NotSupportedException.
		/// </summary>
		public static IKeyComparer GetKeyComparer(IReadOnlyPage readOnlyPage, Int32 offset)
		{
			Int32 id = readOnlyPage.ReadInt32(offset + 0);
			UInt16 keySize = readOnlyPage.ReadUInt16(offset + 4);
			UInt16 flags = readOnlyPage.ReadUInt16(offset + 6);
			Int32 culture = readOnlyPage.ReadInt32(offset + 8);

			switch (id)
			{
				case 0: return KeyComparer.ByteKeyComparer;
				case 1: return KeyComparer.SByteKeyComparer;
				case 2: return KeyComparer.Int16KeyComparer;
				case 3: return KeyComparer.UInt16KeyComparer;
				case 4: return KeyComparer.Int32KeyComparer;
				case 5: return KeyComparer.UInt32KeyComparer;
				case 6: return KeyComparer.Int64KeyComparer;
				case 7: return KeyComparer.UInt64KeyComparer;
				case 8: return KeyComparer.DateTimeKeyComparer;
				case 9: return KeyComparer.TimeSpanKeyComparer;
				case 10: return KeyComparer.BooleanKeyComparer;
				case 11: return KeyComparer.DoubleKeyComparer;
				case 12: return KeyComparer.SingleKeyComparer;
				case 18: return KeyComparer.DecimalKeyComparer;
				case 13: return KeyComparer.GuidKeyComparer;
				// The stored size counts characters, and the comparer gets two bytes per character
				// plus two, so a stored 10 becomes 22. Bit 0 of the flags selects case-insensitive
				// comparison.
				case 14: return KeyComparer.GetStringKeyComparer(keySize * 2 + 2, (flags & 0x01) != 0, new CultureInfo(culture));
				// Binary keys get two bytes beyond the stored size, so a stored 16 becomes 18.
				case 16: return KeyComparer.GetBinaryKeyComparer(keySize + 2);
				default:
					throw new NotSupportedException();
			}
		}

		public static IKeyComparer GetStringKeyComparer(int keySize, bool ignoreCase, CultureInfo culture)
		{
			return new StringKeyComparer(keySize, ignoreCase, culture);
		}

		public static IKeyComparer GetBinaryKeyComparer(int size)
		{
			return new BinaryKeyComparer(size);
		}

		public int Id
		{
			get { return id; }
		}

		public abstract void Write(object x, IntPtr destination);
		public abstract object Read(IntPtr source);

		public abstract int GetKeyHashCode(object x);
		public abstract int GetKeyHashCode(IntPtr x);

		public int KeySize
		{
			get { return keySize; }
		}
		
		/// <summary>
		/// x must implement IComparable or the cast throws; the sign of the result comes from
		/// x.CompareTo(y).
		/// </summary>
		public int Compare(object x, object y)
		{
			return ((IComparable)x).CompareTo(y);
		}

		/// <summary>
		/// Decodes the stored key at y with the subclass's Read before comparing. A negative result
		/// means x sorts before the stored key.
		/// </summary>
		public int Compare(object x, IntPtr y)
		{
			return ((IComparable)x).CompareTo(this.Read(y));
		}

		/// <summary>
		/// Writes the same 12-byte layout that GetKeyComparer reads, with the id filled in and the
		/// size, flags and culture fields written as zero.
		/// </summary>
		public void Serialize(IPage page, Int32 offset)
		{
			page.WriteInt32(offset + 0, this.Id);
			page.WriteUInt16(offset + 4, (UInt16)(0));
			page.WriteUInt16(offset + 6, (UInt16)(0));
			page.WriteInt32(offset + 8, (Int32)0);
		}

		/// <summary>
		/// Subclasses pass their key size in bytes and the id that GetKeyComparer maps back to
		/// them.
		/// </summary>
		protected KeyComparer(int keySize, int id)
		{
			this.keySize = keySize;
			this.id = id;
		}
	}
}
