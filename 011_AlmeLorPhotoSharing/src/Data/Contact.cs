using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;
using Gardatra;
using Gardatra.Drawing;
using Gardatra.Net;
using Gardatra.IO;
using Gardatra.AlmeLor;
using Gardatra.Security;
using Gardatra.Collections;
using Gardatra.AlmeLor.P2P;
using Gardatra.Data.LightweightDatabase;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// A Contact is a person in a user's contact list.
	/// </summary>
	/// <remarks>
	/// <para>Contact objects can be persisted in the database.</para>
	/// <para>The relation between Contact objects in contact lists is one-way:
	/// only those users that are in the user's contact list are represented as
	/// Contact objects in the user's contact list.</para>
	/// <para>Only those users are represented as Contact objects that have accepted
	/// an invitation from another user in that users contact list.</para>
	/// <para>Contact objects can be persisted.</para>
	/// </remarks>
	public class Contact : ITrustedIdentity, IAuthor
	{
		#region members

		private Guid userId;
		private string displayName;
		private string nickname;
		private string firstName;
		private string lastName;
		private RegionInfo country;
		private int userNumber;
		/// <summary>
		/// Folder name suffix hint; values of 1 or less give a folder name without a suffix.
		/// </summary>
		private int conflictHint;
		private byte userIconVersion;
		private string authorFolderName;

		/// <summary>
		/// Filled and emptied by other code of this assembly; Seen and GetSortedSubmissions read it
		/// live.
		/// </summary>
		private SubmissionCollection submissions = new SubmissionCollection();

		private bool isOnline = false;
		private ContactStatus status = ContactStatus.None;

		#endregion

		#region constructor

		internal Contact(Guid userId, string nickname, string displayName, string firstName, string lastName, RegionInfo country, int userNumber, byte userIconVersion, int conflictHint)
		{
			this.userId = userId;
			this.nickname = nickname;
			this.displayName = displayName;
			this.firstName = firstName;
			this.lastName = lastName;
			this.country = country;
			this.userNumber = userNumber;
			this.userIconVersion = userIconVersion;
			this.conflictHint = conflictHint;
		}

		/// <summary>
		/// The country string goes to RegionInfo, which throws ArgumentException for a name it does
		/// not know.
		/// </summary>
		internal Contact(Guid userId, string nickname, string displayName, string firstName, string lastName, string country, int userNumber, byte userIconVersion, int conflictHint)
			: this(userId, nickname, displayName, firstName, lastName, new RegionInfo(country), userNumber, userIconVersion, conflictHint)
		{
		}

		#endregion

		#region properties

		/// <summary>
		/// The path the the user's icon.
		/// </summary>
		public string UserIconPath
		{
			get { return UserIconHelper.GetUserIconPath(userId); }
		}

		/// <summary>
		/// The unique identification of the contact.
		/// </summary>
		public Guid UserId
		{
			get { return userId; }
		}

		Guid IIded.Id
		{
			get { return this.UserId; }
		}

		/// <summary>
		/// A name used interchangeably to facilitate authentication. The user can choose to keep this identical to
		/// his nickname on a contact-by-contact basis.
		/// </summary>
		/// <returns>The display name used interchangeably for authentication between the AlmeLor user and this Contact.</returns>
		public string DisplayName
		{
			get
			{
				// A null display name means the nickname is used, which lets Rename(null) go back
				// to the default.
				if (displayName == null)
					return nickname;

				return displayName;
			}
		}

		/// <summary>
		/// The list of submisisons available for browsing.
		/// </summary>
		/// <returns>The list of submissions the AlmeLor user has access to.</returns>
		public SubmissionCollection Submissions
		{
			get { return submissions; }
		}

		/// <summary>
		/// The nickname of the contact.
		/// </summary>
		/// <returns>The nickname of the contact.</returns>
		public string Nickname
		{
			get { return nickname; }
		}

		/// <summary>
		/// The name the Contact would like the user to address him/her as.
		/// </summary>
		/// <returns>The name the Contact would like the user to address him/her as.</returns>
		public string FirstName
		{
			get { return firstName; }
		}

		/// <summary>
		/// The Contact's last name, in English characters.
		/// </summary>
		/// <returns>The Contact's last name, in English characters.</returns>
		public string LastName
		{
			get { return lastName; }
		}

		/// <summary>
		/// The country of the Contact.
		/// </summary>
		/// <returns>The country of the Contact.</returns>
		public RegionInfo Country
		{
			get { return country; }
		}

		/// <summary>
		/// The Contact's user number.
		/// </summary>
		/// <returns>The Contact's user number.</returns>
		public int UserNumber
		{
			get { return userNumber; }
		}

		internal byte UserIconVersion
		{
			get { return userIconVersion; }
		}

		/// <summary>
		/// A hint on whether the nickname needs a suffix in the authors folders to make it a unique folder name.
		/// This property is provided for diagnostic purposes.
		/// </summary>
		/// <returns>The conflict hint in previous invitation or submission.</returns>
		public int ConflictHint
		{
			get { return conflictHint; }
		}

		/// <summary>
		/// Clears the cached folder name so that AuthorDisplayFolderName is rebuilt with the new
		/// hint.
		/// </summary>
		internal void SetConflictHint(int value)
		{
			this.conflictHint = value;
			this.authorFolderName = null;
		}

		/// <summary>
		/// Provides reliability about whether a user is online.
		/// </summary>
		/// <returns><b>true</b> if the user is online <b>false</b> if the provider can't determine whether user is online.</returns>
		public bool IsOnline
		{
			get { return isOnline; }
		}

		/// <summary>
		/// Gets the status indicator of the Contact.
		/// </summary>
		/// <returns>The status indicator of the Contact or <see cref="ContactStatus.None"/> if not applicable.</returns>
		public ContactStatus Status
		{
			get { return status; }
		}

		/// <summary>
		/// Gets whether the Contact's submissions were seen.
		/// </summary>
		/// <returns><b>True</b> if all submissions the Contact has seen, <b>false</b> otherwise.</returns>
		public bool Seen
		{
			get
			{
				// With no submissions at all, this returns true.
				foreach (Submission submission in submissions)
				{
					if (!submission.Seen)
						return false;
				}

				return true;
			}
		}

		/// <summary>
		/// The path to the folder where the submissions are displayed.
		/// </summary>
		/// <returns>The path to the folder where the submissions are displayed.</returns>
		public string AuthorDisplayFolderPath
		{
			get
			{
				StringBuilder path = new StringBuilder(260);
				ContactHelper.BuildAuthorDisplayFolderPath(path, this);

				return path.ToString();
			}
		}

		/// <summary>
		/// The name of the submission display folder of the Contacts.
		/// </summary>
		/// <returns>The name of the submission display folder of the Contact.</returns>
		public string AuthorDisplayFolderName
		{
			get
			{
				if (this.authorFolderName == null)
				{
					string format;

					// A hint of 0 or 1 gives the bare nickname; for example, a hint of 3 with
					// nickname "Ann" gives "Ann (3)".
					if (ConflictHint <= 1)
						format = "{0}";
					else
						format = "{0} ({1})";

					// Cached until SetConflictHint or SetDisplayName clears it. Nickname is made
					// file-safe, with "Unknown" as the fallback.
					this.authorFolderName = string.Format(CultureInfo.InvariantCulture, format, File.GetSafeFileName(this.Nickname, "Unknown"), ConflictHint);
				}

				return this.authorFolderName;
			}
		}

		/// <summary>
		/// Shows whether Contact is current user
		/// </summary>
		public bool IsCurrentUser
		{
			get { return false; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Gets the icon of the user.
		/// </summary>
		/// <returns>The icon of the user.</returns>
		public Image GetUserIcon()
		{
			return UserIconHelper.GetUserIcon(this.UserId);
		}

		/// <summary>
		/// Displays the nickname of the contact.
		/// </summary>
		/// <returns>The authentication name.</returns>
		public override string ToString()
		{
			return this.DisplayName;
		}

		/// <summary>
		/// Gets the submissions the Contact granted access to.
		/// </summary>
		/// <returns>A collection of submissions the Contact granted access to.</returns>
		public EditableSubmissionCollection GetGrantedSubmissions()
		{
			// Starts with the rights granted directly, then adds those granted through the
			// contact's groups and through Everyone, skipping duplicates.
			EditableSubmissionCollection list = Context.Current.Session.UserStorage.AccessRightsTable.GetGrantedSubmissions(this);

			foreach (Group group in GroupHelper.GetGroups(this))
			{
				foreach (EditableSubmission submission in group.GetGrantedSubmissions())
				{
					if (!list.Contains(submission))
						list.Add(submission);
				}
			}

			foreach (EditableSubmission submission in Context.Current.Session.ContactList.Everyone.GetGrantedSubmissions())
			{
				if (!list.Contains(submission))
					list.Add(submission);
			}

			return list;
		}

		/// <summary>
		/// Renames the contact.
		/// </summary>
		/// <param name="newDisplayName">The new display name to set; <b>null</b> to use the default display name (nickname).</param>
		public void Rename(string newDisplayName)
		{
			ContactHelper.RenameContact(this, newDisplayName);
			// Raised only after the rename has been stored, so listeners read the new name.
			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(this, ItemAction.Modify, ChangeReason.LocalRequest));
		}

		/// <summary>
		/// Deletes the Contact.
		/// </summary>
		public void Delete()
		{
			(new DeleteContactController(this)).Delete();
		}

		/// <summary>
		/// Gets the submissions of the contact sorted by date. 
		/// </summary>
		/// <param name="sortAscending">Whether to sort ascending.</param>
		/// <returns>A collection of the submissions sorted by date.</returns>
		public SortedSubmissionCollection GetSortedSubmissions(bool sortAscending)
		{
			return submissions.SortByDate(sortAscending);
		}

		/// <summary>
		/// Gets the count of photos in the submissions of the contact grouped by visibility.  
		/// </summary>
		/// <returns>The number of photos sorted by visibility.</returns>
		public VisibilitySummary GetPhotoSummary()
		{
			return ContactHelper.GetPhotoSummary(this);
		}

		/// <summary>
		/// Gets the count of submissions of the contact grouped by visibility.
		/// </summary>
		/// <returns>The number of submissions sorted by visibility.</returns>
		public VisibilitySummary GetSubmissionSummary()
		{
			return ContactHelper.GetSubmissionSummary(this);
		}

		/// <summary>
		/// Gets the cameras the authors of the submission used.
		/// </summary>
		/// <returns>A collection of cameras the author of the submission used.</returns>
		public CameraCollection GetCameras()
		{
			return CameraHelper.GetAuthorCameras(this);
		}

		/// <summary>
		/// Gets the contact's groups.
		/// </summary>
		/// <returns>A collection of groups the contact belongs to.</returns>
		public GroupCollection GetGroups()
		{
			return GroupHelper.GetGroups(this);
		}

		#endregion

		#region internals

		internal void RemoveByRemoteUser()
		{
			DeleteContactController controller = new DeleteContactController(this);
			controller.RemoteDelete();
		}

		internal bool AddSubmissionByRemoteUser(SubmissionInfo submissionInfo, PhotoInfoCollection photoInfoCollection)
		{
			// A null lookup means the submission is new here; otherwise the photo list is
			// reconciled with the one received.
			Submission submission = Context.Current.Session.Submissions[submissionInfo.SubmissionId];
			bool newSubmission = submission == null;
			ItemAction action;

			DataStorage dataStorage = Context.Current.DataStorage;

			// Storage changes are applied as one unit; the change event is raised only after the
			// transaction completes.
			using (Transaction transaction = new Transaction(dataStorage))
			{
				if (newSubmission)
				{
					submission = SubmissionHelper.CreateSubmission(submissionInfo);
					SubmissionHelper.SetPhotos(submission, photoInfoCollection);
					action = ItemAction.Add;

					// Records that this contact offers the submission.
					dataStorage.SubmissionAvailabilitiesTable.Add(UserId, submission.SubmissionId);

					if (submission.Visible)
						Context.Current.Session.Needs.SetSubmissionNeeded(submission, false);
				}
				else
				{
					// Keeps the submission's photos from being loaded while they are being
					// reconciled.
					using (new LoadStateLock(submission))
					{
						PhotoCollection oldPhotos = submission.GetPhotos();
						// Starts as a copy of all old photos; each id that also comes in the new
						// list is taken out, so what remains is what was removed.
						PhotoCollection removedPhotos = new PhotoCollection(oldPhotos);
						ArrayList newPhotos = new ArrayList();

						foreach (IPhotoInfo newInfo in photoInfoCollection)
						{
							Photo oldPhoto = oldPhotos[newInfo.PhotoId];
							removedPhotos.Remove(newInfo.PhotoId);

							if (oldPhoto == null)
								newPhotos.Add(newInfo);
						}

						SubmissionHelper.SetSubmissionLastChange(submission, submissionInfo.LastChange);
						SubmissionHelper.UpdatePhotos(submission, removedPhotos, newPhotos, null);

						// Cached thumbnails are dropped because the photo set has changed.
						File.Delete(submission.ThumbnailsPath, true);
						action = ItemAction.Modify;
					}
				}

				transaction.Complete();
			}

			Context.Current.NotifySubmissionChanged(new SubmissionEventArgs(submission, action, ChangeReason.RemoteRequest));
			// True only when the submission did not exist before.
			return newSubmission;
		}

		internal void ModifySubmissionAccessRightsByRemoteUser(SubmissionInfo submissionInfo)
		{
			Submission submission = Context.Current.Session.Submissions[submissionInfo.SubmissionId];

			// Access-right changes for a submission not known locally are ignored.
			if (submission == null)
				return;

			SubmissionHelper.SetSubmissionFlags(submission, submissionInfo.Flags);
			SubmissionHelper.SetSubmissionLastAccessRightsChange(submission, submissionInfo.LastAccessRightsChange);
		}

		internal void RenameSubmissionByRemoteUser(SubmissionInfo submissionInfo, PhotoInfoCollection newPhotos, bool receivedFromVersion98)
		{
			Submission submission = Context.Current.Session.Submissions[submissionInfo.SubmissionId];

			// A peer marked receivedFromVersion98 sends no photo list, so flags and photos are
			// fetched from the service and newPhotos is replaced.
			if (receivedFromVersion98)
			{
				// The local submission's flags and access-rights time serve as defaults; values
				// read below replace them.
				if (submission != null)
				{
					submissionInfo.SetAccessRightsChange(submission.LastAccessRightsChange);
					submissionInfo.SetFlags(submission.Flags);
				}

				SubmissionInfoCollection query = new SubmissionInfoCollection();
				query.Add(submissionInfo);

				using (StructuredStreamReader reader = Context.Current.ServiceController.GetNewSubmissions(query))
				{
					reader.ReadStartElement(1);

					while (reader.IsStartElement())
					{
						reader.ReadStartElement();

						// Only element 41 carries the submission data; every other element is
						// skipped.
						if (reader.Element != 41)
							reader.SkipContent();
						else
						{
							submissionInfo.SetAccessRightsChange(reader.GetAttributeDateTime(306));
							submissionInfo.SetFlags((SubmissionFlags) reader.GetAttributeInt32(106));

							reader.ReadStartElement(43);
							reader.ReadEndElement();

							newPhotos = new PhotoInfoCollection();

							while (reader.IsStartElement(45))
							{
								reader.ReadStartElement();

								PhotoInfo info = new PhotoInfo();
								info.PhotoId = reader.GetAttributeGuid(1);
								info.Date = reader.GetAttributeDateTime(2);

								reader.SkipContent();
								reader.ReadEndElement();

								newPhotos.Add(info);
							}

							reader.SkipContent();
						}

						reader.ReadEndElement();
					}

					reader.ReadEndElement();
				}
			}

			// The controller steps run in this order: prepare photos, set the change time, apply
			// locally, notify, then update needs.
			RenameSubmissionController controller = new RenameSubmissionController(submissionInfo, newPhotos);
			controller.PreparePhotos();
			controller.SetLastChange(submissionInfo.LastChange);
			controller.ApplyLocal();
			controller.Notify();
			controller.SetNeeds();
		}

		#endregion

		#region internal methods

		internal void SetOnlineStatus(bool newIsOnline, ContactStatus newStatus, bool notify)
		{
			// The status is always stored, but a notification is raised only when the online flag
			// changes.
			this.status = newStatus;

			if (newIsOnline == isOnline)
				return;

			isOnline = newIsOnline;

			if (notify)
				this.NotifyStatusChanged();
		}

		private void NotifyStatusChanged()
		{
			Context context = Context.Current;

			// Marshals onto the context's thread so that handlers run there.
			if (context.InvokeRequired)
			{
				context.BeginInvoke(new ThreadStart(this.NotifyStatusChanged), new object[0]);
				return;
			}

			context.NotifyContactStatusChanged(new ContactStatusEventArgs(this, this.isOnline));
		}

		internal bool IsSame(ContactInfo contactInfo)
		{
			// Compares only the fields that Update copies; the display name is local and is not
			// part of this check.
			return userId == contactInfo.UserId
				&& nickname == contactInfo.Nickname
				&& lastName == contactInfo.LastName
				&& firstName == contactInfo.FirstName
				&& country.Name == contactInfo.Country.Name
				&& userNumber == contactInfo.UserNumber
				&& userIconVersion == contactInfo.UserIconVersion;
		}

		/// <summary>
		/// The display name and conflict hint are left alone, so the cached folder name stays in
		/// use.
		/// </summary>
		internal void Update(ContactInfo contactInfo)
		{
			userId = contactInfo.UserId;
			nickname = contactInfo.Nickname;
			lastName = contactInfo.LastName;
			firstName = contactInfo.FirstName;
			country = contactInfo.Country;
			userNumber = contactInfo.UserNumber;
			userIconVersion = contactInfo.UserIconVersion;
		}

		internal void SetDisplayName(string value)
		{
			this.displayName = value;
			this.authorFolderName = null;
		}

		#endregion

		#region reply

		internal void NotifyInstantMessage(string text)
		{
			InstantMessageEventArgs args = new InstantMessageEventArgs(this, text);
			// The context-wide listeners are told first, then this contact's own InstantMessage
			// subscribers.
			Context.Current.NotifyInstantMessage(args);

			this.OnInstantMessage(args);
		}

		public void SendInstantMessage(string text)
		{
			// With no servant for this user, the message is dropped without any error.
			Servant servant = P2PContext.Current.PeerManager.GetServant(this.userId);

			if (servant != null)
			{
				MsgSendMessage message = new MsgSendMessage();
				message.Message = text;

				servant.SendMessage(message);
			}	
		}

		/// <summary>
		/// Occurs when an Instant Message is received from the Contact.
		/// </summary>
		public event InstantMessageEventHandler InstantMessage;

		/// <summary>
		/// Raises the <see cref="InstantMessage"/> event.
		/// </summary>
		/// <param name="e">An <see cref="InstantMessageEventArgs"/> that contains the event data.</param>
		protected virtual void OnInstantMessage(InstantMessageEventArgs e)
		{
			if (this.InstantMessage != null)
				this.InstantMessage(this, e);
		}

		#endregion
	}
}
