namespace AlmeLor.Client.Helpers
{
	/// <summary>
	/// Kind of file stored inside a backup.
	/// </summary>
	internal enum BackupSubFileType
	{
		/// <summary>
		/// Unknown is 0, the value of an unset field.
		/// </summary>
		Unknown,
		Database,
		DatabaseLog,
		Settings,
	}
}
