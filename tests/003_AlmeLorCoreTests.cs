using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Xunit;

namespace AlmeLor.Client.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// Every key of the client's Res* enums has a text, so no window or message box of the
		/// client shows an empty text or fails to format one.
		/// </summary>
		[Fact]
		public void EveryResourceKeyHasAText()
		{
			foreach (Type type in typeof(Messages).Assembly.GetTypes())
			{
				if (!type.IsEnum || type.Namespace != "AlmeLor.Client" || !type.Name.StartsWith("Res"))
					continue;
				foreach (object value in Enum.GetValues(type))
					Assert.True(Messages.Message[(Enum)value] != null, type.Name + "." + value);
			}
		}

		/// <summary>
		/// The selected tab is stored as a 1-based index of the three tree tabs, so the default
		/// of a first start selects a tab that exists.
		/// </summary>
		[Fact]
		public void FirstStartSelectsAnExistingTreeTab()
		{
			Assert.InRange(AlmeLor.Configuration.Settings.Handler.GetInt32DefaultValue("LastSelectedTree"), 1, 3);
		}

		/// <summary>
		/// The client reads its settings from the file the setup writes into the install folder
		/// and the uninstaller reads and removes (file names are case-sensitive off Windows).
		/// </summary>
		[Fact]
		public void SettingsFileIsTheOneSetupAndUninstallerUse()
		{
			Assert.Equal(AlmeLor.Uninstaller.Constants.ConfigurationFile, System.IO.Path.GetFileName(AlmeLor.Configuration.Constants.GetPath(AlmeLor.Configuration.SpecialPath.LocalApplicationSettingsFile)));
		}

		/// <summary>
		/// A second start hands its command line to the running copy through the remoting channel;
		/// with no copy listening the hand-over fails with the error that makes EntryPoint retry
		/// the lock. A copy of the client started while this process holds the user's lock sees
		/// it, hands its command line over, with the files it was given in full, and ends, instead
		/// of starting a second client. Other programs reach the running copy's events the same way.
		/// </summary>
		[Fact]
		public void CommandLineIsHandedToTheRunningCopy()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			using (Gardatra.Processes.ProcessLock held = new AlmeLorLock())
			{
				Assert.False(held.AlreadyExists);
				AlmeLor.Remoting.RemotingHandler.StartListening(typeof(RecordingHandler), 0);
				try
				{
					new AlmeLor.Remoting.AlmeLorHost().ExecuteCommandLine();
					Assert.Equal(Environment.GetCommandLineArgs(), RecordingHandler.Received);
					// Another program gets the events through the same channel, each serialized with its dates.
					foreach (AlmeLor.Remoting.EventInfo eventInfo in AlmeLor.Remoting.RemotingHandler.GetLocalHandler().GetEvents())
						Assert.Equal(new DateTime(2005, 7, 14), eventInfo.Date.Begin);

					RecordingHandler.Received = null;
					// The copy is started in another folder, with a photo named relative to it.
					string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
					System.IO.Directory.CreateDirectory(folder);
					System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "photo.jpg"), new byte[] { 0xFF, 0xD8 });
					ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + new Uri(typeof(EntryPoint).Assembly.CodeBase).LocalPath + "\" photo.jpg");
					info.UseShellExecute = false;
					info.WorkingDirectory = folder;
					using (Process copy = Process.Start(info))
					{
						bool ended = copy.WaitForExit(60000);
						if (!ended)
							copy.Kill();
						Assert.True(ended);
					}
					for (int i = 0; i < 50 && RecordingHandler.Received == null; i++)
						Thread.Sleep(100);
					Assert.Equal(System.IO.Path.Combine(folder, "photo.jpg"), RecordingHandler.Received[1]);
				}
				finally
				{
					AlmeLor.Remoting.RemotingHandler.StopListening();
				}
			}
			Assert.Throws<InvalidOperationException>(delegate { new AlmeLor.Remoting.AlmeLorHost().ExecuteCommandLine(); });
		}

		/// <summary>
		/// Which unhandled errors are reported, only logged, or dropped.
		/// </summary>
		[Fact]
		public void SilentErrorsAreFiltered()
		{
			MethodInfo filter = typeof(EntryPoint).GetMethod("FilterSilentException", BindingFlags.NonPublic | BindingFlags.Static);
			Assert.Equal(ErrorFilterResult.Silent, filter.Invoke(null, new object[] { new NullReferenceException("WSAGetOverlappedResult in CompletionPortCallback") }));
			Assert.Equal(ErrorFilterResult.None, filter.Invoke(null, new object[] { new NullReferenceException("at StackBuilderSink.AsyncProcessMessage") }));
			Assert.Equal(ErrorFilterResult.Report, filter.Invoke(null, new object[] { new NullReferenceException("WSAGetOverlappedResult") }));
			Assert.Equal(ErrorFilterResult.Report, filter.Invoke(null, new object[] { new InvalidOperationException("StackBuilderSink.AsyncProcessMessage") }));
		}
	}

	[Collection("011 Context")]
	public class ChatHistoryTests
	{
		/// <summary>
		/// A chat held under a culture whose dates use dots (German) is there again when the chat
		/// opens next, after the lines a US culture wrote before it.
		/// </summary>
		[Fact]
		public void HistoryIsReadBackWhateverTheCulture()
		{
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "003-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(folder);
			AlmeLor.PhotoSharing.Configuration.Settings settings = new AlmeLor.PhotoSharing.Configuration.Settings();
			settings.BaseCachePath = folder;
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Create(new AlmeLor.PhotoSharing.Tests.InlineInvoke(), System.IO.Path.Combine(folder, "almelor.odb"), settings);
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			string chatFile = null;
			try
			{
				context.OpenSession(AlmeLor.PhotoSharing.Data.Helpers.AccountHelper.CreateAccount(Guid.NewGuid(), "ann@example.org", "secret", "ann", "Ann", "Lee", "US", 7, Gardatra.AlmeLor.UserFlags.PublicProfile, Guid.NewGuid()));
				AlmeLor.PhotoSharing.Data.Contact bob = AlmeLor.PhotoSharing.Data.Helpers.ContactHelper.CreateContact(Guid.NewGuid(), "bob", "Bob", "Ray", new System.Globalization.RegionInfo("US"), 8, 0);
				string userFolder = AlmeLor.Configuration.Constants.GetPath(AlmeLor.Configuration.SpecialPath.UserApplicationSettings);
				System.IO.Directory.CreateDirectory(userFolder);
				chatFile = System.IO.Path.Combine(userFolder, bob.UserId + "_chat.txt");
				System.IO.File.WriteAllText(chatFile, "<Contact:2005/07/14 09.30.05:Success>\r\nHi\r\n", System.Text.Encoding.Unicode);

				Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				new AlmeLor.Data.ChatHistory(bob).Add(new AlmeLor.Data.ChatHistoryItem(bob, new DateTime(2005, 7, 14, 9, 31, 0), true, "Hallo"));
				AlmeLor.Data.ChatHistory reopened = new AlmeLor.Data.ChatHistory(bob, 4096);

				Assert.Equal(2, reopened.Items.Count);
				Assert.Equal(new DateTime(2005, 7, 14, 9, 30, 5), reopened.Items[0].Date);
				Assert.Equal(new DateTime(2005, 7, 14, 9, 31, 0), reopened.Items[1].Date);
				Assert.Equal("Hallo", reopened.Items[1].Message.Trim());
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
				if (chatFile != null)
					System.IO.File.Delete(chatFile);
				if (context.Session != null)
					context.CloseSession();
				context.Close();
				try { System.IO.Directory.Delete(folder, true); } catch { }
			}
		}
	}

	public class RecordingHandler : AlmeLor.Remoting.RemotingHandler
	{
		public static string[] Received;
		public override void ExecuteCommandLine(string[] commandLineArgs) { Received = commandLineArgs; }
		public override void CreateSubmission(string[] filesOrFolders) { }
		public override void Browse(Guid itemId) { }
		public override AlmeLor.Remoting.UserInfo GetUser() { return null; }
		public override ICollection GetContacts() { return null; }
		public override ICollection GetAuthors() { return null; }
		public override AlmeLor.Remoting.ContactInfo GetContact(Guid contactId) { return null; }
		public override ICollection GetSubmissions() { return null; }
		public override AlmeLor.Remoting.SubmissionInfo GetSubmission(Guid submissionId) { return null; }
		public override ICollection GetEvents()
		{
			DateTime day = new DateTime(2005, 7, 14);
			return new object[] { new AlmeLor.Remoting.EventInfo(Guid.NewGuid(), "Lake", new Gardatra.TimeRange(day, day.AddDays(1)), 1, day, day, true, true, AlmeLor.PhotoSharing.Data.LoadState.Loaded, 1, new Gardatra.Collections.GuidCollection()) };
		}
		public override AlmeLor.Remoting.EventInfo GetEvent(Guid eventId) { return null; }
		public override ICollection GetPhotos(Guid containerId) { return null; }
		public override void BrowsePhotos(Guid containerId, Guid photoId, bool fullscreen) { }
		public override string GetAuthorIcon(Guid authorId) { return null; }
		public override string GetThumbnailImage(Guid itemId) { return null; }
		public override string GetDisplayImage(Guid photoId) { return null; }
		public override string GetSourceImage(Guid photoId) { return null; }
	}
}
