// Stand-in for the photo-sharing service's P2P ("presence") server: the TCP server the client's
// ServerConnection logs on to, on the host of the service address and the port answered as
// attribute 3 of GetConfiguration, with 002's messages and framing. It checks MsgClientConnect
// against the service's accounts, answers ServerProtocolVersion and the caller's online contacts
// (MsgContacts), tells those contacts where the newcomer is, and tells them it is offline when
// its link closes. The web methods push invitations through it (IncomingInvitation,
// AcceptInvitation, RefuseInvitation), and RequestConnection introduces two peers again.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Gardatra.AlmeLor.P2P;
using Gardatra.IO;

namespace PhotoSharingService
{
	public class PresenceServer
	{
		/// <summary>A logged-on user: its link to this server and where its own listener is.</summary>
		private class Peer
		{
			public User User;
			public PeerConnection Connection;
			public IPAddress Address;
			public int Port;
		}

		private Store store;
		private RSACryptoServiceProvider key;
		private Listener listener = new Listener();
		private int port;
		/// <summary>User id to the Peer of its open link.</summary>
		private Hashtable online = new Hashtable();

		public PresenceServer(Store store, RSACryptoServiceProvider key, int port)
		{
			this.store = store;
			this.key = key;
			this.port = port;
			listener.Accept += new AcceptConnectionEventHandler(Accepted);
		}

		public int Port
		{
			get { return port; }
		}

		public void Start()
		{
			listener.Listen(new IPEndPoint(IPAddress.Loopback, port), 10);
		}

		public void Stop()
		{
			listener.Close();
			lock (store)
			{
				foreach (Peer peer in new ArrayList(online.Values))
					peer.Connection.Close();
				online.Clear();
			}
		}

		private void Accepted(object sender, AcceptConnectionEventArgs e)
		{
			e.Connection.MessageReceived += new P2PMessageEventHandler(Received);
			e.Connection.ConnectionStateChanged += new EventHandler(StateChanged);
		}

		/// <summary>MsgClientConnect logs the user on; the client's other messages need no answer.</summary>
		private void Received(object sender, P2PMessageEventArgs e)
		{
			MsgClientConnect message = e.Message as MsgClientConnect;
			if (message != null)
				Connect((PeerConnection)sender, message);
		}

		private void Connect(PeerConnection connection, MsgClientConnect message)
		{
			lock (store)
			{
				User user = null;
				try
				{
					user = store.FindUser(Encoding.Unicode.GetString(key.Decrypt(message.Username, false)));
					if (user != null && user.Password != Encoding.Unicode.GetString(key.Decrypt(message.Password, false)))
						user = null;
				}
				catch (CryptographicException)
				{
				}
				if (user == null)
				{
					connection.SendMessage(new MsgDisconnect(DisconnectReason.AuthenticationError));
					return;
				}
				Peer peer = new Peer();
				peer.User = user;
				peer.Connection = connection;
				peer.Address = ((IPEndPoint)connection.RemoteEndPoint).Address;
				peer.Port = message.Port;
				online[user.Id] = peer;
				Console.WriteLine("P2P: {0} online at {1}:{2}", user.Email, peer.Address, peer.Port);

				connection.SendMessage(new MsgServerProtocolVersion(ProtocolVersion.Current));
				connection.Version = message.ProtocolVersion < ProtocolVersion.Current ? message.ProtocolVersion : ProtocolVersion.Current;
				MsgContacts contacts = new MsgContacts();
				foreach (Guid id in user.Contacts)
				{
					Peer contact = (Peer)online[id];
					if (contact != null)
					{
						contacts.Contacts.Add(Describe(contact, ContactStatus.Application));
						SendContact(contact, peer, ContactStatus.Application);
					}
				}
				connection.SendMessage(contacts);
			}
		}

