/*
 * A typed list of picture items bound to one view. With manageItems set it owns its items:
 * inserting points them at the view, and removing, replacing or clearing disposes them, each
 * followed by a view refresh and a tooltip update. Without it, as with the public constructor and
 * PictureSelectView's checked and enabled lists, it is a plain membership list that leaves items
 * untouched.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.Collections;

	public class PictureViewItemCollection : CollectionBase {
		private PictureView view;
		private bool manageItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="PictureViewItemCollection"/>.
		/// </summary>
		/// <param name="view">The <see cref="PictureView"/> to which the collection belongs.</param>
		public PictureViewItemCollection(PictureView view) : this(view, false) {
		}

		internal PictureViewItemCollection(PictureView view, bool manageItems) {
			// A null view is rejected here, since the hooks and the indexer call into it.
			if (view == null)
				throw new NullReferenceException("PictureView cannot be null");

			this.view = view;
			this.manageItems = manageItems;
		}
		#region Virtual

		protected override void OnClear() {
			base.OnClear();
			if (manageItems) {
				// OnClear runs before CollectionBase empties InnerList, so the items are still
				// present to dispose.
				foreach (PictureViewItem item in this.InnerList) {
					item.Dispose();
				}
			}
		}

		#endregion

		#region Metodos
		public void CopyTo(PictureViewItemCollection collection) {
			// The target is cleared first, so a managing target disposes its old items, and each
			// added item runs the target's insert hooks.
			collection.Clear();
			foreach (PictureViewItem item in this.InnerList)
				collection.Add(item);
		}
		
		public void CopyTo(PictureViewItem[] array, int index) {
			this.InnerList.CopyTo(array, index);
		}
		#endregion

		#region Indexer

		public PictureViewItem First {
			get {
				// First and Last compare positions in the view's Items, not in this list. If this
				// list holds items at view indexes 7, 2 and 5, First returns the one at 2 and Last
				// the one at 7; an empty list gives null.
				if (this.InnerList.Count == 0)
					return null;

				PictureViewItem ret = this[0];

				foreach(PictureViewItem i in this)
					if(i.Index < ret.Index)
						ret = i;

				return ret;
			}
		}

		public PictureViewItem Last {
			get {
				if (this.InnerList.Count == 0)
					return null;

				PictureViewItem ret = this[0];

				foreach(PictureViewItem i in this)
					if(i.Index > ret.Index)
						ret = i;

				return ret;
			}
		}

		public virtual void Add(PictureViewItem item) {
			this.List.Add(item);
		}

		public virtual void Remove(PictureViewItem item) {
			// Goes through List, so validation and the removal hooks run; CollectionBase throws
			// ArgumentException when the item is not present.
			this.List.Remove(item);
		}

		public virtual void Insert(int index, PictureViewItem item) {
			this.List.Insert(index, item);
		}

		public virtual bool Contains(PictureViewItem item) {
			return this.InnerList.Contains(item);
		}

		public int IndexOf(PictureViewItem item) {
			return this.InnerList.IndexOf(item);
		}

		public virtual PictureViewItem this[int index] {
			get {
				return (PictureViewItem)this.InnerList[index];
			}

			set {
				// OnValidate and OnSetComplete run first, and then the view is refreshed even for
				// a non-managing list.
				this.List[index] = value;
				view.InternalUpdate();
			}
		}
		#endregion

		public object SyncRoot {
			get {
				return this.InnerList.SyncRoot;
			}
		}

		protected override void OnValidate(object value) {
			if (value is PictureViewItem == false) {
				throw new ArgumentException(Messages.Message[ResErrors.InvalidValueType], "value");
			}
		}
		#region Override

		protected override void OnInsertComplete(int index, object value) {
			if (manageItems) {
				PictureViewItem item = (PictureViewItem)value;
				// The view is attached before the base hook and the refresh, so the view sees the
				// item as its own while redrawing.
				item.SetPictureView(view);

				base.OnInsertComplete(index, value);

				view.InternalUpdate();
				view.UpdateTooltip();
			} else
				base.OnInsertComplete(index, value);
		}

		protected override void OnRemoveComplete(int index, object value) {
			if (manageItems) {
				PictureViewItem item = (PictureViewItem)value;
				item.SetPictureView(null);
				item.Dispose();

				view.InternalUpdate();
				view.UpdateTooltip();
			}
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue) {
			if (manageItems) {
				PictureViewItem oldItem = (PictureViewItem)oldValue;
				PictureViewItem newItem = (PictureViewItem)newValue;

				oldItem.SetPictureView(null);
				newItem.SetPictureView(view);
				oldItem.Dispose();

				view.InternalUpdate();
				view.UpdateTooltip();
			}
		}

		protected override void OnClearComplete() {
			if (manageItems) {
				// OnClearComplete runs after CollectionBase has emptied InnerList, so this loop
				// visits no items; OnClear has released them.
				foreach (PictureViewItem item in this.InnerList) {
					item.SetPictureView(null);
					item.Dispose();
				}

				view.InternalUpdate();
				view.UpdateTooltip();
			}
		}
		#endregion
	}
}
