/*
 * Drives an application install described by an XML file. ReadInstallationInfo must run first: it
 * loads the document, finds the default target and any earlier install in the registry, and nearly
 * every other member reads that document. The public step methods are called one by one. They
 * cover the version and running-instance checks, elevation to an administrator, removing and
 * copying files, the uninstaller and autostart registry entries, shortcuts, and launching the
 * application. Each step reports through events whose handlers can cancel, supply credentials or
 * watch progress. Impersonation started by CheckUserRights is undone by LaunchApplication or
 * Dispose, and Dispose also closes the logon token.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml;

using Microsoft.Win32;

using Gardatra.IO;
using Gardatra.Processes;
using Gardatra.Configuration.Interop;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Installs an application.
	/// </summary>
	public class Installer	:	IDisposable
	{
		/// <summary>
		/// Stores the XML path, the folder holding the files to copy, and the resolver that expands
		/// {Name} tokens; nothing is read until ReadInstallationInfo.
		/// </summary>
		public Installer(string installFile, string sourcePath, IResourceResolver resourceResolver)
		{
            this.installFile = installFile;
			this.sourcePath = sourcePath;
			this.resourceResolver = resourceResolver;
		}

		/// <summary>
		/// The finalizer path only closes the native logon token; impersonation is undone only
		/// through Dispose().
		/// </summary>
		~Installer()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing true, any impersonation from CheckUserRights is reverted first; the token
		/// close runs on both paths because it is an unmanaged handle.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (context != null)
				{
					context.Undo();
				}
			}

			if (hLogon != IntPtr.Zero)
			{
				NativeMethods.CloseHandle(hLogon);
			}
		}

		public string ApplicationName
		{
			// Throws if ReadInstallationInfo has not run or the attribute is missing; the value is
			// used raw, without {Name} expansion, for registry key names and the process lookup.
			get { return installationInfo.SelectSingleNode("/install/@name").Value; }
		}

		public string ApplicationFile
		{
			get { return installationInfo.SelectSingleNode("/install/application/@file").Value; }
		}

		/// <summary>
		/// Folder of the earlier install, taken from its registered UninstallString; it stays null
		/// when nothing is registered.
		/// </summary>
		public string CurrentTargetPath
		{
			get { return currentTargetPath; }
		}

		public bool CurrentAutostartAtLogon
		{
			get { return autostartAtLogon; }
		}

		public bool AlreadyInstalled
		{
			get { return installed; }
		}

		/// <summary>
		/// Milliseconds; CheckInstance uses it both as the wait for a graceful quit and as the poll
		/// interval for processes in other sessions.
		/// </summary>
		public int InstanceWaitTimeout
		{
			get { return instanceWaitTimeout; }
			set { instanceWaitTimeout = value; }
		}

		public string TargetPath
		{
			set { targetPath = value; }
			get { return targetPath; }
		}

		public WindowsIdentity Identity
		{
			get { return identity; }
		}

		/// <summary>
		/// Reads the file version of the application file under targetPath; any failure, such as a
		/// missing file or no version resource, yields null.
		/// </summary>
		public Version ExistingVersion
		{
			get
			{
				// Get the file version
				string uninstaller = GetStringValue("/install/application/@file");
				string path = Path.Combine(targetPath, uninstaller);

				try
				{
					return new Version(FileVersionInfo.GetVersionInfo(path).FileVersion);
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Same lookup against sourcePath but with no catch, so a missing or unversioned file
		/// throws to the caller.
		/// </summary>
		public Version NewVersion
		{
			get
			{
				// Get the file version
				string uninstaller = GetStringValue("/install/application/@file");
				string path = Path.Combine(sourcePath, uninstaller);

				return new Version(FileVersionInfo.GetVersionInfo(path).FileVersion);
			}
		}

		/// <summary>
		/// Each Demand either succeeds and adds its flag, or throws and is ignored; when both fail
		/// the result is None.
		/// </summary>
		public GrantedPermissions GetPermissions()
		{
			GrantedPermissions permissions = GrantedPermissions.None;

			try
			{
				new SecurityPermission(PermissionState.Unrestricted).Demand();
				permissions |= GrantedPermissions.Security;
			}
			catch
			{
			}

			try
			{
				new RegistryPermission(PermissionState.Unrestricted).Demand();
				permissions |= GrantedPermissions.Registry;
			}
			catch
			{
			}

			return permissions;
		}

		/// <summary>
		/// Returns true when nothing is installed. Otherwise it raises CompareVersion and returns
		/// whether the installed version is not newer: with 1.2 installed and 1.3 offered, the
		/// result is true. An exception from the handler or the comparison also ends in true, while
		/// one from NewVersion propagates.
		/// </summary>
		public bool CheckVersion()
		{
			if (AlreadyInstalled)
			{
				Version currentVersion = ExistingVersion;
				Version newVersion = NewVersion;

				try
				{
					OnCompareVersion(new VersionInstallerEventArgs(newVersion, currentVersion));
					return (currentVersion <= newVersion);
				}
				catch
				{
				}
			}

			return true;
		}

		/// <summary>
		/// Returns false as soon as a CloseProcess handler cancels, and true once every matching
		/// process has been handled.
		/// </summary>
		public bool CheckInstance()
		{
			// Find running process
			ProcessCollection processes = ProcessCollection.FromName(ApplicationName);

			if (processes.Count != 0)
			{
				for (int i = 0; i < processes.Count; i++)
				{
					Gardatra.Processes.Process process = processes[i];

					// A process in this session is asked to quit and is killed if it has not
					// exited within InstanceWaitTimeout.
					if (process.InCurrentSession)
					{
						CloseProcessInstallerEventArgs ex = new CloseProcessInstallerEventArgs(process);

						OnCloseProcess(ex);

						if (ex.Cancel)
						{
							return false;
						}

						// Close running process
						if (!process.Quit(InstanceWaitTimeout))
						{
							process.Kill();
						}
					}
					else
					{
						// A process in another session is not touched: the loop re-raises
						// CloseProcess and sleeps InstanceWaitTimeout until the process exits or a
						// handler cancels, so it can wait indefinitely.
						while (!process.HasExited)
						{
							CloseProcessInstallerEventArgs ex = new CloseProcessInstallerEventArgs(process);

							OnCloseProcess(ex);

							if (ex.Cancel)
							{
								return false;
							}

							Thread.Sleep(InstanceWaitTimeout);
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Does nothing for administrators. Otherwise it keeps asking Logon handlers for
		/// credentials until they resolve to an Administrator, then impersonates that identity; a
		/// handler leaving Logon false ends it with a SecurityException.
		/// </summary>
		public void CheckUserRights()
		{
			if (!UserSession.IsAdministrator)
			{
				bool logon = false;
				while (!logon)
				{
					do
					{
						LogonEventArgs ex = new LogonEventArgs();
						OnLogon(ex);

						// A supplied Identity wins over name and password; a failed LogonUser
						// falls through, and the inner loop asks again.
						if (ex.Logon)
						{
							if (ex.Identity != null)
							{
								identity = ex.Identity;
								logon = true;
							}
							else if (NativeMethods.LogonUser(ex.UserName, ex.Domain, ex.Password, 2, 0, out hLogon))
							{	// LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT
								logon = true;
							}
						}
						else
						{
							throw new SecurityException("The user should be logged as administrator.");
						}
					}
					while (!logon);

					// Create a new identity for hToken.
					if (hLogon != IntPtr.Zero)
					{
						// A token from LogonUser replaces any identity a handler supplied on an
						// earlier round.
						identity = new WindowsIdentity(hLogon);
					}

					// Create a principal for the current identity.
					WindowsPrincipal currentPrincipal = new WindowsPrincipal(identity);

					// Check if the identity is in the Administrator role.
					if (currentPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
					{
						// The context is kept so that LaunchApplication and Dispose can revert to
						// the original user.
						context = identity.Impersonate();
					}
					else
					{
						// A non-administrator token is closed and zeroed so Dispose does not close
						// it again and the next round starts clean; setting logon to false repeats
						// the whole prompt.
						if (hLogon != IntPtr.Zero)
						{
							NativeMethods.CloseHandle(hLogon);
							hLogon = IntPtr.Zero;
						}

						logon = false;
					}
				}
			}
		}

		/// <summary>
		/// Must run before any member that reads the document; Initialize then sets targetPath and
		/// replaces any value assigned earlier.
		/// </summary>
		public void ReadInstallationInfo()
		{
			installationInfo = new XmlDocument();
			installationInfo.Load(installFile);

			// Read information
			programMenu = Folder.GetBestSpecialFolderPath(new SpecialFolder[] { SpecialFolder.CommonProgramsGroup, SpecialFolder.ProgramsGroup });

			Initialize();
		}

		/// <summary>
		/// Paths are relative to targetPath. A failure on one entry is reported through Error and
		/// the loop continues. Directories are removed with their contents, and an entry that does
		/// not exist still raises DeleteItem with FileItemType.None.
		/// </summary>
		public void RemoveFiles()
		{
			// Remove unwanted files
			XmlNodeList nodes = installationInfo.SelectNodes("/install/files/remove/@src");
			foreach (XmlNode node in nodes)
			{
				string item = Path.Combine(targetPath, node.Value);

				try
				{
					if (Directory.Exists(item))
					{
						OnDeleteItem(new FileItemInstallerEventArgs(item, FileItemType.Directory));

						// Delete directory and its content
						Directory.Delete(item, true);
					}
					else if (Gardatra.IO.File.Exists(item))
					{
						OnDeleteItem(new FileItemInstallerEventArgs(item, FileItemType.File));

						// Delete item
						Gardatra.IO.File.Delete(item, true);
					}
					else
					{
						OnDeleteItem(new FileItemInstallerEventArgs(item, FileItemType.None));
					}
				}
				catch (Exception ex)
				{
					OnError(new ErrorInstallerEventArgs(ex));
				}
				catch
				{
					// Catches thrown objects not derived from System.Exception, which the typed
					// clause above cannot.
					OnError(new ErrorInstallerEventArgs(ExceptionUtility.GetUnmanagedException()));
				}
			}
		}

		/// <summary>
		/// Each add entry keeps the same relative path in source and target. Unlike RemoveFiles,
		/// errors are not caught, so the first failing copy stops the loop and propagates.
		/// </summary>
		public void CreateFiles()
		{
			// Create needed files
			XmlNodeList nodes = installationInfo.SelectNodes("/install/files/add/@src");
			for (int i = 0; i < nodes.Count; i++)
			{
				XmlNode node = nodes[i];

				// Get file information
				string srcFile = Path.Combine(sourcePath, node.Value);
				string dstFile = Path.Combine(targetPath, node.Value);
				string dstDir = Path.GetDirectoryName(dstFile);

				// Create directory
				if (!Directory.Exists(dstDir))
				{
					OnCreateItem(new FileItemInstallerEventArgs(dstDir, FileItemType.Directory));
					Directory.CreateDirectory(dstDir);
				}

				// WARNING: As the Microsoft Installer itself cannot delete its own executable file when the installation is completed,
				// the Windows Installer service is using a safe internal mechanism: the PendingFileRenameOperations key.
				// So we can use it for the same purpose without using the Microsoft Installer service itself.
				UnmarkDeletion(dstFile);

				// Copy file
				OnCreateItem(new FileItemInstallerEventArgs(dstFile, FileItemType.File));
				// Overwrites an existing file; progress then reports i + 1 of nodes.Count, so
				// three entries report 1/3, 2/3 and 3/3.
				System.IO.File.Copy(srcFile, dstFile, true);

				// Process event
				OnCopyProgress(new ProgressInstallerEventArgs(dstFile, FileItemType.File, new Progress(nodes.Count, i + 1)));
			}
		}

		/// <summary>
		/// The registry value holds source and destination pairs. The loop drops every pair whose
		/// source is "\??\" plus file and keeps all the others, so for C:\App\a.exe the list
		/// ["\??\C:\App\a.exe", "", "\??\C:\x", "\??\C:\y"] becomes ["\??\C:\x", "\??\C:\y"]. A
		/// trailing unpaired entry is kept. The method needs write access to HKEY_LOCAL_MACHINE.
		/// </summary>
		private static void UnmarkDeletion(string file)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				RegistryKey sessionManager = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Session Manager", true);
				if (sessionManager != null)
				{
					string[] pendingFileRenameOperations = (string[])sessionManager.GetValue("PendingFileRenameOperations", new string[0]);

					ArrayList newPendingFileRenameOperations = new ArrayList();
					for (int i = 0; i < pendingFileRenameOperations.Length; i += 2)
					{
						string operation = pendingFileRenameOperations[i];
						// Exact, case-sensitive string comparison.
						if (operation != string.Format(CultureInfo.InvariantCulture, "\\??\\{0}", file))
						{
							newPendingFileRenameOperations.Add(operation);
							if (i + 1 < pendingFileRenameOperations.Length)
							{
								newPendingFileRenameOperations.Add(pendingFileRenameOperations[i + 1]);
							}
						}
					}

					pendingFileRenameOperations = new string[newPendingFileRenameOperations.Count];
                    newPendingFileRenameOperations.CopyTo(pendingFileRenameOperations);

					// The value is rewritten even when no pair was removed.
					sessionManager.SetValue("PendingFileRenameOperations", pendingFileRenameOperations);
					sessionManager.Close();
				}
			}
			// Unix has no pending delete operations (nothing marks a file there), so nothing is
			// left to unmark.
			else if (Environment.OSVersion.Platform != PlatformID.Unix)
			{
				throw new PlatformNotSupportedException();
			}
		}

		/// <summary>
		/// Writes the uninstall entry under the raw ApplicationName. Optional information
		/// attributes are written when present and deleted when absent, so values from an earlier
		/// install do not linger. Any exception, including one from NewVersion, is swallowed and
		/// leaves the values written before it.
		/// </summary>
		public void RegisterUninstaller()
		{
			string uninstaller = GetStringValue("/install/uninstall/@file");
			string executablePath = Path.Combine(targetPath, uninstaller);

			// Register uninstaller to control panel
			RegistryKey registry = null;
			try
			{
				registry = Registry.LocalMachine.CreateSubKey(string.Format(CultureInfo.InvariantCulture, "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}", ApplicationName));
				if (registry != null)
				{
					OnRegisterUninstall(new FileItemInstallerEventArgs(executablePath, FileItemType.File));

					registry.SetValue("DisplayName", ApplicationName);
					registry.SetValue("UninstallString", executablePath);
					registry.SetValue("InstallLocation", targetPath);

					string publisher = GetStringValue("/install/information/@publisher");
					if (publisher != null)
					{
						registry.SetValue("Publisher", publisher);
					}
					else
					{
						registry.DeleteValue("Publisher", false);
					}

					Version version = NewVersion;
					registry.SetValue("VersionMajor", version.Major);
					registry.SetValue("VersionMinor", version.Minor);
					registry.SetValue("DisplayIcon", ExecutablePath);

					DateTime aDateTime = DateTime.Now;

					// Year, month and day, padded to four, two and two digits with no separators.
					registry.SetValue("InstallDate", string.Format(CultureInfo.InvariantCulture, "{0:0000}{1:00}{2:00}", aDateTime.Year, aDateTime.Month, aDateTime.Day));

					// Get contact
					string contact = GetStringValue("/install/information/@author");
					if (contact != null)
					{
						registry.SetValue("Contact", contact);
					}
					else
					{
						registry.DeleteValue("Contact", false);
					}

					// Get comments
					string comments = GetStringValue("/install/information/@description");
					if (comments != null)
					{
						registry.SetValue("Comments", comments);
					}
					else
					{
						registry.DeleteValue("Comments", false);
					}

					// Get help link
					string helpLink = GetStringValue("/install/information/@helplink");
					if (helpLink != null)
					{
						registry.SetValue("HelpLink", helpLink);
					}
					else
					{
						registry.DeleteValue("HelpLink", false);
					}

					// Get update link
					string updateLink = GetStringValue("/install/information/@updatelink");
					if (updateLink != null)
					{
						registry.SetValue("URLUpdateInfo", updateLink);
					}
					else
					{
						registry.DeleteValue("URLUpdateInfo", false);
					}

					// Get web link
					string weblink = GetStringValue("/install/information/@weblink");
					if (weblink != null)
					{
						registry.SetValue("URLInfoAbout", weblink);
					}
					else
					{
						registry.DeleteValue("URLInfoAbout", false);
					}

					// Get version
					registry.SetValue("DisplayVersion", version.ToString(3));

					// Prevent from modifing / reparing
					registry.SetValue("NoModify", 1);
					registry.SetValue("NoRepair", 1);
				}
			}
			catch
			{
			}

			if (registry != null)
			{
				try
				{
					registry.Close();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Visits every hive loaded under HKEY_USERS, not only the current user's. Hives without a
		/// Run key are skipped, and a failure on one hive is ignored so the rest are still
		/// processed. The value is named by ApplicationName and points at the application
		/// executable.
		/// </summary>
		public void RegisterAutostartAtLogon(bool autoStart)
		{
			// Register startup run key
			string[] keysName = Registry.Users.GetSubKeyNames();
			string executablePath = ExecutablePath;

			foreach (string keyName in keysName)
			{
				RegistryKey runKey = null;
				try
				{
					runKey = Registry.Users.OpenSubKey(string.Format(CultureInfo.InvariantCulture, "{0}\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", keyName), true);
					if (runKey != null)
					{
						OnAutostart(new AutostartInstallerEventArgs(keyName, executablePath, autoStart));

						if (autoStart)
						{
							runKey.SetValue(ApplicationName, executablePath);
						}
						else
						{
							runKey.DeleteValue(ApplicationName, false);
						}

					}
				}
				catch
				{
				}

				if (runKey != null)
				{
					try
					{
						runKey.Close();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// The folder is programMenu plus the folder attribute; otherwise the comma-separated
		/// integers in specialfolder are cast to SpecialFolder and passed to
		/// GetBestSpecialFolderPath. A failed delete goes through Error and the loop continues.
		/// </summary>
		public void RemoveShortcuts()
		{
			// Remove shortcuts
			XmlNodeList shortcuts = installationInfo.SelectNodes("/install/shortcuts/remove");

			foreach (XmlElement shortcut in shortcuts)
			{
				// Create folder path

				string dir;

				if (shortcut.HasAttribute("folder"))
				{
					dir = Path.Combine(programMenu, shortcut.GetAttribute("folder"));
				}
				else
				{
					// Get special folders
					string[] specialFolders = shortcut.GetAttribute("specialfolder").Split(new char[] { ',' });

					SpecialFolder[] folders = new SpecialFolder[specialFolders.Length];
					for (int i = 0; i < specialFolders.Length; i++)
					{
						// XmlConvert.ToInt32 throws on an entry that is not an integer, and
						// because this runs outside the try, it ends the whole method.
						folders[i] = (SpecialFolder)XmlConvert.ToInt32(specialFolders[i]);
					}

					dir = Folder.GetBestSpecialFolderPath(folders);
				}

				try
				{
					string file = Path.Combine(dir, FromResource(shortcut.GetAttribute("name")) + ".lnk");
					OnDeleteItem(new FileItemInstallerEventArgs(file, FileItemType.Shortcut));
					Gardatra.IO.File.Delete(file, true);
				}
				catch (Exception ex)
				{
					OnError(new ErrorInstallerEventArgs(ex));
				}
				catch
				{
					OnError(new ErrorInstallerEventArgs(ExceptionUtility.GetUnmanagedException()));
				}
			}
		}

		/// <summary>
		/// Folder rules match RemoveShortcuts, except that a missing folder under programMenu is
		/// created first. The name and the element's inner text, used as the description, pass
		/// through FromResource; target and working directory lie in targetPath. Errors are not
		/// caught.
		/// </summary>
		public void CreateShortcuts()
		{
			// Create shortcuts
			XmlNodeList shortcuts = installationInfo.SelectNodes("/install/shortcuts/add");

			foreach (XmlElement shortcut in shortcuts)
			{
				// Create folder path
				string dir;

				if (shortcut.HasAttribute("folder"))
				{
					dir = Path.Combine(programMenu, shortcut.GetAttribute("folder"));

					if (!Directory.Exists(dir))
					{
						OnCreateItem(new FileItemInstallerEventArgs(dir, FileItemType.Directory));
						Directory.CreateDirectory(dir);
					}
				}
				else
				{
					// Get special folders
					string[] specialFolders = shortcut.GetAttribute("specialfolder").Split(new char[] { ',' });

					SpecialFolder[] folders = new SpecialFolder[specialFolders.Length];
					for (int i = 0; i < specialFolders.Length; i++)
					{
						folders[i] = (SpecialFolder)XmlConvert.ToInt32(specialFolders[i]);
					}

					dir = Folder.GetBestSpecialFolderPath(folders);
				}

				string name = FromResource(shortcut.GetAttribute("name"));
				string desc = FromResource(shortcut.InnerText);

				string file = shortcut.GetAttribute("file");
				string lnkPath = Path.Combine(dir, name + ".lnk");
				string exePath = Path.Combine(targetPath, file);
				string cmdLn = "";
				if (shortcut.HasAttribute("commandline"))
				{
					cmdLn = shortcut.GetAttribute("commandline");
				}

				OnCreateItem(new FileItemInstallerEventArgs(lnkPath, FileItemType.Shortcut));

				// Close runs even when Save throws.
				FileShortcut fileShortcut = new FileShortcut(lnkPath);
				try
				{
					fileShortcut.Description = desc;
					fileShortcut.TargetFileName = exePath;
					fileShortcut.WorkingDirectory = targetPath;
					fileShortcut.Arguments = cmdLn;
					fileShortcut.Save();
				}
				finally
				{
					if (fileShortcut != null)
					{
						fileShortcut.Close();
					}
				}

			}
		}

		/// <summary>
		/// Throws if the application file attribute is missing. The path is quoted so the Windows
		/// shell takes a path with spaces as one name.
		/// </summary>
		public void LaunchApplication()
		{
			XmlAttribute launchPath = installationInfo.SelectSingleNode("/install/application/@file") as XmlAttribute;

			string path = string.Format(CultureInfo.InvariantCulture, "\"{0}\"", Path.Combine(targetPath, launchPath.Value));
			string arguments = "";

			XmlAttribute args = installationInfo.SelectSingleNode("/install/application/@commandline") as XmlAttribute;
			if (args != null)
			{
				arguments = args.Value;
			}

			OnLaunch(new LaunchApplicationInstallerEventArgs(path, arguments));

			// Launch application as a normal user
			if (context != null)
			{
				// Reverts impersonation so the launched process runs as the original user, not as
				// the elevated logon.
				context.Undo();
			}

			ProcessStartInfo psi = new ProcessStartInfo(path);
			// Mono's shell execute takes the file name as it stands: the quotes that the Windows
			// shell strips would be part of the name there.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				// Removes the surrounding quotes on Unix.
				psi.FileName = path.Trim('"');
			}
			psi.UseShellExecute = true;
			psi.Arguments = arguments;
			System.Diagnostics.Process.Start(psi);
		}

		public event FileItemInstallerEventHandler DeleteItem;
		/// <summary>
		/// Each On method raises its event synchronously on the caller's thread; handlers may
		/// change the args object, which CheckInstance and CheckUserRights read back.
		/// </summary>
		protected virtual void OnDeleteItem(FileItemInstallerEventArgs e)
		{
			if (DeleteItem != null)
			{
				DeleteItem(this, e);
			}
		}

		public event FileItemInstallerEventHandler CreateItem;
		protected virtual void OnCreateItem(FileItemInstallerEventArgs e)
		{
			if (CreateItem != null)
			{
				CreateItem(this, e);
			}
		}

		public event FileItemInstallerEventHandler RegisterUninstall;
		protected virtual void OnRegisterUninstall(FileItemInstallerEventArgs e)
		{
			if (RegisterUninstall != null)
			{
				RegisterUninstall(this, e);
			}
		}

		public event ErrorInstallerEventHandler Error;
		protected virtual void OnError(ErrorInstallerEventArgs e)
		{
			if (Error != null)
			{
				Error(this, e);
			}
		}

		public event ProgressInstallerEventHandler CopyProgress;
		protected virtual void OnCopyProgress(ProgressInstallerEventArgs e)
		{
			if (CopyProgress != null)
			{
				CopyProgress(this, e);
			}
		}

		public event AutostartInstallerEventHandler Autostart;
		protected virtual void OnAutostart(AutostartInstallerEventArgs e)
		{
			if (Autostart != null)
			{
				Autostart(this, e);
			}
		}

		public event LaunchApplicationInstallerEventHandler Launch;
		protected virtual void OnLaunch(LaunchApplicationInstallerEventArgs e)
		{
			if (Launch != null)
			{
				Launch(this, e);
			}
		}

		public event VersionInstallerEventHandler CompareVersion;
		protected virtual void OnCompareVersion(VersionInstallerEventArgs e)
		{
			if (CompareVersion != null)
			{
				CompareVersion(this, e);
			}
		}

		public event CloseProcessInstallerEventHandler CloseProcess;
		protected virtual void OnCloseProcess(CloseProcessInstallerEventArgs e)
		{
			if (CloseProcess != null)
			{
				CloseProcess(this, e);
			}
		}

		public event LogonEventHandler Logon;
		protected virtual void OnLogon(LogonEventArgs e)
		{
			if (Logon != null)
			{
				Logon(this, e);
			}
		}

		/// <summary>
		/// Throws if the attribute is missing; unlike GetStringValue, it expands no resource
		/// tokens.
		/// </summary>
		private string ExecutablePath
		{
			get { return Path.Combine(targetPath, installationInfo.SelectSingleNode("/install/application/@file").Value); }
		}

		/// <summary>
		/// Returns null for a missing node, which RegisterUninstaller uses to delete the matching
		/// value.
		/// </summary>
		private string GetStringValue(string path)
		{
			XmlNode node = installationInfo.SelectSingleNode(path);
			if (node != null)
			{
				return FromResource(node.Value);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Replaces each {Name} token made of letters and digits with the resolver's text: "{Title}
		/// Help" becomes GetResource("Title") followed by " Help", and other text is kept.
		/// </summary>
		private string FromResource(string resourceName)
		{
			return Regex.Replace(resourceName, "\\{([a-zA-Z0-9]+)\\}", new MatchEvaluator(EvaluateResource));
		}

		private string EvaluateResource(Match match)
		{
			return resourceResolver.GetResource(match.Groups[1].Value);
		}

		// Initializes the default target path
		private void Initialize()
		{
			targetPath = Path.Combine(Folder.GetFolderPath(SpecialFolder.ProgramFiles), ApplicationName);

			installed = false;

			RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format(CultureInfo.InvariantCulture, "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}", ApplicationName));

			if (key != null)
			{
				string uninstallString = (string)key.GetValue("UninstallString", string.Empty);
				if ((uninstallString != null) && (uninstallString.Length != 0))
				{
					installed = true;
					currentTargetPath = Path.GetDirectoryName(uninstallString);
				}

				key.Close();
			}

			if (installed)
			{
				// Autostart is read only from the current user's Run key and only when an install
				// was found; otherwise the field keeps its previous value.
				key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
				if (key != null)
				{
					string runProgram = (string)key.GetValue(ApplicationName, string.Empty);
					autostartAtLogon = ((runProgram != null) && (runProgram.Length != 0));
					key.Close();
				}
			}
		}

		private XmlDocument installationInfo;
		private string sourcePath;
		private string targetPath;
		private string programMenu;
		private IResourceResolver resourceResolver;
		private string currentTargetPath;
		/// <summary>
		/// Twenty seconds by default.
		/// </summary>
		private int instanceWaitTimeout = 20000;
		private bool autostartAtLogon;
		private bool installed;

		/// <summary>
		/// Token from LogonUser; zero when none is held.
		/// </summary>
		private IntPtr hLogon;
		private WindowsImpersonationContext context;
		private WindowsIdentity identity;
		private string installFile;
	}
}
