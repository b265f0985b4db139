/*
 * A wizard page that lets the user share a submission with everyone, or with chosen groups and
 * individual contacts. Each time the page is updated it takes an access-rights controller from the
 * wizard state bag and rebuilds both checked lists from it. Check events write straight back into
 * that controller's GroupAccess and TrustedIdentityAccess entries. When the group manager closes
 * or the trusted identity changes, the checks the user has made are captured by id, and the lists
 * are rebuilt and re-checked. The page subscribes to Context.Current.TrustedIdentityChanged when
 * it is built and unsubscribes when it is disposed.
 */
using System;
using System.Collections;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlmeLor.Client;
using AlmeLor.PhotoSharing;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Client.Helpers;
using Gardatra.Collections;
using Gardatra.Windows.Forms.Wizards;

namespace AlmeLor.Client.Wizards
{
	public class WizardSubmissionSecurityControl : WizardStandardControl
	{
		private System.Windows.Forms.RadioButton radioAll;
		private System.Windows.Forms.RadioButton radioSelectGroups;
		private System.Windows.Forms.Label labelContacts;
		private System.Windows.Forms.Label labelGroups;
		private System.Windows.Forms.CheckedListBox listContacts;
		private System.Windows.Forms.CheckedListBox listGroups;
		private System.Windows.Forms.Label labelInfoDates;
		private System.Windows.Forms.LinkLabel linkManageGroups;
		private System.Windows.Forms.GroupBox groupsGroup;
		/// <summary>
		/// Null until OnUpdateControls first runs; Current_TrustedIdentityChanged tests it so no
		/// rebuild is attempted before a controller exists.
		/// </summary>
		private AccessRightsController accessRights;

		public WizardSubmissionSecurityControl() 
			: this(null)
		{}

		private System.ComponentModel.IContainer components = null;

		public WizardSubmissionSecurityControl(System.ComponentModel.IContainer container)
			: base(container)
		{
			//
			// Required for Designer support
			//
			InitializeComponent();

			//
			// Here we initialize the controls
			//
			Initialize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}

