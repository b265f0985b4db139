/*
 * Gives typed, bounds-checked reads and writes over a fixed-size byte region that starts at
 * bucketAddress inside one page. Each accessor first checks that the bucket-relative offset plus
 * the value's width fits within bucketSize. It then fetches the page through the item table's
 * Pager, using GetPage for reads and GetWritePage for writes. It adds the bucket's base offset to
 * turn the relative offset into a page offset. Every call gets and disposes its own page in a
 * using block, so no page stays held between calls.
 */
namespace Gardatra.Data.LightweightDatabase {
	using System;
	
	internal class Bucket {
		/// <summary>
		/// Stores the arguments without checking them; bucketSize is the upper bound that every
		/// accessor enforces, and bucketAddress is never changed afterwards.
		/// </summary>
		public Bucket(BucketTable itemTable, Address bucketAddress, int bucketSize) {
			this.itemTable = itemTable;
			this.bucketSize = bucketSize;
			this.bucketAddress = bucketAddress;
		}
		
		/// <summary>
		/// Used only for its Pager, through which every accessor reaches the page that holds this
		/// bucket.
		/// </summary>
		private BucketTable itemTable;
		/// <summary>
		/// Page picks which page to fetch, and Offset is the base added to each bucket-relative
		/// offset before the page is accessed.
		/// </summary>
		private Address bucketAddress;
		/// <summary>
		/// Length in bytes of the region; an access is valid only when offset is at least 0 and
		/// offset plus width is at most this value.
		/// </summary>
		private int bucketSize;
		
		public Address Address {
			get {
				return this.bucketAddress;
			}
		}
		
