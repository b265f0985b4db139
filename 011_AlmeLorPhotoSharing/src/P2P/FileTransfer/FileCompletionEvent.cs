namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	/// <summary>
	/// Method that handles file completion events.
	/// </summary>
	internal delegate void FileCompletionEventHandler(object sender,
		FileCompletionEventArgs e);
}
