/*
 * Represents an invitation sent to another user that has not yet been answered, and drives what
 * happens when it is cancelled, refused or accepted. Cancel and RefusedByRemoteUser both drop the
 * local record and raise a delete notification; they differ only in the change reason.
 * AcceptedByRemoteUser turns the invitation into a contact inside a storage transaction. During
 * that step it stores the contact's icon, records which submissions the contact and its servants
 * hold, and loads those submissions from the service controller. After the transaction it raises
 * notifications and opens peer connections. IsSame and Update compare this object against, or
 * overwrite it from, a PendingInvitationInfo.
 */
using System;
using System.Globalization;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class PendingInvitation : ITrustedIdentity, ITrustedEntity, IIded
	{
		Guid userId;
		Guid messageId;
		string nickname;
		string firstName;
		string lastName;
		RegionInfo country;
		int userNumber;
		string text;

		
		EditableSubmissionCollection grantedSubmissions = new EditableSubmissionCollection();

		
		internal PendingInvitation(Guid userId, Guid messageId, 
			string nickname, string firstName, string lastName, RegionInfo country, int userNumber, string text)
		{
			this.userId = userId;
			this.messageId = messageId;
			this.nickname = nickname;
			this.firstName = firstName;
			this.lastName = lastName;
			this.country = country;
			this.userNumber = userNumber;			
			this.text = text;
		}


		/// <summary>
		/// The country code is turned into a RegionInfo, which throws for a name it does not
		/// recognise.
		/// </summary>
		internal PendingInvitation(Guid userId, Guid messageId, 
			string nickname, string firstName, string lastName, string country, int userNumber,string text) :
			this(userId, messageId, nickname, firstName, lastName, new RegionInfo(country), userNumber, text)
		{}


		#region Properties

		/// <summary>
		/// The collection identity is the invited user's id, not the message id.
		/// </summary>
		Guid IIded.Id
		{
			get
			{
				return UserId;
			}
		}


		public Guid UserId
		{
			get
			{
				return userId;
			}
		}


		public Guid MessageId
		{
			get
			{
				return messageId;
			}
		}


		public string Nickname
		{
			get
			{
				return nickname;
			}
		}


		public string FirstName
		{
			get
			{
				return firstName;
			}
		}


		public string LastName
		{
			get
			{
				return lastName;
			}
		}


		public RegionInfo Country
		{
			get
			{
				return country;
			}
		}


		public int UserNumber
		{
			get
			{
				return userNumber;
			}
		}


		public string Text
		{
			get
			{
				return text;
			}
		}
		
		
				public string DisplayName
				{
					get
					{
						// For nickname "kim", first name "Ana" and last name "Ruiz", this yields
						// "kim (Ana Ruiz)".
						return string.Format(CultureInfo.CurrentCulture, "{0} ({1} {2})", Nickname, FirstName, LastName);
					}
				}

		#endregion Properties


		#region Methods

		public GroupCollection GetGroups()
		{
			return Helpers.GroupHelper.GetGroups(this);
		}


		/// <summary>
		/// Builds a new collection: direct grants first, then grants from each of this identity's
		/// groups, then grants to everyone in the contact list. A submission already present is not
		/// added twice.
		/// </summary>
		public EditableSubmissionCollection GetGrantedSubmissions()
		{
			EditableSubmissionCollection submissions = new EditableSubmissionCollection();
			
			submissions.AddRange(grantedSubmissions);
			
			foreach (Group group in GetGroups())
			{
				foreach (EditableSubmission submission in group.GetGrantedSubmissions())
				{
					if (!submissions.Contains(submission))
						submissions.Add(submission);
				}
			}
			
			foreach(EditableSubmission submission in Context.Current.Session.ContactList.Everyone.GetGrantedSubmissions())
			{
				if(!submissions.Contains(submission))
					submissions.Add(submission);
			}
			
			return submissions;
		}


		/// <summary>
		/// The service is told first, then the local record is removed, and only then are listeners
		/// notified with a local-request reason.
		/// </summary>
		public void Cancel()
		{
			Context.Current.ServiceController.CancelInvitation(messageId);
			RemoveLocally();
			Context.Current.NotifyTrustedIdentityChanged(
				new TrustedIdentityEventArgs(this, ItemAction.Delete, ChangeReason.LocalRequest));
		}


		public override string ToString()
		{
			return DisplayName;
		}

		#endregion Methods


		#region Local implementation

		internal void RefusedByRemoteUser()
		{
			RemoveLocally();

			Context.Current.NotifyTrustedIdentityChanged(
					new TrustedIdentityEventArgs(this, ItemAction.Delete, ChangeReason.RemoteRequest));
		}


		/// <summary>
		/// Storage changes, the icon file and submission loading all run inside one transaction
		/// that is completed only after the whole reply has been read. Notifications and peer
		/// connections come after it.
		/// </summary>
		internal Contact AcceptedByRemoteUser(Gardatra.AlmeLor.P2P.MsgAcceptInvitation message)
		{
			Contact contact;

			DataAccess.DataStorage dataStorage = Context.Current.DataStorage;

			using (Gardatra.Transaction transaction = new Gardatra.Transaction(dataStorage))
			{
				contact = Helpers.PendingInvitationHelper.AcceptPendingInvitation(this, message.UserIconVersion);
				
				if (message.UserIconStream != null)
					Gardatra.IO.StreamUtility.Save(message.UserIconStream, Helpers.UserIconHelper.GetUserIconPath(userId));
				else
					Gardatra.IO.File.Delete(Helpers.UserIconHelper.GetUserIconPath(userId), true);

				Helpers.SubmissionInfoCollection newSubmissions = new Helpers.SubmissionInfoCollection();
				Gardatra.Collections.GuidCollection newSubmissionIds = new Gardatra.Collections.GuidCollection();

				foreach(Gardatra.AlmeLor.P2P.SubmissionDescription description in message.Submissions)
				{
					SubmissionInfo submissionInfo = new SubmissionInfo();
					
					submissionInfo.SetSubmissionId(description.Id);

					newSubmissions.Add(submissionInfo);
					newSubmissionIds.Add(submissionInfo.SubmissionId);
				}

				// Availability rows are written only when the reply lists at least one submission.
				// They are written once per servant and once for the contact itself.
				if (newSubmissionIds.Count != 0)
				{
					foreach (Gardatra.AlmeLor.P2P.ServantDescription servant in message.Servants)
						dataStorage.SubmissionAvailabilitiesTable.Add(servant.ServantId, newSubmissionIds);

					dataStorage.SubmissionAvailabilitiesTable.Add(contact.UserId, newSubmissionIds);
				}

				SubmissionCollection submissions = null;

				if (newSubmissions.Count != 0)
				{
					using (Gardatra.IO.StructuredStreamReader reader =
						Context.Current.ServiceController.GetNewSubmissions(newSubmissions))
					{
						// The reply holds a Submissions element of Submission elements, each
						// holding one Event element followed by Photo elements; other child
						// elements are skipped.
						reader.ReadStartElement(Tag.Submissions);

						while (reader.IsStartElement())
						{
							reader.ReadStartElement();
							
							if (reader.Element == Tag.Submission)
							{
								SubmissionInfo submissionInfo = new SubmissionInfo();
								
								submissionInfo.SetSubmissionId(reader.GetAttributeGuid(Attribute.Id));
								submissionInfo.SetAuthorId(reader.GetAttributeGuid(Attribute.Owner));
								submissionInfo.SetLastChange(reader.GetAttributeDateTime(Attribute.LastChange));
								submissionInfo.SetAccessRightsChange(reader.GetAttributeDateTime(Attribute.AccessRightsChange));
								submissionInfo.SetFlags((Gardatra.AlmeLor.SubmissionFlags) reader.GetAttributeInt32(Attribute.Flags));

								reader.ReadStartElement(Tag.Event);
								submissionInfo.SetEventId(reader.GetAttributeGuid(Attribute.Id));
								submissionInfo.SetEventName(reader.GetAttributeString(Attribute.Name));
								submissionInfo.SetEventDate(Helpers.EventHelper.CreateTimeRange(reader.GetAttributeDateTime(Attribute.Date), reader.GetAttributeInt32(Attribute.Utc)));
								// The submission starts as not loaded; only its id, author,
								// timestamps, flags and event come from this reply.
								submissionInfo.SetLoaded(false);
								reader.ReadEndElement();

								Submission submission = Helpers.SubmissionHelper.CreateSubmission(submissionInfo);
								
								Helpers.PhotoInfoCollection photoInfos = new Helpers.PhotoInfoCollection();
								
								while (reader.IsStartElement(Tag.Photo))
								{
									reader.ReadStartElement();
									
									Helpers.PhotoInfo photoInfo = new Helpers.PhotoInfo();
									photoInfo.PhotoId = reader.GetAttributeGuid(Attribute.Id);
									photoInfo.Date = reader.GetAttributeDateTime(Attribute.Date);
									// Only the id and date of each photo are taken, and any nested
									// content is skipped.
									reader.SkipContent();
									reader.ReadEndElement();
									
									photoInfos.Add(photoInfo);
								}
								
								Helpers.SubmissionHelper.SetPhotos(submission, photoInfos);
									
								if(submissions == null)
									submissions = new SubmissionCollection();
								
								submissions.Add(submission);
								
								// A visible submission arriving here is marked as not needed in
								// the session.
								if(submission.Visible)
									Context.Current.Session.Needs.SetSubmissionNeeded(submission, false);
								
								// Skips whatever follows the photos inside this Submission element
								// before its end tag is read.
								reader.SkipContent();
							}
							else
							{
								reader.SkipContent();
							}

							reader.ReadEndElement();
						}

						reader.ReadEndElement();
					}
				}
				
				transaction.Complete();
			}

			// The invitation's removal is announced before the new contact's arrival.
			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(this, ItemAction.Delete, ChangeReason.RemoteRequest));
			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(contact, ItemAction.Add, ChangeReason.RemoteRequest));
			
			
			P2P.P2PContext.Current.PeerManager.AddContact(contact);
			// Connects to the contact's own address first, then to each servant listed in the
			// reply.
			P2P.P2PContext.Current.PeerManager.Connect(new System.Net.IPEndPoint(message.Address, message.Port), contact, (Gardatra.AlmeLor.P2P.ServantStatus) message.Status);
			
			foreach(Gardatra.AlmeLor.P2P.ServantDescription servant in message.Servants)
				P2P.P2PContext.Current.PeerManager.Connect(new System.Net.IPEndPoint(servant.Address, servant.Port), servant.ServantId, servant.Status);
			
			return contact;
		}


		/// <summary>
		/// Compares every field; the country is compared by its region name rather than by object.
		/// </summary>
		internal bool IsSame(Helpers.PendingInvitationInfo invitationInfo)
		{
			return
				userId == invitationInfo.UserId &&
				messageId == invitationInfo.MessageId &&
				nickname == invitationInfo.Nickname &&
				lastName == invitationInfo.LastName &&
				firstName == invitationInfo.FirstName &&
				country.Name == invitationInfo.Country.Name &&
				userNumber == invitationInfo.UserNumber &&
				text == invitationInfo.Text;
		}


		/// <summary>
		/// Overwrites every field, including userId, which is also this object's collection id.
		/// </summary>
		internal void Update(Helpers.PendingInvitationInfo invitationInfo)
		{
			userId = invitationInfo.UserId;
			messageId = invitationInfo.MessageId;
			nickname = invitationInfo.Nickname;
			lastName = invitationInfo.LastName;
			firstName = invitationInfo.FirstName;
			country = invitationInfo.Country;
			userNumber = invitationInfo.UserNumber;
			text = invitationInfo.Text;
		}


		void RemoveLocally()
		{
			Helpers.PendingInvitationHelper.CancelPendingInvitation(this);
		}

		#endregion Local implementation
	}
}
