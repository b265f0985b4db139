/*
 * A panel that paints its own frame. It draws a header band with a horizontal gradient from the
 * border color to the back color, sized to the header text. It then adds an inset border
 * BorderWidth thick around the client area and the header text inside it. Each appearance setter
 * calls Refresh so the change shows at once. The Reset and ShouldSerialize pairs tell the designer
 * which values differ from their defaults. HeaderText reads and writes the control's Text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Gardatra.Windows.Forms
{
	public class FrameBox : Panel
	{
		private System.ComponentModel.Container components = null;
		private Color borderColor = ControlColor.Border;
		private int borderWidth = 2;
		private Font headerFont = Control.DefaultFont;
		private Color headerColor = Control.DefaultForeColor;

		public FrameBox()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			// Set control styles
			this.BackColor = Color.Transparent;
			// User painting with double buffering, all of it done in WM_PAINT, keeps repaints from
			// flickering, and ResizeRedraw repaints the whole frame on each resize.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ContainerControl, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) 
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetBackColor()
		{
			this.BackColor = SystemColors.Window;
		}

		public override Color BackColor
		{
			get 
			{
				if (this.ShouldSerializeBackColor())
				{
					return base.BackColor;
				}
				else
				{
					return SystemColors.Window;
				}
			}
			set 
			{
				base.BackColor = value;
			}
		}

		internal bool ShouldSerializeBackColor()
		{
			// The designer saves BackColor only when it differs from SystemColors.Window, the
			// value ResetBackColor restores.
			return (base.BackColor != SystemColors.Window);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor()
		{
			this.BorderColor = ControlColor.Border;
		}

		internal bool ShouldSerializeBorderColor()
		{
			return (this.borderColor != ControlColor.Border);
		}

		[Category("Appearance")]
		public Color BorderColor
		{
			get 
			{
				return this.borderColor;
			}
			set 
			{
				this.borderColor = value;
				this.Refresh();
			}
		}

		[Category("Appearance")]
		[DefaultValue(2)]
		public int BorderWidth
		{
			get 
			{
				return this.borderWidth;
			}
			set 
			{
				this.borderWidth = value;
				this.Refresh();
			}
		}

		[Category("Header")]
		[Localizable(true)]
		public string HeaderText
		{
			get 
			{
				return base.Text;
			}
			set 
			{
				base.Text = value;
				this.Refresh();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHeaderColor()
		{
			this.HeaderColor = Control.DefaultForeColor;
		}

		internal bool ShouldSerializeHeaderColor()
		{
			return (this.headerColor != Control.DefaultForeColor);
		}

		[Category("Header")]
		public Color HeaderColor
		{
			get 
			{
				return this.headerColor;
			}
			set 
			{
				this.headerColor = value;
				this.Refresh();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHeaderFont()
		{
			this.HeaderFont = Control.DefaultFont;
		}

		internal bool ShouldSerializeHeaderFont()
		{
			// Font comparison here is by reference, so a new Font equal in value to the default
			// still counts as changed and is saved.
			return (this.headerFont != Control.DefaultFont);
		}

		[Category("Header")]
		public Font HeaderFont
		{
			get 
			{
				return this.headerFont;
			}
			set 
			{
				this.headerFont = value;
				this.Refresh();
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			this.Refresh();
			base.OnSizeChanged (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The band height is the rounded text height plus twice the border width, then one
			// more border width; text 13 pixels high with width 2 gives a band 13 + 4 + 2 = 19
			// pixels tall.
			Size stringSize = Size.Round(
				e.Graphics.MeasureString(this.Text, this.headerFont));
			stringSize.Height += 2 * this.borderWidth;

			Rectangle rect = new Rectangle(0, 0, base.Width, stringSize.Height + this.borderWidth);
			using(Brush brush = new LinearGradientBrush(
				rect, this.borderColor, this.BackColor, LinearGradientMode.Horizontal))
			{
				e.Graphics.FillRectangle(brush, rect);
			}

			// The border is drawn after the band, over the full client rectangle, with inset
			// alignment keeping the pen inside the control's edges.
			rect = base.ClientRectangle;

			using (Pen pen = new Pen(this.borderColor, this.borderWidth))
			{
				pen.Alignment = PenAlignment.Inset;
				e.Graphics.DrawRectangle(pen, rect);
			}

			using(Brush brush = new SolidBrush(this.headerColor))
			{
				// The text is offset by twice the border width on both axes, 4 pixels at the
				// default width, which keeps it clear of the inset border.
				e.Graphics.DrawString(this.Text, 
					this.headerFont,
					brush,
					new PointF(2 * this.borderWidth, 2 * this.BorderWidth));
			}
		}

		private void InitializeComponent()
		{
			this.Name = "FrameBox";
			this.Size = new System.Drawing.Size(296, 176);
		}
	}
}
