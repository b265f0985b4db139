/*
 * Draws one image with a margin and a border into a cached off-screen image, and painting only
 * copies that cache to the top-left corner. Every change to the image, margin, border color or
 * layout rebuilds the cache through UIHelper.GetBorderedImage, sized to the client rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls
{
	public class ThumbnailBox : UserControl
	{
		private Image image = null;
		private Image cachedImage = null;

		private Container components = null;
		private int margin = 5;

		private Color borderColor = SystemColors.Control;
		private int borderSize = 1;

		public ThumbnailBox()
		{
			InitializeComponent();
			// With UserPaint and AllPaintingInWmPaint set, all drawing happens in OnPaint with no
			// separate background erase. DoubleBuffer avoids flicker, and ResizeRedraw repaints on
			// every resize.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.UpdateCache();
		}

		#region Overrides

		/// <summary>
		/// The assigned Image is disposed along with the cache, so an image handed to this control
		/// is released when the control is.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();
				if (this.cachedImage != null)
					this.cachedImage.Dispose();
				if (this.image != null)
					this.image.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Properties

		public Image Image
		{
			get
			{
				return this.image;
			}
			set
			{
				this.image = value;
				this.UpdateCache();
				this.Invalidate();
			}
		}

		public int Margin
		{
			get
			{
				return this.margin;
			}
			set
			{
				this.margin = value;
				this.UpdateCache();
			}
		}

		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
				this.UpdateCache();
			}
		}

		[Browsable(false)]
		public Size BestSize
		{
			get
			{
				// Example with margin 5, Width 64 and Height 48: h is 48, padding is min(3, 4) = 3
				// and the local margin is min(5, 4) = 4. The result is therefore 64 − 13 by 48 −
				// 13, or 51 by 35.
				int w = Math.Max(16, this.Width);
				int h = Math.Max(16, Math.Min(w, this.Height));
				int padding = Math.Min(3, (h / 16) + 1);
				int margin = Math.Min(this.margin, (h / 16) + 1);

				return new Size(this.Width - ((2 * (margin + this.borderSize)) + padding), this.Height - ((2 * (margin + this.borderSize)) + padding));
			}
		}
		
		#endregion
		#region Events

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			this.UpdateCache();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.cachedImage != null)
				e.Graphics.DrawImageUnscaled(this.cachedImage, 0, 0);
		}

		#endregion

		private void UpdateCache()
		{
			// The old cache is disposed before it is replaced, so repeated layout passes do not
			// keep one bitmap per call.
			if (this.cachedImage != null)
				this.cachedImage.Dispose();

			this.cachedImage = UIHelper.GetBorderedImage(this.image, this.ClientRectangle, this.margin, this.borderSize, this.borderColor);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
		}
	}
}
