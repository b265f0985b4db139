/*
 * Implements an owner-drawn list view that paints its own rows, check boxes, a bottom-right
 * background image tinted by BackColor, and a centred message when the list is empty. Window
 * messages enter through WndProc: erase requests go to ProcessEraseBackground; draw and measure
 * requests go to ProcessDrawItem and ProcessMeasureItem; header track notifications become column
 * events; scroll and selection changes force full repaints. Each row is drawn into the reusable
 * offscreen bitmap, either by DrawItem handlers or by InternalDrawItem, and is then copied to the
 * screen. The hotItem and pressedItem fields are updated by the mouse overrides and read when
 * check boxes are drawn.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Gardatra.Drawing;
using Gardatra.Windows.Forms.Gdi;
using Gardatra.Windows.Forms.Interop;
using Gardatra.Windows.Forms.Themes;

#endregion

namespace Gardatra.Windows.Forms
{
	public class ListViewEx : ListView
	{
		#region Fields

		/// <summary>
		/// Added to the window style in CreateParams so the native control asks its owner to draw
		/// every row; Win32 honours this style only in report (Details) view.
		/// </summary>
		private const int LVS_OWNERDRAWFIXED = 0x0400;

		/// <summary>
		/// Portion flag for LVM_GETSUBITEMRECT, used for sub-item 0 so the label area is returned
		/// rather than the full row.
		/// </summary>
		private const int LVIR_LABEL = 2;

		private const int LVM_REDRAWITEMS = 0x1015;
		private const int LVM_GETHEADER = 0x101F;
		private const int LVM_GETSUBITEMRECT = 0x1038;
		private const int HDM_GETITEMRECT = 0x1207;

		private const int WM_ERASEBKGND = 0x0014;
		private const int WM_WINDOWPOSCHANGING = 0x0046;
		private const int WM_WINDOWPOSCHANGED = 0x0047;
		private const int WM_NOTIFY = 0x004E;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int OCM_DRAWITEM = 0x202B;
		private const int OCM_MEASUREITEM = 0x202C;

		/// <summary>
		/// Check box state numbers are a base plus an offset: unchecked is 0 and checked is 4, then
		/// normal adds 1, hot 2, pressed 3 and disabled 4. A checked hot box is 4 + 2 = 6, and a
		/// checked disabled one is 4 + 4 = 8.
		/// </summary>
		private const int CheckBoxUncheckedBase = 0;
		private const int CheckBoxCheckedBase = 4;
		private const int CheckBoxNormal = 1;
		private const int CheckBoxHot = 2;
		private const int CheckBoxPressed = 3;
		private const int CheckBoxDisabled = 4;

		/// <summary>
		/// Used by InternalDrawItem only when SmallImageList is null.
		/// </summary>
		private AlphaImageList alphaImageList;

		private Image backgroundImage;
		/// <summary>
		/// Drawn form of backgroundImage, rebuilt by UpdateBackgroundBitmap whenever the image or
		/// BackColor changes.
		/// </summary>
		private GdiBitmap backgroundBitmap;
		/// <summary>
		/// Scratch bitmap reused across ProcessDrawItem calls while the row size stays the same.
		/// </summary>
		private Bitmap offscreenItem;

		private string emptyMessage;
		/// <summary>
		/// Height passed to MeasureItem handlers and used for the empty-message band;
		/// ProcessMeasureItem overwrites it with the handler's result.
		/// </summary>
		private int itemHeight = 16;
		/// <summary>
		/// Item under the mouse (hotItem) and item under a held button (pressedItem);
		/// UpdateActiveItem sets them and the check box drawing reads them.
		/// </summary>
		private ListViewItem hotItem;
		private ListViewItem pressedItem;

		#endregion

		#region Events

		private Gardatra.Windows.Forms.ColumnHeaderMoveEventHandler beginTrackColumn;
		private Gardatra.Windows.Forms.ColumnHeaderMoveEventHandler endTrackColumn;
		private Gardatra.Windows.Forms.ColumnHeaderMoveEventHandler trackColumn;
		private Gardatra.Windows.Forms.ListViewExDrawItemEventHandler drawItem;
		private System.Windows.Forms.MeasureItemEventHandler measureItem;
		private WindowPosEventHandler windowPosChanging;
		private WindowPosEventHandler windowPosChanged;

		#endregion

		#region Construction and destruction

		public ListViewEx()
		{
			// Repaints everything on resize because the background image is anchored to the
			// bottom-right corner, so its position moves with the size.
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// The control disposes an image assigned to BackgroundImage, so callers should not keep
		/// using or disposing that image themselves.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.backgroundImage != null)
				{
					this.backgroundImage.Dispose();
					this.backgroundImage = null;
				}
				if (this.backgroundBitmap != null)
				{
					this.backgroundBitmap.Dispose();
					this.backgroundBitmap = null;
				}
				if (this.offscreenItem != null)
				{
					this.offscreenItem.Dispose();
					this.offscreenItem = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Changes are found by reference comparison, and each change rebuilds the tinted bitmap
		/// and refreshes the control.
		/// </summary>
		[DefaultValue(null), Category("Appearance")]
		public override Image BackgroundImage
		{
			get { return (this.backgroundImage); }
			set
			{ 
				if (this.backgroundImage != value)
				{
					this.backgroundImage = value;
					this.UpdateBackgroundBitmap();
				}
			}
		}

		[DefaultValue(null), Category("Behavior")]
		public AlphaImageList AlphaImageList
		{
			get { return (this.alphaImageList); }
			set { this.alphaImageList = value; }
		}

		/// <summary>
		/// Setting a different string refreshes at once, because the message is painted during
		/// background erasing.
		/// </summary>
		[
		Localizable(true),
		Category("Appearance"),
		DefaultValue(null),
		]
		public string EmptyMessage
		{
			get { return (this.emptyMessage); }
			set
			{ 
				if (value != this.emptyMessage)
				{
					this.emptyMessage = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// A new value takes effect through ForceMeasureItems, which makes the native control
		/// measure its rows again; before the handle exists, the value is only stored.
		/// </summary>
		[DefaultValue(16), Category("Appearance")]
		public int ItemHeight
		{
			get { return (this.itemHeight); }
			set
			{ 
				if (value != this.itemHeight)
				{
					this.itemHeight = value;
					this.ForceMeasureItems();
				}
			}
		}

		/// <summary>
		/// The background bitmap is built from the image and this colour, so a colour change must
		/// rebuild it too.
		/// </summary>
		public override Color BackColor
		{
			get { return (base.BackColor); }
			set
			{ 
				if (base.BackColor != value)
				{
					base.BackColor = value;
					this.UpdateBackgroundBitmap();
				}
			}
		}

		/// <summary>
		/// Starts from Bounds and removes the width of the vertical scroll bar and the height of
		/// the horizontal one. A bar counts only when bit 0x8000 of its first state entry is clear;
		/// for example, with bounds 300x200 and a 17-pixel vertical bar, the result is 283 wide.
		/// </summary>
		[Browsable(false)]
		public Rectangle ClientBounds
		{
			get
			{ 
				Win32.ScrollBarInfo siVert = new Win32.ScrollBarInfo();
				Win32.ScrollBarInfo siHorz = new Win32.ScrollBarInfo();

				Win32.GetScrollBarInfo(this.Handle, Win32.ScrollObject.VerticalScroll, siVert);
				Win32.GetScrollBarInfo(this.Handle, Win32.ScrollObject.HorizontalScroll, siHorz);

				int sbVert = 0;
				int sbHorz = 0;

				if ((siVert.State[0] & 0x8000) == 0)
				{
					sbVert = siVert.ScrollBarRectangle.ToRectangle().Width;
				}
				if ((siHorz.State[0] & 0x8000) == 0)
				{
					sbHorz = siHorz.ScrollBarRectangle.ToRectangle().Height;
				}

				Rectangle bounds = Bounds;
				bounds.Width -= sbVert;
				bounds.Height -= sbHorz;

				return (bounds);
			}
		}

		#endregion

		#region Public methods

		 /// <summary>
		 /// Needs an item that belongs to this list, since its Index is used for the redraw range.
		 /// </summary>
		 public void UpdateItem(ListViewItem item)
		{
			UpdateItem(item.Index);
		}

		/// <summary>
		/// Repaints an item.
		/// </summary>
		/// <param name="itemIndex"></param>
		public void UpdateItem(int itemIndex)
		{
			// The first and last index of the redraw range are both itemIndex, so only that one
			// row is redrawn.
			Win32.SendMessage(
				this.Handle,
				LVM_REDRAWITEMS,
				new IntPtr(itemIndex),
				new IntPtr(itemIndex));
		}

		/// <summary>
		/// LVM_GETSUBITEMRECT reads the sub-item index from the RECT's top field and the portion
		/// flag from its left field, and overwrites the whole struct with the result. The struct is
		/// marshalled to unmanaged memory and back because the message needs a pointer.
		/// </summary>
		public Rectangle GetSubItemRect(int itemIndex, int subItemIndex)
		{
			NativeGdi.RECT rect = new NativeGdi.RECT();
			rect.t = subItemIndex;

			// Sub-item 0 asks for the label portion so that the icon and check box areas are left
			// out; other sub-items use flag 0, the whole cell.
			if (subItemIndex != 0)
			{
				rect.l = 0;
			}
			else
			{
				rect.l = LVIR_LABEL;
			}

			IntPtr ptrRect = Marshal.AllocHGlobal(Marshal.SizeOf(rect));
			try
			{
				Marshal.StructureToPtr(rect, ptrRect, false);

				Win32.SendMessage(
					this.Handle,
					LVM_GETSUBITEMRECT,
					new IntPtr(itemIndex),
					ptrRect);

				rect = (NativeGdi.RECT) Marshal.PtrToStructure(ptrRect, typeof(NativeGdi.RECT));
			}
			finally
			{
				// Freed in finally so the buffer is released even if the send or unmarshalling
				// throws.
				Marshal.FreeHGlobal(ptrRect);
			}

			return (Rectangle.FromLTRB(rect.l, rect.t, rect.r, rect.b));
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a column header is starting to being tracked.
		/// </summary>
		[Category("Column Headers")]
		public event ColumnHeaderMoveEventHandler BeginTrackColumn
		{
			// Each add and remove locks the instance, so concurrent subscriptions do not lose
			// handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.beginTrackColumn += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.beginTrackColumn -= value; }
		}

		/// <summary>
		/// Occurs when a column header stops being tracked.
		/// </summary>
		[Category("Column Headers")]
		public event ColumnHeaderMoveEventHandler EndTrackColumn
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.endTrackColumn += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.endTrackColumn -= value; }
		}

		/// <summary>
		/// Occurs when a column header is being tracked.
		/// </summary>
		[Category("Column Headers")]
		public event ColumnHeaderMoveEventHandler TrackColumn
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.trackColumn += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.trackColumn -= value; }
		}

		/// <summary>
		/// Occurs when an item is about to be drawn.
		/// </summary>
		public new event ListViewExDrawItemEventHandler DrawItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.drawItem += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.drawItem -= value; }
		}

		/// <summary>
		/// Occurs when the height of an item is measured.
		/// </summary>
		public event MeasureItemEventHandler MeasureItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.measureItem += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.measureItem -= value; }
		}

		/// <summary>
		/// Occurs when the control is about to change its size or position.
		/// </summary>
		[Category("Layout")]
		public event WindowPosEventHandler WindowPosChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.windowPosChanging += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.windowPosChanging -= value; }
		}

		/// <summary>
		/// Occurs when the control has changed its size or position.
		/// </summary>
		[Category("Layout")]
		public event WindowPosEventHandler WindowPosChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.windowPosChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.windowPosChanged -= value; }
		}

		#endregion

		#region Protected properties

		/// <summary>
		/// Read by ListViewExDrawItemEventArgs.DrawBackground to draw the part of the watermark
		/// that falls inside a row.
		/// </summary>
		internal GdiBitmap BackgroundBitmap
		{
			get { return (this.backgroundBitmap); }
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Disposes the old bitmap before building a new one, so at most one GdiBitmap is alive. If
		/// no image is set, the field stays null, but the control is still refreshed.
		/// </summary>
		protected void UpdateBackgroundBitmap()
		{
			if (this.backgroundBitmap != null)
			{
				this.backgroundBitmap.Dispose();
				this.backgroundBitmap = null;
			}
			if (this.backgroundImage != null)
			{
				Image image = ImageUtility.ConvertToColorScale(this.backgroundImage, BackColor);

				Bitmap bitmap = (Bitmap)image;
				this.backgroundBitmap = GdiBitmap.FromBitmap(bitmap);
			}

			this.Refresh();
		}

		/// <summary>
		/// Paints the background directly onto the erase DC, then restores its state. In Details
		/// view the row area is clipped out so that owner-drawn rows are not painted over. The
		/// image is drawn at the bottom-right, its own area is clipped out, and the rest is filled
		/// with BackColor. With no items, the empty message is drawn last.
		/// </summary>
		protected void ProcessEraseBackground(ref Message m)
		{
			using (DeviceContext dc = DeviceContext.Attach(m.WParam))
			{
				DeviceContextState state = dc.Save();

				try
				{
					// Exclude items from clipping if listview is in details view.

					if (View == View.Details && Items.Count > 0)
					{
						// Find first non-null item.

						ListViewItem firstItem = null;
						// Both scans stop at the first non-null entry from each end; the span from
						// the first item's top-left to the last item's bottom-right is then
						// excluded as a single rectangle.
						for (int i = 0; i < Items.Count; i++)
						{
							firstItem = Items[i];
							if (firstItem != null)
							{
								break;
							}
						}

						// Find last non-null item.

						ListViewItem lastItem = null;
						for (int i = Items.Count - 1; i >= 0; i--)
						{
							lastItem = Items[i];
							if (lastItem != null)
							{
								break;
							}
						}

						// Clip items.

						if (firstItem != null && lastItem != null)
						{
							dc.ExcludeClip(Rectangle.FromLTRB(
								firstItem.Bounds.Left, 
								firstItem.Bounds.Top,
								lastItem.Bounds.Right, 
								lastItem.Bounds.Bottom));
						}
					}

					Rectangle parentRect = ClientRectangle;

					// Handle background image and background color.

					if (this.backgroundImage != null)
					{
						// Places the image against the bottom-right corner: with a 300x200 client
						// area and a 64x48 image, x is 236 and y is 152.
						int x = parentRect.Width - this.backgroundImage.Width;
						int y = parentRect.Height - this.backgroundImage.Height;

						// Draw background image unscaled.

						dc.DrawImageUnscaled(this.backgroundBitmap, x, y);

						// Clip out the drawed rectangle.

						if (x < 0)	// Clamp values.
						{
							// Negative offsets, which occur when the image is larger than the
							// client area, are clamped so that the excluded rectangle starts
							// inside the client area. The exclusion extends past the right and
							// bottom edges, which only widens the clip.
							x = 0;
						}
						if (y < 0)
						{
							y = 0;
						}

						dc.ExcludeClip(new Rectangle(x, y, parentRect.Width, parentRect.Height));
					}

					// Paint the blank area with the background color.

					using (GdiBrush brush = new GdiBrush(BackColor))
					{
						dc.FillRectangle(brush, parentRect);
					}
				}
				finally
				{
					dc.Restore(state);
				}

				// Draw empty message.

				if (Items.Count == 0 && this.emptyMessage != null)
				{
					// The band is one item height tall and sits directly under the header, so the
					// message appears where the first row would be. This runs after Restore, so
					// the earlier exclusions no longer apply and only this band is clipped.
					Rectangle rect = new Rectangle(0, this.HeaderHeight, ClientRectangle.Width, this.itemHeight);

					Color foreColor = ForeColor;
					if (!Enabled)
					{
						foreColor = SystemColors.GrayText;
					}

					using (StringFormat format = new StringFormat())
					{
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Center;
						format.Trimming = StringTrimming.EllipsisCharacter;
						format.FormatFlags |= StringFormatFlags.NoWrap;

						dc.IntersectClip(rect);
						using (Graphics graphics = Graphics.FromHdc(dc.Handle))
						{
							using (SolidBrush brush = new SolidBrush(foreColor))
							{
								graphics.DrawString(this.emptyMessage, Font, brush, rect, format);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Left empty on purpose, because all background painting happens in the WM_ERASEBKGND
		/// handling.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
		
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.Style = createParams.Style | LVS_OWNERDRAWFIXED;
				return (createParams);
			}
		}

		/// <summary>
		/// Erase and position messages are fully handled here. Draw and measure requests go to
		/// DefWndProc rather than base.WndProc, so ListView's own owner-draw handling never runs
		/// for them. Scroll messages are wrapped in a full repaint.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_ERASEBKGND:
					this.ProcessEraseBackground(ref m);
					return;
				case WM_WINDOWPOSCHANGING:
					this.WmWindowPosChanging(ref m);
					return;
				case WM_WINDOWPOSCHANGED:
					this.WmWindowPosChanged(ref m);
					return;
				case OCM_DRAWITEM:
					this.ProcessDrawItem(ref m);
					this.DefWndProc(ref m);
					return;
				case OCM_MEASUREITEM:
					this.ProcessMeasureItem(ref m);
					this.DefWndProc(ref m);
					return;
				case WM_VSCROLL:
				case WM_HSCROLL:
					WmScroll(ref m);
					return;
				case WM_NOTIFY:
					WmNotify(ref m);
					return;
				default:
					base.WndProc(ref m);
					return;
			}
		}

		/// <summary>
		/// The DRAWITEMSTRUCT is read straight from the message pointer. The row is painted into
		/// offscreenItem and then copied to the target DC in one step, so a partly drawn row is
		/// never visible.
		/// </summary>
		protected unsafe void ProcessDrawItem(ref Message m)
		{
			Win32.DRAWITEMSTRUCT dis = *(Win32.DRAWITEMSTRUCT*)m.LParam;
			Rectangle rect = Rectangle.FromLTRB(
				dis.rcItemL,
				dis.rcItemT,
				dis.rcItemR,
				dis.rcItemB);

			// Shortens the row by one pixel so the grid line below it is not covered.
			if (this.GridLines) { rect.Height -= 1; }

			using (Graphics graphics = Graphics.FromHdcInternal(dis.hDC))
			{
				// The bitmap is reallocated only when the row size differs, for example after a
				// column resize; otherwise it is reused, so scrolling does not allocate a new
				// bitmap per row.
				if (this.offscreenItem == null || this.offscreenItem.Size != rect.Size)
				{
					if (this.offscreenItem != null)
					{
						this.offscreenItem.Dispose();
						this.offscreenItem = null;
					}
					this.offscreenItem = new Bitmap(rect.Width, rect.Height, graphics);
				}

				using (Graphics g = Graphics.FromImage(this.offscreenItem))
				{
					// Translate the graphics object to adjust for clipping.

					g.TranslateTransform(-rect.X, -rect.Y);

					// Invoke the DrawItem event.

					ListViewExDrawItemEventArgs e = new ListViewExDrawItemEventArgs(this, g, this.Font, rect, dis.itemID, (DrawItemState)dis.itemState);
					// When a handler sets Handled, InternalDrawItem is skipped and the handler's
					// drawing alone is copied.
					this.OnDrawItem(e);
					if (!e.Handled)
					{
						InternalDrawItem(e);
					}
				}

				// Copy it to the actual graphics.

				graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				// SourceCopy replaces the target pixels outright instead of blending with whatever
				// the DC held.
				graphics.DrawImageUnscaled(this.offscreenItem, rect.Left, rect.Top);
			}
		}

		/// <summary>
		/// Handlers may change the height. The result is written back to the native struct and also
		/// cached, so later reads of ItemHeight and the empty-message band agree with it.
		/// </summary>
		/// <summary>
		/// Makes the control ask for its item height again: an owner-drawn list view measures its
		/// items when it is told that its window size changed.
		/// </summary>
		private unsafe void ForceMeasureItems()
		{
			// Without a handle there is nothing to notify; the stored ItemHeight is used once the
			// control measures its rows.
			if (!IsHandleCreated)
				return;
			Win32.WINDOWPOS windowPos = new Win32.WINDOWPOS();
			windowPos.hwnd = Handle;
			windowPos.cx = Width;
			windowPos.cy = Height;
			// SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_NOOWNERZORDER
			windowPos.flags = 0x0002 | 0x0004 | 0x0010 | 0x0200;
			// WM_WINDOWPOSCHANGED
			Message m = Message.Create(Handle, WM_WINDOWPOSCHANGED, IntPtr.Zero, new IntPtr(&windowPos));
			// The WINDOWPOS is a local value, so its pointer is valid only for this synchronous
			// call. It goes to DefWndProc directly, which keeps this class's WindowPosChanged
			// event from firing.
			DefWndProc(ref m);
		}

		/// <summary>
		/// Handlers receive the current itemHeight as the default. The result is stored in
		/// itemHeight and in the native struct, which is written back through the same pointer it
		/// was read from.
		/// </summary>
		protected unsafe void ProcessMeasureItem(ref Message m)
		{
			Win32.MEASUREITEMSTRUCT measureItemStruct = *(Win32.MEASUREITEMSTRUCT*)m.LParam;

			using (Graphics graphics = this.CreateGraphics())
			{
				MeasureItemEventArgs e = new MeasureItemEventArgs(graphics, measureItemStruct.itemID, this.itemHeight);
				this.OnMeasureItem(e);

				measureItemStruct.itemHeight = e.ItemHeight;
				this.itemHeight = e.ItemHeight;
			}

			*(Win32.MEASUREITEMSTRUCT*)m.LParam = measureItemStruct;
		}

		/// <summary>
		/// DrawSelectionRectangle draws a row's top and bottom edges depending on whether its
		/// neighbours are selected. Invalidating before and updating after the base call repaints
		/// those neighbours at once.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// We need to repaint the entire list.

			Invalidate();
			base.OnSelectedIndexChanged(e);
			Update();
		}

		/// <summary>
		/// Measures the header through its first column's rectangle; returns 0 when HeaderStyle is
		/// None, without querying the header.
		/// </summary>
		protected int HeaderHeight
		{
			get
			{
				if (HeaderStyle == ColumnHeaderStyle.None)
				{
					return (0);
				}

				IntPtr hHeader = new IntPtr(Win32.SendMessage(Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero));
				NativeGdi.RECT rect;

				IntPtr ptrRect = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeGdi.RECT)));
				try
				{
					Win32.SendMessage(hHeader, HDM_GETITEMRECT, new IntPtr(0), ptrRect);
					rect = (NativeGdi.RECT) Marshal.PtrToStructure(ptrRect, typeof(NativeGdi.RECT));
				}
				finally
				{
					Marshal.FreeHGlobal(ptrRect);
				}

				return (rect.b - rect.t);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// GetItemAt returns null over empty space, which clears the hot item.
			UpdateActiveItem(ref this.hotItem, GetItemAt(e.X, e.Y));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			UpdateActiveItem(ref this.hotItem, null);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Records the pressed item so that the check box draws in its pressed state and
			// OnMouseUp can decide whether to toggle.
			UpdateActiveItem(ref this.pressedItem, GetItemAt(e.X, e.Y));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			// Toggles Checked only when the button is released over the same item it was pressed
			// on. Moving off the item updates hotItem, so the comparison fails and nothing
			// changes.
			if (this.pressedItem != null && this.pressedItem == this.hotItem)
			{
				this.pressedItem.Checked = !this.pressedItem.Checked;
			}

			UpdateActiveItem(ref this.pressedItem, null);
		}

		/// <summary>
		/// Raises the <see cref="ListViewEx.BeginTrackColumn"/> event.
		/// </summary>
		protected virtual void OnBeginTrackColumn(ColumnHeaderMoveEventArgs e)
		{
			if (this.beginTrackColumn != null) { this.beginTrackColumn(this, e); }
		}

		/// <summary>
		/// Raises the <see cref="ListViewEx.EndTrackColumn"/> event.
		/// </summary>
		protected virtual void OnEndTrackColumn(ColumnHeaderMoveEventArgs e)
		{
			if (this.endTrackColumn != null) { this.endTrackColumn(this, e); }
		}

		/// <summary>
		/// Raises the <see cref="ListViewEx.TrackColumn"/> event.
		/// </summary>
		protected virtual void OnTrackColumn(ColumnHeaderMoveEventArgs e)
		{
			if (this.trackColumn != null) { this.trackColumn(this, e); }
		}

		/// <summary>
		/// Raises the <see cref="ListViewEx.DrawItem"/> event.
		/// </summary>
		protected virtual void OnDrawItem(ListViewExDrawItemEventArgs e)
		{
			if (this.drawItem != null) { this.drawItem(this, e); }
		}

		/// <summary>
		/// Raises the <see cref="ListViewEx.MeasureItem"/> event.
		/// </summary>
		protected virtual void OnMeasureItem(MeasureItemEventArgs e)
		{
			if (this.measureItem != null) { this.measureItem(this, e); }
		}

		/// <summary>
		/// Raises the <see cref="ListViewEx.WindowPosChanging"/> event.
		/// </summary>
		protected virtual void OnWindowPosChanging(WindowPosEventArgs e)
		{
			if (this.windowPosChanging != null) { this.windowPosChanging(this, e); }
		}

		/// <summary>
		/// Raises the <see cref="ListViewEx.WindowPosChanged"/> event.
		/// </summary>
		protected virtual void OnWindowPosChanged(WindowPosEventArgs e)
		{
			if (this.windowPosChanged != null) { this.windowPosChanged(this, e); }
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Repaints only the rectangles of the old and new items when the tracked item changes. An
		/// old item whose Index is below zero is no longer in the list, so its rectangle is not
		/// queried.
		/// </summary>
		private void UpdateActiveItem(ref ListViewItem currentItem, ListViewItem newItem)
		{
			if (currentItem != newItem)
			{
				Rectangle invalidateRect;
				if (currentItem != null && currentItem.Index >= 0)
				{
					invalidateRect = GetItemRect(currentItem.Index);
				}
				else
				{
					invalidateRect = Rectangle.Empty;
				}
				if (newItem != null)
				{
					invalidateRect = Rectangle.Union(invalidateRect, GetItemRect(newItem.Index));
				}

				currentItem = newItem;
				Invalidate(invalidateRect);
			}
		}

		/// <summary>
		/// Turns header track notifications in both character sets into the column events. The
		/// button number maps 0 to Left, 1 to Right and 2 to Middle; any other value stays Left.
		/// For the two item-change codes no event is raised, but the list is still repainted and
		/// the result still comes from e.Cancel.
		/// </summary>
		private unsafe void WmNotify(ref Message m)
		{
			const int HDN_BEGINTRACKW = -326;
			const int HDN_ENDTRACKW = -327;
			const int HDN_TRACKW = -328;
			const int HDN_BEGINTRACKA = -306;
			const int HDN_ENDTRACKA = -307;
			const int HDN_TRACKA = -308;
			const int HDN_ITEMCHANGINGW = -320;
			const int HDN_ITEMCHANGEDW = -321;

			int code = Win32.GetNotifyStructCode(ref m);

			if (
				code == HDN_BEGINTRACKW || 
				code == HDN_ENDTRACKW || 
				code == HDN_TRACKW ||
				code == HDN_BEGINTRACKA || 
				code == HDN_ENDTRACKA || 
				code == HDN_TRACKA ||
				code == HDN_ITEMCHANGINGW ||
				code == HDN_ITEMCHANGEDW)
			{
				Win32.NMHEADER nmHeader = *(Win32.NMHEADER*)m.LParam;
				// Uses the notification's item number directly as an index into Columns.
				ColumnHeader ch = Columns[nmHeader.iItem];

				MouseButtons mb = MouseButtons.Left;
				switch (nmHeader.iButton)
				{
					case 0:	
						mb = MouseButtons.Left;
						break;
					case 1:	
						mb = MouseButtons.Right;
						break;
					case 2:	
						mb = MouseButtons.Middle;
						break;
				}
				ColumnHeaderMoveEventArgs e = new ColumnHeaderMoveEventArgs(ch, mb);

				if (code == HDN_BEGINTRACKA || code == HDN_BEGINTRACKW)
				{
					OnBeginTrackColumn(e);
				}
				else if (code == HDN_ENDTRACKA || code == HDN_ENDTRACKW)
				{
					OnEndTrackColumn(e);
				}
				else if (code == HDN_TRACKA || code == HDN_TRACKW)
				{
					OnTrackColumn(e);
				}

				Invalidate();
				base.WndProc(ref m);

				// The result is set after base.WndProc so that a handler's Cancel overrides
				// whatever the base returned; 1 tells the header to refuse the change.
				m.Result = e.Cancel ? new IntPtr(1) : IntPtr.Zero;
				Update();
			}
			else if (code >= -330 && code <= -300)
			{
				base.WndProc(ref m);
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Invalidating before the base scroll and updating after it repaints the whole list,
		/// including the bottom-right background image, instead of only the uncovered strip.
		/// </summary>
		private void WmScroll(ref Message m)
		{
			// We need to repaint the entire list.

			Invalidate();
			base.WndProc(ref m);
			Update();
		}

		private unsafe void WmWindowPosChanging(ref Message m)
		{
			// Mono's Windows Forms sends the message without a WINDOWPOS.
			if (m.LParam == IntPtr.Zero)
			{
				base.WndProc(ref m);
				return;
			}
			// Raises the event with the proposed position and flags before the base handling. The
			// arguments hold their own copy of the values, so handler changes do not reach the
			// native struct.
			Win32.WINDOWPOS windowPos = *(Win32.WINDOWPOS*)m.LParam;
			WindowPosEventArgs e = new WindowPosEventArgs(
				new Rectangle(windowPos.x, windowPos.y, windowPos.cx, windowPos.cy), 
				(WindowPositionOptions)windowPos.flags);
			OnWindowPosChanging(e);
			base.WndProc(ref m);
		}

		private unsafe void WmWindowPosChanged(ref Message m)
		{
			// Mono's Windows Forms sends the message without a WINDOWPOS.
			if (m.LParam == IntPtr.Zero)
			{
				base.WndProc(ref m);
				return;
			}
			Win32.WINDOWPOS windowPos = *(Win32.WINDOWPOS*)m.LParam;
			WindowPosEventArgs e = new WindowPosEventArgs(
				new Rectangle(windowPos.x, windowPos.y, windowPos.cx, windowPos.cy), 
				(WindowPositionOptions)windowPos.flags);
			OnWindowPosChanged(e);
			base.WndProc(ref m);
		}

		/// <summary>
		/// Default row painting, in this order: background, selection, focus, icon, check box, then
		/// each sub-item's text. A disabled ListViewItemEx is drawn with a grey icon and grey text.
		/// </summary>
		private void InternalDrawItem(ListViewExDrawItemEventArgs e)
		{
			// Draw the background.

			ListViewItem item = Items[e.Index];
			e.DrawBackground();

			// Draw the selection rectangle.

			if ((e.State & DrawItemState.Selected) != 0)
			{
				e.DrawSelectionRectangle();
			}

			// Draw the focus rectangle.

			if ((e.State & DrawItemState.Focus) != 0)
			{
				e.DrawFocusRectangle();
			}

			// Draw image.

			int imageWidth = 0;

			// An item is drawn with its icon only when ImageIndex is at least 0 and one of the two
			// image lists is set.
			if (item.ImageIndex >= 0)
			{
				if (this.SmallImageList != null || this.AlphaImageList != null)
				{
					Rectangle rect = GetItemRect(e.Index, ItemBoundsPortion.Icon);
					Image image;
					if (this.SmallImageList != null)
					{
						image = this.SmallImageList.Images[item.ImageIndex];
					}
					else
					{
						image = this.AlphaImageList.Images[item.ImageIndex];
					}

					// If the control reserves no icon width, the image's own width is used and the
					// label is pushed right by the same amount.
					if (rect.Width == 0)
					{
						imageWidth = rect.Width = image.Width;
					}

					FitData imageFit = ImageUtility.FitIn(image.Size, rect, ContentAlignment.MiddleCenter);

					ListViewItemEx itemEx = item as ListViewItemEx;
					if (itemEx == null || itemEx.Enabled)
					{
						e.Graphics.DrawImage(image, 
							imageFit.Destination,
							imageFit.Source,
							GraphicsUnit.Pixel);
					}
					else
					{
						// The grey copy is created for this row only and disposed right after
						// drawing.
						using (Image grayishImage = ImageUtility.ConvertToColorScale(image, SystemColors.GrayText))
						{
							e.Graphics.DrawImage(grayishImage, 
								imageFit.Destination,
								imageFit.Source,
								GraphicsUnit.Pixel);
						}
					}
				}
			}

			// Draw the check box.

			if (CheckBoxes)
			{
				// The check box square takes the row height as its width at the left end of the
				// row; the system menu check size is centred inside it.
				Rectangle checkRect = GetItemRect(e.Index, ItemBoundsPortion.Entire);
				checkRect.Width = checkRect.Height;

				Rectangle destinationRect = ImageUtility.FitIn(SystemInformation.MenuCheckSize, checkRect, ContentAlignment.MiddleCenter).Destination;

				int state;

				if (item.Checked)
				{
					state = CheckBoxCheckedBase;
				}
				else
				{
					state = CheckBoxUncheckedBase;
				}

				ListViewItemEx itemEx = item as ListViewItemEx;
				// Disabled takes precedence. Next, an item that is exactly one of hot or pressed
				// counts as hot, so dragging off a pressed item keeps it highlighted. An item that
				// is both hot and pressed is drawn pressed.
				if (itemEx != null && !itemEx.Enabled)
				{
					state += CheckBoxDisabled;
				}
				else if ((item == this.hotItem) != (item == this.pressedItem))
				{
					state += CheckBoxHot;
				}
				else if (item == this.pressedItem)
				{
					state += CheckBoxPressed;
				}
				else
				{
					state += CheckBoxNormal;
				}

				ThemePaint.DrawCheckBox(this, e.Graphics, state, destinationRect);
			}

			// Draw sub-items.
			for (int i = 0; i < item.SubItems.Count; i++)
			{
				ListViewItem.ListViewSubItem subItem = item.SubItems[i];

				Rectangle rect;

				// Sub-item 0 uses the label area, shifted by any icon width added above; the
				// others use GetSubItemRect for their column.
				if (i == 0)
				{
					rect = GetItemRect(e.Index, ItemBoundsPortion.Label);
					rect.X += imageWidth;
					rect.Width -= imageWidth;
				}
				else
				{
					rect = GetSubItemRect(e.Index, i);
				}

				// Shortened by one pixel, as the row was, so text does not cover the grid line.
				if (GridLines) { rect.Height -= 1; }

				Color foreColor;
				ListViewItemEx itemEx = item as ListViewItemEx;
				if (itemEx != null && !itemEx.Enabled)
				{
					foreColor = SystemColors.GrayText;
				}
				else
				{
					foreColor = subItem.ForeColor;
				}

				using (StringFormat format = new StringFormat())
				{
					using (SolidBrush brush = new SolidBrush(foreColor))
					{
						format.FormatFlags |= StringFormatFlags.NoWrap;
						format.Trimming = StringTrimming.EllipsisCharacter;
						format.LineAlignment = StringAlignment.Center;

						e.Graphics.DrawString(subItem.Text, 
							subItem.Font, 
							brush, 
							rect, 
							format);
					}
				}
			}
		}

		#endregion
	}
}
