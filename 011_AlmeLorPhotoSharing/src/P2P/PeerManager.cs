/*
 * Tracks remote peers in two sets, connected servants and servants still connecting, and all
 * changes to either set happen under servantLock. Outgoing Connect calls park a new Servant in
 * connectingServants, and AddConnection later moves it into servants when an established
 * connection arrives. Incoming messages are queued by EnqueueMessage and handled one at a time by
 * a worker thread that Start creates. Stop sets the stopped flag, marks every servant offline and
 * wakes the worker. The worker then disposes any messages left in the queue and closes every
 * servant before it exits.
 */
namespace AlmeLor.PhotoSharing.P2P
{
	using System;
	using System.Collections;
	using System.Net;
	using System.Threading;

	using Gardatra;
	using Gardatra.AlmeLor.P2P;
	using AlmeLor.PhotoSharing.Data;
	using ContactStatus = AlmeLor.PhotoSharing.Data.ContactStatus;

	internal sealed class PeerManager
	{
		/// <summary>
		/// Returns a copy built under servantLock, so callers can enumerate it while other threads
		/// add or remove servants.
		/// </summary>
		public ServantCollection GetServants()
		{
			ServantCollection servantCollection;

			lock(this.servantLock)
			{
				servantCollection = new ServantCollection(this.servants);
			}
			return servantCollection;
		}

		/// <summary>
		/// Looks only in the connected set, not in connectingServants; an unknown id yields null,
		/// as the checks in Connect rely on.
		/// </summary>
		public Servant GetServant(Guid servantId)
		{
			Servant servant;

			lock(this.servantLock)
			{
				servant = this.servants[servantId];
			}
			return servant;
		}

		public void Connect(IPEndPoint endPoint, Contact contact, ServantStatus status)
		{
			this.Connect(endPoint, contact.UserId, contact, status);
		}

		public void Connect(IPEndPoint endPoint, Guid servantId, ServantStatus status)
		{
			this.Connect(endPoint, servantId, null, status);
		}

		/// <summary>
		/// Reuses a known servant from either set, and a new one waits in connectingServants until
		/// AddConnection promotes it. Requests for the local user's own id are ignored.
		/// </summary>
		public void Connect(IPEndPoint endPoint, Guid servantId, Contact contact, ServantStatus status)
		{
			if(servantId == P2PContext.Current.UserId)
				return;

			Servant servant;
			bool newServant = false;

			lock(this.servantLock)
			{
				if(this.stopped)
					return;

				servant = this.servants[servantId];
				if(servant == null)
					servant = this.connectingServants[servantId];

				if(servant == null)
				{
					if(contact != null)
						servant = new Servant(contact);
					else
						servant = new Servant(servantId);
					this.connectingServants.Add(servant);
					newServant = true;
				}
				else
					newServant = !servant.HasConnection;
			}

			// Servant.Connect runs outside servantLock and returns true at once if a request or
			// connection already exists; on failure the servant leaves the connecting set.
			if(newServant && !servant.Connect(endPoint, status))
			{
				lock(this.servantLock)
				{
					this.connectingServants.Remove(servant);
				}
			}
		}

		/// <summary>
		/// Only servants in the connected set get the contact; ones still connecting keep whatever
		/// they were created with.
		/// </summary>
		public void AddContact(Contact contact)
		{
			Servant servant;

			lock(this.servantLock)
			{
				servant = this.servants[contact.UserId];
				if(servant != null)
					servant.SetContact(contact);
			}
		}

		public void RemoveContact(Contact contact)
		{
			Servant servant;

			lock(this.servantLock)
			{
				servant = this.servants[contact.UserId];
				if(servant != null)
					servant.SetContact(null);
			}
		}

		public void Start()
		{
			this.messageQueueThread = new Thread(new ThreadStart(this.MessageQueueThread));
			this.messageQueueThread.Name = "P2PMessageQueue";
			this.messageQueueThread.Priority = P2PContext.Current.Settings.TransfertPriority;
			this.messageQueueThread.Start();
		}

		public void Stop()
		{
			// Setting stopped under servantLock makes later Connect and AddConnection calls return
			// unchanged, and every servant in both sets is marked offline without notification.
			lock(this.servantLock)
			{
				this.stopped = true;
				foreach(Servant servant in this.servants)
					servant.SetOnlineStatus(false, ContactStatus.None, false);
				foreach(Servant servant in this.connectingServants)
					servant.SetOnlineStatus(false, ContactStatus.None, false);
			}

			// Wakes the queue thread so it sees stopped, drains the queue and closes all servants.
			this.messageQueueEvent.Set();

			// The availabilities table is cleared through Context.Invoke when InvokeRequired is
			// true; with no context this step is skipped.
			Context context = Context.Current;
			if(context != null && context.InvokeRequired)
				context.Invoke(new ThreadStart(this.SyncStop));
			else if(context != null)
				this.SyncStop();

			if(this.messageQueueThread != null)
				this.messageQueueThread.Join(TimeSpan.FromSeconds(1.0));
			this.messageQueueThread = null;
		}

