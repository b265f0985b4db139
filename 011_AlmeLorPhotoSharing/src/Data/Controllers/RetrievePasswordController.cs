#region Using directives


using Gardatra;

using AlmeLor.PhotoSharing.Data.DataAccess;

#endregion

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Provides methods to send a password reminder via email.
	/// </summary>
	public class RetrievePasswordController
	{
		#region Fields

		string email;

		#endregion

		#region Construction

		internal RetrievePasswordController() : this( null )
		{
		}

		internal RetrievePasswordController( string email )
		{
			this.email = email;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the email address of the account for which the 
		/// password has been forgotten.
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
		#endregion

		#region Public Methods

		/// <summary>
		/// Requests the service to send an email containing the specified
		/// account password via email.
		/// </summary>
		public bool Send()
		{
			// Validate the specified email.
			if ( !UrlUtility.IsEmailValid(email) )
			{
				return false;
			}

			return Context.Current.ServiceController.RetrievePassword(email);
		}
		#endregion
	}
}
