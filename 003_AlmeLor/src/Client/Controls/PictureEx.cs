/*
 * Paints an image inside a border margin, with an optional centred caption, a default backdrop and
 * a rounded outline. The control owns the image it is given: replacing the image disposes the old
 * one, and disposing the control disposes the current one. OnPaint chooses a layout. With a
 * caption or no image, it draws the backdrop, the framed image and the caption. An image larger
 * than the inner area is fitted into it. A smaller image is enlarged, but by no more than
 * MaximumStretchRatio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Gardatra.Drawing;
using Gardatra.Windows.Forms.Gdi;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Summary description for PictureEx.
	/// </summary>
	public class PictureEx : UserControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Unlike the main image, this control never disposes the default image.
		/// </summary>
		private Image defaultImage = null;
		/// <summary>
		/// Margin in pixels on each side between the control's edge and the drawing area.
		/// </summary>
		private int borderSize = 20;
		private Image currentImage = null;
		/// <summary>
		/// Largest enlargement factor for an image that is smaller than the inner area.
		/// </summary>
		private double maximumStretchRatio = 2.0;
		private String description = String.Empty;

		public PictureEx()
		{
			// This call is required by the Windows.Forms Form Designer.
			this.InitializeComponent();
			
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (this.currentImage != null)
				{
					this.currentImage.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Properties

			[DefaultValue(20)]
			public int BorderSize
			{
				get { return borderSize; }
				set { borderSize = value; }
			}

			[DefaultValue(null)]
			public Image Image
			{
				get { return currentImage; }
				set
				{
					// Setting the same instance again does not dispose it, but the control still
					// repaints.
					if (this.currentImage != value)
					{
						if (currentImage != null)
						{
							currentImage.Dispose();
						}
						currentImage = value;
					}
					this.Refresh();
				}
			}
			
			[DefaultValue("")]
			public String Description
			{
				get { return description; }
				set
				{
					description = value;
					this.Refresh();
				}
			}

			[DefaultValue(null)]
			public Image DefaultImage
			{
				get { return defaultImage; }
				set
				{
					defaultImage = value;
					this.Refresh();
				}
			}
			
			[DefaultValue((double) .2)]
			public double MaximumStretchRatio
			{
				get { return maximumStretchRatio; }
				set { maximumStretchRatio = value; }
			}

		#endregion
		
		#region Overrides
			
			/// <summary>
			/// Returning true for every key sends arrow and Tab keys to this control's key events
			/// instead of using them for focus navigation.
			/// </summary>
			protected override bool IsInputKey(Keys keyData)
			{
				return true;
			}
			
			protected override void OnSizeChanged(EventArgs e)
			{
				base.OnSizeChanged (e);
				this.Refresh();
			}
						
		#endregion

		#region Rendering

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				// Example: the designer size of 296x240 with a border of 20 gives an inner area of
				// 256x200.
				int width  = this.ClientRectangle.Width  - (2 * this.borderSize);
				int height = this.ClientRectangle.Height - (2 * this.borderSize);
				Image currentImage = this.currentImage;
				// This branch is taken when there is a caption, no image, or an image larger than
				// the inner area. Otherwise the image is drawn, enlarged within the stretch ratio.
				if (currentImage == null || (this.description != null && this.description.Length != 0) || (width < currentImage.Width || height < currentImage.Height))
				{
					// Content is skipped when the border leaves no inner area, but the outline is
					// still drawn.
					if (width > 0 && height > 0)
					{
						Rectangle rect = this.ClientRectangle;
						rect.Inflate(-this.borderSize, -this.borderSize);
						if (currentImage == null || (this.description != null && this.description.Length != 0))
						{
							e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
							e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
							Font font = new Font("Arial", 11, FontStyle.Bold);
							using (DeviceContext context = DeviceContext.FromGraphics(e.Graphics, true))
							{
								using (GdiBrush backBrush = new GdiBrush(this.BackColor))
								{
									// The inner area is excluded from the clip, so the fill paints
									// only the border band and the default image fills the inner
									// rectangle.
									context.ExcludeClip(rect);
									context.FillRectangle(backBrush, this.ClientRectangle);
								}
							}
							if (this.defaultImage != null)
							{
								e.Graphics.DrawImage(this.defaultImage, rect);
							}
							if (currentImage != null)
							{
								FitData fitData = ImageUtility.FitIn(currentImage.Size, rect, ContentAlignment.MiddleCenter);
								e.Graphics.DrawImage(currentImage, fitData.Destination);
								Rectangle frameRectangle = fitData.Destination;
								// The frame is reduced by one pixel because DrawRectangle covers
								// one pixel more than the given width and height.
								frameRectangle.Height -= 1;
								frameRectangle.Width  -= 1;
								e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, frameRectangle);

								SizeF size = e.Graphics.MeasureString(this.description, font);
								// The caption is drawn only when its measured size passes this
								// check; otherwise it is left out.
								if (size.Width <= rect.Width && size.Height <= (rect.Height - frameRectangle.Bottom))
								{
									PointF point = new PointF(rect.Left + (rect.Width - size.Width) / 2, rect.Top + (rect.Height + frameRectangle.Bottom - size.Height) / 2);
									e.Graphics.DrawString(this.description, font, SystemBrushes.WindowText, point);
								}
							}
							else
							{
								SizeF size = e.Graphics.MeasureString(this.description, font);
								if (size.Width <= rect.Width && size.Height <= rect.Height)
								{
									PointF point = new PointF(rect.Left + (rect.Width - size.Width) / 2, rect.Top + (rect.Height - size.Height) / 2);
									e.Graphics.DrawString(this.description, font, SystemBrushes.WindowText, point);
								}
							}
						}
						else
						{
							// An image larger than the inner area, with no caption, is fitted into
							// it, and the background is filled everywhere except under the image.
							FitData fitData = ImageUtility.FitIn(currentImage.Size, rect, ContentAlignment.MiddleCenter);
							using (DeviceContext context = DeviceContext.FromGraphics(e.Graphics, true))
							{
								using (GdiBrush backBrush = new GdiBrush(this.BackColor))
								{
									context.ExcludeClip(fitData.Destination);
									context.FillRectangle(backBrush, this.ClientRectangle);
								}
							}
							e.Graphics.DrawImage(currentImage, fitData.Destination);
						}
					}
				}
				else
				{
					Rectangle rect = this.ClientRectangle;
					rect.Inflate(-this.borderSize, -this.borderSize);
					// Example: a 100x80 image with a ratio of 2.0 passes 200x160 to FitIn as the
					// source size.
					Size maximumImageSize = new Size((int) (currentImage.Width * this.maximumStretchRatio), (int) (currentImage.Height * this.maximumStretchRatio)); 
					FitData fitData = ImageUtility.FitIn(maximumImageSize, rect, ContentAlignment.MiddleCenter);
					using (DeviceContext context = DeviceContext.FromGraphics(e.Graphics, true))
					{
						using (GdiBrush backBrush = new GdiBrush(this.BackColor))
						{
							context.ExcludeClip(fitData.Destination);
							context.FillRectangle(backBrush, this.ClientRectangle);
						}
					}
					e.Graphics.DrawImage(currentImage, fitData.Destination);
				}
				
				// Example: a border of 20 insets the rounded outline by 10 pixels on every side,
				// with a corner radius of 4.
				int inflate = this.borderSize / 2;
				GraphicsPath path = Shapes.RoundRect(new Rectangle(inflate, inflate, this.ClientRectangle.Width - (2 * inflate), this.ClientRectangle.Height - (2 * inflate)), 4);
				using (Pen pen = new Pen(SystemColors.InactiveBorder))
				{
					e.Graphics.DrawPath(pen, path);
				}
			}
			catch
			{
			}
		}
		
		#endregion

		#region Designer code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// PictureEx
			// 
			this.Name = "PictureEx";
			this.Size = new System.Drawing.Size(296, 240);
		}
		#endregion

	}
}
