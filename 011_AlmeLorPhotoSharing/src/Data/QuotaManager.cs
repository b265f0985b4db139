/*
 * Keeps the user's cached submission folders within a share of disk space set by a ratio of used
 * bytes to used-plus-free bytes, and records whether further downloads are Unrestricted,
 * Restricted or Forbidden. GetUsedCacheSpace and RequestCacheSpace follow the same path.
 * LoadSubmissionStates fills a QuotaComputingState on the context thread, each
 * SubmissionQuotaInfo's size is then read in the calling thread, which may rescan its folder, and
 * UpdateSubmissionStates writes rescanned sizes back. RequestCacheSpace also cleans the least
 * recently accessed cleanable submissions until usage drops under the ratio. The uptodate flag
 * lets RequestDownloadability reuse the last result until SetRatio marks it stale.
 */
using System;

using System.Collections;
using System.Security;
using System.Security.Permissions;

using Gardatra;
using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.IO;

#region AlmeLor.PhotoSharing.Data.QuotaManager
namespace AlmeLor.PhotoSharing.Data
{
	public class QuotaManager
	{
		/// <summary>
		/// Snapshot list passed through Context.Current.Invoke, so the context thread can fill it
		/// and the caller can read it afterwards.
		/// </summary>
		private class QuotaComputingState
		{
			public SubmissionQuotaInfoCollection Submissions
			{
				get
				{
					return this.submissions;
				}
			}

			private SubmissionQuotaInfoCollection submissions = new SubmissionQuotaInfoCollection();
		}

		/// <summary>
		/// Per-submission working copy: SizeState, SizeOnDisk and LastWriteTime are copied at
		/// construction, and later checks change only this copy until UpdateSubmissionStates writes
		/// them back.
		/// </summary>
		private class SubmissionQuotaInfo : IComparable
		{
			private delegate void VoidDelegate();

			public SubmissionQuotaInfo(Submission submission)
			{
				this.submission = submission;
				// -1 means the photo count has not been read yet; PhotoCount fills it on first
				// use.
				this.photoCount = -1;
				this.sizeState = submission.SizeState;
				this.sizeOnDisk = submission.SizeOnDisk;
				this.lastWriteTime = submission.LastWriteTime;
			}

			public Submission Submission
			{
				get
				{
					return this.submission;
				}
			}

			internal int SizeOnDisk
			{
				get
				{
					// Any state other than Checked (FromCache or Unknown) triggers a folder check
					// first; once Checked, reads return the stored value without touching the
					// disk.
					if (this.sizeState != SizeState.Checked)
					{
						this.CheckSizeOnDisk();
					}

					return this.sizeOnDisk;
				}
			}

			/// <summary>
			/// Returns the stored size without triggering a check, so writing values back does not
			/// cause another scan.
			/// </summary>
			internal int RawSizeOnDisk
			{
				get
				{
					return this.sizeOnDisk;
				}
			}

			public int PhotoCount
			{
				get
				{
					if (this.photoCount < 0)
					{
						if (this.submission.IsPhotoCountLoaded)
						{
							this.photoCount = this.submission.PhotoCount;
						}
						else
						{
							// When the count is not loaded yet, reading it is routed through the
							// context's thread.
							Context.Current.Invoke(new VoidDelegate(this.LoadPhotoCount), new object[0]);
						}
					}
					return this.photoCount;
				}
			}

			private void LoadPhotoCount()
			{
				this.photoCount = this.submission.PhotoCount;
			}

			public SizeState SizeState
			{
				get
				{
					return this.sizeState;
				}
			}

			public bool UpdateSizeOnDisk
			{
				get
				{
					return this.updateSizeOnDisk;
				}
			}

			public bool CanClean
			{
				get
				{
					return this.submission.CanClean;
				}
			}

			public DateTime LastWriteTime
			{
				get
				{
					return this.lastWriteTime;
				}
			}

