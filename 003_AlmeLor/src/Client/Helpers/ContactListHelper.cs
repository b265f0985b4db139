/*
 * Static helpers that turn contact-list entities (authors, contacts, invitations, untrusted
 * identities) into localized display text and run the main window's contact commands. Most
 * commands read EntryPoint.MainForm and give up when it is null, take their target from
 * MainForm.SelectedTree, call SessionHelper.EnsureIsOnline, and show a prompt, wizard or property
 * dialog while holding MainForm.QueueLock. The bool "Selected" variants report whether a matching
 * item was selected, not whether the action succeeded. Imported mail contacts are kept in one
 * shared static collection that is filled on a background thread. The invite methods block the
 * calling thread until the server call completes.
 */
using System;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Data;
using Gardatra.Net;
using Gardatra.Windows.Forms;
using Gardatra.Threading;
using Gardatra.Security;
using Gardatra.AlmeLor;
using AlmeLor;
using AlmeLor.Client;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Wizards;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Controls.PropertySheets;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Collections;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Helpers
{
  public sealed class ContactListHelper
  {
	/// <summary>
	/// Shared cache of imported mail contacts. It stays null until LoadMailContacts creates it, and
	/// nothing in this class sets it back to null, so the first creation lasts for the process.
	/// </summary>
	private static MailContactCollection mailContacts = null;

	/// <summary>
	/// Private constructor: the class has only static members and is never instantiated.
	/// </summary>
	private ContactListHelper()
	{
	}

	private static string GetContactFullName(string firstName, string lastName)
	{
	  // The resource format receives the first name as {0} and the last name as {1}, so the
	  // resource string alone decides the order in which they are shown.
	  return string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResContact.FullName], firstName, lastName);
	}

	public static string GetAuthorFullName(IAuthor author)
	{
	  return GetContactFullName(author.FirstName, author.LastName);
	}

	private static string GetContactDisplayName(string nickname, string firstName, string lastName)
	{
	  // The nickname is {0} and the already formatted full name is {1}, so display names nest the
	  // FullName format inside the Description format.
	  return string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResContact.Description], nickname, GetContactFullName(firstName, lastName));
	}

	public static string GetAuthorDisplayName(IAuthor author)
	{
	  return GetContactDisplayName(author.DisplayName, author.FirstName, author.LastName);
	}

	public static string GetInvitationDisplayName(PendingInvitation invitation)
	{
	  return GetContactDisplayName(invitation.Nickname, invitation.FirstName, invitation.LastName);
	}

	public static string GetInvitationDisplayName(IncomingInvitation invitation)
	{
	  return GetContactDisplayName(invitation.Nickname, invitation.FirstName, invitation.LastName);
	}

	public static string GetIdentityDisplayName(UntrustedIdentity identity)
	{
	  return GetContactDisplayName(identity.Nickname, identity.FirstName, identity.LastName);
	}

	public static string GetAuthorDescription(IAuthor author)
	{
	  VisibilitySummary photoSummary = author.GetPhotoSummary();
	  // {0} is the total photo count from the author's visibility summary and {1} is the number of
	  // the author's submissions.
	  return string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResPersonProperties.Description],
	    photoSummary.TotalCount, author.Submissions.Count);
	}

	public static bool ChatWithContact(Contact contact)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  if (contact != null)
	  {
		// Returns true for any non-null contact, even when EnsureIsOnline fails and no chat is
		// opened. The result means that a contact was there to act on.
		if (SessionHelper.EnsureIsOnline()) mainForm.ContactChats.Open(contact, true);
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	public static bool ChatWithSelectedContact()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  // The null check on the selection is left to ChatWithContact, which returns false for a null
	  // contact.
	  return ChatWithContact(mainForm.SelectedTree.SelectedContact);
	}

	public static bool RemoveSelectedContact()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  Contact contact = mainForm.SelectedTree.SelectedContact;
	  if (contact != null)
	  {
		// Still returns true when offline, because a contact was selected and the command counts
		// as handled.
		if (!SessionHelper.EnsureIsOnline()) return true;

		bool remove;
		// While QueueLock is held, MainForm.IsQueueLocked is true, so any CheckIncomingInvitations
		// call made during the prompt enqueues itself instead of opening its wizard. The lock is
		// released before the delete runs.
		using (mainForm.QueueLock)
		{
		  remove = (MessageBox.Show(EntryPoint.BestParentWindow,
			string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.RemoveContactMessage],
			  contact.DisplayName, contact.FirstName, contact.LastName),
			Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
		}
		if (remove)
		{
		  // Any exception from Delete is discarded, and the method still returns true.
		  try
		  {
			using (mainForm.WaitCursor)
			  contact.Delete();
		  }
		  catch
		  {
		  }
		}
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	public static bool RenameSelectedContact()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  Contact contact = mainForm.SelectedTree.SelectedContact;
	  if (contact != null)
	  {
		// The wait cursor covers building the form and is reset before the modal dialog runs. It
		// is switched back to Default before the rename call.
		using (CursorHandler cursor = mainForm.WaitCursor)
		{
		  using (mainForm.QueueLock)
		  {
			using (ChangeContactDisplayNameForm form = new ChangeContactDisplayNameForm(contact))
			{
			  cursor.Reset();
			  if (form.ShowDialog(mainForm) == DialogResult.OK)
			  {
				// Rename is called only when the user confirms with OK and the form reports a
				// change. An unchanged name makes no call.
				if (form.HasChanged)
				{
				  cursor.Default();
				  contact.Rename(form.DisplayName);
				}
			  }
			}
		  }
		}
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	public static void AddContacts()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  if (!SessionHelper.EnsureIsOnline()) return;

	  using (CursorHandler cursor = mainForm.WaitCursor)
	  {
		using (mainForm.QueueLock)
		{
		  using (AddContactWizard addContactWizard = new AddContactWizard(mainForm.Components))
		  {
			cursor.Reset();
			addContactWizard.Show(mainForm);
		  }
		}
	  }
	}

	public static void CheckIncomingInvitations()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  // When another helper dialog holds the queue lock, this method queues itself on the main
	  // form and returns. It runs again later rather than stacking a second dialog.
	  if (mainForm.IsQueueLocked)
	  {
		mainForm.Enqueue(new VoidDelegate(CheckIncomingInvitations), true);
		return;
	  }

	  // IsSessionOpen is checked before Session is read. The wizard opens only when at least one
	  // incoming invitation exists.
	  if (SessionHelper.IsSessionOpen && SessionHelper.Session.ContactList.IncomingInvitations.Count != 0)
	  {
		if (!SessionHelper.EnsureIsOnline()) return;

		// Unlike the other commands, this one takes its lock from GetQueueLock with itself as the
		// delegate, rather than from the QueueLock property.
		using (DelegateQueueLock qlock = mainForm.GetQueueLock(new VoidDelegate(CheckIncomingInvitations)))
		{
		  using (CursorHandler cursor = mainForm.WaitCursor)
		  {
			using (ReplyRequestWizard replyRequestWizard = new ReplyRequestWizard(mainForm.Components))
			{
			  cursor.Reset();
			  replyRequestWizard.Show(mainForm);
			}
		  }
		}
	  }
	}

	public static bool CancelSelectedInvitation()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  // Both kinds of selection are read. When both are set, the pending invitation wins and the
	  // mail invitation is ignored.
	  PendingInvitation invitation = mainForm.SelectedTree.SelectedPendingInvitation;
	  MailInvitation mailInvitation = mainForm.SelectedTree.SelectedMailInvitation;
	  if (invitation != null)
	  {
		if (!SessionHelper.EnsureIsOnline()) return true;

		bool cancel;
		using (mainForm.QueueLock)
		  cancel = (MessageBox.Show(EntryPoint.BestParentWindow,
			string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.CancelRequestMessage],
			  invitation.Nickname, invitation.FirstName, invitation.LastName),
			Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
		if (cancel)
		{
		  try
		  {
			using (mainForm.WaitCursor)
			  invitation.Cancel();
		  }
		  catch
		  {
		  }
		}
		return true;
	  }
	  else if (mailInvitation != null)
	  {
		// As in the first branch, being offline still counts as handled, and exceptions from
		// Cancel are discarded.
		if (!SessionHelper.EnsureIsOnline()) return true;

		bool cancel;
		using (mainForm.QueueLock)
		  cancel = (MessageBox.Show(EntryPoint.BestParentWindow,
			string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.CancelMailRequestMessage],
			  mailInvitation.Email),
			Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
		if (cancel)
		{
		  try
		  {
			using (mainForm.WaitCursor)
			  mailInvitation.Cancel();
		  }
		  catch
		  {
		  }
		}
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	/// <summary>
	/// Opens the reply wizard for this specific invitation, whereas CheckIncomingInvitations opens
	/// it with no invitation given. A null invitation or an offline session does nothing.
	/// </summary>
	public static void ReplyInvitation(IncomingInvitation incomingInvitation)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  if (incomingInvitation != null)
	  {
		if (!SessionHelper.EnsureIsOnline()) return;

		using (CursorHandler cursor = mainForm.WaitCursor)
		{
		  using (mainForm.QueueLock)
		  {
			using (ReplyRequestWizard replyRequestWizard = new ReplyRequestWizard(mainForm.Components))
			{
			  cursor.Reset();
			  replyRequestWizard.Show(mainForm, incomingInvitation);
			}
		  }
		}
	  }
	}

	public static bool ReplySelectedInvitation()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  IncomingInvitation incomingInvitation = mainForm.SelectedTree.SelectedIncomingInvitation;
	  if (incomingInvitation != null)
	  {
		ReplyInvitation(incomingInvitation);
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	/// <summary>
	/// Asks for confirmation, then refuses the invitation. A null invitation or an offline session
	/// does nothing, and exceptions from Refuse are discarded.
	/// </summary>
	public static void RefuseInvitation(IncomingInvitation incomingInvitation)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  if (incomingInvitation != null)
	  {
		if (!SessionHelper.EnsureIsOnline()) return;

		bool refuse;
		using (mainForm.QueueLock)
		{
		  refuse = (MessageBox.Show(EntryPoint.BestParentWindow,
			string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResRequestingContact.RefuseMessage],
			  incomingInvitation.Nickname, incomingInvitation.FirstName, incomingInvitation.LastName),
			Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
		}
		if (refuse)
		{
		  try
		  {
			using (mainForm.WaitCursor)
			  incomingInvitation.Refuse();
		  }
		  catch
		  {
		  }
		}
	  }
	}

	public static bool RefuseSelectedInvitation()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  IncomingInvitation incomingInvitation = mainForm.SelectedTree.SelectedIncomingInvitation;
	  if (incomingInvitation != null)
	  {
		RefuseInvitation(incomingInvitation);
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	public static void ManageGroups(ManageGroupsAction action)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  if (!SessionHelper.EnsureIsOnline()) return;

	  using (CursorHandler cursor = mainForm.WaitCursor)
	  {
		using (mainForm.QueueLock)
		{
		  using (ManageGroupWizard manageGroupWizard = new ManageGroupWizard(mainForm.Components))
		  {
			cursor.Reset();
			// The action is passed straight to the wizard, which decides what the group dialog
			// shows.
			manageGroupWizard.ShowManageGroups(mainForm, action);
		  }
		}
	  }
	}

	public static void EditTrustedIdentityAuthorization(ITrustedIdentity trustedIdentity)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  if (trustedIdentity == null) return;

	  if (!SessionHelper.EnsureIsOnline()) return;

	  using (mainForm.QueueLock)
	  {
		// Opens the identity's property dialog with the access-rights sheet selected, titled by
		// the identity's display name.
		PropertyDialog.Show(EntryPoint.BestParentWindow, trustedIdentity, trustedIdentity.DisplayName, typeof(IdentityAccessRightsPropertySheet));
	  }
	}

	public static void EditUserProfile()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  if (!SessionHelper.EnsureIsOnline()) return;

	  using (CursorHandler cursor = mainForm.WaitCursor)
	  {
		using (mainForm.QueueLock)
		{
		  using (EditProfileWizard editProfileWizard = new EditProfileWizard(mainForm.Components))
		  {
			cursor.Reset();
			editProfileWizard.Show(mainForm);
		  }
		}
	  }
	}

	/// <summary>
	/// Marks every submission of the contact as seen through PhotoContainerHelper. Nothing is
	/// marked when the main form is absent.
	/// </summary>
	public static void MarkAsSeen(Contact contact)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return;

	  foreach (Submission submission in contact.Submissions)
	  {
		PhotoContainerHelper.MarkAsSeen(submission);
	  }
	}

	/// <summary>
	/// The first read calls LoadMailContacts(false). If the UseImportedContacts setting is missing
	/// or false, the field stays null and so does the result. A non-null collection may still be
	/// filling, because loading runs on another thread.
	/// </summary>
	public static MailContactCollection MailContacts
	{
	  get
	  {
		if (mailContacts == null) LoadMailContacts(false);
		return mailContacts;
	  }
	}

	/// <summary>
	/// Creates the collection only once. With forceLoad false, the setting must exist and be true.
	/// For example, with the setting missing, MailContacts returns null, but LoadMailContacts(true)
	/// creates the collection and starts loading. Once the collection exists, further calls do
	/// nothing.
	/// </summary>
	public static void LoadMailContacts(bool forceLoad)
	{
	  if (mailContacts == null)
	  {
		Settings settings = Settings.Handler;
		if (!forceLoad && !(settings.Contains("UseImportedContacts") && settings.GetBoolValue("UseImportedContacts")))
		  return;

		// The field is assigned before the background load starts. The getter therefore hands out
		// this same instance, and repeated calls do not start a second load.
		mailContacts = new MailContactCollection();
		// Delegate BeginInvoke runs the load on a thread-pool thread, with no callback and no
		// state, and the caller does not wait for it.
		new VoidDelegate(AsyncLoadMailContacts).BeginInvoke(null, null);
	  }
	}

	[OneWay]
	private static void AsyncLoadMailContacts()
	{
	  // Fills the shared collection from three contact sources, sorted by full name in ascending
	  // order.
	  mailContacts.Load(MailContactTypes.Msn | MailContactTypes.OutlookContact | MailContactTypes.OutlookExpress,
		MailContactSortOrder.FullNameAscending,
		false);
	}

	public static void InviteRegisteredUser(UntrustedIdentity invitedIdentity, string message, GroupIdedList groups, ContactIdedList sendContacts)
	{
	  // Adds every group and every contact to one controller, starts the invitation, and blocks
	  // until it completes. EndInviteUser surfaces any failure of the asynchronous call to the
	  // caller.
	  InviteUserController controller = Context.Current.Session.ContactList.InviteUser();
	  foreach (Group group in groups)
	  {
		controller.AddGroup(group);
	  }
	  foreach (Contact contact in sendContacts)
	  {
		controller.AddContact(contact);
	  }
	  IAsyncResult ar = controller.BeginInviteUser(invitedIdentity, message, null, null);
	  ar.AsyncWaitHandle.WaitOne();
	  controller.EndInviteUser(ar);
	}

	public static void InviteUnregisteredUser(string email, string message, bool resend, GroupIdedList groups, ContactIdedList sendContacts)
	{
	  InviteUserController controller = Context.Current.Session.ContactList.InviteUser();
	  try
	  {
		foreach (Group group in groups)
		{
		  controller.AddGroup(group);
		}
		foreach (Contact contact in sendContacts)
		{
		  controller.AddContact(contact);
		}
		// Same blocking pattern as InviteRegisteredUser, but the invitation is addressed by email
		// address. The resend flag is passed through unchanged.
		IAsyncResult ar = controller.BeginInviteUserByMail(email, message, resend, null, null);
		ar.AsyncWaitHandle.WaitOne();
		controller.EndInviteUserByMail(ar);
	  }
	  catch (Exception ex)
	  {
		// When the failure carries a UserAlreadyRegisteredException, the address is looked up and
		// a regular invitation is sent to each found identity of type Contact. These reuse the
		// same controller, so the groups and contacts added above go with them. Any other
		// exception is rethrown with its stack intact.
		if (ExceptionUtility.HasInnerType(ex, typeof(UserAlreadyRegisteredException)))
		{
		  controller.LookupUserByEmail(email);
		  foreach (UntrustedIdentity invitedIdentity in controller.UntrustedIdentities)
		  {
			if (invitedIdentity.IdentityType == IdentityType.Contact)
			{
			  IAsyncResult ar = controller.BeginInviteUser(invitedIdentity, message, null, null);
			  ar.AsyncWaitHandle.WaitOne();
			  controller.EndInviteUser(ar);
			}
		  }
		}
		else
		{
		  throw;
		}
	  }
	}

	internal static void SetAuthorFolderStatus(IAuthor author, bool shared)
	{
	  // Applies the shared or unshared state to the author's display folder, using the author
	  // folder icon and tip text.
	  UIHelper.SetFolderView(author.AuthorDisplayFolderPath, shared, Constants.AuthorFolderIconIndex, Messages.Message[ResFolderTip.AuthorFolder]);
	}

	public static DialogResult DisplayIdentityProperties(IWin32Window owner, ITrustedIdentity identity, Type defaultSheetType)
	{
	  // Returns Cancel, without showing anything, when either the identity or the main form is
	  // missing.
	  if (identity == null) return DialogResult.Cancel;

	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return DialogResult.Cancel;

	  DialogResult result;
	  using (mainForm.QueueLock)
	  {
		result = PropertyDialog.Show(owner, identity, identity.DisplayName, defaultSheetType);
	  }
	  return result;
	}

	public static bool DisplaySelectedIdentityProperties(Type defaultSheetType)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  ITrustedIdentity identity = mainForm.SelectedTree.SelectedIdentity;
	  if (identity != null)
	  {
		// The dialog result is ignored. True means only that an identity was selected.
		DisplayIdentityProperties(mainForm, identity, defaultSheetType);
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	public static DialogResult DisplayAuthorProperties(IWin32Window owner, IAuthor author, Type defaultSheetType)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  // Returns Cancel when either the main form or the author is missing. Otherwise it returns
	  // the property dialog's result.
	  if (mainForm == null) return DialogResult.Cancel;

	  if (author == null) return DialogResult.Cancel;

	  DialogResult result;
	  using (mainForm.QueueLock)
	  {
		result = PropertyDialog.Show(owner, author, author.DisplayName, defaultSheetType);
	  }
	  return result;
	}

	public static bool DisplaySelectedAuthorProperties(Type defaultSheetType)
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  IAuthor author = mainForm.SelectedTree.SelectedAuthor;
	  if (author != null)
	  {
		DisplayAuthorProperties(mainForm, author, defaultSheetType);
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	public static bool DisplaySelectedIdentityProperties()
	{
	  // Passes null as the default sheet type.
	  return DisplaySelectedIdentityProperties(null);
	}

	public static DialogResult DisplayIncomingInvitationProperties(IWin32Window owner, IncomingInvitation invitation)
	{
	  if (invitation == null) return DialogResult.Cancel;

	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return DialogResult.Cancel;

	  DialogResult result;
	  using (mainForm.QueueLock)
	  {
		// The dialog is titled by the invitation's nickname, and no default sheet type is passed.
		result = PropertyDialog.Show(owner, invitation, invitation.Nickname);
	  }
	  return result;
	}

	public static bool DisplaySelectedIncomingInvitationProperties()
	{
	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  IncomingInvitation invitation = mainForm.SelectedTree.SelectedIncomingInvitation;
	  if (invitation != null)
	  {
		DisplayIncomingInvitationProperties(mainForm, invitation);
		return true;
	  }
	  else
	  {
		return false;
	  }
	}

	public static bool DisplayUserProperties(Type defaultPropertySheet)
	{
	  // The session's user is read before the main form is checked. True is returned once the
	  // dialog has been shown, whatever the user chose.
	  User user = Context.Current.Session.User;
	  if (user == null) return false;

	  MainForm mainForm = EntryPoint.MainForm;
	  if (mainForm == null) return false;

	  using (mainForm.QueueLock)
	  {
		PropertyDialog.Show(EntryPoint.BestParentWindow, user, user.DisplayName, defaultPropertySheet);
	  }
	  return true;
	}

	public static bool DisplayUserProperties()
	{
	  return DisplayUserProperties(null);
	}
  }
}
