/*
 * A composite user control that pairs an icon picture box with a main link label and a second
 * "drop" link label, and acts as one link. Colour, visited-state and rendering-hint setters copy
 * each value to both labels so they look the same. Clicks on either label or on the icon are
 * raised again as this control's own LinkClicked event. When AutoSize is on, each setter that
 * changes text, font, image or the drop-down flag calls RecalcSize, which measures the main
 * label's text and resizes the whole control.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;

	/// <summary>
	/// Summary description for IconLinkLabel.
	/// </summary>
	public class IconLinkLabel : UserControl, ILinkLabel {
		private PictureBox icon;
		private RenderingLinkLabel link;
		private RenderingLinkLabel dropLink;
		private bool dropDown = false;
		private bool autoSize;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public IconLinkLabel() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Double buffering and painting only in WM_PAINT reduce flicker, ResizeRedraw repaints
			// after each resize, and SupportsTransparentBackColor lets BackColor be transparent.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// This must come after InitializeComponent because RecalcSize reads the child labels;
			// autoSize starts false, so here the call does nothing.
			RecalcSize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns the control itself, so ILinkLabel callers can host it like any other Control.
		/// </summary>
		public Control Control { //ILinkLabel
			get { return this; }
		}

		public System.Drawing.Text.TextRenderingHint RenderingHint {
			get { return link.RenderingHint; }
			set {
				link.RenderingHint = value;
				dropLink.RenderingHint = value;
			}
		}

		/// <summary>
		/// Font of the control. Setting this value will recalc the size if AutoSize is true.
		/// </summary>
		public new Font Font {
			get { return link.Font; }
			set {
				link.Font = value;
				// The drop label keeps its own family and size and takes only the style of the new
				// font; a null font resets it to Regular.
				if (value == null)
					dropLink.Font = new Font(dropLink.Font, FontStyle.Regular);
				else
					dropLink.Font = new Font(dropLink.Font, value.Style);
				if (IsDisposed == false)
					RecalcSize();
			}
		}

		/// <summary>
		/// Text color of the control
		/// </summary>
		public Color LinkColor {
			get { return link.LinkColor; }
			set { link.LinkColor = value; dropLink.LinkColor = value; }
		}

		/// <summary>
		/// Color of control that has been visited
		/// </summary>
		public Color VisitedLinkColor {
			get { return link.VisitedLinkColor; }
			set { link.VisitedLinkColor = value; dropLink.VisitedLinkColor = value; }
		}

		/// <summary>
		/// Color of control that is active
		/// </summary>
		public Color ActiveLinkColor {
			get { return link.ActiveLinkColor; }
			set { link.ActiveLinkColor = value; dropLink.ActiveLinkColor = value; }
		}

		/// <summary>
		/// Color of control that is disabled
		/// </summary>
		public Color DisabledLinkColor {
			get { return link.DisabledLinkColor; }
			set { link.DisabledLinkColor = value; dropLink.DisabledLinkColor = value; }
		}

		/// <summary>
		/// If true, recalc's the size of the control when Font, Image or Text changes.
		/// Setting this value will recalc the size.
		/// </summary>
		public bool AutoSize {
			get { return autoSize; }
			set {
				autoSize = value;
				if (IsDisposed == false)
					RecalcSize();
			}
		}

		/// <summary>
		/// Shows or hides the drop label; RecalcSize adds its width only while the flag is set.
		/// </summary>
		public bool DropDown {
			get { return dropDown; }
			set {
				dropDown = value;
				dropLink.Visible = dropDown;
				if (IsDisposed == false)
					RecalcSize();
			}
		}

		/// <summary>
		/// Image for icon.
		/// </summary>
		public Image Image {
			get { return icon.Image; }
			set {
				icon.Image = value;
				if (IsDisposed == false)
					RecalcSize();
			}
		}

		/// <summary>
		/// Control Text
		/// </summary>
		public override string Text {
			get { return link.Text; }
			set {
				link.Text = value;
				// Makes the whole text clickable, e.g. "Open" gives LinkArea(0, 4).
				link.LinkArea = new LinkArea(0, value.Length);
				if (IsDisposed == false)
					RecalcSize();
			}
		}


		/// <summary>
		/// True if the link has been visited.
		/// </summary>
		public bool LinkVisited {
			get { return link.LinkVisited; }
			set { link.LinkVisited = value; dropLink.LinkVisited = value; }
		}

		public event LinkLabelLinkClickedEventHandler LinkClicked;


		#region sizing
		/// <summary>
		/// Recalcs size of the icon link label if AutoSize is true
		/// </summary>
		private void RecalcSize() {
			if (autoSize) {
				// Measures with a Graphics taken from the main label's handle, so the text is
				// measured on that label's device.
				using (Graphics g = Graphics.FromHwnd(link.Handle)) {
					SizeF s = g.MeasureString(link.Text, link.Font);
					int width = (int)Math.Ceiling(s.Width);
					if (dropDown)
						width += dropLink.Width;

					if (Image != null)
						Height = Math.Max((int)Math.Ceiling(s.Height), Image.Height);
					else
						Height = (int)Math.Ceiling(s.Height);

					// Example: text measuring 57.3 by 15.2 gives width 58; a 12-pixel drop label
					// makes 70; with link.Left at 20 the control becomes 90 wide, and a
					// 16-pixel-tall image gives a height of max(16, 16) = 16.
					Width = width + link.Left;
				}
			}
		}
		#endregion


		/// <summary>
		/// Both the main and drop labels are wired to this handler, and their original event args
		/// are passed on with this control as sender.
		/// </summary>
		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			//re-fire at our level
			if (LinkClicked != null)
				LinkClicked(this, e);
		}

		/// <summary>
		/// The icon has no link of its own, so it builds args from the main label's first link;
		/// listeners see the same link as a click on the text.
		/// </summary>
		private void icon_Click(object sender, EventArgs e) {
			//re-fire at our level
			if (LinkClicked != null)
				LinkClicked(this, new LinkLabelLinkClickedEventArgs(link.Links[0]));
		}

		#region Windows.Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IconLinkLabel));
			this.icon = new System.Windows.Forms.PictureBox();
			this.link = new RenderingLinkLabel();
			this.dropLink = new RenderingLinkLabel();
			this.SuspendLayout();
			this.icon.AccessibleDescription = resources.GetString("icon.AccessibleDescription");
			this.icon.AccessibleName = resources.GetString("icon.AccessibleName");
			this.icon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("icon.Anchor")));
			this.icon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("icon.BackgroundImage")));
			this.icon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.icon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("icon.Dock")));
			this.icon.Enabled = ((bool)(resources.GetObject("icon.Enabled")));
			this.icon.Font = ((System.Drawing.Font)(resources.GetObject("icon.Font")));
			this.icon.Image = ((System.Drawing.Image)(resources.GetObject("icon.Image")));
			this.icon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("icon.ImeMode")));
			this.icon.Location = ((System.Drawing.Point)(resources.GetObject("icon.Location")));
			this.icon.Name = "icon";
			this.icon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("icon.RightToLeft")));
			this.icon.Size = ((System.Drawing.Size)(resources.GetObject("icon.Size")));
			this.icon.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("icon.SizeMode")));
			this.icon.TabIndex = ((int)(resources.GetObject("icon.TabIndex")));
			this.icon.TabStop = false;
			this.icon.Text = resources.GetString("icon.Text");
			this.icon.Visible = ((bool)(resources.GetObject("icon.Visible")));
			this.icon.Click += new System.EventHandler(this.icon_Click);
			this.link.AccessibleDescription = resources.GetString("link.AccessibleDescription");
			this.link.AccessibleName = resources.GetString("link.AccessibleName");
			this.link.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("link.Anchor")));
			this.link.AutoSize = ((bool)(resources.GetObject("link.AutoSize")));
			this.link.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("link.Dock")));
			this.link.Enabled = ((bool)(resources.GetObject("link.Enabled")));
			this.link.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.link.Font = ((System.Drawing.Font)(resources.GetObject("link.Font")));
			this.link.Image = ((System.Drawing.Image)(resources.GetObject("link.Image")));
			this.link.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("link.ImageAlign")));
			this.link.ImageIndex = ((int)(resources.GetObject("link.ImageIndex")));
			this.link.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("link.ImeMode")));
			this.link.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("link.LinkArea")));
			this.link.Location = ((System.Drawing.Point)(resources.GetObject("link.Location")));
			this.link.Name = "link";
			this.link.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.link.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("link.RightToLeft")));
			this.link.Size = ((System.Drawing.Size)(resources.GetObject("link.Size")));
			this.link.TabIndex = ((int)(resources.GetObject("link.TabIndex")));
			this.link.TabStop = true;
			this.link.Text = resources.GetString("link.Text");
			this.link.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("link.TextAlign")));
			this.link.UseMnemonic = false;
			this.link.Visible = ((bool)(resources.GetObject("link.Visible")));
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			this.dropLink.AccessibleDescription = resources.GetString("dropLink.AccessibleDescription");
			this.dropLink.AccessibleName = resources.GetString("dropLink.AccessibleName");
			this.dropLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dropLink.Anchor")));
			this.dropLink.AutoSize = ((bool)(resources.GetObject("dropLink.AutoSize")));
			this.dropLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dropLink.Dock")));
			this.dropLink.Enabled = ((bool)(resources.GetObject("dropLink.Enabled")));
			this.dropLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.dropLink.Font = ((System.Drawing.Font)(resources.GetObject("dropLink.Font")));
			this.dropLink.Image = ((System.Drawing.Image)(resources.GetObject("dropLink.Image")));
			this.dropLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dropLink.ImageAlign")));
			this.dropLink.ImageIndex = ((int)(resources.GetObject("dropLink.ImageIndex")));
			this.dropLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dropLink.ImeMode")));
			this.dropLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("dropLink.LinkArea")));
			this.dropLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.dropLink.Location = ((System.Drawing.Point)(resources.GetObject("dropLink.Location")));
			this.dropLink.Name = "dropLink";
			this.dropLink.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dropLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dropLink.RightToLeft")));
			this.dropLink.Size = ((System.Drawing.Size)(resources.GetObject("dropLink.Size")));
			this.dropLink.TabIndex = ((int)(resources.GetObject("dropLink.TabIndex")));
			this.dropLink.TabStop = true;
			this.dropLink.Text = resources.GetString("dropLink.Text");
			this.dropLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dropLink.TextAlign")));
			this.dropLink.UseMnemonic = false;
			this.dropLink.Visible = ((bool)(resources.GetObject("dropLink.Visible")));
			this.dropLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.dropLink);
			this.Controls.Add(this.link);
			this.Controls.Add(this.icon);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "IconLinkLabel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion

		#region ILinkLabel -----------

		/// <summary>
		/// These explicit ILinkLabel members pass straight through to this control's own position,
		/// size, visibility and Tag.
		/// </summary>
		int ILinkLabel.Left {
			get { return this.Left; }
			set { this.Left = value; }
		}
		int ILinkLabel.Top {
			get { return this.Top; }
			set { this.Top = value; }
		}
		int ILinkLabel.Width {
			get { return this.Width; }
			set { this.Width = value; }
		}
		int ILinkLabel.Height {
			get { return this.Height; }
			set { this.Height = value; }
		}
		int ILinkLabel.Bottom {
			get { return this.Bottom; }
		}
		int ILinkLabel.Right {
			get { return this.Right; }
		}
		bool ILinkLabel.Visible {
			get { return this.Visible; }
			set { this.Visible = value; }
		}
		object ILinkLabel.Tag {
			get { return this.Tag; }
			set { this.Tag = value; }
		}
		#endregion
	}
}
