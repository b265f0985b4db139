/*
 * Moves a submission to another event, either an existing one or a new event made from a
 * destination name and date, and combines it with the same author's submission already in that
 * event, if any. PreparePhotos builds the destination SubmissionInfo, records which contacts could
 * see the submission, and copies display photos and thumbnails into a temporary folder.
 * ApplyRemote reports the move to the service and stores the returned change times. ApplyLocal
 * moves the stored data, renames files on a worker thread while raising Progress, and swaps the
 * temporary folder into place. Notify and SendMessage then inform the application and peers,
 * either directly from Apply or through BeginApply and EndApply.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Threading;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.AlmeLor.P2P;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.P2P;
using File=System.IO.File;
using Path=System.IO.Path;
using Directory=System.IO.Directory;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
    /*
     * Controller to move submission
     */
  
    public class RenameSubmissionController : BaseSubmissionController
    {
        #region Variables d'instance

        /// <summary>
        /// Snapshot of the edited submission's ids, event, flags and change times; its AuthorId,
        /// SubmissionId and access-rights time are carried into destinationSubmissionInfo.
        /// </summary>
        private SubmissionInfo editedSubmissionInfo;
        /// <summary>
        /// Id given to the new event when no destination event is chosen; the internal constructor
        /// replaces it with the event id from the received info.
        /// </summary>
        private Guid createdEventId = Guid.NewGuid();
        /// <summary>
        /// Built by PreparePhotos and updated by ApplyRemote with the service's change times;
        /// ApplyLocal and the thumbnail helpers read its event name, date and last change.
        /// </summary>
        private SubmissionInfo destinationSubmissionInfo;
        /// <summary>
        /// The same author's existing submission in the destination event, set by PreparePhotos;
        /// null when there is none or a new event is made.
        /// </summary>
        private Submission destinationSubmission;
        /// <summary>
        /// Result of SubmissionHelper.MoveSubmission in ApplyLocal. Notify, SendMessage and
        /// SetNeeds read it, so they must run after ApplyLocal.
        /// </summary>
        private Submission finalSubmission;
        private string sourceSubmissionPath;
        /// <summary>
        /// Folder where display photos and thumbnails are assembled; ApplyLocal moves it to the
        /// final display folder.
        /// </summary>
        private string submissionTemporaryPath;
        private string destinationSubmissionPath;
        private Event oldEvent;

        /* PhotoTransfert */
        private object photoPositionLock = new object();
        /// <summary>
        /// Latest progress, written by the MoveFiles worker and read by the polling loop in
        /// ApplyLocal, both under photoPositionLock.
        /// </summary>
        private PhotoPositionEventArgs photoPositionEventArgs;
        private PhotoPositionEventHandler PhotoPositionEvent;
        /// <summary>
        /// Maps PhotoId to the source file path recorded by PreparePhotos before the move;
        /// MoveFiles moves each such file to the photo's new SourceFilePath.
        /// </summary>
        private Hashtable sourcePaths = new Hashtable();
        /// <summary>
        /// Maps each contact to whether it had access before the move; SendMessage compares this
        /// with current access to choose between modify, remove and new messages.
        /// </summary>
        private Hashtable wasGrantedList = new Hashtable();

        /// <summary>
        /// Photos received through the internal constructor; null when the controller is built from
        /// a Submission.
        /// </summary>
        private PhotoInfoCollection newPhotos;

        #endregion

        #region Constructeurs

        public RenameSubmissionController(Submission editedSubmission) : base(editedSubmission)
        {
            // Later steps read author and submission ids from editedSubmissionInfo, so both
            // constructors fill it.
            editedSubmissionInfo = new SubmissionInfo();
            editedSubmissionInfo.SetSubmissionId(editedSubmission.SubmissionId);
            editedSubmissionInfo.SetEventId(editedSubmission.Event.EventId);
            editedSubmissionInfo.SetEventDate(editedSubmission.Event.Date);
            editedSubmissionInfo.SetEventName(editedSubmission.Event.Name);
            editedSubmissionInfo.SetAuthorId(editedSubmission.Author.Id);
            editedSubmissionInfo.SetFlags(editedSubmission.Flags);
            editedSubmissionInfo.SetLastChange(editedSubmission.LastChange);
            editedSubmissionInfo.SetAccessRightsChange(editedSubmission.LastAccessRightsChange);
            // Counts as loaded only when the bits under LoadStateMask equal Loaded.
            editedSubmissionInfo.SetLoaded((editedSubmission.LoadState & LoadState.LoadStateMask) == LoadState.Loaded);

            // Defaults point the destination at the submission's current date, name and event.
            this.DestinationDate = editedSubmission.Date;
            this.SetDefaultDestinationName(editedSubmission.Name);
            this.DestinationEvent = editedSubmission.Event;
        }

        internal RenameSubmissionController(SubmissionInfo editedSubmission, PhotoInfoCollection newPhotos) : base(editedSubmission)
        {
            Event e;

            this.editedSubmissionInfo = editedSubmission;

            this.DestinationDate = editedSubmission.EventDate;
            this.SetDefaultDestinationName(editedSubmission.EventName);

            // The event may not be known in this session; it is then treated as a new event that
            // keeps the received id, name and date.
            e = Context.Current.Session.Events[editedSubmission.EventId];
            if (e != null)
            {
                this.DestinationEvent = e;
            }
            else
            {
                this.SetCreatedEventId(editedSubmission.EventId);
                this.DestinationName = editedSubmission.EventName;
                this.DestinationDate = editedSubmission.EventDate;
            }

            this.newPhotos = newPhotos;
        }
        #endregion

        #region Proprietes

		
        public bool NeedApply
        {
            get
            {
                if (this.DestinationEvent != null)
                {
                    // Casting to object forces a reference comparison, so any Event instance other
                    // than the edited submission's own counts as a change.
                    return (object)this.DestinationEvent != (object)this.EditedEvent;
                }
                else
                {
                    // With no destination event a new event would be created, and that is needed
                    // when there is no edited submission or when the name, start or length
                    // differs.
                    return (this.EditedSubmission == null) ||
                        (this.DestinationName != this.EditedSubmission.Name) ||
                        (this.DestinationDate.Begin != this.EditedSubmission.Date.Begin) ||
                        (this.DestinationDate.Length != this.EditedSubmission.Date.Length);
                }
            }
        }

        #endregion

        #region Méthodes surchargées de BaseSubmissionController

        public override int SelectedPhotoCount
        {
            get
            {
                // A move takes every photo of the submission, so the count is the whole
                // submission's.
                return EditedSubmission.PhotoCount;
            }
        }

        public override Gardatra.Collections.ReadOnlyStringCollection Folders
        {
            get
            {
                // Source folders exist only for editable submissions; reading them otherwise
                // throws InvalidOperationException.
                if(!IsEditable)
                {
                    throw new InvalidOperationException();
                }
                return EditedEditableSubmission.SourceFolders;
            }
        }

        public override Gardatra.TimeRange DefaultTimeRange
        {
            get
            {
                return this.EditedSubmission.Date;
            }
        }

        #endregion

        #region Méthodes

        public void Apply()
        {
            // Nothing happens when NeedApply is false.
            if (this.NeedApply)
            {
                if(Context.Current.InvokeRequired)
                {
                    IAsyncResult ar;
                    ar = this.BeginApply(null, null);
                    this.EndApply(ar);
                }
                else
                {
                    // The order is required. PreparePhotos creates destinationSubmissionInfo and
                    // the temporary folder, and ApplyRemote stamps the service times into that
                    // info. ApplyLocal uses both and sets finalSubmission, which Notify and
                    // SendMessage read.
                    this.PreparePhotos();

                    this.ApplyRemote();
                    this.ApplyLocal();

                    this.Notify();

                    this.SendMessage();
                }
            }
        }
				
        public IAsyncResult BeginApply(AsyncCallback callback, object state)
        {

            BaseAsyncResult ar;
            // AsyncApply covers preparation and the service call, and SyncApply the local move and
            // notifications; each rechecks NeedApply.
            ar = new BaseAsyncResult(new AsyncCallback(this.AsyncApply), new AsyncCallback(this.SyncApply), callback, state);
            return ar.BeginInvoke();
        }

        public void EndApply(IAsyncResult asyncResult)
        {
            BaseAsyncResult ar;
            ar = (BaseAsyncResult)asyncResult;
            ar.EndInvoke();
        }

        public event PhotoPositionEventHandler Progress
        {
            // Synchronized accessors lock the instance while the handler list changes.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PhotoPositionEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PhotoPositionEvent -= value;
            }
        }

    
        internal void SetCreatedEventId(Guid eventId)
        {
            createdEventId = eventId;
        }

        internal void Notify()
        {
            // Passes the submission after the move, the event it came from and the existing
            // destination submission, which may be null.
            Context.Current.NotifySubmissionMoved(new SubmissionMovedEventArgs(finalSubmission, oldEvent, destinationSubmission));
        }

        internal void ApplyLocal()
        {
            DataStorage dataStorage;
            PhotoCollectionDelegate moveFilesDelegate;
            IAsyncResult asyncResult;
            int lastEventPosition;
            PhotoPositionEventArgs eventArgs;

            // Both submissions stay under LoadStateLock for the whole move, including the
            // thumbnail stamp and the folder swap.
            using(LoadStateLock ls1 = new LoadStateLock(EditedSubmission))
            using(LoadStateLock ls2 = new LoadStateLock(destinationSubmission))
            {
                dataStorage = Context.Current.DataStorage;
                using(Gardatra.Transaction transaction = new Gardatra.Transaction(dataStorage))
                {
                    finalSubmission = SubmissionHelper.MoveSubmission(EditedSubmission, destinationSubmission, destinationSubmissionInfo, newPhotos);
                    
                    this.photoPositionEventArgs = null;

                    moveFilesDelegate = new PhotoCollectionDelegate(this.MoveFiles);
                    // File renames run on a worker through the delegate's BeginInvoke while this
                    // thread polls for progress.
                    asyncResult = moveFilesDelegate.BeginInvoke(finalSubmission.GetPhotos(), null, null);

                    lastEventPosition = -1;
                    // Polls every millisecond and copies the shared progress under the lock. It
                    // raises Progress outside the lock on this thread, and only when the position
                    // changed. A fast worker can skip positions, but no position is reported
                    // twice.
                    while(!asyncResult.IsCompleted)
                    {
                        Thread.Sleep(1);
                        lock(this.photoPositionLock)
                        {
                            if (this.photoPositionEventArgs!=null && lastEventPosition != this.photoPositionEventArgs.Position)
                            {
                                eventArgs = new PhotoPositionEventArgs(this.photoPositionEventArgs.Photo, this.photoPositionEventArgs.Position, this.photoPositionEventArgs.TotalCount);
                            }
                            else
                            {
                                eventArgs = null;    
                            }
                        }
                        
                        if (eventArgs!=null)
                        {
                            lastEventPosition = eventArgs.Position;
                            this.OnProgress(eventArgs);
                        }
                    }

                    // EndInvoke rethrows any exception from MoveFiles, which leaves the
                    // transaction uncompleted.
                    moveFilesDelegate.EndInvoke(asyncResult);

                    StringBuilder thumbnailStoreFilePath;
                    thumbnailStoreFilePath = new StringBuilder(this.submissionTemporaryPath, 260);
                    thumbnailStoreFilePath.Append(Path.DirectorySeparatorChar);
                    // Builds the same thumbnail file name that CopyThumbnails and MergeThumbnails
                    // wrote, from the destination event's raw name and start.
                    SubmissionHelper.BuildThumbnailFileName(thumbnailStoreFilePath, EventHelper.GetRawName(destinationSubmissionInfo.EventName), destinationSubmissionInfo.EventDate.Begin);
                    string thumbnailsPath;
                    thumbnailsPath = thumbnailStoreFilePath.ToString();

                    // The file is absent when neither submission had thumbnails available, since
                    // PreparePhotos then copied none.
                    if (File.Exists(thumbnailsPath))
                    {
                        // The service's last-change time is stamped into the store when there are
                        // no received new photos or when the final submission's author is the
                        // current user.
                        if(this.newPhotos==null || this.newPhotos.Count==0 || finalSubmission.Author.IsCurrentUser)
                        {
                            using(ThumbnailStorage storage = ThumbnailStorage.OpenWrite(thumbnailsPath))
                            {
                                storage.LastChange = this.destinationSubmissionInfo.LastChange;
                            }
                        }
                    }
                
                    // Each existing source or destination folder is renamed to ".old" after its
                    // submission is told to invalidate storage; errors here are ignored and the
                    // swap continues.
                    if(Folder.Exists(sourceSubmissionPath))
                    {
                        try
                        {
                            if (EditedSubmission!=null)
                            {
                                EditedSubmission.NotifyInvalidateStorage(EventArgs.Empty);
                            }
                            Directory.Move(sourceSubmissionPath, sourceSubmissionPath + ".old");
                        }
                        catch(Exception)
                        {

                        }
                    }

                    if(Folder.Exists(destinationSubmissionPath))
                    {
                        try
                        {
                            if (destinationSubmission!=null)
                            {
                                destinationSubmission.NotifyInvalidateStorage(EventArgs.Empty);
                            }
                            Directory.Move(destinationSubmissionPath, destinationSubmissionPath + ".old");
                        }
                        catch(Exception)
                        {
                        
                        }
                    }

                    // A folder already at the final path is removed so the temporary folder can be
                    // moved there.
                    if(Folder.Exists(finalSubmission.DisplayFolderPath))
                    {
                        SafeDeleteFolder(finalSubmission.DisplayFolderPath);
                    }

                    // Unlike the renames above, a failure here propagates and the transaction is
                    // not completed.
                    Directory.Move(submissionTemporaryPath, finalSubmission.DisplayFolderPath);
                    
                    // The ".old" folders are deleted only after the new folder is in place;
                    // SafeDeleteFolder ignores failures.
                    if(sourceSubmissionPath!=null)
                    {
                        new FolderInfo(sourceSubmissionPath + ".old").Reset();
                        SafeDeleteFolder(sourceSubmissionPath + ".old");
                    }

                    if(destinationSubmissionPath!=null)
                    {
                        SafeDeleteFolder(destinationSubmissionPath + ".old");
                    }

                    transaction.Complete();
                }

                EditableSubmission es;
                es = finalSubmission as EditableSubmission;
                if (es != null)
                {
                    es.ResetInformation();
                    es.ResetLocallyShared();
                }
            }
        }

        /// <summary>
        /// Valid only after PreparePhotos has created destinationSubmissionInfo.
        /// </summary>
        internal void SetLastChange(DateTime lastChange)
        {
            destinationSubmissionInfo.SetLastChange(lastChange);
        }
				
        internal void PreparePhotos()
        {
            EditableSubmissionInfo editableSubmissionInfo;

            // An editable submission gets an EditableSubmissionInfo so its source-file and sharing
            // flags can be carried over below.
            if (this.IsEditable)
            {
                destinationSubmissionInfo = editableSubmissionInfo = new EditableSubmissionInfo();
            }
            else
            {
                destinationSubmissionInfo = new SubmissionInfo();
                editableSubmissionInfo = null;
            }

            // Captured before the move because Notify reports the event the submission left.
            oldEvent = this.EditedEvent;
                
            if(this.DestinationEvent == null)
            {
                destinationSubmissionInfo.SetEventId(createdEventId);
                destinationSubmissionInfo.SetEventName(DestinationName);
                destinationSubmissionInfo.SetEventDate(this.DestinationDate);
            }
            else
            {
                IAuthor a;
                // The destination submission is looked up in the destination event by the author
                // from editedSubmissionInfo.
                a = Context.Current.Session.ContactList.Authors[editedSubmissionInfo.AuthorId];

                destinationSubmission = this.DestinationEvent.Submissions[a];

                destinationSubmissionInfo.SetEventId(DestinationEvent.EventId);
                destinationSubmissionInfo.SetEventName(DestinationEvent.Name);
                destinationSubmissionInfo.SetEventDate(DestinationEvent.Date);

            }

            EditableSubmission es;
            es = EditedSubmission as EditableSubmission;
            if (editableSubmissionInfo!=null && es!=null)
            {
                editableSubmissionInfo.SetSourceFilesAvailable(es.SourceFilesAvailable);
                editableSubmissionInfo.SetIsLocallyShared(es.IsLocallyShared);
            }

            destinationSubmissionInfo.SetAuthorId(editedSubmissionInfo.AuthorId);
            destinationSubmissionInfo.SetSubmissionId(editedSubmissionInfo.SubmissionId);
            destinationSubmissionInfo.SetAccessRightsChange(editedSubmissionInfo.LastAccessRightsChange);

            // Records access before the move for each contact. Without an editable edited
            // submission the table stays empty, and SendMessage reads a missing contact as not
            // granted.
            if (es!=null)
            {
                AccessRights accessRights;

                accessRights = AccessRightsHelper.GetSubmissionAccessRights(es);

                foreach(Contact contact in Context.Current.Session.ContactList.Contacts)
                {
                    wasGrantedList.Add(contact, accessRights.IsIdentityGranted(contact));
                }
            }

            if(EditedSubmission!=null)
            {
                sourceSubmissionPath = EditedSubmission.DisplayFolderPath;
            }

            // The temporary folder is created beside the source folder. With no edited submission
            // it goes beside a display path built for the author, event name and start with index
            // 1.
            if(sourceSubmissionPath != null)
            {
                submissionTemporaryPath = Folder.CreateTemporaryFolder(sourceSubmissionPath, "tmp");
            }
            else
            {
                IAuthor destinationAuthor;
                destinationAuthor = Context.Current.Session.ContactList.Authors[editedSubmissionInfo.AuthorId];
                StringBuilder submissionFolderPath;
                submissionFolderPath = new StringBuilder(260);
                SubmissionHelper.BuildDisplayFolderPath(submissionFolderPath, destinationAuthor, EventHelper.GetRawName(editedSubmissionInfo.EventName), editedSubmissionInfo.EventDate.Begin, 1);
            
                submissionTemporaryPath = Folder.CreateTemporaryFolder(submissionFolderPath.ToString(), "tmp");
            }
            
            if(destinationSubmission != null)
            {
                destinationSubmissionPath = destinationSubmission.DisplayFolderPath;
            }
                
            // Creates the folder that the thumbnail and photo copies below write into.
            Directory.CreateDirectory(this.submissionTemporaryPath);

            // With no usable edited thumbnails, the destination's are copied if it has any. With
            // both available they are merged into one store. Otherwise the edited submission's
            // store is copied.
            if(EditedSubmission == null || !EditedSubmission.IsThumbnailAvailable)
            {
                if(destinationSubmission != null && destinationSubmission.IsThumbnailAvailable)
                {
                    this.CopyThumbnails(destinationSubmission);
                }
                    
            }
            else if(destinationSubmission != null && destinationSubmission.IsThumbnailAvailable)
            {
                this.MergeThumbnails();
            }
            else
            {
                this.CopyThumbnails(EditedSubmission);
            }

            // Display photos of both submissions are copied into the temporary folder under
            // id-based names, which MoveFiles later renames.
            if(EditedSubmission != null)
            {
                CopyPhotos(EditedSubmission);
            }
            if (destinationSubmission != null)
            {
                CopyPhotos(destinationSubmission);
            }

            // Source paths are recorded before the move for photos whose source is available and
            // not locally shared. Hashtable.Add throws if a PhotoId appears in both submissions.
            if (EditedSubmission != null)
            {
                foreach (Photo photo in EditedSubmission.GetPhotos())
                {
                    if (photo.IsSourceAvailable && !photo.IsLocallyShared)
                    {
                        sourcePaths.Add(photo.PhotoId, photo.SourceFilePath);
                    }
                }
            }
            if (destinationSubmission != null)
            {
                foreach (Photo photo in destinationSubmission.GetPhotos())
                {
                    if (photo.IsSourceAvailable && !photo.IsLocallyShared)
                    {
                        sourcePaths.Add(photo.PhotoId, photo.SourceFilePath);
                    }
                }
            }
        }

        #endregion

        #region Méthodes privées

        private Event EditedEvent
        {
            get
            {
                if (EditedSubmission==null)
                {
                    return null;
                }
                return EditedSubmission.Event;
            }
        }
		
        private void AsyncApply(IAsyncResult res)
        {
            // Runs PreparePhotos through Context.Current.Invoke, then calls the service.
            if (this.NeedApply)
            {
                Context.Current.Invoke(new ThreadStart(this.PreparePhotos), new object[0]);
                this.ApplyRemote();
            }
        }

        /// <summary>
        /// The local half relies on AsyncApply having prepared destinationSubmissionInfo and
        /// stamped its change times.
        /// </summary>
        private void SyncApply(IAsyncResult res)
        {
            if (this.NeedApply)
            {
                this.ApplyLocal();
                this.Notify();
                this.SendMessage();
            }
        }

        private delegate void PhotoCollectionDelegate(PhotoCollection photos);

        [System.Runtime.Remoting.Messaging.OneWayAttribute]
        private void OnProgress(PhotoPositionEventArgs e)
        {
            if (this.PhotoPositionEvent != null)
            {
                this.PhotoPositionEvent(this, e);
            }
        }

        /// <summary>
        /// Runs on the worker started by ApplyLocal. For each final photo it publishes progress,
        /// renames the copied id-named file to its display name inside the temporary folder, and
        /// moves the recorded source file to the photo's SourceFilePath, ignoring errors.
        /// </summary>
        private void MoveFiles(PhotoCollection photos)
        {
            int i;
            StringBuilder destinationPath;
            string tmp;
            string dest;

            i = 0;
            
            foreach(Photo photo in photos)
            {
                lock(this.photoPositionLock)
                {
                    // Position is zero-based, so the third of 10 photos reports position 2 of 10.
                    this.photoPositionEventArgs = new PhotoPositionEventArgs(photo, i, photos.Count);
                }

                destinationPath = new StringBuilder(this.submissionTemporaryPath, 260);
                destinationPath.Append(Path.DirectorySeparatorChar);
                // The "N" format writes the Guid as 32 hex digits without hyphens, the same name
                // CopyPhotos used.
                destinationPath.AppendFormat(CultureInfo.InvariantCulture, "{0:N}{1}", photo.PhotoId, ImageFormat.Jpeg.DefaultExtension);
                tmp = destinationPath.ToString();

                destinationPath = new StringBuilder(this.submissionTemporaryPath, 260);
                destinationPath.Append(Path.DirectorySeparatorChar);
                PhotoHelper.BuildDisplayFileName(destinationPath, photo);
                dest = destinationPath.ToString();
                
                // Photos without a display file were not copied, so they have nothing to rename.
                if (Gardatra.IO.File.Exists(tmp))
                {
                    File.Move(tmp, dest);
                }

                if (sourcePaths.Contains(photo.PhotoId))
                {
                    try
                    {
                        string sourcePath;
                        sourcePath = (string) sourcePaths[photo.PhotoId];
                        File.Move(sourcePath, photo.SourceFilePath);    
                    }
                    catch
                    {
                       
                    }
                }

                i++;
            }
        }

        private void ApplyRemote()
        {
            DateTime accessRightsChange;

            if(this.DestinationEvent == null)
            {
                // A new event is created along with the move from the whole info; otherwise only
                // the submission and event ids are sent.
                destinationSubmissionInfo.SetLastChange(Context.Current.ServiceController.MoveSubmissionAndAddEvent(destinationSubmissionInfo, out accessRightsChange));
            }
            else
            {
                destinationSubmissionInfo.SetLastChange(Context.Current.ServiceController.MoveSubmission(destinationSubmissionInfo.SubmissionId, destinationSubmissionInfo.EventId, out accessRightsChange));
            }
            // Both service calls return the last-change time and the access-rights change time,
            // and both are kept for the local step and the messages.
            destinationSubmissionInfo.SetLastAccessRightsChange(accessRightsChange);
        }

        /// <summary>
        /// Deletes a folder if it exists and swallows any error.
        /// </summary>
        private void SafeDeleteFolder(string folderPath)
        {
            try
            {
                if(Folder.Exists(folderPath))
                {
                    Folder.DeleteRecursive(folderPath);
                }
            }
            catch
            {
            }
        }

        private void CopyPhotos(Submission submission)
        {
            PhotoCollection photos;
            StringBuilder destinationPath;
            string tmp;

            photos = submission.GetPhotos();

            foreach(Photo photo in photos)
            {
                if(photo.IsDisplayAvailable)
                {
                    destinationPath = new StringBuilder(submissionTemporaryPath, 260);
                    destinationPath.Append(Path.DirectorySeparatorChar);
                    destinationPath.AppendFormat(CultureInfo.InvariantCulture, "{0:N}{1}", photo.PhotoId, ImageFormat.Jpeg.DefaultExtension);
                    tmp = destinationPath.ToString();

                    // The alias makes this System.IO.File.Copy, which throws if the target file
                    // already exists.
                    File.Copy(photo.DisplayFilePath, tmp);
                }
            }
        }

        private void CopyThumbnails(Submission submission)
        {
            string source;
            StringBuilder dest;
            string destination;

            source = submission.ThumbnailsPath;

            dest = new StringBuilder(submissionTemporaryPath, 260);
            dest.Append(Path.DirectorySeparatorChar);
            // Names the store after the destination event, so ApplyLocal finds it at the same
            // path.
            SubmissionHelper.BuildThumbnailFileName(dest, EventHelper.GetRawName(destinationSubmissionInfo.EventName), destinationSubmissionInfo.EventDate.Begin);
            destination = dest.ToString();

            File.Copy(source, destination);
        }

        /// <summary>
        /// Builds one store holding every thumbnail of the edited submission followed by every
        /// thumbnail of the destination submission. It is saved under the destination event's name
        /// and the moved submission's id. The empty using block only creates and closes the file.
        /// </summary>
        private void MergeThumbnails()
        {
            string source;
            string dest;
            StringBuilder destp;
            string destination;
            
            source = this.EditedSubmission.ThumbnailsPath;
            dest = this.destinationSubmission.ThumbnailsPath;

            destp = new StringBuilder(submissionTemporaryPath, 260);
            destp.Append(Path.DirectorySeparatorChar);
            SubmissionHelper.BuildThumbnailFileName(destp, EventHelper.GetRawName(destinationSubmissionInfo.EventName), destinationSubmissionInfo.EventDate.Begin);
            destination = destp.ToString();

            ThumbnailInfoCollection thumbnails;
            thumbnails = new ThumbnailInfoCollection();
            using(ThumbnailStorage sourceThumbnails = ThumbnailStorage.Open(source))
            using(ThumbnailStorage destinationThumbnails = ThumbnailStorage.Open(dest))
            {
                    foreach(Guid id in sourceThumbnails.Ids)
                    {
                        thumbnails.Add(new ThumbnailInfo(id, sourceThumbnails.GetThumbnailStream(id)));
                    }
                    foreach(Guid id in destinationThumbnails.Ids)
                    {
                        thumbnails.Add(new ThumbnailInfo(id, destinationThumbnails.GetThumbnailStream(id)));
                    }
                    
                    using(ThumbnailStorage store = ThumbnailStorage.Create(destination, destinationSubmissionInfo.SubmissionId, thumbnails))
                    {
                    }
            }
        }

        private void SendMessage()
        {
            AccessRights accessRights;
            EditableSubmission editableSubmission;

            editableSubmission = finalSubmission as EditableSubmission;

            // Only an editable final submission is announced to peers.
            if (editableSubmission==null)
            {
                return ;
            }
            accessRights = AccessRightsHelper.GetSubmissionAccessRights(editableSubmission);
            
            Guid submissionId;
            Guid eventId;
            string name;
        
            submissionId = editableSubmission.SubmissionId;
            eventId = editableSubmission.Event.EventId;
            name = editableSubmission.Name;
            MsgModifySubmission message;
            // Length in days counts calendar-day boundaries: a range from 23:00 one day to 01:00
            // two days later gives 2.
            message = new MsgModifySubmission(submissionId, eventId, name, editableSubmission.Date.Begin, (editableSubmission.Date.End.Date - editableSubmission.Date.Begin.Date).Days, editableSubmission.LastChange, editableSubmission.LastAccessRightsChange, editableSubmission.Flags);

            MsgModifySubmission messageNew;
            messageNew = null;

            MsgRemoveSubmission messageRemove;
            messageRemove = null;

            foreach(Contact contact in Context.Current.Session.ContactList.Contacts)
            {
                bool wasGranted =false;
                
                // A contact missing from the table, for example one added after PreparePhotos,
                // counts as not previously granted.
                if (wasGrantedList.Contains(contact))
                {
                    wasGranted = (bool)wasGrantedList[contact];
                }
                bool granted;
                granted = accessRights.IsIdentityGranted(contact);
                
                // With no existing destination submission, previous access is taken to equal
                // current access, so only modify messages are sent.
                if (this.destinationSubmission == null)
                {
                    wasGranted = granted;
                }

                // A contact that had access gets the modify message if it still has access, or a
                // remove message for the edited submission's id if it lost access.
                if(wasGranted)
                {
                    Servant servant;
                    servant = P2PContext.Current.PeerManager.GetServant(contact.UserId);
                    if (servant!=null)
                    {
                        if(granted)
                        {
                            servant.SendMessage(message);
                        }
                        else
                        {
                            if (messageRemove==null)
                            {
                                messageRemove = new MsgRemoveSubmission(EditedSubmission.SubmissionId);
                            }
                            servant.SendMessage(messageRemove);
                        }
                    }
                }
                else
                {
                    // A contact that newly gains access gets a modify message that also lists
                    // every photo's id and date. It is built once and reused for all such
                    // contacts.
                    if(granted)
                    {
                        if(messageNew == null)
                        {
                            messageNew = new MsgModifySubmission(editableSubmission.SubmissionId,
                                editableSubmission.Event.EventId,
                                editableSubmission.Name,
                                editableSubmission.Date.Begin,
                                (editableSubmission.Date.End.Date - editableSubmission.Date.Begin.Date).Days,
                                editableSubmission.LastChange, editableSubmission.LastAccessRightsChange, editableSubmission.Flags);

                            foreach(Photo photoInfo in editableSubmission.GetPhotos())
                            {
                                PhotoDescription photoDescription = new PhotoDescription();

                                photoDescription.PhotoId = photoInfo.PhotoId;
                                photoDescription.Date = photoInfo.Date;

                                messageNew.NewPhotos.Add(photoDescription);
                            }
                        }

                        Servant servant;
                        servant = P2PContext.Current.PeerManager.GetServant(contact.UserId);
                        if (servant!=null)
                        {
                            servant.SendMessage(messageNew);
                        }
                    }
                }
            }
        }

        #endregion

        internal PhotoInfoCollection NewPhotos
        {
            get { return newPhotos; }
            set { newPhotos = value; }
        }

        public void SetNeeds()
        {
            // Needs finalSubmission, so it must be called after ApplyLocal; it does nothing when
            // newPhotos is null.
            if(newPhotos != null)
            {
                Context.Current.Session.Needs.SetSubmissionNeeded(finalSubmission, false);
            }
        }
    }
}
