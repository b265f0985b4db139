/*
 * Runs a four-step wizard that adds a photo blog account: a credentials step, an asynchronous wait
 * step that opens a session with the chosen service, a blog selection step, and a confirmation
 * step. The steps share data through keys in the wizard's state bag, such as "Services",
 * "Service", "Login", "Password", "Session", "AccountBlogs", "Blog", "RemindPassword",
 * "LoginFailed" and "AlreadyRegistered". The account is registered in one of two places. When the
 * service returns exactly one blog, the wait step registers it. Otherwise, wizard_Next registers
 * the chosen blog when the wizard moves into the end step. Show localizes the text and then
 * displays the wizard, and BlogAccount exposes the registered account afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using Gardatra.Collections;
using Gardatra.Net.Blogs;
using Gardatra.Net;
using Gardatra;
using AlmeLor.Data;
using AlmeLor.Configuration;
using AlmeLor.Diagnostics;


namespace AlmeLor.Client.Wizards
{
	public class AddPhotoBlogWizard : Component
	{
		#region Construction

		/// <summary>
		/// Adding the component to a supplied container lets that container dispose it.
		/// InitializeComponent then builds the steps and hooks up the event handlers.
		/// </summary>
		public AddPhotoBlogWizard(IContainer container)
		{
			if (container != null) {
				container.Add(this);
			}

			this.InitializeComponent();
		}


		public AddPhotoBlogWizard()
			:
			this(null)
		{
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Construction


		#region Public Instance Properties

		/// <summary>
		/// This is null until RegisterAccount has run, for example after a cancel or a failed
		/// login.
		/// </summary>
		public PhotoBlogAccount BlogAccount
		{
			get {
				return blogAccount;
			}
		}


		/// <summary>
		/// Returns null rather than throwing when no account has been registered yet.
		/// </summary>
		public string Password
		{
			get {
				if (blogAccount == null) {
					return null;
				}

				return blogAccount.Password;
			}
		}

		#endregion Public Instance Properties

		#region Public Instance Methods

		/// <summary>
		/// The localized titles are assigned on every call, just before showing. The dialog result
		/// comes straight from the wizard.
		/// </summary>
		public DialogResult Show(IWin32Window owner)
		{
			//Message
			wizard.Title = Messages.Message[ResAddPhotoBlogWizard.Title];
			wcWaitGetAccount.Title = Messages.Message[ResAddPhotoBlogWizard.GetAccountTitle];
			wcWaitGetAccount.Action = Messages.Message[ResAddPhotoBlogWizard.GetAccountAction];
			wcSelectBlog.Title = Messages.Message[ResAddPhotoBlogWizard.SelectBlogTitle];
			wcSelectBlog.ListTitle = Messages.Message[ResAddPhotoBlogWizard.SelectBlogListTitle];
			wcSelectBlog.LinkName = Messages.Message[ResAddPhotoBlogWizard.SelectBlogLinkName];
			wcEndOk.Title = Messages.Message[ResAddPhotoBlogWizard.EndOkTitle];
			wcEndOk.Description = Messages.Message[ResAddPhotoBlogWizard.EndOkDescription];

			return wizard.Show(owner);
		}

		#endregion Public Instance Methods

		#region Private Instance Fields

		/// <summary>
		/// Set only by RegisterAccount, and read by both BlogAccount and Password.
		/// </summary>
		private PhotoBlogAccount blogAccount;

		#endregion Private Instance Fields

		/// <summary>
		/// Builds the account from the bag's "Blog" entry and stores it in the shared settings. The
		/// field is assigned before the settings call, so BlogAccount is set even if saving throws.
		/// </summary>
		private void RegisterAccount(WizardStateBag bag)
		{
			blogAccount = new PhotoBlogAccount(bag["Blog"] as PhotoBlogInfo);
			bool remind;

			#region Remind password

			// A missing "RemindPassword" key defaults to remembering the password.
			if (bag.Contains("RemindPassword")) {
				remind = (bool)bag["RemindPassword"];
			}
			else {
				remind = true;
			}
			#endregion Remind password

			Settings.Handler.AddBlogAccount(blogAccount, remind);
		}


		/// <summary>
		/// This is the wait step's work. It opens a session with the stored login and password,
		/// then leaves the session and its blog list in the bag for EndProcess and the selection
		/// list.
		/// </summary>
		private void wcWaitGetAccount_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			WizardStateBag StateBag = e.StateBag;

			PhotoBlogService Service = StateBag["Service"] as PhotoBlogService;

			string Login = StateBag["Login"] as string;
			string Password = StateBag["Password"] as string;

			IPhotoBlogSession Session = Service.OpenSession(Login, Password);
			#region [Flickr] Launch dialog box to confirm access request

			// Only a Flickr session gets a browser launched at its authorization address. Other
			// services skip this.
			FlickrPhotoBlogSession FlickrSession = Session as FlickrPhotoBlogSession;
			if (FlickrSession != null) {
				Gardatra.Net.WebBrowser.Launch(FlickrSession.AuthorizationUrl, true);
			}

			#endregion

			StateBag["Session"] = Session;
			StateBag["AccountBlogs"] = Session.Blogs;
		}


		/// <summary>
		/// Routes the wizard from the wait step. With exactly one blog the wizard skips selection.
		/// Zero or several blogs go to the selection list. A non-cancel error sends the user back
		/// to the credentials step with the flags set. A cancel changes nothing.
		/// </summary>
		private void wcWaitGetAccount_EndProcess(object sender, WizardErrorEventArgs e)
		{
			WizardStateBag StateBag = e.StateBag;

			if (e.Error == null) {
				StateBag["LoginFailed"] = false;

				PhotoBlogInfoCollection Blogs = (PhotoBlogInfoCollection)StateBag["AccountBlogs"];
				// Example: a count of 1 means auto-register, unless that blog is already
				// registered, in which case AlreadyRegistered is set and the wizard returns to the
				// credentials step. A count of 0 or 3 shows wsSelectBlog.
				if (Blogs.Count == 1) {

					Settings Settings = Settings.Handler;
					PhotoBlogAccount NewAccount = new PhotoBlogAccount(Blogs[0]);

					if (Settings.ContainsBlogAccount(NewAccount)) {
						StateBag["AlreadyRegistered"] = true;
						e.Wizard.CurrentStep = wsRegisterAccount;
						return;
					}

					// "Blog" must be set before RegisterAccount, because that method reads it from
					// the bag.
					StateBag["Blog"] = Blogs[0];
					RegisterAccount(StateBag);
					e.Wizard.CurrentStep = wsEnd;
				}
				else {
					e.Wizard.CurrentStep = wsSelectBlog;
				}
			}
			else {
				if (!ExceptionUtility.IsCanceled(e.Error)) {
					ReportAddBlogError(e.Error);
					StateBag["LoginFailed"] = true;
					StateBag["AlreadyRegistered"] = false;
					e.Wizard.CurrentStep = wsRegisterAccount;
				}
			}
		}


		/// <summary>
		/// Writes an error log under the local application settings path. Any exception raised
		/// while logging is swallowed, so EndProcess still sets the flags and changes the step.
		/// </summary>
		private static void ReportAddBlogError(Exception e)
		{
			try {
				#region Write error

				Log Log = new Log(Constants.GetPath(SpecialPath.LocalApplicationSettings), "AlmeLor", Log.LogType.Error, "AddContact");

				LogUtility.WriteState(Log);

				string MessageError = "An error occurred while adding a photo blog";
				Log.WriteError("AddBlog", MessageError, e);
				#endregion Write error

				LogUtility.FinalizeReport(Log, LogReportFlags.None);
			}
			catch { }
		}

		/// <summary>
		/// Handles the path through the selection step. wsSelectBlog's Next is wsEnd, so its
		/// validated choice, stored under "Blog", is registered when entering the end step.
		/// </summary>
		private void wizard_Next(object sender, WizardStepEventArgs e)
		{
			if (e.NewStep == wsEnd) {
				WizardStateBag StateBag = e.StateBag;
				RegisterAccount(StateBag);
			}
		}

		private void wizard_Begin(object sender, WizardEventArgs e)
		{
			// Fills the bag with every available service for the first step before any step is
			// shown.
			e.StateBag["Services"] = PhotoBlogService.AllServices;
		}

		/// <summary>
		/// Blocks Next when no blog is selected, or when the selected blog is already in the
		/// settings. If both checks pass, IsValid is left as it was.
		/// </summary>
		private void wcSelectBlog_Validating(object sender, ValidationEventArgs e)
		{
			wcSelectBlog.CustomValidator.Title = Messages.Message[ResAddPhotoBlogWizard.SelectBlogError];

			PhotoBlogInfo SelectedBlog = (PhotoBlogInfo)wcSelectBlog.SelectedItem;
			if (SelectedBlog == null) {
				wcSelectBlog.CustomValidator.Text = Messages.Message[ResAddPhotoBlogWizard.SelectBlogNoSelection];
				e.IsValid = false;
				return;
			}

			Settings settings = Settings.Handler;
			PhotoBlogAccount Account = new PhotoBlogAccount(SelectedBlog);
			if (settings.ContainsBlogAccount(Account)) {
				wcSelectBlog.CustomValidator.Text = Messages.Message[ResAddPhotoBlogWizard.SelectBlogAlreadyRegistered];
				e.IsValid = false;
				return;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private Gardatra.Windows.Forms.Wizards.Wizard wizard;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsRegisterAccount;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsWaitGetAccount;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsSelectBlog;
		private Gardatra.Windows.Forms.Wizards.WizardStep wsEnd;
		private Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl wcWaitGetAccount;
		private Gardatra.Windows.Forms.Wizards.WizardWelcomeControl wcEndOk;
		/// <summary>
		/// Configured to list the bag's "AccountBlogs" and to write the chosen item to "Blog", the
		/// key RegisterAccount reads.
		/// </summary>
		private WizardLinkItemListControl wcSelectBlog;
		private WizardAccountPhotoBlogControl wcRegisterAccount;


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			wizard = new Gardatra.Windows.Forms.Wizards.Wizard(components);
			wsRegisterAccount = new Gardatra.Windows.Forms.Wizards.WizardStep();
			wcRegisterAccount = new AlmeLor.Client.Wizards.WizardAccountPhotoBlogControl();
			wsWaitGetAccount = new Gardatra.Windows.Forms.Wizards.WizardStep();
			wcWaitGetAccount = new Gardatra.Windows.Forms.Wizards.WizardAsyncWaitControl(components);
			wsSelectBlog = new Gardatra.Windows.Forms.Wizards.WizardStep();
			wcSelectBlog = new AlmeLor.Client.Wizards.WizardLinkItemListControl(components);
			wsEnd = new Gardatra.Windows.Forms.Wizards.WizardStep();
			wcEndOk = new Gardatra.Windows.Forms.Wizards.WizardWelcomeControl(components);
			wizard.Steps.Add(wsRegisterAccount);
			wizard.Steps.Add(wsWaitGetAccount);
			wizard.Steps.Add(wsSelectBlog);
			wizard.Steps.Add(wsEnd);
			wizard.Next += new Gardatra.Windows.Forms.Wizards.WizardStepEventHandler(wizard_Next);
			wizard.Begin += new Gardatra.Windows.Forms.Wizards.WizardEventHandler(wizard_Begin);
			// 
			// wsRegisterAccount
			// 
			wsRegisterAccount.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(9));
			wsRegisterAccount.Content = wcRegisterAccount;
			wsRegisterAccount.Next = wsWaitGetAccount;
			// 
			// wcRegisterAccount
			// 
			wcRegisterAccount.BackColor = SystemColors.Control;
			wcRegisterAccount.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			wcRegisterAccount.Location = new Point(133, 54);
			wcRegisterAccount.Name = "wcRegisterAccount";
			wcRegisterAccount.Size = new Size(495, 312);
			wcRegisterAccount.TabIndex = 0;
			// 
			// wsWaitGetAccount
			// 
			wsWaitGetAccount.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(8));
			wsWaitGetAccount.ConfirmCancel = true;
			wsWaitGetAccount.Content = wcWaitGetAccount;
			wsWaitGetAccount.Next = wsSelectBlog;
			wsWaitGetAccount.Previous = wsRegisterAccount;
			// 
			// wcWaitGetAccount
			// 
			wcWaitGetAccount.BackColor = SystemColors.Control;
			wcWaitGetAccount.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			wcWaitGetAccount.Location = new Point(278, 54);
			wcWaitGetAccount.Name = "wcWaitGetAccount";
			wcWaitGetAccount.Size = new Size(495, 312);
			wcWaitGetAccount.TabIndex = 0;
			wcWaitGetAccount.BeginProcess += (new Gardatra.Windows.Forms.Wizards.WizardStateBagEventHandler(wcWaitGetAccount_BeginProcess));
			wcWaitGetAccount.EndProcess += (new Gardatra.Windows.Forms.Wizards.WizardErrorEventHandler(wcWaitGetAccount_EndProcess));
			// 
			// wsSelectBlog
			// 
			wsSelectBlog.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(13));
			wsSelectBlog.Content = wcSelectBlog;
			wsSelectBlog.Next = wsEnd;
			wsSelectBlog.Previous = wsRegisterAccount;
			// 
			// wcSelectBlog
			// 
			wcSelectBlog.BackColor = SystemColors.Control;
			wcSelectBlog.BannerResource = "AlmeLor.Client.Resources.WizardTop.png, AlmeLor";
			wcSelectBlog.ListName = "AccountBlogs";
			wcSelectBlog.Location = new Point(17, 54);
			wcSelectBlog.Name = "wcSelectBlog";
			wcSelectBlog.SelectedItemName = "Blog";
			wcSelectBlog.Size = new Size(495, 312);
			wcSelectBlog.TabIndex = 0;
			wcSelectBlog.Validating += (new Gardatra.Windows.Forms.ValidationEventHandler(wcSelectBlog_Validating));
			// 
			// wsEnd
			// 
			wsEnd.Buttons = ((Gardatra.Windows.Forms.Wizards.WizardButtons)(2));
			wsEnd.Content = wcEndOk;
			// 
			// wcEndOk
			// 
			wcEndOk.BackColor = Color.White;
			wcEndOk.ImageResource = "AlmeLor.Client.Resources.WizardLeft.png, AlmeLor";
			wcEndOk.Location = new Point(17, 91);
			wcEndOk.Name = "wcEndOk";
			wcEndOk.Size = new Size(495, 312);
			wcEndOk.TabIndex = 0;
		}

		#endregion
	}
}
