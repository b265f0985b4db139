/*
 * Static helpers for the user's account: checking registration, creating an account through a
 * wizard, formatting names, storing the default account, and moving a user name and password kept
 * in settings onto a retrieved account. The current account is identified by the CurrentAccountId
 * GUID in Settings.Handler, which SetDefaultAccount writes and IsRegistered reads. After storing
 * the new default account, CreateAccount and ConvertAccount connect only when a session is open
 * and not working offline.
 */
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Gardatra;
using Gardatra.AlmeLor;
using Gardatra.Collections;
using Gardatra.Windows.Forms;
using Gardatra.IO;

using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Helpers
{
    public sealed class AccountHelper
    {
        #region " Constructors "

        /// <summary>
        /// Private constructor, since all members are static.
        /// </summary>
        AccountHelper()
        {
        }

        #endregion

        #region " Properties "

        public static bool IsRegistered
        {
            get
            {
                // Guid.Empty means no account has been stored, so the account list is not
                // consulted.
                Guid accountId = Settings.Handler.GetGuidValue("CurrentAccountId");
                if (accountId == Guid.Empty)
                {
                    return false;
                }
                // The stored id must still be among the current context's accounts.
                return (Context.Current.Accounts.Count != 0 && Context.Current.Accounts.Contains(accountId));
            }
        }
        #endregion

        #region " Methods "

        public static void CreateAccount(Form owner)
        {
            SessionHelper.EnsureIsNotConnecting();
            //
            using (CursorHandler cursor = new CursorHandler(owner, Cursors.AppStarting))
            {
                using (Wizards.CreateAccountWizard wiz = new AlmeLor.Client.Wizards.CreateAccountWizard())
                {
                    // The wait cursor covers only the wizard's construction. It is reset before
                    // the wizard is shown.
                    cursor.Reset();
                    wiz.Show(owner);
                    // A null AccountInfo skips both saving and connecting.
                    if (wiz.AccountInfo != null)
                    {
                        SetDefaultAccount(wiz.AccountInfo);
						//
						if (SessionHelper.IsSessionOpen && !SessionHelper.WorkOffline)
						{
							cursor.Default();
							// Connects with the password and the remember-password choice taken
							// from the wizard.
							SessionHelper.Connect(wiz.Password, wiz.RemindPassword);
						}
                    }
                }
            }
        }
        private static string GetAccountFullName(string firstName, string lastName)
        {
            // In the localized FullName format, the first name is argument 0 and the last name is
            // argument 1.
            return string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResContact.FullName], firstName, lastName);
        }
        public static string GetAccountDisplayName(AccountInfo account)
        {
            // In the Description format, the nickname is argument 0 and the full name from
            // GetAccountFullName is argument 1.
            return string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResContact.Description], account.Nickname, AccountHelper.GetAccountFullName(account.FirstName, account.LastName));
        }
        public static string GetAccountDescription(AccountInfo accountInfo)
        {
            // Removes every '<' and '>' from the nickname before it is combined with the email
            // address, so "<Bob>" becomes "Bob". A null nickname makes Replace throw.
            Regex reg = new Regex("[<>]", RegexOptions.Singleline | RegexOptions.Compiled);
            //
            string nickname = reg.Replace(accountInfo.Nickname, string.Empty);
            return UrlUtility.FormatEmailAddress(nickname, accountInfo.Email);
        }
        public static void SetDefaultAccount(AccountInfo accountInfo)
        {
            // A null account leaves the stored id unchanged.
            Settings settings = Settings.Handler;
            //
            if (accountInfo != null)
            {
				// Saved at once, so the stored choice is persisted without waiting for another
				// save.
				settings.SetGuidValue("CurrentAccountId", accountInfo.UserId);
				settings.Save();
            }
        }

        public static void CreateAccount()
        {
			// Does nothing when there is no main form.
			MainForm owner = EntryPoint.MainForm;
			if(owner == null)
			{
				return;
			}
			// Holds the main form's QueueLock for the whole creation and releases it when the
			// using block ends.
			using (owner.QueueLock)
			{
				CreateAccount(owner);
			}
        }

        /// <summary>
        /// Returns true only when retrieval and SetDefaultAccount succeed, and false on any failure
        /// or when either key is missing. Once both keys exist, they are reset whatever the
        /// outcome.
        /// </summary>
        public static bool ConvertAccount(Form owner)
        {
            Settings settings = Settings.Handler;
            //
            if (settings.Contains("UserName") && settings.Contains("Password"))
            {
                try
                {
                    using (CursorHandler cursor = new CursorHandler(owner, Cursors.AppStarting))
                    {
                        cursor.Reset();
                        //
                        string password = settings.GetEncryptedValue("Password");
                        // The encrypted value is preferred. If it is empty, the plain value under
                        // the same key is used instead.
                        if (password == null || password.Length == 0)
                        {
                            password = settings["Password"];
                        }
                        if (password == null || password.Length == 0)
                        {
                            // Thrown inside the try, so the empty catch absorbs it and the method
                            // returns false.
                            throw new AccountNotFoundException();
                        }
                        //
                        RetrieveAccountController controller = Context.Current.RetrieveAccount();
                        controller.Email = settings["UserName"];
                        controller.Password = password;
                        controller.RemindPassword = true;
                        //
                        controller.Retrieve();
                        SetDefaultAccount(controller.AccountInfo);
                        //
                        try
                        {
                            // Connection failures are swallowed, so an account that was retrieved
                            // still counts as converted.
                            if (SessionHelper.IsSessionOpen && !SessionHelper.WorkOffline)
                            {
                                cursor.Default();
                                SessionHelper.Connect(controller.Password, controller.RemindPassword);
                            }
                        }
                        catch
                        {
                        }
                    }
                    return true;
                }
                catch
                {
                }
                finally
                {
                    // Runs on success and on failure, so the old credentials are removed from
                    // settings either way.
                    settings.Reset("UserName");
                    settings.Reset("Password");
                }
            }
            //
            return false;
        }
        #endregion
    }
}
