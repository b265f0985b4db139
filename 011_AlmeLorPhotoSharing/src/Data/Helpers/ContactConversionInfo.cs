/*
 * Holds one contact as read from older state files by DatabaseConverter.ReadContacts. The user id
 * is fixed at construction, while names and country stay mutable strings, with country kept as raw
 * text. The contact is exposed through IIded.Id so collections can look it up by user id.
 */
#region Using directives

using System;
using Gardatra.Binary;
using Gardatra.Collections;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for ContactConversionInfo.
	/// </summary>
	internal class ContactConversionInfo : IIded
	{
		private Guid userId;
		private string firstName;
		private string lastName;
		private string nickname;
		private string displayName;
		private string country;

		public ContactConversionInfo(Guid userId)
		{
			this.userId = userId;
		}

		public Guid UserId
		{
			get { return this.userId; }
		}

		#region IIded Members

		/// <summary>
		/// Implemented explicitly, so Id is visible only through an IIded reference and always
		/// returns UserId.
		/// </summary>
		Guid IIded.Id
		{
			get { return UserId; }
		}

		#endregion

		public string FirstName
		{
			get { return this.firstName; }
			set { this.firstName = value; }
		}

		public string LastName
		{
			get { return this.lastName; }
			set { this.lastName = value; }
		}

		public string Nickname
		{
			get { return this.nickname; }
			set { this.nickname = value; }
		}

		public string DisplayName
		{
			get { return this.displayName; }
			set { this.displayName = value; }
		}

		public string Country
		{
			get { return this.country; }
			set { this.country = value; }
		}
	}
}
