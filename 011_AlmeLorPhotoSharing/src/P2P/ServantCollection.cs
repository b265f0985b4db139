/*
 * Keeps a list of Servant objects that can be copied, looked up by user Guid, added to, removed
 * from or cleared, with each of these except the copy locked on the inner list's SyncRoot.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace AlmeLor.PhotoSharing.P2P
{
	internal sealed class ServantCollection : Gardatra.Collections.IdedReadOnlyCollectionBase
	{
		internal ServantCollection()
		{
		}

		internal ServantCollection(ServantCollection servants)
		{
			// The source's SyncRoot is held for the whole enumeration, so the copy is taken in one
			// locked pass.
			lock(servants.SyncRoot)
			{
				foreach(Servant servant in servants)
				{
					this.InnerList.Add(servant);
				}
			}
		}
		
		/// <summary>
		/// Hides the base indexer to return a typed Servant, casting the base lookup's result
		/// inside the lock.
		/// </summary>
		public new Servant this[Guid userId]
		{
			get
			{
				Servant servant;
				
				lock(this.InnerList.SyncRoot)
				{
					servant = (Servant)base[userId];
				}

				return servant;
			}
		}
		
		internal void Add(Servant servant)
		{
			lock(this.InnerList.SyncRoot)
			{
				this.InnerList.Add(servant);
			}
		}

		internal void Remove(Servant servant)
		{
			lock(this.InnerList.SyncRoot)
			{
				this.InnerList.Remove(servant);
			}
		}

		internal void Clear()
		{
			lock(this.InnerList.SyncRoot)
			{
				this.InnerList.Clear();
			}
		}
	}
}
