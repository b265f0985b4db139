/*
 * Drives the steps of a setup wizard for one application, wrapping an Installer object with
 * logging, registry, firewall and settings-file work. The constructor creates the setup log,
 * reports OS and proxy details, builds the Installer, subscribes to its events, checks rights,
 * reads the existing installation, and then loads defaults or the previous install's settings into
 * the fields. The wizard then calls public steps such as CheckPermissions, CreateFiles,
 * SetFileAssociations, SetFirewallConfiguration and UpdateApplicationSettings. These read the
 * shared port, folder and autostart fields, which the UI may have changed through the properties.
 * Installer events come back here to be logged, to prompt for credentials or to forward copy
 * progress through FileCopy, and FinalizeSetup closes the log report.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using AlmeLor.SetupWizard.Interop;
using Gardatra;
using Gardatra.Configuration;
using Gardatra.Diagnostics;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.Net.Configuration;
using Gardatra.Security.Cryptography;
using Gardatra.Windows.Forms;
using AlmeLor.Diagnostics;

namespace AlmeLor.SetupWizard
{
	/// <summary>
	/// Implements IResourceResolver so the Installer, which receives this object in its
	/// constructor, can look up localized strings through it; this class owns that Installer and
	/// disposes it.
	/// </summary>
	public class Tasks : IDisposable , IResourceResolver {
		/// <summary>
		/// Created first in Initialize, and nearly every member writes to it, so nothing here may
		/// be used before the constructor has finished.
		/// </summary>
		Log setupLog;
		Installer installer;
		/// <summary>
		/// Snapshot taken from FirewallConfiguration.Current at the end of Initialize;
		/// SetFirewallConfiguration reads it and changes its permissions.
		/// </summary>
		FirewallConfiguration firewallConfiguration;

		/// <summary>
		/// Owner for message boxes and the credentials dialog; it stays null until SetParentWindow
		/// is called, so any prompt raised during construction has no owner window.
		/// </summary>
		IWin32Window parent;

		/// <summary>
		/// This and the next three fields start from LoadApplicationSettings (defaults, or the
		/// previous installation's values) and may be changed through the properties before the
		/// steps that use them run.
		/// </summary>
		string photosFolder;
		/// <summary>
		/// Used for the firewall rule and written as the listener port attribute of the settings
		/// file.
		/// </summary>
		int internalPort;
		/// <summary>
		/// Only written to the settings file and logged; the firewall code does not read it.
		/// </summary>
		int externalPort;
		bool autostartAtLogon;

		/// <summary>
		/// All construction work happens in Initialize, so its exceptions, such as a malformed port
		/// in an existing settings file, propagate out of the constructor.
		/// </summary>
		public Tasks(string installFile) {
	  		Initialize(installFile);
		}
		void Initialize(string installFile) {
			// Log

			setupLog = new Log(Constants.LogFolder, "AlmeLor", Log.LogType.Setup, "Setup");
			// Runs before the Installer exists, which works because it reads only environment and
			// proxy data.
			ReportOSConfiguration();

			// Instanciation de l'installeur

			installer = new Installer(installFile, SourceFolder, this);

			// Handlers are attached before CheckUserRights and ReadInstallationInfo run, so any
			// events those calls raise already reach this class.
			installer.Logon +=new LogonEventHandler(installer_Logon);
			installer.Autostart += new AutostartInstallerEventHandler(Installer_Autostart);
			installer.CloseProcess +=new CloseProcessInstallerEventHandler(Installer_CloseProcess);
			installer.CompareVersion +=new VersionInstallerEventHandler(Installer_CompareVersion);
			installer.CopyProgress +=new ProgressInstallerEventHandler(Installer_CopyProgress);
			installer.CreateItem +=new FileItemInstallerEventHandler(Installer_CreateItem);
			installer.DeleteItem +=new FileItemInstallerEventHandler(Installer_DeleteItem);
			installer.Error +=new ErrorInstallerEventHandler(Installer_Error);
			installer.Launch +=new LaunchApplicationInstallerEventHandler(Installer_Launch);
			installer.RegisterUninstall +=new FileItemInstallerEventHandler(Installer_RegisterUninstall);

			// Get identity and environment

			installer.CheckUserRights();
			// Runs before LoadApplicationSettings, which reads the installer's AlreadyInstalled,
			// CurrentTargetPath and CurrentAutostartAtLogon.
			installer.ReadInstallationInfo();

			setupLog.WriteMessage("Settings", "Loading ApplicationSettings");

			string newProgramFolder;
			// The program folder comes back through a local because a property cannot be passed as
			// an out argument; the other four outputs go straight into fields.
			LoadApplicationSettings(out newProgramFolder, out photosFolder, out internalPort, out externalPort, out autostartAtLogon);
			// Setting ProgramFolder writes installer.TargetPath, so from here on
			// ApplicationExecutablePath and UpdateApplicationSettings use this folder.
			ProgramFolder = newProgramFolder;

			setupLog.WriteMessage("Firewall", "Loading FirewallConfiguration");
			firewallConfiguration = FirewallConfiguration.Current;
		}

		// Installer paths

		public string ProgramFolder	{
			// The program folder lives only in the Installer's TargetPath; this class keeps no
			// copy of it.
			get	{return installer.TargetPath;}
			set	{installer.TargetPath = value;}
		}
		/// <summary>
		/// Folder of the running setup executable, passed to the Installer constructor as its
		/// source folder.
		/// </summary>
		public string SourceFolder	{get{return System.IO.Path.GetDirectoryName(Application.ExecutablePath);}}
		public string PhotosFolder	{
			get	{return photosFolder;}
			set	{photosFolder = value;}
		}

		public int InternalPort	{
			get	{return internalPort;}
			set	{internalPort = value;}
		}
		public int ExternalPort	{
			get	{return externalPort;}
			set	{externalPort = value;}
		}

		public bool AutostartAtLogon	{
			get	{return autostartAtLogon;}
			set	{autostartAtLogon = value;}
		}

		public FirewallConfiguration FirewallConfiguration	{get{return firewallConfiguration;}}

		public bool IsAlreadyInstalled	{get{return installer.AlreadyInstalled;}}
		/// <summary>
		/// Built from the current TargetPath on every read, so it follows later changes of
		/// ProgramFolder; the shell command and the ICF v2 firewall rule both use it.
		/// </summary>
		public string ApplicationExecutablePath	{get{return System.IO.Path.Combine(installer.TargetPath, installer.ApplicationFile);}}

		public string ApplicationName	{get{return installer.ApplicationName;}}

		/// <summary>
		/// Returns the identity the Installer holds from the credentials prompt, or the identity of
		/// the current process when it holds none.
		/// </summary>
		public WindowsIdentity Identity	{
			get	{
				if (installer.Identity != null) {
					return installer.Identity;
				}

				return WindowsIdentity.GetCurrent();
			}
		}

		/// <summary>
		/// Answers the Installer's logon request with a dialog asking for administrator
		/// credentials; e.Logon and e.Identity are set only when the user confirms, otherwise the
		/// event arguments are left as they came.
		/// </summary>
		private void installer_Logon(object sender, LogonEventArgs e) {
			using(CredentialsDialog dialog = new CredentialsDialog()) {
				dialog.CompleteUsername = true;
				dialog.RequestAdministrator = true;
				dialog.Target = "AlmeLorInstaller";
				dialog.Caption = Messages.Message[ResCredentials.Caption];
				dialog.Message = Messages.Message[ResCredentials.Message];

				if (installer.Identity != null) {
					CredentialsDialog.ReleaseIdentity(installer.Identity);
				}

				// parent may still be null here when the request arrives during construction.
				if (dialog.ShowDialog(parent) == DialogResult.OK) {
					e.Logon = true;
					e.Identity = dialog.Identity;
				}
			}
		}

		private void Installer_RegisterUninstall(object sender, FileItemInstallerEventArgs e) {
			setupLog.WriteMessage("Uninstall", String.Format(CultureInfo.InvariantCulture, "Writing UninstallString : {0}", e.Path));
		}
		private void Installer_Launch(object sender, LaunchApplicationInstallerEventArgs e) {
			setupLog.WriteMessage("Launch", String.Format(CultureInfo.InvariantCulture, "Launching application : {0} {1}" , e.ApplicationPath, e.Arguments));
		}

		/// <summary>
		/// Non-fatal Installer errors are only logged; nothing here stops the setup.
		/// </summary>
		private void Installer_Error(object sender, ErrorInstallerEventArgs e) {
			setupLog.WriteError("Error", "Not fatal error", e.Error);
		}

		/// <summary>
		/// Any type other than Directory, File or Shortcut is logged as an item that could not be
		/// removed.
		/// </summary>
		private void Installer_DeleteItem(object sender, FileItemInstallerEventArgs e) {
			switch (e.Type) {
				case FileItemType.Directory :
					setupLog.WriteMessage("Files", String.Format(CultureInfo.InvariantCulture, "Deleting directory : {0}", e.Path)); break;
				case FileItemType.File :
					setupLog.WriteMessage("Files", String.Format(CultureInfo.InvariantCulture, "Deleting file : {0}", e.Path)); break;
				case FileItemType.Shortcut :
					setupLog.WriteMessage("Shortcuts", String.Format(CultureInfo.InvariantCulture, "Deleting shortcut : {0}", e.Path)); break;
				default :
					setupLog.WriteMessage("Files", String.Format(CultureInfo.InvariantCulture, "File or directory does not exist and cannot be removed : {0}", e.Path)); break;
			}
		}
		/// <summary>
		/// Unlike deletion, an item type outside the three cases produces no log line here.
		/// </summary>
		private void Installer_CreateItem(object sender, FileItemInstallerEventArgs e) {
			switch (e.Type) {
				case FileItemType.Directory :
					setupLog.WriteMessage("Files", String.Format(CultureInfo.InvariantCulture,"Creating directory : {0}", e.Path)); break;
				case FileItemType.File :
					setupLog.WriteMessage("Files", String.Format(CultureInfo.InvariantCulture,"Creating file \"{0}\"", e.Path)); break;
				case FileItemType.Shortcut :
					setupLog.WriteMessage("Shortcuts", String.Format(CultureInfo.InvariantCulture,"Creating shortcut : {0}", e.Path)); break;
			}
		}

		/// <summary>
		/// Turns the Installer's progress into a whole percentage for FileCopy; a CurrentProgress
		/// of 0.457, for instance, gives 45 because the cast truncates 45.7.
		/// </summary>
		private void Installer_CopyProgress(object sender, ProgressInstallerEventArgs e) {
			OnFileCopy(new TaskFileCopyEventArgs(e.Path, (int) (e.Progress.CurrentProgress * 100)));
		}
		private void Installer_CompareVersion(object sender, VersionInstallerEventArgs e) {
			setupLog.WriteMessage("Version", String.Format(CultureInfo.InvariantCulture,"Previous version : {0}", e.ExistingVersion));
			setupLog.WriteMessage("Version", String.Format(CultureInfo.InvariantCulture,"New version : {0}", e.NewVersion));
		}
		/// <summary>
		/// Called for a running instance of the application found by the Installer; the owner name
		/// falls back to a localized unknown-identity text when reading it throws.
		/// </summary>
		private void Installer_CloseProcess(object sender, CloseProcessInstallerEventArgs e) {
			String identity = Messages.Message[ResMessage.UnknownIdentity];
			try {
				identity = e.Process.Identity.Name;
			} catch {}
			setupLog.WriteMessage("Instance", String.Format(CultureInfo.InvariantCulture,"Instance for user {0}, Current session : {1}", identity, e.Process.InCurrentSession));
			// Instances in the current session leave e.Cancel untouched; for an instance in
			// another session the user decides, and choosing Cancel sets e.Cancel to true.
			if (!e.Process.InCurrentSession) {
				e.Cancel = DialogResult.OK != MessageBox.Show(parent, String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMessage.InstancesRunningError], ApplicationName, identity), Messages.Message[ResInstaller.Name], MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			}
		}

		private void Installer_Autostart(object sender, AutostartInstallerEventArgs e) {
			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Writing autostart for user {0} : {1}, path \"{2}\"", e.User, e.Autostart, e.ApplicationFile));
		}

		/// <summary>
		/// Demands unrestricted security and registry permissions through code access security.
		/// Each failed demand is logged and marks the check rejected, one warning naming the
		/// application is shown if either failed, and the result is true only when both demands
		/// succeed.
		/// </summary>
		public bool CheckPermissions() {
			setupLog.WriteMessage("Permissions", "Checking Permissions");
			bool rejected = false;

			// Security
			try {
				SecurityPermission sec = new SecurityPermission(PermissionState.Unrestricted);
				sec.Demand();
			} catch {
				setupLog.WriteMessage("Permissions", "Security Permissions : Error");
				rejected = true;
			}
			setupLog.WriteMessage("Permissions", "Security Permissions : Ok");

			// Registry
			try {
				RegistryPermission reg = new RegistryPermission(PermissionState.Unrestricted);
				reg.Demand();
			} catch  {
				setupLog.WriteMessage("Permissions", "Registry Permissions : Error");
				rejected = true;
			}
			setupLog.WriteMessage("Permissions", "Registry Permissions : Ok");

			if (rejected) {
				MessageBox.Show(parent, String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMessage.InsufficientRightsError], ApplicationName), Messages.Message[ResInstaller.Name], MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return !rejected;
		}

		/// <summary>
		/// Returns the Installer's result unchanged; the compared versions themselves are logged by
		/// Installer_CompareVersion when that event fires.
		/// </summary>
		public bool CheckVersion() {
			bool check = installer.CheckVersion();
			setupLog.WriteMessage("Version", "Checking version : Ok");
			return check;
		}

		/// <summary>
		/// A failing instance check is logged and then rethrown with its original stack, so the
		/// caller has to handle it.
		/// </summary>
		public bool CheckInstance() {
			setupLog.WriteMessage("Instance", String.Format(CultureInfo.InvariantCulture, "Checking instances running for : {0}", ApplicationName));

			bool check;

			try {
				check = installer.CheckInstance();
			} catch (Exception ex) {
				setupLog.WriteError("Instance", "Checking instances running : Failed", ex);
				throw;
			}
			setupLog.WriteMessage("Instance", "Checking instances running : Ok");
			return check;
		}

		/// <summary>
		/// Sets the owner used by every later message box and credentials dialog.
		/// </summary>
		public void SetParentWindow(IWin32Window owner) {
			parent = owner;
		}

		public void RemoveFiles() {
			setupLog.WriteMessage("Files", "Removing files");
			installer.RemoveFiles();
			setupLog.WriteMessage("Files", "Deleting files : Ok");
		}

		public void CreateFiles() {
			setupLog.WriteMessage("Files", "Copying files");
			installer.CreateFiles();
			setupLog.WriteMessage("Files", "Copying files : Ok");
		}

		public void SetUninstaller() {
			setupLog.WriteMessage("Uninstall", "Writing uninstall information");
			installer.RegisterUninstaller();
			setupLog.WriteMessage("Uninstall", "Writing uninstall information : Ok");
		}

		/// <summary>
		/// Passes the autostartAtLogon field, so any change made through AutostartAtLogon must
		/// happen before this call.
		/// </summary>
		public void SetAutostartAtLogon() {
			setupLog.WriteMessage("Settings", "Writing autostart information");
			installer.RegisterAutostartAtLogon(autostartAtLogon);
			setupLog.WriteMessage("Settings", "Writing autostart information : Ok");
		}

		/// <summary>
		/// Adds a shell action for folders and for images, writing into keys under
		/// HKEY_CLASSES_ROOT opened for writing. Directory and SystemFileAssociations\image get the
		/// action directly; only when the image key is missing does it fall back to one entry per
		/// supported image extension. A key that does not exist is skipped.
		/// </summary>
		public void SetFileAssociations() {
			setupLog.WriteMessage("Settings", "Writing file associations");

			// Directory
			RegistryKey key;
			key = Registry.ClassesRoot.OpenSubKey("Directory", true);
			if (key != null) {
				using(key) {WriteFileAssociationKey(key);}
			}

			// Image
			key = Registry.ClassesRoot.OpenSubKey("SystemFileAssociations\\image", true);
			if (key != null) {
				using(key) {WriteFileAssociationKey(key);}
			} else {

				// Files
				foreach(string extension in Gardatra.Drawing.ImageFormat.AllSupportedExtensions) {
					// The extension key's default value names a class key; the loop follows that
					// chain to the last key that exists, and the action is written there. With
					// .jpg whose default value is jpegfile, and jpegfile having no default value,
					// the action goes under jpegfile; an extension with no key is skipped.
					key = Registry.ClassesRoot.OpenSubKey(extension, true);

					RegistryKey link = key;
					while (link != null) {

						// Each pass reads key, which the previous pass has already moved to the
						// newest link, so the chain advances one key at a time.
						string type = key.GetValue(null, null) as string;
						if (type != null) {
							link = Registry.ClassesRoot.OpenSubKey(type, true);
						} else {

							link = null;
						}

						if (link != null) {

							// The previous key is closed before being replaced so only one key of
							// the chain stays open; the last one is disposed by the using below.
							key.Close();
							key = link;
						}

					}

					if (key != null) {
						using(key) {WriteFileAssociationKey(key);}
					}
				}
			}

			setupLog.WriteMessage("Settings", "Writing file associations : Ok");
		}

		/// <summary>
		/// Opens the subkey read-only just to test for it and closes it in finally; returns false
		/// when it is absent.
		/// </summary>
		bool RegistryKeyExists(RegistryKey baseKey, string subKeyName) {

			RegistryKey sub = null;

			try {
				sub = baseKey.OpenSubKey(subKeyName);
				return (sub != null);
			}
			finally {

				if (sub != null) sub.Close();
			}
		}

		/// <summary>
		/// Writes shell\&lt;action&gt; with the localized description as its default value, plus a
		/// command subkey whose default value is the executable's path from File.GetShortPath
		/// followed by the quoted %1 placeholder, which the Windows shell replaces with the
		/// selected item's path.
		/// </summary>
		void WriteFileAssociationKey(RegistryKey key) {

			// Directory association
			string myActionKeyName = "shell\\" + Constants.AlmeLorShareAction;
			// Deleting the existing action tree first removes subkeys left by an earlier install
			// before the new ones are created.
			if (RegistryKeyExists(key, myActionKeyName))
				key.DeleteSubKeyTree(myActionKeyName);

			using(RegistryKey action = key.CreateSubKey(myActionKeyName))
			{
				action.SetValue(null, Messages.Message[ResMessage.ShareActionDescription]);

				using (RegistryKey command = action.CreateSubKey("command"))
				{
					command.SetValue(null, File.GetShortPath(ApplicationExecutablePath) + " \"%1\"");
				}
			}
		}

		/// <summary>
		/// With endpoint (port) permissions it ensures a TCP rule on internalPort; with application
		/// permissions it first clears legacy port entries and then ensures a rule for the
		/// executable. In both cases rules already present only get Enabled set to enableFirewall,
		/// and when neither case applies nothing changes. Exceptions are caught, logged and
		/// reported with one warning, and are never rethrown.
		/// </summary>
		public void SetFirewallConfiguration(bool enableFirewall) {
			Exception firewallEx = null;

			if (firewallConfiguration.Activity == FirewallActivity.PacketFilter && firewallConfiguration.HasEndPointPermissions) {

				// ICF V1
				setupLog.WriteMessage("Firewall", "Configuring ICF v1");

				FirewallPermissionCollection permissions = firewallConfiguration.Permissions[ApplicationName];
				// The collection is indexed by port; found means at least one of the application's
				// rules already uses internalPort.
				bool found = (permissions[internalPort].Count != 0);

				// No configuration detected
				if (!found) {

					setupLog.WriteMessage("Firewall", "Setting new configuration");

					// Creating new configuration
					FirewallPermissionCollection oldPermissions = permissions;
					FirewallPermissionCollection newPermissions = new FirewallPermissionCollection();

					// Checking existing configuration
					if (oldPermissions.Count != 0) {

						setupLog.WriteMessage("Firewall", "Replacing existing configuration");

						// Creating new configuration from old configuration
						foreach (FirewallEndPointPermission permission in oldPermissions) {

							setupLog.WriteMessage("Firewall", String.Format(CultureInfo.InvariantCulture, "Replacing existing permission \"{0}\" on {1} : {2} {3}(in)/{4}(out), Enabled : {5}", permission.ApplicationName, permission.Connection, permission.IPProtocol, permission.InternalPort, permission.ExternalPort, permission.Enabled));

							FirewallEndPointPermission newPermission = new FirewallEndPointPermission(permission);

							newPermission.ExternalPort = internalPort;
							if (permission.InternalPort == permission.ExternalPort) {
								newPermission.InternalPort = internalPort;
							}
							newPermission.Enabled = enableFirewall;

							setupLog.WriteMessage("Firewall", String.Format(CultureInfo.InvariantCulture, "By \"{0}\" on {1} : {2} {3}(in)/{4}(out), Enabled : {5}", newPermission.ApplicationName, newPermission.Connection, newPermission.IPProtocol, newPermission.InternalPort, newPermission.ExternalPort, newPermission.Enabled));

							newPermissions.Add(newPermission);
						}
					}

					// No existing configuration
					else {

						setupLog.WriteMessage("Firewall", "Creating new configuration");

						// Creating new configuration
						FirewallEndPointPermission newPermission = new FirewallEndPointPermission();

						newPermission.ApplicationName = ApplicationName;
						newPermission.ExternalPort = internalPort;
						newPermission.InternalPort = internalPort;
						newPermission.Connection = Guid.Empty;
						newPermission.IPProtocol = TransportType.Tcp;
						newPermission.Enabled = enableFirewall;

						setupLog.WriteMessage("Firewall", String.Format(CultureInfo.InvariantCulture, "New permission \"{0}\" on {1} : {2} {3}(in)/{4}(out), Enabled : {5}", newPermission.ApplicationName, newPermission.Connection, newPermission.IPProtocol, newPermission.InternalPort, newPermission.ExternalPort, newPermission.Enabled));

						newPermissions.Add(newPermission);
					}

					// Removal comes before adding so the application's rules are replaced rather
					// than duplicated; an exception from either call is kept for the warning at
					// the end.
					try {

						setupLog.WriteMessage("Firewall", "Removing existing permissions");
						firewallConfiguration.Permissions.Remove(oldPermissions);
						setupLog.WriteMessage("Firewall", "Removing existing permissions : Ok");
						setupLog.WriteMessage("Firewall", "Applying new permissions");
						firewallConfiguration.Permissions.Add(newPermissions);
						setupLog.WriteMessage("Firewall", "Applying new permissions : Ok");

					} catch (Exception ex) {

						firewallEx = ex;
					}
				}
				// Configuration detected
				else {

					setupLog.WriteMessage("Firewall", "Enabling/disabling permissions");

					try {

						// Every rule registered for the application is toggled, whatever port it
						// uses.
						foreach(FirewallPermission permission in permissions) {
							setupLog.WriteMessage("Firewall", String.Format(CultureInfo.InvariantCulture, "Modifying permission \"{0}\", Enabled : {1}", permission.ApplicationName, enableFirewall));
							permission.Enabled = enableFirewall;
						}

					} catch (Exception ex) {

						firewallEx = ex;
					}

					setupLog.WriteMessage("Firewall", "Enabling/disabling permissions : Ok");
				}

				setupLog.WriteMessage("Firewall", "Configuring ICF v1 : Ok");
			}
			else if (firewallConfiguration.Activity == FirewallActivity.PacketFilter && firewallConfiguration.HasApplicationPermissions) {

				// Clean old ICF configuration (ApplicationPermission)

				CleanOldFirewalls();

				// ICF V2
				setupLog.WriteMessage("Firewall", "Configuring ICF v2");

				// Looked up by application name after CleanOldFirewalls has removed the legacy
				// port entries.
				FirewallPermissionCollection permissions = firewallConfiguration.Permissions[ApplicationName];

				// No configuration detected
				if (permissions.Count == 0) {

					setupLog.WriteMessage("Firewall", "Creating new configuration");

					// The new rule identifies the program by ProcessFileName, the executable in
					// the current ProgramFolder, and is not limited to the local subnet.
					FirewallApplicationPermission permission = new FirewallApplicationPermission();

					permission.ApplicationName = ApplicationName;
					permission.LocalSubnetOnly = false;
					permission.Enabled = enableFirewall;
					permission.ProcessFileName = ApplicationExecutablePath;

					setupLog.WriteMessage("Firewall", String.Format(CultureInfo.InvariantCulture, "New permission \"{0}\" ({1}) : Local subnet only : {2}, Enabled : {3}", permission.ApplicationName, permission.ProcessFileName, permission.LocalSubnetOnly, permission.Enabled));

					try {

						firewallConfiguration.Permissions.Add(permission);
						setupLog.WriteMessage("Firewall", "Creating new configuration : Ok");

					} catch (Exception ex) {

						firewallEx = ex;
					}
				}
				// Configuration detected
				else {

					setupLog.WriteMessage("Firewall", "Enabling/disabling permissions");

					try {

						foreach(FirewallPermission permission in permissions) {
							setupLog.WriteMessage("Firewall", String.Format(CultureInfo.InvariantCulture, "Modifying permission \"{0}\", Enabled : {1}", permission.ApplicationName, enableFirewall));
							permission.Enabled = enableFirewall;
						}

					} catch (Exception ex) {

						firewallEx = ex;
					}

					setupLog.WriteMessage("Firewall", "Enabling/disabling permissions : Ok");
				}

				setupLog.WriteMessage("Firewall", "Configuring ICF v2 : Ok");
			}

			// Show error
			if (firewallEx != null) {

				// Only the last caught exception is kept; the user sees one warning and the method
				// returns normally.
				setupLog.WriteError("Firewall", "Firewall configuration cannot be set", firewallEx);
				MessageBox.Show(parent, Messages.Message[ResMessage.FirewallConfigurationError], Messages.Message[ResInstaller.Name], MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		public void DeleteShortcuts() {
			setupLog.WriteMessage("Shortcuts", "Deleting shortcuts");
			installer.RemoveShortcuts();
			setupLog.WriteMessage("Shortcuts", "Deleting shortcuts : Ok");
		}

		public void CreateShortcuts() {
			setupLog.WriteMessage("Shortcuts", "Creating shortcuts");
			installer.CreateShortcuts();
			setupLog.WriteMessage("Shortcuts", "Creating shortcuts : Ok");
		}

		/// <summary>
		/// Checks that RSA, TripleDES and the DataTransform routine each round-trip a small fixed
		/// buffer, and returns true only when all three do. Success means neither encryption nor
		/// decryption threw; the decrypted bytes are not compared with the input.
		/// </summary>
		public bool CheckEncryption() {

			byte[] plainData = new byte[] {1, 2, 3, 4, 5, 6};
			bool rsaStandard = false, tdesStandard = false, myAlgo = false;

			// RSA
			try {

				// A fresh key pair is generated for this check; false selects PKCS#1 v1.5 padding
				// instead of OAEP.
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				byte[] data = rsa.Encrypt(plainData, false);
				rsa.Decrypt(data, false);

				rsaStandard = true;
			} catch { }

			// 3Des
			try {

				TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
				ICryptoTransform encryptor = tdes.CreateEncryptor();

				// The buffer has the encryptor's input block size, 8 bytes for TripleDES, so the 6
				// input bytes fit; only the first plainData.Length bytes are passed, and the final
				// block call adds the default padding.
				byte[] inputNos = new byte[encryptor.InputBlockSize];
				for (int i = 0; i < plainData.Length; i++) inputNos[i] = plainData[i];
				byte[] data = encryptor.TransformFinalBlock(inputNos, 0, plainData.Length);

				tdes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);

				tdesStandard = true;
			} catch { }

			// Personal algo
			try {

				byte[] key = new byte[] {6, 5, 4, 3, 2, 1};

				// Uses the library's DataTransform with the Implicit store; any exception from
				// either call marks this check failed.
				DataTransform transform = new DataTransform(CryptographicStore.Implicit);
				byte[] data = transform.Encrypt(plainData, key);
				transform.Decrypt(data, key);

				myAlgo = true;
			} catch { }

			if (rsaStandard && tdesStandard) {
				return myAlgo;
			}

			return false;
		}

		/// <summary>
		/// Removes every legacy ICF v1 entry registered under the literal name AlmeLor, independent
		/// of ApplicationName. Entries are copied to an array first so removal does not change the
		/// collection being enumerated; a failed removal is skipped, and a failure reading the
		/// configuration ends the method silently.
		/// </summary>
		void CleanOldFirewalls() {

			// ICF V1
			// Remove old legacy entries
			try {

				FirewallConfiguration config = FirewallConfiguration.FromType(FirewallType.IcfV1);
				if (config != null) {

					FirewallPermissionCollection existing = config.Permissions["AlmeLor"];

					FirewallPermission[] permissions = new FirewallPermission[existing.Count];
					existing.CopyTo(permissions, 0);

					foreach(FirewallPermission permission in permissions) {
						try {
							config.Permissions.Remove(permission);
						} catch {}
					}
				}
			} catch {}

			// ICF V2
			// Not handled

		}

		/// <summary>
		/// The success line is written only if the Installer's launch call returns without
		/// throwing.
		/// </summary>
		public void LaunchApplication() {
			installer.LaunchApplication();
			setupLog.WriteMessage("Launch", "Launching application : Ok");
		}

		/// <summary>
		/// Logs the setup version, OS version and runtime version, then the default proxy; it uses
		/// nothing from the Installer, which is why Initialize can call it first.
		/// </summary>
		public void ReportOSConfiguration() {
			setupLog.WriteMessage("OSConfiguration", String.Format(CultureInfo.InvariantCulture, "Version : {0}", Application.ProductVersion));
			setupLog.WriteMessage("OSConfiguration", String.Format(CultureInfo.InvariantCulture, "Platform : {0}", Environment.OSVersion));
			setupLog.WriteMessage("OSConfiguration", String.Format(CultureInfo.InvariantCulture, "FrameWork : {0}", Environment.Version));

			WebProxy proxy = WebProxy.GetDefaultProxy();
			Uri proxyUri = proxy.Address;
			// A null Address means the default proxy settings name no proxy server.
			if (proxyUri == null) {
				setupLog.WriteMessage("OSConfiguration", "Proxy : No proxy");
			} else {
				setupLog.WriteMessage("OSConfiguration", String.Format(CultureInfo.InvariantCulture, "Proxy : {0}", proxyUri.AbsolutePath));
			}
		}

		/// <summary>
		/// Only records its arguments in the log; it changes no state.
		/// </summary>
		public void ReportUIChoices(int uiModeChoice, bool enableFirewall, bool keepConfiguration, bool autoConfig) {
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "UI Choices report for {0}", ApplicationName));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "UI Mode : {0}", uiModeChoice));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "EnableFirewall : {0}", enableFirewall));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "Keep existing configuration : {0}", keepConfiguration));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "Auto configuration : {0}", autoConfig));
			setupLog.WriteMessage("Setup", "UI Choices report : Ok");
		}

		/// <summary>
		/// Logs the current values of the shared fields and properties, so it reflects changes the
		/// wizard made after loading.
		/// </summary>
		public void ReportConfiguration() {
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "Configuration report for {0}", ApplicationName));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "First install : {0}", !IsAlreadyInstalled));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "Internal port : {0}", internalPort));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "External port : {0}", externalPort));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "Program folder : {0}", ProgramFolder));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "Photos folder : {0}", PhotosFolder));
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "Autostart at logon : {0}", AutostartAtLogon));
			setupLog.WriteMessage("Setup", "Configuration report : Ok");
		}

		public void ReportError(Exception ex) {
			setupLog.WriteError("Setup", String.Format(CultureInfo.InvariantCulture, "{0} setup failed", ApplicationName), ex);
		}
		public void ReportCancel() {
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "{0} setup has been canceled", ApplicationName));
		}
		public void ReportSuccess() {
			setupLog.WriteMessage("Setup", String.Format(CultureInfo.InvariantCulture, "{0} installed successfully", ApplicationName));
		}

		/// <summary>
		/// Hands the accumulated log to FinalizeReport together with the report address and headers
		/// from Constants; sendReport is passed through unchanged.
		/// </summary>
		public void FinalizeSetup(bool sendReport) {
			setupLog.FinalizeReport(sendReport, Constants.ErrorReportUrl, Constants.ErrorReportHeaders);
		}
		/// <summary>
		/// Raised from Installer_CopyProgress with the current file and its percentage.
		/// </summary>
		public event TaskFileCopyEventHandler FileCopy;
		/// <summary>
		/// Checks for subscribers first, so raising it with no handlers does nothing.
		/// </summary>
		private void OnFileCopy(TaskFileCopyEventArgs e) {
			if (FileCopy != null)
				FileCopy(this, e);
		}

		// Application settings file

		private bool LoadApplicationSettings(out string installFolder, out string newPhotosFolder, out int newInternalPort, out int newExternalPort, out bool newAutostartAtLogon) {
			// Default

			installFolder = System.IO.Path.Combine(Folder.GetFolderPath(SpecialFolder.ProgramFiles), ApplicationName);
			// LoadApplicationSettings gives every output a default first, so all of them are
			// assigned even on the early returns. It returns false when no installation exists;
			// otherwise it takes the folder and autostart state from the Installer and returns
			// true, overriding the photos folder and ports only when the old settings file exists.
			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Default install folder : {0}", installFolder));



			// If My Pictures cannot be resolved, a My Pictures folder under the Personal folder is
			// used instead.
			try {
				newPhotosFolder = Folder.GetFolderPath(SpecialFolder.MyPictures);
				setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Default photos folder : {0}", newPhotosFolder));
			} catch {
				newPhotosFolder = System.IO.Path.Combine(Folder.GetFolderPath(SpecialFolder.Personal), "My Pictures");
				setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Default photos folder : {0}", newPhotosFolder));
			}

			newInternalPort = Constants.DefaultPort;
			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Default internal port : {0}", newInternalPort));

			newExternalPort = Constants.DefaultPort;
			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Default external port : {0}", newExternalPort));

			newAutostartAtLogon = Constants.DefaultAutostartAtLogon;
			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Default autostart at logon : {0}", newAutostartAtLogon));



			// Read the Application config

			bool installed = installer.AlreadyInstalled;

			// On a first install only the defaults are returned.
			if (!installed) {
				return false;
			}

			// Existing configuration

			// Program folder
			installFolder = installer.CurrentTargetPath;

			// Autostart
			newAutostartAtLogon = installer.CurrentAutostartAtLogon;

			setupLog.WriteMessage("Settings", "Searching Application settings file");

			// The settings file is read from the existing installation's folder; ProgramFolder
			// still holds the default target here, because the caller assigns the returned folder
			// only after this method returns.
			string file = System.IO.Path.Combine(installFolder, Constants.ApplicationSettingsFile);
			bool exists = System.IO.File.Exists(file);

			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Application settings file exists : {0}", exists));

			if (!exists) {
				return true;
			}

			// Loading file
			XmlDocument doc = new XmlDocument();
			// With no resolver, external resources such as DTDs referenced by the file are not
			// fetched.
			doc.XmlResolver = null;
			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Loading Application settings file \"{0}\"", file));
			doc.Load(file);

			// The file stores the photos folder either as a special-folder id with an optional
			// subfolder or as a custom absolute folder, the same layout UpdateApplicationSettings
			// writes.
			XmlNode configSpecialFolder = doc.SelectSingleNode("/settings/storage/special/@id");
			XmlNode configCustomFolder = doc.SelectSingleNode("/settings/storage/custom/@folder");

			// A special-folder entry takes precedence over a custom one. The id is parsed as an
			// integer and cast to SpecialFolder; if a step throws, the error is swallowed and
			// newPhotosFolder keeps its value from before that step.
			if (configSpecialFolder != null) {
				try {
					newPhotosFolder = Folder.GetFolderPath((SpecialFolder) int.Parse(configSpecialFolder.Value, System.Globalization.CultureInfo.InvariantCulture));

					XmlNode photoFolderSubPath = doc.SelectSingleNode("/settings/storage/special/@subfolder");
					if (photoFolderSubPath != null) {
						newPhotosFolder = System.IO.Path.Combine(newPhotosFolder, photoFolderSubPath.Value);
					}
					setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Photos folder : {0}", newPhotosFolder));
				} catch {}
			} else if (configCustomFolder != null) {
				newPhotosFolder = configCustomFolder.Value;
				setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Photos folder : {0}", newPhotosFolder));
			}

			XmlNode configListenerPort = doc.SelectSingleNode("/settings/network/listener/@port");
			if (configListenerPort != null) {
				// A malformed value is not caught here, so int.Parse throws out of this method and
				// out of the Tasks constructor.
				newInternalPort = int.Parse(configListenerPort.Value, System.Globalization.CultureInfo.InvariantCulture);
				setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Internal port : {0}", newInternalPort));
			}

			XmlNode configListenerPortExt = doc.SelectSingleNode("/settings/network/listener/@external");
			if (configListenerPortExt != null) {
				newExternalPort = int.Parse(configListenerPortExt.Value, System.Globalization.CultureInfo.InvariantCulture);
				setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "External port : {0}", newExternalPort));
			}

			return true;
		}

		/// <summary>
		/// Writes the photos folder and both ports into the settings file in the current
		/// ProgramFolder. An existing file is loaded first so its other content is kept, and the
		/// settings, storage, network and listener elements are created when missing.
		/// </summary>
		public void UpdateApplicationSettings() {
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			string file = System.IO.Path.Combine(ProgramFolder, Constants.ApplicationSettingsFile);

			setupLog.WriteMessage("Settings", "Searching Application settings file");

			bool exists = System.IO.File.Exists(file);

			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Application settings file exists : {0}", exists));

			// Loading file
			if (exists) {
				setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Loading Application settings file \"{0}\"", file));
				doc.Load(file);
				setupLog.WriteMessage("Settings", "Application settings file loaded");
			}

			// Settings node

			XmlNode configNode = doc.SelectSingleNode("/settings");
			// When the file was absent the document is still empty and gets its settings root
			// here.
			if (configNode == null)	{
				setupLog.WriteMessage("Settings", "Creating \"settings\" node");
				configNode = doc.CreateElement("settings");
				doc.AppendChild(configNode);
				setupLog.WriteMessage("Settings", "Creating \"settings\" node : Ok");
			}

			// Storage node

			XmlNode storageNode = doc.SelectSingleNode("/settings/storage");
			if (storageNode == null)	{
				setupLog.WriteMessage("Settings", "Creating \"settings/storage\" node");
				storageNode = doc.CreateElement("storage");
				configNode.AppendChild(storageNode);
				setupLog.WriteMessage("Settings", "Creating \"settings/storage\" node : Ok");
			}

			// Special folder

			XmlNode storageNodeSpecialFolder = doc.SelectSingleNode("/settings/storage/special");
			// The first special and custom entries are removed so the single entry appended below
			// takes their place.
			if (storageNodeSpecialFolder != null)	{
				setupLog.WriteMessage("Settings", "Cleaning \"settings/storage/special\" node");
				storageNodeSpecialFolder.ParentNode.RemoveChild(storageNodeSpecialFolder);
				setupLog.WriteMessage("Settings", "Cleaning \"settings/storage/special\" node : Ok");
			}

			// Custom folder

			XmlNode storageNodeCustomFolder = doc.SelectSingleNode("/settings/storage/custom");
			if (storageNodeCustomFolder != null)	{
				setupLog.WriteMessage("Settings", "Cleaning \"settings/storage/custom\" node");
				storageNodeCustomFolder.ParentNode.RemoveChild(storageNodeCustomFolder);
				setupLog.WriteMessage("Settings", "Cleaning \"settings/storage/custom\" node : Ok");
			}

			// Detect folder type

			setupLog.WriteMessage("Settings", "Detecting photos folder type");

			// Search special folder
			StringBuilder relativePath = new StringBuilder(NativeMethods.MAX_PATH);

			// PathRelativePathTo writes into relativePath, whose capacity is MAX_PATH as the Win32
			// call expects; the same buffer is reused for both attempts.
			string pathTarget = photosFolder;
			bool isPathFound = false;

			try {

				string pathBase = Folder.GetFolderPath(SpecialFolder.MyPictures);
				// PathRelativePathTo returns zero when no relative path exists, for example across
				// drives, and a result starting with .. lies outside the base. With base C:\Pics
				// and target C:\Pics\Trips the result .\Trips is stored as subfolder Trips; a
				// target equal to the base gives . and no subfolder attribute.
				if (NativeMethods.PathRelativePathTo(relativePath, pathBase, NativeMethods.FILE_ATTRIBUTE_DIRECTORY, pathTarget, NativeMethods.FILE_ATTRIBUTE_DIRECTORY) != 0)
				{
					string subPath = relativePath.ToString();
					if (subPath.Length < 2 || subPath.Substring(0, 2) != "..")
					{

						// Photos in My Pictures folder

						setupLog.WriteMessage("Settings", "Photos folder type : My Pictures sub-folder");
						// The id is stored as the enum's integer value so LoadApplicationSettings
						// can read it back with int.Parse and a cast.
						XmlElement photosFolderNode = doc.CreateElement("special");
						photosFolderNode.SetAttribute("id", ((int) SpecialFolder.MyPictures).ToString(CultureInfo.InvariantCulture));

						// Relative path ?
						if (subPath != ".")
						{
							// Remove leading ".\"
							if (subPath.Length >= 2 && subPath.Substring(0, 2) == @".\")
							{
								subPath = subPath.Substring(2);
							}

							photosFolderNode.SetAttribute("subfolder", subPath);
							setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Photos sub-folder : {0}", subPath));
						}

						storageNode.AppendChild(photosFolderNode);
						setupLog.WriteMessage("Settings", "Writing photos folder : Ok");

						isPathFound = true;
					}
				}
			} catch {}

			// Search other special folder
			string otherPathBase = Folder.GetFolderPath(SpecialFolder.Personal);
			// Tried only when the My Pictures attempt found nothing, so a folder inside My
			// Pictures is stored relative to it even when it also lies under Personal; exceptions
			// from this attempt are not caught.
			if (!isPathFound && NativeMethods.PathRelativePathTo(relativePath, otherPathBase, NativeMethods.FILE_ATTRIBUTE_DIRECTORY, pathTarget, NativeMethods.FILE_ATTRIBUTE_DIRECTORY) != 0)
			{
				string subPath = relativePath.ToString();
				if (subPath.Length < 2 || subPath.Substring(0, 2) != "..")
				{

					// Photos in My Documents folder

					setupLog.WriteMessage("Settings", "Photos folder type : My Documents sub-folder");
					XmlElement photosFolderNode = doc.CreateElement("special");
					photosFolderNode.SetAttribute("id", ((int) SpecialFolder.Personal).ToString(CultureInfo.InvariantCulture));

					// Relative path ?
					if (subPath != ".")
					{
						// Remove leading ".\"
						if (subPath.Length >= 2 && subPath.Substring(0, 2) == @".\")
						{
							subPath = subPath.Substring(2);
						}

						photosFolderNode.SetAttribute("subfolder", subPath);
						setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Photos sub-folder : {0}", subPath));
					}

					storageNode.AppendChild(photosFolderNode);
					setupLog.WriteMessage("Settings", "Writing photos folder : Ok");

					isPathFound = true;
				}
			}

			// A folder under neither base is stored as an absolute custom path.
			if (!isPathFound) {
				// Photos in a custom folder

				setupLog.WriteMessage("Settings", "Photos folder type : My Documents sub-folder");
				XmlElement photosFolderNode = doc.CreateElement("custom");
				photosFolderNode.SetAttribute("folder", photosFolder);

				setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Photos folder : {0}", photosFolder));

				storageNode.AppendChild(photosFolderNode);
				setupLog.WriteMessage("Settings", "Writing photos folder : Ok");
			}

			// Network node

			XmlNode networkNode = doc.SelectSingleNode("/settings/network");
			if (networkNode == null)	{
				setupLog.WriteMessage("Settings", "Creating \"settings/network\" node");
				networkNode = doc.CreateElement("network");
				configNode.AppendChild(networkNode);
				setupLog.WriteMessage("Settings", "Creating \"settings/network\" node : Ok");
			}

			// Listener node

			XmlNode listenerNode = doc.SelectSingleNode("/settings/network/listener");
			if (listenerNode == null)	{
				setupLog.WriteMessage("Settings", "Creating \"settings/network/listener\" node");
				listenerNode = doc.CreateElement("listener");
				networkNode.AppendChild(listenerNode);
				setupLog.WriteMessage("Settings", "Creating \"settings/network/listener\" node : Ok");
			}

			// Listener node values

			setupLog.WriteMessage("Settings", "Modifying listener settings");
			// The cast holds because the node either came from an element path or was made with
			// CreateElement.
			XmlElement element = (XmlElement) listenerNode;
			element.SetAttribute("port", internalPort.ToString(CultureInfo.InvariantCulture));
			element.SetAttribute("external", externalPort.ToString(CultureInfo.InvariantCulture));
			setupLog.WriteMessage("Settings", "Modifying listener settings : ok");

			// Saving file
			setupLog.WriteMessage("Settings", String.Format(CultureInfo.InvariantCulture, "Saving application settings file \"{0}\"", file));
			// Overwrites the existing file, or creates it when it was absent.
			doc.Save(file);
			setupLog.WriteMessage("Settings", "Saving application settings file : Ok");
		}

		/// <summary>
		/// Prefixes the requested name with Constants.InstallXml and a dot before looking it up in
		/// the localized messages, so a name Title is looked up as that prefix followed by .Title.
		/// </summary>
		string IResourceResolver.GetResource(string name) {
			return Messages.Message[Constants.InstallXml + "." + name];
		}

		/// <summary>
		/// The finalizer passes false, which releases nothing; the Installer is cleaned up only
		/// through Dispose.
		/// </summary>
		~Tasks() {
			Dispose(false);
		}

		#region IDisposable Members

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the credentials identity and disposes the Installer once; setting the field to
		/// null makes later calls skip this block.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				if (installer != null) {
					CredentialsDialog.ReleaseIdentity(installer.Identity);
					installer.Dispose();
					installer = null;
				}
			}
		}

		#endregion
	}
}
