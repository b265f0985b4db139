/*
 * Provides a wizard page that creates, edits or deletes a contact group, chosen by the Action
 * mode. OnUpdateControls reloads groups and trusted identities from
 * Context.Current.Session.ContactList, then UpdateAction shows either the name text box (Create)
 * or the group combo (Edit, Delete) and re-checks the selected group's members. OnNext validates
 * the new name in Create mode and asks for confirmation in Delete mode. OnUpdateStateBag then
 * writes "GroupName", "Group" and "Members" into the wizard state bag. A TrustedIdentityChanged
 * subscription, added in Initialize and removed in Dispose, rebuilds the contact list while
 * keeping its check marks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.Globalization;
using System.Resources;


using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Collections;

using AlmeLor.Client;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Wizards
{
	public class WizardManageGroupControl : Gardatra.Windows.Forms.Wizards.WizardStandardControl
	{
		private System.Windows.Forms.ComboBox comboGroup;
		private System.Windows.Forms.CheckedListBox listContacts;
		private System.Windows.Forms.Label labelContacts;
		private System.Windows.Forms.Label labelGroupName;
		private System.Windows.Forms.TextBox textGroup;
		private System.Windows.Forms.Label labelInfo;
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.CustomValidator textValidator;
		private System.Windows.Forms.GroupBox groupGroup;
		private System.Windows.Forms.GroupBox membersGroup;

		public WizardManageGroupControl() : this(null)
		{
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Current mode; the Action setter rejects None, so UpdateAction and OnUpdateStateBag only
		/// ever see Create, Edit or Delete.
		/// </summary>
		private ManageGroupsAction action = ManageGroupsAction.Create;


		/// <summary>
		/// InitializeComponent must run before Initialize, which touches textGroup and would
		/// otherwise dereference a null field.
		/// </summary>
		public WizardManageGroupControl(System.ComponentModel.IContainer container) : base(container)
		{
			this.InitializeComponent();
			this.Initialize();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}

				// Removes the handler added in Initialize so the context stops calling into a
				// disposed control.
				Context context = Context.Current;
				if (context != null)
				{
					context.TrustedIdentityChanged -= this.Context_TrustedIdentityChanged;
				}
			}
			base.Dispose(disposing);
		}

		[Browsable(false)]
		public override string Title
		{
			get { return base.Title; }
			set { base.Title = value; }
		}

		[Browsable(false)]
		public override string Description
		{
			get { return base.Description; }
			set { base.Description = value; }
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

		[Category("Wizard content")]
		public ManageGroupsAction Action
		{
			get { return this.action; }
			// Each assignment re-applies the mode to the controls, so the page layout follows the
			// property even after it is shown.
			set 
			{ 
				if (value == ManageGroupsAction.None)
				{
					throw new ArgumentException(Messages.Message[ResWizardManageGroup.InvalidAction]);
				}
				this.action = value;
				this.UpdateAction(); 
			}
		}

		/// <summary>
		/// The combo is deselected before LoadGroups, so LoadGroups finds no previous group and
		/// selects index 0 (or -1 when there are no groups); UpdateAction then re-derives the check
		/// marks that LoadGroups cleared.
		/// </summary>
		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			this.textGroup.Text = string.Empty;
			this.comboGroup.SelectedIndex = -1;
			this.LoadGroups();
			this.UpdateAction();
		}

		/// <summary>
		/// Create stores GroupName and Members; Edit stores Group and Members; Delete stores Group
		/// only. For example, Edit with two checked contacts yields a Members list of those two
		/// identities and the chosen group, or null if the combo is empty.
		/// </summary>
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			switch (this.action)
			{
				case ManageGroupsAction.Create:
				case ManageGroupsAction.Edit:
				{
					TrustedIdentityIdedList members = new TrustedIdentityIdedList();
					foreach(ContactObject contact in this.listContacts.CheckedItems)
					{
						members.Add(contact.Identity);
					}
					if (this.action == ManageGroupsAction.Create)
					{
						e.StateBag["GroupName"] = this.textGroup.Text;
					}
					else
					{
						e.StateBag["Group"] = (this.comboGroup.SelectedItem != null) ? ((GroupObject) this.comboGroup.SelectedItem).Group : null;
					}
					e.StateBag["Members"] = members;
					break;						
				}
				case ManageGroupsAction.Delete:
				{
					e.StateBag["Group"] = (this.comboGroup.SelectedItem != null) ? ((GroupObject) this.comboGroup.SelectedItem).Group : null;
					break;
				}
			}
		}

		private void Initialize()
		{
			this.DefaultTitle = "Manage a group";
			// Overrides the MaxLength loaded from resources in InitializeComponent, because
			// Initialize runs afterwards.
			this.textGroup.MaxLength = 25;

			Context context = Context.Current;
			if (context != null)
			{
				context.TrustedIdentityChanged += this.Context_TrustedIdentityChanged;
			}
		}

		private void UpdateAction()
		{
			switch (this.action)
			{
				case ManageGroupsAction.Create:
				{
					this.comboGroup.Visible = false;
					this.textGroup.Visible = true;
					this.DefaultTitle = Messages.Message[ResWizardManageGroup.TitleCreate];
					this.labelInfo.Text = Messages.Message[ResWizardManageGroup.InfoCreate];
					this.listContacts.Enabled = true;
					// A CheckedListBox accepts only One or None here; the multi-selection modes
					// throw.
					this.listContacts.SelectionMode = SelectionMode.One;
					break;
				}
				case ManageGroupsAction.Edit:
				{
					this.comboGroup.Visible = true;
					this.textGroup.Visible = false;
					this.DefaultTitle = Messages.Message[ResWizardManageGroup.TitleEdit];
					this.labelInfo.Text = Messages.Message[ResWizardManageGroup.InfoEdit];
					this.listContacts.Enabled = true;
					this.listContacts.SelectionMode = SelectionMode.One;
					break;
				}
				case ManageGroupsAction.Delete:
				{
					this.comboGroup.Visible = true;
					this.textGroup.Visible = false;
					this.DefaultTitle = Messages.Message[ResWizardManageGroup.TitleDelete];
					this.labelInfo.Text = Messages.Message[ResWizardManageGroup.InfoDelete];
					this.listContacts.Enabled = false;
					// Delete shows the group's members read-only: the list is disabled and cannot
					// be selected, but UpdateContacts still checks them.
					this.listContacts.SelectionMode = SelectionMode.None;
					break;
				}
			}
			this.UpdateContacts();
		}

		/// <summary>
		/// Clears every check, then, in Edit or Delete, checks each contact whose identity the
		/// selected group contains. Create leaves all unchecked.
		/// </summary>
		private void UpdateContacts()
		{
			int i;

			for (i = 0; i < this.listContacts.Items.Count; i++)
			{
				this.listContacts.SetItemChecked(i, false);
			}

			switch (this.action)
			{
				case ManageGroupsAction.Create:
				{
					break;
				}
				case ManageGroupsAction.Edit:
				case ManageGroupsAction.Delete:
				{
					// Null when the combo has no selection, in which case every contact stays
					// unchecked.
					GroupObject groupObject = (GroupObject)this.comboGroup.SelectedItem;
					if (groupObject != null)
					{
						for (i = 0; i < this.listContacts.Items.Count; i++)
						{
							ContactObject contactObject = (ContactObject)this.listContacts.Items[i];
							if (groupObject.Group.Contains(contactObject.Identity))
							{
								this.listContacts.SetItemChecked(i, true);
							}
						}
					}
				}
				break;
			}
		}

		/// <summary>
		/// Rebuilds the list from the current trusted identities, restoring checks by Id. If A and
		/// B were checked and C was added, A and B come back checked and C unchecked; removed
		/// identities simply disappear.
		/// </summary>
		private void UpdateContactList()
		{
			ArrayList checkedContactList = new ArrayList();

			foreach (WizardManageGroupControl.ContactObject contact in this.listContacts.CheckedItems)
				checkedContactList.Add(contact.Id);

			this.listContacts.Items.Clear();

			foreach (ITrustedIdentity trustedIdentity in Context.Current.Session.ContactList.TrustedIdentities)
			{
				// The list is Sorted, so Add returns the item's sorted position; that returned
				// index, not a loop counter, must be used to set its check.
				int index = this.listContacts.Items.Add(new ContactObject(trustedIdentity));
				this.listContacts.SetItemChecked(index, checkedContactList.Contains(trustedIdentity.Id));
			}
		}

		/// <summary>
		/// Remembers the selected group by GroupId, because the new GroupObject wrappers are
		/// different objects, then repopulates both lists and restores that selection, else the
		/// first group, else none.
		/// </summary>
		private void LoadGroups()
		{
			Group currentGroup = null;

			if (this.comboGroup.SelectedItem != null)
			{
				currentGroup = ((GroupObject)this.comboGroup.SelectedItem).Group;
			}

			this.comboGroup.Items.Clear();
			this.listContacts.Items.Clear();

			GroupObject foundGroupObject = null;

			foreach (Group group in Context.Current.Session.ContactList.Groups)
			{
				GroupObject groupObject = new GroupObject(group);

				if ((currentGroup != null) && (currentGroup.GroupId == group.GroupId))
				{
					foundGroupObject = groupObject;
				}

				this.comboGroup.Items.Add(groupObject);
			}

			foreach (ITrustedIdentity identity in Context.Current.Session.ContactList.TrustedIdentities)
			{
				this.listContacts.Items.Add(new ContactObject(identity));
			}

			if (foundGroupObject != null)
			{
				this.comboGroup.SelectedItem = foundGroupObject;
			}
			else if (this.comboGroup.Items.Count > 0)
			{
				this.comboGroup.SelectedIndex = 0;
			}
			else
			{
				this.comboGroup.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Uses string ==, an ordinal and case-sensitive comparison, so "Family" and "family" count
		/// as different names.
		/// </summary>
		private static bool GroupAlreadyExist(string groupName)
		{
			foreach (Group group in Context.Current.Session.ContactList.Groups)
			{
				if (group.Name == groupName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Wraps a Group so the sorted combo shows and orders groups by Name through ToString.
		/// </summary>
		private class GroupObject
		{
			private Group group;

			public GroupObject(Group group)
			{
				this.group = group;
			}

			public Group Group
			{
				get { return this.group; }
			}

			public override string ToString()
			{
				return this.group.Name;
			}
		}

		/// <summary>
		/// Wraps a trusted identity for the checked list; Id is what UpdateContactList uses to
		/// carry check marks across rebuilds.
		/// </summary>
		private class ContactObject
		{
			private ITrustedIdentity identity;

			public ContactObject(ITrustedIdentity identity)
			{
				this.identity = identity;
			}

			public ITrustedIdentity Identity
			{
				get { return this.identity; }
			}

			public Guid Id
			{
				get { return this.identity.Id; }
			}

			public override string ToString()
			{
				// Display text depends on runtime type, tested in this order: Contact, then
				// PendingInvitation, then MailInvitation's email; any other type shows an empty
				// string.
				Contact contact = this.identity as Contact;
				PendingInvitation pendingInvitation = this.identity as PendingInvitation;
				MailInvitation mailInvitation = this.identity as MailInvitation;

				if (contact != null)
				{
					return ContactListHelper.GetAuthorDisplayName(contact);
				}
				else if (pendingInvitation != null)
				{
					return ContactListHelper.GetInvitationDisplayName(pendingInvitation);
				}
				else if (mailInvitation != null)
				{
					return mailInvitation.Email;
				}
				else return string.Empty;
			}
		}

		/// <summary>
		/// Picking another group re-checks that group's members.
		/// </summary>
		private void comboGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.UpdateContacts();
		}

		/// <summary>
		/// base.OnNext runs first and |= keeps any cancel it set. Create cancels when validation
		/// fails, and Delete cancels on a No answer; Edit, and Delete with no group selected, go on
		/// unchecked.
		/// </summary>
		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext (e);

			if (this.action == ManageGroupsAction.Create)
			{
				e.Cancel |= (!this.validator.Validate());
			}
			else if (this.action == ManageGroupsAction.Delete)
			{
				if (this.comboGroup.SelectedItem != null)
				{
					// The group name reaches the message through GroupObject.ToString as the
					// format argument.
					if (MessageBox.Show(
						this.ParentForm,
						string.Format(
						CultureInfo.CurrentUICulture, 
						Messages.Message[ResWizardManageGroup.DeleteMessage], 
						this.comboGroup.SelectedItem),
						Constants.ApplicationDisplayName,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No)
					{
						e.Cancel = true;
					}
				}
			}			
		}

		/// <summary>
		/// Fails on an empty name or one matching an existing group, setting the matching message;
		/// otherwise IsValid is left as the validator set it.
		/// </summary>
		private void textValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			if (this.textGroup.Text.Length == 0)
			{
				this.textValidator.Text = Messages.Message[ResWizardManageGroup.NoName];
				e.IsValid = false;
			}
			else if (GroupAlreadyExist(this.textGroup.Text))
			{
				this.textValidator.Text = Messages.Message[ResWizardManageGroup.GroupAlreadyExist];
				e.IsValid = false;
			}
		}

		/// <summary>
		/// Any identity change rebuilds the contact list but keeps the user's current check marks.
		/// </summary>
		private void Context_TrustedIdentityChanged(object sender, TrustedIdentityEventArgs e)
		{
			this.UpdateContactList();
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Designer layout loaded from resources; both lists are Sorted, contacts toggle on one
		/// click, textValidator checks textGroup and validator covers the whole page.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardManageGroupControl));
			this.comboGroup = new System.Windows.Forms.ComboBox();
			this.listContacts = new System.Windows.Forms.CheckedListBox();
			this.labelContacts = new System.Windows.Forms.Label();
			this.labelGroupName = new System.Windows.Forms.Label();
			this.textGroup = new System.Windows.Forms.TextBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.textValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.groupGroup = new System.Windows.Forms.GroupBox();
			this.membersGroup = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textValidator)).BeginInit();
			this.groupGroup.SuspendLayout();
			this.membersGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboGroup
			// 
			this.comboGroup.AccessibleDescription = resources.GetString("comboGroup.AccessibleDescription");
			this.comboGroup.AccessibleName = resources.GetString("comboGroup.AccessibleName");
			this.comboGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboGroup.Anchor")));
			this.comboGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboGroup.BackgroundImage")));
			this.comboGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboGroup.Dock")));
			this.comboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGroup.Enabled = ((bool)(resources.GetObject("comboGroup.Enabled")));
			this.comboGroup.Font = ((System.Drawing.Font)(resources.GetObject("comboGroup.Font")));
			this.comboGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboGroup.ImeMode")));
			this.comboGroup.IntegralHeight = ((bool)(resources.GetObject("comboGroup.IntegralHeight")));
			this.comboGroup.ItemHeight = ((int)(resources.GetObject("comboGroup.ItemHeight")));
			this.comboGroup.Location = ((System.Drawing.Point)(resources.GetObject("comboGroup.Location")));
			this.comboGroup.MaxDropDownItems = ((int)(resources.GetObject("comboGroup.MaxDropDownItems")));
			this.comboGroup.MaxLength = ((int)(resources.GetObject("comboGroup.MaxLength")));
			this.comboGroup.Name = "comboGroup";
			this.comboGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboGroup.RightToLeft")));
			this.comboGroup.Size = ((System.Drawing.Size)(resources.GetObject("comboGroup.Size")));
			this.comboGroup.Sorted = true;
			this.comboGroup.TabIndex = ((int)(resources.GetObject("comboGroup.TabIndex")));
			this.comboGroup.Text = resources.GetString("comboGroup.Text");
			this.comboGroup.Visible = ((bool)(resources.GetObject("comboGroup.Visible")));
			this.comboGroup.SelectedIndexChanged += new System.EventHandler(this.comboGroup_SelectedIndexChanged);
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
			// labelGroupName
			// 
			this.labelGroupName.AccessibleDescription = resources.GetString("labelGroupName.AccessibleDescription");
			this.labelGroupName.AccessibleName = resources.GetString("labelGroupName.AccessibleName");
			this.labelGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelGroupName.Anchor")));
			this.labelGroupName.AutoSize = ((bool)(resources.GetObject("labelGroupName.AutoSize")));
			this.labelGroupName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelGroupName.Dock")));
			this.labelGroupName.Enabled = ((bool)(resources.GetObject("labelGroupName.Enabled")));
			this.labelGroupName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelGroupName.Font = ((System.Drawing.Font)(resources.GetObject("labelGroupName.Font")));
			this.labelGroupName.Image = ((System.Drawing.Image)(resources.GetObject("labelGroupName.Image")));
			this.labelGroupName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelGroupName.ImageAlign")));
			this.labelGroupName.ImageIndex = ((int)(resources.GetObject("labelGroupName.ImageIndex")));
			this.labelGroupName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelGroupName.ImeMode")));
			this.labelGroupName.Location = ((System.Drawing.Point)(resources.GetObject("labelGroupName.Location")));
			this.labelGroupName.Name = "labelGroupName";
			this.labelGroupName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelGroupName.RightToLeft")));
			this.labelGroupName.Size = ((System.Drawing.Size)(resources.GetObject("labelGroupName.Size")));
			this.labelGroupName.TabIndex = ((int)(resources.GetObject("labelGroupName.TabIndex")));
			this.labelGroupName.Text = resources.GetString("labelGroupName.Text");
			this.labelGroupName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelGroupName.TextAlign")));
			this.labelGroupName.UseMnemonic = false;
			this.labelGroupName.Visible = ((bool)(resources.GetObject("labelGroupName.Visible")));
			// 
			// textGroup
			// 
			this.textGroup.AccessibleDescription = resources.GetString("textGroup.AccessibleDescription");
			this.textGroup.AccessibleName = resources.GetString("textGroup.AccessibleName");
			this.textGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textGroup.Anchor")));
			this.textGroup.AutoSize = ((bool)(resources.GetObject("textGroup.AutoSize")));
			this.textGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textGroup.BackgroundImage")));
			this.textGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textGroup.Dock")));
			this.textGroup.Enabled = ((bool)(resources.GetObject("textGroup.Enabled")));
			this.textGroup.Font = ((System.Drawing.Font)(resources.GetObject("textGroup.Font")));
			this.textGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textGroup.ImeMode")));
			this.textGroup.Location = ((System.Drawing.Point)(resources.GetObject("textGroup.Location")));
			this.textGroup.MaxLength = ((int)(resources.GetObject("textGroup.MaxLength")));
			this.textGroup.Multiline = ((bool)(resources.GetObject("textGroup.Multiline")));
			this.textGroup.Name = "textGroup";
			this.textGroup.PasswordChar = ((char)(resources.GetObject("textGroup.PasswordChar")));
			this.textGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textGroup.RightToLeft")));
			this.textGroup.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textGroup.ScrollBars")));
			this.textGroup.Size = ((System.Drawing.Size)(resources.GetObject("textGroup.Size")));
			this.textGroup.TabIndex = ((int)(resources.GetObject("textGroup.TabIndex")));
			this.textGroup.Text = resources.GetString("textGroup.Text");
			this.textGroup.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textGroup.TextAlign")));
			this.textGroup.Visible = ((bool)(resources.GetObject("textGroup.Visible")));
			this.textGroup.WordWrap = ((bool)(resources.GetObject("textGroup.WordWrap")));
			// 
			// labelInfo
			// 
			this.labelInfo.AccessibleDescription = resources.GetString("labelInfo.AccessibleDescription");
			this.labelInfo.AccessibleName = resources.GetString("labelInfo.AccessibleName");
			this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfo.Anchor")));
			this.labelInfo.AutoSize = ((bool)(resources.GetObject("labelInfo.AutoSize")));
			this.labelInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfo.Dock")));
			this.labelInfo.Enabled = ((bool)(resources.GetObject("labelInfo.Enabled")));
			this.labelInfo.Font = ((System.Drawing.Font)(resources.GetObject("labelInfo.Font")));
			this.labelInfo.Image = ((System.Drawing.Image)(resources.GetObject("labelInfo.Image")));
			this.labelInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfo.ImageAlign")));
			this.labelInfo.ImageIndex = ((int)(resources.GetObject("labelInfo.ImageIndex")));
			this.labelInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfo.ImeMode")));
			this.labelInfo.Location = ((System.Drawing.Point)(resources.GetObject("labelInfo.Location")));
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfo.RightToLeft")));
			this.labelInfo.Size = ((System.Drawing.Size)(resources.GetObject("labelInfo.Size")));
			this.labelInfo.TabIndex = ((int)(resources.GetObject("labelInfo.TabIndex")));
			this.labelInfo.Text = resources.GetString("labelInfo.Text");
			this.labelInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfo.TextAlign")));
			this.labelInfo.UseMnemonic = false;
			this.labelInfo.Visible = ((bool)(resources.GetObject("labelInfo.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// textValidator
			// 
			this.textValidator.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.textValidator.ControlToValidate = this.textGroup;
			this.textValidator.Text = resources.GetString("textValidator.Text");
			this.textValidator.Title = resources.GetString("textValidator.Title");
			this.textValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.textValidator_Validating);
			// 
			// groupGroup
			// 
			this.groupGroup.AccessibleDescription = resources.GetString("groupGroup.AccessibleDescription");
			this.groupGroup.AccessibleName = resources.GetString("groupGroup.AccessibleName");
			this.groupGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupGroup.Anchor")));
			this.groupGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupGroup.BackgroundImage")));
			this.groupGroup.Controls.Add(this.labelGroupName);
			this.groupGroup.Controls.Add(this.textGroup);
			this.groupGroup.Controls.Add(this.comboGroup);
			this.groupGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupGroup.Dock")));
			this.groupGroup.Enabled = ((bool)(resources.GetObject("groupGroup.Enabled")));
			this.groupGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupGroup.Font = ((System.Drawing.Font)(resources.GetObject("groupGroup.Font")));
			this.groupGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupGroup.ImeMode")));
			this.groupGroup.Location = ((System.Drawing.Point)(resources.GetObject("groupGroup.Location")));
			this.groupGroup.Name = "groupGroup";
			this.groupGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupGroup.RightToLeft")));
			this.groupGroup.Size = ((System.Drawing.Size)(resources.GetObject("groupGroup.Size")));
			this.groupGroup.TabIndex = ((int)(resources.GetObject("groupGroup.TabIndex")));
			this.groupGroup.TabStop = false;
			this.groupGroup.Text = resources.GetString("groupGroup.Text");
			this.groupGroup.Visible = ((bool)(resources.GetObject("groupGroup.Visible")));
			// 
			// membersGroup
			// 
			this.membersGroup.AccessibleDescription = resources.GetString("membersGroup.AccessibleDescription");
			this.membersGroup.AccessibleName = resources.GetString("membersGroup.AccessibleName");
			this.membersGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("membersGroup.Anchor")));
			this.membersGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("membersGroup.BackgroundImage")));
			this.membersGroup.Controls.Add(this.labelContacts);
			this.membersGroup.Controls.Add(this.listContacts);
			this.membersGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("membersGroup.Dock")));
			this.membersGroup.Enabled = ((bool)(resources.GetObject("membersGroup.Enabled")));
			this.membersGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.membersGroup.Font = ((System.Drawing.Font)(resources.GetObject("membersGroup.Font")));
			this.membersGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("membersGroup.ImeMode")));
			this.membersGroup.Location = ((System.Drawing.Point)(resources.GetObject("membersGroup.Location")));
			this.membersGroup.Name = "membersGroup";
			this.membersGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("membersGroup.RightToLeft")));
			this.membersGroup.Size = ((System.Drawing.Size)(resources.GetObject("membersGroup.Size")));
			this.membersGroup.TabIndex = ((int)(resources.GetObject("membersGroup.TabIndex")));
			this.membersGroup.TabStop = false;
			this.membersGroup.Text = resources.GetString("membersGroup.Text");
			this.membersGroup.Visible = ((bool)(resources.GetObject("membersGroup.Visible")));
			// 
			// WizardManageGroupControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.membersGroup);
			this.Controls.Add(this.groupGroup);
			this.Controls.Add(this.labelInfo);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardManageGroupControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.labelInfo, 0);
			this.Controls.SetChildIndex(this.groupGroup, 0);
			this.Controls.SetChildIndex(this.membersGroup, 0);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textValidator)).EndInit();
			this.groupGroup.ResumeLayout(false);
			this.membersGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
