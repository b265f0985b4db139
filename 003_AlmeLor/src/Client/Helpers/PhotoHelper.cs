/*
 * Static helpers behind the client's photo commands: display text, picking the best loadable
 * image, deleting, posting to a blog, emailing, copying to the clipboard, downloading sources, RAW
 * settings and camera lookups. The "Selected" entry points read the main form's photo view
 * selection, check that the view rather than the tree has focus, and pass the photos to
 * collection-based methods while holding the form's QueueLock. Background thumbnail loading keeps
 * its state in static fields guarded by updateThumbnailLock. LoadThumbnails aborts and replaces
 * any running handler, and DeletePhotos pauses it for the length of a deletion. One
 * file-association context menu is cached in static fields and rebuilt when the file name or menu
 * extender changes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Configuration;
using Gardatra.Net;
using Gardatra.Net.Blogs;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using Gardatra.AlmeLor;
using AlmeLor.Client.Controls.Pages;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Wizards;
using AlmeLor.Configuration;
using Constants = AlmeLor.Configuration.Constants;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Data;
using Settings = AlmeLor.Configuration.Settings;
using VoidDelegate = AlmeLor.Data.VoidDelegate;

namespace AlmeLor.Client.Helpers
{
	public sealed class PhotoHelper
	{
		/// <summary>
		/// Every member is static, so the private constructor keeps the class from being
		/// instantiated.
		/// </summary>
		private PhotoHelper()
		{
		}

		public static string GetDescription(Photo photo)
		{
			// The arguments fill the PhotoDetails resource in the order date, author display name,
			// first name, last name, as {0} to {3}; the resource string decides which of them
			// appear.
			return string.Format(
				CultureInfo.CurrentUICulture,
				Messages.Message[ResEvents.PhotoDetails],
				photo.Date,
				photo.Author.DisplayName,
				photo.Author.FirstName,
				photo.Author.LastName
			);
		}

		public static string GetDisplayName(Photo photo)
		{
			// Event name is {0} and date is {1}; DisplayPhotoProperties uses this result as the
			// property dialog's title.
			return string.Format(
				CultureInfo.CurrentUICulture,
				Messages.Message[ResEvents.PhotoDisplayName],
				photo.Event.Name,
				photo.Date
			);
		}

		public static bool IsBrowsable(Photo photo)
		{
			if( photo == null )
				return false;

			// A null photo is not browsable; otherwise the submission must be visible and at least
			// one of the display or source files must be available.
			return ( photo.Submission.Visible && ( photo.IsDisplayAvailable || photo.IsSourceAvailable ) );
		}

		/// <summary>
		/// Tries Full (source file), then Preview (display file), then Thumbnail, each only if
		/// nothing has loaded yet and the requested maximum allows that level. Load failures are
		/// swallowed so the next level gets a try. resultingImageType names the level that produced
		/// the image, or stays None when null is returned. For example, with maximum Preview and a
		/// display file that fails to load, the result is the photo's thumbnail with Thumbnail
		/// reported.
		/// </summary>
		public static Image GetBestImage( Photo photo, QualityLevel maximumImageType, out QualityLevel resultingImageType )
		{
			Image image = null;
			resultingImageType = QualityLevel.None;

			if( maximumImageType >= QualityLevel.Full && photo.IsSourceAvailable )
			{
				try
				{
					string fileName = photo.SourceFilePath;

					image = ImageFormat.FromFile(fileName).Load(fileName, false);

					try
					{
						if( photo.IsDisplayAvailable )
						{
							// The compensation rotation from the display file's maker note is
							// applied to the loaded source image. Failures here have their own
							// catch, so the source image is still returned as Full, only without
							// that rotation.
							AlmeLorMakerNote makerNote = AlmeLorMakerNote.FromFile(photo.DisplayFilePath);

							makerNote.CompensationRotation.ApplyTo(image, false);
						}
					}
					catch {}

					// Set only after Load returned; if Load throws, image stays null and the
					// Preview branch runs.
					resultingImageType = QualityLevel.Full;
				}
				catch {}
			}

			if( image == null && maximumImageType >= QualityLevel.Preview && photo.IsDisplayAvailable )
			{
				try
				{
					string fileName = photo.DisplayFilePath;

					image = ImageFormat.FromFile(fileName).Load(fileName, true);
					resultingImageType = QualityLevel.Preview;
				}
				catch {}
			}

			if( image == null && maximumImageType >= QualityLevel.Thumbnail )
			{
				try
				{
					// GetThumbnail can return null without throwing, and the level then stays
					// None.
					image = photo.GetThumbnail(false);
					if( image != null ) {
						resultingImageType = QualityLevel.Thumbnail;
					}
				}
				catch {}
			}

			return image;
		}

		public static void DeletePhotos(params Photo[] photos)
		{
			DeletePhotos(new PhotoCollection(photos));
		}

		/// <summary>
		/// Photos are grouped by submission id so each submission gets one
		/// RemovePhotoSubmissionController. Every photo is selected first, then each controller
		/// applies once. A failing Apply does not stop the others, because its exception is
		/// collected. Thumbnail loading is paused for the whole operation and resumed in finally,
		/// so it resumes even when an exception escapes.
		/// </summary>
		public static void DeletePhotos(PhotoCollection photos)
		{
			Hashtable controllers = new Hashtable();

			PauseLoadThumbnails();

			try
			{
				foreach( Photo photo in photos )
				{
					// The Hashtable indexer gives null for an unknown key, so the first photo of
					// each submission creates that submission's controller.
					RemovePhotoSubmissionController controller = (RemovePhotoSubmissionController) controllers[photo.Submission.SubmissionId];

					if( controller == null )
					{
						// Callers must pass only photos whose submission is an EditableSubmission;
						// DeleteSelectedPhotos checks this before it calls.
						EditableSubmission editable = photo.Submission as EditableSubmission;
						controller = editable.RemovePhotos();
						controllers.Add(editable.SubmissionId, controller);
					}

					controller.Select(photo);
				}

				ExceptionCollection exceptions = new ExceptionCollection();

				foreach( RemovePhotoSubmissionController controller in controllers.Values )
				{
					try
					{
						controller.Apply();
					}
					catch (Exception ex)
					{
						exceptions.Add(ex);
					}
				}

				// Reports the collected failures only after every controller has had its Apply
				// attempt.
				exceptions.ThrowIfNotEmpty();
			}
			finally
			{
				ResumeLoadThumbnails();
			}
		}

		/// <summary>
		/// True means the delete command was handled here, even when it was declined, the user was
		/// offline or the deletion failed. False sends the command elsewhere: no main form, the
		/// tree focused, no selection, the whole submission selected, or a selected photo in a
		/// non-editable submission.
		/// </summary>
		public static bool DeleteSelectedPhotos()
		{
			MainForm f = EntryPoint.MainForm;

			if( f == null )
				return false;

			EditableSubmission submission = f.SelectedTree.SelectedEditableSubmission;
			PhotoView view = f.PhotoView;
			
			// The selection must be partial. Selecting every photo of the submission (count equal
			// to PhotoCount) falls through and returns false.
			if( !f.SelectedTree.Focused && view.Focused && view.SelectedItems.Count > 0 && view.SelectedItems.Count < submission.PhotoCount )
			{
				if( !SessionHelper.EnsureIsOnline() )
					return true;

				bool remove;
				// The form's QueueLock is held while the modal confirmation is open.
				using( f.QueueLock )
				{
					remove = ( MessageBox.Show(
					EntryPoint.BestParentWindow,
					string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.RemovePhotosMessage], view.SelectedItems.Count, submission.Name),
					Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes );
				}

				if( remove )
				{
					try
					{
						using( f.WaitCursor )
						{
							ArrayList list = new ArrayList();

							foreach( PictureViewItem item in f.PhotoView.SelectedItems )
							{
								Photo photo = item.Tag as Photo;

								if( photo != null )
								{
									// One photo from a non-editable submission makes the method
									// return false before anything is removed.
									if( photo.Submission is EditableSubmission )
										list.Add(photo);
									else
										return false;
								}
							}

							DeletePhotos(new PhotoCollection(list));
							return true;
						}
					}
					catch {}
				}

				return true;
			}

			return false;
		}

		#region Load Thumbnails

		/// <summary>
		/// Weights 1, 4, 1 with divisor 6 and center index 1 are passed to Filters.SeparableFilter
		/// for both axes; the weights sum to the divisor.
		/// </summary>
		private readonly static short[] ThumbnailFilter = new short[]{1, 4, 1};
		private const int ThumbnailFilterDiv = 6;
		private const int ThumbnailFilterCenter = 1;

		/// <summary>
		/// The single registered background handler. Replacement and clearing happen only under
		/// updateThumbnailLock, and the handler clears this field itself when it finishes.
		/// </summary>
		private static UpdateThumbnailHandler updateThumbnail = null;
		private static object updateThumbnailLock = new object();
		/// <summary>
		/// The container that the latest LoadThumbnails call was for, compared by reference in
		/// IsUpdatingThumbnails.
		/// </summary>
		private static object updatingContainer = null;

		/// <summary>
		/// Blocks the caller until the worker reaches its wait point between providers or its
		/// thread ends, because UpdateThumbnailHandler.Pause spins until then.
		/// </summary>
		public static void PauseLoadThumbnails()
		{
			lock( updateThumbnailLock )
			{
				if( updateThumbnail != null )
					updateThumbnail.Pause();
			}
		}

		public static void ResumeLoadThumbnails()
		{
			lock( updateThumbnailLock )
			{
				if( updateThumbnail != null )
					updateThumbnail.Resume();
			}
		}

		/// <summary>
		/// The handler is detached under the lock and Abort is called outside it. Abort only sets a
		/// flag, so the worker stops at its next check rather than at once.
		/// </summary>
		public static void CancelLoadThumbnails()
		{
			UpdateThumbnailHandler oldHandler;

			lock( updateThumbnailLock )
			{
				oldHandler = updateThumbnail;
				updateThumbnail = null;
				updatingContainer = null;
			}

			if( oldHandler != null )
				oldHandler.Abort();
		}

		/// <summary>
		/// updatingContainer is not cleared when the worker finishes on its own. This keeps
		/// returning true for the last loaded container until CancelLoadThumbnails or another
		/// LoadThumbnails call.
		/// </summary>
		public static bool IsUpdatingThumbnails( IPhotoContainer container )
		{
			bool result;

			lock( updateThumbnailLock )
				result = ( updatingContainer == container );

			return result;
		}

		/// <summary>
		/// Loads one thumbnail per provider on its own thread, started by the constructor. Item
		/// lookup and image assignment are marshalled to the UI thread through Context.Invoke.
		/// Pause and Resume use the suspending and suspended flags as a handshake, and Abort sets
		/// aborted, which the worker polls between steps.
		/// </summary>
		private class UpdateThumbnailHandler
		{
			private delegate PictureViewItem GetItemByTagDelegate(Gardatra.Collections.IIded item);
			private delegate void UpdateItemStateDelegate(PictureViewItem item, Bitmap thumbnail);

			private IItemThumbnailProviderCollection thumbnailProviders;
			private PictureView targetView;
			private bool optimize;
			private bool suspending = false;
			private bool suspended = false;

			public UpdateThumbnailHandler(
				IItemThumbnailProviderCollection thumbnailProviders,
				bool optimize,
				PictureView targetView )
			{
				this.thumbnailProviders = thumbnailProviders;
				this.optimize = optimize;
				this.targetView = targetView;

				// C# runs field initializers such as thread = null and aborted = false before the
				// constructor body, so the thread assigned here is not overwritten.
				thread = new Thread(new ThreadStart(UpdateThumbnailThread));
				thread.Name = "UpdateThumbnails";
				thread.Start();
			}

			private Thread thread = null;
			private bool aborted = false;

			/// <summary>
			/// Abort does not stop the thread. It flags it and drops the reference, so later Pause
			/// calls see a null thread and do nothing.
			/// </summary>
			public void Abort()
			{
				if( thread != null )
				{
					aborted = true;
					thread = null;
				}
			}

			private void UpdateThumbnailThread()
			{
				try
				{
					Context ctx = Context.Current;

					// Context.Current is read on the worker thread; when it is null, nothing is
					// loaded.
					if( aborted || ctx == null )
						return;

					using( ThumbnailContext thumbnailContext = new ThumbnailContext() )
					{
						foreach( IItemThumbnailProvider provider in thumbnailProviders )
						{
							if( aborted || ctx.SessionState == SessionState.Closed )
								break;

							WaitIfSuspended();

							// Checked again after WaitIfSuspended, because abort or session close
							// can happen while the worker is paused.
							if( aborted || ctx.SessionState == SessionState.Closed )
								break;

							// The lookup runs on the UI thread. When no item matches the provider,
							// the provider is skipped.
							PictureViewItem pictureViewItem = (PictureViewItem) ctx.Invoke(new GetItemByTagDelegate(targetView.GetItemByTag), provider);

							if( pictureViewItem != null )
							{
								Bitmap thumbnail = (Bitmap) provider.GetThumbnail(thumbnailContext, provider is Photo);

								// An abort during a slow GetThumbnail leaves the new bitmap with
								// no owner, so it is disposed here.
								if( aborted || ctx.SessionState == SessionState.Closed )
								{
									if( thumbnail != null )
										thumbnail.Dispose();

									break;
								}

								if( thumbnail != null && optimize )
									OptimizeThumbnail(thumbnail);

								// A null thumbnail for a container can ask that container to load,
								// asynchronously on the UI thread, when CheckIncompleteEvents is
								// set. The item is still updated, with a null image.
								if( thumbnail == null )
								{
									IPhotoContainer container = provider as IPhotoContainer;

									if( container != null && Settings.Handler.GetBoolValue("CheckIncompleteEvents") )
										ctx.BeginInvoke(new VoidDelegate(container.Need));
								}

								// Once Invoke returns, UpdateItemState owns the bitmap. If Invoke
								// throws, the bitmap never reached an item and is disposed.
								try
								{
									ctx.Invoke(new UpdateItemStateDelegate(UpdateItemState), pictureViewItem, thumbnail);
								}
								catch
								{
									if( thumbnail != null )
										thumbnail.Dispose();
								}
							}
						}
					}
				}
				catch {}

				GC.Collect();

				lock( updateThumbnailLock )
				{
					// Clears the static slot only while it still refers to this handler, so a
					// newer handler installed by LoadThumbnails is not erased.
					if( updateThumbnail == this )
						updateThumbnail = null;
				}
			}

			/// <summary>
			/// Runs on the UI thread. Abort, session close and item removal are rechecked because
			/// they can happen between the worker's check and this call; in any of those cases the
			/// bitmap is disposed instead of assigned. Availability is set from the container's
			/// masked load state or from the photo's display file. The previous image is disposed
			/// unless it is the same object as the new one.
			/// </summary>
			private void UpdateItemState( PictureViewItem item, Bitmap thumbnail )
			{
				Context ctx = Context.Current;

				if( !aborted && ctx != null && ctx.SessionState != SessionState.Closed && targetView.Items.Contains(item ) )
				{
					item.BeginUpdate();

					try
					{
						if( item.Tag is IPhotoContainer )
							item.Available = ( ( ( (IPhotoContainer) item.Tag ).LoadState & LoadState.LoadStateMask ) == LoadState.Loaded );
						else if( item.Tag is Photo )
							item.Available = ( (Photo) item.Tag ).IsDisplayAvailable;

						Image prevImg = item.Image;
						
						item.Image = thumbnail;

						if( prevImg != null && prevImg != thumbnail )
							prevImg.Dispose();
					}
					catch {}

					// Kept outside the try so that BeginUpdate is always paired, even if the
					// assignments throw.
					item.EndUpdate();
				}
				else if( thumbnail != null )
					thumbnail.Dispose();
			}

			/// <summary>
			/// Worker side of the pause: it reports suspended every 10 ms while suspending is set,
			/// and finally resets suspended so a later Pause does not see a stale true.
			/// </summary>
			private void WaitIfSuspended()
			{
				try
				{
					while( suspending )
					{
						suspended = true;
						Thread.Sleep(10);
					}
				}
				finally
				{
					suspended = false;
				}
			}

			/// <summary>
			/// Caller side: raises suspending and polls every 10 ms until the worker reports
			/// suspended or the thread is gone. The worker checks only before each provider, so
			/// Pause waits out the thumbnail in progress. If the thread ended, suspending is
			/// cleared again.
			/// </summary>
			public void Pause()
			{
				if( thread != null )
				{
					if( !aborted && thread.IsAlive )
					{
						suspending = true;

						while( thread != null && thread.IsAlive && !suspended )
							Thread.Sleep(10);

						if( thread == null || !thread.IsAlive )
							suspending = false;
					}
				}
			}

			/// <summary>
			/// Clearing suspending lets the worker leave WaitIfSuspended.
			/// </summary>
			public void Resume()
			{
				if( suspending )
					suspending = false;
			}
		}

		/// <summary>
		/// Filters the bitmap in place; the worker calls it only when optimize is set.
		/// </summary>
		private static void OptimizeThumbnail(Bitmap source)
		{
			Filters.SeparableFilter(source, ThumbnailFilter,  ThumbnailFilterDiv, ThumbnailFilter, ThumbnailFilterDiv, ThumbnailFilterCenter, ThumbnailFilterCenter);
		}

		/// <summary>
		/// Adds a placeholder item for each provider that is visible, or for every provider when
		/// ShowHiddenNodes is set. Each item starts unavailable, with the provider as its Tag. The
		/// background handler then receives the whole collection. Folder page count is 1 up to 10
		/// photos, 2 up to 50, and 3 above that; 37 photos gives 2.
		/// </summary>
		public static void LoadThumbnails( object container, IItemThumbnailProviderCollection providerCollection, bool optimize, PictureView target )
		{
			bool showHidden = Settings.Handler.GetBoolValue("ShowHiddenNodes");

			foreach( IItemThumbnailProvider provider in providerCollection )
			{
				if( provider.Visible || showHidden )
				{
					PictureViewItem item = new PictureViewItem();

					IPhotoContainer iphoto = provider as IPhotoContainer;

					if( iphoto != null )
					{
						item.Folder = true;

						if( iphoto.PhotoCount <= 10 )
							item.FolderPageCount = 1;
						else if( iphoto.PhotoCount <= 50 )
							item.FolderPageCount = 2;
						else
							item.FolderPageCount = 3;
					}

					item.Available = false;
					item.Tag = provider;
					target.Items.Add(item);
				}
			}

			// The old handler is aborted and replaced under the same lock, so only one is
			// registered. The aborted one may keep running until its next check.
			lock( updateThumbnailLock )
			{
				if( updateThumbnail != null )
					updateThumbnail.Abort();

				updatingContainer = container;
				updateThumbnail = new UpdateThumbnailHandler(providerCollection, optimize, target);
			}
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Returns Abort without showing anything when the photo is null or there is no main form.
		/// The QueueLock is held while the dialog is open.
		/// </summary>
		public static DialogResult DisplayPhotoProperties( IWin32Window owner, Photo photo, Type defaultSheet )
		{
			if( photo == null )
				return DialogResult.Abort;

			MainForm f = EntryPoint.MainForm;

			if( f == null )
				return DialogResult.Abort;

			DialogResult result;

			using( f.QueueLock )
				result = PropertyDialog.Show(owner, photo, GetDisplayName(photo), defaultSheet);

			return result;
		}

		public static DialogResult DisplayPhotoProperties( IWin32Window owner, Photo photo )
		{
			return DisplayPhotoProperties(owner, photo, null);
		}

		public static bool DisplaySelectedPhotoProperties()
		{
			return DisplaySelectedPhotoProperties(null);
		}

		public static bool DisplaySelectedPhotoProperties(Type defaultPropertySheet)
		{
			MainForm f = EntryPoint.MainForm;

			if( f == null )
				return false;

			// Needs exactly one selected item and a focused view. A Tag that is not a Photo gives
			// false, and the dialog's result does not affect the return value.
			if( !f.SelectedTree.Focused && f.PhotoView.Focused && f.PhotoView.SelectedItems.Count == 1 )
			{
				Photo photo = f.PhotoView.SelectedItems[0].Tag as Photo;

				if( photo != null )
				{
					DisplayPhotoProperties(f, photo, defaultPropertySheet);
					return true;
				}
			}

			return false;
		}

		#endregion

		#region FileAssociationContextMenu

		/// <summary>
		/// One cached menu, together with the extender it was built with.
		/// </summary>
		private static FileAssociationContextMenu fileAssociationContextMenu = null;
		private static BitmapMenuExtender fileAssociationMenuExtender = null;

		public static FileAssociationContextMenu GetContextMenu( string fileName, BitmapMenuExtender bitmapMenuExtender )
		{
			// The menu is rebuilt when there is none, when the extender is a different object, or
			// when the file name differs ignoring case. "A.JPG" after "a.jpg" reuses the cached
			// menu. The old menu is disposed before the new one is built.
			if( fileAssociationContextMenu == null || bitmapMenuExtender != fileAssociationMenuExtender || string.Compare(fileAssociationContextMenu.FileName, fileName, true) != 0 )
			{
				if( fileAssociationContextMenu != null )
				{
					fileAssociationContextMenu.Dispose();
					fileAssociationContextMenu = null;
				}
				
				fileAssociationMenuExtender = bitmapMenuExtender;

				FileAssociationCollection fileAssociations = ImageFileAssociations.FromFile(fileName);

				// If no associations are found, the old menu has already been disposed and the
				// field cleared. Callers then get null.
				if( fileAssociations != null )
				{
					fileAssociationContextMenu = new FileAssociationContextMenu(fileName, fileAssociations, bitmapMenuExtender);
				}
			}

			return fileAssociationContextMenu;
		}

		/// <summary>
		/// After this, the next GetContextMenu call builds a new menu.
		/// </summary>
		public static void ClearContextMenu()
		{
			if( fileAssociationContextMenu != null )
			{
				fileAssociationContextMenu.Dispose();
				fileAssociationContextMenu = null;
			}
		}

		/// <summary>
		/// 0 when no menu is cached.
		/// </summary>
		public static int CurrentFileAssociationsCount
		{
			get
			{
				return fileAssociationContextMenu == null ? 0 : fileAssociationContextMenu.FileAssociations.Count;
			}
		}

		#endregion

		#region PhotoBlog

		public static bool PostSelectedPhotosToBlog( PhotoBlogAccount blogAccount )
		{
			MainForm f = EntryPoint.MainForm;

			if( f == null )
				return false;

			PhotoView view = f.PhotoView;

			// Needs the view focused, the tree not focused, and at least one selected item.
			if( f.SelectedTree.Focused || !view.Focused || view.SelectedItems.Count == 0 )
				return false;

			Photo[] photos = new Photo[view.SelectedItems.Count];

			for( int i = 0; i < view.SelectedItems.Count; i++ )
				photos[i] = (Photo) view.SelectedItems[i].Tag;

			bool result;

			using( f.QueueLock )
				result = PostPhotosToBlog(f, blogAccount, photos);

			return result;
		}

		public static bool PostPhotosToBlog(IWin32Window owner, PhotoBlogAccount blogAccount, params Photo[] photos)
		{
			return PostPhotosToBlog(owner, blogAccount, new PhotoCollection(photos));
		}

		public static bool PostPhotosToBlog(IWin32Window owner, PhotoBlogAccount blogAccount, PhotoCollection photos)
		{
			// canPost holds only for a non-empty collection in which every photo has a display
			// file. The loop stops early once canPost is false and a source file has been seen,
			// because neither flag can change after that.
			bool canPost = photos.Count > 0;
			bool found = false;

			foreach( Photo photo in photos )
			{
				canPost &= photo.IsDisplayAvailable;
				found |= photo.IsSourceAvailable;
				if( !canPost && found )
				{
					break;
				}
			}

			if( canPost )
			{
				// Without an account, the wizard creates one. If it ends without an account, the
				// method returns true as a handled command.
				if( blogAccount == null )
				{
					using( AddPhotoBlogWizard wizard = new AddPhotoBlogWizard() )
					{
						wizard.Show(owner);

						blogAccount = wizard.BlogAccount;

						if( blogAccount == null )
							return true;
					}
				}

				IPhotoBlog blog;

				// With no stored password, the user is prompted until Open succeeds. A failed Open
				// sets isUserSure, which is passed to the next form. Cancel returns true. The
				// password is saved when the user asked to remember it or the account's settings
				// changed.
				if( blogAccount.Password == null )
				{
					blog = null;

					bool isUserSure = false;

					while( blog == null )
					{
						using( Client.Forms.PasswordForm form = new Client.Forms.PasswordForm(blogAccount.Login, isUserSure) )
						{
							if( form.ShowDialog(owner) == DialogResult.OK )
							{
								try
								{
									blog = blogAccount.Open(form.Password);

									if( form.RemindPassword || blogAccount.SettingsModified )
									{
										blogAccount.Password = form.Password;
										Settings.Handler.SetBlogAccount(blogAccount, form.RemindPassword);
									}
								}
								catch
								{
									isUserSure = true;
								}
							}
							else
								return canPost;
						}
					}
				}
				else
				{
					// On the stored-password path, an exception from Open propagates to the
					// caller.
					blog = blogAccount.Open();

					if( blogAccount.SettingsModified )
						Settings.Handler.SetBlogAccount(blogAccount, true);
				}

				using( PostPhotoBlogWizard wizard = new PostPhotoBlogWizard() )
					wizard.Show(owner, blog, photos);
			}

			return canPost;
		}
		#endregion

		public static string FormatAttachmentFooter(bool sendSource, params Photo[] photos)
		{
			return FormatAttachmentFooter(sendSource, new PhotoCollection(photos));
		}

		/// <summary>
		/// Builds one EmailPhotosBodyItem line per photo (file name, formatted size and author),
		/// joins the lines with "\n" and places them in EmailPhotosBody. Files are chosen by the
		/// same rule SendPhotosByEmail uses for attachments: the source file when sendSource is set
		/// and one exists, otherwise the display file.
		/// </summary>
		public static string FormatAttachmentFooter(bool sendSource, PhotoCollection photos)
		{
			string[] bodyItems = new string[photos.Count];
			string[] photoFileNames = new string[photos.Count];

			string bodyItemFormat = Messages.Message[ResMainWindow.EmailPhotosBodyItem];

			string eventName = null;
			int i = 0;

			foreach( Photo photo in photos )
			{
				if( eventName == null )
					eventName = photo.Event.Name;

				if( sendSource && photo.IsSourceAvailable )
					photoFileNames[i] = photo.SourceFilePath;
				else
					photoFileNames[i] = photo.DisplayFilePath;

				string fileName = photoFileNames[i];
				// FileInfo.Length throws FileNotFoundException when the chosen file does not
				// exist.
				FileInfo fi = new FileInfo(fileName);

				bodyItems[i] = string.Format(bodyItemFormat, Path.GetFileName(fileName), LightweightShell.FormatByteSize(fi.Length), ContactListHelper.GetAuthorDisplayName(photo.Author));

				i++;
			}

			return string.Format(Messages.Message[ResMainWindow.EmailPhotosBody], string.Join("\n", bodyItems));
		}

		/// <summary>
		/// Shows the mail dialog from a WaitingForm callback. sendState makes sure the dialog is
		/// built at most once: the first call moves None to Sending and opens it, a call while it
		/// is open gets None, and later calls get OK.
		/// </summary>
		private class SendFilesByEmail
		{
			private enum SendState
			{
				None,
				Sending,
				Sent
			}

			private IWin32Window owner;
			private string eventName;
			private string[] fileNames;
			private string attachmentFooter;

			private SendState sendState = SendState.None;

			public SendFilesByEmail(IWin32Window owner, string eventName, string[] fileNames, string attachmentFooter)
			{
				this.owner = owner;
				this.eventName = eventName;
				this.fileNames = fileNames;
				this.attachmentFooter = attachmentFooter;
			}

			public void Send()
			{
				WaitingForm.Show(owner, null, new ReturnDialogResultVoidDelegate(SendFilesCallback), "Preparing email message...", false);
			}

			private DialogResult SendFilesCallback()
			{
				switch( sendState )
				{
					case SendState.Sending:
						return DialogResult.None;
					case SendState.Sent:
						return DialogResult.OK;
					default:
						sendState = SendState.Sending;

						try
						{
							using( SendMailDialog form = new SendMailDialog() )
							{
								form.Subject = string.Format(Messages.Message[ResMainWindow.EmailPhotosSubject], eventName);
								// Seven line breaks come before the footer in the body.
								form.Body = new string('\n', 7) + attachmentFooter;
								form.Attachments.AddRange(fileNames);
								form.Show(owner);
							}
						}
						catch(SendMailException)
						{
						}

						sendState = SendState.Sent;

						return DialogResult.OK;
				}
			}
		}

		public static bool SendPhotosByEmail(IWin32Window owner, params Photo[] photos)
		{
			return SendPhotosByEmail(owner, new PhotoCollection(photos));
		}

		/// <summary>
		/// Uses the same canSend rule as blog posting. The source-or-display choice is offered only
		/// when some photo has a source file. With no stored setting, PhotoResolutionBox asks:
		/// Cancel returns true, Yes means source, and the answer is stored when setValue is set.
		/// With a stored setting, holding Shift inverts it for this send only.
		/// </summary>
		public static bool SendPhotosByEmail(IWin32Window owner, PhotoCollection photos)
		{
			bool canSend = photos.Count > 0;
			bool found = false;

			foreach( Photo photo in photos )
			{
				canSend &= photo.IsDisplayAvailable;
				found |= photo.IsSourceAvailable;
				if( !canSend && found )
				{
					break;
				}
			}

			if( canSend )
			{
				Settings settings = Settings.Handler;
				bool sendSource;
				
				if( found )
				{
					if( !settings.Contains("SendSourceByEmail") )
					{
						bool setValue;
						DialogResult result = PhotoResolutionBox.Show(owner, PhotoResolutionReason.Email, out setValue);

						if( result == DialogResult.Cancel )
							return true;

						sendSource = ( result == DialogResult.Yes );

						if( setValue )
							settings.SetBoolValue("SendSourceByEmail", sendSource);
					}
					else
					{
						sendSource = settings.GetBoolValue("SendSourceByEmail");

						if( ( Control.ModifierKeys & Keys.Shift ) != 0 )
							sendSource = !sendSource;
					}
				}
				else
					sendSource = false;

				// The footer and the attachment list use the same file choice, so the footer
				// describes the files actually attached.
				string attachmentFooter = FormatAttachmentFooter(sendSource, photos);

				string[] fileNames = new string[photos.Count];
				string eventName = null;
				int i = 0;

				foreach( Photo photo in photos )
				{
					if( eventName == null )
						eventName = photo.Event.Name;

					if( sendSource && photo.IsSourceAvailable )
						fileNames[i] = photo.SourceFilePath;
					else
						fileNames[i] = photo.DisplayFilePath;

					i++;
				}

				new SendFilesByEmail(owner, eventName, fileNames, attachmentFooter).Send();
			}

			return canSend;
		}

		/// <summary>
		/// Same selection rules as PostSelectedPhotosToBlog.
		/// </summary>
		public static bool SendSelectedPhotosByEmail()
		{
			MainForm f = EntryPoint.MainForm;

			if( f == null )
				return false;

			PhotoView view = f.PhotoView;

			if( f.SelectedTree.Focused || !view.Focused || view.SelectedItems.Count == 0 )
				return false;

			Photo[] photos = new Photo[view.SelectedItems.Count];

			for( int i = 0; i < view.SelectedItems.Count; i++ )
				photos[i] = (Photo) view.SelectedItems[i].Tag;

			bool result;
			using( f.QueueLock )
				result = SendPhotosByEmail(f, photos);

			return result;
		}

		/// <summary>
		/// Needs a display file. The source-or-display choice works as in SendPhotosByEmail and
		/// shares the SendSourceByEmail setting with it. Full is requested only when the source is
		/// chosen, otherwise Preview, and GetBestImage may still return a lower level.
		/// </summary>
		public static bool CopyPhotoToClipboard(IWin32Window owner, Photo photo)
		{
			if( photo == null || !photo.IsDisplayAvailable )
				return false;

			Settings settings = Settings.Handler;
			bool sendSource;

			if( photo.IsSourceAvailable )
			{
				if( !settings.Contains("SendSourceByEmail") )
				{
					bool setValue;
					DialogResult result = PhotoResolutionBox.Show(owner, PhotoResolutionReason.Clipboard, out setValue);

					if( result == DialogResult.Cancel )
						return true;

					sendSource = ( result == DialogResult.Yes );

					if( setValue )
						settings.SetBoolValue("SendSourceByEmail", sendSource);
				}
				else
				{
					sendSource = settings.GetBoolValue("SendSourceByEmail");

					if( ( Control.ModifierKeys & Keys.Shift ) != 0 )
						sendSource = !sendSource;
				}
			}
			else
				sendSource = false;

			QualityLevel imageType;

			if( sendSource )
				imageType = QualityLevel.Full;
			else
				imageType = QualityLevel.Preview;

			using( Image image = GetBestImage(photo, imageType, out imageType) )
			{
				try
				{
					// The call is repeated once on failure because the clipboard may be held for a
					// moment by another process. A second failure is not caught. The clipboard gets
					// a copy, which stays valid after the using ends until another program pastes.
					Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, new Bitmap(image)), true);
				}
				catch
				{
					Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, new Bitmap(image)), true);
				}
			}

			// InformationBox may change showAlert through its ref parameter, and SetAlert stores
			// the negation of that final value.
			bool showAlert = settings.GetAlert(Settings.Alert.CopyToClipboard);

			if( showAlert )
			{
				InformationBox.Show(owner, Messages.Message[ResMainWindow.ImageCopiedToClipboardMessage], Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information, ref showAlert);
				settings.SetAlert(Settings.Alert.CopyToClipboard, !showAlert);
			}

			return true;
		}

		public static bool CopySelectedPhotoToClipboard()
		{
			MainForm f = EntryPoint.MainForm;

			if( f == null )
				return false;

			PhotoView view = f.PhotoView;

			if( f.SelectedTree.Focused || !view.Focused || view.SelectedItems.Count != 1 )
				return false;

			bool result;
			using( f.QueueLock )
				result = CopyPhotoToClipboard(f, view.SelectedItems[0].Tag as Photo);
			
			return result;
		}

		/// <summary>
		/// Returns false only for a null photo or one without a display file. A download is
		/// requested only when the source is not valid and the online check passes.
		/// </summary>
		public static bool DownloadPhotoSource(Photo photo, bool print)
		{
			if( photo == null || !photo.IsDisplayAvailable )
				return false;

			if( !photo.IsSourceValid )
			{
				if( SessionHelper.EnsureIsOnline() )
					photo.Need(print);
			}

			return true;
		}

		/// <summary>
		/// Always returns true. Offline, nothing is requested and the out values keep their
		/// defaults. A photo by another author in a locked submission is skipped and sets
		/// someSourceLocked. allDisplayAvailable is the AND of the per-photo results.
		/// </summary>
		public static bool DownloadPhotosSource(PhotoCollection photos, out bool allDisplayAvailable, out bool someSourceLocked)
		{
			allDisplayAvailable = true;
			someSourceLocked = false;

			if( !SessionHelper.EnsureIsOnline() )
				return true;

			foreach( Photo photo in photos )
			{
				if( photo.Author.IsCurrentUser || ( photo.Submission.Flags & SubmissionFlags.Locked ) == 0 )
					allDisplayAvailable &= DownloadPhotoSource(photo, false);
				else
					someSourceLocked = true;
			}
			
			return true;
		}

		public static bool DownloadSelectedPhotosSource(out bool allDisplayAvailable, out bool someSourceLocked)
		{
			allDisplayAvailable = true;
			someSourceLocked = false;

			MainForm f = EntryPoint.MainForm;

			if( f == null )
				return false;

			PictureViewItemCollection items = f.PhotoView.SelectedItems;

			// Unlike the other selection helpers, this does not check whether the tree has focus.
			// Non-Photo tags are dropped, and an empty list is still passed on.
			if( !f.PhotoView.Focused || items.Count == 0 )
				return false;

			ArrayList list = new ArrayList();

			foreach( PictureViewItem item in items )
			{
				Photo photo = item.Tag as Photo;

				if( photo != null )
					list.Add(photo);
			}

			return DownloadPhotosSource(new PhotoCollection(list), out allDisplayAvailable, out someSourceLocked);
		}

		public static void ConfigureDigitalNegative(Gardatra.Drawing.Raw.RawOperationConfigureEventArgs e)
		{
			Settings settings = Settings.Handler;

			e.BadPixelsFileName = Constants.RawBadPixelsFilePath;

			// 0 turns off both auto and camera white balance, 1 gives auto only, and any other
			// value enables both.
			switch( settings.GetInt32Value("RawWhiteBalance") )
			{
				case 0:
					e.AutoWhiteBalance = false;
					e.UseCameraWhiteBalance = false;
					break;
				case 1:
					e.AutoWhiteBalance = true;
					e.UseCameraWhiteBalance = false;
					break;
				default:
					e.AutoWhiteBalance = true;
					e.UseCameraWhiteBalance = true;
					break;
			}

			// 0 gives level 0 in black and white, 1 gives level 0 at quarter size, 2 gives level
			// 1, and 4 gives level 3. Any other value, including 3, gives level 2.
			switch( settings.GetInt32Value("RawQuality") )
			{
				case 0:
					e.QualityLevel = 0;
					e.QuarterSize = false;
					e.RenderBlackWhite = true;
					break;
				case 1:
					e.QualityLevel = 0;
					e.QuarterSize = true;
					e.RenderBlackWhite = false;
					break;
				case 2:
					e.QualityLevel = 1;
					e.QuarterSize = false;
					e.RenderBlackWhite = false;
					break;
				case 4:
					e.QualityLevel = 3;
					e.QuarterSize = false;
					e.RenderBlackWhite = false;
					break;
				default:
					e.QualityLevel = 2;
					e.QuarterSize = false;
					e.RenderBlackWhite = false;
					break;
			}

			e.BlueMultiplier = (float) settings.GetDoubleValue("RawBlueMultiplier");
			e.RedMultiplier = (float) settings.GetDoubleValue("RawRedMultiplier");
			e.Brightness = (float) settings.GetDoubleValue("RawBrightnessMultiplier");
			e.Gamma = (float) settings.GetDoubleValue("RawGamma");
			e.BlackPoint = settings.GetInt32Value("RawBlackPoint");
			
			// When noise reduction is off, the domain and range on the event args are left as they
			// were.
			if( settings.GetBoolValue("RawUseNoiseReduction") )
			{
				e.NoiseReductionDomain = (float) settings.GetDoubleValue("RawNoiseReductionDomain");
				e.NoiseReductionRange = (float) settings.GetDoubleValue("RawNoiseReductionRange");
			}

			e.ClipColors = settings.GetBoolValue("RawClipColors");
			e.ConvertColors = settings.GetBoolValue("RawConvertColors");
			e.InterpolateRggb = settings.GetBoolValue("RawInterpolateRggb");
			e.Rotate45degrees = settings.GetBoolValue("RawFujiRotate");
			e.UseSecondaryPixels = settings.GetBoolValue("RawFujiSecondary");
		}

		public static void BrowseCamera(Camera camera)
		{
			try
			{
				RegionInfo region;

				// Uses the signed-in account's country when there is a session, otherwise the
				// machine's current region. Any failure in building or opening the URL is
				// swallowed.
				if( Context.Current != null && Context.Current.Session != null )
					region = Context.Current.Session.AccountInfo.Country;
				else
					region = RegionInfo.CurrentRegion;

				Gardatra.Net.WebBrowser.Launch(Constants.GetCameraInformationUrl(camera, region, CultureInfo.CurrentUICulture));
			}
			catch {}
		}

		/// <summary>
		/// Drops every model word that occurs, ignoring case, inside the manufacturer string.
		/// Manufacturer "Canon" with model "Canon EOS 20D" gives "EOS 20D". The empty strings that
		/// Split leaves between double spaces are found at index 0 and dropped too. A null camera
		/// returns null.
		/// </summary>
		public static Camera GetCameraFriendlyName(Camera camera)
		{
			if( camera == null )
				return null;

			string manufacturer = camera.Manufacturer.ToLower(CultureInfo.InvariantCulture);
			string[] words = camera.Model.Split(' ');
			ArrayList list = new ArrayList();

			for( int i = 0; i < words.Length; i++ )
			{
				if( manufacturer.IndexOf(words[i].ToLower(CultureInfo.InvariantCulture)) == -1 )
					list.Add(words[i]);
			}

			words = new string[list.Count];
			list.CopyTo(words);

			return new Camera(camera, camera.Manufacturer, string.Join(" ", words));
		}
	}
}
