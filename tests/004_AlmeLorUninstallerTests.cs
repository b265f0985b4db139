/*
 * Tests the uninstaller's Application class against a made-up user SID under HKEY_USERS, the
 * machine-wide uninstall key and temporary folders. Each test writes the registry values or files
 * the uninstaller looks for, runs one removal step and checks what is left. Dispose deletes the
 * SID's tree, the uninstall key and the temporary folder after every test, so the tests do not
 * depend on each other.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace AlmeLor.Uninstaller.Tests
{
	/// <summary>
	/// Runs the uninstaller's own steps against a made-up user profile in the registry (HKEY_USERS)
	/// and temporary folders, with the install.xml the part ships (beside the tests).
	/// </summary>
	[Collection("AlmeLor registry")]
	public class UninstallerTests : IDisposable
	{
		private const string User = "S-1-5-21-4242-4242-4242-1001";
		private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\AlmeLor";
		private string folder = Path.Combine(Path.GetTempPath(), "almelor-u-" + Guid.NewGuid().ToString("N"));
		private string installFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "install.xml");

		public void Dispose()
		{
			// Passing false ignores a missing key, so Dispose also works after tests that never
			// created one.
			Registry.Users.DeleteSubKeyTree(User, false);
			Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		/// <summary>
		/// Builds a path under the SID's CurrentVersion key; for example, "Run" becomes
		/// User\Software\Microsoft\Windows\CurrentVersion\Run.
		/// </summary>
		private string UserKey(string path)
		{
			return User + @"\Software\Microsoft\Windows\CurrentVersion\" + path;
		}

		[Fact]
		public void UninstallRemovesAutostartAndControlPanelEntry()
		{
			using (RegistryKey run = Registry.Users.CreateSubKey(UserKey("Run")))
				run.SetValue("AlmeLor", @"C:\AlmeLor\AlmeLor.exe");
			using (RegistryKey uninstall = Registry.LocalMachine.CreateSubKey(UninstallKey))
				uninstall.SetValue("UninstallString", @"C:\AlmeLor\Uninstaller.exe");

			Application application = new Application(installFile);
			Assert.Equal("AlmeLor", application.ApplicationName);
			application.RemoveRunAtLogon();
			application.RemoveUninstaller();

			// RemoveRunAtLogon must delete only the AlmeLor value; the Run key itself stays, so
			// OpenSubKey still returns it.
			using (RegistryKey run = Registry.Users.OpenSubKey(UserKey("Run")))
				Assert.Null(run.GetValue("AlmeLor"));
			// RemoveUninstaller deletes the whole uninstall key, not just its value.
			Assert.Null(Registry.LocalMachine.OpenSubKey(UninstallKey));
		}

		/// <summary>
		/// Under Mono a program's process is named after the runtime (mono-sgen): the uninstaller
		/// still finds the running program install.xml names, in this session, and ends it.
		/// </summary>
		[Fact]
		public void UninstallEndsTheRunningMonoProgram()
		{
			// A unique program name means the uninstaller can only match this test's process.
			string name = "AlmeLorTest" + Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(folder);
			string program = Path.Combine(folder, name + ".exe");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebSites.exe"), program);
			File.WriteAllText(Path.Combine(folder, "install.xml"), "<install name='" + name + "' />");
			// The copied WebSites program runs under mono with port 0 and the folder, the same
			// arguments WebSites.Program takes in the TypePad test.
			ProcessStartInfo info = new ProcessStartInfo("mono", "--debug \"" + program + "\" 0 \"" + folder + "\"");
			info.UseShellExecute = false;
			using (Process running = Process.Start(info))
			{
				try
				{
					// CheckInstance must find the process by the name install.xml gives and end
					// it; the exit wait confirms it really stopped.
					Assert.True(new Application(Path.Combine(folder, "install.xml")).CheckInstance());
					Assert.True(running.WaitForExit(10000));
				}
				finally
				{
					// Kills the process only if the uninstaller failed to end it, so no test
					// process is left running.
					if (!running.HasExited)
						running.Kill();
				}
			}
		}

		[Fact]
		public void UninstallRemovesTheShortcutsAndTheirProgramMenuFolder()
		{
			string menu = Path.Combine(Gardatra.IO.Folder.GetBestSpecialFolderPath(Gardatra.IO.SpecialFolder.CommonProgramsGroup, Gardatra.IO.SpecialFolder.ProgramsGroup), "AlmeLorTest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(menu);
			File.WriteAllText(Path.Combine(menu, "Uninstall AlmeLor.lnk"), "");
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "install.xml");
			// install.xml names the menu folder by its last part only and the shortcut by the
			// {UninstallTitle} placeholder; the test expects the folder to be gone afterwards.
			File.WriteAllText(file, "<install name='AlmeLor'><shortcuts><add folder='" + Path.GetFileName(menu) + "' name='{UninstallTitle}' file='Uninstaller.exe' /></shortcuts></install>");

			new Application(file).RemoveShortcuts();
			Assert.False(Directory.Exists(menu));
		}

		[Fact]
		public void RemoveAllDeletesEachUsersApplicationData()
		{
			string local = Path.Combine(folder, "Local");
			Directory.CreateDirectory(Path.Combine(local, @"AlmeLor/Photos"));
			File.WriteAllText(Path.Combine(local, @"AlmeLor/settings.xml"), "<settings />");
			using (RegistryKey shell = Registry.Users.CreateSubKey(UserKey(@"Explorer\Shell Folders")))
				shell.SetValue("Local AppData", local);

			Application application = new Application(installFile);
			application.RemoveSettings();
			// Without RemoveUserSettings, RemoveSettings leaves each user's data in place.
			Assert.True(Directory.Exists(Path.Combine(local, "AlmeLor")));

			application.RemoveUserSettings = true;
			application.RemoveSettings();
			// With it set, the AlmeLor folder under the Local AppData path from the SID's Shell
			// Folders key is deleted, while Local itself stays.
			Assert.False(Directory.Exists(Path.Combine(local, "AlmeLor")));
			Assert.True(Directory.Exists(local));
		}
	}
}
