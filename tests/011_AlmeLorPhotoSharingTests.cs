using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AlmeLor.PhotoSharing.Configuration;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;
using Gardatra;
using Gardatra.AlmeLor;
using Gardatra.IO;
using Xunit;

namespace AlmeLor.PhotoSharing.Tests
{
	/// <summary>Runs what the context hands to the UI thread at once, on the calling thread.</summary>
	internal class InlineInvoke : ISynchronizeInvoke
	{
		private class Done : IAsyncResult
		{
			public object Result;
			public bool IsCompleted { get { return true; } }
			public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
			public object AsyncState { get { return null; } }
			public bool CompletedSynchronously { get { return true; } }
		}

		public bool InvokeRequired { get { return false; } }
		public IAsyncResult BeginInvoke(Delegate method, object[] args) { Done done = new Done(); done.Result = method.DynamicInvoke(args); return done; }
		public object EndInvoke(IAsyncResult result) { return ((Done)result).Result; }
		public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
	}

	/// <summary>
	/// Runs what the context hands to the UI thread on the calling thread, one call at a time: the
	/// thread running one stands for the client's single UI thread meanwhile.
	/// </summary>
	internal class SerialInlineInvoke : InlineInvoke, ISynchronizeInvoke
	{
		public new bool InvokeRequired { get { return !Monitor.IsEntered(this); } }
		public new IAsyncResult BeginInvoke(Delegate method, object[] args) { lock (this) return base.BeginInvoke(method, args); }
		public new object Invoke(Delegate method, object[] args) { lock (this) return base.Invoke(method, args); }
	}

	/// <summary>
	/// One client in an application domain of its own, as the client's Context and P2PContext
	/// are one per process: it creates its account on the stand-in and connects.
	/// </summary>
	public class P2PClient : MarshalByRefObject
	{
		private Context context;
		private string received;

		public Guid Connect(string folder, int port, int listenPort, string email, string nickname)
		{
			Directory.CreateDirectory(folder);
			Settings settings = new Settings();
			settings.BaseCachePath = folder;
			settings.SourceDownloadPath = folder;
			settings.ServerAddress = "127.0.0.1:" + port;
			settings.ServiceName = "";
			settings.AccountServiceEntry = "account3.asmx";
			settings.AlmeLorServiceEntry = "almelor3.asmx";
			settings.ListenPort = listenPort;
			settings.ExternalPort = listenPort;
			// The client names itself in every link's version message.
			settings.ApplicationDescription = "AlmeLor";
			// The client's default share of the drive for its cache.
			settings.CacheLimit = 25;
			this.context = Context.Create(new SerialInlineInvoke(), Path.Combine(folder, "almelor.odb"), settings);
			this.context.InstantMessage += delegate(object sender, InstantMessageEventArgs e) { this.received = e.Text; };
			AlmeLor.PhotoSharing.Data.Controllers.CreateAccountController create = this.context.CreateAccount();
			create.Email = email;
			create.Password = "secret";
			create.Nickname = nickname;
			create.FirstName = nickname;
			create.LastName = "Lee";
			create.Country = new System.Globalization.RegionInfo("US");
			create.Create();
			Session session = this.context.OpenSession(create.AccountInfo);
			session.EndConnect(session.BeginConnect("secret", true, null, null));
			return create.AccountInfo.UserId;
		}

		public void Invite(string email, Guid userId)
		{
			InviteUserController invite = this.context.Session.ContactList.InviteUser();
			invite.LookupUserByEmail(email);
			invite.InviteUser(invite.UntrustedIdentities[userId], "Hi");
		}

		/// <summary>Accepts the invitation the P2P server pushed, once it is there.</summary>
		public bool AcceptPushedInvitation()
		{
			for (int i = 0; i < 100; i++)
			{
				foreach (IncomingInvitation invitation in this.context.Session.ContactList.IncomingInvitations)
				{
					invitation.Accept().Accept();
					return true;
				}
				Thread.Sleep(100);
			}
			return false;
		}

		/// <summary>Whether the client holds count incoming invitations, once it does.</summary>
		public bool HasIncomingInvitations(int count)
		{
			for (int i = 0; i < 100 && this.context.Session.ContactList.IncomingInvitations.Count != count; i++)
				Thread.Sleep(100);
			return this.context.Session.ContactList.IncomingInvitations.Count == count;
		}

		/// <summary>Cancels the request sent to the user, as Contacts > the request > Cancel does.</summary>
		public void CancelInvitation(Guid userId)
		{
			this.context.Session.ContactList.PendingInvitations[userId].Cancel();
		}

		/// <summary>The port at which the contact's client is reached, once a link to it is open.</summary>
		public int ContactPort(Guid userId)
		{
			for (int i = 0; i < 100; i++)
			{
				AlmeLor.PhotoSharing.P2P.Servant servant = AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.GetServant(userId);
				if (servant != null && servant.HasConnection && servant.IsContact)
					return servant.EndPoint.Port;
				Thread.Sleep(100);
			}
			return 0;
		}

		/// <summary>Sends a chat message to the contact through its link.</summary>
		public void SendMessage(Guid userId, string text)
		{
			this.context.Session.ContactList.Contacts[userId].SendInstantMessage(text);
		}

		/// <summary>The first chat message that arrives from a contact, or null.</summary>
		public string ReceiveMessage()
		{
			for (int i = 0; i < 100 && this.received == null; i++)
				Thread.Sleep(100);
			return this.received;
		}

