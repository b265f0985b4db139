/*
 * A list entry holding text, an image index and a free Tag, plus a reference to its owning
 * MulticolumnList that the Items collection sets on insert and clears on removal. Changes to Text
 * and ImageIndex repaint only the item's cell through InternalUpdate(int). Index and Selected go
 * through the owner, so they require the item to belong to a list.
 */
namespace Gardatra.Windows.Forms
{
	public class MulticolumnListItem
	{
		string text;
		int imageIndex;
		MulticolumnList list;
		object tag;

		public MulticolumnListItem(string text, int imageIndex)
		{
			this.text = text;
			this.imageIndex = imageIndex;
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				if (text != value)
				{
					text = value;
					UpdateView();
				}
			}
		}

		public int ImageIndex
		{
			get
			{
				return imageIndex;
			}
			set
			{
				if (imageIndex != value)
				{
					imageIndex = value;
					UpdateView();
				}
			}
		}

		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		public int Index
		{
			get
			{
				return list.GetItemIndex(this);
			}
		}

		/// <summary>
		/// Selection means membership in the owner's SelectedItems; the setter adds or removes only
		/// on an actual change, which keeps duplicates out.
		/// </summary>
		public bool Selected
		{
			get
			{
				return list.SelectedItems.Contains(this);
			}
			set
			{
				bool sel = Selected;

				if (value != sel)
				{
					if (value)
					{
						list.SelectedItems.Add(this);
					}
					else
					{
						list.SelectedItems.Remove(this);
					}
				}
			}
		}

		internal void SetList(MulticolumnList value)
		{
			list = value;
		}

		/// <summary>
		/// Detached items skip repainting; otherwise the item's current position in Items picks the
		/// cell to repaint.
		/// </summary>
		protected void UpdateView()
		{
			if (list != null)
			{
				int index = list.Items.IndexOf(this);
				list.InternalUpdate(index);
			}
		}
	}
}
