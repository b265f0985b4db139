// Stand-in for the photo-sharing web service: the web methods the client's ServiceController
// calls, on account3.asmx (accounts, look-ups, mail invitations) and almelor3.asmx (contact
// list, profile, icons, submissions, access rights, invitations, groups, cameras).
// Structured payloads use the element and attribute ids the client reads and writes.
// Mail is not sent (there is no mail server): the reminder or invitation is only logged.
// Invitations, their answers and RequestConnection reach the users online through Presence.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using Gardatra.AlmeLor;
using Gardatra.IO;

namespace PhotoSharingService
{
	public partial class Services
	{
		private Store store;
		private RSACryptoServiceProvider key;
		/// <summary>The P2P server that pushes to the users online.</summary>
		public PresenceServer Presence;

		public Services(Store store, RSACryptoServiceProvider key)
		{
			this.store = store;
			this.key = key;
		}

		#region account3.asmx

		public void InvokeAccount(Call call)
		{
			User user;
			switch (call.Request.LocalName)
			{
				case "GetConfiguration":
					// the service key (1), where both services are (2), the P2P server's port (3),
					// the keep-alive period in seconds (4), no maintenance (5)
					StructuredStreamWriter writer = call.ResponseWriter();
					writer.WriteStartElement(0);
					writer.WriteAttribute(1, key.ToXmlString(false));
					writer.WriteAttribute(2, call.ServiceAddress);
					writer.WriteAttribute(3, Presence.Port);
					writer.WriteAttribute(4, 120);
					writer.WriteAttribute(5, false);
					writer.WriteEndElement();
					break;
				case "RegisterUser":
					string email = call.String("email");
					CheckEmail(email);
					if (store.FindUser(email) != null)
						throw new ServiceFault("Client.AccountAlreadyExists", "An account exists for " + email + ".");
					user = new User();
					// a person invited by mail gets the user id the invitations already name
					user.Id = Guid.NewGuid();
					foreach (Invitation invitation in store.Invitations.Values)
					{
						if (invitation.Email != null && string.Compare(invitation.Email, email, true) == 0)
						{
							user.Id = invitation.To;
							invitation.Email = null;
						}
					}
					user.Email = email;
					user.Password = call.String("password");
					user.FirstName = call.String("firstname");
					user.LastName = call.String("lastname");
					user.Nickname = call.String("nickname");
					user.Country = call.String("country");
					user.Flags = call.Int("flags");
					user.Number = ++store.LastNumber;
					user.ContactListId = Guid.NewGuid();
					store.Users[user.Id] = user;
					call.Changed = true;
					call.NewSessionUser = user;
					call.Value("RegisterUserResult", user.Id);
					call.Value("userNumber", user.Number);
					call.Value("contactListId", user.ContactListId);
					break;
				case "Logon":
					call.NewSessionUser = SignIn(call.String("email"), call.String("password"));
					break;
				case "Logoff":
					call.EndSession = true;
					break;
				case "ChangePassword":
					user = SessionUser(call);
					bool changed = user.Password == call.String("oldPassword");
					if (changed)
					{
						user.Password = call.String("newPassword");
						call.Changed = true;
					}
					call.Value("ChangePasswordResult", changed);
					break;
				case "ChangeEmail":
					user = SessionUser(call);
					email = call.String("email");
					CheckEmail(email);
					if (user.Password != call.String("password"))
						throw new ServiceFault("Client.AccountNotFound", "Wrong password.");
					if (store.FindUser(email) != null && store.FindUser(email) != user)
						throw new ServiceFault("Client.AccountAlreadyExists", "An account exists for " + email + ".");
					user.Email = email;
					call.Changed = true;
					break;
				case "RetrievePassword":
					user = store.FindUser(call.String("email"));
					if (user != null)
						Console.WriteLine("Password reminder for {0} not mailed: no mail server.", user.Email);
					call.Value("RetrievePasswordResult", user != null);
					break;
				case "RetrieveAccount":
					user = SignIn(call.String("email"), call.String("password"));
					call.NewSessionUser = user;
					call.Value("RetrieveAccountResult", user.Id);
					call.Value("firstName", user.FirstName);
					call.Value("lastName", user.LastName);
					call.Value("nickname", user.Nickname);
					call.Value("country", user.Country);
					call.Value("userNumber", user.Number);
					call.Value("contactListId", user.ContactListId);
					call.Value("flags", user.Flags);
					break;
				case "LookupUser":
					ArrayList found = new ArrayList();
					foreach (User candidate in store.Users.Values)
					{
						if (Matches(candidate.FirstName, call.String("firstname"))
							&& Matches(candidate.LastName, call.String("lastname")) && Matches(candidate.Nickname, call.String("nickname"))
							&& Matches(candidate.Country, call.String("country")))
							found.Add(candidate);
					}
					WriteIdentities(call, found);
					break;
				case "LookupUserByEmail":
					found = new ArrayList();
					user = store.FindUser(call.String("email"));
					if (user != null)
						found.Add(user);
					WriteIdentities(call, found);
					break;
				case "LookupUserByNumber":
					found = new ArrayList();
					int number = call.Int("userNumber");
					foreach (User candidate in store.Users.Values)
					{
						if (candidate.Number == number)
							found.Add(candidate);
					}
					WriteIdentities(call, found);
					break;
				case "InviteUserByMail":
					InviteUserByMail(call);
					break;
				case "AuthenticateUser":
					email = Encoding.Unicode.GetString(key.Decrypt(call.Bytes("username"), false));
					string password = Encoding.Unicode.GetString(key.Decrypt(call.Bytes("password"), false));
					call.Value("AuthenticateUserResult", SignIn(email, password).Id);
					break;
				default:
					throw new ServiceFault("Client", "Unknown method " + call.Request.LocalName + ".");
			}
		}