		/// <summary>
		/// Addresses take 6 bytes. For example, with bucketSize 16, offset 10 passes because 10 + 6
		/// = 16, while offset 11 throws because 17 &gt; 16.
		/// </summary>
		public Address ReadAddress(int offset) {
			if (offset < 0 || offset + 6 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			// The using block disposes the page even though the value is returned from inside it.
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadAddress(this.bucketAddress.Offset + offset);
		}
		
		public void WriteAddress(int offset, Address value) {
			if (offset < 0 || offset + 6 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			// Writes need an IPage from GetWritePage because the read-only page type used by the
			// readers is not used for writing here.
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteAddress(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// Byte, SByte and Boolean are checked as 1 byte wide.
		/// </summary>
		public byte ReadByte(int offset) {
			if (offset < 0 || offset + 1 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadByte(this.bucketAddress.Offset + offset);
		}
		
		public void WriteByte(int offset, byte value) {
			if (offset < 0 || offset + 1 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteByte(this.bucketAddress.Offset + offset, value);
		}
		
		public SByte ReadSByte(int offset) {
			if (offset < 0 || offset + 1 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadSByte(this.bucketAddress.Offset + offset);
		}
		
		public void WriteSByte(int offset, SByte value) {
			if (offset < 0 || offset + 1 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteSByte(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// Int16 and UInt16 are checked as 2 bytes wide.
		/// </summary>
		public Int16 ReadInt16(int offset) {
			if (offset < 0 || offset + 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadInt16(this.bucketAddress.Offset + offset);
		}
		
		public void WriteInt16(int offset, Int16 value) {
			if (offset < 0 || offset + 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteInt16(this.bucketAddress.Offset + offset, value);
		}
		
		public UInt16 ReadUInt16(int offset) {
			if (offset < 0 || offset + 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadUInt16(this.bucketAddress.Offset + offset);
		}
		
		public void WriteUInt16(int offset, UInt16 value) {
			if (offset < 0 || offset + 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteUInt16(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// Int32, UInt32 and Single are checked as 4 bytes wide.
		/// </summary>
		public Int32 ReadInt32(int offset) {
			if (offset < 0 || offset + 4 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadInt32(this.bucketAddress.Offset + offset);
		}
		
		public void WriteInt32(int offset, Int32 value) {
			if (offset < 0 || offset + 4 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteInt32(this.bucketAddress.Offset + offset, value);
		}
		
		public UInt32 ReadUInt32(int offset) {
			if (offset < 0 || offset + 4 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadUInt32(this.bucketAddress.Offset + offset);
		}
		
		public void WriteUInt32(int offset, UInt32 value) {
			if (offset < 0 || offset + 4 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteUInt32(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// Int64, UInt64, Double, DateTime and TimeSpan are checked as 8 bytes wide.
		/// </summary>
		public Int64 ReadInt64(int offset) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadInt64(this.bucketAddress.Offset + offset);
		}
		
		public void WriteInt64(int offset, Int64 value) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteInt64(this.bucketAddress.Offset + offset, value);
		}
		
		public UInt64 ReadUInt64(int offset) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadUInt64(this.bucketAddress.Offset + offset);
		}
		
		public void WriteUInt64(int offset, UInt64 value) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteUInt64(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// DateTime uses the same 8-byte width as Int64, so it takes as much room in the bucket as
		/// a long.
		/// </summary>
		public DateTime ReadDateTime(int offset) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadDateTime(this.bucketAddress.Offset + offset);
		}
		
		public void WriteDateTime(int offset, DateTime value) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteDateTime(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// TimeSpan is also checked as 8 bytes wide.
		/// </summary>
		public TimeSpan ReadTimeSpan(int offset) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadTimeSpan(this.bucketAddress.Offset + offset);
		}
		
		public void WriteTimeSpan(int offset, TimeSpan value) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteTimeSpan(this.bucketAddress.Offset + offset, value);
		}
		
		public Boolean ReadBoolean(int offset) {
			if (offset < 0 || offset + 1 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadBoolean(this.bucketAddress.Offset + offset);
		}
		
		public void WriteBoolean(int offset, Boolean value) {
			if (offset < 0 || offset + 1 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteBoolean(this.bucketAddress.Offset + offset, value);
		}
		
		public Double ReadDouble(int offset) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadDouble(this.bucketAddress.Offset + offset);
		}
		
		public void WriteDouble(int offset, Double value) {
			if (offset < 0 || offset + 8 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteDouble(this.bucketAddress.Offset + offset, value);
		}
		
		public Single ReadSingle(int offset) {
			if (offset < 0 || offset + 4 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadSingle(this.bucketAddress.Offset + offset);
		}
		
		public void WriteSingle(int offset, Single value) {
			if (offset < 0 || offset + 4 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteSingle(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// Decimal and Guid are checked as 16 bytes wide.
		/// </summary>
		public Decimal ReadDecimal(int offset) {
			if (offset < 0 || offset + 16 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadDecimal(this.bucketAddress.Offset + offset);
		}
		
		public void WriteDecimal(int offset, Decimal value) {
			if (offset < 0 || offset + 16 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteDecimal(this.bucketAddress.Offset + offset, value);
		}
		
		public Guid ReadGuid(int offset) {
			if (offset < 0 || offset + 16 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) return page.ReadGuid(this.bucketAddress.Offset + offset);
		}
		
		public void WriteGuid(int offset, Guid value) {
			if (offset < 0 || offset + 16 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteGuid(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// The string's length is known only after the read, so the bounds check happens in two
		/// steps. The first step checks only the 2-byte header in front of the text.
		/// </summary>
		public String ReadString(int offset) {
			if (offset < 0 || offset + 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			String value;
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) value = page.ReadString(this.bucketAddress.Offset + offset);
			// This second check assumes 2 bytes per character after the header. For example, with
			// bucketSize 20 and offset 4, an 8-character string needs 4 + 2 + 16 = 22 bytes and
			// throws, but the page has already been read by then.
			if (offset + 2 + value.Length * 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			return value;
		}
		
		/// <summary>
		/// The bound uses the same header-plus-2-bytes-per-char layout as ReadString. A null value
		/// fails at value.Length with NullReferenceException before any page is fetched.
		/// </summary>
		public void WriteString(int offset, String value) {
			if (offset < 0 || offset + 2 + value.Length * 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteString(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// Works like ReadString: it checks the 2-byte header first, then checks the full size once
		/// the array length is known.
		/// </summary>
		public Byte[] ReadBinary(int offset) {
			if (offset < 0 || offset + 2 > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			Byte[] value;
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) value = page.ReadBinary(this.bucketAddress.Offset + offset);
			// Binary data takes one byte per element after the 2-byte header. For example, with
			// bucketSize 12 and offset 0, an array of up to 10 bytes fits.
			if (offset + 2 + value.Length > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			return value;
		}
		
		/// <summary>
		/// An empty array needs just the 2 header bytes. A null array fails at value.Length before
		/// the page is touched.
		/// </summary>
		public void WriteBinary(int offset, Byte[] value) {
			if (offset < 0 || offset + 2 + value.Length > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.WriteBinary(this.bucketAddress.Offset + offset, value);
		}
		
		/// <summary>
		/// Length is checked on its own because a negative length could make offset + length fall
		/// within bucketSize and pass the offset check. A length of 0 is allowed.
		/// </summary>
		public void Read(byte[] buffer, int offset, int length) {
			if (length < 0)
				throw new ArgumentOutOfRangeException("length");
			if (offset < 0 || offset + length > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			// Only the bucket-side range is checked here; how buffer and length relate is left to
			// the page's Read.
			using (IReadOnlyPage page = this.itemTable.Pager.GetPage(this.bucketAddress.Page)) page.Read(buffer, this.bucketAddress.Offset + offset, length);
		}
		
		/// <summary>
		/// Mirrors Read with the same two checks in the same order, but fetches a write page and
		/// copies from buffer into the bucket.
		/// </summary>
		public void Write(byte[] buffer, int offset, int length) {
			if (length < 0)
				throw new ArgumentOutOfRangeException("length");
			if (offset < 0 || offset + length > this.bucketSize)
				throw new ArgumentOutOfRangeException("offset");
			using (IPage page = this.itemTable.Pager.GetWritePage(this.bucketAddress.Page)) page.Write(buffer, this.bucketAddress.Offset + offset, length);
		}
	}
}
