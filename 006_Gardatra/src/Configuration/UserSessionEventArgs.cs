namespace Gardatra.Configuration {
	using System;
	using System.Security;

	/// <summary>
	/// Provides data for the <see cref="UserSession"/> events.
	/// </summary>
	public class UserSessionEventArgs : EventArgs {

		#region Variables

		/// <summary>
		/// Set only by the internal constructor and never changed afterwards.
		/// </summary>
		private string userName;

		#endregion

		#region Constructor

		internal UserSessionEventArgs(string userName) {
			this.userName = userName;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name of the user.
		/// </summary>
		public string UserName {
			get { return userName; }
		}

		#endregion

	}

}
