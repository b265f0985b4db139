/*
 * A Windows Forms control that lays items out in columns. Each column is filled top to bottom with
 * as many rows as fit the client height, and the list scrolls only horizontally through the native
 * scroll bar. Items and selection live in MulticolumnListItemCollection instances whose change
 * hooks call InternalUpdate, which rebuilds the scroll range and repaints unless
 * BeginUpdate/EndUpdate batching is active. Painting is split: WM_ERASEBKGND fills the area
 * outside the item cells, and OnPaint draws the cells into an offscreen bitmap shifted by
 * hScrollPos. OnLayout, WmHScroll and OnMouseWheel all go through SetScrollPos and
 * UpdateScrollState, which keep hScrollPos between zero and the content width minus the client
 * width.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Gardatra.Drawing;
using Gardatra.Windows.Forms.Gdi;
using Gardatra.Windows.Forms.Interop;
using HScrollBarCommand = Gardatra.Windows.Forms.Interop.Win32.HScrollBarCommand;
using ScrollBarFlags = Gardatra.Windows.Forms.Interop.Win32.ScrollBarFlags;
using ScrollFlags = Gardatra.Windows.Forms.Interop.Win32.ScrollFlags;
using ScrollInfo = Gardatra.Windows.Forms.Interop.Win32.ScrollInfo;
using ScrollInfoMask = Gardatra.Windows.Forms.Interop.Win32.ScrollInfoMask;
using Util = Gardatra.Windows.Forms.Interop.Win32.Util;

namespace Gardatra.Windows.Forms
{
	public class MulticolumnList : Control
	{
		/// <summary>
		/// Pixels moved by one scroll-bar arrow click (LineLeft or LineRight).
		/// </summary>
		const int scrollSpeed = 20;
		int columnWidth = 100;
		int itemHeight = 20;
		int leftMargin = 1;
		int iconSpace = 20;
		Color backColor = SystemColors.Window;
		BorderStyle borderStyle = BorderStyle.Fixed3D;
		/// <summary>
		/// Rows per column as cached by OnLayout from DisplayRectangle, never below 1; ColumnCount,
		/// GetItemAt and OnPaint use it, while GetItemColumn and GetItemRow recompute from
		/// ItemCountByColumn.
		/// </summary>
		int itemByColumn = 1;
		/// <summary>
		/// Drag-selection corners in content coordinates (client X plus hScrollPos); Point.Empty
		/// marks a corner as unset.
		/// </summary>
		Point selectionOrigin = Point.Empty, selectionEnd = Point.Empty;
		MulticolumnListItemCollection items;
		MulticolumnListItemCollection selectedItems;
		AlphaImageList imageList;
		int inUpdateCount;
		/// <summary>
		/// Horizontal offset in pixels from the left edge of the content, clamped by SetScrollPos
		/// and UpdateScrollState.
		/// </summary>
		int hScrollPos;
		/// <summary>
		/// Holds the total content width, ColumnCount times columnWidth, as recomputed by
		/// UpdateScrollState; it is the scroll range, not the visible width.
		/// </summary>
		int hScrollPage;
		/// <summary>
		/// Snapshot of SelectedItems taken when a drag selection starts on empty space; emptied on
		/// mouse up.
		/// </summary>
		MulticolumnListItemCollection previouslySelectedItems;
		IComparer sorter;
		System.ComponentModel.Container components = null;
		/// <summary>
		/// Native bitmap built from BackgroundImage and used by both the erase and paint paths;
		/// this control disposes it.
		/// </summary>
		GdiBitmap backgroundBitmap;

		/// <summary>
		/// Items is the only collection created with manageItems true, so only it attaches items to
		/// this list; the selection and snapshot collections just hold references.
		/// </summary>
		public MulticolumnList()
		{
			InitializeComponent();

			items = new MulticolumnListItemCollection(this, true);
			selectedItems = new MulticolumnListItemCollection(this, false);
			previouslySelectedItems = new MulticolumnListItemCollection(this, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (backgroundBitmap != null)
				{
					backgroundBitmap.Dispose();
					backgroundBitmap = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Works on the HDC passed in WParam: clips out the occupied cells, draws the background
		/// image anchored to the bottom-right corner, clips that out too, and fills what remains
		/// with BackColor. The DC state is saved and restored so these clip changes do not carry
		/// over to later drawing on the same DC.
		/// </summary>
		private void WmEraseBackground(ref Message m)
		{
			using (DeviceContext eraseDC = DeviceContext.Attach(m.WParam))
			{
				DeviceContextState state = eraseDC.Save();

				try
				{
					if (Items.Count != 0)
					{
						int lastIdx = Items.Count - 1,
						lastCol = GetItemColumn(lastIdx),
						lastRow = GetItemRow(lastIdx);
						// With 3 rows of 20 px and last index 7 (column 2, row 1), this removes x
						// 0..200 by y 0..60, and the next exclusion removes column 2 rows 0 and 1.
						if (lastCol > 0)
						{
							eraseDC.ExcludeClip(new Rectangle(0, 0, columnWidth * lastCol, itemByColumn * itemHeight));
						}
						eraseDC.ExcludeClip(new Rectangle(columnWidth * lastCol, 0, columnWidth, (lastRow + 1) * itemHeight));
					}

					// paint the background 
					Rectangle clientRc = ClientRectangle;

					if (backgroundBitmap != null)
					{
						// Anchors the image to the bottom-right; when the image is larger than the
						// client area the offsets go negative and it is cropped at the left and
						// top.
						int imgLeft = clientRc.Width - BackgroundImage.Width;
						int imgTop = clientRc.Height - BackgroundImage.Height;

						eraseDC.DrawImageUnscaled(backgroundBitmap, imgLeft, imgTop);

						// Only the excluded rectangle is clamped to the client area; the drawing
						// above already used the unclamped position.
						if (imgLeft < 0) imgLeft = 0;
						if (imgTop < 0) imgTop = 0;

						Rectangle bgRect = Rectangle.FromLTRB(imgLeft, imgTop, clientRc.Width, clientRc.Height);
						eraseDC.ExcludeClip(bgRect);
					}

					using (GdiBrush backBr = new GdiBrush(BackColor))
					{
						eraseDC.FillRectangle(backBr, clientRc);
					}
				}
				finally
				{
					eraseDC.Restore(state);
				}
			}
			// A nonzero result tells Windows the background has been erased.
			m.Result = new IntPtr(1);
		}

		/// <summary>
		/// Left empty so the base class paints no background; WmEraseBackground and OnPaint cover
		/// it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		/// <summary>
		/// Renders the visible columns into an offscreen bitmap and copies it to the screen in one
		/// blit; an empty list draws nothing and leaves the erased background.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (items.Count != 0)
			{
				GraphicsContainer container = e.Graphics.BeginContainer();

				try
				{
					// Maps content coordinates to client coordinates, while the clip rectangle is
					// shifted the other way so it can be compared in content space.
					e.Graphics.TranslateTransform(-hScrollPos, 0);

					Rectangle intersectionRect = e.ClipRectangle;
					intersectionRect.Offset(hScrollPos, 0);

					// First column at least partly visible: with hScrollPos 250 and columnWidth
					// 100 it is column 2, so the bitmap starts at content x 200 and reaches the
					// right edge of the last column.
					int colBeforePaint = hScrollPos / columnWidth;

					int itemCount;
					// A single column is only as tall as its items; otherwise the bitmap spans a
					// full column of itemByColumn rows.
					if (ColumnCount == 1)
					{
						itemCount = items.Count;
					}
					else
					{
						itemCount = itemByColumn;
					}

					Rectangle paintRect = Rectangle.FromLTRB(colBeforePaint * columnWidth, ClientRectangle.Top, ColumnCount * columnWidth, itemCount * itemHeight);

					using (Bitmap bmp = new Bitmap(paintRect.Width, paintRect.Height, e.Graphics))
					{
						using (Graphics g = Graphics.FromImage(bmp))
						{
							g.Clear(BackColor);

							if (backgroundBitmap != null)
							{
								// Places the image in bitmap coordinates so it stays at the
								// bottom-right of the client area at any scroll: client width 300,
								// image 64, hScrollPos 250 and paintRect.X 200 give 286 in the
								// bitmap, which lands at 286 + 200 - 250 = 236 on screen.
								int imgLeft = ClientRectangle.Width - BackgroundImage.Width + hScrollPos - paintRect.X;
								int imgTop = ClientRectangle.Height - BackgroundImage.Height - paintRect.Y;

								Rectangle imgRect = new Rectangle(new Point(imgLeft, imgTop), backgroundBitmap.Size);
								if (imgRect.IntersectsWith(paintRect))
								{
									using (DeviceContext dc = DeviceContext.FromGraphics(g, false))
									{
										dc.DrawImageUnscaled(backgroundBitmap, imgLeft, imgTop);
									}
								}
							}

							// Item rectangles are in content coordinates, so they are shifted to
							// the bitmap's origin.
							g.TranslateTransform(-paintRect.X, -paintRect.Y);
							foreach (MulticolumnListItem item in items)
							{
								Rectangle itemRect = GetItemRect(item.Index);

								if (intersectionRect.IntersectsWith(paintRect))
								{
									OnPaintItem(g, itemRect, item);
								}
							}
						}

						// SourceCopy writes the bitmap pixels as they are instead of blending them
						// with what is already on screen.
						e.Graphics.CompositingMode = CompositingMode.SourceCopy;
						e.Graphics.DrawImageUnscaled(bmp, paintRect.X, paintRect.Y);
					}
				}
				finally
				{
					e.Graphics.EndContainer(container);
				}

				base.OnPaint(e);
			}
		}

		/// <summary>
		/// Draws one cell: a translucent highlight with a Highlight outline if selected, then the
		/// image after leftMargin, then the text on one line trimmed with an ellipsis. The text
		/// starts past iconSpace whether or not an image is drawn.
		/// </summary>
		private void OnPaintItem(Graphics g, Rectangle bounds, MulticolumnListItem item)
		{
			if (item.Selected)
			{
				Rectangle selectionRect = bounds;
				// DrawRectangle's outline reaches one pixel past width and height, so the shrink
				// keeps the border inside this cell.
				selectionRect.Width -= 1;
				selectionRect.Height -= 1;

				using (SolidBrush selectionBrush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight)))
				{
					g.FillRectangle(selectionBrush, selectionRect);
				}
				g.DrawRectangle(SystemPens.Highlight, selectionRect);
			}

			if (item.ImageIndex >= 0 && imageList != null && imageList.Images.Count > item.ImageIndex)
			{
				int imgX = bounds.Left + leftMargin;
				// Centres the image vertically: with itemHeight 20 and a 16 px image the offset is
				// 2.
				int imgY = bounds.Top + (itemHeight - imageList.Images[item.ImageIndex].Height) / 2;

				imageList.Draw(g, new Point(imgX, imgY), item.ImageIndex);
			}

			using (StringFormat format = new StringFormat())
			{
				format.LineAlignment = StringAlignment.Center;
				format.Alignment = StringAlignment.Near;
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags = StringFormatFlags.NoWrap;

				Rectangle textRect = Rectangle.FromLTRB(bounds.Left + iconSpace + leftMargin, bounds.Top, bounds.Right, bounds.Bottom);
				using (SolidBrush textBrush = new SolidBrush(ForeColor))
				{
					g.DrawString(item.Text, Font, textBrush, textRect, format);
				}
			}
		}

		/// <summary>
		/// Keeps backgroundBitmap in step with the image. The old native bitmap is disposed, and a
		/// new one is built from ImageUtility.ConvertToColorScale with ControlColor.Base, whose
		/// temporary result is disposed afterwards. ResizeRedraw is on only while an image is set,
		/// because the image is anchored to the bottom-right and moves when the control is resized.
		/// </summary>
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				if (base.BackgroundImage != value)
				{
					base.BackgroundImage = value;

					if (backgroundBitmap != null)
					{
						backgroundBitmap.Dispose();
						backgroundBitmap = null;
					}

					if (value != null)
					{
						using (Image img = ImageUtility.ConvertToColorScale(value, ControlColor.Base))
						{
							// The cast throws InvalidCastException if the converted image is not a
							// Bitmap.
							Bitmap bmp = (Bitmap) img;

							backgroundBitmap = GdiBitmap.FromBitmap(bmp);
						}
					}

					SetStyle(ControlStyles.ResizeRedraw, (value != null));
				}
			}
		}

		/// <summary>
		/// Stored in backColor and not passed to the base property; the setter raises
		/// BackColorChanged only on an actual change.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				if (ShouldSerializeBackColor())
				{
					return backColor;
				}
				return SystemColors.Window;
			}
			set
			{
				if (backColor != value)
				{
					backColor = value;
					OnBackColorChanged(EventArgs.Empty);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetBackColor()
		{
			// Does not raise BackColorChanged or repaint.
			backColor = SystemColors.Window;
		}

		/// <summary>
		/// Designer serialization hook: the colour is written only when it differs from
		/// SystemColors.Window.
		/// </summary>
		internal bool ShouldSerializeBackColor()
		{
			return backColor != SystemColors.Window;
		}

		[
		DefaultValue(BorderStyle.Fixed3D),
		Category("Appearance"),
		]
		public virtual BorderStyle BorderStyle
		{
			get
			{
				return borderStyle;
			}
			set
			{
				if (borderStyle != value)
				{
					borderStyle = value;
					// UpdateStyles re-reads CreateParams, which turns the border style into window
					// styles.
					UpdateStyles();
				}
			}
		}

		public MulticolumnListItemCollection Items
		{
			get
			{
				return items;
			}
		}

		public MulticolumnListItemCollection SelectedItems
		{
			get
			{
				return selectedItems;
			}
		}

		[
		DefaultValue(null),
		Category("Appearance"),
		]
		public AlphaImageList ImageList
		{
			get
			{
				return imageList;
			}
			set
			{
				imageList = value;
			}
		}

		/// <summary>
		/// Must be positive, because OnPaint and GetItemAt divide by it; the setter only stores the
		/// value.
		/// </summary>
		[
		DefaultValue(100),
		]
		public int ColumnWidth
		{
			get
			{
				return columnWidth;
			}
			set
			{
				columnWidth = value;
			}
		}

		/// <summary>
		/// Must be positive, because ItemCountByColumn, OnLayout and GetItemAt divide by it; rows
		/// per column are recomputed in OnLayout.
		/// </summary>
		[
		DefaultValue(20),
		]
		public int ItemHeight
		{
			get
			{
				return itemHeight;
			}
			set
			{
				itemHeight = value;
			}
		}

		/// <summary>
		/// Normalizes the two drag corners whatever the drag direction: origin (300,80) and end
		/// (120,20) give left 120, top 20, right 300, bottom 80. Because Point.Empty is (0,0), a
		/// corner exactly at the content origin counts as unset and yields Rectangle.Empty.
		/// </summary>
		protected Rectangle SelectionRectangle
		{
			get
			{
				if (selectionOrigin.IsEmpty || selectionEnd.IsEmpty)
				{
					return Rectangle.Empty;
				}

				int left = selectionOrigin.X;
				int top = selectionOrigin.Y;
				int right = selectionEnd.X;
				int bottom = selectionEnd.Y;

				if (left > right)
				{
					left = right;
					right = selectionOrigin.X;
				}

				if (top > bottom)
				{
					top = bottom;
					bottom = selectionOrigin.Y;
				}
				return Rectangle.FromLTRB(left, top, right, bottom);
			}
		}

		/// <summary>
		/// Setting a different comparer re-sorts Items in place, and afterwards Add inserts by
		/// binary search to keep that order. The sort goes through InnerList, so no collection
		/// hooks or repaint run.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public IComparer ListItemSorter
		{
			get
			{
				return sorter;
			}
			set
			{
				if (sorter != value)
				{
					sorter = value;
					items.Sort();
				}
			}
		}

		/// <summary>
		/// Calls nest. Each BeginUpdate needs a matching EndUpdate, and InternalUpdate does nothing
		/// until the count is back to zero; EndUpdate then performs one scroll-state update and
		/// refresh.
		/// </summary>
		public void BeginUpdate()
		{
			inUpdateCount++;
		}

		public void EndUpdate()
		{
			if ((--inUpdateCount) == 0)
			{
				InternalUpdate();
			}
		}

		/// <summary>
		/// Called by the collection hooks after every insert, remove and clear, including selection
		/// changes; Refresh repaints synchronously.
		/// </summary>
		internal void InternalUpdate()
		{
			if (inUpdateCount == 0)
			{
				UpdateScrollState();
				Refresh();
			}
		}

		/// <summary>
		/// Converts the cell's content rectangle to client coordinates by subtracting hScrollPos.
		/// The invalidation happens even while batching, but the immediate Update waits until
		/// batching ends.
		/// </summary>
		internal void InternalUpdate(int index)
		{
			Rectangle invalidationRect = GetItemRect(index);
			invalidationRect.Offset(-hScrollPos, 0);
			Invalidate(invalidationRect);
			if (inUpdateCount == 0)
			{
				Update();
			}
		}

		/// <summary>
		/// WS_HSCROLL is always set so the window has the native horizontal bar that
		/// UpdateScrollState configures; the border style picks either the client-edge extended
		/// style or a plain border.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				switch (borderStyle)
				{
				case BorderStyle.Fixed3D:
					cp.ExStyle |= (int)(WindowExStyle.ClientEdge);
					break;

				case BorderStyle.FixedSingle:
					cp.Style |= (int) WindowStyle.Border;
					break;
				}

				cp.Style |= (int)(WS.CLIPCHILDREN | WS.HSCROLL);

				return cp;
			}
		}

		/// <summary>
		/// WM_ERASEBKGND is handled entirely here and never reaches the base; WM_VSCROLL is dropped
		/// without reaching the base.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			case (int) WM.ERASEBKGND:
				WmEraseBackground(ref m);
				return;
			case (int) WM.HSCROLL:
				WmHScroll(ref m);
				break;
			case (int) WM.VSCROLL:
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}

		/// <summary>
		/// Rows that fit the current client height, at least 1: height 65 with itemHeight 20 gives
		/// 3, and height 15 gives 1.
		/// </summary>
		int ItemCountByColumn
		{
			get
			{
				if (ClientRectangle.Height < itemHeight)
				{
					return 1;
				}
				return ClientRectangle.Height / itemHeight;
			}
		}

		/// <summary>
		/// Ceiling division: 7 items at 3 rows per column gives (7 + 2) / 3 = 3; no items gives 0.
		/// </summary>
		int ColumnCount
		{
			get
			{
				return (items.Count + itemByColumn - 1) / itemByColumn;
			}
		}

		int GetItemColumn(int index)
		{
			return (index / ItemCountByColumn);
		}

		int GetItemRow(int index)
		{
			return (index % ItemCountByColumn);
		}

		/// <summary>
		/// Cell in content coordinates, before scrolling: index 7 with 3 rows per column is column
		/// 2, row 1, which gives (200, 20, 100, 20) with default sizes. Callers subtract hScrollPos
		/// to get client coordinates.
		/// </summary>
		Rectangle GetItemRect(int index)
		{
			return new Rectangle(GetItemColumn(index) * columnWidth, GetItemRow(index) * itemHeight, columnWidth, itemHeight);
		}

		internal int GetItemIndex(MulticolumnListItem item)
		{
			return items.IndexOf(item);
		}

		/// <summary>
		/// Adds hScrollPos to the client point and maps it to the column-major index colIndex *
		/// itemByColumn + rowIndex. Point (50, 30) with hScrollPos 150 is content x 200, column 2,
		/// row 1, and index 7 with 3 rows. Returns null below the last row or past the last item.
		/// </summary>
		public MulticolumnListItem GetItemAt(Point pos)
		{
			Point tmp = pos;
			tmp.Offset(hScrollPos, 0);
			int colIndex = tmp.X / columnWidth, rowIndex = tmp.Y / itemHeight;

			if (rowIndex < itemByColumn)
			{
				int itemIndex = colIndex * itemByColumn + rowIndex;

				if (itemIndex < items.Count)
				{
					return items[itemIndex];
				}
			}
			return null;
		}

		public MulticolumnListItem GetItemAt(int x, int y)
		{
			return GetItemAt(new Point(x, y));
		}

		/// <summary>
		/// Recomputes rows per column from DisplayRectangle. When that count changes, the scroll
		/// range is rebuilt and the control refreshed, except when the list was and stays a single
		/// column, where no item moves.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			int newItemCountByColumn = DisplayRectangle.Height / itemHeight;

			if (newItemCountByColumn == 0)
			{
				newItemCountByColumn = 1;
			}

			if (newItemCountByColumn != itemByColumn)
			{
				int oldColCount = ColumnCount;

				itemByColumn = newItemCountByColumn;

				UpdateScrollState();

				if (oldColCount != ColumnCount || oldColCount != 1)
				{
					Refresh();
				}
			}
			// Always re-clamps the offset and updates the bar, since a width change alone alters
			// the largest valid offset.
			SetScrollPos(hScrollPos);
			UpdateScrollState();
		}
		/// <summary>
		/// A nonzero LParam is the handle of a separate scroll-bar control, so only the window's
		/// own bar is handled here. Each command computes a target offset that SetScrollPos clamps;
		/// Right asks for hScrollPage and ends at the largest valid offset.
		/// </summary>
		void WmHScroll(ref Message m)
		{
			if (m.LParam != IntPtr.Zero)
			{
				base.WndProc(ref m);
				return;
			}

			int hScrollPosNew = hScrollPos;
			var wParamLowWord = (HScrollBarCommand) Util.LOWORD(m.WParam);

			switch (wParamLowWord)
			{
			case HScrollBarCommand.ThumbPosition: 
				hScrollPosNew = Util.HIWORD(m.WParam);
				break;
			case HScrollBarCommand.ThumbTrack: 
				hScrollPosNew = Util.HIWORD(m.WParam);
				break;
			case HScrollBarCommand.Left:
				hScrollPosNew = 0;
				break;
			case HScrollBarCommand.Right:
				hScrollPosNew = hScrollPage;
				break;
			case HScrollBarCommand.LineLeft:
				hScrollPosNew = hScrollPos - scrollSpeed;
				break;
			case HScrollBarCommand.LineRight:
				hScrollPosNew = hScrollPos + scrollSpeed;
				break;
			case HScrollBarCommand.PageLeft:
				hScrollPosNew = hScrollPos - ClientRectangle.Width;
				break;
			case HScrollBarCommand.PageRight:
				hScrollPosNew = hScrollPos + ClientRectangle.Width;
				break;
			case HScrollBarCommand.EndScroll:
				break;
			}
			// EndScroll only marks the end of a scroll action, so nothing moves.
			if (wParamLowWord != HScrollBarCommand.EndScroll)
			{
				SetScrollPos(hScrollPosNew);
				UpdateScrollState();
			}
		}

		/// <summary>
		/// One notch (Delta 120) scrolls one column to the left; Delta -240 scrolls two columns to
		/// the right.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			int newHScrollPos = hScrollPos - e.Delta * columnWidth / 120;

			SetScrollPos(newHScrollPos);
			UpdateScrollState();

			base.OnMouseWheel(e);
		}

		void SetScrollPos(int newHScrollPos)
		{
			SetScrollPos(newHScrollPos, true);
		}

		/// <summary>
		/// Clamps to the top bound first and then to 0, so content narrower than the client ends at
		/// 0. With page 500 and client 300, a request of 350 gives 200; with page 200 and client
		/// 300 it gives -100, then 0. Nothing changes on screen while the handle does not exist.
		/// </summary>
		void SetScrollPos(int newHScrollPos, bool sendMouseMove)
		{
			if ((newHScrollPos + ClientRectangle.Width) > hScrollPage)
			{
				newHScrollPos = hScrollPage - ClientRectangle.Width;
			}

			if (newHScrollPos < 0)
			{
				newHScrollPos = 0;
			}

			if (newHScrollPos != hScrollPos)
			{
				// Positive when moving left: going from 200 to 150 gives 50, which shifts the
				// existing pixels 50 to the right.
				int deltaX = hScrollPos - newHScrollPos;
				hScrollPos = newHScrollPos;

				if (IsHandleCreated)
				{
					if (sendMouseMove)
					{
						OnMouseMove(new MouseEventArgs(MouseButtons, 0, Control.MousePosition.X, Control.MousePosition.Y, 0));
					}

					if (backgroundBitmap != null)
					{
						// Don't slide the control when a bitmap is on the background, 
						// because sliding the control sometimes fail and render a white background.
						Refresh();
					}
					else
					{
						ScrollFlags sf = ScrollFlags.Invalidate;
						// ScrollWindowEx moves the pixels already on screen and, with the
						// Invalidate flag, invalidates only the uncovered strip, so OnPaint
						// redraws just that part.
						Win32.ScrollWindowEx(
							new HandleRef(this, this.Handle),
							deltaX, 0, (NativeGdi.RECT) ClientRectangle,
							null, Win32.NullHandleRef,
							null, sf);
					}
				}
			}
		}

		/// <summary>
		/// Stores the content width in hScrollPage, clamps hScrollPos against it, and gives the
		/// native bar range 0..content width with a page of the display width. For example, 5
		/// columns of 100 with a 320 px client allow offsets up to 180.
		/// </summary>
		void UpdateScrollState()
		{
			if (ItemCountByColumn == 0)
			{
				return ;
			}

			int pageWidth = ColumnCount * columnWidth;
			hScrollPage = pageWidth;

			if (hScrollPos > hScrollPage - base.ClientSize.Width)
			{
				hScrollPos = hScrollPage - base.ClientSize.Width;
			}

			if (hScrollPos < 0)
			{
				hScrollPos = 0;
			}

			if (IsHandleCreated)
			{
				ScrollInfo si = new ScrollInfo();

				// DisableNoScroll keeps the bar visible but disabled when all content fits.
				si.Mask = ScrollInfoMask.Range | ScrollInfoMask.Page | ScrollInfoMask.Pos | ScrollInfoMask.DisableNoScroll | ScrollInfoMask.TrackPos;
				si.Min = 0;
				si.Max = pageWidth;
				si.Page = DisplayRectangle.Width;
				si.Pos = hScrollPos;

				Win32.SetScrollInfo(new HandleRef(this, Handle), ScrollBarFlags.Horizontal, si, true);
			}
		}

		/// <summary>
		/// For a left click on an item, no modifier selects only that item, Shift selects a range
		/// from the first entry of SelectedItems, Ctrl+Shift adds that range to the selection, and
		/// Ctrl toggles the item. A click on empty space clears the selection unless a modifier is
		/// held, records a drag origin and snapshots the selection.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();

			Point clickPoint = new Point(e.X, e.Y);
			MulticolumnListItem item = GetItemAt(clickPoint);

			if (e.Button == MouseButtons.Left)
			{
				if (item != null)
				{
					if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
					{
						selectedItems.Clear();
						item.Selected = true;

						Invalidate();
						OnSelectionChanged(new EventArgs());
					}
					else if ((Control.ModifierKeys & (Keys.Shift)) != 0)
					{
						if (selectedItems.Count != 0)
						{
							// Read before the Clear below empties SelectedItems. The first entry
							// is the earliest added one unless ListItemSorter is set, since that
							// collection's Add also uses the list's sorter.
							int firstSelIdx = selectedItems[0].Index;
							int idx = item.Index;

							if ((Control.ModifierKeys & Keys.Control) == 0)
							{
								selectedItems.Clear();
							}
							// Selects every item from the first selected item up to the clicked
							// one, going in either direction. If they are the same item, the loop
							// selects just that item.
							int sign = (idx >= firstSelIdx) ? 1 : -1;

							// With the first item at 2, clicking 5 visits 2, 3, 4, 5 and clicking
							// 0 visits 2, 1, 0; the Selected setter skips items already selected,
							// so nothing is added twice.
							for (int i = firstSelIdx;i != idx + sign;i += sign)
							{
								items[i].Selected = true;
							}
						}
						else
						{
							selectedItems.Clear();
							item.Selected = true;
						}
						Invalidate();
						OnSelectionChanged(new EventArgs());
					}
					else
					{
						// Ctrl is pressed. 
						item.Selected = !item.Selected;

						// Only this cell is invalidated, in client coordinates.
						Rectangle itemRect = GetItemRect(item.Index);
						itemRect.Offset(-hScrollPos, 0);

						Invalidate(itemRect);
						OnSelectionChanged(new EventArgs());
					}
				}
				else
				{
					if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
					{
						selectedItems.Clear();
						Invalidate();
						OnSelectionChanged(new EventArgs());
					}
					selectionEnd = Point.Empty;
					// Stored in content coordinates so the drag origin stays attached to the
					// content if the list scrolls.
					selectionOrigin = clickPoint + new Size(hScrollPos, 0);

					selectedItems.CopyTo(previouslySelectedItems);
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Without modifiers, a right click on an item already selected keeps the whole
				// selection; on an unselected item it selects just that item, and on empty space
				// it clears. Empty space also starts a drag selection, as with the left button.
				if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
				{
					if (item == null)
					{
						selectedItems.Clear();
						Invalidate();
						OnSelectionChanged(new EventArgs());
					}
					else if (!item.Selected)
					{
						selectedItems.Clear();
						item.Selected = true;
						Invalidate();
						OnSelectionChanged(new EventArgs());
					}
				}

				if (item == null)
				{
					selectionEnd = Point.Empty;
					selectionOrigin = clickPoint + new Size(hScrollPos, 0);
					selectedItems.CopyTo(previouslySelectedItems);
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Invalidates the area the drag covered, converted back to client coordinates, then
			// clears the snapshot and both corners for every button.
			Rectangle selRect = SelectionRectangle;

			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				if (!selRect.IsEmpty)
				{
					selRect.Offset(-hScrollPos, 0);
					Invalidate(selRect);
				}
			}
			previouslySelectedItems.Clear();

			selectionEnd = Point.Empty;
			selectionOrigin = Point.Empty;
			base.OnMouseUp(e);
		}

		[Category("Items")]
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Raised by OnMouseDown after clicks change the selection; setting an item's Selected or
		/// editing SelectedItems directly does not raise it.
		/// </summary>
		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this, e);
			}
		}
	}
}
