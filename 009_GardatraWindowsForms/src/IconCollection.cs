/*
 * A typed list of Icon objects on CollectionBase, edited in the designer through the icon
 * collection editor named in its attribute.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
	[Editor("System.Windows.Forms.Design.IconCollectionEditor, System.Design, " + 
		"Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", 
		typeof(System.Drawing.Design.UITypeEditor))]
	public class IconCollection : CollectionBase
	{
		/// <summary>
		/// The internal constructor means only this assembly creates instances.
		/// </summary>
		internal IconCollection()
		{
		}

		public void Add(Icon icon)
		{
			// Add, Insert, AddRange and the indexer write to InnerList, which skips
			// CollectionBase's On hooks, so OnValidate only checks writes made through IList.
			this.InnerList.Add(icon);
		}

		public void Insert(int index, Icon icon)
		{
			this.InnerList.Insert(index, icon);
		}

		public void AddRange(Icon[] icons)
		{
			for(int i=0; i<icons.Length; i++)
			{
				this.InnerList.Add(icons[i]);
			}
		}

		public void Remove(Icon icon)
		{
			this.InnerList.Remove(icon);
		}

		public bool Contains(Icon icon)
		{
			return this.InnerList.Contains(icon);
		}

		public int IndexOf(Icon icon)
		{
			return this.InnerList.IndexOf(icon);
		}

		public void CopyTo(Icon[] array, int index)
		{
			this.InnerList.CopyTo(array, index);
		}

		public Icon this[int index]
		{
			get
			{
				return (Icon)(this.InnerList[index]);
			}
			set
			{
				this.InnerList[index] = value;
			}
		}

		public bool Empty
		{
			get
			{
				return (this.Count == 0);
			}
		}

		protected override void OnValidate(object value)
		{
			// Rejects null as well as non-Icon values, since 'is' is false for null.
			if(!(value is Icon))
			{
				throw new ArgumentException(Messages.Message[ResErrors.InvalidValueType],
					"value");
			}

			base.OnValidate(value);
		}
	}		
}
