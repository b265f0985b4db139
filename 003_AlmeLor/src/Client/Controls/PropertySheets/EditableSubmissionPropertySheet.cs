/*
 * Shows which source folders of one editable submission still hold the original photo files, and
 * lets the user re-link sources that were lost. Initialize queues LoadSubmission on a background
 * delegate. LoadSubmission builds the rows through PrepareSourceFoldersList and reads photos on
 * the UI thread with Invoke, keeps per-folder tallies in SourceFolder objects stored in each row's
 * Tag, then posts UpdateFoldersList to paint the states and set the buttons. Repair fills the
 * shared repairPhotos and repairPath fields, runs InternalRepair under a waiting form to find
 * files by content hash, then posts FinalizeRepair to apply the found paths and reload.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using AlmeLor.Data;
using AlmeLor.PhotoSharing;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Client.Helpers;
using AlmeLor.Client.Forms;
using Gardatra.IO;
using File = Gardatra.IO.File;
using Gardatra.Binary;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;
using Gardatra.Collections;

namespace AlmeLor.Client.Controls.PropertySheets
{
    //---------------------------------------------------------------

    public class EditableSubmissionPropertySheet : PropertySheetBase
    {
        private ThemeGroupBox infoBox;
        private System.Windows.Forms.ColumnHeader folderHeader;
        private System.Windows.Forms.ColumnHeader stateHeader;
        private ListViewEx sourceFoldersList;
        private BalloonTip balloonTip;
        private ThemeLabel commentLabel;
        private ThemeButton repairButton;
        private ThemeButton shareAgainButton;

        private Font linkFont;

        private EditableSubmission submission;
        /// <summary>
        /// Maps a photo's source HashCode to its PhotoDescriptor; Repair rebuilds it,
        /// InternalRepair fills in found paths, and FinalizeRepair reads the result.
        /// </summary>
        private Hashtable repairPhotos;
        /// <summary>
        /// Root folder picked by the user for the current repair; InternalRepair starts its search
        /// here.
        /// </summary>
        private string repairPath;

        private System.ComponentModel.IContainer components = null;

        //-----------------------------------------------------------

        public EditableSubmissionPropertySheet() :
            this(null)
        { }

        //-----------------------------------------------------------

        public EditableSubmissionPropertySheet(IContainer container)
        {
            // Registering with the container lets the container dispose this sheet along with its
            // other components.
            if (container != null)
                container.Add(this);

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Underlined copy of the list font, used for rows whose folder exists so they look
            // like links; it is owned here and released in Dispose.
            linkFont = new Font(
                sourceFoldersList.Font.FontFamily,
                sourceFoldersList.Font.SizeInPoints,
                sourceFoldersList.Font.Style | FontStyle.Underline);

            UIHelper.SetColumnsWidth(sourceFoldersList, 3, 2);
        }

        //-----------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (linkFont != null)
                {
                    // Nulling the field after disposal keeps a second Dispose(true) call from
                    // disposing the font twice.
                    linkFont.Dispose();
                    linkFont = null;
                }
            }

            base.Dispose(disposing);
        }

        //-----------------------------------------------------------

        public static new bool Match(object value)
        {
            // Declared with new, so it hides the base Match; Initialize calls this version to
            // accept only EditableSubmission values.
            return value is EditableSubmission;
        }

        //-----------------------------------------------------------

        public override bool Initialize(object value)
        {
            try
            {
                // A value of any other type leaves submission untouched and reports failure to the
                // caller.
                if (!Match(value))
                    return false;

                submission = (EditableSubmission)value;

                // Ensure to create handle before calling BeginInvoke,
                // to make sure Invoke calls will be possible:
                if (!IsHandleCreated)
                    CreateHandle();

                // Invoke in one-way remotable method to ensure
                // initializing the property sheet in asynchronous way:
                new VoidDelegate(LoadSubmission).BeginInvoke(null, null);

                // True means loading has only been queued; the list keeps showing the loading text
                // until UpdateFoldersList runs.
                return true;
            }
            catch
            {
                // Any exception while queuing, including handle creation, is reported as a failed
                // initialization.
                return false;
            }
        }

        //-----------------------------------------------------------

        private delegate PhotoCollection PhotoCollectionDelegate();
        /// <summary>
        /// Lets GetPhotoPath run through Invoke so each photo's path is read on the UI thread.
        /// </summary>
        private delegate String PhotoSourcePathDelegate(Photo photo);

        /// <summary>
        /// Background worker started by Initialize and also called again by FinalizeRepair. It
        /// recounts, per listed folder, how many photos point into that folder, how many of those
        /// sources still match, and how many have no stored hash. The Disposing/IsDisposed checks
        /// before each Invoke stop the work once the sheet is being torn down.
        /// </summary>
        [System.Runtime.Remoting.Messaging.OneWay]
        private void LoadSubmission()
        {
            try
            {
                // Stop the work if form is disposed:
                if (Disposing || IsDisposed)
                    return;

                // Preparing the source folders list:
                Invoke(new VoidDelegate(PrepareSourceFoldersList));

                // Update:
                Refresh();

                // Prepare a source folders hashtable:
                Hashtable sourceFolders = new Hashtable();
                // Keys are lowercased so that folder paths match the lowercased directory of each
                // photo path without regard to case; a folder listed twice under the same
                // lowercased path makes Add throw, and the outer catch then clears the list.
                foreach (ListViewItem item in sourceFoldersList.Items)
                {
                    SourceFolder sourceFolder = item.Tag as SourceFolder;
                    if (sourceFolder != null)
                        sourceFolders.Add(sourceFolder.FolderPath.ToLower(), sourceFolder);
                }

                // For submissions that are not locally shared, no photo is counted, so every
                // folder keeps PhotoCount 0 and UpdateFoldersList reports all of the submission's
                // photos in the missing row.
                if (submission.IsLocallyShared)
                {
                    // Stop the work if form is disposed:
                    if (Disposing || IsDisposed)
                        return;

                    // Load the entire list of photos in the server thread:
                    PhotoCollection photos = (PhotoCollection)Invoke(new PhotoCollectionDelegate(submission.GetPhotos));

                    foreach (Photo photo in photos)
                    {
                        string sourcePath = (string)Invoke(new PhotoSourcePathDelegate(GetPhotoPath), photo);
                        if (sourcePath != null)
                        {
                            // Example: a source path C:\Pics\Trip\a.jpg gives the key
                            // c:\pics\trip.
                            string folderPath = Path.GetDirectoryName(sourcePath).ToLower();
                            // A photo whose folder is not in SourceFolders is skipped here; it is
                            // counted in the missing folder row by UpdateFoldersList.
                            SourceFolder sourceFolder = (SourceFolder)sourceFolders[folderPath];
                            if (sourceFolder == null)
                                continue;
                            // The photo is counted before the file checks, so a file that is
                            // missing or fails a check still adds to PhotoCount but not to
                            // ValidPhotoCount.
                            sourceFolder.PhotoCount++;
                            try
                            {
                               if (File.Exists(sourcePath))
                                {
                                    FileInfo fileInfo = new FileInfo(sourcePath);

                                    // If the stored write time still matches a valid file time,
                                    // the photo counts as valid without hashing; hashing the whole
                                    // file is only the fallback when the times differ.
                                    DateTime writeTime = fileInfo.LastWriteTimeUtc;
                                    if (Gardatra.TimeUtility.IsValidFileTime(writeTime) &&
                                        writeTime == photo.LastSourceWriteTime)
                                        sourceFolder.ValidPhotoCount++;
                                    else
                                    {
                                        HashCode fileHash = HashCode.FromFile(sourcePath);
                                        if (fileHash == photo.SourceHash)
                                            sourceFolder.ValidPhotoCount++;
                                    }
                                }

                                // Counted whether or not the file exists; UpdateFoldersList adds
                                // these counts up to decide whether repairButton can be enabled.
                                if (photo.SourceHash.IsEmpty)
                                    sourceFolder.NoHashPhotoCount++;
                            }
                            catch { }

                            // Give a change to higher priority threads (Fixes freeze):
                            Thread.Sleep(1);
                        }
                    }
                }

                // Stop the work if form is disposed:
                if (Disposing || IsDisposed)
                    return;

                // Update list:
                BeginInvoke(new VoidDelegate(UpdateFoldersList));
            }
            catch { sourceFoldersList.Items.Clear(); }
        }

        //-----------------------------------------------------------

        private string GetPhotoPath(Photo photo)
        {
            // Called through Invoke from LoadSubmission, so reading the photo's path happens on
            // the UI thread.
            return photo.SourceFilePath;
        }

        //-----------------------------------------------------------

        private void PrepareSourceFoldersList()
        {
            // Runs on the UI thread via Invoke. It rebuilds one row per entry in
            // submission.SourceFolders, each tagged with a fresh SourceFolder whose counts start
            // at zero. The buttons stay disabled and the cursor stays busy until UpdateFoldersList
            // resets them.
            sourceFoldersList.Items.Clear();
            repairButton.Enabled = false;
            shareAgainButton.Enabled = false;
            sourceFoldersList.Cursor = Cursors.AppStarting;
            foreach (string folderPath in submission.SourceFolders)
            {
                SourceFolder sourceFolder = new SourceFolder(folderPath);

                ListViewItem item = new ListViewItem();
                // The text is shortened to fit the folder column; sourceFoldersList_EndTrackColumn
                // repeats the same computation when the column is resized.
                item.Text = LightweightShell.GetShortenedString(sourceFoldersList, sourceFolder.FolderPath, folderHeader.Width - 20);
                item.Tag = sourceFolder;
                // Needed so that the state sub-item can later get its own color and font, apart
                // from the row.
                item.UseItemStyleForSubItems = false;
                item.Font = sourceFoldersList.Font;

                // Use blue color for clickable links:
                if (Folder.Exists(folderPath))
                    item.ForeColor = Color.Blue;
                else
                    item.ForeColor = sourceFoldersList.ForeColor;

                // The state column shows the loading text until UpdateFoldersList replaces it.
                item.SubItems.Add(Messages.Message[ResEditableSubmissionProperties.Loading],
                    ForeColor, item.BackColor, item.Font);
                sourceFoldersList.Items.Add(item);
            }

            // Update:
            Refresh();
        }

        //-----------------------------------------------------------

        [System.Runtime.Remoting.Messaging.OneWay]
        private void UpdateFoldersList()
        {
            // Turns the counts from LoadSubmission into the text and color of each row, adds a row
            // for photos counted under no listed folder, and sets both buttons. The branch order
            // matters: a folder with 0 photos and 0 valid matches the equal-counts test first and
            // is shown as all valid with a count of 0.
            int folderCount = sourceFoldersList.Items.Count;

            int noHashCount = 0;
            // Starts from the submission's total and subtracts every photo counted under a listed
            // folder; for example 10 photos with folder counts 4 and 5 leave 1 for the missing
            // row.
            int unvalidCount = submission.PhotoCount;
            foreach (ListViewItem item in sourceFoldersList.Items)
            {
                SourceFolder sourceFolder = item.Tag as SourceFolder;
                if (sourceFolder != null)
                {
                    unvalidCount -= sourceFolder.PhotoCount;
                    noHashCount += sourceFolder.NoHashPhotoCount;

                    if (!Folder.Exists(sourceFolder.FolderPath))
                    {
                        // A missing folder overrides the counts and loses its link color, so
                        // sourceFoldersList_Click will not try to open it.
                        item.SubItems[1].Text = Messages.Message[ResEditableSubmissionProperties.NoFolder];
                        item.SubItems[1].ForeColor = Color.Red;
                        item.ForeColor = sourceFoldersList.ForeColor;
                    }
                    else if (sourceFolder.PhotoCount == sourceFolder.ValidPhotoCount)
                    {
                        item.Font = linkFont;
                        item.ForeColor = Color.Blue;
                        item.SubItems[1].Text = String.Format(
                            Messages.Message[ResEditableSubmissionProperties.AllSourcesValid],
                            sourceFolder.PhotoCount);
                        item.SubItems[1].ForeColor = Color.Green;
                        item.SubItems[1].Font = sourceFoldersList.Font;
                    }
                    else if (sourceFolder.ValidPhotoCount == 0)
                    {
                        item.Font = linkFont;
                        item.ForeColor = Color.Blue;
                        item.SubItems[1].Text = String.Format(
                            Messages.Message[ResEditableSubmissionProperties.NoSourceValid],
                            sourceFolder.PhotoCount);
                        item.SubItems[1].ForeColor = Color.Red;
                        item.SubItems[1].Font = sourceFoldersList.Font;
                    }
                    else
                    {
                        item.Font = linkFont;
                        item.ForeColor = Color.Blue;
                        item.SubItems[1].Text = String.Format(
                            Messages.Message[ResEditableSubmissionProperties.SomeSourcesValid],
                            sourceFolder.PhotoCount, sourceFolder.ValidPhotoCount);
                        item.SubItems[1].ForeColor = Color.OrangeRed;
                        item.SubItems[1].Font = sourceFoldersList.Font;
                    }
                }
            }

            // Add unvalid count item:
            if (unvalidCount != 0)
            {
                // The missing row has a null Tag, so the click, resize and repair-preselect
                // handlers all ignore it.
                ListViewItem item = new ListViewItem();
                item.Text = Messages.Message[ResEditableSubmissionProperties.MissingSourceFolder];
                item.Tag = null;
                item.UseItemStyleForSubItems = false;
                item.Font = sourceFoldersList.Font;
                item.ForeColor = sourceFoldersList.ForeColor;
                item.SubItems.Add(String.Format(
                    Messages.Message[ResEditableSubmissionProperties.MissingSource],
                    unvalidCount), Color.Red, item.BackColor, item.Font);
                sourceFoldersList.Items.Add(item);
            }

            // Reset source folders cursor:
            sourceFoldersList.Cursor = Cursors.Default;

            // Update buttons state:
            repairButton.Enabled = 
                folderCount != 0 && 
                noHashCount != submission.PhotoCount - unvalidCount;

            // Share-again is offered only when the submission reports that its source files are
            // not available.
            shareAgainButton.Enabled = !submission.SourceFilesAvailable;
        }

        //-----------------------------------------------------------

        private void Repair(string repairFolderPath)
        {
            // The folder status is switched off for the whole repair and switched back on in the
            // finally block, even on cancel or exception.
            SubmissionHelper.SetSubmissionFoldersStatus(submission, false);
            try
            {
                // Only photos with a referenced source are included; photos that share a source
                // hash collapse into one descriptor, the first one seen.
                repairPhotos = new Hashtable();
                repairPath = repairFolderPath;

                // Source state may have been changed:
                foreach (Photo photo in submission.GetPhotos())
                {
                    if (photo.IsSourceReferenced)
                    {
                        HashCode sourceHash = photo.SourceHash;
                        if (!repairPhotos.Contains(sourceHash))
                            repairPhotos.Add(sourceHash, new PhotoDescriptor(photo));
                    }
                }

                // The QueueLock is held only while the waiting form runs InternalRepair; a result
                // other than OK ends the repair without applying anything.
                using(EntryPoint.MainForm.QueueLock)
                {
                    if (WaitingForm.Show(ParentForm, new VoidDelegate(InternalRepair), null, Messages.Message[
                        ResEditableSubmissionProperties.Searching], true) != DialogResult.OK)
                        return;
                }

                // Stop the work if form is disposed:
                if (Disposing || IsDisposed)
                    return;

                // Posted rather than called, so FinalizeRepair runs from the UI message loop after
                // the lock has been released.
                BeginInvoke(new VoidDelegate(FinalizeRepair));
            }
            finally
            {
                SubmissionHelper.SetSubmissionFoldersStatus(submission, true);
            }
        }

        //-----------------------------------------------------------

        private void InternalRepair()
        {
            // Runs under the waiting form. It searches repairPath first, then goes down one level
            // of subfolders at a time until enough photos are found or no deeper folders remain.
            SearchPhotos(repairPath, repairPhotos);

            string[] searchPaths = new string[] { repairPath };
            bool searchAll = false;

            int newValid;
            // newValid counts photos found in this repair; totalValid also counts photos that were
            // valid before and were not found again.
            int totalValid = GetValidPhotoCount(repairPhotos, out newValid);

            bool hasDirectories;
            try
            {
                hasDirectories = Directory.GetDirectories(repairPath).Length != 0;
            }
            catch
            {
                hasDirectories = false;
            }

            // The question is asked only if some photos are still counted only as valid from
            // before and subfolders exist; otherwise searching deeper cannot change the chosen
            // target.
            if (newValid != totalValid)
            {
                if (hasDirectories)
                {
                    // Stop the work if form is disposed:
                    if (Disposing || IsDisposed)
                        return;

                    searchAll = (bool)Invoke(new ReturnBoolVoidDelegate(AskSearchAllPhotos));
                }
            }

            // The target is either every photo found again or, without searchAll, found plus
            // already valid. Example: 5 photos, 2 valid before, 1 found at the top level gives
            // newValid 1 and totalValid 3; both fall short of 5, so the search goes one level
            // deeper.
            int resultCount = searchAll ? newValid : totalValid;
            while (resultCount != repairPhotos.Count && hasDirectories)
            {
                Update();

                // Let's recursively search in all sub directories of searching path:
                ArrayList childs = new ArrayList();
                foreach (string path in searchPaths)
                {
                    try
                    {
                        childs.AddRange(
                            Directory.GetDirectories(path));
                    }
                    catch { }
                }
                // searchPaths becomes the complete next level of subfolders; folders that cannot
                // be listed are skipped, and an empty level ends the loop.
                searchPaths = new string[childs.Count];
                childs.CopyTo(searchPaths);
                hasDirectories = searchPaths.Length > 0;

                if (hasDirectories)
                {
                    foreach (string path in searchPaths)
                    {
                        SearchPhotos(path, repairPhotos);
                        totalValid = GetValidPhotoCount(repairPhotos, out newValid);
                        // Within a level, the search stops early only when every descriptor has
                        // been found, whatever the chosen target.
                        if (newValid == repairPhotos.Count)
                            break;
                    }

                    if (searchAll)
                        resultCount = newValid;
                    else
                        resultCount = totalValid;
                }
            }
        }

        //-----------------------------------------------------------

        private void FinalizeRepair()
        {
            int newValidPhotoCount;
            // Recomputes the counts from the descriptors that InternalRepair filled in.
            int validPhotoCount = GetValidPhotoCount(repairPhotos, out newValidPhotoCount);
            if (newValidPhotoCount < 0)
                return;

            // Nothing found in this repair means no photo source is changed, and only the failure
            // balloon is shown.
            if (newValidPhotoCount == 0)
                balloonTip.Show(repairButton,
                    Messages.Message[ResEditableSubmissionProperties.NoSourceFound],
                    Messages.Message[ResEditableSubmissionProperties.RepairFailed],
                    SystemIcons.Error,
                    ContentAlignment.TopLeft);
            else
            {
                // Only descriptors with a found path reassign their photo's source; LoadSubmission
                // then recounts the folders against the new paths.
                foreach (PhotoDescriptor photo in repairPhotos.Values)
                    photo.Update();

                LoadSubmission();

                // Photos that are neither found nor valid from before are reported; for example 5
                // photos with 4 valid shows 1 not found.
                if (validPhotoCount != repairPhotos.Count)
                    balloonTip.Show(repairButton,
                        String.Format(
                        Messages.Message[ResEditableSubmissionProperties.SomeSourcesNotFound],
                        repairPhotos.Count - validPhotoCount),
                        Messages.Message[ResEditableSubmissionProperties.RepairSuccess],
                        SystemIcons.Warning,
                        ContentAlignment.TopLeft);
                else
                    balloonTip.Show(repairButton,
                        Messages.Message[ResEditableSubmissionProperties.AllSourcesFound],
                        Messages.Message[ResEditableSubmissionProperties.RepairSuccess],
                        SystemIcons.Information,
                        ContentAlignment.TopLeft);
            }
        }

        //-----------------------------------------------------------

        private bool AskSearchAllPhotos()
        {
            // Called through Invoke from InternalRepair, so the question box is shown on the UI
            // thread and its answer becomes searchAll.
            return MessageBox.Show(ParentForm,
                    Messages.Message[ResEditableSubmissionProperties.SearchAllPhotos],
                    AlmeLor.Configuration.Constants.ApplicationDisplayName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes;
        }

        //-----------------------------------------------------------

        private static void SearchPhotos(string path, Hashtable photos)
        {
            // Hashes every file in one folder, without going into subfolders, that ImageFormat
            // recognizes as an image, and sets the path on the matching descriptor that has not
            // been found yet, so the first match wins. foundCount covers only this call and is
            // compared with the whole table size for an early stop. Errors on a single file, or on
            // listing the folder, are ignored.
            int foundCount = 0;
            try
            {
                string[] files = Directory.GetFiles(path);

                foreach (string file in files)
                {
                    try
                    {
                        if (ImageFormat.FromFile(file) == ImageFormat.Unknown)
                            continue;

                        HashCode fileHash = HashCode.FromFile(file);
                        PhotoDescriptor photo = (PhotoDescriptor)photos[fileHash];
                        if (photo != null && !photo.Found)
                        {
                            photo.FilePath = file;

                            foundCount++;
                            if (foundCount == photos.Count)
                                break;
                        }
                    }
                    catch { ; }
                }
            }
            catch { ; }
        }

        //-----------------------------------------------------------

        private int GetValidPhotoCount(Hashtable photos, out int newValid)
        {
            // A found photo counts only as new, even if it was valid before; old counts only the
            // valid photos that were not found, so no photo is counted twice.
            newValid = 0;
            int oldValid = 0;
            foreach (PhotoDescriptor photo in photos.Values)
                if (photo.Found)
                    newValid++;
                else if (photo.Valid)
                    oldValid++;

            return newValid + oldValid;
        }

        //-----------------------------------------------------------

        private void sourceFoldersList_EndTrackColumn(object sender, ColumnHeaderMoveEventArgs e)
        {
            // Update item text for adjusting to new header width:
            foreach (ListViewItem item in sourceFoldersList.Items)
            {
                // The missing row has no SourceFolder and keeps its fixed text.
                SourceFolder sourceFolder = item.Tag as SourceFolder;
                if (sourceFolder != null)
                    item.Text = LightweightShell.GetShortenedString(
                        sourceFoldersList, sourceFolder.FolderPath, folderHeader.Width - 20);
            }
        }

        //-----------------------------------------------------------

        private void sourceFoldersList_Click(object sender, EventArgs e)
        {
            Point point = sourceFoldersList.PointToClient(
                Control.MousePosition);

            ListViewItem item = sourceFoldersList.GetItemAt(point.X, point.Y);
            // Only a click in the folder column acts, and only on a row whose folder exists; the
            // shell open verb then shows that folder.
            if (item != null && point.X < sourceFoldersList.Columns[0].Width)
            {
                SourceFolder sourceFolder = item.Tag as SourceFolder;

                if (sourceFolder != null && !Folder.Exists(sourceFolder.FolderPath))
                    return;

                if (sourceFolder != null)
                {
                    try
                    {
                        ProcessStartInfo psI = new ProcessStartInfo(
                            sourceFolder.FolderPath);
                        psI.Verb = "open";
                        Process.Start(psI);
                    }
                    catch { ; /* Do not display error */ }
                }
            }
        }

        //-----------------------------------------------------------

        private void repairButton_Click(object sender, EventArgs e)
        {
            // The folder of the selected row is used as the dialog's starting path; with no
            // selection or the missing row selected, it stays null.
            string selectedDirectory = null;
            if (sourceFoldersList.SelectedItems.Count > 0)
            {
                SourceFolder sourceFolder = sourceFoldersList.SelectedItems[0].Tag as SourceFolder;
                if (sourceFolder != null)
                    selectedDirectory = sourceFolder.FolderPath;
            }

            using (PictureBrowseFolderDialog browseDialog = new PictureBrowseFolderDialog())
            {
                browseDialog.SubFoldersOptionVisible = false;
                browseDialog.SelectedPath = selectedDirectory;
                if (browseDialog.ShowDialog(this) == DialogResult.OK)
                    Repair(browseDialog.SelectedPath);
            }
        }

        //-----------------------------------------------------------

        private void shareAgainButton_Click(object sender, EventArgs e)
        {
            // Stop the work if form is disposed:
            if (Disposing || IsDisposed)
                return;

            // The repair of the submission's photos is queued on the message loop before the
            // parent form closes.
            BeginInvoke(new EditableSubmissionDelegate(
                SubmissionHelper.RepairSubmissionPhotos), submission);

            ParentForm.Close();
        }

        //-----------------------------------------------------------

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditableSubmissionPropertySheet));
            this.infoBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.shareAgainButton = new Gardatra.Windows.Forms.Themes.ThemeButton();
            this.repairButton = new Gardatra.Windows.Forms.Themes.ThemeButton();
            this.sourceFoldersList = new Gardatra.Windows.Forms.ListViewEx();
            this.folderHeader = new System.Windows.Forms.ColumnHeader();
            this.stateHeader = new System.Windows.Forms.ColumnHeader();
            this.commentLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
            this.infoBox.SuspendLayout();
            this.SuspendLayout();

            // infoBox

            this.infoBox.AccessibleDescription = resources.GetString("infoBox.AccessibleDescription");
            this.infoBox.AccessibleName = resources.GetString("infoBox.AccessibleName");
            this.infoBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("infoBox.Anchor")));
            this.infoBox.BackColor = System.Drawing.Color.Transparent;
            this.infoBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("infoBox.BackgroundImage")));
            this.infoBox.Controls.Add(this.shareAgainButton);
            this.infoBox.Controls.Add(this.repairButton);
            this.infoBox.Controls.Add(this.sourceFoldersList);
            this.infoBox.Controls.Add(this.commentLabel);
            this.infoBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("infoBox.Dock")));
            this.infoBox.Enabled = ((bool)(resources.GetObject("infoBox.Enabled")));
            this.infoBox.Font = ((System.Drawing.Font)(resources.GetObject("infoBox.Font")));
            this.infoBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("infoBox.ImeMode")));
            this.infoBox.Location = ((System.Drawing.Point)(resources.GetObject("infoBox.Location")));
            this.infoBox.Name = "infoBox";
            this.infoBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("infoBox.RightToLeft")));
            this.infoBox.Size = ((System.Drawing.Size)(resources.GetObject("infoBox.Size")));
            this.infoBox.TabIndex = ((int)(resources.GetObject("infoBox.TabIndex")));
            this.infoBox.TabStop = false;
            this.infoBox.Text = resources.GetString("infoBox.Text");
            this.infoBox.Visible = ((bool)(resources.GetObject("infoBox.Visible")));

            // shareAgainButton

            this.shareAgainButton.AccessibleDescription = resources.GetString("shareAgainButton.AccessibleDescription");
            this.shareAgainButton.AccessibleName = resources.GetString("shareAgainButton.AccessibleName");
            this.shareAgainButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("shareAgainButton.Anchor")));
            this.shareAgainButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("shareAgainButton.BackgroundImage")));
            this.shareAgainButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("shareAgainButton.Dock")));
            this.shareAgainButton.Enabled = ((bool)(resources.GetObject("shareAgainButton.Enabled")));
            this.shareAgainButton.Font = ((System.Drawing.Font)(resources.GetObject("shareAgainButton.Font")));
            this.shareAgainButton.Image = ((System.Drawing.Image)(resources.GetObject("shareAgainButton.Image")));
            this.shareAgainButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("shareAgainButton.ImageAlign")));
            this.shareAgainButton.ImageIndex = ((int)(resources.GetObject("shareAgainButton.ImageIndex")));
            this.shareAgainButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("shareAgainButton.ImeMode")));
            this.shareAgainButton.Location = ((System.Drawing.Point)(resources.GetObject("shareAgainButton.Location")));
            this.shareAgainButton.Name = "shareAgainButton";
            this.shareAgainButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("shareAgainButton.RightToLeft")));
            this.shareAgainButton.Size = ((System.Drawing.Size)(resources.GetObject("shareAgainButton.Size")));
            this.shareAgainButton.TabIndex = ((int)(resources.GetObject("shareAgainButton.TabIndex")));
            this.shareAgainButton.Text = resources.GetString("shareAgainButton.Text");
            this.shareAgainButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("shareAgainButton.TextAlign")));
            this.shareAgainButton.Visible = ((bool)(resources.GetObject("shareAgainButton.Visible")));
            this.shareAgainButton.Click += new System.EventHandler(this.shareAgainButton_Click);

            // repairButton

            this.repairButton.AccessibleDescription = resources.GetString("repairButton.AccessibleDescription");
            this.repairButton.AccessibleName = resources.GetString("repairButton.AccessibleName");
            this.repairButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("repairButton.Anchor")));
            this.repairButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("repairButton.BackgroundImage")));
            this.repairButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("repairButton.Dock")));
            this.repairButton.Enabled = ((bool)(resources.GetObject("repairButton.Enabled")));
            this.repairButton.Font = ((System.Drawing.Font)(resources.GetObject("repairButton.Font")));
            this.repairButton.Image = ((System.Drawing.Image)(resources.GetObject("repairButton.Image")));
            this.repairButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("repairButton.ImageAlign")));
            this.repairButton.ImageIndex = ((int)(resources.GetObject("repairButton.ImageIndex")));
            this.repairButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("repairButton.ImeMode")));
            this.repairButton.Location = ((System.Drawing.Point)(resources.GetObject("repairButton.Location")));
            this.repairButton.Name = "repairButton";
            this.repairButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("repairButton.RightToLeft")));
            this.repairButton.Size = ((System.Drawing.Size)(resources.GetObject("repairButton.Size")));
            this.repairButton.TabIndex = ((int)(resources.GetObject("repairButton.TabIndex")));
            this.repairButton.Text = resources.GetString("repairButton.Text");
            this.repairButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("repairButton.TextAlign")));
            this.repairButton.Visible = ((bool)(resources.GetObject("repairButton.Visible")));
            this.repairButton.Click += new System.EventHandler(this.repairButton_Click);

            // sourceFoldersList

            this.sourceFoldersList.AccessibleDescription = resources.GetString("sourceFoldersList.AccessibleDescription");
            this.sourceFoldersList.AccessibleName = resources.GetString("sourceFoldersList.AccessibleName");
            this.sourceFoldersList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("sourceFoldersList.Alignment")));
            this.sourceFoldersList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sourceFoldersList.Anchor")));
            this.sourceFoldersList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sourceFoldersList.BackgroundImage")));
            this.sourceFoldersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.folderHeader,
            this.stateHeader});
            this.sourceFoldersList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sourceFoldersList.Dock")));
            this.sourceFoldersList.EmptyMessage = resources.GetString("sourceFoldersList.EmptyMessage");
            this.sourceFoldersList.Enabled = ((bool)(resources.GetObject("sourceFoldersList.Enabled")));
            this.sourceFoldersList.Font = ((System.Drawing.Font)(resources.GetObject("sourceFoldersList.Font")));
            this.sourceFoldersList.FullRowSelect = true;
            this.sourceFoldersList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sourceFoldersList.ImeMode")));
            this.sourceFoldersList.LabelWrap = ((bool)(resources.GetObject("sourceFoldersList.LabelWrap")));
            this.sourceFoldersList.Location = ((System.Drawing.Point)(resources.GetObject("sourceFoldersList.Location")));
            this.sourceFoldersList.MultiSelect = false;
            this.sourceFoldersList.Name = "sourceFoldersList";
            this.sourceFoldersList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sourceFoldersList.RightToLeft")));
            this.sourceFoldersList.Size = ((System.Drawing.Size)(resources.GetObject("sourceFoldersList.Size")));
            this.sourceFoldersList.TabIndex = ((int)(resources.GetObject("sourceFoldersList.TabIndex")));
            this.sourceFoldersList.Text = resources.GetString("sourceFoldersList.Text");
            this.sourceFoldersList.View = System.Windows.Forms.View.Details;
            this.sourceFoldersList.Visible = ((bool)(resources.GetObject("sourceFoldersList.Visible")));
            this.sourceFoldersList.Click += new System.EventHandler(this.sourceFoldersList_Click);
            this.sourceFoldersList.EndTrackColumn += new Gardatra.Windows.Forms.ColumnHeaderMoveEventHandler(this.sourceFoldersList_EndTrackColumn);

            // folderHeader

            this.folderHeader.Text = resources.GetString("folderHeader.Text");
            this.folderHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("folderHeader.TextAlign")));
            this.folderHeader.Width = ((int)(resources.GetObject("folderHeader.Width")));

            // stateHeader

            this.stateHeader.Text = resources.GetString("stateHeader.Text");
            this.stateHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stateHeader.TextAlign")));
            this.stateHeader.Width = ((int)(resources.GetObject("stateHeader.Width")));

            // commentLabel

            this.commentLabel.AccessibleDescription = resources.GetString("commentLabel.AccessibleDescription");
            this.commentLabel.AccessibleName = resources.GetString("commentLabel.AccessibleName");
            this.commentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("commentLabel.Anchor")));
            this.commentLabel.AutoSize = ((bool)(resources.GetObject("commentLabel.AutoSize")));
            this.commentLabel.BackColor = System.Drawing.Color.Transparent;
            this.commentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("commentLabel.Dock")));
            this.commentLabel.Enabled = ((bool)(resources.GetObject("commentLabel.Enabled")));
            this.commentLabel.Font = ((System.Drawing.Font)(resources.GetObject("commentLabel.Font")));
            this.commentLabel.ForeColor = System.Drawing.Color.Teal;
            this.commentLabel.Image = ((System.Drawing.Image)(resources.GetObject("commentLabel.Image")));
            this.commentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("commentLabel.ImageAlign")));
            this.commentLabel.ImageIndex = ((int)(resources.GetObject("commentLabel.ImageIndex")));
            this.commentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("commentLabel.ImeMode")));
            this.commentLabel.Location = ((System.Drawing.Point)(resources.GetObject("commentLabel.Location")));
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("commentLabel.RightToLeft")));
            this.commentLabel.Size = ((System.Drawing.Size)(resources.GetObject("commentLabel.Size")));
            this.commentLabel.TabIndex = ((int)(resources.GetObject("commentLabel.TabIndex")));
            this.commentLabel.Text = resources.GetString("commentLabel.Text");
            this.commentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("commentLabel.TextAlign")));
            this.commentLabel.Tooltip = null;
            this.commentLabel.Trimming = System.Drawing.StringTrimming.None;
            this.commentLabel.UseMnemonic = false;
            this.commentLabel.Visible = ((bool)(resources.GetObject("commentLabel.Visible")));

            // EditableSubmissionPropertySheet

            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.infoBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "EditableSubmissionPropertySheet";
            this.Priority = ((int)(resources.GetObject("$this.Priority")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.infoBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // Represents a submission folder.
        private class SourceFolder
        {
            /// <summary>
            /// Per-row tallies filled by LoadSubmission and read by UpdateFoldersList; the counts
            /// start at zero for each new instance.
            /// </summary>
            private string folderPath;
            private int photoCount;
            private int validPhotoCount;
            private int noHashPhotoCount;

            //-----------------------------------------------------------

            public SourceFolder(string folderPath)
            {
                this.folderPath = folderPath;
            }

            //-----------------------------------------------------------

            public string FolderPath { get { return folderPath; } }

            public int PhotoCount
            {
                get { return photoCount; }
                set { photoCount = value; }
            }

            public int NoHashPhotoCount
            {
                get { return noHashPhotoCount; }
                set { noHashPhotoCount = value; }
            }

            public int ValidPhotoCount
            {
                get { return validPhotoCount; }
                set { validPhotoCount = value; }
            }
        }

        //-------------------------------------------------- Nested class

        // Represents a photo in a submission folder.
        private class PhotoDescriptor
        {
            /// <summary>
            /// filePath stays null until SearchPhotos finds a file with the same hash, which is
            /// what Found tests.
            /// </summary>
            private string filePath;
            private Photo photo;
            private bool valid;

            //-----------------------------------------------------------

            public PhotoDescriptor(Photo photo)
            {
                this.photo = photo;
                // Whether the source was valid is captured when the descriptor is created, so
                // GetValidPhotoCount uses the state from before the repair.
                this.valid = photo.IsSourceValid;
            }

            //-----------------------------------------------------------

            public string FilePath
            {
                get { return this.filePath; }
                set { this.filePath = value; }
            }

            public bool Valid { get { return this.valid; } }

            public bool Found { get { return this.filePath != null; } }

            //-----------------------------------------------------------

            public void Update()
            {
                // Descriptors that were not found leave the photo's source as it was.
                if (this.Found)
                {
                    ChangePhotoSourceController changeControler = 
                        this.photo.ChangeSource();
                    changeControler.Assign(this.FilePath);
                }
            }
        }

        //---------------------------------------------------------------
    }
}
