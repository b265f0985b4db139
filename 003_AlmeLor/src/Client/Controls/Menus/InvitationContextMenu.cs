/*
 * Provides one shared context menu for invitations selected in the main window's tree, and fills
 * the task header for that selection. The static Current property creates the menu on first use
 * and hands it to the main form's component container; Show and Popup display it at a point.
 * UpdateMenu shows or hides items depending on whether a pending or mail invitation is selected.
 * It runs before each popup and when the header is filled. SetHeaderInformation writes a title,
 * description, image, task items and detail rows into a TasksHeaderControl. Click handlers forward
 * to ContactListHelper actions, which act on the current selection.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Windows.Forms;
using Gardatra.Drawing;

using AlmeLor.PhotoSharing;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.Menus
{
	public class InvitationContextMenu : System.Windows.Forms.UserControl, IDropMenu
	{
		#region Designer declarations

		/// <summary>
		/// Owns bitmapMenuExtender, so disposing it in Dispose also releases the extender.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem blankMenu;
		private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
		private System.Windows.Forms.MenuItem replyInvitationMenu;
		private System.Windows.Forms.MenuItem cancelMenu;
		/// <summary>
		/// Holds seven items whose Index values 0 to 6 follow the order given to AddRange in
		/// InitializeComponent; keep both in step when adding items.
		/// </summary>
		private Gardatra.Windows.Forms.ContextMenuEx menu;
		private System.Windows.Forms.MenuItem propertiesMenu;
		private System.Windows.Forms.MenuItem accessRightsMenu;
		/// <summary>
		/// Shown and hidden together with cancelMenu, accessRightsMenu and groupsMenu by
		/// UpdateMenu. blankMenu and propertiesMenu are never changed there and keep their resource
		/// visibility.
		/// </summary>
		private System.Windows.Forms.MenuItem blankMenuIdentity;
		private MenuItem groupsMenu;

		#endregion

		/// --------------------------------------------------------------------
		private InvitationContextMenu(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			if (container != null)
				container.Add(this);

			// Builds the items and wires their Click handlers. The constructor is private, so
			// instances come only from Current.
			InitializeComponent();
		}

		/// --------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
				this.components.Dispose();

			// Clearing the shared reference makes the next Current call build a new menu instead
			// of returning a disposed one.
			contextMenu = null;

			base.Dispose( disposing );
		}

		#region Private and protected methods

		/// --------------------------------------------------------------------
		public static InvitationContextMenu Current
		{
			get
			{
				// Lazy creation needs EntryPoint.MainForm to exist, because its Components
				// container becomes the owner of the new menu.
				if (contextMenu == null)
					contextMenu = new InvitationContextMenu(EntryPoint.MainForm.Components);

				return contextMenu;
			}
		}

		/// --------------------------------------------------------------------
		public static void Show(Control control, Point location)
		{
			// Passes the zero ContextMenuOptions value.
			InvitationContextMenu.Current.Popup(control, location, 0);
		}

		/// --------------------------------------------------------------------
		public void Popup(Control control, Point location, ContextMenuOptions options)
		{
			// Showing the menu raises menu_Popup, which refreshes item visibility for the current
			// selection.
			menu.Show(control, location, options); 
		}

		/// --------------------------------------------------------------------
		public bool SetHeaderInformation(TasksHeaderControl headerView)
		{
			// Returns false after disposal, so callers add nothing from a dead menu.
			if (base.IsDisposed)
				return false;

            // if the menu is updated on setting the header 
            // information and the main menu has just closed,
            // the menu is displayed twice
            if (menu != null && !menu.IsPopup) 
                UpdateMenu(); 

			// Only the first non-null selection is used: incoming first, then pending, then mail.
			MainForm mainForm = EntryPoint.MainForm; 
			IncomingInvitation inInvitation = mainForm.SelectedTree.SelectedIncomingInvitation; 
			MailInvitation mailInvitation = mainForm.SelectedTree.SelectedMailInvitation; 
			PendingInvitation outInvitation = mainForm.SelectedTree.SelectedPendingInvitation;

			if (inInvitation != null)
			{
				headerView.Title = StringUtility.ToFirstLetterTitleCase(Helpers.ContactListHelper.GetInvitationDisplayName(inInvitation)); 
				headerView.Description = Messages.Message[ResMainWindow.RequestingContactDescription]; 
				headerView.Image = mainForm.GetHeaderImage(Helpers.HeaderImage.IncomingInvitation);
				// The menu's own items are reused as header tasks, so they carry the same Click
				// handlers as in the popup.
				headerView.Tasks.Add(replyInvitationMenu); 
				headerView.Details.Add(Messages.Message[ResPersonProperties.UserNumberDetailName], inInvitation.UserNumber.ToString(CultureInfo.CurrentUICulture)); 
				headerView.Details.Add(Messages.Message[ResPersonProperties.CountryDetailName], StringUtility.ToFirstLetterTitleCase(inInvitation.Country.DisplayName)); 
			}
				// OUTGOING INVITATIONS
			else if (outInvitation != null)
			{
				headerView.Title = StringUtility.ToFirstLetterTitleCase(Helpers.ContactListHelper.GetInvitationDisplayName(outInvitation)); 
				headerView.Description = Messages.Message[ResMainWindow.PendingRequestDescription]; 
				headerView.Image = mainForm.GetHeaderImage(Helpers.HeaderImage.PendingInvitation); 
				headerView.Tasks.Add(cancelMenu); 
				headerView.Tasks.Add(accessRightsMenu);
				headerView.Tasks.Add(groupsMenu); 
				headerView.Details.Add(Messages.Message[ResPersonProperties.UserNumberDetailName], outInvitation.UserNumber.ToString(CultureInfo.CurrentUICulture)); 
				headerView.Details.Add(Messages.Message[ResPersonProperties.CountryDetailName], StringUtility.ToFirstLetterTitleCase(outInvitation.Country.DisplayName)); 
				// Adds the number of granted submissions, then the sum of their photos. For
				// example, two submissions with 3 and 5 photos give 2 events and 8 photos.
				EditableSubmissionCollection subm = outInvitation.GetGrantedSubmissions(); 
				headerView.Details.Add(Messages.Message[ResPersonProperties.GrantedEventsDetailName], subm.Count.ToString(CultureInfo.CurrentUICulture)); 
					
				int photoCount = 0; 
				foreach (Submission internalSubmission in subm) 
					photoCount += internalSubmission.PhotoCount;

				headerView.Details.Add(Messages.Message[ResPersonProperties.GrantedPhotosDetailName], photoCount.ToString(CultureInfo.CurrentUICulture)); 
				GroupCollection outgoingGroupColl = outInvitation.GetGroups(); 
				// A single group shows its name. Several groups show the first name followed by
				// the TooManyItems text, e.g. "Family" plus that suffix for three groups. No
				// groups adds no row.
				if (outgoingGroupColl.Count == 1) 
					headerView.Details.Add(Messages.Message[ResPersonProperties.GroupsDetailName], StringUtility.ToFirstLetterTitleCase(outgoingGroupColl.First.Name)); 
				else if (outgoingGroupColl.Count > 1) 
					headerView.Details.Add(Messages.Message[ResPersonProperties.GroupsDetailName], StringUtility.ToFirstLetterTitleCase(outgoingGroupColl.First.Name) + Messages.Message[ResList.TooManyItems]); 
			}
			else if (mailInvitation != null)
			{
				// A mail invitation has no user number or country, so the e-mail address is the
				// title and those two rows are left out.
				headerView.Title = StringUtility.ToFirstLetterTitleCase(mailInvitation.Email); 
				headerView.Description = Messages.Message[ResMainWindow.MailRequestDescription]; 
				headerView.Image = mainForm.GetHeaderImage(Helpers.HeaderImage.PendingInvitation);
				headerView.Tasks.Add(cancelMenu); 
				headerView.Tasks.Add(accessRightsMenu);
				headerView.Tasks.Add(groupsMenu); 

				EditableSubmissionCollection subm = mailInvitation.GetGrantedSubmissions(); 
				headerView.Details.Add(Messages.Message[ResPersonProperties.GrantedEventsDetailName], subm.Count.ToString(CultureInfo.CurrentUICulture)); 
					
				int photoCount = 0; 
				foreach (Submission internalSubmission in subm) 
					photoCount += internalSubmission.PhotoCount;
				headerView.Details.Add(Messages.Message[ResPersonProperties.GrantedPhotosDetailName], photoCount.ToString(CultureInfo.CurrentUICulture)); 
				// Same group rule as for pending invitations: one name, the first name plus a
				// suffix, or no row when empty.
				GroupCollection outgoingGroupColl = mailInvitation.GetGroups(); 
				if (outgoingGroupColl.Count == 1) 
					headerView.Details.Add(Messages.Message[ResPersonProperties.GroupsDetailName], StringUtility.ToFirstLetterTitleCase(outgoingGroupColl.First.Name)); 
				else if (outgoingGroupColl.Count > 1) 
					headerView.Details.Add(Messages.Message[ResPersonProperties.GroupsDetailName], StringUtility.ToFirstLetterTitleCase(outgoingGroupColl.First.Name) + Messages.Message[ResList.TooManyItems]); 
			}
			else
				return false;

			// Reached only when one of the three branches filled the header. With no invitation
			// selected, the method has already returned false and left the header unchanged.
			headerView.MoreTasksMenu = this; 
			headerView.BitmapMenuExtender = this.bitmapMenuExtender; 

			return true;
		}

		/// --------------------------------------------------------------------
		private void UpdateMenu()
		{
			// Pending and mail invitations get cancel, access rights and groups. Everything else,
			// including an empty selection, gets only reply.
			SubmissionTreeView stv = EntryPoint.MainForm.SelectedTree; 
			// Pending invitation
			if (stv.SelectedPendingInvitation != null || stv.SelectedMailInvitation != null)
			{
				this.replyInvitationMenu.Visible = false; 
				this.cancelMenu.Visible = true; 
				this.blankMenuIdentity.Visible = true;
				this.accessRightsMenu.Visible = true;
				this.groupsMenu.Visible = true; 
			}
				// Incoming invitation or else
			else
			{
				this.replyInvitationMenu.Visible = true; 
				this.cancelMenu.Visible = false; 
				this.blankMenuIdentity.Visible = false;
				this.accessRightsMenu.Visible = false;
				this.groupsMenu.Visible = false; 
			}
		}

		#endregion

		#region Event handlers

		/// --------------------------------------------------------------------
		private void menu_Popup(object sender, System.EventArgs e)
		{
			// Refreshes on every popup because the tree selection may have changed since the last
			// display.
			UpdateMenu(); 
		}

		/// --------------------------------------------------------------------
		private void replyInvitationMenu_Click(object sender, System.EventArgs e)
		{
			Helpers.ContactListHelper.ReplySelectedInvitation();
		}


		/// --------------------------------------------------------------------
		private void accessRightsMenu_Click(object sender, System.EventArgs e)
		{
			// Opens the selected identity's properties on the access-rights sheet.
			Helpers.ContactListHelper.DisplaySelectedIdentityProperties(typeof(Controls.PropertySheets.IdentityAccessRightsPropertySheet)); 
		}

		/// --------------------------------------------------------------------
		private void groupsMenu_Click(object sender, System.EventArgs e)
		{
			// Opens the selected identity's properties on the groups sheet.
			Helpers.ContactListHelper.DisplaySelectedIdentityProperties(typeof(Controls.PropertySheets.IdentityGroupsPropertySheet)); 
		}


		/// --------------------------------------------------------------------
		private void cancelMenu_Click(object sender, System.EventArgs e)
		{
			Helpers.ContactListHelper.CancelSelectedInvitation();
		}


		/// --------------------------------------------------------------------
		private void propertiesMenu_Click(object sender, System.EventArgs e)
		{
			SubmissionTreeView stv = EntryPoint.MainForm.SelectedTree; 
			// Opens identity properties when an identity is selected. Otherwise it opens the
			// incoming invitation's properties, whatever kind of invitation is selected.
			if (stv.SelectedIdentity != null)
				Helpers.ContactListHelper.DisplaySelectedIdentityProperties(); 
			else
				Helpers.ContactListHelper.DisplaySelectedIncomingInvitationProperties();
		}


		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InvitationContextMenu));
			this.menu = new Gardatra.Windows.Forms.ContextMenuEx();
			this.replyInvitationMenu = new System.Windows.Forms.MenuItem();
			this.cancelMenu = new System.Windows.Forms.MenuItem();
			this.blankMenuIdentity = new System.Windows.Forms.MenuItem();
			this.accessRightsMenu = new System.Windows.Forms.MenuItem();
			this.groupsMenu = new System.Windows.Forms.MenuItem();
			this.blankMenu = new System.Windows.Forms.MenuItem();
			this.propertiesMenu = new System.Windows.Forms.MenuItem();
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.replyInvitationMenu,
																				 this.cancelMenu,
																				 this.blankMenuIdentity,
																				 this.accessRightsMenu,
																				 this.groupsMenu,
																				 this.blankMenu,
																				 this.propertiesMenu});
			this.menu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menu.RightToLeft")));
			this.menu.Popup += new System.EventHandler(this.menu_Popup);
			// 
			// replyInvitationMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.replyInvitationMenu, null);
			this.replyInvitationMenu.Enabled = ((bool)(resources.GetObject("replyInvitationMenu.Enabled")));
			this.replyInvitationMenu.Index = 0;
			this.replyInvitationMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("replyInvitationMenu.Shortcut")));
			this.replyInvitationMenu.ShowShortcut = ((bool)(resources.GetObject("replyInvitationMenu.ShowShortcut")));
			this.replyInvitationMenu.Text = resources.GetString("replyInvitationMenu.Text");
			this.replyInvitationMenu.Visible = ((bool)(resources.GetObject("replyInvitationMenu.Visible")));
			this.replyInvitationMenu.Click += new System.EventHandler(this.replyInvitationMenu_Click);
			// 
			// cancelMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.cancelMenu, null);
			this.cancelMenu.Enabled = ((bool)(resources.GetObject("cancelMenu.Enabled")));
			this.cancelMenu.Index = 1;
			this.cancelMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cancelMenu.Shortcut")));
			this.cancelMenu.ShowShortcut = ((bool)(resources.GetObject("cancelMenu.ShowShortcut")));
			this.cancelMenu.Text = resources.GetString("cancelMenu.Text");
			this.cancelMenu.Visible = ((bool)(resources.GetObject("cancelMenu.Visible")));
			this.cancelMenu.Click += new System.EventHandler(this.cancelMenu_Click);
			// 
			// blankMenuIdentity
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenuIdentity, null);
			this.blankMenuIdentity.Enabled = ((bool)(resources.GetObject("blankMenuIdentity.Enabled")));
			this.blankMenuIdentity.Index = 2;
			this.blankMenuIdentity.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenuIdentity.Shortcut")));
			this.blankMenuIdentity.ShowShortcut = ((bool)(resources.GetObject("blankMenuIdentity.ShowShortcut")));
			this.blankMenuIdentity.Text = resources.GetString("blankMenuIdentity.Text");
			this.blankMenuIdentity.Visible = ((bool)(resources.GetObject("blankMenuIdentity.Visible")));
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
			this.accessRightsMenu.Click += new System.EventHandler(this.accessRightsMenu_Click);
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
			// blankMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.blankMenu, null);
			this.blankMenu.Enabled = ((bool)(resources.GetObject("blankMenu.Enabled")));
			this.blankMenu.Index = 5;
			this.blankMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu.Shortcut")));
			this.blankMenu.ShowShortcut = ((bool)(resources.GetObject("blankMenu.ShowShortcut")));
			this.blankMenu.Text = resources.GetString("blankMenu.Text");
			this.blankMenu.Visible = ((bool)(resources.GetObject("blankMenu.Visible")));
			// 
			// propertiesMenu
			// 
			this.bitmapMenuExtender.SetBitmap(this.propertiesMenu, null);
			this.propertiesMenu.Enabled = ((bool)(resources.GetObject("propertiesMenu.Enabled")));
			this.propertiesMenu.Index = 6;
			this.propertiesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("propertiesMenu.Shortcut")));
			this.propertiesMenu.ShowShortcut = ((bool)(resources.GetObject("propertiesMenu.ShowShortcut")));
			this.propertiesMenu.Text = resources.GetString("propertiesMenu.Text");
			this.propertiesMenu.Visible = ((bool)(resources.GetObject("propertiesMenu.Visible")));
			this.propertiesMenu.Click += new System.EventHandler(this.propertiesMenu_Click);
			// 
			// InvitationContextMenu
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
			this.Name = "InvitationContextMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

		}
		#endregion

		/// <summary>
		/// The shared instance: null until the first Current call and again after Dispose.
		/// </summary>
		private static InvitationContextMenu contextMenu;
	}
}
