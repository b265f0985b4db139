using System;
using System.Globalization;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Contains all relevant information about an incoming invitation.
	/// </summary>
	internal class IncomingInvitationInfo
	{
		/// <summary>
		/// All fields start at their defaults and are filled through the setters by the caller.
		/// </summary>
		private Guid userId;
		private Guid messageId;
		private string nickname;
		private string firstName;
		private string lastName;
		/// <summary>
		/// Null until set; CreateIncomingInvitation passes it on as is.
		/// </summary>
		private RegionInfo country;
		/// <summary>
		/// Defaults to zero when never set.
		/// </summary>
		private int userNumber;
		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="IncomingInvitationInfo"/> class.
		/// </summary>
		public IncomingInvitationInfo()
		{
		}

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
