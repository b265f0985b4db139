/*
 * Wizard page that lets the user switch a stamp image on or off, pick its file and one of nine
 * alignments, and see the stamp drawn over each selected photo in turn. OnUpdateControls reads the
 * controller from the wizard state bag, and OnUpdateStateBag and OnNext write the choices back to
 * the controller's watermark options and to Settings. Each change calls UpdateContent, which
 * replaces any running worker thread with a new one. Guided by the UpdateMode flags, that worker
 * rescales the current photo, reloads the stamp file and composes the preview. Images reach the
 * picture box only through SetThumbnailImage on the UI thread, and FinalizeUpdateContent clears
 * the finished worker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Wizards {
    /// <summary>
    /// Wizard page to choose a stamp image and its alignment on the photos.
    /// </summary>
    public class WizardChooseStampControl : WizardStandardControl {
        private System.Windows.Forms.GroupBox stampGroup;
        private Gardatra.Windows.Forms.Themes.ThemeButton stampFileButton;
        private System.Windows.Forms.TextBox stampFileText;
        private System.Windows.Forms.CheckBox addStampCheck;
        private System.Windows.Forms.Label alignmentLabel;
        private System.Windows.Forms.ComboBox alignmentList;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private Gardatra.Windows.Forms.FormValidator validator;
        private Gardatra.Windows.Forms.CustomValidator fileIsValidValidator;
        private Gardatra.Windows.Forms.CustomValidator fileExistsValidator;
        private System.Windows.Forms.OpenFileDialog selectFileDialog;

        /// <summary>
        /// Set from the "Controller" state bag entry in OnUpdateControls; until then it is null,
        /// and InternalUpdateContent returns without drawing anything.
        /// </summary>
        private EditSubmissionController editSubmissionController = null;

        /// <summary>
        /// Wheel delta left over after whole notches of 120, carried into the next wheel event.
        /// </summary>
        private int mouseWheelDelta;
        private bool reverseWheelDirection;

        /// <summary>
        /// Refilled from the controller each time OnUpdateControls runs.
        /// </summary>
        private EditablePhotoInfoCollection photos;

        /// <summary>
        /// Index into photos; the wheel and the buttons may push it out of range, and only
        /// UpdatePhoto clamps it back.
        /// </summary>
        private int currentPhoto;

        // Object to be locked for thread synchronization, never reassign.
        private object imageLock = new object();
        /// <summary>
        /// Stamp loaded by UpdateWatermark on the worker thread; null when stamping is off or the
        /// file is missing or unreadable. This control owns it and disposes it.
        /// </summary>
        private Image watermarkImage;
        /// <summary>
        /// Copy of the current photo scaled to the display size; replaced under imageLock and
        /// disposed by this control.
        /// </summary>
        private Image currentImage;
        /// <summary>
        /// Worker running InternalUpdateContent; replaced under threadLock in UpdateContent and set
        /// back to null by FinalizeUpdateContent.
        /// </summary>
        private Thread thread;
        private object threadLock = new object();
        private ThumbnailBox afterPicture;
        private Label stampFileLabel;
        private Label label1;
        /// <summary>
        /// Flags telling the next worker which steps to run; written under threadLock just before
        /// that worker starts.
        /// </summary>
        private UpdateMode mode;

        private IContainer components = null;

        public WizardChooseStampControl()
            : this(null) {
        }

        public WizardChooseStampControl(IContainer container)
            : base(container) {
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// Besides the designer components, releases the two images this control created; the
        /// thumbnail shown in afterPicture is left to that control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();

                if (watermarkImage != null)
                    watermarkImage.Dispose();

                if (currentImage != null)
                    currentImage.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This property and the three below only forward to the base class; Browsable(false) hides
        /// them from the property browser.
        /// </summary>
        [Browsable(false)]
        public override string Title {
            get {
                return base.Title;
            }
            set {
                base.Title = value;
            }
        }

        [Browsable(false)]
        public override string Description {
            get {
                return base.Description;
            }
            set {
                base.Description = value;
            }
        }

        [Browsable(false)]
        public override Color TitleColor {
            get {
                return base.TitleColor;
            }
            set {
                base.TitleColor = value;
            }
        }

        [Browsable(false)]
        public override Color DescriptionColor {
            get {
                return base.DescriptionColor;
            }
            set {
                base.DescriptionColor = value;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            // Example: a leftover of 0 plus a delta of 180 gives 1 step and keeps 60, and a
            // further 60 then makes one more step with 0 left. DivRem truncates, so -180 gives -1
            // step and keeps -60.
            int steps = Math.DivRem(mouseWheelDelta + e.Delta, 120, out mouseWheelDelta);

            // Shall wheel direction be normal or reversed?
            if (reverseWheelDirection)
                steps *= -1;

            // Update current picture.
            if (steps != 0)
                currentPhoto += steps;

            // Runs even when no whole step was taken, so the preview is rebuilt on every wheel
            // event.
            UpdateContent(UpdateMode.Preview | UpdateMode.Photo);

            base.OnMouseWheel(e);
        }

        #region WizardControl members

        protected override void OnUpdateControls(WizardStateBagEventArgs e) {
            base.OnUpdateControls(e);

            // The cast throws if the state bag entry is not an EditSubmissionController.
            editSubmissionController = (EditSubmissionController)e.StateBag["Controller"];

            photos = editSubmissionController.GetSelectedPhotos();

            WatermarkOptions watermark = editSubmissionController.WatermarkOptions;

            addStampCheck.Checked = watermark.Enabled;
            stampGroup.Enabled = watermark.Enabled;
            // Only the text box gets the title-cased name; WatermarkOptions.FileName keeps the
            // path as stored. UpdateWatermark loads from this text, while the validators check the
            // stored path.
            stampFileText.Text = StringUtility.ToFirstLetterTitleCase(watermark.FileName);

            // ComboBox finds the assigned object among its items with Equals, so this new instance
            // picks one of the nine entries only if Alignment compares by value.
            alignmentList.SelectedItem = new Alignment(watermark.Alignment);

            // All three steps run because the photo list, stamp file and alignment may all have
            // changed since the page was last shown.
            UpdateContent(UpdateMode.All);
        }

        /// <summary>
        /// The file name is not written here, because stampFileButton_Click already stores it in
        /// the options. The fit mode is always set to Stretch.
        /// </summary>
        protected override void OnUpdateStateBag(WizardStateBagEventArgs e) {
            base.OnUpdateStateBag(e);

            WatermarkOptions watermark = editSubmissionController.WatermarkOptions;

            watermark.Enabled = addStampCheck.Checked;
            watermark.FitMode = WatermarkFitMode.Stretch;
            watermark.Alignment = ((Alignment)alignmentList.SelectedItem).Value;
        }

        protected override void OnNext(WizardCancelStateBagEventArgs e) {
            base.OnNext(e);

            // The OR keeps a cancel already set by the base class. The validators read
            // WatermarkOptions, not the controls on the page.
            e.Cancel |= !validator.Validate();

            if (!e.Cancel) {
                Settings settings = Settings.Handler;

                WatermarkOptions watermarkOptions = editSubmissionController.WatermarkOptions;

                // Save watermark settings.
                settings.SetBoolValue("WatermarkEnabled", watermarkOptions.Enabled);
                // Enums are stored below as their integer values.
                settings["WatermarkFile"] = watermarkOptions.FileName;
                settings.SetInt32Value("WatermarkFitMode", (int)watermarkOptions.FitMode);
                settings.SetInt32Value("WatermarkAlignment", (int)watermarkOptions.Alignment);
            }
        }

        #endregion

        /// <summary>
        /// Runs once from the constructor, after InitializeComponent has created the controls.
        /// </summary>
        private void Initialize() {

            DefaultTitle = Messages.Message[ResWizardEventStamp.Title];

            reverseWheelDirection = Settings.Handler.GetBoolValue("ReverseWheelDirection");

            UIHelper.SetCheckWidth(addStampCheck);

            // Nine entries in a three by three grid, top row first; MiddleCenter stays selected
            // until OnUpdateControls applies the saved alignment.
            alignmentList.Items.Add(new Alignment(ContentAlignment.TopLeft));
            alignmentList.Items.Add(new Alignment(ContentAlignment.TopCenter));
            alignmentList.Items.Add(new Alignment(ContentAlignment.TopRight));

            alignmentList.Items.Add(new Alignment(ContentAlignment.MiddleLeft));
            alignmentList.Items.Add(new Alignment(ContentAlignment.MiddleCenter));
            alignmentList.Items.Add(new Alignment(ContentAlignment.MiddleRight));

            alignmentList.Items.Add(new Alignment(ContentAlignment.BottomLeft));
            alignmentList.Items.Add(new Alignment(ContentAlignment.BottomCenter));
            alignmentList.Items.Add(new Alignment(ContentAlignment.BottomRight));

            alignmentList.SelectedItem = new Alignment(ContentAlignment.MiddleCenter);

            // Replaces the filter that InitializeComponent loaded from resources.
            selectFileDialog.Filter = ImageUtility.ImageFormatsFilterList;
        }

        private void UpdateContent(UpdateMode mode) {
            // Called on the UI thread by the page events and by OnUpdateControls.
            if (IsDisposed)
                return;

            // Force handle to be created.
            if (!IsHandleCreated) {
                // The worker calls Invoke and BeginInvoke on this control, and those need a window
                // handle even if the page has not been shown yet.
                CreateHandle();
            }

            // Holding threadLock, the previous worker is aborted and joined before a new one
            // starts, so two workers never share the image fields. Any exception from Abort or
            // Join is swallowed.
            lock (this.threadLock) {
                if (thread != null) {
                    try {
                        thread.Abort();
                        thread.Join();
                    } catch {
                    }
                }

                this.mode = mode;

                thread = new Thread(new ThreadStart(InternalUpdateContent));
                thread.Name = "UpdateStamp";
                thread.Start();
            }
        }

        [System.Runtime.Remoting.Messaging.OneWay()]
        private void InternalUpdateContent() {
            // Without a controller there is nothing to preview; no FinalizeUpdateContent is queued
            // in this case.
            if (this.editSubmissionController == null)
                return;

            // Stays true unless every step finishes. After a failure other than a cancel, the
            // loading thumbnail is set once more, and FinalizeUpdateContent is still queued.
            bool showAsAlmeLor = true;

            try {
                SetThumbnailImage(this.afterPicture, this.GetStateThumbnail(Messages.Message[ResWizardEventFolder.Loading]));

                // Order matters: the photo is rescaled and the stamp reloaded before UpdatePreview
                // draws them together.
                if ((mode & UpdateMode.Photo) != 0)
                    UpdatePhoto();

                if ((mode & UpdateMode.Watermark) != 0)
                    UpdateWatermark();

                if ((mode & UpdateMode.Preview) != 0)
                    UpdatePreview();

                showAsAlmeLor = false;
            } catch (Exception ex) {
                // A canceled update returns at once and queues no FinalizeUpdateContent.
                if (ExceptionUtility.IsCanceled(ex)) {
                    return;
                }
            } catch {
            }

            if (showAsAlmeLor) {
                SetThumbnailImage(this.afterPicture, this.GetStateThumbnail(Messages.Message[ResWizardEventFolder.Loading]));
            }

            if (!this.IsDisposed)
                BeginInvoke(new VoidDelegate(FinalizeUpdateContent));
        }

        private delegate void SetThumbnailImageDelegate(ThumbnailBox pictureBox, Image image);
        [System.Runtime.Remoting.Messaging.OneWay()]
        private void SetThumbnailImage(ThumbnailBox pictureBox, Image image) {
            if (this.InvokeRequired && !this.IsDisposed) {
                this.Invoke(new SetThumbnailImageDelegate(this.SetThumbnailImage), pictureBox, image);
            } else {
                System.Drawing.Image old;

                lock (pictureBox) {
                    old = pictureBox.Image;
                    pictureBox.Image = image;
                    pictureBox.Refresh();
                }

                if (old != null && old != image)
                    old.Dispose();
            }
        }

        [System.Runtime.Remoting.Messaging.OneWay()]
        private void FinalizeUpdateContent() {
            Thread temporary;
            lock (this.threadLock) {
                temporary = this.thread;
                // A worker still running may have been started after this call was queued and
                // may be waiting on the UI thread, so it is left in place.
                if (temporary != null && temporary.IsAlive)
                    return;
                this.thread = null;
            }

            if (temporary != null) {
                try {
                    temporary.Join();
                } catch {
                }
            }
        }

        [Flags]
        private enum UpdateMode {
            None = 0,
            Preview = 1,
            Photo = 2,
            Watermark = 4,
            All = Preview | Photo | Watermark
        }

        /// <summary>
        /// Draws the text centred on the default thumbnail, scaled to the box's best size. Example:
        /// a 160x120 bitmap and a 60x14 text put the text at (50, 53).
        /// </summary>
        private Image GetStateThumbnail(string text) {
            Bitmap bitmap = new Bitmap(Constants.DefaultThumbnail, this.GetThumbnailSize());

            using (Graphics graphics = Graphics.FromImage(bitmap)) {
                SizeF sizeF = graphics.MeasureString(text, SystemInformation.MenuFont);
                PointF pointF = new PointF((bitmap.Width - sizeF.Width) / 2, (bitmap.Height - sizeF.Height) / 2);

                graphics.DrawString(text, SystemInformation.MenuFont, SystemBrushes.WindowText, pointF);
            }

            return bitmap;
        }

        /// <summary>
        /// Returns silently when no photo is loaded, so the loading thumbnail stays on screen.
        /// </summary>
        private void UpdatePreview() {
            if (currentImage == null)
                return;

            // Full-size copy of the scaled photo, so currentImage stays unmarked for the next
            // alignment or stamp change.
            Image preview = new Bitmap(currentImage.Width, currentImage.Height);

            using (Graphics graphics = Graphics.FromImage(preview)) {
                graphics.DrawImageUnscaled(currentImage, 0, 0);

                Rectangle rectangle = new Rectangle(Point.Empty, preview.Size);

                if (watermarkImage != null) {
                    // Get correct alignment.
                    ContentAlignment alignment = ((Alignment)alignmentList.SelectedItem).Value;

                    // Get coordinates for destination.
                    FitData data = ImageUtility.FitIn(watermarkImage.Size, rectangle, alignment);

                    // Draw picture with transparency.
                    graphics.DrawImage(watermarkImage, data.Destination, 0, 0, watermarkImage.Width, watermarkImage.Height, GraphicsUnit.Pixel);
                }

                // The preview bitmap is not disposed here; SetThumbnailImage hands it to the
                // picture box.
                SetThumbnailImage(this.afterPicture, preview);
            }
        }

        private void UpdatePhoto() {
            // Example: with 5 photos an index of 7 becomes 4 and -1 becomes 0. Previous is then
            // disabled on the first photo and Next on the last.
            if (currentPhoto < 0)
                currentPhoto = 0;
            else if (currentPhoto >= photos.Count)
                currentPhoto = photos.Count - 1;

            buttonPrevious.Enabled = (currentPhoto != 0);
            buttonNext.Enabled = (currentPhoto != photos.Count - 1);

            using (ImageStorage imageStorage = photos[currentPhoto].GetImageStorage()) {
                Image image = imageStorage.Image;

                // Target size for a landscape photo; for a portrait photo width and height are
                // swapped, so a 640x480 display size gives 480x640.
                Rectangle desource = new Rectangle(Point.Empty, Constants.DisplayJpegSize);

                // Find dimensions of destination rectangle
                if (image.Width < image.Height)
                    desource = new Rectangle(0, 0, desource.Height, desource.Width);

                FitData data = ImageUtility.StretchIn(image.Size, desource);

                // The lock keeps other readers of currentImage from seeing the disposed image
                // while it is swapped. The using block disposes the storage once the scaled copy
                // is made.
                lock (this.imageLock) {
                    // Dispose previous image.
                    if (this.currentImage != null)
                        this.currentImage.Dispose();

                    // Create a fitting image.
                    this.currentImage = new Bitmap(image, data.Destination.Size);
                }
            }
        }

        /// <summary>
        /// The old stamp is always dropped first, so unchecking the box or choosing a bad file
        /// leaves the preview showing the photo alone.
        /// </summary>
        private void UpdateWatermark() {
            // Dispose the old image
            if (watermarkImage != null)
                watermarkImage.Dispose();
            watermarkImage = null;

            string fileName = stampFileText.Text;

            // Load new image if text is not empty and it exists.
            if (addStampCheck.Checked && File.Exists(fileName)) {
                // Import color image.
                try {
                    watermarkImage = Image.FromFile(fileName);
                } catch {
                    // If the image is of unkown format, ignore it.
                }
            }
        }

        private Size GetThumbnailSize() {
            // Locks the same picture box object that SetThumbnailImage locks while swapping its
            // image.
            lock (this.afterPicture) {
                return this.afterPicture.BestSize;
            }
        }

        #region Events

        private void addStampCheck_CheckedChanged(object sender, EventArgs e) {
            this.stampGroup.Enabled = this.addStampCheck.Checked;

            // The stamp is reloaded because UpdateWatermark only loads it while the box is
            // checked.
            UpdateContent(UpdateMode.Preview | UpdateMode.Watermark);
        }

        private void stampFileButton_Click(object sender, EventArgs e) {
            // The dialog opens on the stored file. On OK the path goes into the options first, and
            // the text box only shows it.
            this.selectFileDialog.FileName = editSubmissionController.WatermarkOptions.FileName;

            if (this.selectFileDialog.ShowDialog(this) == DialogResult.OK) {
                string fileName = selectFileDialog.FileName;

                editSubmissionController.WatermarkOptions.FileName = fileName;
                this.stampFileText.Text = StringUtility.ToFirstLetterTitleCase(fileName);

                UpdateContent(UpdateMode.Preview | UpdateMode.Watermark);
            }
        }

        private void control_ValueChanged(object sender, EventArgs e) {
            // Wired to the alignment list; only the preview needs redrawing.
            this.UpdateContent(UpdateMode.Preview);
        }

        private void buttonPrevious_Click(object sender, EventArgs e) {
            // The index may go below zero here; UpdatePhoto clamps it on the worker.
            currentPhoto--;
            this.UpdateContent(UpdateMode.Preview | UpdateMode.Photo);
        }

        private void buttonNext_Click(object sender, EventArgs e) {
            currentPhoto++;
            this.UpdateContent(UpdateMode.Preview | UpdateMode.Photo);
        }

        private void fileIsValidValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e) {
            // Checked only while stamping is enabled; otherwise IsValid is left as the validator
            // set it. A null or empty name fails.
            if (editSubmissionController.WatermarkOptions.Enabled) {
                string fileName = editSubmissionController.WatermarkOptions.FileName;
                e.IsValid = fileName != null && fileName.Length != 0;
            }
        }

        private void fileExistsValidator_Validating(object sender, ValidationEventArgs e) {
            if (editSubmissionController.WatermarkOptions.Enabled) {
                string fileName = editSubmissionController.WatermarkOptions.FileName;
                // The file must exist and be a format that ImageFormat.FromFile does not report as
                // Unknown.
                e.IsValid = File.Exists(fileName) && ImageFormat.FromFile(fileName) != ImageFormat.Unknown;
            }
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChooseStampControl));
            this.stampGroup = new System.Windows.Forms.GroupBox();
            this.alignmentList = new System.Windows.Forms.ComboBox();
            this.stampFileText = new System.Windows.Forms.TextBox();
            this.stampFileLabel = new System.Windows.Forms.Label();
            this.stampFileButton = new Gardatra.Windows.Forms.Themes.ThemeButton();
            this.alignmentLabel = new System.Windows.Forms.Label();
            this.addStampCheck = new System.Windows.Forms.CheckBox();
            this.afterPicture = new AlmeLor.Client.Controls.ThumbnailBox();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.selectFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
            this.fileIsValidValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.fileExistsValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.stampGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileIsValidValidator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileExistsValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // stampGroup
            // 
            this.stampGroup.AccessibleDescription = resources.GetString("stampGroup.AccessibleDescription");
            this.stampGroup.AccessibleName = resources.GetString("stampGroup.AccessibleName");
            this.stampGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stampGroup.Anchor")));
            this.stampGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stampGroup.BackgroundImage")));
            this.stampGroup.Controls.Add(this.alignmentList);
            this.stampGroup.Controls.Add(this.stampFileText);
            this.stampGroup.Controls.Add(this.stampFileLabel);
            this.stampGroup.Controls.Add(this.stampFileButton);
            this.stampGroup.Controls.Add(this.alignmentLabel);
            this.stampGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stampGroup.Dock")));
            this.stampGroup.Enabled = ((bool)(resources.GetObject("stampGroup.Enabled")));
            this.stampGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stampGroup.Font = ((System.Drawing.Font)(resources.GetObject("stampGroup.Font")));
            this.stampGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stampGroup.ImeMode")));
            this.stampGroup.Location = ((System.Drawing.Point)(resources.GetObject("stampGroup.Location")));
            this.stampGroup.Name = "stampGroup";
            this.stampGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stampGroup.RightToLeft")));
            this.stampGroup.Size = ((System.Drawing.Size)(resources.GetObject("stampGroup.Size")));
            this.stampGroup.TabIndex = ((int)(resources.GetObject("stampGroup.TabIndex")));
            this.stampGroup.TabStop = false;
            this.stampGroup.Text = resources.GetString("stampGroup.Text");
            this.stampGroup.Visible = ((bool)(resources.GetObject("stampGroup.Visible")));
            // 
            // alignmentList
            // 
            this.alignmentList.AccessibleDescription = resources.GetString("alignmentList.AccessibleDescription");
            this.alignmentList.AccessibleName = resources.GetString("alignmentList.AccessibleName");
            this.alignmentList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("alignmentList.Anchor")));
            this.alignmentList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("alignmentList.BackgroundImage")));
            this.alignmentList.DisplayMember = "DisplayName";
            this.alignmentList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("alignmentList.Dock")));
            this.alignmentList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alignmentList.Enabled = ((bool)(resources.GetObject("alignmentList.Enabled")));
            this.alignmentList.Font = ((System.Drawing.Font)(resources.GetObject("alignmentList.Font")));
            this.alignmentList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("alignmentList.ImeMode")));
            this.alignmentList.IntegralHeight = ((bool)(resources.GetObject("alignmentList.IntegralHeight")));
            this.alignmentList.ItemHeight = ((int)(resources.GetObject("alignmentList.ItemHeight")));
            this.alignmentList.Location = ((System.Drawing.Point)(resources.GetObject("alignmentList.Location")));
            this.alignmentList.MaxDropDownItems = ((int)(resources.GetObject("alignmentList.MaxDropDownItems")));
            this.alignmentList.MaxLength = ((int)(resources.GetObject("alignmentList.MaxLength")));
            this.alignmentList.Name = "alignmentList";
            this.alignmentList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("alignmentList.RightToLeft")));
            this.alignmentList.Size = ((System.Drawing.Size)(resources.GetObject("alignmentList.Size")));
            this.alignmentList.TabIndex = ((int)(resources.GetObject("alignmentList.TabIndex")));
            this.alignmentList.Text = resources.GetString("alignmentList.Text");
            this.alignmentList.Visible = ((bool)(resources.GetObject("alignmentList.Visible")));
            this.alignmentList.SelectedIndexChanged += new System.EventHandler(this.control_ValueChanged);
            // 
            // stampFileText
            // 
            this.stampFileText.AccessibleDescription = resources.GetString("stampFileText.AccessibleDescription");
            this.stampFileText.AccessibleName = resources.GetString("stampFileText.AccessibleName");
            this.stampFileText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stampFileText.Anchor")));
            this.stampFileText.AutoSize = ((bool)(resources.GetObject("stampFileText.AutoSize")));
            this.stampFileText.BackColor = System.Drawing.SystemColors.ControlLight;
            this.stampFileText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stampFileText.BackgroundImage")));
            this.stampFileText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stampFileText.Dock")));
            this.stampFileText.Enabled = ((bool)(resources.GetObject("stampFileText.Enabled")));
            this.stampFileText.Font = ((System.Drawing.Font)(resources.GetObject("stampFileText.Font")));
            this.stampFileText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stampFileText.ImeMode")));
            this.stampFileText.Location = ((System.Drawing.Point)(resources.GetObject("stampFileText.Location")));
            this.stampFileText.MaxLength = ((int)(resources.GetObject("stampFileText.MaxLength")));
            this.stampFileText.Multiline = ((bool)(resources.GetObject("stampFileText.Multiline")));
            this.stampFileText.Name = "stampFileText";
            this.stampFileText.PasswordChar = ((char)(resources.GetObject("stampFileText.PasswordChar")));
            this.stampFileText.ReadOnly = true;
            this.stampFileText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stampFileText.RightToLeft")));
            this.stampFileText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("stampFileText.ScrollBars")));
            this.stampFileText.Size = ((System.Drawing.Size)(resources.GetObject("stampFileText.Size")));
            this.stampFileText.TabIndex = ((int)(resources.GetObject("stampFileText.TabIndex")));
            this.stampFileText.TabStop = false;
            this.stampFileText.Text = resources.GetString("stampFileText.Text");
            this.stampFileText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stampFileText.TextAlign")));
            this.stampFileText.Visible = ((bool)(resources.GetObject("stampFileText.Visible")));
            this.stampFileText.WordWrap = ((bool)(resources.GetObject("stampFileText.WordWrap")));
            // 
            // stampFileLabel
            // 
            this.stampFileLabel.AccessibleDescription = resources.GetString("stampFileLabel.AccessibleDescription");
            this.stampFileLabel.AccessibleName = resources.GetString("stampFileLabel.AccessibleName");
            this.stampFileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stampFileLabel.Anchor")));
            this.stampFileLabel.AutoSize = ((bool)(resources.GetObject("stampFileLabel.AutoSize")));
            this.stampFileLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stampFileLabel.Dock")));
            this.stampFileLabel.Enabled = ((bool)(resources.GetObject("stampFileLabel.Enabled")));
            this.stampFileLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stampFileLabel.Font = ((System.Drawing.Font)(resources.GetObject("stampFileLabel.Font")));
            this.stampFileLabel.Image = ((System.Drawing.Image)(resources.GetObject("stampFileLabel.Image")));
            this.stampFileLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stampFileLabel.ImageAlign")));
            this.stampFileLabel.ImageIndex = ((int)(resources.GetObject("stampFileLabel.ImageIndex")));
            this.stampFileLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stampFileLabel.ImeMode")));
            this.stampFileLabel.Location = ((System.Drawing.Point)(resources.GetObject("stampFileLabel.Location")));
            this.stampFileLabel.Name = "stampFileLabel";
            this.stampFileLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stampFileLabel.RightToLeft")));
            this.stampFileLabel.Size = ((System.Drawing.Size)(resources.GetObject("stampFileLabel.Size")));
            this.stampFileLabel.TabIndex = ((int)(resources.GetObject("stampFileLabel.TabIndex")));
            this.stampFileLabel.Text = resources.GetString("stampFileLabel.Text");
            this.stampFileLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stampFileLabel.TextAlign")));
            this.stampFileLabel.UseMnemonic = false;
            this.stampFileLabel.Visible = ((bool)(resources.GetObject("stampFileLabel.Visible")));
            // 
            // stampFileButton
            // 
            this.stampFileButton.AccessibleDescription = resources.GetString("stampFileButton.AccessibleDescription");
            this.stampFileButton.AccessibleName = resources.GetString("stampFileButton.AccessibleName");
            this.stampFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stampFileButton.Anchor")));
            this.stampFileButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stampFileButton.BackgroundImage")));
            this.stampFileButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stampFileButton.Dock")));
            this.stampFileButton.Enabled = ((bool)(resources.GetObject("stampFileButton.Enabled")));
            this.stampFileButton.Font = ((System.Drawing.Font)(resources.GetObject("stampFileButton.Font")));
            this.stampFileButton.Image = ((System.Drawing.Image)(resources.GetObject("stampFileButton.Image")));
            this.stampFileButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stampFileButton.ImageAlign")));
            this.stampFileButton.ImageIndex = ((int)(resources.GetObject("stampFileButton.ImageIndex")));
            this.stampFileButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stampFileButton.ImeMode")));
            this.stampFileButton.Location = ((System.Drawing.Point)(resources.GetObject("stampFileButton.Location")));
            this.stampFileButton.Name = "stampFileButton";
            this.stampFileButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stampFileButton.RightToLeft")));
            this.stampFileButton.Size = ((System.Drawing.Size)(resources.GetObject("stampFileButton.Size")));
            this.stampFileButton.TabIndex = ((int)(resources.GetObject("stampFileButton.TabIndex")));
            this.stampFileButton.Text = resources.GetString("stampFileButton.Text");
            this.stampFileButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stampFileButton.TextAlign")));
            this.stampFileButton.Visible = ((bool)(resources.GetObject("stampFileButton.Visible")));
            this.stampFileButton.Click += new System.EventHandler(this.stampFileButton_Click);
            // 
            // alignmentLabel
            // 
            this.alignmentLabel.AccessibleDescription = resources.GetString("alignmentLabel.AccessibleDescription");
            this.alignmentLabel.AccessibleName = resources.GetString("alignmentLabel.AccessibleName");
            this.alignmentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("alignmentLabel.Anchor")));
            this.alignmentLabel.AutoSize = ((bool)(resources.GetObject("alignmentLabel.AutoSize")));
            this.alignmentLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("alignmentLabel.Dock")));
            this.alignmentLabel.Enabled = ((bool)(resources.GetObject("alignmentLabel.Enabled")));
            this.alignmentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.alignmentLabel.Font = ((System.Drawing.Font)(resources.GetObject("alignmentLabel.Font")));
            this.alignmentLabel.Image = ((System.Drawing.Image)(resources.GetObject("alignmentLabel.Image")));
            this.alignmentLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("alignmentLabel.ImageAlign")));
            this.alignmentLabel.ImageIndex = ((int)(resources.GetObject("alignmentLabel.ImageIndex")));
            this.alignmentLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("alignmentLabel.ImeMode")));
            this.alignmentLabel.Location = ((System.Drawing.Point)(resources.GetObject("alignmentLabel.Location")));
            this.alignmentLabel.Name = "alignmentLabel";
            this.alignmentLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("alignmentLabel.RightToLeft")));
            this.alignmentLabel.Size = ((System.Drawing.Size)(resources.GetObject("alignmentLabel.Size")));
            this.alignmentLabel.TabIndex = ((int)(resources.GetObject("alignmentLabel.TabIndex")));
            this.alignmentLabel.Text = resources.GetString("alignmentLabel.Text");
            this.alignmentLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("alignmentLabel.TextAlign")));
            this.alignmentLabel.UseMnemonic = false;
            this.alignmentLabel.Visible = ((bool)(resources.GetObject("alignmentLabel.Visible")));
            // 
            // addStampCheck
            // 
            this.addStampCheck.AccessibleDescription = resources.GetString("addStampCheck.AccessibleDescription");
            this.addStampCheck.AccessibleName = resources.GetString("addStampCheck.AccessibleName");
            this.addStampCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addStampCheck.Anchor")));
            this.addStampCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("addStampCheck.Appearance")));
            this.addStampCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addStampCheck.BackgroundImage")));
            this.addStampCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addStampCheck.CheckAlign")));
            this.addStampCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addStampCheck.Dock")));
            this.addStampCheck.Enabled = ((bool)(resources.GetObject("addStampCheck.Enabled")));
            this.addStampCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addStampCheck.FlatStyle")));
            this.addStampCheck.Font = ((System.Drawing.Font)(resources.GetObject("addStampCheck.Font")));
            this.addStampCheck.Image = ((System.Drawing.Image)(resources.GetObject("addStampCheck.Image")));
            this.addStampCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addStampCheck.ImageAlign")));
            this.addStampCheck.ImageIndex = ((int)(resources.GetObject("addStampCheck.ImageIndex")));
            this.addStampCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addStampCheck.ImeMode")));
            this.addStampCheck.Location = ((System.Drawing.Point)(resources.GetObject("addStampCheck.Location")));
            this.addStampCheck.Name = "addStampCheck";
            this.addStampCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addStampCheck.RightToLeft")));
            this.addStampCheck.Size = ((System.Drawing.Size)(resources.GetObject("addStampCheck.Size")));
            this.addStampCheck.TabIndex = ((int)(resources.GetObject("addStampCheck.TabIndex")));
            this.addStampCheck.Text = resources.GetString("addStampCheck.Text");
            this.addStampCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addStampCheck.TextAlign")));
            this.addStampCheck.Visible = ((bool)(resources.GetObject("addStampCheck.Visible")));
            this.addStampCheck.CheckedChanged += new System.EventHandler(this.addStampCheck_CheckedChanged);
            // 
            // afterPicture
            // 
            this.afterPicture.AccessibleDescription = resources.GetString("afterPicture.AccessibleDescription");
            this.afterPicture.AccessibleName = resources.GetString("afterPicture.AccessibleName");
            this.afterPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("afterPicture.Anchor")));
            this.afterPicture.AutoScroll = ((bool)(resources.GetObject("afterPicture.AutoScroll")));
            this.afterPicture.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("afterPicture.AutoScrollMargin")));
            this.afterPicture.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("afterPicture.AutoScrollMinSize")));
            this.afterPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("afterPicture.BackgroundImage")));
            this.afterPicture.BorderColor = System.Drawing.SystemColors.Control;
            this.afterPicture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("afterPicture.Dock")));
            this.afterPicture.Enabled = ((bool)(resources.GetObject("afterPicture.Enabled")));
            this.afterPicture.Font = ((System.Drawing.Font)(resources.GetObject("afterPicture.Font")));
            this.afterPicture.Image = null;
            this.afterPicture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("afterPicture.ImeMode")));
            this.afterPicture.Location = ((System.Drawing.Point)(resources.GetObject("afterPicture.Location")));
            this.afterPicture.Margin = 4;
            this.afterPicture.Name = "afterPicture";
            this.afterPicture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("afterPicture.RightToLeft")));
            this.afterPicture.Size = ((System.Drawing.Size)(resources.GetObject("afterPicture.Size")));
            this.afterPicture.TabIndex = ((int)(resources.GetObject("afterPicture.TabIndex")));
            this.afterPicture.Visible = ((bool)(resources.GetObject("afterPicture.Visible")));
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.AccessibleDescription = resources.GetString("buttonPrevious.AccessibleDescription");
            this.buttonPrevious.AccessibleName = resources.GetString("buttonPrevious.AccessibleName");
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonPrevious.Anchor")));
            this.buttonPrevious.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPrevious.BackgroundImage")));
            this.buttonPrevious.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonPrevious.Dock")));
            this.buttonPrevious.Enabled = ((bool)(resources.GetObject("buttonPrevious.Enabled")));
            this.buttonPrevious.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonPrevious.FlatStyle")));
            this.buttonPrevious.Font = ((System.Drawing.Font)(resources.GetObject("buttonPrevious.Font")));
            this.buttonPrevious.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrevious.Image")));
            this.buttonPrevious.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPrevious.ImageAlign")));
            this.buttonPrevious.ImageIndex = ((int)(resources.GetObject("buttonPrevious.ImageIndex")));
            this.buttonPrevious.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonPrevious.ImeMode")));
            this.buttonPrevious.Location = ((System.Drawing.Point)(resources.GetObject("buttonPrevious.Location")));
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonPrevious.RightToLeft")));
            this.buttonPrevious.Size = ((System.Drawing.Size)(resources.GetObject("buttonPrevious.Size")));
            this.buttonPrevious.TabIndex = ((int)(resources.GetObject("buttonPrevious.TabIndex")));
            this.buttonPrevious.Text = resources.GetString("buttonPrevious.Text");
            this.buttonPrevious.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPrevious.TextAlign")));
            this.buttonPrevious.Visible = ((bool)(resources.GetObject("buttonPrevious.Visible")));
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.AccessibleDescription = resources.GetString("buttonNext.AccessibleDescription");
            this.buttonNext.AccessibleName = resources.GetString("buttonNext.AccessibleName");
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonNext.Anchor")));
            this.buttonNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNext.BackgroundImage")));
            this.buttonNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonNext.Dock")));
            this.buttonNext.Enabled = ((bool)(resources.GetObject("buttonNext.Enabled")));
            this.buttonNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonNext.FlatStyle")));
            this.buttonNext.Font = ((System.Drawing.Font)(resources.GetObject("buttonNext.Font")));
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.ImageAlign")));
            this.buttonNext.ImageIndex = ((int)(resources.GetObject("buttonNext.ImageIndex")));
            this.buttonNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonNext.ImeMode")));
            this.buttonNext.Location = ((System.Drawing.Point)(resources.GetObject("buttonNext.Location")));
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonNext.RightToLeft")));
            this.buttonNext.Size = ((System.Drawing.Size)(resources.GetObject("buttonNext.Size")));
            this.buttonNext.TabIndex = ((int)(resources.GetObject("buttonNext.TabIndex")));
            this.buttonNext.Text = resources.GetString("buttonNext.Text");
            this.buttonNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.TextAlign")));
            this.buttonNext.Visible = ((bool)(resources.GetObject("buttonNext.Visible")));
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // selectFileDialog
            // 
            this.selectFileDialog.Filter = resources.GetString("selectFileDialog.Filter");
            this.selectFileDialog.Title = resources.GetString("selectFileDialog.Title");
            // 
            // validator
            // 
            this.validator.ControlToValidate = this;
            // 
            // fileIsValidValidator
            // 
            this.fileIsValidValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.fileIsValidValidator.ControlToValidate = this.stampFileText;
            this.fileIsValidValidator.Text = resources.GetString("fileIsValidValidator.Text");
            this.fileIsValidValidator.Title = resources.GetString("fileIsValidValidator.Title");
            this.fileIsValidValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.fileIsValidValidator_Validating);
            // 
            // fileExistsValidator
            // 
            this.fileExistsValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.fileExistsValidator.ControlToValidate = this.stampFileText;
            this.fileExistsValidator.Text = resources.GetString("fileExistsValidator.Text");
            this.fileExistsValidator.Title = resources.GetString("fileExistsValidator.Title");
            this.fileExistsValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.fileExistsValidator_Validating);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.UseMnemonic = false;
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // WizardChooseStampControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BannerResource = resources.GetString("$this.BannerResource");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.addStampCheck);
            this.Controls.Add(this.stampGroup);
            this.Controls.Add(this.afterPicture);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Description = resources.GetString("$this.Description");
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardChooseStampControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.Controls.SetChildIndex(this.buttonNext, 0);
            this.Controls.SetChildIndex(this.buttonPrevious, 0);
            this.Controls.SetChildIndex(this.afterPicture, 0);
            this.Controls.SetChildIndex(this.stampGroup, 0);
            this.Controls.SetChildIndex(this.addStampCheck, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.stampGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileIsValidValidator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileExistsValidator)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