		/// <summary>
		/// The servant is promoted from connectingServants or created fresh, added to servants, and
		/// only then given the connection.
		/// </summary>
		internal void AddConnection(PeerConnection connection, Guid userId, IPEndPoint endPoint, ServantStatus status)
		{
			Servant servant;
			bool newServant = false;

			lock(this.servantLock)
			{
				if(this.stopped)
					return;

				servant = this.servants[userId];
				if(servant == null)
				{
					servant = this.connectingServants[userId];
					if(servant == null)
						servant = new Servant(userId);
					else
						this.connectingServants.Remove(servant);
					newServant = true;
					this.servants.Add(servant);
				}
			}
			
			// The contact lookup stays outside servantLock because GetContact may wait on
			// Context.Invoke.
			if(newServant)
			{
				Contact contact = this.GetContact(userId);
				if(contact != null)
					servant.SetContact(contact);
			}

			servant.SetConnection(connection, endPoint, status);
		}

		internal void RemoveServant(Servant servant)
		{
			lock(this.servantLock)
			{
				this.servants.Remove(servant);
				this.connectingServants.Remove(servant);
			}
		}

		/// <summary>
		/// Re-enters itself through Context.Invoke when called off the context's thread; returns
		/// null when there is no context or session.
		/// </summary>
		private Contact GetContact(Guid userId)
		{
			Context context = Context.Current;
			if(context == null || context.Session == null)
				return null;
			if(context.InvokeRequired)
				return (Contact)context.Invoke(new GetContactDelegate(this.GetContact), new object[]{userId});
			return context.Session.ContactList.Contacts[userId];
		}

		private ServantCollection servants = new ServantCollection();
		private ServantCollection connectingServants = new ServantCollection();
		private object servantLock = new object();

		private void SyncStop()
		{
			Context.Current.DataStorage.SubmissionAvailabilitiesTable.Delete();
		}

		/// <summary>
		/// After Stop the message is disposed instead of queued. The Set happens under the queue
		/// lock, matching the Reset in MessageQueueThread.
		/// </summary>
		internal void EnqueueMessage(IP2PMessageHandler messageHandler, P2PMessage message)
		{
			if(this.stopped)
			{
				IDisposable disposable = message as IDisposable;
				if(disposable != null)
					disposable.Dispose();
				return;
			}

			MessageQueueItem item = new MessageQueueItem(messageHandler, message);
			lock(this.messageQueue.SyncRoot)
			{
				this.messageQueue.Enqueue(item);
				this.messageQueueEvent.Set();
			}
		}

		private Queue messageQueue = new Queue();
		private ManualResetEvent messageQueueEvent = new ManualResetEvent(false);

		private bool stopped;
		private Thread messageQueueThread;

		/// <summary>
		/// Handles one queued item per pass, in FIFO order on this single thread, so handlers are
		/// never run concurrently from here.
		/// </summary>
		private void MessageQueueThread()
		{
			while(!this.stopped)
			{
				this.messageQueueEvent.WaitOne();
				if(this.stopped)
					break;

				MessageQueueItem item;
				lock(this.messageQueue.SyncRoot)
				{
					item = (MessageQueueItem)this.messageQueue.Dequeue();
					// The event is reset only when the queue is empty and only under the lock
					// Enqueue uses, so a message added just before this check keeps the event set.
					if(this.messageQueue.Count == 0)
						this.messageQueueEvent.Reset();
				}
				try
				{
					// Handler exceptions are swallowed; ReceiveMessages is still called and the
					// message disposed in every case.
					try { item.MessageHandler.ProcessMessage(item.Message); } catch {}
				}
				finally
				{
					try
					{
						item.MessageHandler.ReceiveMessages();
					}
					finally
					{
						IDisposable disposable = item.Message as IDisposable;
						if(disposable != null)
							disposable.Dispose();
					}
				}
			}

			// Messages still queued when the loop ends are disposed without being handled.
			lock(this.messageQueue)
			{
				while(this.messageQueue.Count != 0)
				{
					IDisposable disposable = ((MessageQueueItem)this.messageQueue.Dequeue()).Message as IDisposable;
					if(disposable != null)
						disposable.Dispose();
				}
			}

			ArrayList servantList;
			ArrayList connectingServantList;
			// Both sets are copied and cleared under the lock and closed after it is released,
			// each in its own try so that one failure does not stop the rest.
			lock(this.servantLock)
			{
				servantList = new ArrayList(this.servants);
				this.servants.Clear();
				connectingServantList = new ArrayList(this.connectingServants);
				this.connectingServants.Clear();
			}
			foreach(Servant servant in servantList)
			{
				try
				{
					servant.CloseConnection();
				}
				catch {}
			}
			foreach(Servant servant in connectingServantList)
			{
				try
				{
					servant.CloseConnection();
				}
				catch {}
			}
		}

		private class MessageQueueItem
		{
			public MessageQueueItem(IP2PMessageHandler messageHandler, P2PMessage message)
			{
				this.messageHandler = messageHandler;
				this.message = message;
			}

			public IP2PMessageHandler MessageHandler{get{return this.messageHandler;}}
			public P2PMessage Message{get{return this.message;}}

			private IP2PMessageHandler messageHandler;
			private P2PMessage message;
		}

		private delegate Contact GetContactDelegate(Guid userId);
	}
}