			/// <summary>
			/// Refreshes sizeOnDisk, sizeState and lastWriteTime from the submission folder,
			/// rescanning only when the folder's UTC write time differs from the held one.
			/// </summary>
			private void CheckSizeOnDisk()
			{
				bool foundOnDisk = false;

				string submissionPath = this.submission.DisplayFolderPath;

				// Read access to the folder is asserted for the directory and file calls below;
				// the finally block reverts it so the assertion does not outlive this method.
				FileIOPermission permission = new FileIOPermission(FileIOPermissionAccess.Read, submissionPath + @"\.");
				permission.Assert();

				try
				{
					if (Folder.Exists(submissionPath))
					{
						// Recompute.
						if (this.lastWriteTime != System.IO.Directory.GetLastWriteTimeUtc(submissionPath))
						{
							// Only reached when the write time changed; otherwise the held size
							// and state stay as they are, though foundOnDisk still becomes true.
							string[] fileList = System.IO.Directory.GetFiles(submissionPath);
							int supportedFileCount = 0;

							for (int i = 0; i < fileList.Length; i++)
							{
								string extension = System.IO.Path.GetExtension(fileList[i]);

								if (IsSupportedExtension(extension))
								{
									supportedFileCount++;
								}
								else
								{
									// Nulling unsupported entries lets the summing loop skip them
									// without checking extensions again.
									fileList[i] = null;
								}
							}
							// The folder has not been modified.
							if (this.sizeState == SizeState.FromCache && supportedFileCount == this.PhotoCount + 1)
							{
								// A cached size is accepted without summing when the supported
								// file count is PhotoCount + 1; ".thumbs" counts as supported
								// because LoadExtensions adds it. Example: 3 photos and 4
								// supported files keep the cached size and mark it Checked.
								this.sizeState = SizeState.Checked;
								this.lastWriteTime = System.IO.Directory.GetLastWriteTimeUtc(submissionPath);
							}
							else
							{
								long submissionSizeOnDisk = 0;
								for (int i = 0; i < fileList.Length; i++)
								{
									if (fileList[i] != null)
									{
										// Sums each file's size as stored on disk.
										submissionSizeOnDisk += File.GetCompressedFileSize(fileList[i]);
									}
								}

								this.lastWriteTime = System.IO.Directory.GetLastWriteTimeUtc(submissionPath);
								this.sizeOnDisk = (int) submissionSizeOnDisk;
								// On a count mismatch the fresh sum is stored but left FromCache,
								// so later reads call this method again; it rescans only if the
								// write time changes again.
								this.sizeState = (supportedFileCount == this.PhotoCount + 1 ? SizeState.Checked : SizeState.FromCache);
							}
						}

						foundOnDisk = true;
					}
				}
				catch
				{
				}
				finally
				{
					FileIOPermission.RevertAssert();
				}
				// Reached when the folder is missing or any step above threw; the size becomes 0
				// and the state Unknown.
				if (!foundOnDisk)
				{
					this.sizeOnDisk = 0;
					this.sizeState = SizeState.Unknown;
				}

				// Every checked entry is marked for write-back, including zero or Unknown results.
				this.updateSizeOnDisk = true;
			}

			/// <summary>
			/// Orders by Submission.LastAccess, so ArrayList.Sort puts the least recently accessed
			/// submission first; obj must be a SubmissionQuotaInfo or the cast throws.
			/// </summary>
			public int CompareTo(object obj)
			{
				SubmissionQuotaInfo info = (SubmissionQuotaInfo) obj;
				return DateTime.Compare(this.submission.LastAccess, info.submission.LastAccess);
			}

			private Submission submission;
			private int photoCount;
			private SizeState sizeState;
			private int sizeOnDisk;
			private bool updateSizeOnDisk;
			private DateTime lastWriteTime;
		}

		/// <summary>
		/// Typed Add over CollectionBase; enumeration yields the SubmissionQuotaInfo items added
		/// here.
		/// </summary>
		private class SubmissionQuotaInfoCollection : System.Collections.CollectionBase
		{
			public void Add(SubmissionQuotaInfo info)
			{
				this.InnerList.Add(info);
			}
		}

