/*
 * Extends a list view item with an enabled flag that can be set at construction or later.
 * Constructors without a flag pass their arguments to the matching base constructor. The others do
 * the same and then store the flag. Changing the flag while the item sits in a list repaints that
 * item's area.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Gardatra.Windows.Forms
{
	public class ListViewItemEx : ListViewItem
	{
		/// <summary>
		/// Starts false, so items built with the constructors that take no flag are disabled.
		/// </summary>
		private bool enabled;

		public ListViewItemEx()
			: base()
		{}

		public ListViewItemEx(string text)
			: base(text)
		{}

		public ListViewItemEx(string text, int imageIndex)
			: base(text,imageIndex)
		{}

		public ListViewItemEx(string[] items)
			: base(items)
		{}

		public ListViewItemEx(string[] items, int imageIndex)
			: base(items,imageIndex)
		{}

		public ListViewItemEx(string[] items, int imageIndex, Color foreColor, Color backColor, Font font)
			: base(items,imageIndex,foreColor, backColor, font)
		{}

		public ListViewItemEx(ListViewSubItem[] subItems, int imageIndex)
			: base(subItems,imageIndex)
		{}

		public ListViewItemEx(bool enabled)
			: base()
		{
			this.enabled = enabled;
		}

		public ListViewItemEx(string text, bool enabled)
			: base(text)
		{
			this.enabled = enabled;
		}

		public ListViewItemEx(string text, int imageIndex, bool enabled)
			: base(text,imageIndex)
		{
			this.enabled = enabled;
		}

		public ListViewItemEx(string[] items, bool enabled)
			: base(items)
		{
			this.enabled = enabled;
		}

		public ListViewItemEx(string[] items, int imageIndex, bool enabled)
			: base(items,imageIndex)
		{
			this.enabled = enabled;
		}

		public ListViewItemEx(string[] items, int imageIndex, Color foreColor, Color backColor, Font font, bool enabled)
			: base(items,imageIndex,foreColor, backColor, font)
		{
			this.enabled = enabled;
		}

		public ListViewItemEx(ListViewSubItem[] subItems, int imageIndex, bool enabled)
			: base(subItems,imageIndex)
		{
			this.enabled = enabled;
		}

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;

				// ListView is null while the item is not in a list, and GetItemRect needs a valid
				// Index, so the repaint is skipped then.
				if (ListView != null)
				{
					ListView.Invalidate(ListView.GetItemRect(Index));
				}
			}
		}
	}
}
