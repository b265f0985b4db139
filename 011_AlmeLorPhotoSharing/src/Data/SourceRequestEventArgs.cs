using System;

namespace AlmeLor.PhotoSharing.Data
{
/// <summary>
/// Summary description for SourceRequestEventArgs.
/// </summary>
public class SourceRequestEventArgs: EventArgs
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public SourceRequestEventArgs(SourceRequest request, ItemAction action)
	{
		// Pairs the changed request with the action that caused the event. The request is held as
		// given.
		this.request = request;
		this.action = action;
	}


	#region Properties.

	/// <summary>
	/// Holds value of <see cref="Request"/> property.
	/// </summary>
	private SourceRequest request;

	/// <summary>
	/// Returns the source request that has changed.
	/// </summary>
	public SourceRequest Request
	{
		get
		{
			return request;
		}
	}


	/// <summary>
	/// Holds value of <see cref="Action"/> property.
	/// </summary>
	private ItemAction action;

	/// <summary>
	/// Returns the action the caused the event.
	/// </summary>
	public ItemAction Action
	{
		get
		{
			return action;
		}
	}

	#endregion
}
}
