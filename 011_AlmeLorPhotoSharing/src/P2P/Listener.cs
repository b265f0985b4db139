/*
 * Opens the listening port and turns each accepted connection into a ConnectionFilter that stays
 * in Filters until it settles. Start tries ports upward from the configured listen port until one
 * opens, then maps an external TCP port on the router when NAT traversal is on. Stop closes the
 * listener and any pending filters, removes this host's port mappings, resets the proxies and
 * forgets the chosen ports. The ListenPort and ExternalPort properties resolve a value from the
 * settings and cache it in fields where -1 means not yet resolved.
 */
namespace AlmeLor.PhotoSharing.P2P
{
   using System;
   using System.Diagnostics;
   using System.Collections;
   using System.Net;
   using System.Net.Sockets;

   using Gardatra;
   using Gardatra.Net;
   using Gardatra.Net.Configuration;
   using AlmeLor.PhotoSharing.Configuration;

   //*******************************************************
   // Listener Class

   internal sealed class Listener
   {
      private Gardatra.AlmeLor.P2P.Listener listener;
      private ConnectionFilterCollection filters = new ConnectionFilterCollection();
      /// <summary>
      /// -1 means the port has not been resolved yet; both fields return to -1 through their Reset
      /// methods.
      /// </summary>
      private int activeListenPort = -1;
      private int activeExternalPort = -1;
      private NatTraversalConfiguration natConfiguration;

      //*******************************************************
      // NatConfiguration

      public NatTraversalConfiguration NatConfiguration
      {
         get { return natConfiguration; }
      }

      //*******************************************************
      // ListenPort

      public int ListenPort
      {
         get
         {
            // Resolved lazily. For example, if Settings.ListenPort is -1 and DefaultListenPort is
            // 3737, this returns 3737; after one IncrementListenPort it returns 3738 until
            // ResetListenPort runs.
            if (activeListenPort == -1)
            {
               int port = P2PContext.Current.Settings.ListenPort;
               if (port == -1)
               {
                  port = P2PContext.Current.Settings.DefaultListenPort;
               }
               activeListenPort = port;
            }
            return activeListenPort;
         }
      }

      //*******************************************************
      // ExternalPort

      public int ExternalPort
      {
         get
         {
            // Resolved the same way as ListenPort, from the ExternalPort and DefaultExternalPort
            // settings.
            if (activeExternalPort == -1)
            {
               int port = P2PContext.Current.Settings.ExternalPort;
               if (port == -1)
               {
                  port = P2PContext.Current.Settings.DefaultExternalPort;
               }
               activeExternalPort = port;
            }
            return activeExternalPort;
         }
      }

      //*******************************************************
      // Filters

      internal ConnectionFilterCollection Filters
      {
         get { return filters; }
      }

      //*******************************************************
      // Start

      public bool Start()
      {
         bool started = false;

         // Every failure moves on to the next port, and the loop ends only once a listener is
         // listening, so Start returns true whenever it returns.
         do
         {
            try
            {
               StartListener(ListenPort);
               started = true;
            }
            catch
            {}
            if (!started)
            {
               try
               {
                  // Clears out the half-built listener from the failed attempt before the next
                  // port is tried.
                  StopListener();
               }
               catch
               {}
               IncrementListenPort();
            }
         }
         while (!started);

         if (started)
         {
            ConfigureNatTraversal();
         }
         return started;
      }

      //*******************************************************
      // Stop

      public void Stop()
      {
         StopListener();
         ResetNatTraversal();
         ResetProxies();
         ResetListenPort();
      }

      //*******************************************************
      // StartListener

      private void StartListener(int port)
      {
         // A new library listener with fresh handlers is created for each attempt.
         listener = new Gardatra.AlmeLor.P2P.Listener();
         listener.Accept += new Gardatra.AlmeLor.P2P.AcceptConnectionEventHandler(listener_Accept);
         listener.StateChanged += new EventHandler(listener_StateChanged);
         listener.Listen(new IPEndPoint(IPAddress.Any, port), P2PContext.Current.Settings.ListenerQueueSize);
      }

      //*******************************************************
      // StopListener

      private void StopListener()
      {
         try
         {
            if (listener != null)
            {
               listener.Close();
               listener.Accept -= new Gardatra.AlmeLor.P2P.AcceptConnectionEventHandler(listener_Accept);
               listener.StateChanged -= new EventHandler(listener_StateChanged);
               listener = null;
            }

            // The filters are copied under the collection's lock and closed outside it, because
            // Close calls Detach, which removes the filter from this same collection.
            ArrayList list;
            lock (((ICollection)filters).SyncRoot)
            {
               list = new ArrayList(filters);
            }
            foreach (ConnectionFilter filter in list)
            {
               filter.Close();
            }
         }
         catch
         {}
      }

      //*******************************************************
      // ResetNatTraversal

