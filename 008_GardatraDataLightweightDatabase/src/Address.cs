using System;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Location of a byte in the database file: a page index and an offset within that page.
	/// Stored in 6 bytes (see Page.WriteAddress). Sub-pages are aligned on their own size inside a
	/// page, so the sub-page holding an address is found by masking the offset.
	/// </summary>
	internal struct Address
	{
		/// <summary>
		/// Page 0 offset 0 is the database header, so it never is the address of an item; it
		/// marks "no address" on disk.
		/// </summary>
		public static readonly Address Zero = new Address(0, 0);

		/// <summary>
		/// An in-memory marker that differs from every address on disk.
		/// </summary>
		public static readonly Address Unassigned = new Address(-1, 0);

		private int page;
		private int offset;

		public Address(int page, int offset)
		{
			this.page = page;
			this.offset = offset;
		}

		public int Page
		{
			get { return this.page; }
		}

		public int Offset
		{
			get { return this.offset; }
		}

		/// <summary>
		/// Address of the start of the sub-page of the given size that holds this address.
		/// </summary>
		public Address BaseAddress(SubPageSize subPageSize)
		{
			return new Address(this.page, this.offset & ~(SubPage.GetSubPageSize(subPageSize) - 1));
		}

		/// <summary>
		/// Offset of this address within the sub-page of the given size that holds it.
		/// </summary>
		public int OffsetInSubPage(SubPageSize subPageSize)
		{
			return this.offset & (SubPage.GetSubPageSize(subPageSize) - 1);
		}

		public static Address operator +(Address address, int offset)
		{
			return new Address(address.page, address.offset + offset);
		}

		public static bool operator ==(Address x, Address y)
		{
			return x.page == y.page && x.offset == y.offset;
		}

		public static bool operator !=(Address x, Address y)
		{
			return !(x == y);
		}

		public override bool Equals(object obj)
		{
			return obj is Address && (Address)obj == this;
		}

		public override int GetHashCode()
		{
			return (this.page << 16) ^ this.offset;
		}

		public override string ToString()
		{
			return this.page.ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" + this.offset.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
