/*
 * Draws a push button's image and text over the native themed button. When a theme is available,
 * the constructor chooses the System flat style so that the native control paints. WndProc sends
 * the reflected notify message to WmNotify, which unpacks the custom-draw structure for
 * OnCustomDraw. That method draws only at the prepaint stage of a button with an Image, working
 * inside the theme's content margins. It then tells the native code to skip its default drawing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Gardatra.Windows.Forms.Themes;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms.Themes {
	public class ThemeButton : System.Windows.Forms.Button {
		/// <summary>
		/// This is the reflected notify message: the parent forwards the button's own notifications
		/// back to it in this form.
		/// </summary>
		private const int OCM_NOTIFY = 0x204E;
		private const int PBS_NORMAL = 1;
		/// <summary>
		/// Theme property id for content margins, read for the normal push-button state.
		/// </summary>
		private const int TMT_CONTENTMARGINS = 3602;

		private bool themeAvailable;
		private bool adjustImageMargins = true;

		public ThemeButton() {
			themeAvailable = ThemePaint.IsThemeAvailable;

			if (themeAvailable) {
				base.FlatStyle = FlatStyle.System;
			}
			else {
				base.FlatStyle = FlatStyle.Standard;
			}
		}

		/// <summary>
		/// Hidden from the designer and not serialized, since the setter discards every value
		/// assigned to it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new FlatStyle FlatStyle {
			get {
				return base.FlatStyle;
			}
			set {
				// Don't allow changing the flat style
			}
		}

		/// <summary>
		/// When true, middle-left and middle-right images move in from their side by half the spare
		/// height. Top-center and bottom-center images move by half the spare width.
		/// </summary>
		[DefaultValue(true)]
		[Category("Appearance")]
		public bool AdjustImageMargins {
			get { return adjustImageMargins; }
			set { adjustImageMargins = value; }
		}

		/// <summary>
		/// For the reflected notify message this returns without calling base. WmNotify passes to
		/// base any notification it does not draw on.
		/// </summary>
		protected override void WndProc(ref Message m) {
			if (m.Msg == OCM_NOTIFY) {
				WmNotify(ref m);
				return;
			}

			base.WndProc(ref m);
		}

		private unsafe void WmNotify(ref Message m) {
			int code = Win32.GetNotifyStructCode(ref m);

			if (code == Win32.NM_CUSTOMDRAW && themeAvailable) {
				// Copies the custom-draw structure out of the pointer held in LParam.
				Win32.NMCUSTOMDRAW nmcd = *(Win32.NMCUSTOMDRAW*)(void*)m.LParam;

				using (Graphics g = Graphics.FromHdc(nmcd.hdc)) {
					// The code that OnCustomDraw returns becomes the message result, which the
					// native button acts on.
					m.Result = (IntPtr)OnCustomDraw(g, Rectangle.FromLTRB(nmcd.rcl, nmcd.rct, nmcd.rcr, nmcd.rcb), nmcd.dwDrawStage, nmcd.uItemState);
				}
			}
			else {
				base.WndProc(ref m);
			}
		}

		protected int OnCustomDraw(Graphics g, Rectangle rect, int drawStage, int itemState) {
			// Any other stage, or a button with no image, returns CDRF_DODEFAULT so the native
			// control draws everything itself.
			if (Image != null && drawStage == Win32.CDDS_PREPAINT) {
				Margins margins;

				using (ThemeGraphics tg = new ThemeGraphics(this, "BUTTON")) {
					margins = tg.GetMargins(g, Win32.BP_PUSHBUTTON, PBS_NORMAL, TMT_CONTENTMARGINS, rect);
				}
				// Shrinks the area by the margins plus one pixel per side. For example, a 100 x 30
				// button at the origin with margins of 3 gives left 4, top 4, right 96 and bottom
				// 26, an area of 92 x 22.
				rect = Rectangle.FromLTRB(rect.Left + margins.LeftWidth + 1, rect.Top + margins.TopHeight + 1, rect.Right - margins.RightWidth - 1, rect.Bottom - margins.BottomHeight - 1);

				// Draw image
				int x, y;

				// With a 16-pixel image in that area, a center alignment gives x = 4 + (92 - 16) /
				// 2 = 42. An adjusted middle-left alignment gives x = 4 + (22 - 16) / 2 = 7.
				switch (ImageAlign) {
					case ContentAlignment.TopLeft:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.BottomLeft:
						x = rect.Left;

						if (ImageAlign == ContentAlignment.MiddleLeft && adjustImageMargins) {
							x += (rect.Height - Image.Height) / 2;
						}
						break;

					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						x = rect.Left + (rect.Width - Image.Width) / 2;
						break;

					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						x = rect.Right - Image.Width;
						if (ImageAlign == ContentAlignment.MiddleRight && adjustImageMargins) {
							x -= (rect.Height - Image.Height) / 2;
						}
						break;

					default:
						x = rect.Left;
						break;
				}

				switch (ImageAlign) {
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						y = rect.Top;

						// With margin adjust on, a top-center image is moved down by the same gap
						// it has on its left and right, mirroring middle-left.
						if (ImageAlign == ContentAlignment.TopCenter && adjustImageMargins) {
							y += (rect.Width - Image.Width) / 2;
						}
						break;

					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						y = rect.Top + (rect.Height - Image.Height) / 2;
						break;

					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						y = rect.Bottom - Image.Height;
						// BottomCenter mirrors top-center by moving the image up by the same
						// amount.
						if (ImageAlign == ContentAlignment.BottomCenter && adjustImageMargins) {
							y -= (rect.Width - Image.Width) / 2;
						}
						break;

					default:
						y = rect.Top;
						break;
				}

				if (Enabled) {
					g.DrawImageUnscaled(Image, x, y);
				}
				else {
					ControlPaint.DrawImageDisabled(g, Image, x, y, Color.Transparent);
				}

				// Draw text
				Color color = this.ForeColor;
				if (!Enabled) {
					color = SystemColors.GrayText;
				}

				using (StringFormat sf = new StringFormat()) {
					// Mnemonic underlines show only when the item state says keyboard cues are on.
					if ((itemState & Win32.CDIS_SHOWKEYBOARDCUES) != 0) {
						sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
					}
					else {
						sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
					}
					sf.FormatFlags = StringFormatFlags.NoWrap;

					switch (TextAlign) {
						case ContentAlignment.TopLeft:
						case ContentAlignment.TopCenter:
						case ContentAlignment.TopRight:
							sf.LineAlignment = StringAlignment.Near;
							break;
						case ContentAlignment.MiddleLeft:
						case ContentAlignment.MiddleCenter:
						case ContentAlignment.MiddleRight:
							sf.LineAlignment = StringAlignment.Center;
							break;
						case ContentAlignment.BottomLeft:
						case ContentAlignment.BottomCenter:
						case ContentAlignment.BottomRight:
							sf.LineAlignment = StringAlignment.Far;
							break;
					}

					switch (TextAlign) {
						case ContentAlignment.TopLeft:
						case ContentAlignment.MiddleLeft:
						case ContentAlignment.BottomLeft:
							sf.Alignment = StringAlignment.Near;
							break;
						case ContentAlignment.TopCenter:
						case ContentAlignment.MiddleCenter:
						case ContentAlignment.BottomCenter:
							sf.Alignment = StringAlignment.Center;
							break;
						case ContentAlignment.TopRight:
						case ContentAlignment.MiddleRight:
						case ContentAlignment.BottomRight:
							sf.Alignment = StringAlignment.Far;
							break;
					}
					using (SolidBrush brush = new SolidBrush(color)) {
						g.DrawString(Text, Font, brush, rect, sf);
					}
				}

				// Tells the native button to skip its default drawing, since the image and text
				// were drawn here.
				return Win32.CDRF_SKIPDEFAULT;
			}

			return Win32.CDRF_DODEFAULT;
		}
	}
}
