using System;
using System.Globalization;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Contains all relevant information about a pending invitation.
	/// </summary>
	internal class PendingInvitationInfo: IIded
	{
		/// <summary>
		/// Through IIded.Id this is the identity of the record, so the user id, not the message id,
		/// identifies a pending invitation.
		/// </summary>
		private Guid userId;
		private Guid messageId;
		private string nickname;
		private string firstName;
		private string lastName;
		/// <summary>
		/// Stays null with the parameterless constructor until set.
		/// </summary>
		private RegionInfo country;
		private int userNumber;
		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="PendingInvitationInfo"/> class.
		/// </summary>
		public PendingInvitationInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PendingInvitationInfo"/> class with a region.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="nickname">The user's nickname.</param>
		/// <param name="firstName">The user's first name.</param>
		/// <param name="lastName">The user's last name.</param>
		/// <param name="country">The information about the regional settings for the user's country.</param>
		/// <param name="userNumber">The user's number.</param>
		/// <param name="text">The text of the invitation.</param>
		public PendingInvitationInfo(Guid userId, Guid messageId, string nickname, string firstName, string lastName, RegionInfo country, int userNumber, string text)
		{
			this.userId = userId;
			this.messageId = messageId;
			this.nickname = nickname;
			this.firstName = firstName;
			this.lastName = lastName;
			this.country = country;
			this.userNumber = userNumber;
			this.text = text;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PendingInvitationInfo"/> class with a country code.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="nickname">The user's nickname.</param>
		/// <param name="firstName">The user's first name.</param>
		/// <param name="lastName">The user's last name.</param>
		/// <param name="country">The ISO 3166 country code for the user's country.</param>
		/// <param name="userNumber">The user's number.</param>
		/// <param name="text">The text of the invitation.</param>
		public PendingInvitationInfo(Guid userId, Guid messageId, string nickname, string firstName, string lastName, string country, int userNumber, string text) :
			this(userId, messageId, nickname, firstName, lastName, new RegionInfo(country), userNumber, text)
		{
		}

		#region IIded Members

		/// <summary>
		/// Gets the unique identifier for the user.
		/// </summary>
		/// <value>The unique identifier for the user.</value>
		Guid IIded.Id
		{
			get
			{
				// Reads the UserId property, so a change made through the setter is seen here too.
				return UserId;
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the unique identifier for the user.
		/// </summary>
		/// <value>The unique identifier for the user.</value>
		public Guid UserId
		{
			get
			{
				return userId;
			}
			set
			{
				userId = value;
			}
		}

		/// <summary>
		/// Gets or sets the unique identifier for the invitation message.
		/// </summary>
		/// <value>The message identifier for the invitation message.</value>
		public Guid MessageId
		{
			get
			{
				return messageId;
			}
			set
			{
				messageId = value;
			}
		}

		/// <summary>
		/// Gets or sets the user's nickname.
		/// </summary>
		/// <value>The user's nickname.</value>
		public string Nickname
		{
			get
			{
				return nickname;
			}
			set
			{
				nickname = value;
			}
		}

		/// <summary>
		/// Gets or sets the user's first name.
		/// </summary>
		/// <value>The user's first name.</value>
		public string FirstName
		{
			get
			{
				return firstName;
			}
			set
			{
				firstName = value;
			}
		}

		/// <summary>
		/// Gets or sets the user's last name.
		/// </summary>
		/// <value>The user's last name.</value>
		public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				lastName = value;
			}
		}

		/// <summary>
		/// Gets or sets the information about the regional settings for the user's country.
		/// </summary>
		/// <value>The region information for the user's country.</value>
		public RegionInfo Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}

		/// <summary>
		/// Gets or sets the user's number.
		/// </summary>
		/// <value>The user's number.</value>
		public int UserNumber
		{
			get
			{
				return userNumber;
			}
			set
			{
				userNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets the text of the invitation.
		/// </summary>
		/// <value>The text of the invitation.</value>
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
	}
}
