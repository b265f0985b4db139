using System;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// What is known of a photo's files.
	/// </summary>
	[Flags]
	public enum PhotoStatus
	{
		None = 0,
		DisplayAvailable = 0x01,
		LocallyShared = 0x02,
		SourceReferenced = 0x04,
		SourceDownloading = 0x08,
		SourceAvailable = 0x10,
		SourceValid = 0x20,
		WatermarkAdded = 0x40,
		Visible = 0x80,
	}

	/// <summary>
	/// A photo, with the paths of its files.
	/// </summary>
	[Serializable]
	public class PhotoInfo
	{
		public readonly Guid PhotoId;
		public readonly Guid SubmissionId;
		public readonly DateTime Date;
		public readonly string DisplayFilePath;
		public readonly string SourceFilePath;
		public readonly PhotoStatus Status;

		public PhotoInfo(Guid photoId, Guid submissionId, DateTime date, string displayFilePath, string sourceFilePath, PhotoStatus status)
		{
			this.PhotoId = photoId;
			this.SubmissionId = submissionId;
			this.Date = date;
			this.DisplayFilePath = displayFilePath;
			this.SourceFilePath = sourceFilePath;
			this.Status = status;
		}
	}
}
