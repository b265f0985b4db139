/*
 * Presents a fixed-size window inside a larger Page as a page of its own. Every read, write,
 * comparison and copy adds the window's Address.Offset to the caller's offset and forwards the
 * call to the containing Page. Callers therefore address bytes from 0 at the window's start, while
 * the page does the storage work. The window also holds a counted reference on its page: AddRef
 * and Dispose forward to the page's reference counting, so each holder of the window must Dispose
 * it once.
 */
namespace Gardatra.Data.LightweightDatabase
{
	using System;
	using System.Runtime.InteropServices;

	internal class SubPage : ISubPage
	{
		/// <summary>
		/// Containing page; every access is forwarded here, and Dispose releases its reference
		/// count.
		/// </summary>
		Page page;
		/// <summary>
		/// Location of the window; only its Offset is used here, as the distance from the page's
		/// base to the window's first byte.
		/// </summary>
		Address address;
		/// <summary>
		/// Size class of the window; Size turns it into bytes by shifting.
		/// </summary>
		SubPageSize pageSize;

		/// <summary>
		/// Releases one page reference. The constructor takes none of its own, so the creator must
		/// pass a page whose reference is already counted for this window, and each AddRef needs
		/// its own Dispose.
		/// </summary>
		public void Dispose()
		{
			page.Release();
		}

		/// <summary>
		/// Adds one more page reference, for when another owner will also Dispose this window.
		/// </summary>
		internal void AddRef()
		{
			page.AddRef();
		}

		public SubPageSize SubPageSize
		{
			get { return this.pageSize; }
		}

		public IntPtr BaseAddress
		{
			// Pointer to the window's first byte, the page base plus the offset: base 0x1000 with
			// offset 128 gives 0x1080.
			get { return page.BaseAddress + address.Offset; }
		}

		public int Index
		{
			// Index of the containing page, not of the window, so windows on one page share it.
			get { return page.Index; }
		}

		public Address Address
		{
			get { return address; }
		}

		public int Size
		{
			// Bytes in the window, 2 to the power (size class + 6): numeric value 0 gives 64 bytes
			// and 2 gives 256. GetSubPageSize uses the same formula.
			get { return 1 << ((int)this.pageSize + 6); }
		}

		/// <summary>
		/// Offsets in this and every accessor below count from the window start and are shifted
		/// before forwarding, so offset 4 in a window at page offset 256 reaches page byte 260.
		/// </summary>
		public void Read(byte[] buffer, int offset, int length)
		{
			page.Read(buffer, offset + address.Offset, length);
		}

		public void Write(byte[] buffer, int offset, int length)
		{
			page.Write(buffer, offset + address.Offset, length);
		}

		public Int32 ReadInt32(int offset)
		{
			return page.ReadInt32(offset + address.Offset);
		}

		public void WriteInt32(int offset, Int32 value)
		{
			page.WriteInt32(offset + address.Offset, value);
		}

		public UInt32 ReadUInt32(int offset)
		{
			return page.ReadUInt32(offset + address.Offset);
		}

		public void WriteUInt32(int offset, UInt32 value)
		{
			page.WriteUInt32(offset + address.Offset, value);
		}

		public Int64 ReadInt64(int offset)
		{
			return page.ReadInt64(offset + address.Offset);
		}

		public void WriteInt64(int offset, Int64 value)
		{
			page.WriteInt64(offset + address.Offset, value);
		}

		public UInt64 ReadUInt64(int offset)
		{
			return page.ReadUInt64(offset + address.Offset);
		}

		public void WriteUInt64(int offset, UInt64 value)
		{
			page.WriteUInt64(offset + address.Offset, value);
		}

		public DateTime ReadDateTime(int offset)
		{
			return page.ReadDateTime(offset + address.Offset);
		}

		public void WriteDateTime(int offset, DateTime value)
		{
			page.WriteDateTime(offset + address.Offset, value);
		}

		public TimeSpan ReadTimeSpan(int offset)
		{
			return page.ReadTimeSpan(offset + address.Offset);
		}

		public void WriteTimeSpan(int offset, TimeSpan value)
		{
			page.WriteTimeSpan(offset + address.Offset, value);
		}

		public bool ReadBoolean(int offset)
		{
			return page.ReadBoolean(offset + address.Offset);
		}

		public void WriteBoolean(int offset, bool value)
		{
			page.WriteBoolean(offset + address.Offset, value);
		}

