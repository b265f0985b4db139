#region Using Directives


#endregion

namespace Gardatra.Drawing.Raw
{
	/// <summary>
	/// RawOperationProgressEventHandler delegate.
	/// </summary>
	public delegate void RawOperationProgressEventHandler(object sender, RawOperationProgressEventArgs e);
}
