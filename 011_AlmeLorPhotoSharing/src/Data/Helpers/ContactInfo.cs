/*
 * A mutable bag of contact identity fields, used to create contacts and to update Contact and
 * AccountInfo objects. The parameterless constructor leaves Guid.Empty, null strings and zeros.
 * The other constructor copies every field as given, with no checks. UserIconVersion is a byte, so
 * it ranges from 0 to 255. Nothing in the class ties the fields to each other.
 */
#region Using directives

using System;
using System.Globalization;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for ContactInfo.
	/// </summary>
	internal class ContactInfo
	{
		private Guid userId;
		private string nickname;
		private string firstName;
		private string lastName;
		private RegionInfo country;
		private int userNumber;
		private byte userIconVersion;

		public ContactInfo()
		{
		}

		public ContactInfo(Guid userId, string nickname, string firstName, string lastName, RegionInfo country, int userNumber, byte userIconVersion)
		{
			this.userId = userId;
			this.nickname = nickname;
			this.firstName = firstName;
			this.lastName = lastName;
			this.country = country;
			this.userNumber = userNumber;
			this.userIconVersion = userIconVersion;
		}

		public Guid UserId
		{
			get { return this.userId; }
			set { this.userId = value; }
		}

		public string Nickname
		{
			get { return this.nickname; }
			set { this.nickname = value; }
		}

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

		public RegionInfo Country
		{
			get { return this.country; }
			set { this.country = value; }
		}

		public int UserNumber
		{
			get { return this.userNumber; }
			set { this.userNumber = value; }
		}

		public byte UserIconVersion
		{
			get { return this.userIconVersion; }
			set { this.userIconVersion = value; }
		}
	}
}