		public double ReadDouble(int offset)
		{
			return page.ReadDouble(offset + address.Offset);
		}

		public void WriteDouble(int offset, double value)
		{
			page.WriteDouble(offset + address.Offset, value);
		}

		public Single ReadSingle(int offset)
		{
			return page.ReadSingle(offset + address.Offset);
		}

		public void WriteSingle(int offset, Single value)
		{
			page.WriteSingle(offset + address.Offset, value);
		}

		public decimal ReadDecimal(int offset)
		{
			return page.ReadDecimal(offset + address.Offset);
		}

		public void WriteDecimal(int offset, decimal value)
		{
			page.WriteDecimal(offset + address.Offset, value);
		}

		public Guid ReadGuid(int offset)
		{
			return page.ReadGuid(offset + address.Offset);
		}

		public void WriteGuid(int offset, Guid value)
		{
			page.WriteGuid(offset + address.Offset, value);
		}

		public String ReadString(int offset)
		{
			return page.ReadString(offset + address.Offset);
		}

		public void WriteString(int offset, String value)
		{
			page.WriteString(offset + address.Offset, value);
		}

		public byte[] ReadBinary(int offset)
		{
			return page.ReadBinary(offset + address.Offset);
		}

		public void WriteBinary(int offset, byte[] value)
		{
			page.WriteBinary(offset + address.Offset, value);
		}

		public Int16 ReadInt16(int offset)
		{
			return page.ReadInt16(offset + address.Offset);
		}

		public void WriteInt16(int offset, Int16 value)
		{
			page.WriteInt16(offset + address.Offset, value);
		}

		public UInt16 ReadUInt16(int offset)
		{
			return page.ReadUInt16(offset + address.Offset);
		}

		public void WriteUInt16(int offset, UInt16 value)
		{
			page.WriteUInt16(offset + address.Offset, value);
		}

		public byte ReadByte(int offset)
		{
			return page.ReadByte(offset + address.Offset);
		}

		public void WriteByte(int offset, byte value)
		{
			page.WriteByte(offset + address.Offset, value);
		}

		public SByte ReadSByte(int offset)
		{
			return page.ReadSByte(offset + address.Offset);
		}

		public void WriteSByte(int offset, SByte value)
		{
			page.WriteSByte(offset + address.Offset, value);
		}

		public Address ReadAddress(int offset)
		{
			return page.ReadAddress(offset + address.Offset);
		}

		public void WriteAddress(int offset, Address value)
		{
			page.WriteAddress(offset + address.Offset, value);
		}

		public object ReadKey(int offset, IKeyComparer comparer)
		{
			return page.ReadKey(offset + address.Offset, comparer);
		}

		public void WriteKey(int offset, IKeyComparer comparer, object key)
		{
			page.WriteKey(offset + address.Offset, comparer, key);
		}

		public bool Compare(byte[] buffer, int offset, int length)
		{
			return page.Compare(buffer, offset + address.Offset, length);
		}

		public int CompareKey(int offset, IKeyComparer comparer, object key)
		{
			return page.CompareKey(offset + address.Offset, comparer, key);
		}

		public int GetKeyHashCode(int offset, IKeyComparer comparer)
		{
			return page.GetKeyHashCode(offset + address.Offset, comparer);
		}

		/// <summary>
		/// Only the source offset is shifted by the window; destinationOffset is passed as is,
		/// measured in the destination page's own terms.
		/// </summary>
		public void CopyTo(IPage destinationReadOnlyPage, int destinationOffset, int sourceOffset, int length)
		{
			page.CopyTo(destinationReadOnlyPage, destinationOffset, sourceOffset + address.Offset, length);
		}

		/// <summary>
		/// Stores its arguments without touching the page's reference count; see Dispose.
		/// </summary>
		internal SubPage(Page page, Address address, SubPageSize pageSize)
		{
			this.page = page;
			this.address = address;
			this.pageSize = pageSize;
		}

		/// <summary>
		/// Byte size of a size class without needing an instance; numeric value 1 gives 128,
		/// matching Size.
		/// </summary>
		internal static int GetSubPageSize(SubPageSize size)
		{
			return 1 << ((int)size + 6);
		}

		/// <summary>
		/// Exposes the containing page itself, so internal code can reach it without the
		/// offset-shifting accessors.
		/// </summary>
		internal Page Page
		{
			get { return page; }
		}
	}
}
