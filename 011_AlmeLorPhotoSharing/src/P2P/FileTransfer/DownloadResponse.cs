/*
 * Receives one resource from one servant into a DownloadFile and ends the response when the file
 * completes, fails or stalls. The constructor resumes any partial file and starts a 120-second
 * timeout, which DataQueued and ReceiveData reset. DataQueued announces size, hash and image
 * format and creates the mapping; ReceiveData writes chunks under stopLock, which Abort takes to
 * stop all further work. DownloadFile events drive completion through Context.Current, where
 * SyncSetResponseCompleted renames and checks the file and TerminateResponse unregisters the
 * response and updates shared state.
 */
namespace AlmeLor.PhotoSharing.P2P.FileTransfer
{
	using System;

	using Gardatra.Drawing;
	using Gardatra.Collections;
	using Gardatra.Threading;
	using Gardatra.AlmeLor.P2P;
	
	using AlmeLor.PhotoSharing.Data;
	using AlmeLor.PhotoSharing.Data.Helpers;

	internal sealed class DownloadResponse : IIded
	{
		private ServantDownloadManager downloadManager;
		
		private Guid servantCookie;
		private Guid clientCookie;

		private IResourceDownloadState resourceDownloadState;
		private Guid resourceId;

		private DownloadFile downloadFile;
		private int imageFormatId;
		private StopLock stopLock = new StopLock();

		private TimeoutEvent timeout;

		public DownloadResponse(ServantDownloadManager downloadManager, Guid servantCookie, IResourceDownloadState resourceDownloadState)
		{
			this.resourceDownloadState = resourceDownloadState;
			
			this.downloadManager = downloadManager;
			this.servantCookie = servantCookie;
			this.clientCookie = resourceDownloadState.Need.ClientCookie;

			this.resourceId = resourceDownloadState.Id;

			this.downloadFile = new DownloadFile(resourceDownloadState.FilePath, resourceDownloadState.Type);
			this.downloadFile.BlockCompleted += new EventHandler(downloadFile_BlockCompleted);
			this.downloadFile.FileCompleting += new EventHandler(DownloadFile_FileCompleting);
			this.downloadFile.FileCompleted += new FileCompletionEventHandler(DownloadFile_OnFileCompleted);
			this.downloadFile.CancelBlock += new CancelBlockEventHandler(downloadFile_CancelBlock);
			
			this.downloadFile.Open();

			this.timeout = new TimeoutEvent(TimeSpan.FromSeconds(120), new EventHandler(TimeoutCallback));
			this.timeout.Start();
		}

		public Guid ServantCookie
		{
			get { return servantCookie; }
		}

		public Guid ClientCookie
		{
			get { return clientCookie; }
		}

		Guid IIded.Id
		{
			get { return servantCookie; }
		}

		/// <summary>
		/// Only the first call gets past stopLock.Stop(); later calls return at once. The file is
		/// deleted under the lock, so no Write can run on it concurrently. Termination runs on the
		/// context's thread and is posted there when called from elsewhere; nothing more happens
		/// when there is no current context.
		/// </summary>
		public void Abort(bool deleteFile, bool fast)
		{
			Context context;

			lock (stopLock)
			{
				if (!stopLock.Stop())
				{
					return;
				}

				if (deleteFile)
				{
					downloadFile.Delete();
				}
			}

			timeout.Stop();

			context = Context.Current;
			if (context != null)
			{
				if (context.InvokeRequired)
				{
					context.BeginInvoke(new System.Threading.ThreadStart(SyncAbort));
				}
				else
				{
					SyncAbort();
				}
			}
		}

		public int[] GetBlocks()
		{
			return downloadFile.GetBlocks();
		}

		/// <summary>
		/// The message is dropped when Reset returns false.
		/// </summary>
		internal void DataQueued(MsgDataQueued message)
		{
			if (!timeout.Reset())
			{
				return;
			}

			bool fileMappingCreated;
			lock (stopLock)
			{
				if (stopLock.IsStopped)
				{
					return;
				}

				imageFormatId = message.ImageFormat;
				fileMappingCreated = downloadFile.CreateFileMapping(message.Size, message.Hash);
			}

			// False means the final file already matches the announced hash, so the response
			// completes at once with fileExists true and no data is awaited.
			if (!fileMappingCreated)
			{
				timeout.Stop();
				Context.Current.BeginInvoke(new SetResponseCompletedDelegate(SyncSetResponseCompleted), new object[]{true});
			}
			else
			{
				NotifyProgress();
			}
		}

		/// <summary>
		/// Writes run under stopLock so that Abort cannot delete or close the file mid-write;
		/// DownloadFile events therefore fire while this lock is held.
		/// </summary>
		internal void ReceiveData(MsgSendData message)
		{
			if (!timeout.Reset() || downloadFile.IsClosed)
			{
				return;
			}

			lock (stopLock)
			{
				if (stopLock.IsStopped)
				{
					return;
				}

				downloadFile.Write(message.Buffer, message.Offset, message.DataBuffer);
			}
		}

