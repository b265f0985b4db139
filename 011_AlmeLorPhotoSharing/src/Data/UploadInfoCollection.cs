/*
 * Collection of uploads keyed by servant cookie, whose lookups, scans, adds and removals all go
 * through one ReaderWriterLock, so many readers may search at once while writers get exclusive
 * access. FirstInProgress and FirstPending scan in list order and return the first upload with
 * that status, or null.
 */
using System;
using System.Threading;

using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class UploadInfoCollection : IdedReadOnlyCollectionBase
	{
		internal UploadInfoCollection()
		{
		}
		
		public UploadInfo this[Guid servantCookie]
		{
			get
			{
				// Timeout.Infinite waits without limit. The finally block releases the lock even
				// when the cast throws or the getter returns from inside try.
				this.infoLock.AcquireReaderLock(Timeout.Infinite);
				try
				{
					return (UploadInfo)this.InnerList[servantCookie];
				}
				finally
				{
					this.infoLock.ReleaseReaderLock();
				}
			}
		}

		public UploadInfo FirstInProgress
		{
			get
			{
				this.infoLock.AcquireReaderLock(Timeout.Infinite);
				try
				{
					// The scan holds the reader lock throughout, so Add, Remove and Clear wait
					// until it finishes.
					foreach (UploadInfo info in this)
					{
						if (info.Status == TransferStatus.InProgress)
						{
							return info;
						}
					}
					
					return null;
				}
				finally
				{
					this.infoLock.ReleaseReaderLock();
				}
			}
		}

		public UploadInfo FirstPending
		{
			get
			{
				this.infoLock.AcquireReaderLock(Timeout.Infinite);
				try
				{
					foreach (UploadInfo info in this)
					{
						if (info.Status == TransferStatus.Pending)
						{
							return info;
						}
					}
					
					return null;
				}
				finally
				{
					this.infoLock.ReleaseReaderLock();
				}
			}
		}

		internal void Add(UploadInfo info)
		{
			this.infoLock.AcquireWriterLock(Timeout.Infinite);
			try
			{
				this.InnerList.Add(info);
			}
			finally
			{
				this.infoLock.ReleaseWriterLock();
			}
		}

		internal void Remove(UploadInfo info)
		{
			this.infoLock.AcquireWriterLock(Timeout.Infinite);
			try
			{
				this.InnerList.Remove(info);
			}
			finally
			{
				this.infoLock.ReleaseWriterLock();
			}
		}

		internal void Remove(Guid servantCookie)
		{
			this.infoLock.AcquireWriterLock(Timeout.Infinite);
			try
			{
				// Removes by servant cookie rather than by object reference.
				this.InnerList.Remove(servantCookie);
			}
			finally
			{
				this.infoLock.ReleaseWriterLock();
			}
		}

		internal void Clear()
		{
			this.infoLock.AcquireWriterLock(Timeout.Infinite);
			try
			{
				this.InnerList.Clear();
			}
			finally
			{
				this.infoLock.ReleaseWriterLock();
			}
		}

		private ReaderWriterLock infoLock = new ReaderWriterLock();
	}
}
