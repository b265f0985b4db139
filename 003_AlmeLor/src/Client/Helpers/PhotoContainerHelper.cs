using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.Remoting.Messaging;

using Gardatra.Drawing;
using Gardatra.Threading;
using Gardatra.Windows.Forms;

using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using Gardatra.Collections;
using Gardatra.Configuration;
using AlmeLor.Client.Controls.Pages;

namespace AlmeLor.Client.Helpers
{
    /// <summary>
    /// Utility class to deal with objects inherited from <see cref="IPhotoContainer"/>.
    /// </summary>
    public sealed class PhotoContainerHelper
    {
        private PhotoContainerHelper()
        {
        }

        #region DefaultBrowseFullscreen property
        /// <summary>
        /// Gets a boolean that determines whether the slide show or the viewer
        /// is displayed when selecting a container.
        /// </summary>
        /// <value>
        /// <c>true</c> if the slide show is displayed, <c>false</c> if the viewer
        /// displayed.
        /// </value>
        public static bool DefaultBrowseFullscreen
        {
            get
            {
                return Settings.Handler.GetBoolValue("BrowseWithSlideshow");
            }
        }
        #endregion

        #region DisplayPhotoContainerProperties method
        /// <summary>
        /// Displays the property sheet for the given photo container.
        /// </summary>
        /// <param name="owner">Window that owns the property sheet.</param>
        /// <param name="photoContainer">Photo container.</param>
        /// <param name="defaultPropertySheet">Type of the default panel to display within the dialog.</param>
        /// <returns>Result code.</returns>
        public static DialogResult DisplayPhotoContainerProperties(IWin32Window owner, IPhotoContainer photoContainer, Type defaultPropertySheet)
        {
            if (photoContainer == null)
            {
                // Abort reports that nothing was shown, both for a null container and when no main
                // form exists.
                return DialogResult.Abort;
            }
            MainForm mainForm = EntryPoint.MainForm;
            if (mainForm == null)
            {
                return DialogResult.Abort;
            }
            DialogResult result;
            // The dialog is shown while the main form's queue lock is held. The lock is released
            // by the using block even if the dialog throws.
            using (mainForm.QueueLock)
            {
                result = PropertyDialog.Show(
                    owner,
                    photoContainer,
                    PhotoContainerHelper.GetTitle(photoContainer),
                    defaultPropertySheet
                    );
            }
            return result;
        }

        /// <summary>
        /// Displays the property sheet for the selected container.
        /// </summary>
        /// <returns>A boolean that is <c>false</c> if no property sheet is displayed.</returns>
        public static bool DisplaySelectedPhotoContainerProperties()
        {
            return PhotoContainerHelper.DisplaySelectedPhotoContainerProperties(null);
        }

        /// <summary>
        /// Displays the property sheet for the selected container.
        /// </summary>
        /// <param name="defaultPropertySheet">Type of the default panel to display within the dialog.</param>
        /// <returns>A boolean that is <c>false</c> if no property sheet is displayed.</returns>
        public static bool DisplaySelectedPhotoContainerProperties(Type defaultPropertySheet)
        {
            MainForm mainForm = EntryPoint.MainForm;
            if (mainForm == null)
            {
                return false;
            }
            IPhotoContainer photoContainer = mainForm.SelectedTree.SelectedPhotoContainer;
            if (photoContainer != null)
            {
                // The dialog's result is discarded. True only means a container was selected and
                // its sheet was shown.
                PhotoContainerHelper.DisplayPhotoContainerProperties(mainForm, photoContainer, defaultPropertySheet);
                return true;
            }
            return false;
        }
        #endregion

        #region GetTitle method
        /// <summary>
        /// Gets the title for the given <see cref="IPhotoContainer"/>. If the object is an
        /// <see cref="Submission"/>, we use the <see cref="SubmissionHelper.GetTitle"/> method,
        /// otherwise we use the <see cref="EventHelper.GetTitle"/>.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <returns>The title of the container.</returns>
        public static string GetTitle(IPhotoContainer container)
        {
            Submission submission = container as Submission;
            if (submission != null)
            {
                return SubmissionHelper.GetTitle(submission);
            }
            // Anything that is not a Submission is cast to Event. Any other IPhotoContainer type
            // throws InvalidCastException here, and a null container reaches this cast and is
            // passed on as null.
            return EventHelper.GetTitle((Event)container);
        }
        #endregion

        #region ShowMultipleContainers method
        private delegate void ShowContainerDelegate(IPhotoContainer container, bool visible);
        public static void ShowMultipleContainers(IPhotoContainer[] containers, bool visible)
        {
            Context localContext = Context.Current;
            foreach (IPhotoContainer container in containers)
            {
                // Each container is updated through the current context's Invoke, not by setting
                // Visible directly. ShowContainer is marked one-way, so the call is dispatched
                // without waiting for a reply. The context is read once, before the loop, so every
                // container goes through the same one.
                localContext.Invoke(new ShowContainerDelegate(ShowContainer), container, visible);
            }
        }

