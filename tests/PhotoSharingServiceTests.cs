/*
 * Runs the photo-sharing service in-process on a free loopback port and points a client Context at
 * it through its settings. It then checks account creation, logon and the refusal of a wrong
 * password.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AlmeLor.PhotoSharing.Configuration;
using AlmeLor.PhotoSharing.Data;
using Gardatra.AlmeLor;
using Xunit;

namespace PhotoSharingService.Tests
{
	/// <summary>
	/// Context.Current is static, so tests that use it share a collection and do not run at the
	/// same time.
	/// </summary>
	[Collection("011 Context")]
	public class PhotoSharingServiceTests : IDisposable
	{
		private string folder = Path.Combine(Path.GetTempPath(), "pss-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// Closes the context a test created, so the next test starts without one.
			if (Context.Current != null)
				Context.Current.Close();
			// Cleanup errors are ignored so they cannot hide the test's own result.
			try { Directory.Delete(folder, true); } catch { }
		}

		/// <summary>
		/// The client's service controller, pointed at the stand-in through its ServerAddress
		/// setting, creates an account, logs on with it, and is refused a wrong password.
		/// </summary>
		[Fact]
		public void AccountIsCreatedAndLogsOn()
		{
			// Binding to port 0 lets the OS choose a free port, which is read and released for the
			// server.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Program server = new Program(port, Path.Combine(folder, "service"));
			server.Start();
			Thread thread = new Thread(new ThreadStart(server.Run));
			thread.IsBackground = true;
			thread.Start();
			try
			{
				Settings settings = new Settings();
				settings.BaseCachePath = folder;
				settings.SourceDownloadPath = folder;
				settings.ServerAddress = "127.0.0.1:" + port;
				settings.ServiceName = "";
				settings.AccountServiceEntry = "account3.asmx";
				settings.AlmeLorServiceEntry = "almelor3.asmx";
				Context context = Context.Create(null, Path.Combine(folder, "almelor.odb"), settings);
				int number;
				Guid contactListId;

				Guid userId = context.ServiceController.CreateAccount("ann@example.org", "Ann", "Lee", "ann", "secret", "US", UserFlags.PublicProfile, out number, out contactListId);
				context.ServiceController.Logon("ann@example.org", "secret");

				Assert.NotEqual(Guid.Empty, userId);
				// A successful logon yields a session id of 15 characters.
				Assert.Equal(15, context.ServiceController.GetSessionId().Length);
				// A wrong password makes Logon throw AccountNotFoundException.
				Assert.Throws<AccountNotFoundException>(delegate { context.ServiceController.Logon("ann@example.org", "wrong"); });
			}
			finally
			{
				server.Stop();
			}
		}
	}
}
