namespace AlmeLor.PhotoSharing.P2P.FileTransfer {
	/// <summary>
	/// Method that handles cancelation event of out-of-file-bounds block.
	/// </summary>
	internal delegate void CancelBlockEventHandler(object sender, CancelBlockEventArgs e);
}
