using System;

using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Public invitation
	/// </summary>
	public class MailInvitation : ITrustedIdentity, ITrustedEntity, Gardatra.Collections.IIded
	{
		/// <summary>
		/// Mail invitations are keyed by user id, like incoming invitations.
		/// </summary>
		internal MailInvitation(Guid userId, Guid messageId, string email, string text)
		{
			this.userId = userId;
			this.messageId = messageId;
			this.email = email;
			this.text = text;
		}
		
		/// <summary>
		/// Gets the user identifier.
		/// </summary>
		/// <value>The user identifier.</value>
		public Guid UserId
		{
			get
			{
				return this.userId;
			}
		}

		Guid Gardatra.Collections.IIded.Id
		{
			get
			{
				return this.UserId;
			}
		}

		/// <summary>
		/// Gets the message identifier.
		/// </summary>
		/// <value>The message identifier.</value>
		public Guid MessageId
		{
			get
			{
				return this.messageId;
			}
		}

		/// <summary>
		/// Gets the email.
		/// </summary>
		/// <value>The email.</value>
		public string Email
		{
			get
			{
				return this.email;
			}
		}

		/// <summary>
		/// Gets the text.
		/// </summary>
		/// <value>The text.</value>
		public string Text
		{
			get
			{
				return this.text;
			}
		}

		#region ITrustedIdentity Members

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>The display name.</value>
		public string DisplayName
		{
			get
			{
				return this.email;
			}
		}

		/// <summary>
		/// Gets the groups.
		/// </summary>
		/// <returns>The groups.</returns>
		public GroupCollection GetGroups()
		{
			return AlmeLor.PhotoSharing.Data.Helpers.GroupHelper.GetGroups(this);
		}

		/// <summary>
		/// Gets the granted submissions.
		/// </summary>
		/// <returns>The granted submissions.</returns>
		public EditableSubmissionCollection GetGrantedSubmissions()
		{
			// The result joins the direct grants, each group's grants and the Everyone grants. The
			// Contains checks keep each submission once even when several sources grant it.
			EditableSubmissionCollection submissions = new EditableSubmissionCollection();

			submissions.AddRange(this.grantedSubmissions);

			foreach(Group group in this.GetGroups())
			{
				foreach(EditableSubmission submission in group.GetGrantedSubmissions())
				{
					if(!submissions.Contains(submission))
						submissions.Add(submission);
				}
			}

			foreach(EditableSubmission submission in Context.Current.Session.ContactList.Everyone.GetGrantedSubmissions())
			{
				if(!submissions.Contains(submission))
					submissions.Add(submission);
			}
			return submissions;
		}

		#endregion

		/// <summary>
		/// Cancel this contact request.
		/// </summary>
		public void Cancel()
		{
			// The server cancel runs before the local removal, so a failed call leaves the local
			// state untouched.
			Context.Current.ServiceController.CancelInvitation(this.messageId);
			RemoveLocally();

			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(this, ItemAction.Delete, ChangeReason.LocalRequest));
		}
		
		private void RemoveLocally()
		{
			AlmeLor.PhotoSharing.Data.Helpers.MailInvitationHelper.CancelMailInvitation(this);
		}

		/// <summary>
		/// Returns a <see cref="System.String"></see> that represents the current <see cref="System.Object"></see>.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"></see> that represents the current <see cref="System.Object"></see>.
		/// </returns>
		public override string ToString()
		{
			return this.DisplayName;
		}

		/// <summary>
		/// The mail invitation is turned into a pending invitation once the invitee registers.
		/// Listeners get a delete for this object, then an add for the pending one, in that order.
		/// </summary>
		internal void UserRegistered(string nickname, string firstName, string lastName, string country,
			int userNumber)
		{
			PendingInvitation pending =
				AlmeLor.PhotoSharing.Data.Helpers.MailInvitationHelper.ConvertMailInvitationToPending(this, nickname, firstName, lastName, country, userNumber);
			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(this, ItemAction.Delete, ChangeReason.RemoteRequest));
			Context.Current.NotifyTrustedIdentityChanged(new TrustedIdentityEventArgs(pending, ItemAction.Add, ChangeReason.RemoteRequest));
		}
		
		/// <summary>
		/// The value is compared field by field, so any difference makes Update run.
		/// </summary>
		internal bool IsSame(MailInvitationInfo invitationInfo)
		{
			return this.userId == invitationInfo.UserId
				&& this.messageId == invitationInfo.MessageId
				&& this.email == invitationInfo.Email
				&& this.text == invitationInfo.Text;
		}

		internal void Update(MailInvitationInfo invitationInfo)
		{
			// The user id key is overwritten too, so a holding collection would need to be
			// re-keyed.
			this.userId = invitationInfo.UserId;
			this.messageId = invitationInfo.MessageId;
			this.email = invitationInfo.Email;
			this.text = invitationInfo.Text;
		}
		

		#region Private Members
		private Guid userId;
		private Guid messageId;
		private string email;
		private string text;

		EditableSubmissionCollection grantedSubmissions = new EditableSubmissionCollection();

		#endregion
	}
}
