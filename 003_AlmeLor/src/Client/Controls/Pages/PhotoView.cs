/*
 * Shows photos as thumbnails and paints a strip under each with its 1-based index, a date whose
 * format shrinks until it fits, and up to three buttons taken from an image list. Painting,
 * tooltips, cursor changes and clicks all find the button under the mouse through the same path:
 * GetCustomBehaviorAt maps a point to a grid cell, then GetCustomBehavior maps it to a button
 * slot. IsCustomBehaviorEnabled decides whether a hovered button highlights, shows a hand cursor
 * or raises its event. Assigning PhotoContainer re-evaluates its load state and swaps between the
 * thumbnails and an overlaid NotLoadedPhotoView.
 */
namespace AlmeLor.Client.Controls.Pages
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Gardatra.Windows.Forms;
	using Gardatra.Drawing;
	using Gardatra.Security.Licensing;
	using AlmeLor.PhotoSharing.Data;
	using SubmissionFlags = Gardatra.AlmeLor.SubmissionFlags;
	using AlmeLor.Remoting;

	/// <summary>
	/// Displays a collection of photos.
	/// </summary>
	public class PhotoView:PictureView
	{
		/// <summary>
		/// Used one value at a time as the button kind under the mouse; None means no button was
		/// hit.
		/// </summary>
		[Flags]
		public enum CustomBehavior
		{
			None=0,
			Display=1,
			Source=2,
			License=4
		}

		/// <summary>
		/// Each value is an index into imageListButtons, so its order must match the order of icons
		/// in that list.
		/// </summary>
		private enum Buttons
		{
			DisplayNotAvailable,
			DisplayReceived,
			SourceNotAvailable,
			SourceNotQueued,
			SourceReceived,
			SourceNotValid,
			SourceLocked,
			LicensePresent
		}
		
		/// <summary>
		/// While this is null, GetCustomBehaviors returns an empty array, so no buttons are drawn,
		/// hit-tested or clicked.
		/// </summary>
		private AlphaImageList imageListButtons=null;
		private Size buttonSize=new Size(16,16);
		private int buttonMargin=3;
		/// <summary>
		/// Overlay shown while the container cannot be displayed; EnableView creates and disposes
		/// it.
		/// </summary>
		private NotLoadedPhotoView notLoaded=null;
		private IPhotoContainer photoContainer=null;

		public PhotoView()
		{
			// The strip under each photo holds its index, date and buttons, with a margin above and below.
			this.CustomBehaviorSize=new Size(0, buttonSize.Height+2*buttonMargin);
		}

		protected override void Dispose(bool disposing)
		{
			// Clearing first drops the container reference and the items before the base control
			// is torn down.
			Clear();
			base.Dispose (disposing);
		}

		/// <summary>
		/// Gets or sets the image list containing the button icons.
		/// </summary>
		public AlphaImageList ImageListButtons
		{
			get { return imageListButtons; }
			set { imageListButtons=value; }
		}
		
		/// <summary>
		/// Gets or sets the current photo container.
		/// </summary>
		/// <remarks>
		/// Once bound the items in the container, you should not manipulate the 
		/// items collection directly.
		/// </remarks>		
		public IPhotoContainer PhotoContainer
		{
			get { return photoContainer; }
			// Assigning the same container again still re-evaluates its state; only a new
			// container passes true, which reaches notLoaded.SetState as the modified flag.
			set
			{
				if (photoContainer!=value)
				{
					photoContainer=value;
					UpdateContainerState(true);
				}
				else
					UpdateContainerState(false);
			}
		}

		public void UpdateContainerState()
		{
			UpdateContainerState(false);
		}

		public void UpdateItemState(PictureViewItem item)
		{
			// A null item is ignored; otherwise the container state is re-evaluated and only that
			// item's rectangle is repainted.
			if (item==null)
				return;		
			UpdateContainerState(false);
			Invalidate(GetItemRectangle(item.Index));
		}

		/// <summary>
		/// This does not call UpdateContainerState, so any not-loaded overlay is left as it is.
		/// </summary>
		public void Clear()
		{
			photoContainer=null;
			Items.Clear();
			SelectedItems.Clear();
		}

		#region photo buttons events

		[Category("Items")]
		public event PictureViewItemMouseEventHandler ItemButtonDisplayClick;

		private void OnItemButtonDisplayClick(PictureViewItemMouseEventArgs e)
		{
			if (ItemButtonDisplayClick!=null)
				ItemButtonDisplayClick(this,e);
		}

		[Category("Items")]
		public event PictureViewItemMouseEventHandler ItemButtonSourceClick;

		private void OnItemButtonSourceClick(PictureViewItemMouseEventArgs e)
		{
			if (ItemButtonSourceClick!=null)
				ItemButtonSourceClick(this,e);
		}

		[Category("Items")]
		public event PictureViewItemMouseEventHandler ItemButtonLicenseClick;

		private void OnItemButtonLicenseClick(PictureViewItemMouseEventArgs e)
		{
			if (ItemButtonLicenseClick!=null)
				ItemButtonLicenseClick(this,e);
		}

		#endregion

		protected override void OnPaintProlog(PictureViewPaintBagEventArgs e)
		{
			// The font and brush are stored in the bag under names that OnPaintItem reads back.
			e.Bag.SetFont("IndexFont", new Font(Font.FontFamily, 7.5f, Font.Style | FontStyle.Bold | FontStyle.Italic));
			e.Bag.TextFormat.Alignment=StringAlignment.Near;
			e.Bag.TextFormat.LineAlignment=StringAlignment.Center;		
			// UnavailableAlpha is scaled by 255 into an alpha byte, so 0.5 gives 127 and
			// unavailable items draw half-transparent.
			e.Bag.SetBrush("UnavailableTextBrush", new SolidBrush(Color.FromArgb((int)(UnavailableAlpha*255), ForeColor)));					
			base.OnPaintProlog(e);
		}

		protected override void OnPaintItem(PictureViewItemPaintBagEventArgs e)
		{
			// The base thumbnail is drawn first, and the strip is painted over it.
			base.OnPaintItem(e);

			PictureViewItem item=e.Item;
			Graphics g=e.Graphics;
			Rectangle clip=e.ClipRectangle;
			PictureViewPaintBag bag=e.Bag;
			Photo photo=(Photo)item.Tag;

			// The hovered button is found here so the matching button on this item can be
			// highlighted.
			Point p=MousePosition;
			PictureViewItem selectedItem=GetCustomBehaviorAt(p, out CustomBehavior selectedBehavior);
			Rectangle behaviorRect=GetCustomBehaviorRectangle(item.Index);
			if (clip.IntersectsWith(behaviorRect))
			{
				// The strip is shrunk by the margin, and then room is reserved on the right for
				// the buttons; three 16-pixel buttons with a 3-pixel margin take 3*(16+3)=57
				// pixels.
				behaviorRect.Inflate(-buttonMargin, -buttonMargin);
				CustomBehavior[] behaviors=GetCustomBehaviors(item);
				behaviorRect.Width-=behaviors.Length*(buttonSize.Width+buttonMargin);

				Font fot=bag.TextFont;
				Font fox=bag.GetFont("IndexFont");
				DateTime dt=photo.Date;

				string s1=string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResThumbnailsView.ItemIndexFormat], item.Index+1);
				SizeF sz1=g.MeasureString(s1, fox);
				string s2=null;
				SizeF sz2;
						
				s2=string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResThumbnailsView.LongDateLongTimeFormat], dt);
				sz2=g.MeasureString(s2, fot);

				// Formats are tried from longest to shortest, and the first that fits beside the
				// index is kept; if even the shortest is too wide it is still drawn and clipped to
				// the rectangle.
				if (sz2.Width>behaviorRect.Width-sz1.Width)
				{
					s2=string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResThumbnailsView.MediumDateLongTimeFormat], dt);
					sz2=g.MeasureString(s2, fot);
				}

				if (sz2.Width>behaviorRect.Width-sz1.Width)
				{
					s2=string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResThumbnailsView.MediumDateMediumTimeFormat], dt);
					sz2=g.MeasureString(s2, fot);
				}
						
				if (sz2.Width>behaviorRect.Width-sz1.Width)
				{
					s2=string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResThumbnailsView.MediumDateShortTimeFormat], dt);
					sz2=g.MeasureString(s2, fot);
				}
						
				if (sz2.Width>behaviorRect.Width-sz1.Width)
				{
					s2=string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResThumbnailsView.ShortDateShortTimeFormat], dt);
					sz2=g.MeasureString(s2, fot);
				}

				// If the text or a button is taller than the strip, nothing is drawn in it.
				float maxh=Math.Max(Math.Max(sz1.Height, sz2.Height), buttonSize.Height);
				if (maxh>behaviorRect.Height)
					return;

				Brush brushText;

				if (item.Available)
					brushText=SystemBrushes.WindowText;
				else
					brushText=bag.GetBrush("UnavailableTextBrush");
					
				// The index and date are centred as a pair in the space left of the buttons; Max
				// with 0 left-aligns them when they overflow, and r2 starts right after the index.
				RectangleF r1=RectangleF.FromLTRB(behaviorRect.Left+Math.Max((behaviorRect.Width-sz1.Width-sz2.Width)/2, 0), 
					behaviorRect.Top, 
					behaviorRect.Right, 
					behaviorRect.Bottom);				

				RectangleF r2=RectangleF.FromLTRB(behaviorRect.Left+Math.Max((behaviorRect.Width-sz1.Width-sz2.Width)/2, 0)+sz1.Width, 
					behaviorRect.Top, 
					behaviorRect.Right, 
					behaviorRect.Bottom);				

				g.DrawString(s1, fox, brushText, r1, bag.TextFormat);
				g.DrawString(s2, fot, brushText, r2, bag.TextFormat);
				
				for (int i=0; i<behaviors.Length; i++)
				{
					Image img=null;

					switch (behaviors[i])
					{
						case CustomBehavior.Display:
							img=imageListButtons.Images[(int)Buttons.DisplayReceived];
							break;
						case CustomBehavior.Source:	
							// The checks run in a fixed order: a locked source from another author
							// shows the lock even if it is available. OnTooltipUpdate uses the
							// same order and must stay in step with this.
							if (((photo.Submission.Flags & SubmissionFlags.SourceDestination)!=0) && !photo.Author.IsCurrentUser)
								img=imageListButtons.Images[(int)Buttons.SourceLocked];
							else if (photo.IsSourceAvailable)
								img=imageListButtons.Images[(int)Buttons.SourceReceived];
							else if (photo.IsSourceDownloading)
								img=imageListButtons.Images[(int)Buttons.SourceNotAvailable];
							else if (photo.IsSourceReferenced && photo.Author.IsCurrentUser)
								img=imageListButtons.Images[(int)Buttons.SourceNotValid];
							else
								img=imageListButtons.Images[(int)Buttons.SourceNotQueued];
							break;
						case CustomBehavior.License:	
							img=imageListButtons.Images[(int)Buttons.LicensePresent];
							break;
					}

					if (img!=null)
					{
						// Only the hovered button of this item is highlighted, and only when
						// enabled, so disabled buttons give no hover feedback.
						if ((selectedItem==item) && (selectedBehavior==behaviors[i]) && IsCustomBehaviorEnabled(photo, selectedBehavior))
						{					
							// Button i lands at the strip's outer right minus 16-i*19 for 16-pixel
							// buttons and a 3-pixel margin (i=0 at right-16, i=1 at right-35),
							// matching the rectangles in GetCustomBehavior.
							Rectangle highlightRect=new Rectangle(behaviorRect.Right+buttonMargin-buttonSize.Width+(buttonSize.Width+buttonMargin)*(behaviors.Length-i), 
								behaviorRect.Top, 
								buttonSize.Width, 
								buttonSize.Height);
							// The highlight extends 2 pixels past the icon on every side.
							highlightRect.Inflate(2, 2);

							// The brush starts transparent; the InterpolationColors blend below
							// replaces its colours with a vertical blend stopped at 0, 0.8, 0.9
							// and 1.
							using (Brush bb=new LinearGradientBrush(highlightRect, 
								Color.Transparent, 
								Color.Transparent, 
								LinearGradientMode.Vertical))
							{
								using (GraphicsPath sr=Shapes.RoundRect(highlightRect, 3))
								{
									ColorBlend cb=new ColorBlend();
									cb.Positions=new float[] { 0.0f, 0.8f, 0.9f, 1.0f };

									cb.Colors=new Color[] { LightItemColor, 									
										ControlPaint.LightLight(DarkItemColor), 
										DarkItemColor, 
										ControlPaint.LightLight(DarkItemColor)
									};

									((LinearGradientBrush)bb).InterpolationColors=cb;

									g.FillPath(bb, sr);
									g.DrawPath(SystemPens.Highlight, sr);
								}
							}
						}

						g.DrawImageUnscaled(img, new 
							Point(behaviorRect.Right+buttonMargin-buttonSize.Width+(buttonSize.Width+buttonMargin)*(behaviors.Length-i), 
							behaviorRect.Top));
					}
				}			
			}		
		}

		protected override void OnTooltipUpdate(PictureViewItemTooltipEventArgs e)
		{
			// Text already set by the base class wins; otherwise a button tooltip is used, falling
			// back to a summary of the photo.
			base.OnTooltipUpdate(e);
			if (e.TooltipText.Length!=0)
				return;

			// Any exception while the text is built is swallowed, leaving whatever text had been
			// set so far.
			try
			{
				PictureViewItem item;
				Point p=MousePosition;		
				CustomBehavior s=CustomBehavior.None;

				item=GetCustomBehaviorAt(p, out s);
				if (item!=null)
				{
					Photo photo=(Photo)item.Tag;
					
					switch (s)
					{
						case CustomBehavior.Display:
							if (!photo.Submission.Visible)
								e.TooltipText=Messages.Message[ResThumbnailsView.EventHiddenTooltip];
							else
								e.TooltipText=Messages.Message[ResThumbnailsView.BrowsePhotoTooltip];
							break;
						case CustomBehavior.Source:
							if (!photo.Submission.Visible)
							{
								e.TooltipText=Messages.Message[ResThumbnailsView.EventHiddenTooltip];
							}
							else if (photo.IsDisplayAvailable)
							{
								if (((photo.Submission.Flags & SubmissionFlags.SourceDestination)!=0) && !photo.Author.IsCurrentUser)
									e.TooltipText=Messages.Message[ResThumbnailsView.SourceLockedTooltip];
								else if (photo.IsSourceAvailable)
									e.TooltipText=Messages.Message[ResThumbnailsView.OpenSourceTooltip];
								else if (photo.IsSourceDownloading)
									e.TooltipText=Messages.Message[ResThumbnailsView.SourceDownloadingTooltip];
								else if (photo.IsSourceReferenced && photo.Author.IsCurrentUser)
									e.TooltipText=Messages.Message[ResThumbnailsView.RepairSourceTooltip];
								else
									e.TooltipText=Messages.Message[ResThumbnailsView.RequestSourceTooltip];
							}
							else
								e.TooltipText=Messages.Message[ResThumbnailsView.SourceDownloadingTooltip];
							break;
						case CustomBehavior.License:
							// GetCustomBehaviors offers this button only for a
							// CreativeCommonsLicense, so the cast matches the button that was hit.
							CreativeCommonsLicense ccl=photo.License as CreativeCommonsLicense;
							e.TooltipText=ccl.CopyrightNotice;
							break;
					}
					return;
				}
				
				item=e.Item;
				if (item != null)
				{
					Photo photo=(Photo)item.Tag;

					// The first yes/no is yes when either the display or the source is available,
					// the second only when the source is. The format receives the 1-based index,
					// item count, author names, date and both answers.
					string s1=Messages.Message[ResBoolean.No];
					string s2=Messages.Message[ResBoolean.No];			
					bool canPrint=photo.IsSourceAvailable;

					if (photo.IsDisplayAvailable || canPrint)
						s1=Messages.Message[ResBoolean.Yes];
					if (canPrint)
						s2=Messages.Message[ResBoolean.Yes];

					e.TooltipText=string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResThumbnailsView.PhotoTooltip], 
						item.Index+1, this.Items.Count, photo.Author.DisplayName, photo.Author.FirstName, photo.Author.LastName, photo.Date, s1, s2);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This is the single gate for highlighting, the hand cursor and click events; a null photo
		/// disables every button.
		/// </summary>
		protected bool IsCustomBehaviorEnabled(Photo photo, CustomBehavior behavior)
		{
			switch (behavior)
			{
				case CustomBehavior.Display:
					return ((photo!=null) && photo.Submission.Visible && 
						(photo.IsDisplayAvailable || photo.IsSourceAvailable));
				case CustomBehavior.Source:
					return ((photo!=null) && photo.IsDisplayAvailable && 
						(photo.Author.IsCurrentUser || ((photo.Submission.Flags & SubmissionFlags.SourceDestination)==0)) && 
						!photo.IsSourceDownloading);
				case CustomBehavior.License:
					return ((photo!=null) && (photo.License is CreativeCommonsLicense));
				default:
					return false;
			}			
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// The cursor resets on each move and becomes a hand only over an enabled button when
			// HasSelection is false; finally ensures the base handler always runs.
			this.Cursor=Cursors.Default;
			try
			{					
				if (!HasSelection)
				{
					Point p=MousePosition;					
					PictureViewItem item=GetCustomBehaviorAt(p, out CustomBehavior customBehavior);
					if (item!=null)
					{
						Photo photo=(Photo)item.Tag;
				
						if (IsCustomBehaviorEnabled(photo, customBehavior))
							this.Cursor=System.Windows.Forms.Cursors.Hand;
					}
				}
			}
			finally
			{
				base.OnMouseMove(e);
			}
		}

		protected override void OnClick(EventArgs e)
		{					
			// At most one button event is raised, before the base click handling, and it always
			// reports the left button.
			Point mousePos=MousePosition;
			CustomBehavior customBehavior;
			PictureViewItem item=GetCustomBehaviorAt(mousePos, out customBehavior);
			if (item!=null)
			{
				Photo photo=(Photo)item.Tag;

				if (IsCustomBehaviorEnabled(photo, customBehavior))
				{
					switch (customBehavior)
					{
						case CustomBehavior.Display:
							OnItemButtonDisplayClick(new PictureViewItemMouseEventArgs(item, mousePos, MouseButtons.Left));
							break;
						case CustomBehavior.Source:
							OnItemButtonSourceClick(new PictureViewItemMouseEventArgs(item, mousePos, MouseButtons.Left));
							break;
						case CustomBehavior.License:
							OnItemButtonLicenseClick(new PictureViewItemMouseEventArgs(item, mousePos, MouseButtons.Left));
							break;						
					}
				}
			}
			
			base.OnClick (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (HasSelection==false)
			{
				if (SelectedItems.Count!=0)
				{
					if (e.KeyCode==Keys.Enter || e.KeyCode==Keys.Space)
					{
						// Enter or Space on the first selected item acts as a double click at its
						// centre. With rect 0..100 by 200..300 and a scroll of 150, that centre is
						// view point (50,250) and client point (50,100).
						Rectangle rect=GetItemRectangle(SelectedItems.First.Index);

						Point pointView=new Point((rect.Left+rect.Right)/2, (rect.Top+rect.Bottom)/2);
						Point pointClient=pointView;
						pointClient.Offset(0, -ScrollPosition);
						OnItemDoubleClick(new PictureViewItemMouseEventArgs(SelectedItems.First, pointClient, pointView, MouseButtons.Left));						
						
						e.Handled=true;
					}
				}
			}
			base.OnKeyDown (e);
		}

		protected override PictureViewItem GetCustomBehaviorItem(Point point)
		{
			// Lets the base class use the same button hit test as this control.
			return GetCustomBehaviorAt(point, out CustomBehavior _);
		}

		protected PictureViewItem GetCustomBehaviorAt(Point pos, out CustomBehavior behavior)
		{
			Point p=pos;
			// The point is shifted by the scroll position into view coordinates before cell
			// lookup.
			p.Offset(0, ScrollPosition);

			// With ColumnWidth 120, RowHeight 150 and ItemsPerLine 4, the point (250,320) gives
			// column 2 and row 2, so index 2*4+2=10.
			int pivotX=p.X/ColumnWidth;
			int pivotY=p.Y/RowHeight;

			if ((pivotX>=0) && (pivotX<ItemsPerLine))
			{
				int pivotIndex=pivotY*ItemsPerLine+pivotX;
				// Cells past the last item, or columns beyond the line, give None and null.
				if ((pivotIndex>=0) && (pivotIndex<this.Items.Count))
				{
					PictureViewItem item=this.Items[pivotIndex];

					Rectangle r=GetCustomBehaviorRectangle(pivotIndex);

					// The point is made relative to the item's strip so it can be compared with
					// the button slots.
					behavior=GetCustomBehavior(item, new Point(p.X-r.Left, p.Y-r.Top));
					if (behavior!=CustomBehavior.None)
						return item;
				}
			}

			behavior=CustomBehavior.None;
			return null;
		}

		protected CustomBehavior GetCustomBehavior(PictureViewItem item, Point pos)
		{
			CustomBehavior[] behaviors=GetCustomBehaviors(item);
			Rectangle r=GetCustomBehaviorRectangle(item.Index);

			for (int i=0; i<behaviors.Length; i++)
			{
				// Slots run from right to left: slot 0 is flush with the strip's right edge, and
				// each further slot sits 19 pixels further left for 16-pixel buttons, starting
				// buttonMargin below the strip's top.
				Rectangle rb=new Rectangle(r.Width-buttonSize.Width-i*(buttonSize.Width+buttonMargin), 
					buttonMargin, buttonSize.Width, buttonSize.Height);

				if (rb.Contains(pos))
					return behaviors[i];
			}

			return CustomBehavior.None;
		}

		/// <summary>
		/// The order (Display, Source, License) maps to slots right to left, so Display is
		/// rightmost. The array is empty when no image list is set or the item's image is not
		/// loaded.
		/// </summary>
		private CustomBehavior[] GetCustomBehaviors(PictureViewItem item)
		{
			ArrayList l=new ArrayList();

			if (imageListButtons!=null && item.Image!=null)
			{
				Photo photo=(Photo)item.Tag;
				// Display and Source are only ever offered together.
				if (photo.IsDisplayAvailable)
				{
					l.Add(CustomBehavior.Display);
					l.Add(CustomBehavior.Source);
				}

				if (photo.License is CreativeCommonsLicense)
					l.Add(CustomBehavior.License);
			}

			CustomBehavior[] behaviors=new CustomBehavior[l.Count];
			l.CopyTo(behaviors);
			return behaviors;
		}

		#region photo container

		/// <summary>
		/// Without a container the view is enabled. After masking, Complete enables it and
		/// NotLoaded disables it; any other state enables it once at least one photo has
		/// downloaded.
		/// </summary>
		private void UpdateContainerState(bool modified)
		{
			bool viewEnabled=true;

			if (photoContainer!=null)
			{			
				switch (photoContainer.LoadState & LoadState.Mask)
				{
					case LoadState.Complete:
						viewEnabled=true;
						break;
					case LoadState.NotLoaded:
						viewEnabled=false;
						break;
					default:
						viewEnabled=photoContainer.DownloadedPhotoCount!=0;
						break;
				}			
			}

			EnableView(viewEnabled);

			// The overlay receives the load state only while the view is disabled and a container
			// exists.
			if (!viewEnabled)
			{
				if (notLoaded!=null && photoContainer!=null)
					notLoaded.SetState(photoContainer.LoadState, true, modified);
			}
		}

		private void EnableView(bool viewEnabled)
		{
			// Enabling unhooks, hides and disposes the overlay. Disabling creates one only if none
			// exists, so repeated calls never stack overlays, and it scrolls back to the top.
			if (viewEnabled)
			{
				ScrollBars=ScrollBars.Vertical;
				if (notLoaded!=null)
				{
					notLoaded.Hide ();
					notLoaded.LinkClicked-=new EventHandler(notLoaded_LinkClicked);
					notLoaded.Dispose ();
					notLoaded=null;
				}
			}
			else if (viewEnabled==false && notLoaded==null)
			{			
				ScrollBars=ScrollBars.None;
				ScrollPosition=0;
				if (notLoaded==null)
					notLoaded=new NotLoadedPhotoView ();
				notLoaded.Dock=DockStyle.Fill;
				Controls.Add(notLoaded);
				notLoaded.LinkClicked+=new EventHandler(notLoaded_LinkClicked);
				notLoaded.Show ();
			}
		}

		/// <summary>
		/// The overlay's link forces the thumbnails to show, whatever the container's load state.
		/// </summary>
		private void notLoaded_LinkClicked(object sender, EventArgs e)
		{
			EnableView(true);
		}

		#endregion

	}
}