        /// <summary>
        /// This is the target of ShowContainerDelegate and must keep the (IPhotoContainer, bool)
        /// signature for Invoke to reach it.
        /// </summary>
        [OneWay]
        private static void ShowContainer(IPhotoContainer container, bool visible)
        {
            container.Visible = visible;
        }
        #endregion

        public static void DeleteSelectedContainers()
        {
            EventView view = EntryPoint.MainForm.EventView;
            bool canDelete = view.SelectedItems.Count > 0;
            ///
            /// Ensure that all selected items are submissions to delete them all safely
            /// 
             foreach (Gardatra.Windows.Forms.PictureViewItem item in view.SelectedItems)
                if (!(item.Tag is EditableSubmission))
                {
                    // Any selected item whose tag is not an editable submission cancels the whole
                    // delete, so a mixed selection deletes nothing. An empty selection never gets
                    // this far, because canDelete starts false when nothing is selected.
                    canDelete = false;
                    break;
                }

            if (canDelete)
            {
                ///*******************************************************
                ///Because deleting items will make the collection empty
                ///We need to place the selected items in an array and
                ///Delete them all!
                /// ******************************************************
                
                ArrayList items = new ArrayList(view.SelectedItems);
                // The loop walks the copy taken above rather than view.SelectedItems. Deleting a
                // submission removes its item from the live selection, and enumerating a
                // collection while it shrinks would skip items or fail.
                foreach (Gardatra.Windows.Forms.PictureViewItem item in items)
                {
                    // The tag is tested again although the check above already required an
                    // editable submission. A null result is skipped rather than passed to
                    // DeleteSubmission.
                    EditableSubmission submission = item.Tag as EditableSubmission;
                    if (submission != null)
                    {
                        SubmissionHelper.DeleteSubmission(submission);                        
                    }
                }
            }
        }
        #region IsBrowsable method
        /// <summary>
        /// Determines whether the given container can be browsed, i.e. if an
        /// existing photo can be displayed or downloaded.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <returns>
        /// <c>true</c> if the container's photo can be displayed, <c>false</c> otherwise.
        /// </returns>
        public static bool IsBrowsable(IPhotoContainer container)
        {
            // A hidden container is never browsable, whatever its photos are. One photo with
            // either its display image or its source available is enough to return true.
            if (container == null || container.Visible == false)
            {
                return false;
            }

            foreach (Photo photo in container.GetPhotos())
            {
                if (photo.IsDisplayAvailable || photo.IsSourceAvailable)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region BrowseSelectedContainer methods
        /// <summary>
        /// Browse the selected container using the given display mode.
        /// </summary>
        /// <param name="fullscreen">Display mode.</param>
        /// <returns>
        /// <c>true</c> if something is displayed, <c>false</c> otherwise.
        /// </returns>
        public static bool BrowseSelectedContainer(bool fullscreen)
        {
            MainForm mainForm = EntryPoint.MainForm;
            if (mainForm == null)
            {
                return false;
            }

            IPhotoContainer photoContainer = mainForm.SelectedTree.SelectedPhotoContainer;
            PhotoView photoView = mainForm.PhotoView;

            if (photoContainer != null)
            {
                PictureViewItem item = null;

                // When the photo view has focus and a selection, browsing starts at the first
                // selected photo. Otherwise it starts at the first photo in the view. With an
                // empty view, item stays null and the whole container is browsed with no current
                // photo.
                if (photoView.Focused && photoView.SelectedItems.Count != 0)
                {
                    item = photoView.SelectedItems[0];
                }
                else if (photoView.Items.Count != 0)
                {
                    item = photoView.Items[0];
                }
                // A tag that is not a Photo also gives a null current photo.
                return BrowseContainer(photoContainer, item != null ? item.Tag as Photo : null, fullscreen);
            }
            return false;
        }
        #endregion

        public static void Browse(Guid itemId)
        {
            Session session = Context.Current.Session;
            // The id is looked up as a submission first, then as an event, then as a single photo.
            // An id that matches none of them does nothing.
            IPhotoContainer container = session.Submissions[itemId];
            if (container == null)
            {
                container = session.Events[itemId];
            }
            if (container != null)
            {
                PhotoContainerHelper.BrowsePhotos(container);
            }
            else
            {
                Photo photo = session.GetPhoto(itemId);
                if (photo != null)
                {
                    // A photo id opens the photo's own submission with that photo as the current
                    // one.
                    PhotoContainerHelper.BrowsePhotos(photo.Submission, photo);
                }
            }
        }

        #region BrowsePhotos(...) methods
        /// <summary>
        /// Browse the default container using windowd or full screen mode.
        /// </summary>
        /// <returns>
        /// <c>true</c> if something is displayed, <c>false</c> otherwise.
        /// </returns>
        public static bool BrowsePhotos()
        {
            bool fullscreen = Settings.Handler.GetBoolValue("BrowseWithSlideshow");

            // Holding Ctrl inverts the saved setting. Fullscreen becomes windowed and windowed
            // becomes fullscreen for this one call only.
            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                fullscreen = !fullscreen;
            }
            return BrowseSelectedContainer(fullscreen);
        }

        /// <summary>
        /// Load the container and display it on screen.
        /// </summary>
        /// <param name="container">Container.</param>
        public static void BrowsePhotos(IPhotoContainer container)
        {
            BrowsePhotos(container, null);
        }

        /// <summary>
        /// Load the container and display it on screen.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="currentPhoto">Photo to select.</param>
        public static void BrowsePhotos(IPhotoContainer container, Photo currentPhoto)
        {
            bool fullscreen = Settings.Handler.GetBoolValue("BrowseWithSlideshow");

            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                fullscreen = !fullscreen;
            }
            PhotoContainerHelper.BrowseContainer(container, currentPhoto, fullscreen);
        }
        #endregion

