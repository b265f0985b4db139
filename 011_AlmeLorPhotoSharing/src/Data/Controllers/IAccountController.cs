namespace AlmeLor.PhotoSharing.Data.Controllers {
	/// <summary>
	/// Provides an abstraction for account management object.
	/// </summary>
	public interface IAccountController {
		/// <summary>
		/// Gets or sets the email address of the user.
		/// </summary>
		string Email { get; set; }

		/// <summary>
		/// Gets or sets password of the user.
		/// </summary>
		string Password { get; set; }

		/// <summary>
		/// Gets or sets whether the user needs a reminder of his/her account
		/// password.
		/// </summary>
		bool RemindPassword { get; set; }

		/// <summary>
		/// Gets the account information.
		/// </summary>
		AccountInfo AccountInfo { get; }

		/// <summary>
		/// Saves changes made to this import object
		/// by creating a new local account in database.
		/// </summary>
		void Apply();
	} // public interface IAccountController
} // AlmeLor.PhotoSharing.Data.Controllers
