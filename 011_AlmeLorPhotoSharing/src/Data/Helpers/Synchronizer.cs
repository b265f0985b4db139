/*
 * Brings the local account database in line with the server's contact list. It reads one
 * structured stream section by section (user, contacts, pending, mail and incoming invitations,
 * groups, submissions, cameras, statistics), compares each section with local data and applies
 * deletions, updates and additions. All of this runs inside one storage transaction that is rolled
 * back if an exception escapes. Most local changes go through Context.Invoke using small delegate
 * types, while the stream is read on the caller's thread. When the database was not initialized, a
 * DatabaseConverter may be loaded to move old folders and write an XML conversion log, and
 * per-item errors are collected and reported rather than stopping the run.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Xml;
using Gardatra;
using Gardatra.Collections;
using Gardatra.Data.LightweightDatabase;
using Gardatra.IO;
using Gardatra.Net;
using Gardatra.AlmeLor;
using AlmeLor.PhotoSharing.Configuration;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.DataAccess;
using File = Gardatra.IO.File;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Instances are built with a database path and an initialized flag and then driven by one
	/// Synchronize call; the fields below carry state between the section handlers during that
	/// call.
	/// </summary>
	internal class Synchronizer : Helper
	{
		/// <summary>
		/// When false, SynchronizeUser tries to load a DatabaseConverter for the remote user; when
		/// true, no conversion is attempted.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// Path handed to the DatabaseConverter constructor.
		/// </summary>
		private string path;
		/// <summary>
		/// Non-null only after SynchronizeUser loaded a converter whose Account is set; every
		/// conversion branch (folder moves, conversion log, converted submissions, cleanup of files
		/// not taken over) tests it.
		/// </summary>
		private DatabaseConverter converter;
		/// <summary>
		/// Set by SynchronizeSubmissions when there is no converter and at least ten submissions
		/// need fetching; it makes NotifyAccountSynchronize report progress even without a
		/// converter and tags each step with ConversionStep.LongSynchronization.
		/// </summary>
		private bool longSynchronization;

		/// <summary>
		/// Start time of the current Synchronize call, passed with every error notification.
		/// </summary>
		private DateTime beginDate;
		/// <summary>
		/// Open writer for the conversion log, or null when no log is open or opening failed; every
		/// ConvertLog method does nothing while it is null.
		/// </summary>
		private XmlTextWriter convertLog;

		/// <summary>
		/// Only stores its arguments; nothing is read or opened until Synchronize runs.
		/// </summary>
		internal Synchronizer(string path, bool initialized)
		{
			this.path = path;
			this.initialized = initialized;
		}

		/// <summary>
		/// The three transaction wrappers take no arguments so Synchronize can run them through
		/// Context.Invoke as ThreadStart delegates.
		/// </summary>
		private void BeginTransaction()
		{
			Context.DataStorage.BeginTransaction();
		}

		private void CommitTransaction()
		{
			Context.DataStorage.CommitTransaction();
		}

		private void RollbackTransaction()
		{
			Context.DataStorage.RollbackTransaction();
		}

		/// <summary>
		/// Null unless a conversion account was loaded during SynchronizeUser.
		/// </summary>
		internal DatabaseConverter Converter
		{
			get { return converter; }
		}

		/// <summary>
		/// Creates the log file in the database file's folder, named from the user's nickname and
		/// the user id in N format (32 hex digits, no dashes). An existing log is kept by renaming
		/// it to the first free backup name from .1.bak to .9.bak; for example
		/// convert.&lt;nick&gt;.&lt;id&gt;.xml becomes convert.&lt;nick&gt;.&lt;id&gt;.1.bak, or
		/// .2.bak when .1.bak already exists.
		/// </summary>
		private void ConvertLogOpen(ContactInfo userInfo)
		{
			try
			{
				string convertPath = Path.GetDirectoryName(Context.DataStorage.DatabaseFilename);
				string convertFilename = Path.Combine(convertPath, String.Format("convert.{0}.{1:N}.xml", userInfo.Nickname, userInfo.UserId));
				if (File.Exists(convertFilename))
				{
					// ChangeExtension with null strips the .xml extension so the backup number
					// takes its place.
					string convertNoExt = Path.ChangeExtension(convertFilename, null);
					for (int i = 1; i < 10; i++)
					{
						string backupFilename = String.Format("{0}.{1}.bak", convertNoExt, i);
						// A failed move is ignored and the next number is tried.
						try
						{
							if (!File.Exists(backupFilename))
							{
								System.IO.File.Move(convertFilename, backupFilename);
								break;
							}
						}
						catch
						{
						}
					}
					if (File.Exists(convertFilename))	// could not move to backup => just delete it
					{
						File.Delete(convertFilename, true);
					}
				}
				// The writer is only opened here; elements written later are closed by
				// ConvertLogEndElement calls, and ConvertLogClose finishes the file.
				this.convertLog = new XmlTextWriter(convertFilename, Encoding.UTF8);
				this.convertLog.Formatting = Formatting.Indented;
				this.convertLog.WriteStartDocument();
			}
			catch (Exception ex)
			{
				// A failure leaves convertLog null, so the conversion continues without a log
				// instead of failing.
				this.NotifyError(ex);
				this.convertLog = null;
			}
		}

		/// <summary>
		/// Closes and forgets the writer; errors on close are swallowed and the field is cleared in
		/// every case, so a second call does nothing.
		/// </summary>
		private void ConvertLogClose()
		{
			if (this.convertLog == null)
				return;
			try
			{
				this.convertLog.Close();
			}
			catch
			{
			}
			finally
			{
				this.convertLog = null;
			}
		}

		/// <summary>
		/// Writer calls are wrapped so a logging failure never interrupts the conversion; callers
		/// pair each BeginElement with an EndElement in a finally block to keep the XML nesting
		/// balanced.
		/// </summary>
		internal void ConvertLogBeginElement(string tagName)
		{
			if (this.convertLog == null)
				return;
			try
			{
				this.convertLog.WriteStartElement(tagName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// XmlTextWriter only accepts an attribute on the element just opened and before any child,
		/// so a misplaced call throws inside the writer and is swallowed here.
		/// </summary>
		internal void ConvertLogAttribute(string attributeName, string attributeValue)
		{
			if (this.convertLog == null)
				return;
			try
			{
				this.convertLog.WriteAttributeString(attributeName, attributeValue);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Closes the innermost open element.
		/// </summary>
		internal void ConvertLogEndElement()
		{
			if (this.convertLog == null)
				return;
			try
			{
				this.convertLog.WriteEndElement();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Delegate types like this one let methods be handed to Context.Invoke or BeginInvoke
		/// together with an object array of arguments.
		/// </summary>
		private delegate void NotifyErrorDelegate(Exception ex);

		/// <summary>
		/// Called off the context's thread, it re-posts itself with BeginInvoke and returns at
		/// once, so the worker never waits on the report. On the right thread it reports the error
		/// with the synchronization start time and the current time, and it swallows any failure of
		/// the report itself.
		/// </summary>
		internal void NotifyError(Exception ex)
		{
			if (InvokeRequired)
			{
				Context.BeginInvoke(new NotifyErrorDelegate(this.NotifyError), new object[] { ex });
				return;
			}

			try
			{
				Context.NotifyErrorOccurred(ex, this.beginDate, DateTime.Now);
			}
			catch
			{
			}
		}

		private delegate void NotifyAccountConversionStepDelegate(ConversionStepEventArgs e);

		/// <summary>
		/// Maps one step's progress to an overall figure and forwards both to the context
		/// synchronously. Each step has a fixed offset (Begin 0, User 0, Contacts 1,
		/// PendingInvitations 6, MailInvitations 7, IncomingInvitations 8, Groups 9, Submissions
		/// 12, Cameras 97, Statistics 99, End 100). To this it adds CurrentProgress times 100 times
		/// a weight: 5 for Contacts and the mail and incoming invitation steps, 3 for Groups, 85
		/// for Submissions, 2 for Cameras, 1 otherwise. Nothing is sent unless a converter is
		/// loaded or a long synchronization is running.
		/// </summary>
		internal void NotifyAccountSynchronize(ConversionStep step, Progress stepProgress, object item)
		{
			if (this.converter != null || this.longSynchronization)
			{
				int totalProgress;
				switch (step)
				{
					// A step value not listed, such as one already carrying the
					// LongSynchronization flag, counts as complete.
					default: totalProgress = 100; break;
					case ConversionStep.Begin: totalProgress = 0; break;
					case ConversionStep.User: totalProgress = (int)(stepProgress.CurrentProgress * 100); break;
					case ConversionStep.Contacts: totalProgress = 1 + (int)(5 * stepProgress.CurrentProgress * 100); break;
					case ConversionStep.PendingInvitations: totalProgress = 6 + (int)(stepProgress.CurrentProgress * 100); break;
					case ConversionStep.MailInvitations: totalProgress = 7 + (int)(5 * stepProgress.CurrentProgress * 100); break;
					case ConversionStep.IncomingInvitations: totalProgress = 8 + (int)(5 * stepProgress.CurrentProgress * 100); break;
					case ConversionStep.Groups: totalProgress = 9 + (int)(3 * stepProgress.CurrentProgress * 100); break;
					case ConversionStep.Submissions: totalProgress = 12 + (int)(85 * stepProgress.CurrentProgress * 100); break;
					case ConversionStep.Cameras: totalProgress = 97 + (int)(2 * stepProgress.CurrentProgress * 100); break;
					case ConversionStep.Statistics: totalProgress = 99 + (int)(stepProgress.CurrentProgress * 100); break;
					case ConversionStep.End: totalProgress = 100; break;
				}
				// The flag is added after the switch so the offset lookup sees the plain step.
				if (this.longSynchronization)
					step |= ConversionStep.LongSynchronization;
				// Failures of the progress notification are swallowed.
				try
				{
					Context.Invoke(new NotifyAccountConversionStepDelegate(Context.NotifyAccountConversionStep),
						new object[] { new ConversionStepEventArgs(step, stepProgress, new Progress(100, totalProgress), item) });
				}
				catch
				{
				}
			}
		}

		private delegate void UpdateAccountDelegate(AccountInfo accountInfo, ContactInfo contactInfo, UserFlags flags);

		/// <summary>
		/// SynchronizeUser calls this through Context.Invoke only when the remote user data differs
		/// from the local account; the profile-changed event follows the update.
		/// </summary>
		private void UpdateAccount(AccountInfo accountInfo, ContactInfo contactInfo, UserFlags flags)
		{
			AccountHelper.UpdateAccount(accountInfo, contactInfo, flags);
			Context.NotifyProfileChanged(EventArgs.Empty);
		}

		private delegate string GetUserDisplayFolderPathDelegate();

		/// <summary>
		/// Wrapped in a delegate so the path can be read through Context.Invoke.
		/// </summary>
		private static string GetUserDisplayFolderPath()
		{
			return User.AccountDisplayFolderPath;
		}

		private delegate string GetAuthorDisplayFolderPathDelegate(IAuthor author);

		private string GetAuthorDisplayFolderPath(IAuthor author)
		{
			return author.AuthorDisplayFolderPath;
		}

		private delegate void SynchronizeContactsIconDelegate(ArrayList otherContacts);

		/// <summary>
		/// Handles contacts whose data matched the server. Their details are not rewritten, but
		/// each icon is still checked against the remote icon version, and a failure for one
		/// contact does not stop the others.
		/// </summary>
		private void SynchronizeContactsIcon(ArrayList otherContacts)
		{
			ExceptionCollection exs = new ExceptionCollection();
			foreach (ContactInfo contactInfo in otherContacts)
			{
				try
				{
					Contact contact = ContactList.Contacts[contactInfo.UserId];
					byte localUserIconVersion = contact.UserIconVersion;
					byte remoteUserIconVersion = contactInfo.UserIconVersion;
					this.SynchronizeAuthorIcon(localUserIconVersion, remoteUserIconVersion, contact.UserId);
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			}
		}

		private delegate void SynchronizeUserIconDeleage(byte oldUserIconVersion, byte userIconVersion, Guid userId);

		/// <summary>
		/// Version 0 means no icon. The icon is reloaded or deleted when the versions differ, or
		/// when a nonzero version has no file on disk. Examples: old 3 and new 0 deletes; old 2 and
		/// new 5 reloads; old 2 and new 2 with the file missing reloads; old 2 and new 2 with the
		/// file present does nothing.
		/// </summary>
		private void SynchronizeAuthorIcon(byte oldUserIconVersion, byte userIconVersion, Guid userId)
		{
			string userIconPath = UserIconHelper.GetUserIconPath(userId);
			if (oldUserIconVersion != userIconVersion || (userIconVersion != 0 && !File.Exists(userIconPath)))
			{
				if (userIconVersion == 0)
					UserIconHelper.DeleteUserIcon(userId);
				else
					UserIconHelper.ReloadUserIcon(userId);
			}
		}

		private delegate void UpdateContactsDelegate(ContactCollection contacts, ICollection contactInfos, ItemAction itemAction, ExceptionCollection exs);

		/// <summary>
		/// Applies one kind of change to contacts. Delete walks the local Contact objects in
		/// contacts, while Modify and Add walk the ContactInfo values from the server, and the
		/// collection not used may be null. Each item has its own try, so a failure is recorded in
		/// exs and the rest continue. Only successful items go into the single change notification
		/// raised at the end.
		/// </summary>
		private void UpdateContacts(ContactCollection contacts, ICollection contactInfos, ItemAction itemAction, ExceptionCollection exs)
		{
			TrustedIdentityCollection identities = new TrustedIdentityCollection();
			switch (itemAction)
			{
				case ItemAction.Delete:
					foreach (Contact contact in contacts)
					{
						try
						{
							ContactHelper.RemoveContact(contact);
							// Removing a contact also drops its camera links.
							CameraHelper.RemoveContact(contact);
							identities.Add(contact);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
				case ItemAction.Modify:
					foreach (ContactInfo contactInfo in contactInfos)
					{
						try
						{
							Contact contact = ContactList.Contacts[contactInfo.UserId];
							// The icon version is read before UpdateContact overwrites it, so the
							// icon check compares the old and new values.
							byte oldUserIconVersion = contact.UserIconVersion;
							ContactHelper.UpdateContact(contact, contactInfo);
							identities.Add(contact);
							this.SynchronizeAuthorIcon(oldUserIconVersion, contact.UserIconVersion, contact.UserId);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
				case ItemAction.Add:
					foreach (ContactInfo contactInfo in contactInfos)
					{
						try
						{
							Contact contact = ContactHelper.CreateContact(contactInfo);
							identities.Add(contact);
							// A new contact has no local icon, so 0 is passed as the old version
							// and any nonzero version triggers a reload.
							this.SynchronizeAuthorIcon(0, contact.UserIconVersion, contact.UserId);
							// During conversion, a display name stored for this contact in the old
							// account is applied to the newly created contact.
							if (this.converter != null && this.converter.Account.Contacts.Contains(contact.UserId))
							{
								ContactConversionInfo contactConversionInfo = (ContactConversionInfo) this.converter.Account.Contacts[contact.UserId];
								if (contactConversionInfo.DisplayName != null)
									ContactHelper.RenameContact(contact, contactConversionInfo.DisplayName);
							}
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
			}
			Context.NotifyMultipleTrustedIdentitiesChanged(new MultipleTrustedIdentitiesEventArgs(identities, itemAction, ChangeReason.RemoteRequest));
		}

		private delegate void UpdatePendingInvitationsDelegate(PendingInvitationCollection invitations, ICollection invitationInfos, ItemAction itemAction, ExceptionCollection exs);

		/// <summary>
		/// Same pattern as UpdateContacts for pending invitations. Delete cancels the local
		/// invitations passed in, Modify and Add use the server infos, failures go to exs, and one
		/// batch notification follows.
		/// </summary>
		private void UpdatePendingInvitations(PendingInvitationCollection invitations, ICollection invitationInfos, ItemAction itemAction, ExceptionCollection exs)
		{
			TrustedIdentityCollection identities = new TrustedIdentityCollection();
			switch (itemAction)
			{
				case ItemAction.Delete:
					foreach (PendingInvitation invitation in invitations)
					{
						try
						{
							PendingInvitationHelper.CancelPendingInvitation(invitation);
							identities.Add(invitation);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
				case ItemAction.Modify:
					foreach (PendingInvitationInfo invitationInfo in invitationInfos)
					{
						try
						{
							PendingInvitation invitation = ContactList.PendingInvitations[invitationInfo.UserId];
							PendingInvitationHelper.UpdatePendingInvitation(invitation, invitationInfo);
							identities.Add(invitation);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
				case ItemAction.Add:
					foreach (PendingInvitationInfo invitationInfo in invitationInfos)
					{
						try
						{
							PendingInvitation invitation = PendingInvitationHelper.CreatePendingInvitation(invitationInfo);
							identities.Add(invitation);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
			}
			Context.NotifyMultipleTrustedIdentitiesChanged(new MultipleTrustedIdentitiesEventArgs(identities, itemAction, ChangeReason.RemoteRequest));
		}

		private delegate void ConvertMailInvitationsDelegate(MailInvitationCollection invitations, ICollection invitationInfos, ExceptionCollection exs);

		/// <summary>
		/// Turns mail invitations into pending invitations. Each pending info is matched to the
		/// mail invitation with the same UserId, and the nickname, names, two-letter region code
		/// and user number are passed to the conversion. Two batch notifications follow through
		/// Context.Current: first the mail invitations as deleted, then the resulting pending
		/// invitations as added.
		/// </summary>
		private void ConvertMailInvitations(MailInvitationCollection invitations, ICollection invitationInfos, ExceptionCollection exs)
		{
			TrustedIdentityCollection mailInvitations = new TrustedIdentityCollection();
			TrustedIdentityCollection pendingInvitations = new TrustedIdentityCollection();
			foreach (PendingInvitationInfo invitationInfo in invitationInfos)
			{
				try
				{
					MailInvitation invitation = invitations[invitationInfo.UserId];
					mailInvitations.Add(invitation);
					pendingInvitations.Add(MailInvitationHelper.ConvertMailInvitationToPending(
						invitation, invitationInfo.Nickname, invitationInfo.FirstName, invitationInfo.LastName,
						invitationInfo.Country.TwoLetterISORegionName, invitationInfo.UserNumber));
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			}

			Context.Current.NotifyMultipleTrustedIdentitiesChanged(new MultipleTrustedIdentitiesEventArgs(mailInvitations, ItemAction.Delete, ChangeReason.RemoteRequest));
			Context.Current.NotifyMultipleTrustedIdentitiesChanged(new MultipleTrustedIdentitiesEventArgs(pendingInvitations, ItemAction.Add, ChangeReason.RemoteRequest));
		}

		private delegate void UpdateMailInvitationsDelegate(MailInvitationCollection invitations, ICollection mailInvitationInfos, ItemAction itemAction, ExceptionCollection exs);

		/// <summary>
		/// Mirrors UpdatePendingInvitations for mail invitations; Delete cancels them.
		/// </summary>
		private void UpdateMailInvitations(MailInvitationCollection invitations, ICollection invitationInfos, ItemAction itemAction, ExceptionCollection exs)
		{
			TrustedIdentityCollection identities = new TrustedIdentityCollection();
			switch (itemAction)
			{
				case ItemAction.Delete:
					foreach (MailInvitation invitation in invitations)
					{
						try
						{
							MailInvitationHelper.CancelMailInvitation(invitation);
							identities.Add(invitation);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
				case ItemAction.Modify:
					foreach (MailInvitationInfo mailInvitationInfo in invitationInfos)
					{
						try
						{
							MailInvitation mailInvitation = ContactList.MailInvitations[mailInvitationInfo.UserId];
							MailInvitationHelper.UpdateMailInvitation(mailInvitation, mailInvitationInfo);
							identities.Add(mailInvitation);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
				case ItemAction.Add:
					foreach (MailInvitationInfo mailInvitationInfo in invitationInfos)
					{
						try
						{
							MailInvitation mailInvitation = MailInvitationHelper.CreateMailInvitation(mailInvitationInfo);
							identities.Add(mailInvitation);
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
					}
					break;
			}
			Context.NotifyMultipleTrustedIdentitiesChanged(new MultipleTrustedIdentitiesEventArgs(identities, itemAction, ChangeReason.RemoteRequest));
		}

		private delegate void UpdateIncomingInvitationsDelegate(IncomingInvitationCollection invitations, ICollection invitationInfos, ItemAction itemAction, ExceptionCollection exs);

		/// <summary>
		/// Applies incoming invitation changes without per-item try blocks. The first exception
		/// ends the loop and reaches the Context.Invoke caller, and the batch notification is then
		/// not raised.
		/// </summary>
		private void UpdateIncomingInvitations(IncomingInvitationCollection invitations, ICollection invitationInfos, ItemAction itemAction, ExceptionCollection exs)
		{
			IncomingInvitationCollection changedInvitations = new IncomingInvitationCollection();
			switch (itemAction)
			{
				case ItemAction.Delete:
					foreach (IncomingInvitation invitation in invitations)
					{
						IncomingInvitationHelper.RemoveIncomingInvitation(invitation);
						changedInvitations.Add(invitation);
					}
					break;
				case ItemAction.Modify:
					foreach (IncomingInvitationInfo invitationInfo in invitationInfos)
					{
						IncomingInvitation invitation = ContactList.IncomingInvitations[invitationInfo.UserId];
						IncomingInvitationHelper.UpdateIncomingInvitation(invitation, invitationInfo);
						changedInvitations.Add(invitation);
					}
					break;
				case ItemAction.Add:
					foreach (IncomingInvitationInfo invitationInfo in invitationInfos)
					{
						IncomingInvitation invitation = IncomingInvitationHelper.CreateIncomingInvitation(invitationInfo);
						changedInvitations.Add(invitation);
					}
					break;
			}
			Context.NotifyMultipleIncomingInvitationsChanged(new MultipleIncomingInvitationsEventArgs(changedInvitations, itemAction, ChangeReason.RemoteRequest));
		}

		private delegate void SetSubmissionNeededDelegate(Submission submission);
		private delegate void SetSubmissionsNeededDelegate(ICollection submissions);

		/// <summary>
		/// Runs asynchronously, started by Synchronize through BeginInvoke on a delegate. It marks
		/// each submission through a separate Context.Invoke call with a 1 ms sleep between items,
		/// then asks the session to request sources. It stops quietly if the context or session is
		/// gone and swallows every exception, since no caller waits on it.
		/// </summary>
		[OneWay]
		private void SetSubmissionsNeeded(ICollection submissions)
		{
			try
			{
				foreach (Submission submission in submissions)
				{
					if (Context == null || Session == null)
						return;
					Context.Invoke(new SetSubmissionNeededDelegate(this.SetSubmissionNeeded), new object[] { submission });
					Thread.Sleep(1);
				}
				if (Context != null && Session != null)
					Context.Invoke(new ThreadStart(Session.Needs.RequestSources));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Rechecks the submission on the context's thread: only a visible submission that is not
		/// locked and whose masked load state is not Loaded is marked.
		/// </summary>
		private void SetSubmissionNeeded(Submission submission)
		{
			if (Context == null || Session == null)
				return;
			if (submission.Visible && (submission.LoadState & LoadState.Locked) != LoadState.Locked && (submission.LoadState & LoadState.LoadStateMask) != LoadState.Loaded)
				Session.Needs.SetSubmissionNeeded(submission, false);
		}

		/// <summary>
		/// Deletes the submission and, for an editable submission, also removes its access rights
		/// records.
		/// </summary>
		private static void RemoveSubmission(Submission submission)
		{
			SubmissionHelper.DeleteSubmission(submission);
			EditableSubmission editableSubmission = submission as EditableSubmission;
			if (editableSubmission != null)
			{
				AccessRightsHelper.RemoveSubmission(editableSubmission);
			}
		}

		private delegate Hashtable GetSubmissionHasNoPhotoDelegate();

		/// <summary>
		/// Returns a set of local submissions without photos, held as a Hashtable with null values,
		/// or null when every submission has photos or there are none, so callers must test for
		/// null.
		/// </summary>
		private static Hashtable GetSubmissionHasNoPhoto()
		{
			Hashtable submissionHasNoPhotos = null;
			foreach (Submission submission in Context.Session.Submissions)
				if (!SubmissionHelper.GetSubmissionHasPhotos(submission))
				{
					if (submissionHasNoPhotos == null)
						submissionHasNoPhotos = new Hashtable();
					submissionHasNoPhotos.Add(submission, null);
				}
			return submissionHasNoPhotos;
		}

		/// <summary>
		/// Reads the submission summaries from the stream and sorts them against local data.
		/// removedSubmissions starts as a copy of all local submissions and every id seen is taken
		/// out, so what remains are local submissions the server no longer lists. An id with no
		/// local match goes into both newSubmissions and newAccessRights. A known submission is
		/// refetched when its LastChange differs, when the incomplete-events setting is on and it
		/// is visible with load state 0, or when it has no photos. Its access rights are refetched
		/// when their change date differs.
		/// </summary>
		private static void LoadSubmissionsInfo(StructuredStreamReader reader, SubmissionCollection removedSubmissions, ref SubmissionInfoCollection newSubmissions, ref Hashtable newAccessRights)
		{
			ExceptionCollection e = new ExceptionCollection();
			bool checkIncompleteEvents = (Context.Current.Settings.Flags & SettingsFlags.CheckIncompleteEvents) == SettingsFlags.CheckIncompleteEvents;
			// The photo check runs once on the context's thread before the loop, not once per
			// submission.
			Hashtable submissionHasNoPhotos = (Hashtable) Context.Invoke(new GetSubmissionHasNoPhotoDelegate(GetSubmissionHasNoPhoto));
			while (reader.IsStartElement())
			{
				SubmissionInfo subInfo = null;
				try
				{
					reader.ReadStartElement(41);
					try
					{
						// Submissions whose author id equals the local user id become
						// EditableSubmissionInfo, which can carry the local sharing state.
						if (GuidUtility.Equals(reader.GetAttributeGuid(300), User.UserId))
							subInfo = new EditableSubmissionInfo();
						else
							subInfo = new SubmissionInfo();
						subInfo.SetAuthorId(reader.GetAttributeGuid(300));
						subInfo.SetSubmissionId(reader.GetAttributeGuid(1));
						subInfo.SetLastChange(reader.GetAttributeDateTime(303));
						subInfo.SetAccessRightsChange(reader.GetAttributeDateTime(306));
					}
					finally
					{
						// Skipping the rest and closing the element in finally keeps the reader on
						// the next sibling even when an attribute fails to parse.
						reader.SkipContent();
						reader.ReadEndElement();
					}
					Submission submission = removedSubmissions[subInfo.SubmissionId];
					removedSubmissions.Remove(subInfo.SubmissionId);
					if (submission == null)
					{
						// Both ref outputs are created only when first needed and stay null when
						// there is nothing to fetch.
						if (newSubmissions == null)
							newSubmissions = new SubmissionInfoCollection();
						newSubmissions.Add(subInfo);
						if (newAccessRights == null)
							newAccessRights = new Hashtable();
						newAccessRights.Add(subInfo.SubmissionId, subInfo);
					}
					else
					{
						if (submission.LastChange != subInfo.LastChange
							|| (checkIncompleteEvents && submission.Visible && submission.LoadState == 0)
							|| (submissionHasNoPhotos != null && submissionHasNoPhotos.Contains(submission)))
						{
							if (newSubmissions == null)
								newSubmissions = new SubmissionInfoCollection();
							newSubmissions.Add(subInfo);
						}
						if (submission.LastAccessRightsChange != subInfo.LastAccessRightsChange)
						{
							if (newAccessRights == null)
								newAccessRights = new Hashtable();
							newAccessRights.Add(subInfo.SubmissionId, subInfo);
						}
						EditableSubmission editableSubmission = submission as EditableSubmission;
						// The locally shared state of the existing editable submission is copied
						// onto the info.
						if (editableSubmission != null)
							((EditableSubmissionInfo) subInfo).SetIsLocallyShared(editableSubmission.IsLocallyShared);
					}
				}
				catch (Exception ex)
				{
					// A submission whose entry failed is taken out of removedSubmissions so it is
					// not deleted locally just because its summary could not be read; all errors
					// are thrown together after the loop.
					if (subInfo != null)
						removedSubmissions.Remove(subInfo.SubmissionId);
					e.Add(ex);
				}
			}
			e.ThrowIfNotEmpty();
		}

		private delegate void RemoveSubmissionsDelegate(SubmissionCollection removedSubmissions);

		private static void RemoveSubmissions(SubmissionCollection removedSubmissions)
		{
			ExceptionCollection exs = new ExceptionCollection();
			foreach (Submission submission in removedSubmissions)
			{
				try
				{
					RemoveSubmission(submission);
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			}
			exs.ThrowIfNotEmpty();
		}

		private delegate void SetSubmissionFlagsDelegate(Submission submission, SubmissionFlags submissionFlags);
		private delegate void SetSubmissionLastAccessRightsChangeDelegate(Submission submission, DateTime date);

		/// <summary>
		/// Asks the server for full details of the submissions chosen by LoadSubmissionsInfo and
		/// splits them. Those to be taken over from the old account go to convertedSubmissions,
		/// which is created on demand, and all others go to notConvertedSubmissions. Each
		/// submission's photo list is stored in submissionPhotos under its id for the create and
		/// update steps.
		/// </summary>
		private void LoadNewSubmissionsInfo(SubmissionInfoCollection newSubmissions, SubmissionInfoCollection notConvertedSubmissions, Hashtable submissionPhotos, ref SubmissionInfoCollection convertedSubmissions)
		{
			ExceptionCollection e = new ExceptionCollection();
			using (StructuredStreamReader reader = Context.ServiceController.GetNewSubmissions(newSubmissions))
			{
				reader.ReadStartElement(1);
				while (reader.IsStartElement())
				{
					reader.ReadStartElement();
					try
					{
						// Only submission elements are handled; any other child is skipped by the
						// finally below.
						switch (reader.Element)
						{
							case 41:
								SubmissionInfo subInfo;
								if (GuidUtility.Equals(reader.GetAttributeGuid(300), User.UserId))
									subInfo = new EditableSubmissionInfo();
								else
									subInfo = new SubmissionInfo();
								subInfo.SetSubmissionId(reader.GetAttributeGuid(1));
								subInfo.SetAuthorId(reader.GetAttributeGuid(300));
								subInfo.SetLastChange(reader.GetAttributeDateTime(303));
								subInfo.SetAccessRightsChange(reader.GetAttributeDateTime(306));
								// The event details come from the first nested element and the
								// photos from the elements that follow it.
								reader.ReadStartElement(43);
								try
								{
									subInfo.SetEventId(reader.GetAttributeGuid(1));
									subInfo.SetEventName(reader.GetAttributeString(3));
									subInfo.SetEventDate(EventHelper.CreateTimeRange(reader.GetAttributeDateTime(2), reader.GetAttributeInt32(320)));
									subInfo.SetLoaded(false);
								}
								finally
								{
									reader.SkipContent();
									reader.ReadEndElement();
								}
								// Photo elements are read as long as they follow; each yields an
								// id and a date.
								PhotoInfoCollection photoInfos = new PhotoInfoCollection();
								while (reader.IsStartElement(45))
								{
									reader.ReadStartElement();
									PhotoInfo photoInfo = new PhotoInfo();
									try
									{
										photoInfo.PhotoId = reader.GetAttributeGuid(1);
										photoInfo.Date = reader.GetAttributeDateTime(2);
									}
									finally
									{
										reader.SkipContent();
										reader.ReadEndElement();
									}
									photoInfos.Add(photoInfo);
								}
								submissionPhotos.Add(subInfo.SubmissionId, photoInfos);
								// A submission counts as converted only when a converter is
								// loaded, the submission is not already local, and the converter
								// knows a unique name for this user, author and submission.
								bool convert = false;
								if (this.converter != null)
								{
									Submission existingSubmission = Session.Submissions[subInfo.SubmissionId];
									if (existingSubmission == null)
									{
										UniqueName uniqueUserNameOld = this.converter.GetUniqueName(User.UserId, subInfo.AuthorId, subInfo.SubmissionId);
										if (uniqueUserNameOld != null)
											convert = true;
									}
								}
								if (convert)
								{
									if (convertedSubmissions == null)
										convertedSubmissions = new SubmissionInfoCollection();
									convertedSubmissions.Add(subInfo);
								}
								else
									notConvertedSubmissions.Add(subInfo);
								break;
						}
					}
					catch (Exception ex)
					{
						e.Add(ex);
					}
					finally
					{
						// Each child element is closed whether it was handled, skipped or failed,
						// so one bad submission does not put the reader out of step.
						reader.SkipContent();
						reader.ReadEndElement();
					}
				}
				reader.ReadEndElement();
			}
			e.ThrowIfNotEmpty();
		}

		private delegate SubmissionCollection CreateSubmissionWithPhotosDelegate(SubmissionInfo submissionInfo, Hashtable submissionPhotos, SubmissionCollection addedSubmissions);

		/// <summary>
		/// Creates the submission and attaches its photos as one unit: if attaching fails, the new
		/// submission is deleted again and the exception is rethrown. The result collection is
		/// created on first use and returned, and callers reassign it from the result of
		/// Context.Invoke.
		/// </summary>
		private static SubmissionCollection CreateSubmissionWithPhotos(SubmissionInfo submissionInfo, Hashtable submissionPhotos, SubmissionCollection addedSubmissions)
		{
			Submission submission = SubmissionHelper.CreateSubmission(submissionInfo);
			try
			{
				PhotoInfoCollection photoInfos = (PhotoInfoCollection) submissionPhotos[submission.SubmissionId];
				SubmissionHelper.SetPhotos(submission, photoInfos);
			}
			catch
			{
				SubmissionHelper.DeleteSubmission(submission);
				throw;
			}
			if (addedSubmissions == null)
				addedSubmissions = new SubmissionCollection();
			addedSubmissions.Add(submission);
			return addedSubmissions;
		}

		private delegate SubmissionCollection UpdateSubmissionDelegate(Submission sourceSubmission, SubmissionInfo updatedSubmissionInfo, Hashtable submissionPhotos, SubmissionCollection modifiedSubmissions);

		/// <summary>
		/// Brings a local submission up to date with the server info. sourceSubmission is null when
		/// the local match was found only through the same event and author; in that case, and when
		/// the event id differs, a RenameSubmissionController rebuilds the submission. Otherwise
		/// only the last change date and the photo set are updated.
		/// </summary>
		private static SubmissionCollection UpdateSubmission(Submission sourceSubmission, SubmissionInfo updatedSubmissionInfo, Hashtable submissionPhotos, SubmissionCollection modifiedSubmissions)
		{
			PhotoInfoCollection updatedSubmissionPhotos = (PhotoInfoCollection) submissionPhotos[updatedSubmissionInfo.SubmissionId];

			bool renameSubmission = false;
			if (sourceSubmission == null)
				renameSubmission = true;
			else if (sourceSubmission.Event.EventId != updatedSubmissionInfo.EventId)
				renameSubmission = true;

			try
			{
				if (renameSubmission)
				{
					RenameSubmissionController controller = new RenameSubmissionController(updatedSubmissionInfo, updatedSubmissionPhotos);
					controller.PreparePhotos();
					controller.SetLastChange(updatedSubmissionInfo.LastChange);
					controller.ApplyLocal();
					controller.Notify();
				}
				else
				{
					SubmissionHelper.SetSubmissionLastChange(sourceSubmission, updatedSubmissionInfo.LastChange);
					PhotoCollection sourceSubmissionPhotos = sourceSubmission.GetPhotos();
					// Photo diff: removedPhotos starts as all local photos and loses each photo
					// the server lists, while server photos missing locally are queued for adding.
					// Example: local {A, B} and server {B, C} give removed {A} and added {C};
					// identical sets change nothing beyond the date.
					PhotoCollection removedPhotos = new PhotoCollection(sourceSubmissionPhotos);
					ArrayList addedPhotoInfos = new ArrayList();
					foreach (PhotoInfo photoInfo in updatedSubmissionPhotos)
					{
						Photo photo = sourceSubmissionPhotos[photoInfo.PhotoId];
						removedPhotos.Remove(photoInfo.PhotoId);
						if (photo == null)
							addedPhotoInfos.Add(photoInfo);
					}
					if (removedPhotos.Count != 0 || addedPhotoInfos.Count != 0)
					{
						SubmissionHelper.UpdatePhotos(sourceSubmission, removedPhotos, addedPhotoInfos, null);
						// After a photo change, the thumbnails folder is deleted, and an editable
						// submission's information and local sharing state are reset.
						File.Delete(sourceSubmission.ThumbnailsPath, true);
						EditableSubmission editableSubmission = sourceSubmission as EditableSubmission;
						if (editableSubmission != null)
						{
							editableSubmission.ResetInformation();
							editableSubmission.ResetLocallyShared();
						}
					}
				}
			}
			catch
			{
				// On failure the stored submission's LastChange is set to DateTime.MinValue, so
				// the next run sees a mismatch with the server date and fetches it again. The
				// lookup is by id so it also covers a submission created by the rename path.
				Submission actualSubmission = Session.Submissions[updatedSubmissionInfo.SubmissionId];
				if (actualSubmission != null)
					SubmissionHelper.SetSubmissionLastChange(actualSubmission, DateTime.MinValue);
				throw;
			}
			// The submission reported as modified is the source object or, after a rename,
			// whatever is now stored under the server id.
			if (modifiedSubmissions == null)
				modifiedSubmissions = new SubmissionCollection();
			if (sourceSubmission != null)
				modifiedSubmissions.Add(sourceSubmission);
			else if (updatedSubmissionInfo != null)
			{
				Submission submission = Context.Current.Session.Submissions[updatedSubmissionInfo.SubmissionId];
				if (submission != null)
					modifiedSubmissions.Add(submission);
			}
			return modifiedSubmissions;
		}

		private delegate void UpdateAccessRightsDelegate(EditableSubmission submission, TrustedEntityCollection entities);

		/// <summary>
		/// Fetches the access rights of every submission in newAccessRights and applies them one by
		/// one through Context.Invoke. The submission flags are always set, the trusted entity list
		/// only when the element has children, and then the last access rights change date from the
		/// matching info. It is called directly rather than through Invoke, and errors per
		/// submission are collected and thrown at the end.
		/// </summary>
		private static void UpdateAccessRights(Hashtable newAccessRights)
		{
			ExceptionCollection e = new ExceptionCollection();
			using (StructuredStreamReader reader = Context.ServiceController.GetNewAccessRights(newAccessRights.Values))
			{
				reader.ReadStartElement(1);
				while (reader.IsStartElement())
				{
					reader.ReadStartElement(41);
					try
					{
						Guid submissionId = reader.GetAttributeGuid(1);
						Submission submission = Session.Submissions[submissionId];
						// The flags attribute is read as a 32-bit integer and narrowed to short
						// before the enum cast.
						Context.Invoke(new SetSubmissionFlagsDelegate(SubmissionHelper.SetSubmissionFlags), new object[] { submission, (SubmissionFlags) (short) reader.GetAttributeInt32(106)});
						if (reader.IsStartElement())
						{
							// Child elements mean access rights are listed, so the submission is
							// treated as editable; a failed cast lands in the catch for this
							// submission.
							EditableSubmission editableSubmission = (EditableSubmission) submission;
							TrustedEntityCollection trustedEntities = new TrustedEntityCollection();
							while (reader.IsStartElement())
							{
								reader.ReadStartElement();
								try
								{
									// Only trusted-entity children are used; other children are
									// skipped in the finally.
									if (reader.Element == 46)
									{
										Guid trustedEntityId = reader.GetAttributeGuid(1);
										ITrustedEntity trustedEntity = ContactList.GetTrustedEntity(trustedEntityId);
										trustedEntities.Add(trustedEntity);
									}
								}
								finally
								{
									reader.SkipContent();
									reader.ReadEndElement();
								}
							}
							// The collected list replaces the submission's rights in one call.
							Context.Invoke(new UpdateAccessRightsDelegate(AccessRightsHelper.UpdateAccessRights), new object[] { editableSubmission, trustedEntities });
						}
						SubmissionInfo subInfo = (SubmissionInfo) newAccessRights[submission.SubmissionId];
						Context.Invoke(new SetSubmissionLastAccessRightsChangeDelegate(SubmissionHelper.SetSubmissionLastAccessRightsChange), new object[] { submission, subInfo.LastAccessRightsChange });
					}
					catch (Exception ex)
					{
						e.Add(ex);
					}
					finally
					{
						reader.SkipContent();
						reader.ReadEndElement();
					}
				}
				reader.ReadEndElement();
			}
			e.ThrowIfNotEmpty();
		}

		private delegate void DeleteEventsDelegate(ArrayList deletedEvents);

		/// <summary>
		/// Removes each event as far as DeleteEventIfNeeded decides; each failure is recorded and
		/// all are thrown after the loop.
		/// </summary>
		private static void DeleteEvents(ArrayList deletedEvents)
		{
			ExceptionCollection e = new ExceptionCollection();
			foreach (Event ev in deletedEvents)
			{
				try
				{
					EventHelper.DeleteEventIfNeeded(ev);
				}
				catch (Exception ex)
				{
					e.Add(ex);
				}
			}
			e.ThrowIfNotEmpty();
		}

		private delegate CameraCollection GetCamerasDelegate();

		private delegate void UpdateCamerasDelegate(Hashtable cameras, CameraCollection addedCameras, CameraCollection removedCameras);

		/// <summary>
		/// New cameras are added first, then cameras the server no longer lists are removed, then
		/// each listed camera's owners are diffed. lostAuthors starts as the current owners and
		/// loses each author the server lists; listed authors not yet owners are added and the
		/// remaining ones removed. Example: owners {X, Y} and server {Y, Z} add Z and remove X.
		/// addedCameras may be null, but removedCameras must not be.
		/// </summary>
		private static void UpdateCameras(Hashtable cameras, CameraCollection addedCameras, CameraCollection removedCameras)
		{
			if (addedCameras != null)
				foreach (Camera camera in addedCameras)
					CameraHelper.AddCamera(camera);
			foreach (Camera camera in removedCameras)
				CameraHelper.RemoveCamera(camera);
			foreach (DictionaryEntry entry in cameras)
			{
				Guid cameraId = (Guid) entry.Key;
				Camera camera = CameraHelper.GetCamera(cameraId);
				ArrayList authors = (ArrayList) entry.Value;
				ArrayList lostAuthors = new ArrayList(CameraHelper.GetCameraOwners(camera));
				foreach (IAuthor author in authors)
				{
					if (!lostAuthors.Contains(author))
						CameraHelper.AddUserCamera(author, camera);
					lostAuthors.Remove(author);
				}
				foreach (IAuthor author in lostAuthors)
					CameraHelper.RemoveUserCamera(author, camera);
			}
		}

		private delegate void UpdateUserCountDelegate(int userCount);

		/// <summary>
		/// Writes the server's user count into the service statistics table.
		/// </summary>
		private void UpdateUserCount(int userCount)
		{
			ServiceStatisticsTable serviceStatisticsTable = Context.DataStorage.ServiceStatisticsTable;
			serviceStatisticsTable.UpdateUserCount(userCount);
		}

		private delegate bool CheckDatabaseConsistencyDelegate();

		/// <summary>
		/// True only when both the data storage and the user storage pass their consistency checks;
		/// the second check is skipped when the first fails.
		/// </summary>
		private static bool CheckDatabaseConsistency()
		{
			return Helper.DataStorage.CheckConsistency() && Helper.UserStorage.CheckConsistency();
		}

		/// <summary>
		/// Reads the account element, and the remote user type must match ContactList.Everyone.Id
		/// or the whole section fails. On a database not yet initialized it tries to load a
		/// converter for this user. The local account is updated only when it differs, and the icon
		/// is checked either way. With a converter, it then opens the conversion log and moves the
		/// old account folder, and an author alias folder inside it, to the current display paths.
		/// </summary>
		private void SynchronizeUser(StructuredStreamReader reader)
		{
			ContactInfo remoteUserInfo = new ContactInfo();
			UserFlags remoteUserFlags;
			Guid userTypeId;
			byte oldUserIconVersion;
			try
			{
				remoteUserInfo.UserId = reader.GetAttributeGuid(1);
				remoteUserInfo.Nickname = reader.GetAttributeString(102);
				remoteUserInfo.FirstName = reader.GetAttributeString(100);
				remoteUserInfo.LastName = reader.GetAttributeString(101);
				remoteUserInfo.Country = new RegionInfo(reader.GetAttributeString(103));
				remoteUserInfo.UserNumber = reader.GetAttributeInt32(104);
				remoteUserFlags = (UserFlags) reader.GetAttributeInt32(106);
				// The icon version arrives as a 32-bit integer and is cast to a byte.
				remoteUserInfo.UserIconVersion = (byte) reader.GetAttributeInt32(108);
				userTypeId = reader.GetAttributeGuid(107);
				if (userTypeId != ContactList.Everyone.Id)
					throw new InvalidOperationException("Local account doesn't match remote account definition.");
				// Converter loading errors are reported but do not stop synchronization; when no
				// account is found the converter is dropped, so the rest runs as a plain
				// synchronization.
				if (!this.initialized)
				{
					try
					{
						this.converter = new DatabaseConverter(this.path);
						this.converter.Load(remoteUserInfo.UserId);
						if (this.converter.Account == null)
							this.converter = null;
						this.NotifyAccountSynchronize(ConversionStep.Begin, new Progress(0, 0), null);
					}
					catch (Exception ex)
					{
						this.NotifyError(ex);
					}
				}
				this.NotifyAccountSynchronize(ConversionStep.User, new Progress(100, 0), null);
				// The old icon version is captured before UpdateAccount can change it.
				oldUserIconVersion = User.UserIconVersion;
				if (!User.IsSame(remoteUserInfo, remoteUserFlags))
					Context.Invoke(new UpdateAccountDelegate(this.UpdateAccount), User.AccountInfo, remoteUserInfo, remoteUserFlags);
				Context.Invoke(new SynchronizeUserIconDeleage(this.SynchronizeAuthorIcon), oldUserIconVersion, remoteUserInfo.UserIconVersion, User.UserId);
			}
			finally
			{
				// SkipContent runs even when the type check throws, leaving the reader at the end
				// of the element for the caller's ReadEndElement.
				reader.SkipContent();
			}

			if (this.converter != null)
			{
				try
				{
					// The account element opened here stays open across all later sections;
					// Synchronize closes it just before closing the log.
					this.ConvertLogOpen(remoteUserInfo);
					this.ConvertLogBeginElement("account");
					this.ConvertLogAttribute("nickname", remoteUserInfo.Nickname);
					this.ConvertLogAttribute("id", XmlConvert.ToString(remoteUserInfo.UserId));
				}
				catch (Exception ex)
				{
					this.NotifyError(ex);
				}
				try
				{
					// The old account folder is expected beside the current display folder under
					// the converter's unique name; with no unique name the path is null.
					UniqueName uniqueUserName = this.converter.GetUniqueName(remoteUserInfo.UserId);
					string userDisplayFolderPath = (string) Context.Invoke(new GetUserDisplayFolderPathDelegate(GetUserDisplayFolderPath));
					string uniqueUserNamePath;
					if (uniqueUserName != null)
						uniqueUserNamePath = Path.Combine(Path.GetDirectoryName(userDisplayFolderPath), uniqueUserName.Name);
					else
						uniqueUserNamePath = null;
					this.ConvertLogAttribute("folder", userDisplayFolderPath);
					// The folder is moved only when the old folder exists and differs from the
					// display folder, ignoring case.
					if (Folder.Exists(uniqueUserNamePath) && string.Compare(userDisplayFolderPath, uniqueUserNamePath, true) != 0)
					{
						this.ConvertLogBeginElement("renameaccount");
						try
						{
							if (Folder.Exists(userDisplayFolderPath))
							{
								// A display folder holding nothing but desktop.ini or thumbs.db is
								// deleted. Otherwise it is moved aside to the first free name from
								// ' Backup', ' Backup 2' up to ' Backup 9'; a failed move is
								// reported and the next name is tried, and if every try fails the
								// folder stays in place.
								if (Folder.IsEmpty(userDisplayFolderPath, "desktop.ini", "thumbs.db"))
								{
									Folder.DeleteRecursive(userDisplayFolderPath);
									this.ConvertLogAttribute("action", "deleteexisting");
									this.ConvertLogAttribute("oldfolder", uniqueUserNamePath);
								}
								else
								{
									this.ConvertLogAttribute("action", "backupexisting");
									int index = 1;
									string suffix = " Backup";
									bool moved = false;
									while (!moved && index < 10)
									{
										string backupFolder = userDisplayFolderPath + suffix;
										if (!Folder.Exists(backupFolder))
										{
											try
											{
												Directory.Move(userDisplayFolderPath, backupFolder);
												this.ConvertLogAttribute("oldfolder", uniqueUserNamePath);
												this.ConvertLogAttribute("target", backupFolder);
												moved = true;
											}
											catch(Exception ex)
											{
												this.NotifyError(ex);
											}
										}
										++index;
										suffix = String.Format(CultureInfo.InvariantCulture, " Backup {0}", index);
									}
								}
							}
						}
						catch
						{
						}
						// Failures while clearing the display folder were ignored above, so this
						// move decides success. A failed move is logged as unsuccessful and
						// rethrown, which skips the author alias step and leaves the report to the
						// outer catch.
						try
						{
							try
							{
								Directory.Move(uniqueUserNamePath, userDisplayFolderPath);
								this.ConvertLogAttribute("success", XmlConvert.ToString(true));
							}
							catch
							{
								this.ConvertLogAttribute("success", XmlConvert.ToString(false));
								throw;
							}
						}
						finally
						{
							this.ConvertLogEndElement();
						}
						
						// now check for author alias
						UniqueName uniqueUserAuthorName = this.converter.GetUniqueName(remoteUserInfo.UserId, remoteUserInfo.UserId);
						string uniqueUserAuthorNamePath;
						if (uniqueUserAuthorName != null)
							uniqueUserAuthorNamePath = Path.Combine(userDisplayFolderPath, uniqueUserAuthorName.Name);
						else
							uniqueUserAuthorNamePath = null;
						// The alias folder under the just-moved account folder is moved only when
						// the author's display folder does not exist yet and the two paths differ,
						// ignoring case.
						string authorFolderPath = (string) Context.Invoke(new GetAuthorDisplayFolderPathDelegate(this.GetAuthorDisplayFolderPath), User);
						if (Folder.Exists(uniqueUserAuthorNamePath) && !Folder.Exists(authorFolderPath) && string.Compare(uniqueUserAuthorNamePath, userDisplayFolderPath, true) != 0)
						{
							this.ConvertLogBeginElement("renameauthor");
							try
							{
								try
								{
									this.ConvertLogAttribute("name", uniqueUserAuthorName.Name);
									this.ConvertLogAttribute("oldfolder", uniqueUserAuthorNamePath);
									this.ConvertLogAttribute("folder", authorFolderPath);
									Directory.Move(uniqueUserAuthorNamePath, authorFolderPath);
									this.ConvertLogAttribute("success", XmlConvert.ToString(true));
								}
								catch
								{
									this.ConvertLogAttribute("success", XmlConvert.ToString(false));
									throw;
								}
							}
							finally
							{
								this.ConvertLogEndElement();
							}
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyError(ex);
				}
			}
			// Sent even when the conversion steps failed, since their errors are caught above.
			this.NotifyAccountSynchronize(ConversionStep.User, new Progress(100, 100), null);
		}

		/// <summary>
		/// Compares server contacts with a copy of the local list. Each server contact is sorted as
		/// new, changed or unchanged, and local contacts left in the copy are absent on the server.
		/// Changes run through Context.Invoke in the order delete, modify, icon check for unchanged
		/// contacts, then add. With a converter, each contact's old folder is then moved to its
		/// display folder in two passes; all collected errors are thrown at the end.
		/// </summary>
		private void SynchronizeContacts(StructuredStreamReader reader)
		{
			ContactCollection localContacts = new ContactCollection(ContactList.Contacts);
			ArrayList newContactInfos = null;
			ArrayList updatedContactInfos = null;
			ArrayList otherContactInfos = null;
			ExceptionCollection exs = new ExceptionCollection();
			while (reader.IsStartElement())
			{
				ContactInfo contactInfo = new ContactInfo();
				try
				{
					reader.ReadStartElement(13);
					try
					{
						contactInfo.UserId = reader.GetAttributeGuid(1);
						contactInfo.Nickname = reader.GetAttributeString(102);
						contactInfo.FirstName = reader.GetAttributeString(100);
						contactInfo.LastName = reader.GetAttributeString(101);
						contactInfo.Country = new RegionInfo(reader.GetAttributeString(103));
						contactInfo.UserNumber = reader.GetAttributeInt32(104);
						contactInfo.UserIconVersion = (byte) reader.GetAttributeInt32(108);
					}
					finally
					{
						reader.SkipContent();
						reader.ReadEndElement();
					}
					Contact knownContact = localContacts[contactInfo.UserId];
					localContacts.Remove(contactInfo.UserId);
					if (knownContact == null)
					{
						if (newContactInfos == null)
							newContactInfos = new ArrayList();
						newContactInfos.Add(contactInfo);
					}
					else if (!knownContact.IsSame(contactInfo))
					{
						if (updatedContactInfos == null)
							updatedContactInfos = new ArrayList();
						updatedContactInfos.Add(contactInfo);
					}
					else
					{
						if (otherContactInfos == null)
							otherContactInfos = new ArrayList();
						otherContactInfos.Add(contactInfo);
					}
				}
				catch (Exception ex)
				{
					// A contact whose entry failed is kept locally rather than deleted.
					localContacts.Remove(contactInfo.UserId);
					exs.Add(ex);
				}
			}
			// exs is passed into each batch, so per-item failures inside UpdateContacts reach the
			// final throw.
			if (localContacts != null && localContacts.Count != 0)
				Context.Invoke(new UpdateContactsDelegate(this.UpdateContacts), new object[] { localContacts, null, ItemAction.Delete, exs});
			if (updatedContactInfos != null && updatedContactInfos.Count != 0)
				Context.Invoke(new UpdateContactsDelegate(this.UpdateContacts), new object[] { null, updatedContactInfos, ItemAction.Modify, exs});
			if (otherContactInfos != null)
				Context.Invoke(new SynchronizeContactsIconDelegate(this.SynchronizeContactsIcon), new object[] { otherContactInfos });
			if (newContactInfos != null && newContactInfos.Count != 0)
				Context.Invoke(new UpdateContactsDelegate(this.UpdateContacts), new object[] { null, newContactInfos, ItemAction.Add, exs});

			if (this.converter != null)
			{
				string userDisplayFolderPath = (string) Context.Invoke(new GetUserDisplayFolderPathDelegate(GetUserDisplayFolderPath));
				this.ConvertLogBeginElement("contacts");
				try
				{
					// First pass: when the old folder exists and the display folder is free, the
					// old folder is moved there directly. When the display folder is taken, the
					// old folder gets a .temp suffix and the contact is queued for the second
					// pass.
					ArrayList conflictedContacts = new ArrayList();
					foreach (Contact contact in ContactList.Contacts)
					{
						this.ConvertLogBeginElement("contact");
						this.ConvertLogAttribute("name", contact.Nickname);
						this.ConvertLogAttribute("id", XmlConvert.ToString(contact.UserId));
						try
						{
							UniqueName uniqueContactName = this.converter.GetUniqueName(User.UserId, contact.UserId);
							this.ConvertLogAttribute("uniquename", uniqueContactName != null ? uniqueContactName.Name : "(no photos)");
							string uniqueContactNamePath;
							if (uniqueContactName != null)
								uniqueContactNamePath = Path.Combine(userDisplayFolderPath, uniqueContactName.Name);
							else
								uniqueContactNamePath = null;
							string contactDisplayFolderPath = (string) Context.Invoke(new GetAuthorDisplayFolderPathDelegate(GetAuthorDisplayFolderPath), contact);
							// Nothing is moved when the contact had no old folder name or the two
							// paths match, ignoring case.
							if (uniqueContactNamePath != null && string.Compare(uniqueContactNamePath, contactDisplayFolderPath, true) != 0)
							{
								this.ConvertLogBeginElement("renamecontact");
								try
								{
									try
									{
										if (Folder.Exists(uniqueContactNamePath))
										{
											if (Folder.Exists(contactDisplayFolderPath))
											{
												this.ConvertLogAttribute("action", "conflict");
												conflictedContacts.Add(contact);
												Directory.Move(uniqueContactNamePath, uniqueContactNamePath + ".temp");
											}
											else
											{
												this.ConvertLogAttribute("action", "move");
												Directory.Move(uniqueContactNamePath, contactDisplayFolderPath);
											}
										}
										else
										{
											this.ConvertLogAttribute("action", "nomove");
										}
										this.ConvertLogAttribute("success", XmlConvert.ToString(true));
									}
									catch (Exception ex)
									{
										this.ConvertLogAttribute("success", XmlConvert.ToString(false));
										this.NotifyError(ex);
									}
								}
								finally
								{
									this.ConvertLogEndElement();
								}
							}
						}
						catch (Exception ex)
						{
							this.NotifyError(ex);
						}
						finally
						{
							this.ConvertLogEndElement();
						}
					}
					// Second pass, after every first-pass move. The display folder is checked
					// again: if it still exists it gets a ' Backup' suffix (a failure there is
					// only logged), and then the .temp folder is moved into place. A display
					// folder freed by another contact's first-pass move is simply taken.
					if (conflictedContacts.Count != 0)
					{
						this.ConvertLogBeginElement("conflicts");
						try
						{
							foreach (Contact contact in conflictedContacts)
							{
								this.ConvertLogBeginElement("conflict");
								try
								{
									this.ConvertLogAttribute("nickname", contact.Nickname);
									this.ConvertLogAttribute("id", XmlConvert.ToString(contact.UserId));
									try
									{
										UniqueName uniqueContactName = this.converter.GetUniqueName(User.UserId, contact.UserId);
										string uniqueContactTempNamePath;
										if (uniqueContactName != null)
											uniqueContactTempNamePath = Path.Combine(userDisplayFolderPath, uniqueContactName.Name) + ".temp";
										else
											uniqueContactTempNamePath = null;
										this.ConvertLogAttribute("oldFolder", uniqueContactTempNamePath == null ? "(null)" : uniqueContactTempNamePath);
										string contactDisplayFolderPath = (string) Context.Invoke(new GetAuthorDisplayFolderPathDelegate(GetAuthorDisplayFolderPath), contact);
										this.ConvertLogAttribute("newFolder", contactDisplayFolderPath);
										this.ConvertLogBeginElement("resolveconflict");
										try
										{
											try
											{
												// If the .temp folder is gone, nothing is moved.
												if (Folder.Exists(uniqueContactTempNamePath))
												{
													if (Folder.Exists(contactDisplayFolderPath))
													{
														this.ConvertLogAttribute("action", "backup");
														this.ConvertLogAttribute("backupfolder", contactDisplayFolderPath);
														try
														{
															Directory.Move(contactDisplayFolderPath, contactDisplayFolderPath + " Backup");
															this.ConvertLogAttribute("backupsuccess", XmlConvert.ToString(true));
														}
														catch
														{
															this.ConvertLogAttribute("backupsuccess", XmlConvert.ToString(false));
														}
													}
													else
													{
														this.ConvertLogAttribute("action", "nomove");
													}
													Directory.Move(uniqueContactTempNamePath, contactDisplayFolderPath);
													this.ConvertLogAttribute("success", XmlConvert.ToString(true));
												}
												else
												{
													this.ConvertLogAttribute("action", "nomove");
												}
											}
											catch
											{
												this.ConvertLogAttribute("success", XmlConvert.ToString(false));
											}
										}
										finally
										{
											this.ConvertLogEndElement();
										}
									}
									catch (Exception ex)
									{
										this.NotifyError(ex);
									}
								}
								finally
								{
									this.ConvertLogEndElement();
								}
							}
						}
						finally
						{
							this.ConvertLogEndElement();
						}
					}
				}
				finally
				{
					this.ConvertLogEndElement();
				}
			}
			exs.ThrowIfNotEmpty();
		}

		private delegate ArrayList SynchronizePendingInvitationsDelegate(StructuredStreamReader reader);

		/// <summary>
		/// Cancels local pending invitations the server no longer lists and updates changed ones.
		/// The returned list of new infos, null when there are none, is later passed to
		/// ConvertMailInvitationsToPending; when errors are thrown after both batches, no list is
		/// returned.
		/// </summary>
		private ArrayList SynchronizePendingInvitations(StructuredStreamReader reader)
		{
			PendingInvitationCollection localInvitations = new PendingInvitationCollection(ContactList.PendingInvitations);
			ArrayList newInvitationInfos = null;
			ArrayList updatedInvitationInfos = null;
			ExceptionCollection exs = new ExceptionCollection();
			while (reader.IsStartElement())
			{
				PendingInvitationInfo invitationInfo = new PendingInvitationInfo();
				try
				{
					reader.ReadStartElement(15);
					try
					{
						invitationInfo.UserId = reader.GetAttributeGuid(1);
						invitationInfo.MessageId = reader.GetAttributeGuid(120);
						invitationInfo.Nickname = reader.GetAttributeString(102);
						invitationInfo.FirstName = reader.GetAttributeString(100);
						invitationInfo.LastName = reader.GetAttributeString(101);
						invitationInfo.Country = new RegionInfo(reader.GetAttributeString(103));
						invitationInfo.UserNumber = reader.GetAttributeInt32(104);
						invitationInfo.Text = reader.GetAttributeString(121);
					}
					finally
					{
						reader.SkipContent();
						reader.ReadEndElement();
					}
					PendingInvitation knownInvitation = localInvitations[invitationInfo.UserId];
					localInvitations.Remove(invitationInfo.UserId);
					if (knownInvitation == null)
					{
						if (newInvitationInfos == null)
							newInvitationInfos = new ArrayList();
						newInvitationInfos.Add(invitationInfo);
					}
					else if (!knownInvitation.IsSame(invitationInfo))
					{
						if (updatedInvitationInfos == null)
							updatedInvitationInfos = new ArrayList();
						updatedInvitationInfos.Add(invitationInfo);
					}
				}
				catch (Exception ex)
				{
					// An entry that failed is removed from the copy, so its local invitation is
					// not cancelled.
					localInvitations.Remove(invitationInfo.UserId);
					exs.Add(ex);
				}
			}
			if (localInvitations != null && localInvitations.Count != 0)
				try
				{
					Context.Invoke(new UpdatePendingInvitationsDelegate(this.UpdatePendingInvitations), localInvitations, null, ItemAction.Delete, exs);
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			if (updatedInvitationInfos != null && updatedInvitationInfos.Count != 0)
				try
				{
					Context.Invoke(new UpdatePendingInvitationsDelegate(this.UpdatePendingInvitations), null, updatedInvitationInfos, ItemAction.Modify, exs);
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			// don't insert new invitations now because we will convert them later
			exs.ThrowIfNotEmpty();
			return newInvitationInfos;
		}

		/// <summary>
		/// Pairs mail invitations that vanished from the server with new pending invitations for
		/// the same user. Example: vanished mail {U1, U2} and new pending {U1, U3} convert U1 from
		/// mail to pending, create U3 as pending and cancel U2. The batches run through
		/// Context.Invoke in delete, add, convert order, and the method returns at once when both
		/// inputs are null or empty.
		/// </summary>
		private void ConvertMailInvitationsToPending(MailInvitationCollection removedInvitations, ArrayList newInvitations)
		{
			if ((removedInvitations == null || removedInvitations.Count == 0) &&
				(newInvitations == null || newInvitations.Count == 0))
				return;
			ExceptionCollection exs = new ExceptionCollection();
			MailInvitationCollection convertedInvitations = null;
			IdedList convertedPendingInvitations = null;
			ArrayList newPendingInvitations = null;
			if (newInvitations != null)
			{
				foreach (PendingInvitationInfo invitation in newInvitations)
				{
					if (removedInvitations != null && removedInvitations.Contains(invitation.UserId))
					{
						if (convertedPendingInvitations == null)
							convertedPendingInvitations = new IdedList();
						convertedPendingInvitations.Add(invitation);
						if (convertedInvitations == null)
							convertedInvitations = new MailInvitationCollection();
						convertedInvitations.Add(removedInvitations[invitation.UserId]);
						// Removing the matched entry keeps a converted mail invitation out of the
						// cancel batch.
						removedInvitations.Remove(invitation.UserId);
					}
					else
					{
						if (newPendingInvitations == null)
							newPendingInvitations = new ArrayList();
						newPendingInvitations.Add(invitation);
					}
				}
			}
			// What remains after pairing are the mail invitations to cancel.
			if (removedInvitations != null && removedInvitations.Count != 0)
				try
				{
					Context.Invoke(new UpdateMailInvitationsDelegate(this.UpdateMailInvitations), new object[] { removedInvitations, null, ItemAction.Delete, exs});
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			if (newPendingInvitations != null && newPendingInvitations.Count != 0)
				try
				{
					Context.Invoke(new UpdatePendingInvitationsDelegate(this.UpdatePendingInvitations), new object[] { null, newPendingInvitations, ItemAction.Add, exs});
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			if (convertedPendingInvitations != null && convertedPendingInvitations.Count != 0)
				try
				{
					Context.Invoke(new ConvertMailInvitationsDelegate(this.ConvertMailInvitations), new object[] { convertedInvitations, convertedPendingInvitations, exs});
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
		}

		private delegate MailInvitationCollection SynchronizeMailInvitationsDelegate(StructuredStreamReader reader);

		/// <summary>
		/// Updates changed mail invitations and adds new ones, but does not delete those missing on
		/// the server. The unmatched local ones are returned so that
		/// ConvertMailInvitationsToPending can choose between conversion and cancellation.
		/// </summary>
		private MailInvitationCollection SynchronizeMailInvitations(StructuredStreamReader reader)
		{
			MailInvitationCollection localInvitations = new MailInvitationCollection(ContactList.MailInvitations);
			ArrayList newInvitationInfos = null;
			ArrayList updatedInvitationInfos = null;
			ExceptionCollection exs = new ExceptionCollection();
			while (reader.IsStartElement())
			{
				MailInvitationInfo invitationInfo = new MailInvitationInfo();
				// ReadStartElement sits outside the try, so a failure to open the element
				// propagates instead of being collected.
				reader.ReadStartElement(17);
				try
				{
					try
					{
						invitationInfo.UserId = reader.GetAttributeGuid(1);
						invitationInfo.MessageId = reader.GetAttributeGuid(120);
						// The e-mail address is read with the reader's encrypted-attribute method
						// and decoded as UTF-8.
						invitationInfo.Email = reader.GetEncryptedAttributeString(122, Encoding.UTF8);
						invitationInfo.Text = reader.GetAttributeString(121);
					}
					finally
					{
						reader.SkipContent();
						reader.ReadEndElement();
					}
					MailInvitation knownInvitation = localInvitations[invitationInfo.UserId];
					localInvitations.Remove(invitationInfo.UserId);
					if (knownInvitation == null)
					{
						if (newInvitationInfos == null)
							newInvitationInfos = new ArrayList();
						newInvitationInfos.Add(invitationInfo);
					}
					else if (!knownInvitation.IsSame(invitationInfo))
					{
						if (updatedInvitationInfos == null)
							updatedInvitationInfos = new ArrayList();
						updatedInvitationInfos.Add(invitationInfo);
					}
				}
				catch (Exception ex)
				{
					localInvitations.Remove(invitationInfo.UserId);
					exs.Add(ex);
				}
			}
			if (updatedInvitationInfos != null && updatedInvitationInfos.Count != 0)
				try
				{
					Context.Invoke(new UpdateMailInvitationsDelegate(this.UpdateMailInvitations), new object[] { null, updatedInvitationInfos, ItemAction.Modify, exs} );
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			if (newInvitationInfos != null && newInvitationInfos.Count != 0)
				try
				{
					Context.Invoke(new UpdateMailInvitationsDelegate(this.UpdateMailInvitations), new object[] { null, newInvitationInfos, ItemAction.Add, exs} );
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			exs.ThrowIfNotEmpty();
			return localInvitations;
		}

		/// <summary>
		/// Full three-way sync for incoming invitations: those absent on the server are deleted,
		/// changed ones modified and new ones added. Each batch is guarded so one failing batch
		/// does not stop the next.
		/// </summary>
		private void SynchronizeIncomingInvitations(StructuredStreamReader reader)
		{
			IncomingInvitationCollection localInvitations = new IncomingInvitationCollection(ContactList.IncomingInvitations);
			ArrayList newInvitationInfos = null;
			ArrayList updatedInvitationInfos = null;
			ExceptionCollection exs = new ExceptionCollection();
			while (reader.IsStartElement())
			{
				IncomingInvitationInfo invitationInfo = new IncomingInvitationInfo();
				try
				{
					reader.ReadStartElement(19);
					try
					{
						invitationInfo.UserId = reader.GetAttributeGuid(1);
						invitationInfo.MessageId = reader.GetAttributeGuid(120);
						invitationInfo.Nickname = reader.GetAttributeString(102);
						invitationInfo.FirstName = reader.GetAttributeString(100);
						invitationInfo.LastName = reader.GetAttributeString(101);
						invitationInfo.Country = new RegionInfo(reader.GetAttributeString(103));
						invitationInfo.UserNumber = reader.GetAttributeInt32(104);
						invitationInfo.Text = reader.GetAttributeString(121);
					}
					finally
					{
						reader.SkipContent();
						reader.ReadEndElement();
					}
					IncomingInvitation knownInvitation = localInvitations[invitationInfo.UserId];
					localInvitations.Remove(invitationInfo.UserId);
					if (knownInvitation == null)
					{
						if (newInvitationInfos == null)
							newInvitationInfos = new ArrayList();
						newInvitationInfos.Add(invitationInfo);
					}
					else if (!knownInvitation.IsSame(invitationInfo))
					{
						if (updatedInvitationInfos == null)
							updatedInvitationInfos = new ArrayList();
						updatedInvitationInfos.Add(invitationInfo);
					}
				}
				catch (Exception ex)
				{
					localInvitations.Remove(invitationInfo.UserId);
					exs.Add(ex);
				}
			}
			if (localInvitations != null && localInvitations.Count != 0)
				try
				{
					Context.Invoke(new UpdateIncomingInvitationsDelegate(this.UpdateIncomingInvitations), new object[] { localInvitations, null, ItemAction.Delete, exs} );
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			if (updatedInvitationInfos != null && updatedInvitationInfos.Count != 0)
				try
				{
					Context.Invoke(new UpdateIncomingInvitationsDelegate(this.UpdateIncomingInvitations), new object[] { null, updatedInvitationInfos, ItemAction.Modify, exs} );
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			if (newInvitationInfos != null && newInvitationInfos.Count != 0)
				try
				{
					Context.Invoke(new UpdateIncomingInvitationsDelegate(this.UpdateIncomingInvitations), new object[] { null, newInvitationInfos, ItemAction.Add, exs} );
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			exs.ThrowIfNotEmpty();
		}

		private delegate Group CreateGroupDelegate(GroupInfo groupInfo);
		private delegate void DeleteGroupDelegate(Group group);
		private delegate void UpdateGroupMemberDelegate(Group group, ITrustedIdentity member);
		private delegate TrustedIdentityCollection UpdateGroupAndGetMembersDelegate(Group group, GroupInfo groupInfo);

		/// <summary>
		/// Groups are created, updated and cleared of lost members in one pass while reading. A new
		/// group gets every listed member added. For an existing group, the name update returns the
		/// current members; lostMembers starts as that set and loses each listed member, listed
		/// members not yet present are added, and the remaining ones are removed. Groups left in
		/// the local copy are removed at the end.
		/// </summary>
		private void SynchronizeGroups(StructuredStreamReader reader)
		{
			GroupCollection localGroups = new GroupCollection(ContactList.Groups);
			ExceptionCollection exs = new ExceptionCollection();
			while (reader.IsStartElement())
			{
				GroupInfo groupInfo = new GroupInfo();
				try
				{
					reader.ReadStartElement(21);
					try
					{
						groupInfo.GroupId = reader.GetAttributeGuid(1);
						groupInfo.Name = reader.GetAttributeString(3);
						Group group = localGroups[groupInfo.GroupId];
						localGroups.Remove(groupInfo.GroupId);
						if (group == null)
						{
							group = (Group) Context.Invoke(new CreateGroupDelegate(GroupHelper.CreateGroup), new object[] { groupInfo});
							while (reader.IsStartElement())
							{
								reader.ReadStartElement();
								try
								{
									if(reader.Element == 22)
									{
										Guid memberId = reader.GetAttributeGuid(1);
										// Members are looked up among the trusted identities by
										// id.
										ITrustedIdentity member = ContactList.TrustedIdentities[memberId];
										Context.Invoke(new UpdateGroupMemberDelegate(GroupHelper.AddMember), new object[] { group, member});
									}
								}
								finally
								{
									reader.SkipContent();
									reader.ReadEndElement();
								}
							}
						}
						else
						{
							TrustedIdentityCollection members = (TrustedIdentityCollection) Context.Invoke(new UpdateGroupAndGetMembersDelegate(GroupHelper.UpdateGroupAndGetMembers), new object[] { group, groupInfo});
							TrustedIdentityCollection lostMembers = new TrustedIdentityCollection(members);
							while (reader.IsStartElement())
							{
								reader.ReadStartElement();
								try
								{
									if(reader.Element == 22)
									{
										Guid memberId = reader.GetAttributeGuid(1);
										ITrustedIdentity member = ContactList.TrustedIdentities[memberId];
										lostMembers.Remove(member);
										if (!members.Contains(member))
											Context.Invoke(new UpdateGroupMemberDelegate(GroupHelper.AddMember), new object[] { group, member});
									}
								}
								finally
								{
									reader.SkipContent();
									reader.ReadEndElement();
								}
							}
							foreach (ITrustedIdentity member in lostMembers)
								Context.Invoke(new UpdateGroupMemberDelegate(GroupHelper.RemoveMember), new object[] { group, member});
						}
					}
					finally
					{
						reader.SkipContent();
						reader.ReadEndElement();
					}
				}
				catch (Exception ex)
				{
					// A group whose entry failed is kept locally.
					localGroups.Remove(groupInfo.GroupId);
					exs.Add(ex);
				}
			}
			if (localGroups != null)
				foreach (Group group in localGroups)
				{
					try
					{
						Context.Invoke(new DeleteGroupDelegate(GroupHelper.RemoveGroup), new object[] { group});
					}
					catch (Exception ex)
					{
						exs.Add(ex);
					}
				}
			exs.ThrowIfNotEmpty();
		}

		/// <summary>
		/// Drives the submission section in this order: summary classification, detail fetch,
		/// removal of vanished submissions, conversion of old-account submissions, creation or
		/// update of the rest, cleanup of empty events, access rights, leftover conversion files
		/// and batch notifications. It returns the visible submissions that are still not loaded,
		/// which Synchronize later marks as needed.
		/// </summary>
		private ICollection SynchronizeSubmissions(StructuredStreamReader reader)
		{
			SubmissionCollection removedSubmissions = new SubmissionCollection(Session.Submissions);
			SubmissionCollection addedSubmissions = null;
			SubmissionCollection modifiedSubmissions = null;
			SubmissionInfoCollection newSubmissionInfos = null;
			Hashtable newAccessRights = null;

			LoadSubmissionsInfo(reader, removedSubmissions, ref newSubmissionInfos, ref newAccessRights);

			ExceptionCollection exs = new ExceptionCollection();

			Hashtable newSubmissionPhotos = new Hashtable();
			SubmissionInfoCollection notConvertedSubmissions = new SubmissionInfoCollection();
			SubmissionInfoCollection convertedSubmissions = null;
			if (newSubmissionInfos != null && newSubmissionInfos.Count != 0)
			{
				// Example: with no converter, 12 submissions to fetch start a long synchronization
				// with progress reports, while 9 do not.
				this.longSynchronization = (this.converter == null && newSubmissionInfos.Count >= 10);
				if (this.longSynchronization)
				{
					this.NotifyAccountSynchronize(ConversionStep.Begin, new Progress(0, 100), null);
					this.NotifyAccountSynchronize(ConversionStep.Submissions, new Progress(0, 100), null);
				}
				try
				{
					LoadNewSubmissionsInfo(newSubmissionInfos, notConvertedSubmissions, newSubmissionPhotos, ref convertedSubmissions);
				}
				catch (Exception ex)
				{
					// A failed detail fetch is rethrown at once, leaving the whole submission
					// section to the caller's catch.
					exs.Add(ex);
					exs.ThrowIfNotEmpty();
				}

				// Before removals, every local submission that a server submission will update is
				// protected: the one with the same id or, when the id is new, the one with the
				// same event and author, so it is updated in place rather than removed.
				foreach (SubmissionInfo subInfo in notConvertedSubmissions)
				{
					try
					{
						Submission submission = Session.Submissions[subInfo.SubmissionId];
						Submission rSubmission = submission;
						Event ev = Session.Events[subInfo.EventId];
						if (submission == null && ev != null)
						{
							IAuthor author = Session.ContactList.Authors[subInfo.AuthorId];
							rSubmission = ev.Submissions[author];
						}
						if (submission != null || rSubmission != null)
						{
							if (rSubmission != null)
								removedSubmissions.Remove(rSubmission.SubmissionId);
							if (submission != null)
								removedSubmissions.Remove(submission.SubmissionId);
						}
					}
					catch (Exception ex)
					{
						exs.Add(ex);
					}
				}
			}

			if (removedSubmissions != null && removedSubmissions.Count != 0)
				try
				{
					Context.Invoke(new RemoveSubmissionsDelegate(RemoveSubmissions), new object[] { removedSubmissions});
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			if (newSubmissionInfos != null && newSubmissionInfos.Count != 0)
			{
				int stepNumber;
				int submissionInfosCount;
				// Converted submissions are handled first by SubmissionConverter, and stepNumber
				// then starts at their count so progress runs over the total. Example: 4 converted
				// and 6 other submissions give a total of 10, and the first plain submission
				// reports step 5.
				if (convertedSubmissions != null)
				{
					submissionInfosCount = convertedSubmissions.Count + notConvertedSubmissions.Count;
					SubmissionConverter submissionConverter = new SubmissionConverter(this, convertedSubmissions, newSubmissionPhotos, submissionInfosCount, addedSubmissions);
					submissionConverter.Convert();
					addedSubmissions = submissionConverter.AddedSubmissions;
					stepNumber = convertedSubmissions.Count;
				}
				else
				{
					submissionInfosCount = notConvertedSubmissions.Count;
					stepNumber = 0;
				}
				foreach (SubmissionInfo subInfo in notConvertedSubmissions)
				{
					try
					{
						Submission submission = Session.Submissions[subInfo.SubmissionId];
						Submission rSubmission = submission;
						Event ev = Session.Events[subInfo.EventId];
						if (submission == null && ev != null)
						{
							IAuthor author = Session.ContactList.Authors[subInfo.AuthorId];
							rSubmission = ev.Submissions[author];
						}
						// No local match by id or by event and author means create; otherwise
						// update, where submission is null when the match came through the event.
						if (submission == null && rSubmission == null)
						{
							addedSubmissions = (SubmissionCollection) Context.Invoke(new CreateSubmissionWithPhotosDelegate(CreateSubmissionWithPhotos), new object[] { subInfo, newSubmissionPhotos, addedSubmissions});
						}
						else
						{
							modifiedSubmissions = (SubmissionCollection) Context.Invoke(new UpdateSubmissionDelegate(UpdateSubmission), new object[] { submission, subInfo, newSubmissionPhotos, modifiedSubmissions});
						}
						this.NotifyAccountSynchronize(ConversionStep.Submissions, new Progress(submissionInfosCount, ++stepNumber), subInfo);
					}
					catch (Exception ex)
					{
						exs.Add(ex);
					}
					// During conversion each item ends with a 1 ms sleep.
					if (this.converter != null)
						Thread.Sleep(1);
				}

				ArrayList deletedEvents = null;
				// Events left with no submissions after removals and renames are collected and
				// handed to DeleteEventIfNeeded.
				foreach (Event ev in Session.Events)
					if (ev.Submissions.Count == 0)
					{
						if (deletedEvents == null)
							deletedEvents = new ArrayList();
						deletedEvents.Add(ev);
					}
				if (deletedEvents != null)
					try
					{
						Context.Invoke(new DeleteEventsDelegate(DeleteEvents), new object[] { deletedEvents});
					}
					catch(Exception ex)
					{
						exs.Add(ex);
					}
			}
			if (newAccessRights != null)
				try
				{
					UpdateAccessRights(newAccessRights);
				}
				catch (Exception ex)
				{
					exs.Add(ex);
				}
			this.RemoveNotConvertedSubmissions();

			// Notifications are raised as one batch each, in delete, modify, add order.
			if (removedSubmissions != null && removedSubmissions.Count != 0)
				Context.Invoke(new NotifyMultipleSubmissionChangedDelegate(Context.NotifyMultipleSubmissionsChanged), new object[] {new MultipleSubmissionsEventArgs(removedSubmissions, ItemAction.Delete, ChangeReason.RemoteRequest)});
			if (modifiedSubmissions != null && modifiedSubmissions.Count != 0)
				Context.Invoke(new NotifyMultipleSubmissionChangedDelegate(Context.NotifyMultipleSubmissionsChanged), new object[] { new MultipleSubmissionsEventArgs(modifiedSubmissions, ItemAction.Modify, ChangeReason.RemoteRequest)});
			if (addedSubmissions != null && addedSubmissions.Count != 0)
				Context.Invoke(new NotifyMultipleSubmissionChangedDelegate(Context.NotifyMultipleSubmissionsChanged), new object[] { new MultipleSubmissionsEventArgs(addedSubmissions, ItemAction.Add, ChangeReason.RemoteRequest)});

			// The not-loaded list is built from the final local state, after the notifications.
			ArrayList notLoadedSubmissions = new ArrayList();
			ExceptionCollection exs2 = new ExceptionCollection();
			foreach (Submission submission in Session.Submissions)
			{
				try
				{
					if (submission.Visible && (submission.LoadState & LoadState.LoadStateMask) != LoadState.Loaded)
						notLoadedSubmissions.Add(submission);
				}
				catch (Exception ex)
				{
					exs2.Add(ex);
				}
			}
			// Errors from this scan are reported, not thrown, so they do not discard the list.
			if (exs2.Count != 0)
				this.NotifyError(exs2);

			exs.ThrowIfNotEmpty();
			return notLoadedSubmissions;
		}

		private delegate PhotoCollection GetPhotosDelegate();

		/// <summary>
		/// Cleans up old account files that were not taken over, walking the converter's name tree
		/// from the user through authors and submissions to photos. In each existing submission
		/// folder it deletes the .jpg file of every old photo the local submission lacks, which is
		/// every listed photo when the submission is not local. For a submission that is not local,
		/// it then deletes the folder if only the listed leftover files remain, and an unknown
		/// author's folder is handled the same way. Errors are reported together, not thrown.
		/// </summary>
		private void RemoveNotConvertedSubmissions()
		{
			if (this.converter == null)
				return;
			// The element opened here is closed in finally, also on the early return.
			this.ConvertLogBeginElement("removenotconverted");
			try
			{
				UniqueName uniqueUserName = this.converter.GetUniqueName(User.UserId);
				string userDisplayFolderPath = User.AccountDisplayFolderPath;
				if (uniqueUserName == null || !Folder.Exists(userDisplayFolderPath))
					return;

				ExceptionCollection exs = new ExceptionCollection();
				foreach (UniqueName uniqueAuthorName in uniqueUserName.Children)
				{
					string authorDisplayFolderPath;
					// Items no longer known locally get their folder and file names through
					// File.GetSafeFileName, with Unknown as the fallback.
					IAuthor author = Session.ContactList.Authors[uniqueAuthorName.Guid];
					if (author != null)
						authorDisplayFolderPath = author.AuthorDisplayFolderPath;
					else
						authorDisplayFolderPath = Path.Combine(userDisplayFolderPath, File.GetSafeFileName(uniqueAuthorName.Name, "Unknown"));

					if (Folder.Exists(authorDisplayFolderPath))
					{
						foreach (UniqueName uniqueSubmissionName in uniqueAuthorName.Children)
						{
							string submissionDisplayFolderPath;
							Submission submission = Session.Submissions[uniqueSubmissionName.Guid];
							PhotoCollection submissionPhotos;
							if (submission != null)
							{
								submissionDisplayFolderPath = submission.DisplayFolderPath;
								// A local submission's photos are read through Context.Invoke.
								submissionPhotos = (PhotoCollection) Context.Invoke(new GetPhotosDelegate(submission.GetPhotos));
							}
							else
							{
								submissionDisplayFolderPath = Path.Combine(authorDisplayFolderPath, File.GetSafeFileName(uniqueSubmissionName.Name, "Unknown"));
								submissionPhotos = new PhotoCollection();
							}

							if (Folder.Exists(submissionDisplayFolderPath))
							{
								foreach (UniqueName uniquePhotoName in uniqueSubmissionName.Children)
									if (!submissionPhotos.Contains(uniquePhotoName.Guid))
									{
										this.ConvertLogBeginElement("photo");
										try
										{
											this.ConvertLogAttribute("uniquename", uniquePhotoName.Name);
											string uniquePhotoFilename = Path.Combine(submissionDisplayFolderPath, File.GetSafeFileName(uniquePhotoName.Name, "Unknown") + ".jpg");
											this.ConvertLogAttribute("folder", submissionDisplayFolderPath);
											this.ConvertLogAttribute("success", XmlConvert.ToString(File.Delete(uniquePhotoFilename, true)));
										}
										catch (Exception ex)
										{
											exs.Add(ex);
											this.ConvertLogAttribute("success", XmlConvert.ToString(false));
										}
										this.ConvertLogEndElement();
									}
								if (submission == null)
								{
									this.ConvertLogBeginElement("submission");
									try
									{
										this.ConvertLogAttribute("uniquename", uniqueSubmissionName.Name);
										this.ConvertLogAttribute("folder", authorDisplayFolderPath);
										this.ConvertLogAttribute("success", XmlConvert.ToString(Folder.DeleteIfEmpty(submissionDisplayFolderPath, "thumbs.db", "desktop.ini", "*.loading", "*.thumbs")));
									}
									catch (Exception ex)
									{
										exs.Add(ex);
										this.ConvertLogAttribute("success", XmlConvert.ToString(false));
									}
									this.ConvertLogEndElement();
								}
							}
						}
						if (author == null)
						{
							this.ConvertLogBeginElement("author");
							try
							{
								this.ConvertLogAttribute("uniquename", uniqueAuthorName.Name);
								this.ConvertLogAttribute("folder", userDisplayFolderPath);
								this.ConvertLogAttribute("success", XmlConvert.ToString(Folder.DeleteIfEmpty(authorDisplayFolderPath, "thumbs.db", "desktop.ini")));
							}
							catch (Exception ex)
							{
								exs.Add(ex);
								this.ConvertLogAttribute("success", XmlConvert.ToString(false));
							}
							this.ConvertLogEndElement();
						}
					}

				}
				if (exs.Count != 0)
					this.NotifyError(exs);
			}
			finally
			{
				this.ConvertLogEndElement();
			}
		}

		private delegate void NotifyMultipleSubmissionChangedDelegate(MultipleSubmissionsEventArgs e);

		/// <summary>
		/// Cameras the server lists are split into known ones and unknown ids, and the owning
		/// authors of each are kept. localCameras ends up holding only cameras the server dropped,
		/// and unknown ids get their descriptions from a second server request. Everything is
		/// applied in one UpdateCameras call.
		/// </summary>
		private void SynchronizeCameras(StructuredStreamReader reader)
		{
			CameraCollection localCameras = (CameraCollection) Context.Invoke(new GetCamerasDelegate(CameraHelper.GetCameras));

			CameraCollection addedCameras = null;
			ExceptionCollection exs = new ExceptionCollection();
			GuidCollection cameraIds = new GuidCollection();
			Hashtable authors = new Hashtable();
			while (reader.IsStartElement())
			{
				// cameraId starts as Guid.Empty so the catch has a value to remove even when the
				// id could not be read.
				Guid cameraId = Guid.Empty;
				reader.ReadStartElement(101);
				try
				{
					cameraId = reader.GetAttributeGuid(1);
					if (!localCameras.Contains(cameraId))
						cameraIds.Add(cameraId);
					localCameras.Remove(cameraId);
					ArrayList cameraAuthors = new ArrayList();
					authors.Add(cameraId, cameraAuthors);
					while (reader.IsStartElement())
					{
						reader.ReadStartElement(13);
						Guid authorId;
						try
						{
							authorId = reader.GetAttributeGuid(1);
						}
						finally
						{
							reader.SkipContent();
							reader.ReadEndElement();
						}
						IAuthor author = Session.ContactList.Authors[authorId];
						cameraAuthors.Add(author);
					}
				}
				catch (Exception ex)
				{
					localCameras.Remove(cameraId);
					exs.Add(ex);
				}
				finally
				{
					reader.SkipContent();
					reader.ReadEndElement();
				}
			}
			// The description request is made only when there are unknown camera ids.
			if (cameraIds.Count != 0)
			{
				using (StructuredStreamReader reader2 = Context.ServiceController.GetCameraDescriptions(cameraIds))
				{
					reader2.ReadStartElement(1);
					while (reader2.IsStartElement())
					{
						reader2.ReadStartElement();
						try
						{
							switch (reader2.Element)
							{
								case 101:
									Guid cameraId = reader2.GetAttributeGuid(1);
									string make = reader2.GetAttributeString(500);
									string model = reader2.GetAttributeString(501);
									// The Camera constructor takes the model before the make.
									Camera camera = new Camera(cameraId, model, make);
									if (addedCameras == null)
										addedCameras = new CameraCollection();
									addedCameras.Add(camera);
									break;
							}
						}
						catch (Exception ex)
						{
							exs.Add(ex);
						}
						finally
						{
							reader2.SkipContent();
							reader2.ReadEndElement();
						}
					}
					reader2.ReadEndElement();
				}
			}
			try
			{
				// localCameras is passed as the removal list.
				Context.Invoke(new UpdateCamerasDelegate(UpdateCameras), new object[] { authors, addedCameras, localCameras});
			}
			catch (Exception ex)
			{
				exs.Add(ex);
			}
			exs.ThrowIfNotEmpty();
		}

		/// <summary>
		/// Reads statistic entries; only those whose attribute matches the literal UC update the
		/// stored user count, and the rest are skipped.
		/// </summary>
		private void SynchronizeServiceStatistics(StructuredStreamReader reader)
		{
			while (reader.IsStartElement(81))
			{
				reader.ReadStartElement();
				try
				{
					if (reader.GetAttributeString(3) == "UC")
						Context.Invoke(new UpdateUserCountDelegate(this.UpdateUserCount), new object[] { reader.GetAttributeInt32(4)} );
				}
				finally
				{
					reader.SkipContent();
					reader.ReadEndElement();
				}
			}
		}

		/// <summary>
		/// Entry point. Everything between BeginTransaction and CommitTransaction runs inside one
		/// storage transaction, and any exception escaping the section loop or the post-processing
		/// rolls it back. Each section of the stream is dispatched by element id, and its errors
		/// are collected so later sections still run. After commit or rollback, not-loaded
		/// submissions are queued asynchronously and collected errors are reported; the End step is
		/// sent in every case.
		/// </summary>
		public void Synchronize()
		{
			try
			{
				this.beginDate = DateTime.Now;
				ExceptionCollection exs = new ExceptionCollection();
				ICollection notLoadedSubmissions = null;
				MailInvitationCollection invitationsConvertedToPending = null;
				ArrayList newPendingInvitations = null;
				// The transaction is opened through Context.Invoke, as are the commit and
				// rollback.
				Context.Invoke(new ThreadStart(this.BeginTransaction));
				try
				{
					using (StructuredStreamReader reader = Context.ServiceController.LoadContactList())
					{
						reader.ReadStartElement(1);
						while (reader.IsStartElement())
						{
							reader.ReadStartElement();
							try
							{
								switch (reader.Element)
								{
									case 10:
										this.SynchronizeUser(reader);
										break;
									case 12:
										this.NotifyAccountSynchronize(ConversionStep.Contacts, new Progress(100, 0), null);
										this.SynchronizeContacts(reader);
										this.NotifyAccountSynchronize(ConversionStep.Contacts, new Progress(100, 100), null);
										break;
									case 14:
										this.NotifyAccountSynchronize(ConversionStep.PendingInvitations, new Progress(100, 0), null);
										newPendingInvitations = this.SynchronizePendingInvitations(reader);
										this.NotifyAccountSynchronize(ConversionStep.PendingInvitations, new Progress(100, 100), null);
										break;
									case 16:
										this.NotifyAccountSynchronize(ConversionStep.MailInvitations, new Progress(100, 0), null);
										invitationsConvertedToPending = SynchronizeMailInvitations(reader);
										this.NotifyAccountSynchronize(ConversionStep.MailInvitations, new Progress(100, 100), null);
										break;
									case 18:
										this.NotifyAccountSynchronize(ConversionStep.IncomingInvitations, new Progress(100, 0), null);
										SynchronizeIncomingInvitations(reader);
										this.NotifyAccountSynchronize(ConversionStep.IncomingInvitations, new Progress(100, 100), null);
										break;
									case 20:
										this.NotifyAccountSynchronize(ConversionStep.Groups, new Progress(100, 0), null);
										SynchronizeGroups(reader);
										this.NotifyAccountSynchronize(ConversionStep.Groups, new Progress(100, 100), null);
										break;
									case 40:
										this.NotifyAccountSynchronize(ConversionStep.Submissions, new Progress(100, 0), null);
										notLoadedSubmissions = this.SynchronizeSubmissions(reader);
										this.NotifyAccountSynchronize(ConversionStep.Submissions, new Progress(100, 100), null);
										break;
									case 100:
										this.NotifyAccountSynchronize(ConversionStep.Cameras, new Progress(100, 0), null);
										this.SynchronizeCameras(reader);
										this.NotifyAccountSynchronize(ConversionStep.Cameras, new Progress(100, 100), null);
										break;
									case 80:
										this.NotifyAccountSynchronize(ConversionStep.Statistics, new Progress(100, 0), null);
										this.SynchronizeServiceStatistics(reader);
										this.NotifyAccountSynchronize(ConversionStep.Statistics, new Progress(100, 100), null);
										break;
									default:
										// Unknown sections are skipped; the ReadEndElement in
										// finally closes each section either way.
										reader.SkipContent();
										break;
								}
								// During conversion a 1 ms sleep follows each section.
								if (this.converter != null)
									Thread.Sleep(1);
							}
							catch (Exception ex)
							{
								exs.Add(ex);
							}
							finally
							{
								reader.ReadEndElement();
							}
						}
						reader.ReadEndElement();
					}

					try
					{
						// Runs only after the whole stream is read, because it needs both the mail
						// invitations returned by section 16 and the pending invitations returned
						// by section 14, in whatever order they arrived.
						this.ConvertMailInvitationsToPending(invitationsConvertedToPending, newPendingInvitations);
					}
					catch (Exception ex)
					{
						exs.Add(ex);
					}

					// Closes the account element opened by SynchronizeUser before the log file is
					// closed; both calls do nothing when no log is open.
					this.ConvertLogEndElement();
					this.ConvertLogClose();

					Context.Invoke(new ThreadStart(this.CommitTransaction));
				}
				catch(Exception ex)
				{
					Context.Invoke(new ThreadStart(this.RollbackTransaction));
					exs.Add(ex);
				}
				// The needs marking starts asynchronously only after the transaction has ended, so
				// this method does not wait for it.
				if (notLoadedSubmissions != null)
					new SetSubmissionsNeededDelegate(this.SetSubmissionsNeeded).BeginInvoke(notLoadedSubmissions, null, null);
				if (exs.Count != 0)
					this.NotifyError(exs);
			}
			finally
			{
				// The End step reports full progress even when synchronization failed.
				this.NotifyAccountSynchronize(ConversionStep.End, new Progress(100, 100), null);
			}
		}
	}
}
