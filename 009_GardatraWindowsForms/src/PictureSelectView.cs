/*
 * Adds a check box to the top-right corner of each thumbnail and draws the item text in a caption
 * strip. Checked and enabled state are kept as membership in two view-owned collections, which
 * PictureSelectViewItem reads through its properties. A left press on a box stores the item in
 * clickedCheckBox and captures the mouse. Moves then update each item's Hover, and the release
 * clears both. The actual toggling and the ItemCheckBoxClick event come from OnItemMouseDown,
 * OnClick, OnDoubleClick and the Return or Space keys. Box rectangles are in content coordinates;
 * subtracting ScrollPosition gives client coordinates for invalidation.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class PictureSelectView : PictureView {
		private const int LVS_EX_CHECKBOXES = 0x00000004;
		/// <summary>
		/// Both lists are created non-managing, so adding an item neither reparents nor disposes
		/// it. Because Checked and Enabled are read as membership, a new item starts unchecked and
		/// disabled.
		/// </summary>
		private PictureViewItemCollection checkedItems;
		private PictureViewItemCollection enabledItems;
		private bool autocheck;
		/// <summary>
		/// Item whose box took the left press. OnMouseDown sets it, OnMouseUp clears it, and it is
		/// null when no box is pressed.
		/// </summary>
		private PictureSelectViewItem clickedCheckBox;
		private bool checkBoxes = true;

		public PictureSelectView() {
			checkedItems = new PictureViewItemCollection(this, false);
			enabledItems = new PictureViewItemCollection(this, false);
			CustomBehaviorSize = new Size(0, 16);
		}

		#region Propriedades

		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(true)]
		public bool CheckBoxes {
			get { return checkBoxes; }
			set { checkBoxes = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public PictureViewItemCollection CheckedItems {
			get { return checkedItems; }
		}

		[System.ComponentModel.Browsable(false)]
		public PictureViewItemCollection EnabledItems {
			get { return enabledItems; }
		}

		[System.ComponentModel.Category("Behaviour")]
		[System.ComponentModel.DefaultValue(false)]
		public bool AutoCheck {
			get { return autocheck; }
			set { autocheck = value; }
		}

		#endregion

		#region Metodos
		#region PictureView

		// Customiza a pintura
		protected override void OnPaintProlog(PictureViewPaintBagEventArgs e) {
			// Stores named resources that OnPaintItem reads back: an 8-point bold copy of the
			// control font, and a ForeColor brush whose alpha is UnavailableAlpha scaled to 0 to
			// 255. For example, 0.5 gives alpha 127 after truncation.
			e.Bag.SetFont("Font", new Font(Font.FontFamily, 8, Font.Style | FontStyle.Bold));
			e.Bag.TextFormat.Alignment = StringAlignment.Center;
			e.Bag.TextFormat.LineAlignment = StringAlignment.Center;
			e.Bag.SetBrush("UnavailableTextBrush", new SolidBrush(Color.FromArgb((int)(UnavailableAlpha * 255), ForeColor)));
			base.OnPaintProlog(e);
		}

		//nao pintar nada antes na hora de renderizar o background do item
		protected override void OnPaintBackgroundItem(PictureViewItemPaintEventArgs e) {
			// Cuts the check box out of the clip so the base background painting leaves it alone.
			// The intersection test uses the unshifted rectangle, while the excluded area is moved
			// up by ScrollPosition.
			if (checkBoxes) {
				Rectangle cbRect = GetCheckBoxRectangle(e.Item.Index);
				if (e.ClipRectangle.IntersectsWith(cbRect)) {
					cbRect.Offset(0, -ScrollPosition);
					e.Graphics.ExcludeClip(cbRect);
				}
			}
			base.OnPaintBackgroundItem(e);
		}

		// Pinta ou nao os checkboxes
		protected override void OnPaintItem(PictureViewItemPaintBagEventArgs e) {
			base.OnPaintItem(e);

			PictureSelectViewItem item = (PictureSelectViewItem)e.Item;
			Rectangle checkBoxRect = GetCheckBoxRectangle(item.Index);

			if (checkBoxes) {
				if (e.ClipRectangle.IntersectsWith(checkBoxRect)) {
					// State number from 1 to 8. Unchecked gives 1 normal, 2 hovered or pressed
					// with the pointer elsewhere, 3 pressed under the pointer, and 4 disabled.
					// Checked adds 4 to each, so a checked hovered box is 6.
					int type = item.Checked ? 4 : 0;

					if (!item.Enabled)
						type += 4;
					else if (item == clickedCheckBox) {
						if (item.Hover)
							type += 3;
						else
							type += 2;
					} else if (item.Hover)
						type += 2;
					else
						type++;

					if (Gardatra.Windows.Forms.Themes.ThemePaint.IsThemeAvailable) {
						// The Graphics moves down by ScrollPosition and the rectangle moves up by
						// the same amount, so the box lands where the unthemed branch draws it.
						// Restore in finally drops the transform even if drawing throws.
						System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
						try {
							e.Graphics.TranslateTransform(0, ScrollPosition);
							checkBoxRect.Offset(0, -ScrollPosition);
							Gardatra.Windows.Forms.Themes.ThemePaint.DrawCheckBox(this, e.Graphics, type, checkBoxRect);
						} finally {
							e.Graphics.Restore(state);
						}
					} else
						Gardatra.Windows.Forms.Themes.ThemePaint.DrawCheckBox(this, e.Graphics, type, checkBoxRect);
				}
			}

			Rectangle behaviorRect = GetCustomBehaviorRectangle(item.Index);
			behaviorRect.Inflate(0, -1);

			if (e.ClipRectangle.IntersectsWith(behaviorRect)) {
				Brush textBrush;
				if (e.Item.Available)
					textBrush = e.Bag.TextBrush;
				else
					textBrush = e.Bag.GetBrush("UnavailableTextBrush");

				e.Graphics.DrawString(item.Text, e.Bag.GetFont("Font"), textBrush, behaviorRect, e.Bag.TextFormat);
			}
		}
		#endregion

		#region Virtual
		/// <summary>
		/// While a box is pressed, returning clickedCheckBox keeps that item as the target after
		/// the pointer leaves its box. With no box pressed, the result is null away from a check
		/// box.
		/// </summary>
		protected override PictureViewItem GetCustomBehaviorItem(Point point) {
			PictureViewItem item = GetItemAt(point);

			if (item != null)
				if (checkBoxes)
					if (GetCheckBoxRectangle(item.Index).Contains(point))
						return item;

			return clickedCheckBox;
		}

		// Aqui eu implemento o autochecking. Aqui eu acho que eh melhor do que por em event handlers,
		// ja que aqui o evento me matem o controle do que esta acontecendo caso as mensagens do mouse,
		// eh lancado pelo Capture que da um fake na ordem do objetos. Tem pelo menos um motivo de bug que
		// era o descompasso de posicao causado pelo autoscroll.
		protected override void OnItemMouseDown(PictureViewItemMouseEventArgs e) {
			PictureSelectViewItem item = (PictureSelectViewItem)e.Item;

			// Toggles on press only for an enabled, already selected item, with AutoCheck on and
			// neither Shift nor Control held. It runs before the base handler, so Selected is read
			// before the base processes this press.
			if (e.Button == MouseButtons.Left)
				if (checkBoxes)
					if (autocheck)
						if (item.Enabled)
							if (item.Selected)
								if ((ModifierKeys & (Keys.Shift | Keys.Control)) == 0) {
									item.Checked = !item.Checked;
									OnItemCheckBoxClick(new PictureViewItemMouseEventArgs(item, e.ContainerPosition, MouseButtons.Left));
								}

			base.OnItemMouseDown(e);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			Point pos = new Point(e.X, e.Y);

			PictureSelectViewItem item = GetItemCheckBoxAt(pos);
			if (item != null)
				if (item.Enabled)
					if (checkBoxes)
						if (e.Button == MouseButtons.Left) {
							// Capture keeps move and up messages coming here after the pointer
							// leaves the control, so OnMouseUp can release the box. The box is
							// then repainted in client coordinates to show it pressed.
							clickedCheckBox = item;
							Capture = true;	// quero controlar este pointer
							//pego o rectangle (da checkbox==mb) e invalido
							Rectangle rc = item.CheckBoxRectangle;
							rc.Offset(0, -ScrollPosition);
							Invalidate(rc);
						}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e) {

			//se eu tenho uma checkbox selecionada, quando eu largo, eu solto ela e invalido seu rectangle
			if (clickedCheckBox != null) {
				// clickedCheckBox is cleared before Hover changes, because the Hover setter
				// repaints and that repaint must no longer see the item as pressed.
				Capture = false;
				PictureSelectViewItem item = clickedCheckBox;
				clickedCheckBox = null;
				item.Hover = false;			// como nao aparece. Evita renderizacoes com boolmath
				Rectangle rc = item.CheckBoxRectangle;
				rc.Offset(0, -ScrollPosition);
				Invalidate(rc);
			}

			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			Point pos = new Point(e.X, e.Y);

			if ((e.Button != MouseButtons.Left) || (!HasSelection)) {

				PictureSelectViewItem item = GetItemCheckBoxAt(pos);
				// With no box pressed, hover goes to the one item whose enabled box is under the
				// pointer and is cleared on every other item. With a box pressed, only that item's
				// hover follows whether the pointer is on its own box, switching its state between
				// 3 and 2.
				if (clickedCheckBox == null) {
					//mover o mouse numa checkbox formata o hover
					if ((item != null) && item.Enabled && checkBoxes) {
						foreach (PictureSelectViewItem i in Items)
							i.Hover = (i == item);
					} else {
						foreach (PictureSelectViewItem i in Items)
							i.Hover = false;
					}
				} else if ((item != null) && item.Enabled && (item == clickedCheckBox) && checkBoxes)
					clickedCheckBox.Hover = true;
				else
					clickedCheckBox.Hover = false;
			}

			base.OnMouseMove(e);
		}

		protected override void OnClick(EventArgs e) {
			Point mp = MousePosition;
			// With AutoCheck on and the clicked item selected, every selected item takes the
			// opposite of the clicked item's state inside one BeginUpdate/EndUpdate. For example,
			// with three selected and the clicked one checked, all three end unchecked. An
			// unselected item toggles alone. With AutoCheck off nothing changes, but the event
			// still fires.
			PictureSelectViewItem item = GetItemCheckBoxAt(mp);
			if (item != null)
				if (item.Enabled)
					if (checkBoxes) {
						if (autocheck)
							if (item.Selected) {
								bool check = !item.Checked;

								BeginUpdate();
								try {
									foreach (PictureSelectViewItem i in SelectedItems)
										i.Checked = check;
								} finally {
									EndUpdate();
								}
							} else
								item.Checked = !item.Checked;

						OnItemCheckBoxClick(new PictureViewItemMouseEventArgs(item, mp, MouseButtons.Left));
					}

			base.OnClick(e);
		}

		protected override void OnDoubleClick(EventArgs e) {
			Point mp = MousePosition;
			PictureSelectViewItem item = GetItemCheckBoxAt(mp);
			if (item != null)
				if (item.Enabled)
					if (checkBoxes) {
						if (autocheck)
							if (item.Selected) {
								bool check = !item.Checked;

								BeginUpdate();
								try {
									foreach (PictureSelectViewItem i in SelectedItems)
										i.Checked = check;
								} finally {
									EndUpdate();
								}
							} else
								item.Checked = !item.Checked;

						OnItemCheckBoxClick(new PictureViewItemMouseEventArgs(item, mp, MouseButtons.Left));
					}

			base.OnDoubleClick(e);
		}

		protected override bool IsInputKey(Keys keyData) {
			Keys key = (keyData & Keys.KeyCode);
			Keys modifiers = (keyData & Keys.Modifiers);
			if (modifiers == 0)
				if ((key == Keys.Return) || (key == Keys.Space))
					return true;

			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			// The first enabled selected item fixes the target as the opposite of its own state,
			// and with AutoCheck on every enabled selected item takes it. The event fires for each
			// enabled item even with AutoCheck off. Handled is set whenever unmodified Return or
			// Space arrives with items selected.
			if (!HasSelection)
				if (SelectedItems.Count > 0)
					if (e.Modifiers == 0)
						if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Space)) {
							bool flag = false;
							bool check = false;

							foreach (PictureSelectViewItem item in SelectedItems) {
								//calculo o mouse pos fake pq eu tenho o controle de
								//qual foi o click. Tenho o tileitem na mao
								Rectangle rc = GetItemRectangle(item.Index);
								Point ms = new Point((rc.Left + rc.Right) / 2, (rc.Top + rc.Bottom) / 2);
								ms.Offset(0, -ScrollPosition);
								if (item.Enabled)
									if (checkBoxes) {
										if (!flag) {
											check = !item.Checked;
											flag = true;
										}

										if (autocheck)
											item.Checked = check;

										OnItemCheckBoxClick(new PictureViewItemMouseEventArgs(item, ms, MouseButtons.Left));
									}
							}

							e.Handled = true;
						}

			base.OnKeyDown(e);
		}

		protected override void ProcessSetItemState(PictureViewItem item, ItemStates state, ItemStates mask) {
			base.ProcessSetItemState(item, state, mask);

			if ((mask & ItemStates.StateImageMask) != 0) {
				PictureSelectViewItem i = (PictureSelectViewItem)item;
				// Bits 12 and up hold the state image index, and 2 or more counts as checked:
				// 0x2000 gives 2, checked, and 0x1000 gives 1, unchecked. The event then fires for
				// an enabled item even if Checked did not change.
				i.Checked = ((int)state >> 12) >= 2;

				Rectangle rc = i.CheckBoxRectangle;
				Point ms = new Point((rc.Left + rc.Right) / 2, (rc.Top + rc.Bottom) / 2);
				ms.Offset(0, -ScrollPosition);

				if (i.Enabled)
					if (checkBoxes)
						OnItemCheckBoxClick(new PictureViewItemMouseEventArgs(item, ms, MouseButtons.Left));
			}
		}

		protected override ItemStates ProcessGetItemState(PictureViewItem item, ItemStates mask) {
			PictureSelectViewItem i = (PictureSelectViewItem)item;
			ItemStates state = base.ProcessGetItemState(item, mask);
			state |= (mask & (i.Checked ? ItemStates.Checked : ItemStates.Unchecked));
			return state;
		}

		protected override int ProcessGetExtendedListViewStyle() {
			return (base.ProcessGetExtendedListViewStyle() | PictureSelectView.LVS_EX_CHECKBOXES);
		}
		#endregion
		#endregion

		protected PictureSelectViewItem GetItemCheckBoxAt(Point pos) {
			Point mp = pos;
			mp.Offset(0, ScrollPosition);
			// Adds ScrollPosition to reach content coordinates, then finds the grid cell. With
			// ColumnWidth 120, RowHeight 150, ItemsPerLine 4 and ScrollPosition 200, point
			// (250,100) becomes (250,300): column 2, row 2, index 10. A point right of the last
			// column, past the last item or outside the box gives null.
			int c = mp.X / ColumnWidth;
			int r = mp.Y / RowHeight;

			if (c < ItemsPerLine) {
				int i = r * ItemsPerLine + c;

				if (i < Items.Count) {
					if (GetCheckBoxRectangle(i).Contains(mp))
						return (PictureSelectViewItem)Items[i];
				}
			}

			return null;
		}

		internal Rectangle GetCheckBoxRectangle(int imageIndex) {
			Rectangle rc = GetThumbnailRectangle(imageIndex);
			rc.Inflate(Margin);
			Size size = SystemInformation.MenuCheckSize;
			// Places a MenuCheckSize box 3 pixels inside the top-right corner of the thumbnail
			// grown by Margin, unshifted by scrolling. A 13x13 size with right edge 200 and top 10
			// gives a box at (184,13).
			Point p = new Point(rc.Right - size.Width - 3, rc.Top + 3);
			return new Rectangle(p, size);
		}

		#region delegates
		[System.ComponentModel.Category("Items")]
		public event PictureViewItemMouseEventHandler ItemCheckBoxClick;

		private void OnItemCheckBoxClick(PictureViewItemMouseEventArgs e) {
			if (ItemCheckBoxClick != null)
				ItemCheckBoxClick(this, e);
		}
		#endregion
	}
}