		/// <summary>Shares two photos as an event and gives their ids.</summary>
		public Guid[] Share(string folder)
		{
			System.Collections.Generic.List<Guid> photoIds = new System.Collections.Generic.List<Guid>();
			foreach (Photo photo in PhotoSharingTests.Share(this.context, PhotoSharingTests.CreatePhotos(this.context, folder)).GetPhotos())
				photoIds.Add(photo.PhotoId);
			return photoIds.ToArray();
		}

		/// <summary>
		/// Gives the user a square icon of the size, or none for 0, as the profile's picture does,
		/// and tells whether the user has an icon then.
		/// </summary>
		public bool SetIcon(int size)
		{
			using (AlmeLor.PhotoSharing.Data.Controllers.UserIconController controller = this.context.Session.User.EditUserIcon())
			using (System.Drawing.Bitmap icon = size == 0 ? null : new System.Drawing.Bitmap(size, size))
			{
				controller.SetUserIcon(icon);
				controller.Apply();
			}
			return this.context.Session.User.GetUserIcon() != null;
		}

		/// <summary>Whether the contact's event holding the photo is here, once it is.</summary>
		public bool HasEvent(Guid photoId)
		{
			Func<bool> here = delegate() { Photo photo = this.context.Session.GetPhoto(photoId); return photo != null && (photo.Submission.LoadState & LoadState.LoadStateMask) == LoadState.Loaded; };
			for (int i = 0; i < 300 && !(bool)this.context.Invoke(here); i++)
				Thread.Sleep(100);
			return (bool)this.context.Invoke(here);
		}

		/// <summary>Sends at most limit bytes a second to the client's contacts.</summary>
		public void LimitUploads(int limit)
		{
			Gardatra.AlmeLor.P2P.PeerConnection.UploadLimit = limit;
		}

		/// <summary>Asks for the original of the photo on the client's UI thread, as Photos > Request the originals does.</summary>
		public void RequestOriginal(Guid photoId)
		{
			this.context.Invoke(new ThreadStart(delegate() { this.context.Session.GetPhoto(photoId).Need(false); }));
		}

		/// <summary>
		/// The cookies of the contact's requests for originals, in the order the client's upload
		/// queue holds them: it offers the last one first.
		/// </summary>
		public Guid[] SourceRequests(Guid userId)
		{
			System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			object requests = typeof(AlmeLor.PhotoSharing.P2P.FileTransfer.ServantUploadManager).GetField("requests", field).GetValue(AlmeLor.PhotoSharing.P2P.P2PContext.Current.PeerManager.GetServant(userId).UploadManager);
			object list = ((Array)requests.GetType().GetField("lists", field).GetValue(requests)).GetValue((int)AlmeLor.PhotoSharing.P2P.FileTransfer.ResourceType.Source);
			System.Collections.ArrayList queue = (System.Collections.ArrayList)list.GetType().GetField("uploadRequestList", field).GetValue(list);
			lock (queue.SyncRoot)
				return Array.ConvertAll((AlmeLor.PhotoSharing.P2P.FileTransfer.UploadRequest[])queue.ToArray(typeof(AlmeLor.PhotoSharing.P2P.FileTransfer.UploadRequest)), delegate(AlmeLor.PhotoSharing.P2P.FileTransfer.UploadRequest request) { return request.ClientCookie; });
		}

		public void Close()
		{
			this.context.CloseSession();
			this.context.Close();
		}
	}

	[Collection("011 Context")]
	public class PhotoSharingTests : IDisposable
	{
		private string folder = Path.Combine(Path.GetTempPath(), "011-" + Guid.NewGuid().ToString("N"));
		private PhotoSharingService.Program server;
		private AutoResetEvent connected = new AutoResetEvent(false);
		private System.Windows.Forms.Form ui;
		private Thread uiThread;

		public PhotoSharingTests()
		{
			Directory.CreateDirectory(this.folder);
		}

		public void Dispose()
		{
			if (Context.Current != null)
			{
				if (Context.Current.Session != null)
					Context.Current.CloseSession();
				Context.Current.Close();
			}
			if (this.server != null)
				this.server.Stop();
			// The loop ends with its window: under Mono, a loop without one would post its quit to
			// the thread of the first window of the process, and end a later test's dialog at once.
			if (this.ui != null)
			{
				this.ui.BeginInvoke(new ThreadStart(System.Windows.Forms.Application.ExitThread));
				this.uiThread.Join();
			}
			try { Directory.Delete(this.folder, true); } catch { }
		}

		private Context CreateContext(string serverAddress)
		{
			Settings settings = new Settings();
			settings.BaseCachePath = this.folder;
			settings.SourceDownloadPath = this.folder;
			settings.ServerAddress = serverAddress;
			settings.ServiceName = "AlmeLor";
			settings.AccountServiceEntry = "Account3.asmx";
			return Context.Create(this.ui != null ? (ISynchronizeInvoke)this.ui : new InlineInvoke(), Path.Combine(this.folder, "almelor.odb"), settings);
		}

		private static AccountInfo CreateAccount()
		{
			return AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, UserFlags.PublicProfile, Guid.NewGuid());
		}

