#region Using directives

using System;
using System.Globalization;

using Gardatra;
using Gardatra.Collections;
using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;

#endregion

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Provides methods to retrieve a user account from a Service.
	/// </summary>
	public class RetrieveAccountController : IAccountController
	{
		#region Fields

		string email;
		string password;

		string nickname;
		string firstName;
		string lastName;
		RegionInfo country;

		Guid userId;
		int userNumber;

		Guid contactListId;
		AccountInfo accountInfo;

		UserFlags flags;

		bool remindPassword = true;

		#endregion

		#region Construction

		internal RetrieveAccountController()
		{
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the email address on the account.
		/// </summary>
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
		/// Gets or sets the password of the account.
		/// </summary>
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

		/// <summary>
		/// Gets or sets a value indicating whether to remind the password
		/// between executions of the application.
		/// </summary>
		/// <value><see langword="true"/> to remind the password; otherwise,
		/// <see langword="false"/>. The default value is <see langword="true"/>.</value>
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

		/// <summary>
		/// Gets the retrieved account nickname.
		/// </summary>
		public string Nickname
		{
			get
			{
				return nickname;
			}
		}

		/// <summary>
		/// Gets the retrieved account first name.
		/// </summary>
		public string FirstName
		{
			get
			{
				return firstName;
			}
		}

		/// <summary>
		/// Gets the retrieved account last name.
		/// </summary>
		public string LastName
		{
			get
			{
				return lastName;
			}
		}

		/// <summary>
		/// Gets the retrieved account country.
		/// </summary>
		public RegionInfo Country
		{
			get
			{
				return country;
			}
		}

		/// <summary>
		/// Gets the retrieved account user ID.
		/// </summary>
		public Guid UserId
		{
			get
			{
				return userId;
			}
		}

		/// <summary>
		/// Gets the retrieved account user number.
		/// </summary>
		public int UserNumber
		{
			get
			{
				return userNumber;
			}
		}

		/// <summary>
		/// Gets the account info of the retrieved account.
		/// </summary>
		public AccountInfo AccountInfo
		{
			get
			{
				return accountInfo;
			}
		}

		/// <summary>
		/// Gets the user flags.
		/// </summary>
		public UserFlags Flags
		{
			get
			{
				return flags;
			}
		} 
		#endregion

		#region IAccountController Members

		void IAccountController.Apply()
		{
			Retrieve();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Retrieves the settings of the selected user account.
		/// </summary>
		public void Retrieve()
		{
			Context context = Context.Current;

			if (!context.InvokeRequired)
			{
				string emailAddress = UrlUtility.GetEmailAddress(email);

				string country;

				userId = context.ServiceController.RetrieveAccount(
					emailAddress, password, out firstName, out lastName,
					out nickname, out country, out userNumber, out contactListId, out flags);
				this.country = new RegionInfo(country);

				DataStorage storage = Context.Current.DataStorage;
				using (Transaction transaction = new Transaction(storage))
				{
					// An existing local account keeps its profile fields. Only the email and
					// password are refreshed, and only when they differ from what the service
					// returned.
					if (context.Accounts.Contains(userId))
					{
						this.accountInfo = context.Accounts[userId];

						if ((accountInfo.Email != emailAddress) || (accountInfo.Password != password))
						{
							AccountHelper.UpdateEmailAndPassword(accountInfo, emailAddress, password);
						}
					}
					else
					{
						accountInfo = AccountHelper.CreateAccount(userId, emailAddress, password,
							nickname, firstName, lastName, country, userNumber, flags, contactListId);
					}

					// When the password is not to be remembered, it is cleared right after the
					// account is stored, inside the same transaction.
					if (!remindPassword)
					{
						AccountHelper.UpdatePassword(accountInfo, String.Empty);
					}

					transaction.Complete();
				}
			}
			else
			{
				IAsyncResult ar = BeginRetrieve(email, password, null, null);
				EndRetrieve(ar);
			}
		}

		public IAsyncResult BeginRetrieve(string email, string password,
			AsyncCallback callback, object state)
		{
			BaseAsyncResult result = new BaseAsyncResult(
				new AsyncCallback(AsyncRetrieveAccount),
				new AsyncCallback(RetrieveAccountCallback), callback, state);
			return result.BeginInvoke();
		}

		public void EndRetrieve(IAsyncResult asyncResult)
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;
			result.EndInvoke();
		} 
		#endregion

		#region Private Methods

		/// <summary>
		/// Runs first and fills the fields that RetrieveAccountCallback reads. The country code is
		/// turned into a RegionInfo here.
		/// </summary>
		private void AsyncRetrieveAccount(IAsyncResult ar)
		{
			string country;
			string emailAddress = UrlUtility.GetEmailAddress(email);

			userId = Context.Current.ServiceController.RetrieveAccount(
				emailAddress, password, out firstName, out lastName, out nickname,
				out country, out userNumber, out contactListId, out flags);
			
			this.country = new RegionInfo(country);
		}

		/// <summary>
		/// Unlike the synchronous path, a matching local account is reused without updating its
		/// email or password.
		/// </summary>
		private void RetrieveAccountCallback(IAsyncResult ar)
		{
			Context context = Context.Current;

			DataStorage storage = Context.Current.DataStorage;
			using (Transaction transaction = new Transaction(storage))
			{
				if (context.Accounts.Contains(userId))
				{
					this.accountInfo = context.Accounts[userId];
				}
				else
				{
					string emailAddress = UrlUtility.GetEmailAddress(email);
					accountInfo = AccountHelper.CreateAccount(userId, emailAddress, password,
						nickname, firstName, lastName, country, userNumber, flags, contactListId);
				}

				if (!remindPassword)
				{
					AccountHelper.UpdatePassword(accountInfo, String.Empty );
				}

				transaction.Complete();
			}
		}
		#endregion
	}
}
