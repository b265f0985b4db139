/*
 * Draws toolbar button images itself through common-control custom draw, taking them from
 * AlphaImageList instances. Reflected notifications go from WndProc to WmNotify, which unpacks the
 * NMCUSTOMDRAW record into a Graphics and rectangle for OnCustomDraw, and the CDRF flags it
 * returns become the message result. Here the base ImageList is an empty list that serves only to
 * carry the image size. Disabled buttons are faded through a ColorMatrix cached statically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Interop;
using Gardatra.Drawing;

namespace Gardatra.Windows.Forms
{
	public class ToolBarEx : ToolBar
	{
		// Fields
		private AlphaImageList imageList;
		/// <summary>
		/// Used only for hot buttons that have an image at their index here; otherwise drawing
		/// falls back to imageList.
		/// </summary>
		private AlphaImageList hotImageList;
		private static Color fadeColor = Color.Transparent;
		private static ColorMatrix fadeMatrix;

		// Methods
		public ToolBarEx() : 
			base()
		{
			// ImageSize reads and writes this list, so it must exist from construction on.
			base.ImageList = new ImageList();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				base.ImageList.Dispose();
				base.ImageList = null;
			}

			base.Dispose(disposing);
		}

		// Properties
		[Browsable(true)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage;  }
			set { base.BackgroundImage = value; }
		}

		public AlphaImageList ImageList
		{
			get { return imageList; }
			set
			{ 
				imageList = value;
				Invalidate();
			}
		}

		public AlphaImageList HotImageList
		{
			get { return hotImageList; }
			set
			{
				hotImageList = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		public Size ImageSize
		{
			get { return base.ImageList.ImageSize; }
			set
			{
				base.ImageList.ImageSize = value;
				// Clearing ButtonSize lets the base toolbar fall back to its computed button size
				// for the new image size.
				ButtonSize = Size.Empty;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The parent reflects WM_NOTIFY back to the control as this message; everything else
			// keeps base handling.
			const int OCM_NOTIFY = 0x204E;

			switch(m.Msg)
			{
				case OCM_NOTIFY:
					WmNotify(ref m);
					break;
				default:
					base.WndProc(ref m);
					break;
			}

		}

		protected virtual int OnCustomDraw(Graphics g, Rectangle rect, int drawStage, int buttonIndex, int itemState)
		{
			const int CDDS_PREPAINT = 1;
			const int CDDS_ITEMPOSTPAINT = 0x10002;

			const int CDRF_SKIPDEFAULT = 4;
			const int CDRF_NOTIFYPOSTPAINT = 0x10;
			const int CDRF_NOTIFYITEMDRAW = 0x20;

			switch(drawStage)
			{
				case CDDS_PREPAINT:

					if(BackgroundImage != null)
					{
						g.DrawImageUnscaled(BackgroundImage, Point.Empty);
					}

					break;

				case CDDS_ITEMPOSTPAINT:

					ToolBarButton button = Buttons[buttonIndex];

					if(imageList != null && button.ImageIndex >= 0)
					{
						Rectangle rcImage = rect;
						AlphaImageList currentList = imageList;

						// in order to draw the image correctly, one may have to change its dimensions (width/height)
						// so we need to check the FULL SIZE of the WHOLE button (taking into account the text if any)
						switch(TextAlign)
						{
							case ToolBarTextAlign.Right:
								// With text to the right the image gets a square of the button
								// height, e.g. an 80x24 button yields a 24x24 image area.
								rcImage.Width = rcImage.Height;
								break;

							case ToolBarTextAlign.Underneath:
								if(HasText())
								{
									// HasText checks every button, not only this one; e.g. a
									// 40-pixel-high rect with a 13-pixel font leaves 27 pixels for
									// the image.
									rcImage.Height -= Font.Height;
								}
								break;
						}

						if((itemState & Win32.CDIS_HOT) != 0)
						{
							// draw the hot image
							if(hotImageList != null && hotImageList.Images[button.ImageIndex] != null)
							{
								currentList = hotImageList;
							}
						}

						Image image = currentList.Images[button.ImageIndex];

						FitData data = ImageUtility.FitIn(image.Size, rcImage, ContentAlignment.MiddleCenter);

						Rectangle destination = data.Destination;
						
						if((itemState & Win32.CDIS_SELECTED) != 0)
						{
							// Pressed buttons shift one pixel right and down for a sunken look.
							destination.Offset(1, 1);
						}

						if((itemState & Win32.CDIS_DISABLED) != 0)
						{
							DrawDisableBitmap(g, image, destination);
						}
						else
						{
							currentList.Draw(g, destination, button.ImageIndex);
						}
					}

					return CDRF_SKIPDEFAULT;
			}

			// Returned for pre-paint and every stage other than item post-paint, asking the
			// control to send the per-item notifications handled above.
			return CDRF_NOTIFYITEMDRAW | CDRF_NOTIFYPOSTPAINT;
		}

		private bool HasText()
		{
			foreach(ToolBarButton button in Buttons)
			{
				if(button.Text != null && button.Text.Length > 0)
				{
					return true;
				}
			}

			return false;
		}

		private unsafe void WmNotify(ref Message m)
		{
			int nmhdrCode = Win32.GetNotifyStructCode(ref m);

			switch(nmhdrCode)
			{
				case Win32.NM_CUSTOMDRAW:

					Win32.NMCUSTOMDRAW customDraw = (Win32.NMCUSTOMDRAW)m.GetLParam(typeof(Win32.NMCUSTOMDRAW));

					using(Graphics g = Graphics.FromHdcInternal(customDraw.hdc))
					{
						// dwItemSpec carries the button index, and the CDRF flags from
						// OnCustomDraw become the result the control reads.
						m.Result = new IntPtr(OnCustomDraw(g, Rectangle.FromLTRB(customDraw.rcl, customDraw.rct, customDraw.rcr, customDraw.rcb), customDraw.dwDrawStage, customDraw.dwItemSpec.ToInt32(), customDraw.uItemState));
					}
					
					break;

				default:
					base.WndProc(ref m);
					break;			
			}
		}

		private void DrawDisableBitmap(Graphics g, Image image, Rectangle rect)
		{
			using(ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetColorMatrices(FadeMatrix, FadeMatrix);

				g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		private static ColorMatrix FadeMatrix
		{
			get
			{
				if(fadeMatrix	== null  || fadeColor != SystemColors.GrayText)
				{
					Color fade = SystemColors.GrayText;

					float redLum	= fade.R / 256.0f;
					float greenLum	= fade.G / 256.0f;
					float blueLum	= fade.B / 256.0f;

					float fadeAmount = 0.4f;

					// Each output colour channel is the pixel's 0.3/0.59/0.11 weighted luminance
					// times the GrayText channel, and alpha is scaled by fadeAmount; e.g. with
					// GrayText 128,128,128 an opaque white pixel becomes 0.5 grey at alpha 0.4.
					float[][] colorMatrixElements = 
						{
							new float[]{ 0.3f * redLum, 0.3f * greenLum,	0.3f * blueLum,		0.0f, 0.0f},
							new float[]{ 0.59f * redLum, 0.59f * greenLum,	0.59f * blueLum,	0.0f, 0.0f},
							new float[]{ 0.11f * redLum, 0.11f * greenLum,	0.11f * blueLum,	0.0f, 0.0f},
							new float[]{ 0.0f, 0.0f, 0.00f, fadeAmount, 0.0f},
							new float[]{ 0.0f, 0.0f, 0.00f, 0.0f, 1.0f}
						};
					
					fadeMatrix = new ColorMatrix(colorMatrixElements);

					fadeColor = SystemColors.GrayText;
				}

				return fadeMatrix;
			}
		}

	}
}
