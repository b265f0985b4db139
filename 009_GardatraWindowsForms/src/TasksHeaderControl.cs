/*
 * Paints a header made of a background fill, an optional framed image with a blurred shadow, a
 * title, a description and a grid of name/value details, and shows task links built from the
 * visible, enabled menu items in the task collection. Property setters either act at once
 * (Invalidate, UpdateLayout or UpdateTasks), or, while BeginUpdate calls are open, OR a flag into
 * `updated`, which the outermost EndUpdate replays. UpdateTasks rebuilds the link controls and
 * then calls UpdateLayout. UpdateLayout picks Small or Large mode from the measured text height
 * and places the links left to right, hiding those that would reach the "more" link. OnPaint draws
 * the background, then the image, then the text. A link click either pops up a context menu copied
 * from a parent menu item or performs the item's click.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Gardatra.Drawing;

namespace Gardatra.Windows.Forms
{
	#region TasksHeaderControl
	/// <summary>
	/// Defines a control that lists tasks that can be done and details about
	/// the object that matches those tasks.
	/// </summary>
	public class TasksHeaderControl : UserControl
	{
		#region Types

		/// <summary>
		/// Small is chosen when the title and description leave no room above the more link. In
		/// Small mode task links are hidden, details are not drawn, and the description stops at
		/// the more link's left edge.
		/// </summary>
		private enum SizeMode
		{
			Small, Large
		}

		/// <summary>
		/// Flags collected in `updated` while updateLevel is nonzero. ChangeTasks covers Resize,
		/// because UpdateTasks ends in UpdateLayout, so EndUpdate runs only one of the two.
		/// </summary>
		[Flags]
		private enum TaskHeaderUpdateMode
		{
			None = 0,
			Redraw = 1,
			ChangeTasks = 2,
			Resize = 4,
		}

		/// <summary>
		/// One column of the details grid, built during DrawDetails layout. It holds the column's x
		/// offset from the destination's left edge, how many consecutive details it holds, and the
		/// widest name and widest value. Items are not stored; drawing recovers them by summing
		/// ItemCount over the columns in order.
		/// </summary>
		private class DetailColumn
		{
			private int columnOffset;
			private int itemCount;
			private int nameWidth;
			private int valueWidth;

			public DetailColumn(int columnOffset)
			{
				this.columnOffset = columnOffset;
			}

			public int ColumnOffset { get { return columnOffset; } }

			public int ItemCount { get { return itemCount; } }

			public int NameWidth { get { return nameWidth; } }

			/// <summary>
			/// Widths only grow, so every row in the column puts its value at the same x, right
			/// after the widest name. The detail must already be evaluated so that NameSize and
			/// ValueSize are current.
			/// </summary>
			public void AddItem(IDetail detail)
			{
				nameWidth = Math.Max(nameWidth, detail.NameSize.Width);
				valueWidth = Math.Max(valueWidth, detail.ValueSize.Width);
				itemCount++;
			}

			public int ColumnWidth { get { return nameWidth + valueWidth; } }
		}

		#endregion

		/// <summary>
		/// Caps on the shadow size and corner radius, which otherwise grow as height / 16 + 1. For
		/// example, a height of 64 gives 5, so the radius is 5 and the shade is capped at 3.
		/// </summary>
		private const int MaximumShadeSize = 3;
		private const int MaximumCornerRadius = 5;

		private TaskCollection tasks;
		private DetailCollection details;
		/// <summary>
		/// ILinkLabel instances created by UpdateTasks, one per visible and enabled task item, in
		/// task order. They are child controls of this control and are disposed on every rebuild.
		/// </summary>
		private ArrayList taskLinks = new ArrayList();
		private BitmapMenuExtender bitmapMenuExtender;

		private System.Drawing.Image image;
		private string title;
		private string description;
		private Font titleFont;
		private Font detailFont;

		private System.Drawing.Image backgroundImage;
		private bool showImageBorder;
		private Color detailNameColor = SystemColors.WindowText;

		private Color gradientBackColor;
		private int maximumImageWidth;
		private Margins margins = new Margins(4, 4, 4, 4);
		private int linkSpacing = 16;

		private DropLinkLabel moreLink;
		private ContextMenuEx contextMenu;
		private IDropMenu moreTasksMenu;
		/// <summary>
		/// Recomputed by UpdateMode on every layout pass.
		/// </summary>
		private SizeMode sizeMode;

		/// <summary>
		/// Cache for UpdateShade: the blurred bitmap is reused while the rectangle, radius and size
		/// match the last call.
		/// </summary>
		private System.Drawing.Image shadeImage;
		private Rectangle shadeRectangle;
		private int shadeRadius;
		private int shadeSize;

		/// <summary>
		/// Captions for the more link, read from Messages on first use and then kept.
		/// </summary>
		private string tasksMessage;
		private string moreTasksMessage;

		/// <summary>
		/// Batching state: updateLevel counts open BeginUpdate calls, and `updated` records the
		/// work deferred until it returns to zero.
		/// </summary>
		private TaskHeaderUpdateMode updated = TaskHeaderUpdateMode.None;
		private BrushEventHandler fillBackground;
		private int updateLevel = 0;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="TasksHeaderControl"/> class.
		/// </summary>
		public TasksHeaderControl()
		{
			this.tasks = new TaskCollection(this);
			this.details = new DetailCollection(this);

			this.BackColor = SystemColors.Control;
			this.gradientBackColor = SystemColors.ControlLightLight;

			// Creates moreLink, which UpdateTasks and UpdateLayout dereference, so this call must
			// come before them. It also sets BackColor to ControlLightLight, replacing the value
			// assigned just above.
			this.InitializeComponent();

			// User painting with double buffering and AllPaintingInWmPaint draws everything in one
			// pass without a separate erase. ResizeRedraw repaints the whole control on resize,
			// because the gradient spans the full width.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);

			// Fonts are derived from the control's Font after InitializeComponent, then the links
			// are built and laid out at the designer size.
			UpdateFonts();
			UpdateTasks();
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Image and BackgroundImage are disposed here, so images assigned to this control
				// are owned by it from then on.
				this.tasks.Clear();
				if (titleFont != null) titleFont.Dispose();
				if (detailFont != null) detailFont.Dispose();
				if (backgroundImage != null) backgroundImage.Dispose();
				if (contextMenu != null) contextMenu.Dispose();
				if (backgroundImage != null) backgroundImage.Dispose();
				if (image != null) image.Dispose();
				if (shadeImage != null) shadeImage.Dispose();
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets or sets the space to leave between the links.
		/// </summary>
		/// <value>The space to leave between the links.</value>
		[Category("Layout")]
		[DefaultValue(16)]
		public int LinkSpacing
		{
			get { return linkSpacing; }
			set { linkSpacing = value; }
		}

		/// <summary>
		/// Gets or sets the drop-down menu that contains tasks that did not fit
		/// as links.
		/// </summary>
		public IDropMenu MoreTasksMenu
		{
			get { return moreTasksMenu; }
			set
			{
				moreTasksMenu = value;
				// UpdateLayout checks updateLevel itself and defers when batching, so the setter
				// needs no check of its own.
				UpdateLayout();
			}
		}

		/// <summary>
		/// Gets or sets the normal color of the links.
		/// </summary>
		/// <value>The normal color of the links.</value>
		public Color LinkColor
		{
			// moreLink is the single store for link colors; UpdateTasks copies them to each new
			// link. The setters therefore update moreLink and every existing link.
			get { return moreLink.LinkColor; }
			set
			{
				moreLink.LinkColor = value;
				foreach (ILinkLabel link in taskLinks)
				{
					link.LinkColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the visited links.
		/// </summary>
		/// <value>The color of the visited links.</value>
		public Color VisitedLinkColor
		{
			get { return moreLink.VisitedLinkColor; }
			set
			{
				moreLink.VisitedLinkColor = value;
				foreach (ILinkLabel link in taskLinks)
				{
					link.VisitedLinkColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the active link.
		/// </summary>
		/// <value>The color of the active link.</value>
		public Color ActiveLinkColor
		{
			get { return moreLink.ActiveLinkColor; }
			set
			{
				moreLink.ActiveLinkColor = value;
				foreach (ILinkLabel link in taskLinks)
				{
					link.ActiveLinkColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the disabled link.
		/// </summary>
		/// <value>The color of the disabled link.</value>
		public Color DisabledLinkColor
		{
			get { return moreLink.DisabledLinkColor; }
			set
			{
				moreLink.DisabledLinkColor = value;
				foreach (ILinkLabel link in taskLinks)
				{
					link.DisabledLinkColor = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the detail name color.
		/// </summary>
		/// <value>The color of the detail name.</value>
		public Color DetailNameColor
		{
			get { return detailNameColor; }
			set
			{
				detailNameColor = value;
				// Repaints now, or records Redraw for EndUpdate when updates are suspended; the
				// other property setters follow the same pattern.
				if (updateLevel == 0)
				{
					this.Invalidate();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Redraw;
				}
			}
		}

		/// <summary>
		/// Gets or sets the text color of the control.
		/// </summary>
		/// <value>The color of the fore.</value>
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				if (updateLevel == 0)
				{
					this.Invalidate();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Redraw;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the maximum image width.
		/// </summary>
		/// <value>The maximum width of the image.</value>
		public int MaximumImageWidth
		{
			get { return maximumImageWidth; }
			set
			{
				maximumImageWidth = value;
				if (updateLevel == 0)
				{
					this.Invalidate();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Redraw;
				}
			}
		}

		/// <summary>
		/// Gets or sets the image that is positioned on the bottom of the control.
		/// </summary>
		/// <value>The background image.</value>
		public System.Drawing.Image BackgroundImage
		{
			get { return backgroundImage; }
			set
			{
				backgroundImage = value;
				if (updateLevel == 0)
				{
					this.Invalidate();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Redraw;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the show image border.
		/// </summary>
		/// <value><c>true</c> if the image border is shown; otherwise, <c>false</c>.</value>
		public bool ShowImageBorder
		{
			get { return showImageBorder; }
			// No invalidate here; the change shows on the next paint.
			set { showImageBorder = value; }
		}

		/// <summary>
		/// Gets or sets the bitmap menu extender.
		/// </summary>
		/// <value>The bitmap menu extender.</value>
		public BitmapMenuExtender BitmapMenuExtender
		{
			get { return bitmapMenuExtender; }
			set
			{
				bitmapMenuExtender = value;
				// UpdateTasks defers itself while batching; the extender decides which links get
				// icons.
				UpdateTasks();
			}
		}

		/// <summary>
		/// Gets or sets the margins arround the control rendering.
		/// </summary>
		/// <value>The margins.</value>
		public Margins Margins
		{
			get { return margins; }
			set
			{
				margins = value;
				if (updateLevel == 0)
				{
					UpdateLayout();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Resize;
				}
			}
		}

		/// <summary>
		/// Gets the tasks.
		/// </summary>
		/// <value>The tasks.</value>
		public TaskCollection Tasks { get { return tasks; } }

		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		/// <value>The image.</value>
		public System.Drawing.Image Image
		{
			get { return image; }
			set
			{
				image = value;
				if (updateLevel == 0)
				{
					UpdateLayout();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Resize;
				}
			}
		}

		/// <summary>
		/// Gets or sets the gradient back color.
		/// </summary>
		/// <value>The gradient back color.</value>
		public Color GradientBackColor
		{
			get { return gradientBackColor; }
			set
			{
				gradientBackColor = value;
				if (updateLevel == 0)
				{
					this.Invalidate();
				}
				else
				{
					// Resize makes EndUpdate run UpdateLayout, which ends in Invalidate, so the
					// new color still gets painted.
					updated |= TaskHeaderUpdateMode.Resize;
				}
			}
		}

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				if (updateLevel == 0)
				{
					// Title and description heights decide the size mode, so a layout pass is
					// needed, not just a redraw.
					UpdateLayout();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Resize;
				}
			}
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description
		{
			get { return description; }
			set
			{
				description = value;
				if (updateLevel == 0)
				{
					UpdateLayout();
				}
				else
				{
					updated |= TaskHeaderUpdateMode.Resize;
				}
			}
		}

		/// <summary>
		/// Gets the details.
		/// </summary>
		/// <value>The details.</value>
		public DetailCollection Details { get { return details; } }

		/// <summary>
		/// Gets the size of the best image.
		/// </summary>
		/// <value>The size of the best image.</value>
		[Browsable(false)]
		public Size BestImageSize
		{
			get
			{
				// Mirrors the sizing in DrawImage, but with the halved inset radius. Example: a
				// 584x72 control, margins of 4 and no maximum width gives width 576 and height
				// min(576, 64) = 64. Shade is 3 and radius is (5 + 2) / 2 = 3, so the side is 72 -
				// 8 - 3 - 2 * (1 + 3) = 53, giving 53x53.
				int border = 1;

				int width;
				if (maximumImageWidth > 0)
				{
					width = Math.Max(16, Math.Min(maximumImageWidth, Width - margins.Left - margins.Right));
				}
				else
				{
					width = Math.Max(16, Width - margins.Left - margins.Right);
				}
				int height = Math.Max(16, Math.Min(width, Height - margins.Bottom - margins.Top));

				int shadeSize = Math.Min(MaximumShadeSize, height / 16 + 1);
				int cornerRadius = (Math.Min(MaximumCornerRadius, height / 16 + 1) + 2) / 2;

				int size = Math.Max(0, Height - margins.Top - margins.Bottom - shadeSize - 2 * (border + cornerRadius));
				return new Size(size, size);
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			title = null;
			description = null;
			// The current Image is disposed, not just released. Dropping the menu hides the more
			// link on the next layout.
			if (image != null) image.Dispose();
			image = null;
			moreTasksMenu = null;

			BackColor = SystemColors.Control;
			gradientBackColor = SystemColors.ControlLightLight;
			// Detail names fall back to the current text color, not to the field's initial
			// WindowText.
			detailNameColor = ForeColor;

			Details.Clear();
			Tasks.Clear();

			if (updateLevel == 0)
			{
				UpdateLayout();
				UpdateTasks();
				Invalidate();
			}
			else
			{
				// All three flags are set; EndUpdate then runs UpdateTasks, which also lays out,
				// and then Invalidate.
				updated |= TaskHeaderUpdateMode.Redraw | TaskHeaderUpdateMode.ChangeTasks | TaskHeaderUpdateMode.Resize;
			}
		}

		/// <summary>
		/// Suspends painting the control until the <see cref="EndUpdate"/> method is called.
		/// </summary>
		public void BeginUpdate()
		{
			// Calls may nest; each one needs a matching EndUpdate before painting and layout
			// resume.
			updateLevel++;
		}

		/// <summary>
		/// Resumes painting the control after painting is suspended by the <see cref="BeginUpdate"/> method.
		/// </summary>
		public void EndUpdate()
		{
			// Only the call that brings the counter back to zero flushes. ChangeTasks takes
			// priority over Resize, and flags are cleared only when the control is not disposed.
			if (--updateLevel == 0)
			{
				if (!IsDisposed)
				{
					if ((updated & TaskHeaderUpdateMode.ChangeTasks) == TaskHeaderUpdateMode.ChangeTasks)
					{
						UpdateTasks();
					}
					else if ((updated & TaskHeaderUpdateMode.Resize) == TaskHeaderUpdateMode.Resize)
					{
						UpdateLayout();
					}

					if ((updated & TaskHeaderUpdateMode.Redraw) == TaskHeaderUpdateMode.Redraw)
					{
						Invalidate();
					}
					updated = TaskHeaderUpdateMode.None;
				}
			}
		}

		/// <summary>
		/// Occurs when the background should be filled.
		/// </summary>
		public event BrushEventHandler FillBackground
		{
			// Synchronized instance accessors lock on the control itself while changing the
			// delegate.
			[MethodImpl(MethodImplOptions.Synchronized)] add { fillBackground += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { fillBackground -= value; }
		}

		#region Private Implementation (Methods)

		internal void UpdateTasks()
		{
			// While batching, only the need to rebuild is recorded.
			if (updateLevel != 0)
			{
				updated |= TaskHeaderUpdateMode.ChangeTasks;
				return;
			}

			// Old links are removed from Controls, unparented and disposed so they do not pile up.
			// Refresh then repaints at once without them.
			foreach (ILinkLabel link in taskLinks)
			{
				link.Visible = false;
				Control control = link.Control;
				this.Controls.Remove(control);
				control.Parent = null;
				control.Dispose();
			}

			moreLink.Visible = false;

			taskLinks.Clear();
			this.Refresh();

			// A menu shown from a previous link came from the old tasks, so it is disposed.
			if (contextMenu != null)
			{
				contextMenu.Dispose();
				contextMenu = null;
			}

			moreLink.LinkVisited = false;

			// Only items that are both Visible and Enabled get a link. Any exception while
			// building one link is swallowed, so that item is skipped and the rest still appear.
			foreach (MenuItem item in tasks)
			{
				if (item.Visible && item.Enabled)
				{
					try
					{
						Bitmap bitmap;
						if (bitmapMenuExtender != null)
						{
							bitmap = bitmapMenuExtender.GetBitmap(item);
						}
						else
						{
							bitmap = null;
						}

						ILinkLabel linkLabel;
						// Items with a bitmap from the extender get an icon label; the rest get a
						// DropLinkLabel, which shows a drop marker for items with sub-items.
						if (bitmap != null)
						{
							IconLinkLabel iconLinkLabel = new IconLinkLabel();
							iconLinkLabel.Image = bitmap;
							linkLabel = iconLinkLabel;
						}
						else
						{
							linkLabel = new DropLinkLabel();
						}
						linkLabel.DropDown = item.IsParent;
						linkLabel.Font = new Font(linkLabel.Font, linkLabel.Font.Style | FontStyle.Bold);
						// Spaces and periods are trimmed from both ends, so "Open..." becomes
						// "Open".
						linkLabel.Text = item.Text.Trim(new char[2] { ' ', '.' });
						linkLabel.LinkColor = moreLink.LinkColor;
						linkLabel.VisitedLinkColor = moreLink.VisitedLinkColor;
						linkLabel.ActiveLinkColor = moreLink.ActiveLinkColor;
						linkLabel.DisabledLinkColor = moreLink.DisabledLinkColor;
						linkLabel.AutoSize = true;
						linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);

						taskLinks.Add(linkLabel);
						linkLabel.Control.Parent = this;
						this.Controls.Add(linkLabel.Control);
						// The MenuItem is kept in Tag so that Visit can find it on click.
						linkLabel.Tag = item;

						linkLabel.BackColor = Color.Transparent;
					}
					catch { }
				}
			}

			// Positions the new links and sets their visibility.
			UpdateLayout();
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.SizeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// Layout follows the new size; ResizeRedraw takes care of the repaint.
			base.OnSizeChanged (e);
			if (updateLevel == 0)
			{
				UpdateLayout();
			}
			else
			{
				updated |= TaskHeaderUpdateMode.Resize;
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint ( 
			System.Windows.Forms.PaintEventArgs e ) 
		{
			// If we're batching changes, just wait for it to end
			if (Width == 0 || Height == 0 || updateLevel != 0) return;

			// Order matters: the background first, then the image and its shadow over it, then the
			// text on top.
			DrawBackground(e.Graphics);
			DrawImage(e.Graphics);
			DrawText(e.Graphics);
		}

		#endregion
		#region Private Implementation (Drawing Helpers)

		/// <summary>
		/// The text area to the right of the image. Without an image and in Large mode, a 584x72
		/// control with margins of 4 and a 16-pixel more link gives FromLTRB(4, 4, 580, 68), that
		/// is 576x64, and then height 48. With an image, the left edge is the width FitIn gives the
		/// image square plus the left margin. The area is also shifted down by the same 1- or
		/// 2-pixel gap UpdateLayout uses.
		/// </summary>
		private Rectangle ContentBounds
		{
			get
			{
				Rectangle bounds;
				if (image != null)
				{
					int width;
					if (maximumImageWidth > 0)
					{
						width = maximumImageWidth + margins.Left;
					}
					else
					{
						width = Width - margins.Right;
					}
					int border = 1;
					int shadeSize = Math.Min(MaximumShadeSize, Math.Min(maximumImageWidth / 16, (Height - margins.Top - margins.Bottom) / 16) + 1);

					int maxDimension = Math.Max(image.Width, image.Height);
					Size bestSize = new Size(maxDimension + shadeSize + 2 * border, maxDimension + shadeSize + 2 * border);

					Rectangle innerImageBounds = Rectangle.FromLTRB(margins.Left, margins.Top, width, Height - margins.Bottom);
					Rectangle imageBounds = ImageUtility.FitIn(bestSize, innerImageBounds, ContentAlignment.TopLeft).Destination;
					bounds = Rectangle.FromLTRB(Rectangle.FromLTRB(margins.Left, margins.Top, imageBounds.Width, Height - margins.Bottom).Right + margins.Left, margins.Top, Width - margins.Right, Height - margins.Bottom);
					if (sizeMode == SizeMode.Large)
					{
						bounds.Offset(0, 2);
						bounds.Height -= 2;
					}
					else
					{
						bounds.Offset(0, 1);
						bounds.Height -= 1;
					}
				}
				else
				{
					bounds = Rectangle.FromLTRB(margins.Left, margins.Top, Width - margins.Right, Height - margins.Bottom);
				}

				if (sizeMode == SizeMode.Large)
				{
					bounds.Height -= moreLink.Height;
				}

				return bounds;
			}
		}

		/// <summary>
		/// The mode is computed first because the more link caption, the description width and
		/// whether task links show all depend on it.
		/// </summary>
		private void UpdateLayout()
		{
			if (updateLevel != 0)
			{
				updated |= TaskHeaderUpdateMode.Resize;
				return;
			}

			if (IsDisposed || Width == 0 || Height == 0) return;

			UpdateMode();

			int gap;
			if (sizeMode == SizeMode.Small)
			{
				gap = 1;
			}
			else
			{
				gap = 2;
			}

			// Example: Height 72, a 16-pixel link, bottom margin 4 and gap 2 put Top at 50. The
			// link shows only when a menu is set and it fits the content width.
			moreLink.Top = Height - moreLink.Height - margins.Bottom - gap;
			moreLink.Visible = moreTasksMenu != null && (moreLink.Width <= ContentBounds.Width);

			bool showLinks = sizeMode == SizeMode.Large;
			// In Small mode, or with no links, the link uses the tasks caption and is
			// right-aligned. Otherwise it uses the more-tasks caption and follows the last link
			// that fits.
			if (!showLinks || taskLinks.Count == 0)
			{
				if (tasksMessage == null)
				{
					tasksMessage = Messages.Message[ResTasksHeader.Tasks];
				}
				moreLink.Text = tasksMessage;
			}
			else
			{
				if (moreTasksMessage == null)
				{
					moreTasksMessage = Messages.Message[ResTasksHeader.MoreTasks];
				}
				moreLink.Text = moreTasksMessage;
			}

			int x = ContentBounds.Left;
			int maxX;
			if (moreLink.Visible)
			{
				maxX = ContentBounds.Right - moreLink.Width;
			}
			else
			{
				maxX = ContentBounds.Right;
			}

			int actualX = x;
			// Links are bottom-aligned with the more link. x advances by each width plus
			// linkSpacing, and a link shows only if the advanced x stays below maxX. Example: left
			// 4, widths 60 and 80, spacing 16, maxX 150. The first gives 80 and is shown; the
			// second gives 176 and is hidden, so the more link goes at 80.
			foreach (ILinkLabel link in taskLinks)
			{
				link.Left = x;
				link.Top = moreLink.Bottom - link.Height;
				x += link.Width + linkSpacing;
				if (x < maxX)
				{
					link.Visible = showLinks;
					actualX = x;
				}
				else
				{
					link.Visible = false;
				}
			}

			if (!showLinks || taskLinks.Count == 0)
			{
				moreLink.Left = Width - moreLink.Width - margins.Right;
			}
			else
			{
				moreLink.Left = actualX;
			}

			Invalidate();
		}

		/// <summary>
		/// Measures the title in titleFont and the description in Font as single ellipsis-trimmed
		/// lines at control width, and adds the heights. Large is chosen only when the space from
		/// the top margin to the more link is more than 2 pixels taller than that sum. Reading
		/// Handle creates the window handle if it does not exist yet.
		/// </summary>
		private void UpdateMode()
		{
			int height;

			using (Graphics graphics = Graphics.FromHwnd(Handle))
			{
				using (StringFormat format = new StringFormat())
				{
					format.Trimming = StringTrimming.EllipsisWord;
					format.FormatFlags |= StringFormatFlags.NoWrap;

					SizeF titleSize = graphics.MeasureString(title, titleFont, Width, format);
					SizeF descriptionSize = graphics.MeasureString(description, Font, Width, format);
					height = (int) Math.Ceiling(titleSize.Height + descriptionSize.Height);
				}
			}
			int available = moreLink.Top - margins.Top;
			if (available <= height + 2)
			{
				sizeMode = SizeMode.Small;
			}
			else
			{
				sizeMode = SizeMode.Large;
			}
		}

		/// <summary>
		/// Marks the link visited. For an item with sub-items, it builds a fresh ContextMenuEx
		/// merged from that item, disposing any previous one, and shows it under the link. For
		/// other items it performs the item's click.
		/// </summary>
		private void Visit(ILinkLabel link)
		{
			link.LinkVisited = true;
			MenuItem item = link.Tag as MenuItem;
			if (item != null)
			{
				Menu menu = item;
				if (((Menu)item).IsParent && menu != null)
				{
					if (contextMenu != null)
					{
						contextMenu.Dispose();
					}

					contextMenu = new ContextMenuEx();
					contextMenu.MergeMenu(menu);

					if (bitmapMenuExtender != null)
					{
						// Bitmaps are copied by index, which relies on MergeMenu producing items
						// in the same count and order as the source. Each bitmap is copied with
						// new Bitmap so the two menus do not share image objects.
						for (int i = 0; i < contextMenu.MenuItems.Count; i++)
						{
							MenuItem newItem = contextMenu.MenuItems[i];
							MenuItem oldItem = menu.MenuItems[i];
							Bitmap bitmap = bitmapMenuExtender.GetBitmap(oldItem);
							if (bitmap != null)
							{
								bitmapMenuExtender.SetBitmap(newItem, new Bitmap(bitmap));
							}
							else
							{
								bitmapMenuExtender.SetBitmap(newItem, null);
							}
						}
					}

					// Links starting within 150 pixels of the left edge drop the menu left-aligned
					// at their left edge; others drop it right-aligned at their right edge.
					if (link.Left < 150)
					{
						contextMenu.Show(this, new Point(link.Left, link.Bottom), ContextMenuOptions.None);
					}
					else
					{
						contextMenu.Show(this, new Point(link.Right, link.Bottom), ContextMenuOptions.AlignRight);
					}
				}
				else
				{
					item.PerformClick();
				}
			}
		}

		/// <summary>
		/// The title font is 1.25 times the control font size, bold, in the same family; 8.25 pt
		/// becomes 10.3125 pt. The detail font is the control font in bold. Old fonts are disposed
		/// before they are replaced.
		/// </summary>
		private void UpdateFonts()
		{
			if (titleFont != null)
			{
				titleFont.Dispose();
			}
			titleFont = new Font(Font.FontFamily, Font.SizeInPoints * 1.25f, Font.Style | FontStyle.Bold);

			if (detailFont != null)
			{
				detailFont.Dispose();
			}
			detailFont = new Font(Font, Font.Style | FontStyle.Bold);
		}

		/// <summary>
		/// The background image is anchored to the bottom edge at its natural size. When it is
		/// narrower than the control, the two pixel columns starting at its width minus 3 are
		/// stretched across the rest. Example: a 100-pixel image has columns 97 and 98 stretched
		/// from x 98 to the right edge. Nearest-neighbour sampling keeps that stretch from blending
		/// with neighbouring pixels.
		/// </summary>
		private void DrawBackground(Graphics graphics)
		{
			int bottomHeight;
			if (BackgroundImage != null)
			{
				bottomHeight = BackgroundImage.Height;
				Rectangle bottomRectangle = new Rectangle(0, Height - bottomHeight, Width, bottomHeight);
				if (BackgroundImage.Width > Width)
				{
					graphics.DrawImageUnscaled(BackgroundImage, bottomRectangle);
				}
				else
				{
					if (BackgroundImage.Width > 2)
					{
						graphics.DrawImageUnscaled(BackgroundImage, bottomRectangle);
					}
					graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
					Rectangle remainder = Rectangle.FromLTRB(BackgroundImage.Width - 2, bottomRectangle.Top, bottomRectangle.Right, bottomRectangle.Bottom);
					graphics.DrawImage(BackgroundImage, remainder, new Rectangle(BackgroundImage.Width - 3, 0, 2, bottomHeight), GraphicsUnit.Pixel);
				}
			}
			else
			{
				bottomHeight = 0;
			}

			graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;

			if (bottomHeight < Height)
			{
				Rectangle topRectangle = this.ClientRectangle;
				topRectangle.Height -= bottomHeight;
				if (topRectangle.Width > 0 && topRectangle.Height > 0)
				{
					// A FillBackground handler may supply a brush for the area above the image.
					// Otherwise a horizontal gradient runs from BackColor through their mix at 30%
					// to gradientBackColor. The brush is disposed after filling, including one a
					// handler supplied.
					Brush brush;
					if (fillBackground != null)
					{
						BrushEventArgs e = new BrushEventArgs(topRectangle);
						fillBackground(this, e);
						brush = e.Brush;
					}
					else
					{
						brush = null;
					}

					if (brush == null)
					{
						LinearGradientBrush linearBrush = new LinearGradientBrush(topRectangle, Color.Transparent, Color.Transparent, LinearGradientMode.Horizontal);
						Color mixedColor = ControlColor.Mix(BackColor, gradientBackColor);
						linearBrush.InterpolationColors = new ColorBlend
							{
								Positions = new float[3] { 0f, 0.3f, 1f },
								Colors = new Color[3] { BackColor, mixedColor, gradientBackColor }
							};
						brush = linearBrush;
					}
					graphics.FillRectangle(brush, topRectangle);
					brush.Dispose();
				}
			}
		}

		/// <summary>
		/// The image column is found by fitting a square (largest image side plus shade and
		/// padding) top-left into the margin area, then top-centered within that width. The result
		/// is shrunk by the shade and padding, and drawing is skipped if it is negative or off
		/// screen. Unlike BestImageSize, the full radius is used for the rounded frame.
		/// </summary>
		private void DrawImage(Graphics graphics)
		{
			const int padding = 1;
			if (image != null && Width >= margins.Left)
			{
				int width;
				if (maximumImageWidth > 0)
				{
					width = Math.Max(16, Math.Min(maximumImageWidth, Width - margins.Left - margins.Right));
				}
				else
				{
					width = Math.Max(16, Width - margins.Left - margins.Right);
				}
				int height = Math.Max(16, Math.Min(width, Height - margins.Bottom - margins.Top));
				int shadeSize = Math.Min(MaximumShadeSize, height / 16 + 1);
				int cornerRadius = Math.Min(MaximumCornerRadius, height / 16 + 1);

				int maxDimension = Math.Max(image.Width, image.Height);
				Size size = new Size(maxDimension + shadeSize + 2 * padding, maxDimension + shadeSize + 2 * padding);

				int rightBound = width + shadeSize + margins.Left;
				int bottomBound = Height - margins.Bottom;
				Rectangle innerBoundingRectangle = ImageUtility.FitIn(size, Rectangle.FromLTRB(margins.Left, margins.Top, rightBound, bottomBound), ContentAlignment.TopLeft).Destination;
				Rectangle boundingRectangle = Rectangle.FromLTRB(margins.Left, margins.Top, innerBoundingRectangle.Width, bottomBound);

				FitData fitData = ImageUtility.FitIn(size, boundingRectangle, ContentAlignment.TopCenter);
				Rectangle paddedRectangle = fitData.Destination;
				paddedRectangle.Width -= shadeSize;
				paddedRectangle.Height -= shadeSize;
				paddedRectangle.Inflate(-padding, -padding);

				if (paddedRectangle.Width < 0 || paddedRectangle.Height < 0 || !paddedRectangle.IntersectsWith(ClientRectangle))
				{
					return;
				}

				using (GraphicsPath path = Gardatra.Drawing.Shapes.RoundRect(paddedRectangle, cornerRadius))
				using (Region region = new Region(path))
				using (SolidBrush whiteBackBrush = new SolidBrush(Color.White))
				using (Pen pen = new Pen(Color.Silver, padding * 1.1f))
				{
					// With a border, the blurred shadow is drawn offset by the shade size so it
					// falls down and right, and then the rounded area is filled white.
					if (showImageBorder)
					{
						UpdateShade(paddedRectangle, cornerRadius, shadeSize, region);

						graphics.DrawImageUnscaled(shadeImage, new Point(shadeSize, shadeSize));
						graphics.FillRegion(whiteBackBrush, region);
					}

					// The image is inset by half the radius, rounded up, so it stays inside the
					// rounded corners; radius 5 gives an inset of 3.
					int fitCornerRadius = (cornerRadius + 2) / 2;

					boundingRectangle = paddedRectangle;
					boundingRectangle.Inflate(-fitCornerRadius, -fitCornerRadius);
					if (image != null)
					{
						boundingRectangle = ImageUtility.FitIn(image.Size, boundingRectangle, ContentAlignment.MiddleCenter).Destination;

						graphics.DrawImage(image, boundingRectangle);
					}
					else if (showImageBorder)
					{
						boundingRectangle = ImageUtility.FitIn(new Size(800, 600), boundingRectangle, ContentAlignment.MiddleCenter).Destination;

						using (SolidBrush brush = new SolidBrush(Color.Silver))
						{
							graphics.FillRectangle(brush, boundingRectangle);
						}
					}

					if (showImageBorder)
					{
						graphics.DrawPath(pen, path);
					}
				}
			}
		}

		/// <summary>
		/// Returns early when the cached shadow matches. Otherwise it fills the border region with
		/// half-transparent black on a transparent bitmap large enough for the rectangle plus twice
		/// the blur size, blurs it by size, and swaps it into the cache, disposing the old bitmap.
		/// </summary>
		private void UpdateShade(Rectangle rectangle, int radius, int size, Region borderRegion)
		{
			if (shadeImage != null && shadeRectangle == rectangle && shadeRadius == radius && shadeSize == size)
			{
				return;
			}

			Bitmap newBitmap = new Bitmap(rectangle.Right + 2 * size, rectangle.Bottom + 2 * size, PixelFormat.Format32bppArgb);
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.Black)))
			using (Graphics graphics = Graphics.FromImage(newBitmap))
			{
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.InterpolationMode = InterpolationMode.High;
				graphics.SmoothingMode = SmoothingMode.HighQuality;

				graphics.Clear(Color.Transparent);
				graphics.FillRegion(brush, borderRegion);
			}
			Gardatra.Drawing.Filters.GaussianBlur(newBitmap, size);
			if (shadeImage != null)
			{
				shadeImage.Dispose();
			}
			shadeImage = newBitmap;
			shadeRectangle = rectangle;
			shadeRadius = radius;
			shadeSize = size;
		}

		/// <summary>
		/// The title sits at the top of the content area as one ellipsis-trimmed line. The
		/// description follows below it, reaching the right margin in Large mode but stopping at
		/// the more link in Small mode so the two do not overlap. Null or empty strings are
		/// measured but not drawn.
		/// </summary>
		private void DrawText(Graphics graphics)
		{
			if (Width < margins.Left) return;

			Rectangle bounds = ContentBounds;

			using (StringFormat format = new StringFormat())
			{
				format.LineAlignment = StringAlignment.Center;
				format.FormatFlags |= StringFormatFlags.NoWrap;
				format.Trimming = StringTrimming.EllipsisWord;

				RectangleF forTitle = new RectangleF(bounds.Location, new SizeF(bounds.Width, bounds.Bottom));
				forTitle.Size = graphics.MeasureString(title , titleFont, forTitle.Size, format);

				float titleBottom = forTitle.Bottom;

				int descriptionRight;
				if (sizeMode == SizeMode.Large)
				{
					descriptionRight = Width - margins.Right;
				}
				else
				{
					descriptionRight = moreLink.Left;
				}

				RectangleF forDescription = RectangleF.FromLTRB(bounds.Left, titleBottom, descriptionRight, bounds.Bottom);
				forDescription.Size = graphics.MeasureString(description, Font, forDescription.Size, format);

				using (SolidBrush textBrush = new SolidBrush(ForeColor))
				{
					if (title != null && title.Length != 0)
						graphics.DrawString(title , titleFont, textBrush, forTitle, format);

					if (description != null && description.Length != 0)
						graphics.DrawString(description, Font, textBrush, forDescription, format);

					// Details use the space below the description, and only in Large mode.
					if (sizeMode == SizeMode.Large)
					{
						DrawDetails(
							graphics, format, textBrush, 
							Rectangle.FromLTRB(bounds.Left, (int) Math.Ceiling(forDescription.Bottom), bounds.Right, bounds.Bottom));
					}
				}
			}
		}

		/// <summary>
		/// Works in two passes. The first evaluates each detail and stacks them top-down into
		/// columns, starting a new column when the next would pass the bottom. Example: a height of
		/// 30 and rows of 14 put two rows in a column, and the third starts a new one offset by the
		/// first column's width plus linkSpacing. The second pass draws each name right-aligned in
		/// the column's name width and renders the value just after it, walking the details in
		/// order.
		/// </summary>
		private void DrawDetails(Graphics graphics, StringFormat format, Brush textBrush, Rectangle destination)
		{
			if (Width < margins.Left) return;

			// Insets the destination by the margins again, on top of ContentBounds.
			destination.Offset(margins.Left, margins.Top);
			destination.Width -= margins.Left;
			destination.Height -= 2 * margins.Top;

			ArrayList columns = new ArrayList();
			int verticalPosition = 0;
			DetailColumn currentColumn = new DetailColumn(0);

			string format1 = Messages.Message[ResTasksHeader.DetailNameFormat] + " ";
			int i;
			for (i = 0; i < details.Count; i++)
			{
				IDetail current = details[i];
				string name = String.Format(format1, current.Name);
				SizeF nameSizeF = graphics.MeasureString(name, detailFont, 1000, format);
				Size nameSize = new Size((int) Math.Ceiling(nameSizeF.Width), (int) Math.Ceiling(nameSizeF.Height));

				// Evaluate gets the measured name size and must set DetailSize and ValueSize,
				// which layout and drawing read.
				current.Evaluate(graphics, nameSize, format, detailFont);

				if (current.DetailSize.Height + verticalPosition > destination.Height)
				{
					// A detail taller than an empty column ends the layout, and so does a detail
					// wider than the remaining width.
					if (currentColumn.ItemCount == 0) break;
					columns.Add(currentColumn);
					currentColumn = new DetailColumn(currentColumn.ColumnOffset + currentColumn.ColumnWidth + linkSpacing);
					verticalPosition = 0;
				}
				if (current.DetailSize.Width + currentColumn.ColumnOffset > destination.Width)
				{
					break;
				}
				currentColumn.AddItem(current);
				verticalPosition += current.DetailSize.Height;
			}
			if (currentColumn.ItemCount != 0)
			{
				columns.Add(currentColumn);
			}

			using (SolidBrush nameBrush = new SolidBrush(detailNameColor))
			using (StringFormat nameFormat = new StringFormat(format))
			{
				nameFormat.Alignment = StringAlignment.Far;

				int currentIndex = 0;
				foreach (DetailColumn column in columns)
				{
					verticalPosition = 0;
					for (int j = 0; j < column.ItemCount; j++)
					{
						IDetail detail = details[currentIndex + j];

						Rectangle nameRectangle = new Rectangle(destination.Left + column.ColumnOffset, destination.Top + verticalPosition, column.NameWidth, detail.DetailSize.Height);
						Rectangle valueRectangle = new Rectangle(nameRectangle.Right, nameRectangle.Top, detail.ValueSize.Width, detail.DetailSize.Height);

						string name = String.Format("{0} : ", detail.Name);

						graphics.DrawString(name, detailFont, nameBrush, nameRectangle, nameFormat);
						detail.RenderValue(graphics, valueRectangle, format, detailFont, textBrush, ForeColor);

						verticalPosition += detail.DetailSize.Height;
					}
					currentIndex += column.ItemCount;
				}
			}
		}

		#endregion

		/// <summary>
		/// The more link is visible only when moreTasksMenu is set, and the menu drops
		/// right-aligned under it.
		/// </summary>
		private void moreLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			moreTasksMenu.Popup(this, new Point(moreLink.Right, moreLink.Bottom), ContextMenuOptions.AlignRight);
			moreLink.LinkVisited = true;
		}

		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Visit(sender as ILinkLabel);
		}

		#region Designer Customized Code

		#region Class Initialization
		/// <summary>
		/// Creates the bottom-right anchored more link. Its colors become the defaults copied to
		/// every task link. Sets the default 584x72 size.
		/// </summary>
		private void InitializeComponent()
		{
			this.moreLink = new Gardatra.Windows.Forms.DropLinkLabel();
			this.SuspendLayout();
			// 
			// moreLink
			// 
			this.moreLink.ActiveLinkColor = System.Drawing.Color.Red;
			this.moreLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moreLink.AutoSize = true;
			this.moreLink.BackColor = System.Drawing.Color.Transparent;
			this.moreLink.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
			this.moreLink.DropDown = true;
			this.moreLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.moreLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.moreLink.LinkVisited = false;
			this.moreLink.Location = new System.Drawing.Point(496, 40);
			this.moreLink.Name = "moreLink";
			this.moreLink.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.moreLink.Size = new System.Drawing.Size(53, 16);
			this.moreLink.TabIndex = 4;
			this.moreLink.Text = "Actions";
			this.moreLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
			this.moreLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.moreLink_LinkClicked);
			// 
			// TasksHeaderControl
			// 
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.moreLink);
			this.Name = "TasksHeaderControl";
			this.Size = new System.Drawing.Size(584, 72);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
	#endregion
}
