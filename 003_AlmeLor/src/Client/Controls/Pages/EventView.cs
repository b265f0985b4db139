/*
 * Shows the submissions or events of a container as a picture grid, and covers it with a
 * NotLoadedPhotoView placeholder when the container's combined load state is neither partial nor
 * loaded. Setting EventContainer, or calling UpdateContainerState or UpdateItemState, rebuilds
 * that combined state from the container's children. EnableView then either restores scrolling and
 * disposes the placeholder, or docks a new placeholder and passes it the state. Painting adds a
 * date line and a bold name line under each item, which needs each item's Tag to be an
 * IPhotoContainer. Tooltips and Enter/Space handling add text and double-click behaviour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using Gardatra;
using Gardatra.Windows.Forms;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.Pages
{
	/// <summary>
	/// Represents a picture view for events.
	/// </summary>
	public class EventView : PictureView
	{
		#region Private Member Variables
		/// <summary>
		/// Exists only while the view is disabled: EnableView(false) creates it and
		/// EnableView(true) disposes it and sets it back to null.
		/// </summary>
		private NotLoadedPhotoView		notLoaded;
		/// <summary>
		/// Treated as an IAuthor, then as an IPhotoContainerGroup; any other object, including
		/// null, counts as fully loaded.
		/// </summary>
		private object					eventContainer;
		#endregion

		#region Public Constructors
		/// <summary>
		/// Reserves a 30-high strip per item, which OnPaintItem fills through
		/// GetCustomBehaviorRectangle.
		/// </summary>
		public EventView()
		{
			// Event view has custom behavior size
			this.CustomBehaviorSize = new Size(0, 30);
		}
		#endregion

		#region De/Constructors
		/// <summary>
		/// Dispose all resources managed by this instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Clear everything
			this.Clear();

			// Release controls
			if (disposing && this.notLoaded != null)
				this.notLoaded.LinkClicked -= new EventHandler(notLoaded_LinkClicked);

			// Dispose parents resources
			base.Dispose( disposing );
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns the container whose submissions and events are being displayed.
		/// </summary>
		public object EventContainer
		{
			get { return this.eventContainer; }
			// Assigning the same container again still refreshes the view, but passes modified as
			// false to the placeholder.
			set
			{
				// Check if changed
				if (this.eventContainer != value)
				{
					this.eventContainer = value;
					this.UpdateContainerState(true);
				}
				else
					this.UpdateContainerState(false);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Clears the PictureView.
		/// </summary>
		public void Clear()
		{
			// Clear everything
			this.eventContainer = null;
			// Clears the field directly, so the setter's state update does not run and an existing
			// placeholder stays in place.
			this.Items.Clear();
			this.SelectedItems.Clear();
		}

		/// <summary>
		/// Updates the view based on the load state container.
		/// </summary>
		public void UpdateContainerState()
		{
			this.UpdateContainerState(false);
		}

		/// <summary>
		/// Updates the view based on the load state container.
		/// </summary>
		public void UpdateContainerState( bool modified )
		{
			// Get summary
			LoadState state = this.ContainerLoadState;

			// View enabled
			bool viewEnabled;
			// Masking drops flag bits such as ChangesPending, so Partial combined with
			// ChangesPending still enables the view; Undownloaded and other states fall to the
			// default case and disable it.
			switch (state & LoadState.StateMask)
			{
				case LoadState.Partial:
				case LoadState.Loaded: viewEnabled = true; break;
				default: viewEnabled = false; break;
			}

			// Enable view
			this.EnableView(viewEnabled);

			// Send state
			if (!viewEnabled && this.notLoaded != null)
				this.notLoaded.SetState(state, false, modified);
		}

		/// <summary>
		/// Updates the state of a item.
		/// </summary>
		public void UpdateItemState(PictureViewItem item)
		{
			// Check item
			if (item == null)
				return;

			// Update state
			this.UpdateContainerState(false);

			// Invalidate custom behavior
			this.Invalidate(this.GetItemRectangle(item.Index));
		}
		#endregion

		#region Protected Members
		// Draw custom behavior
		protected override void OnPaintProlog(PictureViewPaintBagEventArgs e)
		{
			// Paint bag
			PictureViewPaintBag bag = e.Bag;
			// UnavailableAlpha is scaled from 0–1 to 0–255, so 0.5 gives 127 because the cast
			// truncates 127.5; values outside 0–1 make Color.FromArgb throw.
			bag.SetBrush("UnavailableTextBrush", new SolidBrush(Color.FromArgb((int)(this.UnavailableAlpha * 255), this.ForeColor)));
			bag.SetFont("NameFont", new Font(e.Bag.TextFont, e.Bag.TextFont.Style | FontStyle.Bold));
			// Far line alignment puts text at the bottom of its rectangle, so the date sits just
			// above the midline and the name sits at the bottom.
			e.Bag.TextFormat.LineAlignment = StringAlignment.Far;

			// Base
			base.OnPaintProlog (e);
		}

		protected override void OnPaintItem(PictureViewItemPaintBagEventArgs e)
		{
			base.OnPaintItem(e);

			// Draw behavior
			IPhotoContainer photos = (IPhotoContainer)e.Item.Tag;
			Graphics g = e.Graphics;
			PictureViewPaintBag bag = e.Bag;
			Font font = e.Bag.TextFont;
			// The one-pixel inset keeps text off the edges of the strip; a 30-high strip becomes
			// 28.
			Rectangle rect = this.GetCustomBehaviorRectangle(e.Item.Index);
			rect.Inflate(-1, -1);

			// Draw date
			if (e.ClipRectangle.IntersectsWith(rect))
			{
				// Measure strings
				TimeRange range = photos.Date;
				string dateString;
				SizeF sizeDate;
				// A range of at most one day is shown as a single date; anything longer is shown
				// as a begin–end interval.
				if (range.Length <= TimeUtility.OneDay)
				{
					// Single mode
					dateString = String.Format(Messages.Message[ResEventView.LongDateSingleFormat], range.Begin);
					sizeDate = g.MeasureString(dateString, font);

					// Shorten
					if (sizeDate.Width > rect.Width)
					{
						dateString = String.Format(Messages.Message[ResEventView.MediumDateSingleFormat], range.Begin);
						sizeDate = g.MeasureString(dateString, font);
					}
					// Each test uses the latest measurement, so the format falls back from long to
					// medium to short, and the short form is drawn even if it still overflows.
					if (sizeDate.Width > rect.Width)
					{
						dateString = String.Format(Messages.Message[ResEventView.ShortDateSingleFormat], range.Begin);
						sizeDate = g.MeasureString(dateString, font);
					}
				}
				else
				{
					// Interval mode
					dateString = String.Format(Messages.Message[ResEventView.LongDateIntervalFormat], range.Begin, range.End);
					sizeDate = g.MeasureString(dateString, font);

					// Shorten
					if (sizeDate.Width > rect.Width)
					{
						dateString = String.Format(Messages.Message[ResEventView.MediumDateIntervalFormat], range.Begin, range.End);
						sizeDate = g.MeasureString(dateString, font);
					}
					if (sizeDate.Width > rect.Width)
					{
						dateString = String.Format(Messages.Message[ResEventView.ShortDateIntervalFormat], range.Begin, range.End);
						sizeDate = g.MeasureString(dateString, font);
					}
				}

				// Measure name
				Font nameFont = e.Bag.GetFont("NameFont");
				SizeF sizeName = g.MeasureString(photos.Name, nameFont);

				// Prevent overlong texts
				if (sizeName.Height + sizeDate.Height > rect.Height)
					return;

				// Draw
				int heightShift = (int)Math.Floor((sizeName.Height - sizeDate.Height) / 2);
				Brush brush;
				if (e.Item.Available)
					 brush = bag.TextBrush;
				else
					 brush = bag.GetBrush("UnavailableTextBrush");

				// Date
				Rectangle rectDate = rect;
				// With a 28-high rect, a name 14 high and a date 12 high, heightShift is floor(1)
				// = 1, so the date rect is 28/2 − 1 = 13 high and the name rect takes the
				// remaining 15.
				rectDate.Height = rectDate.Height / 2 - heightShift;
				g.DrawString(dateString, font,
					brush, rectDate, bag.TextFormat);

				// Name
				Rectangle rectName = Rectangle.FromLTRB(rectDate.Left, rectDate.Bottom, rectDate.Right, rect.Bottom);
				g.DrawString(photos.Name, nameFont,
					brush, rectName, bag.TextFormat);
			}
		}

		protected override void OnTooltipUpdate(PictureViewItemTooltipEventArgs e)
		{
			base.OnTooltipUpdate(e);

			// Fill defualt tooltip
			PictureViewItem item = e.Item;
			// A tooltip is filled in only when the base call left it empty. Any exception from the
			// data or the formatting is swallowed, so the tooltip stays empty.
			if (e.TooltipText.Length == 0 && item != null)
			{
				try
				{
					Submission submission = item.Tag as Submission;
					Event evt = item.Tag as Event;
					if (submission != null)
					{
						string visible;
						if (submission.Visible) visible = Messages.Message[ResBoolean.No];
						else visible = Messages.Message[ResBoolean.Yes];
						// Editable submissions use a shorter format that leaves out the author's
						// first and last names and the downloaded count.
						if (submission is EditableSubmission)
							e.TooltipText = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResEvents.UserSubmissionTooltip],
								submission.Name, submission.Author.DisplayName,
								submission.Date.Begin, submission.Date.End,
								submission.PhotoCount, visible);
						else
							e.TooltipText = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResEvents.SubmissionTooltip],
								submission.Name, submission.Author.DisplayName,
								submission.Author.FirstName, submission.Author.LastName,
								submission.Date.Begin, submission.Date.End,
								submission.PhotoCount, submission.DownloadedPhotoCount, visible);
					}
					else if (evt != null)
					{
						// The summary supplies the hidden and total photo counts shown next to the
						// submission count.
						VisibilitySummary photos = evt.GetPhotoSummary();
						e.TooltipText = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResEvents.EventTooltip],
							evt.Name, evt.Date.Begin, evt.Date.End,
							evt.Submissions.Count, photos.HiddenCount, photos.TotalCount,
							evt.DownloadedPhotoCount);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Enter or Space on the first selected item raises a simulated left double-click at that
		/// item's centre. e.Handled is set, but the base handler still runs.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Get item
			if (!this.HasSelection)
				if (this.SelectedItems.Count != 0)
				{
					// Check enter keydown
					if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
					{
						// Mouse click location
						Rectangle rect = this.GetItemRectangle(this.SelectedItems.First.Index);
						// For an item rect of (10,200)–(110,330), the centre is (60,265); with
						// ScrollPosition 100, the client point becomes (60,165).
						Point mouseScreen = new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
						Point mouseClient = mouseScreen;
						mouseClient.Offset(0, -this.ScrollPosition);

						// Simulate double click event
						this.OnItemDoubleClick(new PictureViewItemMouseEventArgs(this.SelectedItems.First, mouseClient, mouseScreen, MouseButtons.Left));

						e.Handled = true;
					}
				}

			base.OnKeyDown(e);
		}
		#endregion

		#region Private Members
		// Get summary of the load states
		private LoadState ContainerLoadState
		{
			// Starts at Undownloaded, so an author or group with no children disables the view.
			// Any Loaded child makes the result Loaded. A Partial child counts only if it has
			// downloaded photos. For example, Partial with 0 photos plus Partial with 3 photos
			// gives Partial, and adding one Loaded child gives Loaded. ChangesPending is added if
			// any child carries it.
			get
			{
				// Get states
				LoadState glsSubmissions = LoadState.Undownloaded;
				bool areChangesPending = false;
				// IAuthor is tested first, so an object implementing both interfaces is read
				// through its submissions.
				if (this.eventContainer as IAuthor != null)
				{
					// Get all submissions
					foreach (Submission submission in ((IAuthor)this.eventContainer).GetSortedSubmissions(true))
					{
						// Check changes
						if ((submission.LoadState & LoadState.ChangesPending) == LoadState.ChangesPending)
							areChangesPending = true;

						switch (submission.LoadState & LoadState.StateMask)
						{
							case LoadState.Loaded: glsSubmissions = LoadState.Loaded; break;
							case LoadState.Partial:
								if (glsSubmissions == LoadState.Undownloaded && submission.DownloadedPhotoCount != 0)
									glsSubmissions = LoadState.Partial;
								break;
						}
					}
				}
				else if (this.eventContainer as IPhotoContainerGroup != null)
				{
					// Get photo containers
					SortedPhotoContainerCollection photos = ((IPhotoContainerGroup)this.eventContainer).GetSortedPhotoContainers(true);
					// Applies the same merge rules as the author branch, but to the group's photo
					// containers.
					foreach (IPhotoContainer photosCurrent in photos)
					{
						// Check changes
						if ((photosCurrent.LoadState & LoadState.ChangesPending) == LoadState.ChangesPending)
							areChangesPending = true;

						switch (photosCurrent.LoadState & LoadState.StateMask)
						{
							case LoadState.Loaded: glsSubmissions = LoadState.Loaded; break;
							case LoadState.Partial:
								if (glsSubmissions == LoadState.Undownloaded && photosCurrent.DownloadedPhotoCount != 0)
									glsSubmissions = LoadState.Partial;
								break;
						}
					}
				}
				else
					glsSubmissions = LoadState.Loaded;

				// Merge
				if (areChangesPending)
					glsSubmissions |= LoadState.ChangesPending;

				// Return
				return glsSubmissions;
			}
		}

		// Updates the view enable state
		private void EnableView(bool viewEnabled)
		{
			if (viewEnabled)
			{
				// Make scrollable
				this.ScrollBars = ScrollBars.Vertical;

				// Hide and del not loaded
				if (this.notLoaded != null)
				{
					// The link handler is detached before Dispose, which matches the detach in
					// Dispose(bool).
					this.notLoaded.Hide();
					this.notLoaded.LinkClicked -= new EventHandler(notLoaded_LinkClicked);
					this.notLoaded.Dispose();
					this.notLoaded = null;
				}
			}
			else
			{
				// A placeholder is built only when none exists, so repeated disabled updates reuse
				// it without adding it twice or subscribing its link handler again.
				if (!viewEnabled && this.notLoaded == null)
				{
					// Prevent scrolling
					this.ScrollBars = ScrollBars.None;
					this.ScrollPosition = 0;

					// Create if needed
					if (this.notLoaded == null)
						this.notLoaded = new NotLoadedPhotoView();

					// Dock
					this.notLoaded.Dock = DockStyle.Fill;
					this.Controls.Add(this.notLoaded);
					// A link click calls EnableView(true) without checking the load state, and a
					// later disabled state update creates a new placeholder.
					this.notLoaded.LinkClicked += new EventHandler(notLoaded_LinkClicked);

					// Append
					this.notLoaded.Show();
				}
			}
		}
		#endregion

		#region Event Handlers
		// Enables view
		private void notLoaded_LinkClicked(object sender, EventArgs e)
		{
			// Enable
			this.EnableView(true);
		}
		#endregion

	}
}
