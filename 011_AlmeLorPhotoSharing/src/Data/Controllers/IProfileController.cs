namespace AlmeLor.PhotoSharing.Data.Controllers {
	using System;
	using System.Globalization;
	using System.Drawing;

	using Gardatra.AlmeLor;

	/// <summary>
	/// Provides an abstraction for profile management object.
	/// </summary>
	public interface IProfileController {
        /// <summary>
        /// Gets or sets the nickname.
        /// </summary>
        string Nickname { get; set; }

		/// <summary>
		/// Gets or sets the first or given name.
		/// </summary>
		string FirstName { get; set; }

		/// <summary>
		/// Gets or sets the last name or family name.
		/// </summary>
		string LastName { get; set; }

		/// <summary>
		/// Gets or sets region the user is now located in.
		/// </summary>
		RegionInfo Country { get; set; }

		/// <summary>
		/// Gets or sets user flags.
		/// </summary>
		UserFlags Flags { get; set; }

        /// <summary>
        /// Gets or sets user's icon.
        /// </summary>
        Image UserIcon { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user wants to receive
        /// newsletters.
        /// </summary>
        bool ReceiveNewsLetter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user wants to receive
        /// e-mails when new submissions are created in our account.
        /// </summary>
        bool ReceiveSubmissionEmailNotification { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user wants to receive
        /// e-mails when someone sends an invitation to our account.
        /// </summary>
        bool ReceiveInvitationEmailNotification { get; set; }

        /// <summary>
        /// Gets or sets the value determining whether user has public profile.
        /// </summary>
        bool PublicProfile { get; set; }
	} // public interface IProfileController
} // AlmeLor.PhotoSharing.Data.Controllers