		[Fact]
		public void SubmissionIsStoredAndReadBackWhenTheSessionOpensAgain()
		{
			Context context = this.CreateContext(null);
			AccountInfo account = CreateAccount();
			context.OpenSession(account);
			Guid submissionId = Guid.NewGuid();
			DateTime day = new DateTime(2005, 7, 14);
			SubmissionHelper.CreateSubmission(submissionId, Guid.NewGuid(), "Lake", new TimeRange(day, day.AddDays(1)),
				account.UserId, day, day, true, -1, SubmissionFlags.NoSourceAccess);
			context.CloseSession();

			Session session = context.OpenSession(account);

			Submission submission = session.Submissions[submissionId];
			Assert.NotNull(submission);
			Assert.IsType<EditableSubmission>(submission);
			Assert.Equal(SubmissionFlags.NoSourceAccess, submission.Flags);
			Assert.Equal(day, submission.LastChange);
			Assert.Same(session.ContactList.User, submission.Author);
		}

		/// <summary>A measured size with a new write time keeps that time, as it is stored.</summary>
		[Fact]
		public void CheckedSizeOnDiskKeepsItsNewWriteTime()
		{
			Context context = this.CreateContext(null);
			AccountInfo account = CreateAccount();
			context.OpenSession(account);
			DateTime day = new DateTime(2005, 7, 14);
			Submission submission = SubmissionHelper.CreateSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake", new TimeRange(day, day.AddDays(1)),
				account.UserId, day, day, true, -1, (SubmissionFlags)0);
			DateTime written = new DateTime(2005, 7, 15, 8, 0, 0, DateTimeKind.Utc);

			submission.UpdateSizeOnDisk(SizeState.Checked, 4096, written);