		private User SignIn(string email, string password)
		{
			User user = store.FindUser(email);
			if (user == null || user.Password != password)
				throw new ServiceFault("Client.AccountNotFound", "No account for this e-mail and password.");
			return user;
		}

		private static void CheckEmail(string email)
		{
			int at = email == null ? -1 : email.IndexOf('@');
			if (at <= 0 || at == email.Length - 1 || email.Length > 80)
				throw new ServiceFault("Client.InvalidEmail", "Invalid e-mail address.");
		}

		/// <summary>An empty criterion matches everything.</summary>
		private static bool Matches(string value, string criterion)
		{
			return criterion == null || criterion.Length == 0 || string.Compare(value, criterion, true) == 0;
		}

		private static void WriteIdentities(Call call, ArrayList users)
		{
			StructuredStreamWriter writer = call.ResponseWriter();
			writer.WriteStartElement(1);
			foreach (User user in users)
			{
				writer.WriteStartElement(13);
				WriteProfile(writer, user);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private static void WriteProfile(StructuredStreamWriter writer, User user)
		{
			writer.WriteAttribute(1, user.Id);
			writer.WriteAttribute(102, user.Nickname);
			writer.WriteAttribute(100, user.FirstName);
			writer.WriteAttribute(101, user.LastName);
			writer.WriteAttribute(103, user.Country);
			writer.WriteAttribute(104, user.Number);
		}

		private void InviteUserByMail(Call call)
		{
			User user = SessionUser(call);
			string email = call.String("email");
			CheckEmail(email);
			if (store.FindUser(email) != null)
				throw new ServiceFault("Client.UserAlreadyRegistered", email + " already has an account.");
			Invitation invitation = null;
			Guid invited = Guid.NewGuid();
			foreach (Invitation other in store.Invitations.Values)
			{
				if (other.Email != null && string.Compare(other.Email, email, true) == 0)
				{
					// every mail invitation to one address names the same future user
					invited = other.To;
					if (other.From == user.Id)
						invitation = other;
				}
			}
			if (invitation == null)
			{
				invitation = new Invitation();
				invitation.MessageId = Guid.NewGuid();
				invitation.From = user.Id;
				invitation.To = invited;
				invitation.Email = email;
				store.Invitations[invitation.MessageId] = invitation;
			}
			invitation.Text = call.String("text");
			ReadInvitationExtras(call, invitation);
			call.Changed = true;
			Console.WriteLine("Invitation mail to {0} not sent: no mail server.", email);
			call.Value("invitedid", invitation.To);
			call.Value("messageid", invitation.MessageId);
		}

		/// <summary>The inviter's groups the invited person joins, and the contacts introduced to them.</summary>
		private static void ReadInvitationExtras(Call call, Invitation invitation)
		{
			StructuredStreamReader reader = call.RequestReader();
			if (reader == null)
				return;
			reader.ReadStartElement(1);
			while (reader.IsStartElement())
			{
				reader.ReadStartElement();
				ArrayList list = reader.Element == 20 ? invitation.Groups : invitation.Contacts;
				while (reader.IsStartElement())
				{
					reader.ReadStartElement();
					list.Add(reader.GetAttributeGuid(1));
					reader.ReadEndElement();
				}
				reader.ReadEndElement();
			}
		}

		#endregion

		#region almelor3.asmx

		public void InvokeAlmeLor(Call call)
		{
			User user = SessionUser(call);
			switch (call.Request.LocalName)
			{
				case "TestService":
				case "KeepAlive":
					break;
				case "RequestConnection":
					if (user.Contacts.Contains(call.Guid("peerId")))
						Presence.Introduce(user.Id, call.Guid("peerId"));
					break;
				case "GetContactList":
					WriteContactList(call, user);
					break;
				case "SetUserProfile":
					user.FirstName = call.String("firstname");
					user.LastName = call.String("lastname");
					user.Nickname = call.String("nickname");
					user.Country = call.String("country");
					user.Flags = call.Int("flags");
					call.Changed = true;
					break;
				case "SetUserIcon":
					Attachment icon = call.Attachment("UserIcon");
					string path = store.FilePath("icons", user.Id);
					if (icon != null)
						System.IO.File.WriteAllBytes(path, icon.Data);
					else
						System.IO.File.Delete(path);
					user.IconVersion = (user.IconVersion + 1) & 0xFF;
					call.Changed = true;
					break;
				case "GetUserIcon":
					path = store.FilePath("icons", call.Guid("userid"));
					if (System.IO.File.Exists(path))
						call.ResponseAttachments.Add(new Attachment("UserIcon", "image/jpeg", System.IO.File.ReadAllBytes(path)));
					break;
				case "RemoveUserFromContactList":
					User contact = (User)store.Users[call.Guid("contact")];
					if (contact != null)
					{
						Unlink(user, contact);
						Unlink(contact, user);
						call.Changed = true;
					}
					break;
				case "AddSubmission":
				case "ModifySubmission":
				case "MoveSubmission":
				case "MoveSubmissionAndAddEvent":
				case "RemoveSubmission":
				case "ModifyAccessRights":
					ChangeSubmission(call, user);
					call.Changed = true;
					break;
				case "GetNewSubmissions":
					WriteSubmissions(call, user, false);
					break;
				case "GetNewAccessRights":
					WriteSubmissions(call, user, true);
					break;
				case "GetSubmissionsThumbnails":
					Submission submission = (Submission)store.Submissions[call.Guid("submission")];
					if (submission != null && store.CanSee(submission, user.Id))
					{
						foreach (Photo photo in submission.Photos)
						{
							path = store.FilePath("thumbnails", photo.Id);
							if (System.IO.File.Exists(path))
								call.ResponseAttachments.Add(new Attachment(photo.Id.ToString("N"), "image/jpeg", System.IO.File.ReadAllBytes(path)));
						}
					}
					break;
				case "InviteUser":
					User invited = (User)store.Users[call.Guid("userid")];
					if (invited == null)
						throw new ServiceFault("Client.AccountNotFound", "No such user.");
					Invitation invitation = new Invitation();
					invitation.MessageId = Guid.NewGuid();
					invitation.From = user.Id;
					invitation.To = invited.Id;
					invitation.Text = call.String("text");
					ReadInvitationExtras(call, invitation);
					store.Invitations[invitation.MessageId] = invitation;
					call.Changed = true;
					Presence.Invited(invitation);
					call.Value("InviteUserResult", invitation.MessageId);
					break;
				case "AcceptInvitation":
					AcceptInvitation(call, user);
					call.Changed = true;
					break;
				case "RefuseInvitation":
				case "CancelInvitation":
					invitation = (Invitation)store.Invitations[call.Guid("messageid")];
					if (invitation != null && (invitation.To == user.Id || invitation.From == user.Id))
						store.Invitations.Remove(invitation.MessageId);
					if (invitation != null && invitation.To == user.Id)
						Presence.Refused(invitation.MessageId, invitation.From, false);
					else if (invitation != null && invitation.From == user.Id)
						Presence.Refused(invitation.MessageId, invitation.To, true);
					call.Changed = true;
					break;
				case "CreateGroup":
					Group group = new Group();
					group.Id = Guid.NewGuid();
					group.Name = call.String("name");
					StructuredStreamReader reader = call.RequestReader();
					if (reader != null)
					{
						reader.ReadStartElement(1);
						ReadMembers(reader, group.Members, true);
						reader.ReadEndElement();
					}
					user.Groups.Add(group);
					call.Changed = true;
					call.Value("CreateGroupResult", group.Id);
					break;
				case "ModifyGroup":
					group = user.FindGroup(call.Guid("groupId"));
					if (group == null)
						throw new ServiceFault("Client", "No such group.");
					if (call.String("name") != null)
						group.Name = call.String("name");
					reader = call.RequestReader();
					if (reader != null)
					{
						reader.ReadStartElement(1);
						while (reader.IsStartElement())
						{
							reader.ReadStartElement();
							ReadMembers(reader, group.Members, reader.Element == 23);
							reader.ReadEndElement();
						}
					}
					call.Changed = true;
					break;
				case "RemoveGroup":
					group = user.FindGroup(call.Guid("group"));
					user.Groups.Remove(group);
					call.Changed = true;
					break;
				case "AddCameras":
				case "RemoveCameras":
				case "GetCameraDescriptions":
					Cameras(call, user);
					break;
				default:
					throw new ServiceFault("Client", "Unknown method " + call.Request.LocalName + ".");
			}
		}

		private User SessionUser(Call call)
		{
			if (call.User == null)
				throw new ServiceFault("Client.NotLoggedOn", "Not logged on.");
			return call.User;
		}

		/// <summary>Removes contact from user's contacts and groups.</summary>
		private static void Unlink(User user, User contact)
		{
			user.Contacts.Remove(contact.Id);
			foreach (Group group in user.Groups)
				group.Members.Remove(contact.Id);
		}

		/// <summary>Reads member elements (22) into members: added, or else removed.</summary>
		private static void ReadMembers(StructuredStreamReader reader, ArrayList members, bool add)
		{
			while (reader.IsStartElement())
			{
				reader.ReadStartElement();
				Member(reader, members, add);
				reader.ReadEndElement();
			}
		}

		private static void Member(StructuredStreamReader reader, ArrayList members, bool add)
		{
			Guid id = reader.GetAttributeGuid(1);
			members.Remove(id);
			if (add)
				members.Add(id);
		}

		#endregion
	}
}
