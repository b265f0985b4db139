using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.IO;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

using AlmeLor.Configuration;
using AlmeLor.Client.Resources;

namespace AlmeLor.Client.Helpers {

	/// <summary>
	/// Provides utility methods for the UI.
	/// </summary>

	public sealed class UIHelper {

		/// <summary>
		/// Represents a zero pixel big LinkLabel.LinkArea.
		/// </summary>

		public static readonly LinkArea EmptyLinkArea = new LinkArea(0, 0);

		private UIHelper () {
		}

		/// <summary>
		/// Sets the LinkArea property of a LinkLabel to its text length.
		/// </summary>
		/// <param name="link">The control to set the property on.</param>

		public static void SetLinkArea(LinkLabel link) {
			link.LinkArea = new LinkArea(0, link.Text.Length);
		}

		/// <summary>
		/// Sets the LinkArea property of a <see cref="ThemeLinkLabel"/> to its text length.
		/// </summary>
		/// <param name="link">The control to set the property on.</param>

		public static void SetLinkArea(ThemeLinkLabel link) {
			link.LinkArea = new LinkArea(0, link.Text.Length);
		}

		/// <summary>
		/// Redistributes the width of a list based on the client size of a list ratioed according to
		/// the given factors.
		/// </summary>
		/// <param name="list">The list to use.</param>
		/// <param name="factors">An array of integral ratios, with a length equal to (or shorter) than the
		/// number columns in the list. If the length is shorter, columns without a factor will have a factor of 1.</param>

		public static void SetColumnsWidth(ListView list, params int[] factors) {
			// We start with the number of columns that don't have explicit widths.
			int factor = list.Columns.Count - factors.Length;

			// Then we add in the sum of all the rest of the factors.
			foreach (int x in factors)
				factor += x;

			for (int i = 0; i < list.Columns.Count; i++) {
				ColumnHeader column = list.Columns[i];
				int f;

				if (i >= factors.Length)
					f = 1; // No explicit factor has been specified - assume 1.
				else
					f = factors[i];

				// Integer division rounds each width down, so the columns may fall a few pixels
				// short of the client width. A list with no columns and no factors never enters
				// this loop.
				column.Width = (list.ClientSize.Width * f) / factor;
			}
		}

		/// <summary>
		/// Sets the width of a RadioButton, based on the width of its content.
		/// </summary>
		/// <param name="radioButton">The radio button.</param>

		public static void SetRadioWidth(RadioButton radioButton) {
			// The 16 pixels leave room for the radio glyph beside the measured text.
			radioButton.Width = 16 + LightweightShell.MeasureString(radioButton, radioButton.Text).Width;
		}

		/// <summary>
		/// Sets the width of a CheckBox, based on the width of its content.
		/// </summary>
		/// <param name="checkBox">The checkBox.</param>

		public static void SetCheckWidth(CheckBox checkBox) {
			checkBox.Width = 16 + LightweightShell.MeasureString(checkBox, checkBox.Text).Width;
		}

		/// <summary>
		/// Returns the boolean text equivalent.
		/// </summary>
		/// <param name="boolean">The boolean value.</param>
		/// <returns>A string containing either "Yes" or "No".</returns>

		public static string GetBoolText(bool boolean) {
			if (boolean) {
				return Messages.Message[ResBoolean.Yes];
			} else {
				return Messages.Message[ResBoolean.No];
			}
		}

		/// <summary>
		/// Adds or removes the shared folder icon from a folder's desktop.ini file.
		/// </summary>
		/// <param name="sourceFolder">The path to the folder to process.</param>
		/// <param name="enable">If true, AlmeLor will attempt to set the shared folder icon,
		/// otherwise it will remove it.</param>
		/// <param name="iconIndex">The icon index in the file to set, if enabling.</param>
		/// <param name="infoTip">The info tip to display if the shared folder icon is enabled.</param>

		public static void SetFolderView(string sourceFolder, bool enable, int iconIndex, string infoTip) {
			try {
				FolderInfo folderInfo = new FolderInfo(sourceFolder);

				bool allowManipulation;

				// FolderViewMode 0 never changes folders, 2 always does, and 1 or any other value
				// changes only non-system folders or those whose icon file is already named
				// "almelor", ignoring case, so other folder customisations are left alone.
				switch (Settings.Handler.GetInt32Value("FolderViewMode")) {
					
					case 0:
						allowManipulation = false;
						break;
					case 1:
					default:
						allowManipulation = !folderInfo.IsSystemFolder || (String.Compare(Path.GetFileNameWithoutExtension(folderInfo.IconFile),
							"almelor", true) == 0);
						break;
					case 2:
						allowManipulation = true;
						break;
				}

				// Do not allow manipulation on folders that aren't on a fixed drive.

				allowManipulation &= (Drive.GetDriveType(sourceFolder) == Gardatra.IO.DriveType.Fixed);

				if (!allowManipulation)
					return;

				if (enable) {
					// Icon file, index and tip are set after confirmation is switched on; the icon
					// points at the running executable.
					folderInfo.ConfirmFileOperations = true;
					folderInfo.IconFile = Application.ExecutablePath;
					folderInfo.IconIndex = iconIndex;
					folderInfo.InfoTip = infoTip;
				} else {
					folderInfo.Reset();
				}

			} catch {
				// Every exception is swallowed, so marking a folder never interrupts the caller.
				return; // The drive might be locked--nothing we can do.
			}
		}

