/*
 * Walks the user through pending incoming invitations one at a time, always treating the first
 * entry of requestingContacts as the current one. Show fills the list, sets the step texts and can
 * skip the welcome step. The Next handler acts on the chosen reply (0 later, 1 accept, 2 refuse):
 * accepting goes through the groups step, which accepts the invitation, and then the add-contacts
 * step, which sends invitations to the offered users. After each answered invitation
 * SetNextRequestingContact drops it and either loops the completion step back to the reply step or
 * ends the wizard. Failures are logged by ReportReplyRequestError and routed to the error step.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Wizards;
using Gardatra.AlmeLor;

using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.Collections;
using AlmeLor.Diagnostics;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Wizard that lets the user reply to incoming contact requests.
	/// </summary>
	public class ReplyRequestWizard : Component
	{
		#region Fields

		/// <summary>
		/// Queue of IncomingInvitation objects still to answer; index 0 is the one being handled,
		/// and SetNextRequestingContact removes it once handled. Assigned only by Show.
		/// </summary>
		private System.Collections.ArrayList requestingContacts;

		private System.ComponentModel.IContainer components;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteOK;
		private WizardBugReportControl wcCompleteError;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl wcChoiceWelcome;
		private WizardChooseUserGroupsControl wcChooseGroups;
		private WizardChooseUserControl wcAddContacts;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteNotOK;

		private Gardatra.Windows.Forms.Wizards.WizardStep wsRRCompleteNotOK;
		private Gardatra.Windows.Forms.Wizards.Wizard wizardReplyRequest;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRRChooseGroups;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRRAddContacts;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRRCompleteOK;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRRCompleteError;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRRWelcomeMultiple;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRRChooseReply;
		private WizardReplyRequestControl wcReplyRequest;
		#endregion
		
		#region Constructors

		/// <summary>
		/// Passes null, so the component is not registered with any container.
		/// </summary>
		public ReplyRequestWizard()
			: this (null)
		{
		}
		
		/// <summary>
		/// A given container takes ownership of this component; InitializeComponent then builds
		/// every step and control into the private components container.
		/// </summary>
		public ReplyRequestWizard(IContainer container) 
		{
			if (container != null)
			{
				container.Add(this);
			}

			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region Component behavior

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the wizard, steps and controls built in InitializeComponent, so they
			// are released only on explicit disposal.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Methods

		public DialogResult Show(IWin32Window parent)
		{
			// Copies the session's incoming invitations into a new ArrayList, so removing handled
			// entries later does not alter the session's own collection; the welcome step is
			// shown.
			return this.Show(parent, new ArrayList(Context.Current.Session.ContactList.IncomingInvitations), true);
		}

		/// <summary>
		/// A single invitation skips the welcome step and opens directly on the reply choice.
		/// </summary>
		public DialogResult Show(IWin32Window parent, IncomingInvitation invitation)
		{
			ArrayList requestingContacts = new ArrayList();
			requestingContacts.Add(invitation);
			
			return this.Show(parent, requestingContacts, false);
		}

		/// <summary>
		/// Shared entry point: an empty list returns OK at once without opening the wizard;
		/// contacts must not be null.
		/// </summary>
		DialogResult Show(IWin32Window parent, ArrayList contacts, bool showWelcome)
		{
			if (contacts.Count == 0)
			{
				// nothing to show
				return DialogResult.OK;
			}

			// Store the list of contacts requesting to validate the handshake
			this.requestingContacts = contacts;
			
			// Update the UI
			
			wcChoiceWelcome.Title = Messages.Message[ResWizardMain.ReplyRequestWelcomeTitle];
			wcChoiceWelcome.Description = Messages.Message[ResWizardMain.ReplyRequestWelcomeDescription];
			// Overrides the three choices set in InitializeComponent; the Next handler closes the
			// wizard when the second choice is picked.
			wcChoiceWelcome.Choices = 2;
			wcChoiceWelcome.DefaultChoice = 1;
			wcChoiceWelcome.Choice1 = Messages.Message[ResWizardMain.ReplyRequestWelcomeNow];
			wcChoiceWelcome.Choice2 = Messages.Message[ResWizardMain.ReplyRequestWelcomeLater];
			
			wizardReplyRequest.Title = Messages.Message[ResWizardMain.ReplyRequestWizard];
			
			// Caps how many identities can be selected on the add-contacts step at 12.
			wcAddContacts.MaximumSelectionLength = 12;		

			wcChooseGroups.EmptyListDescription = Messages.Message[ResWizardMain.AddContactGroupsEmpty];
			wcChooseGroups.ListTitle = Messages.Message[ResWizardMain.AddContactGroupsList];
			// Must follow the assignment of requestingContacts, since it reads the first
			// invitation for the groups text.
			this.UpdateGroupStep();

			wcCompleteNotOK.Title = Messages.Message[ResWizardMain.ReplyRequestNotOkTitle];
			// Reset on every Show because the too-many-requests path writes a warning here.
			wcCompleteNotOK.Description = string.Empty;
			
			wcCompleteError.Title = Messages.Message[ResWizardMain.ReplyRequestErrorTitle];
			wcCompleteError.Description = Messages.Message[ResWizardMain.ReplyRequestErrorDescription];

			if (!showWelcome)
			{
				// Otherwise the wizard starts at its first step, the welcome page.
				this.wizardReplyRequest.CurrentStep = wsRRChooseReply;
			}
			
			return this.wizardReplyRequest.Show(parent);
		}
		
		/// <summary>
		/// Returns the head of the queue, or null before Show or once every invitation is handled.
		/// </summary>
		IncomingInvitation GetCurrentIncomingInvitation()
		{
			if (this.requestingContacts == null || this.requestingContacts.Count == 0)
			{
				return null;
			}
			else 
			{
				return (IncomingInvitation)requestingContacts[0];
			}
		}

		private void UpdateGroupStep()
		{
			IncomingInvitation ii = GetCurrentIncomingInvitation();
			if (ii != null)
			{
				// The localized pattern receives nickname, first name and last name in that order;
				// with no invitation left the previous text stays.
				wcChooseGroups.ListDescription = string.Format(CultureInfo.CurrentUICulture, 
					Messages.Message[ResWizardMain.ReplyRequestGroupsDescription], 
					ii.Nickname, ii.FirstName, ii.LastName);
				wcChooseGroups.NextStepDescription = string.Empty;
			}
		}

		/// <summary>
		/// Writes an error log describing how far the reply got: step 0 is a wizard error, 1 the
		/// reply choice, 2 the groups step, 3 the invite step, and each level also logs everything
		/// below it. For example step 2 logs the step, the contact, the response and the group
		/// count. The catch-all at the end keeps logging failures from escaping into the Next
		/// handler.
		/// </summary>
		private static void ReportReplyRequestError(WizardStateBag bag, int step, IncomingInvitation incomingInvitation, Exception e)
		{
			try 
			{
				// Understand what is going wrong
				Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "AcceptRequest");
				LogUtility.WriteState(log);

				// Store some info about the current request
				log.WriteMessage("AcceptRequest", string.Format(CultureInfo.InvariantCulture,"Step : {0}", step));
				if (step >= 1)
				{
					if (incomingInvitation != null)
					{
						log.WriteMessage("AcceptRequest", string.Format(CultureInfo.InvariantCulture,"Requesting contact : {0}, Id : {1}", incomingInvitation.Nickname, incomingInvitation.UserId));
					} 
					else 
					{
						log.WriteMessage("AcceptRequest", "Requesting contact : invalid");
					}
					// Type checks guard against missing or wrong-typed bag entries so the logging
					// itself cannot fail on a cast.
					if (bag["ReplyResult"] is int)
					{
						log.WriteMessage("AcceptRequest", string.Format(CultureInfo.InvariantCulture,"Selected response : {0}", (int)bag["ReplyResult"]));
					} 
					else 
					{
						log.WriteMessage("AcceptRequest", "Selected response : Invalid");
					}
				}

				if (step >= 2)
				{
					if (bag["SelectedGroupsList"] is ICollection)
					{
						log.WriteMessage("AcceptRequest", string.Format(CultureInfo.InvariantCulture,"Groups : {0}", ((ICollection)bag["SelectedGroupsList"]).Count));
					} 
					else 
					{
						log.WriteMessage("AcceptRequest", "Groups : invalid");
					}
				}

				if (step >= 3)
				{
					if (bag["SelectedContacts"] is UntrustedIdentityIdedList)
					{
						log.WriteMessage("AcceptRequest", string.Format(CultureInfo.InvariantCulture,"Invite contacts : {0}", ((UntrustedIdentityIdedList)bag["SelectedContacts"]).Count));
					} 
					else 
					{
						log.WriteMessage("AcceptRequest", "Invite contacts : invalid");
					}
					// Written as-is; a missing message formats as empty text.
					log.WriteMessage("AcceptRequest", string.Format(CultureInfo.InvariantCulture,"Message : {0}", bag["Message"]));
				}

				// Log the error
				string error = "An error occurred while accepting a request";
				// e is null when a non-CLS exception was caught; the log is then placed in the bag
				// under "BugReport" for the error step.
				log.WriteError("AcceptRequest", error, e);
				// Propose to send a bug report
				bag["BugReport"] = log;
			}
			catch
			{			
			}		
		}
		#endregion		
		#region Events
		/// <summary>
		/// Publishes the current invitation in the state bag under "RequestingContact" when the
		/// wizard begins.
		/// </summary>
		private void wizardReplyRequest_Begin(object sender, WizardEventArgs e)
		{
			// Always keep the state updated
			e.StateBag["RequestingContact"] = GetCurrentIncomingInvitation();
		}

		/// <summary>
		/// Picks the next step from the current one; a NewStep left unchanged follows the step's
		/// configured Next.
		/// </summary>
		private void wizardReplyRequest_Next(object sender, WizardStepEventArgs e)
		{
			// We don't want to cancel
			if (e.Cancel)
			{
				// Another handler already cancelled the move, so nothing is done.
				return;
			}
			// Welcome pages
			if (e.Step == this.wsRRWelcomeMultiple)
			{
				// Choice 2 ends the wizard immediately by setting no next step.
				if ((int)e.StateBag["WelcomeChoice"] == 2)
				{
					// CLoses the wizard
					e.NewStep = null;
					return;
				}
			}

			else if (e.Step == this.wsRRChooseReply)
			{
				// Reply codes match the labels in SetNextRequestingContact: 0 later, 1 accept, 2
				// refuse.
				int reply = (int)e.StateBag["ReplyResult"];
				
				switch (reply)
				{
					// Later only drops the invitation from this session's queue without answering
					// it.
					case 0:
						SetNextRequestingContact(reply, e.StateBag);
						e.NewStep = this.wsRRCompleteOK;
						break;
					// Acceptance itself happens when leaving the groups step.
					case 1:
						e.NewStep = this.wsRRChooseGroups;
						break;
					case 2:
						IncomingInvitation invitation = GetCurrentIncomingInvitation();
						try 
						{
							// Refusal runs before the queue advances, so on failure the invitation
							// is still current and named in the log.
							invitation.Refuse();
							SetNextRequestingContact(reply, e.StateBag);
							e.NewStep = this.wsRRCompleteOK;
						}
						catch (Exception ex)
						{
							ReportReplyRequestError(wizardReplyRequest.StateBag, 1, GetCurrentIncomingInvitation(), ex);
							e.NewStep = this.wsRRCompleteError;
						}
						catch
						{
							ReportReplyRequestError(wizardReplyRequest.StateBag, 1, GetCurrentIncomingInvitation(), null);
							e.NewStep = this.wsRRCompleteError;
						}
						break;
				}	

			}
			// Choose groups
			else if (e.Step == this.wsRRChooseGroups)
			{
				try 
				{
					// wcChooseGroups stores its selection under this key, as set by its
					// StateBagSelectedItemsTag.
					ICollection groups = (ICollection)e.StateBag["SelectedGroupsList"];

					UntrustedIdentityIdedList ids = new UntrustedIdentityIdedList();

					// Groups must be added to the controller before its Accept call finalizes the
					// friendship.
					AcceptInvitationController controller = GetCurrentIncomingInvitation().Accept();
					
					// Assign groups to the user
					foreach (Group any in groups)
					{
						controller.AddGroup(any);
					}

					// Accept unit here : if exception is thrown in the auto-invitation
					// the user croul already retry to accept

					// Accept friendship
					controller.Accept();

					// List of users to invite
					foreach (UntrustedIdentity identity in controller.UntrustedIdentities)
					{
						// Only user identities are offered for invitation; other identity types
						// are skipped.
						if (identity.IdentityType == IdentityType.User)
						{
							ids.Add(identity);
						}
					}					

					// With users to offer, NewStep stays unchanged and the wizard proceeds to
					// wsRRAddContacts with "SearchResults"; the invitation is dequeued there
					// instead of here.
					if (ids.Count != 0)
					{
						// Go to the let's invite people screen
						e.StateBag["SearchResults"] = ids;
					}
					else 
					{
						SetNextRequestingContact((int)e.StateBag["ReplyResult"], e.StateBag);
						e.NewStep = this.wsRRCompleteOK;
					}
				}
				catch (Exception ex)
				{
					ReportReplyRequestError(wizardReplyRequest.StateBag, 2, GetCurrentIncomingInvitation(), ex);
					e.NewStep = this.wsRRCompleteError;
				}
				catch
				{
					ReportReplyRequestError(wizardReplyRequest.StateBag, 2, GetCurrentIncomingInvitation(), null);
					e.NewStep = this.wsRRCompleteError;
				}	
			}
			else if (e.Step == this.wsRRAddContacts)
			{
				try 
				{
					// A null selection is allowed (ErrorOnEmptySelection is false) and simply
					// sends no invitations.
					UntrustedIdentityIdedList ids = (UntrustedIdentityIdedList)e.StateBag["SelectedContacts"];
					if (ids != null)
					{
						string message = (string)e.StateBag["Message"];
						
						// One controller sends every invitation, each with the same message text.
						InviteUserController controller = Context.Current.Session.ContactList.InviteUser();

						// Invite the selected users
						foreach (UntrustedIdentity identity in ids)
						{
							controller.InviteUser(identity, message);
						}
					}

					// Dequeues the accepted invitation; the default Next then leads to
					// wsRRCompleteOK.
					SetNextRequestingContact((int)e.StateBag["ReplyResult"], e.StateBag);
				}
				catch (TooManyRequestsException)
				{
					// append a warning
					wcCompleteNotOK.Description = Messages.Message[ResWizardMain.ReplyRequestWarningDescriptionTooManyRequests];
					// Shows the warning on the finish-only step; the queue is not advanced, so the
					// invitation stays at the head.
					e.NewStep = this.wsRRCompleteNotOK;
				}
				catch (Exception ex)
				{
					ReportReplyRequestError(wizardReplyRequest.StateBag, 3, GetCurrentIncomingInvitation(), ex);
					e.NewStep = this.wsRRCompleteError;
				}
				catch
				{
					ReportReplyRequestError(wizardReplyRequest.StateBag, 3, GetCurrentIncomingInvitation(), null);
					e.NewStep = this.wsRRCompleteError;
				}	
			}		
		}

		/// <summary>
		/// Removes the head of the queue, sets the completion texts for the reason, then rewires
		/// the completion step; the queue must not be empty or RemoveAt throws.
		/// </summary>
		void SetNextRequestingContact(int reason, WizardStateBag stateBag)
		{
			this.requestingContacts.RemoveAt(0);
			
			switch (reason)
			{
				case 0: // Later
						wcCompleteOK.Title = Messages.Message[ResWizardMain.ReplyRequestOkLaterTitle];
						wcCompleteOK.Description = Messages.Message[ResWizardMain.ReplyRequestOkLaterDescription];
					break;
				case 1: // Friend
					wcCompleteOK.Title = Messages.Message[ResWizardMain.ReplyRequestOkAcceptTitle];
					wcCompleteOK.Description = Messages.Message[ResWizardMain.ReplyRequestOkAcceptDescription];
					break;
				case 2: // Refuse
					wcCompleteOK.Title = Messages.Message[ResWizardMain.ReplyRequestOkRefuseTitle];
					wcCompleteOK.Description = Messages.Message[ResWizardMain.ReplyRequestOkRefuseDescription];
					break;
			} 
			
			// No more requesting contact
			if (requestingContacts.Count == 0)
			{	
				// Allows to finish corretly the wizard
				stateBag["RequestingContact"] = null;
				
				// Does not allow to set the last choice (yes)
				wsRRCompleteOK.Buttons = WizardButtons.Finish;
				// Clearing Next makes the completion step the last one.
				wsRRCompleteOK.Next = null;				
			}
			// Repeat for a second contact
			else
			{
				// State bag backup
				stateBag["RequestingContact"] = GetCurrentIncomingInvitation();
				
				// The user can write a request for a second request
				wsRRCompleteOK.Buttons = WizardButtons.Next | WizardButtons.Cancel;
				// Loops back to the reply choice for the next invitation; the welcome step is not
				// repeated.
				wsRRCompleteOK.Next = wsRRChooseReply;
			}
			
			// Update the description to show the new request user
			UpdateGroupStep();
		}
		
		/// <summary>
		/// Errors raised by the wizard itself are logged as step 0 and jump straight to the error
		/// step.
		/// </summary>
		private void wizardReplyRequest_Error(object sender, WizardErrorEventArgs e)
		{
			ReportReplyRequestError(e.StateBag, 0, GetCurrentIncomingInvitation(), e.Error);
			this.wizardReplyRequest.CurrentStep = this.wsRRCompleteError;
		}

		#endregion

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wcCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wcCompleteError = new WizardBugReportControl(this.components);
			this.wcChoiceWelcome = new Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl(this.components);
			this.wcCompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wcChooseGroups = new WizardChooseUserGroupsControl(this.components);
			this.wsRRCompleteNotOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wizardReplyRequest = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsRRWelcomeMultiple = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsRRChooseReply = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcReplyRequest = new WizardReplyRequestControl(this.components);
			this.wsRRChooseGroups = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsRRAddContacts = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcAddContacts = new WizardChooseUserControl(this.components);
			this.wsRRCompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsRRCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			// 
			// wcCompleteOK
			// 
			this.wcCompleteOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteOK.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteOK.Location = new System.Drawing.Point(17, 54);
			this.wcCompleteOK.Name = "wcCompleteOK";
			this.wcCompleteOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteOK.TabIndex = 0;
			// 
			// wcCompleteError
			// 
			this.wcCompleteError.BackColor = System.Drawing.Color.White;
			this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteError.Location = new System.Drawing.Point(312, 17);
			this.wcCompleteError.Name = "wcCompleteError";
			this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteError.TabIndex = 0;
			// 
			// wcChoiceWelcome
			// 
			this.wcChoiceWelcome.BackColor = System.Drawing.Color.White;
			this.wcChoiceWelcome.Choices = 3;
			this.wcChoiceWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcChoiceWelcome.Location = new System.Drawing.Point(449, 17);
			this.wcChoiceWelcome.Name = "wcChoiceWelcome";
			this.wcChoiceWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcChoiceWelcome.TabIndex = 0;
			// 
			// wcCompleteNotOK
			// 
			this.wcCompleteNotOK.BackColor = System.Drawing.Color.White;
			this.wcCompleteNotOK.Location = new System.Drawing.Point(17, 17);
			this.wcCompleteNotOK.Name = "wcCompleteNotOK";
			this.wcCompleteNotOK.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteNotOK.TabIndex = 0;
			// 
			// wcChooseGroups
			// 
			this.wcChooseGroups.BackColor = System.Drawing.SystemColors.Control;
			this.wcChooseGroups.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcChooseGroups.Location = new System.Drawing.Point(719, 17);
			this.wcChooseGroups.Name = "wcChooseGroups";
			this.wcChooseGroups.Size = new System.Drawing.Size(495, 312);
			this.wcChooseGroups.StateBagSelectedItemsTag = "SelectedGroupsList";
			this.wcChooseGroups.TabIndex = 0;
			// 
			// wsRRCompleteNotOK
			// 
			this.wsRRCompleteNotOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsRRCompleteNotOK.Content = this.wcCompleteNotOK;
			// 
			// wizardReplyRequest
			// 
			this.wizardReplyRequest.Steps.Add(this.wsRRWelcomeMultiple);
			this.wizardReplyRequest.Steps.Add(this.wsRRChooseReply);
			this.wizardReplyRequest.Steps.Add(this.wsRRChooseGroups);
			this.wizardReplyRequest.Steps.Add(this.wsRRAddContacts);
			this.wizardReplyRequest.Steps.Add(this.wsRRCompleteOK);
			this.wizardReplyRequest.Steps.Add(this.wsRRCompleteNotOK);
			this.wizardReplyRequest.Steps.Add(this.wsRRCompleteError);
			this.wizardReplyRequest.Title = null;
			this.wizardReplyRequest.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardReplyRequest_Next);
			this.wizardReplyRequest.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardReplyRequest_Error);
			this.wizardReplyRequest.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardReplyRequest_Begin);
			// 
			// wsRRWelcomeMultiple
			// 
			this.wsRRWelcomeMultiple.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsRRWelcomeMultiple.Content = this.wcChoiceWelcome;
			this.wsRRWelcomeMultiple.Next = this.wsRRChooseReply;
			// 
			// wsRRChooseReply
			// 
			this.wsRRChooseReply.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsRRChooseReply.Content = this.wcReplyRequest;
			this.wsRRChooseReply.Next = this.wsRRChooseGroups;
			// 
			// wcReplyRequest
			// 
			this.wcReplyRequest.BackColor = System.Drawing.SystemColors.Control;
			this.wcReplyRequest.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcReplyRequest.Location = new System.Drawing.Point(856, 17);
			this.wcReplyRequest.Name = "wcReplyRequest";
			this.wcReplyRequest.Size = new System.Drawing.Size(495, 312);
			this.wcReplyRequest.TabIndex = 0;
			// 
			// wsRRChooseGroups
			// 
			this.wsRRChooseGroups.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsRRChooseGroups.Content = this.wcChooseGroups;
			this.wsRRChooseGroups.Next = this.wsRRAddContacts;
			// 
			// wsRRAddContacts
			// 
			this.wsRRAddContacts.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsRRAddContacts.Content = this.wcAddContacts;
			this.wsRRAddContacts.Next = this.wsRRCompleteOK;
			// 
			// wcAddContacts
			// 
			this.wcAddContacts.BackColor = System.Drawing.SystemColors.Control;
			this.wcAddContacts.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcAddContacts.ErrorOnEmptySelection = false;
			this.wcAddContacts.Location = new System.Drawing.Point(592, 17);
			this.wcAddContacts.Name = "wcAddContacts";
			this.wcAddContacts.Size = new System.Drawing.Size(495, 312);
			this.wcAddContacts.TabIndex = 0;
			// 
			// wsRRCompleteOK
			// 
			this.wsRRCompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsRRCompleteOK.Content = this.wcCompleteOK;
			// 
			// wsRRCompleteError
			// 
			this.wsRRCompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsRRCompleteError.Content = this.wcCompleteError;
		}
		#endregion
	}
}
