/*
 * A single process-wide object, reached through Current, that holds the P2P settings, the
 * signed-in user's identity and one instance each of the listener, managers and credential cache.
 * Create builds it and loads the settings and contacts from the session. Start and Stop bring the
 * managers up and down, and a counter of Stop calls lets a Start that is still pending see that it
 * has been overtaken and back out. Close only drops the static reference.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using System;

   using AlmeLor.PhotoSharing.Data;
   using AlmeLor.PhotoSharing.P2P.FileTransfer;

   //*******************************************************
   // P2PContext Class

   internal sealed class P2PContext
   {
      private P2PSettings settings;
      private Guid userId;
      private string nickname;
      private int userNumber;
      private Listener listener = new Listener();
      private PeerManager peerManager = new PeerManager();
      private ServerManager serverManager = new ServerManager();
      private UploadManager uploadManager = new UploadManager();
      private SecurityManager securityManager = new SecurityManager();
      private CredentialCache credentialCache = new CredentialCache();
      /// <summary>
      /// Set by Create and cleared by Close; Current is null outside that span.
      /// </summary>
      private static P2PContext current;
      /// <summary>
      /// Counts Stop calls. A Start remembers the count it began with and gives up if the count has
      /// changed.
      /// </summary>
      private int stops;
      /// <summary>
      /// Read by ConnectionRequest.Connect to decide whether outgoing connections go through a
      /// proxy.
      /// </summary>
      private bool needTcpProxy = true;

      //*******************************************************
      // Constructor

      private P2PContext()
      {
      }

      //*******************************************************
      // Create

      public static void Create()
      {
         // current is assigned before Initialize runs, so Current already returns the new context
         // during initialization.
         current = new P2PContext();
         current.Initialize();
      }

      //*******************************************************
      // Initialize

      public void Initialize()
      {
         // Settings are applied first; they also set the static PeerConnection priority and
         // limits.
         UpdateSettings(Context.Current.Settings.GetP2PSettings());

         Session session = Context.Current.Session;
         userId = session.AccountInfo.UserId;
         nickname = session.AccountInfo.Nickname;
         userNumber = session.AccountInfo.UserNumber;
         // Every contact in the session's list is registered with the PeerManager.
         foreach (Contact contact in session.ContactList.Contacts)
         {
            peerManager.AddContact(contact);
         }
      }

      //*******************************************************
      // Current

      public static P2PContext Current
      {
         get { return current; }
      }

      //*******************************************************
      // SecurityManager

      public SecurityManager SecurityManager
      {
         get { return securityManager; }
      }

      //*******************************************************
      // Settings

      public P2PSettings Settings
      {
         get { return settings; }
      }

      //*******************************************************
      // CredentialCache

      internal CredentialCache CredentialCache
      {
         get { return credentialCache; }
      }

      //*******************************************************
      // NeedTcpProxy

      public bool NeedTcpProxy
      {
         get { return needTcpProxy; }
      }

      //*******************************************************
      // SetNeedTcpProxy

      internal void SetNeedTcpProxy(bool value)
      {
         needTcpProxy = value;
      }

      //*******************************************************
      // UserId

      public Guid UserId
      {
         get { return userId; }
      }

      //*******************************************************
      // Nickname

      public string Nickname
      {
         get { return nickname; }
      }

      //*******************************************************
      // UserNumber

      public int UserNumber
      {
         get { return userNumber; }
      }

      //*******************************************************
      // Listener

      public Listener Listener
      {
         get { return listener; }
      }

      //*******************************************************
      // PeerManager

      public PeerManager PeerManager
      {
         get { return peerManager; }
      }

      //*******************************************************
      // ServerManager

      public ServerManager ServerManager
      {
         get { return serverManager; }
      }

      //*******************************************************
      // UploadManager

      public UploadManager UploadManager
      {
         get { return uploadManager; }
      }

      //*******************************************************
      // Start()

      public void Start()
      {
         // Passes the current Stop count, so the start proceeds unless a Stop increments the count
         // before the check.
         Start(stops);
      }

      //*******************************************************
      // BeginStart()

      // Starts on another thread, as the session does once connected: a Stop that comes first
      // at any time since Create, such as a disconnect right after the connect, leaves the
      // context stopped.
      public IAsyncResult BeginStart()
      {
         // Passes 0 instead of the current count, so the asynchronous start proceeds only if Stop
         // has never been called since Create. For example, Create then Stop makes stops 1, and
         // the start returns immediately. An exception from Start surfaces through the delegate's
         // EndInvoke.
         return new StartDelegate(Start).BeginInvoke(0, null, null);
      }

      private delegate void StartDelegate(int stopsAsked);

      private void Start(int stopsAsked)
      {
         // A Stop waits for the parts to be started, or finds them not started at all; the server
         // connection, which waits on the UI thread, is made outside the lock and undone after.
         lock (this)
         {
            // A Stop has already happened, so nothing is started.
            if (stopsAsked != stops)
               return;
            peerManager.Start();
            // Settings are re-read on each start, so changes made since Create take effect.
            UpdateSettings(Context.Current.Settings.GetP2PSettings());

            if (!listener.Start())
            {
               // When the listener fails to start, the upload manager is never started and the
               // exception reaches the caller.
               throw new Exception("Cannot open listening port.");
            }
            uploadManager.Start();
         }

         serverManager.Connect(settings.ServerName, settings.ServerPort);
         lock (this)
         {
            // A Stop that arrived during the connect has already run its own ServerManager.Stop,
            // so the connection made afterwards is stopped here.
            if (stopsAsked != stops)
               serverManager.Stop();
         }
      }

      //*******************************************************
      // Stop()

      public void Stop()
      {
         lock (this)
         {
            // Incrementing under the lock waits for any locked start section to finish and makes
            // every later check in Start fail. The parts themselves are stopped outside the lock.
            stops++;
         }
         uploadManager.Stop();
         listener.Stop();
         peerManager.Stop();
         serverManager.Stop();
      }

      //*******************************************************
      // Close()

      public void Close()
      {
         // Only the static reference is cleared; nothing is stopped here.
         current = null;
      }

      //*******************************************************
      // UpdateSettings()

      private void UpdateSettings(P2PSettings value)
      {
         settings = value;
         // These are static settings on PeerConnection, so they apply to every connection in the
         // process.
         Gardatra.AlmeLor.P2P.PeerConnection.Priority = settings.TransfertPriority;
         Gardatra.AlmeLor.P2P.PeerConnection.DownloadLimit = settings.DownloadLimit;
         Gardatra.AlmeLor.P2P.PeerConnection.UploadLimit = settings.UploadLimit;
      }

      //*******************************************************
      // AbortSubmissionUploads

      public void AbortSubmissionUploads(Submission submission)
      {
         // Aborts the submission's uploads on every servant the PeerManager currently holds.
         foreach (Servant servant in PeerManager.GetServants())
         {
            servant.UploadManager.AbortSubmissionUploads(submission);
         }
      }
   }
}
