/*
 * A mutable bag of P2P options read through P2PContext.Settings. UpdateSettings pushes the
 * priority and transfer limits into PeerConnection, the Listener uses the port, queue, NAT and
 * naming values, and ConnectionFilter uses the description. Fields without an initializer start at
 * zero, false or null. The Listener treats a ListenPort or ExternalPort of -1 as a request to use
 * the matching default.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using System.Threading;

   //*******************************************************
   // P2PSettings Class

   internal sealed class P2PSettings
   {
      /// <summary>
      /// Applied as PeerConnection.Priority by P2PContext.UpdateSettings.
      /// </summary>
      private ThreadPriority transfertPriority = ThreadPriority.BelowNormal;
      private bool useP2PProxyOnlyIfNeeded = true;
      /// <summary>
      /// Read by Listener.ExternalPort; -1 there selects DefaultExternalPort.
      /// </summary>
      private int externalPort = 3737;
      /// <summary>
      /// Passed to Listen as the size of the pending-connection queue.
      /// </summary>
      private int listenerQueueSize = 60;
      /// <summary>
      /// Both limits are passed unchanged to PeerConnection by UpdateSettings.
      /// </summary>
      private int downloadLimit = 0;
      private int uploadLimit = 0;
      /// <summary>
      /// Host and port that P2PContext.Start passes to ServerManager.Connect.
      /// </summary>
      private string serverName = "www.photohub.example";
      private int serverPort = 3737;
      /// <summary>
      /// Starts at 0 because it has no initializer; Listener.ListenPort replaces only -1 with
      /// DefaultListenPort.
      /// </summary>
      private int listenPort;
      private int defaultExternalPort;
      private int defaultListenPort;
      /// <summary>
      /// When false, Listener skips both configuring and removing port mappings.
      /// </summary>
      private bool useNatTraversal;
      /// <summary>
      /// Together with the user number, forms the name of this application's NAT port mappings.
      /// </summary>
      private string applicationName;
      /// <summary>
      /// Sent as the Server header in ConnectionFilter's HTTP responses.
      /// </summary>
      private string applicationDescription;
      private bool anonymousServant;

      //*******************************************************
      // TransfertPriority

      public ThreadPriority TransfertPriority
      {
         get { return transfertPriority; }
         set { transfertPriority = value; }
      }

      //*******************************************************
      // DownloadLimit

      public int DownloadLimit
      {
         get { return downloadLimit; }
         set { downloadLimit = value; }
      }

      //*******************************************************
      // UploadLimit

      public int UploadLimit
      {
         get { return uploadLimit; }
         set { uploadLimit = value; }
      }

      //*******************************************************
      // UseP2PProxyOnlyIfNeeded

      public bool UseP2PProxyOnlyIfNeeded
      {
         get { return useP2PProxyOnlyIfNeeded; }
         set { useP2PProxyOnlyIfNeeded = value; }
      }

      //*******************************************************
      // ExternalPort

      public int ExternalPort
      {
         get { return externalPort; }
         set { externalPort = value; }
      }

      //*******************************************************
      // AnonymousServant

      public bool AnonymousServant
      {
         get { return anonymousServant; }
         set { anonymousServant = value; }
      }

      //*******************************************************
      // ListenerQueueSize

      public int ListenerQueueSize
      {
         get { return listenerQueueSize; }
         set { listenerQueueSize = value; }
      }

      //*******************************************************
      // ServerName

      public string ServerName
      {
         get { return serverName; }
         set { serverName = value; }
      }

      //*******************************************************
      // ServerPort

      public int ServerPort
      {
         get { return serverPort; }
         set { serverPort = value; }
      }

      //*******************************************************
      // ListenPort

      public int ListenPort
      {
         get { return listenPort; }
         // Setting -1 makes the Listener fall back to DefaultListenPort; the Listener caches the
         // resolved value until it is stopped.
         set { listenPort = value; }
      }

      //*******************************************************
      // DefaultExternalPort

      public int DefaultExternalPort
      {
         get { return defaultExternalPort; }
         // Used only when ExternalPort is -1.
         set { defaultExternalPort = value; }
      }

      //*******************************************************
      // DefaultListenPort

      public int DefaultListenPort
      {
         get { return defaultListenPort; }
         // Used only when ListenPort is -1.
         set { defaultListenPort = value; }
      }

      //*******************************************************
      // UseNatTraversal

      public bool UseNatTraversal
      {
         get { return useNatTraversal; }
         // Checked by the Listener each time it configures or resets NAT traversal.
         set { useNatTraversal = value; }
      }

      //*******************************************************
      // ApplicationName

      public string ApplicationName
      {
         get { return applicationName; }
         set { applicationName = value; }
      }

      //*******************************************************
      // ApplicationDescription

      public string ApplicationDescription
      {
         get { return applicationDescription; }
         set { applicationDescription = value; }
      }
   }
}