		private void StateChanged(object sender, EventArgs e)
		{
			PeerConnection connection = (PeerConnection)sender;
			if (connection.ConnectionState != P2PConnectionState.Disconnected && connection.ConnectionState != P2PConnectionState.Error)
				return;
			lock (store)
			{
				foreach (Peer peer in new ArrayList(online.Values))
				{
					if (peer.Connection != connection)
						continue;
					online.Remove(peer.User.Id);
					Console.WriteLine("P2P: {0} offline", peer.User.Email);
					foreach (Guid id in peer.User.Contacts)
					{
						Peer contact = (Peer)online[id];
						if (contact != null)
							SendContact(contact, peer, (ContactStatus)ServantStatus.Offline);
					}
				}
			}
		}

		private static ContactDescription Describe(Peer peer, ContactStatus status)
		{
			ContactDescription description = new ContactDescription();
			description.ContactId = peer.User.Id;
			description.IPAddress = peer.Address;
			description.Port = peer.Port;
			description.Status = status;
			return description;
		}

		/// <summary>Tells peer where contact is, or that it is offline.</summary>
		private static void SendContact(Peer peer, Peer contact, ContactStatus status)
		{
			MsgContacts message = new MsgContacts();
			message.Contacts.Add(Describe(contact, status));
			peer.Connection.SendMessage(message);
		}

		/// <summary>Pushes a new invitation to the invited user.</summary>
		public void Invited(Invitation invitation)
		{
			Peer invited = (Peer)online[invitation.To];
			User from = (User)store.Users[invitation.From];
			if (invited != null)
				invited.Connection.SendMessage(new MsgIncomingInvitation(invitation.MessageId, from.Id, from.Nickname,
					from.FirstName, from.LastName, from.Country, from.Number, invitation.Text));
		}

		/// <summary>
		/// Tells the inviter that user accepted: where user is, its icon, and its submissions the
		/// inviter may now see.
		/// </summary>
		public void Accepted(Invitation invitation, User user)
		{
			Peer inviter = (Peer)online[invitation.From];
			if (inviter == null)
				return;
			Peer peer = (Peer)online[user.Id];
			string icon = store.FilePath("icons", user.Id);
			MsgAcceptInvitation message = new MsgAcceptInvitation(invitation.MessageId,
				peer == null ? IPAddress.Any : peer.Address, peer == null ? 0 : peer.Port,
				peer == null ? (ContactStatus)ServantStatus.Offline : ContactStatus.Application, (byte)user.IconVersion,
				System.IO.File.Exists(icon) ? new MemoryStream(System.IO.File.ReadAllBytes(icon)) : null);
			foreach (Submission submission in store.Submissions.Values)
			{
				if (submission.Author == user.Id && store.CanSee(submission, invitation.From))
					message.Submissions.Add(new SubmissionDescription(submission.Id));
			}
			inviter.Connection.SendMessage(message);
		}

		/// <summary>Tells the other side of an invitation, when online, that it was refused or canceled.</summary>
		public void Refused(Guid messageId, Guid to, bool canceled)
		{
			Peer peer = (Peer)online[to];
			if (peer != null)
				peer.Connection.SendMessage(new MsgRefuseInvitation(messageId, canceled ? RefuseReason.Cancel : RefuseReason.Deny));
		}

		/// <summary>Sends both users, when online, each other's address again.</summary>
		public void Introduce(Guid first, Guid second)
		{
			Peer one = (Peer)online[first];
			Peer other = (Peer)online[second];
			if (one == null || other == null)
				return;
			SendContact(one, other, ContactStatus.Application);
			SendContact(other, one, ContactStatus.Application);
		}

		/// <summary>Servant element (50) naming an online user for an AcceptInvitation reply.</summary>
		public void WriteServant(StructuredStreamWriter writer, Guid userId)
		{
			Peer peer = (Peer)online[userId];
			if (peer == null)
				return;
			writer.WriteStartElement(50);
			writer.WriteAttribute(1, userId);
			writer.WriteAttribute(400, BitConverter.ToInt32(peer.Address.GetAddressBytes(), 0));
			writer.WriteAttribute(401, peer.Port);
			writer.WriteAttribute(402, (int)ServantStatus.Application);
			writer.WriteEndElement();
		}
	}
}
