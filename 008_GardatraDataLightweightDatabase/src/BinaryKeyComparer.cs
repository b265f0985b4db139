using System;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Key stored as Page.WriteBinary stores bytes: a 16-bit length, then the bytes. keySize is
	/// the longest length plus two. Keys compare byte by byte, a shorter key first on a tie.
	/// </summary>
	internal class BinaryKeyComparer : KeyComparer, IKeyComparer
	{
		public BinaryKeyComparer(int keySize)
			: base(keySize, DataType.BinaryId)
		{
		}

		public override void Write(object x, IntPtr destination)
		{
			byte[] value = (byte[])x;
			Marshal.WriteInt16(destination, (short)value.Length);
			Marshal.Copy(value, 0, destination + 2, value.Length);
		}

		public override object Read(IntPtr source)
		{
			byte[] value = new byte[(ushort)Marshal.ReadInt16(source)];
			Marshal.Copy(source + 2, value, 0, value.Length);
			return value;
		}

		public new int Compare(object x, object y)
		{
			byte[] left = (byte[])x;
			byte[] right = (byte[])y;
			for (int i = 0; i < left.Length && i < right.Length; i++)
			{
				if (left[i] != right[i])
					return left[i] < right[i] ? -1 : 1;
			}
			return left.Length - right.Length;
		}

		public new int Compare(object x, IntPtr y)
		{
			return this.Compare(x, this.Read(y));
		}

		public override int GetKeyHashCode(object x)
		{
			int hash = 0;
			foreach (byte value in (byte[])x)
				hash = (hash * 31) ^ value;
			return hash;
		}

		public override int GetKeyHashCode(IntPtr x)
		{
			return this.GetKeyHashCode(this.Read(x));
		}

		/// <summary>
		/// Stores the longest length, which KeyComparer.GetKeyComparer reads back.
		/// </summary>
		public new void Serialize(IPage page, int offset)
		{
			page.WriteInt32(offset + 0, this.Id);
			page.WriteUInt16(offset + 4, (ushort)(this.KeySize - 2));
			page.WriteUInt16(offset + 6, 0);
			page.WriteInt32(offset + 8, 0);
		}
	}
}
