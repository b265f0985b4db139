// Stand-in for the photo-sharing web service: the contact list, submissions, access rights,
// invitation acceptance and cameras of almelor3.asmx.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using Gardatra.IO;

namespace PhotoSharingService
{
	public partial class Services
	{
		/// <summary>
		/// The user (10), contacts (12), pending (14), mail (16) and incoming (18) invitations,
		/// groups (20), visible submissions (40), cameras (100) and statistics (80).
		/// </summary>
		private void WriteContactList(Call call, User user)
		{
			RSACryptoServiceProvider clientKey = new RSACryptoServiceProvider();
			clientKey.FromXmlString(call.String("key"));
			StructuredStreamWriter writer = call.ResponseWriter();
			writer.WriteStartElement(1);

			writer.WriteStartElement(10);
			WriteProfile(writer, user);
			writer.WriteAttribute(106, user.Flags);
			writer.WriteAttribute(107, user.ContactListId);
			writer.WriteAttribute(108, user.IconVersion);
			writer.WriteEndElement();

			writer.WriteStartElement(12);
			foreach (Guid id in user.Contacts)
			{
				User contact = (User)store.Users[id];
				writer.WriteStartElement(13);
				WriteProfile(writer, contact);
				writer.WriteAttribute(108, contact.IconVersion);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement(14);
			foreach (Invitation invitation in store.Invitations.Values)
			{
				if (invitation.From == user.Id && invitation.Email == null)
					WriteInvitation(writer, 15, invitation, (User)store.Users[invitation.To]);
			}
			writer.WriteEndElement();

			writer.WriteStartElement(16);
			foreach (Invitation invitation in store.Invitations.Values)
			{
				if (invitation.From == user.Id && invitation.Email != null)
				{
					writer.WriteStartElement(17);
					writer.WriteAttribute(1, invitation.To);
					writer.WriteAttribute(120, invitation.MessageId);
					writer.WriteAttribute(122, clientKey.Encrypt(Encoding.UTF8.GetBytes(invitation.Email), false));
					writer.WriteAttribute(121, invitation.Text);
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();

			writer.WriteStartElement(18);
			foreach (Invitation invitation in store.Invitations.Values)
			{
				if (invitation.To == user.Id && invitation.Email == null)
					WriteInvitation(writer, 19, invitation, (User)store.Users[invitation.From]);
			}
			writer.WriteEndElement();

			writer.WriteStartElement(20);
			foreach (Group group in user.Groups)
			{
				writer.WriteStartElement(21);
				writer.WriteAttribute(1, group.Id);
				writer.WriteAttribute(3, group.Name);
				foreach (Guid member in group.Members)
				{
					writer.WriteStartElement(22);
					writer.WriteAttribute(1, member);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement(40);
			foreach (Submission submission in store.Submissions.Values)
			{
				if (store.CanSee(submission, user.Id))
				{
					writer.WriteStartElement(41);
					WriteSubmissionHeader(writer, submission);
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();

			// each camera of the user and the contacts, with the authors who use it
			ArrayList authors = new ArrayList(user.Contacts);
			authors.Insert(0, user.Id);
			Hashtable cameras = new Hashtable();
			foreach (Guid id in authors)
			{
				foreach (Guid camera in ((User)store.Users[id]).Cameras)
				{
					if (!cameras.Contains(camera))
						cameras[camera] = new ArrayList();
					((ArrayList)cameras[camera]).Add(id);
				}
			}
			writer.WriteStartElement(100);
			foreach (DictionaryEntry entry in cameras)
			{
				writer.WriteStartElement(101);
				writer.WriteAttribute(1, (Guid)entry.Key);
				foreach (Guid id in (ArrayList)entry.Value)
				{
					writer.WriteStartElement(13);
					writer.WriteAttribute(1, id);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement(80);
			writer.WriteStartElement(81);
			writer.WriteAttribute(3, "UC");
			writer.WriteAttribute(4, store.Users.Count);
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		private static void WriteInvitation(StructuredStreamWriter writer, int element, Invitation invitation, User other)
		{
			writer.WriteStartElement(element);
			WriteProfile(writer, other);
			writer.WriteAttribute(120, invitation.MessageId);
			writer.WriteAttribute(121, invitation.Text);
			writer.WriteEndElement();
		}

		private static void WriteSubmissionHeader(StructuredStreamWriter writer, Submission submission)
		{
			writer.WriteAttribute(1, submission.Id);
			writer.WriteAttribute(300, submission.Author);
			writer.WriteAttribute(303, new DateTime(submission.LastChange));
			writer.WriteAttribute(306, new DateTime(submission.AccessRightsChange));
			writer.WriteAttribute(106, submission.Flags);
		}

		/// <summary>
		/// Answers the submissions asked for (41 elements) that the user may see: with their
		/// event and photos, or with their flags and, to their author, the entities granted.
		/// </summary>
		private void WriteSubmissions(Call call, User user, bool accessRights)
		{
			ArrayList asked = new ArrayList();
			StructuredStreamReader reader = call.RequestReader();
			reader.ReadStartElement(1);
			while (reader.IsStartElement())
			{
				reader.ReadStartElement(41);
				asked.Add(reader.GetAttributeGuid(1));
				reader.ReadEndElement();
			}

			StructuredStreamWriter writer = call.ResponseWriter();
			writer.WriteStartElement(1);
			foreach (Guid id in asked)
			{
				Submission submission = (Submission)store.Submissions[id];
				if (submission == null || !store.CanSee(submission, user.Id))
					continue;
				writer.WriteStartElement(41);
				if (accessRights)
				{
					writer.WriteAttribute(1, submission.Id);
					writer.WriteAttribute(106, submission.Flags);
					if (submission.Author == user.Id)
					{
						foreach (Guid entity in submission.Granted)
						{
							writer.WriteStartElement(46);
							writer.WriteAttribute(1, entity);
							writer.WriteEndElement();
						}
					}
				}
				else
				{
					WriteSubmissionHeader(writer, submission);
					EventInfo info = (EventInfo)store.Events[submission.Event];
					writer.WriteStartElement(43);
					writer.WriteAttribute(1, info.Id);
					writer.WriteAttribute(3, info.Name);
					writer.WriteAttribute(2, info.Date);
					// the client reads the days after the first one (EventHelper.CreateTimeRange)
					writer.WriteAttribute(320, info.Length - 1);
					writer.WriteEndElement();
					foreach (Photo photo in submission.Photos)
					{
						writer.WriteStartElement(45);
						writer.WriteAttribute(1, photo.Id);
						writer.WriteAttribute(2, photo.Date);
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private EventInfo AddEvent(Guid id, Call call)
		{
			EventInfo info = new EventInfo();
			info.Id = id;
			info.Name = call.String("name");
			info.Date = new DateTime(call.Long("dateTicks"));
			info.Length = call.Int("length");
			store.Events[info.Id] = info;
			return info;
		}

		/// <summary>The methods that change one of the user's own submissions.</summary>
		private void ChangeSubmission(Call call, User user)
		{
			string method = call.Request.LocalName;
			Guid id = call.Guid(method == "ModifyAccessRights" ? "submissionId" : method == "RemoveSubmission" ? "submission" : "submissionid");
			Submission submission = (Submission)store.Submissions[id];
			if (submission != null && submission.Author != user.Id)
				throw new ServiceFault("Client", "The submission belongs to another user.");
			if (submission == null && method != "AddSubmission")
				throw new ServiceFault("Client", "No such submission.");
			long now = DateTime.UtcNow.Ticks;

			switch (method)
			{
				case "AddSubmission":
					Guid eventId = call.Guid("eventid");
					EventInfo info = (EventInfo)store.Events[eventId];
					if (info == null || call.Bool("newEvent"))
						info = AddEvent(info == null && eventId != Guid.Empty ? eventId : Guid.NewGuid(), call);
					if (submission == null)
					{
						submission = new Submission();
						submission.Id = id;
						submission.Author = user.Id;
						submission.AccessRightsChange = now;
						store.Submissions[id] = submission;
					}
					submission.Event = info.Id;
					ChangePhotos(call, submission);
					submission.LastChange = now;
					call.Value("AddSubmissionResult", now);
					call.Value("eventid", info.Id);
					break;
				case "ModifySubmission":
					ChangePhotos(call, submission);
					submission.LastChange = now;
					call.Value("ModifySubmissionResult", now);
					break;
				case "MoveSubmission":
				case "MoveSubmissionAndAddEvent":
					eventId = call.Guid("eventid");
					if (!store.Events.Contains(eventId))
					{
						if (method == "MoveSubmission")
							throw new ServiceFault("Client", "No such event.");
						AddEvent(eventId, call);
					}
					submission.Event = eventId;
					submission.LastChange = now;
					call.Value("lastChangeTicks", now);
					call.Value("lastAccessRightsChangeTicks", submission.AccessRightsChange);
					break;
				case "RemoveSubmission":
					foreach (Photo photo in submission.Photos)
						System.IO.File.Delete(store.FilePath("thumbnails", photo.Id));
					store.Submissions.Remove(id);
					break;
				case "ModifyAccessRights":
					// flags (106), then entities granted (46) and no longer granted (47)
					StructuredStreamReader reader = call.RequestReader();
					reader.ReadStartElement(1);
					submission.Flags = reader.GetAttributeInt32(106);
					while (reader.IsStartElement())
					{
						reader.ReadStartElement();
						Guid entity = reader.GetAttributeGuid(1);
						submission.Granted.Remove(entity);
						if (reader.Element == 46)
							submission.Granted.Add(entity);
						reader.ReadEndElement();
					}
					submission.AccessRightsChange = now;
					call.Value("ModifyAccessRightsResult", now);
					break;
			}
		}

		/// <summary>Photos added (44) with their thumbnails as attachments named by photo id, photos removed (48).</summary>
		private void ChangePhotos(Call call, Submission submission)
		{
			StructuredStreamReader reader = call.RequestReader();
			reader.ReadStartElement(1);
			while (reader.IsStartElement())
			{
				reader.ReadStartElement();
				bool add = reader.Element == 44;
				while (reader.IsStartElement())
				{
					reader.ReadStartElement(45);
					Guid id = reader.GetAttributeGuid(1);
					foreach (Photo old in submission.Photos)
					{
						if (old.Id == id)
						{
							submission.Photos.Remove(old);
							break;
						}
					}
					string path = store.FilePath("thumbnails", id);
					if (add)
					{
						Photo photo = new Photo();
						photo.Id = id;
						photo.Date = reader.GetAttributeDateTime(2);
						submission.Photos.Add(photo);
						Attachment thumbnail = call.Attachment(id.ToString("N"));
						if (thumbnail != null)
							System.IO.File.WriteAllBytes(path, thumbnail.Data);
					}
					else
						System.IO.File.Delete(path);
					reader.ReadEndElement();
				}
				reader.ReadEndElement();
			}
		}

		/// <summary>
		/// Makes the two users contacts, puts each in the groups the other chose, and answers the
		/// inviter's icon version (10), the contacts the inviter introduced (12), the inviter's
		/// submissions now visible (40) and the inviter's servants (49: the inviter, when online).
		/// The inviter, when online, learns of it through Presence.
		/// </summary>
		private void AcceptInvitation(Call call, User user)
		{
			Invitation invitation = (Invitation)store.Invitations[call.Guid("messageid")];
			if (invitation == null || invitation.To != user.Id)
				throw new ServiceFault("Client", "No such invitation.");
			User inviter = (User)store.Users[invitation.From];
			store.Invitations.Remove(invitation.MessageId);
			foreach (Invitation other in new ArrayList(store.Invitations.Values))
			{
				if (other.From == user.Id && other.To == inviter.Id)
					store.Invitations.Remove(other.MessageId);
			}
			if (!user.Contacts.Contains(inviter.Id))
				user.Contacts.Add(inviter.Id);
			if (!inviter.Contacts.Contains(user.Id))
				inviter.Contacts.Add(user.Id);
			foreach (Guid id in invitation.Groups)
			{
				Group group = inviter.FindGroup(id);
				if (group != null && !group.Members.Contains(user.Id))
					group.Members.Add(user.Id);
			}
			StructuredStreamReader reader = call.RequestReader();
			if (reader != null)
			{
				reader.ReadStartElement(1);
				reader.ReadStartElement(20);
				while (reader.IsStartElement())
				{
					reader.ReadStartElement(21);
					Group group = user.FindGroup(reader.GetAttributeGuid(1));
					if (group != null && !group.Members.Contains(inviter.Id))
						group.Members.Add(inviter.Id);
					reader.ReadEndElement();
				}
			}

			StructuredStreamWriter writer = call.ResponseWriter();
			writer.WriteStartElement(1);
			writer.WriteStartElement(10);
			writer.WriteAttribute(108, inviter.IconVersion);
			writer.WriteEndElement();
			writer.WriteStartElement(12);
			foreach (Guid id in invitation.Contacts)
			{
				User contact = (User)store.Users[id];
				if (contact != null)
				{
					writer.WriteStartElement(13);
					WriteProfile(writer, contact);
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
			writer.WriteStartElement(40);
			foreach (Submission submission in store.Submissions.Values)
			{
				if (submission.Author == inviter.Id && store.CanSee(submission, user.Id))
				{
					writer.WriteStartElement(41);
					writer.WriteAttribute(1, submission.Id);
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
			writer.WriteStartElement(49);
			Presence.WriteServant(writer, inviter.Id);
			writer.WriteEndElement();
			writer.WriteEndElement();
			Presence.Accepted(invitation, user);
		}

		/// <summary>
		/// AddCameras: descriptions (500 model, 501 manufacturer) get a camera id each, answered in
		/// order; ids (1) of known cameras are added as they are. RemoveCameras drops ids;
		/// GetCameraDescriptions answers the descriptions of ids.
		/// </summary>
		private void Cameras(Call call, User user)
		{
			string method = call.Request.LocalName;
			StructuredStreamReader reader = call.RequestReader();
			StructuredStreamWriter writer = method == "RemoveCameras" ? null : call.ResponseWriter();
			if (writer != null)
				writer.WriteStartElement(1);
			reader.ReadStartElement(1);
			while (reader.IsStartElement())
			{
				reader.ReadStartElement(101);
				Camera camera = null;
				if (reader.HasAttribute(1))
					camera = (Camera)store.Cameras[reader.GetAttributeGuid(1)];
				else
				{
					string model = reader.GetAttributeString(500);
					string manufacturer = reader.GetAttributeString(501);
					foreach (Camera known in store.Cameras.Values)
					{
						if (known.Model == model && known.Manufacturer == manufacturer)
							camera = known;
					}
					if (camera == null)
					{
						camera = new Camera();
						camera.Id = Guid.NewGuid();
						camera.Model = model;
						camera.Manufacturer = manufacturer;
						store.Cameras[camera.Id] = camera;
					}
					writer.WriteStartElement(101);
					writer.WriteAttribute(1, camera.Id);
					writer.WriteEndElement();
				}
				reader.ReadEndElement();
				if (camera == null)
					continue;
				if (method == "GetCameraDescriptions")
				{
					writer.WriteStartElement(101);
					writer.WriteAttribute(1, camera.Id);
					writer.WriteAttribute(500, camera.Model);
					writer.WriteAttribute(501, camera.Manufacturer);
					writer.WriteEndElement();
				}
				else
				{
					user.Cameras.Remove(camera.Id);
					if (method == "AddCameras")
						user.Cameras.Add(camera.Id);
					call.Changed = true;
				}
			}
			if (writer != null)
				writer.WriteEndElement();
		}
	}
}
