using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// Key stored as Page.WriteString stores a string: a 16-bit character count, then the UTF-16
	/// characters. keySize is in bytes, two per character plus two. Keys compare by the column's
	/// culture, ignoring case when the column does.
	/// </summary>
	internal class StringKeyComparer : KeyComparer, IKeyComparer
	{
		private bool ignoreCase;
		private CultureInfo culture;

		public StringKeyComparer(int keySize, bool ignoreCase, CultureInfo culture)
			: base(keySize, DataType.StringId)
		{
			this.ignoreCase = ignoreCase;
			this.culture = culture;
		}

		public override void Write(object x, IntPtr destination)
		{
			string value = (string)x;
			Marshal.WriteInt16(destination, (short)value.Length);
			Marshal.Copy(value.ToCharArray(), 0, destination + 2, value.Length);
		}

		public override object Read(IntPtr source)
		{
			int length = (ushort)Marshal.ReadInt16(source);
			return length == 0 ? string.Empty : Marshal.PtrToStringUni(source + 2, length);
		}

		public new int Compare(object x, object y)
		{
			return this.culture.CompareInfo.Compare((string)x, (string)y, this.ignoreCase ? CompareOptions.IgnoreCase : CompareOptions.None);
		}

		public new int Compare(object x, IntPtr y)
		{
			return this.Compare(x, this.Read(y));
		}

		public override int GetKeyHashCode(object x)
		{
			string value = (string)x;
			return (this.ignoreCase ? this.culture.TextInfo.ToUpper(value) : value).GetHashCode();
		}

		public override int GetKeyHashCode(IntPtr x)
		{
			return this.GetKeyHashCode(this.Read(x));
		}

		/// <summary>
		/// Stores the length in characters, the ignore-case flag and the culture, which
		/// KeyComparer.GetKeyComparer reads back.
		/// </summary>
		public new void Serialize(IPage page, int offset)
		{
			page.WriteInt32(offset + 0, this.Id);
			page.WriteUInt16(offset + 4, (ushort)((this.KeySize - 2) / 2));
			page.WriteUInt16(offset + 6, (ushort)(this.ignoreCase ? 1 : 0));
			page.WriteInt32(offset + 8, this.culture.LCID);
		}
	}
}