        #region BrowseContainer methods
        /// <summary>
        /// Load the container and display it on screen.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="currentPhoto">Current photo.</param>
        /// <param name="fullscreen">Display mode.</param>
        /// <returns>
        /// <c>true</c> if something is displayed, <c>false</c> otherwise.
        /// </returns>
        public static bool BrowseContainer(IPhotoContainer container, Photo currentPhoto, bool fullscreen)
        {
            if (fullscreen)
            {
                return BrowseContainerFullscreen(container, currentPhoto);
            }
            else
            {
                return BrowseContainerWindowed(container, currentPhoto);
            }
        }

        /// <summary>
        /// Load the container and display it in the photo viewer.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="currentPhoto">Current photo.</param>
        /// <returns>
        /// <c>true</c> if the photo viewer is displayed, <c>false</c> otherwise.
        /// </returns>
        public static bool BrowseContainerWindowed(IPhotoContainer container, Photo currentPhoto)
        {
            MainForm mainForm = EntryPoint.MainForm;
            if (mainForm == null || container == null)
            {
                return false;
            }
            // A requested photo is checked on its own. The container is checked only when no photo
            // was requested, so a browsable photo opens even inside a container that would fail
            // IsBrowsable.
            if (currentPhoto != null && !PhotoHelper.IsBrowsable(currentPhoto))
            {
                using (mainForm.QueueLock)
                {
                    MessageBox.Show(
                        mainForm,
                        String.Format(
                            System.Globalization.CultureInfo.CurrentUICulture,
                            Messages.Message[ResMainWindow.UnvailablePhotoMessage],
                            Constants.ApplicationDisplayName
                            ),
                        Constants.ApplicationDisplayName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                        );
                }
            }
            else if (currentPhoto == null && !PhotoContainerHelper.IsBrowsable(container))
            {
                using (mainForm.QueueLock)
                {
                    MessageBox.Show(
                        mainForm,
                        String.Format(
                            System.Globalization.CultureInfo.CurrentUICulture,
                            Messages.Message[ResMainWindow.UnvailableEventMessage],
                            Constants.ApplicationDisplayName
                            ),
                        Constants.ApplicationDisplayName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                        );
                }
            }
            else
            {
                mainForm.PictureViews.Open(container, currentPhoto);
                // Photos are marked as seen only after the viewer actually opens, never when the
                // unavailable message was shown instead.
                MarkAsSeen(container);
            }
            // The load state is updated and the download requested on every path, including after
            // an unavailable message. This lets the missing photos start arriving even when
            // nothing could be shown. Because of this, the method returns true even when only the
            // message was shown.
            UpdateLoadState(container, true, false);
            // The view is refreshed only when the main form is in the default display mode.
            if (mainForm != null && mainForm.Mode == ViewMode.Home)
            {
                mainForm.UpdateView();
            }
            return true;
        }

