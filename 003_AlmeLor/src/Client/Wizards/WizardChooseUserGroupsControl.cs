/*
 * Shows the session's contact groups as a wizard page of choices, each with a tooltip listing its
 * members. LoadControls builds the group list and the tooltip texts, stores them in the wizard
 * state bag under "ItemsList" and "ItemsTooltips", then passes the bag to the base LoadControls.
 * Clicking the page's link opens group management and then reloads the page. The comparer orders
 * list view rows by one column of the identity stored in each row's Tag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using Gardatra.Collections;
using Gardatra.Windows.Forms.Wizards;

using Gardatra.AlmeLor;

using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Collections;

namespace AlmeLor.Client.Wizards
{
	internal class ListViewItemComparer : IComparer 
	{
		private int col;
	    private bool asc;

		public ListViewItemComparer(int column, bool sortAscending)
		{
			this.col = column;
		    this.asc = sortAscending;
		}

		public int Compare(object x, object y)
		{
			// Both rows' Tag must hold an UntrustedIdentity, or these casts throw.
			UntrustedIdentity c1 = (UntrustedIdentity)((ListViewItem)x).Tag;
			UntrustedIdentity c2 = (UntrustedIdentity)((ListViewItem)y).Tag;

			int result = String.Compare(GetProperty(c1), GetProperty(c2));
		    // Descending order negates the comparison, so 1 becomes -1.
		    if (asc) return result;
		    return -result;
		}

	    private string GetProperty(UntrustedIdentity contact)
		{
			switch (col)
			{
				case 0:
					return contact.Nickname;
				case 1:
					return contact.FirstName;
				case 2:
					return contact.LastName;
				case 3:
					return contact.Country.DisplayName;
			}

			// Any column outside 0 to 3 sorts by nickname.
			return contact.Nickname;
		}
	}

	public class WizardChooseUserGroupsControl : WizardChooseItemsControl
	{
		/// <summary>
		/// Five spaces that indent each member line under the group name in a tooltip.
		/// </summary>
		private static readonly string TabReplacement = new string(' ', 5);

		private ManageGroupWizard manageGroupWizard;

		public WizardChooseUserGroupsControl() : this(null)
		{
		}
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WizardChooseUserGroupsControl(IContainer container) : base(container)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if(components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		protected override void LoadControls(WizardStateBag stateBag)
		{
			Session session = Context.Current.Session;
			GroupIdedList groups = new GroupIdedList((ICollection)session.ContactList.Groups);
			IndexedStringCollection tooltips = new IndexedStringCollection();
			foreach (Group group in groups)
			{
				TrustedIdentityCollection trustedIdentityCollection = group.GetMembers();
				if (trustedIdentityCollection.Count == 0)
				{
					// A group with no members gets its name, a newline, the indent and the
					// no-contact message.
					tooltips[group] = string.Format(CultureInfo.CurrentUICulture, "{0}:\n{1}{2}", group.Name, TabReplacement, Messages.Message[ResWizardChooseUserGroups.NoContact]);
				}
				else
				{
					// The array is sized to the full member count, so a member of none of the
					// three handled types leaves a null slot, which string.Join writes as an empty
					// indented line.
					string[] displayNames = new string[trustedIdentityCollection.Count];
					int displayNamesCounter = 0;
					foreach (ITrustedIdentity trustedIdentity in trustedIdentityCollection)
					{
						Contact contact = trustedIdentity as Contact;
						PendingInvitation pendingInvitation = trustedIdentity as PendingInvitation;
						MailInvitation mailInvitation = trustedIdentity as MailInvitation;

						if (contact != null)
							displayNames[displayNamesCounter++] = ContactListHelper.GetAuthorDisplayName(contact);
						else if (pendingInvitation != null)
							displayNames[displayNamesCounter++] = ContactListHelper.GetInvitationDisplayName(pendingInvitation);
						else if (mailInvitation != null)
							displayNames[displayNamesCounter++] = mailInvitation.Email;
					}
					// For example, a group "Family" with members A and B yields "Family:\n     A\n
					// B".
					tooltips[group] = string.Format(CultureInfo.CurrentUICulture, "{0}:\n" +  TabReplacement + "{1}", group.Name, string.Join("\n" + TabReplacement, displayNames));
				}

			}

			stateBag["ItemsList"] = groups;
			stateBag["ItemsTooltips"] = tooltips;

			base.LoadControls(stateBag);
		}

		protected override void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			base.OnLinkClicked(sender, e);
			this.manageGroupWizard.ShowManageGroups(ParentForm, ManageGroupsAction.All);

			// The list and tooltips are rebuilt from the session so that changes made in the
			// dialog show on this page.
			LoadControls(this.Wizard.StateBag);
		}

		/// <summary>
		/// The container is created before the ManageGroupWizard, which receives it, and Dispose
		/// disposes that container.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChooseUserGroupsControl));
			this.components = new System.ComponentModel.Container();
			this.manageGroupWizard = new ManageGroupWizard(this.components);
			// 
			// WizardChooseUserGroupsControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Description = resources.GetString("$this.Description");
			this.EmptyListDescription = resources.GetString("$this.EmptyListDescription");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.LinkText = resources.GetString("$this.LinkText");
			this.ListDescription = resources.GetString("$this.ListDescription");
			this.ListTitle = resources.GetString("$this.ListTitle");
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardChooseUserGroupsControl";
			this.NextStepDescription = resources.GetString("$this.NextStepDescription");
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");

		}
	}
}
