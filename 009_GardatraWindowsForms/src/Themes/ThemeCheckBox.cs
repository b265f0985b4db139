/*
 * Paints a check box with a themed box drawn over the base class's own drawing. With the System
 * style, the base is kept on Standard and OnPaint adds the themed box. The mouse handlers track
 * hot and pressed flags, and DrawCheckBox folds these together with the check state into one theme
 * state value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Gardatra.Drawing;
using Gardatra.Windows.Forms.Themes;

namespace Gardatra.Windows.Forms.Themes {
	[ToolboxBitmap(typeof(CheckBox))]
	public class ThemeCheckBox : CheckBox {
		private bool hot = false;
		private bool pressed = false;
		private FlatStyle flatStyle = FlatStyle.System;

		public ThemeCheckBox() {
			Initialize();
		}

		/// <summary>
		/// Represents the flat-style appearance of the control.
		/// </summary>
		[DefaultValue(typeof(FlatStyle), "System")]
		public new FlatStyle FlatStyle {
			get { return flatStyle; }
			// Choosing System sets the base to Standard rather than the new value; any other style
			// passes through.
			set {
				if (flatStyle != value) {
					if (value == FlatStyle.System) {
						// changing to system from something else
						base.FlatStyle = FlatStyle.Standard;
					}
					else {
						base.FlatStyle = value;
					}
					this.flatStyle = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color for the control.
		/// </summary>
		[DefaultValue(typeof(Color), "Transparent")]
		public override Color BackColor {
			get {
				return base.BackColor;
			}
			set {
				base.BackColor = value;
			}
		}

		private void Initialize() {
			// This must come before the BackColor assignment below, because a transparent back
			// color is rejected without SupportsTransparentBackColor.
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.DoubleBuffer, true);
			base.SetStyle(ControlStyles.ResizeRedraw, true);

			base.SuspendLayout();
			this.flatStyle = FlatStyle.System;
			this.BackColor = Color.Transparent;
			base.ResumeLayout(false);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			// Draw box
			if (flatStyle == FlatStyle.System) {
				// The box rectangle is the Destination produced by fitting the menu check size
				// into the client area according to CheckAlign.
				Rectangle checkRect = ImageUtility.FitIn(SystemInformation.MenuCheckSize, this.ClientRectangle, CheckAlign).Destination;
				DrawCheckBox(e.Graphics, checkRect);
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			hot = false;
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			hot = true;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);

			// Hot is recomputed from the pointer position, so moves reported outside the client
			// area clear it.
			bool newHot = this.ClientRectangle.Contains(e.X, e.Y);
			if (newHot != hot) {
				hot = newHot;
				Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			pressed = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			pressed = false;
			Invalidate();
		}

		private void DrawCheckBox(Graphics g, Rectangle rect) {
			int button;

			// figure out checked state
			switch (this.CheckState) {
				case CheckState.Unchecked:
					button = 0;
					break;
				case CheckState.Checked:
					button = 4;
					break;
				case CheckState.Indeterminate:
					button = 8;
					break;
				default:
					button = 0;
					break;
			}

			// add state
			if (!Enabled) {
				button += 4;
			}
			else if (hot != pressed) {
				// This branch covers exactly one of hot and pressed being set: hovering, or
				// pressed after the pointer moved off.
				button += 2;
			}
			else if (pressed) {
				button += 3;
			}
			else {
				button += 1;
			}

			// The offsets are 4 for disabled, 3 for pressed while hot, 2 for the case above and 1
			// otherwise. For example, checked and hovered gives 4 + 2 = 6, and checked and pressed
			// over the box gives 4 + 3 = 7.
			ThemePaint.DrawCheckBox(this, g, button, rect);
		}
	}
}
