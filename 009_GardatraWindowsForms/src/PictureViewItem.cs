/*
 * Holds one picture item's image, text, tag and flags, and asks its owning view to redraw the
 * item's slot when a visible property changes.
 */
namespace Gardatra.Windows.Forms {

	using System;
	using System.Drawing;

	public class PictureViewItem : IDisposable {
		private Image image;
		private PictureView view;
		private object tag;
		private string text;
		private bool isFolder;

		#region Propriedades

		#region Virtual
		public virtual Image Image {
			get {
				return image;
			}

			set {
				if(image != value) {
					image = value;
					UpdateView();
				}
			}
		}

		public int Index {
			// Looked up in the view's Items on every call; -1 when the item is not in that list.
			get { return view.Items.IndexOf(this); }
		}

		public PictureView PictureView {
			get { return view; }
		}

		public object Tag {
			get { return tag; }
			set { tag = value; }
		}

		public virtual string Text {
			get {
				// Explicit text wins. Otherwise the tag's ToString is used, or an empty string
				// when both are null; ResetText returns to this fallback.
				if (text != null)
					return text;

				return ((tag != null) ? tag.ToString() : string.Empty);
			}

			set { text = value; }
		}

		public virtual bool Selected {
			get {
				return view.SelectedItems.Contains(this);
			}

			set {
				bool oldState = this.Selected;
				if (value != oldState) {
					if (value)
						view.SelectedItems.Add(this);
					else
						view.SelectedItems.Remove(this);
				}
			}
		}

		public virtual bool Folder {
			get { return isFolder; }

			set { 
				isFolder = value;
				UpdateView();
			}
		}

		public virtual int FolderPageCount {
			get { return folderPageCount; }

			set { folderPageCount = value; }
		}

		public virtual bool Available {
			get { return isAvailable; }

			set { 
				isAvailable = value;
				UpdateView();
			}
		}
		#endregion
		#endregion

		#region Metodos
		public virtual void ResetText() {
			text = null;
		}
		
		public void Dispose() {
			if (image != null) {
				image.Dispose();
				image = null;
			}
		}

		#region Compartilhados

		public void BeginUpdate() {
			// Between BeginUpdate and EndUpdate, UpdateView only records that a redraw is due, and
			// EndUpdate performs one if anything changed. A single flag is used, so calls do not
			// nest.
			updating = true;
		}

		public void EndUpdate() {
			updating = false;
			if (updated)
				UpdateView();
		}

		internal void SetPictureView(PictureView value) {
			view = value;
		}

		protected void UpdateView() {

			if (updating) {
				updated = true;
				return;
			}

			updated = false;

			if (view != null) {
				// An item without a view redraws nothing.
				int i = view.Items.IndexOf(this);
				view.InternalUpdate(i);
			}
		}
		#endregion
		#endregion
		
		private int folderPageCount = 1;
		/// <summary>
		/// New items start unavailable until Available is set.
		/// </summary>
		private bool isAvailable = false;
		private bool updating = false;
		private bool updated = false;
	}
}
