/*
 * Builds one shared context menu of actions for the current user and fills a tasks header panel
 * with that user's details. Current creates the single instance on first use and registers it with
 * the main form's component container; Dispose clears it so the next access builds a new one.
 * SetHeaderInformation refreshes the menu items, then hands four of those same items to the header
 * as tasks. UpdateMenu, run both from SetHeaderInformation and whenever the menu opens, sets which
 * items are enabled and visible from the session state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Gardatra;
using Gardatra.Net;
using Gardatra.Windows.Forms;
using AlmeLor.Client.Forms;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client;
using AlmeLor.Client.Controls.PropertySheets;
using AlmeLor.Client.Controls.ConfigurationSheets;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Controls.Menus
{
	public class UserContextMenu : UserControl, IDropMenu
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem sharePhotosMenu;
		private System.Windows.Forms.MenuItem blankMenu;
		private System.Windows.Forms.MenuItem editProfileMenu;
		private BitmapMenuExtender bitmapMenuExtender;
		private System.Windows.Forms.MenuItem propertiesMenu;
		private System.Windows.Forms.MenuItem advancedSettingsMenu;
		private System.Windows.Forms.MenuItem camerasMenu;
		private System.Windows.Forms.MenuItem workOnlineMenu;
		private ContextMenuEx menu;
		private System.Windows.Forms.MenuItem workOfflineMenu;
		private System.Windows.Forms.MenuItem blankMenu2;
		private System.Windows.Forms.MenuItem onlineProfileMenu;

		#region Initialization

		/// <summary>
		/// Shared instance behind Current; it is null until first access and again after Dispose.
		/// </summary>
		private static UserContextMenu contextMenu;

		/// <summary>
		/// Adding itself to the container makes the main form's component container dispose this
		/// menu when the container is disposed.
		/// </summary>
		private UserContextMenu(System.ComponentModel.IContainer container)
		{
			if(container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}

			// Clearing the static reference lets Current build a fresh instance instead of
			// returning a disposed one.
			contextMenu = null;

			base.Dispose(disposing);
		}

		#endregion

		#region static members

		public static UserContextMenu Current
		{
			get
			{
				if(contextMenu == null)
				{
					// Created lazily, so EntryPoint.MainForm and its Components must already exist
					// on first access.
					contextMenu = new UserContextMenu(EntryPoint.MainForm.Components);
				}

				return contextMenu;
			}
		}
		
		public static void Show(System.Windows.Forms.Control control, Point location)
		{
			UserContextMenu.Current.Popup(control, location, ContextMenuOptions.None);
		}

		#endregion

		#region IDropMenu Members

		public void Popup(System.Windows.Forms.Control control, Point location, ContextMenuOptions options)
		{
			menu.Show(control, location, options);
		}

		#endregion

		#region Public interface

		/// <summary>
		/// Returns false without touching the header when this control is disposed or no user can
		/// be found; otherwise it fills the title, colours, image, tasks and detail rows and
		/// returns true.
		/// </summary>
		public bool SetHeaderInformation(TasksHeaderControl headerView)
		{
			if(this.IsDisposed)
			{
				return false;
			}

			//if the menu is visible we won't update the menu on time
			if(menu != null && !menu.IsPopup)
			{
				UpdateMenu();
			}

			MainForm mainForm = EntryPoint.MainForm;
			PhotoSharing.Data.User currentuser = mainForm.SelectedTree.SelectedUser;

			// When no user is selected directly, the parent of the selected tree node is tried, so
			// a child node under a user node still shows that user.
			if(currentuser == null && mainForm.SelectedTree.SelectedNode != null && mainForm.SelectedTree.SelectedNode.Parent != null)
			{
				currentuser = mainForm.SelectedTree.SelectedNode.Parent.Tag as User;
			}

			if(currentuser == null)
			{
				return false;
			}

			headerView.Title = StringUtility.ToFirstLetterTitleCase(ContactListHelper.GetAuthorDisplayName(currentuser));

			// Show image border
			headerView.ShowImageBorder = true;

			headerView.Description = ContactListHelper.GetAuthorDescription(currentuser);
			headerView.BackColor = UIColors.HeaderUserLeft;
			headerView.GradientBackColor = UIColors.HeaderUserRight;
			headerView.ForeColor = UIColors.HeaderUserText;
			headerView.DetailNameColor = UIColors.HeaderUserDetailName;
			headerView.LinkColor = UIColors.HeaderUserLink;
			headerView.ActiveLinkColor = UIColors.HeaderUserLink;
			headerView.DisabledLinkColor = UIColors.HeaderUserDisabledLink;
			headerView.VisitedLinkColor = UIColors.HeaderUserVisitedLink;

			Image image = currentuser.GetUserIcon();
			// Falls back to the generic contact header image when the user has no icon.
			if(image == null)
			{
				image = mainForm.GetHeaderImage(HeaderImage.Contact);
			}
			headerView.Image = image;

			//tasks
			headerView.MoreTasksMenu = UserContextMenu.Current;
			headerView.BitmapMenuExtender = this.bitmapMenuExtender;
			
			// These are the menu's own MenuItem objects, so the enabled and visible states set by
			// UpdateMenu also show in the header tasks.
			headerView.Tasks.Add(workOnlineMenu);
			headerView.Tasks.Add(sharePhotosMenu);
			headerView.Tasks.Add(camerasMenu);
			headerView.Tasks.Add(editProfileMenu);
			
			//details
			headerView.Details.Add(Messages.Message[ResPersonProperties.UserNumberDetailName], currentuser.UserNumber.ToString(
				System.Threading.Thread.CurrentThread.CurrentUICulture));
			headerView.Details.Add(Messages.Message[ResPersonProperties.CountryDetailName], 
				StringUtility.ToFirstLetterTitleCase(currentuser.Country.DisplayName));

			// Display cameras or number of cameras - the first camera with "..." if there are more (all in one line)
			CameraCollection cameras = currentuser.GetCameras();
			// No cameras adds no row. One camera shows its friendly name. With three cameras, the
			// first name plus the TooManyItems text is shown on a single line.
			if(cameras.Count == 1)
			{
				headerView.Details.Add(Messages.Message[ResPersonProperties.CamerasDetailName],	
					StringUtility.ToFirstLetterTitleCase(PhotoHelper.GetCameraFriendlyName(cameras.First).ToString()));
			}
			else if(cameras.Count > 1)
			{
				headerView.Details.Add(Messages.Message[ResPersonProperties.CamerasDetailName],	
					StringUtility.ToFirstLetterTitleCase(PhotoHelper.GetCameraFriendlyName(cameras.First).ToString()) + Messages.Message[ResList.TooManyItems]);
			}
			// The checks run in this order: offline wins over the Firewalled flag, and Online is
			// shown only when neither applies.
			if(!currentuser.IsOnline)
			{
				headerView.Details.Add(Messages.Message[ResPersonProperties.StatusDetailName], 
					Messages.Message[ResPersonProperties.OfflineStatus]);
			}
			else if((currentuser.Status & ContactStatus.Firewalled) != 0)
			{
				headerView.Details.Add(Messages.Message[ResPersonProperties.StatusDetailName],	
					Messages.Message[ResPersonProperties.FirewalledStatus]);
			}
			else
			{
				headerView.Details.Add(Messages.Message[ResPersonProperties.StatusDetailName], 
					Messages.Message[ResPersonProperties.OnlineStatus]);
			}
			VisibilitySummary events = currentuser.GetSubmissionSummary();
			VisibilitySummary photos = currentuser.GetPhotoSummary();

			// Hidden counts add a row only when they are non-zero, so a user with nothing hidden
			// gets no such rows.
			if(events.HiddenCount != 0)
			{
				headerView.Details.Add(Messages.Message[ResPersonProperties.HiddenEventsDetailName], 
					events.HiddenCount.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture));
			}

			if(photos.HiddenCount != 0)
			{
				headerView.Details.Add(Messages.Message[ResPersonProperties.HiddenPhotosDetailName], 
					photos.HiddenCount.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture));
			}

			return true;
		}

		#endregion

		#region Private helpers

		/// <summary>
		/// The cameras item is enabled only when a session exists and its user has at least one
		/// camera. Work online is shown only when offline. Work offline is shown when Online or
		/// Updating. Any other state hides both.
		/// </summary>
		private void UpdateMenu()
		{
			Session session = Context.Current.Session;
			if(session != null)
			{
				this.camerasMenu.Enabled = (session.User.GetCameras().Count != 0);
			}
			else
			{
				this.camerasMenu.Enabled = false;
			}

			workOnlineMenu.Visible = SessionHelper.SessionState == SessionState.Offline;
			workOfflineMenu.Visible = SessionHelper.SessionState == SessionState.Online || 
									  SessionHelper.SessionState == SessionState.Updating;
		}

		#endregion

		#region Event handlers

		private void menu_Popup(object sender, EventArgs e)
		{
			UpdateMenu();
		}

		private void sharePhotosMenu_Click(object sender, EventArgs e)
		{
			SubmissionHelper.AddPhotos();
		}
		
		private void editProfileMenu_Click(object sender, EventArgs e)
		{
			ContactListHelper.EditUserProfile();
		}

		private void propertiesMenu_Click(object sender, EventArgs e)
		{
			ContactListHelper.DisplayUserProperties();
		}

		private void advancedSettingsMenu_Click(object sender, EventArgs e)
		{
			// The using block disposes the settings form once the modal dialog closes. The form
			// opens on the profile configuration sheet.
			using(SettingsForm form = new SettingsForm())
			{
				form.ShowDialog(this, typeof(ProfileConfigurationSheet));
			}
		}

		private void camerasMenu_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.DisplayUserProperties(typeof(CameraPropertySheet));
		}

		private void workOnlineMenu_Click(object sender, System.EventArgs e)
		{
			// Both work-mode items only set this flag, and UpdateMenu swaps their visibility from
			// the resulting session state.
			SessionHelper.WorkOffline = false;
		}

		private void workOfflineMenu_Click(object sender, System.EventArgs e)
		{
			SessionHelper.WorkOffline = true;
		}

		private void onlineProfileMenu_Click(object sender, System.EventArgs e)
		{
			// Any failure to launch the browser is swallowed, so the click then does nothing.
			try
			{
				Gardatra.Net.WebBrowser.Launch(AlmeLor.Configuration.Constants.OnlineProfileUrl);
			}
			catch
			{}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Items are added to the menu in the same order as their Index values, 0 to 9, and their
		/// properties come from the resources. The two blank items get no Click handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(UserContextMenu));
			this.menu = new ContextMenuEx();
			this.sharePhotosMenu = new System.Windows.Forms.MenuItem();
			this.camerasMenu = new System.Windows.Forms.MenuItem();
			this.editProfileMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu2 = new System.Windows.Forms.MenuItem();
			this.workOnlineMenu = new System.Windows.Forms.MenuItem();
			this.workOfflineMenu = new System.Windows.Forms.MenuItem();
			this.advancedSettingsMenu = new System.Windows.Forms.MenuItem();
			this.onlineProfileMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu = new System.Windows.Forms.MenuItem();
			this.propertiesMenu = new System.Windows.Forms.MenuItem();
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.sharePhotosMenu,
																				 this.camerasMenu,
																				 this.editProfileMenu,
																				 this.blankMenu2,
																				 this.workOnlineMenu,
																				 this.workOfflineMenu,
																				 this.advancedSettingsMenu,
																				 this.onlineProfileMenu,
																				 this.blankMenu,
																				 this.propertiesMenu});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
			this.menu.Popup += new System.EventHandler(this.menu_Popup);
			// 
			// sharePhotosMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.sharePhotosMenu, ((System.Drawing.Bitmap)(resources.GetObject("sharePhotosMenu.Bitmap"))));
			this.sharePhotosMenu.Enabled = ((bool)(resources.GetObject("sharePhotosMenu.Enabled")));
			this.sharePhotosMenu.Index = 0;
			this.sharePhotosMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sharePhotosMenu.Shortcut")));
			this.sharePhotosMenu.ShowShortcut = ((bool)(resources.GetObject("sharePhotosMenu.ShowShortcut")));
			this.sharePhotosMenu.Text = resources.GetString("sharePhotosMenu.Text");
			this.sharePhotosMenu.Visible = ((bool)(resources.GetObject("sharePhotosMenu.Visible")));
			this.sharePhotosMenu.Click += new System.EventHandler(this.sharePhotosMenu_Click);
			// 
			// camerasMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.camerasMenu, ((System.Drawing.Bitmap)(resources.GetObject("camerasMenu.Bitmap"))));
			this.camerasMenu.Enabled = ((bool)(resources.GetObject("camerasMenu.Enabled")));
			this.camerasMenu.Index = 1;
			this.camerasMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("camerasMenu.Shortcut")));
			this.camerasMenu.ShowShortcut = ((bool)(resources.GetObject("camerasMenu.ShowShortcut")));
			this.camerasMenu.Text = resources.GetString("camerasMenu.Text");
			this.camerasMenu.Visible = ((bool)(resources.GetObject("camerasMenu.Visible")));
			this.camerasMenu.Click += new System.EventHandler(this.camerasMenu_Click);
			// 
			// editProfileMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.editProfileMenu, null);
			this.editProfileMenu.Enabled = ((bool)(resources.GetObject("editProfileMenu.Enabled")));
			this.editProfileMenu.Index = 2;
			this.editProfileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("editProfileMenu.Shortcut")));
			this.editProfileMenu.ShowShortcut = ((bool)(resources.GetObject("editProfileMenu.ShowShortcut")));
			this.editProfileMenu.Text = resources.GetString("editProfileMenu.Text");
			this.editProfileMenu.Visible = ((bool)(resources.GetObject("editProfileMenu.Visible")));
			this.editProfileMenu.Click += new System.EventHandler(this.editProfileMenu_Click);
			// 
			// blankMenu2
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu2, null);
			this.blankMenu2.Enabled = ((bool)(resources.GetObject("blankMenu2.Enabled")));
			this.blankMenu2.Index = 3;
			this.blankMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu2.Shortcut")));
			this.blankMenu2.ShowShortcut = ((bool)(resources.GetObject("blankMenu2.ShowShortcut")));
			this.blankMenu2.Text = resources.GetString("blankMenu2.Text");
			this.blankMenu2.Visible = ((bool)(resources.GetObject("blankMenu2.Visible")));
			// 
			// workOnlineMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.workOnlineMenu, ((System.Drawing.Bitmap)(resources.GetObject("workOnlineMenu.Bitmap"))));
			this.workOnlineMenu.Enabled = ((bool)(resources.GetObject("workOnlineMenu.Enabled")));
			this.workOnlineMenu.Index = 4;
			this.workOnlineMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("workOnlineMenu.Shortcut")));
			this.workOnlineMenu.ShowShortcut = ((bool)(resources.GetObject("workOnlineMenu.ShowShortcut")));
			this.workOnlineMenu.Text = resources.GetString("workOnlineMenu.Text");
			this.workOnlineMenu.Visible = ((bool)(resources.GetObject("workOnlineMenu.Visible")));
			this.workOnlineMenu.Click += new System.EventHandler(this.workOnlineMenu_Click);
			// 
			// workOfflineMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.workOfflineMenu, ((System.Drawing.Bitmap)(resources.GetObject("workOfflineMenu.Bitmap"))));
			this.workOfflineMenu.Enabled = ((bool)(resources.GetObject("workOfflineMenu.Enabled")));
			this.workOfflineMenu.Index = 5;
			this.workOfflineMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("workOfflineMenu.Shortcut")));
			this.workOfflineMenu.ShowShortcut = ((bool)(resources.GetObject("workOfflineMenu.ShowShortcut")));
			this.workOfflineMenu.Text = resources.GetString("workOfflineMenu.Text");
			this.workOfflineMenu.Visible = ((bool)(resources.GetObject("workOfflineMenu.Visible")));
			this.workOfflineMenu.Click += new System.EventHandler(this.workOfflineMenu_Click);
			// 
			// advancedSettingsMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.advancedSettingsMenu, null);
			this.advancedSettingsMenu.Enabled = ((bool)(resources.GetObject("advancedSettingsMenu.Enabled")));
			this.advancedSettingsMenu.Index = 6;
			this.advancedSettingsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("advancedSettingsMenu.Shortcut")));
			this.advancedSettingsMenu.ShowShortcut = ((bool)(resources.GetObject("advancedSettingsMenu.ShowShortcut")));
			this.advancedSettingsMenu.Text = resources.GetString("advancedSettingsMenu.Text");
			this.advancedSettingsMenu.Visible = ((bool)(resources.GetObject("advancedSettingsMenu.Visible")));
			this.advancedSettingsMenu.Click += new System.EventHandler(this.advancedSettingsMenu_Click);
			// 
			// onlineProfileMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.onlineProfileMenu, null);
			this.onlineProfileMenu.Enabled = ((bool)(resources.GetObject("onlineProfileMenu.Enabled")));
			this.onlineProfileMenu.Index = 7;
			this.onlineProfileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("onlineProfileMenu.Shortcut")));
			this.onlineProfileMenu.ShowShortcut = ((bool)(resources.GetObject("onlineProfileMenu.ShowShortcut")));
			this.onlineProfileMenu.Text = resources.GetString("onlineProfileMenu.Text");
			this.onlineProfileMenu.Visible = ((bool)(resources.GetObject("onlineProfileMenu.Visible")));
			this.onlineProfileMenu.Click += new System.EventHandler(this.onlineProfileMenu_Click);
			// 
			// blankMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu, null);
			this.blankMenu.Enabled = ((bool)(resources.GetObject("blankMenu.Enabled")));
			this.blankMenu.Index = 8;
			this.blankMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu.Shortcut")));
			this.blankMenu.ShowShortcut = ((bool)(resources.GetObject("blankMenu.ShowShortcut")));
			this.blankMenu.Text = resources.GetString("blankMenu.Text");
			this.blankMenu.Visible = ((bool)(resources.GetObject("blankMenu.Visible")));
			// 
			// propertiesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, null);
			this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
			this.propertiesMenu.Index = 9;
			this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
			this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
			this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
			this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
			this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
			// 
			// UserContextMenu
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
			this.Name = "UserContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}

		#endregion
	}
}
