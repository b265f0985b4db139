/*
 * Changes the account email, first on the web service and then in the local account record. The
 * current password is required and is checked against the stored one. CheckValues runs before both
 * the inline path and BeginApply, so invalid input throws before any remote call. The remote step
 * gets the new email and the password, and the local step stores only the email.
 */
using System;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class EditEmailController
	{
		private string email;
		private string password;

		public EditEmailController()
		{
			// The controller starts with the current email, so callers edit the existing value.
			email = Context.Current.Session.AccountInfo.Email;
		}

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
			AlmeLor.PhotoSharing.Data.WebServices.ServiceController service = Context.Current.ServiceController;

			service.ChangeEmail(email, password);
		}

		private void ApplyLocal()
		{
			AccountHelper.UpdateEmail(Context.Current.Session.AccountInfo, email);
		}

		#endregion

		private void CheckValues()
		{
			// The email must pass UrlUtility.IsEmailValid and be no longer than
			// MaximumEmailLength.
			if (!Gardatra.UrlUtility.IsEmailValid(email) || email.Length > ServiceConstants.MaximumEmailLength)
			{
				throw new Gardatra.AlmeLor.InvalidEmailException();
			}

			// The password must be between the minimum and maximum lengths, both inclusive.
			if (password.Length < ServiceConstants.MinimumPasswordLength || password.Length > ServiceConstants.MaximumPasswordLength)
			{
				throw new ArgumentOutOfRangeException("Password");
			}

			// A password that does not match the stored account password is reported as
			// AccountNotFoundException.
			if (Context.Current.Session.AccountInfo.Password != password)
			{
				throw new Gardatra.AlmeLor.AccountNotFoundException();
			}
		}
	}
}
