using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Capability to draw menu icons over a bitmap instead of over a check mark. Bitmaps are stored
	/// in a extender provider that extends MenuItems. Images are drawn without any transparency.
	/// </summary>
	[ProvideProperty("Bitmap", typeof(MenuItem))]
	public class BitmapMenuExtender : Component, IExtenderProvider
	{
		#region Constructor & Destructor

		/// <summary>
		/// Create a new instance of <see cref="BitmapMenuExtender"/> class.
		/// </summary>
		public BitmapMenuExtender()
			: this(null)
		{
		}

		/// <summary>
		/// Create a new instance of <see cref="BitmapMenuExtender"/> class.
		/// </summary>
		/// <param name="container"><see cref="IContainer"/> in which this component belongs to.</param>

		public BitmapMenuExtender(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>
		/// The garbage collector calls this method at some point after there are no longer any
		/// references to the object that owns this method; however, the exact timing is not
		/// guaranteed. To immediately release all resources for an instance of this component,
		/// call its Dispose method.
		/// </summary>
		/// <param name="disposing">False if called from the finalize.</param>

		protected override void Dispose(bool disposing)
		{
			// Handlers are detached and bitmaps disposed only on an explicit Dispose. The table
			// holds every item ever given a bitmap, including at design time, when no handlers
			// were attached; removing an absent handler does nothing.
			if (disposing)
			{
				foreach (System.Collections.DictionaryEntry entry in bitmaps)
				{
					MenuItem item = (MenuItem)entry.Key;
					Bitmap bitmap = (Bitmap)entry.Value;

					// Turning owner drawing off hands the items back to normal system drawing once
					// the handlers are gone.
					item.OwnerDraw = false;
					item.MeasureItem -= new MeasureItemEventHandler(item_MeasureItem);
					item.DrawItem -= new DrawItemEventHandler(item_DrawItem);
					item.Disposed -= new EventHandler(item_Disposed);

					if (bitmap != null) bitmap.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Declares an <see cref="Image"/> property for the form's controls.
		/// </summary>
		/// <param name="item"><see cref="MenuItem"/> whose related <see cref="Image"/> you want to read.</param>
		/// <returns>The <see cref="Image"/> of the specified control.</returns>
		///
		public Bitmap GetBitmap(MenuItem item)
		{
			return (Bitmap)bitmaps[item];
		}

		/// <summary>
		/// Declares an <see cref="Image"/> property for the form's controls.
		/// </summary>
		/// <param name="item">
		/// <see cref="MenuItem"/> for whose <b>Icon</b> property you want to set.
		/// </param>
		/// <param name="bitmap">
		/// <see cref="Bitmap"/> you want to set as the value of the icon property.
		/// </param>

		public void SetBitmap(MenuItem item, Bitmap bitmap)
		{
			// Add bitmap to the dirctionary

			bool oldvalue = bitmaps.Contains(item);
			// A null bitmap is still stored as an entry, so the item stays owner-drawn and is
			// drawn with a plain check mark when it is checked.
			bitmaps[item] = bitmap;

			// Owner drawing and event hookup only happen at run time, never at design time. The
			// handlers are attached only on the first assignment for an item, so later assignments
			// just replace the bitmap and never attach the handlers twice.
			if (Site == null || !Site.DesignMode)
				if (!oldvalue)
				{
					item.OwnerDraw = true;
					item.Disposed += new EventHandler(item_Disposed);
					item.MeasureItem += new MeasureItemEventHandler(item_MeasureItem);
					item.DrawItem += new DrawItemEventHandler(item_DrawItem);
				}
		}

		/// <summary>
		/// Specifies whether this object can provide its extender properties to the specified object.
		/// </summary>
		/// <param name="extendee">The <b>Object</b> to receive the extender properties.</param>
		/// <returns><b>True</b> if extendee is <see cref="MenuItem"/> type.</returns>

		public bool CanExtend(object extendee)
		{
			return extendee is MenuItem;
		}

		#endregion

		#region MeasureItem event implementation

		private void item_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;

			// Items inside a submenu or a context menu get the full layout with an image column.
			// Items directly on a main menu bar get the plain top-level layout.
			if (item.Parent is MenuItem || item.GetContextMenu() != null)
				MeasureMenuItem(item, e);
			else
				MeasureTopMenuItem(item, e);
		}

		/// <summary>
		/// Called from item_MeasureItem to measure a menu item.
		/// </summary>

		private static void MeasureMenuItem(MenuItem item, MeasureItemEventArgs e)
		{
			// The width starts at the image column width. The text width, a shortcut margin and
			// the arrow width are added to it below.
			e.ItemWidth = iconBackgroundWidth;
			// The height is at least the icon space width, so a 16 pixel image fits even when the
			// system menu height is smaller.
			e.ItemHeight = Math.Max(SystemInformation.MenuHeight, iconSpaceWidth);

			// A single "-" text marks a separator, which gets a fixed height and no width of its
			// own.
			if (item.Text == "-")
			{
				e.ItemWidth = 0;
				e.ItemHeight = separatorHeight;
				return; // exit
			}

			// Calculate text size of the item

			SizeF textsize;
			string text = GetMainText(item);
			int shortcutmargin = 0;

			if (item.ShowShortcut)
			{
				text += GetShortcutText(item);
				// This extra gap keeps the main text apart from the shortcut text, which is
				// measured here joined to the main text.
				shortcutmargin = 20;
			}

			using (StringFormat sf = new StringFormat())
			{
				sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

				Font testFont;

				if (item.DefaultItem)
					testFont = CreateBoldFont(SystemInformation.MenuFont);
				else
					testFont = SystemInformation.MenuFont;

				try
				{
#pragma warning disable 618, 672
					textsize = e.Graphics.MeasureString(text, testFont);
#pragma warning restore 618, 672
				}
				finally
				{
					// Only the bold font was created here. The system menu font is not owned by
					// this method and must not be disposed.
					if (item.DefaultItem)
						testFont.Dispose();
				}
			}

			// Add submenu arrow size

			if (item.IsParent)
				e.ItemWidth += submenuArrowWith;

			// Add width to the item width

			e.ItemWidth += (int)textsize.Width + shortcutmargin;
		}

		/// <summary>
		/// Called from item_MeasureItem to measure a top menu item.
		/// </summary>

		private static void MeasureTopMenuItem(MenuItem item, MeasureItemEventArgs e)
		{
			e.ItemHeight = SystemInformation.MenuHeight;

			// Calculate text size of the item

			SizeF textsize;
			string text = item.Text;

			using (StringFormat sf = new StringFormat())
			{
				sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
#pragma warning disable 618, 672
				textsize = e.Graphics.MeasureString(text, SystemInformation.MenuFont);
#pragma warning restore 618, 672
			}

			// Add width to the item width

			e.ItemWidth += (int)textsize.Width;
		}

		#endregion

		#region DrawItem event implementation

		/// <summary>
		/// When a menu item is disposed, its bitmap is disposed and its entry is dropped, so the
		/// table does not keep disposed items alive.
		/// </summary>
		private void item_Disposed(object sender, EventArgs e)
		{
			MenuItem item = (MenuItem)sender;

			Bitmap bitmap = (Bitmap)bitmaps[item];
			if (bitmap != null)
				bitmap.Dispose();

			bitmaps.Remove(item);
		}

		private void item_DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			// Mono raises DrawItem for hidden items too, at the place of the next item.
			if (!item.Visible)
				return;

			if (item.Parent is MenuItem || item.GetContextMenu() != null)
				DrawMenuItem(item, e);
			else
				DrawTopMenuItem(item, e);
		}

		private void DrawMenuItem(MenuItem item, DrawItemEventArgs e)
		{
			bool selected = (e.State & DrawItemState.Selected) != 0;
			bool disabled = (e.State & DrawItemState.Disabled) != 0;

			Color textcolor = SystemColors.MenuText;
			if (disabled)
				textcolor = SystemColors.GrayText;

			using (SolidBrush textBrush = new SolidBrush(textcolor))
			{
				Rectangle bounds = e.Bounds;

				// Draw background

				using (Brush br = CreateGradientBrush())
					e.Graphics.FillRectangle(br, GetBitmapBackgroundRectangle(bounds));

				using (Brush br = new SolidBrush(SystemColors.Menu))
					e.Graphics.FillRectangle(br, GetTextSpaceRectangle(bounds));

				// Text

				if (item.Text == "-")
				{
					// Separator

					int x1, x2, height;
					x1 = e.Bounds.Left + iconSpaceWidth + textLeftMargin;
					x2 = e.Bounds.Right - textLeftMargin;
					height = (e.Bounds.Top + e.Bounds.Bottom) / 2;
					e.Graphics.DrawLine(SystemPens.GrayText, x1, height, x2, height);

					return; // exit
				}

				// Highlight the item

				if (selected && !disabled)
					DrawSelectionRectangle(e.Graphics, bounds);

				// Draw bitmap

				Bitmap bitmap = (Bitmap)bitmaps[item];

				// A checked item gets a light highlight box in the image column. A glyph check
				// mark is drawn only when no bitmap is present, so a bitmap itself shows the
				// checked state.
				if ((e.State & DrawItemState.Checked) != 0)
				{
					Rectangle bitmapspace;
					bitmapspace = GetBitmapSpaceRectangle(bounds);
					bitmapspace.Inflate(-1, -1);

					// An alpha of 40 gives a lighter fill than the value of 80 used for selection.
					DrawSelectionRectangle(e.Graphics, bitmapspace, 40);

					// Draw check mark

					if (bitmap == null)
						DrawGlyph(e.Graphics, "a", textBrush, bitmapspace, e.Font);
				}

				if (bitmap != null)
				{
					// Draw bitmap

					Rectangle rect = GetBitmapRectangle(bounds, bitmap);

					if (disabled)
						DrawDisableBitmap(e.Graphics, bitmap, rect);
					else
						e.Graphics.DrawImageUnscaled(bitmap, rect);
				}

				// Draw text

				using (StringFormat strformat = new StringFormat())
				{
					// Access key underlines are hidden when the system asks for no keyboard cues.
					strformat.HotkeyPrefix = (e.State & DrawItemState.NoAccelerator) != 0 ? HotkeyPrefix.Hide : HotkeyPrefix.Show;
					strformat.LineAlignment = StringAlignment.Center;

					Rectangle textrect;
					textrect = GetTextRectangle(bounds);

					// Main text draw

					Font nositemtextFont = item.DefaultItem ? CreateBoldFont(e.Font) : e.Font;

					try
					{
						e.Graphics.DrawString(GetMainText(item), nositemtextFont, textBrush, textrect, strformat);
					}
					finally
					{
						if (item.DefaultItem)
							nositemtextFont.Dispose();
					}


					// Shortcut text draw

					if (item.ShowShortcut)
					{
						strformat.Alignment = StringAlignment.Far;
						// The shortcut is right-aligned in the same text rectangle, which is
						// pulled in from the right to leave a margin.
						textrect.Width -= shortcutRightMargin;
						e.Graphics.DrawString(GetShortcutText(item), e.Font, textBrush, textrect, strformat);
					}
				}

				// Submenu marker

				if (item.IsParent)
				{
					// In the Marlett symbol font "8" draws as the submenu arrow.
					DrawGlyph(e.Graphics, "8", textBrush, GetArrowRectangle(bounds), e.Font);
					// The whole item rectangle is excluded from the clip region after drawing, so
					// later painting on the same device context cannot paint over it.
					ProtectFromDrawing(e.Graphics, e.Bounds);
				}
			}
		}

		private static void DrawTopMenuItem(MenuItem item, DrawItemEventArgs e)
		{
			string text = item.Text;

			bool selected = (e.State & DrawItemState.Selected) != 0;
			bool hotlight = (e.State & DrawItemState.HotLight) != 0;
			bool disabled = (e.State & DrawItemState.Disabled) != 0;

			// Get text color

			Color textcolor = SystemColors.MenuText;
			if (disabled)
				textcolor = SystemColors.GrayText;

			// Draw top-level background

			using (Brush br = new SolidBrush(ControlColor.MenuBar))
				e.Graphics.FillRectangle(br, e.Bounds);

			// Draw selection rectangle (if needed)

			if (hotlight && !disabled)
			{
				Rectangle selrect = e.Bounds;
				// The hot-tracked top item is pulled in by one pixel on each side, so neighboring
				// highlights do not touch.
				selrect.Inflate(-1, 0);
				DrawSelectionRectangle(e.Graphics, selrect);
			}
			else if (selected)
			{
				Rectangle brect = e.Bounds;
				// The open item keeps a raised look with no bottom border, so it joins the
				// dropdown below it.
				brect.Y += 1;
				brect.Height -= 1;

				using (Brush br = new SolidBrush(ControlPaint.Light(ControlColor.MenuBar)))
					e.Graphics.FillRectangle(br, brect);

				ControlPaint.DrawBorder3D(e.Graphics, brect, Border3DStyle.Flat, Border3DSide.Left | Border3DSide.Right | Border3DSide.Top);
			}

			using (SolidBrush textBrush = new SolidBrush(textcolor))
			using (StringFormat sf = new StringFormat())
			{
				Rectangle textrect = e.Bounds;
				textrect.Y += 2;
				textrect.Height -= 2;

				sf.HotkeyPrefix = (e.State & DrawItemState.NoAccelerator) != 0 ? HotkeyPrefix.Hide : HotkeyPrefix.Show;
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;

				e.Graphics.DrawString(text, e.Font, textBrush, textrect, sf);
			}
		}

		#endregion

		#region Extener methods & classes

		private Brush CreateGradientBrush()
		{
			// The gradient runs horizontally across the image column, starting at x = -1, from the
			// menu color to a lighter menu bar color.
			return new System.Drawing.Drawing2D.LinearGradientBrush(new Point(-1, 0), new Point(iconBackgroundWidth, 0), SystemColors.Menu, ControlPaint.Light(ControlColor.MenuBar));
		}

		private static Rectangle GetBitmapSpaceRectangle(Rectangle bounds)
		{
			Rectangle recti = bounds;
			recti.Width = iconSpaceWidth;

			return recti;
		}

		private static Rectangle GetBitmapBackgroundRectangle(Rectangle bounds)
		{
			Rectangle recti = bounds;
			recti.Width = iconBackgroundWidth;

			return recti;
		}

		private static Rectangle GetTextSpaceRectangle(Rectangle bounds)
		{
			Rectangle recti = bounds;
			recti.X += iconBackgroundWidth;
			recti.Width -= iconBackgroundWidth;

			return recti;
		}

		private static Rectangle GetBitmapRectangle(Rectangle bounds, Bitmap bitmap)
		{
			// The bitmap is centered in the icon space, which is narrower than the shaded
			// background. A 16x16 image in a 21 pixel space and a 22 pixel tall item lands at
			// offset (2, 3). A bitmap larger than the space gets a negative offset.
			int x = (iconSpaceWidth - bitmap.Width) / 2;
			int y = (bounds.Height - bitmap.Height) / 2;

			Rectangle result = new Rectangle(x, y, bitmap.Width, bitmap.Height);
			result.Offset(bounds.Location);

			return result;
		}

		private static Rectangle GetTextRectangle(Rectangle bounds)
		{
			Rectangle recti = bounds;
			recti.X += iconBackgroundWidth + textLeftMargin;
			recti.Width -= iconBackgroundWidth + textLeftMargin;

			return recti;
		}

		private static Rectangle GetArrowRectangle(Rectangle bounds)
		{
			Rectangle result = bounds;
			result.X = result.Right - submenuArrowWith;
			result.Width = submenuArrowWith;

			return result;
		}

		private static String GetMainText(MenuItem item)
		{
			return item.Text;
		}

		private static String GetShortcutText(MenuItem item)
		{
			if (item.Shortcut != Shortcut.None)
			{
				String result = "";
				// A Shortcut value is a Keys combination, so the modifier flags and the key code
				// can be split from it with bit masks.
				Keys k = (Keys)item.Shortcut;
				Keys mainkey = k & Keys.KeyCode;

				// Control

				if ((k & Keys.Control) != 0)
					result += Messages.Message[ResBitmapMenu.Control];

				// Shift

				if ((k & Keys.Shift) != 0)
					result += Messages.Message[ResBitmapMenu.Shift];

				// Alt

				if ((k & Keys.Alt) != 0)
					result += Messages.Message[ResBitmapMenu.Alt];

				// Main key

				if (mainkey >= Keys.F1 && mainkey <= Keys.F12)
					result += "F" + ((int)mainkey - (int)Keys.F1 + 1);
				else
					switch (mainkey)
					{
						case Keys.Delete:
							result += Messages.Message[ResBitmapMenu.Delete];
							break;
						case Keys.Back:
							result += Messages.Message[ResBitmapMenu.Backspace];
							break;
						case Keys.Insert:
							result += Messages.Message[ResBitmapMenu.Insert];
							break;
						case Keys.Return:
							result += Messages.Message[ResBitmapMenu.Enter];
							break;
						case Keys.Space:
							result += Messages.Message[ResBitmapMenu.Space];
							break;
						case Keys.Tab:
							result += Messages.Message[ResBitmapMenu.Tab];
							break;
						case Keys.Home:
							result += Messages.Message[ResBitmapMenu.Home];
							break;
						case Keys.End:
							result += Messages.Message[ResBitmapMenu.End];
							break;
						case Keys.PageUp:
							result += Messages.Message[ResBitmapMenu.PageUp];
							break;
						case Keys.PageDown:
							result += Messages.Message[ResBitmapMenu.PageDown];
							break;
						case Keys.Left:
							result += Messages.Message[ResBitmapMenu.LeftArrow];
							break;
						case Keys.Right:
							result += Messages.Message[ResBitmapMenu.RightArrow];
							break;
						case Keys.Up:
							result += Messages.Message[ResBitmapMenu.UpArrow];
							break;
						case Keys.Down:
							result += Messages.Message[ResBitmapMenu.DownArrow];
							break;
						default:
							// For any other key, the key code is written as a character. Letter
							// and digit key codes equal their uppercase ASCII codes.
							result += (char)mainkey;
							break;
					}

				return result;
			}
			else
				return "";
		}

		/// <summary>
		/// Called from drawing methods to highlight menu items.
		/// </summary>

		private static void DrawSelectionRectangle(Graphics g, Rectangle rect, int alpha)
		{
			// DrawRectangle covers one extra pixel to the right and at the bottom, so the
			// rectangle is shrunk first to keep the outline inside the bounds.
			rect.Width -= 1;
			rect.Height -= 1;
			g.DrawRectangle(SystemPens.Highlight, rect);
			using (Brush selectionBrush = new SolidBrush(Color.FromArgb(alpha, ControlColor.MenuHighlight)))
				g.FillRectangle(selectionBrush, rect);
		}

		/// <summary>
		/// Called from drawing methods to highlight menu items.
		/// </summary>

		private static void DrawSelectionRectangle(Graphics g, Rectangle rect)
		{
			DrawSelectionRectangle(g, rect, 80);
		}

		/// <summary>
		/// Called from the MenuItem drawing function to draw check mark or arrow.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> drawing surface where to draw the icon.</param>
		/// <param name="glyph">Character to use as an icon. Currently "8" for arrow and "a" for check mark.</param>
		/// <param name="brush"><see cref="Brush"/> to use to draw the bitmap.</param>
		/// <param name="rect">Bounds where the icon will be drawn. It will be centered to this space.</param>

		private static void DrawGlyph(Graphics g, string glyph, Brush brush, Rectangle rect, Font textFont)
		{
			using (Font marlettFont = new Font("marlett", textFont.Size))
			using (StringFormat strformat = new StringFormat())
			{
				strformat.Alignment = StringAlignment.Center;
				strformat.LineAlignment = StringAlignment.Center;

				g.DrawString(glyph, marlettFont, brush, rect, strformat);
			}
		}

		/// <summary>
		/// Create a bold character variant of the given font.
		/// </summary>

		private static Font CreateBoldFont(Font font)
		{
			// The bold font is always made in points, whatever unit the source font uses. The
			// caller owns the new font and must dispose of it.
			return new Font(font.FontFamily, font.Size, FontStyle.Bold, GraphicsUnit.Point);
		}

		/// <summary>
		/// Draw bitmap like it is disabled.
		/// </summary>

		private static void DrawDisableBitmap(Graphics g, Bitmap bitmap, Rectangle rect)
		{
			using (ImageAttributes imga = new ImageAttributes())
			{
				// Create a matrix that uses the gray text color
				imga.SetColorMatrix(FadeMatrix);

				g.DrawImage(bitmap, rect, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, imga);
			}
		}

		/// <summary>
		/// <see cref="Graphics"/> drawing on Windows Forms <see cref="Control"/> acts
		/// as if the new <see cref="Control"/>s would draw on the buffer of the container.
		/// This prevents the submenu from cleaning itself when redrawing parents.
		/// </summary>

		private static void ProtectFromDrawing(Graphics g, Rectangle rect)
		{
			// GetHdc locks the Graphics until ReleaseHdc, so the release sits in finally; no
			// Graphics drawing may happen between the two calls.
			IntPtr hdc = g.GetHdc();
			try
			{
				NativeGdi.ExcludeClipRect(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
			}
			finally
			{
				g.ReleaseHdc(hdc);
			}
		}

		/// <summary>
		/// Fade matrix represents color matrix for graying images.
		/// </summary>

		static Color fadeColor = Color.Transparent;
		private static ColorMatrix FadeMatrix
		{
			get
			{
				// The matrix is rebuilt whenever the system gray text color differs from the one
				// it was built from, so a theme change takes effect on the next disabled draw.
				// fadeMatrix and fadeColor are static and shared by every instance.
				if (fadeMatrix == null || fadeColor != SystemColors.GrayText)
				{
					Color grayTextColor = SystemColors.GrayText;
					
					// Each output channel is the average of the source R, G and B scaled by the
					// gray text component; dividing by 256 keeps a full 255 component just below
					// 1. For a component of 109, the scale is about 0.426, so each source channel
					// contributes 0.33 * 0.426 ≈ 0.14.
					float r = grayTextColor.R / 256.0f;
					float g = grayTextColor.G / 256.0f;
					float b = grayTextColor.B / 256.0f;

					// The alpha row keeps 30% of the source alpha, so the disabled image also
					// appears faded.
					float opacity = 0.3f;

					fadeMatrix = new ColorMatrix(new float[][]
												{
													new float[] { 0.33f * r, 0.33f * g, 0.33f * b, 0, 0 },
													new float[] { 0.33f * r, 0.33f * g, 0.33f * b, 0, 0 },
													new float[] { 0.33f * r, 0.33f * g, 0.33f * b, 0, 0 },
													new float[] { 0, 0, 0, opacity, 0 },
													new float[] { 0, 0, 0, 0, 1 }
												});
					fadeColor = SystemColors.GrayText;
				}

				return BitmapMenuExtender.fadeMatrix;
			}
		}

		private static ColorMatrix fadeMatrix;

		#endregion

		#region Constants

		// Bitmap width

		private const int iconSize = 16;
		private const int iconSpaceWidth = 21;
		private const int iconBackgroundWidth = 23;

		// Margins

		private const int textLeftMargin = 8;
		private const int shortcutRightMargin = 10;
		private const int shortcutLeftMargin = 10;

		// Separator

		private const int separatorHeight = 10;

		// Submenu arrow

		private const int submenuArrowWith = 10;

		#endregion

		// Hash table

		private System.Collections.Hashtable bitmaps = new System.Collections.Hashtable();
	}
}
