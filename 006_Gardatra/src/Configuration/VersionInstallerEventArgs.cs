namespace Gardatra.Configuration {

	using System;

	/// <summary>
	/// Provides version information for the <see cref="VersionInstaller"/> events.
	/// </summary>
	public class VersionInstallerEventArgs : EventArgs {

		#region Variables

		private Version newVersion;
		private Version existingVersion;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VersionInstallerEventArgs"/> class.
		/// </summary>
		/// <param name="newVersion">The new version.</param>
		/// <param name="existingVersion">The existing version.</param>
		public VersionInstallerEventArgs(
			Version newVersion, Version existingVersion) {
			// Both versions are stored as given, and neither is checked for null.
			this.newVersion = newVersion;
			this.existingVersion = existingVersion;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the new version.
		/// </summary>
		public Version NewVersion {
			get { return newVersion; }
		}
		/// <summary>
		/// Gets the existing version.
		/// </summary>
		public Version ExistingVersion {
			get { return existingVersion; }
		}

		#endregion

	}

}