        /// <summary>
        /// Load the container and display it in the fullscreen photo viewer.
        /// </summary>
        /// <param name="container">Container.</param>
        /// <param name="currentPhoto">Current photo.</param>
        /// <returns>
        /// <c>true</c> if the fullscreen photo viewer is displayed, <c>false</c> otherwise.
        /// </returns>
        public static bool BrowseContainerFullscreen(IPhotoContainer container, Photo currentPhoto)
        {
            MainForm mainForm = EntryPoint.MainForm;
            if (mainForm == null || container == null)
            {
                return false;
            }
            // This follows the same rules as the windowed path. Only the viewer that opens
            // differs.
            if (currentPhoto != null && !PhotoHelper.IsBrowsable(currentPhoto))
            {
                using (mainForm.QueueLock)
                {
                    MessageBox.Show(
                        mainForm,
                        String.Format(
                            System.Globalization.CultureInfo.CurrentUICulture,
                            Messages.Message[ResMainWindow.UnvailablePhotoMessage],
                            Constants.ApplicationDisplayName
                            ),
                        Constants.ApplicationDisplayName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                        );
                }
            }
            else if (currentPhoto == null && !PhotoContainerHelper.IsBrowsable(container))
            {
                using (mainForm.QueueLock)
                {
                    MessageBox.Show(
                        mainForm,
                        String.Format(
                            System.Globalization.CultureInfo.CurrentUICulture,
                            Messages.Message[ResMainWindow.UnvailableEventMessage],
                            Constants.ApplicationDisplayName
                            ),
                        Constants.ApplicationDisplayName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                        );
                }
            }
            else
            {
                mainForm.FullscreenView.Show(container, currentPhoto);
                // Photos are marked as seen only once the fullscreen view is shown.
                MarkAsSeen(container);
            }
            // As in the windowed path, downloading is requested and true is returned whether or
            // not anything was shown.
            UpdateLoadState(container, true, false);
            if (mainForm != null && mainForm.Mode == ViewMode.Home)
            {
                mainForm.UpdateView();
            }
            return true;
        }
        #endregion

        #region MarkAsNotSeen, MarkAsSeen methods
        /// <summary>
        /// Marks the photos of the given container as not seen.
        /// </summary>
        /// <param name="container">Photo container.</param>
        public static void MarkAsNotSeen(IPhotoContainer container)
        {
            container.MarkAsNotSeen();
            // The container is marked first and the tree status refreshed afterwards, so the tree
            // reads the new state. This path assumes a main form exists, unlike the Browse
            // methods, which check for it.
            EntryPoint.MainForm.Trees.UpdatePhotoContainerStatus(container, true);
        }

        /// <summary>
        /// Marks the photos of the given container as seen.
        /// </summary>
        /// <param name="container">Photo container.</param>
        public static void MarkAsSeen(IPhotoContainer container)
        {
            container.MarkAsSeen();
            EntryPoint.MainForm.Trees.UpdatePhotoContainerStatus(container, true);
        }
        #endregion

        #region UpdateLoadState method
        /// <summary>
        /// Updates the load state of the container, optionnally starts the downloading
        /// of container photo sources.
        /// </summary>
        /// <param name="container">Container to check.</param>
        /// <param name="request">
        ///  <c>true</c> to start the container downloading, <c>false</c>
        /// otherwise.
        /// </param>
        /// <param name="sourceRequest">
        ///  <c>true</c> to start the container's photo source downloading,
        /// <c>false</c> otherwise.
        /// </param>
        public static void UpdateLoadState(IPhotoContainer container, bool request, bool sourceRequest)
        {
            MainForm mainForm = EntryPoint.MainForm;
            // The container is tested as a Submission first, then as an Event. Any other type
            // skips the load-state and tree updates but can still request photo sources below.
            Submission submission = container as Submission;
            Event evt = container as Event;

            if (submission != null)
            {
                submission.UpdateLoadState();
                if (request)
                {
                    SubmissionHelper.DownloadSubmission(submission);
                }
                if (mainForm != null)
                {
                    // A submission's change is also shown on its parent event, because the event's
                    // status depends on its submissions. Both calls pass false, while the event
                    // branch passes true.
                    mainForm.Trees.UpdatePhotoContainerStatus(submission, false);
                    mainForm.Trees.UpdatePhotoContainerStatus(submission.Event, false);
                }
            }
            else if (evt != null)
            {
                foreach (Submission sub in evt.Submissions)
                {
                    // Each submission of the event gets its own load state, and its own download
                    // when one is requested. An event with no submissions only has its tree status
                    // refreshed.
                    sub.UpdateLoadState();
                    if (request)
                    {
                        SubmissionHelper.DownloadSubmission(sub);
                    }
                }
                if (mainForm != null)
                {
                    mainForm.Trees.UpdatePhotoContainerStatus(evt, true);
                }
            }
            if (sourceRequest)
            {
                bool startedDisplay;
                bool startedSource;
                // This asks for the sources of all the container's photos. The flags reporting
                // what was started are not used.
                PhotoHelper.DownloadPhotosSource(container.GetPhotos(), out startedDisplay, out startedSource);
            }
        }
        #endregion
    }
}