		public double Ratio
		{
			get
			{
				return this.ratio;
			}
		}

		/// <summary>
		/// Values below 0.05 are clamped, so 0.01 becomes 0.05. Lowering the ratio starts
		/// RequestCacheSpace(null), where null leaves every cleanable submission eligible; raising
		/// it only marks the result stale.
		/// </summary>
		public void SetRatio(double newRatio)
		{
			if (newRatio < minRatio)
			{
				newRatio = minRatio;
			}

			bool cleanUp = (newRatio < ratio);
			ratio = newRatio;
			uptodate = false;
			if (cleanUp)
			{
				this.RequestCacheSpace(null);
			}
		}

		/// <summary>
		/// Sizes are in bytes; total and releasable are fractions of used plus free space. Example:
		/// 300 used, 100 cleanable, 700 free give total 0.3 and releasable 0.1. With ratio 0.2, 300
		/// &gt; 200, so the result is Restricted, or Forbidden if nothing is cleanable. Nothing is
		/// deleted here.
		/// </summary>
		public void GetUsedCacheSpace(out double total, out long totalSize, out double releasable, out long releasableSize)
		{
			totalSize = 0;
			releasableSize = 0;
			QuotaComputingState state = new QuotaComputingState();
			// The session's submission list is read on the context thread.
			Context.Current.Invoke(new LoadSubmissionStatesDelegate(this.LoadSubmissionStates), state);
			foreach (SubmissionQuotaInfo info in state.Submissions)
			{
				long submissionSizeOnDisk = info.SizeOnDisk;
				totalSize += submissionSizeOnDisk;
				if (info.CanClean)
				{
					releasableSize += submissionSizeOnDisk;
				}
			}

			// Runs after every size has been read, so each rescan done above is saved back to its
			// Submission.
			Context.Current.Invoke(new LoadSubmissionStatesDelegate(this.UpdateSubmissionStates), state);
			long totalDiskFreeSpace = Drive.GetDiskFreeSpace(this.Path);
			total = (double) totalSize / (double)(totalSize + totalDiskFreeSpace);
			releasable = (double) releasableSize / (double)(totalSize + totalDiskFreeSpace);
			if (totalSize <= (totalSize + totalDiskFreeSpace) * ratio)
			{
				downloadability = Downloadability.Unrestricted;
			}
			else
			{
				downloadability = (releasableSize != 0 ? Downloadability.Restricted : Downloadability.Forbidden);
			}

			// Marks the result current for RequestDownloadability.
			uptodate = true;
			GC.Collect();
		}

		/// <summary>
		/// Lookup ignores case and expects the leading dot, as System.IO.Path.GetExtension returns
		/// it.
		/// </summary>
		internal static bool IsSupportedExtension(string ext)
		{
			return QuotaManager.extensions.Contains(ext);
		}

		/// <summary>
		/// Recomputes under the lock only while uptodate is false. SetRatio clears uptodate
		/// after it is first set.
		/// </summary>
		internal Downloadability RequestDownloadability()
		{
			lock (this.downloadabilityLock)
			{
				if (!uptodate)
				{
					double total;
					long totalSize;
					double releasable;
					long releasableSize;
					this.GetUsedCacheSpace(out total, out totalSize, out releasable, out releasableSize);
				}
				return downloadability;
			}
		}

		private string Path
		{
			get
			{
				// Account display folder; the free space of its drive is used in every quota
				// calculation.
				return Context.Current.Session.User.AccountDisplayFolderPath;
			}
		}

		private void CleanSubmission(Submission submission)
		{
			// Cleaning happens before the context check, so without a session only the
			// notification is skipped.
			submission.Clean(true);
			// For testing purpose
			if (Context.Current == null || Context.Current.Session == null)
			{
				return;
			}

			Context.Current.NotifyQuotaExceeded(new QuotaEventArgs(QuotaEventReason.Collected, submission));
		}

