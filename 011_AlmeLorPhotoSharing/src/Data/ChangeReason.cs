namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// The reason of a change in the object model.
	/// </summary>
	public enum ChangeReason
	{
		/// <summary>The change has been initiated by the local user (because of a user action).</summary>
		LocalRequest,

		/// <summary>The change has been initiated by the remote server (for any reason).</summary>
		RemoteRequest,

		/// <summary>The change has been initiated by an error, the data may not have changed.</summary>
		Error,

		// Names the client uses for the members above. User names a change the other member made
		// (an incoming request, a request refused or accepted), which the client announces.
		User = RemoteRequest,
		Unknown = LocalRequest,
		NoContact = Error
	}
}
