/*
 * Collects the details of a new account, registers it with the web service and then records it in
 * local storage. Create runs the remote and local steps inline, or, when
 * Context.Current.InvokeRequired is true, goes through BeginCreate and EndCreate, which give the
 * same two steps to a BaseAsyncResult. The remote step must run first because it assigns userId,
 * userNumber and contactListId, and the local step stores them. The controller holds the user icon
 * image and disposes it when it is replaced or when Dispose is called.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;

using Gardatra;
using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.WebServices;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class CreateAccountController : IProfileController, IAccountController, IDisposable
	{
		private string email;
		private string password;
		private string nickname;
		private string firstName;
		private string lastName;
		private RegionInfo country;
		private Guid userId;
		private int userNumber;
		private Guid contactListId;
		private AccountInfo accountInfo;
		private Image userIcon;

		/// <summary>
		/// When false, the local account gets an empty password right after it is created, so the
		/// typed password is not kept locally.
		/// </summary>
		private bool remindPassword = true;
		/// <summary>
		/// New accounts start with all four options on. The bool properties below set or clear
		/// single bits of this value through SetFlag.
		/// </summary>
		private UserFlags flags = UserFlags.ReceiveNewsLetter | UserFlags.ReceiveSubmissionEmailNotification | UserFlags.ReceiveInvitationEmailNotification | UserFlags.PublicProfile;
		#region Constructors

		internal CreateAccountController()
		{
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Dispose clears the field after disposing the image, so a second call does nothing.
			if (userIcon != null)
			{
				userIcon.Dispose();
				userIcon = null;
			}
		}

		#endregion

		#region Properties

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

		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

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
		
		public Guid UserId
		{
			get
			{
				return userId;
			}
		}

		public int UserNumber
		{
			get
			{
				return userNumber;
			}
		}

		public AccountInfo AccountInfo
		{
			get
			{
				return accountInfo;
			}
		}

		public bool RemindPassword
		{
			get
			{
				return remindPassword;
			}
			set
			{
				remindPassword = value;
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
				// The old image is disposed only when a different instance is assigned, so
				// assigning the current icon again leaves it usable.
				if (userIcon != null && userIcon != value)
				{
					userIcon.Dispose();
				}
				userIcon = value;
			}
		}

		#endregion

		#region Interface Methods

		void IAccountController.Apply()
		{
			Create();
		}

		public void Create()
		{
			// Both branches run the same remote-then-local sequence.
			if (!Context.Current.InvokeRequired)
			{
				CreateRemote();
				CreateLocal();
			}
			else
			{
				// EndCreate is called on the result right away, following the Begin/End pattern,
				// so Create waits for the work to end on either branch.
				IAsyncResult asyncResult = BeginCreate(null, null);
				EndCreate(asyncResult);
			}
		}

		public IAsyncResult BeginCreate(AsyncCallback callback, object state)
		{
			// The first callback does the remote registration and the second does the local save.
			// This is the same split that Create performs inline.
			BaseAsyncResult result = new BaseAsyncResult(new AsyncCallback(AsyncCreateAccount), new AsyncCallback(CreateAccountCallback), callback, state);

			return result.BeginInvoke();
		}

		public void EndCreate(IAsyncResult asyncResult)
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;

			result.EndInvoke();
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// Example: if flags is ReceiveNewsLetter|PublicProfile, SetFlag(PublicProfile, false)
		/// leaves ReceiveNewsLetter. Setting a bit that is already set changes nothing.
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

		#region Local backend methods

		private void CreateRemote()
		{
			// The email text is passed through UrlUtility.GetEmailAddress, and that result is what
			// the service receives, not the raw text.
			string emailAddress = UrlUtility.GetEmailAddress(email);

			// country must be set, because its Name is sent. The out parameters fill the fields
			// that CreateLocal reads.
			userId = Context.Current.ServiceController.CreateAccount(emailAddress, firstName, lastName, nickname, password, country.Name, flags, out userNumber, out contactListId);
		}

		private void CreateLocal()
		{
			DataStorage ds = Context.Current.DataStorage;

			// The account row and the optional password blanking share one transaction, and
			// Complete is reached only when both succeed.
			using (Transaction t = new Transaction(ds))
			{
				string emailAddress = UrlUtility.GetEmailAddress(email);

				accountInfo = AccountHelper.CreateAccount(userId, emailAddress, password, nickname, firstName, lastName, country, userNumber, flags, contactListId);

				if (!remindPassword)
				{
					AccountHelper.UpdatePassword(accountInfo, String.Empty);
				}

				t.Complete();
			}
			// The icon is saved through a UserIconController after the account transaction, and
			// only when an icon was set.
			if (userIcon != null)
			{
				using (UserIconController userIconController = new UserIconController())
				{
					userIconController.SetUserIcon(userIcon);
					userIconController.Apply();
				}
			}
		}
	
		#endregion
		
		#region Asynchronous callbacks

		private void AsyncCreateAccount(IAsyncResult ar)
		{
			CreateRemote();
		}
		
		private void CreateAccountCallback(IAsyncResult ar)
		{
			CreateLocal();
		}

		#endregion
	}
}
