/*
 * An item whose Checked and Enabled values are its membership in the view's CheckedItems and
 * EnabledItems lists, so it must belong to a PictureSelectView before either is read. The setters
 * add or remove only on a real change, so they never add an item twice, and they repaint it.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.Drawing;

	public class PictureSelectViewItem : PictureViewItem {
		private bool hover;

		#region Propriedades

		public bool Checked {
			get {
				return ((PictureSelectView)PictureView).CheckedItems.Contains(this);
			}
			set {
				bool oldState = this.Checked;
				if (value != oldState) {
					if (value)
						((PictureSelectView)PictureView).CheckedItems.Add(this);
					else
						((PictureSelectView)PictureView).CheckedItems.Remove(this);

					UpdateView();
				}
			}
		}

		/// <summary>
		/// Availability is the enabled flag, so a disabled item's caption is drawn with the
		/// translucent unavailable brush.
		/// </summary>
		public override bool Available {
			get {
				return Enabled;
			}
			set {
				Enabled = value;
			}
		}

		public bool Enabled {
			get {
				return ((PictureSelectView)PictureView).EnabledItems.Contains(this);
			}
			set {
				bool oldState = this.Enabled;
				if (value != oldState) {
					if (value)
						((PictureSelectView)PictureView).EnabledItems.Add(this);
					else
						((PictureSelectView)PictureView).EnabledItems.Remove(this);

					UpdateView();
				}
			}
		}

		internal bool Hover {
			get { return hover; }
			set {
				if (hover != value) {
					hover = value;
					UpdateView();
				}
			}
		}

		internal Rectangle CheckBoxRectangle {
			get { return ((PictureSelectView)PictureView).GetCheckBoxRectangle(this.Index); }
		}
		#endregion
	}
}
