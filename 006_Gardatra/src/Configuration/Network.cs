/*
 * Network objects are built from WinSock namespace lookup results, each of which carries a blob
 * holding a chain of NLA records that supply speed and connectivity. A static
 * NetworkLocationAwareness instance starts WinSock, chooses notification mode or none from the OS
 * version, and takes an initial snapshot of connected networks. The first handler added to
 * Connected or Disconnected starts one background monitor thread, and removing the last handler
 * from both events stops it. The thread waits for a change notification (or polls every 30 seconds
 * once notification throws), re-enumerates, diffs the result by name against the previous
 * snapshot, and raises the two events.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using static Gardatra.Configuration.Interop.WinSock;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Provides information about the network connections
	/// to which the computer is currently bound.
	/// </summary>
	public partial class Network
	{
		private static NetworkEventHandler connected;
		private static NetworkEventHandler disconnected;

		private string name;
		private uint speed;
		private Guid id;
        private InternetConnectivity internet = InternetConnectivity.Unknown;
        private NetworkConnectivity connectionType = NetworkConnectivity.Unknown;

        private unsafe Network(WSAQUERYSET queryResult)
		{
			name = Marshal.PtrToStringAuto(queryResult.szServiceInstanceName);
            if (queryResult.lpBlob != IntPtr.Zero)
            {
                // The blob is a chain of records: each header's nextOffset is the byte distance
                // from the current record to the next one, and zero marks the last record.
                BLOB blob = *(BLOB*)((IntPtr)queryResult.lpBlob).ToPointer();
                byte* blobData = (byte*)(void*)blob.pInfo;
                NLA_Info info;
                do
                {
                    info = GetNLAInfo(new IntPtr(blobData));
                    AddInfo(info);
                    blobData += info.header.nextOffset;
                }
                while (info.header.nextOffset != 0);
            }
        }

		/// <summary>
		/// Gets the name of the network.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the speed, in megabits per second (Mbps), at which data is
		/// currently being received on and sent from the network.
		/// </summary>
		public int Speed
		{
			// Speed is stored as uint, so under default unchecked arithmetic a value above
			// Int32.MaxValue comes out negative here.
			get { return (int)speed; }
		}

		/// <summary>
		/// Gets a value indicating whether the network can currently access
		/// Internet resources.
		/// </summary>
		public InternetConnectivity Internet
		{
			get { return internet; }
		}

		/// <summary>
		/// Gets a value indicating the type of connection between the computer
		/// and the network.
		/// </summary>
		public NetworkConnectivity ConnectionType
		{
			get { return connectionType; }
		}
		
		/// <summary>
		/// Gets a globally unique identifier (GUID) associated with the network adapter.
		/// </summary>
		public Guid Id
		{
			get { return id; }
		}

		/// <summary>
		/// Gets the collection of networks which are currently connected.
		/// </summary>
		public static NetworkCollection ConnectedNetworks
		{
			get { return networkLocationAwareness.ConnectedNetworks; }
		}

		/// <summary>
		/// Occurs when one or more networks become available.
		/// </summary>
		public static event NetworkEventHandler Connected
		{
			add
			{
				// One monitor thread serves both events, so it is started only when neither event
				// had a handler before this one.
				if (connected == null)
				{
					connected = value;
					if (disconnected == null)
						networkLocationAwareness.Start();
				}
				else
					connected += value;
			}
			remove
			{
				connected -= value;
				// The monitor keeps running while the other event still has subscribers.
				if (connected == null && disconnected == null)
					networkLocationAwareness.Stop();
			}
		}

		/// <summary>
		/// Occurs when one or more networks become unavailable.
		/// </summary>
		public static event NetworkEventHandler Disconnected
		{
			add
			{
				if (disconnected == null)
				{
					disconnected = value;
					if (connected == null)
						networkLocationAwareness.Start();
				}
				else
					disconnected += value;
			}
			remove
			{
				disconnected -= value;
				if (disconnected == null && connected == null)
					networkLocationAwareness.Stop();
			}
		}
				
		private void AddInfo(NLA_Info info)
        {
            // Record types not listed here leave the fields at their defaults, and a later record
            // of the same type overwrites values from an earlier one.
            switch ((NLA_DATA_TYPE)info.header.type)
            {
                case NLA_DATA_TYPE.NLA_INTERFACE:
                    speed = info.interfaceData.speed;
                    break;

                case NLA_DATA_TYPE.NLA_CONNECTIVITY:
                    internet = (InternetConnectivity)info.connectivity.internet;
                    connectionType = (NetworkConnectivity)info.connectivity.type;
                    break;

                case NLA_DATA_TYPE.NLA_802_1X_LOCATION:
                    break;
            }
        }

		static NetworkLocationAwareness networkLocationAwareness = new NetworkLocationAwareness();
		
		private class NetworkLocationAwareness
		{
			private enum Method
			{
				None,
				Polling,
				Notification
			}

			private Thread monitorThread;
			private Method method;
			private NetworkCollection connectedNetworks;
			private IntPtr monitorLookup = IntPtr.Zero;
			private ManualResetEvent monitorThreadRunning = new ManualResetEvent(false);

			public NetworkLocationAwareness()
			{
				WSAData wsaData;
				WSAStartup(2, out wsaData);
				// On non-NT platforms or versions before 5.1, method stays None, so Start and Stop
				// do nothing and ConnectedNetworks never changes after this snapshot.
				if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version < new Version(5, 1))
					method = Method.None;
				else
					method = Method.Notification;
				connectedNetworks = GetConnectedNetworks();
				AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_OnProcessExit);
			}

			public NetworkCollection ConnectedNetworks
			{
				get { return connectedNetworks; }
			}

			public virtual void Start()
			{
				if (method != Method.None)
				{
					// The event serves as a running flag, and WaitOne with a zero timeout tests it
					// without blocking.
					if (!monitorThreadRunning.WaitOne(0, true))
					{
						monitorThread = new Thread(new ThreadStart(NetworkMonitor));
						monitorThread.Name = "Network Monitor";
						monitorThread.IsBackground = true;
						monitorThread.Start();
						monitorThreadRunning.Set();
					}
				}
			}

			public virtual void Stop()
			{
				if (method != Method.None)
				{
					if (monitorThreadRunning.WaitOne(0, true))
					{
						// Clearing monitorThread tells the thread to stop, because it compares
						// this field with itself. Ending the handle releases a pending
						// WSANSPIoctl, and the exchange ensures only one side ends that handle.
						monitorThread = null;
						IntPtr lookup = Interlocked.Exchange(ref monitorLookup, IntPtr.Zero);
						if (lookup != IntPtr.Zero)
							WSALookupServiceEnd(lookup);
						monitorThreadRunning.Reset();
					}
				}
			}

			private void CurrentDomain_OnProcessExit(object sender, System.EventArgs e)
			{
				// Ends WinSock when the process exits, balancing the WSAStartup call in the
				// constructor.
				AppDomain.CurrentDomain.ProcessExit -= new EventHandler(CurrentDomain_OnProcessExit);
				WSACleanup();
			}

			private unsafe NetworkCollection GetConnectedNetworks()
			{
				NetworkCollection networks = new NetworkCollection();
				WSAQUERYSET filter = new WSAQUERYSET();
				filter.dwSize = Marshal.SizeOf(typeof(WSAQUERYSET));
				filter.dwNameSpace = 0;
				int flags = 0x0FF0; // LUP_RETURN_ALL

				IntPtr lookup = IntPtr.Zero;

				int result = WSALookupServiceBegin(ref filter, flags, ref lookup);
				while (result == 0)
				{
					int length = 0;
					IntPtr queryResult = new IntPtr();
					// The first call passes a zero length as a size probe. A failure that reports
					// a positive length gives the buffer size, and the second call fills the
					// buffer. The loop ends on the first failure that does not ask for a buffer,
					// or when the second call fails.
					result = WSALookupServiceNext(lookup, flags, ref length, queryResult);
					if (result != 0 && length > 0)
					{
						queryResult = Marshal.AllocHGlobal(length);
						result = WSALookupServiceNext(lookup, flags, ref length, queryResult);
						if (result == 0)
							networks.Add(new Network(*(WSAQUERYSET*)((IntPtr)(queryResult)).ToPointer()));
						Marshal.FreeHGlobal(queryResult);
					}
				}

				WSALookupServiceEnd(lookup);
				return networks;
			}

			private bool WaitForNetworkChanges()
			{
				try
				{
					if (method == Method.Notification)
					{
						WSAQUERYSET filter = new WSAQUERYSET();
						filter.dwSize = Marshal.SizeOf(typeof(WSAQUERYSET));
						filter.dwNameSpace = 0;
						int flags = 0x0FF0; // LUP_RETURN_ALL

						IntPtr lookup = IntPtr.Zero;
						WSALookupServiceBegin(ref filter, flags, ref lookup);
						Interlocked.Exchange(ref monitorLookup, lookup);
						int bytesReturned = 0;
						uint notificationEvent = 0x88000019;
						int result = -1;
						// If Stop already cleared monitorThread between the lookup begin and this
						// point, the blocking call is skipped.
						if (monitorThread == Thread.CurrentThread)
							result = WSANSPIoctl(lookup, notificationEvent, IntPtr.Zero, 0, IntPtr.Zero, 0, ref bytesReturned, IntPtr.Zero);
						// The handle is ended here only if Stop has not already taken it from
						// monitorLookup.
						if (Interlocked.CompareExchange(ref monitorLookup, IntPtr.Zero, lookup) == lookup)
							WSALookupServiceEnd(lookup);
						// True only when the wait ended normally and this thread is still the
						// active monitor.
						return (result == 0 && monitorThread == Thread.CurrentThread);
					}
					else if (method == Method.Polling)
					{
						// Polling mode re-enumerates every 30 seconds until Stop clears
						// monitorThread.
						Thread.Sleep(TimeSpan.FromSeconds(30.0));
						return (monitorThread == Thread.CurrentThread ? true : false);
					}
					else
						return false;
				}
				catch
				{
					// A first exception in notification mode switches to polling for good and
					// retries once. An exception while polling ends the monitor loop.
					if (method == Method.Notification)
					{
						method = Method.Polling;
						return WaitForNetworkChanges();
					}
					else
						return false;
				}
			}

			private void NetworkMonitor()
			{
				while (WaitForNetworkChanges())
				{
					NetworkCollection available = GetConnectedNetworks();
					NetworkCollection resumed = new NetworkCollection(available);
					NetworkCollection suspended = new NetworkCollection();
					// Names are compared case-insensitively. Example: previous {A, B} and
					// available {a, C} leave resumed {C} and suspended {B}.
					foreach (Network network in connectedNetworks)
					{
						Network current = resumed[network.Name];
						if (current != null)
							resumed.Remove(current);
						else
							suspended.Add(network);
					}
					// The snapshot is replaced before handlers run, so a handler reading
					// ConnectedNetworks sees the new set.
					connectedNetworks = available;

					NetworkEventArgs resumedArgs = new NetworkEventArgs(resumed);
					NetworkEventArgs suspendedArgs = new NetworkEventArgs(suspended);
					// Handlers run on the monitor thread with this instance as sender, and an
					// event is skipped when its collection is empty.
					if (connected != null && resumed.Count != 0)
						connected(this, resumedArgs);
					if (disconnected != null && suspended.Count != 0)
						disconnected(this, suspendedArgs);
				}
			}
		}
	}
}
