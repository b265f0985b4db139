/*
 * Runs a step-by-step dialog shown at or after login that lets the user answer pending contact
 * invitations, find and invite friends, and create and publish a photo submission. ShowFirstLogin
 * fills every page's text and then shows the wizard. The Begin, Next and Back handlers choose the
 * next page by setting CurrentStep or e.NewStep, overriding the default Next and Previous links
 * wired in InitializeComponent. Pages exchange data through the wizard's state bag under string
 * keys such as "SelectedContacts", "Email", "Controller" and "GrantSourceAccess". The waiting
 * pages start their work in BeginProcess handlers and pick the result page in EndProcess handlers.
 * Failures are logged by ReportError and lead to the error page.
 */
using Gardatra.Collections;
using Gardatra.Diagnostics;
using Gardatra.Drawing.Raw;
using Gardatra.AlmeLor;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.Client;
using AlmeLor.Configuration;
using AlmeLor.Diagnostics;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.Collections;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Wizards
{
	public class FirstLoginWizard : System.ComponentModel.Component
	{
		/// <summary>
		/// Chains to the container constructor with null, so the component is not added to any
		/// container.
		/// </summary>
		public FirstLoginWizard() : this(null)
		{
		}

		/// <summary>
		/// Each ws field is a page of this wizard, and InitializeComponent sets the matching wc
		/// control as that page's Content.
		/// </summary>
		private Wizard wizardFirstLogin;
		private WizardWelcomeControl wcWelcome;
		private WizardStep wsWelcome;
		private WizardWelcomeControl wcEnd;
		private WizardStep wsEnd;
		private WizardChoiceControl wcChooseAction;
		private WizardStep wsChooseAction;
		private System.ComponentModel.IContainer components;
		private WizardLookupUserControl wcSearchFriend;
		private WizardAsyncWaitControl wcWaitLookupUser;
		private WizardChooseUserControl wcChooseUser;
		private WizardInviteFriendControl wcInviteFriend;
		private WizardStep wsSearchFriend;
		private WizardStep wsWaitLookupUser;
		private WizardStep wsChooseUser;
		private WizardStep wsInviteFriend;
		private WizardChooseUserGroupsControl wcChooseGroups;
		private WizardStep wsChooseGroups;
		private WizardWelcomeControl wcEndNotOK;
		private WizardStep wsEndNotOK;
		private WizardBugReportControl wcEndError;
		private WizardStep wsEndError;
		private WizardWelcomeChoiceControl wcContactAdded;
		private WizardAsyncProgressControl wcWaitSubmissionPublish;
		private WizardEventDatesControl wcSubmissionDate;
		private WizardChooseSubmissionFolderControl wcSubmissionFolder;
		private WizardSubmissionSecurityControl wcSubmissionSecurity;
		private WizardEventNameControl wcSubmissionName;
		private WizardWelcomeChoiceControl wcSubmissionAdded;
		private WizardStep wsSubmissionFolder;
		private WizardStep wsSubmissionDate;
		private WizardStep wsSubmissionName;
		private WizardStep wsSubmissionSecurity;
		private WizardStep wsWaitSubmissionPublish;
		private WizardStep wsSubmissionAdded;
		private WizardChooseItemsControl wcChooseContacts;
		private WizardStep wsChooseContacts;
		private WizardChooseUserControl wcAddContacts;
		private WizardStep wsAddContacts;
		private WizardAsyncWaitControl wcWaitInviteContact;
		private WizardStep wsWaitInviteContact;
		private WizardStep wsContactAdded;
		private WizardChooseStampControl wcChooseStamp;
		private WizardChooseLicenseControl wcChooseLicense;
		private WizardStep wsSubmissionLicense;
		private WizardStep wsSubmissionStamp;
		private WizardCheckControl wcGrantSourceAccess;
		private WizardStep wsSubmissionOptions;
		private WizardStep wsReplyRequests;
		private WizardReplyRequestControl wcReplyRequest;
		/// <summary>
		/// Set when the user leaves the contact-added page; read by wcChooseAction_UpdateControls
		/// together with addPhotosDone.
		/// </summary>
		private bool addContactsDone;
		/// <summary>
		/// Set when the user leaves the submission-added page; reset to false on every
		/// ShowFirstLogin call, as is addContactsDone.
		/// </summary>
		private bool addPhotosDone;
		/// <summary>
		/// True only when ShowFirstLogin was called with isFirstLogin set; wizardFirstLogin_Begin
		/// then skips the welcome page.
		/// </summary>
		private bool firstLoginWizard;
		/// <summary>
		/// Makes the license and stamp options load from settings only once per submission;
		/// wsSubmissionAdded clears it so the next submission reloads them.
		/// </summary>
		private bool advancedSharingInitialized;

		/// <summary>
		/// Queue of pending invitations; the entry at index 0 is the one shown on the reply page
		/// and is removed once answered.
		/// </summary>
		private ArrayList incomingInvitations = new ArrayList();
		/// <summary>
		/// Identities gathered from accepted invitations; after the last reply only registered
		/// identities are kept, and they become the "SearchResults" for the add-contacts page.
		/// </summary>
		private ArrayList proposedContacts = new ArrayList();

		/// <summary>
		/// Adds this component to the given container when one is passed, then builds the pages and
		/// their event wiring.
		/// </summary>
		public FirstLoginWizard(System.ComponentModel.IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
		}



		/// <summary>
		/// Disposes the components container, which owns the wizard and the page controls created
		/// in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		public DialogResult ShowFirstLogin(IWin32Window parent)
		{
			return ShowFirstLogin(parent, false);
		}

		/// <summary>
		/// Prepares every page and shows the wizard, returning its dialog result. The mail address
		/// book is loaded first, both done flags are reset, and the pending invitations are queued
		/// before Show, because the Begin handler reads that queue to choose the first page.
		/// </summary>
		public DialogResult ShowFirstLogin(IWin32Window parent, bool isFirstLogin)
		{
            // charger manuellement le carnet d'adresses dans tous les cas
            ContactListHelper.LoadMailContacts(false);

			// Mark wizard usage
			firstLoginWizard = isFirstLogin;
			addContactsDone = false;
			addPhotosDone = false;

			// Chargement de la description de base
			// Loading the general description
			wizardFirstLogin.Title = Messages.Message[ResWizardStartup.Title];

			// Limits the add-contacts page, used for identities proposed by accepted invitations,
			// to 12 selections.
			wcAddContacts.MaximumSelectionLength = 12;

			// First Welcome
			wcWelcome.Title = Messages.Message[ResWizardMain.CreateAccountFirstWelcomeTitle];
			wcWelcome.Description = Messages.Message[ResWizardMain.CreateAccountFirstWelcomeDescription];

			// Appends to the queue without clearing it first; wizardFirstLogin_Begin and the reply
			// page consume it.
			incomingInvitations.AddRange(Context.Current.Session.ContactList.IncomingInvitations);
			
			// Choose Action
			wcChooseAction.Title = Messages.Message[ResWizardStartup.ActionTitle];
			wcChooseAction.Description = Messages.Message[ResWizardStartup.ActionDescription];
			wcChooseAction.Details = Messages.Message[ResWizardStartup.ActionDetails];
			wcChooseAction.Choice1 = Messages.Message[ResWizardStartup.ActionContact];
			wcChooseAction.Choice2 = Messages.Message[ResWizardStartup.ActionPhotos];
			wcChooseAction.Choice3 = Messages.Message[ResWizardStartup.ActionQuit];

			// In progress
			wcWaitLookupUser.Action = Messages.Message[ResWizardMain.AddContactLookupAction];
			wcWaitLookupUser.Description = Messages.Message[ResWizardMain.AddContactLookupDescription];
			wcWaitLookupUser.Title = Messages.Message[ResWizardMain.AddContactLookupTitle];

			// List of groups
			wcChooseGroups.EmptyListDescription = Messages.Message[ResWizardMain.AddContactGroupsEmpty];
			wcChooseGroups.NextStepDescription = Messages.Message[ResWizardMain.AddContactSendClickNext];
			wcChooseGroups.ListTitle = Messages.Message[ResWizardMain.AddContactGroupsList];
			wcChooseGroups.ListDescription = Messages.Message[ResWizardMain.AddContactGroupsDescription];

			// List of contacts if one time user
			wcChooseContacts.EmptyListDescription = Messages.Message[ResWizardMain.AddContactSendEmpty];
			wcChooseContacts.ListDescription = Messages.Message[ResWizardMain.AddContactSendDescription];
			wcChooseContacts.ListTitle = Messages.Message[ResWizardMain.AddContactSendList];
			wcChooseContacts.NextStepDescription = Messages.Message[ResWizardMain.AddContactSendClickNext];
			wcChooseContacts.Title = Messages.Message[ResWizardMain.AddContactSendTitle];

			wcInviteFriend.NotFoundMessage = Messages.Message[ResWizardMain.AddContactNotFoundDescription];
			wcInviteFriend.NotFoundTitle = Messages.Message[ResWizardMain.AddContactNotFoundTitleNoMatch];

			// In progress
			wcWaitInviteContact.Title = Messages.Message[ResWizardMain.AddContactInviteTitle];
			wcWaitInviteContact.Action = Messages.Message[ResWizardMain.AddContactInviteAction];
			wcWaitInviteContact.Description = Messages.Message[ResWizardMain.PleaseWait];

			// Add contact done
			wcContactAdded.Title = Messages.Message[ResWizardMain.AddContactOkTitle];
			wcContactAdded.Description = Messages.Message[ResWizardMain.AddContactOkDescription];
			wcContactAdded.Choice1 = Messages.Message[ResWizardStartup.AddContactOkContact];
			wcContactAdded.Choice2 = Messages.Message[ResWizardStartup.AddContactOkEvent];

			// Add Event (slow meta wizard)
            wcGrantSourceAccess.Title = Messages.Message[ResWizardMain.AddEventGrantSourceTitle];
            wcGrantSourceAccess.Details = Messages.Message[ResWizardMain.AddEventGrantSourceDetails];
            wcGrantSourceAccess.ValidationText = Messages.Message[ResWizardMain.AddEventGrantSourceText];

			// In progress
			wcWaitSubmissionPublish.Description = Messages.Message[ResWizardMain.PleaseWait];
			wcWaitSubmissionPublish.Title = Messages.Message[ResWizardMain.AddEventTitle];

			// Add created
			wcSubmissionAdded.Title = Messages.Message[ResWizardMain.AddEventOkTitle];
			wcSubmissionAdded.Description = Messages.Message[ResWizardMain.AddEventOkDescription];
			wcSubmissionAdded.Choice1 = Messages.Message[ResWizardStartup.AddEventOkEvent];
			wcSubmissionAdded.Choice2 = Messages.Message[ResWizardStartup.AddEventOkContact];

			// Done
			wcEnd.Title = Messages.Message[ResWizardStartup.OkTitle];
			wcEnd.Description = Messages.Message[ResWizardStartup.OkDescription];

			// Canceled
			wcEndNotOK.Title = Messages.Message[ResWizardStartup.WarningTitle];
			wcEndNotOK.Description = Messages.Message[ResWizardStartup.WarningDescription];

			// Error
			wcEndError.Title = Messages.Message[ResWizardStartup.ErrorTitle];
			wcEndError.Description = Messages.Message[ResWizardStartup.ErrorDescription];

			// Afficher l'assistant
			// Show the wizard
			return wizardFirstLogin.Show(parent);
		}

		/// <summary>
		/// Returns the first identity the list enumerates, or null when the list is empty; callers
		/// use it when only one contact can be chosen.
		/// </summary>
		private static UntrustedIdentity GetSingleUntrustedIdentity(UntrustedIdentityIdedList untrustedIdentities)
		{
			foreach (UntrustedIdentity untrustedIdentity in untrustedIdentities)
			{
				return untrustedIdentity;
			}

			return null;
		}

		/// <summary>
		/// False when the key is absent; when present, the stored value must be a bool or the cast
		/// throws.
		/// </summary>
		private bool HasAdvancedSharing(WizardStateBag bag)
		{
			return bag.Contains("AdvancedSharing") && ((bool) bag["AdvancedSharing"]);
		}

		/// <summary>
		/// Copies watermark and license choices from application settings into the submission
		/// controller. Integer settings are cast directly to the enum types, and the license
		/// records the author's full name and the current time. The flag set at the end keeps later
		/// passes through the security page from loading the settings again.
		/// </summary>
		private void InitializeAdvancedSharing(EditSubmissionController controller)
		{
			Settings settings = Settings.Handler;

			// Stamping
			WatermarkOptions watermarkOptions = controller.WatermarkOptions;
			watermarkOptions.Enabled = settings.GetBoolValue("WatermarkEnabled");
			watermarkOptions.FileName = settings["WatermarkFile"];
			watermarkOptions.FitMode = (WatermarkFitMode) settings.GetInt32Value("WatermarkFitMode");
			watermarkOptions.Alignment = (ContentAlignment) settings.GetInt32Value("WatermarkAlignment");

			// License
			LicenseOptions licenseOptions = controller.LicenseOptions;
			licenseOptions.Enabled = settings.GetBoolValue("LicenseEnabled");
			licenseOptions.Watermark = settings.GetBoolValue("LicenseWatermark");
			licenseOptions.IncludeEmailAddress = settings.GetBoolValue("LicenseIncludeEmail");
			licenseOptions.WatermarkAlignment = (ContentAlignment) settings.GetInt32Value("LicenseWatermarkAlignment");
			licenseOptions.License = new Gardatra.Security.Licensing.CreativeCommonsLicense(
				ContactListHelper.GetAuthorFullName(Context.Current.Session.User),
				settings.GetBoolValue("LicenseNonCommercial"),
				(Gardatra.Security.Licensing.CreativeCommonsDerivative) settings.GetInt32Value("LicenseDerivative"),
				DateTime.Now,
				settings["LicenseCopyrightNotice"]
				);

			advancedSharingInitialized = true;
		}

		/// <summary>
		/// Writes an error log with the general state, a dump of every state bag entry and the
		/// exception, then stores the log in the bag under "BugReport". Any exception raised while
		/// logging is swallowed, so the caller still moves to the error page, and the bag then gets
		/// no "BugReport" entry.
		/// </summary>
		private static void ReportError(WizardStateBag bag, Exception ex)
		{
			try
			{
				Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "FirstLogin");

				LogUtility.WriteState(log);
				log.WriteMessage("FirstLogin", "State bag dump");

				int index = 0;
				foreach (string key in bag.Keys)
				{
					object value = bag[key];

					// For the second of three entries, with key "Email" holding a string, this
					// writes "Item 1/3, Email : <value> (System.String)"; a null value logs an
					// empty type.
					log.WriteMessage("FirstLogin", string.Format(CultureInfo.InvariantCulture, "Item {0}/{1}, {2} : {3} ({4})", index, bag.Count, key, value, value != null ? value.GetType() : null));

					index++;
				}

				log.WriteMessage("FirstLogin", "State bag dump : Ok");

				string errorDescription = "An error occurred while running the first login wizard";
				log.WriteError("FirstLogin", errorDescription, ex);

				bag["BugReport"] = log;
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Puts the first pending invitation, or null when there is none, in "RequestingContact".
		/// On a first login it jumps straight to the reply page or the action choice; otherwise the
		/// wizard starts on the welcome page, whose Next then relies on the same bag value.
		/// </summary>
		private void wizardFirstLogin_Begin(object sender, WizardEventArgs e)
		{
			if (incomingInvitations.Count != 0)
			{
				e.StateBag["RequestingContact"] = incomingInvitations[0];

				if (firstLoginWizard)
				{
					wizardFirstLogin.CurrentStep = wsReplyRequests;
				}
			}
			else
			{
				e.StateBag["RequestingContact"] = null;

				if (firstLoginWizard)
				{
					wizardFirstLogin.CurrentStep = wsChooseAction;
				}
			}
		}

		/// <summary>
		/// Chooses the page after the current one. Each branch either leaves e.NewStep unset, so
		/// the page's default Next link applies, or redirects. It also performs the synchronous
		/// work that belongs to leaving a page: answering invitations, sending invitations and
		/// creating the submission. A step already cancelled is left untouched.
		/// </summary>
		private void wizardFirstLogin_Next(object sender, WizardStepEventArgs e)
		{
			if (e.Cancel)
				return;

			Session session = Context.Current.Session;

			if (e.Step == wsWelcome)
			{
				// With no pending invitation the reply page, the welcome page's default Next, is
				// skipped.
				if (e.StateBag["RequestingContact"] == null)
				{
					e.NewStep = wsChooseAction;
				}
			}
			else if (e.Step == wsReplyRequests)
			{
				// ReplyResult 0 leaves the invitation pending on the server, 1 accepts it and
				// collects the identities it proposes, and 2 refuses it. Errors from accept or
				// refuse are swallowed, so the invitation is still dropped from the queue and the
				// wizard moves on.
				try
				{
					IncomingInvitation incomingInvitation = (IncomingInvitation) incomingInvitations[0];
					int action = (int) e.StateBag["ReplyResult"];
					switch (action)
					{
						case 0: // No action
							break;
						case 1: // Accept
                            try
                            {
                                AcceptInvitationController acceptInvController = incomingInvitation.Accept();
                                acceptInvController.Accept();

                                foreach (UntrustedIdentity untrustedIdentity in acceptInvController.UntrustedIdentities)
                                {
                                    // Avoids adding the same identity twice when several accepted
                                    // invitations propose it.
                                    if (!proposedContacts.Contains(untrustedIdentity))
                                    {
                                        proposedContacts.Add(untrustedIdentity);
                                    }
                                }
                            }
                            catch { }
							break;
						case 2: // Refuse
							try
							{
								incomingInvitation.Refuse();
							}
							catch { }
							break;
					}

					// Dequeues the answered invitation; if more remain, the reply page is shown
					// again with the next one.
					incomingInvitations.RemoveAt(0);

					if (incomingInvitations.Count != 0)
					{
						e.StateBag["RequestingContact"] = incomingInvitations[0];
						e.NewStep = wsReplyRequests;
					}
					else
					{
						e.StateBag["RequestingContact"] = null;

						// On enleve les préinscrits des contacts proposés
						// We remove contacts that are not identified as well known users
						for (int index = 0; index < proposedContacts.Count; )
						{
							UntrustedIdentity untrustedIdentity = (UntrustedIdentity) proposedContacts[index];

							if (untrustedIdentity.IdentityType != IdentityType.Registered)
								proposedContacts.RemoveAt(index);
							else
								index++;
						}

						// With registered proposals, the default Next (the add-contacts page)
						// shows them through "SearchResults"; with none, that page is skipped for
						// the action choice.
						if(proposedContacts.Count!=0)
							e.StateBag["SearchResults"]=proposedContacts;
						else
							e.NewStep = wsChooseAction;

					}

					return;
				}
				catch(Exception ex)
				{
					ReportError(e.StateBag, ex);
					e.NewStep = wsEndError;
				}
				catch
				{
					ReportError(e.StateBag, null);
					e.NewStep = wsEndError;
				}
			}
			else if (e.Step == wsAddContacts)
			{
				try
				{
					// A null selection sends no invitations; the default Next then leads to the
					// action choice. All selected identities share the one message text.
					UntrustedIdentityIdedList selectedContacts = (UntrustedIdentityIdedList)e.StateBag["SelectedContacts"];

					if (selectedContacts != null)
					{
						string message = (string)e.StateBag["Message"];

						InviteUserController controller = Context.Current.Session.ContactList.InviteUser();

						foreach (UntrustedIdentity untrustedIdentity in selectedContacts)
						{
							controller.InviteUser(untrustedIdentity, message);
						}
					}
				}
				catch (Exception ex)
				{
					ReportError(e.StateBag, ex);
					e.NewStep = wsEndError;
				}
				catch
				{
					ReportError(e.StateBag, null);
					e.NewStep = wsEndError;
				}
			}
			else if (e.Step == wsChooseAction)
			{
				// StandardChoice 1 starts the friend search, 2 starts a new submission before the
				// folder page, and 3 ends the wizard; any other value keeps the default Next,
				// wsEnd.
				int action = (int) e.StateBag["StandardChoice"];

				switch (action)
				{
					// Add Friend
					case 1:
						e.NewStep = wsSearchFriend;
						break;

					// Add Photos
					case 2:
						e.NewStep = wsSubmissionFolder;
						CreateSubmission(e);
						break;

					// Quit
					case 3:
						e.NewStep = wsEnd;
						break;

					default:
						break;
				}
			}
			else if (e.Step == wsChooseUser)
			{
				// The choose-user page yields a list, but only its first identity is used to fill
				// the placeholders of the group page text.
				UntrustedIdentityIdedList selectedContacts = (UntrustedIdentityIdedList) e.StateBag["SelectedContacts"];

				UntrustedIdentity selectedUntrustedIdentity = GetSingleUntrustedIdentity(selectedContacts);

				wcChooseGroups.ListDescription = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.AddContactGroupsDescription],
					selectedUntrustedIdentity.Nickname, selectedUntrustedIdentity.FirstName, selectedUntrustedIdentity.LastName
					);
			}
			else if (e.Step == wsInviteFriend)
			{
				// Clearing the selection marks the email path: the Back handler and
				// wcWaitInviteContact_BeginProcess both test "SelectedContacts" for null to choose
				// between the registered and unregistered invite.
				e.StateBag["SelectedContacts"] = null;

				string emailAddress = Gardatra.UrlUtility.GetEmailAddress((string) e.StateBag["Email"]);

				wcChooseGroups.ListDescription = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.AddContactGroupsDescriptionInvite], emailAddress);
			}
			else if ((e.Step == wsChooseGroups) || (e.Step == wsChooseContacts))
			{
				// Leaving the contacts page, or leaving the group page when the user has no
				// contacts, goes straight to sending the invitation. Otherwise the default Next,
				// the contacts page, is filled with one ContactInfo per existing contact; with 3
				// contacts, items has length 3.
				bool hasContacts = (e.Step == wsChooseContacts) || (session.ContactList.Contacts.Count == 0);

				if (hasContacts)
				{
					e.NewStep = wsWaitInviteContact;
				}
				else
				{
					ContactInfo[] items = new ContactInfo[session.ContactList.Contacts.Count];

					int index = 0;
					foreach (Contact contact in session.ContactList.Contacts)
					{
						items[index++] = new ContactInfo(contact);
					}

					e.StateBag["ItemsList"] = items;
					e.StateBag["ItemsTooltips"] = null;
				}
			}
			else if (e.Step == wsContactAdded)
			{
				// Choice 1 searches another friend and 2 starts a submission; any other value
				// keeps the default Next, the friend search.
				addContactsDone = true;

				int action = (int) e.StateBag["WelcomeChoice"];

				switch (action)
				{
					// Add Friend
					case 1:
						e.NewStep = wsSearchFriend;
						break;

					// Add Photos
					case 2:
						e.NewStep = wsSubmissionFolder;
						CreateSubmission(e);
						break;

					default:
						break;
				}
			}
			else if ((e.Step == wsSubmissionSecurity) && HasAdvancedSharing(e.StateBag))
			{
				if (!advancedSharingInitialized)
				{
					EditSubmissionController controller = (EditSubmissionController) e.StateBag["Controller"];
					InitializeAdvancedSharing(controller);

					e.StateBag["GrantSourceAccess"] = (controller.AccessRights.Flags & SubmissionFlags.SourceRestricted) == 0;
				}

				e.NewStep = wsSubmissionLicense;
			}
			else if (e.Step == wsSubmissionAdded)
			{
				// Choice 1 returns to the folder page and 2 goes to the friend search; any other
				// value keeps the default Next, the folder page.
				addPhotosDone = true;
				advancedSharingInitialized = false;

				int action = (int) e.StateBag["WelcomeChoice"];

				switch (action)
				{
					// Add another event
					case 1:
						e.NewStep = wsSubmissionFolder;
						break;

					// Add Friend
					case 2:
						e.NewStep = wsSearchFriend;
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Starts the submission that the photo steps edit and publish, and stores its controller
		/// in the bag.
		/// </summary>
		private void CreateSubmission(WizardStepEventArgs e)
		{
			// Starts from Undefined and ORs in each enabled setting: with only AutoRotate and
			// RawGenerateJpeg enabled, options becomes AutoRotate | RawGenerateJpeg. The initial
			// GrantSourceAccess is true when the new controller's flags lack SourceRestricted.
			Settings settings = Settings.Handler;
			EditSubmissionOptions options = EditSubmissionOptions.Undefined;

			if (settings.GetBoolValue("AutoRotate"))
				options |= EditSubmissionOptions.AutoRotate;

			if (settings.GetBoolValue("RawUseJpegIfPresent"))
				options |= EditSubmissionOptions.RawUseJpegIfPresent;

			if (settings.GetBoolValue("RawGenerateJpeg"))
				options |= EditSubmissionOptions.RawGenerateJpeg;

			EditSubmissionController controller = Context.Current.Session.User.CreateSubmission(options);
			e.StateBag["Controller"] = controller;
			e.StateBag["GrantSourceAccess"] = (controller.AccessRights.Flags & SubmissionFlags.SourceRestricted) == 0;
		}

		/// <summary>
		/// Back from the group page returns to whichever page led there. A non-null
		/// "SelectedContacts" means a registered user was chosen; null means the email invite path,
		/// which cleared it.
		/// </summary>
		private void wizardFirstLogin_Back(object sender, WizardStepEventArgs e)
		{
			if (e.Cancel)
				return;

			if (e.Step == wsChooseGroups)
			{
				object list = e.StateBag["SelectedContacts"];
				if (list != null)
				{
					e.NewStep = wsChooseUser;
				}
				else
				{
					e.NewStep = wsInviteFriend;
				}
			}
		}

		/// <summary>
		/// Choice3 holds the quit text set in ShowFirstLogin; the count rises to 3 only after both
		/// a contact and a submission have been added in this run.
		/// </summary>
		private void wcChooseAction_UpdateControls(object sender, WizardStateBagEventArgs e)
		{
			if (addContactsDone && addPhotosDone)
			{
				wcChooseAction.Choices = 3;
			}
			else
			{
				wcChooseAction.Choices = 2;
			}
		}

		/// <summary>
		/// Runs the user search for the waiting page. LookupMode 0 searches by the email extracted
		/// from "Email", 1 by the int in "Number", and any other value by name and country. The
		/// found identities are copied into a new list under "SearchResults" for
		/// wcWaitLookupUser_EndProcess and the choose-user page.
		/// </summary>
		private void wcWaitLookupUser_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			Session session = Context.Current.Session;
			InviteUserController controller = session.ContactList.InviteUser();

			WizardStateBag bag = e.StateBag;

			switch ((int) bag["LookupMode"])
			{
				case 0: // Email
					string emailAddress = Gardatra.UrlUtility.GetEmailAddress((string) bag["Email"]);
					controller.LookupUserByEmail(emailAddress);
					break;

				case 1: // Number
					int number = (int) bag["Number"];
					controller.LookupUserByNumber(number);
					break;

				default: // Name
					string firstName = (string) bag["FirstName"];
					string lastName = (string) bag["LastName"];
					string nickname = (string) bag["Nickname"];
					RegionInfo regionInfo = (RegionInfo) bag["Country"];
					controller.LookupUser(firstName, lastName, nickname, regionInfo);
					break;
			}

			bag["SearchResults"] = new UntrustedIdentityIdedList(controller.UntrustedIdentities);
		}

		/// <summary>
		/// An empty result leads to the invite page, with a title that depends on whether the
		/// search was by email; otherwise the choose-user page shows the results. A cancelled
		/// search changes no page, and other errors are logged and shown on the error page.
		/// </summary>
		private void wcWaitLookupUser_EndProcess(object sender, WizardErrorEventArgs e)
		{
			if (e.Error == null)
			{
				UntrustedIdentityIdedList untrustedIdentities = (UntrustedIdentityIdedList) wizardFirstLogin.StateBag["SearchResults"];

				if (untrustedIdentities.Count == 0)
				{
					if ((int) e.StateBag["LookupMode"] == 0)
					{
						wcInviteFriend.NotFoundTitle = Messages.Message[ResWizardMain.AddContactNotFoundTitle];
						wcInviteFriend.NotFoundMessage = Messages.Message[ResWizardMain.AddContactNotFoundDescription];
					}
					else
					{
						wcInviteFriend.NotFoundTitle = Messages.Message[ResWizardMain.AddContactNotFoundTitleNoMatch];
						wcInviteFriend.NotFoundMessage = Messages.Message[ResWizardMain.AddContactNotFoundDescription];
					}

					wizardFirstLogin.CurrentStep = wsInviteFriend;
				}
				else
				{
					wizardFirstLogin.CurrentStep = wsChooseUser;
				}
			}
			else
			{
				if (!Gardatra.ExceptionUtility.IsCanceled(e.Error))
				{
					ReportError(e.StateBag, e.Error);
					wizardFirstLogin.CurrentStep = wsEndError;
				}
			}
		}

		/// <summary>
		/// Sends the invitation chosen on the previous pages. Missing group and contact selections
		/// default to empty lists, and chosen ContactInfo items are turned into their contacts,
		/// which are passed along as proposals. A registered selection invites each identity and
		/// then clears "SelectedContacts"; otherwise the address in "Email" is invited, and
		/// "Resend" must then hold a bool.
		/// </summary>
		private void wcWaitInviteContact_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			WizardStateBag bag = e.StateBag;

			UntrustedIdentityIdedList selectedContacts = (UntrustedIdentityIdedList) bag["SelectedContacts"];
			ICollection selectedItems = (bag["SelectedItemsList"] as ICollection);
			if(selectedItems==null)
				selectedItems=new ArrayList();
			ICollection   selectedGroupsV = (bag["SelectedGroupsList"] as ICollection);

			if (selectedGroupsV == null)
				selectedGroupsV = new GroupIdedList();

			ContactIdedList selectedProposals = new ContactIdedList();

			foreach (ContactInfo item in selectedItems)
				selectedProposals.Add(item.Contact);

			GroupIdedList SelectedGroups = new GroupIdedList(selectedGroupsV);

			if (selectedContacts != null)
			{
				foreach (UntrustedIdentity untrustedIdentity in selectedContacts)
				{
					ContactListHelper.InviteRegisteredUser(
						untrustedIdentity,
						(string) bag["Message"],
						SelectedGroups,
						selectedProposals
						);
				}

				bag["SelectedContacts"] = null;
			}
			else
			{
				string emailAddress = Gardatra.UrlUtility.GetEmailAddress((string) bag["Email"]);

				ContactListHelper.InviteUnregisteredUser(
					emailAddress,
					(string) bag["Message"],
					(bool) bag["Resend"],
					SelectedGroups,
					selectedProposals
					);
			}
		}

		/// <summary>
		/// Success leads to the contact-added page. An invalid email or too many requests shows the
		/// warning page with a specific text, other errors are logged, and a cancellation changes
		/// no page.
		/// </summary>
		private void wcWaitInviteContact_EndProcess(object sender, WizardErrorEventArgs e)
		{
			if (e.Error == null)
			{
				wizardFirstLogin.CurrentStep = wsContactAdded;
			}
			else
			{
				if (!Gardatra.ExceptionUtility.IsCanceled(e.Error))
					
				{
					if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.InvalidEmailException)))
					{
						wcEndNotOK.Description = Messages.Message[ResWizardMain.AddContactWarningDescriptionInvalidEmail];
						wizardFirstLogin.CurrentStep = wsEndNotOK;
					}
					else if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(Gardatra.AlmeLor.TooManyRequestsException)))
					{
						wcEndNotOK.Description = Messages.Message[ResWizardMain.AddContactWarningDescriptionTooManyRequests];
						wizardFirstLogin.CurrentStep = wsEndNotOK;
					}
					else
					{
						ReportError(e.StateBag, e.Error);
						wizardFirstLogin.CurrentStep = wsEndError;
					}
				}
			}
		}

		/// <summary>
		/// Starts publishing on the waiting page. GrantSourceAccess changes the restricted flag
		/// only when the bag holds a bool: true clears SourceRestricted and false sets it. Progress
		/// handlers are attached before Apply so they see every stage;
		/// wcWaitSubmissionPublish_EndProcess detaches them.
		/// </summary>
		private void wcWaitSubmissionPublish_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			WizardStateBag bag = e.StateBag;

			EditSubmissionController controller = (EditSubmissionController) bag["Controller"];

			// Source access
			if (bag["GrantSourceAccess"] is bool)
			{
				if ((bool) bag["GrantSourceAccess"])
				{
					controller.AccessRights.Flags &= ~SubmissionFlags.SourceRestricted;
				}
				else
				{
					controller.AccessRights.Flags |= SubmissionFlags.SourceRestricted;
				}
			}

			controller.InformationGathering += new EventHandler(Controller_InformationGathering);
			controller.FileCreating += new EditablePhotoInfoPositionEventHandler(Controller_FileCreating);
			controller.FileConfigure += new RawOperationConfigureEventHandler(Controller_OnFileConfigure);
			controller.EventPublishing += new EventHandler(Controller_EventPublishing);
			controller.DatabaseUpdating += new EventHandler(Controller_DatabaseUpdating);
			controller.SourceModifying += new EditablePhotoInfoEventHandler(Controller_SourceModifying);
			controller.SourceNotModified += new EditablePhotoInfoEventHandler(Controller_SourceNotModified);

			// A controller with an edited submission shows the modify text; a new one shows the
			// create text.
			Submission editedSubmission = controller.EditedSubmission;
			if (editedSubmission != null)
			{
				wcWaitSubmissionPublish.Action = Messages.Message[ResWizardMain.EditEventActionModify];
			}
			else
			{
				wcWaitSubmissionPublish.Action = Messages.Message[ResWizardMain.AddEventActionCreate];
			}

			controller.Apply();
		}

		private delegate void SharedPhotoInfoDelegate(EditablePhotoInfo photoInfo);

		/// <summary>
		/// Copies the wizard's culture onto the thread raising the controller event, so
		/// culture-dependent lookups and formatting there match the wizard.
		/// </summary>
		private void EnsureCulture()
		{
			Thread.CurrentThread.CurrentCulture = wizardFirstLogin.CurrentCulture;
			Thread.CurrentThread.CurrentUICulture = wizardFirstLogin.CurrentCulture;
		}

		private void Controller_OnFileConfigure(object sender, RawOperationConfigureEventArgs e)
		{
			PhotoHelper.ConfigureDigitalNegative(e);
		}

		private void Controller_InformationGathering(object sender, EventArgs e)
		{
			EnsureCulture();

			wcWaitSubmissionPublish.Action = Messages.Message[ResWizardMain.AddEventActionGather];
		}

		private void Controller_FileCreating(object sender, EditablePhotoInfoPositionEventArgs e)
		{
			EnsureCulture();

			// Position and TotalCount also drive the bar with integer math: file 3 of 12 gives 300
			// / 12 = 25 percent.
			wcWaitSubmissionPublish.Action = string.Format(Messages.Message[ResWizardMain.AddEventActionCreateFile],
				Path.GetFileName(e.PhotoInfo.FilePath),
				e.Position,
				e.TotalCount
				);
			wcWaitSubmissionPublish.Position = (e.Position * 100) / e.TotalCount;
		}

		private void Controller_EventPublishing(object sender, EventArgs e)
		{
			EnsureCulture();

			wcWaitSubmissionPublish.Action = Messages.Message[ResWizardMain.AddEventActionPublish];
		}

		private void Controller_DatabaseUpdating(object sender, EventArgs e)
		{
			EnsureCulture();

			wcWaitSubmissionPublish.Action = Messages.Message[ResWizardMain.AddEventActionFinalize];
		}

		private void Controller_SourceModifying(object sender, EditablePhotoInfoEventArgs e)
		{
			EnsureCulture();
			wcWaitSubmissionPublish.Action = string.Format(Messages.Message[ResWizardMain.AddEventActionUpdateSource], Path.GetFileName(e.PhotoInfo.FilePath));
		}

		/// <summary>
		/// When raised off the control's thread, Control.Invoke runs the alert on the UI thread and
		/// waits until the message box is closed.
		/// </summary>
		private void Controller_SourceNotModified(object sender, EditablePhotoInfoEventArgs e)
		{
			if (wcWaitSubmissionPublish.InvokeRequired)
			{
				wcWaitSubmissionPublish.Invoke(new SharedPhotoInfoDelegate(ShowSourceAlert), new object[] {e.PhotoInfo});
			}
			else
			{
				ShowSourceAlert(e.PhotoInfo);
			}
		}

		private void ShowSourceAlert(EditablePhotoInfo photoInfo)
		{
			Form parentForm = wcWaitSubmissionPublish.ParentForm;

			MessageBox.Show(parentForm,
				string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResWizardMain.AddEventCannotModifySource], photoInfo.FilePath), Constants.ApplicationDisplayName,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Detaches the handlers added in BeginProcess; removing a new delegate of the same method
		/// and target takes the earlier one off. On success the added-photo count, when nonzero,
		/// replaces the default description. A photo-count error shows the edit warning if the user
		/// already has a submission on the destination event, else the add warning. Other errors
		/// are logged, and a cancellation cancels the controller.
		/// </summary>
		private void wcWaitSubmissionPublish_EndProcess(object sender, WizardErrorEventArgs e)
		{
			EditSubmissionController controller = (EditSubmissionController) e.StateBag["Controller"];

			if (controller != null)
			{
				controller.InformationGathering -= new EventHandler(Controller_InformationGathering);
				controller.FileCreating -= new EditablePhotoInfoPositionEventHandler(Controller_FileCreating);
				controller.FileConfigure -= new RawOperationConfigureEventHandler(Controller_OnFileConfigure);
				controller.EventPublishing -= new EventHandler(Controller_EventPublishing);
				controller.DatabaseUpdating -= new EventHandler(Controller_DatabaseUpdating);
				controller.SourceModifying -= new EditablePhotoInfoEventHandler(Controller_SourceModifying);
				controller.SourceNotModified -= new EditablePhotoInfoEventHandler(Controller_SourceNotModified);
			}

			if (e.Error == null)
			{
				if ((controller != null) && (controller.AddedPhotoCount != 0))
				{
					wcSubmissionAdded.Description = string.Format(CultureInfo.CurrentUICulture,
						Messages.Message[ResWizardMain.AddEventOkNewPhotosDescription],
						controller.AddedPhotoCount
						);
				}

				wizardFirstLogin.CurrentStep = wsSubmissionAdded;
			}
			else
			{
				if (!Gardatra.ExceptionUtility.IsCanceled(e.Error))
				{
					if (Gardatra.ExceptionUtility.HasInnerType(e.Error, typeof(AlmeLor.PhotoSharing.Data.InvalidPhotoCountException)))
					{
						if ((controller.DestinationEvent != null) &&
							(controller.DestinationEvent.Submissions[Context.Current.Session.User] != null))
						{
							wcEndNotOK.Title = Messages.Message[ResWizardMain.EditEventWarningTitle];
							wcEndNotOK.Description = Messages.Message[ResWizardMain.EditEventWarningDescription];
						}
						else
						{
							wcEndNotOK.Title = Messages.Message[ResWizardMain.AddEventWarningTitle];
							wcEndNotOK.Description = Messages.Message[ResWizardMain.AddEventWarningDescription];
						}

						wizardFirstLogin.CurrentStep = wsEndNotOK;
					}
					else
					{
						ReportError(e.StateBag, e.Error);
						wizardFirstLogin.CurrentStep = wsEndError;
					}
				}
				else
				{
					if (controller != null)
					{
						controller.Cancel();
					}
				}
			}
		}

		/// <summary>
		/// Reaching the final page records in settings that the wizard was completed.
		/// </summary>
		private void wcEnd_UpdateControls(object sender, WizardStateBagEventArgs e)
		{
			Settings.Handler.SetBoolValue("FirstLoginWizardDone", true);
		}

		/// <summary>
		/// Any error the wizard reports is logged with the bag contents and ends on the error page.
		/// </summary>
		private void wizardFirstLogin_Error(object sender, WizardErrorEventArgs e)
		{
			ReportError(e.StateBag, e.Error);
			wizardFirstLogin.CurrentStep = wsEndError;
		}





		/// <summary>
		/// Creates every page and its content control, adds the pages to the wizard in order, and
		/// sets each page's buttons and default Next and Previous links, which the Next and Back
		/// handlers override. The waiting pages offer no Back button. The group control writes its
		/// selection under "SelectedGroupsList" and the check control writes "GrantSourceAccess",
		/// which are the keys the BeginProcess handlers read.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wizardFirstLogin = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsWelcome = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWelcome = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsReplyRequests = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsAddContacts = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcAddContacts = new WizardChooseUserControl(this.components);
			this.wsChooseAction = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseAction = new Gardatra.Windows.Forms.Wizards.WizardChoiceControl(this.components);
			this.wsEnd = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEnd = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsSearchFriend = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcSearchFriend = new WizardLookupUserControl(this.components);
			this.wsWaitLookupUser = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitLookupUser = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsChooseUser = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseUser = new WizardChooseUserControl(this.components);
			this.wsChooseGroups = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseGroups = new WizardChooseUserGroupsControl(this.components);
			this.wsChooseContacts = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseContacts = new Gardatra.Windows.Forms.Wizards.WizardChooseItemsControl(this.components);
			this.wsWaitInviteContact = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitInviteContact = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsContactAdded = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcContactAdded = new Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl(this.components);
			this.wsInviteFriend = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcInviteFriend = new WizardInviteFriendControl(this.components);
			this.wsEndNotOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEndNotOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wsEndError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcEndError = new WizardBugReportControl(this.components);
			this.wsSubmissionFolder = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcSubmissionFolder = new WizardChooseSubmissionFolderControl(this.components);
			this.wsSubmissionDate = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcSubmissionDate = new WizardEventDatesControl(this.components);
			this.wsSubmissionName = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcSubmissionName = new WizardEventNameControl(this.components);
			this.wsSubmissionSecurity = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcSubmissionSecurity = new WizardSubmissionSecurityControl(this.components);
			this.wsWaitSubmissionPublish = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitSubmissionPublish = new Gardatra.Windows.Forms.Wizards.WizardAsyncProgressControl(this.components);
			this.wsSubmissionAdded = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcSubmissionAdded = new Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl(this.components);
			this.wsSubmissionLicense = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseLicense = new WizardChooseLicenseControl(this.components);
			this.wsSubmissionOptions = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcGrantSourceAccess = new Gardatra.Windows.Forms.Wizards.WizardCheckControl(this.components);
			this.wsSubmissionStamp = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChooseStamp = new WizardChooseStampControl(this.components);
			this.wcReplyRequest = new WizardReplyRequestControl(this.components);
			// 
			// wizardFirstLogin
			// 
			this.wizardFirstLogin.Steps.Add(this.wsWelcome);
			this.wizardFirstLogin.Steps.Add(this.wsReplyRequests);
			this.wizardFirstLogin.Steps.Add(this.wsAddContacts);
			this.wizardFirstLogin.Steps.Add(this.wsChooseAction);
			this.wizardFirstLogin.Steps.Add(this.wsSearchFriend);
			this.wizardFirstLogin.Steps.Add(this.wsWaitLookupUser);
			this.wizardFirstLogin.Steps.Add(this.wsChooseUser);
			this.wizardFirstLogin.Steps.Add(this.wsInviteFriend);
			this.wizardFirstLogin.Steps.Add(this.wsChooseGroups);
			this.wizardFirstLogin.Steps.Add(this.wsChooseContacts);
			this.wizardFirstLogin.Steps.Add(this.wsWaitInviteContact);
			this.wizardFirstLogin.Steps.Add(this.wsContactAdded);
			this.wizardFirstLogin.Steps.Add(this.wsEnd);
			this.wizardFirstLogin.Steps.Add(this.wsEndNotOK);
			this.wizardFirstLogin.Steps.Add(this.wsEndError);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionFolder);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionDate);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionName);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionSecurity);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionLicense);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionOptions);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionStamp);
			this.wizardFirstLogin.Steps.Add(this.wsWaitSubmissionPublish);
			this.wizardFirstLogin.Steps.Add(this.wsSubmissionAdded);
			this.wizardFirstLogin.Title = null;
			this.wizardFirstLogin.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardFirstLogin_Next);
			this.wizardFirstLogin.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardFirstLogin_Error);
			this.wizardFirstLogin.Back += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardFirstLogin_Back);
			this.wizardFirstLogin.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardFirstLogin_Begin);
			//
			// wsWelcome
			//
			this.wsWelcome.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsWelcome.Content = this.wcWelcome;
			this.wsWelcome.Next = this.wsReplyRequests;
			// 
			// wcWelcome
			// 
			this.wcWelcome.BackColor = System.Drawing.Color.White;
			this.wcWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcWelcome.Location = new System.Drawing.Point(447, 91);
			this.wcWelcome.Name = "wcWelcome";
			this.wcWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcWelcome.TabIndex = 0;
			//
			// wsReplyRequests
			//
			this.wsReplyRequests.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsReplyRequests.Content = this.wcReplyRequest;
			this.wsReplyRequests.Next = this.wsAddContacts;
			//
			// wsAddContacts
			//
			this.wsAddContacts.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsAddContacts.Content = this.wcAddContacts;
			this.wsAddContacts.Next = this.wsChooseAction;


			// 
			// wcAddContacts
			// 
			this.wcAddContacts.BackColor = System.Drawing.SystemColors.Control;
			this.wcAddContacts.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcAddContacts.ErrorOnEmptySelection = false;
			this.wcAddContacts.Location = new System.Drawing.Point(501, 17);
			this.wcAddContacts.Name = "wcAddContacts";
			this.wcAddContacts.Size = new System.Drawing.Size(495, 312);
			this.wcAddContacts.TabIndex = 0;
			// 
			// wcReplyRequest
			// 
			this.wcReplyRequest.BackColor = System.Drawing.SystemColors.Control;
			this.wcReplyRequest.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcReplyRequest.Location = new System.Drawing.Point(448, 128);
			this.wcReplyRequest.Name = "wcReplyRequest";
			this.wcReplyRequest.Size = new System.Drawing.Size(495, 312);
			this.wcReplyRequest.TabIndex = 0;

			//
			// wsChooseAction
			//
			this.wsChooseAction.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsChooseAction.Content = this.wcChooseAction;
			this.wsChooseAction.Next = this.wsEnd;
			// 
			// wcChooseAction
			// 
			this.wcChooseAction.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseAction.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseAction.Choices = int.Parse("3");
			this.wcChooseAction.Location = new System.Drawing.Point(254, 54);
			this.wcChooseAction.Name = "wcChooseAction";
			this.wcChooseAction.Size = new System.Drawing.Size(495, 312);
			this.wcChooseAction.TabIndex = 0;
			this.wcChooseAction.UpdateControls += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcChooseAction_UpdateControls);
			// 
			// wsEnd
			//
			this.wsEnd.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsEnd.Content = this.wcEnd;
			// 
			// wcEnd
			// 
			this.wcEnd.BackColor = System.Drawing.Color.White;
			this.wcEnd.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEnd.Location = new System.Drawing.Point(170, 54);
			this.wcEnd.Name = "wcEnd";
			this.wcEnd.Size = new System.Drawing.Size(495, 312);
			this.wcEnd.TabIndex = 0;
			this.wcEnd.UpdateControls += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcEnd_UpdateControls);
			//
			// wsSearchFriend
			//
			this.wsSearchFriend.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSearchFriend.Content = this.wcSearchFriend;
			this.wsSearchFriend.Next = this.wsWaitLookupUser;
			this.wsSearchFriend.Previous = this.wsChooseAction;
			// 
			// wcSearchFriend
			// 
			this.wcSearchFriend.BackColor = System.Drawing.SystemColors.Control;
			this.wcSearchFriend.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcSearchFriend.Location = new System.Drawing.Point(502, 54);
			this.wcSearchFriend.Name = "wcSearchFriend";
			this.wcSearchFriend.Size = new System.Drawing.Size(495, 312);
			this.wcSearchFriend.TabIndex = 0;
			//
			// wsWaitLookupUser
			//
			this.wsWaitLookupUser.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.None;
			this.wsWaitLookupUser.Content = this.wcWaitLookupUser;
			this.wsWaitLookupUser.Next = this.wsChooseUser;
			// 
			// wcWaitLookupUser
			// 
			this.wcWaitLookupUser.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitLookupUser.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitLookupUser.Location = new System.Drawing.Point(17, 91);
			this.wcWaitLookupUser.Name = "wcWaitLookupUser";
			this.wcWaitLookupUser.Size = new System.Drawing.Size(495, 312);
			this.wcWaitLookupUser.TabIndex = 0;
			this.wcWaitLookupUser.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitLookupUser_BeginProcess);
			this.wcWaitLookupUser.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitLookupUser_EndProcess);
			//
			// wsChooseUser
			//
			this.wsChooseUser.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsChooseUser.Content = this.wcChooseUser;
			this.wsChooseUser.Next = this.wsChooseGroups;
			this.wsChooseUser.Previous = this.wsSearchFriend;
			// 
			// wcChooseUser
			// 
			this.wcChooseUser.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseUser.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseUser.Location = new System.Drawing.Point(831, 91);
			this.wcChooseUser.Name = "wcChooseUser";
			this.wcChooseUser.Size = new System.Drawing.Size(495, 312);
			this.wcChooseUser.TabIndex = 0;
			//
			// wsChooseGroups
			//
			this.wsChooseGroups.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsChooseGroups.Content = this.wcChooseGroups;
			this.wsChooseGroups.Next = this.wsChooseContacts;
			this.wsChooseGroups.Previous = this.wsChooseUser;
			// 
			// wcChooseGroups
			// 
			this.wcChooseGroups.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseGroups.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseGroups.Location = new System.Drawing.Point(772, 17);
			this.wcChooseGroups.Name = "wcChooseGroups";
			this.wcChooseGroups.Size = new System.Drawing.Size(495, 312);
			this.wcChooseGroups.StateBagSelectedItemsTag = "SelectedGroupsList";
			this.wcChooseGroups.TabIndex = 0;
			//
			// wsChooseContacts
			//
			this.wsChooseContacts.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsChooseContacts.Content = this.wcChooseContacts;
			this.wsChooseContacts.Next = this.wsWaitInviteContact;
			this.wsChooseContacts.Previous = this.wsChooseGroups;
			// 
			// wcChooseContacts
			// 
			this.wcChooseContacts.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseContacts.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseContacts.Location = new System.Drawing.Point(196, 17);
			this.wcChooseContacts.Name = "wcChooseContacts";
			this.wcChooseContacts.Size = new System.Drawing.Size(495, 312);
			this.wcChooseContacts.TabIndex = 0;
			// 
			// wsWaitInviteContact
			//
			this.wsWaitInviteContact.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsWaitInviteContact.Content = this.wcWaitInviteContact;
			this.wsWaitInviteContact.Next = this.wsContactAdded;
			// 
			// wcWaitInviteContact
			// 
			this.wcWaitInviteContact.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitInviteContact.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitInviteContact.Location = new System.Drawing.Point(632, 54);
			this.wcWaitInviteContact.Name = "wcWaitInviteContact";
			this.wcWaitInviteContact.Size = new System.Drawing.Size(495, 312);
			this.wcWaitInviteContact.TabIndex = 0;
			this.wcWaitInviteContact.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitInviteContact_BeginProcess);
			this.wcWaitInviteContact.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitInviteContact_EndProcess);
			// 
			// wsContactAdded
			//
			this.wsContactAdded.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsContactAdded.Content = this.wcContactAdded;
			this.wsContactAdded.Next = this.wsSearchFriend;
			// 
			// wcContactAdded
			// 
			this.wcContactAdded.BackColor = System.Drawing.Color.White;
			this.wcContactAdded.Choices = int.Parse("2");
			this.wcContactAdded.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcContactAdded.Location = new System.Drawing.Point(786, 54);
			this.wcContactAdded.Name = "wcContactAdded";
			this.wcContactAdded.Size = new System.Drawing.Size(495, 312);
			this.wcContactAdded.TabIndex = 0;
			// 
			// wsInviteFriend
			//
			this.wsInviteFriend.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsInviteFriend.Content = this.wcInviteFriend;
			this.wsInviteFriend.Next = this.wsChooseGroups;
			this.wsInviteFriend.Previous = this.wsSearchFriend;
			// 
			// wcInviteFriend
			// 
			this.wcInviteFriend.BackColor = System.Drawing.SystemColors.Control;
			this.wcInviteFriend.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcInviteFriend.Location = new System.Drawing.Point(707, 91);
			this.wcInviteFriend.Name = "wcInviteFriend";
			this.wcInviteFriend.Size = new System.Drawing.Size(495, 312);
			this.wcInviteFriend.TabIndex = 0;
			// 
			// wsEndNotOK
			//
			this.wsEndNotOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsEndNotOK.Content = this.wcEndNotOK;
			// 
			// wcEndNotOK
			// 
			this.wcEndNotOK.BackColor = System.Drawing.Color.White;
			this.wcEndNotOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEndNotOK.Location = new System.Drawing.Point(386, 54);
			this.wcEndNotOK.Name = "wcEndNotOK";
			this.wcEndNotOK.Size = new System.Drawing.Size(495, 312);
			this.wcEndNotOK.TabIndex = 0;
			//
			// wsEndError
			//
			this.wsEndError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsEndError.Content = this.wcEndError;
			// 
			// wcEndError
			// 
			this.wcEndError.BackColor = System.Drawing.Color.White;
			this.wcEndError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcEndError.Location = new System.Drawing.Point(920, 54);
			this.wcEndError.Name = "wcEndError";
			this.wcEndError.Size = new System.Drawing.Size(495, 312);
			this.wcEndError.TabIndex = 0;
			// 
			// wsSubmissionFolder
			//
			this.wsSubmissionFolder.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionFolder.Content = this.wcSubmissionFolder;
			this.wsSubmissionFolder.Next = this.wsSubmissionDate;
			this.wsSubmissionFolder.Previous = this.wsChooseAction;
			// 
			// wcSubmissionFolder
			// 
			this.wcSubmissionFolder.BackColor = System.Drawing.SystemColors.Control;
			this.wcSubmissionFolder.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcSubmissionFolder.Location = new System.Drawing.Point(295, 91);
			this.wcSubmissionFolder.Name = "wcSubmissionFolder";
			this.wcSubmissionFolder.Size = new System.Drawing.Size(495, 312);
			this.wcSubmissionFolder.TabIndex = 0;
			// 
			// wsSubmissionDate
			//
			this.wsSubmissionDate.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionDate.Content = this.wcSubmissionDate;
			this.wsSubmissionDate.Next = this.wsSubmissionName;
			this.wsSubmissionDate.Previous = this.wsSubmissionFolder;
			// 
			// wcSubmissionDate
			// 
			this.wcSubmissionDate.BackColor = System.Drawing.SystemColors.Control;
			this.wcSubmissionDate.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcSubmissionDate.Location = new System.Drawing.Point(628, 17);
			this.wcSubmissionDate.Name = "wcSubmissionDate";
			this.wcSubmissionDate.Size = new System.Drawing.Size(495, 312);
			this.wcSubmissionDate.TabIndex = 0;
			// 
			// wsSubmissionName
			//
			this.wsSubmissionName.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionName.Content = this.wcSubmissionName;
			this.wsSubmissionName.Next = this.wsSubmissionSecurity;
			this.wsSubmissionName.Previous = this.wsSubmissionDate;
			// 
			// wcSubmissionName
			// 
			this.wcSubmissionName.BackColor = System.Drawing.SystemColors.Control;
			this.wcSubmissionName.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcSubmissionName.Location = new System.Drawing.Point(557, 91);
			this.wcSubmissionName.Name = "wcSubmissionName";
			this.wcSubmissionName.Size = new System.Drawing.Size(495, 312);
			this.wcSubmissionName.TabIndex = 0;
			//
			// wsSubmissionSecurity
			//
			this.wsSubmissionSecurity.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionSecurity.Content = this.wcSubmissionSecurity;
			this.wsSubmissionSecurity.Next = this.wsWaitSubmissionPublish;
			this.wsSubmissionSecurity.Previous = this.wsSubmissionName;
			// 
			// wcSubmissionSecurity
			// 
			this.wcSubmissionSecurity.BackColor = System.Drawing.SystemColors.Control;
			this.wcSubmissionSecurity.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcSubmissionSecurity.Location = new System.Drawing.Point(340, 17);
			this.wcSubmissionSecurity.Name = "wcSubmissionSecurity";
			this.wcSubmissionSecurity.Size = new System.Drawing.Size(495, 312);
			this.wcSubmissionSecurity.TabIndex = 0;
			//
			// wsWaitSubmissionPublish
			//
			this.wsWaitSubmissionPublish.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsWaitSubmissionPublish.Content = this.wcWaitSubmissionPublish;
			this.wsWaitSubmissionPublish.Next = this.wsSubmissionAdded;
			// 
			// wcWaitSubmissionPublish
			// 
			this.wcWaitSubmissionPublish.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitSubmissionPublish.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitSubmissionPublish.Location = new System.Drawing.Point(17, 17);
			this.wcWaitSubmissionPublish.Name = "wcWaitSubmissionPublish";
			this.wcWaitSubmissionPublish.Position = 0;
			this.wcWaitSubmissionPublish.Size = new System.Drawing.Size(495, 312);
			this.wcWaitSubmissionPublish.TabIndex = 0;
			this.wcWaitSubmissionPublish.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitSubmissionPublish_BeginProcess);
			this.wcWaitSubmissionPublish.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitSubmissionPublish_EndProcess);
			// 
			// wsSubmissionAdded
			//
			this.wsSubmissionAdded.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionAdded.Content = this.wcSubmissionAdded;
			this.wsSubmissionAdded.Next = this.wsSubmissionFolder;
			// 
			// wcSubmissionAdded
			// 
			this.wcSubmissionAdded.BackColor = System.Drawing.Color.White;
			this.wcSubmissionAdded.Choices = int.Parse("2");
			this.wcSubmissionAdded.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcSubmissionAdded.Location = new System.Drawing.Point(17, 54);
			this.wcSubmissionAdded.Name = "wcSubmissionAdded";
			this.wcSubmissionAdded.Size = new System.Drawing.Size(495, 312);
			this.wcSubmissionAdded.TabIndex = 0;
			//
			// wsSubmissionLicense
			//
			this.wsSubmissionLicense.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionLicense.Content = this.wcChooseLicense;
			this.wsSubmissionLicense.Next = this.wsSubmissionOptions;
			this.wsSubmissionLicense.Previous = this.wsSubmissionSecurity;
			// 
			// wcChooseLicense
			// 
			this.wcChooseLicense.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseLicense.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseLicense.Location = new System.Drawing.Point(150, 128);
			this.wcChooseLicense.Name = "wcChooseLicense";
			this.wcChooseLicense.Size = new System.Drawing.Size(495, 312);
			this.wcChooseLicense.TabIndex = 0;
			//
			// wsSubmissionOptions
			//
			this.wsSubmissionOptions.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionOptions.Content = this.wcGrantSourceAccess;
			this.wsSubmissionOptions.Next = this.wsSubmissionStamp;
			this.wsSubmissionOptions.Previous = this.wsSubmissionLicense;
			// 
			// wcGrantSourceAccess
			// 
			this.wcGrantSourceAccess.BackColor = System.Drawing.SystemColors.Control;
			this.wcGrantSourceAccess.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcGrantSourceAccess.Location = new System.Drawing.Point(288, 128);
			this.wcGrantSourceAccess.Name = "wcGrantSourceAccess";
			this.wcGrantSourceAccess.Size = new System.Drawing.Size(495, 312);
			this.wcGrantSourceAccess.StateBagCheckTag = "GrantSourceAccess";
			this.wcGrantSourceAccess.TabIndex = 0;
			//
			// wsSubmissionStamp
			//
			this.wsSubmissionStamp.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Quit;
			this.wsSubmissionStamp.Content = this.wcChooseStamp;
			this.wsSubmissionStamp.Next = this.wsWaitSubmissionPublish;
			this.wsSubmissionStamp.Previous = this.wsSubmissionOptions;
			// 
			// wcChooseStamp
			// 
			this.wcChooseStamp.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseStamp.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseStamp.Location = new System.Drawing.Point(17, 128);
			this.wcChooseStamp.Name = "wcChooseStamp";
			this.wcChooseStamp.Size = new System.Drawing.Size(495, 312);
			this.wcChooseStamp.TabIndex = 0;
		}
	}
}
