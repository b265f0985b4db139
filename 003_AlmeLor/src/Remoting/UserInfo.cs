/*
 * The snapshot of the signed-in user. It adds the account display folder to the AuthorInfo fields
 * and passes everything else to the base class.
 */
using System;
using System.Globalization;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// The signed-in user, with the folder of the account.
	/// </summary>
	[Serializable]
	public class UserInfo : AuthorInfo
	{
		/// <summary>
		/// This is separate from AuthorDisplayFolderPath, which the base class holds.
		/// </summary>
		public readonly string AccountDisplayFolderPath;

		public UserInfo(Guid userId, string firstName, string lastName, string nickname, RegionInfo country, int userNumber, ContactStatus status, bool isOnline, string userIconPath, string authorDisplayFolderPath, GuidCollection submissionIds, string accountDisplayFolderPath)
			: base(userId, firstName, lastName, nickname, country, userNumber, status, isOnline, userIconPath, authorDisplayFolderPath, submissionIds)
		{
			this.AccountDisplayFolderPath = accountDisplayFolderPath;
		}
	}
}
