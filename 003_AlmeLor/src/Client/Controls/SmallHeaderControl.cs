using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using AlmeLor.Configuration;

namespace AlmeLor.Client.Controls
{
	/// <summary>Header control that fades into background control image.</summary>
	public class SmallHeaderControl : UserControl
	{
		// Member variables
		private Image				backgroundImage = null;			// Header control background image
		private string				title = null;					// Title of header
		private Color				fadeLeftColor = UIColors.HeaderLeft;
		private Color				fadeRightColor = UIColors.HeaderRight;
		private Container			components = null;

		/// <summary>Creates the header control.</summary>
		public SmallHeaderControl()
		{
			InitializeComponent();
			// The gradient and stretched strip depend on the width, so the whole control must
			// repaint on every resize.
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Gets or sets the background image displayed in the control.</summary>
		[Browsable(false)]
		public override Image BackgroundImage 
        {
			get 
            {
				return base.BackgroundImage; 
			}
		
			set 
            {
				// Only the first assignment is kept; later assignments, including any after the
				// designer's, are ignored.
				if (this.backgroundImage == null)
                {
					// Set initial background image
					base.BackgroundImage = value;
					this.backgroundImage = value;
				}
			}
		}

		/// <summary>Gets and sets the title displayed in the header.</summary>
		[CategoryAttribute("Header content")]
		[LocalizableAttribute(true)]
		public string Title 
        {
			get 
            {
				return title;
			}
			
			set 
            {
				title = value;
				Invalidate();
			}
		}

		/// <summary>On background paint.</summary>
		/// <param name="e">Event data.</param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
            Graphics g = e.Graphics;
            int imageWidth;

			if (BackgroundImage != null)
			{
				// The image is laid along the bottom edge, so its height is the band reserved
				// there; the gradient fills only what lies above it.
				imageWidth = BackgroundImage.Height;
                Rectangle imageDest = new Rectangle(0, this.Height - imageWidth, this.Width, imageWidth);

                if (BackgroundImage.Width > this.Width)
                    g.DrawImageUnscaled(BackgroundImage, imageDest);
                else
                {
                    if (BackgroundImage.Width > 2)
                        g.DrawImageUnscaled(BackgroundImage, imageDest);

                    // Stretch remaining part on the right
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    // The stretched strip starts two pixels before the image's right edge, so it
                    // overlaps the unscaled copy and covers the full remaining width with no gap.
                    Rectangle dest = Rectangle.FromLTRB(BackgroundImage.Width - 2, imageDest.Top, imageDest.Right, imageDest.Bottom);
                    // Source is a two-pixel-wide column taken three pixels from the right edge;
                    // nearest-neighbour interpolation repeats those columns instead of blending
                    // them. For a 100-pixel-wide image the source spans x = 97 to 98.
                    g.DrawImage(BackgroundImage, dest, new Rectangle(BackgroundImage.Width - 3, 0, 2, imageWidth), GraphicsUnit.Pixel);
                }
			}
            else
                imageWidth = 0;

            // Work out total display area
            Rectangle fullDraw = this.ClientRectangle;
            fullDraw.Height = fullDraw.Height - imageWidth;

            // A gradient brush cannot be built from an empty rectangle, so a control no taller
            // than the image skips the fill.
            if ((fullDraw.Width > 0) && (fullDraw.Height > 0))
            {
                using (LinearGradientBrush fadeBrush = new LinearGradientBrush(fullDraw, fadeLeftColor, fadeRightColor, LinearGradientMode.Horizontal))
                    g.FillRectangle(fadeBrush, fullDraw);
            }
		}

		/// <summary>On text paint.</summary>
		/// <param name="e">Event data.</param>
		protected override void OnPaint(PaintEventArgs e) 
        {
            // Draw header title
            using (SolidBrush textBrush = new SolidBrush(ForeColor))
            {
                using (StringFormat textFormat = new StringFormat(StringFormat.GenericDefault))
                {
                    textFormat.Trimming = StringTrimming.EllipsisWord;
                    textFormat.FormatFlags = StringFormatFlags.NoWrap;
                    e.Graphics.DrawString(title, Font, textBrush, new PointF(8,8));
                }
            }
		}

		/// <summary>Need to intercept all keys for the parent to work correctly.</summary>
		protected override bool IsInputKey(Keys keyData)
		{
			// Every key is treated as input, so arrow and tab keys reach this control rather than
			// moving focus.
			return true;
		}

		/// <summary>Required method for Designer support.</summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmallHeaderControl));
			this.BackColor = SystemColors.Control;
			this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			this.Name = "SmallHeaderControl";
			this.Size = new Size(296, 48);
		}
	}
}
