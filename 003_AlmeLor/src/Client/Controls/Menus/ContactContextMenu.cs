/*
 * Provides one shared context menu for the contact selected in the main form's tree, and fills a
 * tasks header panel with that contact's details. Current builds the single instance on first use
 * inside the main form's component container. Reset removes and disposes it, and Dispose clears
 * the static reference so the next Current builds a new one. UpdateMenu sets which items are
 * enabled from the selected contact, both before the menu pops up and when the header is filled.
 * Item clicks hand off to ContactListHelper, which acts on the current selection.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using AlmeLor.Client;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Controls.PropertySheets;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Configuration;
using Gardatra;
using Gardatra.Windows.Forms;

namespace AlmeLor.Client.Controls.Menus
{
	public class ContactContextMenu : UserControl, IDropMenu
	{
		#region Fields

		private IContainer components;
		private BitmapMenuExtender bitmapMenuExtender;
		private ContextMenuEx menu;
		private MenuItem sendMessageMenu;
		private MenuItem markAsSeenMenu;
		private MenuItem renameMenu;
		private MenuItem removeMenu;
		private MenuItem blankMenu1;
		private MenuItem blankMenu2;
		private MenuItem propertiesMenu;
		private MenuItem accessRightsMenu;
		private MenuItem groupsMenu;
		private MenuItem blankMenu3;
		private MenuItem camerasMenu;

		/// <summary>
		/// The only instance; null until Current first runs, and null again after Reset or Dispose.
		/// </summary>
		private static ContactContextMenu contextMenu;

		#endregion

		#region Constructors

		/// <summary>
		/// Private so instances come only through Current; adding to the container ties this
		/// control's lifetime to that container, and Reset later removes it from there.
		/// </summary>
		private ContactContextMenu(IContainer container)
		{
			if(container != null)
				container.Add(this);
			InitializeComponent();
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			// Clearing the shared field on every dispose path, including the container disposing
			// its components, keeps Current from returning a disposed instance.
			contextMenu = null;
			base.Dispose(disposing);
		}

		#endregion

		#region Public Instance Properties

		/// <summary>
		/// Needs EntryPoint.MainForm to exist on first access, because its Components container
		/// receives the new control.
		/// </summary>
		public static ContactContextMenu Current
		{
			get
			{
				if(contextMenu == null)
					contextMenu = new ContactContextMenu(
						EntryPoint.MainForm.Components);
				return contextMenu;
			}
		}

		#endregion

		#region Public Static Methods

		public static void Reset()
		{
			if(contextMenu != null)
			{
				if(!contextMenu.IsDisposed)
				{
					// Removes the control from its container before disposing it so the container
					// no longer holds it; an instance that is already disposed is only forgotten.
					contextMenu.Container.Remove(contextMenu);
					contextMenu.Dispose();
				}
				contextMenu = null;
			}
		}

		public static void Show(Control control, Point location)
		{
			Current.Popup(control, location, ContextMenuOptions.None);
		}

		#endregion

		#region Public Instance Methods

		public void Popup(Control control, Point location,
			ContextMenuOptions options)
		{
			menu.Show(control, location, options);
		}

		/// <summary>
		/// Returns false, leaving the header untouched, when this instance is disposed or no
		/// IAuthor can be found; otherwise fills the header and returns true.
		/// </summary>
		public bool SetHeaderInformation(TasksHeaderControl headerView)
		{
			if(IsDisposed)
				return false;
			// Refreshes enabled states only while the menu is closed; an open menu was already
			// refreshed by menu_Popup.
			if(menu != null && !menu.IsPopup)
				UpdateMenu();

			MainForm mainForm = EntryPoint.MainForm;
			TreeNode selectedNode = mainForm.SelectedTree.SelectedNode;

			IAuthor author = mainForm.SelectedTree.SelectedContact;
			// Falls back to the parent node's tag, so selecting a node directly under an author
			// still shows that author.
			if(author == null && selectedNode != null &&
				selectedNode.Parent != null)
				author = selectedNode.Parent.Tag as IAuthor;
			if(author == null)
				return false;

			headerView.Title = StringUtility.ToFirstLetterTitleCase(
				ContactListHelper.GetAuthorDisplayName(author));
			headerView.ShowImageBorder = true;

			headerView.Description = ContactListHelper.GetAuthorDescription(author);

			headerView.ForeColor = UIColors.HeaderContactText;
			headerView.BackColor = UIColors.HeaderContactLeft;
			headerView.GradientBackColor = UIColors.HeaderContactRight;
			headerView.DetailNameColor = UIColors.HeaderContactDetailName;

			headerView.LinkColor = UIColors.HeaderContactLink;
			headerView.ActiveLinkColor = UIColors.HeaderContactLink;
			headerView.DisabledLinkColor = UIColors.HeaderContactDisabledLink;
			headerView.VisitedLinkColor = UIColors.HeaderContactVisitedLink;

			Image image = author.GetUserIcon();
			if(image == null)
				image = mainForm.GetHeaderImage(HeaderImage.Contact);
			headerView.Image = image;

			// The header reuses this shared menu and the same MenuItem objects as its tasks, so
			// enabled states set by UpdateMenu show in both places.
			headerView.MoreTasksMenu = Current;
			headerView.BitmapMenuExtender = bitmapMenuExtender;

			headerView.Tasks.Add(sendMessageMenu);
			headerView.Tasks.Add(camerasMenu);
			headerView.Tasks.Add(accessRightsMenu);
			headerView.Tasks.Add(groupsMenu);

			headerView.Details.Add(Messages.Message[
				ResPersonProperties.UserNumberDetailName],
				author.UserNumber.ToString(CultureInfo.CurrentUICulture));
			headerView.Details.Add(Messages.Message[
				ResPersonProperties.CountryDetailName],
				StringUtility.ToFirstLetterTitleCase(author.Country.DisplayName));

			VisibilitySummary submissionsSummary = author.GetSubmissionSummary();
			VisibilitySummary photosSummary = author.GetPhotoSummary();

			// Only a Contact adds granted counts, status and groups; any other IAuthor gets only
			// the common details.
			Contact contact = author as Contact;
			if(contact != null)
			{
				EditableSubmissionCollection grantedSubmissionIds =
					contact.GetGrantedSubmissions();
				headerView.Details.Add(Messages.Message[
					ResPersonProperties.GrantedEventsDetailName],
					grantedSubmissionIds.Count.ToString(CultureInfo.CurrentUICulture));

				// Adds up PhotoCount over the granted submissions; for example, submissions
				// holding 3 and 5 photos give 8.
				int grantedPhotoCount = 0;
				foreach(Submission submission in grantedSubmissionIds)
					grantedPhotoCount += submission.PhotoCount;

				headerView.Details.Add(Messages.Message[
					ResPersonProperties.GrantedPhotosDetailName],
					grantedPhotoCount.ToString(CultureInfo.CurrentUICulture));
			}

			CameraCollection allowedCameraIds = author.GetCameras();
			// One camera shows its friendly name. Several cameras show the first name followed by
			// the TooManyItems text. With none, no row is added.
			if(allowedCameraIds.Count == 1)
				headerView.Details.Add(Messages.Message[
					ResPersonProperties.CamerasDetailName],
					StringUtility.ToFirstLetterTitleCase(PhotoHelper.GetCameraFriendlyName(
					allowedCameraIds.First).ToString()));
			else if(allowedCameraIds.Count > 1)
				headerView.Details.Add(Messages.Message[
					ResPersonProperties.CamerasDetailName],
					StringUtility.ToFirstLetterTitleCase(PhotoHelper.GetCameraFriendlyName(
					allowedCameraIds.First).ToString()) +
					Messages.Message[ResList.TooManyItems]);

			if(contact != null)
			{
				// Offline is checked first, so the Firewalled flag only matters for a contact that
				// is online.
				if(!author.IsOnline)
					headerView.Details.Add(Messages.Message[
					ResPersonProperties.StatusDetailName],
						Messages.Message[
						ResPersonProperties.OfflineStatus]);
				else if((contact.Status &
					ContactStatus.Firewalled) != 0)
					headerView.Details.Add(Messages.Message[
						ResPersonProperties.StatusDetailName],
						Messages.Message[
						ResPersonProperties.FirewalledStatus]);
				else
					headerView.Details.Add(Messages.Message[
						ResPersonProperties.StatusDetailName],
						Messages.Message[
						ResPersonProperties.OnlineStatus]);
			}

			// Rows for hidden events and hidden photos are added only when their count is nonzero.
			if(submissionsSummary.HiddenCount != 0)
				headerView.Details.Add(Messages.Message[
					ResPersonProperties.HiddenEventsDetailName],
					submissionsSummary.HiddenCount.ToString(CultureInfo.CurrentUICulture));
			if(photosSummary.HiddenCount != 0)
				headerView.Details.Add(Messages.Message[
					ResPersonProperties.HiddenPhotosDetailName],
					photosSummary.HiddenCount.ToString(CultureInfo.CurrentUICulture));

			if(contact != null)
			{
				GroupCollection groupIds = contact.GetGroups();
				// Uses the same one, many or none rule as the cameras row, applied to the
				// contact's group names.
				if(groupIds.Count == 1)
					headerView.Details.Add(Messages.Message[
						ResPersonProperties.GroupsDetailName],
						StringUtility.ToFirstLetterTitleCase(groupIds.First.Name));
				else if(groupIds.Count > 1)
					headerView.Details.Add(Messages.Message[
						ResPersonProperties.GroupsDetailName],
						StringUtility.ToFirstLetterTitleCase(groupIds.First.Name) +
						Messages.Message[ResList.TooManyItems]);
			}

			return true;
		}

		#endregion

		#region Private Instance Methods

		/// <summary>
		/// When no contact is selected, camerasMenu keeps whatever Enabled state it had before. The
		/// access rights, groups, remove and properties items are never changed here.
		/// </summary>
		private void UpdateMenu()
		{
			SubmissionTreeView tree = EntryPoint.MainForm.SelectedTree;

			Contact contact = tree.SelectedContact;
			if(contact != null)
			{
				bool contactHasUnseenSubmissions = false;
				// Stops at the first unseen submission. A contact with no submissions leaves Mark
				// as seen disabled.
				foreach(Submission submission in contact.Submissions)
					if(!submission.Seen)
					{
						contactHasUnseenSubmissions = true;
						break;
					}

				sendMessageMenu.Enabled = contact.IsOnline;
				// Enabled only when the contact has at least one camera.
				camerasMenu.Enabled = !(contact.GetCameras().Count == 0);
				renameMenu.Enabled = true;
				markAsSeenMenu.Enabled = contactHasUnseenSubmissions;
			}
			else
			{
				sendMessageMenu.Enabled = false;
				renameMenu.Enabled = false;
				markAsSeenMenu.Enabled = false;
			}
		}

		#endregion

		/// <summary>
		/// Runs before each display, so the enabled states match the current selection.
		/// </summary>
		private void menu_Popup(object sender, System.EventArgs e)
		{
			UpdateMenu();
		}

		/// <summary>
		/// Cameras open through the author property path, while groups and access rights below use
		/// the identity property path.
		/// </summary>
		private void camerasMenu_Click(object sender, EventArgs e)
		{
			ContactListHelper.DisplaySelectedAuthorProperties(
				typeof(CameraPropertySheet));
		}

		private void groupsMenu_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.DisplaySelectedIdentityProperties(
				typeof(IdentityGroupsPropertySheet));
		}

		private void editAccessRightsMenu_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.DisplaySelectedIdentityProperties(
				typeof(IdentityAccessRightsPropertySheet));
		}

		private void removeMenu_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.RemoveSelectedContact();
		}

		private void renameMenu_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.RenameSelectedContact();
		}

		/// <summary>
		/// Does nothing when no contact is selected.
		/// </summary>
		private void markAsSeenMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionTreeView tree = EntryPoint.MainForm.SelectedTree;

			Contact contact = tree.SelectedContact;
			if(contact != null)
				ContactListHelper.MarkAsSeen(contact);
		}

		private void sendMessageMenu_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.ChatWithSelectedContact();
		}

		private void propertiesMenu_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.DisplaySelectedIdentityProperties();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContactContextMenu));
			this.menu = new Gardatra.Windows.Forms.ContextMenuEx();
			this.sendMessageMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu1 = new System.Windows.Forms.MenuItem();
			this.camerasMenu = new System.Windows.Forms.MenuItem();
			this.accessRightsMenu = new System.Windows.Forms.MenuItem();
			this.groupsMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu2 = new System.Windows.Forms.MenuItem();
			this.markAsSeenMenu = new System.Windows.Forms.MenuItem();
			this.renameMenu = new System.Windows.Forms.MenuItem();
			this.removeMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu3 = new System.Windows.Forms.MenuItem();
			this.propertiesMenu = new System.Windows.Forms.MenuItem();
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.sendMessageMenu,
																				 this.blankMenu1,
																				 this.camerasMenu,
																				 this.accessRightsMenu,
																				 this.groupsMenu,
																				 this.blankMenu2,
																				 this.markAsSeenMenu,
																				 this.renameMenu,
																				 this.removeMenu,
																				 this.blankMenu3,
																				 this.propertiesMenu});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
			this.menu.Popup += new System.EventHandler(this.menu_Popup);
			// 
			// sendMessageMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.sendMessageMenu, ((System.Drawing.Bitmap)(resources.GetObject("sendMessageMenu.Bitmap"))));
			this.sendMessageMenu.Enabled = ((bool)(resources.GetObject("sendMessageMenu.Enabled")));
			this.sendMessageMenu.Index = 0;
			this.sendMessageMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("sendMessageMenu.Shortcut")));
			this.sendMessageMenu.ShowShortcut = ((bool)(resources.GetObject("sendMessageMenu.ShowShortcut")));
			this.sendMessageMenu.Text = resources.GetString("sendMessageMenu.Text");
			this.sendMessageMenu.Visible = ((bool)(resources.GetObject("sendMessageMenu.Visible")));
			this.sendMessageMenu.Click += new System.EventHandler(this.sendMessageMenu_Click);
			// 
			// blankMenu1
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu1, null);
			this.blankMenu1.Enabled = ((bool)(resources.GetObject("blankMenu1.Enabled")));
			this.blankMenu1.Index = 1;
			this.blankMenu1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu1.Shortcut")));
			this.blankMenu1.ShowShortcut = ((bool)(resources.GetObject("blankMenu1.ShowShortcut")));
			this.blankMenu1.Text = resources.GetString("blankMenu1.Text");
			this.blankMenu1.Visible = ((bool)(resources.GetObject("blankMenu1.Visible")));
			// 
			// camerasMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.camerasMenu, ((System.Drawing.Bitmap)(resources.GetObject("camerasMenu.Bitmap"))));
			this.camerasMenu.Enabled = ((bool)(resources.GetObject("camerasMenu.Enabled")));
			this.camerasMenu.Index = 2;
			this.camerasMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("camerasMenu.Shortcut")));
			this.camerasMenu.ShowShortcut = ((bool)(resources.GetObject("camerasMenu.ShowShortcut")));
			this.camerasMenu.Text = resources.GetString("camerasMenu.Text");
			this.camerasMenu.Visible = ((bool)(resources.GetObject("camerasMenu.Visible")));
			this.camerasMenu.Click += new System.EventHandler(this.camerasMenu_Click);
			// 
			// accessRightsMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.accessRightsMenu, ((System.Drawing.Bitmap)(resources.GetObject("accessRightsMenu.Bitmap"))));
			this.accessRightsMenu.Enabled = ((bool)(resources.GetObject("accessRightsMenu.Enabled")));
			this.accessRightsMenu.Index = 3;
			this.accessRightsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("accessRightsMenu.Shortcut")));
			this.accessRightsMenu.ShowShortcut = ((bool)(resources.GetObject("accessRightsMenu.ShowShortcut")));
			this.accessRightsMenu.Text = resources.GetString("accessRightsMenu.Text");
			this.accessRightsMenu.Visible = ((bool)(resources.GetObject("accessRightsMenu.Visible")));
			this.accessRightsMenu.Click += new System.EventHandler(this.editAccessRightsMenu_Click);
			// 
			// groupsMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.groupsMenu, ((System.Drawing.Bitmap)(resources.GetObject("groupsMenu.Bitmap"))));
			this.groupsMenu.Enabled = ((bool)(resources.GetObject("groupsMenu.Enabled")));
			this.groupsMenu.Index = 4;
			this.groupsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("groupsMenu.Shortcut")));
			this.groupsMenu.ShowShortcut = ((bool)(resources.GetObject("groupsMenu.ShowShortcut")));
			this.groupsMenu.Text = resources.GetString("groupsMenu.Text");
			this.groupsMenu.Visible = ((bool)(resources.GetObject("groupsMenu.Visible")));
			this.groupsMenu.Click += new System.EventHandler(this.groupsMenu_Click);
			// 
			// blankMenu2
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu2, null);
			this.blankMenu2.Enabled = ((bool)(resources.GetObject("blankMenu2.Enabled")));
			this.blankMenu2.Index = 5;
			this.blankMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu2.Shortcut")));
			this.blankMenu2.ShowShortcut = ((bool)(resources.GetObject("blankMenu2.ShowShortcut")));
			this.blankMenu2.Text = resources.GetString("blankMenu2.Text");
			this.blankMenu2.Visible = ((bool)(resources.GetObject("blankMenu2.Visible")));
			// 
			// markAsSeenMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.markAsSeenMenu, null);
			this.markAsSeenMenu.Enabled = ((bool)(resources.GetObject("markAsSeenMenu.Enabled")));
			this.markAsSeenMenu.Index = 6;
			this.markAsSeenMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("markAsSeenMenu.Shortcut")));
			this.markAsSeenMenu.ShowShortcut = ((bool)(resources.GetObject("markAsSeenMenu.ShowShortcut")));
			this.markAsSeenMenu.Text = resources.GetString("markAsSeenMenu.Text");
			this.markAsSeenMenu.Visible = ((bool)(resources.GetObject("markAsSeenMenu.Visible")));
			this.markAsSeenMenu.Click += new System.EventHandler(this.markAsSeenMenu_Click);
			// 
			// renameMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.renameMenu, null);
			this.renameMenu.Enabled = ((bool)(resources.GetObject("renameMenu.Enabled")));
			this.renameMenu.Index = 7;
			this.renameMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("renameMenu.Shortcut")));
			this.renameMenu.ShowShortcut = ((bool)(resources.GetObject("renameMenu.ShowShortcut")));
			this.renameMenu.Text = resources.GetString("renameMenu.Text");
			this.renameMenu.Visible = ((bool)(resources.GetObject("renameMenu.Visible")));
			this.renameMenu.Click += new System.EventHandler(this.renameMenu_Click);
			// 
			// removeMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.removeMenu, ((System.Drawing.Bitmap)(resources.GetObject("removeMenu.Bitmap"))));
			this.removeMenu.Enabled = ((bool)(resources.GetObject("removeMenu.Enabled")));
			this.removeMenu.Index = 8;
			this.removeMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("removeMenu.Shortcut")));
			this.removeMenu.ShowShortcut = ((bool)(resources.GetObject("removeMenu.ShowShortcut")));
			this.removeMenu.Text = resources.GetString("removeMenu.Text");
			this.removeMenu.Visible = ((bool)(resources.GetObject("removeMenu.Visible")));
			this.removeMenu.Click += new System.EventHandler(this.removeMenu_Click);
			// 
			// blankMenu3
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu3, null);
			this.blankMenu3.Enabled = ((bool)(resources.GetObject("blankMenu3.Enabled")));
			this.blankMenu3.Index = 9;
			this.blankMenu3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu3.Shortcut")));
			this.blankMenu3.ShowShortcut = ((bool)(resources.GetObject("blankMenu3.ShowShortcut")));
			this.blankMenu3.Text = resources.GetString("blankMenu3.Text");
			this.blankMenu3.Visible = ((bool)(resources.GetObject("blankMenu3.Visible")));
			// 
			// propertiesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, null);
			this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
			this.propertiesMenu.Index = 10;
			this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
			this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
			this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
			this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
			this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
			// 
			// ContactContextMenu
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
			this.Name = "ContactContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

		}
		#endregion
	}
}
