using Gardatra;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data.DataAccess;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Base submission controller for submission creation and edition.
	/// </summary>
	public abstract class BaseSubmissionController
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="editedSubmission">An already existent submission to be edited</param>
		protected BaseSubmissionController(Submission editedSubmission)
		{
			this.editedSubmission = editedSubmission;
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="editedSubmission">An already existent submission to be edited</param>
		protected BaseSubmissionController(SubmissionInfo editedSubmission)
		{
			this.editedSubmission = Context.Current.Session.Submissions[editedSubmission.SubmissionId];
		}

		/// <summary>
		/// Returns the submission being edited.
		/// </summary>
		public Submission EditedSubmission
		{
			get { return editedSubmission; }
		}

		/// <summary>
		/// Returns a value indicating whether the submission being edited is editable.
		/// </summary>
		public bool IsEditable
		{
			get { return EditedSubmission is EditableSubmission; }
		}

		/// <summary>
		/// Returns the submission being edited as an editable submission.
		/// </summary>
		public EditableSubmission EditedEditableSubmission
		{
			get { return (EditableSubmission)EditedSubmission; }
		}

		/// <summary>
		/// Returns the number of selected photos to be inserted.
		/// </summary>
		public abstract int SelectedPhotoCount
		{
			get;
		}

		/// <summary>
		/// Returns the container folder's full path names.
		/// </summary>
		public abstract ReadOnlyStringCollection Folders
		{
			get;
		}

		/// <summary>
		/// Returns or sets the destination date, so that all group submission
		/// to be inserted may have the current date or the same date.
		/// </summary>
		public TimeRange DestinationDate
		{
			get
			{
				if (destinationEvent != null)
				{
					return destinationEvent.Date;
				}
				// TimeRange.Empty means unset, so the subclass default is used.
				if (destinationDate == TimeRange.Empty)
				{
					return DefaultTimeRange;
				}
				return destinationDate;
			}
			// Setting a date clears the event, because an event's date always takes precedence.
			set { destinationEvent = null; destinationDate = value; }
		}

		/// <summary>
		/// Returns the default destination date, depending on whether we are
		/// submitting photos or creating a group submission manager.
		/// </summary>
		public abstract TimeRange DefaultTimeRange
		{
			get;
		}

		/// <summary>
		/// Returns the default value for the destination name string, that will be used if
		/// <see cref="DestinationName"/> is set to an empty string or <see cref="DestinationEvent"/>
		/// is set to <B>null</B>.
		/// </summary>
		public string DefaultDestinationName
		{
			get { return defaultDestinationName; }
		}

		/// <summary>
		/// Returns or sets the destination name, so that all group submission
		/// to be inserted may have the same name.
		/// </summary>
		public string DestinationName
		{
			get
			{
				if (destinationEvent != null)
				{
					return destinationEvent.Name;
				}
				// Null and empty names both fall back to the default name.
				if (destinationName != null && destinationName.Length > 0)
				{
					return destinationName;
				}
				return defaultDestinationName;
			}
			// The hook runs before the event is cleared, so an override still sees the previous
			// event.
			set { OnDestinationNameChanged(); destinationEvent = null; destinationName = value; }
		}

		/// <summary>
		/// Returns or sets the destination event, so that all group submission
		/// to be inserted may have the same event.
		/// </summary>
		public Event DestinationEvent
		{
			get { return destinationEvent; }
			// Unlike the name setter, the hook runs after the value is stored.
			set { destinationEvent = value; OnDestinationEventChanged(); }
		}

		/// <summary>
		/// Returns a value indicating whether this controller has a custom name either because
		/// <see cref="DestinationName"/> is set to a non-empty string or
		/// <see cref="DestinationEvent"/> is not <B>null</B>.
		/// </summary>
		public bool HasCustomName
		{
			get
			{
				return destinationEvent != null || destinationName != null && destinationName.Length > 0;
			}
		}

		/// <summary>
		/// Returns a value indicating whether this controller has a custom time range either because
		/// <see cref="DestinationDate"/> is set to a time range different than <see cref="TimeRange.Empty"/>
		/// and <see cref="DestinationEvent"/> is <B>null</B>.
		/// </summary>
		public bool HasCustomTimeRange
		{
			get
			{
				return (destinationEvent == null) && (destinationDate != TimeRange.Empty);
			}
		}

		/// <summary>
		/// Resets the destination date to its default value, that may either mean the current date or the
		/// same date as photos that are being inserted.
		/// </summary>
		public void ResetTimeRange()
		{
			destinationDate = TimeRange.Empty;
		}

		/// <summary>
		/// Resets the destination name and event to an empty string and editedSubmission's event
		/// if re-editting or a null event if not re-editting a submission.
		/// </summary>
		public void ResetDestination()
		{
			if (editedSubmission != null)
			{
				// The name must be cleared first, because the DestinationName setter sets the
				// event to null.
				DestinationName = null;
				DestinationEvent = editedSubmission.Event;
			}
			else
			{
				DestinationEvent = null;
				DestinationName = null;
			}
		}

		/// <summary>
		/// Sets the default destination name.
		/// </summary>
		/// <param name="value">The default destination name to set</param>
		internal void SetDefaultDestinationName(string value)
		{
			defaultDestinationName = value;
		}

		/// <summary>
		/// Gets a collection of events existing during the selected destination date or
		/// date range.
		/// </summary>
		public EventCollection GetContemporaryEvents()
		{
			EventCollection ret = new EventCollection();
			TimeRange dateRange = DestinationDate;
			foreach (Event ev in Context.Current.Session.Events)
			{
				if (ev.Date.IntersectWith(dateRange))
				{
					ret.Add(ev);
				}
			}
			return ret;
		}

		/// <summary>
		/// Event invoked when the destination name property is set.
		/// </summary>
		protected internal virtual void OnDestinationNameChanged()
		{
		}

		/// <summary>
		/// Event invoked when the destination event property is set.
		/// </summary>
		protected internal virtual void OnDestinationEventChanged()
		{
		}

		private Submission editedSubmission;
		private TimeRange destinationDate;
		private string defaultDestinationName;
		private string destinationName;
		private Event destinationEvent;
	}
}
