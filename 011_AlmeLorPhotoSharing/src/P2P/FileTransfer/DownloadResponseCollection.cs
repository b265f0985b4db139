/*
 * A list of download responses in which every access takes SyncRoot. The indexer looks responses
 * up by Guid through the base list, and DownloadResponse exposes its servant cookie as its IIded
 * id. The copy constructor takes a snapshot of another collection under that collection's lock, so
 * the copy can be iterated without holding it. GetResponses returns every response for one client
 * cookie as a new array.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
	using System;
	using System.Collections;

	using Gardatra.Collections;

	internal sealed class DownloadResponseCollection : IdedCollectionBase
	{
		public DownloadResponseCollection()
		{
		}

		public DownloadResponseCollection(DownloadResponseCollection collection)
		{
			lock (collection.SyncRoot)
			{
				foreach (DownloadResponse response in collection)
				{
					InnerList.Add(response);
				}
			}
		}

		internal void Add(DownloadResponse response)
		{
			lock (SyncRoot)
			{
				InnerList.Add(response);
			}
		}

		internal void Remove(DownloadResponse response)
		{
			lock (SyncRoot)
			{
				InnerList.Remove(response);
			}
		}

		public DownloadResponse this[Guid servantCookie]
		{
			get 
			{
				lock (SyncRoot)
				{
					return (DownloadResponse)InnerList[servantCookie];
				}
			}
		}

		public DownloadResponse[] GetResponses(Guid clientCookie)
		{
			ArrayList responses = new ArrayList();

			lock (SyncRoot)
			{
				foreach (DownloadResponse response in InnerList)
				{
					if (response.ClientCookie == clientCookie)
					{
						responses.Add(response);
					}
				}
			}

			return (DownloadResponse[])responses.ToArray(typeof(DownloadResponse));
		}
	}
}
