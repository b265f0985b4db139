/*
 * Builds the connection and peer-connect messages that carry the local account's encrypted email,
 * password and listening port, and checks offered credentials against a salted SHA-1 digest. The
 * constructor starts generating a random 32-byte salt through a delegate's BeginInvoke.
 * CreateConnectionMessage and WaitEvidence block on that result before they read the salt. The
 * salt goes out encrypted in MsgClientConnect.Key. Validate compares incoming bytes with SHA-1 of
 * the salt followed by the account's email and password. Messages and the evidence are built once,
 * through Context.Invoke when InvokeRequired is true, and cached in fields.
 */
namespace AlmeLor.PhotoSharing.P2P
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	using Gardatra.AlmeLor.P2P;
	using AlmeLor.PhotoSharing.Data;
	using AlmeLor.PhotoSharing.Data.WebServices;

	internal sealed class SecurityManager
	{
		public SecurityManager()
		{
			this.StartCreateServerSalt();
		}

		/// <summary>
		/// Computes the evidence on first use, then requires the credentials to equal the 20-byte
		/// SHA-1 digest byte for byte.
		/// </summary>
		public bool Validate(byte[] credentials)
		{
			this.WaitEvidence();
			return Gardatra.Binary.BinaryUtility.BufferEquals(this.evidence, credentials);
		}

		/// <summary>
		/// Built once and cached, so later calls return the same instance. It waits for the salt
		/// first, because Key carries it encrypted.
		/// </summary>
		public MsgClientConnect CreateConnectionMessage()
		{
			if(this.connectionMessage == null)
			{
				IAsyncResult createSaltResult = this.createSaltResult;
				if(createSaltResult != null)
					createSaltResult.AsyncWaitHandle.WaitOne();
				if(!Context.Current.InvokeRequired)
					this.connectionMessage = this.InternalCreateConnectionMessage();
				else
					this.connectionMessage = (MsgClientConnect)Context.Current.Invoke(new CreateConnectionMessageDelegate(this.InternalCreateConnectionMessage));
			}
			return this.connectionMessage;
		}

		/// <summary>
		/// The cached template keeps only Username, Password and Port. Each call copies these into
		/// a fresh message for contactId and reads Connectivity again, so the status follows the
		/// current firewall flag. A null template is not cached, so the next call tries to build it
		/// again.
		/// </summary>
		public MsgPeerConnect CreatePeerConnectMessage(Guid contactId)
		{
			if(this.peerConnectMessage == null)
			{
				if(!Context.Current.InvokeRequired)
					this.peerConnectMessage = this.InternalCreatePeerConnectMessage();
				else
					this.peerConnectMessage = (MsgPeerConnect)Context.Current.Invoke(new CreatePeerConnectMessageDelegate(this.InternalCreatePeerConnectMessage));
			}
			if(this.peerConnectMessage == null)
				return null;
			MsgPeerConnect message = new MsgPeerConnect();
			message.UserId = contactId;
			message.Username = this.peerConnectMessage.Username;
			message.Password = this.peerConnectMessage.Password;
			message.Port = this.peerConnectMessage.Port;
			if((Context.Current.Connectivity & Connectivity.Firewalled) != 0)
				message.Status = Gardatra.AlmeLor.P2P.ContactStatus.ApplicationFirewalled;
			else
				message.Status = Gardatra.AlmeLor.P2P.ContactStatus.Application;
			return message;
		}

		/// <summary>
		/// Fills 32 bytes from the platform's cryptographic random number generator.
		/// </summary>
		private void CreateServerSalt()
		{
			RandomNumberGenerator rng = RandomNumberGenerator.Create();
			byte[] salt = new byte[32];
			rng.GetBytes(salt);
			this.salt = salt;
		}

		private void StartCreateServerSalt()
		{
			CreateServerSaltDelegate d = new CreateServerSaltDelegate(this.CreateServerSalt);
			this.createSaltResult = d.BeginInvoke(new AsyncCallback(this.CreateServerSaltCallback), null);
		}

		/// <summary>
		/// EndInvoke completes the asynchronous call and rethrows any exception that
		/// CreateServerSalt raised on the pool thread.
		/// </summary>
		private void CreateServerSaltCallback(IAsyncResult result)
		{
			System.Runtime.Remoting.Messaging.AsyncResult async = (System.Runtime.Remoting.Messaging.AsyncResult)result;
			CreateServerSaltDelegate caller = (CreateServerSaltDelegate)async.AsyncDelegate;
			caller.EndInvoke(async);
		}

		/// <summary>
		/// Once the salt is ready, the evidence is computed through Context.Invoke.
		/// </summary>
		private void WaitEvidence()
		{
			if(this.evidence == null)
			{
				IAsyncResult createSaltResult = this.createSaltResult;
				if(createSaltResult != null)
					createSaltResult.AsyncWaitHandle.WaitOne();
				Context.Current.Invoke(new CreateEvidenceDelegate(this.CreateEvidence));
			}
		}

		private void CreateEvidence()
		{
			AccountInfo info = Context.Current.Session.AccountInfo;
			// Example: a 32-byte salt, email "a@b" and password "pw" give the 6-character string
			// a@b\0pw. That is 12 bytes in UTF-16, so the buffer is 44 bytes long with the salt
			// first.
			string clearCredentials = info.Email + '\0' + info.Password;
			byte[] buffer = new byte[this.salt.Length + Encoding.Unicode.GetByteCount(clearCredentials)];
			Array.Copy(this.salt, buffer, this.salt.Length);
			Encoding.Unicode.GetBytes(clearCredentials, 0, clearCredentials.Length, buffer, this.salt.Length);
			SHA1 sha1 = SHA1.Create();
			this.evidence = sha1.ComputeHash(buffer);
		}

		private MsgPeerConnect InternalCreatePeerConnectMessage()
		{
			Context context = Context.Current;
			if(context == null)
				return null;
			ServiceController sc = context.ServiceController;
			AccountInfo info = context.Session.AccountInfo;
			MsgPeerConnect message = new MsgPeerConnect();
			message.Username = sc.Encrypt(info.Email);
			message.Password = sc.Encrypt(info.Password);

			// When ExternalPort is -1, the local listen port is sent instead.
			Listener l = P2PContext.Current.Listener;
			int port = l.ExternalPort;
			if(port == -1)
				port = l.ListenPort;
			message.Port = port;

			// A null encrypted username makes the whole result null, and CreatePeerConnectMessage
			// passes that on.
			if(message.Username == null)
				return null;
			return message;
		}

		private MsgClientConnect InternalCreateConnectionMessage()
		{
			Context context = Context.Current;
			AccountInfo info = context.Session.AccountInfo;
			ServiceController ctrl = context.ServiceController;
			Listener listener = P2PContext.Current.Listener;
			MsgClientConnect message = new MsgClientConnect();
			message.Username = ctrl.Encrypt(info.Email);
			message.Password = ctrl.Encrypt(info.Password);
			message.SessionId = ctrl.GetSessionId();
			message.ProtocolVersion = Gardatra.AlmeLor.P2P.ProtocolVersion.Current;
			int port = listener.ExternalPort;
			if(port == -1)
				port = listener.ListenPort;
			message.Port = port;
			message.Key = ctrl.Encrypt(this.salt);
			return message;
		}

		private delegate MsgClientConnect CreateConnectionMessageDelegate();
		private delegate MsgPeerConnect CreatePeerConnectMessageDelegate();
		private delegate void CreateEvidenceDelegate();
		private delegate void CreateServerSaltDelegate();

		private byte[] evidence;
		private byte[] salt;
		private IAsyncResult createSaltResult;
		private MsgClientConnect connectionMessage;
		private MsgPeerConnect peerConnectMessage;
	}
}
