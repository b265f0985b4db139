/*
 * An abstract WinForms control that lays items out as a grid of thumbnails and scrolls them
 * vertically. It paints each item with a rounded frame, a blurred drop shadow and an optional
 * stacked-page corner, and supports mouse, rubber-band and keyboard selection, hover tooltips and
 * a few list-view window messages. OnLayout derives the column count from ColumnWidth, and every
 * item rectangle is then computed from the item's index in content coordinates, which are client
 * coordinates shifted down by vScrollPos. OnPaint builds a paint bag of pens and brushes for each
 * visible item and routes it through DefaultPaint and the PaintItem event. SetScrollPos and
 * UpdateScrollState keep vScrollPos inside the content height held in vScrollPage, and
 * BeginUpdate/EndUpdate hold back refreshes until the outermost EndUpdate.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	using Gardatra.Collections;
	using Gardatra.Drawing;
	using Gardatra.Windows.Forms;
	using Gardatra.Windows.Forms.Interop;

	using WinFormsKeys = System.Windows.Forms.Keys;

	using ScrollInfo = Gardatra.Windows.Forms.Interop.Win32.ScrollInfo;
	using ScrollInfoMask = Gardatra.Windows.Forms.Interop.Win32.ScrollInfoMask;
	using ScrollBarFlags = Gardatra.Windows.Forms.Interop.Win32.ScrollBarFlags;
	using ScrollFlags = Gardatra.Windows.Forms.Interop.Win32.ScrollFlags;
	using VScrollBarCommand = Gardatra.Windows.Forms.Interop.Win32.VScrollBarCommand;
	using Util = Gardatra.Windows.Forms.Interop.Win32.Util;
	using LV_ITEM = Gardatra.Windows.Forms.Interop.Win32.LV_ITEM;
	using RECT = Gardatra.Windows.Forms.Interop.NativeGdi.RECT;

	using Timer = System.Windows.Forms.Timer;
	using Image = System.Drawing.Image;
	using Panel = System.Windows.Forms.Panel;
	using Point = System.Drawing.Point;
	using Size = System.Drawing.Size;
	using Color = System.Drawing.Color;
	using Rectangle = System.Drawing.Rectangle;
	using ColorBlend = System.Drawing.Drawing2D.ColorBlend;

	public abstract class PictureView : Control {

		/// <summary>
		/// The values match the Win32 list-view LVIS_* state bits, with Unchecked and Checked being
		/// state images 1 and 2 inside StateImageMask; of these, the handlers in this class read
		/// only Selected.
		/// </summary>
		[Flags]
		protected enum ItemStates {
			Focused = 0x0001,
			Selected = 0x0002,
			Cut = 0x0004,
			DropHighlighted = 0x0008,
			Glow = 0x0010,
			Activating = 0x0020,
			OverlayMask = 0x0F00,
			StateImageMask = 0xF000,
			Unchecked = 0x1000,
			Checked = 0x2000
		}

		/// <summary>
		/// Pixel step for a WM_VSCROLL line up or down, and also the default padding on both axes,
		/// which is why ShouldSerializePadding compares against 20.
		/// </summary>
		private const int scrollSpeed = 20;

		private System.ComponentModel.IContainer components;

		private PictureViewItemCollection items;
		private PictureViewItemCollection selectedItems;

		/// <summary>
		/// Owned by the control: the DefaultThumbnail setter disposes the old image when it is
		/// replaced, and Dispose releases the current one.
		/// </summary>
		private Image defaultImage;

		/// <summary>
		/// Last cursor point handled by OnMouseMove, kept only so that UpdateTooltip runs when the
		/// point changes.
		/// </summary>
		private Point mousePosition;

		/// <summary>
		/// Item under the cursor, painted with a Highlight border; OnMouseMove invalidates both the
		/// old and the new one when this changes.
		/// </summary>
		private PictureViewItem hotItem;

		/// <summary>
		/// Corners of the rubber band in content coordinates; Point.Empty means unset, OnMouseDown
		/// sets the origin on empty space and OnMouseMove sets the end.
		/// </summary>
		private Point selectionOrigin, selectionEnd;
		
		/// <summary>
		/// Snapshot of the selection taken when a band starts; with Ctrl held, items under the band
		/// toggle relative to this snapshot.
		/// </summary>
		private PictureViewItemCollection previouslySelectedItems;

		// Layout
		private int thumbnailsPerRow 				= 0;
		private Color backColor 						= SystemColors.Window;	
		/// <summary>
		/// Inflates the thumbnail rectangle into the frame that is painted and hit-tested; it does
		/// not enter ColumnWidth or RowHeight.
		/// </summary>
		private Size marginSize 						= new Size(7, 7);
		private Size thumbnailSize 					= new Size(128, 128);
		/// <summary>
		/// Recomputed by UpdateShade from the thumbnail size, so this initial value holds only
		/// until the constructor runs.
		/// </summary>
		private int roundRadius 						= 7;

		// Colors
		private Color lightItemColor 				= Color.White;
		private Color darkItemColor 				= Color.LightGray;

		/// <summary>
		/// The full size is reserved below each item in RowHeight and GetItemRectangle, while the
		/// blur itself uses the capped appliedShadeSize.
		/// </summary>
		private int shadeSize 						= 32;
		private Color shadeColor 					= Color.Black;
		
		/// <summary>
		/// Requested size of the folder corner; UpdateFolderPageShade caps it to a quarter of the
		/// thumbnail and stores the result in appliedFolderPageSize.
		/// </summary>
		private int folderPageSize 					= 30;
		/// <summary>
		/// Pixel step between stacked page corners; DefaultPaint divides by it, so it has to be
		/// non-zero.
		/// </summary>
		private int folderPageDistance 				= 3;
		
		private Size paddingSize 					= new Size(scrollSpeed, scrollSpeed);
		/// <summary>
		/// Extra strip each item reserves for subclass behaviour: a positive width puts it on the
		/// right, otherwise a strip of this height goes at the bottom.
		/// </summary>
		private Size customBehaviorSize 			= new Size(0, 0);

		private BorderStyle borderStyle 			= BorderStyle.Fixed3D;

		/// <summary>
		/// Total content height in pixels (LineCount * RowHeight), set by UpdateScrollState; both
		/// scroll clamps read it.
		/// </summary>
		private int vScrollPage 					= 0;
		/// <summary>
		/// Content Y at the top of the client area; between 0 and vScrollPage minus the client
		/// height once clamped.
		/// </summary>
		private int vScrollPos 						= 0;

		/// <summary>
		/// Nesting depth of BeginUpdate; InternalUpdate refreshes only while it is zero.
		/// </summary>
		private int inUpdateCount 					= 0;

		private float unavailableAlpha 				= 0.4f;
		/// <summary>
		/// Built by the UnavailableAlpha setter and used by DefaultPaint to draw items that are not
		/// Available.
		/// </summary>
		private ColorMatrix unavailableColorMatrix;

		/* derived fields */
		
		private int appliedShadeSize;
		/// <summary>
		/// Blurred rounded rectangle drawn behind each frame; UpdateShade rebuilds it, and
		/// appliedShadeSize above is its blur radius.
		/// </summary>
		private Image shadeImage;

		private int appliedFolderPageSize;
		/// <summary>
		/// Blurred square for the folder corner, rebuilt by UpdateFolderPageShade at
		/// appliedFolderPageSize.
		/// </summary>
		private Image folderPageShadeImage;
		
		/* to avoid reallocation */
		
		private ToolTip toolTip;
		/// <summary>
		/// Created by InitializeComponent with a 40 ms interval; it repeats OnMouseMove so a band
		/// drag keeps scrolling while the cursor is outside.
		/// </summary>
		private Timer timer;
		/// <summary>
		/// Together with lastCustomItem below, this lets UpdateTooltip raise TooltipUpdate only
		/// when the hovered item or custom item changes.
		/// </summary>
		private PictureViewItem lastTooltippedItem;
		private PictureViewItem lastCustomItem;

		private ScrollBars scrollBars;

		protected PictureView() {
			// Runs first so that the timer and its container exist before anything else touches
			// them.
			InitializeComponent();
			// Only the item list owns its items; the selections just refer to them.
			items = new PictureViewItemCollection(this, true);
			selectedItems = new PictureViewItemCollection(this);
			previouslySelectedItems = new PictureViewItemCollection(this);
			// Assigning through the setter builds unavailableColorMatrix, which the field
			// initializer alone would leave null.
			UnavailableAlpha = unavailableAlpha;
			// One column until the first layout: OnLayout reads LineCount with the old count.
			thumbnailsPerRow = 1;
			// The shades of the default thumbnail size, which the ThumbnailSize setter makes on a change.
			UpdateShade();
			// Has to follow UpdateShade, because it reads the appliedShadeSize and roundRadius
			// that UpdateShade computes.
			UpdateFolderPageShade();
		}

		/// <summary>
		/// Disposes the items because the item collection owns them, together with the default
		/// thumbnail and both cached shade bitmaps.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {

				if (components != null) {
					components.Dispose();
				}
				foreach (PictureViewItem item in items) {
					item.Dispose();
				}
				if (defaultImage != null) {
					defaultImage.Dispose();
				}
				if (shadeImage != null) {
					shadeImage.Dispose();
				}
				if (folderPageShadeImage != null) {
					folderPageShadeImage.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the vertical bar is supported, so any Horizontal flag throws. Before a handle
		/// exists the value is only stored; CreateParams adds WS_VSCROLL regardless of it.
		/// </summary>
		public ScrollBars ScrollBars {
			get {
				return this.scrollBars;
			}
			set {
				if ((value & ScrollBars.Horizontal) != 0) {
					throw new ArgumentException();
				}
				this.scrollBars = value;
				if (this.IsHandleCreated) {
					bool lShow = ((this.scrollBars & ScrollBars.Vertical) != 0);
					// Bar 1 is SB_VERT.
					Win32.ShowScrollBar(this.Handle, 1, lShow);
				}
			}
		}

		public ToolTip ToolTip {
			get {
				return toolTip;
			}
			set {
				toolTip = value;
			}
		}

		[Browsable(false)]
		public int ScrollPosition {
			get {
				return vScrollPos;
			}
			// SetScrollPos clamps the value and scrolls the window; UpdateScrollState then pushes
			// the position to the native bar.
			set {
				SetScrollPos(value);
				UpdateScrollState();
			}
		}

		[Browsable(false)]
		public Point MousePosition {
			get {
				return PointToClient(Control.MousePosition);
			}
		}

		[Browsable(false)]
		public PictureViewItemCollection Items {
			get {
				return items;
			}
		}

		[Browsable(false)]
		public PictureViewItemCollection SelectedItems {
			get {
				return selectedItems;
			}
		}
		
		[DefaultValue(null)]
		[Category("Thumbnails")]
		public Image DefaultThumbnail {
			get {
				return defaultImage;
			}
			// The control takes over the assigned image: setting a different one disposes the
			// previous image, so callers must not keep using an image after replacing it.
			set {
				if ((value != defaultImage)) {
					if (defaultImage != null) {
						defaultImage.Dispose();
					}
					this.defaultImage 	= value; 
					Invalidate();
				}
			}
		}

		[Category("Thumbnails")]
		public Size ThumbnailSize {
			get {
				return thumbnailSize;
			}
			// Rebuilds both shade bitmaps because their sizes, roundRadius and appliedShadeSize
			// all derive from the thumbnail size; the column count is recomputed only in OnLayout.
			set {
				if (thumbnailSize != value) {
					thumbnailSize 		= value;
					UpdateShade();
					UpdateFolderPageShade();
					InternalUpdate();
				}
			}
		}

		[Category("Thumbnails")]
		public Size Padding {
			get {
				return paddingSize;
			}
			// Only repaints; the column count and scroll range change with the next OnLayout.
			set {
				if (paddingSize != value) {
					paddingSize 		= value;
					Invalidate();
				}
			}
		}

		[Category("Thumbnails")]
		public Size Margin {
			get {
				return marginSize;
			}
			set {
				if (marginSize != value) {
					marginSize 			= value;
					Invalidate();
				}
			}
		}

		[DefaultValue(BorderStyle.Fixed3D)]
		[Category("Appearance")]
		public virtual BorderStyle BorderStyle 
		{
			get {
				return borderStyle;
			}
			// UpdateStyles makes WinForms re-read CreateParams, which maps this value to
			// WS_EX_CLIENTEDGE or WS_BORDER.
			set {
				if (borderStyle != value) {
					borderStyle 		= value;
					UpdateStyles();
				}
			}
		}

		/// <summary>
		/// Keeps its own field instead of the base storage, and the setter raises BackColorChanged
		/// itself when the value changes.
		/// </summary>
		public override System.Drawing.Color BackColor {
			get { 
				if (this.ShouldSerializeBackColor()) {
					return this.backColor;
				} else {
					return SystemColors.Window;
				}
			}
			set {
				if (this.backColor != value) {
					this.backColor = value;
					this.OnBackColorChanged(EventArgs.Empty);
				}
			}
		}
		
		[DefaultValue(0.4f)]
		[Category("Rendering")]
		public float UnavailableAlpha {
			get {
				return unavailableAlpha;
			}
			// The matrix leaves RGB alone and scales only the alpha channel, so 0.4 draws
			// unavailable images at 40% opacity.
			set {
				unavailableAlpha = value;
				unavailableColorMatrix = new ColorMatrix(new float[][] {
					new float[] {1,0,0,0,0},
					new float[] {0,1,0,0,0},
					new float[] {0,0,1,0,0},
					new float[] {0,0,0,unavailableAlpha,0},
					new float[] {0,0,0,0,1}});
			}
		}
		
		[Category("Rendering")]
		public Color DarkItemColor {
			get {
				return darkItemColor;
			}
			set {
				darkItemColor = value;
				Invalidate();				
			}
		}
		
		[Category("Rendering")]
		public Color LightItemColor {
			get {
				return lightItemColor;
			}
			set {
				lightItemColor = value;
				Invalidate();
			}
		}

		
		[Category("Rendering")]
		[DefaultValue(3)]
		public int FolderPageDistance {
			get {	
				return folderPageDistance;
			}
			set {
				folderPageDistance = value;
				Invalidate();
			}
		}

		[DefaultValue(30)]
		[Category("Rendering")]
		public int FolderPageSize {
			get {
				return folderPageSize;
			}
			set {
				folderPageSize = value;
				UpdateFolderPageShade();
				Invalidate();
			}
		}

		/// <summary>
		/// A client-sized window onto the content whose Y is the scroll offset; OnLayout reads only
		/// its Width.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get 
			{
				return new Rectangle(new Point(0, vScrollPos), ClientSize); 
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetBackColor() {
			this.backColor = SystemColors.Window;
		}

		/// <summary>
		/// Finds the cell by integer division in content coordinates, then requires the point to
		/// lie inside that item's frame, so padding gaps and shadows return null. With 128 px
		/// thumbnails, 20 px padding and no custom strip, a cell is 168x200: the client point (200,
		/// 50) at scroll 300 becomes (200, 350), column 1, row 1, and hits because the frame spans
		/// X 181 to 323 and Y 213 to 355.
		/// </summary>
		public PictureViewItem GetItemAt(Point pos) {
			Point p 				= pos;
			p.Offset(0, vScrollPos);
			int column 				= p.X / ColumnWidth;
			int row 				= p.Y / RowHeight;

			if (column < thumbnailsPerRow) {
				int index 			= row * thumbnailsPerRow + column;
				if (index >= 0 && index < items.Count) {
					if (GetItemSelectionRectangle(index).Contains(p)) {
						return items[index];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Compares by reference through object ==; a statically typed IIded argument binds to the
		/// overload below instead.
		/// </summary>
		public PictureViewItem GetItemByTag(object tag) {
			foreach (PictureViewItem item in items) {
				if (item.Tag == tag) {
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches by Id through GuidUtility.Equals and skips items whose Tag is not IIded; the
		/// first match wins.
		/// </summary>
		public PictureViewItem GetItemByTag(IIded tag) {
			foreach (PictureViewItem item in items) {
				IIded t			= item.Tag as IIded;
				if (t != null && GuidUtility.Equals(tag.Id, t.Id)) {
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Asks TooltipUpdate for text only when the hovered item or custom item changes, then
		/// applies the text only if it differs from what is shown.
		/// </summary>
		public void UpdateTooltip() {
			// Don't display any tooltips if we haven't been constructed yet
			if (toolTip == null || !IsHandleCreated || IsDisposed) return;

			Point p 				= this.MousePosition;
			PictureViewItem item 	= GetItemAt(p);
			PictureViewItem custom 	= GetCustomBehaviorItem(p);

			// Don't display tooltip while selecting
			if (!SelectionRectangle.IsEmpty) {
				toolTip.SetToolTip(this, null);
				return;
			}

			// Only update tooltip if item or custom item has changed
			if (item != lastTooltippedItem || lastCustomItem != custom) {
				PictureViewItemTooltipEventArgs e;
				if (item != null) {
					e = new PictureViewItemTooltipEventArgs(item);
				} else {
					e = new PictureViewItemTooltipEventArgs(null);
				}

				OnTooltipUpdate(e);
				if (e.TooltipText != toolTip.GetToolTip(this)) {
					toolTip.SetToolTip(this, e.TooltipText);
				}

				lastCustomItem = custom;
				lastTooltippedItem = item;

				toolTip.Active = true;
			}
		}

		/// <summary>
		/// Calls nest; only the EndUpdate that brings the count back to zero gets a refresh. An
		/// extra EndUpdate leaves the count negative, and refreshes stay off until it is back at
		/// zero.
		/// </summary>
		public void BeginUpdate() {
			inUpdateCount++;
		}

		public void EndUpdate() {
			inUpdateCount--;
			InternalUpdate();
		}

		[Category("Painting")]
		public event PictureViewItemPaintEventHandler PaintBackgroundItem;
		/// <summary>
		/// Takes the item's image rectangle out of the clip, so the background fill from
		/// base.OnPaintBackground does not paint under pictures that OnPaint draws later. The
		/// rectangle is in content coordinates and is shifted to client coordinates because the
		/// background Graphics is not translated. Items without an Image give an empty rectangle,
		/// and nothing is excluded for them.
		/// </summary>
		protected virtual void OnPaintBackgroundItem(PictureViewItemPaintEventArgs e) {
			Rectangle r = GetImageRectangle(e.Item.Index);
			if (e.ClipRectangle.IntersectsWith(r)) {
				r.Offset(0, -ScrollPosition);
				e.Graphics.ExcludeClip(r);
			}
			if (this.PaintBackgroundItem != null) {
				this.PaintBackgroundItem(this, e);
			}
		}

		[Category("Painting")]
		public event PaintEventHandler PaintBackgroundProlog;
		protected virtual void OnPaintBackgroundProlog(PaintEventArgs e) {
			if (this.PaintBackgroundProlog != null) {
				this.PaintBackgroundProlog(this, e);
			}
		}

		[Category("Painting")]
		public event PaintEventHandler PaintBackgroundEpilog;
		protected virtual void OnPaintBackgroundEpilog(PaintEventArgs e) {
			if (this.PaintBackgroundEpilog != null) {
				this.PaintBackgroundEpilog(this, e);
			}
		}

		[Category("Painting")]
		public event PictureViewItemPaintBagEventHandler PaintItem;
		/// <summary>
		/// Default painting comes first, so PaintItem handlers draw on top of it.
		/// </summary>
		protected virtual void OnPaintItem(PictureViewItemPaintBagEventArgs e) {
			this.DefaultPaint(e);
			if (this.PaintItem != null) {
				this.PaintItem(this, e);
			}
		}

		/// <summary>
		/// Draws one item from the pens and brushes OnPaint put in the bag, in content coordinates:
		/// the shadow, the frame, a one-pixel inner border, the image (faded when unavailable),
		/// then for folders the stacked page corners.
		/// </summary>
		private void DefaultPaint(PictureViewItemPaintBagEventArgs e) {
			Brush brush 				= e.Bag.ItemBrush;
			GraphicsPath path			= e.Bag.ItemPath;
			Pen pen						= e.Bag.BorderPen;
			Brush innerBrush			= e.Bag.InnerBorderBrush;
			Color borderColor			= e.Bag.BorderColor;
			Color lightColor 			= e.Bag.ItemLightColor;
			Color darkColor				= e.Bag.ItemDarkColor;
			int borderSize				= e.Bag.BorderSize;

			Graphics g					= e.Graphics;
			PictureViewItem item		= e.Item;

			Rectangle rect 				= GetItemSelectionRectangle(item.Index);
			Rectangle thumbnailRect;
			
			Image image					= item.Image;
			// Falls back to DefaultThumbnail; if both are null, the frame is sized as for an
			// 800x600 picture and filled with the light color.
			if (image == null) {
				image					= this.DefaultThumbnail;
			}

			if (image != null) {
				thumbnailRect 			= ImageUtility.FitIn(image.Size, this.GetThumbnailRectangle(item.Index), ContentAlignment.MiddleCenter).Destination;
			} else {
				thumbnailRect 			= ImageUtility.FitIn(new Size(800,600), this.GetThumbnailRectangle(item.Index), ContentAlignment.MiddleCenter).Destination;
			}

			// Draw selection shadow
			g.DrawImageUnscaled(shadeImage, rect.Left + appliedShadeSize-15, rect.Top + appliedShadeSize-15);

			// Draw frame
			g.FillPath(brush, path);
			g.DrawPath(pen, path);

			// Draw border and white space around image
			Rectangle clipRect		= thumbnailRect;
			// One pixel of innerBrush shows around the picture as a thin gradient border.
			clipRect.Inflate(1, 1);
			g.FillRectangle(innerBrush, clipRect);

			// Draw image
			if (image == null) {
				using (Brush imageBrush = new SolidBrush(lightColor)) {
					g.FillRectangle(imageBrush, thumbnailRect);
				}
			} else if (item.Available) {
				g.DrawImage(image, thumbnailRect);
			} else {
				using (ImageAttributes attributes = new ImageAttributes()) {
					attributes.SetColorMatrix(unavailableColorMatrix);
					g.DrawImage(image, thumbnailRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
				}
			}

			// Draw folder page effect
			int page				= item.FolderPageCount;
			if (item.Folder && page != 0) {
				Region clip			= g.Clip;
				// Clips to the top-left square so that only the corner of the blurred folder shade
				// shows.
				g.Clip				= new Region(new RectangleF(rect.Left+1, rect.Top+1, appliedFolderPageSize+appliedShadeSize, appliedFolderPageSize+appliedShadeSize));
				g.DrawImageUnscaled(folderPageShadeImage, new Point(rect.Left-2, rect.Top-2));
				g.Clip				= clip;

				// Caps the number of pages so that the smallest one stays at least twice
				// roundRadius wide, which keeps the rounded path and gradient off empty
				// rectangles. With 128 px thumbnails, (30 + 5 - 14) / 3 + 1 = 8 pages at most,
				// further limited by FolderPageCount.
				int pageCount		= Math.Min((appliedFolderPageSize + 5 - roundRadius*2) / folderPageDistance + 1, page);
				for (int i = 0; i < pageCount; i++) {
					// Page squares start 5 px up and left of the frame and shrink by
					// folderPageDistance each pass; later, smaller pages overdraw earlier ones.
					Rectangle pageRect = new Rectangle(rect.Left-5, rect.Top-5, appliedFolderPageSize + 5 - folderPageDistance*i, appliedFolderPageSize + 5 - folderPageDistance*i);

					using (LinearGradientBrush shadowBrush	= new LinearGradientBrush(pageRect, Color.Transparent, Color.Transparent, 45)) {
						shadowBrush.InterpolationColors		= new ColorBlend {
							Positions				= new float[] {0.0f, 0.65f, 1.0f},
							Colors					= new Color[] {lightColor, lightColor, ControlPaint.LightLight(darkColor)}};
						using (SolidBrush backgroundBrush	= new SolidBrush(this.BackColor)) {
							using (GraphicsPath fillPath	= new GraphicsPath()) {
								using (GraphicsPath drawPath	= Shapes.RoundRect(pageRect, roundRadius)) {
									g.FillPath(shadowBrush, drawPath);
									g.DrawPath(pen, drawPath);

									// This polygon covers everything above and left of the
									// diagonal from (Left, Top+A) to (Left+A, Top), where A is the
									// current page size. Painting it with BackColor and then
									// drawing the diagonal in the border color leaves one folded
									// page edge per pass.
									Point[] p					= new Point[] {
										new Point(rect.Left-5-borderSize,	rect.Top-5-borderSize),
										new Point(rect.Left-5-borderSize,	rect.Top+appliedFolderPageSize-folderPageDistance*i),
										new Point(rect.Left,				rect.Top+appliedFolderPageSize-folderPageDistance*i),
										new Point(rect.Left+appliedFolderPageSize-folderPageDistance*i,		rect.Top),
										new Point(rect.Left+appliedFolderPageSize-folderPageDistance*i,		rect.Top-5-borderSize)};
									fillPath.AddPolygon(p);
									g.FillPath(backgroundBrush, fillPath);
									using (Pen borderPen = new Pen(borderColor)) {
										g.DrawLine(borderPen, p[2], p[3]);
									}
								}
							}
						}
					}
				}
			}
		}

		[Category("Painting")]
		public event PictureViewPaintBagEventHandler PaintProlog;
		protected virtual void OnPaintProlog(PictureViewPaintBagEventArgs e) {
			if (this.PaintProlog != null) {
				this.PaintProlog(this, e);
			}
		}

		[Category("Painting")]
		public event PictureViewPaintBagEventHandler PaintEpilog;
		protected virtual void OnPaintEpilog(PictureViewPaintBagEventArgs e) {
			if (this.PaintEpilog != null) {
				this.PaintEpilog(this, e);
			}
		}

		[Category("Items")]
		public event PictureViewItemTooltipEventHandler TooltipUpdate;
		protected virtual void OnTooltipUpdate(PictureViewItemTooltipEventArgs e) {
			if(this.TooltipUpdate != null) {
				this.TooltipUpdate(this, e);
			}
		}

		[Category("Items")]
		public event EventHandler SelectionChanged;
		protected virtual void OnSelectionChanged(EventArgs e) {
			if (this.SelectionChanged != null) {
				this.SelectionChanged(this, e);
			}
		}

		[Category("Items")]
		public event PictureViewItemMouseEventHandler ItemMouseDown;
		protected virtual void OnItemMouseDown(PictureViewItemMouseEventArgs e) {
			if (this.ItemMouseDown != null) {
				this.ItemMouseDown(this, e);
			}
		}

		[Category("Items")]
		public event PictureViewItemMouseEventHandler ItemMouseUp;
		protected virtual void OnItemMouseUp(PictureViewItemMouseEventArgs e) {
			if (this.ItemMouseUp != null) {
				this.ItemMouseUp(this, e);
			}
		}

		[Category("Items")]
		public event PictureViewItemMouseEventHandler ItemClick;
		protected virtual void OnItemClick(PictureViewItemMouseEventArgs e) {
			if (this.ItemClick != null) {
				this.ItemClick(this, e);
			}
		}

		[Category("Items")]
		public event PictureViewItemMouseEventHandler ItemDoubleClick;
		protected virtual void OnItemDoubleClick(PictureViewItemMouseEventArgs e) {
			if (this.ItemDoubleClick != null) {
				this.ItemDoubleClick(this, e);
			}
		}

		// General
		protected int ShadeSize {
			get {
				return shadeSize;
			}
		}

		/// <summary>
		/// Normalises the two corners so either drag direction gives a positive size; it stays
		/// empty until the first move after a band starts sets selectionEnd.
		/// </summary>
		protected Rectangle SelectionRectangle {
			get {
				if (selectionOrigin.IsEmpty || selectionEnd.IsEmpty) {
					return Rectangle.Empty;
				}

				int left			= selectionOrigin.X;
				int top				= selectionOrigin.Y;
				int right			= selectionEnd.X;
				int bottom			= selectionEnd.Y;

				if (left > right) {
					left			= right;
					right			= selectionOrigin.X;
				}

				if (top > bottom) {
					top				= bottom;
					bottom			= selectionOrigin.Y;
				}
				return Rectangle.FromLTRB(left, top, right, bottom);
			}
		}

		// Rectangles
		protected virtual Rectangle GetThumbnailRectangle(int imageIndex) {
			int row					= GetImageRow(imageIndex);
			int column				= GetImageColumn(imageIndex);		
			return new Rectangle(new Point(column * ColumnWidth + paddingSize.Width, row * RowHeight + paddingSize.Height), thumbnailSize); 
		}

		/// <summary>
		/// The base returns null. A non-null result means the point is on a subclass's custom
		/// strip, and the mouse handlers then skip item events and selection.
		/// </summary>
		protected virtual PictureViewItem GetCustomBehaviorItem(Point point) {
			return null;
		}

		/// <summary>
		/// Covers the frame plus the custom strip and the full shadeSize, so it is the area used
		/// for paint culling, per-item invalidation and LVM_GETITEMRECT.
		/// </summary>
		public virtual Rectangle GetItemRectangle(int imageIndex) {
			Rectangle rect			= GetThumbnailRectangle(imageIndex);
			rect.Inflate(marginSize);
			rect.Width		   	   += customBehaviorSize.Width + shadeSize;
			rect.Height		   	   += customBehaviorSize.Height + shadeSize;
			return rect;
		}

		/// <summary>
		/// Frame and hit-test area: the thumbnail inflated by the margin on each side.
		/// </summary>
		protected virtual Rectangle GetItemSelectionRectangle(int imageIndex) {
			Rectangle rect			= GetThumbnailRectangle(imageIndex);
			rect.Inflate(marginSize);
			return rect;
		}
		
		/// <summary>
		/// One pixel larger than the frame so that invalidating it also repaints the 1.1 or 2.2 px
		/// border pen.
		/// </summary>
		protected virtual Rectangle GetItemSelectionDrawRectangle(int imageIndex) {
			Rectangle rect			= GetItemSelectionRectangle(imageIndex);
			rect.Inflate(1, 1);
			return rect;
		}

		/// <summary>
		/// Empty when the item has no own Image; DefaultThumbnail is not considered here.
		/// </summary>
		protected virtual Rectangle GetImageRectangle(int imageIndex) {
			Image image				= items[imageIndex].Image;
			if (image != null) {
				return this.GetImageRectangle(imageIndex, image.Size);
			} else {
				return Rectangle.Empty;
			}
		}
		
		protected virtual Rectangle GetImageRectangle(int imageIndex, Size size) {
			Rectangle rect			= GetThumbnailRectangle(imageIndex);
			FitData fit				= ImageUtility.FitIn(size, rect, ContentAlignment.MiddleCenter);
			return fit.Destination;
		}

		protected int GetImageRow(int imageIndex) {
			// Together with GetImageColumn, this divides by thumbnailsPerRow, which the
			// constructor sets to 1 and OnLayout never sets below 1.
			return imageIndex / thumbnailsPerRow;
		}

		protected int GetImageColumn(int imageIndex) {
			return imageIndex % thumbnailsPerRow;
		}
		
		/// <summary>
		/// A positive width puts the strip on the right edge, spanning either the given height or
		/// the full height minus the shadow; otherwise it is a bottom strip the width of the item
		/// minus the shadow.
		/// </summary>
		protected Rectangle GetCustomBehaviorRectangle(int imageIndex) {
			Rectangle rect			= GetItemRectangle(imageIndex);
			if (customBehaviorSize.Width > 0) {
				if (customBehaviorSize.Height > 0) {
					return new Rectangle(rect.Right - customBehaviorSize.Width, rect.Top, customBehaviorSize.Width, customBehaviorSize.Height);
				} else {
					return new Rectangle(rect.Right - customBehaviorSize.Width, rect.Top, customBehaviorSize.Width, rect.Height - shadeSize);
				}
			} else {
				return new Rectangle(rect.Left, rect.Bottom - customBehaviorSize.Height, rect.Width - shadeSize, customBehaviorSize.Height);
			}
		}

		protected Size CustomBehaviorSize {
			get {
				return customBehaviorSize;
			}
			set {
				customBehaviorSize = value;
			}
		}

		protected int ItemsPerLine {
			get {
				return thumbnailsPerRow;
			}
		}

		protected virtual int ColumnWidth {
			get {
				// Unlike RowHeight, it leaves out the shadow: 128 + 40 + 0 = 168 px with the
				// defaults.
				return (thumbnailSize.Width + 2 * paddingSize.Width + customBehaviorSize.Width);
			}
		}

		protected virtual int RowHeight {
			get {
				// A row holds the whole item rectangle, whose custom strip lies below the shadow, with
				// as much room below it as above it: 128 + 40 + 30 + 32 = 230 px with a 30 px strip.
				return (thumbnailSize.Height + 2 * paddingSize.Height + customBehaviorSize.Height + shadeSize);
			}
		}

		/// <summary>
		/// True while a rubber band is being dragged, not when items are selected; OnKeyDown
		/// ignores keys while this holds.
		/// </summary>
		protected bool HasSelection {
			get {
				return (!selectionOrigin.IsEmpty);
			}
		}
	
		// Events

		protected override void OnLayout(LayoutEventArgs levent) {
			base.OnLayout (levent);

			// A zero-sized control, such as a minimised one, keeps its old layout.
			if (Width == 0 || Height == 0) {
				return;
			}

			// Fits as many whole columns as the client width allows, at least one: 520 px / 168 px
			// = 3 columns.
			int numPerRow			= DisplayRectangle.Width / ColumnWidth;
			if (numPerRow == 0) {
				numPerRow			= 1;
			}
			if (numPerRow != thumbnailsPerRow) {
				int lc 				= this.LineCount;
				thumbnailsPerRow 	= numPerRow;
				UpdateScrollState();
				// Repaints unless the grid was a single row before and after the change.
				if (lc != LineCount || lc != 1) {
					Invalidate();
				}
			}

			// Clamps the offset again after a resize, then syncs the native bar.
			SetScrollPos(vScrollPos);
			UpdateScrollState();
		}
		
		protected override void OnPaintBackground(PaintEventArgs e) {
			if (Width == 0 || Height == 0) { 
				return;
			}

			// Handlers receive the clip in content coordinates, while the Graphics itself stays
			// untranslated.
			Rectangle clip			= e.ClipRectangle;
			clip.Offset(0, vScrollPos);
			
			PaintEventArgs backPaintEventArgs = new PaintEventArgs(e.Graphics, clip);
			// Mono paints the foreground with this same Graphics, so the clip is restored below.
			GraphicsState state = e.Graphics.Save();
			OnPaintBackgroundProlog(backPaintEventArgs);
			
			for (int i = 0; i < items.Count; i++) {
				OnPaintBackgroundItem(new PictureViewItemPaintEventArgs(e.Graphics, clip, items[i]));
			}

			OnPaintBackgroundEpilog(backPaintEventArgs);

			// Fills the background only after each item has cut its image out of the clip.
			base.OnPaintBackground(e);
			e.Graphics.Restore(state);
		}
		
		protected override void OnPaint(PaintEventArgs e) {
			if (Width == 0 || Height == 0) { 
				return;
			}


			// The container keeps the scroll transform and quality settings from leaking into
			// base.OnPaint, and the finally block ends it even when a handler throws.
			GraphicsContainer container 		= e.Graphics.BeginContainer();
			try {
				e.Graphics.TranslateTransform(0, -vScrollPos);
			
				Rectangle clip 					= e.ClipRectangle;
				clip.Offset(0, vScrollPos);
			
				PictureViewPaintBag bag			= new PictureViewPaintBag();
			
				e.Graphics.InterpolationMode	= InterpolationMode.High;
				e.Graphics.SmoothingMode		= SmoothingMode.HighQuality;
				e.Graphics.CompositingQuality	= CompositingQuality.HighQuality;
				e.Graphics.TextRenderingHint 	= System.Drawing.Text.TextRenderingHint.AntiAlias;

				// The text format, brushes and font are disposed when these scopes end, so
				// handlers may use them only during the paint events.
				using (StringFormat textFormat = bag.TextFormat					= new StringFormat()) {
				using (SolidBrush textBrush = new SolidBrush(this.ForeColor)) {
					bag.TextBrush											= textBrush;
				using (Font font = bag.TextFont								= new Font(this.Font.FontFamily, (float)7.5, this.Font.Style)) {
				using (SolidBrush fillBrush = new SolidBrush(ControlColor.SelectionBackground)) {
					bag.SelectionFill = fillBrush;

					bag.TextFormat.Alignment	= StringAlignment.Center;
					bag.TextFormat.Trimming		= StringTrimming.EllipsisCharacter;
					bag.TextFormat.FormatFlags |= StringFormatFlags.NoWrap;

					PictureViewPaintBagEventArgs paintEventArgs					= new PictureViewPaintBagEventArgs(e.Graphics, clip, bag);
					OnPaintProlog(paintEventArgs);

					for (int n = 0; n < items.Count; n++) {
						// Only items whose full rectangle meets the content-space clip are
						// painted.
						if (clip.IntersectsWith(this.GetItemRectangle(n))) {
							PictureViewItem item								= items[n];
							bool i_selected										= item.Selected;
							Color lightColor									= lightItemColor;
							// Selected items get the Highlight color and a 2 px border; the
							// hovered item gets a Highlight border either way.
							Color darkColor										= (i_selected ? SystemColors.Highlight : darkItemColor);
							int thickness										= (i_selected ? 2 : 1);
				
							Color selectedBorderColor							= darkColor;
							Color borderColor									= (hotItem == item) ? SystemColors.Highlight : selectedBorderColor;

							if (!item.Available) {
								// For unavailable items, each channel moves halfway toward the
								// color's own brightness level and is then lightened, giving a
								// faded tone.
								float brightness								= darkColor.GetBrightness();
								darkColor										= ControlPaint.LightLight(Color.FromArgb(darkColor.A, (int)((darkColor.R + brightness*255)/2), (int)((darkColor.G + brightness*255)/2), (int)((darkColor.B + brightness*255)/2)));
							}

							bag.BorderSize										= thickness;
							bag.BorderColor										= borderColor;
							bag.ItemDarkColor									= darkColor;
							bag.ItemLightColor									= lightColor;
							Rectangle selectRect								= this.GetItemSelectionRectangle(n);

							// Each brush, pen and path here is recreated and disposed for every
							// item, so the bag holds them only while that item's paint events run.
							using (LinearGradientBrush brush 					= new LinearGradientBrush(selectRect, Color.Transparent, Color.Transparent, LinearGradientMode.Vertical))
							using (LinearGradientBrush innerBorderBrush 		= (LinearGradientBrush)(bag.InnerBorderBrush					= new LinearGradientBrush(selectRect, darkColor, lightColor, 45)))
							using (Pen borderPen								= bag.BorderPen							= new Pen(borderColor, thickness * 1.1f))
							using (GraphicsPath path							= bag.ItemPath							= Shapes.RoundRect(selectRect, roundRadius)) {
								// The vertical gradient stays light for the top 80 percent, then
								// passes through a darker band near the bottom edge.
								ColorBlend colors								= new ColorBlend();
								colors.Positions								= new float[] { 0.0F, 0.8F, 0.9F, 1.0F };
								colors.Colors									= new Color[] { lightColor, ControlPaint.LightLight(darkColor), darkColor, ControlPaint.LightLight(darkColor) };

								brush.InterpolationColors						= colors;
								bag.ItemBrush									= brush;

								OnPaintItem(new PictureViewItemPaintBagEventArgs(e.Graphics, clip, bag, item));
							}
						}
					}

					OnPaintEpilog(paintEventArgs);

					// The band is drawn last, above the items and the epilog output, still under
					// the scroll transform.
					Rectangle selRect											= this.SelectionRectangle;
					if (!selRect.IsEmpty) {
						Graphics g												= e.Graphics;
						g.FillRectangle(bag.SelectionFill, selRect);
						ControlPaint.DrawBorder(g, selRect, ControlColor.Selection, ButtonBorderStyle.Solid);
					}
					bag.Clear();
				} //fillbrush
				} //font
				} //textBrush
				} //format
			} finally {
				e.Graphics.EndContainer(container);
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Like the two methods below, it compares against the constructor defaults (128, 20 and 7)
		/// so the designer writes only changed values.
		/// </summary>
		internal bool ShouldSerializeThumbnailSize() {
			return	thumbnailSize.Width 	!= 128 |
					thumbnailSize.Height 	!= 128;
		}

		internal bool ShouldSerializePadding() {
			return	paddingSize.Width 		!= 20 |
					paddingSize.Height 		!= 20;
		}

		internal bool ShouldSerializeMargin() {
			return	this.marginSize.Width 	!= 7 |
					this.marginSize.Height 	!= 7;
		}

		internal bool ShouldSerializeBackColor() {
			return this.backColor != SystemColors.Window;
		}
	
		/// <summary>
		/// Each tick replays OnMouseMove at the current cursor, so a cursor held 30 px below the
		/// bottom scrolls 30 px every 40 ms.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e) {
			// Scroll the page while we're doing a multi-select
			OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, this.MousePosition.X, this.MousePosition.Y, 0));
			// The synthetic move turns the timer off when the cursor is back inside, so it keeps
			// ticking only while OnMouseMove asks for it.
		}

		/// <summary>
		/// Refresh repaints synchronously, and only outside a BeginUpdate batch.
		/// </summary>
		internal void InternalUpdate() {
			if (inUpdateCount == 0) {
				UpdateScrollState();
				Refresh();
			}
		}

		/// <summary>
		/// The item's area is invalidated even inside a batch, so it repaints with the next paint;
		/// only the immediate Update waits for the batch to end.
		/// </summary>
		internal void InternalUpdate(int index) {
			Rectangle rect 		= GetItemRectangle(index);
			rect.Offset(0, -vScrollPos);
			Invalidate(rect);

			if (inUpdateCount == 0) {
				Update();
			}
		}

		private int LineCount {
			get {
				// Ceiling division: 10 items at 3 per row give 4 lines, and 0 items give 0.
				return (items.Count + thumbnailsPerRow - 1) / thumbnailsPerRow;
			}
		}

		/// <summary>
		/// Recomputes the content height and clamps the offset; the upper clamp runs first, so
		/// content shorter than the client gives a negative limit that the lower clamp then resets
		/// to 0.
		/// </summary>
		private void UpdateScrollState() {
			if (thumbnailsPerRow == 0) {
				return;
			}

			int vPage 								= LineCount * RowHeight;
			this.vScrollPage						= vPage;
			if (vScrollPos > vScrollPage - this.ClientSize.Height) {
				vScrollPos 							= vScrollPage - this.ClientSize.Height;
			}
			if (vScrollPos < 0) {
				vScrollPos = 0;
			}
			if (IsHandleCreated && (this.scrollBars & ScrollBars.Vertical) != 0) {
				ScrollInfo si 						= new ScrollInfo();
				// DisableNoScroll keeps the bar visible but disabled when everything fits; Max is
				// the content height and Page the visible height.
				si.Mask								=	ScrollInfoMask.Range |
														ScrollInfoMask.Page |
														ScrollInfoMask.Pos |
														ScrollInfoMask.DisableNoScroll |
														ScrollInfoMask.TrackPos;
				si.Min								= 0;
				si.Max								= vPage;
				si.Page								= this.DisplayRectangle.Height;
				si.Pos								= vScrollPos;
				Win32.SetScrollInfo(new HandleRef(this, this.Handle), ScrollBarFlags.Vertical, si, true);
			}
		}

		private void SetScrollPos(int newVScrollPos) {
			SetScrollPos(newVScrollPos, true);
		}

		/// <summary>
		/// Clamps the offset and, if it changed, moves the existing pixels by dy with
		/// ScrollWindowEx and invalidates the strip that is uncovered. sendMouseMove replays a
		/// mouse move so the hot item and band follow the new offset; OnMouseMove passes false so
		/// that it does not call itself again.
		/// </summary>
		private void SetScrollPos(int newVScrollPos, bool sendMouseMove) {
			if (newVScrollPos + ClientRectangle.Height > this.vScrollPage) {
				newVScrollPos = vScrollPage - ClientRectangle.Height;
			}
			if (newVScrollPos < 0) {
				newVScrollPos 			= 0;
			}
			
			if (newVScrollPos != this.vScrollPos) {
				// Positive when scrolling up, because the content then moves down in the window.
				int dy 					= this.vScrollPos - newVScrollPos;
				this.vScrollPos 		= newVScrollPos;
				if (IsHandleCreated) {
					if (sendMouseMove) {
						OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, this.MousePosition.X, this.MousePosition.Y, 0));
					}
					ScrollFlags flags 				= ScrollFlags.Invalidate;
					Win32.ScrollWindowEx(new HandleRef(this, this.Handle), 0, dy, (RECT)ClientRectangle, null, Win32.NullHandleRef, null, flags);
				}
			}
		}

		private void UpdateFolderPageShade() {
			// Capped at a quarter of the thumbnail's shorter side plus one: 30 px for 128 px
			// thumbnails, 17 px for 64 px ones.
			appliedFolderPageSize				= Math.Min(folderPageSize, Math.Min(thumbnailSize.Width / 4, thumbnailSize.Height / 4) + 1);

			// Three blur radii of extra room leave space for the blur to spread.
			Bitmap shade						= new Bitmap(appliedFolderPageSize + 3 * appliedShadeSize, appliedFolderPageSize + 3 * appliedShadeSize);
			using (Graphics g = Graphics.FromImage(shade)) {
			using (Brush brush = new SolidBrush(shadeColor)) {
			using (GraphicsPath path = Shapes.RoundRect(new Rectangle(0,0,appliedFolderPageSize + appliedShadeSize, appliedFolderPageSize + appliedShadeSize), roundRadius)) {
				g.Clear(Color.Transparent);
				g.CompositingQuality 		= CompositingQuality.HighQuality;
				g.InterpolationMode 		= InterpolationMode.High;
				g.SmoothingMode 			= SmoothingMode.HighQuality;
				g.FillPath(brush, path);
			}
			}
			}

			Filters.GaussianBlur(shade, (float)appliedShadeSize);

			// The old bitmap is disposed only after the new one exists.
			if (folderPageShadeImage != null) {
				folderPageShadeImage.Dispose();
			}
			folderPageShadeImage 				= shade;
		}

		private void UpdateShade() {
			// Both values grow with the thumbnail: 128 px gives a radius of 7 and a shade of 9,
			// and 32 px gives 3 and 3.
			roundRadius							= Math.Min(7, Math.Min(thumbnailSize.Width / 16, thumbnailSize.Height / 16) + 1);
			appliedShadeSize					= Math.Min(shadeSize, Math.Min(thumbnailSize.Width / 16, thumbnailSize.Height / 16) + 1);

			// The rounded rectangle starts at (15, 15), leaving 15 px of room above and left and
			// 15 px plus the blur radius below and right for the blur to spread.
			Bitmap shade						= new Bitmap(thumbnailSize.Width + 10 + 30 + appliedShadeSize, thumbnailSize.Height + 10 + 30 + appliedShadeSize);
			using (Graphics g = Graphics.FromImage(shade)) {
			using (Brush brush = new SolidBrush(shadeColor)) {
			using (GraphicsPath path = Shapes.RoundRect(new Rectangle(15,15,thumbnailSize.Width + 10, thumbnailSize.Height + 10), roundRadius)) {
				g.CompositingQuality 		= CompositingQuality.HighQuality;
				g.InterpolationMode 		= InterpolationMode.High;
				g.SmoothingMode 			= SmoothingMode.HighQuality;
				g.FillPath(brush, path);
			}
			}
			}

			Filters.GaussianBlur(shade, (float)appliedShadeSize);

			if (shadeImage != null) {
				shadeImage.Dispose();
			}
			shadeImage 							= shade;
		}

		protected override void WndProc(ref Message m) {
			// Answers a few list-view messages as if the control were a list view, swallows
			// horizontal scrolling and passes everything else to the base handler.
			switch (m.Msg) {
				case 0x1004: // LVM_GETITEMCOUNT
					WmGetItemCount(ref m);
					break;
				case 0x0114: // WM_HSCROLL
					break;
				case 0x0115: // WM_VSCROLL
					WmVScroll(ref m);
					break;
				case 0x100E: // LVM_GETITEMRECT
					WmGetItemRect(ref m);
					break;
				case 0x102B: // LVM_SETITEMSTATE
					WmSetItemState(ref m);
					break;
				case 0x102C: // LVM_GETITEMSTATE
					WmGetItemState(ref m);
					break;
				case 0x1037: // LVM_GETEXTENDEDLISTVIEWSTYLE
					WmGetExtendedListViewStyle(ref m);
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		protected override CreateParams CreateParams {
			get {
				CreateParams cp					= base.CreateParams;

				switch (this.borderStyle) {
					case BorderStyle.Fixed3D:
						cp.ExStyle				|= 0x00000200; // WS_EX_CLIENTEDGE
						break;
					case BorderStyle.FixedSingle:
						cp.Style				|= 0x00800000; // WS_BORDER
						break;
				}

				// Always requested, whatever the ScrollBars property says.
				cp.Style						|= 0x00200000; // WS_VSCROLL

				return cp;
			}
		}
	
		private void WmVScroll(ref Message m) {
			// A non-zero lParam means the message comes from a separate scroll bar control, not
			// from the window's own bar, so default handling applies.
			if (m.LParam != IntPtr.Zero) {
				base.WndProc(ref m);
			} else {
				int newVScrollPos = vScrollPos;

				VScrollBarCommand vsc;
				vsc 					= (VScrollBarCommand)Util.LOWORD(m.WParam);

				switch (vsc) {
					case VScrollBarCommand.ThumbPosition:
						newVScrollPos	= Util.HIWORD(m.WParam);
						break;
					case VScrollBarCommand.ThumbTrack:
						newVScrollPos	= Util.HIWORD(m.WParam);
						break;
					case VScrollBarCommand.Top:
						newVScrollPos	= 0;
						break;
					case VScrollBarCommand.Bottom:
						// Asks for the whole content height; SetScrollPos clamps it to the last
						// full page.
						newVScrollPos	= vScrollPage;
						break;
					case VScrollBarCommand.LineUp:
						newVScrollPos	= vScrollPos - scrollSpeed;
						break;
					case VScrollBarCommand.LineDown:
						newVScrollPos	= vScrollPos + scrollSpeed;
						break;
					case VScrollBarCommand.PageUp:
						newVScrollPos	= vScrollPos - ClientRectangle.Height;
						break;
					case VScrollBarCommand.PageDown:
						newVScrollPos	= vScrollPos + ClientRectangle.Height;
						break;
					case VScrollBarCommand.EndScroll:
						// Ending a scroll changes nothing, so it returns before any clamp or
						// redraw.
						return;
					default:
						break;
				}
				SetScrollPos(newVScrollPos);
				UpdateScrollState();
			}
		}
	
		private void WmGetItemCount(ref Message m) {
			m.Result 						= new IntPtr(items.Count);
		}
	
		/// <summary>
		/// wParam is the item index and lParam points to an LV_ITEM whose state and mask go to
		/// ProcessSetItemState; afterwards only that item is repainted.
		/// </summary>
		private void WmSetItemState(ref Message m) { 
			int i 							= (int)m.WParam;
			LV_ITEM itemData				= (LV_ITEM)Marshal.PtrToStructure(m.LParam, typeof(LV_ITEM));
			this.ProcessSetItemState(this.Items[i], (ItemStates)itemData.state, (ItemStates)itemData.stateMask);
			this.InternalUpdate(i);
		}
	
		private void WmGetExtendedListViewStyle(ref Message m) {
			m.Result						= (IntPtr)this.ProcessGetExtendedListViewStyle();
		}
	
		protected virtual int ProcessGetExtendedListViewStyle() {
			return 0x00018000; // LVS_EX_BORDERSELECT | LVS_EX_DOUBLEBUFFER
		}
	
		/// <summary>
		/// Only bits present in the mask change: mask Selected with state 0 deselects, and a mask
		/// without Selected leaves the item alone.
		/// </summary>
		protected virtual void ProcessSetItemState(PictureViewItem item, ItemStates state, ItemStates mask) {
			if ((mask & ItemStates.Selected) != 0) {
				item.Selected			= (state & ItemStates.Selected) != 0;
			}
		}
	
		private void WmGetItemState(ref Message m) {
			int i							= (int)m.WParam;
			m.Result						= (IntPtr)this.ProcessGetItemState(this.Items[i], (ItemStates)(int)m.LParam);
		}

		/// <summary>
		/// Reports Selected only when the mask asks for it and the item is selected; every other
		/// bit reads as clear.
		/// </summary>
		protected virtual ItemStates ProcessGetItemState(PictureViewItem item, ItemStates mask) {
			ItemStates state		= 0;
			state					= state | (mask & (item.Selected ? ItemStates.Selected : 0));
			return					state;
		}
		
		/// <summary>
		/// Writes the content-space rectangle from GetItemRectangle into the caller's RECT at
		/// lParam and returns 1.
		/// </summary>
		private void WmGetItemRect(ref Message m) {
			int id					= (int)m.WParam;

			RECT rrc				= (RECT)this.GetItemRectangle(id);
			Marshal.StructureToPtr(rrc, m.LParam, false);
			
			m.Result				= (IntPtr)1;
		}

		// Events
		protected override void OnMouseWheel(MouseEventArgs e) {
			// One notch (Delta 120) scrolls one row; with 200 px rows, a notch away from the user
			// moves the view up 200 px.
			int vsd					= vScrollPos - e.Delta * RowHeight / 120;
			SetScrollPos(vsd);
			this.UpdateScrollState();
			base.OnMouseWheel(e);
			this.UpdateTooltip();
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			// Takes focus so that the arrow keys and Ctrl+A reach OnKeyDown.
			Focus();

			Point a					= new Point(e.X, e.Y);

			bool custom				= GetCustomBehaviorItem(a) != null;

			// Fire ItemMouseDown
			PictureViewItem item	= GetItemAt(a);
			if (item != null && !custom) {
				Rectangle r			= GetItemRectangle(item.Index);
				r.Offset(0, -this.vScrollPos);
				// The item point is made relative to the item rectangle's top-left, in client
				// coordinates.
				OnItemMouseDown(new PictureViewItemMouseEventArgs(item, a, a - new Size(r.Location), e.Button));
			}

			// Left button: begin selection
			if (!custom) {
				if (e.Button == MouseButtons.Left) {
					if (item != null) {
						// A plain click selects only this item, Shift selects the range from the
						// first selected item, Shift+Ctrl adds that range to the selection, and
						// Ctrl alone toggles the item.
						if ((ModifierKeys & (Keys.Shift | Keys.Control)) == 0) {
							this.selectedItems.Clear();
							item.Selected					= true;
							Invalidate();
							OnSelectionChanged(new EventArgs());
						} else if ((ModifierKeys & (Keys.Shift)) != 0) {
							PictureViewItem first			= this.selectedItems.First;
							if (first != null) {
								int f						= first.Index;
								int c						= item.Index;
								if ((ModifierKeys & Keys.Control) == 0) {
									this.selectedItems.Clear();
								}
								int step					= (c >= f) ? 1 : -1;
								// The loop walks in either direction and includes both ends. When
								// the clicked item equals the first, the loop selects just that item.
								for (int i = f; i != c + step; i += step) {
									this.items[i].Selected	= true;
								}
							} else {
								this.selectedItems.Clear();
								item.Selected				= true;
							}
							Invalidate();
							OnSelectionChanged(new EventArgs());
						} else {
							item.Selected 					= !item.Selected;
							Rectangle r						= GetItemSelectionDrawRectangle(item.Index);
							r.Offset(0, -this.vScrollPos);
							Invalidate(r);
							OnSelectionChanged(new EventArgs());
						}
					} else {
						// A click on empty space clears the selection unless a modifier is held,
						// then starts a band in content coordinates and snapshots the current
						// selection.
						if ((ModifierKeys & (Keys.Shift | Keys.Control)) == 0) {
							this.selectedItems.Clear();
							Invalidate();
							OnSelectionChanged(new EventArgs());
						}
						selectionEnd					= Point.Empty;
						selectionOrigin					= a + new Size(0, vScrollPos);
						selectedItems.CopyTo(this.previouslySelectedItems);
					}
				} else if (e.Button == MouseButtons.Right) {
					// A right click on an item that is already selected keeps the selection, while
					// a right click on an unselected item selects only that item.
					if ((ModifierKeys & (Keys.Shift | Keys.Control)) == 0) {
						if (item == null) {
							this.selectedItems.Clear();
							Invalidate();
							OnSelectionChanged(new EventArgs());
						} else if (!item.Selected) {
							this.selectedItems.Clear();
							item.Selected					= true;
							Invalidate();
							OnSelectionChanged(new EventArgs());
						}
					}
					// A right click on empty space also starts a band.
					if (item == null) {
						selectionEnd						= Point.Empty;
						selectionOrigin						= a + new Size(0, vScrollPos);
						selectedItems.CopyTo(this.previouslySelectedItems);
					}
				}
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			Point a					= new Point(e.X, e.Y);
			Rectangle selection		= SelectionRectangle;
			// Invalidates the band's area, shifted to client coordinates, to erase it, then ends
			// the band; the timer stops on the next OnMouseMove, which no longer sees a band.
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
				if (!selection.IsEmpty) {
					selection.Offset(0, -vScrollPos);
					Invalidate(selection);
				}
			}
			this.previouslySelectedItems.Clear();
			selectionEnd			= Point.Empty;
			selectionOrigin			= Point.Empty;

			bool custom				= GetCustomBehaviorItem(a) != null;

			PictureViewItem item	= GetItemAt(a);
			if (item != null && !custom) {
				selection			= GetItemRectangle(item.Index);
				selection.Offset(0, -vScrollPos);

				OnItemMouseUp(new PictureViewItemMouseEventArgs(item, a, a - new Size(selection.Location), e.Button));
			}

			base.OnMouseUp(e);
		}
		
		protected override void OnMouseMove(MouseEventArgs e) {
			Point a = new Point(e.X, e.Y);

			if (this.HasSelection) {
				// hd is how far the cursor is above the top edge and bd how far it is below the
				// bottom; the view scrolls by that distance, so y = -12 scrolls up 12 px.
				int hd				= -a.Y;
				int bd				= a.Y - ClientRectangle.Height;
				if (hd > 0) {
					SetScrollPos(vScrollPos - hd, false);
				} else if (bd > 0) {
					SetScrollPos(vScrollPos + bd, false);
				}
				if (hd > 0 || bd > 0) {
					UpdateScrollState();
					timer.Enabled 	= true;
				} else {
					timer.Enabled 	= false;
				}
			} else {
				timer.Enabled 		= false;
			}

			
			Rectangle rect			= Rectangle.Empty;
			PictureViewItem item	= this.GetItemAt(a);

			// Collects the old and new hot item frames into the dirty rectangle.
			if (item != hotItem) {
				if (hotItem != null) {
					rect			= Rectangle.Union(rect, GetItemSelectionDrawRectangle(hotItem.Index));
				}
				hotItem 			= item;
				if (hotItem != null) {   
					rect			= Rectangle.Union(rect, GetItemSelectionDrawRectangle(hotItem.Index));
				}
			}

			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
				if (!selectionOrigin.IsEmpty) {
					Rectangle oldSelection 												= SelectionRectangle;

					selectionEnd 														= a + new Size(0, vScrollPos);
					Rectangle selection													= SelectionRectangle;

					rect																= Rectangle.Union(rect, oldSelection);
					rect																= Rectangle.Union(rect, selection);

					foreach (PictureViewItem k in items) {
						Rectangle iRect												= GetItemSelectionRectangle(k.Index);
						// With Ctrl held, an item that was selected before the drag is toggled off
						// while under the band; without Ctrl, items under the band are selected.
						bool c															= ((ModifierKeys & Keys.Control) == 0) ? false : previouslySelectedItems.Contains(k);

						if (selection.IntersectsWith(iRect)) {
							k.Selected													= !c;
						} else if (!oldSelection.IsEmpty && oldSelection.IntersectsWith(iRect)) {
							k.Selected													= c;
						}

						// With Shift held, a selected item is dropped from the snapshot, so later
						// Ctrl passes no longer count it as previously selected.
						if ((ModifierKeys & Keys.Shift) != 0 && k.Selected && previouslySelectedItems.Contains(k)) {
							previouslySelectedItems.Remove(k);
						}

						Rectangle iDraw												= GetItemSelectionDrawRectangle(k.Index);
						if (selection.IntersectsWith(iDraw) || oldSelection.IntersectsWith(iDraw)) {
							rect													= Rectangle.Union(rect, iDraw);
						}
					}
					// Raised on every move while a band is active, even if no item changed.
					OnSelectionChanged(new EventArgs());
				}
			}

			// Dirty areas gathered in content coordinates are shifted to client coordinates before
			// invalidating.
			rect.Offset(0, -this.vScrollPos);
			Invalidate(rect);

			a.Offset(0, -vScrollPos);

			if (a != mousePosition) {
				mousePosition 	= a;
				UpdateTooltip();
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			// Drops the hover highlight so that no border stays lit after the cursor leaves.
			if (hotItem != null) {
				Rectangle rect	= GetItemSelectionDrawRectangle(hotItem.Index);
				rect.Offset(0, -this.vScrollPos);
				Invalidate(rect);
				hotItem 		= null;
			}
		}

		protected override void OnClick(EventArgs e) {
			// EventArgs carries no position, so the current cursor position is used and the button
			// is always reported as Left; OnDoubleClick below does the same.
			Point p				= MousePosition;

			bool custom			= GetCustomBehaviorItem(p) != null;

			PictureViewItem item= GetItemAt(p);
			if (item != null && !custom) {
				Rectangle r		= GetItemRectangle(item.Index);
				r.Offset(0, -this.vScrollPos);
				OnItemClick(new PictureViewItemMouseEventArgs(item, p, p - new Size(r.Location), MouseButtons.Left));

			}

			base.OnClick(e);
		}

		protected override void OnDoubleClick(EventArgs e) {
			Point p				= MousePosition;

			bool custom			= GetCustomBehaviorItem(p) != null;

			PictureViewItem item = GetItemAt(p);
			if (item != null && !custom) {
				Rectangle r		= GetItemRectangle(item.Index);
				r.Offset(0, -this.vScrollPos);
				OnItemDoubleClick(new PictureViewItemMouseEventArgs(item, p, p - new Size(r.Location), MouseButtons.Left));
			}

			base.OnDoubleClick(e);
		}

		protected override bool IsInputKey(Keys keyData) {
			// The low 16 bits hold the key code and the rest the modifiers; Ctrl+A counts only
			// with exactly the Control modifier.
			WinFormsKeys key 	= keyData & (Keys)0xFFFF;
			WinFormsKeys mod	= keyData & (Keys)~0xFFFF;
			if (mod == WinFormsKeys.Control && key == WinFormsKeys.A) {
				return true;
			} else {
				switch (key) {
					// Claiming the arrow keys stops the form from using them to move focus between
					// controls.
					case WinFormsKeys.Up:
					case WinFormsKeys.Down:
					case WinFormsKeys.Left:
					case WinFormsKeys.Right:
						return true;
				}
			}

			return base.IsInputKey(keyData);
		}

        protected override void OnKeyDown(KeyEventArgs e) {
            // Keys are ignored during a band drag.
            if (!this.HasSelection) {
                switch (e.KeyCode) {
                    case Keys.A: {
                        // Ctrl+A selects all items and Ctrl+Shift+A clears all.
                        if (e.Control) {
                            foreach (PictureViewItem item in items)
                                item.Selected = !e.Shift;

                            this.OnSelectionChanged(new EventArgs());
                            this.Invalidate();
                            e.Handled = true;
                        }
                    }; break;

                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down: {
                        if (!e.Alt) {
                            if (e.Shift) {
                                int x = -1;

                                // Shift extends from the first selected item (the anchor) to a
                                // target one step from the last selected item, or from index 0
                                // when nothing is selected.
                                PictureViewItem first = selectedItems.First;
                                int startIndex = (first != null ? first.Index : 0);
                                PictureViewItem last = selectedItems.Last;
                                int lastIndex = (last != null ? last.Index : 0);
                                int currentRow = lastIndex / thumbnailsPerRow;
                                int leftmostIndex = currentRow * thumbnailsPerRow;

                                int rightmostIndex = (currentRow * thumbnailsPerRow) + thumbnailsPerRow - 1;
                                if (rightmostIndex >= items.Count)
                                    rightmostIndex = items.Count - 1;

                                switch (e.KeyCode) {
                                    case Keys.Up:
                                        if (currentRow > 0) x = lastIndex - thumbnailsPerRow;
                                        else x = lastIndex;
                                        break;
                                    case Keys.Left:
                                        if (lastIndex > leftmostIndex) x = lastIndex - 1;
                                        else x = lastIndex;
                                        break;
                                    case Keys.Down:
                                        // Down moves only when a full row below exists: with 10
                                        // items in 4 columns, index 6 stays put because index 10
                                        // does not exist.
                                        if (lastIndex < this.Items.Count - thumbnailsPerRow) x = lastIndex + thumbnailsPerRow;
                                        else x = lastIndex;
                                        break;
                                    case Keys.Right:
                                        // Left and Right stay inside the current row; at an edge
                                        // the target is the item itself.
                                        if (lastIndex < rightmostIndex) x = lastIndex + 1;
                                        else x = lastIndex;
                                        break;
                                }

                                this.SelectedItems.Clear();
                                if (startIndex < items.Count && x >= 0 && x < items.Count) {
                                    // Walks from the anchor to the target in either direction:
                                    // anchor 2, last 5, Down with 4 columns gives target 9 and
                                    // selects 2 through 9.
                                    int step = Math.Sign(x - startIndex);
                                    if (x != startIndex) {
                                        for (int i = startIndex; i != x + step; i += step) {
                                            items[i].Selected = true;
                                        }
                                    } else {
                                        items[startIndex].Selected = true;
                                    }
                                }

                                this.OnSelectionChanged(new EventArgs());
                                this.Invalidate();
                                e.Handled = true;
                            } else if (!e.Control) {
                                int x = -1;

                                PictureViewItem last = selectedItems.Last;
                                int lastIndex = (last != null ? last.Index : 0);
                                int currentRow = lastIndex / thumbnailsPerRow;
                                int leftmostIndex = currentRow * thumbnailsPerRow;

                                int rightmostIndex = (currentRow * thumbnailsPerRow) + thumbnailsPerRow - 1;
                                if (rightmostIndex >= items.Count)
                                    rightmostIndex = items.Count - 1;

                                switch (e.KeyCode) {
                                    case Keys.Up:
                                        if (currentRow > 0) x = lastIndex - thumbnailsPerRow;
                                        else x = lastIndex;
                                        break;
                                    case Keys.Left:
                                        if (lastIndex > leftmostIndex) x = lastIndex - 1;
                                        else x = lastIndex;
                                        break;
                                    case Keys.Down:
                                        if (lastIndex < this.Items.Count - thumbnailsPerRow) x = lastIndex + thumbnailsPerRow;
                                        else x = lastIndex;
                                        break;
                                    case Keys.Right:
                                        if (lastIndex < rightmostIndex) x = lastIndex + 1;
                                        else x = lastIndex;
                                        break;
                                }

                                this.SelectedItems.Clear();
                                if (x >= 0 && x < items.Count) {
                                    items[x].Selected = true;
                                }

                                this.OnSelectionChanged(new EventArgs());
                                this.Invalidate();
                                e.Handled = true;
                            }
                        }
                    }; break;

                }
            }

            base.OnKeyDown(e);
        }

		/// <summary>
		/// The timer belongs to components, so Dispose releases it with the container.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			// 
			// timer
			// 
			this.timer.Interval = 40;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
		}
	}
}
