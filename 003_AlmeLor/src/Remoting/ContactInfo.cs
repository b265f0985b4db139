using System;
using System.Globalization;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// A contact of the signed-in user, with the name the user shows for it.
	/// </summary>
	[Serializable]
	public class ContactInfo : AuthorInfo
	{
		public readonly string DisplayName;

		public ContactInfo(Guid userId, string firstName, string lastName, string nickname, RegionInfo country, int userNumber, ContactStatus status, bool isOnline, string userIconPath, string authorDisplayFolderPath, GuidCollection submissionIds, string displayName)
			: base(userId, firstName, lastName, nickname, country, userNumber, status, isOnline, userIconPath, authorDisplayFolderPath, submissionIds)
		{
			this.DisplayName = displayName;
		}
	}
}
