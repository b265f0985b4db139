namespace AlmeLor.PhotoSharing.Data.Helpers
{
	using System;

	using Gardatra.Collections;

	/// <summary>
	/// Represents an entry of the photo list used for bulk insert.
	/// </summary>
	internal class PhotoInfo : IPhotoInfo, IIded
	{
		#region Constructor

		public PhotoInfo()
		{
		}

		#endregion

		#region Own Properties

		/// <summary>
		/// Id and Date are the only data kept for a bulk-insert entry.
		/// </summary>
		Guid photoId;

		public Guid PhotoId
		{
			get { return photoId; }
			set { photoId = value; }
		}

		DateTime date;

		public DateTime Date
		{
			get { return date; }
			set { date = value; }
		}

		#endregion

		#region Interface implementations: IIded

		/// <summary>
		/// Exposes PhotoId as the generic identifier.
		/// </summary>
		Guid IIded.Id
		{
			get { return this.PhotoId; }
		}

		#endregion
	}
}
