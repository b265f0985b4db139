namespace Gardatra.Configuration
{
	/// <summary>
	/// Represents the method that will handle progress events.
	/// </summary>
	/// <param name="sender">Determines the source of the event.</param>
	/// <param name="e"><see cref="Gardatra.Configuration.ProgressEventArgs">ProgressEventArgs</see> data structure.</param>
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

}
