using System;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Contains all relevant information about a mail invitation.
	/// </summary>
	internal class MailInvitationInfo
	{
		/// <summary>
		/// All fields default to Guid.Empty or null when the parameterless constructor is used.
		/// </summary>
		private Guid userId;
		private Guid messageId;
		private string email;
		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="MailInvitationInfo"/> class.
		/// </summary>
		public MailInvitationInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MailInvitationInfo"/> class.
		/// </summary>
		/// <param name="userId">The unique identifier for the user.</param>
		/// <param name="messageId">The message identifier for the invitation message.</param>
		/// <param name="email">The e-mail address to which the invitation has been sent.</param>
		/// <param name="text">The text of the invitation.</param>
		public MailInvitationInfo(Guid userId, Guid messageId, string email, string text)
		{
			// The values are stored without checks; an empty or null e-mail is kept as given.
			this.userId = userId;
			this.messageId = messageId;
			this.email = email;
			this.text = text;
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
		/// Gets or sets the e-mail address to which the invitation has been sent.
		/// </summary>
		/// <value>The e-mail address to which the invitation has been sent.</value>
		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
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
