/*
 * Shows a borderless drop-down list under an AutoComplete's text box without taking focus from it.
 * While the list is visible, an application message filter handles navigation keys and clicks
 * outside the list. Text changes in the box call UpdateItems, which raises the owner's UpdateItems
 * event so handlers can refill Items, then sizes, positions and shows the list and may auto-append
 * the single auto-selectable item. A click, Enter or Tab calls CompleteText, which raises
 * SelectItem and writes the chosen text back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Window for the AutoComplete control.
	/// </summary>
	internal class AutoCompleteWindow : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Mouse message ids that PreFilterMessage checks but that the Interop class does not
		/// supply.
		/// </summary>
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_RBUTTONDBLCLK = 0x0206;
		private const int WM_NCXBUTTONDOWN = 0x00AB;
		private const int WM_NCXBUTTONUP = 0x00AC;
		private const int WM_NCXBUTTONDBLCLK = 0x00AD;
		private const int WM_XBUTTONDOWN = 0x020B;
		private const int WM_XBUTTONUP = 0x020C;
		private const int WM_XBUTTONDBLCLK = 0x020D;

		private VScrollBar vScrollBar;

		private AutoComplete autoComplete;
      
		/// <summary>
		/// Index of the first item drawn at the top of the list; kept equal to the scroll bar's
		/// Value.
		/// </summary>
		private int scrollPos;

		/// <summary>
		/// Index of the highlighted item, or -1 when no item is highlighted.
		/// </summary>
		private int selectedRow = -1;

		/// <summary>
		/// Nesting depth of BeginUpdate/EndUpdate; while it is above zero, SetVisibleCore passes
		/// SWP_NOREDRAW.
		/// </summary>
		private int updateCount;
		/// <summary>
		/// Set by TextBox_KeyDown for ordinary keys so the next TextChanged may auto-append;
		/// cleared after every TextChanged.
		/// </summary>
		private bool standardKey = false;

		private bool resizing = false;
		/// <summary>
		/// Distance from the pointer to the bottom-right corner when a grip drag starts, so the
		/// corner moves with the pointer instead of jumping to it.
		/// </summary>
		private Point resizingOffset = new Point();

		/// <summary>
		/// A negative value means the user has not resized the list; MaxDropDownItems also checks
		/// this.
		/// </summary>
		private int internalWidth = -1;
      
		public AutoCompleteWindow(AutoComplete autoComplete)
		{
			this.autoComplete = autoComplete;

			InitializeComponent();
          
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true); 
			SetStyle(ControlStyles.ResizeRedraw, true); 

			// Reads autoComplete.TextBox, so the owner's TextBox must be set before EndInit builds
			// this window, or this line throws.
			TextBox.LostFocus += new EventHandler(TextBox_LostFocus);
			TextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
			TextBox.Disposed += new EventHandler(TextBox_Disposed);
			TextBox.TextChanged += new EventHandler(TextBox_TextChanged);
			vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Visible)
				{
					// The filter is only registered while the window is visible, so it is removed
					// here only in that case.
					Application.RemoveMessageFilter(this);
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vScrollBar = new VScrollBar();
			this.SuspendLayout();

			// vScrollBar
			this.vScrollBar.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));
			this.vScrollBar.Location = new Point(198, 0);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new Size(16, 136);
			this.vScrollBar.TabIndex = 0;
			this.vScrollBar.Visible = false;
          
			// AutoCompleteWindow
			this.AutoScale = false;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = SystemColors.Window;
			this.CausesValidation = false;
			this.ClientSize = new Size(214, 150);
			this.ControlBox = false;
			this.Controls.AddRange(new Control[] {
													 this.vScrollBar});
			this.ForeColor = SystemColors.WindowText;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoCompleteWindow";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Show;
			this.StartPosition = FormStartPosition.Manual;
			this.ResumeLayout(false);
		}

		private int InternalWidth
		{
			get
			{
				// return internal width, or the default width (text box width if none) when not set
				return (internalWidth < 0) ? ((autoComplete.DefaultWidth == 0) ? TextBox.Width : autoComplete.DefaultWidth) : internalWidth;
			}
			set
			{
				internalWidth = value;
			}
		}

		private int ItemHeight
		{
			get
			{
				return Font.Height;
			}
		}

		private AutoCompleteItemCollection Items
		{
			get
			{
				return autoComplete.Items;
			}
		}

		private TextBox TextBox
		{
			get
			{
				return autoComplete.TextBox;
			}
		}

		private Rectangle GripRectangle
		{
			get
			{
				int gripSize = vScrollBar.Width;
				// A square the width of the scroll bar in the bottom-right corner; with a 214x150
				// client area and a 16-pixel bar this is (198, 135, 16, 16).
				return new Rectangle(ClientRectangle.Right - gripSize, ClientRectangle.Bottom - gripSize + 1, gripSize, gripSize);
			}
		}

		private int MaxDropDownItems
		{
			get
			{
				// Height == (count of visible items + 1) * ItemHeight - 1
				// count of visible items == ((Height + 1) / ItemHeight) - 1

				return (internalWidth < 0) ? autoComplete.MaxDropDownItems : (Height - ItemHeight + 1) / ItemHeight;
			}
		}

		private bool AutoAppend
		{
			get
			{
				return autoComplete.AutoAppend;
			}
		}

		private int SelectedRow
		{
			set
			{
				selectedRow = value;

				// Setting -1, or any value while Items is empty, only stores it, without scrolling
				// or repainting.
				if (selectedRow >= 0 && Items.Count > 0)
				{
					if (selectedRow < vScrollBar.Value)
					{
						scrollPos = selectedRow;
						vScrollBar.Value = selectedRow;
					}
					else if (selectedRow >= (vScrollBar.Value + vScrollBar.LargeChange))
					{
						// Scrolls just far enough to put the row on the last visible line; with
						// LargeChange 10, Value 0 and row 12 the new position is 3.
						int scrollPos = selectedRow - vScrollBar.LargeChange + 1;
						if (scrollPos < 0)
						{
							scrollPos = 0;
						}
						this.scrollPos = scrollPos;
						vScrollBar.Value = scrollPos;
					}

					Refresh();
				}
			}
			get
			{
				return selectedRow;
			}
		}

		private void BeginUpdate()
		{
			this.updateCount++;
		}

		private void EndUpdate()
		{
			// Only the outermost EndUpdate repaints, so nested updates cost one Refresh.
			if (--updateCount == 0)
			{
				Refresh();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			if (!resizing) CompleteText();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick (e);
			if (!resizing) CompleteText();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (GripRectangle.Contains(e.X, e.Y))
			{
				// Capturing the mouse keeps move and up events coming here while the pointer is
				// outside the window during the drag.
				this.Capture = true;
				this.resizing = true;
            
				resizingOffset.X = ClientRectangle.Right - e.X;
				resizingOffset.Y = ClientRectangle.Bottom - e.Y;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (resizing)
			{
				resizing = false;
				InternalWidth = e.X + resizingOffset.X;
            
				// Width is written after InternalWidth because WM_GETMINMAXINFO caps the track
				// width at InternalWidth.
				Width = InternalWidth;
				Height = e.Y + resizingOffset.Y;
            
				Capture = false;
			}
			base.OnMouseUp (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (resizing)
			{
				InternalWidth = e.X + resizingOffset.X;
				Width = InternalWidth;
				Height = e.Y + resizingOffset.Y;
			}
			else
			{
				if (GripRectangle.Contains(e.X, e.Y))
				{
					Cursor = Cursors.SizeNWSE;
				}
				else
				{
					Cursor = Cursors.Arrow;

					int itemY = e.Y / this.ItemHeight;

					if (itemY < 0 || itemY >= MaxDropDownItems)
					{
						itemY = -1;
					}
					else
					{
						itemY += scrollPos;
					}

					if (itemY < 0 || itemY >= Items.Count)
					{
						itemY = -1;
					}

					if (itemY != SelectedRow)
					{
						SelectedRow = itemY;
					}
				}
			}
			base.OnMouseMove (e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			
			// The scroll bar appears only when there are more items than visible lines; when it is
			// hidden, drawing starts again from item 0.
			vScrollBar.Visible = (MaxDropDownItems < Items.Count);
			vScrollBar.LargeChange = MaxDropDownItems;

			if (!vScrollBar.Visible)
			{
				scrollPos = 0;
				Refresh();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			e.Graphics.Clear(BackColor);

			int itemIndex = 0;

			for (int i = scrollPos; i < scrollPos + MaxDropDownItems; i++)
			{
				if (i >= Items.Count)
				{
					return;
				}

				AutoCompleteItem item = Items[i];

				string text = item.Text;

				Color color = autoComplete.Color;
				Color highlightColor = autoComplete.HighlightColor;

				if (i == SelectedRow)
				{
					// The selected row is filled with the system highlight, and both text runs
					// switch to HighlightText so they stay readable.
					e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, ItemHeight * itemIndex, Width, ItemHeight);
					color = SystemColors.HighlightText;
					highlightColor = SystemColors.HighlightText;
				}

				using (FormattedTextRenderer renderer = FormattedTextRenderer.FromGraphics(e.Graphics))
				{
					float width = 0;

					// Each item is drawn in up to three runs: text before the match in Font, the
					// match in HighlightFont, and the rest in Font. The width returned by each run
					// is the x position of the next; for "apple" with start 0 and length 2, "ap"
					// is drawn at x 0 and "ple" at its returned width.
					if (item.SelectionStart != 0)
					{
						width = renderer.DrawString(text, autoComplete.Font, color, new PointF(width, ItemHeight * itemIndex), 0, item.SelectionStart);
					}
					if (item.SelectionLength != 0)
					{
						width = renderer.DrawString(text, autoComplete.HighlightFont, highlightColor, new PointF(width, ItemHeight * itemIndex), item.SelectionStart, item.SelectionLength);
					}
					if (item.SelectionStart + item.SelectionLength < text.Length)
					{
						renderer.DrawString(text, autoComplete.Font, color, new PointF(width, ItemHeight * itemIndex), item.SelectionStart + item.SelectionLength, text.Length - (item.SelectionStart + item.SelectionLength));
					}
				}
				
				// avoid default sizegrip display
				if (vScrollBar.Visible)
				{
					// Paints over the scroll bar's corner before the grip is drawn, themed when
					// themes are available and classic otherwise.
					using (Brush brush = new SolidBrush(this.BackColor))
					{
						e.Graphics.FillRectangle(brush, GripRectangle);
					}
				}

				if (Gardatra.Windows.Forms.Themes.ThemePaint.IsThemeAvailable)
				{
					using (Gardatra.Windows.Forms.Themes.ThemeGraphics tgraph = new Gardatra.Windows.Forms.Themes.ThemeGraphics(this, "SCROLLBAR"))
					{
						tgraph.DrawBackground(e.Graphics, Gardatra.Windows.Forms.Interop.Win32.SBP_SIZEBOX, Gardatra.Windows.Forms.Interop.Win32.SZB_RIGHTALIGN, 
							this.GripRectangle, e.ClipRectangle);
					}
				}
				else
				{
					ControlPaint.DrawSizeGrip(e.Graphics, SystemColors.Control, this.GripRectangle);
				}

				itemIndex++;
			}
		}

		public void ShowNoActivate()
		{
			if (!autoComplete.Enabled)
			{
				return;
			}

			// An empty list is hidden instead of shown.
			if (Items.Count == 0)
			{
				HideNoActivate();
				return;
			}

			if (!Visible)
			{
				// Opening the list clears the selection and starts the message filter.
				SelectedRow = -1;
				Application.AddMessageFilter(this);
				this.Visible = true;
			}
		}

		public void HideNoActivate()
		{
			if (Visible)
			{
				Application.RemoveMessageFilter(this);
				this.Visible = false;
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			if (!IsDisposed)
			{
				if (!IsHandleCreated)
				{
					CreateHandle();
				}

				// Shows or hides the window as topmost without activating it, so the text box
				// keeps focus; SWP_NOREDRAW defers painting while an update batch is open.
				Interop.Win32.SetWindowPos(new System.Runtime.InteropServices.HandleRef(this, Handle), (IntPtr)Interop.Win32.HWND_TOPMOST,
					0, 0, 0, 0, (value ? Interop.Win32.SWP_SHOWWINDOW : Interop.Win32.SWP_HIDEWINDOW) | Interop.Win32.SWP_NOACTIVATE | Interop.Win32.SWP_NOSIZE | Interop.Win32.SWP_NOMOVE | (updateCount > 0 ? Interop.Win32.SWP_NOREDRAW : 0));

			}
			base.SetVisibleCore(value);
		}

		protected override unsafe void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case Interop.Win32.WM_GETMINMAXINFO:
					unsafe
					{
						Interop.Win32.MINMAXINFO* minMaxInfo = (Interop.Win32.MINMAXINFO*)m.LParam;
						// Limits interactive sizing to the current InternalWidth and to at least
						// 2x2 pixels, then lets the default procedure finish the message.
						minMaxInfo->ptMaxTrackSizeX = InternalWidth;
						minMaxInfo->ptMinTrackSizeX = 2;
						minMaxInfo->ptMinTrackSizeY = 2;
						DefWndProc(ref m);
					}
					break;

				case Interop.Win32.WM_MOUSEACTIVATE:
					// Clicking the list does not activate it, so the text box never loses focus,
					// which would otherwise hide the list through TextBox_LostFocus.
					m.Result = (IntPtr)Interop.Win32.MA_NOACTIVATE;
					break;

				default:
					base.WndProc (ref m);
					break;
			}
		}

		#region event handling

		private void TextBox_LostFocus(object sender, EventArgs e)
		{
			HideNoActivate();
		}

		private void TextBox_Disposed(object sender, EventArgs e)
		{
			this.HideNoActivate();
			this.TextBox.LostFocus -= new EventHandler(this.TextBox_LostFocus);
			this.TextBox.KeyDown -= new KeyEventHandler(this.TextBox_KeyDown);
			this.TextBox.Disposed -= new EventHandler(this.TextBox_Disposed);
		}

		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// These cases only run while the list is hidden, because the filter takes these
				// keys while it is shown. ShowNoActivate resets the selection to -1 first, so Up
				// writes the field directly, and EndUpdate repaints.
				case System.Windows.Forms.Keys.Up:
					BeginUpdate();
					ShowNoActivate();
					selectedRow = 0;
					EndUpdate();
					standardKey = false;
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Down:
					BeginUpdate();
					ShowNoActivate();
					SelectedRow = Items.Count - 1;
					EndUpdate();
					standardKey = false;
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.PageUp:
					BeginUpdate();
					ShowNoActivate();
					SelectedRow = Items.Count - 1;
					EndUpdate();
					standardKey = false;
					break;
				case System.Windows.Forms.Keys.PageDown:
					BeginUpdate();
					ShowNoActivate();
					SelectedRow = 0;
					EndUpdate();
					standardKey = false;
					break;
				// Deleting text must not re-append a completion, so TextChanged will pass
				// forceNoAppend.
				case System.Windows.Forms.Keys.Back:
				case System.Windows.Forms.Keys.Delete:
					standardKey = false;
					break;
				default:
					standardKey = true;
					break;
			}
		}

		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			if (standardKey)
			{
				UpdateItems();
			}
			else
			{
				UpdateItems(true, false);
			}

			standardKey = false;
		}

		public void UpdateItems()
		{
			UpdateItems(false, false);
		}

		public void UpdateItems(bool forceNoAppend, bool noShow)
		{
			// notify handlers
			autoComplete.NotifyUpdateItems();

			// calculate new window size and location
			Size = new Size(InternalWidth, Math.Min(Items.Count + 1, MaxDropDownItems + 1) * ItemHeight);

			// Converts the text box's bottom-left corner to screen coordinates so the list opens
			// right below it.
			Point pt = TextBox.Parent.PointToScreen(new Point(TextBox.Left, TextBox.Bottom));

			Left = pt.X;
			Top = pt.Y;

			// scrollbar parameters
			vScrollBar.Minimum = 0;
			vScrollBar.Maximum = Items.Count - 1;
			vScrollBar.LargeChange = MaxDropDownItems;

			if (!noShow)
			{
				ShowNoActivate();
			}

			int selectItemIndex = -1;
			int selectItemCount = 0;
			// The scan stops at the second auto-selectable item: exactly one selects it, while two
			// or more, or none, leave no selection.
			for (int i = 0; i < Items.Count; i++)
			{
				if (Items[i].AutoSelect)
				{
					if (selectItemIndex < 0)
					{
						selectItemIndex = i;
					}
					else
					{
						selectItemCount++;
						break;
					}
				}
			}

			if (selectItemIndex >= 0)
			{
				if (selectItemCount == 0)
				{
					SelectedRow = selectItemIndex;

					// Appends only when the caret is at the end with nothing selected. For item
					// "apple" with start 0 and length 2, the text becomes "apple" and "ple" is
					// selected, so the next keystroke overwrites it.
					if (AutoAppend && forceNoAppend == false && TextBox.SelectionStart == TextBox.TextLength && TextBox.SelectionLength == 0)
					{
						AutoCompleteItem item = Items[selectItemIndex];

						int selectionStart = item.SelectionStart + item.SelectionLength;

						TextBox.Text = item.Text;
						TextBox.SelectionStart = selectionStart;
						TextBox.SelectionLength = TextBox.TextLength - selectionStart;
					}
				}
				else
				{
					SelectedRow = -1;
				}
			}
			else
			{
				SelectedRow = -1;
			}

			Refresh();
		}

		private void CompleteText()
		{
			// Completion needs a valid selected row; in every case the list is then hidden.
			if (SelectedRow >= 0 && SelectedRow < Items.Count)
			{
				AutoCompleteItem item = Items[SelectedRow];

				AutoCompleteEventArgs e = new AutoCompleteEventArgs(item);

				// notify handlers
				autoComplete.NotifySelectItem(e);

				// Handlers can set Cancel to keep the text, and RaiseEventOnly items only raise
				// the event; otherwise the text is replaced and the caret moves to its end.
				if (!e.Cancel)
				{
					if (!item.RaiseEventOnly)
					{
						TextBox.Text = item.Text;
						TextBox.SelectionStart = TextBox.Text.Length;
					}
				}
			}

			HideNoActivate();
		}

		private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			scrollPos = e.NewValue;
			Refresh();
		}

		#endregion

		#region IMessageFilter (Interop support class)

		/// <summary>
		/// Runs for messages on this UI thread while the list is visible. Returning false lets
		/// mouse messages through; a mouse button anywhere outside the list's screen bounds closes
		/// it.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			switch (m.Msg)
			{
				case Interop.Win32.WM_KEYDOWN:
					// Any WM_KEYDOWN on the thread comes here, whatever window it targets; a true
					// result swallows the key.
					return ProcessKeyDown(ref m);

				case Interop.Win32.WM_NCLBUTTONDOWN:
				case Interop.Win32.WM_NCLBUTTONUP:
				case Interop.Win32.WM_NCLBUTTONDBLCLK:
				case Interop.Win32.WM_NCRBUTTONDOWN:
				case Interop.Win32.WM_NCRBUTTONUP:
				case Interop.Win32.WM_NCRBUTTONDBLCLK:
				case Interop.Win32.WM_NCMBUTTONDOWN:
				case Interop.Win32.WM_NCMBUTTONUP:
				case Interop.Win32.WM_NCMBUTTONDBLCLK:
				case WM_NCXBUTTONDOWN:
				case WM_NCXBUTTONUP:
				case WM_NCXBUTTONDBLCLK:
				case Interop.Win32.WM_LBUTTONDOWN:
				case Interop.Win32.WM_LBUTTONUP:
				case WM_LBUTTONDBLCLK:
				case Interop.Win32.WM_RBUTTONDOWN:
				case Interop.Win32.WM_RBUTTONUP:
				case WM_RBUTTONDBLCLK:
				case Interop.Win32.WM_MBUTTONDOWN:
				case Interop.Win32.WM_MBUTTONUP:
				case Interop.Win32.WM_MBUTTONDBLCLK:
				case WM_XBUTTONDOWN:
				case WM_XBUTTONUP:
				case WM_XBUTTONDBLCLK:
					Rectangle bounds = this.Bounds;
					if (!bounds.Contains(MousePosition.X, MousePosition.Y))
					{
						HideNoActivate();
					}
					break;
			}

			return false;
		}

		private bool ProcessKeyDown(ref Message m)
		{
			bool result = false;

			Keys key = (Keys)m.WParam.ToInt32();
			switch (key)
			{
				case System.Windows.Forms.Keys.Up:
					int selectedRow = SelectedRow;
					// Up moves one row and wraps to the last row from 0 or from no selection; Down
					// wraps to 0 in the same way.
					selectedRow--;
					if (selectedRow < 0 || selectedRow >= Items.Count)
					{
						selectedRow = Items.Count - 1;
					}
					SelectedRow = selectedRow;
					result = true;
					break;
				case System.Windows.Forms.Keys.Down:
					selectedRow = SelectedRow;
					selectedRow++;
					if (selectedRow < 0 || selectedRow >= Items.Count)
					{
						selectedRow = 0;
					}
					SelectedRow = selectedRow;
					result = true;
					break;
				case System.Windows.Forms.Keys.PageUp:
					selectedRow = SelectedRow;
					// PageUp from row 0 jumps to the last row, and otherwise moves back one page
					// and clamps at 0; with 10 visible lines, row 5 becomes 0.
					if (selectedRow == 0)
					{
						selectedRow = Items.Count - 1;
					}
					else
					{
						selectedRow -= MaxDropDownItems;
					}
					if (selectedRow < 0)
					{
						selectedRow = 0;
					}
					SelectedRow = selectedRow;
					result = true;
					break;
				case System.Windows.Forms.Keys.PageDown:
					selectedRow = SelectedRow;
					// PageDown from the last row wraps to 0, and otherwise moves forward one page
					// and clamps at the last row.
					if (selectedRow == Items.Count - 1)
					{
						selectedRow = 0;
					}
					else
					{
						selectedRow += MaxDropDownItems;
					}
					if (selectedRow >= Items.Count)
					{
						selectedRow = Items.Count - 1;
					}
					SelectedRow = selectedRow;
					result = true;
					break;
				case System.Windows.Forms.Keys.Escape:
					HideNoActivate();
					result = true;
					break;
				case System.Windows.Forms.Keys.Enter:
					// Enter and Tab complete with the selected item and are swallowed; other keys
					// return false and reach the text box.
					CompleteText();
					result = true;
					break;
				case System.Windows.Forms.Keys.Tab:
					CompleteText();
					result = true;
					break;
			}

			return result;
		}

		#endregion
	}
}
