/*
 * Declares the delegate signature that a method taking a sender object and TaskFileCopyEventArgs
 * must match.
 */
namespace AlmeLor.SetupWizard
{
	public delegate void TaskFileCopyEventHandler(object sender, TaskFileCopyEventArgs e);
}
