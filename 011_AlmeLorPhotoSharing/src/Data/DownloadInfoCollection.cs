using System.Threading;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// All reads and writes go through one reader-writer lock, so lookups may run together while
	/// Add, Remove and Clear wait for exclusive access.
	/// </summary>
	public class DownloadInfoCollection : IdedReadOnlyCollectionBase
	{
		private ReaderWriterLock infoLock = new ReaderWriterLock();

		internal DownloadInfoCollection()
		{
		}

		public DownloadInfo this[System.Guid servantCookie]
		{
			get
			{
				// A timeout of -1 waits without limit for the lock.
				infoLock.AcquireReaderLock(-1);

				try
				{
					return (DownloadInfo)InnerList[servantCookie];
				}
				finally
				{
					infoLock.ReleaseReaderLock();
				}
			}
		}

		/// <summary>
		/// Sucht das erste <see cref="DownloadInfo"/>-Objekt,
		/// das sich im Status <see cref="TransferStatus.InProgress"/> befindet.
		/// </summary>
		/// <remarks>
		/// Liegt aktuell kein Download in Arbeit vor, wird <c>null</c> zurückgegeben.
		/// </remarks>
		public DownloadInfo FirstInProgress
		{
			get
			{
				infoLock.AcquireReaderLock(-1);

				try
				{
					// Returns the first match in list order, which is insertion order unless the
					// base collection reorders it.
					foreach (DownloadInfo info in this)
					{
						if (info.Status == TransferStatus.InProgress)
							return info;
					}

					return null;
				}
				finally
				{
					infoLock.ReleaseReaderLock();
				}
			}
		}

		/// <summary>
		/// Sucht das erste <see cref="DownloadInfo"/>-Objekt,
		/// das sich im Status <see cref="TransferStatus.Pending"/> befindet.
		/// </summary>
		/// <returns>
		/// <c>null</c>, wenn keine DownloadInfo gefunden wurde.
		/// </returns>
		public DownloadInfo FirstPending
		{
			get
			{
				infoLock.AcquireReaderLock(-1);

				try
				{
					foreach (DownloadInfo info in this)
					{
						if (info.Status == TransferStatus.Pending)
							return info;
					}

					return null;
				}
				finally
				{
					infoLock.ReleaseReaderLock();
				}
			}
		}

		internal void Add(DownloadInfo info)
		{
			infoLock.AcquireWriterLock(-1);

			try
			{
				InnerList.Add(info);
			}
			finally
			{
				infoLock.ReleaseWriterLock();
			}
		}

		internal void Remove(DownloadInfo info)
		{
			infoLock.AcquireWriterLock(-1);

			try
			{
				InnerList.Remove(info);
			}
			finally
			{
				infoLock.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// Entfernt ein <see cref="DownloadInfo"/>-Objekt anhand des zugehörigen Servants.
		/// </summary>
		/// <remarks>
		/// Wird das zu entfernende Objekt aktuell verwendet (<see cref="DownloadInfo.Status"/> entspricht <see cref="TransferStatus.InProgress"/>)
		/// wird die Verarbeitung des Objektes nicht abgebrochen.
		/// </remarks>
		internal void Remove(System.Guid servantCookie)
		{
			infoLock.AcquireWriterLock(-1);

			try
			{
				// Only removes the entry from the list; a running transfer for this cookie keeps
				// running.
				InnerList.Remove(servantCookie);
			}
			finally
			{
				infoLock.ReleaseWriterLock();
			}
		}

		internal void Clear()
		{
			infoLock.AcquireWriterLock(-1);

			try
			{
				InnerList.Clear();
			}
			finally
			{
				infoLock.ReleaseWriterLock();
			}
		}
	}
}