		/// <summary>
		/// Raises an Exceeded notification with no submission attached.
		/// </summary>
		private void QuotaExceeded()
		{
			if (Context.Current == null || Context.Current.Session == null)
			{
				return;
			}

			Context.Current.NotifyQuotaExceeded(new QuotaEventArgs(QuotaEventReason.Exceeded));
		}

		/// <summary>
		/// Adds one entry per session submission in session order; with no Context the state stays
		/// empty.
		/// </summary>
		private void LoadSubmissionStates(QuotaComputingState state)
		{
			// For testing purpose
			if (Context.Current == null)
			{
				return;
			}

			foreach (Submission submission in Context.Current.Session.Submissions)
			{
				SubmissionQuotaInfo sizeInfo = new SubmissionQuotaInfo(submission);
				state.Submissions.Add(sizeInfo);
			}
		}

		/// <summary>
		/// Writes back only entries that were checked, using RawSizeOnDisk so no new scan starts.
		/// </summary>
		private void UpdateSubmissionStates(QuotaComputingState state)
		{
			// For testing purpose
			if (Context.Current == null)
			{
				return;
			}

			foreach (SubmissionQuotaInfo submissionSizeInfo in state.Submissions)
			{
				if (submissionSizeInfo.UpdateSizeOnDisk)
				{
					submissionSizeInfo.Submission.UpdateSizeOnDisk(submissionSizeInfo.SizeState, submissionSizeInfo.RawSizeOnDisk, submissionSizeInfo.LastWriteTime);
				}
			}
		}

		/// <summary>
		/// Builds a case-insensitive set, with keys only and null values, of the image extensions
		/// plus ".thumbs".
		/// </summary>
		private static Hashtable LoadExtensions()
		{
			Hashtable extensionTable = new Hashtable(CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant);
			ReadOnlyStringCollection supportedExtensions = ImageFormat.AllSupportedExtensions;
			for (int i = 0; i < supportedExtensions.Count; i++)
			{
				extensionTable.Add(supportedExtensions[i], null);
			}
			extensionTable.Add(".thumbs", null);
			return extensionTable;
		}

		internal QuotaManager()
		{
			// CacheLimit is read as a percentage, so 20 becomes 0.2; the 0.05 floor is applied
			// only in SetRatio.
			this.ratio = Context.Current.Settings.CacheLimit / 100.0;
		}

