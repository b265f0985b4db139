/*
 * Runs contact-list group management through two wizards that share one set of page controls. The
 * full wizard opens on a choice page (create, modify, delete, quit) and returns to it after each
 * operation. The single-action wizard runs one preset action, then offers to repeat it.
 * ShowManageGroups picks the wizard, sets isCompleteWizard and fills the choice page through
 * PrepareChoices. The Next handlers turn the chosen option into wcManageGroup.Action or end the
 * wizard. BeginProcess performs the operation from state-bag values; EndProcess refreshes
 * hasGroups and moves to the next step, or logs a bug report and shows the error page.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Windows.Forms.Wizards;

using AlmeLor.Client;
using AlmeLor.Configuration;
using AlmeLor.Diagnostics;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.Collections;

namespace AlmeLor.Client.Wizards
{
	public class ManageGroupWizard: Component
	{
		#region Declarations

		/// <summary>
		/// True while the full choice wizard is in use; the shared handlers read it to decide which
		/// wizard's steps to drive and which texts and buttons to set.
		/// </summary>
		bool isCompleteWizard;
		/// <summary>
		/// Whether the contact list had any group when last checked. It is set on each show and
		/// after each successful operation, and it decides which choices are offered and whether
		/// Edit or Delete may proceed.
		/// </summary>
		bool hasGroups;
		Wizard wizardManageGroup;
		Wizard wizardManageGroupAction;
		WizardBugReportControl wcCompleteError;
		/// <summary>
		/// Shared choice page: content of both wsMGWelcome and wsMACompleteOK, so its Choices,
		/// texts and DefaultChoice are rewritten before each use.
		/// </summary>
		Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl wcChoiceWelcome;
		/// <summary>
		/// Its Action is the operation that BeginProcess performs and ReportError logs; it is the
		/// content of both manage steps.
		/// </summary>
		WizardManageGroupControl wcManageGroup;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMGWelcome;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMGManageGroup;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMGCompleteError;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMAManageGroup;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMACompleteOK;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMACompleteError;
		Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcCompleteEnd;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMACompleteEnd;
		Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWaitModifyGroup;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMGWaitModifyGroup;
		Gardatra.Windows.Forms.Wizards.WizardStep wsMAWaitModifyGroup;
		System.ComponentModel.IContainer components;

		#endregion

		#region Constructors

		public ManageGroupWizard() : this(null)
		{
		}

		public ManageGroupWizard(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			if(container != null)
				container.Add(this);

			InitializeComponent();
			// Must follow InitializeComponent, because it sets texts on controls that
			// InitializeComponent creates.
			Initialize();
		}

		/// <summary>
		/// Sets only the texts that do not depend on the action; the error-page texts are set again
		/// on every show in ShowManageGroups.
		/// </summary>
		void Initialize()
		{
			// Translate wizard texts
			wizardManageGroupAction.Title = Messages.Message[ResWizardGroups.Title];
			wizardManageGroup.Title = Messages.Message[ResWizardGroups.Title];

			wcWaitModifyGroup.Title = Messages.Message[ResWizardGroups.ModifyingTitle];
			wcWaitModifyGroup.Action = Messages.Message[ResWizardGroups.ModifyingAction];
			wcWaitModifyGroup.Description = Messages.Message[ResWizardMain.PleaseWait];

			wcCompleteEnd.Title = Messages.Message[ResWizardGroups.CompleteTitle];
			wcCompleteEnd.Description = Messages.Message[ResWizardGroups.CompleteDescription];
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Picks the wizard from the action and returns its DialogResult; All uses the full wizard,
		/// any other action uses the single-action wizard.
		/// </summary>
		public DialogResult ShowManageGroups(IWin32Window parent, ManageGroupsAction action)
		{
			// Translate wizard texts
			wcCompleteError.Title = Messages.Message[ResWizardGroups.ErrorTitle];
			wcCompleteError.Description = Messages.Message[ResWizardGroups.ErrorDescription];

			// Get groups
			hasGroups = Context.Current.Session.ContactList.Groups.Count != 0;

			if(action == ManageGroupsAction.All)
			{
				isCompleteWizard = true;
				wcChoiceWelcome.Title = Messages.Message[ResWizardGroups.ChoiceTitleAllBegin];
				wcChoiceWelcome.Description = Messages.Message[ResWizardGroups.ChoiceDescriptionAllBegin];
				// BeginProcess switches these buttons to Next and Finish after an operation, so
				// they are reset here for a fresh run.
				wsMGWelcome.Buttons = WizardButtons.Next | WizardButtons.Cancel;

				PrepareChoices(action);
				// Hides the quit choice at the start. With groups, 4 choices become 3 (create,
				// modify, delete); without groups, 2 become 1 (create only), and
				// wizardManageGroup_Begin then skips the choice page.
				wcChoiceWelcome.Choices--;

				return wizardManageGroup.Show(parent);
			}
			else
			{
				isCompleteWizard = false;
				wcChoiceWelcome.Title = Messages.Message[ResWizardGroups.ChoiceTitle];
				wcChoiceWelcome.Description = Messages.Message[ResWizardGroups.ChoiceDescription];
				// The action stays fixed for this run; the choice page only appears after the
				// operation, as wsMACompleteOK.
				wcManageGroup.Action = action;

				PrepareChoices(action);
				
				return wizardManageGroupAction.Show(parent);
			}
		}

		/// <summary>
		/// Choice numbers matter: wizardManageGroup_Next maps 1 to 4 onto create, edit, delete and
		/// quit, and wizardManageGroupAction_Next treats 2 as quit. In single-action layouts choice
		/// 1 repeats the action and the last choice quits.
		/// </summary>
		void PrepareChoices(ManageGroupsAction action)
		{
			switch(action)
			{
				case ManageGroupsAction.All:
					wcChoiceWelcome.Choice1 = Messages.Message[ResWizardGroups.CreateGroup];

					if(hasGroups)
					{
						wcChoiceWelcome.Choices = 4;
						wcChoiceWelcome.Choice2 = Messages.Message[ResWizardGroups.ModifyGroup];
						wcChoiceWelcome.Choice3 = Messages.Message[ResWizardGroups.DeleteGroup];
						wcChoiceWelcome.Choice4 = Messages.Message[ResWizardGroups.QuitWizard];
					}
					else
					{
						wcChoiceWelcome.Choices = 2;
						wcChoiceWelcome.Choice2 = Messages.Message[ResWizardGroups.QuitWizard];
					}
					break;
				case ManageGroupsAction.Create:
					wcChoiceWelcome.Choices = 2;
					wcChoiceWelcome.Choice1 = Messages.Message[ResWizardGroups.CreateGroup];
					wcChoiceWelcome.Choice2 = Messages.Message[ResWizardGroups.QuitWizard];
					break;
				case ManageGroupsAction.Edit:
					if(hasGroups)
					{
						wcChoiceWelcome.Choices = 2;
						wcChoiceWelcome.Choice1 = Messages.Message[ResWizardGroups.ModifyGroup];
						wcChoiceWelcome.Choice2 = Messages.Message[ResWizardGroups.QuitWizard];
					}
					else
					{
						// No group is left to edit, so quit is the only choice; EndProcess sees
						// Choices == 1 and jumps to the end page.
						wcChoiceWelcome.Choices = 1;
						wcChoiceWelcome.Choice1 = Messages.Message[ResWizardGroups.QuitWizard];
					}
					break;
				case ManageGroupsAction.Delete:
					if(hasGroups)
					{
						wcChoiceWelcome.Choices = 2;
						wcChoiceWelcome.Choice1 = Messages.Message[ResWizardGroups.DeleteGroup];
						wcChoiceWelcome.Choice2 = Messages.Message[ResWizardGroups.QuitWizard];
					}
					else
					{
						wcChoiceWelcome.Choices = 1;
						wcChoiceWelcome.Choice1 = Messages.Message[ResWizardGroups.QuitWizard];
					}
					break;
			}
		}

		/// <summary>
		/// Writes an error log with the action, its parameters and the exception, and stores the
		/// log under "BugReport" in the state bag. The empty catch keeps a logging failure from
		/// escaping the error handlers that call this; the report is then simply not stored.
		/// </summary>
		void ReportError(WizardStateBag bag, Exception e)
		{
			try 	//To avoid exceptions in the former exception handler
			{
				Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, string.Format(CultureInfo.InvariantCulture, "ManageGroupWizard ({0})", wcManageGroup.Action));
				LogUtility.WriteState(log);
				log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "Action : {0}", wcManageGroup.Action));

				Group group = bag["Group"] as Group;
				// Set for Create and Edit, whose member list is in the bag; Delete logs only the
				// group.
				bool parameters = false;

				switch(wcManageGroup.Action)
				{
					case ManageGroupsAction.Create:
						log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "GroupName : {0}", bag["GroupName"]));
						parameters = true;
						break;
					case ManageGroupsAction.Edit:
						if(group != null)
						{
							log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "Group : {0}, Id : {1}", group.Name, group.GroupId));
						}
						else
						{
							log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "Group : {0}, Id : {1}", null, null));
						}
						parameters = true;
						break;
					case ManageGroupsAction.Delete:
						if(group != null)
						{
							log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "Group : {0}, Id : {1}", group.Name, group.GroupId));
						}
						else
						{
							log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "Group : {0}, Id : {1}", null, null));
						}
						break;
				}

				if(parameters)
				{
					// Direct cast: any non-list value throws and, through the catch, drops the
					// whole report.
					TrustedIdentityIdedList members = (TrustedIdentityIdedList)bag["Members"];

					if(members != null)
					{
						foreach(ITrustedIdentity iRelation in members)
						{
							Contact contact = iRelation as Contact;
							PendingInvitation invitation = iRelation as PendingInvitation;
							MailInvitation mailInvitation = iRelation as MailInvitation;

							// Entries of none of these three types are not logged.
							if(contact != null)
							{
								log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "Contact : {0}, Id : {1}, Online : {2}", contact.Nickname, contact.UserId, false));
							}
							else if(invitation != null)
							{
								log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "PendingRequest : {0}, Id : {1}, Contact : {2}", invitation.Nickname, invitation.UserId, false));
							}
							else if(mailInvitation != null)
							{
								log.WriteMessage("ManageGroupWizard", string.Format(CultureInfo.InvariantCulture, "MailRequest : {0}, Id : {1}, Contact : {2}", mailInvitation.Email, mailInvitation.UserId, false));
							}
						}
					}
				}

				log.WriteError("ManageGroupWizard", "ManageGroupWizard failed", e);
				bag["BugReport"] = log;
			}
			catch
			{}
		}

		/// <summary>
		/// Performs the chosen operation from the bag values "Group", "GroupName" and "Members";
		/// EndProcess then decides which step follows.
		/// </summary>
		void wcWaitModifyGroup_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			WizardStateBag bag = e.StateBag;

			// Prepares the choice page for the return after the operation: the non-initial texts,
			// 4 choices and Finish in place of Cancel. EndProcess then sets the real choice count.
			if(isCompleteWizard)
			{
				wcChoiceWelcome.Title = Messages.Message[ResWizardGroups.ChoiceTitle];
				wcChoiceWelcome.Description = Messages.Message[ResWizardGroups.ChoiceDescription];
				wcChoiceWelcome.Choices = 4;
				wsMGWelcome.Buttons = WizardButtons.Next | WizardButtons.Finish;
			}

			Group group = bag["Group"] as Group;

			switch(wcManageGroup.Action)
			{
				case ManageGroupsAction.Create:
					wcWaitModifyGroup.Action = Messages.Message[ResWizardGroups.Creating];
					CreateGroupController controller = Context.Current.Session.ContactList.CreateGroup();
					controller.Name = (string)bag["GroupName"];
					// Create needs "Members" to hold a non-null list; a foreach over null throws.
					foreach(ITrustedIdentity iTrusted in (TrustedIdentityIdedList)bag["Members"])
					{
						controller.AddMember(iTrusted);
					}
					controller.Create();

					if(isCompleteWizard)
					{
						// Preselects the same action on return to the choice page: 1 create, 2
						// modify, 3 delete.
						wcChoiceWelcome.DefaultChoice = 1;
					}
					break;
				case ManageGroupsAction.Edit:
					wcWaitModifyGroup.Action = Messages.Message[ResWizardGroups.Modifying];

					// With no group nothing is modified, but the default choice is still set.
					if(group != null)
					{
						// group.Modify() is called through Context.Current.Invoke rather than
						// directly, using GetController.
						ModifyGroupController mController = (ModifyGroupController)Context.Current.Invoke(new GetControllerDelegate(GetController), new object[]{group});

						TrustedIdentityIdedList newMembers = (TrustedIdentityIdedList)bag["Members"];
						// Iterating a copy lets RemoveMember change mController.Members during the
						// loop.
						TrustedIdentityIdedList oldMembers = new TrustedIdentityIdedList(mController.Members);

						// Diff of members: for old {A,B} and new {B,C}, A is removed, C is added
						// and B is left untouched.
						foreach(ITrustedIdentity iRelation in oldMembers)
						{
							if(!newMembers.Contains(iRelation))
							{
								mController.RemoveMember(iRelation);
							}
						}

						foreach(ITrustedIdentity iRelation in newMembers)
						{
							if(!mController.Members.Contains(iRelation))
							{
								mController.AddMember(iRelation);
							}
						}

						mController.Modify();
					}

					if(isCompleteWizard)
					{
						wcChoiceWelcome.DefaultChoice = 2;
					}
					break;
				case ManageGroupsAction.Delete:
					wcWaitModifyGroup.Action = Messages.Message[ResWizardGroups.Deleting];

					if(group != null)
					{
						group.Delete();
					}

					if(isCompleteWizard)
					{
						wcChoiceWelcome.DefaultChoice = 3;
					}
					break;
			}
		}

		ModifyGroupController GetController(Group group)
		{
			return group.Modify();
		}

		/// <summary>
		/// On success, moves to the next step; on a failure that is not a cancel, reports it and
		/// shows the error page.
		/// </summary>
		void wcWaitModifyGroup_EndProcess(object sender, WizardErrorEventArgs e) 
		{
			if(e.Error == null)
			{
				// Get groups
				hasGroups = Context.Current.Session.ContactList.Groups.Count != 0;

				if(isCompleteWizard)
				{
					PrepareChoices(ManageGroupsAction.All);
					wizardManageGroup.CurrentStep = wsMGWelcome;
				}
				else
				{
					PrepareChoices(wcManageGroup.Action);
					// Only Edit or Delete with no groups left yields one choice, which leads to
					// the end page; otherwise the page offers to repeat the action.
					if(wcChoiceWelcome.Choices == 1)
					{
						wizardManageGroupAction.CurrentStep = wsMACompleteEnd;
					}
					else
					{
						wizardManageGroupAction.CurrentStep = wsMACompleteOK;
					}
				}
			}
			else
			{ 
				// A canceled operation writes no report and changes no step.
				if(!ExceptionUtility.IsCanceled(e.Error))
				{
					// Report
					if(isCompleteWizard)
					{
						ReportError(e.StateBag, e.Error);
					}
					else
					{
						ReportError(e.StateBag, e.Error);
					}

					if(isCompleteWizard)
					{
						wizardManageGroup.CurrentStep = wsMGCompleteError;
					}
					else
					{
						wizardManageGroupAction.CurrentStep = wsMACompleteError;
					}
				}
			}
		}

		/// <summary>
		/// Same reporting and routing as a failed EndProcess, but without the cancel check.
		/// </summary>
		void wizardManageGroup_Error(object sender, WizardErrorEventArgs e) 
		{
			// Report
			if(isCompleteWizard)
			{
				ReportError(e.StateBag, e.Error);
			}
			else
			{
				ReportError(e.StateBag, e.Error);
			}

			if(isCompleteWizard)
			{
				wizardManageGroup.CurrentStep = wsMGCompleteError;
			}
			else
			{
				wizardManageGroupAction.CurrentStep = wsMACompleteError;
			}
		}

		/// <summary>
		/// Leaving wsMACompleteOK: setting NewStep to null ends the wizard. Otherwise its Next link
		/// returns to wsMAManageGroup to repeat the action.
		/// </summary>
		void wizardManageGroupAction_Next(object sender, WizardStepEventArgs e)
		{
			if(e.Cancel)
			{
				return;
			}

			if(e.Step == wsMACompleteOK)
			{
				// No groups created or exist -> cancel
				if(wcManageGroup.Action == ManageGroupsAction.Delete || wcManageGroup.Action == ManageGroupsAction.Edit)
				{
					// Edit or Delete with no group left cannot repeat.
					if(!hasGroups)
					{
						e.NewStep = null;
						return;
					}
				}

				// User doesn't want to continue
				if((int)e.StateBag["WelcomeChoice"] == 2)
				{
					e.NewStep = null;
				}
			}
		}

		/// <summary>
		/// One choice here means the full wizard opened with no groups, so create is the only
		/// option and the choice page is skipped.
		/// </summary>
		void wizardManageGroup_Begin(object sender, WizardEventArgs e)
		{
			if(wcChoiceWelcome.Choices == 1)
			{
				wcManageGroup.Action = ManageGroupsAction.Create;
				wizardManageGroup.CurrentStep = wsMGWelcome.Next; 
			}
		}

		/// <summary>
		/// Leaving the choice page maps choices 1 to 4 onto actions. In the two-choice layout
		/// without groups (create, quit), choice 2 is quit, so cases 2 and 3 end the wizard when
		/// hasGroups is false.
		/// </summary>
		void wizardManageGroup_Next(object sender, WizardStepEventArgs e)
		{
			if(e.Cancel)
			{
				return;
			}

			if(e.Step == wsMGWelcome)
			{
				switch((int)e.StateBag["WelcomeChoice"])
				{
					case 1:
						wcManageGroup.Action = ManageGroupsAction.Create;
						break;
					case 2:
						if(hasGroups)
						{
							wcManageGroup.Action = ManageGroupsAction.Edit;
						}
						else
						{
							e.NewStep = null;
						}
						break;
					case 3:
						if(hasGroups)
						{
							wcManageGroup.Action = ManageGroupsAction.Delete;
						}
						else
						{
							e.NewStep = null;
						}
						break;
					case 4:
						e.NewStep = null;
						break;
				}
			}
		}

		#endregion

		#region Windows Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wizardManageGroupAction = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsMAManageGroup = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcManageGroup = new WizardManageGroupControl(this.components);
			this.wsMAWaitModifyGroup = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcWaitModifyGroup = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
			this.wsMACompleteOK = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcChoiceWelcome = new Gardatra.Windows.Forms.Wizards.WizardWelcomeChoiceControl(this.components);
			this.wsMACompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcCompleteError = new WizardBugReportControl(this.components);
			this.wsMACompleteEnd = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wcCompleteEnd = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(this.components);
			this.wizardManageGroup = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
			this.wsMGWelcome = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsMGManageGroup = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsMGWaitModifyGroup = new Gardatra.Windows.Forms.Wizards.WizardStep();
			this.wsMGCompleteError = new Gardatra.Windows.Forms.Wizards.WizardStep();
			// 
			// wizardManageGroupAction
			// 
			this.wizardManageGroupAction.CurrentStep = null;
			this.wizardManageGroupAction.Steps.Add(this.wsMAManageGroup);
			this.wizardManageGroupAction.Steps.Add(this.wsMAWaitModifyGroup);
			this.wizardManageGroupAction.Steps.Add(this.wsMACompleteOK);
			this.wizardManageGroupAction.Steps.Add(this.wsMACompleteError);
			this.wizardManageGroupAction.Steps.Add(this.wsMACompleteEnd);
			this.wizardManageGroupAction.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardManageGroupAction_Next);
			// 
			// wsMAManageGroup
			// 
			this.wsMAManageGroup.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsMAManageGroup.Content = this.wcManageGroup;
			this.wsMAManageGroup.Next = this.wsMAWaitModifyGroup;
			this.wsMAManageGroup.Previous = null;
			// 
			// wcManageGroup
			// 
			this.wcManageGroup.Action = AlmeLor.Client.Wizards.ManageGroupsAction.Create;
			this.wcManageGroup.BackColor = System.Drawing.SystemColors.Control;
			this.wcManageGroup.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcManageGroup.Location = new System.Drawing.Point(17, 54);
			this.wcManageGroup.Name = "wcManageGroup";
			this.wcManageGroup.Size = new System.Drawing.Size(495, 312);
			this.wcManageGroup.TabIndex = 0;
			// 
			// wsMAWaitModifyGroup
			// 
			this.wsMAWaitModifyGroup.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsMAWaitModifyGroup.Content = this.wcWaitModifyGroup;
			this.wsMAWaitModifyGroup.Next = null;
			this.wsMAWaitModifyGroup.Previous = null;
			// 
			// wcWaitModifyGroup
			// 
			this.wcWaitModifyGroup.BackColor = System.Drawing.SystemColors.Control;
			this.wcWaitModifyGroup.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			this.wcWaitModifyGroup.Location = new System.Drawing.Point(338, 17);
			this.wcWaitModifyGroup.Name = "wcWaitModifyGroup";
			this.wcWaitModifyGroup.Size = new System.Drawing.Size(495, 312);
			this.wcWaitModifyGroup.TabIndex = 0;
			this.wcWaitModifyGroup.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitModifyGroup_BeginProcess);
			this.wcWaitModifyGroup.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitModifyGroup_EndProcess);
			// 
			// wsMACompleteOK
			// 
			this.wsMACompleteOK.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsMACompleteOK.Content = this.wcChoiceWelcome;
			this.wsMACompleteOK.Next = this.wsMAManageGroup;
			this.wsMACompleteOK.Previous = null;
			// 
			// wcChoiceWelcome
			// 
			this.wcChoiceWelcome.BackColor = System.Drawing.Color.White;
			this.wcChoiceWelcome.Choices = 3;
			this.wcChoiceWelcome.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcChoiceWelcome.Location = new System.Drawing.Point(623, 17);
			this.wcChoiceWelcome.Name = "wcChoiceWelcome";
			this.wcChoiceWelcome.Size = new System.Drawing.Size(495, 312);
			this.wcChoiceWelcome.TabIndex = 0;
			// 
			// wsMACompleteError
			// 
			this.wsMACompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsMACompleteError.Content = this.wcCompleteError;
			this.wsMACompleteError.Next = null;
			this.wsMACompleteError.Previous = null;
			// 
			// wcCompleteError
			// 
			this.wcCompleteError.BackColor = System.Drawing.Color.White;
			this.wcCompleteError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteError.Location = new System.Drawing.Point(201, 17);
			this.wcCompleteError.Name = "wcCompleteError";
			this.wcCompleteError.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteError.TabIndex = 0;
			// 
			// wsMACompleteEnd
			// 
			this.wsMACompleteEnd.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsMACompleteEnd.Content = this.wcCompleteEnd;
			this.wsMACompleteEnd.Next = null;
			this.wsMACompleteEnd.Previous = null;
			// 
			// wcCompleteEnd
			// 
			this.wcCompleteEnd.BackColor = System.Drawing.Color.White;
			this.wcCompleteEnd.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			this.wcCompleteEnd.Location = new System.Drawing.Point(17, 91);
			this.wcCompleteEnd.Name = "wcCompleteEnd";
			this.wcCompleteEnd.Size = new System.Drawing.Size(495, 312);
			this.wcCompleteEnd.TabIndex = 0;
			// 
			// wizardManageGroup
			// 
			this.wizardManageGroup.CurrentStep = null;
			this.wizardManageGroup.Steps.Add(this.wsMGWelcome);
			this.wizardManageGroup.Steps.Add(this.wsMGManageGroup);
			this.wizardManageGroup.Steps.Add(this.wsMGWaitModifyGroup);
			this.wizardManageGroup.Steps.Add(this.wsMGCompleteError);
			this.wizardManageGroup.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(this.wizardManageGroup_Next);
			this.wizardManageGroup.Error += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wizardManageGroup_Error);
			this.wizardManageGroup.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizardManageGroup_Begin);
			// 
			// wsMGWelcome
			// 
			this.wsMGWelcome.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsMGWelcome.Content = this.wcChoiceWelcome;
			this.wsMGWelcome.Next = this.wsMGManageGroup;
			this.wsMGWelcome.Previous = null;
			// 
			// wsMGManageGroup
			// 
			this.wsMGManageGroup.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Back | Gardatra.Windows.Forms.Wizards.WizardButtons.Next | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsMGManageGroup.Content = this.wcManageGroup;
			this.wsMGManageGroup.Next = this.wsMGWaitModifyGroup;
			this.wsMGManageGroup.Previous = this.wsMGWelcome;
			// 
			// wsMGWaitModifyGroup
			// 
			this.wsMGWaitModifyGroup.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
			this.wsMGWaitModifyGroup.Content = this.wcWaitModifyGroup;
			this.wsMGWaitModifyGroup.Next = null;
			this.wsMGWaitModifyGroup.Previous = null;
			// 
			// wsMGCompleteError
			// 
			this.wsMGCompleteError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
			this.wsMGCompleteError.Content = this.wcCompleteError;
			this.wsMGCompleteError.Next = null;
			this.wsMGCompleteError.Previous = null;

		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Lets GetController be passed to Context.Current.Invoke.
		/// </summary>
		private delegate ModifyGroupController GetControllerDelegate(Group group);
		#endregion
	}
}
