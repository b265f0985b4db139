using Gardatra;
using Gardatra.IO;
using AlmeLor.PhotoSharing.Data.Helpers;
using File=Gardatra.IO.File;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// A controller for removing an account
	/// </summary>
	internal class RemoveAccountController
	{
		#region Fields

		private AccountInfo accountInfo;
		#endregion
		
		#region Construction & destruction
		public RemoveAccountController(AccountInfo accountInfo)
		{
			this.accountInfo = accountInfo;
		}
		#endregion

		#region Public methods
		public void Remove()
		{
			// stash the display folder path
			string displayFolderPath = accountInfo.AccountDisplayFolderPath;

			// The record is deleted before the folder, so a failed folder delete still leaves the
			// account removed.
			DataAccess.DataStorage storage = Context.Current.DataStorage;
			using (Transaction trans = new Transaction(storage))
			{
				AccountHelper.RemoveAccount(accountInfo);
				trans.Complete();
			}

			// this operation could potentially fail - it is not important
			// just clean up the loose ends
			Folder.DeleteRecursive(displayFolderPath);
		}
		#endregion

	}
}
