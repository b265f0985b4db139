/*
 * Shows a text link with an optional clickable marker beside it, as one user control. Two
 * RenderingLinkLabel children do the work: link fills the control and carries the text, and
 * dropLink is docked to the right and stays hidden until DropDown is set. The colour, visited and
 * rendering-hint setters copy each value to both children, and the getters read link. Clicks on
 * either child are raised again as this control's LinkClicked. With AutoSize on, each change of
 * text, font or DropDown recomputes the size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;

using Gardatra.Drawing;

namespace Gardatra.Windows.Forms
{
	public class DropLinkLabel : UserControl, ILinkLabel
	{
		private RenderingLinkLabel link;
		private RenderingLinkLabel dropLink;
		private bool dropDown;
		private bool autoSize;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent has to run first because it creates link and dropLink, which
		/// RecalcSize and the property setters dereference. autoSize is still false here, so the
		/// closing RecalcSize keeps the designer size of 48 by 16.
		/// </summary>
		public DropLinkLabel()
		{
			InitializeComponent();

			font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			base.Font = font;

			SetStyle(
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.UserPaint | 
				ControlStyles.SupportsTransparentBackColor,
				true);

			RecalcSize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region ILinkLabel Members

		int ILinkLabel.Left
		{
			get	{ return base.Left; }
			set	{ base.Left = value; }
		}

		int ILinkLabel.Top
		{
			get	{ return base.Top;}
			set	{ base.Top = value;}
		}

		int ILinkLabel.Width
		{
			get	{ return base.Width;}
			set	{ base.Width = value;}
		}

		int ILinkLabel.Height
		{
			get	{ return base.Height;}
			set	{ base.Height = value;}
		}

		int ILinkLabel.Bottom
		{
			get	{ return base.Bottom;}
		}

		int ILinkLabel.Right
		{
			get	{ return base.Right;}
		}

		bool ILinkLabel.Visible
		{
			get	{ return base.Visible;}
			set	{ base.Visible = value;}
		}

		object ILinkLabel.Tag
		{
			get	{ return base.Tag;}
			set	{ base.Tag = value;}
		}
		#endregion

		/// <summary>
		/// Exposes the control itself, so ILinkLabel callers can place it in a container.
		/// </summary>
		public Control Control
		{
			get	{ return this; }
		}

		private Font font;
		public override Font Font
		{
			get { return font; }
			set 
			{
				base.Font = value;
				font = base.Font;
				link.Font = font;
				// dropLink keeps its own font family and size and takes only the new style, such
				// as Bold.
				dropLink.Font = new Font(dropLink.Font, font.Style);

				// RecalcSize reads link.Handle, so it is skipped once the control is disposed.
				if (!this.IsDisposed)
					RecalcSize();
			}
		}


		public TextRenderingHint RenderingHint
		{
			get { return link.RenderingHint; }
			set 
			{ 
				link.RenderingHint = value;
				dropLink.RenderingHint = value;
			}
		}
		
		public Color LinkColor
		{
			get { return link.LinkColor; }
			set 
			{ 
				link.LinkColor = value;
				dropLink.LinkColor = value;
			}
		}
		
		public Color VisitedLinkColor
		{
			get { return link.VisitedLinkColor; }
			set 
			{ 
				link.VisitedLinkColor = value; 
				dropLink.VisitedLinkColor = value; 
			}
		}

		public Color ActiveLinkColor
		{
			get { return link.ActiveLinkColor; }
			set 
			{ 
				link.ActiveLinkColor = value;
				dropLink.ActiveLinkColor = value;
			}
		}

		public Color DisabledLinkColor
		{
			get { return link.DisabledLinkColor; }
			set 
			{ 
				link.DisabledLinkColor = value;
				dropLink.DisabledLinkColor = value;
			}
		}

		public bool AutoSize
		{
			get { return autoSize; }
			set 
			{ 
				autoSize = value;

				if (!this.IsDisposed)
					RecalcSize();
			}
		}

		public bool DropDown
		{
			get	{ return dropDown; }
			set	
			{	
				dropDown = value;
				dropLink.Visible = value;

				if (!this.IsDisposed)
					RecalcSize();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public override string Text
		{
			get	{ return link.Text; }
			set 
			{ 
				link.Text = value;
				// Makes the whole new text clickable; the designer's LinkArea covers only the four
				// characters of the placeholder text.
				link.LinkArea = new LinkArea(0, value.Length);
				if (!this.IsDisposed)
					RecalcSize();
			}
		}

		public bool LinkVisited
		{
			get { return link.LinkVisited; }
			set { link.LinkVisited = value; dropLink.LinkVisited = value;}
		}


		/// <summary>
		/// Acts only when AutoSize is on. Example: text measuring 37.2 by 13.1 gives width 38, plus
		/// dropLink's 10 when DropDown is set, so 48, and height max(16, 14) = 16.
		/// </summary>
		private void RecalcSize()
		{
			if (autoSize)
			{
				using (Graphics g = Graphics.FromHwnd(link.Handle))
				{
					SizeF size = g.MeasureString(link.Text, link.Font);
					int w = (int)Math.Ceiling(size.Width);

					if (dropDown)
						w += dropLink.Width;

					this.Height = Math.Max(16, (int)Math.Ceiling(size.Height));
					this.Width = w;
				}
			}
		}

		public event LinkLabelLinkClickedEventHandler LinkClicked;

		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Both children route here, so subscribers always get this control as sender, not the
			// child that was clicked.
			if (LinkClicked != null)
				LinkClicked(this, e);
		}


		private void InitializeComponent()
		{
			this.link = new RenderingLinkLabel();
			this.dropLink = new RenderingLinkLabel();
			this.SuspendLayout();
			// 
			// link
			// 
			this.link.Dock = System.Windows.Forms.DockStyle.Fill;
			this.link.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.link.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.link.LinkArea = new System.Windows.Forms.LinkArea(0, 4);
			this.link.Location = new System.Drawing.Point(0, 0);
			this.link.Name = "link";
			this.link.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.link.Size = new System.Drawing.Size(48, 16);
			this.link.TabIndex = 1;
			this.link.TabStop = true;
			this.link.Text = "link";
			this.link.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.link.UseMnemonic = false;
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// dropLink
			// 
			this.dropLink.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.dropLink.Font = new System.Drawing.Font("Marlett", 8.25F, System.Drawing.FontStyle.Bold);
			this.dropLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dropLink.LinkArea = new System.Windows.Forms.LinkArea(0, 1);
			this.dropLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.dropLink.Location = new System.Drawing.Point(38, 0);
			this.dropLink.Name = "dropLink";
			this.dropLink.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dropLink.Size = new System.Drawing.Size(10, 16);
			this.dropLink.TabIndex = 2;
			this.dropLink.TabStop = true;
			this.dropLink.Text = "u";
			this.dropLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.dropLink.UseMnemonic = false;
			this.dropLink.Visible = false;
			this.dropLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// DropLinkLabel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dropLink,
																		  this.link});
			this.Name = "DropLinkLabel";
			this.Size = new System.Drawing.Size(48, 16);
			this.ResumeLayout(false);
		}
	}
}
