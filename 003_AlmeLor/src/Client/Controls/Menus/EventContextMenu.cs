/*
 * Provides one shared pop-up menu of actions on the events selected in the main form, and fills a
 * task header with details of the selected event. Current creates the instance on first use,
 * registered in the main form's component container, and reuses it until disposal clears it.
 * UpdateMenu derives each item's enabled, visible and default state from the current selection. It
 * runs every time the menu pops up and again when SetHeaderInformation fills a header. Click
 * handlers act either on every selected event or on the first one only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Windows.Forms;

using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.Menus
{
	public class EventContextMenu : UserControl, IDropMenu
	{
		#region Disposal

			private IContainer components;

			/// <summary>
			/// Private, so instances come only through Current; adding to the container makes the
			/// control get disposed along with that container.
			/// </summary>
			private EventContextMenu(IContainer container)
			{
				if ( container != null )
				{
					container.Add(this);
				}

				InitializeComponent();
			}

			protected override void Dispose(bool disposing)
			{
				if ( disposing )
				{
					if ( components != null )
					{
						components.Dispose();
					}
				}

				// Clearing the shared field lets the next Current access build a fresh instance
				// instead of handing back a disposed one.
				contextMenu = null;

				base.Dispose(disposing);
			}

		#endregion

		#region Designer instantiated

			private ContextMenuEx menu;
			private MenuItem blankMenu;
			private BitmapMenuExtender bitmapMenuExtender;
			private MenuItem browseMenu;
			private MenuItem fullscreenMenu;
			private MenuItem markAsSeenMenu;
			private MenuItem hideMenu;
			private MenuItem showMenu;
			private MenuItem markAsNotSeenMenu;
			private MenuItem blankMenu2;
			private MenuItem propertiesMenu;

		#endregion

		/// <summary>
		/// Creates the instance on first access and returns the same one on later calls.
		/// </summary>
		public static EventContextMenu Current
		{
			get
			{
				if ( contextMenu == null )
				{
					contextMenu = new EventContextMenu(EntryPoint.MainForm.Components);
				}

				return contextMenu;
			}
		}

		public static void Show(Control control, Point location)
		{
			Current.Popup(control, location, ContextMenuOptions.None);
		}

		public void Popup(Control control, Point location, ContextMenuOptions options)
		{
			menu.Show(control, location, options);
		}
			
		/// <summary>
		/// Returns false, leaving the header untouched, when the control is disposed or no event is
		/// selected in the main form's tree.
		/// </summary>
		public bool SetHeaderInformation(TasksHeaderControl headerView)
		{
			if ( IsDisposed )
			{
				return false;
			}

			// Item states are refreshed here only while the menu is closed; an open menu was
			// already refreshed by menu_Popup.
			if ( menu != null && !menu.IsPopup )
			{
				UpdateMenu();
			}

			MainForm mainForm = EntryPoint.MainForm;

			Event theEvent = mainForm.SelectedTree.SelectedEvent;

			if ( theEvent == null )
			{
				return false;
			}

			headerView.Title = EventHelper.GetTitle(theEvent);
			headerView.ShowImageBorder = true;
			headerView.Description = EventHelper.GetDescription(theEvent);

			headerView.BackColor = UIColors.HeaderEventLeft;
			headerView.GradientBackColor = UIColors.HeaderEventRight;

			headerView.ForeColor = UIColors.HeaderEventText;
			headerView.DetailNameColor = UIColors.HeaderEventDetailName;
			headerView.LinkColor = UIColors.HeaderEventLink;
			headerView.ActiveLinkColor = UIColors.HeaderEventLink;
			headerView.DisabledLinkColor = UIColors.HeaderEventDisabledLink;
			headerView.VisitedLinkColor = UIColors.HeaderEventVisitedLink;

			Image image = theEvent.GetThumbnail(false);

			if ( image == null )
			{
				image = mainForm.GetHeaderImage(HeaderImage.Event);
			}

			headerView.Image = image;

			// The header reuses this menu's own MenuItem objects and bitmap extender, so the state
			// UpdateMenu set above also applies to the header's task links.
			headerView.MoreTasksMenu = Current;
			headerView.BitmapMenuExtender = bitmapMenuExtender;

			headerView.Tasks.Add(browseMenu);
			headerView.Tasks.Add(fullscreenMenu);

			VisibilitySummary photos = theEvent.GetPhotoSummary();
			VisibilitySummary submissions = theEvent.GetSubmissionSummary();

			headerView.Details.Add(Messages.Message[ResEventsProperties.SubmissionsDetailName], submissions.TotalCount.ToString(CultureInfo.CurrentUICulture));

			// With one submission the row shows that author. With several, the first author plus a
			// "more items" suffix appears, and the title-casing covers the joined text. With none,
			// no Authors row is added.
			if ( theEvent.Submissions.Count == 1 )
			{
				headerView.Details.Add(Messages.Message[ResEventsProperties.AuthorsDetailName], StringUtility.ToFirstLetterTitleCase(theEvent.Submissions.First.Author.DisplayName));
			}
			else if ( theEvent.Submissions.Count > 1 )
			{
				headerView.Details.Add(Messages.Message[ResEventsProperties.AuthorsDetailName], StringUtility.ToFirstLetterTitleCase(theEvent.Submissions.First.Author.DisplayName + Messages.Message[ResList.TooManyItems]));
			}

			// Hidden counts appear only when nonzero.
			if ( submissions.HiddenCount != 0 )
			{
				headerView.Details.Add(Messages.Message[ResEventsProperties.HiddenSubmissionsDetailName], submissions.HiddenCount.ToString(CultureInfo.CurrentUICulture));
			}

			if ( photos.HiddenCount != 0 )
			{
				headerView.Details.Add(Messages.Message[ResEventsProperties.HiddenPhotosDetailName], photos.HiddenCount.ToString(CultureInfo.CurrentUICulture));
			}
				
			// "D" is the long date pattern of the current culture.
			headerView.Details.Add(Messages.Message[ResEventsProperties.LastModifiedDetailName], StringUtility.ToFirstLetterTitleCase(theEvent.LastChange.ToString("D")));
			headerView.Details.Add(Messages.Message[ResEventsProperties.AvailableDetailName], Messages.Message[theEvent.LoadState]);

			return true;
		}

		#region Helpers

			/// <summary>
			/// Starts from the no-selection state: "mark as seen" and "hide" are shown but
			/// disabled, and their opposites are hidden. Browse, fullscreen and properties work on
			/// a single event, so they are enabled only when exactly one event is selected.
			/// </summary>
			private void UpdateMenu()
			{
				markAsSeenMenu.Enabled = false;
				markAsSeenMenu.Visible = true;
				markAsNotSeenMenu.Visible = false;

				hideMenu.Visible = true;
				hideMenu.Enabled = false;
				showMenu.Visible = false;

				EventCollection events = EventHelper.GetSelectedEvents();
				bool fullscreen = PhotoContainerHelper.DefaultBrowseFullscreen;

				// Whichever browse mode the preference picks becomes the bold default item.
				browseMenu.DefaultItem = !fullscreen;
				fullscreenMenu.DefaultItem = fullscreen;

				browseMenu.Enabled    = events.Count == 1;
				fullscreenMenu.Enabled = events.Count == 1;
				propertiesMenu.Enabled = events.Count == 1;

				if ( events.Count != 0 )
				{
					// Despite their names, seen means "at least one selected event is unseen" and
					// visible means "at least one is hidden". For example, with event A unseen and
					// visible and event B seen and hidden, both become true. The menu then offers
					// "mark as seen" and "show", and the loop stops early once both are found.
					bool seen    = false;
					bool visible = false;


					foreach ( Event eve in events )
					{
						if ( !eve.Seen )
						{
							seen = true;
						}

						if ( !eve.Visible )
						{
							visible = true;
						}

						if ( seen && visible )
						{
							break;
						}
					}

					markAsSeenMenu.Enabled = true;
					markAsSeenMenu.Visible = seen;
					markAsNotSeenMenu.Visible = !seen;

					hideMenu.Enabled = true;
					showMenu.Visible = visible;
					hideMenu.Visible = !visible;
				}
			}

		#endregion

		#region Events

			private void menu_Popup(object sender, EventArgs e)
			{
				UpdateMenu();
			}

			/// <summary>
			/// Browse, fullscreen and properties use only the first selected event.
			/// </summary>
			private void browseMenu_Click(object sender, EventArgs e)
			{
				PhotoContainerHelper.BrowseContainer(EventHelper.FirstSelectedEvent, null, false);
			}

			private void fullscreenMenu_Click(object sender, EventArgs e)
			{
				PhotoContainerHelper.BrowseContainer(EventHelper.FirstSelectedEvent, null, true);
			}

			private void markAsSeenMenu_Click(object sender, EventArgs e)
			{
				foreach ( Event eve in EventHelper.GetSelectedEvents() )
				{
					PhotoContainerHelper.MarkAsSeen(eve);
				}
			}

			private void markAsNotSeenMenu_Click(object sender, EventArgs e)
			{
				foreach ( Event eve in EventHelper.GetSelectedEvents() )
				{
					PhotoContainerHelper.MarkAsNotSeen(eve);
				}
			}
			
			/// <summary>
			/// Hide and show apply to every selected event, not just the first.
			/// </summary>
			private void hideMenu_Click(object sender, EventArgs e)
			{
				foreach ( Event eve in EventHelper.GetSelectedEvents() )
				{
					eve.Visible = false;
				}
			}

			private void showMenu_Click(object sender, EventArgs e)
			{
				foreach ( Event eve in EventHelper.GetSelectedEvents() )
				{
					eve.Visible = true;
				}
			}

			private void propertiesMenu_Click(object sender, EventArgs e)
			{
				PhotoContainerHelper.DisplayPhotoContainerProperties(EntryPoint.BestParentWindow, EventHelper.FirstSelectedEvent, null);
			}

		#endregion

		/// <summary>
		/// Shared instance behind Current; it is null before first use and again after Dispose.
		/// </summary>
		private static EventContextMenu contextMenu;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventContextMenu));
			this.menu = new Gardatra.Windows.Forms.ContextMenuEx();
			this.browseMenu = new System.Windows.Forms.MenuItem();
			this.fullscreenMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu = new System.Windows.Forms.MenuItem();
			this.markAsSeenMenu = new System.Windows.Forms.MenuItem();
			this.markAsNotSeenMenu = new System.Windows.Forms.MenuItem();
			this.hideMenu = new System.Windows.Forms.MenuItem();
			this.showMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu2 = new System.Windows.Forms.MenuItem();
			this.propertiesMenu = new System.Windows.Forms.MenuItem();
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.browseMenu,
																				 this.fullscreenMenu,
																				 this.blankMenu,
																				 this.markAsSeenMenu,
																				 this.markAsNotSeenMenu,
																				 this.hideMenu,
																				 this.showMenu,
																				 this.blankMenu2,
																				 this.propertiesMenu});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
			this.menu.Popup += new System.EventHandler(this.menu_Popup);
			// 
			// browseMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.browseMenu, ((System.Drawing.Bitmap)(resources.GetObject("browseMenu.Bitmap"))));
			this.browseMenu.Enabled = ((bool)(resources.GetObject("browseMenu.Enabled")));
			this.browseMenu.Index = 0;
			this.browseMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("browseMenu.Shortcut")));
			this.browseMenu.ShowShortcut = ((bool)(resources.GetObject("browseMenu.ShowShortcut")));
			this.browseMenu.Text = resources.GetString("browseMenu.Text");
			this.browseMenu.Visible = ((bool)(resources.GetObject("browseMenu.Visible")));
			this.browseMenu.Click += new System.EventHandler(this.browseMenu_Click);
			// 
			// fullscreenMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.fullscreenMenu, ((System.Drawing.Bitmap)(resources.GetObject("fullscreenMenu.Bitmap"))));
			this.fullscreenMenu.Enabled = ((bool)(resources.GetObject("fullscreenMenu.Enabled")));
			this.fullscreenMenu.Index = 1;
			this.fullscreenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("fullscreenMenu.Shortcut")));
			this.fullscreenMenu.ShowShortcut = ((bool)(resources.GetObject("fullscreenMenu.ShowShortcut")));
			this.fullscreenMenu.Text = resources.GetString("fullscreenMenu.Text");
			this.fullscreenMenu.Visible = ((bool)(resources.GetObject("fullscreenMenu.Visible")));
			this.fullscreenMenu.Click += new System.EventHandler(this.fullscreenMenu_Click);
			// 
			// blankMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu, ((System.Drawing.Bitmap)(null)));
			this.blankMenu.Enabled = ((bool)(resources.GetObject("blankMenu.Enabled")));
			this.blankMenu.Index = 2;
			this.blankMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu.Shortcut")));
			this.blankMenu.ShowShortcut = ((bool)(resources.GetObject("blankMenu.ShowShortcut")));
			this.blankMenu.Text = resources.GetString("blankMenu.Text");
			this.blankMenu.Visible = ((bool)(resources.GetObject("blankMenu.Visible")));
			// 
			// markAsSeenMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.markAsSeenMenu, ((System.Drawing.Bitmap)(null)));
			this.markAsSeenMenu.Enabled = ((bool)(resources.GetObject("markAsSeenMenu.Enabled")));
			this.markAsSeenMenu.Index = 3;
			this.markAsSeenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("markAsSeenMenu.Shortcut")));
			this.markAsSeenMenu.ShowShortcut = ((bool)(resources.GetObject("markAsSeenMenu.ShowShortcut")));
			this.markAsSeenMenu.Text = resources.GetString("markAsSeenMenu.Text");
			this.markAsSeenMenu.Visible = ((bool)(resources.GetObject("markAsSeenMenu.Visible")));
			this.markAsSeenMenu.Click += new System.EventHandler(this.markAsSeenMenu_Click);
			// 
			// markAsNotSeenMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.markAsNotSeenMenu, ((System.Drawing.Bitmap)(null)));
			this.markAsNotSeenMenu.Enabled = ((bool)(resources.GetObject("markAsNotSeenMenu.Enabled")));
			this.markAsNotSeenMenu.Index = 4;
			this.markAsNotSeenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("markAsNotSeenMenu.Shortcut")));
			this.markAsNotSeenMenu.ShowShortcut = ((bool)(resources.GetObject("markAsNotSeenMenu.ShowShortcut")));
			this.markAsNotSeenMenu.Text = resources.GetString("markAsNotSeenMenu.Text");
			this.markAsNotSeenMenu.Visible = ((bool)(resources.GetObject("markAsNotSeenMenu.Visible")));
			this.markAsNotSeenMenu.Click += new System.EventHandler(this.markAsNotSeenMenu_Click);
			// 
			// hideMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.hideMenu, ((System.Drawing.Bitmap)(resources.GetObject("hideMenu.Bitmap"))));
			this.hideMenu.Enabled = ((bool)(resources.GetObject("hideMenu.Enabled")));
			this.hideMenu.Index = 5;
			this.hideMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("hideMenu.Shortcut")));
			this.hideMenu.ShowShortcut = ((bool)(resources.GetObject("hideMenu.ShowShortcut")));
			this.hideMenu.Text = resources.GetString("hideMenu.Text");
			this.hideMenu.Visible = ((bool)(resources.GetObject("hideMenu.Visible")));
			this.hideMenu.Click += new System.EventHandler(this.hideMenu_Click);
			// 
			// showMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.showMenu, ((System.Drawing.Bitmap)(resources.GetObject("showMenu.Bitmap"))));
			this.showMenu.Enabled = ((bool)(resources.GetObject("showMenu.Enabled")));
			this.showMenu.Index = 6;
			this.showMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("showMenu.Shortcut")));
			this.showMenu.ShowShortcut = ((bool)(resources.GetObject("showMenu.ShowShortcut")));
			this.showMenu.Text = resources.GetString("showMenu.Text");
			this.showMenu.Visible = ((bool)(resources.GetObject("showMenu.Visible")));
			this.showMenu.Click += new System.EventHandler(this.showMenu_Click);
			// 
			// blankMenu2
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu2, ((System.Drawing.Bitmap)(null)));
			this.blankMenu2.Enabled = ((bool)(resources.GetObject("blankMenu2.Enabled")));
			this.blankMenu2.Index = 7;
			this.blankMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu2.Shortcut")));
			this.blankMenu2.ShowShortcut = ((bool)(resources.GetObject("blankMenu2.ShowShortcut")));
			this.blankMenu2.Text = resources.GetString("blankMenu2.Text");
			this.blankMenu2.Visible = ((bool)(resources.GetObject("blankMenu2.Visible")));
			// 
			// propertiesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, ((System.Drawing.Bitmap)(null)));
			this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
			this.propertiesMenu.Index = 8;
			this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
			this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
			this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
			this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
			this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
			// 
			// EventContextMenu
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "EventContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

		}
		#endregion
	}
}
