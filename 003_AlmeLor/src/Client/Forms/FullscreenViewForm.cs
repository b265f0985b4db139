/*
 * Runs a borderless, topmost slideshow that shows one photo at a time from a sorted collection
 * taken from a photo container. The public Show(container, photo) sorts the photos, picks a start
 * index and opens the form on the owner's screen. Keys, the wheel, mouse clicks, toolbar buttons
 * and the slideshow timer all move through SetPhotoIndex. SetPhotoIndex wraps the index, skips
 * hidden or image-less photos and calls UpdatePhoto, which swaps in the new image and disposes the
 * old one. A second timer hides the cursor and toolbar, and closing stores the play state and
 * whether the browser should open next.
 */
namespace AlmeLor.Client.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Resources;
	using System.Windows.Forms;
	using Gardatra.Drawing;
	using Gardatra.Windows.Forms;
	using AlmeLor.Client.Helpers;
	using AlmeLor.Configuration;
	using AlmeLor.PhotoSharing.Data;
	using AlmeLor.PhotoSharing.Data.Collections;

	/// <summary>
	/// Fullscreen view.
	/// </summary>
	public class FullscreenViewForm : Form
	{
		private PictureBox picture;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer;
		private ToolBarEx toolBar;
		private System.Windows.Forms.ToolBarButton buttonPlay;
		private System.Windows.Forms.ToolBarButton buttonPrevious;
		private System.Windows.Forms.ToolBarButton buttonNext;
		private System.Windows.Forms.ToolBarButton buttonClose;
		private System.Windows.Forms.Timer timerHide;
		private System.Windows.Forms.ToolBarButton buttonPause;
		private SortedPhotoCollection photos;
		/// <summary>
		/// Position in photos; stays meaningful only after Show has assigned the collection, which
		/// is why CurrentPhoto bounds-checks it.
		/// </summary>
		private int currentPhotoIndex;
		/// <summary>
		/// Wheel movement below one 120-unit notch, carried between OnMouseWheel calls so small
		/// deltas add up.
		/// </summary>
		private int mouseWheelDelta;
		private bool cursorVisible = true;
		private bool reverseWheelDirection;
		/// <summary>
		/// Quality of the image now in picture, written by UpdatePhoto through an out argument and
		/// read by picture_Paint; Unknown means nothing is drawn.
		/// </summary>
		private QualityLevel imageType;
		private double maximumStretchRatio;
		private Form owner;
		/// <summary>
		/// Read by the caller through SwitchToBrowser after the form closes; Close(bool) overwrites
		/// it.
		/// </summary>
		private bool switchToBrowser = false;
		private System.Windows.Forms.ToolBarButton buttonSwitch;
		private AlphaImageList imageList;
		private AlphaImageList hotImageList;
		private IPhotoContainer container;

		/// <summary>Initializes a new instance of the <see cref="FullscreenViewForm"/> class.</summary>
		/// <param name="owner">The owner.</param>
		/// <param name="switchToBrowser">Flag indicating whether the user toggled this from the photo browser.</param>
		public FullscreenViewForm(Form owner, bool switchToBrowser)
		{
			InitializeComponent();

			toolBar.ButtonSize = Size.Empty; // make the buttons shrink to fit their children's size.

			this.owner = owner;
			this.switchToBrowser = switchToBrowser;

			Settings settings = Settings.Handler;

			this.reverseWheelDirection = settings.GetBoolValue("ReverseWheelDirection");
			this.maximumStretchRatio = settings.GetDoubleValue("MaximumStretchRatio");
			this.toolBar.ImageSize = new Size(32, 32);
			this.toolBar.BackColor = UIColors.FullScreenToolbarTop;

			// create a background image for the toolbar using the specified toolbar colors.
			Image background = new Bitmap(this.toolBar.Width, this.toolBar.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
			Rectangle bounds = new Rectangle(Point.Empty, background.Size);
			using (Graphics graphics = Graphics.FromImage(background))
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(bounds, this.toolBar.BackColor, UIColors.FullScreenToolbarBottom, LinearGradientMode.Vertical))
				{
					graphics.FillRectangle(brush, bounds);
				}
			}

			this.toolBar.BackgroundImage = background;
			this.toolBar.Update();

			this.toolBar.Visible = true;
			// A stored interval of zero or less falls back to the setting's default, so the timer
			// never gets a non-positive interval.
			int interval = settings.GetInt32Value("SlideShowInterval");
			if (interval <= 0)
				interval = settings.GetInt32DefaultValue("SlideShowInterval");
			this.timer.Interval = interval;
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null) this.components.Dispose();

				// The picture's image belongs to this form, since UpdatePhoto replaces and
				// disposes it on every change.
				if (this.picture.Image != null) this.picture.Image.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Gets a value indicating whether this <see cref="FullscreenViewForm"/> was toggled from the browser.</summary>
		public bool SwitchToBrowser
		{
			get { return this.switchToBrowser; }
		}

		/// <summary>Gets the photo container.</summary>
		public IPhotoContainer PhotoContainer
		{
			get { return this.container; }
		}

		/// <summary>Gets the current photo.</summary>
		public Photo CurrentPhoto
		{
			get
			{
				// Returns null when the index is outside the collection, for example when it is
				// empty.
				if (this.currentPhotoIndex < this.photos.Count && this.currentPhotoIndex >= 0)
					return this.photos[this.currentPhotoIndex];
				return null;
			}
		}

		/// <summary>Allows the caller to close this form and specify if the photo browser should be opened next.</summary>
		/// <param name="displayBrowser">If set to <c>true</c>, display the photo browser.</param>
		public void Close(bool displayBrowser)
		{
			this.switchToBrowser = displayBrowser;
			base.Close();
		}

		/// <summary>Shows this instance.</summary>
		/// <exception cref="InvalidOperationException">Always, as this version exists to hinder the use of the base class method.</exception>
		public new void Show()
		{
			throw new InvalidOperationException("Use Show(IPhotoContainer, Photo) instead.");
		}

		/// <summary>Shows the specified photo container.</summary>
		/// <param name="photoContainer">The photo container.</param>
		/// <param name="photo">The current photo.</param>
		public void Show(IPhotoContainer photoContainer, Photo photo)
		{
			SortedPhotoCollection sortedPhotos = photoContainer.GetSortedPhotos(true);
			// A null photo starts at the first entry; a negative index would be wrapped to the
			// last photo by SetPhotoIndex.
			int currentPhoto = (photo == null) ? 0 : sortedPhotos.IndexOf(photo);
			this.Show(photoContainer, sortedPhotos, currentPhoto);
		}

		/// <summary>Updates the status of the indicated photo.</summary>
		/// <param name="photo">The photo.</param>
		public void UpdateStatus(Photo photo)
		{
			// Looks the photo up by id in this slideshow; a photo not shown here is ignored, and
			// only the displayed one is reloaded.
			Photo temp = this.photos[photo.PhotoId];
			if (temp == null)
				return;

			if (this.CurrentPhoto == temp)
				this.UpdatePhoto();
		}

		/// <summary>Updates the mouse wheel data.</summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Divides the accumulated delta by 120 and keeps the remainder: 60 stored plus 120
			// gives one step and keeps 60, while 60 plus -120 gives no step and keeps -60.
			int delta = Math.DivRem(this.mouseWheelDelta + e.Delta, 120, out this.mouseWheelDelta);
			if (this.reverseWheelDirection) delta *= -1;
			// A negative result such as (0 - 1) % 5 = -1 is wrapped to the last photo by
			// SetPhotoIndex; the skip search then runs forward because the setter passes direction
			// 0.
			if (delta != 0 && this.photos.Count > 0) this.CurrentPhotoIndex = (this.CurrentPhotoIndex + delta) % this.photos.Count;
			base.OnMouseWheel(e);
		}

		/// <summary>Handles the keyDown event of the form.</summary>
		/// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Stopping and restarting the timer around a manual step restarts the interval, so the
			// next automatic change comes a full interval later.
			bool playing = this.timer.Enabled;
			if (e.KeyCode == Keys.Escape)
			{
				// Escape keeps the current browser choice, while F11 always asks for the browser.
				this.Close(this.switchToBrowser);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F11)
			{
				this.Close(true);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Left)
			{
				this.timer.Stop();
				this.SetPhotoIndex(this.currentPhotoIndex - 1, -1);
				if (playing) this.timer.Start();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Right)
			{
				this.timer.Stop();
				++this.CurrentPhotoIndex;
				if (playing) this.timer.Start();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Pause)
			{
				this.timer.Enabled = !this.timer.Enabled;
				this.UpdatePlayButton();
				e.Handled = true;
			}

			// KeyPreview is set in InitializeComponent, so these keys reach the form even when a
			// child control has focus.
			base.OnKeyDown(e);
		}

		/// <summary>Handles the closing event.</summary>
		/// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Restores a cursor hidden by timerHide so it is not left hidden after the form goes
			// away.
			this.ShowCursor(true);

			// Start reads this setting, so the next slideshow begins playing if this one was
			// playing when closed.
			Settings.Handler.SetBoolValue("SlideShowAutostart", this.timer.Enabled);

			base.OnClosing(e);
		}

		/// <summary>
		/// The setter always searches forward for a showable photo; backward steps call
		/// SetPhotoIndex with -1.
		/// </summary>
		private int CurrentPhotoIndex
		{
			get { return this.currentPhotoIndex; }
			set { this.SetPhotoIndex(value, 0); }
		}

		/// <summary>
		/// Wraps the value first: with 5 photos, 5 becomes 0 and -1 becomes 4. Without Shift, it
		/// checks each photo once from there in the given direction: at index 3 moving forward with
		/// photos 3 and 4 hidden, offset 2 lands on index 0. If none qualifies, it returns without
		/// UpdatePhoto, so the previous image stays on screen.
		/// </summary>
		private void SetPhotoIndex(int value, int direction)
		{
			if (direction >= 0)
				direction = 1;
			else
				direction = -1;
			if (value < 0)
				this.currentPhotoIndex = this.photos.Count - 1;
			else if (value >= this.photos.Count)
				this.currentPhotoIndex = 0;
			else
				this.currentPhotoIndex = value;

			// When this setting is on, photos not marked visible are still shown.
			bool showHidden = Settings.Handler.GetBoolValue("ShowHiddenNodes");
			// keep track of whether shift is pressed, since it disables auto scrolling.
			if ((ModifierKeys & Keys.Shift) == 0)
			{
				bool found = false;
				for (int offset = 0; offset != direction * this.photos.Count; offset += direction)
				{
					Photo p = this.photos[(this.currentPhotoIndex + offset + this.photos.Count) % this.photos.Count];
					if (showHidden || p.Visible == true)
					{
						// A photo is skipped unless it has a display or source image to load.
						if (p.IsDisplayAvailable || p.IsSourceAvailable)
						{
							this.currentPhotoIndex = (this.currentPhotoIndex + offset + this.photos.Count) % this.photos.Count;
							found = true;
							break;
						}
					}
				}
				if (found == false)
				{
					return;
				}
			}
			this.UpdatePhoto();
		}

		private void picture_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.Clear(this.picture.BackColor);
			// With Unknown quality the box is only cleared to its back color.
			if (this.imageType != QualityLevel.Unknown)
			{
				Image image = this.picture.Image;
				Size imageSize;
				switch (this.imageType)
				{
					// Lower-quality images are enlarged by the stretch ratio before fitting:
					// 800x600 at ratio 1.5 becomes 1200x900, and FitIn works from that size with
					// centered alignment.
					case QualityLevel.Preview:
					case QualityLevel.WebResolution:
						imageSize = new Size(
							(int)(image.Width * this.maximumStretchRatio),
							(int)(image.Height * this.maximumStretchRatio));
						break;
					default:
						imageSize = image.Size;
						break;
				}

				Rectangle panel = this.picture.ClientRectangle;
				FitData data = ImageUtility.FitIn(imageSize, panel, System.Drawing.ContentAlignment.MiddleCenter);
				e.Graphics.DrawImage(image, data.Destination);
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Each tick advances forward and wraps from the last photo to the first.
			++this.CurrentPhotoIndex;
		}

		private void picture_MouseMove(object sender, MouseEventArgs e)
		{
			this.ShowCursor(true);
			// The toolbar reappears only in a top-right zone twice its width and height; with a
			// 1920-wide picture and a 300x40 toolbar that is x >= 1320 and y <= 80.
			if (e.X >= this.picture.Width - (this.toolBar.Width * 2) && e.Y <= (this.toolBar.Height * 2))
				this.toolBar.Visible = true;
			else
				this.timerHide.Start();
		}

		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == this.buttonPlay)
				this.timer.Enabled = true;
			else if (e.Button == this.buttonPause)
				this.timer.Enabled = false;
			else if (e.Button == this.buttonPrevious)
				this.Previous();
			else if (e.Button == this.buttonNext)
				this.Next();
			else if (e.Button == this.buttonClose)
				this.Close(false);
			else if (e.Button == this.buttonSwitch)
				this.Close(true);
			// Runs after every button so Play and Pause reflect the timer state.
			this.UpdatePlayButton();
		}

		private void timerHide_Tick(object sender, EventArgs e)
		{
			this.ShowCursor(false);
			this.toolBar.Visible = false;
		}

		/// <summary>
		/// Left button advances and right button goes back; other buttons do nothing.
		/// </summary>
		private void picture_MouseDown(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left:
					this.Next();
					break;

				case MouseButtons.Right:
					this.Previous();
					break;
			}
		}

		private void picture_DoubleClick(object sender, EventArgs e)
		{
			this.Close(true);
		}

		/// <summary>
		/// Builds the controls from the form's resources and wires the handlers; the constructor
		/// then overrides toolbar sizing, colors and the slideshow interval, so it must run first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FullscreenViewForm));
			this.picture = new System.Windows.Forms.PictureBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.toolBar = new Gardatra.Windows.Forms.ToolBarEx();
			this.buttonPause = new System.Windows.Forms.ToolBarButton();
			this.buttonPlay = new System.Windows.Forms.ToolBarButton();
			this.buttonPrevious = new System.Windows.Forms.ToolBarButton();
			this.buttonNext = new System.Windows.Forms.ToolBarButton();
			this.buttonSwitch = new System.Windows.Forms.ToolBarButton();
			this.buttonClose = new System.Windows.Forms.ToolBarButton();
			this.hotImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.imageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.timerHide = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// picture
			// 
			this.picture.AccessibleDescription = resources.GetString("picture.AccessibleDescription");
			this.picture.AccessibleName = resources.GetString("picture.AccessibleName");
			this.picture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picture.Anchor")));
			this.picture.BackColor = System.Drawing.Color.Black;
			this.picture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picture.BackgroundImage")));
			this.picture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picture.Dock")));
			this.picture.Enabled = ((bool)(resources.GetObject("picture.Enabled")));
			this.picture.Font = ((System.Drawing.Font)(resources.GetObject("picture.Font")));
			this.picture.Image = ((System.Drawing.Image)(resources.GetObject("picture.Image")));
			this.picture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picture.ImeMode")));
			this.picture.Location = ((System.Drawing.Point)(resources.GetObject("picture.Location")));
			this.picture.Name = "picture";
			this.picture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picture.RightToLeft")));
			this.picture.Size = ((System.Drawing.Size)(resources.GetObject("picture.Size")));
			this.picture.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picture.SizeMode")));
			this.picture.TabIndex = ((int)(resources.GetObject("picture.TabIndex")));
			this.picture.TabStop = false;
			this.picture.Text = resources.GetString("picture.Text");
			this.picture.Visible = ((bool)(resources.GetObject("picture.Visible")));
			this.picture.Paint += new System.Windows.Forms.PaintEventHandler(this.picture_Paint);
			this.picture.DoubleClick += new System.EventHandler(this.picture_DoubleClick);
			this.picture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_MouseMove);
			this.picture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picture_MouseDown);
			// 
			// timer
			// 
			this.timer.Interval = 5000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// toolBar
			// 
			this.toolBar.AccessibleDescription = resources.GetString("toolBar.AccessibleDescription");
			this.toolBar.AccessibleName = resources.GetString("toolBar.AccessibleName");
			this.toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar.Anchor")));
			this.toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar.Appearance")));
			this.toolBar.AutoSize = ((bool)(resources.GetObject("toolBar.AutoSize")));
			this.toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar.BackgroundImage")));
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { this.buttonPause,
        this.buttonPlay,
        this.buttonPrevious,
        this.buttonNext,
        this.buttonSwitch,
        this.buttonClose });
			this.toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar.ButtonSize")));
			this.toolBar.Divider = false;
			this.toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar.Dock")));
			this.toolBar.DropDownArrows = ((bool)(resources.GetObject("toolBar.DropDownArrows")));
			this.toolBar.Enabled = ((bool)(resources.GetObject("toolBar.Enabled")));
			this.toolBar.Font = ((System.Drawing.Font)(resources.GetObject("toolBar.Font")));
			this.toolBar.HotImageList = this.hotImageList;
			this.toolBar.ImageList = this.imageList;
			this.toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar.ImeMode")));
			this.toolBar.Location = ((System.Drawing.Point)(resources.GetObject("toolBar.Location")));
			this.toolBar.Name = "toolBar";
			this.toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar.RightToLeft")));
			this.toolBar.ShowToolTips = ((bool)(resources.GetObject("toolBar.ShowToolTips")));
			this.toolBar.Size = ((System.Drawing.Size)(resources.GetObject("toolBar.Size")));
			this.toolBar.TabIndex = ((int)(resources.GetObject("toolBar.TabIndex")));
			this.toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar.TextAlign")));
			this.toolBar.Visible = ((bool)(resources.GetObject("toolBar.Visible")));
			this.toolBar.Wrappable = ((bool)(resources.GetObject("toolBar.Wrappable")));
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// buttonPause
			// 
			this.buttonPause.Enabled = ((bool)(resources.GetObject("buttonPause.Enabled")));
			this.buttonPause.ImageIndex = ((int)(resources.GetObject("buttonPause.ImageIndex")));
			this.buttonPause.Text = resources.GetString("buttonPause.Text");
			this.buttonPause.ToolTipText = resources.GetString("buttonPause.ToolTipText");
			this.buttonPause.Visible = ((bool)(resources.GetObject("buttonPause.Visible")));
			// 
			// buttonPlay
			// 
			this.buttonPlay.Enabled = ((bool)(resources.GetObject("buttonPlay.Enabled")));
			this.buttonPlay.ImageIndex = ((int)(resources.GetObject("buttonPlay.ImageIndex")));
			this.buttonPlay.Text = resources.GetString("buttonPlay.Text");
			this.buttonPlay.ToolTipText = resources.GetString("buttonPlay.ToolTipText");
			this.buttonPlay.Visible = ((bool)(resources.GetObject("buttonPlay.Visible")));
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
			// buttonSwitch
			// 
			this.buttonSwitch.Enabled = ((bool)(resources.GetObject("buttonSwitch.Enabled")));
			this.buttonSwitch.ImageIndex = ((int)(resources.GetObject("buttonSwitch.ImageIndex")));
			this.buttonSwitch.Text = resources.GetString("buttonSwitch.Text");
			this.buttonSwitch.ToolTipText = resources.GetString("buttonSwitch.ToolTipText");
			this.buttonSwitch.Visible = ((bool)(resources.GetObject("buttonSwitch.Visible")));
			// 
			// buttonClose
			// 
			this.buttonClose.Enabled = ((bool)(resources.GetObject("buttonClose.Enabled")));
			this.buttonClose.ImageIndex = ((int)(resources.GetObject("buttonClose.ImageIndex")));
			this.buttonClose.Text = resources.GetString("buttonClose.Text");
			this.buttonClose.ToolTipText = resources.GetString("buttonClose.ToolTipText");
			this.buttonClose.Visible = ((bool)(resources.GetObject("buttonClose.Visible")));
			// 
			// hotImageList
			// 
			this.hotImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("hotImageList.ImageStream")));
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			// 
			// timerHide
			// 
			this.timerHide.Interval = 5000;
			this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
			// 
			// FullscreenViewForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.picture);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FullscreenViewForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		private void Show(IPhotoContainer photoContainer, SortedPhotoCollection sortedPhotos, int currentPhoto)
		{
			// The collection must be set before the index, because SetPhotoIndex reads photos.
			this.container = photoContainer;
			this.photos = sortedPhotos;
			this.CurrentPhotoIndex = currentPhoto;
			this.Start();
		}

		private void Start()
		{
			// Only the first call starts the timers and shows the form; later calls just change
			// the collection, the index and the play button.
			if (this.Visible == false)
			{
				this.timerHide.Start();

				// start the slideshow timer if the user was previously using this.
				if (Settings.Handler.GetBoolValue("SlideShowAutostart"))
					this.timer.Start();

				base.Show();

				// place us on the proper screen, once Show has scaled the form to its font.
				this.Bounds = Screen.FromControl(this.owner).Bounds;
			}
			this.UpdatePlayButton();
		}

		private void UpdatePhoto()
		{
			// Leaves the current image unchanged when the index is negative or past the end.
			if (this.currentPhotoIndex < 0 || this.currentPhotoIndex > this.photos.Count)
				return;

			Photo current = this.photos[this.currentPhotoIndex];
			Image old = this.picture.Image;
			// Watermarked photos are requested at Preview quality, others at WebResolution;
			// GetBestImage reports the quality it actually returned. The old image is disposed
			// only after the box holds the new one.
			this.picture.Image = PhotoHelper.GetBestImage(current, current.HasWatermark ? QualityLevel.Preview : QualityLevel.WebResolution, out this.imageType);
			if (old != null)
				old.Dispose();
		}

		private void UpdatePlayButton()
		{
			// Exactly one of Play and Pause is visible, matching whether the slideshow timer runs.
			this.buttonPlay.Visible = !this.timer.Enabled;
			this.buttonPause.Visible = this.timer.Enabled;
		}

		private void ShowCursor(bool show)
		{
			// The flag keeps Cursor.Hide and Cursor.Show calls paired, since repeated hides would
			// need as many shows to undo.
			if (this.cursorVisible != show)
			{
				if (show)
					System.Windows.Forms.Cursor.Show();
				else
					System.Windows.Forms.Cursor.Hide();
				this.cursorVisible = show;
			}
		}

		private void Next()
		{
			// Next and Previous restart a running timer so a manual step gets a full interval
			// before the next automatic one.
			bool playing = this.timer.Enabled;
			this.timer.Stop();
			++this.CurrentPhotoIndex;
			if (playing)
				this.timer.Start();
		}

		private void Previous()
		{
			bool playing = this.timer.Enabled;
			this.timer.Stop();
			this.SetPhotoIndex(this.currentPhotoIndex - 1, -1);
			if (playing)
				this.timer.Start();
		}
	}
}
