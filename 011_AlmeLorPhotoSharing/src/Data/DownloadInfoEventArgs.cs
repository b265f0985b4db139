/*
 * Event data pairing a DownloadInfo with the ItemAction applied to it, passed to
 * DownloadInfoEventHandler; both values are fixed at construction.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class DownloadInfoEventArgs : EventArgs
	{
		private DownloadInfo downloadInfo;
		private ItemAction action;

		public DownloadInfoEventArgs(DownloadInfo downloadInfo, ItemAction action)
		{
			this.downloadInfo = downloadInfo;
			this.action = action;
		}

		public DownloadInfo DownloadInfo
		{
			get { return downloadInfo; }
		}

		public ItemAction Action
		{
			get { return action; }
		}
	}

	public delegate void DownloadInfoEventHandler(object sender, DownloadInfoEventArgs e);
}
