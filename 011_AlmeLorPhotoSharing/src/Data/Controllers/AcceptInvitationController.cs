/*
 * Accepts an incoming invitation and turns its sender into a local contact. Accept runs
 * AcceptRemote, which calls the service and parses the reply, and then AcceptLocally, which writes
 * the results to storage and the peer manager. When Context.Current.InvokeRequired is true, the
 * same two steps go through BeginAccept and EndAccept instead. AcceptRemote fills the fields
 * userIconVersion, newSubmissions, untrustedIdentities and servants, and AcceptLocally then reads
 * them, so the remote step must finish first. Groups must be added before Accept, because the
 * group list is sent to the server and also used for membership.
 */
using System;
using System.Net;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using Gardatra.AlmeLor;
using Gardatra.AlmeLor.P2P;
using Gardatra;
using Gardatra.IO;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Encapsulates a controller adding a new contact.
	/// </summary>
	public class AcceptInvitationController
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="invitation">The invitation associated to the contact</param>
		internal AcceptInvitationController(IncomingInvitation invitation)
		{
			this.invitation = invitation;
		}

		/// <summary>
		/// Returns the adding invitation which caused the controller's creation.
		/// </summary>
		public IncomingInvitation Invitation
		{
			get { return invitation; }
		}

		/// <summary>
		/// Returns the group list in which to place the new friend.
		/// </summary>
		public GroupCollection Groups
		{
			get { return groups; }
		}

		/// <summary>
		/// If the contact has been created, returns the contact; otherwise returns <B>null</B>.
		/// </summary>
		public Contact Contact
		{
			get { return contact; }
		}

		/// <summary>
		/// Empty until AcceptRemote has parsed the reply, then holds one entry per servant element
		/// read.
		/// </summary>
		public ServantDescriptionCollection Servants
		{
			get { return servants; }
		}

		/// <summary>
		/// Filled from the sent-contacts part of the reply; this class only collects these
		/// identities and does not store them.
		/// </summary>
		public UntrustedIdentityCollection UntrustedIdentities
		{
			get { return untrustedIdentities; }
		}

		/// <summary>
		/// Adds a group to the group list in which to place the new friend.
		/// </summary>
		/// <param name="group">The group to add</param>
		public void AddGroup(Group group)
		{
			groups.Add(group);
		}

		/// <summary>
		/// Removes a group from the group list.
		/// </summary>
		/// <param name="group">The group to remove</param>
		public void RemoveGroup(Group group)
		{
			groups.Remove(group);
		}

		/// <summary>
		/// Finishes the process of contact creation.
		/// </summary>
		public void Accept()
		{
			// Either branch runs the remote step before the local one.
			if (Context.Current.InvokeRequired)
			{
				IAsyncResult asyncResult = BeginAccept(null, null);
				EndAccept(asyncResult);
			}
			else
			{
				AcceptRemote();
				AcceptLocally();
			}
		}

		private void AcceptRemote()
		{
			// The reply is one element 1 whose children are read in a fixed order (user, sent
			// contacts, submissions, servants), so the Read calls must stay in the order the
			// server writes them; anything after the servants is skipped.
			using (StructuredStreamReader reader = Context.Current.ServiceController.AcceptInvitation(invitation.MessageId, groups))
			{
				reader.ReadStartElement(1);
				ReadUser(reader);
				ReadSentContacts(reader);
				ReadSubmissions(reader);
				ReadServants(reader);
				reader.SkipContent();
				reader.ReadEndElement();
			}
		}

		private void AcceptLocally()
		{
			DataStorage storage = Context.Current.DataStorage;
			// All storage changes below happen inside this transaction, and Complete is only
			// reached if every step, including BuildSubmissions, returns without an exception.
			Transaction transaction = new Transaction(storage);
			using (transaction)
			{
				// The invitation is removed and its deletion announced before the contact is
				// created from the invitation's own fields.
				IncomingInvitationHelper.RemoveIncomingInvitation(invitation);
				Context.Current.NotifyIncomingInvitationChanged(new IncomingInvitationEventArgs(invitation, ItemAction.Delete, ChangeReason.LocalRequest));

				contact = ContactHelper.CreateContact(invitation.UserId, invitation.Nickname, invitation.FirstName,
					invitation.LastName, invitation.Country, invitation.UserNumber, userIconVersion);
				UserIconHelper.ReloadUserIcon(invitation.UserId);

				foreach (Group group in groups)
				{
					GroupHelper.AddMember(group, contact);
				}

				// Every submission id from the reply is recorded as available from each servant
				// and from the contact itself; for example, 2 submissions and 3 servants give 4
				// Add calls, each carrying the same 2 ids.
				GuidCollection availableSubmissions = new GuidCollection();
				foreach (SubmissionInfo info in newSubmissions)
				{
					availableSubmissions.Add(info.SubmissionId);
				}
				if (availableSubmissions.Count > 0)
				{
					foreach (ServantDescription description in servants)
					{
						storage.SubmissionAvailabilitiesTable.Add(description.ServantId, availableSubmissions);
					}
					storage.SubmissionAvailabilitiesTable.Add(contact.UserId, availableSubmissions);
				}

				BuildSubmissions();

				transaction.Complete();
			}
			// Raised after the transaction block ends, so listeners see the contact only once the
			// local changes are done.
			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(contact, ItemAction.Add, ChangeReason.LocalRequest));

			// Add to P2P context
			AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.AddContact(contact);
			// If the peer manager already has a servant for the new contact, it is marked online
			// and firewalled; then a connection is started to each servant address and port from
			// the reply.
			AlmeLor.PhotoSharing.P2P.Servant servant = AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.GetServant(contact.UserId);
			if (servant != null)
			{
				servant.SetOnlineStatus(true, ContactStatus.Firewalled, true);
			}
			foreach (ServantDescription servantDescription in servants)
			{
				AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.Connect(new IPEndPoint(servantDescription.Address, servantDescription.Port), servantDescription.ServantId, servantDescription.Status);
			}
		}

		/// <summary>
		/// Starts asynchronously accepting a new contact to be added to the current user's contact list.
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="state"></param>
		public IAsyncResult BeginAccept(AsyncCallback callback, object state)
		{
			// AsyncAccept is passed as the first callback and runs the remote step; SyncAccept is
			// passed second and runs the local step.
			BaseAsyncResult asyncResult = new BaseAsyncResult(
				new AsyncCallback(AsyncAccept),
				new AsyncCallback(SyncAccept),
				callback, state);
			return asyncResult.BeginInvoke();
		}

		/// <summary>
		/// Ends accepting the invitation.
		/// </summary>
		/// <param name="asyncResult"></param>
		public void EndAccept(IAsyncResult asyncResult)
		{
			BaseAsyncResult baseAsyncResult = (BaseAsyncResult)asyncResult;
			baseAsyncResult.EndInvoke();
		}

		private void AsyncAccept(IAsyncResult asyncResult)
		{
			AcceptRemote();
		}

		private void SyncAccept(IAsyncResult asyncResult)
		{
			AcceptLocally();
		}

		private void BuildSubmissions()
		{
			// The service is only asked for details when ReadSubmissions found at least one id.
			if (newSubmissions.Count > 0)
			{
				using (StructuredStreamReader reader = Context.Current.ServiceController.GetNewSubmissions(newSubmissions))
				{
					reader.ReadStartElement(1);
					while(reader.IsStartElement())
					{
						reader.ReadStartElement();
						// Children other than element 41 have their content skipped and the loop
						// moves to the next one.
						if (reader.Element != 41)
						{
							reader.SkipContent();
							continue;
						}
						SubmissionInfo submissionInfo = new SubmissionInfo();
						submissionInfo.SetSubmissionId(reader.GetAttributeGuid(1));
						submissionInfo.SetAuthorId(reader.GetAttributeGuid(300));
						submissionInfo.SetLastChange(reader.GetAttributeDateTime(303));
						submissionInfo.SetAccessRightsChange(reader.GetAttributeDateTime(306));
						submissionInfo.SetFlags((SubmissionFlags)(short)reader.GetAttributeInt32(106));

						// Each submission carries one event child, element 43, whose date
						// attribute 2 and attribute 320 are combined into the event's time range.
						reader.ReadStartElement(43);
						submissionInfo.SetEventId(reader.GetAttributeGuid(1));
						submissionInfo.SetEventName(reader.GetAttributeString(3));
						submissionInfo.SetEventDate(EventHelper.CreateTimeRange(reader.GetAttributeDateTime(2), reader.GetAttributeInt32(320)));
						submissionInfo.SetLoaded(false);
						reader.ReadEndElement();
						
						Submission submission = SubmissionHelper.CreateSubmission(submissionInfo);
						PhotoInfoCollection photoCollection = new PhotoInfoCollection();
						// Any number of photo elements 45 follow the event; only each photo's id
						// and date are kept.
						while(reader.IsStartElement(45))
						{
							reader.ReadStartElement();
							PhotoInfo info = new PhotoInfo();
							info.PhotoId = reader.GetAttributeGuid(1);
							info.Date = reader.GetAttributeDateTime(2);
							reader.SkipContent();
							reader.ReadEndElement();
							photoCollection.Add(info);
						}
						reader.ReadEndElement();
						SubmissionHelper.SetPhotos(submission, photoCollection);
						if (submission.Visible)
						{
							// Submissions that are visible are then marked as not needed in the
							// session.
							Context.Current.Session.Needs.SetSubmissionNeeded(submission, false);
						}
					}
				}
			}
		}

		private void ReadUser(StructuredStreamReader reader)
		{
			reader.ReadStartElement(10);
			// The icon version is cut to a byte here and later passed to CreateContact.
			userIconVersion = (byte)reader.GetAttributeInt32(108);
			reader.ReadEndElement();
		}

		private void ReadSubmissions(StructuredStreamReader reader)
		{
			reader.ReadStartElement(40);
			while(reader.IsStartElement())
			{
				reader.ReadStartElement();
				// Unknown children are skipped, and ReadEndElement still closes them.
				if (reader.Element != 41)
				{
					reader.SkipContent();
				}
				else
				{
					SubmissionInfo info = new SubmissionInfo();
					info.SetSubmissionId(reader.GetAttributeGuid(1));
					// Only the id is kept here; BuildSubmissions later fetches the full details
					// for these ids.
					newSubmissions.Add(info);
				}
				reader.ReadEndElement();
			}
			reader.ReadEndElement();
		}
		
		private void ReadSentContacts(StructuredStreamReader reader)
		{
			reader.ReadStartElement(12);
			while(reader.IsStartElement())
			{
				reader.ReadStartElement();
				// Only element 13 describes a contact; its attributes become one
				// UntrustedIdentity.
				if (reader.Element != 13)
				{
					reader.SkipContent();
				}
				else
				{
					Guid id = reader.GetAttributeGuid(1);
					string nickname = reader.GetAttributeString(102);
					string firstName = reader.GetAttributeString(100);
					string lastName = reader.GetAttributeString(101);
					string country = reader.GetAttributeString(103);
					int userNumber = reader.GetAttributeInt32(104);
					UntrustedIdentity untrustedIdentity = new UntrustedIdentity(id, nickname, firstName, lastName, country, userNumber);
					untrustedIdentities.Add(untrustedIdentity);
				}
				reader.ReadEndElement();
			}
			reader.ReadEndElement();
		}
		
		private void ReadServants(StructuredStreamReader reader)
		{
			reader.ReadStartElement(49);
			while(reader.IsStartElement())
			{
				reader.ReadStartElement();
				if (reader.Element != 50)
				{
					reader.SkipContent();
				}
				else
				{
					Guid id = reader.GetAttributeGuid(1);
					// The attribute is read as a signed 32-bit value, so it is cast through uint
					// before widening; for example, -1 becomes 4294967295 rather than a negative
					// long, which the IPAddress constructor would reject.
					IPAddress ipAddress = new IPAddress((long)(uint)reader.GetAttributeInt32(400));
					int port = reader.GetAttributeInt32(401);
					// The status is truncated to a byte before being cast to the enum.
					ServantStatus status = (ServantStatus)(byte)reader.GetAttributeInt32(402);
					servants.Add(new ServantDescription(id, ipAddress, port, status));
				}
				reader.ReadEndElement();
			}
			reader.ReadEndElement();
		}

		/// <summary>
		/// Set once by the constructor; the reply fields below start empty and are filled by
		/// AcceptRemote, while contact stays null until AcceptLocally creates it.
		/// </summary>
		private IncomingInvitation invitation;
		private Contact contact;
		private byte userIconVersion;
		private GroupCollection groups = new GroupCollection();
		private SubmissionInfoCollection newSubmissions = new SubmissionInfoCollection();
		private UntrustedIdentityCollection untrustedIdentities = new UntrustedIdentityCollection();
		private ServantDescriptionCollection servants = new ServantDescriptionCollection();
	}
}
