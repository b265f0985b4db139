namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Kind of content shown by a submission tree view.
	/// </summary>
	public enum SubmissionTreeViewType
	{
		/// <summary>
		/// Content kind shown by a submission tree view.
		/// </summary>
		ContactList,
		Events,
		MyPhotos,
	}
}
