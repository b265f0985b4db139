namespace Gardatra.Collections
{
	using System;
	using System.Collections;

	/// <summary>
	/// Read-only list of strings, copied from the collection it is built from.
	/// </summary>
	[Serializable]
	public class ReadOnlyStringCollection : ReadOnlyCollectionBase
	{
		public ReadOnlyStringCollection()
		{
		}

		public ReadOnlyStringCollection(ICollection values)
		{
			this.InnerList.AddRange(values);
		}

		public string this[int index]
		{
			get { return (string)this.InnerList[index]; }
		}

		public bool Contains(string value)
		{
			return this.InnerList.Contains(value);
		}

		public int IndexOf(string value)
		{
			return this.InnerList.IndexOf(value);
		}

		public void CopyTo(string[] array, int index)
		{
			this.InnerList.CopyTo(array, index);
		}
	}
}