		private delegate void SetResponseCompletedDelegate(bool fileExists);

		/// <summary>
		/// Stopping the timeout here keeps it from aborting the response while the file is verified
		/// and renamed.
		/// </summary>
		private void DownloadFile_FileCompleting(object sender, EventArgs e)
		{
			timeout.Stop();

			if (resourceDownloadState.Type == ResourceType.Thumbnail)
			{
				resourceDownloadState.Need.Submission.NotifyInvalidateStorage(EventArgs.Empty);
			}
		}

		/// <summary>
		/// A failed verification ends the response as not received; a good one goes on to rename
		/// and register the file.
		/// </summary>
		private void DownloadFile_OnFileCompleted(object sender, FileCompletionEventArgs e)
		{
			if (e.Completed)
			{
				Context.Current.Invoke(new SetResponseCompletedDelegate(SyncSetResponseCompleted), new object[]{false});
			}
			else
			{
				Context.Current.Invoke(new System.Threading.ThreadStart(SyncAbort));
			}
		}

		private void downloadFile_BlockCompleted(object sender, EventArgs e)
		{
			NotifyProgress();
		}

		/// <summary>
		/// Tells the servant to stop sending a block that is already complete.
		/// </summary>
		private void downloadFile_CancelBlock(object sender, CancelBlockEventArgs e)
		{
			MsgUpdateData message = new MsgUpdateData(servantCookie, e.BlockIndex, UpdateAction.Cancel);
			downloadManager.Servant.SendMessage(message);
		}

		private void TimeoutCallback(object sender, EventArgs e)
		{
			Abort(false, false);
		}

		/// <summary>
		/// Does nothing after an abort. For source images, a negative format id is read from the
		/// file; if that read fails, no format is recorded. A failed rename or thumbnail date fix
		/// ends the response as not received.
		/// </summary>
		[System.Runtime.Remoting.Messaging.OneWayAttribute]
		private void SyncSetResponseCompleted(bool fileExists)
		{
			if (Context.Current == null || Context.Current.Session == null || stopLock.IsStopped)
			{
				return;
			}

			if (resourceDownloadState.Type == ResourceType.Source)
			{
				if (imageFormatId < 0)
				{
					try
					{
						imageFormatId = ImageFormat.FromFile(resourceDownloadState.FilePath).FormatId;
					}
					catch
					{
					}
				}

				if (imageFormatId >= 0)
				{
					resourceDownloadState.Need.SetResourceFileFormat(resourceDownloadState, imageFormatId);
				}
			}

			bool completed = downloadFile.RenameFile(resourceDownloadState.FilePath, fileExists);
			
			if (completed && resourceDownloadState.Type == ResourceType.Thumbnail)
			{
				try
				{
				    bool fileDateFixed;
					completed = SubmissionHelper.FixThumbnailFileDate(resourceDownloadState.Need.Submission, resourceDownloadState.FilePath, out fileDateFixed);
				}
				catch
				{
					completed = false;
				}
			}

			TerminateResponse(completed);
		}
		
		[System.Runtime.Remoting.Messaging.OneWayAttribute]
		private void SyncAbort()
		{
			if (Context.Current == null || Context.Current.Session == null)
			{
				return;
			}

			TerminateResponse(false);
		}

		private void NotifyProgress()
		{
			Context.Current.Session.NetworkActivityInfo.UpdateDownloadProgress(servantCookie, downloadFile.Progress);
		}
        
		/// <summary>
		/// In both cases the response is removed from its manager and the file is closed. On
		/// success it records hash and write time, updates the resource manager and sends removal
		/// messages; on failure it clears Proposed on the download state.
		/// </summary>
		private void TerminateResponse(bool received)
		{
			downloadManager.RemoveResponse(this);
			downloadFile.Close();
			
			if (received)
			{
				resourceDownloadState.Need.SetResponseTerminated(resourceDownloadState, downloadFile.Hash, downloadFile.LastWriteTime);
				
				P2PContext.Current.UploadManager.ResourceManager.UpdateResource(resourceId, downloadFile.Type, downloadFile.Hash);
				
				SendRemoveMessages();
			}
			else
			{
				resourceDownloadState.Proposed = false;
			}
		}

		/// <summary>
		/// Sends one MsgRemoveData to each servant listed for the submission, skipping servants the
		/// peer manager does not currently know.
		/// </summary>
		private void SendRemoveMessages()
		{
			GuidCollection servants = Context.Current.DataStorage.SubmissionAvailabilitiesTable.GetServants(resourceDownloadState.Need.Submission.SubmissionId);
			if (servants.Count == 0)
			{
				return;
			}

			MsgRemoveData message = new MsgRemoveData(clientCookie, resourceId);
			Servant servant;

			foreach(Guid x in servants)
			{
				servant = P2PContext.Current.PeerManager.GetServant(x);
				if (servant != null)
				{
					servant.SendMessage(message);
				}
			}
		}
	}
}
