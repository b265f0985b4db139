using System;
using System.Globalization;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Internal invitation
	/// </summary>
	public class IncomingInvitation : Gardatra.Collections.IIded
	{
		/// <summary>
		/// The region code is kept as given; the string overload below builds the RegionInfo from
		/// it.
		/// </summary>
		internal IncomingInvitation(Guid userId, Guid messageId, string nickname, string firstName, string lastName, 
			RegionInfo country, int userNumber, string text)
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
		/// RegionInfo throws ArgumentException if the country name is not a known culture or region
		/// name, so a bad stored country fails construction here.
		/// </summary>
		internal IncomingInvitation(Guid userId, Guid messageId, string nickname, string firstName, string lastName, 
			string country, int userNumber, string text)
			: this(userId, messageId, nickname, firstName, lastName, new RegionInfo(country), userNumber, text)
		{
		}

		/// <summary>
		/// Invitations are keyed by the sender's user id, not the message id, so a collection holds
		/// at most one invitation per user.
		/// </summary>
		Guid Gardatra.Collections.IIded.Id
		{
			get
			{
				return this.UserId;
			}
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
		/// Gets the nickname.
		/// </summary>
		/// <value>The nickname.</value>
		public string Nickname
		{
			get
			{
				return this.nickname;
			}
		}
		
		/// <summary>
		/// Gets the first name.
		/// </summary>
		/// <value>The first name.</value>
		public string FirstName
		{
			get
			{
				return this.firstName;
			}
		}

		/// <summary>
		/// Gets the last name.
		/// </summary>
		/// <value>The last name.</value>
		public string LastName
		{
			get
			{
				return this.lastName;
			}
		}

		/// <summary>
		/// Gets the country.
		/// </summary>
		/// <value>The country.</value>
		public RegionInfo Country
		{
			get
			{
				return this.country;
			}
		}

		/// <summary>
		/// Gets the user number.
		/// </summary>
		/// <value>The user number.</value>
		public int UserNumber
		{
			get
			{
				return this.userNumber;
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

		/// <summary>
		/// Reject this contact request.
		/// </summary>
		public void Refuse()
		{
			// The server is told first, so if that call throws, the local copy and listeners stay
			// unchanged and the user can retry.
			Context.Current.ServiceController.RefuseIncomingInvitation(this.messageId);
			AlmeLor.PhotoSharing.Data.Helpers.IncomingInvitationHelper.RemoveIncomingInvitation(this);
			// LocalRequest tells listeners the user refused; CanceledByRemoteUser raises the same
			// delete with RemoteRequest.
			Context.Current.NotifyIncomingInvitationChanged(new IncomingInvitationEventArgs(this, ItemAction.Delete, ChangeReason.LocalRequest));
		}

		/// <summary>
		/// Accept this contact request.
		/// </summary>
		/// <returns>The controller used to accept the invitation.</returns>
		public AcceptInvitationController Accept()
		{
			// Accepting does not remove the invitation here; the returned controller carries out
			// the rest of the work.
			return new AcceptInvitationController(this);
		}

		/// <summary>
		/// Returns a <see cref="System.String"></see> that represents the current <see cref="System.Object"></see>.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"></see> that represents the current <see cref="System.Object"></see>.
		/// </returns>
		public override string ToString()
		{
			return this.Nickname;
		}
		
		/// <summary>
		/// The table row and the in-memory list are removed in one transaction, so a failure leaves
		/// neither change committed. The notification is sent only after the transaction completes.
		/// </summary>
		internal void CanceledByRemoteUser()
		{
			Data.DataAccess.DataStorage dataStorage = Context.Current.DataStorage;

			using (Gardatra.Transaction transaction = new Gardatra.Transaction(dataStorage))
			{
				Context.Current.Session.UserStorage.IncomingInvitationsTable.RemoveIncomingInvitation(this);

				Context.Current.Session.ContactList.IncomingInvitations.Remove(this);

				transaction.Complete();
			}
			Context.Current.NotifyIncomingInvitationChanged(new IncomingInvitationEventArgs(this, ItemAction.Delete, ChangeReason.RemoteRequest));
		}
		
		/// <summary>
		/// Every field is compared, so any change in the server copy makes Update run. Country is
		/// compared by Name rather than by reference, because two RegionInfo objects for the same
		/// region are not the same instance.
		/// </summary>
		internal bool IsSame(IncomingInvitationInfo invitationInfo)
		{
			return this.userId == invitationInfo.UserId
				&& this.messageId == invitationInfo.MessageId
				&& this.nickname == invitationInfo.Nickname
				&& this.lastName == invitationInfo.LastName
				&& this.firstName == invitationInfo.FirstName
				&& this.country.Name == invitationInfo.Country.Name
				&& this.userNumber == invitationInfo.UserNumber
				&& this.text == invitationInfo.Text;
		}

		/// <summary>
		/// The user id is overwritten as well, and it is the collection key. A caller that changes
		/// it must re-key any collection that holds this instance.
		/// </summary>
		internal void Update(IncomingInvitationInfo invitationInfo)
		{
			this.userId = invitationInfo.UserId;
			this.messageId = invitationInfo.MessageId;
			this.nickname = invitationInfo.Nickname;
			this.lastName = invitationInfo.LastName;
			this.firstName = invitationInfo.FirstName;
			this.country = invitationInfo.Country;
			this.userNumber = invitationInfo.UserNumber;
			this.text = invitationInfo.Text;
		}

		#region Private Members

		private Guid userId;
		private Guid messageId;
		private string nickname;
		private string firstName;
		private string lastName;
		private RegionInfo country;
		private int userNumber;
		private string text;

		#endregion
	}
}