      private void ResetNatTraversal()
      {
         try
         {
            // There is nothing to undo when NAT traversal is off or was never configured.
            if (!P2PContext.Current.Settings.UseNatTraversal || natConfiguration == null)
            {
               return;
            }
            natConfiguration.Invalidate();

            NatTraversalPortMappingCollection portMappings = natConfiguration.PortMappings;
            // Mappings are removed only when the router side reports port-mapping activity.
            if (natConfiguration.Activity != NatTraversalActivity.PortMapping)
            {
               return;
            }
            // Mappings are named after the application and the user number, for example App_42,
            // which is how this user's mappings are found again.
            string description = String.Format("{0}_{1}", P2PContext.Current.Settings.ApplicationName, P2PContext.Current.UserNumber);
            IPAddress internalAddress = Gardatra.Net.Dns.GetHostAddress();

            // Only mappings that point to this host's address are removed; mappings with the same
            // name for other machines are kept.
            foreach (NatTraversalPortMapping other in portMappings.FromDescription(description))
            {
               if (other.InternalHostAddress.Equals(internalAddress))
               {
                  portMappings.Remove(other);
               }
            }
         }
         catch (Exception ex)
         {
            Debug.Write(ex);
         }
         catch
         {}
         finally
         {
            // The cached external port is cleared in every case, so the next configuration starts
            // from the settings again.
            ResetExternalPort();
         }
      }

      //*******************************************************
      // ConfigureNatTraversal

      private void ConfigureNatTraversal()
      {
         // Every configuration starts again from the configured external port.
         ResetExternalPort();
         if (!P2PContext.Current.Settings.UseNatTraversal)
         {
            return;
         }

         try
         {
            if (natConfiguration == null)
            {
               // The first call takes the current configuration; later calls refresh the existing
               // one with Invalidate.
               natConfiguration = NatTraversalConfiguration.Current;
            }
            else
            {
               natConfiguration.Invalidate();
            }

            NatTraversalPortMappingCollection portMappings = natConfiguration.PortMappings;
            if (natConfiguration.Activity != NatTraversalActivity.PortMapping)
            {
               return;
            }
            string description = String.Format("{0}_{1}", P2PContext.Current.Settings.ApplicationName, P2PContext.Current.UserNumber);

            try
            {
               // This host's old mappings under this name are cleared first; failures are ignored
               // so mapping still goes on.
               IPAddress ownAddress = Gardatra.Net.Dns.GetHostAddress();
               foreach (NatTraversalPortMapping other in portMappings.FromDescription(description))
               {
                  if (other.InternalHostAddress.Equals(ownAddress))
                  {
                     portMappings.Remove(other);
                  }
               }
            }
            catch
            {}

            IPAddress internalAddress = Gardatra.Net.Dns.GetHostAddress();

            bool created = false;
            // Walks up from ExternalPort until it finds a port that is free or already mapped to
            // this host, replacing such a mapping. For example, if 3737 belongs to another host,
            // the loop moves to 3738. A failed Add is ignored and still ends the loop.
            while (!created)
            {
               NatTraversalPortMapping mapping = portMappings[ProtocolType.Tcp, ExternalPort];

               bool add;
               if (mapping != null)
               {
                  add = mapping.InternalHostAddress.Equals(internalAddress);

                  if (add)
                  {
                     portMappings.Remove(mapping);
                  }
               }
               else
               {
                  add = true;
               }

               if (add)
               {
                  NatTraversalPortMapping other = new NatTraversalPortMapping(
                     description, ProtocolType.Tcp, System.Net.Dns.GetHostName(), ListenPort, ExternalPort, true);

                  try
                  {
                     portMappings.Add(other);
                  }
                  catch
                  {}
                  created = true;
               }
               else
               {
                  IncrementExternalPort();
               }
            }
         }
         catch (Exception ex)
         {
            Debug.Write(ex);
         }
         catch
         {}
      }

      //*******************************************************
      // ResetProxies

      private void ResetProxies()
      {
         P2PProxy.ResetP2PProxies();
      }

      //*******************************************************
      // ResetListenPort

      private void ResetListenPort()
      {
         activeListenPort = -1;
      }

      //*******************************************************
      // IncrementListenPort

      private void IncrementListenPort()
      {
         // Reading ListenPort first resolves the -1 sentinel, so the first increment goes from the
         // configured port to the next one.
         activeListenPort = ListenPort + 1;
      }

      //*******************************************************
      // ResetExternalPort

      private void ResetExternalPort()
      {
         activeExternalPort = -1;
      }

      //*******************************************************
      // IncrementExternalPort

      private void IncrementExternalPort()
      {
         // The same pattern is used for ExternalPort, called from ConfigureNatTraversal when a
         // port is taken by another host.
         activeExternalPort = ExternalPort + 1;
      }

      //*******************************************************
      // listener_Accept

      private void listener_Accept(object sender, Gardatra.AlmeLor.P2P.AcceptConnectionEventArgs e)
      {
         // The new filter subscribes to the connection in its constructor and removes itself from
         // filters when it detaches.
         filters.Add(new ConnectionFilter(this, e.Connection));
      }

      //*******************************************************
      // listener_StateChanged

      private void listener_StateChanged(object sender, EventArgs e)
      {
         switch (listener.State)
         {
         }
      }
   }
}