		/// <summary>
		/// Brings a control to front while showing it.
		/// </summary>
		/// <param name="control">The control to show and bring to front.</param>
		/// <remarks>The order of the commands is important, in order to avoid any unnecessary
		/// flicker to the original owner control.</remarks>

		public static void BringToFront(Control control) {
			// Bringing to front before showing avoids a flash at the old z-order.
			control.BringToFront();
			control.Visible = true;
		}

		/// <summary>
		/// Returns a version of a picture that is limited to targetRectangle, with
		/// rounded corners and a shadow-like backdrop.
		/// </summary>
		/// <param name="sourceImage">The original image.</param>
		/// <param name="targetRectangle">The maximum size of the image.</param>
		/// <param name="marginSize">The size of the margin between the sides of targetRectangle and the image.</param>
		/// <param name="borderSize">The thickness of the white border, from the edge of the image.</param>
		/// <param name="borderColor">Color of the border.</param>
		/// <returns>A new image with the specified border effect.</returns>
		/// <remarks>
		/// <para>If targetRectangle is too small, the function might return null.</para>
		/// <para>If sourceImage is null, the function will still be able to return an image, but will
		/// simply show a blank image.</para></remarks>

		public static Image GetBorderedImage(Image sourceImage, Rectangle targetRectangle, int marginSize, int borderSize,
			Color borderColor) {

			Image finalImage = new Bitmap(targetRectangle.Width, targetRectangle.Height,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			using (Graphics graphics = Graphics.FromImage(finalImage)) {

				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

				// Sizes are floored at 16, so shadow and corner radius are at least 1; e.g. a
				// 64x48 target gives effective size 48, shadow 3 and a radius of at most 4. The
				// shadow is capped at 3.
				int size = Math.Max(16, targetRectangle.Width);
				int effectiveSize = Math.Max(16, Math.Min(size, targetRectangle.Height));
				int shadowSize = Math.Min(3, effectiveSize / 16 +1);
				int effectiveMarginSize = Math.Min(marginSize, effectiveSize / 16 +1);

				// First, attempt building the shadow region:

				Rectangle shadowRect = targetRectangle;
				shadowRect.Width -= shadowSize;
				shadowRect.Height -= shadowSize;

				shadowRect.Inflate(-borderSize, -borderSize);

				// Returns null when border and shadow leave no room; the bitmap already created is
				// not disposed in that case.
				if (shadowRect.Width < 0 || shadowRect.Height < 0 || !shadowRect.IntersectsWith(targetRectangle))
					return null;

				// Build a region:

				using (System.Drawing.Drawing2D.GraphicsPath areaFill = Shapes.RoundRect(shadowRect, effectiveMarginSize))
				using (Region region = new Region(areaFill))
				using (SolidBrush whiteBrush = new SolidBrush(Color.White))
				using (Pen borderPen = new Pen(borderColor, borderSize * 1.1f))
				using (Bitmap shadow = new Bitmap(targetRectangle.Width, targetRectangle.Height,
					System.Drawing.Imaging.PixelFormat.Format32bppArgb)) {

					using (SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black)))
					using (Graphics graphics2 = Graphics.FromImage(shadow)) {

						graphics2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
						graphics2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
						graphics2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

						graphics2.Clear(Color.Transparent);

						graphics2.FillRegion(shadowBrush, region);
					}

					// The shadow is blurred by its own size and drawn offset by that amount down
					// and to the right, under the white card.
					Filters.GaussianBlur(shadow, shadowSize);

					// Draw shadow and border:

					graphics.DrawImageUnscaled(shadow, new Point(shadowSize, shadowSize));
					graphics.FillRegion(whiteBrush, region);

					// Draw original image:

					Size sourceSize;
					if (sourceImage != null)
						sourceSize = sourceImage.Size;
					else
						sourceSize = new Size(targetRectangle.Width, targetRectangle.Width * 3 / 4);

					// The image area excludes the shadow strip and border plus margin on each
					// side.
					FitData fit = ImageUtility.FitIn(sourceSize, new Rectangle(borderSize + effectiveMarginSize, borderSize + effectiveMarginSize,
						targetRectangle.Width - shadowSize - 2 * (borderSize + effectiveMarginSize),
						targetRectangle.Height - shadowSize - 2 * (borderSize + effectiveMarginSize)), ContentAlignment.MiddleCenter);

					if (sourceImage != null) {
						graphics.DrawImage(sourceImage, fit.Destination);
					} else {
						using (SolidBrush solidBrush = new SolidBrush(Color.White))
							graphics.FillRectangle(solidBrush, fit.Destination);
					}

					// Draw border:

					graphics.DrawPath(borderPen, areaFill);
				}
			}

			return finalImage;
		}
	}
}
