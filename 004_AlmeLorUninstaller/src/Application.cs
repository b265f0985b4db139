/*
 * Drives a Windows uninstaller. Main sets up COM, takes a single-instance lock, loads install.xml
 * from the executable's folder into an Application, and, if the user has administrative registry
 * rights, hands that Application to UninstallWizard. The wizard then calls the Remove methods one
 * after another. Most of them forward to a Gardatra.Configuration.Uninstaller, while
 * RemovePictures, RemoveSettings and RemoveFirewall delete per-user storage, settings folders and
 * firewall permissions themselves. RemoveUserSettings must be set before RemovePictures and
 * RemoveSettings run. RemovePictures has to run before RemoveSettings, because it reads the
 * settings file that RemoveSettings deletes.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using Gardatra.Configuration;
using Gardatra.Processes;
using Gardatra.IO;
using Gardatra.Drawing;
using Gardatra.Net;
using Gardatra.Net.Configuration;

using AlmeLor.Uninstaller.Interop;

namespace AlmeLor.Uninstaller
{
	/// <summary>
	/// Summary description for Application.
	/// </summary>
	public class Application : IResourceResolver
	{
		/// <summary>
		/// Built from install.xml; supplies ApplicationName and DestinationFolder, and carries out
		/// the run-at-logon, shortcut, uninstaller and file removals.
		/// </summary>
		private Gardatra.Configuration.Uninstaller uninstaller;
		/// <summary>
		/// Set from the wizard's remove-all checkbox; while false, RemovePictures and
		/// RemoveSettings touch no per-user folders.
		/// </summary>
		private bool removeUserSettings;
		/// <summary>
		/// Written only by RemovePictures, so it stays false if that method never runs.
		/// </summary>
		private bool removeFilesSucceeded;

		#region Static
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
			// Any exception from setup, the lock or the wizard ends in one generic error box and
			// is not rethrown.
			try
			{
				// OLE
				CoInitialize();

				// Lock
				using (ProcessLock instanceLock = new ProcessLock(Constants.UninstallerName))
				{
					// A second uninstaller process finds the named lock already held and only
					// shows a notice.
					if (!instanceLock.AlreadyExists)
					{
						// The Application is created before the permission check so that
						// ApplicationName can fill the warning text in the else branch.
						string installFolder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
						string installFile = Path.Combine(installFolder, "install.xml");

						// Check installer configuration file
						Application uninstaller = new Application(installFile);

						// First check permission
						if (UserSession.HasAdministrativeRegistryPermission)
						{
							using (UninstallWizard wizard = new UninstallWizard())
							{
								wizard.Show(uninstaller);
							}
						}
						else
						{
							CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;
							string messageText = Messages.Message[ResMessage.InsufficientPermissions];
							MessageBox.Show(null, String.Format(culture, messageText, uninstaller.ApplicationName), Messages.Message[ResText.ApplicationName], MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						MessageBox.Show(null, Messages.Message[ResMessage.UninstallerAlreadyRunning], Messages.Message[ResText.ApplicationName], MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch
			{
				MessageBox.Show(null, Messages.Message[ResMessage.ErrorOccurred], Messages.Message[ResText.ApplicationName], MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Puts the main thread into a single-threaded apartment and registers process-wide COM
		/// security with packet authentication and impersonation, before the wizard opens any
		/// window.
		/// </summary>
		private static void CoInitialize()
		{
			// Mono refuses to change a running thread's apartment and has no ole32.dll off Windows:
			// there is no COM to set up there.
			try {
			Thread.CurrentThread.ApartmentState = ApartmentState.STA;

			// The returned HRESULT is ignored, so a failure here does not stop the uninstall.
			NativeMethods.CoInitializeSecurity(
				IntPtr.Zero, -1, IntPtr.Zero, IntPtr.Zero, 
				NativeMethods.AuthenticationLevel.RPC_C_AUTHN_LEVEL_PKT, 
				NativeMethods.ImpersonationLevel.RPC_C_IMP_LEVEL_IMPERSONATE,
				IntPtr.Zero, NativeMethods.EOleAuthenticationCapabilities.EOAC_NONE, 
				IntPtr.Zero);
			} catch (ThreadStateException) {} catch (DllNotFoundException) {}

			// Sits outside the try, so it runs even when the calls above were skipped.
			System.Windows.Forms.Application.OleRequired();			
		}

		#endregion

		/// <summary>
		/// Order matters: InitLanguage reads ApplicationName, which comes from uninstaller, so the
		/// field must be set first.
		/// </summary>
		public Application(string installFile)
		{
			uninstaller = new Gardatra.Configuration.Uninstaller(installFile, this);
			uninstaller.CloseProcess += new CloseProcessInstallerEventHandler(Uninstaller_CloseProcess);
			InitLanguage();
		}

		public string ApplicationName
		{
			get
			{
				return uninstaller.ApplicationName;
			}
		}

		public bool RemoveUserSettings
		{
			get
			{
				return removeUserSettings;
			}
			set
			{
				removeUserSettings = value;
			}
		}

		public bool RemoveFilesSucceeded
		{
			get
			{
				return removeFilesSucceeded;
			}
		}

		public bool CheckInstance()
		{
			return uninstaller.CheckInstance();
		}

		/// <summary>
		/// Reads the Language value from the settings file in the current user's local application
		/// data folder for this application, for example 'fr-FR', and makes it the process culture.
		/// </summary>
		private void InitLanguage()
		{
			// Any failure, such as a missing file or an unknown culture name, is swallowed and
			// leaves the default cultures in place.
			try
			{
				// Settings.xml file is removed after InitLanguage() in the 
				// install wizard, so we don't need to take care of it

				// Get configuration file
				string AppDataFolderPath = Path.Combine(Folder.GetFolderPath(SpecialFolder.LocalAppData), ApplicationName);
				string configFile = Path.Combine(AppDataFolderPath, Constants.ApplicationSettingsFile);

				// Load xml
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(configFile);

				// Find language node
				XmlNode langAttributeNode = xmlDoc.SelectSingleNode(String.Format("/settings/parameter[@name='Language']/@value"));

				// An absent or empty value keeps the current culture, but the UI culture is still
				// synced to it below.
				if ((langAttributeNode != null) && (langAttributeNode.Value != null) && (langAttributeNode.Value.Length != 0))
				{
					System.Windows.Forms.Application.CurrentCulture = new CultureInfo(langAttributeNode.Value);
				}

				Thread.CurrentThread.CurrentUICulture = System.Windows.Forms.Application.CurrentCulture;
			}
			catch
			{
			}
		}

		public void RemoveRunAtLogon()
		{
			uninstaller.RemoveRunAtLogon();
		}

		/// <summary>
		/// With removeUserSettings false this does nothing and removeFilesSucceeded becomes true.
		/// Otherwise it reads the image storage location from the settings file in the install
		/// folder. Then, for every hive under HKEY_USERS, it deletes that folder and the user's
		/// local application data folder for this application.
		/// </summary>
		public void RemovePictures()
		{
			// First we get storage for our images
			bool result = true;
			if (removeUserSettings)
			{
				// Get XmlDocument
				string configFile = Path.Combine(uninstaller.DestinationFolder, Constants.ConfigurationFile);
				XmlDocument configDocument = new XmlDocument();
				configDocument.XmlResolver = null;
				// Not guarded: a missing or malformed settings file throws out of this method.
				configDocument.Load(configFile);

				// Get target folder to remove
				string removeImageFolder = null;
				SpecialFolder specialFolderToRemove = SpecialFolder.Undefined;
				string subFolderToRemove = null;
				XmlNode specialFolderAttributeNode = configDocument.SelectSingleNode("/settings/storage/special/@id");
				XmlNode customFolderAttributeNode = configDocument.SelectSingleNode("/settings/storage/custom/@folder");
				// A special folder id takes precedence; the custom folder is used only when no
				// special element exists.
				if (specialFolderAttributeNode != null)
				{
					XmlNode subFolderAttributeNode = configDocument.SelectSingleNode("/settings/storage/special/@subfolder");
					specialFolderToRemove = (SpecialFolder)XmlConvert.ToInt32(specialFolderAttributeNode.Value);
					if (subFolderAttributeNode != null)
					{
						subFolderToRemove = subFolderAttributeNode.Value;
					}
				}
				else if (customFolderAttributeNode != null)
				{
					removeImageFolder = customFolderAttributeNode.Value;
					// A relative custom path is dropped, which sends each user to the
					// special-folder branch with Undefined.
					if (!Path.IsPathRooted(removeImageFolder))
					{
						removeImageFolder = null;
					}
				}

				string[] userIdentifers = Microsoft.Win32.Registry.Users.GetSubKeyNames();
				foreach (string userIdentifier in userIdentifers)
				{
					// Find the correct folder
					string pictureFolder;
					if (removeImageFolder != null)
					{
						pictureFolder = removeImageFolder;
					}
					else
					{
						pictureFolder = Folder.GetSpecialFolderPath(userIdentifier, specialFolderToRemove);
						if (pictureFolder == null)
						{
							// Skips the whole iteration for this user, including the application
							// data deletion below.
							continue;
						}
						else
						{
							if ((subFolderToRemove != null) && (subFolderToRemove.Length != 0))
							{
								pictureFolder = Path.Combine(pictureFolder, subFolderToRemove);
							}
						}
					}
					bool pictureSucceeded;
					try
					{
						pictureSucceeded = Folder.DeleteRecursive(pictureFolder);
					}
					catch
					{
						pictureSucceeded = false;
					}
					// One failure latches the result: true && false gives false, and later
					// successes cannot restore it.
					result = result && pictureSucceeded;

					// Then always remove the application data folder
					string appDataFolder = Folder.GetSpecialFolderPath(userIdentifier, SpecialFolder.LocalAppData);
					if (appDataFolder != null)
					{
						appDataFolder = Path.Combine(appDataFolder, ApplicationName);
						try
						{
							pictureSucceeded = Folder.DeleteRecursive(appDataFolder);
						}
						catch
						{
							pictureSucceeded = false;
						}
						result = result && pictureSucceeded;
					}
				}
			}

			this.removeFilesSucceeded = result;
		}

		/// <summary>
		/// Deletes the settings file from the install folder. If removeUserSettings is set, it then
		/// deletes each user's local application data folder for this application, found through
		/// the Shell Folders value in that user's hive. The outcomes of the per-user deletions are
		/// not recorded.
		/// </summary>
		public void RemoveSettings()
		{
			// First remove application files
			string configFile = Path.Combine(uninstaller.DestinationFolder, Constants.ConfigurationFile);
			Gardatra.IO.File.Delete(configFile, true);

			// Remove user settings
			if (removeUserSettings)
			{
				string[] userIdentifers = Microsoft.Win32.Registry.Users.GetSubKeyNames();
				foreach (string userIdentifier in userIdentifers)
				{
					using (RegistryKey key = Microsoft.Win32.Registry.Users.OpenSubKey(String.Format(@"{0}\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", userIdentifier)))
					{
						if (key != null)
						{
							// Get current user folder
							string localAppDataPath = (string)key.GetValue("Local AppData", "");
							// A missing value yields the empty-string default, so that user is
							// skipped.
							if (localAppDataPath != "")
							{
								string appFilesPath = Path.Combine(localAppDataPath, ApplicationName);

								if (Folder.Exists(appFilesPath))
								{
									Folder.DeleteRecursive(appFilesPath);
								}
							}

							// Close the key
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes this application's firewall permissions only when the firewall reports that
		/// permissions are required; removal errors are swallowed.
		/// </summary>
		public void RemoveFirewall()
		{
			FirewallConfiguration firewall = FirewallConfiguration.Current;
			if (firewall.RequirePermissions)
			{
				FirewallPermissionCollection perms = firewall.Permissions[ApplicationName];

				try
				{
					firewall.Permissions.Remove(perms);
				}
				catch
				{
					// Ignore if not succeeded
				}
			}
		}

		public void RemoveShortcuts()
		{
			uninstaller.RemoveShortcuts();
		}

		public void RemoveUninstaller()
		{
			uninstaller.RemoveUninstaller();
		}

		public void RemoveFiles()
		{
			uninstaller.RemoveFiles();
		}

		/// <summary>
		/// Only processes outside the current session prompt the user, and any answer but OK sets
		/// Cancel. For processes in this session, Cancel is left as the uninstaller set it.
		/// </summary>
		private void Uninstaller_CloseProcess(object sender, CloseProcessInstallerEventArgs e)
		{
			if (!e.Process.InCurrentSession)
			{
				CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;
				string messageText = Messages.Message[ResMessage.ApplicationIsRunning];

				e.Cancel = (MessageBox.Show(null, String.Format(culture, messageText, ApplicationName, e.Process.Identity.Name), Messages.Message[ResText.ApplicationName], MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK);
			}
		}

		#region IResourceResolver implementation
		/// <summary>
		/// Prefixes the key, so a request for 'UninstallTitle' looks up
		/// 'ResInstallXml.UninstallTitle' in the message table.
		/// </summary>
		public string GetResource(string name)
		{
			return Messages.Message[Constants.InstallXml + "." + name];
		}
		#endregion
	}
}
