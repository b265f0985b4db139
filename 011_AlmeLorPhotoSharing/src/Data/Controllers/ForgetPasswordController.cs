using System.IO;
using Gardatra;
using Gardatra.IO;
using AlmeLor.PhotoSharing.Data.Helpers;
using File=Gardatra.IO.File;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Clears the password of an account
	/// </summary>
	/// <include file='include.xml' path='//include[@name="forgetpasswordcontroller"]/*' />
	internal class ForgetPasswordController
	{
		private AccountInfo account;

		#region Construction & destruction
		/// <summary>
		/// The account is kept and only read when Clear runs.
		/// </summary>
		internal ForgetPasswordController(AccountInfo account)
		{
			this.account = account;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Sets the account's password to an empty string
		/// this will enable entering to the world of photosharing without a password
		/// </summary>
		/// <include file='include.xml' path='//include[@name="forgetpasswordcontroller_clear"]/*' />
		public void Clear()
		{
			// Stores an empty password, after which the account opens without one.
			AccountHelper.UpdatePassword(account, string.Empty);
		}
		#endregion
	}
}