		[System.Runtime.Remoting.Messaging.OneWay]
		internal void RequestCacheSpace(Submission newSubmission)
		{
			// When InvokeRequired is false, the method re-issues itself asynchronously through the
			// delegate's BeginInvoke and returns. The real work then runs where InvokeRequired is
			// true, reaching the context thread through Invoke and BeginInvoke.
			if (!Context.Current.InvokeRequired)
			{
				RequestCacheSpaceDelegate method = new RequestCacheSpaceDelegate(this.RequestCacheSpace);
				method.BeginInvoke(newSubmission, null, null);
				return;
			}

			long currentSizeOnDisk = 0;
			long deletableSize = 0;
			QuotaComputingState state = new QuotaComputingState();
			Context.Current.Invoke(new LoadSubmissionStatesDelegate(this.LoadSubmissionStates), state);
			ArrayList deletableSubmissions = new ArrayList();
			foreach (SubmissionQuotaInfo submissionSizeInfo in state.Submissions)
			{
				long submissionSizeOnDisk = submissionSizeInfo.SizeOnDisk;
				currentSizeOnDisk += submissionSizeOnDisk;

				// The submission being added is never chosen for cleaning; null excludes none.
				if (submissionSizeInfo.CanClean && submissionSizeInfo.Submission != newSubmission)
				{
					deletableSubmissions.Add(submissionSizeInfo);
					deletableSize += submissionSizeOnDisk;
				}
			}

			Context.Current.Invoke(new LoadSubmissionStatesDelegate(this.UpdateSubmissionStates), state);

			long totalDiskFreeSpace = Drive.GetDiskFreeSpace(this.Path);

			// Example with 1000 bytes of used plus free and ratio 0.2: 150 used sets Unrestricted,
			// 180 also sends a Warning because 180 > 160 (80% of the limit), and 250 goes on to
			// cleaning.
			if (currentSizeOnDisk <= (currentSizeOnDisk + totalDiskFreeSpace) * this.ratio)
			{
				if (currentSizeOnDisk > (currentSizeOnDisk + totalDiskFreeSpace) * this.ratio * 0.8)
				{
					Context.Current.Invoke(new NotifyQuotaExceededDelegate(Context.Current.NotifyQuotaExceeded), new QuotaEventArgs(QuotaEventReason.Warning));
				}
				// All the remaining submissions will not cause an overflow.
				downloadability = Downloadability.Unrestricted;
				uptodate = true;
				return;
			}

			// Each pass re-sorts and removes the oldest candidate. Cleaning is only queued with
			// BeginInvoke, so the totals are adjusted before the files go. Moving bytes from used
			// to free keeps their sum fixed. Example: 250 used, 750 free, ratio 0.2; removing 40
			// leaves 210, not under 200, and removing 30 more leaves 180, which stops.
			while (deletableSubmissions.Count != 0)
			{
				// Sort by LastAccess.
				deletableSubmissions.Sort();
				SubmissionQuotaInfo minSubmissionInfo = (SubmissionQuotaInfo) deletableSubmissions[0];
				long minSubmissionSizeOnDisk = minSubmissionInfo.SizeOnDisk;

				Context.Current.BeginInvoke(new CleanSubmissionDelegate(this.CleanSubmission), new object[] { minSubmissionInfo.Submission });
				deletableSubmissions.RemoveAt(0);
				currentSizeOnDisk -= minSubmissionSizeOnDisk;
				totalDiskFreeSpace += minSubmissionSizeOnDisk;

				if (currentSizeOnDisk < (currentSizeOnDisk + totalDiskFreeSpace) * this.ratio)
				{
					break;
				}
			}

			// Restricted when candidates remain or the quota is now met. Forbidden, plus a queued
			// Exceeded notification, only when every candidate was cleaned and usage is still
			// over.
			bool quotaMet = currentSizeOnDisk < (currentSizeOnDisk + totalDiskFreeSpace) * this.ratio;
			if (deletableSubmissions.Count != 0 || quotaMet)
			{
				downloadability = Downloadability.Restricted;
			}
			else
			{
				downloadability = Downloadability.Forbidden;
			}

			uptodate = true;

			if (deletableSubmissions.Count == 0 && !quotaMet)
			{
				Context.Current.BeginInvoke(new QuotaExceededDelegate(this.QuotaExceeded), new object[] {});
			}
		}

		private const double minRatio = 0.05;
		/// <summary>
		/// Fraction of used-plus-free space the cache may take.
		/// </summary>
		private double ratio;
		/// <summary>
		/// Cleared by SetRatio and set after each calculation; RequestDownloadability recomputes
		/// only while it is false.
		/// </summary>
		private bool uptodate;

		private Downloadability downloadability;
		/// <summary>
		/// Held by RequestDownloadability around its check and recomputation.
		/// </summary>
		private object downloadabilityLock = new object();

		private delegate void CleanSubmissionDelegate(Submission submission);
		private delegate void LoadSubmissionStatesDelegate(QuotaComputingState state);

		private delegate void NotifyQuotaExceededDelegate(QuotaEventArgs e);

		private delegate void QuotaExceededDelegate();

		private delegate void RequestCacheSpaceDelegate(Submission newSubmission);

		/// <summary>
		/// Built once by LoadExtensions when the class is first used.
		/// </summary>
		private static Hashtable extensions = LoadExtensions();
	}
}
#endregion AlmeLor.PhotoSharing.Data.QuotaManager
