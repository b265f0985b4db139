/*
 * A serializable, immutable snapshot of an author that is handed to other programs. The protected
 * constructor sets every public readonly field once, and UserInfo adds the account folder.
 */
using System;
using System.Globalization;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// What other programs get to know about an author: the signed-in user or a contact.
	/// </summary>
	[Serializable]
	public abstract class AuthorInfo
	{
		public readonly Guid UserId;
		public readonly string FirstName;
		public readonly string LastName;
		public readonly string Nickname;
		/// <summary>
		/// Holds a RegionInfo object, not a country code string.
		/// </summary>
		public readonly RegionInfo Country;
		public readonly int UserNumber;
		public readonly ContactStatus Status;
		public readonly bool IsOnline;
		public readonly string UserIconPath;
		public readonly string AuthorDisplayFolderPath;
		/// <summary>
		/// Only the reference is read-only. The collection it points to can still be changed by
		/// whoever holds it.
		/// </summary>
		public readonly GuidCollection SubmissionIds;

		/// <summary>
		/// The constructor stores each argument as given. It does no checks, so null strings or a
		/// null collection pass straight through.
		/// </summary>
		protected AuthorInfo(Guid userId, string firstName, string lastName, string nickname, RegionInfo country, int userNumber, ContactStatus status, bool isOnline, string userIconPath, string authorDisplayFolderPath, GuidCollection submissionIds)
		{
			this.UserId = userId;
			this.FirstName = firstName;
			this.LastName = lastName;
			this.Nickname = nickname;
			this.Country = country;
			this.UserNumber = userNumber;
			this.Status = status;
			this.IsOnline = isOnline;
			this.UserIconPath = userIconPath;
			this.AuthorDisplayFolderPath = authorDisplayFolderPath;
			this.SubmissionIds = submissionIds;
		}
	}
}
