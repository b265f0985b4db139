/*
 * Runs an "add contact" wizard. Show fills every step with localized text and help links, then
 * hands control to the wizard, whose Next and Back events and two async wait steps decide which
 * step comes next. The user first searches by email, number or name fields. The lookup wait step
 * stores the matches, then moves to choosing a user, or to an email invitation when nothing
 * matched. Groups and contacts to share are picked next, and the invite wait step invites either
 * the chosen registered identities or an email address. All steps share data through the wizard's
 * state bag under string keys such as "LookupMode", "SelectedContacts" and "SelectedGroupsList",
 * and non-cancel failures are logged and routed to a warning or error step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Mail;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using AlmeLor.Configuration;
using AlmeLor.Diagnostics;
using AlmeLor.Client;
using AlmeLor.Client.Helpers;
using AlmeLor.Client.Resources;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Configuration;
using Gardatra.Diagnostics;
using Gardatra.Windows;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Collections;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Component that owns the wizard, its ten steps and their content controls; callers construct
	/// it and call Show.
	/// </summary>
	public class AddContactWizard : Component
	{
		/// <summary>
		/// Container created in InitializeComponent; every control and the wizard are added to it,
		/// so disposing it disposes them all.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public AddContactWizard() : this(null) {}
		/// <summary>
		/// When a container is passed, this component joins it and is disposed with it;
		/// InitializeComponent must run before Show, which writes to the controls it creates.
		/// </summary>
		public AddContactWizard(System.ComponentModel.IContainer container)
		{
			if (container != null)
				container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// The components container is released only on explicit disposal, not when called from a
		/// finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reloads mail contacts, then resets all step text on every call, so text changed during
		/// an earlier run (the group page description set in Next, the warning description set
		/// after an invite failure) starts fresh. Returns whatever the wizard's own Show returns.
		/// </summary>
		public DialogResult Show(IWin32Window parent)
		{
			ContactListHelper.LoadMailContacts(false);
			wizardAddContact.Title = Messages.Message[ResWizardMain.AddContactWizard];

			wcWaitLookupUser.Action = Messages.Message[ResWizardMain.AddContactLookupAction];
			wcWaitLookupUser.Description = Messages.Message[ResWizardMain.AddContactLookupDescription];
			wcWaitLookupUser.Title = Messages.Message[ResWizardMain.AddContactLookupTitle];

			wcChooseGroups.EmptyListDescription = Messages.Message[ResWizardMain.AddContactGroupsEmpty];
			wcChooseGroups.ListDescription = Messages.Message[ResWizardMain.AddContactGroupsDescription];
			wcChooseGroups.ListTitle = Messages.Message[ResWizardMain.AddContactGroupsList];
			wcChooseGroups.NextStepDescription = Messages.Message[ResWizardMain.AddContactSendClickNext];

			wcChooseContacts.EmptyListDescription = Messages.Message[ResWizardMain.AddContactSendEmpty];
			wcChooseContacts.ListDescription = Messages.Message[ResWizardMain.AddContactSendDescription];
			wcChooseContacts.ListTitle = Messages.Message[ResWizardMain.AddContactSendList];
			wcChooseContacts.NextStepDescription = Messages.Message[ResWizardMain.AddContactSendClickNext];
			wcChooseContacts.Title = Messages.Message[ResWizardMain.AddContactSendTitle];

			wcWaitInviteContact.Action = Messages.Message[ResWizardMain.AddContactInviteAction];
			wcWaitInviteContact.Description = Messages.Message[ResWizardMain.PleaseWait];
			wcWaitInviteContact.Title = Messages.Message[ResWizardMain.AddContactInviteTitle];

			wcInviteFriend.NotFoundMessage = Messages.Message[ResWizardMain.AddContactNotFoundDescription];
			wcInviteFriend.NotFoundTitle = Messages.Message[ResWizardMain.AddContactNotFoundTitle];

			wcChoiceWelcome.Title = Messages.Message[ResWizardMain.AddContactOkTitle];
			wcChoiceWelcome.Description = Messages.Message[ResWizardMain.AddContactOkDescription];
			// Overrides the designer value of 3; choice 2 is the quit option that
			// wizardAddContact_Next checks to end the wizard instead of looping back to the search
			// step.
			wcChoiceWelcome.Choices = 2;
			wcChoiceWelcome.DefaultChoice = 1;
			wcChoiceWelcome.Choice1 = Messages.Message[ResWizardMain.AddContactOkAdd];
			wcChoiceWelcome.Choice2 = Messages.Message[ResWizardMain.AddContactOkQuit];

			wcCompleteNotOK.Title = Messages.Message[ResWizardMain.AddContactWarningTitle];
			// Left empty here because wcWaitInviteContact_EndProcess writes the specific warning
			// text just before moving to this step.
			wcCompleteNotOK.Description = "";
			wcCompleteError.Title = Messages.Message[ResWizardMain.AddContactErrorTitle];
			wcCompleteError.Description = Messages.Message[ResWizardMain.AddContactErrorDescription];

			wizardAddContact.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.AddContact);
			wsNCLookupUser.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.AddContact, HelpAnchor.SearchContact);
			wsNCInviteFriend.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.AddContact, HelpAnchor.InviteContact);
			wsNCChooseUser.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.AddContact, HelpAnchor.SelectContact);
			wsNCSelectGroups.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.AddContact, HelpAnchor.AddToGroups);
			wsNCSelectContacts.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.AddContact, HelpAnchor.SendContacts);
			wsNCCompleteOK.HelpUri = HelpHelper.GetHelpUrl(HelpTopic.AddContact, HelpAnchor.ContactAdded);

			return wizardAddContact.Show(parent);
		}

		/// <summary>
		/// Writes a bug-report log whose detail grows with step: 0 logs only the step number, 1
		/// adds the search criteria, 2 adds those plus the selected identities, shared contacts,
		/// groups and message. The log is stored in the bag under "BugReport". Any exception inside
		/// is swallowed, so a failing report never disturbs the error routing done by the callers.
		/// </summary>
		static void ReportAddContactError(WizardStateBag bag, int step, Exception e)
		{
			try
			{
				Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "AddContact");

				LogUtility.WriteState(log);

				log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Step : {0}", step));
				if (step >= 1)
				{
					// The type check covers a missing or wrong value, which is logged as "invalid"
					// rather than throwing.
					if (bag["LookupMode"] is int)
					{
						log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Search by email : {0}", bag["LookupMode"]));
						// Same mode mapping as wcWaitLookupUser_BeginProcess: 0 is email, 1 is
						// number, any other value means the name fields plus country.
						switch ((int)bag["LookupMode"])
						{
							case 0:
								log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Email : {0}", bag["Email"]));
								break;

							case 1:
								log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Number : {0}", bag["Number"]));
								break;

							default:
								log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "FirstName : {0}", bag["FirstName"]));
								log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "LastName : {0}", bag["LastName"]));
								log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Nickname : {0}", bag["Nickname"]));
								// Country may be absent when none was chosen; the is-check avoids
								// a failed cast.
								if (bag["Country"] is RegionInfo)
									log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Country : {0}", ((RegionInfo)bag["Country"]).DisplayName));
								else
									log.WriteMessage("AddContact", "Country : none");
								break;
						}
					}
					else
						log.WriteMessage("AddContact", "Search by email : invalid");
				}
				// Each selection is type-checked because a path may skip it; the invite path, for
				// example, sets SelectedContacts to null, which logs "No contact to add".
				if (step >= 2)
				{
					if (bag["SelectedContacts"] is UntrustedIdentityIdedList)
					{
						foreach (UntrustedIdentity identity in (UntrustedIdentityIdedList)bag["SelectedContacts"])
						{
							log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Add contact : {0}, Id : {1}", identity.Nickname, identity.UserId));
						}
					}
					else
						log.WriteMessage("AddContact", "No contact to add");
					if (bag["SelectedItemsList"] is object[])
					{
						foreach (ContactInfo ci in ((object[])bag["SelectedItemsList"]))
						{
							log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Send contact : {0}, Id : {1}", ci.Contact.Nickname, ci.Contact.UserId));
						}
					}
					else
						log.WriteMessage("AddContact", "Send contacts : invalid");
					if (bag["SelectedGroupsList"] is ICollection)
					{
						foreach (Group group in (ICollection)bag["SelectedGroupsList"])
						{
							log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Add to group : {0}, Id : {1}", group.Name, group.GroupId));
						}
					}
					else
						log.WriteMessage("AddContact", "Add to group : invalid");
					log.WriteMessage("AddContact", string.Format(CultureInfo.InvariantCulture, "Message : {0}", bag["Message"]));
				}

				string message = "An error occurred while adding a contact";

				log.WriteError("AddContact", message, e);
				bag["BugReport"] = log;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the first element by leaving the foreach on its first pass, or null when the
		/// list is empty.
		/// </summary>
		UntrustedIdentity GetFirstIdentity(UntrustedIdentityIdedList identities)
		{
			foreach (UntrustedIdentity identity in identities)
				return identity;
			return null;
		}

		/// <summary>
		/// From the group step, Back has to return to whichever step led there: a non-null
		/// SelectedContacts means the user picked a registered identity, and null means the email
		/// invite path, which cleared it.
		/// </summary>
		private void wizardAddContact_Back(object sender, WizardStepEventArgs e)
		{
			if (e.Cancel)
				return;

			if (e.Step == wsNCSelectGroups)
			{
				if (e.StateBag["SelectedContacts"] != null)
					e.NewStep = wsNCChooseUser;
				else
					e.NewStep = wsNCInviteFriend;
			}
		}

		/// <summary>
		/// Adjusts page text and overrides the designer's Next links; runs only when an earlier
		/// handler has not cancelled the move.
		/// </summary>
		private void wizardAddContact_Next(object sender, WizardStepEventArgs e)
		{
			if (e.Cancel)
				return;

			Session session = Context.Current.Session;

			if (e.Step == wsNCChooseUser)
			{
				UntrustedIdentity identity = GetFirstIdentity((UntrustedIdentityIdedList)e.StateBag["SelectedContacts"]);
				// The group page describes the first selected identity using its nickname, first
				// and last name.
				wcChooseGroups.ListDescription = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.AddContactGroupsDescription], identity.Nickname, identity.FirstName, identity.LastName);
			}
			else if (e.Step == wsNCInviteFriend)
			{
				// Clearing this marks the unregistered path for wizardAddContact_Back and
				// wcWaitInviteContact_BeginProcess.
				e.StateBag["SelectedContacts"] = null;
				string email = UrlUtility.GetEmailAddress((string)e.StateBag["Email"]);
				wcChooseGroups.ListDescription = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.AddContactGroupsDescriptionInvite], email);
			}
			else if (e.Step == wsNCSelectGroups || e.Step == wsNCSelectContacts)
			{
				int contactCount = session.ContactList.Contacts.Count;
				// Leaving the contacts step, or having no contacts at all, goes straight to the
				// invite wait step. Otherwise every contact is wrapped for the choose control;
				// with 3 contacts the array has 3 slots and n ends at 3.
				if (e.Step == wsNCSelectContacts || contactCount == 0)
					e.NewStep = wsNCWaitInviteContact;
				else
				{
					ContactInfo[] itemsList = new ContactInfo[contactCount];
					int n = 0;
					foreach (Contact contact in session.ContactList.Contacts)
					{
						itemsList[n++] = new ContactInfo(contact);
					}
					e.StateBag["ItemsList"] = itemsList;
					e.StateBag["ItemsTooltips"] = null;
				}
			}
			else if (e.Step == wsNCCompleteOK && (int)e.StateBag["WelcomeChoice"] == 2)
			{
				// A null next step ends the wizard; with any other choice the designer link loops
				// back to the search step for another contact.
				e.NewStep = null; // Exit
			}
		}

		/// <summary>
		/// Runs the search through the session's invite controller, choosing the lookup by
		/// LookupMode, and copies the controller's identities into a new list under "SearchResults"
		/// for the end handler.
		/// </summary>
		private void wcWaitLookupUser_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			InviteUserController controller = Context.Current.Session.ContactList.InviteUser();
			WizardStateBag bag = e.StateBag;

			switch ((int)bag["LookupMode"])
			{
				case 0:
					string email = UrlUtility.GetEmailAddress((string)(bag["Email"]));
					controller.LookupUserByEmail(email);
					break;
				case 1:
					int number = (int)(bag["Number"]);
					controller.LookupUserByNumber(number);
					break;
				default:
					string firstName = (string)(bag["FirstName"]);
					string lastName = (string)(bag["LastName"]);
					string nickname = (string)(bag["Nickname"]);
					RegionInfo country = (RegionInfo)(bag["Country"]);
					controller.LookupUser(firstName, lastName, nickname, country);
					break;
			}
			bag["SearchResults"] = new UntrustedIdentityIdedList(controller.UntrustedIdentities);
		}

		/// <summary>
		/// On success, routing depends on the match count. Zero matches go to the invite page,
		/// titled differently for an email search than for the other modes. Cancellation leaves the
		/// step unchanged here, and other errors are logged at level 1.
		/// </summary>
		private void wcWaitLookupUser_EndProcess(object sender, WizardErrorEventArgs e)
		{
			if (e.Error == null)
			{
				UntrustedIdentityIdedList searchResults = (UntrustedIdentityIdedList)(wizardAddContact.StateBag["SearchResults"]);
				if (searchResults.Count == 0)
				{
					if ((int)e.StateBag["LookupMode"] == 0)
					{
						wcInviteFriend.NotFoundTitle = Messages.Message[ResWizardMain.AddContactNotFoundTitle];
						wcInviteFriend.NotFoundMessage = Messages.Message[ResWizardMain.AddContactNotFoundDescription];
					}
					else
					{
						wcInviteFriend.NotFoundTitle = Messages.Message[ResWizardMain.AddContactNotFoundTitleNoMatch];
						wcInviteFriend.NotFoundMessage = Messages.Message[ResWizardMain.AddContactNotFoundDescription];
					}
					wizardAddContact.CurrentStep = wsNCInviteFriend;
				}
				else
					wizardAddContact.CurrentStep = wsNCChooseUser;
			}
			else if (!ExceptionUtility.IsCanceled(e.Error))
			{
				ReportAddContactError(e.StateBag, 1, e.Error);
				wizardAddContact.CurrentStep = wsNCCompleteError;
			}
		}

		/// <summary>
		/// Missing selections fall back to empty collections, so the loops below run zero times.
		/// The chosen ContactInfo items are reduced to their Contact objects for sending.
		/// </summary>
		private void wcWaitInviteContact_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			WizardStateBag bag = e.StateBag;
			UntrustedIdentityIdedList selectedContacts = (UntrustedIdentityIdedList)bag["SelectedContacts"];
			ArrayList selectedItemsList = (ArrayList)bag["SelectedItemsList"];
			if (selectedItemsList == null)
				selectedItemsList = new ArrayList();
			ICollection selectedGroupsList = bag["SelectedGroupsList"] as ICollection;
			if (selectedGroupsList == null)
				selectedGroupsList = new GroupIdedList();
			ContactIdedList contactIdedList = new ContactIdedList();
			foreach (ContactInfo contactInfo in selectedItemsList)
			{
				contactIdedList.Add(contactInfo.Contact);
			}
			// Clone to be re-entrant
			GroupIdedList groups = new GroupIdedList(selectedGroupsList);

			// Each selected identity gets the same message, groups and contacts. The key is
			// cleared afterwards so a later pass through the wizard does not reuse these
			// identities unless they are set again.
			if (selectedContacts != null) // Invite registered user
			{
				foreach (UntrustedIdentity ui in selectedContacts)
				{
					ContactListHelper.InviteRegisteredUser(ui, (string)bag["Message"], groups, contactIdedList);
				}
				bag["SelectedContacts"] = null;
			}
			else // Invite unregistered user
			{
				// The address is normalized with GetEmailAddress; "Resend" is unboxed directly, so
				// it must be present as a bool on this path.
				string email = UrlUtility.GetEmailAddress((string)bag["Email"]);
				ContactListHelper.InviteUnregisteredUser(email, (string)bag["Message"], (bool)bag["Resend"], groups, contactIdedList);
			}
		}

		/// <summary>
		/// Success shows the completion step. An invalid email or too many requests, matched
		/// anywhere in the inner exceptions, shows a warning step without logging. Any other
		/// non-cancel error is logged at level 2 and shows the error step.
		/// </summary>
		private void wcWaitInviteContact_EndProcess(object sender, WizardErrorEventArgs e)
		{
			if (e.Error == null)
				wizardAddContact.CurrentStep = wsNCCompleteOK;
			else if (!ExceptionUtility.IsCanceled(e.Error))
			{
				if (ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.InvalidEmailException)))
				{
					wcCompleteNotOK.Description = Messages.Message[ResWizardMain.AddContactWarningDescriptionInvalidEmail];
					wizardAddContact.CurrentStep = wsNCCompleteNotOK;
				}
				else if (ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.TooManyRequestsException)))
				{
					wcCompleteNotOK.Description = Messages.Message[ResWizardMain.AddContactWarningDescriptionTooManyRequests];
					wizardAddContact.CurrentStep = wsNCCompleteNotOK;
				}
				else
				{
					ReportAddContactError(e.StateBag, 2, e.Error);
					wizardAddContact.CurrentStep = wsNCCompleteError;
				}
			}
		}

		/// <summary>
		/// Errors raised by the wizard itself carry no step context, so only level 0 is logged
		/// before showing the error step.
		/// </summary>
		private void wizardAddContact_Error(object sender, WizardErrorEventArgs e)
		{
			ReportAddContactError(e.StateBag, 0, e.Error);
			wizardAddContact.CurrentStep = wsNCCompleteError;
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// ws fields are wizard steps and wc fields are the controls shown as their content; the
		/// handlers compare against the step fields to route.
		/// </summary>
		private WizardBugReportControl wcCompleteError;
		private WizardWelcomeChoiceControl wcChoiceWelcome;
		private Wizard wizardAddContact;
		private WizardAsyncWaitControl wcWaitLookupUser;
		private WizardLookupUserControl wcLookupUser;
		private WizardChooseUserControl wcChooseUser;
		private WizardStep wsNCLookupUser;
		private WizardStep wsNCChooseUser;
		private WizardStep wsNCWaitLookupUser;
		private WizardStep wsNCCompleteOK;
		private WizardStep wsNCCompleteError;
		private WizardStep wsNCCompleteNotOK;
		private WizardChooseUserGroupsControl wcChooseGroups;
		private WizardStep wsNCSelectGroups;
		private WizardInviteFriendControl wcInviteFriend;
		private WizardStep wsNCInviteFriend;
		private WizardStep wsNCSelectContacts;
		private WizardChooseItemsControl wcChooseContacts;
		private WizardWelcomeControl wcCompleteNotOK;
		private WizardAsyncWaitControl wcWaitInviteContact;
		private WizardStep wsNCWaitInviteContact;

		/// <summary>
		/// Creates the controls, adds the ten steps in order, sets their default Next and Previous
		/// links and buttons, and wires the handlers that override those links at runtime.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wcCompleteError = new AlmeLor.Client.Wizards.WizardBugReportControl(this.components);
			this.wcChoiceWelcome = new Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl(this.components);
			this.wcCompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wcLookupUser = new AlmeLor.Client.Wizards.WizardLookupUserControl(this.components);
			this.wcChooseUser = new AlmeLor.Client.Wizards.WizardChooseUserControl(this.components);
			this.wizardAddContact = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsNCLookupUser = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsNCWaitLookupUser = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitLookupUser = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsNCChooseUser = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsNCSelectGroups = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseGroups = new AlmeLor.Client.Wizards.WizardChooseUserGroupsControl(this.components);
			this.wsNCSelectContacts = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseContacts = new Gardatra.Windows.Forms.Wizards.WizardChooseItemsControl(this.components);
			this.wsNCWaitInviteContact = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitInviteContact = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsNCCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsNCInviteFriend = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcInviteFriend = new AlmeLor.Client.Wizards.WizardInviteFriendControl(this.components);
			this.wsNCCompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsNCCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			// 
			// wcCompleteError
			// 
			this.wcCompleteError.BackColor = System.Drawing.Color.White;
			this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteError.Location = new System.Drawing.Point(423, 17);
			this.wcCompleteError.Name = "wcCompleteError";
			this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteError.TabIndex = 0;
			// 
			// wcChoiceWelcome
			// 
			this.wcChoiceWelcome.BackColor = System.Drawing.Color.White;
			this.wcChoiceWelcome.Choices = 3;
			this.wcChoiceWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcChoiceWelcome.Location = new System.Drawing.Point(858, 17);
			this.wcChoiceWelcome.Name = "wcChoiceWelcome";
			this.wcChoiceWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcChoiceWelcome.TabIndex = 0;
			// 
			// wcCompleteNotOK
			// 
			this.wcCompleteNotOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteNotOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteNotOK.Location = new System.Drawing.Point(560, 17);
			this.wcCompleteNotOK.Name = "wcCompleteNotOK";
			this.wcCompleteNotOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteNotOK.TabIndex = 0;
			// 
			// wcLookupUser
			// 
			this.wcLookupUser.BackColor = System.Drawing.SystemColors.Control;
			this.wcLookupUser.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcLookupUser.Location = new System.Drawing.Point(17, 17);
			this.wcLookupUser.Name = "wcLookupUser";
			this.wcLookupUser.Size = new System.Drawing.Size(495, 312);
			this.wcLookupUser.TabIndex = 0;
			// 
			// wcChooseUser
			// 
			this.wcChooseUser.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseUser.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseUser.Location = new System.Drawing.Point(17, 54);
			this.wcChooseUser.Name = "wcChooseUser";
			this.wcChooseUser.Size = new System.Drawing.Size(495, 312);
			this.wcChooseUser.TabIndex = 0;
			// 
			// wizardAddContact
			// 
			this.wizardAddContact.CurrentStep = null;
			this.wizardAddContact.HelpUri = null;
			this.wizardAddContact.Steps.Add(this.wsNCLookupUser);
			this.wizardAddContact.Steps.Add(this.wsNCWaitLookupUser);
			this.wizardAddContact.Steps.Add(this.wsNCChooseUser);
			this.wizardAddContact.Steps.Add(this.wsNCInviteFriend);
			this.wizardAddContact.Steps.Add(this.wsNCSelectGroups);
			this.wizardAddContact.Steps.Add(this.wsNCSelectContacts);
			this.wizardAddContact.Steps.Add(this.wsNCWaitInviteContact);
			this.wizardAddContact.Steps.Add(this.wsNCCompleteOK);
			this.wizardAddContact.Steps.Add(this.wsNCCompleteNotOK);
			this.wizardAddContact.Steps.Add(this.wsNCCompleteError);
			this.wizardAddContact.Title = null;
			this.wizardAddContact.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardAddContact_Next);
			this.wizardAddContact.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardAddContact_Error);
			this.wizardAddContact.Back += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardAddContact_Back);
			// 
			// wsNCLookupUser
			// 
			this.wsNCLookupUser.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsNCLookupUser.Content = this.wcLookupUser;
			this.wsNCLookupUser.HelpUri = null;
			this.wsNCLookupUser.Next = this.wsNCWaitLookupUser;
			// 
			// wsNCWaitLookupUser
			// 
			this.wsNCWaitLookupUser.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsNCWaitLookupUser.ConfirmCancel = true;
			this.wsNCWaitLookupUser.Content = this.wcWaitLookupUser;
			this.wsNCWaitLookupUser.HelpUri = null;
			this.wsNCWaitLookupUser.Next = this.wsNCChooseUser;
			// 
			// wcWaitLookupUser
			// 
			this.wcWaitLookupUser.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitLookupUser.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitLookupUser.Location = new System.Drawing.Point(140, 17);
			this.wcWaitLookupUser.Name = "wcWaitLookupUser";
			this.wcWaitLookupUser.Size = new System.Drawing.Size(495, 312);
			this.wcWaitLookupUser.TabIndex = 0;
			this.wcWaitLookupUser.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitLookupUser_BeginProcess);
			this.wcWaitLookupUser.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitLookupUser_EndProcess);
			// 
			// wsNCChooseUser
			// 
			this.wsNCChooseUser.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsNCChooseUser.Content = this.wcChooseUser;
			this.wsNCChooseUser.HelpUri = null;
			this.wsNCChooseUser.Next = this.wsNCSelectGroups;
			this.wsNCChooseUser.Previous = this.wsNCLookupUser;
			// 
			// wsNCSelectGroups
			// 
			this.wsNCSelectGroups.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsNCSelectGroups.Content = this.wcChooseGroups;
			this.wsNCSelectGroups.HelpUri = null;
			this.wsNCSelectGroups.Next = this.wsNCSelectContacts;
			this.wsNCSelectGroups.Previous = this.wsNCChooseUser;
			// 
			// wcChooseGroups
			// 
			this.wcChooseGroups.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseGroups.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseGroups.Location = new System.Drawing.Point(286, 17);
			this.wcChooseGroups.Name = "wcChooseGroups";
			this.wcChooseGroups.Size = new System.Drawing.Size(495, 312);
			this.wcChooseGroups.StateBagSelectedItemsTag = "SelectedGroupsList";
			this.wcChooseGroups.TabIndex = 0;
			// 
			// wsNCSelectContacts
			// 
			this.wsNCSelectContacts.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsNCSelectContacts.Content = this.wcChooseContacts;
			this.wsNCSelectContacts.HelpUri = null;
			this.wsNCSelectContacts.Next = this.wsNCWaitInviteContact;
			this.wsNCSelectContacts.Previous = this.wsNCSelectGroups;
			// 
			// wcChooseContacts
			// 
			this.wcChooseContacts.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseContacts.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseContacts.Location = new System.Drawing.Point(141, 54);
			this.wcChooseContacts.Name = "wcChooseContacts";
			this.wcChooseContacts.Size = new System.Drawing.Size(495, 312);
			this.wcChooseContacts.TabIndex = 0;
			// 
			// wsNCWaitInviteContact
			// 
			this.wsNCWaitInviteContact.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsNCWaitInviteContact.ConfirmCancel = true;
			this.wsNCWaitInviteContact.Content = this.wcWaitInviteContact;
			this.wsNCWaitInviteContact.HelpUri = null;
			this.wsNCWaitInviteContact.Next = this.wsNCCompleteOK;
			// 
			// wcWaitInviteContact
			// 
			this.wcWaitInviteContact.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitInviteContact.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitInviteContact.Location = new System.Drawing.Point(704, 17);
			this.wcWaitInviteContact.Name = "wcWaitInviteContact";
			this.wcWaitInviteContact.Size = new System.Drawing.Size(495, 312);
			this.wcWaitInviteContact.TabIndex = 0;
			this.wcWaitInviteContact.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitInviteContact_BeginProcess);
			this.wcWaitInviteContact.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitInviteContact_EndProcess);
			// 
			// wsNCCompleteOK
			// 
			this.wsNCCompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsNCCompleteOK.Content = this.wcChoiceWelcome;
			this.wsNCCompleteOK.HelpUri = null;
			this.wsNCCompleteOK.Next = this.wsNCLookupUser;
			// 
			// wsNCInviteFriend
			// 
			this.wsNCInviteFriend.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsNCInviteFriend.Content = this.wcInviteFriend;
			this.wsNCInviteFriend.HelpUri = null;
			this.wsNCInviteFriend.Next = this.wsNCSelectGroups;
			this.wsNCInviteFriend.Previous = this.wsNCLookupUser;
			// 
			// wcInviteFriend
			// 
			this.wcInviteFriend.BackColor = System.Drawing.SystemColors.Control;
			this.wcInviteFriend.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcInviteFriend.Location = new System.Drawing.Point(285, 54);
			this.wcInviteFriend.Name = "wcInviteFriend";
			this.wcInviteFriend.Size = new System.Drawing.Size(495, 312);
			this.wcInviteFriend.TabIndex = 0;
			// 
			// wsNCCompleteNotOK
			// 
			this.wsNCCompleteNotOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsNCCompleteNotOK.Content = this.wcCompleteNotOK;
			this.wsNCCompleteNotOK.HelpUri = null;
			// 
			// wsNCCompleteError
			// 
			this.wsNCCompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsNCCompleteError.Content = this.wcCompleteError;
			this.wsNCCompleteError.HelpUri = null;
		}
		#endregion
	}
}
