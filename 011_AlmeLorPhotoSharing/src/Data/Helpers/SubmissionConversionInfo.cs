/*
 * Mutable record of one submission gathered during conversion, exposed under its submission id
 * through IIded. Visible starts as true and ReadyCount as -1, a value no real count takes, until a
 * reader sets them. The Photos list is created per instance and is filled in place by callers,
 * since only its getter is exposed.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers
{
	using System;
	using System.Collections;

	using Gardatra.Collections;

	internal class SubmissionConversionInfo : IIded
	{
		public SubmissionConversionInfo(Guid submissionId)
		{
			this.submissionId = submissionId;
		}

		Guid submissionId;

		public Guid SubmissionId
		{
			get { return this.submissionId; }
		}

		Guid IIded.Id
		{
			get { return this.SubmissionId; }
		}

		Guid author;

		public Guid Author
		{
			get { return this.author; }
			set { this.author = value; }
		}

		bool visible = true;

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		int photoCount;

		public int PhotoCount
		{
			get { return this.photoCount; }
			set { this.photoCount = value; }
		}

		/// <summary>
		/// Stays -1 until assigned, so it can be told apart from a real count of zero.
		/// </summary>
		int readyCount = -1;

		public int ReadyCount
		{
			get { return this.readyCount; }
			set { this.readyCount = value; }
		}

		DateTime lastChange;

		public DateTime LastChange
		{
			get { return this.lastChange; }
			set { this.lastChange = value; }
		}

		/// <summary>
		/// A fresh list for each instance. The property returns this same list, and its element
		/// type is not constrained.
		/// </summary>
		ArrayList photos = new ArrayList();

		public ArrayList Photos
		{
			get { return this.photos; }
		}
	}
}
