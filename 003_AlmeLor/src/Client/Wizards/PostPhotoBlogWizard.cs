/*
 * Posts a set of photos to a blog through a wizard with a settings page, a publishing wait page
 * and a success or error page. Show builds one publish-settings object per photo and remembers the
 * target blog. The Begin handler puts both into the wizard state bag under "Blog" and
 * "PublishSettings", where the publishing worker and the error reporter read them back. Publishing
 * stores each photo's resulting URL in its setting. The success page is set up with that same
 * "PublishSettings" key as its list name and Title as its display member.
 */
namespace AlmeLor.Client.Wizards
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Gardatra;
    using Gardatra.Net.Blogs;
    using Gardatra.Windows.Forms.Wizards;
    using AlmeLor.Configuration;
    using AlmeLor.Data;
    using AlmeLor.Diagnostics;
    using AlmeLor.PhotoSharing.Data;

    public class PostPhotoBlogWizard : Component
    {
        /// <summary>
        /// Held only between Show and the Begin handler, which copies it into the state bag; the
        /// worker reads the bag, not this field.
        /// </summary>
        IPhotoBlog blog;
        /// <summary>
        /// Filled by Show, one entry per photo, and passed on through the state bag in the same way
        /// as the blog.
        /// </summary>
        PhotoBlogPublishSettings[] publishSettings;

        Wizard wizard;
        WizardAsyncWaitControl wcWaitPublish;
        WizardPostPhotoBlogControl wcConfigurePhotos;
        WizardStep wsConfigurePhotos;
        WizardStep wsWaitPublish;
        WizardStep wsEndOk;
        IContainer components;
        WizardBugReportControl wcEndError;
        WizardLinkItemListControl wcEndOk;
        WizardStep wsEndError;

        /// <summary>
        /// Joining the given container makes that container dispose this component; the designer
        /// controls are released through the private components container in Dispose.
        /// </summary>
        public PostPhotoBlogWizard(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }

            InitializeComponent();
        }

        public PostPhotoBlogWizard()
            : this(null) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The settings array is sized from photos.Count and filled in enumeration order, so the
        /// Nth setting wraps the Nth photo. An empty collection yields an empty array, and the
        /// publish loop then does nothing.
        /// </summary>
        public DialogResult Show(IWin32Window owner, IPhotoBlog targetBlog, PhotoCollection photos)
        {
            // Update wizard typography
            this.wizard.Title = Messages.Message[ResPostPhotoBlogWizard.Title];
            this.wcConfigurePhotos.Title = Messages.Message[ResPostPhotoBlogWizard.ConfigurePhotosTitle];
            this.wcWaitPublish.Title = Messages.Message[ResPostPhotoBlogWizard.PublishTitle];
            this.wcEndOk.Title = Messages.Message[ResPostPhotoBlogWizard.EndOkTitle];
            this.wcEndOk.ListTitle = Messages.Message[ResPostPhotoBlogWizard.EndOkListTitle];
            this.wcEndOk.LinkName = Messages.Message[ResPostPhotoBlogWizard.EndOkLinkName];
            this.wcEndError.Title = Messages.Message[ResPostPhotoBlogWizard.EndErrorTitle];
            this.wcEndError.Description = Messages.Message[ResPostPhotoBlogWizard.EndErrorDescription];

            // Initialize publish settings
            this.publishSettings = new PhotoBlogPublishSettings[photos.Count];
            int count = 0;
            foreach (Photo photo in photos)
            {
                this.publishSettings[count++] = new PhotoBlogPublishSettings(photo);
            }

            // Save pages to publish and blog target
            this.blog = targetBlog;

            // Show wizard
            return this.wizard.Show(owner);
        }

        /// <summary>
        /// Logs the blog's identity and URL, then each photo with the file it would have sent. That
        /// file is chosen by the same rule as the publish loop. The log is stored under
        /// "BugReport", and a catch-all keeps logging failures from leaving this method.
        /// </summary>
        static void ReportPostBlogError(WizardStateBag bag, Exception e)
        {
            try
            {
                Log log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "AddContact");
                LogUtility.WriteState(log);
                IPhotoBlog blog = bag["Blog"] as IPhotoBlog;
                if (blog == null)
                {
                    log.WriteMessage("PostBlog", "Blog: Invalid");
                }
                else
                {
                    log.WriteMessage("PostBlog", string.Format("Blog: {0}, {1}", blog.Identifier, blog.Name));
                    log.WriteMessage("PostBlog", string.Format("BlogUrl: {0}", blog.Url.AbsoluteUri));
                }

                PhotoBlogPublishSettings[] settings = bag["PublishSettings"] as PhotoBlogPublishSettings[];
                if (settings == null)
                {
                    log.WriteMessage("PostBlog", "PublishSettings: invalid");
                }
                else
                {
                    log.WriteMessage("PostBlog", string.Format("PublishSettings: {0} photos", settings.Length));
                    foreach(PhotoBlogPublishSettings setting in settings)
                    {
                        if (setting.PublishSource && setting.Photo.IsSourceAvailable)
                        {
                            log.WriteMessage("PostBlog", string.Format("Photo: {0}, {1}, {2}", setting.Title, setting.Description, setting.Photo.SourceFilePath));
                        }
                        else
                        {
                            log.WriteMessage("PostBlog", string.Format("Photo: {0}, {1}, {2}", setting.Title, setting.Description, setting.Photo.DisplayFilePath));
                        }
                    }
                }

                string message = "An error occurred while posting a photo to a blog";
                log.WriteError("PostBlog", message, e);
                bag["BugReport"] = log;
            }
            catch { }
        }

        /// <summary>
        /// Publishes the photos one after another. The first exception from GetPublisher or Publish
        /// stops the loop, leaving earlier settings with their URLs set and later ones without.
        /// </summary>
        void wcWaitPublish_BeginProcess(object sender, WizardStateBagEventArgs e)
        {
            // Retrieve blog and pages to publish
            IPhotoBlog blog = (IPhotoBlog)e.StateBag["Blog"];
            PhotoBlogPublishSettings[] publishSettings = (PhotoBlogPublishSettings[])e.StateBag["PublishSettings"];

            // Publish each pages
            int count = publishSettings.Length;
            // The action text uses a one-based counter, so the second of three photos shows
            // index+1 = 2 and count = 3.
            for (int index = 0; index < count; index++)
            {
                // Retrieve photo.
                PhotoBlogPublishSettings publishSetting = publishSettings[index];

                // Update wizard action
                this.wcWaitPublish.Action = string.Format(Messages.Message[ResPostPhotoBlogWizard.PublishAction], index + 1, count, publishSetting.Title);

                string filePath;
                bool sanitizeMetadata = false;
                // The source file is sent only when the setting asks for it and the photo has one.
                // Otherwise the display file is sent, and the publisher is given the allowed
                // metadata categories and excluded tags from Constants.
                if (publishSetting.PublishSource && publishSetting.Photo.IsSourceAvailable)
                {
                    filePath = publishSetting.Photo.SourceFilePath;
                }
                else
                {
                    filePath = publishSetting.Photo.DisplayFilePath;
                    sanitizeMetadata = true;
                }

                IPhotoBlogPublisher publisher = blog.GetPublisher(filePath);
                publisher.Title = publishSetting.Title;
                // The localized note is placed in front of the user's description, not in place of
                // it.
                publisher.Description = Messages.Message[ResPostPhotoBlogWizard.PublishNote] + publishSetting.Description;
                if (sanitizeMetadata)
                {
                    publisher.AllowedMetadataCategories = Constants.AllowedMetadataCategories;
                    publisher.ExcludedMetadataTags = Constants.ExcludedMetadataTags;
                }

                // Publish page and retrieve result Uri
                publisher.Publish();

                // Save the picture Uri
                publishSetting.SetUrl(publisher.Url);
            }
        }

        /// <summary>
        /// Success shows the link list page. A cancellation leaves the step unchanged. Any other
        /// error is logged into the bag and the error page is shown.
        /// </summary>
        void wcWaitPublish_EndProcess(object sender, WizardErrorEventArgs e)
        {
            if (e.Error == null)
            {
                e.Wizard.CurrentStep = this.wsEndOk;
            }
            else if (!ExceptionUtility.IsCanceled(e.Error))
            {
                ReportPostBlogError(e.StateBag, e.Error);
                e.Wizard.CurrentStep = this.wsEndError;
            }
        }

        /// <summary>
        /// The worker and the error reporter read these values only from the bag, so this must run
        /// before the wait page starts.
        /// </summary>
        void wizard_Begin(object sender, WizardEventArgs e)
        {
            e.StateBag["Blog"] = blog;
            e.StateBag["PublishSettings"] = publishSettings;
        }

        /// <summary>
        /// Wires the configure page to the wait page. The wait page has no Next, so EndProcess
        /// alone moves on to one of the two end pages.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizard = new Gardatra.Windows.Forms.Wizards.Wizard(this.components);
            this.wsConfigurePhotos = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcConfigurePhotos = new AlmeLor.Client.Wizards.WizardPostPhotoBlogControl(this.components);
            this.wsWaitPublish = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcWaitPublish = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(this.components);
            this.wsEndOk = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcEndOk = new AlmeLor.Client.Wizards.WizardLinkItemListControl(this.components);
            this.wsEndError = new Gardatra.Windows.Forms.Wizards.WizardStep();
            this.wcEndError = new WizardBugReportControl(this.components);
            // 
            // wizard
            // 
            this.wizard.Steps.Add(this.wsConfigurePhotos);
            this.wizard.Steps.Add(this.wsWaitPublish);
            this.wizard.Steps.Add(this.wsEndOk);
            this.wizard.Steps.Add(this.wsEndError);
            this.wizard.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(this.wizard_Begin);
            // 
            // wsConfigurePhotos
            // 
            this.wsConfigurePhotos.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Next
                        | Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsConfigurePhotos.Content = this.wcConfigurePhotos;
            this.wsConfigurePhotos.Next = this.wsWaitPublish;
            // 
            // wcConfigurePhotos
            // 
            this.wcConfigurePhotos.BackColor = System.Drawing.SystemColors.Control;
            this.wcConfigurePhotos.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcConfigurePhotos.Location = new System.Drawing.Point(227, 21);
            this.wcConfigurePhotos.Name = "wcConfigurePhotos";
            this.wcConfigurePhotos.Size = new System.Drawing.Size(495, 312);
            this.wcConfigurePhotos.TabIndex = 0;
            // 
            // wsWaitPublish
            // 
            this.wsWaitPublish.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Cancel;
            this.wsWaitPublish.ConfirmCancel = true;
            this.wsWaitPublish.Content = this.wcWaitPublish;
            // 
            // wcWaitPublish
            // 
            this.wcWaitPublish.BackColor = System.Drawing.SystemColors.Control;
            this.wcWaitPublish.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcWaitPublish.Location = new System.Drawing.Point(17, 17);
            this.wcWaitPublish.Name = "wcWaitPublish";
            this.wcWaitPublish.Size = new System.Drawing.Size(495, 312);
            this.wcWaitPublish.TabIndex = 0;
            this.wcWaitPublish.BeginProcess += new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(this.wcWaitPublish_BeginProcess);
            this.wcWaitPublish.EndProcess += new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(this.wcWaitPublish_EndProcess);
            // 
            // wsEndOk
            // 
            this.wsEndOk.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsEndOk.Content = this.wcEndOk;
            // 
            // wcEndOk
            // 
            this.wcEndOk.BackColor = System.Drawing.SystemColors.Control;
            this.wcEndOk.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
            this.wcEndOk.DisplayMember = "Title";
            this.wcEndOk.DisplayName = "Title";
            this.wcEndOk.ListName = "PublishSettings";
            this.wcEndOk.Location = new System.Drawing.Point(125, 54);
            this.wcEndOk.Name = "wcEndOk";
            this.wcEndOk.NeedSelection = false;
            this.wcEndOk.Size = new System.Drawing.Size(495, 312);
            this.wcEndOk.TabIndex = 0;
            // 
            // wsEndError
            // 
            this.wsEndError.Buttons = Gardatra.Windows.Forms.Wizards.WizardButtons.Finish;
            this.wsEndError.Content = this.wcEndError;
            // 
            // wcEndError
            // 
            this.wcEndError.BackColor = System.Drawing.Color.White;
            this.wcEndError.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
            this.wcEndError.Location = new System.Drawing.Point(17, 54);
            this.wcEndError.Name = "wcEndError";
            this.wcEndError.Size = new System.Drawing.Size(495, 312);
            this.wcEndError.TabIndex = 0;
        }
    }
}
