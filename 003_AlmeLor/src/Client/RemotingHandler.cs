/*
 * Answers remote calls from other processes: it handles command lines (almelor: URLs or lists of
 * files), reports the session's user, contacts, submissions, events and photos as info objects,
 * and returns images as Base64 JPEG strings. Remote calls arrive off the UI thread, so UI work is
 * marshalled with MainForm.Invoke/BeginInvoke, or through Context.Invoke with a delegate that
 * re-enters the same method on the UI thread. File lists from repeated command lines go into a
 * static queue, and one background thread merges lists arriving within a second of each other.
 * That thread then hands the merged list to SubmissionHelper.AddPhotos in a single call.
 * shareWizardLock guards both the queue and the thread reference.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using Gardatra.Collections;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Remoting;
using SubmissionInfo = AlmeLor.Remoting.SubmissionInfo;

namespace AlmeLor.Client
{
	/// <summary>
	/// Contains the additional functionality provided to other applications via .NET Remoting.
	/// </summary>
	public class RemotingHandler : AlmeLor.Remoting.RemotingHandler
	{
		#region Private delegates

		/// <summary>
		/// A delegate used for the methods returning an image.
		/// </summary>
		/// <param name="id">The id of the item whose image is returned.</param>
		private delegate string GetImageDelegate(Guid id);
		/// <summary>
		/// A delegate used for the <see cref="GetPhotos"/> method.
		/// </summary>
		private delegate ICollection GetPhotosDelegate(Guid submissionId);
		/// <summary>
		/// A delegate used for the <see cref="MainFormHelper.GoTo"/> method.
		/// </summary>
		private delegate void GoToDelegate(Guid authorId, Guid eventId, Guid submissionId, Guid photoId);
		/// <summary>
		/// A delegate used for the <see cref="BrowsePhotos"/> method.
		/// </summary>
		private delegate void BrowsePhotosDelegate(Guid containerId, Guid photoId, bool fullscreen);
		#endregion
		
		#region Fields

		#region Private Fields
		
		/// <summary>
		/// Synchronizes access to the share thread and the share queue.
		/// </summary>
		private static object shareWizardLock = new object();
		
		/// <summary>
		/// The running batching thread, or null when none runs; it is set and cleared only while
		/// shareWizardLock is held.
		/// </summary>
		private static Thread shareThread;
		
		/// <summary>
		/// Holds string[] file lists waiting to be merged by AddFilesThread.
		/// </summary>
		private static Queue shareQueue = new Queue();
		#endregion

		#endregion

		#region Methods

		#region Public

		#region Attributes

		/// <summary>
		/// OneWay means the remote caller does not wait. Only the element at index 1 is tested as a
		/// URL, and any valid URL ends the method at the return below, even if its scheme is not
		/// almelor.
		/// </summary>
		[OneWay]
		public override void ExecuteCommandLine(string[] commandLineArgs)
		{
			MainForm form = EntryPoint.MainForm;
			
			// Test if we have to open a url
			try
			{
				if (commandLineArgs.Length > 1 && Gardatra.UrlUtility.IsValid(commandLineArgs[1]))
				{
					Uri uri = new Uri(commandLineArgs[1]);
					
					if (string.Compare(uri.Scheme, "almelor", true) == 0)
					{
						Guid authorId = Guid.Empty;
						Guid eventId = Guid.Empty;
						Guid submissionId = Guid.Empty;
						Guid photoId = Guid.Empty;
						
						// A query such as "?event=<guid>&photo=<guid>" gives name=value pairs.
						// Names match case-insensitively, pairs without exactly one '=' or with
						// unknown names are ignored, and absent ids stay Guid.Empty. A malformed
						// Guid throws into the outer catch, skipping the return, so the arguments
						// are then treated as files.
						string[] gets = uri.Query.TrimStart('?').Split('&');
						foreach (string get in gets)
						{
							string[] values = get.Split('=');
							if (values.Length == 2)
							{
								if (string.Compare(values[0], "author", true) == 0)
								{
									authorId = new Guid(values[1]);
								}
								else if (string.Compare(values[0], "event", true) == 0)
								{
									eventId = new Guid(values[1]);
								}
								else if (string.Compare(values[0], "submission", true) == 0)
								{
									submissionId = new Guid(values[1]);
								}
								else if (string.Compare(values[0], "photo", true) == 0)
								{
									photoId = new Guid(values[1]);
								}
							}
						}
						
						// Invoke runs synchronously, so the window is restored before navigation
						// is queued with BeginInvoke.
						form.Invoke(new VoidDelegate(form.Restore));
						form.BeginInvoke(new GoToDelegate(MainFormHelper.GoTo), authorId, eventId, submissionId, photoId);
					}
					
					return;
				}
			}
			catch { }
			
			// Retrieve the list of files or force usage of <see cref="SubmissionHelper.AddPhotos()"/>
			Gardatra.Configuration.CommandLine cmd = Gardatra.Configuration.CommandLine.Parse("/", "=", true, commandLineArgs);
			Gardatra.Configuration.CommandLineArgumentCollection unnamedArguments = cmd.UnnamedArguments;
			
			string[] files;
			if (unnamedArguments.Count != 0)
			{
				ArrayList array = new ArrayList();
				foreach (Gardatra.Configuration.CommandLineArgument arg in unnamedArguments)
				{
					string path;
					try
					{
						// Each argument is first read as a shortcut and replaced by its target. If
						// that fails, the raw value is used, or an empty string when the argument
						// has none.
						Gardatra.IO.FileShortcut shortcut = Gardatra.IO.FileShortcut.FromFile(arg.Value);
						path = shortcut.TargetFileName;
					}
					catch
					{
						if (arg.HasValue)
						{
							path = arg.Value;
						}
						else
						{
							path = string.Empty;
						}
					}
					
					try
					{
						// A path is kept only if it is an existing folder or a file with a
						// recognised image format; any exception simply skips that argument.
						if (Gardatra.IO.Folder.Exists(path) || (path != null && Gardatra.Drawing.ImageFormat.FromFile(path) != Gardatra.Drawing.ImageFormat.Unknown))
						{
							array.Add(path);
						}
					}
					catch { }
				}
				
				files = new string[array.Count];
				array.CopyTo(files);
			}
			else
			{
				files = new string[0];
			}
			
			if (files.Length != 0)
			{
				// Enqueue and thread start share one lock, so a running thread either sees this
				// list or the check below starts a new thread.
				lock (shareWizardLock)
				{
					// Enqueue the given file list, which will be added to the will-be-created submission.
					shareQueue.Enqueue(files);
					
					// Create the wizard on a shared thread.
					if (shareThread == null)
					{
						shareThread = new Thread(AddFilesThread);
						shareThread.Name = "AddFilesToShare";
						shareThread.Start();
					}
				}
			}
			else
			{
				// With no usable files the call only restores the main window.
				form.BeginInvoke(new VoidDelegate(form.Restore));
			}
		}
		
		[OneWay]
		public override void CreateSubmission(string[] filesOrFolders)
		{
			// Null or empty input calls the parameterless AddPhotos overload; otherwise the paths
			// are passed on. Both run asynchronously on the UI thread.
			if (filesOrFolders == null || filesOrFolders.Length == 0)
			{
				EntryPoint.MainForm.BeginInvoke(new VoidDelegate(SubmissionHelper.AddPhotos));
			}
			else
			{
				EntryPoint.MainForm.BeginInvoke(new StringArrayDelegate(SubmissionHelper.AddPhotos), new object[] { filesOrFolders });
			}
		}
		
		/// <summary>
		/// Shows media from the specified id.
		/// </summary>
		/// <param name="itemId">The id of the photo, submission or event to browse.</param>
		[OneWay]
		public override void Browse(Guid itemId)
		{
			MainForm form = EntryPoint.MainForm;
			form.BeginInvoke(new GuidDelegate(PhotoContainerHelper.Browse), new object[] { itemId });
		}
		#endregion

		#region Users

		/// <summary>
		/// Gets information about the logged on user using <see cref="Remoting"/>.
		/// </summary>
		/// <returns><see cref="UserInfo"/> containing complete information about the logged on user
		/// or <see langword="null"/> if the user isn't logged on.</returns>
		public override UserInfo GetUser()
		{
			// Returns null when nobody is logged on; otherwise the user's submission ids are
			// collected into the UserInfo.
			Session session = SessionHelper.Session;
			 
			if (session != null)
			{
				User user = session.User;
				
				GuidCollection submissionIds = new GuidCollection();
				foreach (Submission submission in user.Submissions)
				{
					submissionIds.Add(submission.SubmissionId);
				}
				
				return new UserInfo(
					user.UserId,
					user.FirstName,
					user.LastName,
					user.Nickname,
					user.Country,
					user.UserNumber,
					user.Status,
					user.IsOnline,
					user.UserIconPath,
					user.AuthorDisplayFolderPath,
					submissionIds,
					user.AccountDisplayFolderPath);
			}

			return null;
		}

		/// <summary>
		/// Gets information about the logged on user's contact list using <see cref="Remoting"/>.
		/// </summary>
		/// <returns>An array of <see cref="ContactInfo"/> , each element containing complete information
		/// about the a contact.</returns>
		public override ICollection GetContacts()
		{
			// Unlike GetSubmissions and GetEvents, this returns an empty list rather than null
			// when there is no session.
			ArrayList list = new ArrayList();

			Session session = SessionHelper.Session;
			if (session != null)
			{
				foreach (Contact contact in session.ContactList.Contacts)
				{
					GuidCollection submissionIds = new GuidCollection();
					foreach (Submission submission in contact.Submissions)
					{
						submissionIds.Add(submission.SubmissionId);
					}
					
					list.Add(new ContactInfo(
						contact.UserId,
						contact.FirstName,
						contact.LastName,
						contact.Nickname,
						contact.Country,
						contact.UserNumber,
						contact.Status,
						contact.IsOnline,
						contact.UserIconPath,
						contact.AuthorDisplayFolderPath,
						submissionIds,
						contact.DisplayName
						));
				}
			}
			return list;
		}

		/// <summary>
		/// The result mixes types: the logged-on user's UserInfo comes first, followed by one
		/// ContactInfo per contact.
		/// </summary>
		public override ICollection GetAuthors()
		{
			ArrayList list = new ArrayList();

			Session session = SessionHelper.Session;
			if (session != null)
			{
				User user = session.User;
				
				GuidCollection submissionIds = new GuidCollection();
				foreach (Submission submission in user.Submissions)
				{
					submissionIds.Add(submission.SubmissionId);
				}
				
				list.Add(new UserInfo(
					user.UserId,
					user.FirstName,
					user.LastName,
					user.Nickname,
					user.Country,
					user.UserNumber,
					user.Status,
					user.IsOnline,
					user.UserIconPath,
					user.AuthorDisplayFolderPath,
					submissionIds,
					user.AccountDisplayFolderPath));

				foreach (Contact contact in session.ContactList.Contacts)
				{
					submissionIds = new GuidCollection();
					foreach (Submission submission in contact.Submissions)
					{
						submissionIds.Add(submission.SubmissionId);
					}
					
					list.Add(new ContactInfo(
						contact.UserId,
						contact.FirstName,
						contact.LastName,
						contact.Nickname,
						contact.Country,
						contact.UserNumber,
						contact.Status,
						contact.IsOnline,
						contact.UserIconPath,
						contact.AuthorDisplayFolderPath,
						submissionIds,
						contact.DisplayName
						));
				}
			}
			return list;
		}

		public override ContactInfo GetContact(Guid contactId)
		{
			Session session = SessionHelper.Session;
			if (session != null)
			{
				// Null is returned both when there is no session and when the id is not in the
				// contact list.
				Contact contact = session.ContactList.Contacts[contactId];
				if (contact != null)
				{
					GuidCollection submissionIds = new GuidCollection();
					foreach (Submission submission in contact.Submissions)
					{
						submissionIds.Add(submission.SubmissionId);
					}
					
					return new ContactInfo(
						contactId,
						contact.FirstName,
						contact.LastName,
						contact.Nickname,
						contact.Country,
						contact.UserNumber,
						contact.Status,
						contact.IsOnline,
						contact.UserIconPath,
						contact.AuthorDisplayFolderPath,
						submissionIds,
						contact.DisplayName
						);
				}
			}
			return null;
		}

		#endregion

		#region Submissions

		/// <summary>
		/// Gets information about the logged on user's submissions using <see cref="Remoting"/>.
		/// </summary>
		/// <returns>An array of <see cref="SubmissionInfo"/> , each element containing complete information
		/// about the a submission.</returns>
		public override ICollection GetSubmissions()
		{
			// Returns null without a session, and an empty list when the session has no
			// submissions.
			Session session = SessionHelper.Session;
			if (session != null)
			{
				ArrayList list = new ArrayList();
				foreach (Submission submission in session.Submissions)
				{
					list.Add(new SubmissionInfo(
						submission.SubmissionId,
						submission.Name,
						submission.Date,
						submission.PhotoCount,
						submission.LastAccess,
						submission.LastChange,
						submission.Visible,
						submission.Seen,
						submission.LoadState,
						submission.DownloadedPhotoCount,
						submission.Event.EventId,
						submission.Author.Id,
						submission.DisplayFolderPath));
				}
				return list;
			}
			return null;
		}

		public override SubmissionInfo GetSubmission(Guid submissionId)
		{
			Session session = SessionHelper.Session;
			if (session != null)
			{
				// The passed-in id, not one read from the submission, is placed in the result.
				Submission submission = session.Submissions[submissionId];
				if (submission != null)
				{
					return new SubmissionInfo(
						submissionId,
						submission.Name,
						submission.Date,
						submission.PhotoCount,
						submission.LastAccess,
						submission.LastChange,
						submission.Visible,
						submission.Seen,
						submission.LoadState,
						submission.DownloadedPhotoCount,
						submission.Event.EventId,
						submission.Author.Id,
						submission.DisplayFolderPath);
				}
			}
			return null;
		}

		#endregion

		#region Events

		/// <summary>
		/// Gets information about the logged on user's events using <see cref="Remoting"/>.
		/// </summary>
		/// <returns>An array of <see cref="EventInfo"/> , each element containing complete information
		/// about the a event.</returns>
		public override ICollection GetEvents()
		{
			Session session = SessionHelper.Session;
			if (session != null)
			{
				ArrayList list = new ArrayList();
				// Each EventInfo carries the ids of the submissions grouped under that event.
				foreach (Event evnt in session.Events)
				{
					GuidCollection submissionIds = new GuidCollection();
					foreach (Submission submission in evnt.Submissions)
					{
						submissionIds.Add(submission.SubmissionId);
					}
					
					list.Add(new EventInfo(
						evnt.EventId,
						evnt.Name,
						evnt.Date,
						evnt.PhotoCount,
						evnt.LastAccess,
						evnt.LastChange,
						evnt.Visible,
						evnt.Seen,
						evnt.LoadState,
						evnt.DownloadedPhotoCount,
						submissionIds));
				}
				return list;
			}
			return null;
		}

		public override EventInfo GetEvent(Guid eventId)
		{
			Session session = SessionHelper.Session;
			if (session != null)
			{
				Event evnt = session.Events[eventId];
				if (evnt != null)
				{
					GuidCollection submissionIds = new GuidCollection();
					foreach (Submission submission in evnt.Submissions)
					{
						submissionIds.Add(submission.SubmissionId);
					}
					
					return new EventInfo(
						eventId,
						evnt.Name,
						evnt.Date,
						evnt.PhotoCount,
						evnt.LastAccess,
						evnt.LastChange,
						evnt.Visible,
						evnt.Seen,
						evnt.LoadState,
						evnt.DownloadedPhotoCount,
						submissionIds);
				}
			}
			return null;
		}
		#endregion

		#region Photos

		/// <summary>
		/// Gets information about the photos of a submission or event using <see cref="Remoting"/>.
		/// </summary>
		/// <returns>An array of <see cref="PhotoInfo"/> , each element containing complete information
		/// about a photo.</returns>
		public override ICollection GetPhotos(Guid containerId)
		{
			// Null without a current context. Off its thread, the same method is re-run
			// synchronously through Invoke and its result returned to the remote caller.
			Context context = Context.Current;
			if (context == null)
			{
				return null;
			}
			else if (context.InvokeRequired)
			{
				return (ICollection)context.Invoke(new GetPhotosDelegate(GetPhotos), new object[] { containerId });
			}

			Session session = context.Session;
			if (session != null)
			{
				// The id is looked up as a submission first, then as an event.
				IPhotoContainer container = (IPhotoContainer)session.Submissions[containerId];
				if (container == null)
				{
					container = (IPhotoContainer)session.Events[containerId];
				}
				
				if (container != null)
				{
					ArrayList list = new ArrayList();
					foreach (Photo photo in container.GetPhotos())
					{
						// Flags are OR-ed together; for example, a photo that is only displayable
						// and visible yields DisplayAvailable | Visible.
						PhotoStatus status = PhotoStatus.None;
						if (photo.IsDisplayAvailable) status |= PhotoStatus.DisplayAvailable;
						if (photo.IsLocallyShared) status |= PhotoStatus.LocallyShared;
						if (photo.IsSourceReferenced) status |= PhotoStatus.SourceReferenced;
						if (photo.IsSourceDownloading) status |= PhotoStatus.SourceDownloading;
						if (photo.IsSourceAvailable) status |= PhotoStatus.SourceAvailable;
						if (photo.IsSourceValid) status |= PhotoStatus.SourceValid;
						if (photo.HasWatermark) status |= PhotoStatus.WatermarkAdded;
						if (photo.Visible) status |= PhotoStatus.Visible;
						
						list.Add(new PhotoInfo(
							photo.PhotoId,
							photo.Submission.SubmissionId,
							photo.Date,
							photo.DisplayFilePath,
							photo.SourceFilePath,
							status));
					}
					return list;
				}
			}
			return null;
		}

		[OneWay]
		public override void BrowsePhotos(Guid containerId, Guid photoId, bool fullscreen)
		{
			Context context = Context.Current;
			if (context == null)
			{
				return;
			}
			else if (context.InvokeRequired)
			{
				// BeginInvoke rather than Invoke, because the OneWay caller expects no result.
				context.BeginInvoke(new BrowsePhotosDelegate(BrowsePhotos), new object[] { containerId, photoId, fullscreen });
				return;
			}

			Session session = context.Session;
			if (session != null)
			{
				IPhotoContainer container = (IPhotoContainer)session.Submissions[containerId];
				if (container == null)
				{
					container = (IPhotoContainer)session.Events[containerId];
				}
				
				if (container == null)
				{
					return;
				}
				
				Photo photo;
				
				// Guid.Empty means no starting photo was requested.
				if (photoId != Guid.Empty)
				{
					photo = session.GetPhoto(photoId);
				}
				else
				{
					photo = null;
				}
				if (photo != null)
				{
					// A photo that belongs neither to the container nor to its event as given is
					// dropped, so browsing opens the container without a specific photo.
					if (photo.Submission != container && photo.Event != container)
					{
						photo = null;
					}
				}
				
				PhotoContainerHelper.BrowseContainer(container, photo, fullscreen);
			}
		}
		
		public override string GetAuthorIcon(Guid authorId)
		{
			Context context = Context.Current;
			if (context == null)
			{
				return null;
			}
			else if (context.InvokeRequired)
			{
				return (string)context.Invoke(new GetImageDelegate(GetAuthorIcon), new object[] { authorId });
			}

			Session session = context.Session;
			if (session != null)
			{
				IAuthor author = session.ContactList.Authors[authorId];
				if (author != null)
				{
					// The icon is returned Base64-encoded, or null when the author is unknown or
					// GetBase64Image gets no image.
					return GetBase64Image(author.GetUserIcon());
				}
			}
			return null;
		}

		public override string GetThumbnailImage(Guid itemId)
		{
			Context context = Context.Current;
			if (context == null)
			{
				return null;
			}
			else if (context.InvokeRequired)
			{
				return (string)context.Invoke(new GetImageDelegate(GetThumbnailImage), new object[] { itemId });
			}

			Session session = context.Session;
			if (session != null)
			{
				// The id is tried as a submission, then as an event, and finally as a photo,
				// giving the first thumbnail found.
				IPhotoContainer container = (IPhotoContainer)session.Submissions[itemId];
				if (container == null)
				{
					container = (IPhotoContainer)session.Events[itemId];
				}
				
				if (container != null)
				{
					return GetBase64Image(container.GetThumbnail(false));
				}
				
				Photo photo = session.GetPhoto(itemId);
				if (photo != null)
				{
					return GetBase64Image(photo.GetThumbnail(false));
				}
			}
			return null;
		}

		public override string GetDisplayImage(Guid photoId)
		{
			Context context = Context.Current;
			if (context == null)
			{
				return null;
			}
			else if (context.InvokeRequired)
			{
				return (string)context.Invoke(new GetImageDelegate(GetDisplayImage), new object[] { photoId });
			}

			Session session = context.Session;
			if (session != null)
			{
				Photo photo = session.GetPhoto(photoId);
				// Only loaded when the display file is flagged available; a load or encode failure
				// returns null.
				if (photo != null && photo.IsDisplayAvailable)
				{
					try
					{
						using (Gardatra.Drawing.ImageStorage image = Gardatra.Drawing.ImageStorage.FromFile(photo.DisplayFilePath))
						{
							return GetBase64Image(image.Image);
						}
					}
					catch { }
				}
			}
			return null;
		}

		public override string GetSourceImage(Guid photoId)
		{
			Context context = Context.Current;
			if (context == null)
			{
				return null;
			}
			else if (context.InvokeRequired)
			{
				return (string)context.Invoke(new GetImageDelegate(GetSourceImage), new object[] { photoId });
			}

			Session session = context.Session;
			if (session != null)
			{
				Photo photo = session.GetPhoto(photoId);
				// Same as GetDisplayImage, but for the photo's source file, gated by
				// IsSourceAvailable.
				if (photo != null && photo.IsSourceAvailable)
				{
					try
					{
						using (Gardatra.Drawing.ImageStorage image = Gardatra.Drawing.ImageStorage.FromFile(photo.SourceFilePath))
						{
							return GetBase64Image(image.Image);
						}
					}
					catch { }
				}
			}
			return null;
		}

		#region Private Methods

		private string GetBase64Image(System.Drawing.Image image)
		{
			if (image == null) return null;
			
			// The image is saved as JPEG into memory, rewound because Save leaves the position at
			// the end, read fully and then Base64-encoded.
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
				stream.Position = 0;
				byte[] array = new byte[stream.Length];
				stream.Read(array, 0, (int)stream.Length);
				
				return Convert.ToBase64String(array);
			}
		}
		#endregion
		#endregion
		#endregion

		#region Private

		/// <summary>
		/// Adds the given files to the shared will-be-created submission.
		/// </summary>
		[OneWay]
		private void AddFilesThread()
		{
			// Polls the queue every 100 ms, and each dequeued list restarts the one-second window.
			// Example: lists arriving at 0 ms and 500 ms are merged, and the loop ends about a
			// second after the 500 ms list.
			DateTime time = DateTime.Now;
			string[] list = new string[0];
			
			while (DateTime.Now - time < TimeSpan.FromSeconds(1))
			{
				string[] newList;
				lock (shareWizardLock)
				{
					if (shareQueue.Count != 0)
					{
						newList = (string[])shareQueue.Dequeue();
						time = DateTime.Now;
					}
					else
					{
						newList = null;
					}
				}
				
				if (newList != null && newList.Length != 0)
				{
					// Appends in arrival order, so earlier lists keep their place ahead of later
					// ones.
					string[] fullList = new string[list.Length + newList.Length];
					list.CopyTo(fullList, 0);
					newList.CopyTo(fullList, list.Length);
					list = fullList;
				}
				
				Thread.Sleep(100);
			}

			if (list.Length != 0)
			{
				// One AddPhotos call receives every file gathered in this batch.
				EntryPoint.MainForm.BeginInvoke(new StringArrayDelegate(SubmissionHelper.AddPhotos), new object[] { list });
			}
			// A list enqueued after the loop ended but before this point found shareThread set, so
			// no thread was started for it; checking the queue here starts a new thread so that
			// list is still handled.
			lock (shareWizardLock)
			{
				shareThread = null;
				if (shareQueue.Count != 0)
				{
					shareThread = new Thread(AddFilesThread);
					shareThread.Name = "AddFilesToShare";
					shareThread.Start();
				}
			}
		}
		#endregion
		#endregion
	}
}
