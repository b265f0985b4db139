using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Right panel of the PictureBrowseFolderDialog: lists the pictures of the selected folder,
	/// each with the default thumbnail until its own one is set.
	/// </summary>
	public class FolderPhotosControl : UserControl
	{
		private ListView listPhotos;
		private ImageList images;
		private Image defaultThumbnail = null;

		public FolderPhotosControl()
		{
			this.images = new ImageList();
			this.images.ColorDepth = ColorDepth.Depth32Bit;
			this.listPhotos = new ListView();
			this.listPhotos.Dock = DockStyle.Fill;
			this.listPhotos.View = View.LargeIcon;
			this.listPhotos.LargeImageList = this.images;
			this.Controls.Add(this.listPhotos);
		}

		public Size ThumbnailSize
		{
			get { return this.images.ImageSize; }
			set { this.images.ImageSize = value; }
		}

		public Image DefaultThumbnail
		{
			get { return this.defaultThumbnail; }
			set { this.defaultThumbnail = value; }
		}

		public void Clear()
		{
			this.listPhotos.Items.Clear();
			this.images.Images.Clear();
		}

		public void BeginUpdate()
		{
			this.listPhotos.BeginUpdate();
		}

		public void EndUpdate()
		{
			this.listPhotos.EndUpdate();
		}

		/// <summary>
		/// Adds an item shown with the default thumbnail; items keep the order they are added in.
		/// </summary>
		public void AddItem(string name)
		{
			int imageIndex = -1;
			if (this.defaultThumbnail != null)
			{
				this.images.Images.Add(this.defaultThumbnail);
				imageIndex = this.images.Images.Count - 1;
			}
			this.listPhotos.Items.Add(name, imageIndex);
		}

		public void SetItemImage(int item, Image image)
		{
			if (image == null || item < 0 || item >= this.listPhotos.Items.Count)
			{
				return;
			}
			this.images.Images.Add(image);
			this.listPhotos.Items[item].ImageIndex = this.images.Images.Count - 1;
			image.Dispose();
		}
	}
}
