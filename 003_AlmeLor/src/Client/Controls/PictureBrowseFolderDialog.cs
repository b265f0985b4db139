/*
 * Extends a folder browse dialog so that each change of the selected path starts a background
 * thread. That thread lists the folder's image files into the right-hand thumbnail control and
 * writes a description of the folder into the bottom control. File-system and thumbnail work runs
 * on the worker, and every UI update goes through the private Invoke, which posts the call to the
 * bottom control's thread and waits for either the result or the cancel signal. A new scan cancels
 * the previous one under threadLock. An old worker stops at its next quitThread check, and calls
 * it has already queued are dropped by InvokeForWorker. Dispose cancels the worker before it
 * releases the child controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Drawing;
using Gardatra.Drawing.Raw;
using Gardatra.IO;
using Gardatra.Security;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Gdi;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Summary description for PicturesBorwseFolderDialog.
	/// </summary>
	public class PictureBrowseFolderDialog : BrowseFolderDialog
	{
		#region Controls
		
			/// <summary>
			/// Also acts as the ISynchronizeInvoke target through which every worker call to the UI
			/// is marshalled.
			/// </summary>
			private FolderDetailsControl bottomControl = null;
			private FolderPhotosControl rightControl = null;
			
		#endregion

		#region Thread

			/// <summary>
			/// quitThread is polled by the worker between steps, and cancelSignal ends its waits
			/// on the UI thread. threadLock serializes starting and cancelling.
			/// </summary>
			private Thread thread = null;
			private bool quitThread = false;
			private object threadLock = new object();
			private ManualResetEvent cancelSignal = new ManualResetEvent(false);

		#endregion

		#region Constructor

			public PictureBrowseFolderDialog(IContainer container) : base(container)
			{
				Initialize();
			}

			public PictureBrowseFolderDialog()
			{
				Initialize();
			}

		#endregion

		#region Dispose

			protected override void Dispose(bool disposing)
			{
				// Runs first, before the child controls are disposed, so the worker is told to
				// stop before the controls it uses go away.
				this.Cancel();
				if (disposing)
				{
					// Removing a freshly created delegate works because delegates compare equal
					// when their target and method match.
					this.SelectedPathChanged -= new EventHandler(browseFolder_SelectedPathChanged);

					if (bottomControl != null)
					{
						bottomControl.HelpRequested -= new HelpEventHandler(controls_HelpRequested);
						bottomControl.Dispose();
						bottomControl = null;
					}
					
					if (rightControl != null)
					{
						rightControl.HelpRequested -= new HelpEventHandler(controls_HelpRequested);
						rightControl.Dispose();
						rightControl = null;
					}
				}
				
				base.Dispose (disposing);
			}

		#endregion
		
		#region Code
		
			[DefaultValue(true)]
			public bool SubFoldersOptionVisible
			{
				// These properties forward to bottomControl, which both constructors create
				// through Initialize.
				get { return bottomControl.SubFoldersOptionVisible; }
				set { bottomControl.SubFoldersOptionVisible = value; }
			}

			[DefaultValue(false)]
			public bool IncludeSubFolders
			{
				get { return bottomControl.IncludeSubFolders; }
				set { bottomControl.IncludeSubFolders = value; }
			}
			
			private void Initialize()
			{
				this.bottomControl = new FolderDetailsControl();
				this.bottomControl.Dock = DockStyle.Fill;
				this.bottomControl.SubFoldersOptionVisible = true;
				this.bottomControl.HelpRequested += new HelpEventHandler(controls_HelpRequested);

				this.rightControl = new FolderPhotosControl();
				this.rightControl.Dock = DockStyle.Fill;
				this.rightControl.ThumbnailSize = new Size(PhotoSharing.Data.ServiceConstants.ThumbnailDimensions.Width, PhotoSharing.Data.ServiceConstants.ThumbnailDimensions.Width);
				this.rightControl.HelpRequested += new HelpEventHandler(controls_HelpRequested);
				Image defaultThumbnail = Configuration.Constants.DefaultThumbnail;
				// The default thumbnail is rescaled to the destination size that FitIn computes
				// for the thumbnail dimensions.
				FitData fit = ImageUtility.FitIn(defaultThumbnail.Size, PhotoSharing.Data.ServiceConstants.ThumbnailDimensions, ContentAlignment.MiddleCenter);
				this.rightControl.DefaultThumbnail = new Bitmap(defaultThumbnail, fit.Destination.Size);
								
				this.RightPanelControl   = this.rightControl;
				this.BottomPanelControl  = this.bottomControl;
				this.Places.Add(new DialogPlace(SpecialFolder.Recent));
				this.Places.Add(new DialogPlace(SpecialFolder.Desktop));
				this.Places.Add(new DialogPlace(SpecialFolder.MyPictures));
				this.Places.Add(new DialogPlace(SpecialFolder.MyComputer));
				this.Places.Add(new DialogPlace(SpecialFolder.Network));
				this.ContentWidth = 200;
				// Subscribed last, after both panels and the places are set up, so a scan only
				// starts once the dialog is complete.
				this.SelectedPathChanged += new EventHandler(this.browseFolder_SelectedPathChanged);
			}
		
		
			private void controls_HelpRequested(object sender, HelpEventArgs e)
			{
				// Marking the request as handled keeps help requests from the child panels from
				// going any further.
				e.Handled = true;
			}
		
			/// <summary>
			/// Order matters here. The old worker is cancelled, then the flag and the event are
			/// reset so the new worker's waits are not cut short at once, and only then is the new
			/// thread started.
			/// </summary>
			private void UpdateFolderDialog()
			{
				lock (threadLock)
				{
					this.Cancel();
					this.quitThread = false;
					this.cancelSignal.Reset();
					thread = new Thread(new ThreadStart(InternalUpdateFolderDialog));
					thread.Name = "UpdateFolderDialog";
					thread.Start();
				}
			}
						
			private void Cancel()
			{
				lock (threadLock)
				{
					if (thread != null)
					{
						try
						{
							this.quitThread = true;
							// Setting cancelSignal releases a worker that is blocked in Invoke.
							// Without it, a Join made on the UI thread could wait on a worker that
							// is itself waiting for the UI thread.
							this.cancelSignal.Set();
							// The Join waits at most three seconds. The field is cleared in either
							// case, so a worker that is still running is no longer current: its
							// thumbnail loop exits and its queued UI calls are ignored. Exceptions
							// from Join are swallowed.
							thread.Join(TimeSpan.FromSeconds(3));
						}
						catch
						{
						}
						finally
						{
							thread = null;
						}
					}
				}
			}

			[OneWay]
			private void InternalUpdateFolderDialog()
			{
				// Gives the worker the application culture, so the message texts and formatting
				// match the UI.
				Thread.CurrentThread.CurrentCulture   = Application.CurrentCulture;
				Thread.CurrentThread.CurrentUICulture = Application.CurrentCulture;
				try
				{
					// The path is read once, so the whole scan works on the path that was selected
					// when it started.
					String path = this.SelectedPath;
					String folderName = null;
					String[] files = null;
					String[] subDirectories = null;
					ArrayList storages = new ArrayList();
					// Shows the AppStarting cursor over the thumbnail panel until the finally
					// block disposes the handler.
					CursorHandler cursor = new CursorHandler(this.rightControl, Cursors.AppStarting);
					try
					{
						if (this.bottomControl == null || this.bottomControl.Disposing || this.bottomControl.IsDisposed)
						{
							return;
						}
						if (this.quitThread)
						{
							return;
						}
						this.Invoke(new VoidDelegate(this.rightControl.Clear));
						if (this.quitThread)
						{
							return;
						}
						// For a root such as "C:\", GetFileName returns an empty string, so the
						// whole path is used as the name instead.
						folderName = System.IO.Path.GetFileName(path);
						if (folderName.Length == 0)
						{
							folderName = path;
						}
						folderName = StringUtility.ToFirstLetterTitleCase(folderName.ToLower());
						if (this.quitThread)
						{
							return;
						}
						if (folderName.Length == 0)
						{
							this.Invoke(new StringDelegate(this.bottomControl.SetDetails), Messages.Message[ResWizardEventFolder.DescriptionNoFolder]);
						}
						else
						{
							this.Invoke(new StringDelegate(this.bottomControl.SetDetails), String.Format(Messages.Message[ResWizardEventFolder.DescriptionFolderNotAvailable], folderName));
						}
						if (this.quitThread)
						{
							return;
						}
						if (Folder.Exists(path))
						{
							if (this.quitThread)
							{
								return;
							}
							// Both calls list the top level of the folder only.
							files = Directory.GetFiles(path);
							subDirectories = Directory.GetDirectories(path);
							storages = new ArrayList();
							FolderPhotosControl fpc = this.rightControl;
							if (fpc == null)
							{
								return;
							}
							if (this.quitThread)
							{
								return;
							}
							// Item additions are batched between BeginUpdate and EndUpdate.
							// EndUpdate is skipped if the control has been disposed in the
							// meantime.
							fpc.BeginUpdate();
							try
							{
								for (int i = 0; i < files.Length; i++)
								{
									if (this.bottomControl == null || this.bottomControl.Disposing || this.bottomControl.IsDisposed)
									{
										return;
									}
									String aFile = files[i];
									try
									{
										// Files with an ignored extension or an unrecognised image
										// format are skipped. Per-file exceptions are swallowed,
										// so one unreadable file does not stop the listing.
										if (EditSubmissionController.IgnoredExtensions.Contains(System.IO.Path.GetExtension(aFile)))
										{
											continue;
										}
										if (Gardatra.Drawing.ImageFormat.FromFile(aFile) == ImageFormat.Unknown)
										{
											continue;
										}
										storages.Add(aFile);
										if (this.quitThread)
										{
											return;
										}
										// Items are added in the same order as storages, so index
										// i in storages matches item i, which SetItemImage uses
										// later.
										this.Invoke(new StringDelegate(fpc.AddItem), System.IO.Path.GetFileName(aFile));
										if (this.quitThread)
										{
											return;
										}
									}
									catch
									{
									}
								}
							}
							finally
							{
								if (!fpc.IsDisposed)
								{
									fpc.EndUpdate();
								}
							}
							if (this.quitThread)
							{
								return;
							}
							// The description receives the subfolder count, the total file count
							// and the number of recognised image files.
							this.Invoke(new StringDelegate(this.bottomControl.SetDetails), String.Format(Messages.Message[ResWizardEventFolder.DescriptionFolder], folderName, subDirectories.Length, files.Length, storages.Count));
							if (this.quitThread)
							{
								return;
							}
							for (int item = 0; item < storages.Count; item++)
							{
								String aFile = (String) storages[item];
								// This second pass builds thumbnails. It also stops once Cancel or
								// a newer scan has replaced this thread as the current worker.
								if (this.quitThread || Thread.CurrentThread != this.thread)
								{
									return;
								}
								try
								{
								using (ImageStorage storage = ImageStorage.FromFile(aFile))
								{									
									DigitalNegativeImageStorage raw = storage as DigitalNegativeImageStorage;
									if (raw != null)
									{
										// The raw configuration handler is attached only while the
										// thumbnail is produced; the finally block detaches it.
										raw.Configure += new RawOperationConfigureEventHandler(DigitalNegative_OnConfigure);
									}

									if (this.quitThread)
									{
										return;
									}
									try
									{
										// GetThumbnail runs on the worker while the arguments are
										// evaluated, so only the SetItemImage call itself runs on
										// the UI thread.
										this.Invoke(new SetItemImageDelegate(fpc.SetItemImage), item, storage.GetThumbnail(fpc.ThumbnailSize, true));
									}
									finally
									{
										if (raw != null)
										{
											raw.Configure -= new RawOperationConfigureEventHandler(DigitalNegative_OnConfigure);
										}
									}
									if (this.quitThread)
									{
										return;
									}
								}
								}
								catch
								{
								}
							}
						}
					}
					finally
					{
						if (cursor != null)
						{
							cursor.Dispose();
						}
					}
				}
				catch (Exception exc)
				{
					// Cancellation exceptions end the scan quietly, and every other exception is
					// swallowed as well.
					if (ExceptionUtility.IsCanceled(exc))
					{
						return;
					}
				}
				catch
				{
				}
			}
		
			private Object Invoke(Delegate invokeDelegate, params Object[] args)
			{
				ISynchronizeInvoke synchronized = (ISynchronizeInvoke) this.bottomControl;
				if (this.bottomControl == null || this.bottomControl.Disposing || this.bottomControl.IsDisposed)
				{
					// Returns null without running the delegate once the bottom control is gone.
					// If needed, a handle is created so that BeginInvoke has a window to post to.
					return null;
				}
				if (!this.bottomControl.IsHandleCreated)
				{
					this.bottomControl.CreateControl();
				}
				IAsyncResult result = synchronized.BeginInvoke(new InvokeForWorkerDelegate(this.InvokeForWorker), new Object[] { Thread.CurrentThread, invokeDelegate, args });
				// Index 0 means the UI call finished. Any other index means cancelSignal fired, so
				// null is returned without EndInvoke, and the posted call is dropped by
				// InvokeForWorker if it runs later.
				if (WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, this.cancelSignal }) != 0)
				{
					return null;
				}
				return synchronized.EndInvoke(result);
			}

			private delegate Object InvokeForWorkerDelegate(Thread worker, Delegate invokeDelegate, Object[] args);

			/// <summary>
			/// Receives the worker thread so that it can compare it against the current thread
			/// field on the UI thread.
			/// </summary>
			private Object InvokeForWorker(Thread worker, Delegate invokeDelegate, Object[] args)
			{
				// Runs on the UI thread. Calls from a worker that is no longer current are dropped.
				if (worker != this.thread)
				{
					return null;
				}
				return invokeDelegate.DynamicInvoke(args);
			}
			
			/// <summary>
			/// Matches the signature of FolderPhotosControl.SetItemImage, so the call can be
			/// marshalled through Invoke.
			/// </summary>
			private delegate void SetItemImageDelegate(int item, Image image);

			private void DigitalNegative_OnConfigure(object sender, RawOperationConfigureEventArgs e)
			{
				PhotoHelper.ConfigureDigitalNegative(e);
			}

		#endregion
				
		#region Events
				
			private void browseFolder_SelectedPathChanged(object sender, EventArgs e)
			{
				this.UpdateFolderDialog();
			}

		#endregion
	}
}
