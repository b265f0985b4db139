using System;

using Gardatra;
using Gardatra.Collections;

namespace AlmeLor.PhotoSharing.Data
{
/// <summary>
/// Summary description for SourceRequest.
/// </summary>
public class SourceRequest: IComparable, IIded
{
	#region Construction.

	/// <summary>
	/// Constructor.
	/// </summary>
	internal SourceRequest(NeedManager needManager, Guid photoId, DateTime date, SourceRequestState state)
	{
		// The need manager is kept only so that Remove can cancel the download through it.
		this.needManager = needManager;
		this.photoId = photoId;
		this.date = date;
		this.state = state;
	}

	#endregion

	#region Properties.

	/// <summary>
	/// Holds value of <see cref="needManager"/> member variable.
	/// </summary>
	private NeedManager needManager;

	/// <summary>
	/// Holds value of <see cref="PhotoId"/> property.
	/// </summary>
	private Guid photoId;

	/// <summary>
	/// Returns the ID of the requested photo.
	/// </summary>
	public Guid PhotoId
	{
		get
		{
			return photoId;
		}
	}

	Guid IIded.Id
	{
		get
		{
			return PhotoId;
		}
	}

	/// <summary>
	/// Holds value of <see cref="Date"/> property.
	/// </summary>
	private DateTime date;

	/// <summary>
	/// Returns the date when the request was last updated.
	/// </summary>
	public DateTime Date
	{
		get
		{
			return date;
		}
	}

	/// <summary>
	/// Holds value of <see cref="State"/> property.
	/// </summary>
	private SourceRequestState state;

	/// <summary>
	/// Returns the state of the request.
	/// </summary>
	public SourceRequestState State
	{
		get
		{
			return state;
		}
	}

	/// <summary>
	/// Returns true, if the is marked for printing.
	/// </summary>
	public bool ForPrinting
	{
		get
		{
			// State is a flag set, so printing and downloaded can both be set at once. Each flag
			// is tested on its own bit.
			return (state & SourceRequestState.ForPrinting) != 0;
		}
	}

	/// <summary>
	/// Returns true, if the request is fulfilled.
	/// </summary>
	public bool Downloaded
	{
		get
		{
			return (state & SourceRequestState.Downloaded) != 0;
		}
	}

	#endregion

	#region Methods.

	/// <summary>
	/// Removes the request. 
	/// </summary>
	public void Remove()
	{
		needManager.AbortSourceDownload(photoId);
	}

	#endregion

	#region Basic functonality

	/// <summary>
	/// Serves as a hash function for a particular Object, suitable for use
	/// in hashing algorithms and data structures such as hash tables.
	/// </summary>
	/// <returns>Returns a hash code for the current Object.</returns>
	public override int GetHashCode()
	{
		// Hashing and equality use only the photo ID, so two requests for the same photo are equal
		// even if their date or state differs.
		return photoId.GetHashCode();
	}

	/// <summary>
	/// Determines whether the two object instances are equal.
	/// </summary>
	/// <param name="obj">The object to compare to the current object.</param>
	/// <returns>True, if equal, otherwise false.</returns>
	public override bool Equals(object obj)
	{
		SourceRequest request = obj as SourceRequest;
		// ReferenceEquals is used on purpose, because the overloaded == would call back into this
		// Equals.
		if (ReferenceEquals(request, null))
		{
			return false;
		}
		return photoId.Equals(request.PhotoId);
	}

	/// <summary>
	/// Tests whether two objects are not equal.
	/// </summary>
	/// <param name="x">Left operand.</param>
	/// <param name="y">Right operand.</param>
	/// <returns>True, if not equal, otherwise false.</returns>
	public static bool operator != (SourceRequest x, SourceRequest y)
	{
		return !(x == y);
	}

	/// <summary>
	/// Tests whether two objects are equal.
	/// </summary>
	/// <param name="x">Left operand.</param>
	/// <param name="y">Right operand.</param>
	/// <returns>True, if equal, otherwise false.</returns>
	public static bool operator == (SourceRequest x, SourceRequest y)
	{
		// Two null operands compare as equal. A null left operand against a non-null right operand
		// is not equal.
		if (ReferenceEquals(x, null))
		{
			return ReferenceEquals(y, null);
		}
		return x.Equals(y);
	}

	#endregion
		
	#region IComparable Members

	/// <summary>
	/// Compares the current instance with another object of the same type.
	/// </summary>
	/// <param name="obj">An object to compare with this instance.</param>
	/// <returns>
	/// A 32-bit signed integer that indicates the relative order of the comparands.
	/// The return value has the following meanings: 
	/// Value				Meaning 
	/// Less than zero	This instance is less than obj.
	/// Zero			This instance is equal to obj.
	/// Greater than zero	This instance is greater than obj.
	/// </returns>
	public int CompareTo(object obj)
	{
		SourceRequest request = obj as SourceRequest;
		// Any object that is not a SourceRequest, including null, sorts before this instance.
		if (request == null)
		{
			return 1;
		}
		// Ordering is by date only, so it does not agree with Equals: two different photos with
		// the same date compare as 0.
		return DateTime.Compare(date, request.date);
	}

	#endregion

	#region Internal methods.

	/// <summary>
	/// Sets the Downloaded flag for the object.
	/// </summary>
	internal void SetDownloaded()
	{
		// Sets only the downloaded flag, so a printing flag that is already set is kept.
		state |= SourceRequestState.Downloaded;
	}

	/// <summary>
	/// Changes the current state of the object.
	/// </summary>
	internal void SetState(SourceRequestState value)
	{
		state = value;
	}

	#endregion

	#region Public methods.

	/// <summary>
	/// Updates the request date.
	/// </summary>
	public void UpdateRequestDate()
	{
		// Uses local time, not UTC. This changes the sort position given by CompareTo.
		this.date = DateTime.Now;
	}

	#endregion
}
}