			Assert.Equal(written, submission.LastWriteTime);
		}

		/// <summary>
		/// The last resource of a contact's event to arrive marks it loaded and tells of the
		/// change: the tree's handler must read the loaded state then, to show the event loaded.
		/// </summary>
		[Fact]
		public void EventWhoseLastResourceArrivesIsLoadedWhenItsChangeIsTold()
		{
			Context context = this.CreateContext(null);
			context.OpenSession(CreateAccount());
			Contact bob = ContactHelper.CreateContact(Guid.NewGuid(), "bob", "Bob", "Ray", new System.Globalization.RegionInfo("US"), 8, 0);
			DateTime day = new DateTime(2005, 7, 14);
			Submission submission = SubmissionHelper.CreateSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake", new TimeRange(day, day.AddDays(1)),
				bob.UserId, day, day, false, -1, (SubmissionFlags)0);
			SubmissionNeed need = new SubmissionNeed(submission);
			// The event holds no photos, so its thumbnails are the one resource the request counts.
			Assert.NotNull(need.RequestMessage);
			IResourceDownloadState thumbnails;
			need.QueryAccept(submission.SubmissionId, out thumbnails);
			LoadState told = LoadState.None;
			context.SubmissionChanged += delegate(object sender, SubmissionEventArgs e) { told = e.Submission.LoadState; };

			need.SetResponseTerminated(thumbnails, new Gardatra.Binary.HashCode(), DateTime.UtcNow);

			Assert.Equal(LoadState.Online, told & LoadState.StateMask);
		}

		/// <summary>
		/// Photos added to an event in the same second as its latest stored photo take the next free
		/// conflict hints, so their display file names differ.
		/// </summary>
		[Fact]
		public void AddedPhotosInTheSecondOfTheEventsLatestPhotoTakeTheNextConflictHints()
		{
			Context context = this.CreateContext(null);
			AccountInfo account = CreateAccount();
			context.OpenSession(account);
			DateTime day = new DateTime(2005, 6, 12);
			DateTime taken = day.AddHours(22).AddMinutes(33).AddSeconds(9);
			Submission submission = SubmissionHelper.CreateSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake Days", new TimeRange(day, day.AddDays(1)),
				account.UserId, day, day, true, -1, (SubmissionFlags)0);
			PhotoInfo stored = new PhotoInfo();
			stored.PhotoId = Guid.NewGuid();
			stored.Date = taken;
			SubmissionHelper.SetPhotos(submission, new PhotoInfoCollection(new object[] { stored }));

			for (int hint = 2; hint <= 3; hint++)
			{
				PhotoInfo added = new PhotoInfo();
				added.PhotoId = Guid.NewGuid();
				added.Date = taken.AddMilliseconds(100 * hint);
				SubmissionHelper.UpdatePhotos(submission, null, new object[] { added }, null);

				Assert.Equal(hint, SubmissionHelper.GetSubmissionPhotos(submission)[added.PhotoId].ConflictHint);
			}
		}

		[Fact]
		public void GroupGrantReachesItsMembersAndEveryoneReachesAll()
		{
			Context context = this.CreateContext(null);
			AccountInfo account = CreateAccount();
			Session session = context.OpenSession(account);
			Contact bob = ContactHelper.CreateContact(Guid.NewGuid(), "bob", "Bob", "Ray", new System.Globalization.RegionInfo("US"), 8, 0);
			Contact carl = ContactHelper.CreateContact(Guid.NewGuid(), "carl", "Carl", "Sun", new System.Globalization.RegionInfo("US"), 9, 0);
			Group family = GroupHelper.CreateGroup(Guid.NewGuid(), "Family");
			GroupHelper.AddMember(family, bob);
			DateTime day = new DateTime(2005, 7, 14);
			EditableSubmission submission = SubmissionHelper.CreateEditableSubmission(Guid.NewGuid(), Guid.NewGuid(), "Lake",
				new TimeRange(day, day.AddDays(1)), account.UserId, day, day, true, (SubmissionFlags)0, true, false);

			AccessRightsHelper.GrantEntity(submission, family);

			Assert.True(AccessRightsHelper.IsIdentityGranted(submission, bob));
			Assert.False(AccessRightsHelper.IsIdentityGranted(submission, carl));
			Assert.False(AccessRightsHelper.GetSubmissionAccessRights(submission).IsGranted(bob));
			Assert.Equal(new string[] { "Family" }, AccessRightsHelper.GetSubmissionAccessRights(submission).GetSummary());

			AccessRightsHelper.GrantEntity(submission, session.ContactList.Everyone);

			Assert.True(AccessRightsHelper.IsIdentityGranted(submission, carl));
			Assert.Equal(new string[] { "Everyone" }, AccessRightsHelper.GetSubmissionAccessRights(submission).GetSummary());
		}

		[Fact]
		public void ConfigurationWithMaintenanceFlagStopsTheAccountRequest()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			string soapAction = null;
			Thread serverThread = new Thread(delegate()
			{
				HttpListenerContext call = server.GetContext();
				soapAction = call.Request.Headers["SOAPAction"];
				MemoryStream payload = new MemoryStream();
				StructuredStreamWriter writer = new StructuredStreamWriter(payload);
				writer.WriteStartElement(0);
				writer.WriteAttribute(2, "127.0.0.1:" + port + "/AlmeLor");
				writer.WriteAttribute(5, true);
				writer.WriteEndElement();
				byte[] answer = Dime(Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
					+ "<GetConfigurationResponse xmlns=\"http://www.almelor.com/Account\" /></soap:Body></soap:Envelope>"), "response", payload.ToArray());
				call.Response.ContentType = "application/dime";
				call.Response.OutputStream.Write(answer, 0, answer.Length);
				call.Response.Close();
			});
			serverThread.Start();
			try
			{
				Context context = this.CreateContext("127.0.0.1:" + port);

				Assert.Throws<ServerMaintenanceException>(delegate() { context.ServiceController.RetrievePassword("ann@example.org"); });
				Assert.Equal("\"http://www.almelor.com/Account/GetConfiguration\"", soapAction);
				Assert.Equal(Connectivity.Maintenance, context.Connectivity & Connectivity.Maintenance);
			}
			finally
			{
				serverThread.Join(5000);
				server.Close();
			}
		}

		[Fact]
		public void RestoredBackupBringsBackTheSubmissionsOfItsTime()
		{
			Context context = this.CreateContext(null);
			AccountInfo account = CreateAccount();
			context.OpenSession(account);
			DateTime day = new DateTime(2005, 7, 14);
			Guid kept = Guid.NewGuid();
			SubmissionHelper.CreateSubmission(kept, Guid.NewGuid(), "Lake", new TimeRange(day, day.AddDays(1)),
				account.UserId, day, day, true, -1, SubmissionFlags.NoSourceAccess);
			string database = Path.Combine(this.folder, "almelor.odb");
			string backup = Path.Combine(this.folder, "backup.odb");
			context.PauseContext();
			System.IO.File.Copy(database, backup);
			System.IO.File.Copy(database + ".log", backup + ".log");
			context.ResumeContext(database, account, false);
			Guid later = Guid.NewGuid();
			SubmissionHelper.CreateSubmission(later, Guid.NewGuid(), "Hill", new TimeRange(day, day.AddDays(1)),
				account.UserId, day, day, true, -1, SubmissionFlags.NoSourceAccess);

			context.PauseContext();
			AlmeLor.PhotoSharing.Data.Controllers.RestoreController restore = context.RestoreDatabase(database, backup);
			restore.Restore(new AlmeLor.PhotoSharing.Data.Collections.AccountInfoIdedList(restore.Accounts));
			restore.Close();
			context.ResumeContext(database, account, false);

			Assert.NotNull(context.Session.Submissions[kept]);
			Assert.Null(context.Session.Submissions[later]);
		}

		/// <summary>Starts the service stand-in, creates an account on it as the wizard does, and connects.</summary>
		private Context CreateConnectedContext()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			this.server = new PhotoSharingService.Program(port, Path.Combine(this.folder, "service"));
			this.server.Start();
			Thread serverThread = new Thread(new ThreadStart(this.server.Run));
			serverThread.IsBackground = true;
			serverThread.Start();
			Context context = this.CreateContext("127.0.0.1:" + port);
			context.Settings.ServiceName = "";
			context.Settings.AccountServiceEntry = "account3.asmx";
			context.Settings.AlmeLorServiceEntry = "almelor3.asmx";
			context.Settings.DisplayImageSize = new System.Drawing.Size(800, 600);
			context.Settings.DisplayImageQuality = 80;
			context.SessionStateChanged += delegate(object sender, SessionStateEventArgs e) { if (e.NewState == SessionState.Connected) this.connected.Set(); };
			AlmeLor.PhotoSharing.Data.Controllers.CreateAccountController create = context.CreateAccount();
			create.Email = "ann@example.org";
			create.Password = "secret";
			create.Nickname = "ann";
			create.FirstName = "Ann";
			create.LastName = "Lee";
			create.Country = new System.Globalization.RegionInfo("US");
			create.Create();
			Session session = context.OpenSession(create.AccountInfo);
			session.EndConnect(session.BeginConnect("secret", true, null, null));
			Assert.True(this.connected.WaitOne(10000));
			return context;
		}

		[Fact]
		public void ConnectedSessionReconnectsWhenTheDataSettingsChange()
		{
			Context context = this.CreateConnectedContext();
			AlmeLor.PhotoSharing.Configuration.Settings changed = new AlmeLor.PhotoSharing.Configuration.Settings(context.Settings);
			changed.SourceDownloadPath = Path.Combine(this.folder, "sources");

			context.Settings = changed;

			Assert.True(this.connected.WaitOne(10000));
			Assert.Same(changed, context.Settings);
		}

		/// <summary>
		/// The session starts P2P on another thread once connected: a start that comes after the
		/// disconnect starts nothing, and leaves the listen port free.
		/// </summary>
		[Fact]
		public void P2PStartThatComesAfterTheDisconnectStartsNothing()
		{
			Context context = this.CreateConnectedContext();
			AlmeLor.PhotoSharing.P2P.P2PContext p2p = AlmeLor.PhotoSharing.P2P.P2PContext.Current;
			context.Session.Disconnect();
			context.Settings.ListenPort = FreePort();

			p2p.BeginStart().AsyncWaitHandle.WaitOne();

			TcpListener probe = new TcpListener(IPAddress.Any, context.Settings.ListenPort);
			probe.Start();
			probe.Stop();
		}

		/// <summary>
		/// The backup's worker pauses and resumes a connected context through the UI thread, as
		/// the client's BackupHelper does; the resume must leave that thread free for the connect.
		/// </summary>
		[Fact]
		public void ContextResumedThroughTheUIThreadConnectsAgain()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			ManualResetEvent ready = new ManualResetEvent(false);
			this.uiThread = new Thread(delegate() { this.ui = new System.Windows.Forms.Form(); IntPtr handle = this.ui.Handle; ready.Set(); System.Windows.Forms.Application.Run(this.ui); });
			this.uiThread.IsBackground = true;
			this.uiThread.Start();
			ready.WaitOne();
			Context context = this.CreateConnectedContext();
			AccountInfo account = context.Session.AccountInfo;
			context.Invoke(new ThreadStart(context.PauseContext), new object[0]);

			IAsyncResult resumed = context.BeginInvoke(new ThreadStart(delegate() { context.ResumeContext(Path.Combine(this.folder, "almelor.odb"), account, true); }), new object[0]);

			bool resumedInTime = resumed.AsyncWaitHandle.WaitOne(10000);
			if (!resumedInTime)
				context.Close();	// the session stays stuck in its connect: nothing closes it
			Assert.True(resumedInTime);
			Assert.True(this.connected.WaitOne(10000));
		}

		/// <summary>Shares the photos of a folder whose path has capitals, as the add-event wizard does.</summary>
		internal static Submission Share(Context context, string photos)
		{
			AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionController controller = context.Session.User.CreateSubmission((AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionOptions)0);
			controller.SelectFolder(photos, false);
			foreach (EditablePhotoInfo photo in controller.Photos)
				photo.Selected = true;
			controller.DestinationName = "Lake";
			return controller.Apply();
		}

		internal static string CreatePhotos(Context context, string folder)
		{
			context.Settings.DisplayImageSize = new System.Drawing.Size(800, 600);
			string photos = Path.Combine(folder, "My Photos");
			Directory.CreateDirectory(photos);
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(640, 480))
			{
				bitmap.Save(Path.Combine(photos, "a.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1600, 1200))
			{
				bitmap.Save(Path.Combine(photos, "B.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			return photos;
		}

		[Fact]
		public void SharedPhotosGetDisplayCopiesAndTheirThumbnailsReachTheService()
		{
			Context context = this.CreateConnectedContext();

			Submission submission = Share(context, CreatePhotos(context, this.folder));

			Assert.Equal(2, submission.PhotoCount);
			Assert.Equal(2, Directory.GetFiles(submission.DisplayFolderPath, "*.jpg").Length);
			Assert.Equal(2, Directory.GetFiles(Path.Combine(this.folder, "service/thumbnails")).Length);
		}

		[Fact]
		public void EventWithItsThumbnailsAndDisplayCopiesIsNotReceivedAgain()
		{
			Context context = this.CreateConnectedContext();

			Submission submission = Share(context, CreatePhotos(context, this.folder));

			Assert.False(new SubmissionNeed(submission).IsNeeded);
		}

		/// <summary>
		/// An original's transfer carries its photo's id, as ServantDownloadManager and
		/// ServantUploadManager hand it on: its download and upload infos name that photo, which the
		/// Downloads page, Network activity and the home page's transfer lines read.
		/// </summary>
		[Fact]
		public void TransferOfAnOriginalNamesItsPhoto()
		{
			Context context = this.CreateConnectedContext();
			Submission submission = Share(context, CreatePhotos(context, this.folder));
			Guid photoId = Guid.Empty;
			foreach (Photo photo in submission.GetPhotos())
				photoId = photo.PhotoId;
			Guid download = Guid.NewGuid();
			Guid upload = Guid.NewGuid();

			context.Session.NetworkActivityInfo.AddDownloadInfo(download, new SubmissionNeed(submission), photoId, AlmeLor.PhotoSharing.P2P.FileTransfer.ResourceType.Source, 0, null);
			context.Session.NetworkActivityInfo.AddUploadInfo(upload, submission, photoId, AlmeLor.PhotoSharing.P2P.FileTransfer.ResourceType.Source, 1, null);

			Assert.Equal(photoId, context.Session.Downloads[download].Photo.PhotoId);
			Assert.Equal(photoId, context.Session.Uploads[upload].Photo.PhotoId);
		}

		/// <summary>
		/// A download resumed from its loading file, whose sender now offers the original at another
		/// size, starts over and ends with the last block of the new file, holding all of it.
		/// </summary>
		[Fact]
		public void ResumedDownloadOfAnotherSizeEndsWithTheLastBlockOfTheNewFile()
		{
			string path = Path.Combine(this.folder, "a.jpg");
			AlmeLor.PhotoSharing.P2P.FileTransfer.DownloadFile interrupted = new AlmeLor.PhotoSharing.P2P.FileTransfer.DownloadFile(path, AlmeLor.PhotoSharing.P2P.FileTransfer.ResourceType.Source);
			interrupted.CreateFileMapping(100000, new Gardatra.Binary.HashCode());
			WriteBlocks(interrupted, new byte[100000], 2);
			interrupted.Close();
			byte[] data = new byte[70000];
			new Random(7).NextBytes(data);
			System.IO.File.WriteAllBytes(path + ".new", data);
			AlmeLor.PhotoSharing.P2P.FileTransfer.DownloadFile resumed = new AlmeLor.PhotoSharing.P2P.FileTransfer.DownloadFile(path, AlmeLor.PhotoSharing.P2P.FileTransfer.ResourceType.Source);
			resumed.Open();
			int completions = 0;
			resumed.FileCompleted += delegate(object sender, AlmeLor.PhotoSharing.P2P.FileTransfer.FileCompletionEventArgs e) { if (e.Completed) completions++; };
			resumed.CreateFileMapping(data.Length, Gardatra.Binary.HashCode.FromFile(path + ".new"));

			WriteBlocks(resumed, data, 3);

			Assert.Equal(1, completions);
			Assert.Equal(data, System.IO.File.ReadAllBytes(path + ".loading"));
		}

		/// <summary>Writes the first count 32 KB blocks of data, as they arrive from the sender.</summary>
		private static void WriteBlocks(AlmeLor.PhotoSharing.P2P.FileTransfer.DownloadFile file, byte[] data, int count)
		{
			System.Runtime.InteropServices.GCHandle pinned = System.Runtime.InteropServices.GCHandle.Alloc(data, System.Runtime.InteropServices.GCHandleType.Pinned);
			try
			{
				for (int block = 0; block < count; block++)
					file.Write(block, 0, new Gardatra.AlmeLor.P2P.DataBuffer(new IntPtr(pinned.AddrOfPinnedObject().ToInt64() + block * 32768), Math.Min(32768, data.Length - block * 32768)));
			}
			finally
			{
				pinned.Free();
			}
		}

		/// <summary>
		/// An upload of a 70000-byte original, whose receiver holds some or all of its three blocks
		/// from an earlier try, sends the rest and completes, read as UploadResponse.Send does.
		/// </summary>
		[Theory]
		[InlineData(32768, 0, 0)]
		[InlineData(32768, 32768, 4464)]
		public void UploadWhoseReceiverHoldsBlocksCompletesWithTheRest(int first, int second, int third)
		{
			string path = Path.Combine(this.folder, "a.jpg");
			System.IO.File.WriteAllBytes(path, new byte[70000]);
			AlmeLor.PhotoSharing.P2P.FileTransfer.UploadFile upload = new AlmeLor.PhotoSharing.P2P.FileTransfer.UploadFile(path, new int[] { first, second, third });
			int sent = 0;
			int reads = 0;

			do
			{
				int block, offset;
				Gardatra.AlmeLor.P2P.DataBuffer buffer = upload.Read(out block, out offset);
				if (buffer != null)
					sent += buffer.Length;
			}
			while (!upload.Completed && ++reads < 20);
			upload.Close();

			Assert.True(upload.Completed);
			Assert.Equal(70000 - first - second - third, sent);
		}

		[Fact]
		public void EditedEventLosesAPhotoAndGainsAnother()
		{
			Context context = this.CreateConnectedContext();
			string photos = CreatePhotos(context, this.folder);
			EditableSubmission submission = (EditableSubmission)Share(context, photos);
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(480, 640))
			{
				bitmap.Save(Path.Combine(photos, "c.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionController controller = submission.Modify(AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionOptions.DisableNewPhotos);
			controller.EndInitialize(controller.BeginInitialize(null, null));
			foreach (EditablePhotoInfo photo in controller.Photos)
				photo.Selected = Path.GetFileName(photo.FilePath) != "a.jpg";

			Submission edited = controller.Apply();

			Assert.Equal(2, edited.PhotoCount);
			Assert.Equal(2, Directory.GetFiles(edited.DisplayFolderPath, "*.jpg").Length);
			Assert.Equal(2, Directory.GetFiles(Path.Combine(this.folder, "service/thumbnails")).Length);
		}

		/// <summary>
		/// An event renamed, on the day of another event of the user's, to a name that gives the
		/// same folder name ("Trip? Rome" and "Trip: Rome" are both "Trip_ Rome") takes a folder of
		/// its own, also when the session opens again, and the other event keeps its display copies.
		/// </summary>
		[Fact]
		public void EventRenamedToTheFolderNameOfAnotherEventThatDayTakesAFolderOfItsOwn()
		{
			Context context = this.CreateConnectedContext();
			DateTime day = new DateTime(2005, 7, 14);
			string[] names = { "Trip: Rome", "Beach" };
			Submission[] shared = new Submission[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionController controller = context.Session.User.CreateSubmission((AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionOptions)0);
				controller.SelectFolder(CreatePhotos(context, Path.Combine(this.folder, i.ToString())), false);
				foreach (EditablePhotoInfo photo in controller.Photos)
					photo.Selected = true;
				controller.DestinationName = names[i];
				controller.DestinationDate = new TimeRange(day.AddHours(12), day.AddHours(13));
				shared[i] = controller.Apply();
			}
			AlmeLor.PhotoSharing.Data.Controllers.RenameSubmissionController rename = ((EditableSubmission)shared[1]).Rename();
			rename.DestinationName = "Trip? Rome";

			rename.Apply();
			AccountInfo account = context.Session.AccountInfo;
			context.CloseSession();
			Session session = context.OpenSession(account);
			shared[0] = session.Submissions[shared[0].SubmissionId];
			shared[1] = session.Submissions[shared[1].SubmissionId];

			Assert.NotEqual(shared[0].DisplayFolderPath, shared[1].DisplayFolderPath);
			Assert.Equal(2, Directory.GetFiles(shared[0].DisplayFolderPath, "*.jpg").Length);
			Assert.Equal(2, Directory.GetFiles(shared[1].DisplayFolderPath, "*.jpg").Length);
		}

		/// <summary>
		/// An event shared from 10 Sep 14:00 to 12 Sep 10:00, read back from the service by a sign-in
		/// on a fresh database, covers its calendar days, 10 to 12 September.
		/// </summary>
		[Fact]
		public void EventReadBackFromTheServiceCoversItsCalendarDays()
		{
			Context context = this.CreateConnectedContext();
			AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionController controller = context.Session.User.CreateSubmission((AlmeLor.PhotoSharing.Data.Controllers.EditSubmissionOptions)0);
			controller.SelectFolder(CreatePhotos(context, this.folder), false);
			foreach (EditablePhotoInfo photo in controller.Photos)
				photo.Selected = true;
			controller.DestinationName = "Garden Party";
			DateTime day = new DateTime(2005, 9, 10);
			controller.DestinationDate = new TimeRange(day.AddHours(14), day.AddDays(2).AddHours(10));
			Guid eventId = controller.Apply().Event.EventId;
			context.CloseSession();
			context.Close();
			context = Context.Create(new InlineInvoke(), Path.Combine(this.folder, "fresh.odb"), context.Settings);
			AlmeLor.PhotoSharing.Data.Controllers.RetrieveAccountController retrieve = context.RetrieveAccount();
			retrieve.Email = "ann@example.org";
			retrieve.Password = "secret";
			retrieve.Retrieve();
			Session session = context.OpenSession(retrieve.AccountInfo);

			session.EndConnect(session.BeginConnect("secret", true, null, null));

			Assert.Equal(new TimeRange(day, day.AddDays(3).AddSeconds(-1)), session.Events[eventId].Date);
		}

		private delegate void TwoClients(P2PClient[] clients, Guid[] users, int[] listenPorts);

		/// <summary>
		/// Starts the service stand-in with its P2P server and two clients, each in an application
		/// domain of its own, connected with accounts user0 and user1, and runs the job with them.
		/// </summary>
		private void WithTwoClients(TwoClients job)
		{
			int port = FreePort();
			this.server = new PhotoSharingService.Program(port, Path.Combine(this.folder, "service"), FreePort());
			this.server.Start();
			Thread serverThread = new Thread(new ThreadStart(this.server.Run));
			serverThread.IsBackground = true;
			serverThread.Start();
			AppDomain[] domains = new AppDomain[2];
			P2PClient[] clients = new P2PClient[2];
			int[] listenPorts = new int[] { FreePort(), FreePort() };
			Guid[] users = new Guid[2];
			try
			{
				for (int i = 0; i < 2; i++)
				{
					domains[i] = AppDomain.CreateDomain("client" + i, null, AppDomain.CurrentDomain.SetupInformation);
					clients[i] = (P2PClient)domains[i].CreateInstanceAndUnwrap(typeof(P2PClient).Assembly.FullName, typeof(P2PClient).FullName);
					users[i] = clients[i].Connect(Path.Combine(this.folder, "client" + i), port, listenPorts[i], "user" + i + "@example.org", "user" + i);
				}

				job(clients, users, listenPorts);
			}
			finally
			{
				for (int i = 0; i < 2; i++)
				{
					try { clients[i].Close(); } catch { }
					try { AppDomain.Unload(domains[i]); } catch { }
				}
			}
		}

		/// <summary>
		/// Two clients, each in its own domain, log on to the stand-in's P2P server; the invitation
		/// is pushed to the invited one, and once it is accepted the two are linked through one's
		/// listen port and a chat message passes.
		/// </summary>
		[Fact]
		public void ContactsLearnEachOthersAddressAndAMessagePasses()
		{
			this.WithTwoClients(delegate(P2PClient[] clients, Guid[] users, int[] listenPorts)
			{
				clients[0].Invite("user1@example.org", users[1]);
				Assert.True(clients[1].AcceptPushedInvitation());

				// The link is made by one of the two, to the other's listen port.
				int seenByFirst = clients[0].ContactPort(users[1]);
				int seenBySecond = clients[1].ContactPort(users[0]);
				Assert.True(seenByFirst == listenPorts[1] || seenBySecond == listenPorts[0]);

				clients[0].SendMessage(users[1], "Hello");
				Assert.Equal("Hello", clients[1].ReceiveMessage());
			});
		}

		/// <summary>A request its sender cancels leaves the invited member's running client at once.</summary>
		[Fact]
		public void CanceledRequestLeavesTheInvitedClient()
		{
			this.WithTwoClients(delegate(P2PClient[] clients, Guid[] users, int[] listenPorts)
			{
				clients[0].Invite("user1@example.org", users[1]);
				Assert.True(clients[1].HasIncomingInvitations(1));

				clients[0].CancelInvitation(users[1]);

				Assert.True(clients[1].HasIncomingInvitations(0));
			});
		}

		/// <summary>
		/// An original asked for again while its sender holds it in its upload queue is boosted
		/// there: the sender moves that request to the end of the queue, where it takes the next
		/// upload from.
		/// </summary>
		[Fact]
		public void OriginalAskedForAgainIsBoostedAtItsSender()
		{
			this.WithTwoClients(delegate(P2PClient[] clients, Guid[] users, int[] listenPorts)
			{
				clients[0].Invite("user1@example.org", users[1]);
				Assert.True(clients[1].AcceptPushedInvitation());
				Guid[] photos = clients[0].Share(Path.Combine(this.folder, "photos"));
				Assert.True(clients[1].HasEvent(photos[0]));
				// No original is sent whole while the test runs, so both requests stay queued.
				clients[0].LimitUploads(1);
				clients[1].RequestOriginal(photos[0]);
				clients[1].RequestOriginal(photos[1]);
				Guid[] queue = new Guid[0];
				for (int i = 0; i < 100 && (queue = clients[0].SourceRequests(users[1])).Length < 2; i++)
					Thread.Sleep(100);
				Assert.Equal(2, queue.Length);

				clients[1].RequestOriginal(photos[0]);

				Guid[] boosted = queue;
				for (int i = 0; i < 100 && (boosted = clients[0].SourceRequests(users[1]))[1] != queue[0]; i++)
					Thread.Sleep(100);
				Assert.Equal(new Guid[] { queue[1], queue[0] }, boosted);
			});
		}

		/// <summary>An event of the user's that loses one of its photos stays loaded, with the other.</summary>
		[Fact]
		public void EventThatLosesAPhotoStaysLoaded()
		{
			Context context = this.CreateConnectedContext();
			EditableSubmission submission = (EditableSubmission)Share(context, CreatePhotos(context, this.folder));
			AlmeLor.PhotoSharing.Data.Controllers.RemovePhotoSubmissionController remove = submission.RemovePhotos();
			foreach (Photo photo in submission.GetPhotos())
			{
				remove.Select(photo);
				break;
			}

			remove.Apply();

			Assert.Equal(1, submission.PhotoCount);
			Assert.Equal(LoadState.Loaded, submission.LoadState & LoadState.LoadStateMask);
		}

		/// <summary>
		/// Source access to an event taken away elsewhere, with its photos unchanged, reaches the
		/// event at the next sign-in.
		/// </summary>
		[Fact]
		public void SourceAccessChangedElsewhereReachesTheEventAtTheNextSignIn()
		{
			Context context = this.CreateConnectedContext();
			Submission submission = Share(context, CreatePhotos(context, this.folder));
			context.ServiceController.SetAccessRights(submission.SubmissionId, new TrustedEntityCollection(), new TrustedEntityCollection(), SubmissionFlags.NoSourceAccess);
			Session session = context.Session;
			session.Disconnect();

			session.EndConnect(session.BeginConnect("secret", true, null, null));

			Assert.Equal(SubmissionFlags.NoSourceAccess, submission.Flags);
		}

		/// <summary>The user takes the icon away while a contact is online: the icon is gone.</summary>
		[Fact]
		public void IconTakenAwayWhileAContactIsOnlineIsGone()
		{
			this.WithTwoClients(delegate(P2PClient[] clients, Guid[] users, int[] listenPorts)
			{
				clients[0].Invite("user1@example.org", users[1]);
				Assert.True(clients[1].AcceptPushedInvitation());
				Assert.NotEqual(0, clients[0].ContactPort(users[1]));
				Assert.True(clients[0].SetIcon(64));

				Assert.False(clients[0].SetIcon(0));
			});
		}

		internal static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>Two DIME records: the SOAP envelope, then one attachment.</summary>
		private static byte[] Dime(byte[] envelope, string id, byte[] data)
		{
			MemoryStream message = new MemoryStream();
			Record(message, 0x0C, 0x20, "", "http://schemas.xmlsoap.org/soap/envelope/", envelope);
			Record(message, 0x0A, 0x10, id, "application/structured-binary", data);
			return message.ToArray();
		}

		private static void Record(MemoryStream message, int flags, int typeFormat, string id, string type, byte[] data)
		{
			byte[] idBytes = Encoding.ASCII.GetBytes(id);
			byte[] typeBytes = Encoding.ASCII.GetBytes(type);
			message.Write(new byte[] { (byte)flags, (byte)typeFormat, 0, 0, 0, (byte)idBytes.Length, 0, (byte)typeBytes.Length,
				(byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length }, 0, 12);
			foreach (byte[] part in new byte[][] { idBytes, typeBytes, data })
			{
				message.Write(part, 0, part.Length);
				message.Write(new byte[3], 0, (4 - part.Length % 4) % 4);
			}
		}
	}
}