				// Matches the subscription in Initialize, so the shared context's event no longer
				// holds a delegate to this disposed page.
				if (Context.Current != null) 
				{
					Context.Current.TrustedIdentityChanged -= new AlmeLor.PhotoSharing.Data.TrustedIdentityEventHandler(Current_TrustedIdentityChanged);
				}
			}
			base.Dispose( disposing );
		}

		[Browsable(false)]
			public override string Title
		{
			get {return base.Title;}
			set {base.Title = value;}
		}

		[Browsable(false)]
			public override string Description
		{
			get {return base.Description;}
			set {base.Description = value;}
		}

		[Browsable(false)]
			public override Color TitleColor
		{
			get { return base.TitleColor; }
			set { base.TitleColor = value; }
		}

		[Browsable(false)]
			public override Color DescriptionColor
		{
			get { return base.DescriptionColor; }
			set { base.DescriptionColor = value; }
		}
		
		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls (e);

			//
			// Here we setup access rights based on the wizard state bag
			//
			accessRights = GetController(e.StateBag);

			//
			// Here we display the groups
			//
			UpdateGroups(true);
		}

		private void Initialize()
		{
			//
			// Initializes title
			//
			DefaultTitle = Messages.Message[ResWizardAccessRights.Title];

			//
			// Here we set the linkarea to manage groups hyperlink
			//
			UIHelper.SetLinkArea(linkManageGroups);

			//
			// Here we set the radiowidth
			//
			UIHelper.SetRadioWidth(radioSelectGroups);


			if (Context.Current != null) 
			{
				Context.Current.TrustedIdentityChanged += new AlmeLor.PhotoSharing.Data.TrustedIdentityEventHandler(Current_TrustedIdentityChanged);
			}
		}

		/// <summary>
		/// With load true, checks come from the controller's IsGranted flags. With load false, the
		/// user's current checks are read first and restored after the rebuild, matched by GroupId
		/// and identity Id. For example, if groups 3 and 7 were checked, they stay checked after
		/// the group manager adds a new group 9, which is left unchecked.
		/// </summary>
		private void UpdateGroups(bool load)
		{
			//
			// Stores state
			//
			bool isEveryoneGranted = false;
			ArrayList groups = new ArrayList();
			ArrayList identities = new ArrayList();

			if (!load) 
			{
				isEveryoneGranted = radioAll.Checked;

				foreach (GroupAccess group in listGroups.CheckedItems)
				{
					if (group.IsGranted) {
						groups.Add(group.Group.GroupId);
					}
				}

				foreach (TrustedIdentityAccess ide in listContacts.CheckedItems) 
				{
					if (ide.IsGranted)
					{
						identities.Add(ide.TrustedIdentity.Id);
					}
				}
			}

			//
			// Here we update all the user's groups
			//
			listGroups.Items.Clear();

			//
			// Here we check everyone if everyone is granted
			//
			if ( (!load && isEveryoneGranted) || (load && accessRights.IsEveryoneGranted)) 
			{
				radioAll.Checked = true;
			}
			else 
			{
				radioSelectGroups.Checked = true;
			}

			//
			// Here we fill the list
			//
			foreach (GroupAccess grant in accessRights.GroupAccess) 
			{
				if (load && grant.IsGranted) { 
					listGroups.Items.Add(grant, CheckState.Checked);
				}
				else if (!load && groups.Contains(grant.Group.GroupId)) {
					listGroups.Items.Add(grant, CheckState.Checked);
				}
				else {
					listGroups.Items.Add(grant, CheckState.Unchecked);
				}
			}

			//
			// Here we control the state of the user visible groups
			//
			UpdateSelect();

			//
			// Here we update list contacts
			//
			UpdateListContacts(true);

			//
			// Here we check the previous items
			//
			if (!load) 
			{
				// Setting each check raises listContacts_ItemCheck, which writes the restored
				// state back into the matching IsGranted flag.
				for (int i = 0; i < listContacts.Items.Count; i++) 
				{
					TrustedIdentityAccess access = (TrustedIdentityAccess)listContacts.Items[i];
					listContacts.SetItemChecked(i, identities.Contains(access.TrustedIdentity.Id));
				}
			}
		}

		private void UpdateSelect()
		{
			groupsGroup.Enabled = radioSelectGroups.Checked;
			// Choosing everyone disables the whole groups and contacts box, and the controller
			// flag follows the radio button.
			accessRights.IsEveryoneGranted = radioAll.Checked;

			//
			// Here we refresh the contacts list
			//
			UpdateListContacts(false);
		}

		private void UpdateListContacts(bool load)
		{
			//
			// Here we store checked items
			//
			ArrayList storedIdentities = new ArrayList();

			if (!load) 
			{
				foreach (TrustedIdentityAccess access in listContacts.CheckedItems) 
				{
					storedIdentities.Add(access.TrustedIdentity.Id);
				}
			}

			listContacts.Items.Clear();

			// Only identities that are both in the session's contact list and marked IsVisible are
			// listed; others in the controller are left out of the list but stay in the
			// controller.
			TrustedIdentityCollection identities = Context.Current.Session.ContactList.TrustedIdentities;

			//
			// Here we build a list of all identities granted for the selected groups
			//
			foreach (TrustedIdentityAccess access in accessRights.IdentityAccess) 
			{
				if (identities.Contains(access.TrustedIdentity) && access.IsVisible)
				{
					if ((load && access.IsGranted))
					{
						listContacts.Items.Add(access, CheckState.Checked);
					}
					else if (!load && storedIdentities.Contains(access.TrustedIdentity.Id))
					{
						listContacts.Items.Add(access, CheckState.Checked);
					} 
					else 
					{
						listContacts.Items.Add(access, CheckState.Unchecked);
					}
				}
			}
		}

		/// <summary>
		/// Prefers the AccessRights of bag["Controller"] when it is set, falls back to
		/// bag["AccessRights"], and fails otherwise.
		/// </summary>
		private AccessRightsController GetController(WizardStateBag bag)
		{
			EditSubmissionController editController = bag["Controller"] as EditSubmissionController;
			AccessRightsController wizardController = bag["AccessRights"] as AccessRightsController;

			if (editController != null && editController.AccessRights != null) 
			{
				return editController.AccessRights;
			}
			else if (wizardController != null)
			{
				return wizardController;
			}
			else 
			{
				throw new InvalidOperationException(Messages.Message[ResWizardAccessRights.InvalidController]);
			}
		}

		private void radio_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateSelect();
		}

		private void linkManageGroups_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			using (ManageGroupWizard wizard = new ManageGroupWizard()) 
			{
				wizard.ShowManageGroups(ParentForm, ManageGroupsAction.All);
			}
			linkManageGroups.LinkVisited = true;
			// The groups may have been changed in the manager, so the lists are rebuilt while the
			// user's current checks are kept.
			UpdateGroups(false);
		}

		private void listGroups_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			GroupAccess access = (GroupAccess)listGroups.Items[e.Index];
			// ItemCheck fires before the item's state changes, so e.NewValue is used rather than
			// CheckedItems. Contacts are then rebuilt from IsGranted; because contact checks are
			// already stored there, they survive the rebuild.
			access.IsGranted = e.NewValue == CheckState.Checked;
			UpdateListContacts(true);
		}

		private void listContacts_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			TrustedIdentityAccess access = (TrustedIdentityAccess)listContacts.Items[e.Index];
			access.IsGranted = e.NewValue == CheckState.Checked;
		}

		private void Current_TrustedIdentityChanged(object sender, TrustedIdentityEventArgs e)
		{
			// Ignores the event until a controller has been loaded.
			if (accessRights != null) {
				UpdateGroups(false);
			}
		}

		/// <summary>
		/// Both lists are Sorted, so item positions need not follow the controller's order; the
		/// ItemCheck handlers therefore read the item at e.Index from the list itself.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardSubmissionSecurityControl));
			this.radioAll = new System.Windows.Forms.RadioButton();
			this.radioSelectGroups = new System.Windows.Forms.RadioButton();
			this.labelInfoDates = new System.Windows.Forms.Label();
			this.linkManageGroups = new System.Windows.Forms.LinkLabel();
			this.labelContacts = new System.Windows.Forms.Label();
			this.labelGroups = new System.Windows.Forms.Label();
			this.listContacts = new System.Windows.Forms.CheckedListBox();
			this.listGroups = new System.Windows.Forms.CheckedListBox();
			this.groupsGroup = new System.Windows.Forms.GroupBox();
			this.groupsGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioAll
			// 
			this.radioAll.AccessibleDescription = resources.GetString("radioAll.AccessibleDescription");
			this.radioAll.AccessibleName = resources.GetString("radioAll.AccessibleName");
			this.radioAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioAll.Anchor")));
			this.radioAll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioAll.Appearance")));
			this.radioAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioAll.BackgroundImage")));
			this.radioAll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAll.CheckAlign")));
			this.radioAll.Checked = true;
			this.radioAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioAll.Dock")));
			this.radioAll.Enabled = ((bool)(resources.GetObject("radioAll.Enabled")));
			this.radioAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioAll.FlatStyle")));
			this.radioAll.Font = ((System.Drawing.Font)(resources.GetObject("radioAll.Font")));
			this.radioAll.Image = ((System.Drawing.Image)(resources.GetObject("radioAll.Image")));
			this.radioAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAll.ImageAlign")));
			this.radioAll.ImageIndex = ((int)(resources.GetObject("radioAll.ImageIndex")));
			this.radioAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioAll.ImeMode")));
			this.radioAll.Location = ((System.Drawing.Point)(resources.GetObject("radioAll.Location")));
			this.radioAll.Name = "radioAll";
			this.radioAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioAll.RightToLeft")));
			this.radioAll.Size = ((System.Drawing.Size)(resources.GetObject("radioAll.Size")));
			this.radioAll.TabIndex = ((int)(resources.GetObject("radioAll.TabIndex")));
			this.radioAll.TabStop = true;
			this.radioAll.Text = resources.GetString("radioAll.Text");
			this.radioAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAll.TextAlign")));
			this.radioAll.Visible = ((bool)(resources.GetObject("radioAll.Visible")));
			this.radioAll.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
			// 
			// radioSelectGroups
			// 
			this.radioSelectGroups.AccessibleDescription = resources.GetString("radioSelectGroups.AccessibleDescription");
			this.radioSelectGroups.AccessibleName = resources.GetString("radioSelectGroups.AccessibleName");
			this.radioSelectGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioSelectGroups.Anchor")));
			this.radioSelectGroups.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioSelectGroups.Appearance")));
			this.radioSelectGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioSelectGroups.BackgroundImage")));
			this.radioSelectGroups.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSelectGroups.CheckAlign")));
			this.radioSelectGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioSelectGroups.Dock")));
			this.radioSelectGroups.Enabled = ((bool)(resources.GetObject("radioSelectGroups.Enabled")));
			this.radioSelectGroups.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioSelectGroups.FlatStyle")));
			this.radioSelectGroups.Font = ((System.Drawing.Font)(resources.GetObject("radioSelectGroups.Font")));
			this.radioSelectGroups.Image = ((System.Drawing.Image)(resources.GetObject("radioSelectGroups.Image")));
			this.radioSelectGroups.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSelectGroups.ImageAlign")));
			this.radioSelectGroups.ImageIndex = ((int)(resources.GetObject("radioSelectGroups.ImageIndex")));
			this.radioSelectGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioSelectGroups.ImeMode")));
			this.radioSelectGroups.Location = ((System.Drawing.Point)(resources.GetObject("radioSelectGroups.Location")));
			this.radioSelectGroups.Name = "radioSelectGroups";
			this.radioSelectGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioSelectGroups.RightToLeft")));
			this.radioSelectGroups.Size = ((System.Drawing.Size)(resources.GetObject("radioSelectGroups.Size")));
			this.radioSelectGroups.TabIndex = ((int)(resources.GetObject("radioSelectGroups.TabIndex")));
			this.radioSelectGroups.Text = resources.GetString("radioSelectGroups.Text");
			this.radioSelectGroups.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioSelectGroups.TextAlign")));
			this.radioSelectGroups.Visible = ((bool)(resources.GetObject("radioSelectGroups.Visible")));
			this.radioSelectGroups.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
			// 
			// labelInfoDates
			// 
			this.labelInfoDates.AccessibleDescription = resources.GetString("labelInfoDates.AccessibleDescription");
			this.labelInfoDates.AccessibleName = resources.GetString("labelInfoDates.AccessibleName");
			this.labelInfoDates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfoDates.Anchor")));
			this.labelInfoDates.AutoSize = ((bool)(resources.GetObject("labelInfoDates.AutoSize")));
			this.labelInfoDates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfoDates.Dock")));
			this.labelInfoDates.Enabled = ((bool)(resources.GetObject("labelInfoDates.Enabled")));
			this.labelInfoDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInfoDates.Font = ((System.Drawing.Font)(resources.GetObject("labelInfoDates.Font")));
			this.labelInfoDates.ForeColor = System.Drawing.Color.Teal;
			this.labelInfoDates.Image = ((System.Drawing.Image)(resources.GetObject("labelInfoDates.Image")));
			this.labelInfoDates.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoDates.ImageAlign")));
			this.labelInfoDates.ImageIndex = ((int)(resources.GetObject("labelInfoDates.ImageIndex")));
			this.labelInfoDates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfoDates.ImeMode")));
			this.labelInfoDates.Location = ((System.Drawing.Point)(resources.GetObject("labelInfoDates.Location")));
			this.labelInfoDates.Name = "labelInfoDates";
			this.labelInfoDates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfoDates.RightToLeft")));
			this.labelInfoDates.Size = ((System.Drawing.Size)(resources.GetObject("labelInfoDates.Size")));
			this.labelInfoDates.TabIndex = ((int)(resources.GetObject("labelInfoDates.TabIndex")));
			this.labelInfoDates.Text = resources.GetString("labelInfoDates.Text");
			this.labelInfoDates.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoDates.TextAlign")));
			this.labelInfoDates.UseMnemonic = false;
			this.labelInfoDates.Visible = ((bool)(resources.GetObject("labelInfoDates.Visible")));
			// 
			// linkManageGroups
			// 
			this.linkManageGroups.AccessibleDescription = resources.GetString("linkManageGroups.AccessibleDescription");
			this.linkManageGroups.AccessibleName = resources.GetString("linkManageGroups.AccessibleName");
			this.linkManageGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkManageGroups.Anchor")));
			this.linkManageGroups.AutoSize = ((bool)(resources.GetObject("linkManageGroups.AutoSize")));
			this.linkManageGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkManageGroups.Dock")));
			this.linkManageGroups.Enabled = ((bool)(resources.GetObject("linkManageGroups.Enabled")));
			this.linkManageGroups.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkManageGroups.Font = ((System.Drawing.Font)(resources.GetObject("linkManageGroups.Font")));
			this.linkManageGroups.Image = ((System.Drawing.Image)(resources.GetObject("linkManageGroups.Image")));
			this.linkManageGroups.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkManageGroups.ImageAlign")));
			this.linkManageGroups.ImageIndex = ((int)(resources.GetObject("linkManageGroups.ImageIndex")));
			this.linkManageGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkManageGroups.ImeMode")));
			this.linkManageGroups.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkManageGroups.LinkArea")));
			this.linkManageGroups.Location = ((System.Drawing.Point)(resources.GetObject("linkManageGroups.Location")));
			this.linkManageGroups.Name = "linkManageGroups";
			this.linkManageGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkManageGroups.RightToLeft")));
			this.linkManageGroups.Size = ((System.Drawing.Size)(resources.GetObject("linkManageGroups.Size")));
			this.linkManageGroups.TabIndex = ((int)(resources.GetObject("linkManageGroups.TabIndex")));
			this.linkManageGroups.TabStop = true;
			this.linkManageGroups.Text = resources.GetString("linkManageGroups.Text");
			this.linkManageGroups.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkManageGroups.TextAlign")));
			this.linkManageGroups.UseMnemonic = false;
			this.linkManageGroups.Visible = ((bool)(resources.GetObject("linkManageGroups.Visible")));
			this.linkManageGroups.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkManageGroups_LinkClicked);
			// 
			// labelContacts
			// 
			this.labelContacts.AccessibleDescription = resources.GetString("labelContacts.AccessibleDescription");
			this.labelContacts.AccessibleName = resources.GetString("labelContacts.AccessibleName");
			this.labelContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelContacts.Anchor")));
			this.labelContacts.AutoSize = ((bool)(resources.GetObject("labelContacts.AutoSize")));
			this.labelContacts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelContacts.Dock")));
			this.labelContacts.Enabled = ((bool)(resources.GetObject("labelContacts.Enabled")));
			this.labelContacts.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelContacts.Font = ((System.Drawing.Font)(resources.GetObject("labelContacts.Font")));
			this.labelContacts.Image = ((System.Drawing.Image)(resources.GetObject("labelContacts.Image")));
			this.labelContacts.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelContacts.ImageAlign")));
			this.labelContacts.ImageIndex = ((int)(resources.GetObject("labelContacts.ImageIndex")));
			this.labelContacts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelContacts.ImeMode")));
			this.labelContacts.Location = ((System.Drawing.Point)(resources.GetObject("labelContacts.Location")));
			this.labelContacts.Name = "labelContacts";
			this.labelContacts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelContacts.RightToLeft")));
			this.labelContacts.Size = ((System.Drawing.Size)(resources.GetObject("labelContacts.Size")));
			this.labelContacts.TabIndex = ((int)(resources.GetObject("labelContacts.TabIndex")));
			this.labelContacts.Text = resources.GetString("labelContacts.Text");
			this.labelContacts.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelContacts.TextAlign")));
			this.labelContacts.UseMnemonic = false;
			this.labelContacts.Visible = ((bool)(resources.GetObject("labelContacts.Visible")));
			// 
			// labelGroups
			// 
			this.labelGroups.AccessibleDescription = resources.GetString("labelGroups.AccessibleDescription");
			this.labelGroups.AccessibleName = resources.GetString("labelGroups.AccessibleName");
			this.labelGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelGroups.Anchor")));
			this.labelGroups.AutoSize = ((bool)(resources.GetObject("labelGroups.AutoSize")));
			this.labelGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelGroups.Dock")));
			this.labelGroups.Enabled = ((bool)(resources.GetObject("labelGroups.Enabled")));
			this.labelGroups.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelGroups.Font = ((System.Drawing.Font)(resources.GetObject("labelGroups.Font")));
			this.labelGroups.Image = ((System.Drawing.Image)(resources.GetObject("labelGroups.Image")));
			this.labelGroups.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelGroups.ImageAlign")));
			this.labelGroups.ImageIndex = ((int)(resources.GetObject("labelGroups.ImageIndex")));
			this.labelGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelGroups.ImeMode")));
			this.labelGroups.Location = ((System.Drawing.Point)(resources.GetObject("labelGroups.Location")));
			this.labelGroups.Name = "labelGroups";
			this.labelGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelGroups.RightToLeft")));
			this.labelGroups.Size = ((System.Drawing.Size)(resources.GetObject("labelGroups.Size")));
			this.labelGroups.TabIndex = ((int)(resources.GetObject("labelGroups.TabIndex")));
			this.labelGroups.Text = resources.GetString("labelGroups.Text");
			this.labelGroups.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelGroups.TextAlign")));
			this.labelGroups.UseMnemonic = false;
			this.labelGroups.Visible = ((bool)(resources.GetObject("labelGroups.Visible")));
			// 
			// listContacts
			// 
			this.listContacts.AccessibleDescription = resources.GetString("listContacts.AccessibleDescription");
			this.listContacts.AccessibleName = resources.GetString("listContacts.AccessibleName");
			this.listContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listContacts.Anchor")));
			this.listContacts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listContacts.BackgroundImage")));
			this.listContacts.CheckOnClick = true;
			this.listContacts.ColumnWidth = ((int)(resources.GetObject("listContacts.ColumnWidth")));
			this.listContacts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listContacts.Dock")));
			this.listContacts.Enabled = ((bool)(resources.GetObject("listContacts.Enabled")));
			this.listContacts.Font = ((System.Drawing.Font)(resources.GetObject("listContacts.Font")));
			this.listContacts.HorizontalExtent = ((int)(resources.GetObject("listContacts.HorizontalExtent")));
			this.listContacts.HorizontalScrollbar = ((bool)(resources.GetObject("listContacts.HorizontalScrollbar")));
			this.listContacts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listContacts.ImeMode")));
			this.listContacts.IntegralHeight = ((bool)(resources.GetObject("listContacts.IntegralHeight")));
			this.listContacts.Location = ((System.Drawing.Point)(resources.GetObject("listContacts.Location")));
			this.listContacts.Name = "listContacts";
			this.listContacts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listContacts.RightToLeft")));
			this.listContacts.ScrollAlwaysVisible = ((bool)(resources.GetObject("listContacts.ScrollAlwaysVisible")));
			this.listContacts.Size = ((System.Drawing.Size)(resources.GetObject("listContacts.Size")));
			this.listContacts.Sorted = true;
			this.listContacts.TabIndex = ((int)(resources.GetObject("listContacts.TabIndex")));
			this.listContacts.Visible = ((bool)(resources.GetObject("listContacts.Visible")));
			this.listContacts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listContacts_ItemCheck);
			// 
			// listGroups
			// 
			this.listGroups.AccessibleDescription = resources.GetString("listGroups.AccessibleDescription");
			this.listGroups.AccessibleName = resources.GetString("listGroups.AccessibleName");
			this.listGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listGroups.Anchor")));
			this.listGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listGroups.BackgroundImage")));
			this.listGroups.CheckOnClick = true;
			this.listGroups.ColumnWidth = ((int)(resources.GetObject("listGroups.ColumnWidth")));
			this.listGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listGroups.Dock")));
			this.listGroups.Enabled = ((bool)(resources.GetObject("listGroups.Enabled")));
			this.listGroups.Font = ((System.Drawing.Font)(resources.GetObject("listGroups.Font")));
			this.listGroups.HorizontalExtent = ((int)(resources.GetObject("listGroups.HorizontalExtent")));
			this.listGroups.HorizontalScrollbar = ((bool)(resources.GetObject("listGroups.HorizontalScrollbar")));
			this.listGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listGroups.ImeMode")));
			this.listGroups.IntegralHeight = ((bool)(resources.GetObject("listGroups.IntegralHeight")));
			this.listGroups.Location = ((System.Drawing.Point)(resources.GetObject("listGroups.Location")));
			this.listGroups.Name = "listGroups";
			this.listGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listGroups.RightToLeft")));
			this.listGroups.ScrollAlwaysVisible = ((bool)(resources.GetObject("listGroups.ScrollAlwaysVisible")));
			this.listGroups.Size = ((System.Drawing.Size)(resources.GetObject("listGroups.Size")));
			this.listGroups.Sorted = true;
			this.listGroups.TabIndex = ((int)(resources.GetObject("listGroups.TabIndex")));
			this.listGroups.Visible = ((bool)(resources.GetObject("listGroups.Visible")));
			this.listGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listGroups_ItemCheck);
			// 
			// groupsGroup
			// 
			this.groupsGroup.AccessibleDescription = resources.GetString("groupsGroup.AccessibleDescription");
			this.groupsGroup.AccessibleName = resources.GetString("groupsGroup.AccessibleName");
			this.groupsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupsGroup.Anchor")));
			this.groupsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupsGroup.BackgroundImage")));
			this.groupsGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.labelContacts,
																					  this.listContacts,
																					  this.labelGroups,
																					  this.labelInfoDates,
																					  this.linkManageGroups,
																					  this.listGroups});
			this.groupsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupsGroup.Dock")));
			this.groupsGroup.Enabled = ((bool)(resources.GetObject("groupsGroup.Enabled")));
			this.groupsGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupsGroup.Font = ((System.Drawing.Font)(resources.GetObject("groupsGroup.Font")));
			this.groupsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupsGroup.ImeMode")));
			this.groupsGroup.Location = ((System.Drawing.Point)(resources.GetObject("groupsGroup.Location")));
			this.groupsGroup.Name = "groupsGroup";
			this.groupsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupsGroup.RightToLeft")));
			this.groupsGroup.Size = ((System.Drawing.Size)(resources.GetObject("groupsGroup.Size")));
			this.groupsGroup.TabIndex = ((int)(resources.GetObject("groupsGroup.TabIndex")));
			this.groupsGroup.TabStop = false;
			this.groupsGroup.Text = resources.GetString("groupsGroup.Text");
			this.groupsGroup.Visible = ((bool)(resources.GetObject("groupsGroup.Visible")));
			// 
			// WizardSubmissionSecurityControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.radioSelectGroups);
			this.Controls.Add(this.groupsGroup);
			this.Controls.Add(this.radioAll);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardSubmissionSecurityControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.radioAll, 0);
			this.Controls.SetChildIndex(this.groupsGroup, 0);
			this.Controls.SetChildIndex(this.radioSelectGroups, 0);
			this.groupsGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
