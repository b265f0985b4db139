/*
 * Changes the account password, first on the web service with the old and new values, and then in
 * the local account record with the new one. CheckValues checks that both passwords are within the
 * service's length limits before the inline path or BeginApply does anything. When InvokeRequired
 * is true, Apply goes through BeginApply and EndApply, whose callbacks split the remote and local
 * steps.
 */
using System;

using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class EditPasswordController
	{
		string newPassword;
		string oldPassword;

		#region Constructors

		internal EditPasswordController()
		{
		}

		#endregion

		#region Properties

		public string OldPassword
		{
			get
			{
				return oldPassword;
			}
			set
			{
				oldPassword = value;
			}
		}

		public string NewPassword
		{
			get
			{
				return newPassword;
			}
			set
			{
				newPassword = value;
			}
		}

		#endregion

		#region Interface Methods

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
			// The service receives both passwords, and only the new one is stored locally
			// afterwards.
			Context.Current.ServiceController.ChangePassword(oldPassword, newPassword);
		}

		private void ApplyLocal()
		{
			AccountHelper.UpdatePassword(Context.Current.Session.AccountInfo, newPassword);
		}

		#endregion

		/// <summary>
		/// Only lengths are checked here, with both limits inclusive. Example: if the minimum were
		/// 6, a 5-character old password would throw for "OldPassword" before the new one is looked
		/// at.
		/// </summary>
		private void CheckValues()
		{
			if (oldPassword.Length < ServiceConstants.MinimumPasswordLength || oldPassword.Length > ServiceConstants.MaximumPasswordLength)
			{
				throw new ArgumentOutOfRangeException("OldPassword");
			}

			if (newPassword.Length < ServiceConstants.MinimumPasswordLength || newPassword.Length > ServiceConstants.MaximumPasswordLength)
			{
				throw new ArgumentOutOfRangeException("NewPassword");
			}
		}
	}
}
