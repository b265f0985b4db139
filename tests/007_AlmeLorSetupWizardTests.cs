/*
 * Drives the setup's Tasks object with a generated install.xml that lists two DLLs from the test
 * host's folder. It installs into a unique temporary program folder and a unique program-group
 * folder. Each test makes its own Tasks, calls the steps it needs, then checks the resulting
 * files, shortcut, uninstall key, settings file or folder verb. Belonging to a named xUnit
 * collection keeps these tests from running in parallel with others in it. Dispose removes the
 * uninstall key and both folders.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace AlmeLor.SetupWizard.Tests
{
	/// <summary>
	/// Runs the setup's own tasks (as WizardSetup calls them) with an install.xml of two files,
	/// into a temporary program folder.
	/// </summary>
	[Collection("AlmeLor registry")]
	public class SetupTests : IDisposable
	{
		/// <summary>
		/// The key name matches the install name in the generated install.xml, so SetUninstaller
		/// writes its entry here.
		/// </summary>
		private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\AlmeLorTest";
		private string folder = Path.Combine(Path.GetTempPath(), "almelor-s-" + Guid.NewGuid().ToString("N"));
		private string installFile;
		private string[] files = new string[2];
		/// <summary>
		/// A unique group folder under whichever programs folder GetBestSpecialFolderPath returns.
		/// Only its last part goes into install.xml as the shortcut folder.
		/// </summary>
		private string menuFolder = Path.Combine(Gardatra.IO.Folder.GetBestSpecialFolderPath(Gardatra.IO.SpecialFolder.CommonProgramsGroup, Gardatra.IO.SpecialFolder.ProgramsGroup), "AlmeLorTest-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The setup copies from the folder of the running program: here the test host's.
		/// </summary>
		public SetupTests()
		{
			Directory.CreateDirectory(folder);
			// The host's folder must hold at least two DLLs. The first two become the application
			// file and the uninstaller.
			string[] source = Directory.GetFiles(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "*.dll");
			files[0] = Path.GetFileName(source[0]);
			files[1] = Path.GetFileName(source[1]);
			installFile = Path.Combine(folder, "install.xml");
			// string.Format turns doubled braces into single ones, leaving {ApplicationTitle} and
			// {ApplicationDescription} for the setup to replace.
			File.WriteAllText(installFile, string.Format(
				"<install name='AlmeLorTest'><application file='{0}' /><uninstall file='{1}' />" +
				"<information publisher='{{ApplicationTitle}}' description='{{ApplicationDescription}}' />" +
				"<files><add src='{0}' /><add src='{1}' /></files>" +
				"<shortcuts><add folder='{2}' name='{{ApplicationTitle}}' file='{0}'>{{ApplicationDescription}}</add></shortcuts></install>",
				files[0], files[1], Path.GetFileName(menuFolder)));
		}

		public void Dispose()
		{
			// false keeps DeleteSubKeyTree quiet when a test never wrote the key.
			Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
			Directory.Delete(folder, true);
			if (Directory.Exists(menuFolder))
				Directory.Delete(menuFolder, true);
		}

		[Fact]
		public void InstallCopiesTheFilesAndRegistersTheUninstallerAndShortcut()
		{
			string target = Path.Combine(folder, "Program");
			using (Tasks tasks = new Tasks(installFile))
			{
				Assert.False(tasks.IsAlreadyInstalled);
				Assert.True(tasks.CheckVersion());
				tasks.ProgramFolder = target;
				// RemoveFiles runs before CreateFiles and must cope with a target folder that does
				// not exist yet.
				tasks.RemoveFiles();
				tasks.CreateFiles();
				tasks.SetUninstaller();
				tasks.CreateShortcuts();
			}

			Assert.True(File.Exists(Path.Combine(target, files[0])));
			Assert.True(File.Exists(Path.Combine(target, files[1])));
			// The shortcut file is named after the replaced title, not the placeholder.
			using (Gardatra.IO.FileShortcut shortcut = Gardatra.IO.FileShortcut.FromFile(Path.Combine(menuFolder, "AlmeLor.lnk")))
			{
				Assert.Equal(Path.Combine(target, files[0]), shortcut.TargetFileName);
				Assert.Equal(target, shortcut.WorkingDirectory);
				Assert.Equal("Share your photos with your contacts", shortcut.Description);
			}

			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UninstallKey))
			{
				Assert.Equal(Path.Combine(target, files[1]), key.GetValue("UninstallString"));
				// {ApplicationTitle} is replaced by the setup's own text.
				Assert.Equal("AlmeLor", key.GetValue("Publisher"));
			}
		}

		[Fact]
		public void UpdateKeepsTheInstalledFolderAndSettings()
		{
			string target = Path.Combine(folder, "Program");
			using (Tasks tasks = new Tasks(installFile))
			{
				tasks.ProgramFolder = target;
				Directory.CreateDirectory(target);
				// SetUninstaller and UpdateApplicationSettings record the folder and settings that
				// the second Tasks must find again.
				tasks.SetUninstaller();
				tasks.PhotosFolder = Path.Combine(folder, "Photos");
				tasks.InternalPort = 4000;
				tasks.ExternalPort = 4001;
				tasks.UpdateApplicationSettings();
			}

			// A new Tasks on the same install.xml detects the earlier install and loads the saved
			// program folder, photos folder and ports.
			using (Tasks update = new Tasks(installFile))
			{
				Assert.True(update.IsAlreadyInstalled);
				Assert.Equal(target, update.ProgramFolder);
				Assert.Equal(Path.Combine(folder, "Photos"), update.PhotosFolder);
				Assert.Equal(4000, update.InternalPort);
				Assert.Equal(4001, update.ExternalPort);
			}
			XmlDocument settings = new XmlDocument();
			settings.Load(Path.Combine(target, "settings.xml"));
			// The photos folder is also written into settings.xml in the program folder.
			Assert.Equal(Path.Combine(folder, "Photos"), settings.SelectSingleNode("/settings/storage/custom/@folder").Value);
		}
		[Fact]
		public void FoldersGetTheShareWithAlmeLorCommand()
		{
			RegistryKey directory = Registry.ClassesRoot.OpenSubKey("Directory");
			// HKCR\Directory may be missing. If so, the test creates it and deletes the whole key
			// afterwards; otherwise it deletes only the verb the setup added.
			bool created = directory == null;
			if (created)
				directory = Registry.ClassesRoot.CreateSubKey("Directory");
			directory.Close();
			try
			{
				string target = Path.Combine(folder, "Program");
				using (Tasks tasks = new Tasks(installFile))
				{
					tasks.ProgramFolder = target;
					tasks.SetFileAssociations();
				}

				using (RegistryKey action = Registry.ClassesRoot.OpenSubKey(@"Directory\shell\almelor.share"))
				{
					Assert.Equal("Share with AlmeLor", action.GetValue(null));
					using (RegistryKey command = action.OpenSubKey("command"))
						Assert.Equal(Path.Combine(target, files[0]) + " \"%1\"", command.GetValue(null));
				}
			}
			finally
			{
				if (created)
					Registry.ClassesRoot.DeleteSubKeyTree("Directory", false);
				else
					Registry.ClassesRoot.DeleteSubKeyTree(@"Directory\shell\almelor.share", false);
			}
		}

		[Fact]
		public void TheSetupsBuildFolderHoldsEveryFileThatInstallXmlLists()
		{
			// tests/bin/<Configuration>/net48 -> 007_AlmeLorSetupWizard/bin/<Configuration>/net48
			DirectoryInfo own = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			// Four parents up from the test output folder is the folder that holds both projects.
			// The configuration and framework folder names are reused for the setup project.
			string setup = Path.Combine(own.Parent.Parent.Parent.Parent.FullName, "007_AlmeLorSetupWizard", "bin", own.Parent.Name, own.Name);
			XmlDocument install = new XmlDocument();
			install.Load(Path.Combine(setup, "install.xml"));
			XmlNodeList listed = install.SelectNodes("/install/files/add/@src");
			Assert.NotEqual(0, listed.Count);
			foreach (XmlNode file in listed)
				Assert.True(File.Exists(Path.Combine(setup, file.Value)), file.Value);
		}
	}
}
