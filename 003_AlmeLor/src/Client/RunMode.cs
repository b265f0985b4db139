namespace AlmeLor.Client
{
	/// <summary>
	/// How the application was started.
	/// </summary>
	internal enum RunMode
	{
		/// <summary>
		/// Launched, Restarted and Exited are distinct start states.
		/// </summary>
		Launched,
		Restarted,
		Exited,
	}
}
