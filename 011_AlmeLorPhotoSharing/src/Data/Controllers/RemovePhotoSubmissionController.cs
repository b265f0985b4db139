/*
 * Removes a chosen set of photos from an editable submission, or deletes the whole submission when
 * every photo is chosen. Callers build the selection with Select and Unselect, then call Apply.
 * Apply runs the work directly, or goes through BeginApply and EndApply when Context.Current
 * reports InvokeRequired. The partial path works in this order: it reports the removal to the
 * service, which returns the last-change time, then updates local data and rebuilds the thumbnail
 * store without the removed photos. Last, it sends the updated submission to every contact that
 * has access.
 */
using System;
using System.Collections.Specialized;
using Gardatra.IO;
using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.P2P;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
    /*
     * Effectue la suppression des photos
     */

    public class RemovePhotoSubmissionController
    {
        #region Variables d'instance

        private EditableSubmission submission;
        private PhotoCollection photos;
        /// <summary>
        /// ApplyRemote sets this from the service reply, and ApplyLocal writes it into the
        /// submission and the new thumbnail store, so ApplyRemote must run first.
        /// </summary>
        private DateTime lastChange;
        /// <summary>
        /// Stays null unless BeginApply took the whole-delete path; EndApply uses it to choose
        /// which kind of async result to end.
        /// </summary>
        private DeleteSubmissionController deleteController;
        /// <summary>
        /// Each entry is taken from photos by PhotoId, and Select skips ids already present, so
        /// this holds existing instances without duplicates.
        /// </summary>
        private PhotoCollection removedPhotos = new PhotoCollection();

        #endregion

        #region Constructeur

        internal RemovePhotoSubmissionController(EditableSubmission submission)
        {
            this.submission = submission;
            photos = submission.GetPhotos();
        }
        #endregion

    
        #region Proprietes

			
        public EditableSubmission Submission
        {
            get
            {
                return submission;
            }
        }

        public PhotoCollection SelectedPhotos
        {
            get { return removedPhotos; }
        }

        public PhotoCollection ExistingPhotos
        {
            get { return photos; }
        }

        #endregion

        #region Méthodes

        public void Select(Photo photo)
        {
            // Looks the photo up by PhotoId in the submission's own collection, so another Photo
            // object with the same id selects the stored instance.
            Photo target = photos[photo.PhotoId];
            if(!removedPhotos.Contains(target))
            {
                removedPhotos.Add(target);
            }
        }

        public void Unselect(Photo photo)
        {
            Photo target = photos[photo.PhotoId];
            if (removedPhotos.Contains(target))
            {
                // Removes by PhotoId, matching how Select filled the collection.
                removedPhotos.Remove(target.PhotoId);
            }
        }
				
        public void Apply()
        {
            // When Context.Current reports InvokeRequired, the work is started with BeginApply and
            // EndApply waits for it, so Apply returns only when the removal is done.
            if(Context.Current.InvokeRequired)
            {
                IAsyncResult ar;
                ar = BeginApply(null, null);
                EndApply(ar);
            }
            else
            {
                // The selection holds only existing photos and no duplicates, so equal counts mean
                // every photo is chosen. With 4 photos and 4 selected, the submission is deleted
                // instead of being left empty.
                if(photos.Count == removedPhotos.Count)
                {
                    submission.Delete();
                }
                else
                {
                    // The remote step comes first because ApplyLocal stamps the lastChange time it
                    // returns.
                    ApplyRemote();
                    ApplyLocal();
                }
            }
        }

        public IAsyncResult BeginApply(AsyncCallback callback, object state)
        {
            IAsyncResult result;
            // Same whole-delete test as in Apply. That case is handed to a
            // DeleteSubmissionController, and its async result is returned unchanged.
            if(photos.Count == removedPhotos.Count)
            {
                deleteController = new DeleteSubmissionController(submission);
                result = deleteController.BeginDelete(callback, state);
            }
            else
            {
                BaseAsyncResult ar;
                // Wraps the remote step (the AsyncCallback method) and the local step
                // (SyncCallback) together with the caller's callback and state.
                ar = new BaseAsyncResult(new AsyncCallback(AsyncCallback), new AsyncCallback(SyncCallback), callback, state);
                result = ar.BeginInvoke();
            }
            return result;
        }

        public void EndApply(IAsyncResult asyncResult)
        {
            // A non-null deleteController means BeginApply took the whole-delete path, so that
            // controller must end the result; otherwise the result is the BaseAsyncResult made in
            // BeginApply.
            if (deleteController!=null)
            {
                deleteController.EndDelete(asyncResult);
            }
            else
            {
                BaseAsyncResult ar;
                ar = (BaseAsyncResult)asyncResult;
                ar.EndInvoke();
            }
        }

        private void AsyncCallback(IAsyncResult asyncResult)
        {
            ApplyRemote();
        }

        private void SyncCallback(IAsyncResult asyncResult)
        {
            ApplyLocal();
        }			

        #endregion

        #region Méthodes privées

        private void ApplyRemote()
        {
            // Passes removedPhotos as the only non-null change set and keeps the returned time for
            // the local update.
            lastChange = Context.Current.ServiceController.ModifySubmission(submission.SubmissionId, null, removedPhotos, null);
        }

        private void ApplyLocal()
        {
            DataStorage dataStorage;
            StringCollection filesToRemove;

            dataStorage = Context.Current.DataStorage;
            // The local changes run inside one storage transaction and hold the submission's
            // LoadStateLock. The transaction is completed only at the very end, so an exception
            // anywhere below leaves it uncompleted when disposed.
            using(Gardatra.Transaction transaction = new Gardatra.Transaction(dataStorage))
            using(LoadStateLock ls = new LoadStateLock(submission))
            {
                // Display file paths are gathered before SubmissionHelper.UpdatePhotos runs, and
                // the files are deleted only after the submission data has been updated.
                filesToRemove = new StringCollection();
                foreach(Photo photo in removedPhotos)
                {
                    filesToRemove.Add(photo.DisplayFilePath);
                }

                SubmissionHelper.UpdatePhotos(submission, removedPhotos, null, null);
                SubmissionHelper.SetSubmissionLastChange(submission, lastChange);

                foreach(string file in filesToRemove)
                {
                    File.Delete(file, true);
                }

                string thumbnailsPath;
                thumbnailsPath = submission.ThumbnailsPath;
                string tempFilePath;
                // The rebuilt thumbnail store is written to a temporary ".new" path beside the
                // current one, and an ".old" path is reserved for the swap below.
                tempFilePath = File.GetTemporaryFilePath(thumbnailsPath, ".new", TemporaryFileOptions.KeepLongVariant);

                string oldFilePath;
                oldFilePath = File.GetTemporaryFilePath(thumbnailsPath, ".old", TemporaryFileOptions.KeepLongVariant);

                using(ThumbnailStorage oldFile = ThumbnailStorage.Open(thumbnailsPath))
                {
                    ThumbnailInfoCollection thumbnails;
                    thumbnails = new ThumbnailInfoCollection();
                    // Copies each thumbnail whose id is not in the selection, so the new store
                    // keeps only thumbnails of photos that remain.
                    foreach(Guid id in oldFile.Ids)
                    {
                        if (!removedPhotos.Contains(id))
                        {
                            thumbnails.Add(new ThumbnailInfo(id, oldFile.GetThumbnailStream(id)));
                        }
                    }
                            
                    using(ThumbnailStorage newFile = ThumbnailStorage.Create(tempFilePath, submission.SubmissionId, thumbnails))
                    {
                        newFile.LastChange = lastChange;
                    }
                }                

                // Swap in three steps: move the current store aside, move the new one into its
                // place, then delete the old copy.
                try
                {
                    System.IO.File.Move(thumbnailsPath, oldFilePath);
                    System.IO.File.Move(tempFilePath, thumbnailsPath);
                    File.Delete(oldFilePath, true);  
                }
                catch
                {
                    // If the current store was moved aside but the new one never took its place,
                    // the old store is moved back; both temporary files are then removed.
                    if (System.IO.File.Exists(oldFilePath) && !System.IO.File.Exists(thumbnailsPath))
                    {
                        System.IO.File.Move(oldFilePath, thumbnailsPath);
                    }
                    File.Delete(oldFilePath, true);
                    File.Delete(tempFilePath, true);    
                }
             
                Context.Current.NotifySubmissionChanged(new SubmissionEventArgs(submission, ItemAction.Modify, ChangeReason.LocalRequest));
                
                //send to others
                PeerManager peerManager;
                Gardatra.AlmeLor.P2P.MsgNewSubmission message;
                AccessRights accessRights;

                peerManager = P2PContext.Current.PeerManager;
                message = SubmissionHelper.CreateNewSubmissionMessage(submission);
                accessRights = AccessRightsHelper.GetSubmissionAccessRights(submission);

                // Every contact granted access to the submission that has a servant from the peer
                // manager gets the same new-submission message; contacts without a servant are
                // skipped.
                foreach(Contact contact in Context.Current.Session.ContactList.Contacts)
                {
                    if (accessRights.IsIdentityGranted(contact))
                    {
                        Servant servant = peerManager.GetServant(contact.UserId);
                        if (servant!=null)
                        {
                            servant.SendMessage(message);
                        }
                    }
                }
               

                transaction.Complete();
            }    
        }

        #endregion
    }
}
