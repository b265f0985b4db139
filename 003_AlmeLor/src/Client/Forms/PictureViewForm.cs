/*
 * Shows the photos of one container (an event or a submission) one at a time, with a header for
 * the current photo, a toolbar for moving, downloading and editing, and a delayed background load
 * of the full source image. Show fills the sorted list, picks the start index and restores the
 * saved window bounds. Every move goes through SetPhotoIndex: it stops the timer and any loader
 * thread, picks a displayable photo, shows the best image at hand, and starts the timer when a
 * source load is pending. When the timer fires, TimeoutCallback starts LoadCurrentPhoto on its own
 * thread, and that thread posts the result back to UpdateImage through BeginInvoke. The photo list
 * is guarded by lock(this), and loadPhotoEvent lets only one caller at a time start or stop the
 * loader thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Gardatra.Collections;
using Gardatra.Configuration;
using Gardatra.Diagnostics;
using Gardatra.Drawing;
using Gardatra.Net;
using Gardatra.Threading;
using Gardatra.Windows.Forms;
using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Collections;

using AlmeLor.Client.Controls;
using AlmeLor.Client.Controls.Menus;
using AlmeLor.Client.Controls.PropertySheets;
using AlmeLor.Client.Helpers;

using AlmeLor.Configuration;

namespace AlmeLor.Client.Forms {
  public class PictureViewForm : System.Windows.Forms.Form {
    /// <summary>
    /// Last bounds seen while the window was in Normal state; OnClosed saves them for the
    /// container, and Rectangle.Empty means there is nothing to save.
    /// </summary>
    private Rectangle normalSizeBounds = Rectangle.Empty;
    /// <summary>
    /// Quality of the image GetBestImage last returned, written through out parameters on both the
    /// UI thread and the loader thread; UpdateImage shows a status text only when it is None or
    /// ThumbnailNormal.
    /// </summary>
    private QualityLevel imageType = QualityLevel.None;

    /// <summary>
    /// Null while disconnected and replaced as a whole on reload; always read and swapped under
    /// lock(this).
    /// </summary>
    private SortedPhotoCollection photos;
    private IPhotoContainer container;
    /// <summary>
    /// Kept apart from container so UpdateConnectionState can find the container again by id in a
    /// new session.
    /// </summary>
    private Guid containerId;

    private Context context = Context.Current;

    private int currentPhotoIndex;
    /// <summary>
    /// Part of the wheel delta smaller than one 120-unit notch, carried over to the next wheel
    /// event.
    /// </summary>
    private int mouseWheelDelta;
    private bool reverseWheelDirection;

    /// <summary>
    /// Starts signalled. Code that starts or stops the loader waits on it and then resets it; the
    /// new loader thread sets it again once it runs, so no one can abort a thread that has not
    /// started yet.
    /// </summary>
    private ManualResetEvent loadPhotoEvent = new ManualResetEvent(true);
    private Thread loadPhotoThread;
    /// <summary>
    /// Fires TimeoutCallback 2500 ms after it is started; SetPhotoIndex stops it on every move and
    /// starts it again only when a source load is pending.
    /// </summary>
    private TimeoutEvent timeout;

    private System.ComponentModel.IContainer components;
    private Gardatra.Windows.Forms.ToolBarEx toolBar;
    private System.Windows.Forms.ToolBarButton buttonPrevious;
    private System.Windows.Forms.ToolBarButton buttonNext;
    private System.Windows.Forms.ToolBarButton buttonSeparator1;
    private System.Windows.Forms.ToolBarButton buttonSeparator2;
    private System.Windows.Forms.ToolBarButton buttonHelp;
    private System.Windows.Forms.ToolBarButton buttonSlideshow;
    private System.Windows.Forms.ToolBarButton buttonDownload;
    private System.Windows.Forms.ToolBarButton buttonEdit;
    private Gardatra.Windows.Forms.TasksHeaderControl viewHeader;
    private System.Windows.Forms.Panel panel;
    private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
    private PictureEx picture;
    private System.Windows.Forms.ToolBarButton buttonRepair;
    private System.Windows.Forms.ContextMenu repairMenu;
    private System.Windows.Forms.MenuItem repairPhotoMenu;
    private System.Windows.Forms.MenuItem repairEventMenu;
    private Gardatra.Windows.Forms.FileAssociationContextMenu fileAssociationContextMenu;
    private AlmeLor.Client.Controls.Menus.ToolBarSizeContextMenu toolBarSizeMenu;
    private System.Windows.Forms.ToolTip toolTip;
    private Gardatra.Windows.Forms.AlphaImageList largeImageList;
    private Gardatra.Windows.Forms.AlphaImageList smallImageList;
    private Gardatra.Windows.Forms.AlphaImageList largeHotImageList;
    private Gardatra.Windows.Forms.AlphaImageList smallHotImageList;
    private System.Windows.Forms.Splitter splitter;
    private AlmeLor.Client.Forms.FullscreenViewForm slideshowForm;

    /// <summary>
    /// Initialize must follow InitializeComponent because it sets up the controls the designer
    /// creates; nothing is loaded until Show is called.
    /// </summary>
    public PictureViewForm(IPhotoContainer container) {
      InitializeComponent();
      Initialize();

      this.container = container;
      containerId = container.Id;
    }

    private void Initialize() {
      timeout = new TimeoutEvent(TimeSpan.FromMilliseconds(2500), new EventHandler(TimeoutCallback));

      viewHeader.BackColor = UIColors.HeaderLeft;
      viewHeader.GradientBackColor = UIColors.HeaderRight;
      viewHeader.ForeColor = UIColors.HeaderText;
      viewHeader.DetailNameColor = UIColors.HeaderDetailName;
      viewHeader.LinkColor = UIColors.HeaderLink;
      viewHeader.ActiveLinkColor = UIColors.HeaderLink;
      viewHeader.DisabledLinkColor = UIColors.HeaderDisabledLink;
      viewHeader.VisitedLinkColor = UIColors.HeaderVisitedLink;

      Settings settings = Settings.Handler;

      // toolbar is sized visually
      this.toolBar.ButtonSize = Size.Empty;

      // The stored toolbar mode is an int cast back to the flags enum; UpdateToolBarMode applies
      // it straight away.
      this.toolBarSizeMenu = new ToolBarSizeContextMenu(components, (ToolBarMode)settings.GetInt32Value("BrowserToolBarMode"), ToolBarOptions.All);
      this.toolBarSizeMenu.ToolBarSizeChanged += new EventHandler(toolBarSizeMenu_ToolBarSizeChanged);
      this.UpdateToolBarMode();

      picture.DefaultImage = Constants.DefaultThumbnail;
      picture.MaximumStretchRatio = settings.GetDoubleValue("MaximumStretchRatio");

      reverseWheelDirection = settings.GetBoolValue("ReverseWheelDirection");

      // Both handlers are removed again in Dispose.
      context.SessionStateChanged += new SessionStateEventHandler(Current_SessionStateChanged);
      ImageFileAssociations.DefaultAssociationChanged += new EventHandler(ImageFileAssociations_DefaultAssociationChanged);

      // The saved header size is set first, so UpdateHeaderLimits then clamps the split position
      // to the current panel.
      HeaderSize = settings.GetInt32Value("BrowserHeaderSize");
      UpdateHeaderLimits();
    }

    protected override void Dispose(bool disposing) {
      if(disposing) {
        if(components != null) {
          components.Dispose();
          components = null;
        }
        if(fileAssociationContextMenu != null) {
          fileAssociationContextMenu.Dispose();
          fileAssociationContextMenu = null;
        }

        // The handlers of this static event and the session event keep the form reachable, so they
        // are removed here. A new delegate for the same target and method compares equal, so -=
        // finds the one that was added.
        ImageFileAssociations.DefaultAssociationChanged -= new EventHandler(ImageFileAssociations_DefaultAssociationChanged);
        context.SessionStateChanged -= new SessionStateEventHandler(Current_SessionStateChanged);
      }
      base.Dispose(disposing);
    }

    public Photo CurrentPhoto {
      get {
        // Locks out UpdateList, PrepareContainer and SetPhotoIndex while they replace the list;
        // the loader thread reads this property too. Returns null when the list is null, empty or
        // the index is out of range.
        lock(this) {
          try {
            if(photos != null && currentPhotoIndex >= 0 && currentPhotoIndex < photos.Count) {
              return photos[currentPhotoIndex];
            }
          } catch {
            // ignore exceptions when getting current photo
          }
          return null;
        }
      }
      set {
        // Goes through SetPhotoIndex with a forward search, so the stored index may end up at the
        // next displayable photo.
        this.CurrentPhotoIndex = photos.IndexOf(value);
      }
    }

    public void UpdatePhoto() {
      // Moves to the same photo again so SetPhotoIndex redraws the title, header and image and
      // restarts the delayed load.
      this.CurrentPhotoIndex = photos.IndexOf(this.CurrentPhoto);
    }

    public int CurrentPhotoIndex {
      get { return currentPhotoIndex; }
      // Direction 0 is treated as forward by SetPhotoIndex.
      set { SetPhotoIndex(value, 0); }
    }

    public IPhotoContainer PhotoContainer {
      get { return container; }
    }

    public void Show(Photo photo) {
      UpdateList(container);
      // Order matters: the list must be loaded before IndexOf, and PrepareLayout shows the form
      // last; a null photo starts at index 0.
      this.PrepareContainer(photo == null ? 0 : photos.IndexOf(photo));
      PrepareLayout();
    }

    public void SetInterfaceMode(ToolBarMode toolBarMode, int headerSize) {
      toolBarSizeMenu.ToolBarMode = toolBarMode;
      this.UpdateToolBarMode();
      this.HeaderSize = headerSize;
    }

    public void UpdateStatus(Photo photo) {
      // Looks the photo up by id in the current list and refreshes only when it is the one on
      // screen.
      Photo current = photos[photo.PhotoId];

      if(current == null) {
        return;
      }

      if(this.CurrentPhoto == current) {
        this.UpdatePhoto();
      }
    }

    public void UpdateList(IPhotoContainer photoContainer) {
      // The current photo is taken before the list is replaced, so its place can be found again in
      // the newly sorted list.
      Photo current = CurrentPhoto;
      this.container = photoContainer;
      this.containerId = photoContainer.Id;

      lock(this) {
        photos = photoContainer.GetSortedPhotos(true);
        if(photos.Count == 0) {
          // An empty container closes the window instead of showing nothing.
          this.Close();
        } else if(current != null) {
          this.CurrentPhotoIndex = photos.IndexOf(current);
        }
      }
    }

    protected override void OnMouseWheel(MouseEventArgs e) {
      // Each notch of 120 moves one photo. DivRem truncates toward zero, so the remainder keeps
      // the sum's sign: stored 60 plus delta 120 gives 180, which is index 1 with 60 left over;
      // -240 gives -2 with 0 left over.
      int index = Math.DivRem(this.mouseWheelDelta + e.Delta, 120, out this.mouseWheelDelta);

      if(this.reverseWheelDirection) {
        index = index * -1;
      }

      if(index != 0) {
        // Posted rather than called, so the move runs after this handler returns. The modulo
        // brings a forward overshoot back into the list, a negative result is turned into the last
        // index by SetPhotoIndex, and index is passed as the direction so the search follows the
        // wheel.
        this.BeginInvoke(new SetPhotoIndexDelegate(this.SetPhotoIndex), new object[] {(this.CurrentPhotoIndex + index) % photos.Count, index});
      }

      base.OnMouseWheel(e);
    }

    /// <summary>
    /// KeyPreview is on, so keys reach this method before child controls. The order of checks
    /// matters: Ctrl+Return comes before Alt+Return, and both come before plain Return/F11, which
    /// opens the slideshow.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e) {
      if(e.Control && e.KeyCode == Keys.S) {
        PhotoHelper.SendPhotosByEmail(this, new Photo[] {this.CurrentPhoto});
        e.Handled = true;
      } else if(e.Control && e.KeyCode == Keys.C) {
        PhotoHelper.CopyPhotoToClipboard(this, CurrentPhoto);
        e.Handled = true;
      } else if(e.Control && e.KeyCode == Keys.Return) {
        this.EditPhoto(CurrentPhoto);
        e.Handled = true;
      } else if(e.KeyCode == Keys.Escape) {
        this.Close();
        e.Handled = true;
      } else if(e.KeyCode == Keys.Return && e.Alt) {
        DisplayProperties();
        e.Handled = true;
      } else if(e.KeyCode == Keys.Return || e.KeyCode == Keys.F11) {
        OpenSlideshow();
        e.Handled = true;
      } else if(e.KeyCode == Keys.Right) {
        this.CurrentPhotoIndex++;
        e.Handled = true;
      } else if(e.KeyCode == Keys.Left) {
        // The direction -1 makes the search for a displayable photo go backward; Right uses the
        // setter, which searches forward.
        this.SetPhotoIndex(this.CurrentPhotoIndex - 1, -1);
        e.Handled = true;
      } else if(e.KeyCode == Keys.Home) {
        this.CurrentPhotoIndex = 0;
        e.Handled = true;
      } else if(e.KeyCode == Keys.End) {
        // SetPhotoIndex turns -1 into the last index; the search is still forward, so a last photo
        // that cannot be shown wraps to the first one that can.
        this.CurrentPhotoIndex = -1;
        e.Handled = true;
      }

      base.OnKeyDown(e);
    }

    protected override void OnMove(EventArgs e) {
      // Bounds are recorded only after the constructor has bound a container, which excludes
      // sizing during InitializeComponent, and only in Normal state, so maximizing or minimizing
      // keeps the restore bounds.
      if(container != null || containerId != Guid.Empty) {
        if(WindowState == FormWindowState.Normal) {
          normalSizeBounds = this.Bounds;
        }
      }

      base.OnMove(e);
    }

    protected override void OnSizeChanged(EventArgs e) {
      if(container != null || containerId != Guid.Empty) {
        if(WindowState == FormWindowState.Normal) {
          normalSizeBounds = this.Bounds;
        }
      }

      base.OnSizeChanged(e);

      // The limits depend on the panel height, which is not usable while minimized.
      if(this.WindowState != FormWindowState.Minimized) {
        UpdateHeaderLimits();
      }
    }

    protected override void OnClosed(EventArgs e) {
      // Uses the live container's id when there is one, and the stored id otherwise.
      Guid containerId = this.containerId;

      if(container != null) {
        containerId = container.Id;
      }

      if(containerId != Guid.Empty && normalSizeBounds != Rectangle.Empty) {
        Settings.Handler.SetWindow(containerId, normalSizeBounds, this.WindowState == FormWindowState.Maximized);
      }

      Settings.Handler.SetInt32Value("BrowserHeaderSize", this.HeaderSize);
      timeout.Stop();

      // Same shutdown as in SetPhotoIndex: take the gate, give the loader 200 ms to finish, abort
      // it if it is still running, then reopen the gate.
      if(this.loadPhotoThread != null) {
        this.loadPhotoEvent.WaitOne();
        this.loadPhotoEvent.Reset();

        try {
          if(this.loadPhotoThread.IsAlive && !this.loadPhotoThread.Join(200)) {
            this.loadPhotoThread.Abort();
            this.loadPhotoThread.Join();
          }
          this.loadPhotoThread = null;
        } finally {
          this.loadPhotoEvent.Set();
        }
      }

      base.OnClosed(e);
    }

    private void UpdateHeaderLimits() {
      // headSize is the part of the header that is not the image. Example: header 120, image 80
      // gives headSize 40 and MinSize 64.
      int headSize = viewHeader.Height - viewHeader.BestImageSize.Height;
      this.splitter.MinSize = headSize + 24;

      // This caps the header image at 256 pixels. Panel 600, splitter 4, headSize 40 gives
      // MinExtra 300, so the largest split position is 600 - 300 - 4 = 296, which is 40 + 256.
      this.splitter.MinExtra = Math.Max(0, this.panel.Height - this.splitter.Height - headSize - 256);
      if(this.splitter.SplitPosition + this.splitter.Height > this.panel.Height - this.splitter.MinExtra) {
        this.splitter.SplitPosition = this.panel.Height - this.splitter.MinExtra - this.splitter.Height;
      } else if(this.splitter.SplitPosition < this.splitter.MinSize) {
        this.splitter.SplitPosition = this.splitter.MinSize;
      }
    }

    /// <summary>
    /// Get returns the image height; set adds the rest of the header back. With 40 pixels besides
    /// the image, a value of 80 puts the splitter at 120.
    /// </summary>
    internal int HeaderSize {
      get { return viewHeader.BestImageSize.Height; }
      set {
        splitter.SplitPosition = value + (this.viewHeader.Height - viewHeader.BestImageSize.Height);
      }
    }

    private void UpdateToolBarMode() {
      // For TextUnder the toolbar is first set up with the text bits cleared, then with the chosen
      // mode.
      if((this.toolBarSizeMenu.ToolBarMode & ToolBarMode.TextMask) == ToolBarMode.TextUnder) {
        UpdateToolBarMode(this.toolBarSizeMenu.ToolBarMode & ~ToolBarMode.TextMask);
      }
      UpdateToolBarMode(this.toolBarSizeMenu.ToolBarMode);
    }

    private void UpdateToolBarMode(ToolBarMode barMode) {
      ToolBarMode textMode = barMode & ToolBarMode.TextMask;

      if(textMode == ToolBarMode.TextUnder) {
        this.toolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Underneath;
      } else {
        this.toolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      }

      // Separators are skipped. Each button's first caption is kept in Tag, so blanking the text
      // can be undone when the mode changes back.
      foreach(ToolBarButton button in this.toolBar.Buttons) {
        if(button.Style != System.Windows.Forms.ToolBarButtonStyle.Separator) {
          if(button.Tag == null) {
            button.Tag = button.Text;
          }

          // SelectiveTextOnRight hides captions only on Help, Next and Previous.
          if(textMode == ToolBarMode.NoText || (textMode == ToolBarMode.SelectiveTextOnRight && (button == buttonHelp || button == buttonNext || button == buttonPrevious))) {
            button.Text = string.Empty;
          } else {
            button.Text = (string)button.Tag;
          }
        }
      }

      int textHeight;
      // PictureViewForm_Load stores the measured caption height in Tag; before that, 6 is used.
      if(this.toolBar.Tag is int) {
        textHeight = (int)this.toolBar.Tag;
      } else {
        textHeight = 6;
      }

      ToolBarMode iconMode = barMode & ToolBarMode.IconMask;
      // Small icons only when all icon bits are set; any other combination uses the large lists.
      if(iconMode == ToolBarMode.IconMask) {
        this.toolBar.ImageList = this.smallImageList;
        this.toolBar.HotImageList = this.smallHotImageList;
      } else {
        this.toolBar.ImageList = this.largeImageList;
        this.toolBar.HotImageList = this.largeHotImageList;
      }

      // Needs at least one image in the chosen list; the height is then the button height plus the
      // caption height.
      this.toolBar.ImageSize = this.toolBar.ImageList.Images[0].Size;
      this.toolBar.Height = this.toolBar.ButtonSize.Height + textHeight;
      this.toolBar.Update();
    }

    private void PrepareLayout() {
      // Shown first: the saved position and state below follow once Show has scaled the form to its font
      this.Show();

      bool maximized = false;

      // Seeds the ref argument with the current bounds, which stay in place when nothing is saved.
      normalSizeBounds = this.Bounds;
      if(Settings.Handler.GetWindow(container.Id, ref normalSizeBounds, ref maximized) && LightweightShell.ValidateRectangle(normalSizeBounds)) {
        this.StartPosition = FormStartPosition.Manual;
        this.Bounds = normalSizeBounds;
      }
      // The maximized flag is applied even when the saved rectangle failed validation.
      if(maximized) {
        this.WindowState = FormWindowState.Maximized;
      }
    }

    private void ShowMenu(Control parent, System.Drawing.Point point) {
      PhotoContextMenu.Show(parent, point);
    }

    private FileAssociationContextMenu GetContextMenu(string fileName) {
      // Caches one menu for one file. A different file name (compared without case) disposes the
      // old menu and builds a new one; when the file has no associations the result is null.
      if(fileAssociationContextMenu == null || string.Compare(fileAssociationContextMenu.FileName, fileName, true) != 0) {
        if(fileAssociationContextMenu != null) {
          fileAssociationContextMenu.Dispose();
          fileAssociationContextMenu = null;
        }
        FileAssociationCollection associations = ImageFileAssociations.FromFile(fileName);

        if(associations != null) {
          fileAssociationContextMenu = new FileAssociationContextMenu(fileName, associations, this.bitmapMenuExtender);
        }
      }

      return fileAssociationContextMenu;
    }

    private void DisplayProperties() {
      PhotoHelper.DisplayPhotoProperties(this, CurrentPhoto);
    }

    /// <summary>
    /// After the download request, the title, header and buttons are refreshed so the Download
    /// button can change state.
    /// </summary>
    private void LoadSource() {
      PhotoHelper.DownloadPhotoSource(CurrentPhoto, false);

      UpdateWindow();
      UpdateHeader();
      UpdateButtons();
    }

    private void LoadCurrentPhoto() {
      // Reopens the gate that TimeoutCallback closed before starting this thread; see
      // loadPhotoEvent.
      this.loadPhotoEvent.Set();
      Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

      try {
        Photo photo = CurrentPhoto;
        // With no local source there is nothing better to load, so the image already shown stays.
        if(!photo.IsSourceAvailable) {
          return;
        }

        Image newImage = PhotoHelper.GetBestImage(photo, QualityLevel.Source, out this.imageType);

        // Controls may only be touched on the UI thread, so the result is posted; UpdateImage
        // drops it if the user has moved on meanwhile.
        this.BeginInvoke(new UpdateImageDelegate(UpdateImage), new object[] {photo, newImage != null, newImage, false});
      } catch {
        //ignore exceptions here.
      } finally {
        Thread.CurrentThread.Priority = ThreadPriority.Normal;
      }
    }

    private void UpdateImage(Photo photo, bool hasNewImage, Image newImage, bool pendingLoad) {
      // Drops stale results: a background load for a photo the user has already left is ignored.
      if(context == null || CurrentPhoto != photo) {
        return;
      }

      if(hasNewImage) {
        string description = null;

        // The status text covers only a missing or thumbnail-quality image: downloading, hidden
        // photo, or not connected. A better image clears it.
        if(imageType == QualityLevel.None || imageType == QualityLevel.ThumbnailNormal) {
          if(context.SessionState != SessionState.NotConnected) {
            if(CurrentPhoto != null && CurrentPhoto.Submission.Visible) {
              description = Messages.Message[ResPictureView.Downloading];
            } else {
              description = Messages.Message[ResPictureView.HiddenPhoto];
            }
          } else {
            description = Messages.Message[ResPictureView.NotConnected];
          }
        }
        picture.Description = description;

        // The old image is disposed only after the new one is in place, so the control never holds
        // a disposed image.
        Image oldImage = picture.Image;
        picture.Image = newImage;

        if(oldImage != null) {
          oldImage.Dispose();
        }
      }

      UpdateButtons();
    }

    private void UpdateButtons() {
      bool noItems = photos.Count == 0;

      buttonNext.Enabled = buttonPrevious.Enabled = !noItems;

      buttonEdit.Visible = false;
      buttonRepair.Visible = false;
      buttonDownload.Visible = false;

      Photo photo = this.CurrentPhoto;
      if(!noItems && photo != null) {
        // Reloads the photo so the flags below show its current download and source state.
        photo.Reload();

        bool referenced = photo.IsSourceReferenced;
        bool sourceAvailable = photo.IsSourceAvailable;
        bool displayAvailable = photo.IsDisplayAvailable;
        bool sourceDownloading = photo.IsSourceDownloading;

        // Edit needs a local source and either a photo that is not private or one by the current
        // user. Repair appears when the source is referenced but missing and the user is the
        // author. Download fills the slot when neither shows, and is enabled only when the display
        // image exists, the source is neither local nor downloading, and access is allowed.
        buttonEdit.Visible = sourceAvailable && ((photo.Submission.Flags & SubmissionFlags.Private) == 0 || photo.Author.IsCurrentUser);
        buttonRepair.Visible = !sourceAvailable && referenced != false && photo.Author.IsCurrentUser;
        buttonDownload.Visible = !buttonEdit.Visible && !buttonRepair.Visible;
        buttonDownload.Enabled = displayAvailable && !sourceAvailable && !sourceDownloading && (photo.Author.IsCurrentUser || (photo.Submission.Flags & SubmissionFlags.Private) == 0);

        if(sourceAvailable) {
          FileAssociationContextMenu menu = this.GetContextMenu(photo.SourceFilePath);

          buttonEdit.DropDownMenu = menu;
          // Edit is disabled when no program is associated with the source file.
          buttonEdit.Enabled = menu != null;
        }
      }

      UpdateEditButtonText();
    }

    private void UpdateEditButtonText() {
      Photo photo = CurrentPhoto;
      FileAssociation association = null;

      if(photo != null && photo.IsSourceAvailable) {
        FileAssociationCollection associations = ImageFileAssociations.FromFile(photo.SourceFilePath);

        if(associations != null) {
          association = associations.DefaultAssociation;
        }
      }

      if(association == null) {
        // Tag is set along with Text so UpdateToolBarMode brings back this caption and not the
        // designer's one.
        buttonEdit.Tag = buttonEdit.Text = ImageFileAssociations.Default.Name;
      } else {
        buttonEdit.Tag = buttonEdit.Text = LightweightShell.GetShortenedString(association.Name, Constants.MaxImageVerbLength);
      }
    }

    private void UpdateConnectionState() {
      // Navigation, slideshow and edit buttons are disabled together while offline.
      bool connected = !(context.SessionState == SessionState.NotConnected);

      buttonDownload.Enabled = connected;
      buttonEdit.Enabled = connected;
      buttonNext.Enabled = connected;
      buttonPrevious.Enabled = connected;
      buttonSlideshow.Enabled = connected;

      if(connected) {
        Session session = context.Session;

        // Finds the container again by its id, first among events and then among submissions; if
        // neither has it, the window closes.
        if(session.Events.Contains(this.containerId)) {
          container = session.Events[this.containerId];
        } else if(session.Submissions.Contains(this.containerId)) {
          container = session.Submissions[this.containerId];
        } else {
          this.Close();
          return;
        }
        // Reloads the list and keeps the current position.
        this.PrepareContainer(currentPhotoIndex);
      } else {
        if(slideshowForm != null) {
          slideshowForm.Close(true);
        }

        // A null list makes CurrentPhoto return null until the connection comes back.
        lock(this) {
          photos = null;
        }

        containerId = container.Id;
        imageType = QualityLevel.None;
        picture.Description = Messages.Message[ResPictureView.NotConnected];
        picture.Image = null;
      }
    }

    private void EditPhoto(Photo photo) {
      // Opens the source file with its default associated program, through the same cached menu
      // the Edit button uses.
      if(photo != null && photo.IsSourceAvailable) {
        string fileName = photo.SourceFilePath;
        FileAssociationContextMenu menu = this.GetContextMenu(fileName);

        if(menu != null) {
          menu.ShowDefault();
        }
      }
    }

    private void RepairPhoto(Photo photo) {
      PhotoHelper.DisplayPhotoProperties(this, photo, typeof(AlmeLor.Client.Controls.PropertySheets.PhotoSourcePropertySheet));
    }

    private void RepairEvent() {
      // A submission container is used directly; otherwise the container is taken to be an event,
      // and the current photo's author's submission is used.
      EditableSubmission submission = PhotoContainer as EditableSubmission;
      if(submission == null) {
        Event ev = PhotoContainer as Event;
        submission = ev.Submissions[this.CurrentPhoto.Author] as EditableSubmission;
      }

      if(submission != null) {
        PhotoContainerHelper.DisplayPhotoContainerProperties(this, submission, null);
      }
    }

    private void OpenSlideshow() {
      // Only one slideshow at a time; an open one is brought to the front and sent the current
      // photo.
      if(slideshowForm == null) {
        using(new CursorHandler(this, Cursors.AppStarting)) {
          this.slideshowForm = new FullscreenViewForm(this, true);
          this.slideshowForm.Closed += new EventHandler(slideshowForm_Closed);
        }
      } else {
        this.slideshowForm.Activate();
      }

      this.slideshowForm.Show(container, CurrentPhoto);
    }

    private void PrepareContainer(int photo) {
      lock(this) {
        photos = container.GetSortedPhotos(true);
      }
      CurrentPhotoIndex = photo;
    }

    private delegate void SetPhotoIndexDelegate(int value, int direction);
    /// <summary>
    /// Every move ends here. It stops pending loads, wraps the index (value &gt;= Count goes to 0,
    /// value &lt; 0 goes to the last one), then, unless Shift is held, searches in the given
    /// direction for a photo that can be shown.
    /// </summary>
    private void SetPhotoIndex(int value, int direction) {
      if(direction >= 0) {
        direction = 1;
      } else {
        direction = -1;
      }

      this.timeout.Stop();

      // The same shutdown as in OnClosed, so no old loader can post an image for a photo that is
      // no longer on screen.
      if(this.loadPhotoThread != null) {
        this.loadPhotoEvent.WaitOne();
        this.loadPhotoEvent.Reset();

        try {
          if(loadPhotoThread != null && loadPhotoThread.IsAlive && !loadPhotoThread.Join(200)) {
            loadPhotoThread.Abort();
            loadPhotoThread.Join();
          }
          loadPhotoThread = null;
        } finally {
          loadPhotoEvent.Set();
        }
      }

      bool showHidden = Settings.Handler.GetBoolValue("ShowHiddenNodes");

      lock(this) {
        if(photos == null || photos.Count == 0) {
          return;
        }

        if(value >= photos.Count) {
          currentPhotoIndex = 0;
        } else if(value < 0) {
          currentPhotoIndex = photos.Count - 1;
        } else {
          currentPhotoIndex = value;
        }

        // Holding Shift skips the search and shows the wrapped index as it is.
        if((Control.ModifierKeys & Keys.Shift) == 0) {
          bool found = false;
          // At most Count steps, so each photo is checked once; when none is visible (or hidden
          // photos are allowed) and has an image, the method returns and the view is left
          // unchanged.
          for(int i = 0; i != direction * photos.Count; i += direction) {
            // The double modulo keeps backward steps in range. Count 5, index 1, i = -3: (1 - 3) %
            // 5 is -2, plus 5 is 3, and 3 % 5 is 3.
            int position = ((currentPhotoIndex + i) % photos.Count + photos.Count) % photos.Count;

            // A backward scan wraps to the end of the list once it passes index 0.
            if(position < 0 || position >= photos.Count) {
              continue;
            }

            Photo photo = photos[position];

            if(!photo.Visible && !showHidden) {
              continue;
            }

            if(photo.IsDisplayAvailable || photo.IsSourceAvailable) {
              currentPhotoIndex = position;
              found = true;
              break;
            }
          }

          if(!found) {
            return;
          }
        }
      }

      bool pendingLoad;
      using(new CursorHandler(this, Cursors.AppStarting)) {
        Photo photo = this.CurrentPhoto;

        if(photo == null || container == null) {
          return;
        }

        UpdateWindow();
        UpdateHeader();

        QualityLevel minQualityLevel;
        // When only the source exists, it is asked for directly; otherwise Normal quality is
        // enough for the first display.
        if(photo.IsDisplayAvailable == false && photo.IsSourceAvailable) {
          minQualityLevel = QualityLevel.Source;
        } else {
          minQualityLevel = QualityLevel.Normal;
        }

        // A later full load is scheduled only when a source exists and the photo has no watermark.
        pendingLoad = photo.IsSourceAvailable;
        if(photo.HasWatermark) {
          pendingLoad = false;
        }

        UpdateImage(photo, true, PhotoHelper.GetBestImage(photo, minQualityLevel, out this.imageType), pendingLoad);
      }

      // The timer is started after the cursor is restored and outside the lock.
      if(pendingLoad) {
        this.timeout.Start();
      }
    }

    private void UpdateWindow() {
      string title;
      string ofWhom;

      Submission submission = container as Submission;
      if(submission != null) {
        title = Messages.Message[ResPictureView.SubmissionDescription];
        ofWhom = submission.Author.DisplayName;
      } else {
        title = Messages.Message[ResPictureView.EventDescription];
        ofWhom = null;
      }

      // Passes the container name, the author (or null for an event), the 1-based position, the
      // photo count and the application name to the localized pattern.
      this.Text = string.Format(CultureInfo.CurrentUICulture, title, container.Name, ofWhom, this.CurrentPhotoIndex + 1, container.PhotoCount, Constants.ApplicationDisplayName);
    }

    private void UpdateHeader() {
      viewHeader.BeginUpdate();
      try {
        Image existing = viewHeader.Image;

        // Falls back to the main window's generic photo image when there is no thumbnail; the old
        // header image is disposed once it has been replaced.
        Image newImage = CurrentPhoto.GetThumbnail(false);

        if(newImage == null) {
          newImage = EntryPoint.MainForm.GetHeaderImage(HeaderImage.Photo);
        }

        viewHeader.Image = newImage;

        if(existing != null) {
          existing.Dispose();
        }

        viewHeader.Tasks.Clear();
        viewHeader.Details.Clear();

        PhotoContextMenu.Current.SetHeaderInformation(this, viewHeader);
      } finally {
        // EndUpdate runs even when filling the header throws, so the header is never left in
        // update mode.
        viewHeader.EndUpdate();
      }
    }

    private delegate void UpdateImageDelegate(Photo photo, bool hasNewImage, Image image, bool pendingLoad);

    private void TimeoutCallback(object sender, EventArgs e) {
      // Closes the gate before starting the loader; the loader reopens it when it runs, and it is
      // reopened here if starting fails.
      this.loadPhotoEvent.WaitOne();
      this.loadPhotoEvent.Reset();

      try {
        this.loadPhotoThread = new Thread(new ThreadStart(this.LoadCurrentPhoto));
        this.loadPhotoThread.Name = "LoadCurrentPhoto";
        this.loadPhotoThread.Start();
      } catch {
        this.loadPhotoEvent.Set();
      }
    }

    private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
      if(e.Button == buttonPrevious) {
        this.SetPhotoIndex(this.CurrentPhotoIndex - 1, -1);
        return;
      }

      if(e.Button == buttonNext) {
        this.CurrentPhotoIndex++;
        return;
      }

      if(e.Button == buttonSlideshow) {
        OpenSlideshow();
        return;
      }

      if(e.Button == buttonDownload) {
        LoadSource();
        return;
      }

      if(e.Button == buttonEdit) {
        EditPhoto(CurrentPhoto);
        return;
      }

      if(e.Button == buttonRepair) {
        RepairPhoto(CurrentPhoto);
        return;
      }

      if(e.Button == buttonHelp) {
        // Failure to open the help page is ignored.
        try {
          Gardatra.Net.WebBrowser.Launch(HelpHelper.GetHelpUrl(HelpTopic.BrowsePhotos));
        } catch {
        }
      }
    }

    private void slideshowForm_Closed(object sender, EventArgs e) {
      // Brings the slideshow's last photo back to this window before the reference is dropped.
      this.CurrentPhoto = this.slideshowForm.CurrentPhoto;

      // The name is inverted: when the slideshow did not ask to return to the browser, this window
      // closes too.
      bool switchToBrowser = !this.slideshowForm.SwitchToBrowser;
      this.slideshowForm.Closed -= new EventHandler(slideshowForm_Closed);
      this.slideshowForm = null;

      if(switchToBrowser) {
        this.Close();
      }
    }

    private void ImageFileAssociations_DefaultAssociationChanged(object sender, EventArgs e) {
      UpdateEditButtonText();
    }

    private void Current_SessionStateChanged(object sender, SessionStateEventArgs e) {
      UpdateConnectionState();
    }

    private void picture_DoubleClick(object sender, EventArgs e) {
      OpenSlideshow();
    }

    private void picture_MouseUp(object sender, MouseEventArgs e) {
      if(e.Button == MouseButtons.Right) {
        ShowMenu(picture, new Point(e.X, e.Y));
      }
    }

    private void PictureViewForm_Load(object sender, EventArgs e) {
      // set by .NET's toolbar sizing algorithm
      int height = toolBar.Height;

      // deactivate .NET's toolbar sizing algorithm
      toolBar.AutoSize = false;

      // restore correct size
      toolBar.Height = height;

      // .net caches the size of the toolbar so updating the caption is not enough,
      // the correct caption size must be worked out directly from the toolbar height
      toolBar.Tag = toolBar.Height - toolBar.ButtonSize.Height;
    }

    private void repairPhotoMenu_Click(object sender, EventArgs e) {
      RepairPhoto(CurrentPhoto);
    }

    private void repairEventMenu_Click(object sender, EventArgs e) {
      RepairEvent();
    }

    private void toolBar_MouseUp(object sender, MouseEventArgs e) {
      if(e.Button == MouseButtons.Right) {
        // A right-click on the toolbar opens the menu for choosing toolbar size and text.
        toolBarSizeMenu.Popup(toolBar, new System.Drawing.Point(e.X, e.Y));
      }
    }

    private void toolBarSizeMenu_ToolBarSizeChanged(object sender, EventArgs e) {
      // Saves the new mode so later windows open with it.
      Settings.Handler.SetInt32Value("BrowserToolBarMode", (int)toolBarSizeMenu.ToolBarMode);

      UpdateToolBarMode();
    }

    private void splitter_SplitterMoved(object sender, SplitterEventArgs e) {
      this.splitter.Refresh();
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Designer layout loaded from resources. Initialize later replaces the button size and the
    /// stretch ratio; KeyPreview here lets OnKeyDown see keys first.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PictureViewForm));
      this.toolBar = new Gardatra.Windows.Forms.ToolBarEx();
      this.buttonPrevious = new System.Windows.Forms.ToolBarButton();
      this.buttonNext = new System.Windows.Forms.ToolBarButton();
      this.buttonSlideshow = new System.Windows.Forms.ToolBarButton();
      this.buttonSeparator1 = new System.Windows.Forms.ToolBarButton();
      this.buttonDownload = new System.Windows.Forms.ToolBarButton();
      this.buttonEdit = new System.Windows.Forms.ToolBarButton();
      this.buttonRepair = new System.Windows.Forms.ToolBarButton();
      this.repairMenu = new System.Windows.Forms.ContextMenu();
      this.repairPhotoMenu = new System.Windows.Forms.MenuItem();
      this.repairEventMenu = new System.Windows.Forms.MenuItem();
      this.buttonSeparator2 = new System.Windows.Forms.ToolBarButton();
      this.buttonHelp = new System.Windows.Forms.ToolBarButton();
      this.largeImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
      this.panel = new System.Windows.Forms.Panel();
      this.splitter = new System.Windows.Forms.Splitter();
      this.picture = new AlmeLor.Client.Controls.PictureEx();
      this.viewHeader = new Gardatra.Windows.Forms.TasksHeaderControl();
      this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.smallImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
      this.largeHotImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
      this.smallHotImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
      this.panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolBar
      // 
      this.toolBar.AccessibleDescription = resources.GetString("toolBar.AccessibleDescription");
      this.toolBar.AccessibleName = resources.GetString("toolBar.AccessibleName");
      this.toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar.Anchor")));
      this.toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar.Appearance")));
      this.toolBar.AutoSize = ((bool)(resources.GetObject("toolBar.AutoSize")));
      this.toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar.BackgroundImage")));
      this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                               this.buttonPrevious,
                                                                               this.buttonNext,
                                                                               this.buttonSlideshow,
                                                                               this.buttonSeparator1,
                                                                               this.buttonDownload,
                                                                               this.buttonEdit,
                                                                               this.buttonRepair,
                                                                               this.buttonSeparator2,
                                                                               this.buttonHelp});
      this.toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar.ButtonSize")));
      this.toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar.Dock")));
      this.toolBar.DropDownArrows = ((bool)(resources.GetObject("toolBar.DropDownArrows")));
      this.toolBar.Enabled = ((bool)(resources.GetObject("toolBar.Enabled")));
      this.toolBar.Font = ((System.Drawing.Font)(resources.GetObject("toolBar.Font")));
      this.toolBar.HotImageList = null;
      this.toolBar.ImageList = this.largeImageList;
      this.toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar.ImeMode")));
      this.toolBar.Location = ((System.Drawing.Point)(resources.GetObject("toolBar.Location")));
      this.toolBar.Name = "toolBar";
      this.toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar.RightToLeft")));
      this.toolBar.ShowToolTips = ((bool)(resources.GetObject("toolBar.ShowToolTips")));
      this.toolBar.Size = ((System.Drawing.Size)(resources.GetObject("toolBar.Size")));
      this.toolBar.TabIndex = ((int)(resources.GetObject("toolBar.TabIndex")));
      this.toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar.TextAlign")));
      this.toolTip.SetToolTip(this.toolBar, resources.GetString("toolBar.ToolTip"));
      this.toolBar.Visible = ((bool)(resources.GetObject("toolBar.Visible")));
      this.toolBar.Wrappable = ((bool)(resources.GetObject("toolBar.Wrappable")));
      this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
      this.toolBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolBar_MouseUp);
      // 
      // buttonPrevious
      // 
      this.buttonPrevious.Enabled = ((bool)(resources.GetObject("buttonPrevious.Enabled")));
      this.buttonPrevious.ImageIndex = ((int)(resources.GetObject("buttonPrevious.ImageIndex")));
      this.buttonPrevious.Text = resources.GetString("buttonPrevious.Text");
      this.buttonPrevious.ToolTipText = resources.GetString("buttonPrevious.ToolTipText");
      this.buttonPrevious.Visible = ((bool)(resources.GetObject("buttonPrevious.Visible")));
      // 
      // buttonNext
      // 
      this.buttonNext.Enabled = ((bool)(resources.GetObject("buttonNext.Enabled")));
      this.buttonNext.ImageIndex = ((int)(resources.GetObject("buttonNext.ImageIndex")));
      this.buttonNext.Text = resources.GetString("buttonNext.Text");
      this.buttonNext.ToolTipText = resources.GetString("buttonNext.ToolTipText");
      this.buttonNext.Visible = ((bool)(resources.GetObject("buttonNext.Visible")));
      // 
      // buttonSlideshow
      // 
      this.buttonSlideshow.Enabled = ((bool)(resources.GetObject("buttonSlideshow.Enabled")));
      this.buttonSlideshow.ImageIndex = ((int)(resources.GetObject("buttonSlideshow.ImageIndex")));
      this.buttonSlideshow.Text = resources.GetString("buttonSlideshow.Text");
      this.buttonSlideshow.ToolTipText = resources.GetString("buttonSlideshow.ToolTipText");
      this.buttonSlideshow.Visible = ((bool)(resources.GetObject("buttonSlideshow.Visible")));
      // 
      // buttonSeparator1
      // 
      this.buttonSeparator1.Enabled = ((bool)(resources.GetObject("buttonSeparator1.Enabled")));
      this.buttonSeparator1.ImageIndex = ((int)(resources.GetObject("buttonSeparator1.ImageIndex")));
      this.buttonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      this.buttonSeparator1.Text = resources.GetString("buttonSeparator1.Text");
      this.buttonSeparator1.ToolTipText = resources.GetString("buttonSeparator1.ToolTipText");
      this.buttonSeparator1.Visible = ((bool)(resources.GetObject("buttonSeparator1.Visible")));
      // 
      // buttonDownload
      // 
      this.buttonDownload.Enabled = ((bool)(resources.GetObject("buttonDownload.Enabled")));
      this.buttonDownload.ImageIndex = ((int)(resources.GetObject("buttonDownload.ImageIndex")));
      this.buttonDownload.Text = resources.GetString("buttonDownload.Text");
      this.buttonDownload.ToolTipText = resources.GetString("buttonDownload.ToolTipText");
      this.buttonDownload.Visible = ((bool)(resources.GetObject("buttonDownload.Visible")));
      // 
      // buttonEdit
      // 
      this.buttonEdit.Enabled = ((bool)(resources.GetObject("buttonEdit.Enabled")));
      this.buttonEdit.ImageIndex = ((int)(resources.GetObject("buttonEdit.ImageIndex")));
      this.buttonEdit.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
      this.buttonEdit.Text = resources.GetString("buttonEdit.Text");
      this.buttonEdit.ToolTipText = resources.GetString("buttonEdit.ToolTipText");
      this.buttonEdit.Visible = ((bool)(resources.GetObject("buttonEdit.Visible")));
      // 
      // buttonRepair
      // 
      this.buttonRepair.DropDownMenu = this.repairMenu;
      this.buttonRepair.Enabled = ((bool)(resources.GetObject("buttonRepair.Enabled")));
      this.buttonRepair.ImageIndex = ((int)(resources.GetObject("buttonRepair.ImageIndex")));
      this.buttonRepair.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
      this.buttonRepair.Text = resources.GetString("buttonRepair.Text");
      this.buttonRepair.ToolTipText = resources.GetString("buttonRepair.ToolTipText");
      this.buttonRepair.Visible = ((bool)(resources.GetObject("buttonRepair.Visible")));
      // 
      // repairMenu
      // 
      this.repairMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.repairPhotoMenu,
                                                                               this.repairEventMenu});
      this.repairMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("repairMenu.RightToLeft")));
      // 
      // repairPhotoMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.repairPhotoMenu, null);
      this.repairPhotoMenu.Enabled = ((bool)(resources.GetObject("repairPhotoMenu.Enabled")));
      this.repairPhotoMenu.Index = 0;
      this.repairPhotoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairPhotoMenu.Shortcut")));
      this.repairPhotoMenu.ShowShortcut = ((bool)(resources.GetObject("repairPhotoMenu.ShowShortcut")));
      this.repairPhotoMenu.Text = resources.GetString("repairPhotoMenu.Text");
      this.repairPhotoMenu.Visible = ((bool)(resources.GetObject("repairPhotoMenu.Visible")));
      this.repairPhotoMenu.Click += new System.EventHandler(this.repairPhotoMenu_Click);
      // 
      // repairEventMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.repairEventMenu, null);
      this.repairEventMenu.Enabled = ((bool)(resources.GetObject("repairEventMenu.Enabled")));
      this.repairEventMenu.Index = 1;
      this.repairEventMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("repairEventMenu.Shortcut")));
      this.repairEventMenu.ShowShortcut = ((bool)(resources.GetObject("repairEventMenu.ShowShortcut")));
      this.repairEventMenu.Text = resources.GetString("repairEventMenu.Text");
      this.repairEventMenu.Visible = ((bool)(resources.GetObject("repairEventMenu.Visible")));
      this.repairEventMenu.Click += new System.EventHandler(this.repairEventMenu_Click);
      // 
      // buttonSeparator2
      // 
      this.buttonSeparator2.Enabled = ((bool)(resources.GetObject("buttonSeparator2.Enabled")));
      this.buttonSeparator2.ImageIndex = ((int)(resources.GetObject("buttonSeparator2.ImageIndex")));
      this.buttonSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      this.buttonSeparator2.Text = resources.GetString("buttonSeparator2.Text");
      this.buttonSeparator2.ToolTipText = resources.GetString("buttonSeparator2.ToolTipText");
      this.buttonSeparator2.Visible = ((bool)(resources.GetObject("buttonSeparator2.Visible")));
      // 
      // buttonHelp
      // 
      this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
      this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
      this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
      this.buttonHelp.ToolTipText = resources.GetString("buttonHelp.ToolTipText");
      this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
      // 
      // largeImageList
      // 
      this.largeImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("largeImageList.ImageStream")));
      // 
      // panel
      // 
      this.panel.AccessibleDescription = resources.GetString("panel.AccessibleDescription");
      this.panel.AccessibleName = resources.GetString("panel.AccessibleName");
      this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel.Anchor")));
      this.panel.AutoScroll = ((bool)(resources.GetObject("panel.AutoScroll")));
      this.panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMargin")));
      this.panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMinSize")));
      this.panel.BackColor = System.Drawing.SystemColors.Window;
      this.panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel.BackgroundImage")));
      this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel.Controls.Add(this.splitter);
      this.panel.Controls.Add(this.picture);
      this.panel.Controls.Add(this.viewHeader);
      this.panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel.Dock")));
      this.panel.Enabled = ((bool)(resources.GetObject("panel.Enabled")));
      this.panel.Font = ((System.Drawing.Font)(resources.GetObject("panel.Font")));
      this.panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel.ImeMode")));
      this.panel.Location = ((System.Drawing.Point)(resources.GetObject("panel.Location")));
      this.panel.Name = "panel";
      this.panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel.RightToLeft")));
      this.panel.Size = ((System.Drawing.Size)(resources.GetObject("panel.Size")));
      this.panel.TabIndex = ((int)(resources.GetObject("panel.TabIndex")));
      this.panel.Text = resources.GetString("panel.Text");
      this.toolTip.SetToolTip(this.panel, resources.GetString("panel.ToolTip"));
      this.panel.Visible = ((bool)(resources.GetObject("panel.Visible")));
      // 
      // splitter
      // 
      this.splitter.AccessibleDescription = resources.GetString("splitter.AccessibleDescription");
      this.splitter.AccessibleName = resources.GetString("splitter.AccessibleName");
      this.splitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter.Anchor")));
      this.splitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter.BackgroundImage")));
      this.splitter.Cursor = System.Windows.Forms.Cursors.NoMoveVert;
      this.splitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter.Dock")));
      this.splitter.Enabled = ((bool)(resources.GetObject("splitter.Enabled")));
      this.splitter.Font = ((System.Drawing.Font)(resources.GetObject("splitter.Font")));
      this.splitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter.ImeMode")));
      this.splitter.Location = ((System.Drawing.Point)(resources.GetObject("splitter.Location")));
      this.splitter.MinExtra = ((int)(resources.GetObject("splitter.MinExtra")));
      this.splitter.MinSize = ((int)(resources.GetObject("splitter.MinSize")));
      this.splitter.Name = "splitter";
      this.splitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter.RightToLeft")));
      this.splitter.Size = ((System.Drawing.Size)(resources.GetObject("splitter.Size")));
      this.splitter.TabIndex = ((int)(resources.GetObject("splitter.TabIndex")));
      this.splitter.TabStop = false;
      this.toolTip.SetToolTip(this.splitter, resources.GetString("splitter.ToolTip"));
      this.splitter.Visible = ((bool)(resources.GetObject("splitter.Visible")));
      this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
      // 
      // picture
      // 
      this.picture.AccessibleDescription = resources.GetString("picture.AccessibleDescription");
      this.picture.AccessibleName = resources.GetString("picture.AccessibleName");
      this.picture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picture.Anchor")));
      this.picture.AutoScroll = ((bool)(resources.GetObject("picture.AutoScroll")));
      this.picture.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("picture.AutoScrollMargin")));
      this.picture.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("picture.AutoScrollMinSize")));
      this.picture.BackColor = System.Drawing.Color.White;
      this.picture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picture.BackgroundImage")));
      this.picture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picture.Dock")));
      this.picture.Enabled = ((bool)(resources.GetObject("picture.Enabled")));
      this.picture.Font = ((System.Drawing.Font)(resources.GetObject("picture.Font")));
      this.picture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picture.ImeMode")));
      this.picture.Location = ((System.Drawing.Point)(resources.GetObject("picture.Location")));
      this.picture.MaximumStretchRatio = 2D;
      this.picture.Name = "picture";
      this.picture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picture.RightToLeft")));
      this.picture.Size = ((System.Drawing.Size)(resources.GetObject("picture.Size")));
      this.picture.TabIndex = ((int)(resources.GetObject("picture.TabIndex")));
      this.toolTip.SetToolTip(this.picture, resources.GetString("picture.ToolTip"));
      this.picture.Visible = ((bool)(resources.GetObject("picture.Visible")));
      this.picture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picture_MouseUp);
      this.picture.DoubleClick += new System.EventHandler(this.picture_DoubleClick);
      // 
      // viewHeader
      // 
      this.viewHeader.AccessibleDescription = resources.GetString("viewHeader.AccessibleDescription");
      this.viewHeader.AccessibleName = resources.GetString("viewHeader.AccessibleName");
      this.viewHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("viewHeader.Anchor")));
      this.viewHeader.AutoScroll = ((bool)(resources.GetObject("viewHeader.AutoScroll")));
      this.viewHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("viewHeader.AutoScrollMargin")));
      this.viewHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("viewHeader.AutoScrollMinSize")));
      this.viewHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("viewHeader.BackgroundImage")));
      this.viewHeader.BitmapMenuExtender = null;
      this.viewHeader.Description = null;
      this.viewHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("viewHeader.Dock")));
      this.viewHeader.Enabled = ((bool)(resources.GetObject("viewHeader.Enabled")));
      this.viewHeader.Font = ((System.Drawing.Font)(resources.GetObject("viewHeader.Font")));
      this.viewHeader.Image = ((System.Drawing.Image)(resources.GetObject("viewHeader.Image")));
      this.viewHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("viewHeader.ImeMode")));
      this.viewHeader.Location = ((System.Drawing.Point)(resources.GetObject("viewHeader.Location")));
      this.viewHeader.Margins = new System.Drawing.Printing.Margins(4, 4, 4, 20);
      this.viewHeader.MaximumImageWidth = 0;
      this.viewHeader.MoreTasksMenu = null;
      this.viewHeader.Name = "viewHeader";
      this.viewHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("viewHeader.RightToLeft")));
      this.viewHeader.ShowImageBorder = true;
      this.viewHeader.Size = ((System.Drawing.Size)(resources.GetObject("viewHeader.Size")));
      this.viewHeader.TabIndex = ((int)(resources.GetObject("viewHeader.TabIndex")));
      this.viewHeader.Title = "";
      this.toolTip.SetToolTip(this.viewHeader, resources.GetString("viewHeader.ToolTip"));
      this.viewHeader.Visible = ((bool)(resources.GetObject("viewHeader.Visible")));
      // 
      // smallImageList
      // 
      this.smallImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
      // 
      // largeHotImageList
      // 
      this.largeHotImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("largeHotImageList.ImageStream")));
      // 
      // smallHotImageList
      // 
      this.smallHotImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("smallHotImageList.ImageStream")));
      // 
      // PictureViewForm
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Controls.Add(this.panel);
      this.Controls.Add(this.toolBar);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.KeyPreview = true;
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "PictureViewForm";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.Load += new System.EventHandler(this.PictureViewForm_Load);
      this.panel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
