/*
 * Edits the signed-in user's profile and pushes it to the web service, local storage and connected
 * peers. The fields are filled from the session's User when the controller is built, changed
 * through the properties, and then written by Apply. Apply validates first, then runs the remote
 * update, then the local one; with InvokeRequired this goes through BeginApply and EndApply. The
 * local step also saves a changed icon, raises a profile-changed notification and sends an update
 * message to each contact that has a servant.
 */
using System;
using System.Drawing;
using System.Globalization;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;
using AlmeLor.PhotoSharing.P2P;

using Gardatra.AlmeLor.P2P;
using Gardatra.AlmeLor;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class EditProfileController : IProfileController, IDisposable
	{
		private string nickname;
		private string firstName;
		private string lastName;
		private RegionInfo country;
		private UserFlags flags;
		private Image userIcon;
		/// <summary>
		/// This becomes true once a different image is assigned and then stays true, because it is
		/// only ever ORed.
		/// </summary>
		private bool userIconModified;

		/// <summary>
		/// Field initializers run before the constructor body, so user is already set when the
		/// constructor copies from it.
		/// </summary>
		User user = Context.Current.Session.User;

		internal EditProfileController()
		{
			nickname = user.Nickname;
			firstName = user.FirstName;
			lastName = user.LastName;
			country = user.Country;
			flags = user.Flags;
			// The controller keeps the image it gets from GetUserIcon and disposes it in Dispose
			// or when the image is replaced.
			userIcon = user.GetUserIcon();
		}

		#region IDisposable Members

		public void Dispose()
		{
			if (userIcon != null)
			{
				userIcon.Dispose();
				userIcon = null;
			}
		}

		#endregion

		#region Properties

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

		public UserFlags Flags
		{
			get
			{
				return flags;
			}
			set
			{
				flags = value;
			}
		}

		public bool ReceiveNewsLetter
		{
			get
			{
				return ((flags & UserFlags.ReceiveNewsLetter) != 0);
			}
			set
			{
				SetFlag(UserFlags.ReceiveNewsLetter, value);
			}
		}

		public bool ReceiveSubmissionEmailNotification
		{
			get
			{
				return ((flags & UserFlags.ReceiveSubmissionEmailNotification) != 0);
			}
			set
			{
				SetFlag(UserFlags.ReceiveSubmissionEmailNotification, value);
			}
		}

		public bool ReceiveInvitationEmailNotification
		{
			get
			{
				return ((flags & UserFlags.ReceiveInvitationEmailNotification) != 0);
			}
			set
			{
				SetFlag(UserFlags.ReceiveInvitationEmailNotification, value);
			}
		}

		public bool PublicProfile
		{
			get
			{
				return ((flags & UserFlags.PublicProfile) != 0);
			}
			set
			{
				SetFlag(UserFlags.PublicProfile, value);
			}
		}

		public Image UserIcon
		{
			get
			{
				return userIcon;
			}
			set
			{
				// Assigning the same instance leaves the flag unchanged. Assigning null when an
				// icon exists sets the flag and disposes the old image.
				userIconModified |= (userIcon != value);
				if (userIcon != null && userIcon != value)
				{
					userIcon.Dispose();
				}
				userIcon = value;
			}
		}

		#endregion

		#region Interface methods

		public void Apply()
		{
			if (!Context.Current.InvokeRequired)
			{
				CheckValues();
				ApplyRemote();
				ApplyLocal();
			}
			else
			{
				IAsyncResult asyncResult = BeginApply(null, null);
				EndApply(asyncResult);
			}
		}

		public IAsyncResult BeginApply(AsyncCallback callback, object state)
		{
			CheckValues();
			BaseAsyncResult result = new BaseAsyncResult(new AsyncCallback(AsyncCallback), new AsyncCallback(SyncCallback), callback, state);

			return result.BeginInvoke();
		}

		public void EndApply(IAsyncResult asyncResult)
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;

			result.EndInvoke();
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// Example: if flags has ReceiveNewsLetter and PublicProfile, SetFlag(ReceiveNewsLetter,
		/// false) leaves only PublicProfile.
		/// </summary>
		private void SetFlag(UserFlags flag, bool isSet)
		{
			if (isSet)
			{
				flags |= flag;
			}
			else
			{
				flags &= ~flag;
			}
		}

		#endregion

		#region Asynchronous methods

		private void AsyncCallback(IAsyncResult asyncResult)
		{
			ApplyRemote();
		}

		private void SyncCallback(IAsyncResult asyncResult)
		{
			ApplyLocal();
		}

		#endregion
		
		#region Local backend methods

		private void ApplyRemote()
		{
			Context.Current.ServiceController.SetUserProfile(firstName, lastName, nickname, country, flags);
		}

		private void ApplyLocal()
		{
			AccountInfo accountInfo = Context.Current.Session.AccountInfo;

			// UserId, UserNumber and UserIconVersion are copied unchanged from the account. Only
			// the names and country come from the edited fields.
			ContactInfo contactInfo = new ContactInfo(accountInfo.UserId, nickname, firstName, lastName, country, accountInfo.UserNumber, accountInfo.UserIconVersion);

			AccountHelper.UpdateAccount(accountInfo, contactInfo, flags);

			// The icon is saved only when it was replaced, using the controller returned by
			// user.EditUserIcon.
			if (userIconModified)
			{
				using (UserIconController userIconController = user.EditUserIcon())
				{
					userIconController.SetUserIcon(userIcon);
					userIconController.Apply();
				}
			}

			Context.Current.NotifyProfileChanged(EventArgs.Empty);

			// The peer message carries the names and country.ToString(), but not the flags.
			MsgUpdateProfile msg = new MsgUpdateProfile(nickname, firstName, lastName, country.ToString());

			foreach (Contact contact in Context.Current.Session.ContactList.Contacts)
			{
				Servant servant = P2PContext.Current.PeerManager.GetServant(contact.UserId);

				// Contacts without a servant get no message.
				if (servant != null)
				{
					servant.SendMessage(msg);
				}
			}
		}

		#endregion

		/// <summary>
		/// Only upper length limits are checked, so empty names pass. country must be non-null
		/// because both apply steps use it.
		/// </summary>
		private void CheckValues()
		{
			if (nickname.Length > ServiceConstants.MaximumNicknameLength)
			{
				throw new ArgumentOutOfRangeException("Nickname");
			}
			if (firstName.Length > ServiceConstants.MaximumFirstNameLength)
			{
				throw new ArgumentOutOfRangeException("FirstName");
			}
			if (lastName.Length > ServiceConstants.MaximumLastNameLength)
			{
				throw new ArgumentOutOfRangeException("LastName");
			}
			if (country == null)
			{
				throw new ArgumentNullException("Country");
			}
		}
	}
}
