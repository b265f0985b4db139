/*
 * A typed list of IBadPixelItem entries built on CollectionBase. Only this assembly can create
 * one, as BadPixelsFile does for its Items, and entries keep the order they were added, which Save
 * writes out unchanged.
 */
using System;
using System.Collections;

namespace Gardatra.Drawing.Raw
{
	public class BadPixelItemCollection : CollectionBase
	{
		internal BadPixelItemCollection()
		{
		}
		
		public void Add(IBadPixelItem item)
		{
			this.InnerList.Add(item);
		}
		
		public void Insert(int index, IBadPixelItem item)
		{
			this.InnerList.Insert(index, item);
		}
		
		public void Remove(IBadPixelItem item)
		{
			this.InnerList.Remove(item);
		}
		
		public int IndexOf(IBadPixelItem item)
		{
			return this.InnerList.IndexOf(item);
		}
		
		/// <summary>
		/// Read-only indexer. Entries are replaced through Remove and Insert.
		/// </summary>
		public IBadPixelItem this [int index]
		{
			get { return(IBadPixelItem)this.InnerList[index]; }
		}
		
		public void CopyTo(IBadPixelItem[] array, int index)
		{
			this.InnerList.CopyTo(array, index);
		}
	}
}
