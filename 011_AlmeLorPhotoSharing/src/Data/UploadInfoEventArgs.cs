/*
 * Carries one UploadInfo and the action taken on it, both set at construction.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class UploadInfoEventArgs : EventArgs
	{
		public UploadInfoEventArgs(UploadInfo uploadInfo, ItemAction action)
		{
			this.uploadInfo = uploadInfo;
			this.action = action;
		}

		public UploadInfo UploadInfo
		{
			get { return this.uploadInfo; }
		}

		public ItemAction Action
		{
			get { return this.action; }
		}

		private UploadInfo uploadInfo;
		private ItemAction action;
	}
}
